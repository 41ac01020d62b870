/*
 * Supplies fixed data for one valve family through the base class's overrides: a family name, a
 * per-model table of setting keys to value strings, thermohead names and a label; each call builds
 * new collections.
 */
using System.Collections.Generic;
using familyDllTemplate;

namespace familyDll
{
	public class mainClass : mainClass_settings_TH
	{
        public override object getSettings()
        {
            Dictionary<string, Dictionary<string, string>> settings =
                new Dictionary<string, Dictionary<string, string>>();

            Dictionary<string, string> set = new Dictionary<string, string>();
            set["1К"] = "0,3";
            set["2К"] = "0,6";
            set["3К"] = "0,8";
            // Both model keys share one inner dictionary, so editing one model's entries changes
            // the other's too.
            settings["V2000AUB10"] = set;
            settings["V2000AUB15"] = set;
            return settings;
        }

        public override string getFamilyName()
        {
            return "V2000AUB";
        }

        public override List<string> getThermoheads()
        {
            List<string> list = new List<string>();
            list.Add("T1001W0");
            list.Add("T6001W0");
            list.Add("T3001W0");
            list.Add("шестигранник");
            return list;
        }

        public override string getSettingsLabelText()
        {
            return "Р-диапазон гидравл. хар-к:";
        }
    }
}
