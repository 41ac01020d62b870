/*
 * Runs a Revit command that opens MainForm in a loop and, each time the form closes with Retry,
 * either places a new family instance or updates the selected one, then shows the form again.
 * Inserting loads a family type, gives it a derived name and sets its type parameters, then
 * prompts for placement. While placement runs, OnDocumentChanged collects added element ids into
 * _added_element_ids, and addAndSetEntity attaches the storage entity and instance parameters to
 * those elements. Updating either rewrites the entity and parameters on the selected instance or
 * switches it to a freshly loaded type first. The loop ends on any other dialog result, on a
 * failed step, or when the database check fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace SoltaNia
{
    /// <summary>
    /// Manual transaction mode means Revit opens no transaction for this command, so every model
    /// change below starts and commits its own Transaction.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class HwLibAddElemCommand : IExternalCommand
    {
        /// <summary>
        /// Shared between OnDocumentChanged, which fills it during placement, and addAndSetEntity,
        /// which reads it. insertElement clears it before each placement. It can hold ids of any
        /// element added while the handler is attached, so readers filter by type name.
        /// </summary>
        private List<ElementId> _added_element_ids = new List<ElementId>();
        /// <summary>
        /// Returns Cancelled if the database check fails, Succeeded after the error dialog when
        /// more than one element is selected, and Failed with message set when an insert or update
        /// fails. Otherwise it returns Succeeded once the form closes with a result other than
        /// Retry, or with Retry in neither mode.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (!DBUtils.isDBAccessible())
            {
                MessageBox.Show("База данных недоступна, продолжение работы невозможно!", "Ошибка", MessageBoxButtons.OK);
                return Result.Cancelled;
            }
            MainForm mainForm = new MainForm();
            mainForm.curDoc = commandData.Application.ActiveUIDocument.Document;
            mainForm.revitApp = commandData.Application;
            Boolean showDialog = true;
            // With more than one element selected the form is never shown and is not disposed.
            if (commandData.Application.ActiveUIDocument.Selection.Elements.Size > 1)
            {
                TaskDialog.Show("Ошибка!", "Необходимо выбрать 1 элемент.", TaskDialogCommonButtons.Ok);
                return Result.Succeeded;
            }
            else
            {
                // With nothing selected, selectedElement is left as the form sets it, and the
                // dialog opens without a target element.
                if (commandData.Application.ActiveUIDocument.Selection.Elements.Size == 1)
                {
                    List<ElementId> selectedElementId = commandData.Application.ActiveUIDocument.Selection.GetElementIds() as List<ElementId>;
                    Element selectedElement = commandData.Application.ActiveUIDocument.Document.GetElement(selectedElementId[0]);
                    mainForm.selectedElement = selectedElement;
                }
                while (showDialog)
                {
                    // The check repeats before every reopening because each pass through the loop
                    // may change the model and take time, and the database can become unreachable
                    // in between.
                    if (!DBUtils.isDBAccessible())
                    {
                        MessageBox.Show("База данных недоступна, продолжение работы невозможно!", "Ошибка", MessageBoxButtons.OK);
                        mainForm.Dispose();
                        return Result.Cancelled;
                    }
                    mainForm.DialogResult = DialogResult.None; // Mono's ShowDialog keeps the last result when the window is closed
                    mainForm.ShowDialog();
                    // Retry is the form's request to act. After a successful insert or update,
                    // continue reopens the form so several elements can be handled in one command.
                    if (mainForm.DialogResult == DialogResult.Retry)
                    {
                        if (mainForm.isInsertMode())
                        {
                            if (!insertElement(commandData.Application, mainForm.instanceDescription))
                            {
                                message = "Не удалось добавить элемент в проект.";
                                mainForm.Dispose();
                                return Result.Failed;
                            }
                            else
                                continue;
                        }
                        else
                        {
                            if (mainForm.isUpdateMode())
                            {
                                if (!updateElement(commandData.Application, mainForm))
                                {
                                    message = "Не удалось обновить элемент в проекте.";
                                    mainForm.Dispose();
                                    return Result.Failed;
                                }
                                else
                                    continue;
                            }
                            else
                                showDialog = false;
                        }
                    }
                    else
                        showDialog = false;
                }
            }
            mainForm.Dispose();
            return Result.Succeeded;
        }
        /// <summary>
        /// Runs for every document change while subscribed, including the transactions that
        /// placement commits, so several placed instances each add their id.
        /// </summary>
        private void OnDocumentChanged(object sender, DocumentChangedEventArgs e)
        {
            _added_element_ids.AddRange(e.GetAddedElementIds());
        }
        /// <summary>
        /// Loading, finding or duplicating the type, and writing type parameters all happen in one
        /// transaction. Any failure before commit rolls all of it back. symbol is non-null only
        /// when the commit reports Committed. The target type name is display name plus suffix,
        /// e.g. "Valve" + "_20" gives "Valve_20".
        /// </summary>
        private bool loadFamilySymbol(Document doc, familyDllTemplate.familyInstanceDescription instanceDescription, out FamilySymbol symbol)
        {
            // load family symbol
            Transaction trans = new Transaction(doc);
            trans.Start("Load Family Symbol");
            FamilySymbol famSym;
            if (!doc.LoadFamilySymbol(instanceDescription.filePath, instanceDescription.familySymbolName, out famSym))
            {
                TaskDialog.Show("Ошибка!", "Не удалось загрузить элеменет из семейства!");
                symbol = null;
                trans.RollBack();
                return false;
            }
            // Reusing an existing type of the same name means repeated inserts share one type
            // instead of creating duplicates.
            FamilySymbol newSymbol = getNewSymbol(doc, famSym, instanceDescription.familySymbolDisplayName + instanceDescription.familySymbolDisplayNameSuffix);
            if (newSymbol == null)
            {
                TaskDialog.Show("Ошибка!", "Не удалось получить символ из документа!");
                symbol = null;
                trans.RollBack();
                return false;
            }
            // true selects only the parameters marked as type parameters, since newSymbol is a
            // type and not an instance.
            applyParameters(newSymbol, instanceDescription.parameters, true);
            if (trans.Commit() == TransactionStatus.Committed)
                symbol = newSymbol;
            else
                symbol = null;
            return symbol != null;
        }
        /// <summary>
        /// Searches every FamilySymbol in the document, from any family, for an exact name match
        /// and returns the first. Only when none exists is originSymbol duplicated, which needs the
        /// caller's open transaction.
        /// </summary>
        private FamilySymbol getNewSymbol(Document doc, FamilySymbol originSymbol, string newSymbolName)
        {
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.OfClass(typeof(FamilySymbol));
            IEnumerable<Element> filtered = collector.Where(element => element.Name.Equals(newSymbolName));
            if (filtered.Count() > 0)
                return filtered.First() as FamilySymbol;
            return originSymbol.Duplicate(newSymbolName) as FamilySymbol;
        }
        /// <summary>
        /// One parameter list serves both types and instances: entries whose isSymbolParam differs
        /// from isFamilySymbol are skipped. Parameters the element lacks are ignored silently. A
        /// failure on one parameter is shown to the user and the loop goes on with the rest.
        /// </summary>
        private void applyParameters(Element elem, List<familyDllTemplate.parameter> parameters, bool isFamilySymbol)
        {
            Parameter p;
            foreach (familyDllTemplate.parameter tempParam in parameters)
            {
                if (tempParam.isSymbolParam != isFamilySymbol)
                    continue;
                try {
                    p = elem.get_Parameter(tempParam.name);
                    if (p != null)
                        setParameter(p, tempParam.type, tempParam.value);
                }
                catch (Exception e)
                {
                    MessageBox.Show("Не удалось установить параметр \"" + tempParam.name + "\": " + e.Message, "Ошибка!", MessageBoxButtons.OK);
                }
            }
        }
        /// <summary>
        /// paramType selects how the text value is converted. When a number cannot be parsed, the
        /// parameter keeps its old value, and unknown types are ignored.
        /// </summary>
        private void setParameter(Parameter p, string paramType, string value)
        {
            double dbl_val = 0.0;
            int int_val;

            switch (paramType)
            {
                case "Строка":
                    p.Set(value);
                    break;
                case "Число":
                    if (CommonUtils.str2Double(value, ref dbl_val))
                        p.Set(dbl_val);
                    break;
                // Size values are read as millimetres and converted to Revit's internal feet, e.g.
                // "1000" becomes about 3.2808.
                case "Размер":
                    if (CommonUtils.str2Double(value, ref dbl_val))
                    {
                        dbl_val = UnitUtils.ConvertToInternalUnits(dbl_val, DisplayUnitType.DUT_MILLIMETERS);
                        p.Set(dbl_val);
                    }
                    break;
                case "URL":
                    p.Set(value);
                    break;
                case "Элемент":
                    setElementParameter(p, value);
                    break;
                // Yes/no values are stored as integers, so the text must parse as an int such as 0
                // or 1.
                case "ДаНет":
                    int_val = 0;
                    if (CommonUtils.str2Int(value, ref int_val))
                        p.Set(int_val);
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// Resolves value to the first FamilySymbol in the document with that exact name and stores
        /// its id. An empty value or no match leaves the parameter untouched.
        /// </summary>
        private void setElementParameter(Parameter p, string value)
        {
            if (p == null || value.Length == 0)
                return;
            Document doc = p.Element.Document;
            Element paramElem = p.Element;
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.OfClass(typeof(FamilySymbol));
            IEnumerable<Element> filtered = collector.Where(element => element.Name.Equals(value));
            ElementId elementId = null;
            Transaction t = new Transaction(doc);
            if (filtered.Count() > 0)
                elementId = filtered.First().Id;
            else
                return;
            if (doc.IsModifiable) // the caller's transaction is open: another cannot start inside it
            {
                p.Set(elementId);
                return;
            }
            // Reached only when no transaction is open, as after setEntityAndParameters or
            // addAndSetEntity has committed. An exception rolls this one change back without
            // telling the user.
            t.Start("Set thermohead");
            try
            {
                p.Set(elementId);
                t.Commit();
            }
            catch
            {
                t.RollBack();
            }
        }
        /// <summary>
        /// Returns false when the type cannot be loaded, when placement throws, or when no matching
        /// instance was added. A type loaded before a later failure stays in the document because
        /// its transaction has already committed.
        /// </summary>
        private bool insertElement(Autodesk.Revit.UI.UIApplication app, familyDllTemplate.familyInstanceDescription instance)
        {
            Document doc = app.ActiveUIDocument.Document;
            FamilySymbol symbol;
            if (!loadFamilySymbol(doc, instance, out symbol))
                return false;
            try
            {
                // установка экземпляров
                _added_element_ids.Clear();
                // The handler must be attached before the placement prompt, since the placed
                // elements are only known from the change events it raises.
                app.Application.DocumentChanged += new EventHandler<DocumentChangedEventArgs>(OnDocumentChanged);
                app.ActiveUIDocument.PromptForFamilyInstancePlacement(symbol);
                app.Application.DocumentChanged -= OnDocumentChanged;

                if (!addAndSetEntity(instance, doc))
                {
                    TaskDialog.Show("Ошибка!", "Не удалось добавить схему к элементу!");
                    return false;
                }
            }
            catch (Exception e)
            {
                // Placement can throw before the line that detaches the handler. It is detached
                // here as well so later document changes do not keep filling the list.
                app.Application.DocumentChanged -= OnDocumentChanged;
                TaskDialog.Show("Ошибка вставки элемента!", e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// If the instance already uses the target type name, only the entity and instance
        /// parameters are rewritten. Otherwise the type is loaded or duplicated, the instance is
        /// switched to it in a separate transaction, and symbolEntity is attached instead of
        /// entity.
        /// </summary>
        private bool updateElement(Autodesk.Revit.UI.UIApplication app, MainForm form)
        {
            FamilyInstance element = form.selectedElement as FamilyInstance;
            Document doc = app.ActiveUIDocument.Document;
            familyDllTemplate.familyInstanceDescription instanceDescription = form.instanceDescription;
            if (element.Symbol.Name == instanceDescription.familySymbolDisplayName + instanceDescription.familySymbolDisplayNameSuffix)
            {
                if (!setEntityAndParameters(form.instanceDescription, element))
                {
                    TaskDialog.Show("Ошибка!", "Не удалось обновить схему у элемента!");
                    return false;
                }
            }
            else
            {
                try
                {
                    FamilySymbol symbol;
                    if (!loadFamilySymbol(doc, form.instanceDescription, out symbol))
                        return false;
                    Transaction t = new Transaction(doc);
                    t.Start("Update Family Symbol");
                    // This transaction commits before setEntityAndParameters runs, so the type
                    // switch stays even if setting the entity later fails.
                    element.Symbol = symbol;
                    t.Commit();
                    if (!setEntityAndParameters(form.instanceDescription, element, true))
                    {
                        TaskDialog.Show("Ошибка!", "Не удалось обновить схему у элемента!");
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// isNewFamilySymbol picks which prepared entity is attached. An invalid entity returns
        /// false before any transaction starts. The entity and instance parameters go in one
        /// transaction. The thermo head parameter is set afterwards, and a failure there does not
        /// change the return value.
        /// </summary>
        private bool setEntityAndParameters(familyDllTemplate.familyInstanceDescription instanceDescription, Element element, bool isNewFamilySymbol = false)
        {
            Document doc = element.Document;
            Entity entity = isNewFamilySymbol ? instanceDescription.symbolEntity : instanceDescription.entity;
            if (!entity.IsValidObject)
            {
                return false;
            }
            Transaction trans = new Transaction(element.Document);
            try
            {
                trans.Start("Set Schema And Parameters");
                element.SetEntity(entity);
                applyParameters(element, instanceDescription.parameters, false);
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
                return false;
            }

            // Done after the commit, so setElementParameter finds the document not modifiable and
            // opens its own transaction.
            if (instanceDescription.thermoHead != "")
            {
                Parameter p = element.get_Parameter(CommonUtils.getThermoHeadParameterName());
                if (p != null)
                    setElementParameter(p, instanceDescription.thermoHead);
                else
                    MessageBox.Show("Не удалось получить параметр для термоголовки.", "Ошибка", MessageBoxButtons.OK);
            }
            return true;
        }
        /// <summary>
        /// Writes familyGUID and familySymbolID into the one shared entity, then attaches it to
        /// every added FamilyInstance whose type name is the target name. Other added elements,
        /// such as annotations or instances of other types, are skipped. It returns false if there
        /// is no entity or nothing was added.
        /// </summary>
        private bool addAndSetEntity(familyDllTemplate.familyInstanceDescription instanceDescription, Document doc)
        {
            Entity entity = instanceDescription.entity;
            if (entity == null || _added_element_ids.Count == 0)
                return false;
            Transaction trans = new Transaction(doc);
            try
            {
                trans.Start("Set Schema and Parameters");

                entity.Set<string>("familyGUID", instanceDescription.familyGUID);
                entity.Set<string>("familySymbolID", instanceDescription.familySymbolID);
                foreach (ElementId el_id in _added_element_ids)
                {
                    FamilyInstance elem = doc.GetElement(el_id) as FamilyInstance;
                    if (elem == null || elem.Symbol.Name != instanceDescription.familySymbolDisplayName + instanceDescription.familySymbolDisplayNameSuffix)
                        continue;
                    elem.SetEntity(entity);
                    applyParameters(elem, instanceDescription.parameters, false);
                }
                trans.Commit();
            }
            catch
            {
                trans.RollBack();
                return false;
            }
            // Each thermo head value is set in its own transaction, one per matching instance.
            // Instances without the parameter are skipped without a message, unlike in
            // setEntityAndParameters.
            if (instanceDescription.thermoHead != "")
            {
                foreach (ElementId el_id in _added_element_ids)
                {
                    FamilyInstance elem = doc.GetElement(el_id) as FamilyInstance;
                    if (elem == null || elem.Symbol.Name != instanceDescription.familySymbolDisplayName + instanceDescription.familySymbolDisplayNameSuffix)
                        continue;
                    Parameter p = elem.get_Parameter(CommonUtils.getThermoHeadParameterName());
                    if (p != null)
                        setElementParameter(p, instanceDescription.thermoHead);
                }
            }
            return true;
        }
    }
}
