/*
 * Overrides two base-class methods to supply the V2495DX family name and a one-entry settings
 * dictionary.
 */
using System;
using System.Collections.Generic;

namespace familyDll
{
    public class mainClass : familyDllTemplate.mainClass_simple
    {
        /// <summary>
        /// The dictionary is returned as Object, so callers must cast it back to read entries.
        /// </summary>
        public override Object getSettings(){
            var r = new Dictionary<string, string>();
                r["V2495DX020"] = "3,5";
            return r;
        }
        public override string getFamilyName(){ return "V2495DX"; }
    }
}
