/*
 * Lets the user pick a family type, a Kvs preset and a thermo head, and converts between flow and
 * pressure drop for the chosen Kvs. Picking a type refills the presets and loads that type's
 * comment and description from the database. Picking a preset copies its Kvs into the disabled kvs
 * box. Either change recalculates the drop when a non-zero flow is entered. The settings
 * dictionary maps a type's display name to its presets, and each preset name to a Kvs string.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.Revit.UI;

using SoltaNia;

namespace familyDllTemplate
	{
	public partial class dataForm_settings_TH : Form
		{
		public string familyGUID;
		private Dictionary<string, Dictionary<string, string>> settings;
		private List<string> thermoHeads;

		/// <summary>
		/// The label text is assigned after InitializeComponent because that call sets its own
		/// caption and would overwrite it.
		/// </summary>
		public dataForm_settings_TH(string GUID, Dictionary<string, Dictionary<string, string>> _settings, List<string> _thermoHeads, string settingsLabelText)
			{
			settings = _settings;
			thermoHeads = _thermoHeads;
			familyGUID = GUID;
			InitializeComponent();
			settingsLabel.Text = settingsLabelText;
			}

		private void rateButton_Click(object sender, EventArgs e)
			{

			string str_drop = drop.Text;
			string str_kvs = kvs.Text;
			string str_density = density.Text;

			double _drop = 0;
			double _kvs = 0;
			double _density = 0;

			// Every field is checked for emptiness first and then parsed. The first failure shows
			// its message and leaves rate untouched.
			if (str_drop.Length == 0)
				{
				MessageBox.Show("Необходимо ввести параметр \"Перепад давления\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
				}
			if (str_kvs.Length == 0)
				{
				MessageBox.Show("Необходимо ввести параметр \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
				}
			if (str_density.Length == 0)
				{
				MessageBox.Show("Необходимо ввести параметр \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
				}

			if (!CommonUtils.str2Double(str_drop, ref _drop))
				{
				MessageBox.Show("Проверьте корректность параметра \"Перепад давления\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
				}
			if (!CommonUtils.str2Double(str_kvs, ref _kvs))
				{
				MessageBox.Show("Проверьте корректность параметра \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
				}
			if (!CommonUtils.str2Double(str_density, ref _density))
				{
				MessageBox.Show("Проверьте корректность параметра \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
				}

			// The drop field is in mbar per its label, so it is divided by 1000 before calcG; for
			// example 20 becomes 0.02. The calcG result is then scaled by the density.
			double newRate = familyTemplate.calcG(_drop / 1000, _kvs) * _density;
			rate.Text = newRate.ToString();
			}

		/// <summary>
		/// This is public and accepts null arguments because other handlers and the owning class
		/// call it directly to refresh the drop.
		/// </summary>
		public void dropButton_Click(object sender, EventArgs e)
			{
			string str_rate = rate.Text;
			string str_kvs = kvs.Text;
			string str_density = density.Text;

			double _rate = 0;
			double _kvs = 0;
			double _density = 0;

			if (str_rate.Length == 0)
				{
				MessageBox.Show("Необходимо ввести параметр \"Расход\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
				}

			if (str_kvs.Length == 0)
				{
				MessageBox.Show("Необходимо ввести параметр \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
				}

			if (str_density.Length == 0)
				{
				MessageBox.Show("Необходимо ввести параметр \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
				}

			if (!CommonUtils.str2Double(str_rate, ref _rate))
				{
				MessageBox.Show("Проверьте корректность параметра \"Расход\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
				}

			if (!CommonUtils.str2Double(str_kvs, ref _kvs))
				{
				MessageBox.Show("Проверьте корректность параметра \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
				}

			if (!CommonUtils.str2Double(str_density, ref _density))
				{
				MessageBox.Show("Проверьте корректность параметра \"Плотность жидкости\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
				}

			// Flow is divided by density before calcDeltaP, and the result is multiplied by 1000
			// back into the drop field's units.
			double newDrop = familyTemplate.calcDeltaP(_rate / _density, _kvs);
			newDrop *= 1000;
			// Drops under 1 get ten decimals so small values do not show as zero: 0.05 prints as
			// 0.0500000000, while 12.345 prints as 12.3.
			drop.Text = newDrop.ToString(newDrop < 1 ? "N10" : "N1");
			}

		void dataForm_Load(object sender, EventArgs e)
			{
			//Заполнение комбо-бокса типов
			familyTemplate.fillSymbols(familySymbols, DBUtils.getFamilySymbolsAndIDs(familyGUID));
			// Setting the index fires familySymbols_SelectedIndexChanged, which fills the presets
			// and Kvs. Rate is still empty at that point, so no recalculation happens until it is
			// set to "0" below.
			familySymbols.SelectedIndex = 0;

			//заполнение комбо-бокса термоголовок
			thermoHead.Items.Clear();
			// Clear removes the designer's default item, so when no list is given the combo box
			// stays empty and is disabled.
			if (thermoHeads != null && thermoHeads.Count > 0)
				{
				thermoHead.Items.AddRange(thermoHeads.ToArray());
				thermoHead.SelectedIndex = 0;
				}
			else
				{
				thermoHead.Enabled = false;
				}

			//заполнение "расход"
			rate.Text = "0";
			}

		private void familySymbols_SelectedIndexChanged(object sender, EventArgs e)
			{
			//заполнение настроек
			familySymbolsDescr descr = familySymbols.SelectedItem as familySymbolsDescr;
			if (descr == null)
				return;
			basicSettings.Items.Clear();
			// The type's display name must be a key in settings, or this lookup throws.
			Dictionary<string, string> basicSettingsDict = settings[descr.familySymbolDisplayName];
			List<string> keyList = new List<string>(basicSettingsDict.Keys);
			basicSettings.Items.AddRange(keyList.ToArray());
			// Choosing the first preset fires basicSettings_SelectedIndexChanged, which copies its
			// Kvs and may already recalculate the drop.
			basicSettings.SelectedIndex = 0;

			//заполнение комментария и описания
			commentTextBox.Text = DBUtils.getFamilySymbolComment(descr.ID);
			descriptionTextbox.Text = DBUtils.getFamilySymbolDescription(descr.ID);

			//пересчет перепада давления
			string str_rate = rate.Text.Trim();
			// An empty or "0" flow skips the recalculation; any other text, such as "0.0",
			// triggers it.
			if ((str_rate != "") && (str_rate != "0"))
				dropButton_Click(this, null);
			}

		/// <summary>
		/// Only Kvs and flow are checked, Kvs first; drop and density are not required here.
		/// </summary>
		public bool validate()
			{
			//проверка значения Kvs
			string str_kvs = kvs.Text;
			if (str_kvs.Length == 0)
				{
				MessageBox.Show("Необходимо ввести параметр \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
				}
			double _kvs = 0;
			if (!CommonUtils.str2Double(str_kvs, ref _kvs))
				{
				MessageBox.Show("Проверьте корректность параметра \"Kvs\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
				}
			//проверка значений расхода
			string str_rate = rate.Text;
			if (str_rate.Length == 0)
				{
				MessageBox.Show("Необходимо ввести параметр \"Расход\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
				}
			double _rate = 0;
			if (!CommonUtils.str2Double(str_rate, ref _rate))
				{
				MessageBox.Show("Проверьте корректность параметра \"Расход\"!", "Ошибка!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
				}
			return true;
			}

		public void setFamilySymbolComboBox(string familySymbolID)
			{
			// Items are matched by ID, and with no match the current selection stays. A match
			// fires the type handler, which reloads the presets.
			for (int i = 0; i < familySymbols.Items.Count; ++i)
				{
				if ((familySymbols.Items[i] as familySymbolsDescr).ID == familySymbolID)
					{
					familySymbols.SelectedIndex = i;
					return;
					}
				}
			}

		public void setKVs(double newKvs)
			{
			kvs.Text = newKvs.ToString();
			}

		//Обработчик выбора пресетов
		private void basicSettings_SelectedIndexChanged(object sender, EventArgs e)
			{
			// Index -1 means no preset is selected, so Kvs is blanked instead of looked up.
			if (basicSettings.SelectedIndex == -1)
				{
				kvs.Text = "";
				return;
				}
			// The type key is the selected item's ToString(). It has to equal the
			// familySymbolDisplayName key used when the presets were filled.
			kvs.Text = settings[familySymbols.SelectedItem.ToString()][basicSettings.SelectedItem.ToString()];
			//пересчет перепада давления
			string str_rate = rate.Text.Trim();
			if ((str_rate != "") && (str_rate != "0"))
				dropButton_Click(this, null);
			}

		private void lookupValve_Click(object sender, EventArgs e)
			{
			string familySymbol, basicSetting;
			// On success the type is selected first because that refills basicSettings. Only after
			// that can the returned preset be found in the new list.
			if (familyTemplate.lookupValve(settings, rate.Text, drop.Text, density.Text, out familySymbol, out basicSetting))
				{
				foreach (object item in familySymbols.Items)
					{
					if (item.ToString() == familySymbol)
						{
						familySymbols.SelectedItem = item;
						break;
						}
					}
				basicSettings.SelectedItem = basicSetting;
				}
			else
				{
				TaskDialog.Show("Внимание!", "Не удалось подобрать подходящий клапан, исходя из условий", TaskDialogCommonButtons.Ok);
				}
			}

		private void thermoHead_SelectedIndexChanged(object sender, EventArgs e)
			{
			thermoHeadPreview.Image = DBUtils.getPreviewByName(thermoHead.SelectedItem.ToString());
			}
		}
	}
