/*
 * Supplies the V5000Y family's name and a fixed table of settings, keyed by model code, through
 * overrides of mainClass_simple.
 */
using familyDllTemplate;
using System.Collections.Generic;

namespace familyDll
{
    public class mainClass : mainClass_simple
    {
        public override object getSettings()
        {
            // Each call builds a fresh dictionary, so a caller changing it leaves later calls
            // unaffected.
            Dictionary<string, string> result = new Dictionary<string, string>();

            // Values stay as strings such as "1,5"; nothing here parses or converts them.
            result["V5000Y0010"] = "1,5";
            result["V5000Y0015"] = "2,5";
            result["V5000Y0020"] = "4,5";
            result["V5000Y0025"] = "6,5";
            result["V5000Y0032"] = "13,0";
            result["V5000Y0040"] = "20,0";
            result["V5000Y0050"] = "35,0";
            result["V5000Y0065"] = "42,0";
            result["V5000Y0080"] = "68,0";

            return result;   
        }

        public override string getFamilyName()
        {
            // Matches the prefix shared by every key in getSettings.
            return "V5000Y";
        }
    }
}
