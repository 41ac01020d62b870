/*
 * Edits a catalog of families, the types of the selected family and the parameters of the selected
 * type, reading and writing database tables through DBUtils. Selecting an item moves down the
 * levels: a family fills its fields and calls _loadSymbols, which selects or resets a type, which
 * then calls _loadParameters. Each add, save or remove handler first checks the input, then calls
 * the matching DBUtils method, and on success reloads the affected list, reselecting the edited
 * item by name. The symbols dictionary and the parameters list mirror their list boxes, so a
 * selection can be mapped back to a database ID. Preview and graph images are swapped through
 * _showImage, which disposes the image being replaced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using familyDllTemplate;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;

namespace SoltaNia
{
    /// <summary>
    /// Администрирование каталога: семейства, их типы и параметры типов в базе данных
    /// </summary>
    public partial class AdminForm : System.Windows.Forms.Form
    {
        public Document curDoc;
        public UIApplication revitApp;

        /// <summary>
        /// Maps each type's display name, as shown in symbolsList, to its database ID kept as a
        /// string. It is rebuilt by _loadSymbols, and _symbolID reads from it.
        /// </summary>
        private Dictionary<string, string> symbols = new Dictionary<string, string>();
        /// <summary>
        /// Runs parallel to parametersList: _loadParameters adds items in this list's order, so
        /// list-box index i is parameters[i].
        /// </summary>
        private List<parameter> parameters = new List<parameter>();

        public AdminForm()
        {
            InitializeComponent();
        }

        private void AdminForm_Load(object sender, EventArgs e)
        {
            // Type names are loaded once, before the families, so selecting a parameter can set
            // paramType.SelectedItem to its type name.
            paramType.Items.AddRange(DBUtils._getStringField("paramtypes", "Name", "").ToArray());
            _loadFamilies("");
        }

        #region Семейства

        private void _loadFamilies(string selectName)
        {
            familiesList.Items.Clear();
            familiesList.Items.AddRange(DBUtils._getStringField("families", "Name", "").ToArray());
            // Setting SelectedIndex raises SelectedIndexChanged, which fills the family fields.
            // IndexOf returns -1 for an empty or missing name, and the form then resets to a blank
            // new family.
            familiesList.SelectedIndex = familiesList.Items.IndexOf(selectName);
            if (familiesList.SelectedIndex == -1)
                newFamilyButton_Click(this, null);
        }

        private static string _nameCondition(string name)
        {
            // Builds a WHERE text such as Name = "Valve". The value passes through
            // MySqlHelper.EscapeString, so a quote inside a name is escaped instead of ending the
            // literal.
            return "Name = \"" + MySqlHelper.EscapeString(name) + "\"";
        }

        private void familiesList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (familiesList.SelectedIndex == -1)
                return;
            string condition = _nameCondition(familiesList.SelectedItem.ToString());
            familyName.Text = familiesList.SelectedItem.ToString();
            // familyGUID is filled before getPreview and _loadSymbols run, because both read
            // familyGUID.Text.
            familyGUID.Text = DBUtils.getSingleValueStringOrEmpty("families", "GUID", condition);
            familyFile.Text = DBUtils.getSingleValueStringOrEmpty("families", "Path", condition);
            familyDescription.Text = DBUtils.getSingleValueStringOrEmpty("families", "description", condition);
            familyComment.Text = DBUtils.getSingleValueStringOrEmpty("families", "Comment", condition);
            _showImage(preview, DBUtils.getPreview(familyGUID.Text));
            _loadSymbols("");
        }

        private void newFamilyButton_Click(object sender, EventArgs e)
        {
            familiesList.ClearSelected();
            familyName.Text = "";
            // A new family gets a fresh GUID in uppercase hex, 8-4-4-4-12 digits. The selection
            // was cleared first, so _loadSymbols passes an empty GUID rather than the old one.
            familyGUID.Text = Guid.NewGuid().ToString().ToUpper();
            familyFile.Text = "";
            familyDescription.Text = "";
            familyComment.Text = "";
            _showImage(preview, null);
            _loadSymbols("");
        }

        private bool _familyFilled()
        {
            // Because && short-circuits, only the first empty required field is reported.
            // Description and comment may stay empty.
            return _isFilled(familyName, "Имя") && _isFilled(familyGUID, "GUID") && _isFilled(familyFile, "Файл семейства");
        }

        private void addFamilyButton_Click(object sender, EventArgs e)
        {
            // The image currently shown in preview is stored with the new family. On success, the
            // reload selects the family by the name just entered.
            if (_familyFilled() && DBUtils.insertNewFamily(familyName.Text, familyGUID.Text, familyFile.Text, preview.Image, familyDescription.Text, familyComment.Text))
                _loadFamilies(familyName.Text);
        }

        private void saveFamilyButton_Click(object sender, EventArgs e)
        {
            if (_familyFilled() && DBUtils.updateFamily(familyName.Text, familyGUID.Text, familyFile.Text, preview.Image, familyDescription.Text, familyComment.Text))
                _loadFamilies(familyName.Text);
        }

        private void removeFamilyButton_Click(object sender, EventArgs e)
        {
            // Removes by the selected list entry, not by the edited name field. The reload with ""
            // then leaves nothing selected.
            if (familiesList.SelectedIndex != -1 && DBUtils.removeFamily(familiesList.SelectedItem.ToString()))
                _loadFamilies("");
        }

        private void familyFileButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Семейства Revit (*.rfa)|*.rfa|Все файлы (*.*)|*.*";
            if (dialog.ShowDialog(this) == DialogResult.OK)
                _copyFamilyFile(dialog.FileName);
        }

        /// <summary>
        /// Копирует файл семейства в папку Families рядом с библиотекой
        /// </summary>
        private void _copyFamilyFile(string path)
        {
            // Only the file name is kept. The file goes to the path FSUtils gives for that name,
            // and familyFile stores just the name.
            string target = FSUtils.getFamilyFullPath(Path.GetFileName(path));
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // Copying a file onto itself would fail, so the copy is skipped when both paths
                // resolve to the same file. Otherwise an existing file with that name is
                // overwritten.
                if (Path.GetFullPath(path) != Path.GetFullPath(target))
                    File.Copy(path, target, true);
                familyFile.Text = Path.GetFileName(path);
            }
            catch (Exception ex)
            {
                // On any I/O error, familyFile keeps its previous text.
                MessageBox.Show(ex.Message, "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void previewButton_Click(object sender, EventArgs e)
        {
            Bitmap bmp = _chooseImage();
            if (bmp == null)
                return;
            _showImage(preview, bmp);
            // For an unsaved family, the image stays only in preview and is stored by
            // addFamilyButton_Click. For an existing family, it is written at once.
            if (familiesList.SelectedIndex != -1)
                DBUtils.setPreview(familyGUID.Text, bmp);
        }

        #endregion

        #region Типы

        private void _loadSymbols(string selectName)
        {
            // With no family selected, an empty GUID is passed instead of the GUID of a family
            // that has not been saved.
            symbols = DBUtils.getFamilySymbolsAndIDs(familiesList.SelectedIndex == -1 ? "" : familyGUID.Text);
            symbolsList.Items.Clear();
            symbolsList.Items.AddRange(new List<string>(symbols.Keys).ToArray());
            symbolsList.SelectedIndex = symbolsList.Items.IndexOf(selectName);
            if (symbolsList.SelectedIndex == -1)
                newSymbolButton_Click(this, null);
        }

        private string _symbolID()
        {
            // Returns "" when nothing is selected. The callers that convert this with
            // Convert.ToInt32 check SelectedIndex first, because "" would throw.
            return symbolsList.SelectedIndex == -1 ? "" : symbols[symbolsList.SelectedItem.ToString()];
        }

        private void symbolsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (symbolsList.SelectedIndex == -1)
                return;
            // The ID is used unquoted because it comes from the database as a numeric value, for
            // example ID = 42.
            string condition = "ID = " + _symbolID();
            displayName.Text = symbolsList.SelectedItem.ToString();
            symbolName.Text = DBUtils.getSingleValueStringOrEmpty("familysymbols", "symbolName", condition);
            symbolGUID.Text = DBUtils.getSingleValueStringOrEmpty("familysymbols", "GUID", condition);
            symbolDescription.Text = DBUtils.getSingleValueStringOrEmpty("familysymbols", "description", condition);
            symbolComment.Text = DBUtils.getSingleValueStringOrEmpty("familysymbols", "Comment", condition);
            // Parameters are reloaded after the type fields, because _loadParameters reads the
            // current selection through _symbolID.
            _showImage(graph, DBUtils.getGraph(_symbolID()));
            _loadParameters();
        }

        private void newSymbolButton_Click(object sender, EventArgs e)
        {
            symbolsList.ClearSelected();
            displayName.Text = "";
            symbolName.Text = "";
            // A new type also gets a fresh uppercase GUID. Clearing the selection makes
            // _loadParameters show an empty list.
            symbolGUID.Text = Guid.NewGuid().ToString().ToUpper();
            symbolDescription.Text = "";
            symbolComment.Text = "";
            _showImage(graph, null);
            _loadParameters();
        }

        private bool _symbolFilled()
        {
            return _isFilled(displayName, "Наименование") && _isFilled(symbolName, "Тип Revit") && _isFilled(symbolGUID, "GUID");
        }

        private void addSymbolButton_Click(object sender, EventArgs e)
        {
            if (familiesList.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите семейство.", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The family ID is looked up by the selected list name, so the new type attaches to
            // that family even if familyName has been edited.
            string familyId = DBUtils.getSingleValueStringOrEmpty("families", "id", _nameCondition(familiesList.SelectedItem.ToString()));
            if (_symbolFilled() && DBUtils.insertNewSymbol(familyId, displayName.Text, symbolGUID.Text, symbolComment.Text, graph.Image, symbolDescription.Text, symbolName.Text))
                _loadSymbols(displayName.Text);
        }

        private void saveSymbolButton_Click(object sender, EventArgs e)
        {
            if (symbolsList.SelectedIndex != -1 && _symbolFilled()
                && DBUtils.updateSymbol(Convert.ToInt32(_symbolID()), displayName.Text, symbolGUID.Text, symbolComment.Text, graph.Image, symbolDescription.Text, symbolName.Text))
                _loadSymbols(displayName.Text);
        }

        private void removeSymbolButton_Click(object sender, EventArgs e)
        {
            if (symbolsList.SelectedIndex != -1 && DBUtils.removeSymbol(Convert.ToInt32(_symbolID())))
                _loadSymbols("");
        }

        private void graphButton_Click(object sender, EventArgs e)
        {
            Bitmap bmp = _chooseImage();
            if (bmp == null)
                return;
            _showImage(graph, bmp);
            if (symbolsList.SelectedIndex != -1)
                DBUtils.setGraph(_symbolID(), bmp);
        }

        #endregion

        #region Параметры

        private void _loadParameters()
        {
            // With no type selected, the list is empty. The edit fields are then cleared, so
            // values from the previous type do not carry over into an add.
            parameters = symbolsList.SelectedIndex == -1 ? new List<parameter>() : DBUtils.getParameters(Convert.ToInt32(_symbolID()));
            parametersList.Items.Clear();
            foreach (parameter p in parameters)
                parametersList.Items.Add(p.name + " = " + p.value);
            paramName.Text = "";
            paramValue.Text = "";
            paramType.SelectedIndex = -1;
            paramIsSymbol.Checked = false;
        }

        private void parametersList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (parametersList.SelectedIndex == -1)
                return;
            // This index is valid because parameters and parametersList are filled in the same
            // order.
            parameter p = parameters[parametersList.SelectedIndex];
            paramName.Text = p.name;
            paramValue.Text = p.value;
            paramType.SelectedItem = p.type;
            paramIsSymbol.Checked = p.isSymbolParam;
        }

        private string _paramTypeID()
        {
            // SelectedItem must not be null here. Every call comes after _parameterFilled has
            // checked that a type is selected.
            return DBUtils.getSingleValueStringOrEmpty("paramtypes", "id", _nameCondition(paramType.SelectedItem.ToString()));
        }

        private bool _parameterFilled()
        {
            if (symbolsList.SelectedIndex == -1)
            {
                MessageBox.Show("Выберите тип.", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The name is checked before the value, and only the first missing field is reported.
            if (!_isFilled(paramName, "Имя") || !_isFilled(paramValue, "Значение"))
                return false;
            if (paramType.SelectedIndex == -1)
            {
                MessageBox.Show("Необходимо выбрать тип параметра!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        private void addParamButton_Click(object sender, EventArgs e)
        {
            // && runs _parameterFilled before _symbolID and _paramTypeID, so both conversions get
            // a selected type and a selected parameter type.
            if (_parameterFilled() && DBUtils.insertParameter(Convert.ToInt32(_symbolID()), Convert.ToInt32(_paramTypeID()), paramName.Text, paramValue.Text, paramIsSymbol.Checked))
                _loadParameters();
        }

        private void saveParamButton_Click(object sender, EventArgs e)
        {
            if (parametersList.SelectedIndex != -1 && _parameterFilled()
                && DBUtils.updateParameter(parameters[parametersList.SelectedIndex].id, _paramTypeID(), paramName.Text, paramValue.Text, paramIsSymbol.Checked))
                _loadParameters();
        }

        private void removeParamButton_Click(object sender, EventArgs e)
        {
            // Removes by the database ID of the selected entry, then reloads and clears the
            // fields.
            if (parametersList.SelectedIndex != -1 && DBUtils.removeParameter(parameters[parametersList.SelectedIndex].id))
                _loadParameters();
        }

        #endregion

        private bool _isFilled(TextBox field, string fieldName)
        {
            // Text made only of whitespace counts as empty, but the value itself is stored without
            // trimming.
            if (field.Text.Trim().Length > 0)
                return true;
            MessageBox.Show("Необходимо заполнить поле \"" + fieldName + "\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        private Bitmap _chooseImage()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Изображения (*.bmp;*.png;*.jpg;*.gif)|*.bmp;*.png;*.jpg;*.gif|Все файлы (*.*)|*.*";
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return null;
            try
            {
                return new Bitmap(new MemoryStream(File.ReadAllBytes(dialog.FileName))); // из памяти: выбранный файл не остаётся открытым
            }
            catch (Exception ex)
            {
                // A file that is not an image makes the Bitmap constructor throw. The message is
                // shown and null returned, so callers leave their image unchanged.
                MessageBox.Show(ex.Message, "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        /// <summary>
        /// Показывает новое изображение и освобождает прежнее
        /// </summary>
        private static void _showImage(PictureBox box, Image image)
        {
            Image old = box.Image;
            box.Image = image;
            // If the same image is passed again, it is not disposed while still shown. Passing
            // null clears the box. Once replaced, the previous image must not be used by callers.
            if (old != null && old != image)
                old.Dispose();
        }
    }
}
