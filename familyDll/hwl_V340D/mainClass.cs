/*
 * Builds a fixed lookup for the V340D family by mapping each model code to its own
 * string-to-string table, where the V340D015 table starts as a copy of V340D010 and changes only
 * the "открыт = Kvs" entry.
 */
using familyDllTemplate;
using System.Collections.Generic;

namespace familyDll
{
    /*
     * функция getSettings на выходе дает объект с настройками
     */
    public class mainClass : mainClass_settings
    {
        public override object getSettings()
        {
            //размеры в этом сеттинге соответствует столбцу таблицы
            Dictionary<string, Dictionary<string, string>> dic = new Dictionary<string,Dictionary<string,string>>();
            Dictionary<string, string> dic_sub = new Dictionary<string, string>();
            dic_sub["0,5"] = "0,05";
            dic_sub["1"] = "0,07";
            dic_sub["2"] = "0,16";
            dic_sub["3"] = "0,31";
            dic_sub["4"] = "0,42";
            dic_sub["открыт = Kvs"] = "0,55";
            dic["V340D010"] = dic_sub;
            // The copy keeps V340D010's "открыт = Kvs" at 0,55. Writing 0,68 into the same
            // dictionary would change both models.
            dic_sub = new Dictionary<string, string>(dic_sub);
            dic_sub["открыт = Kvs"] = "0,68";
            dic["V340D015"] = dic_sub;
            return dic;
        }

        public override string getFamilyName()
        {
            return "V340D";
        }
    }
}
