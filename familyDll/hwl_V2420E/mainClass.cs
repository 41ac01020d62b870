using System.Collections.Generic;
using familyDllTemplate;

using SoltaNia;

namespace familyDll
{
    public class mainClass : mainClass_settings
    {

        public override object getSettings()
        {
            Dictionary<string, Dictionary<string, string>> grindKind = new Dictionary<string, Dictionary<string, string>>();
            Dictionary<string, string> condSize = new Dictionary<string, string>();
            condSize.Add("1/4 оборота", "0,13");
            condSize.Add("1/2 оборота", "0,22");
            condSize.Add("1 оборот", "0,43");
            condSize.Add("1 1/2 оборота", "0,65");
            condSize.Add("2 оборота", "0,85");
            condSize.Add("2 1/2 оборота", "1,10");
            condSize.Add("3 оборота", "1,25");
            condSize.Add("4 оборота (открыт)", "1,70");

            grindKind.Add("V2420E0010", condSize);
            condSize = new Dictionary<string, string>(condSize);//А вот так данные (ключ Condition size) передаются по глубинной копии, то есть независимо друг от друга
            grindKind.Add("V2420E0015", condSize);
            condSize = new Dictionary<string, string>(condSize);
            grindKind.Add("V2420E0020", condSize);

            return grindKind;
        }


        public override string getFamilyName()
        {
            return "V2420E";
        }
    }
}
