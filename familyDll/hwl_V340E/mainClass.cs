/*
 * Builds the V340E family's settings as a nested string dictionary keyed by two model codes, each
 * mapping position labels to comma-decimal value strings.
 */
using familyDllTemplate;
using SoltaNia;
using System;
using System.Collections.Generic;

namespace familyDll
{
    public class mainClass : mainClass_settings
    {
        public override object getSettings() 
        {
            var dict = new Dictionary<string, Dictionary<string, string>>();
            var body = new Dictionary<string, string>();
            body["0,5"] = "0,05";
            body["1"] = "0,07";
            body["2"] = "0,16";
            body["3"] = "0,31";
            body["4"] = "0,42";
            body["открыт = Kvs"] = "0,55";
            dict["V340E010"] = body;
            // Copy constructor gives V340E015 its own table, so changing its last entry to 0,68
            // leaves V340E010 at 0,55.
            var body15 = new Dictionary<string, string>(body);
            body15["открыт = Kvs"] = "0,68";
            dict["V340E015"] = body15;
            return dict;
        }

        public override String getFamilyName()
        {
            return "V340E";
        }
    }
}
