/*
 * Supplies fixed data for one product family by overriding the template's getters: a family name,
 * a label text, thermohead identifiers and a settings table keyed by symbol.
 */
using System.Collections.Generic;
using familyDllTemplate;

namespace familyDll
{
    public class mainClass : mainClass_settings_TH
    {

        public override object getSettings()
        {
            Dictionary<string, string> v310e_settings = new Dictionary<string, string>
            {
                {"1К", "0,22"},
                {"2К", "0,45"}, 
                {"3К", "0,52"}, 
                {"открыт = Kvs", "0,62"}
            };

            // Both symbols point to the same inner dictionary instance, so editing an entry
            // through one key also changes it for the other.
            Dictionary<string, Dictionary<string, string>> symbolsSettings = new Dictionary<string, Dictionary<string, string>>
            {
                { "V310EBB10", v310e_settings },

                { "V310EBB15", v310e_settings },
            };
            // The return type is object, so callers must cast it back to the nested dictionary
            // type.
            return symbolsSettings;
        }

        public override string getFamilyName()
        {
            return "V310E";
        }

        public override List<string> getThermoheads()
        {
            // A new list is built on each call, so callers can change it without affecting later
            // calls.
            List<string> th = new List<string>();
            th.Add("T1001W0");
            th.Add("T6001W0");
            th.Add("T3001W0");
            th.Add("шестигранник");
            return th;
        }

        public override string getSettingsLabelText()
        {
            return "Р-band:";
        }
    }
}
