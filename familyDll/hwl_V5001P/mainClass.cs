/*
 * Overrides two members of mainClass_simple to describe family V5001P: a table of string settings
 * and the family name.
 */
using System;
using System.Collections.Generic;

using familyDllTemplate;
using SoltaNia;

namespace familyDll
{
    public class mainClass : mainClass_simple
    {
        /// <summary>
        /// Builds a new six-entry dictionary on each call and returns it as object, so callers must
        /// cast it back.
        /// </summary>
        public override object getSettings()
        {
            Dictionary<String, String> fam_cal_info = new Dictionary<string, string>();

            fam_cal_info["V5001PY2015"] = "3,6";
            fam_cal_info["V5001PY2020"] = "5,8";
            fam_cal_info["V5001PY2025"] = "7,1";
            fam_cal_info["V5001PY2032"] = "15,4";
            fam_cal_info["V5001PY2040"] = "22,0";
            fam_cal_info["V5001PY2050"] = "35,8";

            return fam_cal_info;
        }

        public override String getFamilyName()
        {
            // Each settings key begins with this same text.
            return "V5001P";
        }
    }
}
