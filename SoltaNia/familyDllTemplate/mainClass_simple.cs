/*
 * Adapts a dialog with a symbol combo box and kvs and rate text boxes to the family-template
 * interface. getForm builds the form once, then embeds it as a visible non-top-level child, and
 * several other methods return empty or false until it exists. getParameters and getDescr extend
 * the base results with user input and database lookups keyed by the selected symbol's ID.
 * initFromElement builds the form if needed and restores the selection and flow from a placed
 * element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SoltaNia;
using Autodesk.Revit;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace familyDllTemplate
{
    public abstract class mainClass_simple: familyTemplate
    {
        dataForm_simple form;

        public mainClass_simple()
        {
            // Runs in the constructor, so it happens before getForm reads familyGUID.
            setFamilyGUIDFromFamilyName();
        }
        public override Form getForm()
        {
            if (form == null)
            {
                form = new dataForm_simple(familyGUID, getSettings() as Dictionary<string, string>);
            }
            // A non-top-level form can be hosted inside another control. These flags are reapplied
            // on every call, including when the form is reused.
            form.TopLevel = false;
            form.Visible = true;
            return form;
        }

        /// <summary>
        /// Получить картинку на основе данных в БД для выбранного семейства параметра.
        /// </summary>
        /// <returns></returns>
        public override Bitmap getDiagram()
        {
            // An index of -1 means nothing is selected, so the caller gets no picture.
            if (form.familySymbols.SelectedIndex == -1)
            {
                return null;
            }
            string id = (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
            return DBUtils.getGraph(id);
        }

        /// <summary>
        /// Получить отображаемое наименование выбранного семейства.
        /// </summary>
        /// <returns></returns>
        public override string getCurrentSymbolDisplayName()
        {
            string val = "";
            if (form != null && form.familySymbols.SelectedIndex != -1)
            {
                // When the form is missing or nothing is selected, the result is an empty string.
                val = form.familySymbols.SelectedItem.ToString();
            }
            return val;
        }

        public override List<parameter> getParameters()
        {
            List<parameter> parameters = base.getParameters();

            // kvs and flow are instance parameters (isSymbolParam false) with a number type, but
            // their values are the raw text from the text boxes.
            parameter kvs = new parameter();
            kvs.name = CommonUtils.getKvsParameterName();
            kvs.value = form.kvs.Text;
            kvs.type = CommonUtils.getNumberTypeName();
            kvs.isSymbolParam = false;
            parameters.Add(kvs);

            parameter flow = new parameter();
            flow.name = CommonUtils.getFlowParameterName();
            flow.value = form.rate.Text;
            flow.type = CommonUtils.getNumberTypeName();
            flow.isSymbolParam = false;
            parameters.Add(flow);

            // The ID is stored as a string and parsed to int for the query. The database
            // parameters come after kvs and flow.
            parameters.AddRange(DBUtils.getParameters(Convert.ToInt32((form.familySymbols.SelectedItem as familySymbolsDescr).ID)));

            return parameters;
        }

        /// <summary>
        /// Получить ID выбранного семейства клапана/привода.
        /// </summary>
        /// <returns></returns>
        public override string getCurrentFamilySymbolID()
        {
            if (form == null)
            {
                return "";
            }
            return (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
        }

        public override familyInstanceDescription getDescr()
        {
            familyInstanceDescription descr = base.getDescr();

            if (form != null)
            {
                descr.familySymbolDisplayName = (form.familySymbols.SelectedItem as familySymbolsDescr).familySymbolDisplayName;
                descr.familySymbolID = (form.familySymbols.SelectedItem as familySymbolsDescr).ID;

                descr.familySymbolName = DBUtils.getSingleValueStringOrEmpty("familySymbols", "symbolName", " Id=" + descr.familySymbolID);

                // This relies on base.getDescr supplying an entity whose schema has an
                // ElementSettings field. Storing an empty dictionary leaves this family with no
                // element settings.
                Field settingsField = descr.entity.Schema.GetField("ElementSettings");

                IDictionary<string, string> dict = new Dictionary<string, string>();
                descr.entity.Set<IDictionary<string, string>>(settingsField, dict);
            }

            return descr;
        }

        /// <summary>
        /// Проверка из диалога.
        /// </summary>
        /// <returns></returns>
        public override bool validate()
        {
            if (form == null)
            {
                return false;
            }
            return form.validate();
        }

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

            Entity e = element.GetEntity(CommonUtils.getSchema());
            // If the element has no entity for the schema, the form keeps its current state.
            if (e.IsValidObject)
            {
                try
                {
                    string id = e.Get<string>("familySymbolID");
                    form.setFamilySymbolComboBox(id);
                    // Resetting to "0" first means that a missing or valueless flow parameter
                    // leaves "0", which skips the drop-button step.
                    form.rate.Text = "0";

                    Parameter p = element.get_Parameter(CommonUtils.getFlowParameterName());
                    if (p != null)
                    {
                        if (p.HasValue)
                            form.rate.Text = p.AsString();
                    }

                    if (form.rate.Text != "0")
                    {
                        // A non-zero flow runs the dialog's button handler as if clicked, passing
                        // null event arguments.
                        form.dropButton_Click(this, null);
                    }
                }
                catch
                {
                    // Any failure above shows this message, and whatever was already set on the
                    // form stays as it is.
                    MessageBox.Show("Не удалось прочитать значение из схемы.", "Ошибка", MessageBoxButtons.OK);
                }
            }
        }
    }
}
