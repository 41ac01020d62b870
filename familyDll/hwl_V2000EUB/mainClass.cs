/*
 * Supplies the base template with this valve family's data: its name, a per-model table of setting
 * values, the thermostatic head names it accepts and the label text for the settings.
 */
using System;
using System.Collections.Generic;
using familyDllTemplate;


namespace familyDll
{
    public class mainClass : mainClass_settings_TH
    {
        public override object getSettings()
        {
            // One dictionary instance is shared by all four models below, so a change made through
            // any entry shows in every one.
            Dictionary<string, string> settings = new Dictionary<string, string>() { { "1К", "0,3" }, { "2К", "0,6" }, { "3К", "0,8" } };

            return new Dictionary<string, Dictionary<string, string>>()
            {
                { "V2000EUB10", settings },
                { "V2000EUB15", settings },
                { "V2000EUB20", settings },
                { "V2000EUB25", settings }

            };
        }

        public override String getFamilyName()
        {
            return "V2000EUB";
        }

        public override List<string> getThermoheads()
        {
            List<string> ret = new List<string>();
            ret.Add("T1001W0");
            ret.Add("T6001W0");
            ret.Add("T3001W0");
            // Order of additions is the order callers receive.
            ret.Add("шестигранник");

            return ret;
        }

        public override String getSettingsLabelText()
        {
            return "Р-диапазон гидравл. хар-к:";
        }
    }
}
