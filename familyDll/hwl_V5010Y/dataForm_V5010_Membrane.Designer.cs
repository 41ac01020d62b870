namespace familyDllTemplate
{
    partial class dataForm_V5010_Membrane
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
            this.label5 = new System.Windows.Forms.Label();
            this.commentTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.familySymbols = new System.Windows.Forms.ComboBox();
            this.rate = new System.Windows.Forms.TextBox();
            this.drop = new System.Windows.Forms.TextBox();
            this.density = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.descriptionTextbox = new System.Windows.Forms.TextBox();
            this.lookupValve = new System.Windows.Forms.Button();
            this.membrane = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 44);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(199, 13);
            label2.TabIndex = 2;
            label2.Text = "Расход теплоносителя в стояке, кг/ч:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 70);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(184, 13);
            label4.TabIndex = 4;
            label4.Text = "Перепад давления в стояке, мбар:";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(12, 122);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(152, 13);
            label7.TabIndex = 7;
            label7.Text = "Плотность жидкости, кг/м3:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(160, 243);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Комментарий:";
            // 
            // commentTextBox
            // 
            this.commentTextBox.Location = new System.Drawing.Point(14, 261);
            this.commentTextBox.Multiline = true;
            this.commentTextBox.Name = "commentTextBox";
            this.commentTextBox.ReadOnly = true;
            this.commentTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.commentTextBox.Size = new System.Drawing.Size(371, 33);
            this.commentTextBox.TabIndex = 14;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Тип:";
            // 
            // familySymbols
            // 
            this.familySymbols.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.familySymbols.FormattingEnabled = true;
            this.familySymbols.Location = new System.Drawing.Point(42, 9);
            this.familySymbols.Name = "familySymbols";
            this.familySymbols.Size = new System.Drawing.Size(344, 21);
            this.familySymbols.TabIndex = 1;
            this.familySymbols.SelectedIndexChanged += new System.EventHandler(this.familySymbols_SelectedIndexChanged);
            // 
            // rate
            // 
            this.rate.Location = new System.Drawing.Point(284, 41);
            this.rate.Name = "rate";
            this.rate.Size = new System.Drawing.Size(101, 20);
            this.rate.TabIndex = 3;
            this.rate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.rate.WordWrap = false;
            // 
            // drop
            // 
            this.drop.Location = new System.Drawing.Point(284, 67);
            this.drop.Name = "drop";
            this.drop.Size = new System.Drawing.Size(101, 20);
            this.drop.TabIndex = 5;
            this.drop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.drop.WordWrap = false;
            // 
            // density
            // 
            this.density.Location = new System.Drawing.Point(284, 119);
            this.density.Name = "density";
            this.density.Size = new System.Drawing.Size(101, 20);
            this.density.TabIndex = 8;
            this.density.Text = "1000.0";
            this.density.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.density.WordWrap = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(170, 179);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "Описание:";
            // 
            // descriptionTextbox
            // 
            this.descriptionTextbox.Location = new System.Drawing.Point(15, 196);
            this.descriptionTextbox.Multiline = true;
            this.descriptionTextbox.Name = "descriptionTextbox";
            this.descriptionTextbox.ReadOnly = true;
            this.descriptionTextbox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.descriptionTextbox.Size = new System.Drawing.Size(371, 33);
            this.descriptionTextbox.TabIndex = 12;
            // 
            // lookupValve
            // 
            this.lookupValve.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lookupValve.Location = new System.Drawing.Point(144, 91);
            this.lookupValve.Name = "lookupValve";
            this.lookupValve.Size = new System.Drawing.Size(114, 23);
            this.lookupValve.TabIndex = 6;
            this.lookupValve.Text = "Подобрать клапан";
            this.lookupValve.UseVisualStyleBackColor = true;
            this.lookupValve.Click += new System.EventHandler(this.lookupValve_Click);
            // 
            // membrane
            // 
            this.membrane.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.membrane.FormattingEnabled = true;
            this.membrane.Items.AddRange(new object[] {
            "V5012C0103",
            "V5012C0306"});
            this.membrane.Location = new System.Drawing.Point(284, 146);
            this.membrane.Name = "membrane";
            this.membrane.Size = new System.Drawing.Size(100, 21);
            this.membrane.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 149);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Мембранный модуль:";
            // 
            // dataForm_V5010_Membrane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(403, 357);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.membrane);
            this.Controls.Add(this.lookupValve);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.descriptionTextbox);
            this.Controls.Add(this.density);
            this.Controls.Add(this.drop);
            this.Controls.Add(this.rate);
            this.Controls.Add(label7);
            this.Controls.Add(label4);
            this.Controls.Add(label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.familySymbols);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.commentTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "dataForm_V5010_Membrane";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "dataForm";
            this.Load += new System.EventHandler(this.dataForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox commentTextBox;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox familySymbols;
        private System.Windows.Forms.TextBox density;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox descriptionTextbox;
        private System.Windows.Forms.Button lookupValve;
        public System.Windows.Forms.TextBox rate;
        public System.Windows.Forms.TextBox drop;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox membrane;
    }
}
