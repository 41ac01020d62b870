/*
 * Embeds each family's data form in a host window and drives its controls directly, without the
 * command or a document. Each test reads the Kvs, the picked symbol and the settings back through
 * the template's getParameters and getDescr, which follow what the form shows. Decimal text uses a
 * comma, and number parses it with the add-in's own converter. Forms from plug-ins loaded by
 * reflection are reached by control name through Ui.get; typed forms are reached through their
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using familyDllTemplate;
using Xunit;

namespace SoltaNia.Tests
{
    /// <summary>Sizing in each family's form, shown as MainForm shows it, with the catalog database.</summary>
    public class FormTests : IDisposable
    {
        /// <summary>
        /// Each test gets its own host; Dispose frees the host together with the embedded form.
        /// </summary>
        private readonly Form host = new Form();

        public void Dispose()
        {
            host.Dispose();
        }

        private familyTemplate family(string name)
        {
            return CommonUtils.getFamiliesListFromDlls().Single(f => f.getFamilyName() == name);
        }

        private Form show(familyTemplate template)
        {
            Form form = template.getForm();
            host.Controls.Add(form);
            host.Show();
            return form;
        }

        private static double number(string text)
        {
            // NaN is only a starting value; when the converter rejects the text, the assert fails
            // with that text as its message.
            double value = double.NaN;
            Assert.True(CommonUtils.str2Double(text, ref value), text);
            return value;
        }

        private static string parameter(familyTemplate template, string name)
        {
            return template.getParameters().Single(p => p.name == name).value;
        }

        private static void select(ComboBox box, string item)
        {
            // Matches items by ToString, so items that are not strings are selected by their
            // display text; Single fails on zero or several matches.
            box.SelectedItem = box.Items.Cast<object>().Single(i => i.ToString() == item);
        }

        [Fact]
        public void simpleForm()
        {
            familyTemplate template = family("V5000Y");
            dataForm_simple form = (dataForm_simple)show(template);
            Assert.Equal("V5000Y0010", form.familySymbols.Text);
            Assert.Equal("1,5", form.kvs.Text);

            // Worked numbers for Kvs 4,5: a flow of 1000 gives a drop of (1 / 4.5)² × 1000 ≈ 49.4,
            // checked to one decimal. A drop of 100 gives a flow of √0.1 × 4.5 × 1000 ≈ 1423.0.
            select(form.familySymbols, "V5000Y0020");
            Assert.Equal("4,5", form.kvs.Text);
            form.rate.Text = "1000";
            Ui.click(form, "dropButton");
            Assert.Equal(Math.Pow(1 / 4.5, 2) * 1000, number(form.drop.Text), 1);
            form.drop.Text = "100";
            Ui.click(form, "rateButton");
            Assert.Equal(Math.Sqrt(0.1) * 4.5 * 1000, number(form.rate.Text), 6);

            // The lookup starts from another symbol and must land on V5000Y0020 for flow 1000 and
            // drop 100.
            select(form.familySymbols, "V5000Y0080");
            form.rate.Text = "1000";
            form.drop.Text = "100";
            Ui.click(form, "lookupValve");
            Assert.Equal("V5000Y0020", form.familySymbols.Text);

            // The template's parameters and description follow the looked-up symbol, and the
            // description's symbol ID equals the one stored in its entity.
            Assert.Equal("4,5", parameter(template, "Kvs"));
            Assert.Equal("1000", parameter(template, "Расход"));
            familyInstanceDescription descr = template.getDescr();
            Assert.Equal("V5000Y0020", descr.familySymbolDisplayName);
            Assert.Equal("V5000Y0020", descr.familySymbolName);
            Assert.Equal(descr.familySymbolID, descr.entity.Get<string>("familySymbolID"));
            Assert.EndsWith("V5000Y.rfa", descr.filePath);
        }

        [Fact]
        public void settingsForm()
        {
            familyTemplate template = family("V340E");
            dataForm_settings form = (dataForm_settings)show(template);
            select(form.familySymbols, "V340E015");
            // V340E015 has six settings, and 'открыт = Kvs' shows Kvs 0,68.
            Assert.Equal(6, form.basicSettings.Items.Count);
            form.basicSettings.SelectedItem = "открыт = Kvs";
            Assert.Equal("0,68", form.kvs.Text);

            form.rate.Text = "100";
            form.drop.Text = "10";
            // Flow 100 with drop 10 finds no valve: a console message is printed, and the setting
            // stays as it was.
            string printed = Ui.console(() => Ui.click(form, "lookupValve"));
            Assert.Contains("Не удалось подобрать подходящий клапан", printed);
            Assert.Equal("открыт = Kvs", form.basicSettings.Text);

            // Flow 20 with the same drop succeeds with setting 3 and Kvs 0,31. This form type
            // stores no settings in the entity, so the dictionary is empty.
            form.rate.Text = "20";
            Ui.click(form, "lookupValve");
            Assert.Equal("V340E015", form.familySymbols.Text);
            Assert.Equal("3", form.basicSettings.Text);
            Assert.Equal("0,31", parameter(template, "Kvs"));
            Assert.Empty(familyTemplate.getSettingsDictFromEntity(template.getDescr().entity));
        }

        [Fact]
        public void settingsWithThermoheadForm()
        {
            familyTemplate template = family("V2050E");
            dataForm_settings_TH form = (dataForm_settings_TH)show(template);
            // The thermo heads are listed in this order, and choosing one shows its picture.
            Assert.Equal(new[] { "T1001W0", "T6001W0", "T3001W0", "шестигранник" }, form.thermoHead.Items.Cast<string>());
            form.thermoHead.SelectedItem = "шестигранник";
            Assert.NotNull(Ui.get<PictureBox>(form, "thermoHeadPreview").Image);
            select(form.familySymbols, "V2050EH020");
            form.basicSettings.SelectedItem = "7К";
            Assert.Equal("4,3", form.kvs.Text);
            Assert.Equal("Настройка:", Ui.get<Label>(form, "settingsLabel").Text);

            // The description and the entity's settings dictionary both carry the chosen setting
            // and thermo head.
            familyInstanceDescription descr = template.getDescr();
            Assert.Equal("шестигранник", descr.thermoHead);
            IDictionary<string, string> settings = familyTemplate.getSettingsDictFromEntity(descr.entity);
            Assert.Equal("7К", settings["basicSettings"]);
            Assert.Equal("шестигранник", settings["thermoHead"]);
        }

        /// <summary>A family plug-in author's subclass: no family of the catalog uses mainClass_simple_TH yet.</summary>
        private class SimpleThermoheadFamily : mainClass_simple_TH
        {
            /// <summary>
            /// One symbol mapped to Kvs 3,5 and two thermo heads; the form shows the first one
            /// listed.
            /// </summary>
            public override string getFamilyName() { return "V2495DX"; }
            public override object getSettings() { return new Dictionary<string, string> { { "V2495DX020", "3,5" } }; }
            public override List<string> getThermoheads() { return new List<string> { "T3001W0", "T1001W0" }; }
        }

        [Fact]
        public void simpleWithThermoheadForm()
        {
            familyTemplate template = new SimpleThermoheadFamily();
            dataForm_simple_TH form = (dataForm_simple_TH)show(template);
            Assert.Equal("V2495DX020", form.familySymbols.Text);
            Assert.Equal("3,5", form.kvs.Text);
            Assert.Equal("T3001W0", form.thermoHead.Text);
            form.thermoHead.SelectedItem = "T1001W0";
            Assert.NotNull(Ui.get<PictureBox>(form, "thermoHeadPreview").Image);

            // By the relation checked in simpleForm, flow 1000 with drop 10 calls for a Kvs near
            // 10, above the only 3,5. Drop 100 calls for about 1.42, and the lookup then keeps
            // V2495DX020.
            form.rate.Text = "1000";
            form.drop.Text = "10";
            Assert.Contains("Не удалось подобрать", Ui.console(() => Ui.click(form, "lookupValve")));
            form.drop.Text = "100";
            Ui.click(form, "lookupValve");
            Assert.Equal("V2495DX020", form.familySymbols.Text);

            familyInstanceDescription descr = template.getDescr();
            Assert.Equal("T1001W0", descr.thermoHead);
            Assert.Equal("T1001W0", familyTemplate.getSettingsDictFromEntity(descr.entity)["thermoHead"]);
            Assert.Equal("3,5", parameter(template, "Kvs"));
        }

        [Fact]
        public void v1810FormWithThermalActuator()
        {
            familyTemplate template = family("V1810Y");
            // the form's class is in the plug-in, which the add-in loads by reflection: its controls are reached by name
            Form form = show(template);
            ComboBox symbols = Ui.get<ComboBox>(form, "familySymbols"), basicSettings = Ui.get<ComboBox>(form, "basicSettings");
            TextBox kvs = Ui.get<TextBox>(form, "kvs");
            Assert.Equal("Настройка:", Ui.get<Label>(form, "settingsLabel").Text);
            basicSettings.SelectedItem = "1,0";
            Assert.Equal("0,65", kvs.Text);
            // VA2400 reads 0 until a thermal actuator is chosen, then 1, and the actuator name is
            // stored under thermalActuator.
            Assert.Equal("0", parameter(template, "VA2400"));

            Ui.get<ComboBox>(form, "thermalActuator").SelectedItem = "VA2400A002";
            Assert.Equal("1", parameter(template, "VA2400"));
            Assert.Equal("VA2400A002", familyTemplate.getSettingsDictFromEntity(template.getDescr().entity)["thermalActuator"]);

            Ui.get<TextBox>(form, "rate").Text = "1000";
            Ui.get<TextBox>(form, "drop").Text = "100";
            // Flow 1000 and drop 100 lead to V1810Y0025 with setting 3,0 and Kvs 3,20.
            Ui.click(form, "lookupValve");
            Assert.Equal("V1810Y0025", symbols.Text);
            Assert.Equal("3,0", basicSettings.Text);
            Assert.Equal("3,20", kvs.Text);
        }

        [Fact]
        public void kombiFormPicksTypeByFlowAndMembraneByDrop()
        {
            familyTemplate template = family("Kombi-DU (V5010Y)");
            Form form = show(template);
            ComboBox symbols = Ui.get<ComboBox>(form, "familySymbols"), membrane = Ui.get<ComboBox>(form, "membrane");
            TextBox rate = Ui.get<TextBox>(form, "rate"), drop = Ui.get<TextBox>(form, "drop");
            rate.Text = "500";
            drop.Text = "50";
            // Flow 500 with drop 50 finds no membrane and prints a message; raising the drop to
            // 200 picks V5010Y0010 with membrane V5012C0103.
            Assert.Contains("Не удалось подобрать подходящую мембрану", Ui.console(() => Ui.click(form, "lookupValve")));

            drop.Text = "200";
            Ui.click(form, "lookupValve");
            Assert.Equal("V5010Y0010 + V5012C", symbols.Text);
            Assert.Equal("V5012C0103", membrane.Text);

            rate.Text = "1000";
            drop.Text = "400";
            Ui.click(form, "lookupValve");
            // The larger flow and drop pick V5010Y0020 and membrane V5012C0306. The description's
            // suffix is the membrane name after its V5012C prefix, and the V5012C parameter reads
            // 1.
            Assert.Equal("V5010Y0020 + V5012C", symbols.Text);
            Assert.Equal("V5012C0306", membrane.Text);

            Assert.Equal("6,40", parameter(template, "Kvs"));
            Assert.Equal("1", parameter(template, "V5012C"));
            familyInstanceDescription descr = template.getDescr();
            Assert.Equal("V5010Y0020 + V5012C", descr.familySymbolDisplayName);
            Assert.Equal("0306", descr.familySymbolDisplayNameSuffix);
        }

        [Fact]
        public void emptyFlowOrBadKvsIsRefused()
        {
            familyTemplate template = family("V2420D");
            dataForm_settings form = (dataForm_settings)show(template);
            List<string> texts = new List<string>();
            form.rate.Text = "";
            // validate shows a message box when it fails, so it runs inside Ui.drive, and the text
            // of each box is collected in order.
            Ui.drive(() => Assert.False(template.validate()), box => texts.Add(Ui.message(box)));
            form.rate.Text = "100";
            form.kvs.Text = "1,2,3";
            Ui.drive(() => Assert.False(template.validate()), box => texts.Add(Ui.message(box)));
            Assert.Contains("Необходимо ввести параметр \"Расход\"!", texts[0]);
            Assert.Contains("Проверьте корректность параметра \"Kvs\"!", texts[1]);
            form.kvs.Text = "1,25";
            // A flow together with a single-comma Kvs passes.
            Assert.True(template.validate());
        }
    }
}
