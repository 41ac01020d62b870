/*
 * Runs as a Revit external command that first checks that the database can be reached and, only if
 * it can, opens AdminForm as a modal dialog owned by Revit's main window. The form gets the active
 * document and the UI application before it is shown, and it is disposed as soon as the dialog
 * closes. The nested WindowHandle class only carries the Revit process's window handle to
 * ShowDialog.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using familyDllTemplate;

namespace SoltaNia
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class HwLibAdminCommand : IExternalCommand
    {
        /// <summary>
        /// The main Execute method (inherited from IExternalCommand) must be 
        /// public
        /// </summary>
        // метод, выполняемый во время открытия окна функции
        /// <param name="commandData"></param>
        /// <param name="message"></param>
        /// <param name="elements"></param>
        /// <returns></returns>
        public Result Execute(
          ExternalCommandData commandData,
          ref string message,
          ElementSet elements)
        {
            //проверяем доступность базы данных
            if (!DBUtils.isDBAccessible())
            {
                MessageBox.Show("База данных недоступна, продолжение работы невозможно!", "Ошибка", MessageBoxButtons.OK);
                // When the check fails the form is never created, and the command ends with
                // Cancelled.
                return Result.Cancelled;
            }
            

            // Both fields are set before ShowDialog so they are already in place when the form
            // starts running.
            AdminForm f = new AdminForm();
            f.curDoc = commandData.Application.ActiveUIDocument.Document;
            f.revitApp = commandData.Application;

            WindowHandle hwnd = null;

            // find the parent window            
            Process proc = Process.GetCurrentProcess();
            // The command runs inside Revit, so the current process's main window is Revit's
            // top-level window.
            IntPtr h = proc.MainWindowHandle;
            hwnd = new WindowHandle(h);

            // Passing an owner keeps the dialog above Revit and blocks Revit's window until the
            // dialog closes.
            f.ShowDialog(hwnd);
            // A form shown with ShowDialog is not disposed when it closes, so it is released
            // explicitly here.
            f.Dispose();

            return Result.Succeeded;
        }

        /// <summary>
        /// A minimal IWin32Window adapter around a raw window handle, which lets a WinForms dialog
        /// take a window that is not a WinForms form as its owner.
        /// </summary>
        public class WindowHandle : System.Windows.Forms.IWin32Window
        {
            IntPtr _hwnd;

            public WindowHandle(IntPtr h)
            {
                _hwnd = h;
            }

            public IntPtr Handle
            {
                get { return _hwnd; }
            }
        }
    }
}
