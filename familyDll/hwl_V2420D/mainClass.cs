/*
 * Builds a table of size codes for the V2420D family, each mapping a valve position label to a
 * value string written with a decimal comma. The three sizes differ only in the fully open entry,
 * so each later table copies the one before and overrides that single key.
 */
using System.Collections.Generic;

namespace familyDll
{
    public class mainClass : familyDllTemplate.mainClass_settings
    {
        
        public override object getSettings()
        {
            #region Класс Типоразмера
            
            Dictionary<string, Dictionary<string, string>> symbolsSettings = new Dictionary<string, Dictionary<string, string>>();
            
            // Типоразмер со всеми параметрами
            Dictionary<string, string> typeSize0010 = new Dictionary<string, string>() {        
                {"1/4 оборота", "0,13"},
                {"1/2 оборота", "0,22"},
                {"1 оборот", "0,43"},
                {"1 1/2 оборота", "0,65"},
                {"2 оборота", "0,85"},
                {"2 1/2 оборота", "1,10"},
                {"3 оборота", "1,25"},
                {"4 оборота (открыт)", "1,40"}
            };
            symbolsSettings.Add("V2420D0010", typeSize0010);

            // The copy constructor makes a separate dictionary, so the indexer overwrite below
            // leaves typeSize0010 intact.
            Dictionary<string, string> typeSize0015 = new Dictionary<string, string>(typeSize0010);
            typeSize0015["4 оборота (открыт)"] = "1,45";
            symbolsSettings.Add("V2420D0015", typeSize0015);

            Dictionary<string, string> typeSize0020 = new Dictionary<string, string>(typeSize0015);
            typeSize0020["4 оборота (открыт)"] = "1,50";
            symbolsSettings.Add("V2420D0020", typeSize0020);

            #endregion

            // Callers receive object and must cast it back to the nested dictionary type.
            return symbolsSettings;
        }

        public override string getFamilyName()
        {
            return "V2420D";
        }
        
    }
}
