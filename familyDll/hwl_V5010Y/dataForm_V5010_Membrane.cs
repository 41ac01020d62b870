/*
 * Edits the data of one riser assembly: a type list filled from the database, flow, pressure-drop
 * and density inputs, and a two-item membrane list. Choosing a type reloads its comment,
 * description and kvs. validate checks that the three numeric inputs are present and parse. The
 * lookup button scales the flow by density and picks a membrane from the pressure drop. It then
 * moves the type selection forward to the first type whose flow range in table contains the flow.
 * The owning loader fills settings and table and reads the public controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.UI;

using SoltaNia;

namespace familyDllTemplate
{
    /// <summary>
    /// Класс, отвечающий за редактирование формы V5010Y + V5012C
    /// </summary>
    public partial class dataForm_V5010_Membrane : Form
    {
        public System.String familyGUID;
        public Dictionary<string, string> settings;//словарь, хранящий в себе kvs
        /// <summary>
        /// Flow range for each type, used by the lookup. It is keyed by the type list's item text
        /// and starts empty, so the owner must fill it before the lookup button is used.
        /// </summary>
        public Dictionary<string, CommonUtils.minMaxPair> table;

        //данные
        private double current_kvs;//значение текущего kvs
        
        /// <summary>
        /// Конструктор
        /// </summary>
        public dataForm_V5010_Membrane(string GUID, Dictionary<string, string> _settings)
        {
            settings = _settings;
            familyGUID = GUID;
            table = new Dictionary<string,CommonUtils.minMaxPair>();
            InitializeComponent();
        }

        private void dataForm_Load(object sender, EventArgs e)
        {
            // Setting index 0 after the fill raises SelectedIndexChanged when the selection
            // changes, which loads the first type's comment, description and kvs.
            familyTemplate.fillSymbols(familySymbols, DBUtils.getFamilySymbolsAndIDs(familyGUID));
            familySymbols.SelectedIndex = 0;
            // Flow and drop are reset to 0 on every load, so values set before the form is shown
            // are overwritten; density keeps its designer default of 1000.0.
            rate.Text = "0";
            drop.Text = "0";
            membrane.SelectedIndex = 0;
        }

        private void familySymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast gives null when nothing is selected or the item is not a descriptor, and
            // the handler then leaves the text boxes and kvs unchanged.
            familySymbolsDescr familySymbol = familySymbols.SelectedItem as familySymbolsDescr;
            if (familySymbol == null)
                return;
            commentTextBox.Text = DBUtils.getFamilySymbolComment(familySymbol.ID);
            descriptionTextbox.Text = DBUtils.getFamilySymbolDescription(familySymbol.ID);
            // kvs is looked up by the type's display name, so every type in the list needs a key
            // in settings, or the dictionary indexer throws KeyNotFoundException.
            CommonUtils.str2Double(settings[familySymbol.familySymbolDisplayName], ref current_kvs);
        }

        public bool validate()
        {
            
            // Fields are checked in turn: flow, then drop, then density. Each is checked first for
            // emptiness and then for parsing, with a different message for each case; the first
            // failure shows its message and returns false, so later fields are not checked.
            if (rate.Text.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Расход теплоносителя\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                double temp = 0.0;
                if (!CommonUtils.str2Double(rate.Text, ref temp))
                {
                    MessageBox.Show("Проверьте корректность параметра \"Расход теплоносителя\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            if (drop.Text.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Перепад давления\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                double temp = 0.0;
                if (!CommonUtils.str2Double(drop.Text, ref temp))
                {
                    MessageBox.Show("Проверьте корректность параметра \"Перепад давления\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            if (density.Text.Length == 0)
            {
                MessageBox.Show("Необходимо ввести параметр \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else
            {
                double temp = 0.0;
                if (!CommonUtils.str2Double(density.Text, ref temp))
                {
                    MessageBox.Show("Проверьте корректность параметра \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        public void setFamilySymbolComboBox(string familySymbolID)
        {
            for (int i = 0; i < familySymbols.Items.Count; i++)
            {
                // This is a linear search by database ID. If no item matches, the current
                // selection is left as it was.
                if ((familySymbols.Items[i] as familySymbolsDescr).ID == familySymbolID)
                {
                    familySymbols.SelectedIndex = i;
                    return;
                }
            }
        }

        public void setKVs(double newKvs)
        {
        }

        private void lookupValve_Click(object sender, EventArgs e)
        {
            // validate has already parsed the three fields, so the parses below repeat that work
            // only to obtain the values.
            if (!validate())
                return;

            double rateValue = 0.0;
            double dropValue = 0.0;
            double densityValue = 0.0;
            if (!CommonUtils.str2Double(rate.Text, ref rateValue))
                return;
            if (!CommonUtils.str2Double(drop.Text, ref dropValue))
                return;
            if (!CommonUtils.str2Double(density.Text, ref densityValue))
                return;
            //вначале ищем подходящую мембрану
            rateValue *= densityValue / 1000.0;
            // Flow was scaled by density/1000 just above, e.g. 500 kg/h at 980 kg/m3 becomes 490.
            // A drop outside 100..600 mbar fits no membrane, and the method returns with both
            // lists unchanged.
            if (dropValue < 100 || dropValue > 600)
            {
                TaskDialog.Show("Внимание!", "Не удалось подобрать подходящую мембрану, исходя из условий", TaskDialogCommonButtons.Ok);
                return;
            }
            //вначале ищем подходящий клапан
            bool found = false;
            // The search starts at the currently selected type and only moves forward, so types
            // listed before it are never offered; the first type whose range contains the scaled
            // flow wins.
            int index = familySymbols.SelectedIndex;
            while (!found && index < familySymbols.Items.Count)
            {
                // The key is the item's ToString text, which must match a key in table or the
                // indexer throws.
                CommonUtils.minMaxPair values = table[familySymbols.Items[index].ToString()];
                // Both bounds are inclusive, e.g. a flow of 750 matches a 20..750 range.
                if ((rateValue >= values.min) && (rateValue <= values.max))
                    found = true;
                else
                    index++;
            }

            if (!found)
            {
                TaskDialog.Show("Внимание!", "Не удалось подобрать подходящий клапан, исходя из условий", TaskDialogCommonButtons.Ok);
                return;
            }
            // A drop of 100..300 selects the first membrane item, and one above 300 up to 600
            // selects the second. This runs only after a valve is found, so a failed search leaves
            // both lists untouched.
            if (dropValue <= 300)
                membrane.SelectedIndex = 0;
            else
                membrane.SelectedIndex = 1;
                
            // Changing the selection raises SelectedIndexChanged, which reloads comment,
            // description and kvs for the new type.
            familySymbols.SelectedIndex = index;
        }
    }
}
