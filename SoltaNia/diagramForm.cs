using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SoltaNia
	{
	/// <summary>
	/// Class for display graph
	///	Объект для вывода графиков
	/// </summary>
	public partial class diagramForm : System.Windows.Forms.Form
		{

		public diagramForm()
			{
			// Required for Windows Form Designer support
			// Требуется для поддержки конструктора Windows Forms
			InitializeComponent();
			}

		private void closeButton_Click(object sender, System.EventArgs e)
			{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			// Close() is still needed for a modeless form, where setting DialogResult alone does
			// not close it.
			this.Close();
			}
		}
	}
