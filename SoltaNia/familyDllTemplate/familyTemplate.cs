using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Drawing;
using SoltaNia;
using MySql.Data.MySqlClient;
using Autodesk.Revit.DB.ExtensibleStorage;
using System.Windows.Forms;
using System.Reflection;

namespace familyDllTemplate
{
    /// <summary>
    /// Base for family plugins: subclasses supply the form, family name, settings and validation.
    /// The static helpers hold the kvs hydraulics the forms share.
    /// </summary>
    public abstract class familyTemplate
    {
        /// <summary>
        /// isFromThisFamily calls ToUpper on it, so it must be set before that call.
        /// </summary>
        protected String familyGUID;
        UIApplication revitApp;

        abstract public Form getForm();
        abstract public String getFamilyName();

        

        abstract public Bitmap getDiagram();

        /// <summary>
        /// Загружает из базы изображение с превьюшкой - иконкой устройства
        /// Класс - наследник может переопределить метод, если не нужно делать запрос к БД
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        virtual public Bitmap getPreview(MySqlConnection connection = null)
        {
            return DBUtils.getPreview(familyGUID, connection);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns>Display name of family symbol.</returns>
        abstract public String getCurrentSymbolDisplayName();

        /// <summary>
        /// 
        /// </summary>
        /// <returns>List of thermoheads in instance.</returns>
        virtual public List<String> getThermoheads()
        {
            return null;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns>ID of family symbol.</returns>
        virtual public String getCurrentFamilySymbolID()
        {
            return "";
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns>Label text for the setting.</returns>
        virtual public String getSettingsLabelText()
        {
            return "Настройка:";
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns>Description of family instance.</returns>
        virtual public familyInstanceDescription getDescr()
        {
            // familyInstanceDescription is a struct, so the caller receives a copy of these field
            // values.
            familyInstanceDescription ret = new familyInstanceDescription();
            
            ret.parameters = getParameters();
            ret.filePath = FSUtils.getFamilyFullPath(DBUtils.getFamilyFile(familyGUID));
            ret.familyGUID = familyGUID;
            ret.entity = new Entity(CommonUtils.getSchema());
            // symbolEntity shares the entity created above, so it also carries the two fields set
            // below.
            ret.symbolEntity = ret.entity;
            ret.thermoHead = "";
            ret.familySymbolDisplayNameSuffix = "";

            // The field names must match those of the schema returned by CommonUtils.getSchema.
            ret.entity.Set<String>("familyGUID", familyGUID);
            ret.entity.Set<String>("familySymbolID", getCurrentFamilySymbolID());
            return ret;
        }

        /// <summary>
        /// Overriden in derived classes, if Instance Parameters need to change
        /// </summary>
        /// <returns></returns>
        virtual public List<parameter> getParameters()
        {
            List<parameter> ret = new List<parameter>();
            // The id is empty, and the last argument marks this as a symbol parameter.
            ret.Add(new parameter("", "URL", CommonUtils.getStringTypeName(), "http://www.valves.example", true));
            return ret;
        }

        /// <summary>
        /// Validation of ocde Family Parameters
        /// </summary>
        /// <returns></returns>
        abstract public bool validate();

        abstract public void initFromElement(Element element);

        abstract public object getSettings();

        public void setRevitApp(UIApplication app)
        {
            revitApp = app;
        }
        /// <summary>
        /// Set field familyGUID using static well-known names like "Family Name" for well - known tables e.g. table "families" -etc
        /// </summary>
        protected void setFamilyGUIDFromFamilyName()
        {
            // Quotes in the family name are escaped so the name stays inside the double-quoted
            // literal. A null name is matched as an empty string.
            familyGUID = DBUtils.getSingleValueStringOrEmpty("families", "GUID", 
                "Name = \"" + MySqlHelper.EscapeString(getFamilyName() ?? "") + "\"");
        }
        
        /// <summary>
        ///   Checks if familyGUID param is equal to the family GUID of this instance
        /// </summary>
        /// <param name="_familyGUID"></param>
        /// <returns></returns>
        public bool isFromThisFamily(string _familyGUID)
        {
            // The comparison ignores case. A null on either side throws NullReferenceException.
            return (familyGUID.ToUpper() == _familyGUID.ToUpper());
        }

        /// <summary>
        /// dP = (G / kvs)^2. Example: G 0.25, kvs 2.5 gives 0.01. A kvs of 0 yields infinity or
        /// NaN.
        /// </summary>
        public static double calcDeltaP(double G, double kvs)
        {
            return Math.Pow((G / kvs), 2);

        }
        /// <summary>
        /// Inverse of calcDeltaP. Example: dP 0.01, kvs 2.5 gives 0.25. A negative dP gives NaN.
        /// </summary>
        public static double calcG(double deltaP, double kvs)
        {
            return (Math.Sqrt(deltaP) * kvs);
        }
        /// <summary>
        /// Example: G 0.25, dP 0.01 gives 2.5. A dP of 0 yields infinity for a positive G.
        /// </summary>
        public static double calcKvs(double G, double deltaP)
        {
            return G / Math.Sqrt(deltaP);
        }
        /// <summary>
        /// Example: 1.5 gives 150000.
        /// </summary>
        public static double Bar2Pascal(double pressure)
        {
            return (pressure * 100000);
        }
        /// <summary>
        /// Fill comboBox with values from dictionary
        /// </summary>
        /// <param name="comboBox">Pointer to combobox</param>
        /// <param name="symbolsAndGUIDs">Dictionary name-symbolID</param>
        public static void fillSymbols(ComboBox comboBox, Dictionary<String, String> symbolsAndGUIDs)
        {
            // Clearing first keeps repeated calls from duplicating items. Keys become display
            // names and values become IDs, in dictionary enumeration order.
            comboBox.Items.Clear();
            List<familySymbolsDescr> tmpBlg = new List<familySymbolsDescr>();
            //Заполнение выпадающего списка
            foreach (KeyValuePair<String, String> symbol in symbolsAndGUIDs)
            {
                tmpBlg.Add(new familySymbolsDescr(symbol.Key, symbol.Value));
            }
            comboBox.Items.AddRange(tmpBlg.ToArray());
        }

        /// <summary>
        /// Retrieve dictionary setting symbolID-settingValue from Entity
        /// </summary>
        /// <param name="entity">Instance Entity that keeps serialized dictionary</param>
        /// <returns></returns>
        public static IDictionary<String, String> getSettingsDictFromEntity(Entity entity)
        {
            // Any failure returns null, including a null entity, a missing "ElementSettings" field
            // or a type mismatch. Callers must check for null.
            try
            {
                return entity.Get<IDictionary<String, String>>(entity.Schema.GetField("ElementSettings"));
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Lookup valve in dictionary of symbols and settings
        /// </summary>
        /// <param name="symbolsSettings">Dictionary of symbols and settings</param>
        /// <param name="flow">Flow</param>
        /// <param name="drop">Drop</param>
        /// <param name="density">Density</param>
        /// <param name="symbol">Family symbolID</param>
        /// <param name="setting">setting</param>
        /// <returns>True if found</returns>
        public static bool lookupValve(Dictionary<string,Dictionary<string,string>> symbolsSettings, string flow, string drop,string density, out string symbol, out string setting)
        {
            // Picks, across all symbol/setting pairs, the smallest kvs that is not below the
            // required one. On equal kvs the later pair wins, since compareKvs accepts a delta
            // equal to the current one.
            bool ret = false;
            symbol = "";
            setting = "";
            double d_flow = 0.0; double d_drop = 0.0; double d_density = 0.0; double d_kvs = 0.0;
            if (!CommonUtils.str2Double(flow, ref d_flow) || !CommonUtils.str2Double(drop, ref d_drop)
                || !CommonUtils.str2Double(density, ref d_density))
            {
                return ret;
            }
            d_drop = d_drop / 1000; // convert KPa to Mpa
            // Dividing flow by density gives volume flow, as the forms do. Example: flow 250,
            // density 1000, drop 10 gives 0.25 / sqrt(0.01) = 2.5. A drop of 0 makes the required
            // kvs infinite or NaN, and nothing matches.
            d_kvs = calcKvs(d_flow / d_density, d_drop);
            
            string cur_symbol = "";
            string cur_setting = "";
            // MaxValue lets the first kvs that is not below the required one be accepted.
            double cur_kvs_delta = double.MaxValue;
            double cur_kvs = 0.0;
            
            foreach (string family_symbol in symbolsSettings.Keys)
            {
                foreach (string symbol_setting in symbolsSettings[family_symbol].Keys)
                {
                    // Entries whose text does not parse are skipped.
                    if (CommonUtils.str2Double(symbolsSettings[family_symbol][symbol_setting], ref cur_kvs)
                        && (compareKvs(cur_kvs, d_kvs, cur_kvs_delta)))
                    {
                        // Never negative, since compareKvs has already required cur_kvs >= d_kvs.
                        cur_kvs_delta = cur_kvs - d_kvs;
                        cur_setting = symbol_setting;
                        cur_symbol = family_symbol;
                        ret = true;
                    }
                }
            }
            
            if(ret)
            {
                setting = cur_setting;
                symbol = cur_symbol;
            }
            return ret;
        }

        /// <summary>
        /// Lookup valve in dictionary of symbols and KVS
        /// </summary>
        /// <param name="symbolsKvs">Dictionary of symbols and kvs</param>
        /// <param name="flow">Flow</param>
        /// <param name="drop">Drop</param>
        /// <param name="density">Density</param>
        /// <param name="symbol">Family symbolID</param>
        /// <returns>True if found</returns>
        public static bool lookupValve(Dictionary<string, string> symbolsKvs, string flow, string drop, string density, out string symbol)
        {
            // Same selection as the overload above, over a flat map of symbol to kvs text. With
            // candidates 1.6, 2.5 and 4.0 and a required 2.5, the 2.5 symbol is returned.
            bool ret = false;
            symbol = "";
            double d_flow = 0.0; double d_drop = 0.0; double d_density = 0.0; double d_kvs = 0.0;
            if (!CommonUtils.str2Double(flow, ref d_flow) || !CommonUtils.str2Double(drop, ref d_drop)
                || !CommonUtils.str2Double(density, ref d_density))
            {
                return ret;
            }
            d_drop = d_drop / 1000; // convert KPa to Mpa
            d_kvs = calcKvs(d_flow / d_density, d_drop);
            double cur_kvs = 0.0;
            string cur_symbol = "";
            double cur_kvs_delta = double.MaxValue;

            foreach (string family_symbol in symbolsKvs.Keys)
            {
                if (CommonUtils.str2Double(symbolsKvs[family_symbol], ref cur_kvs)
                    && (compareKvs(cur_kvs, d_kvs, cur_kvs_delta)))
                {
                    cur_kvs_delta = cur_kvs - d_kvs;
                    cur_symbol = family_symbol;
                    ret = true;
                }
            }

            if (ret)
            {
                symbol = cur_symbol;
            }
            return ret;
        }

        /// <summary>
        /// True when curKvs is at least Kvs and exceeds it by no more than deltaKvs. A NaN in any
        /// argument makes it false.
        /// </summary>
        private static bool compareKvs(double curKvs, double Kvs, double deltaKvs)
        {
            if (((curKvs - Kvs) >= 0.0) && ((curKvs - Kvs) <= deltaKvs))
            {
                return true;
            }
            return false;
        }
    }

    public class parameter
    {
        public string id;
        public string name;
        public string type;
        public string value;
        public bool isSymbolParam;

        public parameter()
        {
            id = "";
            name = "";
            type = "";
            value = "";
            isSymbolParam = false;
        }

        public parameter(string _id, string _name, string _type, string _value, bool _isSP)
        {
            id = _id;
            name = _name;
            type = _type;
            value = _value;
            isSymbolParam = _isSP;
        }
    }

    /// <summary>
    /// Представляет элемент выпадающего списка с семействами
    /// </summary>
    public class familySymbolsDescr
    {
        public String familySymbolDisplayName { get; set; }
        public String ID { get; set; }
        public familySymbolsDescr(String symbol, String _ID)
        {
            familySymbolDisplayName = symbol;
            ID = _ID;
        }
        /// <summary>
        /// Возвращает поле name для отображения в combobox
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Forms match lookupValve results and settings keys against this text, so it must stay
            // the display name.
            return familySymbolDisplayName;
        }
    }
}
