/*
 * Provides a borderless WinForms panel for picking a family type and one of its settings, and for
 * converting between flow in kg/h and pressure drop in mbar through the Kvs of that setting. On
 * load it fills the type combo from the database for familyGUID. Choosing a type reloads the
 * settings combo from the settings dictionary and fills the read-only comment and description
 * boxes. Choosing a setting copies its Kvs text into the disabled kvs box. Whenever rate holds
 * something other than empty or "0", these selection changes rerun the pressure-drop calculation,
 * so drop follows the current type and setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace familyDllTemplate
{
    public class dataForm_settings : Form
    {
        public string familyGUID;
        /// <summary>
        /// Maps a type's display name to its settings, and each setting name to the Kvs text shown
        /// when that setting is picked. Both combo handlers index it directly, so a missing key
        /// throws KeyNotFoundException.
        /// </summary>
        Dictionary<string, Dictionary<string, string>> settings;

        public dataForm_settings(string GUID, Dictionary<string, Dictionary<string, string>> _settings, string settingsLabelText)
        {
            settings = _settings;
            familyGUID = GUID;
            InitializeComponent();

            settingsLabel.Text = settingsLabelText;
        }

        private void rateButton_Click(object sender, EventArgs e)
        {
            string dropStr = drop.Text;
            string kvsStr = kvs.Text;
            string densityStr = density.Text;
            double dropVal = 0;
            double kvsVal = 0;
            double densityVal = 0;
            // The three fields are checked for emptiness first and then parsed, in that order. The
            // first failure shows its message and leaves rate unchanged.
            if(dropStr.Length == 0)
            {            
                MessageBox.Show("Необходимо ввести параметр \"Перепад давления\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if(kvsStr.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if(densityStr.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if(!SoltaNia.CommonUtils.str2Double(dropStr, ref dropVal))
            {
                MessageBox.Show("Проверьте корректность параметра \"Перепад давления\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!SoltaNia.CommonUtils.str2Double(kvsStr, ref kvsVal))
            {
                MessageBox.Show("Проверьте корректность параметра \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!SoltaNia.CommonUtils.str2Double(densityStr, ref densityVal))
            {
                MessageBox.Show("Проверьте корректность параметра \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //расчет расхода
            double g = familyTemplate.calcG(dropVal / 1000, kvsVal);
            //пересчет в кг/ч
            double gkgph = g * densityVal;
            
            // calcG receives the drop divided by 1000, so an entry of 20 mbar goes in as 0.02. Its
            // result is then multiplied by density, and the value is written with default ToString
            // formatting.
            rate.Text = gkgph.ToString();
        }

        /// <summary>
        /// This method is public and is also called with a null EventArgs from both combo handlers;
        /// it uses neither sender nor e. Its validation mirrors rateButton_Click, but on rate, kvs
        /// and density.
        /// </summary>
        public void dropButton_Click(object sender, EventArgs e)
        {
            string rateStr = rate.Text;
            string kvsStr = kvs.Text;
            string densityStr = density.Text;
            double rateVal = 0;
            double kvsVal = 0;
            double densityVal = 0;
            if (rateStr.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Расход\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (kvsStr.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (densityStr.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!SoltaNia.CommonUtils.str2Double(rateStr, ref rateVal))
            {
                MessageBox.Show("Проверьте корректность параметра \"Расход\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!SoltaNia.CommonUtils.str2Double(kvsStr, ref kvsVal))
            {
                MessageBox.Show("Проверьте корректность параметра \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!SoltaNia.CommonUtils.str2Double(densityStr, ref densityVal))
            {
                MessageBox.Show("Проверьте корректность параметра \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //пересчет в м3/ч
            double rateM3Ps = rateVal / densityVal;
            //расчет перепада давления
            double pressureDrop = familyTemplate.calcDeltaP(rateM3Ps, kvsVal);
            //перевод в миллибары
            pressureDrop *= 1000;

            // Rate is divided by density to get m3/h, and calcDeltaP's result is multiplied by
            // 1000 to give mbar. Values under 1 keep ten decimals so that small drops do not show
            // as 0.0. For example, 0.00042 shows as 0.0004200000 and 12.34 shows as 12.3. The N
            // format also adds the culture's group separator.
            drop.Text = pressureDrop.ToString(pressureDrop < 1 ? "N10" : "N1");
        }

        private void dataForm_Load(object sender, EventArgs e)
        {
            // Selecting index 0 raises familySymbols_SelectedIndexChanged while rate is still
            // empty, so no drop calculation runs during load. If the fill added no items, index 0
            // throws ArgumentOutOfRangeException.
            familyTemplate.fillSymbols(familySymbols, SoltaNia.DBUtils.getFamilySymbolsAndIDs(familyGUID));
            familySymbols.SelectedIndex = 0;
            // Setting "0" afterwards keeps the automatic recalculation off until a flow is
            // entered.
            rate.Text = "0";
        }

        private void familySymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            familySymbolsDescr item = familySymbols.SelectedItem as familySymbolsDescr;
            // No selection, or an item that is not a familySymbolsDescr, is ignored.
            if (item == null) return;
            basicSettings.Items.Clear();
            Dictionary<string,string> curSettings = settings[item.familySymbolDisplayName];
            List<string> curSettingsKeys = new List<string>(curSettings.Keys);
            basicSettings.Items.AddRange(curSettingsKeys.ToArray());
            // Setting index 0 raises basicSettings_SelectedIndexChanged, which fills kvs from the
            // first setting before the comment, description and drop are refreshed. A type with an
            // empty settings dictionary makes this throw.
            basicSettings.SelectedIndex = 0;

            commentTextBox.Text = SoltaNia.DBUtils.getFamilySymbolComment(item.ID);

            descriptionTextbox.Text = SoltaNia.DBUtils.getFamilySymbolDescription(item.ID);

            string currentRate = rate.Text.Trim();
            // The nested setting change may already have recalculated drop, so with a nonzero rate
            // the calculation can run twice with the same type and Kvs.
            if(currentRate != "" && currentRate != "0") dropButton_Click(this, null);
        }

        /// <summary>
        /// Checks only kvs and rate, each for presence and then parsing, and reports the first
        /// problem. Drop and density are not examined, and any number that parses passes.
        /// </summary>
        public bool validate()
        {
            if (kvs.Text.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            double kvsVal = 0;
            if (!SoltaNia.CommonUtils.str2Double(kvs.Text, ref kvsVal))
            {
                MessageBox.Show("Проверьте корректность параметра \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (rate.Text.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Расход\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            double rateVal = 0;
            if (!SoltaNia.CommonUtils.str2Double(rate.Text, ref rateVal))
            {
                MessageBox.Show("Проверьте корректность параметра \"Расход\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses a linear search by ID. With no match the current selection stays as it is. A match
        /// at a different index raises familySymbols_SelectedIndexChanged, which reloads the
        /// settings and kvs.
        /// </summary>
        public void setFamilySymbolComboBox(string familySymbolID)
        {
            for (int i = 0; i < familySymbols.Items.Count; i++)
            {
                if ((familySymbols.Items[i] as familySymbolsDescr).ID == familySymbolID)
                {
                    familySymbols.SelectedIndex = i;
                    break;
                }
            }
        }

        public void setKVs(double newKvs)
        {
            // Uses current-culture ToString. A later setting selection overwrites this value.
            kvs.Text = newKvs.ToString();
        }

        private void basicSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means no setting is selected, so kvs is blanked and no recalculation
            // runs.
            if (basicSettings.SelectedIndex == -1)
            {
                kvs.Text = "";
                return;
            }
            // The outer key here comes from the type item's ToString, whereas
            // familySymbols_SelectedIndexChanged uses familySymbolDisplayName. Both must give the
            // same text for the lookup to succeed.
            kvs.Text = settings[familySymbols.SelectedItem.ToString()][basicSettings.SelectedItem.ToString()];
            string currentRate = rate.Text.Trim();
            if (currentRate != "" && currentRate != "0") dropButton_Click(this, null);
        }

        private void lookupValve_Click(object sender, EventArgs e)
        {
            string chosenValve = "";
            string chosenSetting = "";
            // The raw rate, drop and density texts are passed unparsed to
            // familyTemplate.lookupValve. On failure a Revit TaskDialog is shown and nothing on
            // the form changes.
            if (familyTemplate.lookupValve(settings, rate.Text, drop.Text, density.Text, out chosenValve, out chosenSetting) == false)
            {
                Autodesk.Revit.UI.TaskDialog.Show("Внимание!", "Не удалось подобрать подходящий клапан, исходя из условий", Autodesk.Revit.UI.TaskDialogCommonButtons.Ok);
                return;
            }

            // The type is matched by ToString and selected first, because that selection rebuilds
            // basicSettings; chosenSetting is then looked up in the rebuilt list. If no type
            // matches, the previous type stays selected.
            foreach(object o in familySymbols.Items)
            {
                if(o.ToString() == chosenValve)
                {
                    familySymbols.SelectedItem = o;
                    break;
                }            
            }
            basicSettings.SelectedItem = chosenSetting;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// kvs is disabled, so its text comes only from the settings combo or setKVs. Density
        /// starts at 1000.0, and the form has no border, icon or taskbar entry.
        /// </summary>
        private void InitializeComponent()
        {
            this.settingsLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.commentTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.familySymbols = new System.Windows.Forms.ComboBox();
            this.rate = new System.Windows.Forms.TextBox();
            this.drop = new System.Windows.Forms.TextBox();
            this.kvs = new System.Windows.Forms.TextBox();
            this.density = new System.Windows.Forms.TextBox();
            this.rateButton = new System.Windows.Forms.Button();
            this.dropButton = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.descriptionTextbox = new System.Windows.Forms.TextBox();
            this.basicSettings = new System.Windows.Forms.ComboBox();
            this.lookupValve = new System.Windows.Forms.Button();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 44);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(73, 13);
            label2.TabIndex = 2;
            label2.Text = "Расход, кг/ч:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 70);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(137, 13);
            label4.TabIndex = 5;
            label4.Text = "Перепад давления, мбар:";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(12, 96);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(28, 13);
            label6.TabIndex = 8;
            label6.Text = "Kvs:";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(12, 122);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(152, 13);
            label7.TabIndex = 11;
            label7.Text = "Плотность жидкости, кг/м3:";
            // 
            // settingsLabel
            // 
            this.settingsLabel.Location = new System.Drawing.Point(11, 147);
            this.settingsLabel.Name = "settingsLabel";
            this.settingsLabel.Size = new System.Drawing.Size(169, 18);
            this.settingsLabel.TabIndex = 19;
            this.settingsLabel.Text = "Настройка:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(160, 243);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Комментарий:";
            // 
            // commentTextBox
            // 
            this.commentTextBox.Location = new System.Drawing.Point(14, 261);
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
            // rate
            // 
            this.rate.Location = new System.Drawing.Point(186, 39);
            this.rate.Name = "rate";
            this.rate.Size = new System.Drawing.Size(79, 20);
            this.rate.TabIndex = 3;
            this.rate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.rate.WordWrap = false;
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
            this.label8.Location = new System.Drawing.Point(170, 179);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "Описание:";
            // 
            // descriptionTextbox
            // 
            this.descriptionTextbox.Location = new System.Drawing.Point(15, 196);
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
            // dataForm_settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(403, 357);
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
            this.Controls.Add(label7);
            this.Controls.Add(label6);
            this.Controls.Add(label4);
            this.Controls.Add(label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.familySymbols);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.commentTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "dataForm_settings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "dataForm";
            this.Load += new System.EventHandler(this.dataForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label5;
        /// <summary>
        /// The text boxes, combos and settingsLabel are public, so code outside the form can read
        /// or set them directly.
        /// </summary>
        public System.Windows.Forms.TextBox commentTextBox;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox familySymbols;
        private System.Windows.Forms.TextBox density;
        private System.Windows.Forms.Button rateButton;
        private System.Windows.Forms.Button dropButton;
        public System.Windows.Forms.TextBox kvs;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox descriptionTextbox;
        private System.Windows.Forms.Button lookupValve;
        public System.Windows.Forms.TextBox rate;
        public System.Windows.Forms.TextBox drop;
        public System.Windows.Forms.ComboBox basicSettings;
        public System.Windows.Forms.Label settingsLabel;
    }
}
