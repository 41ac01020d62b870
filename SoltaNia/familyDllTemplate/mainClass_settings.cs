/*
 * Provides an abstract familyTemplate subclass that hosts a dataForm_settings panel and turns its
 * state into Revit data. The form is created lazily by getForm and shown as a non-top-level child,
 * and the other members read its type list, Kvs and flow boxes. getParameters and getDescr export
 * the selected type and values, while initFromElement goes the other way, restoring the form from
 * an element's extensible-storage entity and flow parameter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SoltaNia;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace familyDllTemplate
{
    public abstract class mainClass_settings : familyTemplate
    {
        //коструктор для случая с настройками
        dataForm_settings form;

        public mainClass_settings()
            : base()
        {
            // Runs in the constructor so familyGUID is set before any getForm call passes it to
            // the form.
            setFamilyGUIDFromFamilyName();
        }

        public override System.Windows.Forms.Form getForm()
        {
            // The form is created once and reused on later calls; only its hosting flags are set
            // again.
            if (form == null)
                form = new dataForm_settings(familyGUID, getSettings() as Dictionary<string, Dictionary<string, string>>, getSettingsLabelText());

            form.TopLevel = false;
            form.Visible = true;

            return form;
        }

        public override System.Drawing.Bitmap getDiagram()
        {
            // Relies on getForm having created form, and returns null when no type is selected.
            if (form.familySymbols.SelectedIndex == -1)
                return null;

            string symbolID = (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
            return DBUtils.getGraph(symbolID);
        }


        public override string getCurrentSymbolDisplayName()
        {
            string res = "";

            // Returns an empty string when no form exists yet or nothing is selected.
            if (form != null && form.familySymbols.SelectedIndex != -1)
                res = form.familySymbols.SelectedItem.ToString();

            return res;
        }

        public override List<parameter> getParameters()
        {
            List<parameter> parameters = base.getParameters();


            // Kvs and flow come from the form's text as typed and are marked as instance
            // parameters, not type parameters.
            parameter kvsp = new parameter();
            kvsp.name = CommonUtils.getKvsParameterName();
            kvsp.value = form.kvs.Text;
            kvsp.type = CommonUtils.getNumberTypeName();
            kvsp.isSymbolParam = false;
            parameters.Add(kvsp);

            parameter flowParam = new parameter();
            flowParam.name = CommonUtils.getFlowParameterName();
            flowParam.value = form.rate.Text;
            flowParam.type = CommonUtils.getNumberTypeName();
            flowParam.isSymbolParam = false;
            parameters.Add(flowParam);

           
            // The selected type's database ID is converted to int, so a non-numeric ID throws
            // here.
            parameters.AddRange(DBUtils.getParameters(Convert.ToInt32((form.familySymbols.SelectedItem as familySymbolsDescr).ID)));

            return parameters;
        }

        public override string getCurrentFamilySymbolID()
        {
            if (form == null)
                return "";

            return (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
        }

        public override familyInstanceDescription getDescr()
        {
            familyInstanceDescription instanceDescription = base.getDescr();

            if (form != null)
            {
                instanceDescription.familySymbolDisplayName = (form.familySymbols.SelectedItem as familySymbolsDescr).familySymbolDisplayName;
                instanceDescription.familySymbolID = (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
                // The type name is looked up in the familySymbols table with a filter string built
                // from the selected ID.
                instanceDescription.familySymbolName = DBUtils.getSingleValueStringOrEmpty("familySymbols", "symbolName", " Id=" + instanceDescription.familySymbolID);

                Field fieldSettings = instanceDescription.entity.Schema.GetField("ElementSettings");
                IDictionary<string, string> settings = new Dictionary<string, string>();
                // Writes an empty dictionary to the ElementSettings field of the entity.
                instanceDescription.entity.Set(fieldSettings, settings);
            }
            return instanceDescription;
        }

        public override bool validate()
        {
            if (form == null)
                return false;
            else
                return form.validate();
        }


        public override void initFromElement(Autodesk.Revit.DB.Element element)
        {
            if (element == null)
                return;

            // Creates the form when needed so the type list exists before selection.
            if(form == null)
                getForm();

            Entity ent = element.GetEntity(CommonUtils.getSchema());

            if (ent.IsValidObject)
            {
                try
                {

                    string fsID = ent.Get<string>("familySymbolID");

                    // Selecting first fires the type-change handler with the old flow text; the
                    // flow is reset only afterwards.
                    form.setFamilySymbolComboBox(fsID);
                    form.rate.Text = "0";
                    Parameter p = element.get_Parameter(CommonUtils.getFlowParameterName());

                    // Falls back to "0" when the element lacks the flow parameter or it has no
                    // value.
                    if (p != null && p.HasValue)
                        form.rate.Text = p.AsString();

                    // A non-zero restored flow recomputes the drop from the newly selected type's
                    // Kvs.
                    if(form.rate.Text != "0")
                        form.dropButton_Click(this, null);
                }
                catch
                {
                    // Any exception while reading the entity or parameters ends up here with a
                    // single message.
                    MessageBox.Show("Не удалось прочитать значение из схемы.");
                }
            }
        }
    }
}
