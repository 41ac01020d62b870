// Revit stand-in (not Autodesk's code): a small host that does Revit's part for the add-in.
// It opens an empty document and reads commands: run an external command of SoltaNia.dll by its
// class name (as Revit does for the ribbon button and the manifest's command), select elements,
// list the document's elements, quit. It does not call App.OnStartup: WPF does not run under Mono.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;

namespace RevitHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            Assembly addin = Assembly.LoadFrom(Path.Combine(dir, "SoltaNia.dll"));
            Document doc = new Document();
            UIApplication app = new UIApplication(doc);
            Console.WriteLine("Revit (заглушка): открыт пустой документ. Команды: run <класс>, select [id ...], list, quit");
            string line;
            while ((line = prompt()) != null)
            {
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                switch (words[0])
                {
                    case "run":
                        run(addin, app, words.Length > 1 ? words[1] : "");
                        break;
                    case "select":
                        app.ActiveUIDocument.Selection.SetElementIds(words.Skip(1).Select(w => new ElementId(int.Parse(w))).ToList());
                        Console.WriteLine("Выбрано: " + app.ActiveUIDocument.Selection.Elements.Size);
                        break;
                    case "list":
                        list(doc);
                        break;
                    case "quit":
                        return 0;
                    default:
                        Console.WriteLine("Неизвестная команда: " + words[0]);
                        break;
                }
            }
            return 0;
        }

        private static string prompt()
        {
            Console.Write("> ");
            return Console.ReadLine();
        }

        private static void run(Assembly addin, UIApplication app, string className)
        {
            Type type = addin.GetType(className);
            if (type == null || !typeof(IExternalCommand).IsAssignableFrom(type))
            {
                Console.WriteLine("Нет команды " + className);
                return;
            }
            IExternalCommand command = (IExternalCommand)Activator.CreateInstance(type);
            string message = "";
            Result result = command.Execute(new ExternalCommandData(app), ref message, new ElementSet());
            System.Windows.Forms.Application.DoEvents();
            // The message is printed whatever the result here, where Revit shows it to the user
            // only when the command returns Failed.
            Console.WriteLine("Result: " + result + (message == "" ? "" : ", message: " + message));
        }

        private static void list(Document doc)
        {
            foreach (Element e in doc.Elements)
            {
                FamilyInstance instance = e as FamilyInstance;
                Console.WriteLine(e.Id + " " + e.GetType().Name + " \"" + e.Name + "\"" + (instance != null ? " тип " + instance.Symbol.Id : ""));
                foreach (Parameter p in e.Parameters.Where(p => p.HasValue))
                    Console.WriteLine("    " + p.Definition.Name + " = " + p.AsString());
                foreach (Entity entity in e.Entities)
                    foreach (KeyValuePair<string, object> v in entity.Values)
                        Console.WriteLine("    [" + entity.Schema.SchemaName + "] " + v.Key + " = " + text(v.Value));
            }
        }

        private static string text(object value)
        {
            IDictionary<string, string> map = value as IDictionary<string, string>;
            return map == null ? Convert.ToString(value) : "{" + string.Join("; ", map.Select(kv => kv.Key + "=" + kv.Value)) + "}";
        }
    }
}
