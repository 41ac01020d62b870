/*
 * Supplies one valve family's data through overrides of a template base class: the family name, a
 * table that maps three model names to setting-to-value pairs, a list of thermohead names, and a
 * caption for the settings.
 */
using System.Collections.Generic;
using familyDllTemplate;

namespace familyDll
{
    public class mainClass : mainClass_settings_TH
    {
        public override object getSettings()
        {
            Dictionary<string, Dictionary<string, string>> mySettings = new Dictionary<string, Dictionary<string, string>>();
            // All three models get this same dictionary instance, so a change made through one
            // model's entry shows in the others.
            Dictionary<string, string> range = new Dictionary<string, string>();
            // Values are kept as strings with a comma as the decimal separator.
            range["1К"] = "0,22";
            range["2К"] = "0,45";
            range["3К"] = "0,52";
            range["открыто = Kvs"] = "0,62";

            mySettings["V2000EBB10"] = range;
            mySettings["V2000EBB15"] = range;


            mySettings["V2000EBB20"] = range;


            return mySettings;
        }

        public override string getFamilyName()
        {
            return "V2000EBB";
        }

        public override List<string> getThermoheads()
        {
            // Names are returned in the order they are added.
            List<string> thList = new List<string>();
            thList.Add("T1001W0");
            thList.Add("T6001W0");
            thList.Add("T3001W0");
            thList.Add("шестигранник");
            return thList;
        }

        public override string getSettingsLabelText()
        {
            return "Р-диапазон гидравл. хар-к:";
        }
    }
}
