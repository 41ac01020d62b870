/*
 * Supplies a valve family's name, its label text, its list of thermohead options and a table of
 * preset values for each model; the table is built as nested string dictionaries and returned as a
 * plain object.
 */
using System.Collections.Generic;
using familyDllTemplate;

namespace familyDll
{
    public class mainClass : mainClass_settings_TH
    {
        /// <summary>
        /// The nested dictionary comes back typed as object, so callers must cast it to read the
        /// model keys.
        /// </summary>
        public override object getSettings()
        {
            Dictionary<string, Dictionary<string, string>> settings = new Dictionary<string, Dictionary<string, string>>();

            Dictionary<string, string> tempD = new Dictionary<string, string>();

                tempD["1"] = "0,25";
                tempD["2"] = "0,50";
                tempD["3"] = "0,70";
                tempD["4"] = "1,00";
                tempD["5"] = "1,25";
                tempD["7"] = "1,50";
                tempD["17,5 = открыт"] = "1,85";
            settings["V2000DSL15"] = tempD;
            // Copying lets the next line change only V2000DSL20; reusing the same instance would
            // also turn V2000DSL15's value into 1,95.
            tempD = new Dictionary<string, string>(tempD);
            tempD["17,5 = открыт"] = "1,95";
            settings["V2000DSL20"] = tempD;

            return settings;
        }

        public override string getFamilyName()
        {
            return "V2000DSL";
        }
        public override List<string> getThermoheads()
        {

            List<string> Thermoheads = new List<string>();
            Thermoheads.Add("T1001W0");
            Thermoheads.Add("T6001W0");
            Thermoheads.Add("T3001W0");
            Thermoheads.Add("шестигранник");
            return Thermoheads;
        }
        public override string getSettingsLabelText()
        {
            return "Предварительная настройка:";
        }

    }
}
