/*
 * Supplies the V2050D family's settings: a table of string values for each model code, the family
 * name, and a list of thermohead entries.
 */
using System.Collections.Generic;
using familyDllTemplate;

namespace familyDll
{
    public class mainClass : mainClass_settings_TH
    {
        public override object getSettings()
        {
            var t = new Dictionary<string, Dictionary<string, string>>();
            t["V2050DH015"] = new Dictionary<string, string> { { "1К", "0,7" }, { "2К", "1,25" }, { "3К", "1,8" }, { "5К", "2,5" }, { "7К", "3,0" }, { "Значение Kvs", "3,5" } };
            // Copies the DH015 table so the three overrides below leave DH015 unchanged.
            t["V2050DH020"] = new Dictionary<string, string> (t["V2050DH015"]);
            t["V2050DH020"]["5К"] = "2,7";
            t["V2050DH020"]["7К"] = "3,7";
            t["V2050DH020"]["Значение Kvs"] = "5,0";
            // Shares the DH020 dictionary instead of copying it, so an edit through either key
            // changes both.
            t["V2050DH025"] = t["V2050DH020"];
            return t;
        }
        public override string getFamilyName()
        {
            return "V2050D";
        }
        public override List<string> getThermoheads()
        {
            List<string> th = new List<string>();
            th.Add("T1001W0");
            th.Add("T6001W0");
            th.Add("T3001W0");
            th.Add("шестигранник");
            return th;
        }
    }
}
