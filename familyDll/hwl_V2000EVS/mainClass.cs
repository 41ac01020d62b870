/*
 * Supplies the V2000EVS family's data to its template base: a table of preset-step values, the
 * family name, the selectable thermoheads and a caption for the settings label. getSettings builds
 * one table of 24 entries, steps 1 to 8 under three headings, and files it under three model keys.
 */
namespace familyDll
{
    public class mainClass : familyDllTemplate.mainClass_settings_TH
    {
        public override object getSettings()
        {
            // The outer key is a model name; the inner map goes from a labelled preset step to its
            // value, a string with a comma as the decimal separator.
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> settings = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>();
            
            System.Collections.Generic.Dictionary<string, string> common = new System.Collections.Generic.Dictionary<string, string>();
            // xP = 1K
            common["1 (при xP = 1K)"] = "0,04";
            common["2 (при xP = 1K)"] = "0,06";
            common["3 (при xP = 1K)"] = "0,13";
            common["4 (при xP = 1K)"] = "0,16";
            common["5 (при xP = 1K)"] = "0,19";
            common["6 (при xP = 1K)"] = "0,19";
            common["7 (при xP = 1K)"] = "0,19";
            common["8 (при xP = 1K)"] = "0,19";
            // xP = 2K
            common["1 (при xP = 2K)"] = "0,04";
            common["2 (при xP = 2K)"] = "0,08";
            common["3 (при xP = 2K)"] = "0,20";
            common["4 (при xP = 2K)"] = "0,29";
            common["5 (при xP = 2K)"] = "0,33";
            common["6 (при xP = 2K)"] = "0,35";
            common["7 (при xP = 2K)"] = "0,38";
            common["8 (при xP = 2K)"] = "0,41";
            // Kvs
            common["1 (Значение Kvs)"] = "0,04";
            common["2 (Значение Kvs)"] = "0,09";
            common["3 (Значение Kvs)"] = "0,22";
            common["4 (Значение Kvs)"] = "0,35";
            common["5 (Значение Kvs)"] = "0,43";
            common["6 (Значение Kvs)"] = "0,51";
            common["7 (Значение Kvs)"] = "0,62";
            common["8 (Значение Kvs)"] = "0,72";
            
            // All three model keys point to the same inner dictionary, so a change made through
            // one key also shows under the other two.
            settings["V2000EVS10"] = common;
            settings["V2000EVS15"] = common;
            settings["V2000EVS20"] = common;
            return settings;
        }

        public override string getFamilyName()
        {
            return "V2000EVS";
        }
        public override System.Collections.Generic.List<string> getThermoheads()
        {
            // A new list is built on each call, in insertion order, so a caller can change it
            // without affecting later calls.
            System.Collections.Generic.List<string> thermoheads = new System.Collections.Generic.List<string>();
            thermoheads.Add("T1001W0");
            thermoheads.Add("T6001W0");
            thermoheads.Add("T3001W0");
            thermoheads.Add("шестигранник");
            return thermoheads;
        }
        public override string getSettingsLabelText()
        {
            return "Предварительная настройка:";
        }
    }
}
