/*
 * Runs HwLibAddElemCommand end to end through Ui.drive, acting on its windows with step delegates.
 * Each test then checks the document's family instances, their extensible-storage entity and their
 * parameters against the catalog database. The Document and UIApplication fields are shared by
 * every run within one test, so a second execute sees what the first one placed and any selection
 * the test set. Tests that change catalog rows undo them in finally blocks, so later tests read
 * the catalog unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using familyDllTemplate;
using Xunit;

namespace SoltaNia.Tests
{
    /// <summary>HwLibAddElemCommand in the Revit stand-in, with the catalog database.</summary>
    public class CommandTests
    {
        /// <summary>
        /// One document per test instance; instances() and the selections set in each test all use
        /// this document.
        /// </summary>
        private readonly Document doc = new Document();
        private readonly UIApplication app;

        public CommandTests()
        {
            app = new UIApplication(doc);
        }

        /// <summary>
        /// Runs the command once and returns its Result. Each step receives, in turn, one window
        /// the command shows; for example, the main form, then the main form again after an insert.
        /// result starts as Failed, so a run that never reaches the assignment reports Failed.
        /// </summary>
        private Result execute(params Action<Form>[] steps)
        {
            Result result = Result.Failed;
            Ui.drive(() =>
            {
                string message = "";
                result = new HwLibAddElemCommand().Execute(new ExternalCommandData(app), ref message, new ElementSet());
            }, steps);
            return result;
        }

        private static Form dataForm(Form mainForm)
        {
            // The family's own data form is embedded as the first control of dataPanel, so it is
            // taken from there and cast to the form type the test expects.
            return (Form)Ui.get<Panel>(mainForm, "dataPanel").Controls[0];
        }

        private static void chooseFamily(Form mainForm, string name)
        {
            // Clearing the box first makes the second assignment a real change, so the search
            // filter runs even when the box already holds this name. The assert then requires the
            // filter to have selected the family's list item.
            Ui.get<TextBox>(mainForm, "searchFamily").Text = "";
            Ui.get<TextBox>(mainForm, "searchFamily").Text = name;
            Assert.Equal(name, Ui.get<ListView>(mainForm, "families").SelectedItems[0].Text);
        }

        private FamilyInstance[] instances()
        {
            return new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().ToArray();
        }

        private static string value(Element e, string name)
        {
            return e.get_Parameter(name).AsString();
        }

        [Fact]
        public void insertThenUpdateToAnotherType()
        {
            // The first run inserts: symbol index 1 becomes V2000DUB15, and settings, thermo head
            // and flow are filled before the insert click. The second step gets the main form
            // again, with the data form still enabled, and closes it.
            Result inserted = execute(main =>
            {
                chooseFamily(main, "V2000DUB");
                dataForm_settings_TH form = (dataForm_settings_TH)dataForm(main);
                form.familySymbols.SelectedIndex = 1;
                form.basicSettings.SelectedItem = "2К";
                form.thermoHead.SelectedItem = "T6001W0";
                form.rate.Text = "100";
                Ui.click(main, "insertButton");
            }, main =>
            {
                Assert.True(dataForm(main).Enabled);
                main.Close();
            });

            Assert.Equal(Result.Succeeded, inserted);
            FamilyInstance placed = Assert.Single(instances());
            Assert.Equal("V2000DUB15", placed.Symbol.Name);
            // The entity read with the add-in's schema ties the instance to its catalog family
            // GUID and symbol ID, and it also holds the chosen settings.
            Entity entity = placed.GetEntity(CommonUtils.getSchema());
            Assert.Equal(DBUtils.getSingleValueStringOrEmpty("families", "GUID", "Name = 'V2000DUB'"), entity.Get<string>("familyGUID"));
            Assert.Equal(DBUtils.getFamilySymbolsAndIDs(entity.Get<string>("familyGUID"))["V2000DUB15"], entity.Get<string>("familySymbolID"));
            IDictionary<string, string> settings = familyTemplate.getSettingsDictFromEntity(entity);
            Assert.Equal("2К", settings["basicSettings"]);
            Assert.Equal("T6001W0", settings["thermoHead"]);
            Assert.Equal("http://www.valves.example", value(placed.Symbol, "URL"));
            // Kvs is stored as text and compared as a number to six decimals: 0.6 for V2000DUB15
            // here, and 0.8 for V2000DUB20 after the update.
            Assert.Equal(0.6, double.Parse(value(placed, "Kvs")), 6);
            Assert.Equal("100", value(placed, "Расход"));

            // Selecting the placed instance makes the next run open in update mode, with the
            // button reading "Обновить" and every field filled from the stored entity.
            app.ActiveUIDocument.Selection.SetElementIds(new[] { placed.Id });
            Result updated = execute(main =>
            {
                Assert.Equal("Обновить", Ui.get<Button>(main, "insertButton").Text);
                dataForm_settings_TH form = (dataForm_settings_TH)dataForm(main);
                Assert.Equal("V2000DUB15", form.familySymbols.Text);
                Assert.Equal("2К", form.basicSettings.Text);
                Assert.Equal("T6001W0", form.thermoHead.Text);
                Assert.Equal("100", form.rate.Text);
                form.familySymbols.SelectedIndex = 2;
                form.basicSettings.SelectedItem = "3К";
                Ui.click(main, "insertButton");
            }, main => Ui.click(main, "cancelButton"));

            Assert.Equal(Result.Succeeded, updated);
            // The update changes the instance in place: there is still one instance, the same
            // object as before, now with symbol index 2 (V2000DUB20), setting 3К and the matching
            // Kvs.
            Assert.Same(placed, Assert.Single(instances()));
            Assert.Equal("V2000DUB20", placed.Symbol.Name);
            entity = placed.GetEntity(CommonUtils.getSchema());
            Assert.Equal(DBUtils.getFamilySymbolsAndIDs(entity.Get<string>("familyGUID"))["V2000DUB20"], entity.Get<string>("familySymbolID"));
            Assert.Equal("3К", familyTemplate.getSettingsDictFromEntity(entity)["basicSettings"]);
            Assert.Equal(0.8, double.Parse(value(placed, "Kvs")), 6);
        }
    
        /// <summary>
        /// Places a catalog symbol directly through the UI document without the command, so the
        /// instance carries no entity. The newest instance is taken as the last one collected.
        /// </summary>
        private FamilyInstance placeWithoutEntity()
        {
            FamilySymbol symbol;
            Assert.True(doc.LoadFamilySymbol(FSUtils.getFamilyFullPath("V2495DX.rfa"), "V2495DX020", out symbol));
            app.ActiveUIDocument.PromptForFamilyInstancePlacement(symbol);
            return instances().Last();
        }

        [Fact]
        public void elementParameterIsSetInsideTheOpenTransaction()
        {
            string guid = DBUtils.getSingleValueStringOrEmpty("families", "GUID", "Name = 'V2495DX'");
            string id = DBUtils.getFamilySymbolsAndIDs(guid)["V2495DX020"];
            // Adds an 'Элемент'-type parameter whose value is the symbol name V2495DX020. The
            // assert below expects the placed instance to hold that symbol's element id as text
            // instead.
            Db.execute("INSERT INTO parameters (name, idParameterType, Value, idFamilySymbol, isFamilySymbolParam) " +
                "SELECT 'Привод', id, 'V2495DX020', " + id + ", 0 FROM paramtypes WHERE Name = 'Элемент'");
            try
            {
                execute(main =>
                {
                    chooseFamily(main, "V2495DX");
                    Ui.click(main, "insertButton");
                }, main => main.Close());
            }
            finally
            {
                // Deleted in finally, so a failed run does not leave the extra parameter behind
                // for other tests that read this family.
                Db.execute("DELETE FROM parameters WHERE name = 'Привод'");
            }
            FamilyInstance placed = Assert.Single(instances());
            Assert.Equal(placed.Symbol.Id.ToString(), value(placed, "Привод"));
        }

        [Fact]
        public void cancelledPlacementLeavesNoDocumentChangedHandler()
        {
            // the user cancels the placement: Revit throws out of PromptForFamilyInstancePlacement
            EventHandler<Autodesk.Revit.DB.Events.DocumentChangedEventArgs> cancel = (s, e) => { throw new OperationCanceledException(); };
            // The command is expected to catch the exception thrown from this handler, print its
            // insert error and return Failed.
            app.Application.DocumentChanged += cancel;
            string printed = Ui.console(() => Assert.Equal(Result.Failed, execute(main =>
            {
                chooseFamily(main, "V2495DX");
                Ui.click(main, "insertButton");
            })));
            // The test's own handler is removed before the check, so a null backing field means
            // the command also unsubscribed its handler on the failing path. Reflection is needed
            // because an event's field cannot be read from outside its class.
            app.Application.DocumentChanged -= cancel;
            Assert.Contains("Ошибка вставки элемента!", printed);
            Assert.Null(typeof(Autodesk.Revit.ApplicationServices.Application).GetField("DocumentChanged",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(app.Application));
        }

        [Fact]
        public void familyWithoutPreviewIsLeftOutAndTheOthersOpenTheirOwnForm()
        {
            List<familyTemplate> families = CommonUtils.getFamiliesListFromDlls();
            string first = families.First().getFamilyName(), last = families.Last().getFamilyName();
            string guid = DBUtils.getSingleValueStringOrEmpty("families", "GUID", "Name = '" + first + "'");
            System.Drawing.Bitmap preview = DBUtils.getPreview(guid);
            // The first family loses its preview for this test; the bitmap read just before is
            // written back in finally.
            Db.execute("UPDATE families SET Preview = NULL, PreviewSize = 0 WHERE GUID = '" + guid + "'");
            try
            {
                execute(main =>
                {
                    // A family without a preview is left out of the list, and choosing the last
                    // family loads that family's own template into currentTemplate.
                    Assert.DoesNotContain(Ui.get<ListView>(main, "families").Items.Cast<ListViewItem>(), item => item.Text == first);
                    chooseFamily(main, last);
                    Assert.Equal(last, Ui.get<familyTemplate>(main, "currentTemplate").getFamilyName());
                    Ui.click(main, "cancelButton");
                });
            }
            finally
            {
                DBUtils.setPreview(guid, preview);
            }
        }

        [Fact]
        public void moreThanOneSelectedElementIsRefused()
        {
            // With two instances selected, the command prints its one-element message and returns
            // Succeeded. execute gets no steps because no window is expected, and the instance
            // count stays at two.
            app.ActiveUIDocument.Selection.SetElementIds(new[] { placeWithoutEntity().Id, placeWithoutEntity().Id });
            string printed = Ui.console(() => Assert.Equal(Result.Succeeded, execute()));
            Assert.Contains("Необходимо выбрать 1 элемент.", printed);
            Assert.Equal(2, instances().Length);
        }

        [Fact]
        public void elementNotFromCatalogOpensInInsertMode()
        {
            // With one instance that has no entity, a message box comes first, then the main form
            // in insert mode. The ampersand in the button text marks the button's access key.
            app.ActiveUIDocument.Selection.SetElementIds(new[] { placeWithoutEntity().Id });
            string text = "";
            Assert.Equal(Result.Succeeded, execute(box => text = Ui.message(box), main =>
            {
                Assert.Equal("&Вставить в проект", Ui.get<Button>(main, "insertButton").Text);
                Ui.click(main, "cancelButton");
            }));
            Assert.Contains("Выбранный элемент не из библиотеки Honeywell.", text);
        }

        [Fact]
        public void flowDiagramIsShownOrSaidToBeMissing()
        {
            string guid = DBUtils.getSingleValueStringOrEmpty("families", "GUID", "Name = 'V2495DX'");
            string id = DBUtils.getFamilySymbolsAndIDs(guid)["V2495DX020"];
            Assert.True(DBUtils.setGraph(id, new System.Drawing.Bitmap(30, 20)));
            string text = "";
            try
            {
                execute(main =>
                {
                    chooseFamily(main, "V2495DX");
                    Ui.click(main, "showGraphButton");
                    // The diagram is a separate WinForms window, found through
                    // Application.OpenForms; its image matches the stored 30 × 20 graph, and its
                    // title ends with the symbol name.
                    diagramForm diagram = Application.OpenForms.OfType<diagramForm>().Single();
                    Assert.Equal(new System.Drawing.Size(30, 20), diagram.diagram.Image.Size);
                    Assert.EndsWith("V2495DX020", diagram.Text);
                    diagram.Close();
                    // With the graph cleared, the second click shows a message box instead, which
                    // the second step captures.
                    Db.execute("UPDATE familysymbols SET Graph = NULL, GraphSize = 0 WHERE ID = " + id);
                    Ui.click(main, "showGraphButton");
                    Ui.click(main, "cancelButton");
                }, box => text = Ui.message(box));
            }
            finally
            {
                Db.execute("UPDATE familysymbols SET Graph = NULL, GraphSize = 0 WHERE ID = " + id);
            }
            Assert.Contains("Для данного типа нет диаграммы расхода.", text);
        }

        [Fact]
        public void catalogFormsAreFreedAfterMessageBoxes()
        {
            // Each of the six runs ends with a message box after showGraphButton. Three
            // collect-and-finalize rounds follow, so objects released by finalizers are collected
            // too, and a seventh run must still open and cancel normally.
            for (int i = 0; i < 6; i++)
                execute(main =>
                {
                    chooseFamily(main, "V2495DX");
                    Ui.click(main, "showGraphButton");
                    Ui.click(main, "cancelButton");
                }, box => Ui.message(box));
            for (int i = 0; i < 3; i++)
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            Assert.Equal(Result.Succeeded, execute(main => Ui.click(main, "cancelButton")));
        }
    }
}
