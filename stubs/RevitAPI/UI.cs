// Revit stand-in (not Autodesk's code): the Autodesk.Revit.UI members that SoltaNia calls, with
// Revit 2014 signatures and a plain behaviour: dialogs print to the console, placement adds one instance.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public enum TaskDialogCommonButtons { None = 0, Ok = 1 }

    public enum TaskDialogResult { None = 0, Ok = 1 }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }
        public UIApplication Application { get; private set; }
    }

    public class UIApplication
    {
        public UIApplication(Document document)
        {
            Application = document.Application;
            ActiveUIDocument = new UIDocument(document);
        }
        public Autodesk.Revit.ApplicationServices.Application Application { get; private set; }
        public UIDocument ActiveUIDocument { get; private set; }
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Autodesk.Revit.UI.Selection.Selection(document);
        }
        public Document Document { get; private set; }
        public Autodesk.Revit.UI.Selection.Selection Selection { get; private set; }

        /// <summary>The user places one instance of the type: it is added and DocumentChanged is raised with its id.</summary>
        public void PromptForFamilyInstancePlacement(FamilySymbol familySymbol)
        {
            FamilyInstance instance = FamilyInstance.place(Document, familySymbol);
            Console.WriteLine("Размещён экземпляр " + instance.Id + " типа " + familySymbol.Name);
            Document.Application.raiseDocumentChanged(Document, new List<ElementId> { instance.Id });
        }
    }

    /// <summary>Shows the dialog's text on the console.</summary>
    public static class TaskDialog
    {
        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            return Show(title, mainInstruction, TaskDialogCommonButtons.Ok);
        }

        /// <summary>
        /// The buttons argument is ignored and nothing is shown: the text goes to the console and
        /// Ok returns at once, where Revit shows a modal dialog and returns the pressed button.
        /// </summary>
        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons)
        {
            Console.WriteLine("[" + title + "] " + mainInstruction);
            return TaskDialogResult.Ok;
        }
    }

    public class AddInId
    {
        /// <summary>
        /// The GUID is dropped here, while Revit's AddInId keeps it and returns it from GetGUID.
        /// </summary>
        public AddInId(Guid val) { }
    }

    /// <summary>The ribbon is not drawn: App.OnStartup cannot run under Mono (WPF).</summary>
    public class UIControlledApplication
    {
        public RibbonPanel CreateRibbonPanel(string panelName) { return new RibbonPanel(panelName); }
    }

    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public class PushButtonData : RibbonItemData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name)
        {
            Text = text;
            AssemblyName = assemblyName;
            ClassName = className;
        }
        public string Text { get; private set; }
        public string AssemblyName { get; private set; }
        public string ClassName { get; private set; }
    }

    public abstract class RibbonItem
    {
        public string Name { get; protected set; }
    }

    public class PushButton : RibbonItem
    {
        internal PushButton(PushButtonData data) { Name = data.Name; }
        public ImageSource Image { get; set; }
        public ImageSource LargeImage { get; set; }
    }

    public class RibbonPanel
    {
        internal RibbonPanel(string name) { Name = name; }
        public string Name { get; private set; }
        /// <summary>
        /// The item is neither stored nor drawn, and any data other than PushButtonData fails the
        /// cast, whereas Revit adds the button to the panel and also accepts other item types.
        /// </summary>
        public RibbonItem AddItem(RibbonItemData itemData) { return new PushButton((PushButtonData)itemData); }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public class SelElementSet : ElementSet { }

    public class Selection
    {
        private readonly Document _doc;
        private List<ElementId> _ids = new List<ElementId>();

        internal Selection(Document doc) { _doc = doc; }

        public SelElementSet Elements
        {
            get
            {
                SelElementSet set = new SelElementSet();
                foreach (ElementId id in _ids)
                    set.Insert(_doc.GetElement(id));
                return set;
            }
        }

        public ICollection<ElementId> GetElementIds() { return new List<ElementId>(_ids); }

        public void SetElementIds(ICollection<ElementId> ids)
        {
            _ids = ids.Where(id => _doc.GetElement(id) != null).ToList();
        }
    }
}
