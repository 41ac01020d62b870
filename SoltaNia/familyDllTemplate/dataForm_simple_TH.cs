/*
 * Embedded Windows form for picking a family type and thermo head and for converting between flow
 * rate and pressure drop using the selected type's kvs. On load it fills the type list from the
 * database by familyGUID and selects the first entry. Each type change looks up kvs in settings,
 * shows the type's comment and description, and recomputes the drop when a nonzero rate is
 * present. The owning class drives the form through validate, setFamilySymbolComboBox, setKVs and
 * dropButton_Click.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SoltaNia;
using System.Drawing;


namespace familyDllTemplate
{
    public partial class dataForm_simple_TH : Form
    {
        #region private fields
        /// <summary>
        /// Maps a type's familySymbolDisplayName to its kvs text; every selectable display name
        /// must be a key here, because the indexer lookup throws KeyNotFoundException otherwise.
        /// </summary>
        private Dictionary<string, string> settings;
        /// <summary>
        /// Thermo head names for the thermoHead list; null or empty disables that list on load.
        /// </summary>
        private List<string> thermoHeads;
        #endregion

        #region public fields
        /// <summary>
        /// Used on load to query this family's types from the database.
        /// </summary>
        public string familyGUID;
        #endregion

        #region constructors
        public dataForm_simple_TH(string GUID, Dictionary<string, string> _settings, List<string> _thermoHeads)
        {
            //Сохраняем переданные значения
            settings = _settings;
            thermoHeads = _thermoHeads;
            familyGUID = GUID;
            InitializeComponent();
        }
        #endregion

        #region events
        /// <summary>
        /// All three boxes must be non-empty and must parse through CommonUtils.str2Double, checked
        /// in that order. The first failure shows one error box and leaves rate unchanged.
        /// </summary>
        private void rateButton_Click(object sender, EventArgs e)
        {
            //Расчёт расхода. Зависит от перепада давления, kvs-а и плотности жидкости
            string deltaPText = drop.Text;
            double deltaP = 0.0;

            string kvsText = this.kvs.Text;
            double kvs = 0.0;

            string densityText = this.density.Text;
            double density = 0.0;

            if (deltaPText.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Перепад давления\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (kvsText.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (densityText.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!CommonUtils.str2Double(deltaPText, ref deltaP))
            {
                MessageBox.Show("Проверьте корректность параметра \"Перепад давления\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!CommonUtils.str2Double(kvsText, ref kvs))
            {
                MessageBox.Show("Проверьте корректность параметра \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            if (!CommonUtils.str2Double(densityText, ref density))
            {
                MessageBox.Show("Проверьте корректность параметра \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The drop box holds mbar, so it is divided by 1000 before calcG: 200 mbar is passed
            // as 0.2. Multiplying by density mirrors the division by density in dropButton_Click.
            double rate = familyTemplate.calcG(deltaP / 1000.0, kvs) * density;
            
            this.rate.Text = rate.ToString();
        }

        /// <summary>
        /// This is the inverse of rateButton_Click. It is public and is also called with null
        /// arguments by familySymbols_SelectedIndexChanged and the owning class, so it must not
        /// rely on sender or e.
        /// </summary>
        public void dropButton_Click(object sender, EventArgs e)
        {
            //Расчёт перепада давления. Зависит от расхода, kvs-а и плотности жидкости
            string rateText = this.rate.Text;
            double rate = 0.0;

            string kvsText = this.kvs.Text;
            double kvs = 0.0;

            string densityText = this.density.Text;
            double density = 0.0;

            if (rateText.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Расход\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (kvsText.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (densityText.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!CommonUtils.str2Double(rateText, ref rate))
            {
                MessageBox.Show("Проверьте корректность параметра \"Расход\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!CommonUtils.str2Double(kvsText, ref kvs))
            {
                MessageBox.Show("Проверьте корректность параметра \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!CommonUtils.str2Double(densityText, ref density))
            {
                MessageBox.Show("Проверьте корректность параметра \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The rate is divided by density first, and the result comes back in bar.
            double deltaP = familyTemplate.calcDeltaP(rate / density, kvs);            
            //и переводим бар в мбар
            deltaP *= 1000.0;
            // Drops below 1 mbar get ten decimals so a value like 0.00042 does not show as 0.0;
            // larger ones keep one, so 153.27 becomes 153.3. The N format uses the current
            // culture's separators.
            drop.Text = deltaP.ToString(deltaP < 1.0 ? "N10" : "N1");
        }

        /// <summary>
        /// Setting SelectedIndex to 0 fires familySymbols_SelectedIndexChanged, which fills kvs,
        /// comment and description. Rate is still empty at that moment, so no drop is calculated
        /// yet.
        /// </summary>
        private void dataForm_Load(object sender, EventArgs e)
        {
            //Грузим список вариантов семейства
            familyTemplate.fillSymbols(familySymbols, DBUtils.getFamilySymbolsAndIDs(familyGUID));
            //Выбираем первый вариант
            familySymbols.SelectedIndex = 0;

            // Removes the designer's built-in entry so only the supplied names remain.
            thermoHead.Items.Clear();
            if (thermoHeads != null && thermoHeads.Count > 0)
            {
                thermoHead.Items.AddRange(thermoHeads.ToArray<string>());
                // Fires thermoHead_SelectedIndexChanged, which loads the first head's preview.
                thermoHead.SelectedIndex = 0;
            }
            else
            {
                thermoHead.Enabled = false;
            }

            // This is set after the type selection, so later type changes see "0" and skip the
            // recalculation until a rate is entered.
            rate.Text = "0";
        }

        /// <summary>
        /// Fires for selections from dataForm_Load, setFamilySymbolComboBox and lookupValve_Click
        /// as well as from the user; items that are not familySymbolsDescr are ignored.
        /// </summary>
        private void familySymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            familySymbolsDescr symbol = familySymbols.SelectedItem as familySymbolsDescr;
            if (symbol == null)
            {
                return;
            }
            //Меняем базовое значение kvs
            kvs.Text = settings[symbol.familySymbolDisplayName];
            //Выводим текущий комментарий типоразмера
            commentTextBox.Text = DBUtils.getFamilySymbolComment(symbol.ID);
            //Выводим текущее описание типоразмера
            descriptionTextbox.Text = DBUtils.getFamilySymbolDescription(symbol.ID);
            
            // An empty or "0" rate leaves nothing to convert. Any other value is re-run through
            // dropButton_Click with the new kvs, which shows an error box if the rate does not
            // parse.
            string rateTextValue = rate.Text.Trim();
            if (rateTextValue == "" || rateTextValue == "0")
            {
                return;
            }
            dropButton_Click(this, null);
        }
        #endregion

        #region public methods
        /// <summary>
        /// Only kvs and rate are checked, not drop or density; the first failure shows an error box
        /// and returns false.
        /// </summary>
        public bool validate()
        {
            //Если kvs не задан, то сообщаем об ошибке
            if (kvs.Text.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            //Если kvs некорректно, то сообщаем об ошибке
            double tmpDouble = 0.0;
            if (!CommonUtils.str2Double(kvs.Text, ref tmpDouble))
            {
                MessageBox.Show("Проверьте корректность параметра \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //Если расход пустой, то сообщаем об ошибке
            if (rate.Text.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Расход\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //Если расход задан некорректно, то сообщаем об ошибке
            double rateValue = 0.0;
            if (!CommonUtils.str2Double(rate.Text, ref rateValue))
            {
                MessageBox.Show("Проверьте корректность параметра \"Расход\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //все проверки пройдены, возвращаем истину
            return true;
        }

        /// <summary>
        /// Выбирает в form.familySymbols данные типоразмера.
        /// </summary>
        public void setFamilySymbolComboBox(string familySymbolID)
        {
            // Linear search by type ID. Setting SelectedIndex fires the type handler, and when
            // nothing matches the current selection stays.
            for (int i = 0; i < familySymbols.Items.Count; i++)
            {
                familySymbolsDescr symbol = familySymbols.Items[i] as familySymbolsDescr;
                if (symbol.ID == familySymbolID)
                {
                    familySymbols.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// The next type change replaces this value with the one from settings.
        /// </summary>
        public void setKVs(double newKvs)
        {
            kvs.Text = newKvs.ToString();
        }
        #endregion

        #region obsolete code
        private void basicSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Меняем базовое значение kvs
            kvs.Text = settings[familySymbols.SelectedItem.ToString()];

            string rateTextValue = rate.Text.Trim();
            if (rateTextValue == "" || rateTextValue == "0")
            {
                return;
            }
            dropButton_Click(this, null);
        }
        #endregion

        /// <summary>
        /// Passes the raw rate, drop and density texts to familyTemplate.lookupValve, which returns
        /// the matching type name through familySymbol.
        /// </summary>
        private void lookupValve_Click(object sender, EventArgs e)
        {
            string familySymbol = "";
            if (!familyTemplate.lookupValve(settings, rate.Text, drop.Text, density.Text, out familySymbol))
            {
                Autodesk.Revit.UI.TaskDialog.Show("Внимание!", "Не удалось подобрать подходящий клапан, исходя из условий", Autodesk.Revit.UI.TaskDialogCommonButtons.Ok);
                return;
            }
            else
            {
                // The match is made on the item's ToString text. Selecting a different item fires
                // the type handler, which updates kvs and the drop.
                foreach (object o in familySymbols.Items)
                {
                    if (o.ToString() == familySymbol)
                    {
                        familySymbols.SelectedItem = o;
                        break;
                    }
                }
            }
        }

        private void thermoHead_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The picture box stretches the loaded preview to 100 by 100.
            thermoHeadPreview.Image = DBUtils.getPreviewByName(thermoHead.SelectedItem.ToString());
        }

    }
}
