/*
 * Returns fixed data for one valve family: its name, a setting-to-value table per model code, the
 * thermohead entries and a settings label.
 */
using System.Collections.Generic;


namespace familyDll
{
    public class mainClass : familyDllTemplate.mainClass_settings_TH
    {
        public override object getSettings()
        {
            Dictionary<string, Dictionary<string, string>> res = new Dictionary<string, Dictionary<string, string>>();

            Dictionary<string, string> res_one = new Dictionary<string, string>();
            // Values are text with a comma decimal separator, so invariant-culture parsing would
            // read "0,22" as 22, not 0.22.
            res_one["1К"] = "0,22";
            res_one["2К"] = "0,45";
            res_one["3К"] = "0,52";
            res_one["открыт = Kvs"] = "0,62";
            
            // Both model codes share one dictionary instance, so changing it through either key
            // changes both.
            res["V310DBB10"] = res_one;
            res["V310DBB15"] = res_one;

            return res;
        }

        public override string getFamilyName()
        {
            return "V310D";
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

        public override string getSettingsLabelText()
        {
            return "Р-band:";
        }
    }
}
