/*
 * Supplies the V2420E family name and a table that maps three symbol codes to identical sets of
 * eight labelled decimal-string values, returned as a plain object.
 */
using System.Collections.Generic;
using familyDllTemplate;

using SoltaNia;

namespace familyDll
{
    public class mainClass : mainClass_settings
    {

        /// <summary>
        /// Builds a dictionary keyed by symbol code, where each entry holds a label-to-value
        /// dictionary; callers must cast the returned object back to that type.
        /// </summary>
        public override object getSettings()
        {
            Dictionary<string, Dictionary<string, string>> symbolsSettings = new Dictionary<string, Dictionary<string, string>>();
            Dictionary<string, string> settings = new Dictionary<string, string>();
            // Values stay as strings with a comma decimal separator, and nothing here parses them.
            settings.Add("1/4 оборота", "0,13");
            settings.Add("1/2 оборота", "0,22");
            settings.Add("1 оборот", "0,43");
            settings.Add("1 1/2 оборота", "0,65");
            settings.Add("2 оборота", "0,85");
            settings.Add("2 1/2 оборота", "1,10");
            settings.Add("3 оборота", "1,25");
            settings.Add("4 оборота (открыт)", "1,70");

            symbolsSettings.Add("V2420E0010", settings);
            settings = new Dictionary<string, string>(settings);//А вот так данные передаются по глубинной копии, то есть независимо друг от друга
            symbolsSettings.Add("V2420E0015", settings);
            settings = new Dictionary<string, string>(settings);
            symbolsSettings.Add("V2420E0020", settings);

            return symbolsSettings;
        }


        /// <summary>
        /// The returned code is the common prefix of every symbol key that getSettings builds.
        /// </summary>
        public override string getFamilyName()
        {
            return "V2420E";
        }
    }
}
