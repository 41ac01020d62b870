/*
 * Describes one valve family to a plug-in host by overriding the template's getters. getSettings
 * builds a two-level table of preset values, getFamilyName returns the family label,
 * getThermoheads lists the compatible heads, and getSettingsLabelText returns the caption for the
 * preset choice.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SoltaNia;
using familyDllTemplate;

namespace familyDll
{
    public class mainClass : mainClass_settings_TH
    {
        public override object getSettings()
        {
            // The outer key is a model name. The inner key is a position number from 1 to 8
            // followed by a bracketed group name, with three groups giving 24 entries.
            Dictionary<string, Dictionary<string, string>> settings = new Dictionary<string, Dictionary<string, string>>();
            Dictionary<string, string> settingsV2000AVS = new Dictionary<string, string>();

            // Values stay strings with a comma as the decimal separator, for example "0,04",
            // rather than numbers.
            settingsV2000AVS["1 (при xP = 1K)"] = "0,04";
            settingsV2000AVS["2 (при xP = 1K)"] = "0,06";
            settingsV2000AVS["3 (при xP = 1K)"] = "0,13";
            settingsV2000AVS["4 (при xP = 1K)"] = "0,16";
            settingsV2000AVS["5 (при xP = 1K)"] = "0,19";
            settingsV2000AVS["6 (при xP = 1K)"] = "0,19";
            settingsV2000AVS["7 (при xP = 1K)"] = "0,19";
            settingsV2000AVS["8 (при xP = 1K)"] = "0,19";

            settingsV2000AVS["1 (при xP = 2K)"] = "0,04";
            settingsV2000AVS["2 (при xP = 2K)"] = "0,08";
            settingsV2000AVS["3 (при xP = 2K)"] = "0,20";
            settingsV2000AVS["4 (при xP = 2K)"] = "0,29";
            settingsV2000AVS["5 (при xP = 2K)"] = "0,33";
            settingsV2000AVS["6 (при xP = 2K)"] = "0,35";
            settingsV2000AVS["7 (при xP = 2K)"] = "0,38";
            settingsV2000AVS["8 (при xP = 2K)"] = "0,41";

            settingsV2000AVS["1 (Значение Kvs)"] = "0,04";
            settingsV2000AVS["2 (Значение Kvs)"] = "0,09";
            settingsV2000AVS["3 (Значение Kvs)"] = "0,22";
            settingsV2000AVS["4 (Значение Kvs)"] = "0,35";
            settingsV2000AVS["5 (Значение Kvs)"] = "0,43";
            settingsV2000AVS["6 (Значение Kvs)"] = "0,51";
            settingsV2000AVS["7 (Значение Kvs)"] = "0,62";
            settingsV2000AVS["8 (Значение Kvs)"] = "0,72";

            // Both model keys point to the same inner dictionary instance, so a change made
            // through one key also shows through the other.
            settings["V2000AVS10"] = settingsV2000AVS;
            settings["V2000AVS15"] = settingsV2000AVS;
            return settings;
        }

        public override string getFamilyName()
        {
            return "V2000AVS";
        }

        public override List<string> getThermoheads()
        {
            // A new list is built on every call, so callers can change it without affecting later
            // calls.
            return new List<string>(){"T1001W0", "T6001W0", "T3001W0", "шестигранник"};
        }

        public override string getSettingsLabelText()
        {
            return "Предварительная настройка:";
        }
    }
}
