using System.Collections.Generic;
using familyDllTemplate;
using SoltaNia;

namespace familyDll
{
    public class mainClass : mainClass_settings_TH
    {
        public override object getSettings()
        {
            Dictionary<string, Dictionary<string, string>> res = new Dictionary<string, Dictionary<string, string>>();

            Dictionary<string, string> elem = new Dictionary<string, string>();
            elem.Add("1К", "0,7");
            elem.Add("2К", "1,25");
            elem.Add("3К", "1,8");
            elem.Add("5К", "3,0");
            elem.Add("7К", "3,5");
            elem.Add("Значение Kvs", "5,0");

            res.Add("V2050EH015", elem);

            elem = new Dictionary<string, string>(elem);
            elem["7К"] = "4,3";
            elem["Значение Kvs"] = "7,0";

            res.Add("V2050EH020", elem);
            res.Add("V2050EH025", elem);

            return res;
        }

        public override string getFamilyName()
        {
            return "V2050E";
        }

        public override List<string> getThermoheads()
        {
            List<string> res = new List<string>();
            res.Add("T1001W0");
            res.Add("T6001W0");
            res.Add("T3001W0");
            res.Add("шестигранник");

            return res;
        }
    }
}
