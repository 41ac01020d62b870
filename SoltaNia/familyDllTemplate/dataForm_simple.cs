/*
 * Backs an embedded Windows Forms panel for choosing a valve type of a family and relating three
 * hydraulic values: the mass flow, the pressure drop and the Kvs of the chosen type. Loading the
 * form fills the type list from the database by family GUID and selects the first entry, and every
 * change of the selected type copies that type's Kvs from the settings dictionary and reloads its
 * comment and description. The two calculate buttons each solve for one value from the other two
 * plus the density. The host reads the public text boxes directly and can call validate,
 * setFamilySymbolComboBox and setKVs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using SoltaNia;
using Autodesk.Revit.UI;

namespace familyDllTemplate
{
    /// <summary>
    /// Форма простых настроек для арматуры.
    /// </summary>
    public partial class dataForm_simple : System.Windows.Forms.Form
    {
        /// <summary>
        /// Read on Load to fetch the family's types from the database.
        /// </summary>
        public string familyGUID;
        /// <summary>
        /// Maps a type's display name to its Kvs text; the type-change handler reads it, and
        /// lookupValve receives it.
        /// </summary>
        Dictionary<string, string> settings;
        /// <summary>
        /// Конструктор формы.
        /// </summary>
        /// <param name="GUID">GUID семейства.</param>
        /// <param name="_settings">Данные о характеристиках типов семейства.</param>
        public dataForm_simple(string GUID, Dictionary<string, string> _settings)
        {
            // Both fields are stored before InitializeComponent so they are set before Load runs.
            settings = _settings;
            familyGUID = GUID;
            InitializeComponent();
        }



        /// <summary>
        /// Computes the flow from drop, Kvs and density, running every empty check before any parse
        /// check, so the first failing field stops the calculation with its own message.
        /// </summary>
        private void rateButton_Click(object sender, EventArgs e)
        {
            string dropStr = drop.Text;
            string kvsStr = kvs.Text;
            string densityStr = density.Text;

            double _drop = 0;
            double _kvs = 0;
            double _density = 0;

            if (dropStr.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Перепад давления\"!",
                "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (kvsStr.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Kvs\"!",
                "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (densityStr.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Плотность жидкости\"!",
                "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!CommonUtils.str2Double(dropStr, ref _drop))
            {
                MessageBox.Show("Проверьте корректность параметра \"Перепад давления\"!",
               "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!CommonUtils.str2Double(kvsStr, ref _kvs))
            {
                MessageBox.Show("Проверьте корректность параметра \"Kvs\"!",
                "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!CommonUtils.str2Double(densityStr, ref _density))
            {
                MessageBox.Show("Проверьте корректность параметра \"Плотность жидкости\"!",
               "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The drop is entered in mbar and divided by 1000 before calcG; the result is treated
            // as volume flow and multiplied by density for the kg/h field, e.g. 500 mbar passes
            // 0.5, and if calcG returns 2 with density 1000 the field shows 2000.
            double rate_m3 = familyTemplate.calcG(_drop / 1000, _kvs);
            double rateKg = rate_m3 * _density;


            rate.Text = rateKg.ToString();
        }

        /// <summary>
        /// Public because the type-change handler and mainClass_settings.initFromElement call it
        /// with a null EventArgs to refresh the drop.
        /// </summary>
        public void dropButton_Click(object sender, EventArgs e)
        {
            string rateStr = rate.Text;
            string kvsStr = kvs.Text;
            string densityStr = density.Text;

            double _rate = 0;
            double _kvs = 0;
            double _density = 0;

            if (rateStr.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Расход\"!",
                "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (kvsStr.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Kvs\"!",
                "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (densityStr.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Плотность жидкости\"!",
                "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!CommonUtils.str2Double(rateStr, ref _rate))
            {
                MessageBox.Show("Проверьте корректность параметра \"Расход\"!",
               "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!CommonUtils.str2Double(kvsStr, ref _kvs))
            {
                MessageBox.Show("Проверьте корректность параметра \"Kvs\"!",
                "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!CommonUtils.str2Double(densityStr, ref _density))
            {
                MessageBox.Show("Проверьте корректность параметра \"Плотность жидкости\"!",
               "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Mass flow divided by density gives volume flow; a density of 0 makes this infinite,
            // or NaN when the flow is also 0.
            double rate_m3 = _rate / _density;
            double deltaP = familyTemplate.calcDeltaP(rate_m3, _kvs);
            // Converts the calcDeltaP result back to mbar for the drop field.
            deltaP *= 1000;

            // Drops under 1 mbar keep ten decimals so small values do not show as zero, e.g.
            // 0.0003 times 1000 shows as 0.3000000000, while 0.25 becomes 250.0.
            drop.Text = deltaP.ToString(deltaP < 1 ? "N10" : "N1");
        }
        /// <summary>
        /// Подгрузка и инициализация при загрузке формы.
        /// </summary>
        private void dataForm_Load(object sender, EventArgs e)
        {

            // The type list must have at least one entry, because setting SelectedIndex to 0 on an
            // empty ComboBox throws.
            familyTemplate.fillSymbols(familySymbols, DBUtils.getFamilySymbolsAndIDs(familyGUID));


            // This raises SelectedIndexChanged while the flow box is still empty, so Kvs, comment
            // and description are filled but no drop is computed.
            familySymbols.SelectedIndex = 0;
            rate.Text = "0";
        }

        private void familySymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items that are not familySymbolsDescr, or no selection, give null and leave the
            // fields unchanged.
            familySymbolsDescr typeDescr = familySymbols.SelectedItem as familySymbolsDescr;

            if (typeDescr == null)
                return;

            // The indexer throws when the display name is absent from settings.
            kvs.Text = settings[typeDescr.familySymbolDisplayName];
            commentTextBox.Text = DBUtils.getFamilySymbolComment(typeDescr.ID);
            descriptionTextbox.Text = DBUtils.getFamilySymbolDescription(typeDescr.ID);

            string rateStr = rate.Text.Trim();

            // Only the exact texts "" and "0" skip the recalculation, so "0.0" still triggers it,
            // along with any error boxes dropButton_Click shows.
            if (rateStr != "" && rateStr != "0")
                dropButton_Click(this, null);
        }

        /// <summary>
        /// Функция проверки корректности данных.
        /// </summary>
        /// <returns>Возвращает true, если данные корректны, и false, если нет.</returns>
        public bool validate()
        {
            // Only Kvs and flow are checked, Kvs first; the drop and density fields are not
            // validated here.
            if (kvs.Text.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Kvs\"!",
                "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                double dummy = 0;
                if (!CommonUtils.str2Double(kvs.Text, ref dummy))
                {
                    MessageBox.Show("Проверьте корректность параметра \"Kvs\"!",
                   "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            if (rate.Text.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Расход\"!",
                "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                double dummy = 0;
                if (!CommonUtils.str2Double(rate.Text, ref dummy))
                {
                    MessageBox.Show("Проверьте корректность параметра \"Расход\"!",
                   "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Установка в комбобоксе значения, согласно ID в базе данных.
        /// </summary>
        /// <param name="familySymbolID">ID типа в базе данных.</param>
        public void setFamilySymbolComboBox(string familySymbolID)
        {
            // Linear search by database ID; with no match the current selection stays as it was.
            for (int i = 0; i < familySymbols.Items.Count; i++)
            {
                if ((familySymbols.Items[i] as familySymbolsDescr).ID == familySymbolID)
                {
                    // Raises SelectedIndexChanged, which overwrites Kvs from settings and may
                    // recompute the drop.
                    familySymbols.SelectedIndex = i;
                    return;
                }
            }
        }
        
        /// <summary>
        /// Установка значение kv.
        /// </summary>
        /// <param name="newKvs">Новое kv.</param>
        public void setKVs(double newKvs)
        {
            // Formats with the current culture, so the text matches what str2Double later parses
            // only if that helper accepts the same format.
            kvs.Text = newKvs.ToString();
        }

        private void lookupValve_Click(object sender, EventArgs e)
        {
            // The local named rate shadows the field, hence the explicit this. on the right.
            string rate = this.rate.Text;
            string delta = this.drop.Text;
            string dens = this.density.Text;

            string selectedType;
            // The raw, unparsed texts of the three fields are passed on, so no check runs on them
            // first.
            if (!familyTemplate.lookupValve(this.settings, rate, delta, dens, out selectedType))
                TaskDialog.Show("Внимание!", "Не удалось подобрать подходящий клапан, исходя из условий", TaskDialogCommonButtons.Ok);
            else
            {
               
                // Matches by the item's ToString against the returned type name; selecting it
                // fires SelectedIndexChanged, which loads that type's Kvs and refreshes the drop.
                foreach (var item in familySymbols.Items)
                {
                    if (item.ToString() == selectedType)
                    {
                        familySymbols.SelectedItem = item;
                        break;
                    }
                }

            }
        }
    }

}
