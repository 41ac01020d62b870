/*
 * Shared helpers for a Revit add-in. getSchema defines and registers the extensible-storage schema
 * that stores a family GUID, a symbol ID and a string-to-string settings map on elements.
 * getFamiliesListFromDlls loads family plug-ins from the DLLs that FSUtils finds. The remaining
 * methods convert strings to numbers and yes/no values, or return fixed names used as shared
 * identifiers. The schema GUID is fixed, so every call to getSchema after the first returns the
 * schema already registered in the session.
 */
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using System.Collections.Generic;
using familyDllTemplate;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Globalization;


namespace SoltaNia
{
    public class CommonUtils
    {
        /// <summary>
        /// GUID схемы, используемой для хранения расширенных данных
        /// </summary>
        public static string getSchemaGUID() {
            return "140110CB-DA99-40DC-9433-E5313451A1F0";
        }

        /// <summary>
        /// Создает схему для хранения расширенных данных, стандартизированных пл нашей либе, или возвращает уже созданную
        /// </summary>
        public static Schema getSchema() {
            // Schema.Lookup returns null while no schema with this GUID is registered. Returning
            // early lets repeated calls reuse the registered schema instead of building a second
            // one for the same GUID.
            Schema schema = Schema.Lookup(new Guid(getSchemaGUID()));
            if (schema != null)
                return schema;
            SchemaBuilder builder = new SchemaBuilder(new Guid(getSchemaGUID()));
            // allow anyone to read the object
            builder.SetReadAccessLevel(AccessLevel.Public);

            // Write access is public as well as read access, so any add-in may change the stored
            // values.
            builder.SetWriteAccessLevel(AccessLevel.Public);

            // The vendor id and schema name become fixed once Finish runs. A schema already
            // registered under this GUID keeps its old values even if these lines change, because
            // the lookup above returns it first.
            builder.SetVendorId("KART");
            builder.SetSchemaName("SoltaNia");

            // Two simple string fields hold the family GUID and the symbol ID. The map field holds
            // per-element settings as string keys and string values, so callers must format
            // numbers as text themselves.
            FieldBuilder fbuilder = builder.AddSimpleField("familyGUID", typeof(string));
            fbuilder.SetDocumentation("GUID семейства");
            fbuilder = builder.AddSimpleField("familySymbolID", typeof(string));
            fbuilder.SetDocumentation("ID символа");
            fbuilder = builder.AddMapField("ElementSettings", typeof(string), typeof(string));
            fbuilder.SetDocumentation("Настройки конкретного элемента");

            // Finish registers the schema in the running session, after which the Lookup above
            // finds it.
            return builder.Finish();
        }

        /// <summary>
        /// Each path from FSUtils.getDllList is loaded with Activator.CreateInstanceFrom, asking
        /// for the type familyDll.mainClass, and only results that are familyTemplate instances are
        /// kept. A file that fails to load or lacks that type shows its error in a message box, and
        /// the loop moves on. The list holds just the plug-ins that loaded and is empty when no
        /// files match.
        /// </summary>
        public static List<familyTemplate> getFamiliesListFromDlls() {
            List<familyTemplate> families = new List<familyTemplate>();
            List<string> dllFiles = FSUtils.getDllList();
            System.Runtime.Remoting.ObjectHandle handle = null;
            object obj = null;
            foreach (string file in dllFiles) {
                try {
                    handle = Activator.CreateInstanceFrom(file,
                            "familyDll.mainClass");
                    if (handle != null) {
                        obj = handle.Unwrap();
                        if (obj is familyTemplate) {
                            families.Add(obj as familyTemplate);
                        }
                    };
                } catch (Exception e) {
                    MessageBox.Show(e.Message);
                }
            }
            return families;
        }

        /// <summary>
        /// Plain value pair for a range. The constructor does not check that min is at most max.
        /// </summary>
        public struct minMaxPair{
            public double min;
            public double max;

            public minMaxPair(double _min, double _max) {
                min = _min;
                max = _max;
            }
        }

        /// <summary>
        /// Пытается конвертировать строку в число double, с учетом регионорального формата
        /// </summary>
        /// <param name="val">входная строка</param>
        /// <returns>true, если преобразование удалось</returns>
        public static bool str2Double(string val, ref double res) {
            // Both '.' and ',' are replaced by the current culture's decimal separator, so "1.5"
            // and "1,5" each parse as 1.5 under any culture. Input with a group separator, such as
            // "1,000.5", ends up with two separators and returns false. On failure res keeps its
            // old value. val must not be null, because Replace runs outside the try.
            string sepStr = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            val = val.Replace(".", sepStr);
            val = val.Replace(",", sepStr);
            try {
                res = double.Parse(val);
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Parses with int.Parse under the current culture. Null, empty, non-numeric text or a
        /// value beyond the Int32 range returns false and leaves res unchanged.
        /// </summary>
        public static bool str2Int(string val, ref int res) {
            try {
                res = int.Parse(val);
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Переводит значение параметра в строку Да или Нет
        /// </summary>
        /// <param name="value">входное значение типа boole</param>
        /// <returns>Да или Нет</returns>
        public static string bool2str(bool value) {
            return value ? "Да" : "Нет";
        }

        /// <summary>
        /// Переводит строку Да или Нет в значение типа bool
        /// </summary>
        /// <param name="value">Да или Нет</param>
        /// <returns>значение типа bool</returns>
        public static bool str2bool(string value) {
            // Only the exact string "Да" gives true. Anything else, including null, other letter
            // case or surrounding spaces, gives false, so str2bool(bool2str(x)) returns x.
            return (value == "Да") ? true : false;
        }


        #region Стандартные идентификаторы

        /// <summary>
        /// Fixed parameter names and type names kept as literals in one place. Changing one changes
        /// what every caller compares against.
        /// </summary>
        public static string getKvsParameterName() {
            return "Kvs";
        }
        public static string getFlowParameterName() {
            return "Расход";
        }
        public static string getThermoHeadParameterName() {
            return "Головка";
        }

        public static string getNumberTypeName() {
            return "Число";
        }

        public static string getSizeTypeName() {
            return "Размер";
        }

        public static string getStringTypeName() {
            return "Строка";
        }

        public static string getElementTypeName() {
            return "Элемент";
        }

        public static string getYesNoTypeName() {
            return "ДаНет";
        }


        #endregion
    }
}
