/*
 * Supplies fixed V2000DUB family data to the base class by overriding its methods: a settings
 * table keyed by model name, the family name, a list of thermohead entries and the settings label
 * text.
 */
using System.Collections.Generic;

using SoltaNia;
using familyDllTemplate;

namespace familyDll
{
    /// <summary>
    /// Главный класс семейства
    /// Должен наследоваться от familyDllTemplate.mainClass_*
    /// </summary>
    public class mainClass : familyDllTemplate.mainClass_settings_TH
    {

        public override object getSettings()
        {
            Dictionary<string, Dictionary<string, string>> res = new Dictionary<string, Dictionary<string, string>>();
            // The four model keys below all share this one inner dictionary, so changing it
            // through any key changes every model; values are strings with a comma decimal
            // separator, such as "0,3".
            Dictionary<string, string> dct = new Dictionary<string, string>();
            dct["1К"] = "0,3";
            dct["2К"] = "0,6";
            dct["3К"] = "0,8";
            res["V2000DUB10"] = dct;
            res["V2000DUB15"] = dct;
            res["V2000DUB20"] = dct;
            res["V2000DUB25"] = dct;
            return res;
        }

        public override string getFamilyName()
        {
            return "V2000DUB";
        }

        public override List<string> getThermoheads()
        {
            // A new list is built on each call.
            var list = new List<string>();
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
