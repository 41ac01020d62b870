/*
 * Supplies the fixed data for one valve family by overriding the base class's getters: a preset
 * table per model, the family name, the names of compatible thermoheads and a caption for the
 * settings. Every getter builds a new collection or literal on each call, so changing a returned
 * object does not affect later calls.
 */
using System.Collections.Generic;
using familyDllTemplate;
 
namespace familyDll
{
    public class mainClass : mainClass_settings_TH
    {
        public override object getSettings()
        {
            Dictionary<string, Dictionary<string, string>> res = new Dictionary<string,Dictionary<string,string>>();

            // Each key pairs a preset position, 1 to 8, with one of three series. Values stay
            // strings with a comma as the decimal separator; for example, position 3 in the xP =
            // 2K series gives "0,20".
            Dictionary<string, string> setDN1015 = new Dictionary<string, string>();
            setDN1015.Add("1 (при xP = 1K)", "0,04");
            setDN1015.Add("2 (при xP = 1K)", "0,06");
            setDN1015.Add("3 (при xP = 1K)", "0,13");
            setDN1015.Add("4 (при xP = 1K)", "0,16");
            setDN1015.Add("5 (при xP = 1K)", "0,19");
            setDN1015.Add("6 (при xP = 1K)", "0,19");
            setDN1015.Add("7 (при xP = 1K)", "0,19");
            setDN1015.Add("8 (при xP = 1K)", "0,19");
            setDN1015.Add("1 (при xP = 2K)", "0,04");
            setDN1015.Add("2 (при xP = 2K)", "0,08");
            setDN1015.Add("3 (при xP = 2K)", "0,20");
            setDN1015.Add("4 (при xP = 2K)", "0,29");
            setDN1015.Add("5 (при xP = 2K)", "0,33");
            setDN1015.Add("6 (при xP = 2K)", "0,35");
            setDN1015.Add("7 (при xP = 2K)", "0,38");
            setDN1015.Add("8 (при xP = 2K)", "0,41");
            // Across positions 1 to 8, this series never falls, running from 0,04 up to 0,72.
            setDN1015.Add("1 (Значение Kvs)", "0,04");
            setDN1015.Add("2 (Значение Kvs)", "0,09");
            setDN1015.Add("3 (Значение Kvs)", "0,22");
            setDN1015.Add("4 (Значение Kvs)", "0,35");
            setDN1015.Add("5 (Значение Kvs)", "0,43");
            setDN1015.Add("6 (Значение Kvs)", "0,51");
            setDN1015.Add("7 (Значение Kvs)", "0,62");
            setDN1015.Add("8 (Значение Kvs)", "0,72");
            // All three model keys refer to this one inner dictionary, so a change made through
            // one key shows under the other two.
            res.Add("V2000DVS10", setDN1015);
            res.Add("V2000DVS15", setDN1015);
            res.Add("V2000DVS20", setDN1015);
            return res;
        }
 
        public override string getFamilyName()
        {
            return "V2000DVS";
        }

        public override List<string> getThermoheads()
        {
            List<string> res = new List<string>();

            // Names are returned in the order they are added here.
            res.Add("T1001W0");
            res.Add("T6001W0");
            res.Add("T3001W0");
            res.Add("шестигранник");
            return res;
        }

        public override string getSettingsLabelText()
        {
            return "Предварительная настройка:";
        }
    }
}
