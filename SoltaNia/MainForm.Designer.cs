namespace SoltaNia
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.PictureBox logo;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.families = new System.Windows.Forms.ListView();
            this.familiesImageList = new System.Windows.Forms.ImageList(this.components);
            this.dataPanel = new System.Windows.Forms.Panel();
            this.insertButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.showGraphButton = new System.Windows.Forms.Button();
            this.searchFamily = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            logo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(logo)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label1.Location = new System.Drawing.Point(186, 432);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(428, 1);
            label1.TabIndex = 6;
            // 
            // label2
            // 
            label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label2.Location = new System.Drawing.Point(185, 12);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(428, 1);
            label2.TabIndex = 7;
            // 
            // label3
            // 
            label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label3.Location = new System.Drawing.Point(185, 12);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(1, 421);
            label3.TabIndex = 8;
            // 
            // label4
            // 
            label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            label4.Location = new System.Drawing.Point(613, 12);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(1, 421);
            label4.TabIndex = 9;
            // 
            // logo
            // 
            logo.Cursor = System.Windows.Forms.Cursors.Hand;
            logo.Image = ((System.Drawing.Image)(resources.GetObject("logo.Image")));
            logo.Location = new System.Drawing.Point(25, 438);
            logo.Name = "logo";
            logo.Size = new System.Drawing.Size(139, 32);
            logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            logo.TabIndex = 10;
            logo.TabStop = false;
            logo.Click += new System.EventHandler(this.logo_Click);
            // 
            // families
            // 
            this.families.HideSelection = false;
            this.families.LargeImageList = this.familiesImageList;
            this.families.Location = new System.Drawing.Point(12, 43);
            this.families.MultiSelect = false;
            this.families.Name = "families";
            this.families.Size = new System.Drawing.Size(165, 390);
            this.families.TabIndex = 1;
            this.families.UseCompatibleStateImageBehavior = false;
            this.families.SelectedIndexChanged += new System.EventHandler(this.families_SelectedIndexChanged);
            // 
            // familiesImageList
            // 
            this.familiesImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.familiesImageList.ImageSize = new System.Drawing.Size(100, 100);
            this.familiesImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dataPanel
            // 
            this.dataPanel.AutoScroll = true;
            this.dataPanel.BackColor = System.Drawing.SystemColors.Control;
            this.dataPanel.Location = new System.Drawing.Point(186, 12);
            this.dataPanel.Name = "dataPanel";
            this.dataPanel.Size = new System.Drawing.Size(428, 384);
            this.dataPanel.TabIndex = 2;
            // 
            // insertButton
            // 
            this.insertButton.Location = new System.Drawing.Point(337, 439);
            this.insertButton.Name = "insertButton";
            this.insertButton.Size = new System.Drawing.Size(126, 23);
            this.insertButton.TabIndex = 4;
            this.insertButton.Text = "&Вставить в проект";
            this.insertButton.UseVisualStyleBackColor = true;
            this.insertButton.Click += new System.EventHandler(this.insertButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(488, 439);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(126, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "&Закрыть";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // showGraphButton
            // 
            this.showGraphButton.Location = new System.Drawing.Point(337, 402);
            this.showGraphButton.Name = "showGraphButton";
            this.showGraphButton.Size = new System.Drawing.Size(126, 23);
            this.showGraphButton.TabIndex = 3;
            this.showGraphButton.Text = "&Показать диаграмму";
            this.showGraphButton.UseVisualStyleBackColor = true;
            this.showGraphButton.Click += new System.EventHandler(this.showGraphButton_Click);
            // 
            // searchFamily
            // 
            this.searchFamily.Location = new System.Drawing.Point(60, 12);
            this.searchFamily.Name = "searchFamily";
            this.searchFamily.Size = new System.Drawing.Size(117, 20);
            this.searchFamily.TabIndex = 0;
            this.searchFamily.TextChanged += new System.EventHandler(this.searchFamily_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Поиск:";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(626, 474);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.searchFamily);
            this.Controls.Add(logo);
            this.Controls.Add(label4);
            this.Controls.Add(label3);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(this.showGraphButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.insertButton);
            this.Controls.Add(this.dataPanel);
            this.Controls.Add(this.families);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Каталог элементов Honeywell";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView families;
        public System.Windows.Forms.ImageList familiesImageList;
        public System.Windows.Forms.Panel dataPanel;
        private System.Windows.Forms.Button showGraphButton;
        private System.Windows.Forms.Button insertButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TextBox searchFamily;
        private System.Windows.Forms.Label label5;
    }
}
