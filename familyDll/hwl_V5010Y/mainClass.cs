/*
 * Connects the generic family loader to the form above for one assembly family. It creates the
 * form once, supplies kvs strings per type through getSettings and flow ranges through fillTable,
 * and answers the loader's queries from the form's current selection. getParameters and getDescr
 * turn the selected type, the flow and the membrane choice into element parameters and a
 * description, and initFromElement reads a placed element back into the form. getParameters and
 * getDiagram use the form without a null check, so getForm or initFromElement must run before
 * them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using SoltaNia;
using familyDllTemplate;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

using Autodesk.Revit.DB.ExtensibleStorage;

namespace familyDll
{
    /// <summary>
    /// Класс, конкретизирующий реализацию загрузчика "Схемный узел V5010Y(00*) + V5012C010(3/6)"
    /// </summary>
    public class mainClass:familyTemplate
    {
        /// <summary>
        /// Created lazily by getForm and kept for the object's lifetime, so all calls share one
        /// form and its entered values.
        /// </summary>
        private dataForm_V5010_Membrane form;//экземпляр формы

        /// <summary>
        /// Конструктор
        /// </summary>
        public mainClass()
        {
            //инициализируем GUID семейства
            setFamilyGUIDFromFamilyName();
        }
        /// <summary>
        ///     Метод для работы с формой
        /// </summary>
        /// <returns>Если все прошло нормально, то возвращает форму с данными, иначе Null</returns>
        public override System.Windows.Forms.Form getForm()
        {
            // The form is reused on later calls, so getSettings is called only once, when the form
            // is first built, and the form keeps that dictionary as its settings.
            if (form == null)
            {
                //создаем новую форму
                form = new dataForm_V5010_Membrane(this.familyGUID, this.getSettings() as Dictionary<string, string> );
            }
            // With TopLevel set to false, the form can be placed inside another control instead of
            // opening as its own window.
            form.TopLevel = false;
            form.Visible = true;
            
            // fillTable runs on every call; since it assigns by key, repeated calls overwrite the
            // same six entries.
            fillTable();
            return form;
        }

        /// <summary>
        /// Переопределяем метод, для того, чтобы работал установщик задаваемых типов семейств из формы
        /// </summary>
        /// <returns></returns>
        public override string getCurrentFamilySymbolID()
        {
            if (form == null)
                return "";
            // Returns the database ID of the selected type; an empty string means the form has not
            // been created.
            return (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
        }

        public override string getCurrentSymbolDisplayName()
        {
            string result = "";
            // Returns an empty string when there is no form or no selection; otherwise it returns
            // the selected item's text.
            if (form != null)
                if (form.familySymbols.SelectedIndex != -1)
                    result = form.familySymbols.SelectedItem.ToString();
            return result;
        }

        /// <summary>
        /// Заполняет таблицу входящими значениями kvs из БД для данных стояков
        /// </summary>
        protected void fillTable()
        {
            if (form == null)
                return;
             
            // Each key maps to the inclusive min..max flow range, in kg/h, that the lookup accepts
            // for that type; several types share the same range.
            form.table["V5010Y0010 + V5012C"] = new CommonUtils.minMaxPair(20.0, 750.0);
            form.table["V5010Y0015 + V5012C"] = new CommonUtils.minMaxPair(20.0, 750.0);
            form.table["V5010Y0020 + V5012C"] = new CommonUtils.minMaxPair(40.0, 1500.0);
            form.table["V5010Y0025 + V5012C"] = new CommonUtils.minMaxPair(40.0, 1500.0);
            form.table["V5010Y0032 + V5012C"] = new CommonUtils.minMaxPair(80.0, 2500.0);
            form.table["V5010Y0040 + V5012C"] = new CommonUtils.minMaxPair(80.0, 2500.0);
        }

        public override object getSettings()
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            // The values are kvs strings keyed by type display name. The form parses the selected
            // one with str2Double, and getParameters writes it unchanged as the kvs parameter.
            data["V5010Y0010 + V5012C"] = "2,40";
            data["V5010Y0015 + V5012C"] = "2,70";
            data["V5010Y0020 + V5012C"] = "6,40";
            data["V5010Y0025 + V5012C"] = "6,80";
            data["V5010Y0032 + V5012C"] = "21,0";
            data["V5010Y0040 + V5012C"] = "22,0";
            return data;
        }
        
        public override string getFamilyName()
        {
            return "Kombi-DU (V5010Y)";
        }

        /// <summary>
        /// Функция для подготовки параметров к записи в элемент
        /// </summary>
        /// <returns></returns>
        public override List<parameter> getParameters()
        {
            // The base parameters come first, followed by kvs and flow, then the database
            // parameters for the selected type, and the membrane flag last.
            List<parameter> result = base.getParameters();
            // дополнительные параметры
            // kvs
            parameter kvs = new parameter();
            kvs.name = CommonUtils.getKvsParameterName();
            // Needs an existing form with a selection. The value written is the raw settings
            // string, not the number parsed by the form.
            kvs.value = form.settings[(form.familySymbols.SelectedItem as familySymbolsDescr).familySymbolDisplayName];
            kvs.type = CommonUtils.getNumberTypeName();
            kvs.isSymbolParam = false;
            result.Add(kvs);
            //flow (из формы)
            parameter flow = new parameter();
            flow.name = CommonUtils.getFlowParameterName();
            // Flow is written exactly as typed, without the density scaling the lookup applies.
            flow.value = form.rate.Text;
            flow.type = CommonUtils.getNumberTypeName();
            flow.isSymbolParam = false;
            result.Add(flow);
            
            // все остальные
            result.AddRange(DBUtils.getParameters(Convert.ToInt32((form.familySymbols.SelectedItem as familySymbolsDescr).ID)) );

            // A yes/no type-level parameter set to 1 marks the membrane module as present for
            // every element this loader writes.
            parameter mem = new parameter();
            mem.name = "V5012C";
            mem.value = "1";
            mem.type = CommonUtils.getYesNoTypeName();
            mem.isSymbolParam = true;
            result.Add(mem);


            return result;
        }

        public override familyInstanceDescription getDescr()
        {
            familyInstanceDescription result = base.getDescr();
            
            //пришлось продублировать эту функцию, чтобы расширить её. Осторожно, нарушен принцип разработке Open-Close
            if (form != null)
            {
                // Replaces the base description's type fields with the form's selection;
                // familySymbolName is read from the familySymbols table by that ID.
                result.familySymbolDisplayName = (form.familySymbols.SelectedItem as familySymbolsDescr).familySymbolDisplayName;
                result.familySymbolID = (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
                result.familySymbolName = DBUtils.getSingleValueStringOrEmpty("familySymbols", "symbolName", " Id=" + result.familySymbolID);
                Field settingsField = result.entity.Schema.GetField("ElementSettings");
                IDictionary<string, string> elementSettings = new Dictionary<string, string>();
                // Stores an empty dictionary under ElementSettings in the description's entity,
                // replacing whatever it held there.
                result.entity.Set<IDictionary<string, string>>(settingsField, elementSettings);
                // The suffix is the selected membrane item's text from its seventh character on,
                // e.g. V5012C0306 gives 0306.
                result.familySymbolDisplayNameSuffix = form.membrane.SelectedItem.ToString().Substring(6);
                
            }

            return result;
        }
        
        public override bool validate()
        {
            // Without a form nothing has been entered, so validation fails.
            if (form == null)
                return false;
            else
                return form.validate();
        }

        public override Bitmap getDiagram()
        {
            // Returns null when no type is selected; otherwise returns the diagram stored for the
            // type's database ID. Expects the form to exist.
            if (form.familySymbols.SelectedIndex == -1)
                return null;
            else
            {
                string ID = (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
                return DBUtils.getGraph(ID);
            }
        }

        public override void initFromElement(Element element)
        {
            if (element == null)
                return;
            // getForm creates the form and fills table, so the controls used below exist.
            if (form == null)
                getForm();
            Entity ent = element.GetEntity(CommonUtils.getSchema());
            // For an element without a valid entity, the form keeps its current values.
            if (ent.IsValidObject)
            {
                //если удалось прочитать таблицу
                try
                {
                    string _symbolID = ent.Get<string>("familySymbolID");
                    form.setFamilySymbolComboBox(_symbolID);
                    //read other data
                    form.rate.Text = "0";//по-умолчанию расход равен нулю, то есть вычислять его не надо
                    // Flow defaults to 0 and is replaced by the text of the element's flow
                    // parameter when that parameter exists and has a value.
                    Autodesk.Revit.DB.Parameter flowParameter = element.get_Parameter(CommonUtils.getFlowParameterName());
                    if (flowParameter != null)
                        if (flowParameter.HasValue)
                            form.rate.Text = flowParameter.AsString();
                    // The membrane is inferred from the placed type's name: a name ending in C0306
                    // selects the second item, and any other name selects the first.
                    if ((element as FamilyInstance).Symbol.Name.EndsWith("C0306"))
                        form.membrane.SelectedIndex = 1;
                    else
                        form.membrane.SelectedIndex = 0;
                }
                catch
                {
                    // Any exception in the block ends reading at that point and shows one message.
                    // This includes a missing entity field or an element that is not a
                    // FamilyInstance. Fields already set keep their new values.
                    MessageBox.Show("Не удалось прочитать значение из схемы.", "Ошибка", MessageBoxButtons.OK);
                }
            }
        }

    }
}
