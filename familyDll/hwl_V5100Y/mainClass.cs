/*
 * Overrides the base template to supply the V5100Y family name and a fixed table mapping six
 * V5100Y codes to number strings.
 */
using System.Collections.Generic;



namespace familyDll
{
    public class mainClass : familyDllTemplate.mainClass_simple
    {
        public override object getSettings()
        {
            // A fresh dictionary is built per call, returned as object, so callers must cast it
            // back.
            Dictionary<string, string> settings = new Dictionary<string, string>();

            // Values use a decimal comma, and codes share values in pairs.
            settings["V5100Y0010"] = "2,5";
            settings["V5100Y0015"] = "2,5";
            settings["V5100Y0020"] = "7,0";
            settings["V5100Y0025"] = "7,0";
            settings["V5100Y0032"] = "22,0";
            settings["V5100Y0040"] = "22,0";
            return settings;
        }

        public override string getFamilyName()
        {
            return "V5100Y";
        }


    }
}
