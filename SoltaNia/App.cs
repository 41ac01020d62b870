using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Reflection;
using Autodesk.Revit;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;

namespace SoltaNia
{
    [Transaction(TransactionMode.Automatic)]
    [Regeneration(RegenerationOption.Manual)]
    public class App : IExternalApplication
    {
        /// <summary>
        /// Fixed identifier of this add-in, created once per process.
        /// </summary>
        static private AddInId m_appId = new AddInId(
          new Guid("356CDA5A-E6C5-4c2f-A9EF-B3222127B8C8"));

        /// <summary>
        /// The ribbon button needs the path of the assembly that holds its command class, and this
        /// is that assembly.
        /// </summary>
        static string ExecutingAssemblyPath = System.Reflection.Assembly.
          GetExecutingAssembly().Location;

        /// <summary>
        /// This method is called when the Revit application starts up.
        /// </summary>
        /// <param name="application">The Revit UI-controlled application.</param>
        /// <returns>Indicates if the external application completes its work successfully.</returns>
        public Result OnStartup(UIControlledApplication application)
        {
            AddMenu(application);
            return Result.Succeeded;
        }

        /// <summary>
        /// This method is called when the Revit application is shut down.
        /// </summary>
        /// <param name="application">The Revit UI-controlled application.</param>
        /// <returns>Indicates if the external application completes its work successfully.</returns>
        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        private void AddMenu(UIControlledApplication app)
        {
            //Тулбар
            RibbonPanel ribbonPanel = app.CreateRibbonPanel("Honeywell");
            // The last argument must be the full class name, namespace included, or Revit cannot
            // start the command. The "\n" breaks split the label over three lines.
            PushButtonData pb = new PushButtonData("AddElem", "Каталог \nэлементов \nHoneywell", ExecutingAssemblyPath, "SoltaNia.HwLibAddElemCommand");
            PushButton addElemButton = ribbonPanel.AddItem(pb) as PushButton;
            // Resource names are the default namespace, then the folder, then the file name.
            // Renaming any of them breaks the lookup.
            addElemButton.Image = BmpImageSource("SoltaNia.Resources.logo_16x16.bmp");
            addElemButton.LargeImage = BmpImageSource("SoltaNia.Resources.logo_32x32.bmp");
        }

        /// <summary>
        /// Decodes an embedded BMP and returns its first frame. An unknown name gives a null
        /// stream, the decoder then throws, and startup fails.
        /// </summary>
        private ImageSource BmpImageSource(string embeddedPath)
        {
            Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream file = thisExe.GetManifestResourceStream(embeddedPath);
            BmpBitmapDecoder decoder = new BmpBitmapDecoder(file, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
            return decoder.Frames[0];
        }
    }
}
