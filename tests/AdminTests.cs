/*
 * Exercises the catalog administration command end to end: each test runs HwLibAdminCommand inside
 * Ui.drive with steps that act on the forms it opens, then checks the database through DBUtils.
 * The first test removes the V2495EX family, adds it again with one type and one parameter through
 * the form, and checks that MainForm's catalog shows them. It then deletes them through the form,
 * and its finally block restores a V2495EX row with one V2495EX020 type. The second test checks
 * that a family with an empty name is refused with a message and is not stored.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using familyDllTemplate;
using Xunit;

namespace SoltaNia.Tests
{
    /// <summary>HwLibAdminCommand: AdminForm edits the catalog that the insert command shows.</summary>
    public class AdminTests
    {
        /// <summary>
        /// xUnit makes a new instance of the test class for each test, so each test gets its own
        /// in-memory document for its command runs.
        /// </summary>
        private readonly UIApplication app = new UIApplication(new Document());

        /// <summary>
        /// Runs the admin command under Ui.drive with the given steps, and fails the test unless
        /// Execute returns Succeeded.
        /// </summary>
        private void admin(params Action<Form>[] steps)
        {
            Ui.drive(() =>
            {
                string message = "";
                Assert.Equal(Result.Succeeded, new HwLibAdminCommand().Execute(new ExternalCommandData(app), ref message, new ElementSet()));
            }, steps);
        }

        private static void set(Form form, string textBox, string text)
        {
            Ui.get<TextBox>(form, textBox).Text = text;
        }

        private static void select(Form form, string listBox, string item)
        {
            Ui.get<ListBox>(form, listBox).SelectedItem = item;
        }

        [Fact]
        public void familyTypeAndParameterAddedThereShowInTheCatalogThenAreDeleted()
        {
            // the catalog's V2495EX is added anew through the form, so that its plug-in shows it
            string guid = DBUtils.getSingleValueStringOrEmpty("families", "GUID", "Name = 'V2495EX'");
            Db.execute("DELETE FROM families WHERE Name = 'V2495EX'");
            // The GUID read above is kept so that the finally block can put the row back under the
            // same GUID, whatever happens in between.
            try
            {
                string newGuid = "";
                admin(form =>
                {
                    Ui.click(form, "newFamilyButton");
                    // The GUID is read after newFamilyButton has filled familyGUID; it is the key
                    // for every database lookup of the new family below.
                    newGuid = Ui.get<TextBox>(form, "familyGUID").Text;
                    set(form, "familyName", "V2495EX");
                    set(form, "familyFile", "V2495EX.rfa");
                    set(form, "familyDescription", "Описание V2495EX");
                    // The preview (20x20) and the graph (40x30) get different sizes, so each size
                    // check below shows which image was stored in which place.
                    Ui.get<PictureBox>(form, "preview").Image = new Bitmap(20, 20);
                    Ui.click(form, "addFamilyButton");

                    set(form, "displayName", "V2495EX020");
                    set(form, "symbolName", "V2495EX020");
                    Ui.get<PictureBox>(form, "graph").Image = new Bitmap(40, 30);
                    Ui.click(form, "addSymbolButton");

                    set(form, "paramName", "Ду");
                    Ui.get<ComboBox>(form, "paramType").SelectedItem = "Размер";
                    set(form, "paramValue", "20");
                    Ui.click(form, "addParamButton");
                    Assert.Equal(new object[] { "Ду = 20" }, Ui.get<ListBox>(form, "parametersList").Items.Cast<object>());
                    set(form, "symbolName", "V2495EX020R");
                    Ui.click(form, "saveSymbolButton");
                    Ui.click(form, "closeButton");
                });

                Assert.Equal(new Size(20, 20), DBUtils.getPreview(newGuid).Size);
                string symbolId = DBUtils.getFamilySymbolsAndIDs(newGuid)["V2495EX020"];
                Assert.Equal(new Size(40, 30), DBUtils.getGraph(symbolId).Size);
                Assert.Equal("V2495EX020R", DBUtils.getSingleValueStringOrEmpty("familysymbols", "symbolName", "ID = " + symbolId));
                Assert.Equal("Ду", Assert.Single(DBUtils.getParameters(Convert.ToInt32(symbolId))).name);

                // The main catalog form must already list V2495EX before ShowDialog. The step then
                // searches for it and checks that the template loaded the type's display name,
                // diagram and parameter, and that the data form shows the description.
                Ui.drive(() =>
                {
                    MainForm main = new MainForm();
                    Assert.Contains("V2495EX", Ui.get<ListView>(main, "families").Items.Cast<ListViewItem>().Select(i => i.Text));
                    main.ShowDialog();
                }, main =>
                {
                    Ui.get<TextBox>(main, "searchFamily").Text = "V2495EX";
                    familyTemplate template = Ui.get<familyTemplate>(main, "currentTemplate");
                    Assert.Equal("V2495EX020", template.getCurrentSymbolDisplayName());
                    Assert.Equal(new Size(40, 30), template.getDiagram().Size);
                    Assert.Contains(template.getParameters(), p => p.name == "Ду" && p.value == "20" && p.type == "Размер");
                    // The first control on dataPanel is cast to dataForm_simple; the cast throws
                    // if another kind of data form is shown for this family.
                    dataForm_simple form = (dataForm_simple)Ui.get<Panel>(main, "dataPanel").Controls[0];
                    Assert.Equal("Описание V2495EX", form.descriptionTextbox.Text);
                    main.Close();
                });

                // A second admin session deletes in reverse order (parameter, type, family) and
                // checks the database after each click, so a failure points at the step that did
                // not delete.
                admin(form =>
                {
                    select(form, "familiesList", "V2495EX");
                    select(form, "symbolsList", "V2495EX020");
                    Ui.get<ListBox>(form, "parametersList").SelectedIndex = 0;
                    // Selecting the parameter loads its type back into paramType, which shows the
                    // type was stored with the parameter.
                    Assert.Equal("Размер", Ui.get<ComboBox>(form, "paramType").Text);
                    Ui.click(form, "removeParamButton");
                    Assert.Empty(DBUtils.getParameters(Convert.ToInt32(symbolId)));
                    Ui.click(form, "removeSymbolButton");
                    Assert.Empty(DBUtils.getFamilySymbolsAndIDs(newGuid));
                    Ui.click(form, "removeFamilyButton");
                    Assert.DoesNotContain("V2495EX", Ui.get<ListBox>(form, "familiesList").Items.Cast<string>());
                    Ui.click(form, "closeButton");
                });
                Assert.Equal("", DBUtils.getFamilyFile(newGuid));
            }
            finally
            {
                Db.execute("DELETE FROM families WHERE Name = 'V2495EX'");
                DBUtils.insertNewFamily("V2495EX", guid, "V2495EX.rfa", new Bitmap(8, 8), "", "");
                string familyId = DBUtils.getSingleValueStringOrEmpty("families", "id", "Name = 'V2495EX'");
                DBUtils.insertNewSymbol(familyId, "V2495EX020", Guid.NewGuid().ToString().ToUpper(), "", null, "", "V2495EX020");
            }
        }

        [Fact]
        public void familyWithAnEmptyNameIsRefused()
        {
            // The number of family names before the run; a refused add must leave it unchanged.
            int count = DBUtils._getStringField("families", "Name", "").Count;
            string text = "";
            Form shown = null;
            Image shownPreview = null;
            admin(form =>
            {
                shown = form;
                // A family is selected first so that the preview box holds an image, which
                // newFamilyButton then replaces.
                select(form, "familiesList", "V1810Y");
                shownPreview = Ui.get<PictureBox>(form, "preview").Image;
                Ui.click(form, "newFamilyButton");
                set(form, "familyFile", "V2495EX.rfa");
                Ui.click(form, "addFamilyButton");
                Ui.click(form, "closeButton");
            }, box => text = Ui.message(box));
            Assert.Contains("Необходимо заполнить поле \"Имя\"!", text);
            Assert.True(shown.IsDisposed);
            // Image.Width throws ArgumentException on a disposed GDI+ image, which is how the
            // disposal is detected here.
            Assert.Throws<ArgumentException>(() => shownPreview.Width); // the image replaced on the form is freed
            Assert.Equal(count, DBUtils._getStringField("families", "Name", "").Count);
        }
    }
}
