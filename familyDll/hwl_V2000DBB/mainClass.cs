/*
 * Supplies one valve family's fixed data to the base class: a table of setting values per model,
 * the family name, the thermohead options and the label text for the settings.
 */
using System.Collections.Generic;
using familyDllTemplate;

namespace familyDll
{
    public class mainClass : mainClass_settings_TH
    {
        public override object getSettings()
        {
            var result = new Dictionary<string, Dictionary<string, string>>();

            // Setting labels map to values kept as strings with a comma decimal separator, not as
            // numbers.
            var R = new Dictionary<string, string>();
            R["1К"] = "0,22";
            R["2К"] = "0,45";
            R["3К"] = "0,52";
            R["открыто = Kvs"] = "0,62";

            // All three model keys point to the same R instance, so a change made through any one
            // key shows under the others.
            result["V2000DBB10"]= R;
            result["V2000DBB15"]= R;
            result["V2000DBB20"]= R;

            return result;
        }

        public override string getFamilyName()
        {
            return "V2000DBB";
        }

        public override List<string> getThermoheads()
        {
            // A new list is built on each call, so changes to the returned list do not affect
            // later calls.
            List<string> result = new List<string>();
            result.Add("T1001W0");
            result.Add("T6001W0");
            result.Add("T3001W0");
            result.Add("шестигранник");
            return result;
        }
        public override string getSettingsLabelText()
        {
            return "Р-диапазон гидравл. хар-к:";
        }

    }
}
