/*
 * Supplies the V2050E family's per-model setting tables and its list of thermohead codes by
 * overriding the base class's hooks.
 */
using System.Collections.Generic;
using familyDllTemplate;
using SoltaNia;

namespace familyDll
{
    public class mainClass : mainClass_settings_TH
    {
        public override object getSettings()
        {
            Dictionary<string, Dictionary<string, string>> res = new Dictionary<string, Dictionary<string, string>>();

            Dictionary<string, string> settings = new Dictionary<string, string>();
            // Values are kept as strings with comma decimal separators and are not parsed here.
            settings.Add("1К", "0,7");
            settings.Add("2К", "1,25");
            settings.Add("3К", "1,8");
            settings.Add("5К", "3,0");
            settings.Add("7К", "3,5");
            settings.Add("Значение Kvs", "5,0");

            res.Add("V2050EH015", settings);

            // Copying keeps the H015 entry unchanged; editing the same dictionary in place would
            // also alter its 7К and Kvs values.
            settings = new Dictionary<string, string>(settings);
            settings["7К"] = "4,3";
            settings["Значение Kvs"] = "7,0";

            res.Add("V2050EH020", settings);
            // H020 and H025 reference one dictionary instance, so a change made through either key
            // shows up under both.
            res.Add("V2050EH025", settings);

            return res;
        }

        public override string getFamilyName()
        {
            return "V2050E";
        }

        public override List<string> getThermoheads()
        {
            List<string> res = new List<string>();
            res.Add("T1001W0");
            res.Add("T6001W0");
            res.Add("T3001W0");
            res.Add("шестигранник");

            return res;
        }
    }
}
