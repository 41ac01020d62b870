/*
 * Supplies the base class with fixed data for one valve family: its name, a list of thermohead
 * names, a label text, and per-model tables mapping setting keys to values. Each getter builds new
 * collections on every call.
 */
using familyDllTemplate;
using SoltaNia;
using System;
using System.Collections.Generic;

namespace familyDll
{
    public class mainClass : mainClass_settings_TH
    {
        public override object getSettings()
        {
            Dictionary<String, Dictionary<String, String>> settings = new Dictionary<String, Dictionary<String, String>>();

            Dictionary<String, String> settings15 = new Dictionary<String, String>();
            // Keys and values are both strings, and the values use a comma as the decimal mark.
            // There is no key "6".
            settings15["1"] = "0,25";
            settings15["2"] = "0,50";
            settings15["3"] = "0,70";
            settings15["4"] = "1,00";
            settings15["5"] = "1,25";
            settings15["7"] = "1,50";
            settings15["17,5 = открыт"] = "1,85";
            
            // Copying settings15 gives both models the same keys. Only the last key is then
            // overridden, from "1,85" to "1,95".
            Dictionary<String, String> settings20 = new Dictionary<String, String>(settings15);
            settings20["17,5 = открыт"] = "1,95";

            settings["V2000ESL15"] = settings15;
            settings["V2000ESL20"] = settings20;

            return settings;
        }

        public override String getFamilyName()
        {
            return "V2000ESL";
        }

        public override List<String> getThermoheads()
        {
            List<String> list = new List<String>();
            list.Add("T1001W0");
            list.Add("T6001W0");
            list.Add("T3001W0");
            list.Add("шестигранник");
            return list;
        }

        public override String getSettingsLabelText()
        {
            return "Предварительная настройка:";
        }
    }
}
