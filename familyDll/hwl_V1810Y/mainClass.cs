/*
 * Plugs the V1810Y valve family into familyTemplate. It creates a single dataFormV1810 panel on
 * first use and feeds it a fixed table of type, setting label and Kvs text. It reads the panel
 * back as element parameters and as a description whose extensible-storage entity gets the thermal
 * actuator choice. initFromElement fills the panel from an element's stored entity and flow
 * parameter. getDiagram, getParameters and getDescr read form directly, so getForm has to be
 * called before them. getCurrentSymbolDisplayName, getCurrentFamilySymbolID and validate return
 * defaults when there is no form, and initFromElement creates one.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using familyDllTemplate;
using SoltaNia;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;

namespace familyDll
{
    public class mainClass : familyTemplate
    {
        /// <summary>
        /// Created once by getForm and reused for every later call, so the user's inputs persist
        /// between calls.
        /// </summary>
        private dataFormV1810 form;

        public mainClass()
        {
            setFamilyGUIDFromFamilyName();
        }

        /// <summary>
        /// TopLevel is cleared and Visible set on every call so the returned form can be hosted as
        /// a child control. The as-cast matches because getSettings builds exactly this dictionary
        /// type.
        /// </summary>
        public override Form getForm()
        {
            if (form == null)
            {
                form = new dataFormV1810(familyGUID, getSettings() as Dictionary<string, Dictionary<string, string>>, getSettingsLabelText());
            }
            form.TopLevel = false;
            form.Visible = true;
            return form;
        }

        /// <summary>
        /// Returns null when no type is selected; otherwise DBUtils builds the bitmap from the
        /// selected type's ID.
        /// </summary>
        public override Bitmap getDiagram()
        {
            if (form.familySymbols.SelectedIndex == -1)
                return null;
            String familySymbolID = (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
            Bitmap result = DBUtils.getGraph(familySymbolID);
            return result;
        }

        /// <summary>
        /// Returns an empty string when there is no form yet or no type is selected.
        /// </summary>
        public override String getCurrentSymbolDisplayName()
        {
            String result = "";
            if (form == null)
                return result;
            if (form.familySymbols.SelectedIndex == -1)
                return result;
            return form.familySymbols.SelectedItem.ToString();
        }

        /// <summary>
        /// Adds to the base list, in order: kvs, then flow, both as raw text-box text typed as
        /// numbers, then the VA2400 yes/no flag, then the DB parameters of the selected type. The
        /// type ID text must convert with Convert.ToInt32.
        /// </summary>
        public override List<parameter> getParameters()
        {
            List<parameter> result = base.getParameters();

            // add kvs parameter
            parameter kvsParameter = new parameter();
            kvsParameter.name = CommonUtils.getKvsParameterName();
            kvsParameter.value = (form.kvs.Text);
            kvsParameter.type = CommonUtils.getNumberTypeName();
            kvsParameter.isSymbolParam = false;
            result.Add(kvsParameter);

            // add rate parameter
            parameter flowParameter = new parameter();
            flowParameter.name = CommonUtils.getFlowParameterName();
            flowParameter.value = (form.rate.Text);
            flowParameter.type = CommonUtils.getNumberTypeName();
            flowParameter.isSymbolParam = false;
            result.Add(flowParameter);

            String thermalActuator = "";
            if (form.thermalActuator.Items.Count > 0 && form.thermalActuator.SelectedIndex != -1)
            {
                thermalActuator = form.thermalActuator.SelectedItem.ToString();
            }
            parameter va2400WithThermalActuator = new parameter();
            va2400WithThermalActuator.name = "VA2400";
            va2400WithThermalActuator.type = CommonUtils.getYesNoTypeName();
            va2400WithThermalActuator.isSymbolParam = false;
            result.Add(va2400WithThermalActuator);
            // Only the literal "(нет)" item gives "0". Any other item gives "1", and so does no
            // selection, because the empty string does not equal "(нет)".
            if (thermalActuator.Equals("(нет)"))
            {
                va2400WithThermalActuator.value = "0";
            }
            else
            {
                va2400WithThermalActuator.value = "1";
            }

            // add db parameters
            result.AddRange(DBUtils.getParameters(Convert.ToInt32((form.familySymbols.SelectedItem as familySymbolsDescr).ID)));

            return result;
        }

        public override String getCurrentFamilySymbolID()
        {
            if (form == null)
                return "";
            return (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
        }

        /// <summary>
        /// The actuator text is read before descr is built and is the only entry written into the
        /// entity's "ElementSettings" map. That key is the one initFromElement reads back.
        /// </summary>
        public override familyInstanceDescription getDescr()
        {
            String thermalActuator = "";
            if (form.thermalActuator.Items.Count > 0 && form.thermalActuator.SelectedIndex != -1)
            {
                thermalActuator = form.thermalActuator.SelectedItem.ToString();
            }
            // fill parameters with settings
            familyInstanceDescription descr = base.getDescr();
            if (form != null)
            {
                descr.familySymbolDisplayName = (form.familySymbols.SelectedItem as familySymbolsDescr).familySymbolDisplayName;
                descr.familySymbolID = (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
                // symbolName is looked up in the familySymbols table with a filter built from the
                // selected ID, e.g. " Id=42".
                descr.familySymbolName = DBUtils.getSingleValueStringOrEmpty("familySymbols", "symbolName", " Id=" + descr.familySymbolID);
                Field settingsField = descr.entity.Schema.GetField("ElementSettings");
                IDictionary<String, String> settings = new Dictionary<String, String>();
                settings.Add("thermalActuator", thermalActuator);
                descr.entity.Set<IDictionary<String, String>>(settingsField, settings);
            }
            return descr;
        }

        public override bool validate()
        {
            if (form == null)
                return false;
            return form.validate();
        }

        /// <summary>
        /// Does nothing for a null element. With no valid schema entity only the form gets created.
        /// </summary>
        public override void initFromElement(Element element)
        {
            if (element == null)
                return;
            if (form == null)
                getForm();
            // get schema
            Entity schemaEntity = element.GetEntity(CommonUtils.getSchema());
            if (schemaEntity.IsValidObject)
            {
                try
                {
                    // set symbol combobox
                    String familySymbolID = schemaEntity.Get<String>("familySymbolID");
                    // Selecting the type first fires the panel's handlers, which reset the setting
                    // to the first one and set kvs. The rate and actuator are applied afterwards
                    // so that reset does not overwrite them.
                    form.setFamilySymbolComboBox(familySymbolID);

                    // set rate
                    form.rate.Text = "0";
                    Parameter rateParameter = element.get_Parameter(CommonUtils.getFlowParameterName());
                    if (rateParameter != null)
                    {
                        if (rateParameter.HasValue)
                        {
                            form.rate.Text = rateParameter.AsString();
                        }
                    }

                    // recalculate kvs
                    if (form.rate.Text != "0")
                        form.dropButton_Click(this, null);

                    // set thermal actuator
                    Dictionary<String, String> settings = getSettingsDictFromEntity(schemaEntity) as Dictionary<String, String>;
                    if (settings == null)
                    {
                        MessageBox.Show("Не удалось получить значение настроек элемента. Будут использованы значения по-умолчанию.", "Ошибка!");
                    }
                    else
                    {
                        // A stored actuator that is not among the combo items is ignored, and the
                        // combo keeps its current choice.
                        if (form.thermalActuator.Items.Count > 0 && form.thermalActuator.Items.Contains(settings["thermalActuator"]))
                        {
                            form.thermalActuator.SelectedItem = settings["thermalActuator"];
                        }

                    }
                    
                }
                catch (Exception)
                {
                    MessageBox.Show("Не удалось прочитать значение из схемы.", "Ошибка");
                }
            }
        }

        /// <summary>
        /// The outer key is the type display name the panel's combo must show. Inner keys are
        /// setting labels shown as they are, and values are Kvs text with a comma decimal
        /// separator, parsed later by the panel.
        /// </summary>
        public override object getSettings()
        {
            Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>();

            // V1810Y0015
            Dictionary<string, string> V1810Y0015 = new Dictionary<string, string>();
            V1810Y0015["0,3"] = "0,37";
            V1810Y0015["0,6"] = "0,49";
            V1810Y0015["0,8"] = "0,57";
            V1810Y0015["1,0"] = "0,65";
            V1810Y0015["1,5"] = "0,85";
            V1810Y0015["2,0"] = "1,00";
            V1810Y0015["2,5"] = "1,13";
            V1810Y0015["3,0"] = "1,32";
            V1810Y0015["3,5"] = "1,66";
            V1810Y0015["4,0"] = "2,12";
            V1810Y0015["4,9 = открыт"] = "2,70";
            result["V1810Y0015"] = V1810Y0015;

            //V1810Y0020
            Dictionary<string, string> V1810Y0020 = new Dictionary<string, string>();
            V1810Y0020["0,3"] = "0,68";
            V1810Y0020["0,6"] = "0,84";
            V1810Y0020["0,8"] = "0,97";
            V1810Y0020["1,0"] = "1,10";
            V1810Y0020["1,2"] = "1,30";
            V1810Y0020["1,5"] = "1,60";
            V1810Y0020["2,0"] = "2,10";
            V1810Y0020["2,5"] = "2,60";
            V1810Y0020["3,0"] = "3,12";
            V1810Y0020["3,5"] = "3,73";
            V1810Y0020["4,0"] = "4,40";
            V1810Y0020["5,0"] = "5,84";
            V1810Y0020["5,9 = открыт"] = "6,40";
            result["V1810Y0020"] = V1810Y0020;

            Dictionary<string, string> V1810Y0025 = new Dictionary<string, string>();
            V1810Y0025["0,3"] = "0,68";
            V1810Y0025["0,6"] = "0,84";
            V1810Y0025["0,8"] = "0,97";
            V1810Y0025["1,0"] = "1,10";
            V1810Y0025["1,2"] = "1,30";
            V1810Y0025["1,5"] = "1,60";
            V1810Y0025["2,0"] = "2,10";
            V1810Y0025["2,5"] = "2,60";
            V1810Y0025["3,0"] = "3,20";
            V1810Y0025["3,5"] = "3,90";
            V1810Y0025["4,0"] = "4,64";
            V1810Y0025["5,0"] = "6,06";
            V1810Y0025["5,9 = открыт"] = "6,80";
            result["V1810Y0025"] = V1810Y0025;

            //V1810Y0032
            Dictionary<string, string> V1810Y0032 = new Dictionary<string, string>();
            V1810Y0032["0,5"] = "1,02";
            V1810Y0032["0,6"] = "1,13";
            V1810Y0032["0,7"] = "1,42";
            V1810Y0032["0,8"] = "1,48";
            V1810Y0032["1,0"] = "1,70";
            V1810Y0032["1,4"] = "2,16";
            V1810Y0032["1,6"] = "2,44";
            V1810Y0032["1,8"] = "2,96";
            V1810Y0032["2,0"] = "3,54";
            V1810Y0032["2,2"] = "4,12";
            V1810Y0032["2,4"] = "4,71";
            V1810Y0032["2,6"] = "5,28";
            V1810Y0032["2,8"] = "5,77";
            V1810Y0032["3,0"] = "6,13";
            V1810Y0032["3,2"] = "6,44";
            V1810Y0032["3,4"] = "6,91";
            V1810Y0032["3,6"] = "7,77";
            V1810Y0032["3,8"] = "8,19";
            V1810Y0032["4,0"] = "8,74";
            V1810Y0032["4,2"] = "9,20";
            V1810Y0032["4,4"] = "9,36";
            V1810Y0032["4,6"] = "9,62";
            V1810Y0032["4,8"] = "10,1";
            V1810Y0032["5,0"] = "10,5";
            V1810Y0032["5,2"] = "11,0";
            V1810Y0032["5,4"] = "11,5";
            V1810Y0032["5,8"] = "12,0";
            V1810Y0032["6,0"] = "12,5";
            V1810Y0032["6,2"] = "12,8";
            V1810Y0032["6,4"] = "13,3";
            V1810Y0032["6,6"] = "13,7";
            V1810Y0032["6,8"] = "14,1";
            V1810Y0032["7,0"] = "14,5";
            V1810Y0032["7,2"] = "14,8";
            V1810Y0032["7,4"] = "15,0";
            V1810Y0032["7,6"] = "15,3";
            V1810Y0032["7,8"] = "15,6";
            V1810Y0032["7,9 =открыт"] = "16,0";
            result["V1810Y0032"] = V1810Y0032;

            //V1810Y0040
            result["V1810Y0040"] = V1810Y0032;

            return result;
        }

        public override string getFamilyName()
        {
            return "V1810Y";
        }
    }
}
