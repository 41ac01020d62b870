/*
 * Embeds a data-entry form in a parent window and answers the family template's queries from the
 * form's current choices. getForm builds the form once, and it must run before getDiagram and
 * getParameters, which use the form without a null check. The other members return an empty string
 * or false while there is no form. initFromElement restores an element's type, thermo head and
 * flow from its extensible-storage entity and recomputes the drop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;

using SoltaNia;

namespace familyDllTemplate
	{
	public abstract class mainClass_simple_TH : familyTemplate
		{
		private dataForm_simple_TH form;
		
		public mainClass_simple_TH()
			{
			setFamilyGUIDFromFamilyName();
			}

		public override System.Windows.Forms.Form getForm()
			{
			if (form == null)
				{
				// getSettings() is cast with as, so a settings object of another type arrives as
				// null.
				form = new dataForm_simple_TH(familyGUID, getSettings() as Dictionary<string, string>, getThermoheads());
				}
			// TopLevel false lets the form sit as a child control inside another container.
			form.TopLevel = false;
			form.Visible = true;
			return form;
			}

		public override System.Drawing.Bitmap getDiagram()
			{
			if (form.familySymbols.SelectedIndex == -1)
				{
				return null;
				}
			string familySymbolID = (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
			return DBUtils.getGraph(familySymbolID);
			}

		public override string getCurrentSymbolDisplayName()
			{
			string currentSymbolDN = "";
			if (form != null && form.familySymbols.SelectedIndex != -1)
				{
				currentSymbolDN = form.familySymbols.SelectedItem.ToString();
				}
			return currentSymbolDN;
			}

		public override List<parameter> getParameters()
			{
			List<parameter> paras = base.getParameters();

			// Kvs and flow are added as instance parameters holding the form's raw text. The
			// selected type's own parameters are then appended from the database by its numeric
			// ID.
			parameter kvs = new parameter();
			kvs.name = CommonUtils.getKvsParameterName();
			kvs.value = form.kvs.Text;
			kvs.type = CommonUtils.getNumberTypeName();
			kvs.isSymbolParam = false;
			paras.Add(kvs);

			parameter flow = new parameter();
			flow.name = CommonUtils.getFlowParameterName();
			flow.value = form.rate.Text;
			flow.type = CommonUtils.getNumberTypeName();
			flow.isSymbolParam = false;
			paras.Add(flow);

			paras.AddRange(DBUtils.getParameters(Convert.ToInt32((form.familySymbols.SelectedItem as familySymbolsDescr).ID)));

			return paras;
			}

		public override string getCurrentFamilySymbolID()
			{
			if (form == null)
				{
				return "";
				}
			return (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
			}

		public override familyInstanceDescription getDescr()
			{
			familyInstanceDescription descr = base.getDescr();
			if (form != null)
				{
				string currentTH = "";
				// Without a selected head, the stored thermo head is an empty string.
				if (form.thermoHead.Items.Count > 0 && form.thermoHead.SelectedIndex != -1)
					{
					currentTH = form.thermoHead.SelectedItem.ToString();
					}
				descr.familySymbolDisplayName = (form.familySymbols.SelectedItem as familySymbolsDescr).familySymbolDisplayName;
				descr.familySymbolID = (form.familySymbols.SelectedItem as familySymbolsDescr).ID;
				descr.familySymbolName = DBUtils.getSingleValueStringOrEmpty("familySymbols", "symbolName", " Id=" + descr.familySymbolID);
				descr.thermoHead = currentTH;

				//Добавляем в схему второй тип данных - словарь
				Field f = descr.entity.Schema.GetField("ElementSettings");
				// The head is saved under the "thermoHead" key of the entity's "ElementSettings"
				// dictionary, the key initFromElement reads back.
				IDictionary<string, string> dict = new Dictionary<string, string>();
				dict.Add("thermoHead", currentTH);
				descr.entity.Set<IDictionary<string, string>>(f, dict);
				}
			return descr;
			}

		public override bool validate()
			{
			if (form == null)
				{
				return false;
				}
			return form.validate();
			}

		public override void initFromElement(Element element)
			{
			if (element == null)
				{
				return;
				}
			if (form == null)
				{
				getForm();
				}
			Entity entity = element.GetEntity(CommonUtils.getSchema());
			if (entity.IsValidObject)
				{
				try
					{
					string familySymbolID = entity.Get<string>("familySymbolID");
					form.setFamilySymbolComboBox(familySymbolID);

					IDictionary<string, string> settingsDict = getSettingsDictFromEntity(entity);
					if (settingsDict == null)
						{
						MessageBox.Show("Не удалось получить значение настроек элемента. Будут использованы значения по-умолчанию.", "Ошибка!", MessageBoxButtons.OK);
						}
					else
						{
						// A saved head that is no longer in the list is ignored and the current
						// selection kept. A missing key throws and lands in the catch below.
						if (form.thermoHead.Items.Count > 0 && form.thermoHead.Items.Contains(settingsDict["thermoHead"]))
							{
							form.thermoHead.SelectedItem = settingsDict["thermoHead"];
							}
						}

					// Flow is reset to "0" so an element without a flow value does not keep the
					// previous one. The drop is recalculated only when the restored text differs
					// from "0".
					form.rate.Text = "0";
					Parameter flowPara = element.get_Parameter(CommonUtils.getFlowParameterName());
					if (flowPara != null && flowPara.HasValue)
						{
						form.rate.Text = flowPara.AsString();
						}
					if (form.rate.Text != "0")
						{
						form.dropButton_Click(this, null);
						}
					}
				catch
					 {
					// Any failure after the entity is found, such as a missing field or key, ends
					// here and can leave the controls partly updated.
					MessageBox.Show("Не удалось прочитать значение из схемы.", "Ошибка", MessageBoxButtons.OK);
					 }
				}
			}
		}
	}
