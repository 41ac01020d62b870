/*
 * Connects a lazily built settings form to the family template: getForm creates it from the family
 * GUID, settings, thermo heads and label text, and the other overrides read its selections and
 * boxes. getDiagram and getParameters use the form without a null check, so getForm or
 * initFromElement must run before them. The remaining getters return empty values or false when no
 * form exists. getDescr stores the basicSettings and thermoHead choices in the entity's
 * ElementSettings field, and initFromElement restores type, settings and flow from an element and
 * then recomputes the drop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using SoltaNia;
using System.Drawing;


namespace familyDllTemplate
{
    /// <summary>
    /// Класс-реализация для типа изделия "Клапана регулирующие". Отсюда добавляются значения Kvs и расхода.
    /// </summary>
    public abstract class mainClass_settings_TH : familyTemplate
    {
        #region private fields
        /// <summary>
        /// Created once by getForm and reused by every later call.
        /// </summary>
        private dataForm_settings_TH form;
        #endregion

        #region constructors
        /// <summary>
        /// Sets familyGUID through the base class so that getForm can pass it to the form.
        /// </summary>
        public mainClass_settings_TH()
        {
            setFamilyGUIDFromFamilyName();
        }
        #endregion

        #region public methods
        /// <summary>
        /// getSettings is cast with as, so a result of another type reaches the form as null.
        /// TopLevel false lets the caller host the form as a child control.
        /// </summary>
        public override Form getForm()
        {
            if (form == null)
            {
                form = new dataForm_settings_TH(familyGUID, getSettings() as Dictionary<string, Dictionary<string, string>>, getThermoheads(), getSettingsLabelText());
            }
            form.TopLevel = false;
            form.Visible = true;
            return form;
        }

        /// <summary>
        /// Returns null when no type is selected; otherwise it returns the graph stored for the
        /// selected type's ID.
        /// </summary>
        public override Bitmap getDiagram()
        {
            if (form.familySymbols.SelectedIndex == -1)
            {
                return null;
            }

            string familySymbolID = (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
            return DBUtils.getGraph(familySymbolID);
        }

        public override string getCurrentSymbolDisplayName()
        {
            string currentSymbol = "";
            if (form != null && form.familySymbols.SelectedIndex != -1)
            {
                currentSymbol = form.familySymbols.SelectedItem.ToString();
            }
            return currentSymbol;
        }

        /// <summary>
        /// Appends kvs and flow as non-symbol number parameters carrying the raw box text, then the
        /// selected type's database parameters. Convert.ToInt32 needs the type ID to be numeric
        /// text and throws FormatException otherwise.
        /// </summary>
        public override List<parameter> getParameters()
        {
            //Создаём, инициализируем и заполняем параметры
            List<parameter> ps = base.getParameters();
            //Создаём параметр kvs
            parameter kvsParam = new parameter();
            kvsParam.name = CommonUtils.getKvsParameterName();
            kvsParam.value = form.kvs.Text;
            kvsParam.type = CommonUtils.getNumberTypeName();
            kvsParam.isSymbolParam = false;
            ps.Add(kvsParam);

            //Создаём параметр flow
            parameter rateParam = new parameter();
            rateParam.name = CommonUtils.getFlowParameterName();
            rateParam.value = form.rate.Text;
            rateParam.type = CommonUtils.getNumberTypeName();
            rateParam.isSymbolParam = false;
            ps.Add(rateParam);

            ps.AddRange(DBUtils.getParameters(Convert.ToInt32((form.familySymbols.SelectedItem as familySymbolsDescr).ID)));
            
            return ps;
        }

        public override string getCurrentFamilySymbolID()
        {
            if (form == null)
            {
                return "";
            }
            return (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
        }

        /// <summary>
        /// Without a form, only the base description is returned.
        /// </summary>
        public override familyInstanceDescription getDescr()
        {
            //получаем описание
            familyInstanceDescription descr = base.getDescr();
            //если форма существует, то...
            if (form != null)
            {
                string thermoHead = "";
                // An empty head list or no selection stores an empty string.
                if (form.thermoHead.Items.Count > 0 && form.thermoHead.SelectedIndex != -1)
                {
                    thermoHead = form.thermoHead.SelectedItem.ToString();
                }
                //заполняем поля, характерные для данного класса
                descr.familySymbolDisplayName = (form.familySymbols.SelectedItem as familySymbolsDescr).familySymbolDisplayName;
                //Заполняем ID семейства
                descr.familySymbolID = (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
                //Заполняем имя Revit-типоразмера
                descr.familySymbolName = DBUtils.getSingleValueStringOrEmpty("familySymbols", "symbolName", " Id=" + descr.familySymbolID);
                descr.thermoHead = thermoHead;
                //и в схему
                Field f = descr.entity.Schema.GetField("ElementSettings");
                // initFromElement reads back exactly these two keys, so the names must stay in
                // step with it.
                IDictionary<string, string> settings = new Dictionary<string, string>();

                settings.Add("basicSettings", form.basicSettings.SelectedItem.ToString());
                settings.Add("thermoHead", thermoHead);
                //And now we can fill the Field
                descr.entity.Set(f, settings);
            }
            //Возвращем
            return descr;
        }

        public override bool validate()
        {
            //если форма отсутствует, то проваливаем валидацию
            if (form == null)
            {
                return false;
            }
            //иначе возвращаем результат проверки формы
            return form.validate();
        }

        /// <summary>
        /// The type is restored first, then the settings, then the rate, so the closing drop
        /// recalculation runs against the restored selection.
        /// </summary>
        public override void initFromElement(Element element)
        {
            if (element == null)
            {
                return;
            }

            if (form == null)
            {
                getForm();
            }

            //получаем схему
            Entity entity = element.GetEntity(CommonUtils.getSchema());
            // An invalid entity leaves the form unchanged.
            if (entity.IsValidObject)
            {
                // Any exception here, including a missing key in the saved settings, shows one
                // generic message and stops the restore at that point.
                try
                {
                    //читаем значение ID-типоразмера         
                    string familySymbolID = entity.Get<string>("familySymbolID");
                    //выставляем семейство в соответствии с ним
                    form.setFamilySymbolComboBox(familySymbolID);
                    
                    //пробуем вытащить словарь настроек 
                    Dictionary<string, string> savedSettings = familyTemplate.getSettingsDictFromEntity(entity) as Dictionary<string, string>;
                    //если словарь null, показываем сообщение об ошибке
                    if (savedSettings == null)
                    {
                        MessageBox.Show("Не удалось получить значение настроек элемента. Будут использованы значения по-умолчанию.", "Ошибка!", MessageBoxButtons.OK);
                    }
                    else
                    {
                        form.basicSettings.SelectedItem = savedSettings["basicSettings"];
                        // A saved head is applied only when the current list contains it.
                        if (form.thermoHead.Items.Count > 0 && form.thermoHead.Items.Contains(savedSettings["thermoHead"]))
                        {
                            form.thermoHead.SelectedItem = savedSettings["thermoHead"];
                        }
                    }

                    // The rate is reset first so an element without a flow value does not keep the
                    // previous rate.
                    form.rate.Text = "0";
                    Parameter flowParameter = element.get_Parameter(CommonUtils.getFlowParameterName());
                    if (flowParameter != null && flowParameter.HasValue)
                    {
                        form.rate.Text = flowParameter.AsString();
                    }

                    // Only a rate other than "0" is turned into a drop.
                    if (form.rate.Text != "0")
                    {
                        form.dropButton_Click(this, null);
                    }
                }
                catch
                {
                    MessageBox.Show("Не удалось прочитать значение из схемы.", "Ошибка", MessageBoxButtons.OK);
                }
            }
        }
        #endregion

    }
}
