/*
 * Hosts a borderless WinForms panel where the user picks a family type and one of its settings,
 * whose Kvs text comes from the nested settings dictionary, and then computes flow rate from
 * pressure drop or pressure drop from flow rate. On load the type combo is filled through DBUtils
 * for familyGUID and index 0 is selected. That fires familySymbols_SelectedIndexChanged, which
 * refills basicSettings; the change handler of basicSettings then writes kvs and, when rate is
 * neither empty nor "0", recomputes drop through dropButton_Click. The public controls, validate,
 * setFamilySymbolComboBox and setKVs are driven by the owning family class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SoltaNia;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace familyDllTemplate
{
    public class dataFormV1810 : Form
    {
        private Label label5;
        public TextBox commentTextBox;
        private Label label1;
        public ComboBox familySymbols;
        private Label label2;
        private TextBox density;
        /// <summary>
        /// Read only in dataForm_Load, where it selects which family types DBUtils returns.
        /// </summary>
        public String familyGUID;
        private Button rateButton;
        private Button dropButton;
        public TextBox kvs;
        private Label label8;
        public TextBox descriptionTextbox;
        private Button lookupValve;
        private Label label3;
        private Label label4;
        private Label label6;
        private Label label7;
        public TextBox rate;
        public TextBox drop;
        public ComboBox basicSettings;
        public Label settingsLabel;
        public ComboBox thermalActuator;
        Dictionary<string, Dictionary<string, string>> settings;

        private IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.settingsLabel = new Label();
            this.label5 = new System.Windows.Forms.Label();
            this.commentTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.familySymbols = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.rate = new System.Windows.Forms.TextBox();
            this.drop = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.kvs = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.density = new System.Windows.Forms.TextBox();
            this.rateButton = new System.Windows.Forms.Button();
            this.dropButton = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.descriptionTextbox = new System.Windows.Forms.TextBox();
            this.basicSettings = new System.Windows.Forms.ComboBox();
            this.lookupValve = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.thermalActuator = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            //
            // settingsLabel
            //
            this.settingsLabel.Location = new System.Drawing.Point(11, 147);
            this.settingsLabel.Name = "settingsLabel";
            this.settingsLabel.TabIndex = 19;
            this.settingsLabel.Text = "Настройка:";
            this.settingsLabel.Size = new System.Drawing.Size(169, 18);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(160, 267);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Комментарий:";
            // 
            // commentTextBox
            // 
            this.commentTextBox.Location = new System.Drawing.Point(14, 285);
            this.commentTextBox.Multiline = true;
            this.commentTextBox.Name = "commentTextBox";
            this.commentTextBox.ReadOnly = true;
            this.commentTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.commentTextBox.Size = new System.Drawing.Size(371, 33);
            this.commentTextBox.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Тип:";
            // 
            // familySymbols
            // 
            this.familySymbols.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.familySymbols.FormattingEnabled = true;
            this.familySymbols.Location = new System.Drawing.Point(42, 9);
            this.familySymbols.Name = "familySymbols";
            this.familySymbols.Size = new System.Drawing.Size(344, 21);
            this.familySymbols.TabIndex = 1;
            this.familySymbols.SelectedIndexChanged += new System.EventHandler(this.familySymbols_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Расход, кг/ч:";
            // 
            // rate
            // 
            this.rate.Location = new System.Drawing.Point(186, 39);
            this.rate.Name = "rate";
            this.rate.Size = new System.Drawing.Size(79, 20);
            this.rate.TabIndex = 3;
            this.rate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.rate.WordWrap = false;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(137, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Перепад давления, мбар:";
            // 
            // drop
            // 
            this.drop.Location = new System.Drawing.Point(186, 65);
            this.drop.Name = "drop";
            this.drop.Size = new System.Drawing.Size(79, 20);
            this.drop.TabIndex = 6;
            this.drop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.drop.WordWrap = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 96);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(28, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Kvs:";
            // 
            // kvs
            // 
            this.kvs.Enabled = false;
            this.kvs.Location = new System.Drawing.Point(186, 91);
            this.kvs.Name = "kvs";
            this.kvs.Size = new System.Drawing.Size(79, 20);
            this.kvs.TabIndex = 9;
            this.kvs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.kvs.WordWrap = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 122);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(152, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "Плотность жидкости, кг/м3:";
            // 
            // density
            // 
            this.density.Location = new System.Drawing.Point(186, 117);
            this.density.Name = "density";
            this.density.Size = new System.Drawing.Size(79, 20);
            this.density.TabIndex = 12;
            this.density.Text = "1000.0";
            this.density.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.density.WordWrap = false;
            // 
            // rateButton
            // 
            this.rateButton.Location = new System.Drawing.Point(271, 39);
            this.rateButton.Name = "rateButton";
            this.rateButton.Size = new System.Drawing.Size(114, 23);
            this.rateButton.TabIndex = 4;
            this.rateButton.Text = "Рассчитать";
            this.rateButton.UseVisualStyleBackColor = true;
            this.rateButton.Click += new System.EventHandler(this.rateButton_Click);
            // 
            // dropButton
            // 
            this.dropButton.Location = new System.Drawing.Point(271, 65);
            this.dropButton.Name = "dropButton";
            this.dropButton.Size = new System.Drawing.Size(115, 23);
            this.dropButton.TabIndex = 7;
            this.dropButton.Text = "Рассчитать";
            this.dropButton.UseVisualStyleBackColor = true;
            this.dropButton.Click += new System.EventHandler(this.dropButton_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(170, 203);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "Описание:";
            // 
            // descriptionTextbox
            // 
            this.descriptionTextbox.Location = new System.Drawing.Point(15, 220);
            this.descriptionTextbox.Multiline = true;
            this.descriptionTextbox.Name = "descriptionTextbox";
            this.descriptionTextbox.ReadOnly = true;
            this.descriptionTextbox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.descriptionTextbox.Size = new System.Drawing.Size(371, 33);
            this.descriptionTextbox.TabIndex = 18;
            // 
            // basicSettings
            // 
            this.basicSettings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.basicSettings.FormattingEnabled = true;
            this.basicSettings.Location = new System.Drawing.Point(186, 144);
            this.basicSettings.Name = "basicSettings";
            this.basicSettings.Size = new System.Drawing.Size(199, 21);
            this.basicSettings.TabIndex = 20;
            this.basicSettings.SelectedIndexChanged += new System.EventHandler(this.basicSettings_SelectedIndexChanged);
            // 
            // lookupValve
            // 
            this.lookupValve.Location = new System.Drawing.Point(271, 91);
            this.lookupValve.Name = "lookupValve";
            this.lookupValve.Size = new System.Drawing.Size(114, 23);
            this.lookupValve.TabIndex = 21;
            this.lookupValve.Text = "Подобрать клапан";
            this.lookupValve.UseVisualStyleBackColor = true;
            this.lookupValve.Click += new System.EventHandler(this.lookupValve_Click);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 175);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(114, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Термальный привод:";
            //
            // thermalActuator
            //
            this.thermalActuator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.thermalActuator.FormattingEnabled = true;
            this.thermalActuator.Items.AddRange(new object[] { "(нет)", "VA2400A002", "VA2400B002"});
            this.thermalActuator.Location = new System.Drawing.Point(186, 172);
            this.thermalActuator.Name = "thermalActuator";
            this.thermalActuator.Size = new System.Drawing.Size(198, 21);
            this.thermalActuator.TabIndex = 23;
            this.thermalActuator.SelectedIndex = 0;
            //
            // dataFormV1810
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(403, 357);
            this.Controls.Add(this.thermalActuator);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lookupValve);
            this.Controls.Add(this.basicSettings);
            this.Controls.Add(this.settingsLabel);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.descriptionTextbox);
            this.Controls.Add(this.dropButton);
            this.Controls.Add(this.rateButton);
            this.Controls.Add(this.density);
            this.Controls.Add(this.kvs);
            this.Controls.Add(this.drop);
            this.Controls.Add(this.rate);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.familySymbols);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.commentTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "dataFormV1810";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "dataForm";
            this.Load += new System.EventHandler(dataForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// The settings and GUID are stored before InitializeComponent so they are in place before
        /// Load runs, and the caller's label text replaces the designer default "Настройка:".
        /// </summary>
        public dataFormV1810(String GUID, Dictionary<string, Dictionary<string, string>> _settings, string settingsLabelText)
        {
            settings = _settings;
            familyGUID = GUID;
            this.InitializeComponent();
            this.settingsLabel.Text = settingsLabelText;
        }

        /// <summary>
        /// Checks drop, kvs and density for empty text and then for parseable text, in that order,
        /// stopping at the first failure with one message. Drop is entered in mbar and divided by
        /// 1000 before it goes to calcG with kvs, and the result is scaled by density: drop 500 and
        /// density 1000 give calcG(0.5, kvs) * 1000.
        /// </summary>
        private void rateButton_Click(object sender, EventArgs e)
        {
            String dropString = drop.Text;
            String kvsString = kvs.Text;
            String densString = density.Text;

            double dropValue = 0.0;
            double kvsValue = 0.0;
            double densValue = 0.0;

            if (dropString.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Перепад давления\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;

            }
            if (kvsString.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (densString.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!CommonUtils.str2Double(dropString, ref dropValue))
            {
                MessageBox.Show("Проверьте корректность параметра \"Перепад давления\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!CommonUtils.str2Double(kvsString, ref kvsValue))
            {
                MessageBox.Show("Проверьте корректность параметра \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!CommonUtils.str2Double(densString, ref densValue))
            {
                MessageBox.Show("Проверьте корректность параметра \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            double rateValue = familyTemplate.calcG(dropValue / 1000, kvsValue) * densValue;
            rate.Text = rateValue.ToString();
        }

        /// <summary>
        /// Public because mainClass.initFromElement calls it directly with null arguments, and
        /// neither argument is read. It checks rate, kvs and density the same way rateButton_Click
        /// does.
        /// </summary>
        public void dropButton_Click(object sender, EventArgs e)
        {
            String rateString = rate.Text;
            String kvsString = kvs.Text;
            String densString = density.Text;

            if (rateString.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Необходимо ввести параметр \"Расход\"!", "Ошибка!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            if (kvsString.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Необходимо ввести параметр \"Kvs\"!", "Ошибка!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            if (densString.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Необходимо ввести параметр \"Плотность жидкости\"!", "Ошибка!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            double rateValue = 0.0;
            double kvsValue = 0.0;
            double densValue = 0.0;

            if (!CommonUtils.str2Double(rateString, ref rateValue))
            {
                MessageBox.Show("Проверьте корректность параметра \"Расход\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!CommonUtils.str2Double(kvsString, ref kvsValue))
            {
                MessageBox.Show("Проверьте корректность параметра \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!CommonUtils.str2Double(densString, ref densValue))
            {
                System.Windows.Forms.MessageBox.Show("Проверьте корректность параметра \"Плотность жидкости\"!", "Ошибка!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // Rate divided by density, e.g. 1000 / 1000.0 = 1.0, goes to calcDeltaP, and the
            // result is multiplied by 1000 to show it in mbar.
            double dropValue = familyTemplate.calcDeltaP(rateValue / densValue, kvsValue);
            dropValue *= 1000;
            // Small drops keep ten decimals so they don't round to zero: 0.25 shows as
            // 0.2500000000 and 12.34 as 12.3, with group and decimal marks from the current
            // culture.
            drop.Text = dropValue.ToString(dropValue < 1 ? "N10" : "N1");
        }

        private void dataForm_Load(object sender, EventArgs e)
        {
            // Index 0 is set right after filling, so the DB must return at least one type for this
            // family.
            familyTemplate.fillSymbols(familySymbols, DBUtils.getFamilySymbolsAndIDs(familyGUID));
            familySymbols.SelectedIndex = 0;
            // Runs after the selection chain, which still sees rate empty and so skips the drop
            // recalculation on the first load.
            rate.Text = "0";
        }

        /// <summary>
        /// Non-familySymbolsDescr items, or no selection, leave the panel unchanged.
        /// </summary>
        private void familySymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            familySymbolsDescr selected = familySymbols.SelectedItem as familySymbolsDescr;
            if (selected == null)
                return;

            // fill basic settings
            basicSettings.Items.Clear();
            Dictionary<string, string> fsSettings = settings[selected.familySymbolDisplayName];
            List<string> keys = new List<string>(fsSettings.Keys);
            basicSettings.Items.AddRange(keys.ToArray());
            // Selecting the first setting fires basicSettings_SelectedIndexChanged, which fills
            // kvs before the recalculation below runs.
            basicSettings.SelectedIndex = 0;

            commentTextBox.Text = DBUtils.getFamilySymbolComment(selected.ID);
            descriptionTextbox.Text = DBUtils.getFamilySymbolDescription(selected.ID);

            String rateString = rate.Text.Trim();
            // An empty or "0" rate skips recalculation, so switching types before any flow is
            // entered raises no error dialogs.
            if (rateString != "" && rateString != "0")
                dropButton_Click(this, null);
        }

        /// <summary>
        /// Only kvs and rate are checked, kvs first, and the user sees just the first problem
        /// found; density and drop are not checked here.
        /// </summary>
        public bool validate()
        {
            // check kvs
            if (kvs.Text.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            double testKvs = 0.0;
            if (!CommonUtils.str2Double(kvs.Text, ref testKvs))
            {
                MessageBox.Show("Проверьте корректность параметра \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (rate.Text.Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Необходимо ввести параметр \"Расход\"!", "Ошибка!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            double testRate = 0.0;
            if (!CommonUtils.str2Double(rate.Text, ref testRate))
            {
                MessageBox.Show("Проверьте корректность параметра \"Расход\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Linear scan by ID; the first match is selected, which fires the type-change chain, and
        /// with no match the selection stays as it was.
        /// </summary>
        public void setFamilySymbolComboBox(String familySymbolID)
        {
            for (int counter = 0; counter < familySymbols.Items.Count; counter++)
            {
                if ((familySymbols.Items[counter] as familySymbolsDescr).ID == familySymbolID)
                {
                    familySymbols.SelectedIndex = counter;
                    break;
                }
            }
        }

        public void setKVs(double newKvs)
        {
            kvs.Text = newKvs.ToString();
        }

        /// <summary>
        /// SelectedIndex is -1 after Items.Clear, and kvs is emptied then so it never shows the
        /// previous type's value.
        /// </summary>
        private void basicSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (basicSettings.SelectedIndex == -1)
            {
                kvs.Text = String.Empty;
                return;
            }
            // Kvs is copied verbatim from the settings table, e.g. "0,65", and is parsed later by
            // str2Double.
            kvs.Text = settings[familySymbols.SelectedItem.ToString()][basicSettings.SelectedItem.ToString()];
            
            String rateString = rate.Text.Trim();
            if (rateString != "" && rateString != "0")
                dropButton_Click(this, null);
        }

        /// <summary>
        /// Passes the raw rate, drop and density texts to familyTemplate.lookupValve, which returns
        /// a type display name and a setting label through its out parameters; on failure only a
        /// Revit TaskDialog is shown.
        /// </summary>
        private void lookupValve_Click(object sender, EventArgs e)
        {
            String rateString = rate.Text;
            String pressString = drop.Text;
            String densString = density.Text;

            String lookupFamilySymbol = "";
            String lookupSetting = "";
            if (!familyTemplate.lookupValve(settings, rateString, pressString, densString, out lookupFamilySymbol, out lookupSetting))
            {
                Autodesk.Revit.UI.TaskDialog.Show("Внимание!", "Не удалось подобрать подходящий клапан, исходя из условий", Autodesk.Revit.UI.TaskDialogCommonButtons.Ok);
                return;
            }
            // find lookupSymbol in CB, set it
            foreach (object item in familySymbols.Items)
            {
                if (item.ToString() == lookupFamilySymbol)
                {
                    familySymbols.SelectedItem = item;
                    break;
                }
                    
            }
            // Must come after the type is selected, because selecting a type refills basicSettings
            // and resets it to its first setting.
            basicSettings.SelectedItem = lookupSetting;
        }
    }
}
