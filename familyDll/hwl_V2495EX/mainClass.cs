/*
 * Overrides two mainClass_simple members with fixed values: a family name and a one-entry settings
 * dictionary.
 */
using System;
using System.Collections.Generic;
using familyDllTemplate;
using SoltaNia;

namespace familyDll
{
    public class mainClass : mainClass_simple
    {
        override public Object getSettings()
        {
            // Built fresh on each call and returned as Object, so callers must cast it back to
            // read the entry.
            Dictionary<String, String> dict = new Dictionary<String, String>();
            dict["V2495EX020"] = "1,8";
            return dict;
        }

        public override String getFamilyName()
        {
            return "V2495EX";
        }
    }

}
