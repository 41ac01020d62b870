/*
 * Overrides two methods of mainClass_simple to supply a fixed family name and a fixed table of
 * text settings.
 */
using familyDllTemplate;
using System.Collections.Generic;

namespace familyDll
{
    public class mainClass : familyDllTemplate.mainClass_simple
    {
        public override object getSettings()
        {
            // Each call builds a new dictionary, and the values stay as text containing a comma
            // rather than parsed numbers.
            System.Collections.Generic.Dictionary<string, string> tdict = new System.Collections.Generic.Dictionary<string, string>();
            tdict["V5001SY2015"] = "4,7";
            tdict["V5001SY2020"] = "8,1";
            tdict["V5001SY2025"] = "10,7";
            tdict["V5001SY2032"] = "23,3";
            tdict["V5001SY2040"] = "35,3";
            tdict["V5001SY2050"] = "48,8";
            return tdict;
        }

        public override string getFamilyName()
        {
            // Every settings key above begins with this same name.
            return "V5001S";
        }
    }
}
