namespace SoltaNia
	{
	partial class diagramForm
		{
		System.ComponentModel.IContainer components;
		public System.Windows.Forms.PictureBox diagram;
		System.Windows.Forms.Button closeButton;
		public System.Windows.Forms.Panel panel1;
		MySql.Data.MySqlClient.MySqlDataAdapter mySqlDataAdapter1;

		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		private void InitializeComponent()
			{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(diagramForm));
			this.diagram = new System.Windows.Forms.PictureBox();
			this.closeButton = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.mySqlDataAdapter1 = new MySql.Data.MySqlClient.MySqlDataAdapter();
			((System.ComponentModel.ISupportInitialize)(this.diagram)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// diagram
			// 
			this.diagram.Location = new System.Drawing.Point(3, 3);
			this.diagram.Name = "diagram";
			this.diagram.Size = new System.Drawing.Size(480, 281);
			this.diagram.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.diagram.TabIndex = 0;
			this.diagram.TabStop = false;
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Location = new System.Drawing.Point(543, 379);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 1;
			this.closeButton.Text = "Закрыть";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.diagram);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(629, 373);
			this.panel1.TabIndex = 2;
			// 
			// mySqlDataAdapter1
			// 
			this.mySqlDataAdapter1.DeleteCommand = null;
			this.mySqlDataAdapter1.InsertCommand = null;
			this.mySqlDataAdapter1.SelectCommand = null;
			this.mySqlDataAdapter1.UpdateCommand = null;
			// 
			// diagramForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(630, 414);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.closeButton);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "diagramForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Диаграмма расхода элемента: ";
			((System.ComponentModel.ISupportInitialize)(this.diagram)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			}
		}
	}
