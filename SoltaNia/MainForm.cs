/*
 * Builds a picker of element families for the Revit API and returns the chosen family's settings
 * to the caller. The constructor loads the family templates from DLLs and fills the list with
 * their database previews. MainForm_Load either preselects the first family or, when the caller
 * has set selectedElement, opens that element's family in update mode. Picking a list item puts
 * that template's own form in dataPanel. The insert button closes the dialog with
 * DialogResult.Retry after setting instanceDescription, and isUpdateMode tells the caller whether
 * to create or update.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using familyDllTemplate;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace SoltaNia
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Starts as insertMode in the constructor and changes only in MainForm_Load, when
        /// selectedElement belongs to a known family.
        /// </summary>
        private enum _formMode { insertMode, updateMode };

        /// <summary>
        /// Kept parallel to the families list view, so a list index selects the matching template.
        /// </summary>
        private List<familyTemplate> familyTemplates;
        private familyTemplate currentTemplate;
        public familyInstanceDescription instanceDescription;

        private _formMode formMode;

        public Document curDoc;
        public UIApplication revitApp;
        /// <summary>
        /// Set by the caller before the dialog is shown; MainForm_Load reads it to choose update
        /// mode.
        /// </summary>
        public Element selectedElement;

        public MainForm()
        {
            InitializeComponent();
            familyTemplates = CommonUtils.getFamiliesListFromDlls();
            MySqlConnection conn = new MySqlConnection(DBUtils.getConnString());
            // A failed Open is ignored here, so getPreview may receive a closed connection.
            try { conn.Open(); } catch (MySqlException) { } // the database is down: MainForm_Load says so
            // Iterates over a ToArray copy so that templates can be removed from familyTemplates
            // inside the loop.
            foreach (familyDllTemplate.familyTemplate t in familyTemplates.ToArray())
            {
                Image img = t.getPreview(conn);
                if (img != null)
                {
                    familiesImageList.Images.Add(img);
                    // The new image is last in the image list, so its index is Count - 1; with
                    // three images added it is 2.
                    families.Items.Add(t.getFamilyName(), familiesImageList.Images.Count - 1);
                }
                else
                    familyTemplates.Remove(t); // the list's indices index familyTemplates
            }
            conn.Dispose();
            currentTemplate = null;
            selectedElement = null;
            formMode = _formMode.insertMode;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Runs before the form appears, so a dead database closes the dialog with Cancel
            // before any use.
            if (!DBUtils.isDBAccessible())
            {
                MessageBox.Show("База данных недоступна, продолжение работы невозможно!", "Ошибка", MessageBoxButtons.OK);
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            int index = 0;
            if (selectedElement != null)
            {
                // A result of -1 covers every lookup failure, and the form then falls back to
                // insert mode with the first family selected.
                index = getSelectedElementFamilyIndex();
                if (index == -1)
                {
                    selectedElement = null;
                    index = 0;
                    MessageBox.Show("Выбранный элемент не из библиотеки Honeywell.", "Ошибка!", MessageBoxButtons.OK);
                }
                else
                {
                    formMode = _formMode.updateMode;
                    families.Items[index].Selected = true;
                    currentTemplate = familyTemplates[index];
                    dataPanel.Controls.Clear();
                    dataPanel.Controls.Add(currentTemplate.getForm());
                    // Runs after the template form is placed in dataPanel, so the element's values
                    // fill the control that is shown.
                    currentTemplate.initFromElement(selectedElement);
                    lockComponents();
                    // Returns early so that update mode skips the search box focus and the default
                    // selection below.
                    return;
                }
            }
            searchFamily.Focus();
            families.Items[index].Selected = true;
        }

        private int getSelectedElementFamilyIndex()
        {
            // Returns -1 when the element is not a FamilyInstance, when it has no valid entity in
            // the schema, or when reading familyGUID throws; otherwise it returns the index of the
            // first template that claims the GUID.
            int result = -1;
            if (!(selectedElement is FamilyInstance))
                return result;
            Entity entity = selectedElement.GetEntity(CommonUtils.getSchema());
            if (!entity.IsValidObject)
                return result;
            string GUID = "";
            try
            {
                GUID = entity.Get<String>("familyGUID");
            }
            catch{
                return result;
            }
            for (int i = 0; i < familyTemplates.Count; i++)
                if (familyTemplates[i].isFromThisFamily(GUID))
                    return i;
            return result;
        }

        /// <summary>
        /// Only relabels the insert button as "Update"; every other control stays usable.
        /// </summary>
        private void lockComponents()
        {
            insertButton.Text = "Обновить";
        }

        private void families_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing a selection also raises this event with nothing selected, and the current
            // template is then kept.
            if (families.SelectedIndices.Count == 0)
                return;
            int index = families.SelectedIndices[0];
            currentTemplate = familyTemplates[index];
            dataPanel.Controls.Clear();
            dataPanel.Controls.Add(currentTemplate.getForm());
            dataPanel.Controls[0].Enabled = true; // Mono disables every open form, this one too, while the dialog is shown again
        }

        private void showGraphButton_Click(object sender, EventArgs e)
        {
            if (currentTemplate != null)
            {
                Bitmap map = currentTemplate.getDiagram();
                if (map == null)
                {
                    MessageBox.Show("Для данного типа нет диаграммы расхода.", "Внимание!", MessageBoxButtons.OK);
                    return;
                }
                diagramForm form = new diagramForm();
                form.Text += currentTemplate.getCurrentSymbolDisplayName();
                form.diagram.Image = map;
                form.diagram.Size = map.Size;
                // Shown modeless with this form as owner, so the picker stays usable while the
                // diagram is open.
                form.Show(this);
            }
        }

        private void insertButton_Click(object sender, EventArgs e)
        {
            if (currentTemplate != null)
            {
                if (!currentTemplate.validate())
                    return;
                // Retry marks a confirmed choice; the cancel button and the Escape key give
                // Cancel. A failed validate leaves the dialog open.
                DialogResult = DialogResult.Retry;
                instanceDescription = currentTemplate.getDescr();
                Close();
            }
            else
                TaskDialog.Show("Ошибка!", "Выберите семейство.", TaskDialogCommonButtons.Ok);
        }

        public bool isUpdateMode()
        {
            return formMode == _formMode.updateMode;
        }

        public bool isInsertMode()
        {
            return formMode == _formMode.insertMode;
        }

        private void _GetPreview()
        {

        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Selection made during Load may sit outside the visible part of the list, so it is
            // scrolled into view once the form is on screen.
            if (families.SelectedIndices.Count > 0)
                families.EnsureVisible(families.SelectedIndices[0]);
        }

        private void searchFamily_TextChanged(object sender, EventArgs e)
        {
            // The match is a case-insensitive substring test; a blank or whitespace-only entry
            // changes nothing.
            string text = searchFamily.Text.Trim().ToUpper();
            if (text == "")
                return;
            string realText = "";
            // A selected item that already contains the text is kept, so typing "VA" and then
            // "VAL" does not jump away from a matching item.
            if (families.SelectedItems.Count > 0)
            {
                realText = families.SelectedItems[0].Text;
                if (realText.ToUpper().Contains(text))
                {
                    families.SelectedItems[0].EnsureVisible();
                    return;
                }
            }
            // Otherwise the first matching item in list order is selected; with no match the
            // selection stays as it was.
            foreach (ListViewItem item in families.Items)
                if (item.Text.ToUpper().Contains(text))
                {
                    item.Selected = true;
                    item.EnsureVisible();
                    break;
                }
        }

        private void logo_Click(object sender, EventArgs e)
        {
            // Opens the address in the system's default handler for web links.
            System.Diagnostics.Process.Start("http://honeywell.ru");
        }
    }
}
