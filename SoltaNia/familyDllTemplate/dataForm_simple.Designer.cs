namespace familyDllTemplate
{
    partial class dataForm_simple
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
            this.kvs = new System.Windows.Forms.TextBox();
            this.density = new System.Windows.Forms.TextBox();
            this.rateButton = new System.Windows.Forms.Button();
            this.dropButton = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.descriptionTextbox = new System.Windows.Forms.TextBox();
            this.lookupValve = new System.Windows.Forms.Button();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 44);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(73, 13);
            label2.TabIndex = 2;
            label2.Text = "Расход, кг/ч:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(12, 70);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(137, 13);
            label4.TabIndex = 5;
            label4.Text = "Перепад давления, мбар:";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(12, 96);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(28, 13);
            label6.TabIndex = 8;
            label6.Text = "Kvs:";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(12, 122);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(152, 13);
            label7.TabIndex = 11;
            label7.Text = "Плотность жидкости, кг/м3:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(157, 213);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Комментарий:";
            // 
            // commentTextBox
            // 
            this.commentTextBox.Location = new System.Drawing.Point(11, 231);
            this.commentTextBox.Multiline = true;
            this.commentTextBox.Name = "commentTextBox";
            this.commentTextBox.ReadOnly = true;
            this.commentTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.commentTextBox.Size = new System.Drawing.Size(371, 33);
            this.commentTextBox.TabIndex = 15;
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
            this.rate.Location = new System.Drawing.Point(186, 39);
            this.rate.Name = "rate";
            this.rate.Size = new System.Drawing.Size(79, 20);
            this.rate.TabIndex = 3;
            this.rate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.rate.WordWrap = false;
            // 
            // drop
            // 
            this.drop.Location = new System.Drawing.Point(186, 65);
            this.drop.Name = "drop";
            this.drop.Size = new System.Drawing.Size(79, 20);
            this.drop.TabIndex = 6;
            this.drop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.drop.WordWrap = false;
            // 
            // kvs
            // 
            this.kvs.Enabled = false;
            this.kvs.Location = new System.Drawing.Point(186, 91);
            this.kvs.Name = "kvs";
            this.kvs.Size = new System.Drawing.Size(79, 20);
            this.kvs.TabIndex = 9;
            this.kvs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.kvs.WordWrap = false;
            // 
            // density
            // 
            this.density.Location = new System.Drawing.Point(186, 117);
            this.density.Name = "density";
            this.density.Size = new System.Drawing.Size(79, 20);
            this.density.TabIndex = 12;
            this.density.Text = "1000.0";
            this.density.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.density.WordWrap = false;
            // 
            // rateButton
            // 
            this.rateButton.Location = new System.Drawing.Point(271, 39);
            this.rateButton.Name = "rateButton";
            this.rateButton.Size = new System.Drawing.Size(114, 23);
            this.rateButton.TabIndex = 4;
            this.rateButton.Text = "Рассчитать";
            this.rateButton.UseVisualStyleBackColor = true;
            this.rateButton.Click += new System.EventHandler(this.rateButton_Click);
            // 
            // dropButton
            // 
            this.dropButton.Location = new System.Drawing.Point(271, 65);
            this.dropButton.Name = "dropButton";
            this.dropButton.Size = new System.Drawing.Size(115, 23);
            this.dropButton.TabIndex = 7;
            this.dropButton.Text = "Рассчитать";
            this.dropButton.UseVisualStyleBackColor = true;
            this.dropButton.Click += new System.EventHandler(this.dropButton_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(167, 149);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "Описание:";
            // 
            // descriptionTextbox
            // 
            this.descriptionTextbox.Location = new System.Drawing.Point(12, 166);
            this.descriptionTextbox.Multiline = true;
            this.descriptionTextbox.Name = "descriptionTextbox";
            this.descriptionTextbox.ReadOnly = true;
            this.descriptionTextbox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.descriptionTextbox.Size = new System.Drawing.Size(371, 33);
            this.descriptionTextbox.TabIndex = 18;
            // 
            // lookupValve
            // 
            this.lookupValve.Location = new System.Drawing.Point(271, 91);
            this.lookupValve.Name = "lookupValve";
            this.lookupValve.Size = new System.Drawing.Size(114, 23);
            this.lookupValve.TabIndex = 21;
            this.lookupValve.Text = "Подобрать клапан";
            this.lookupValve.UseVisualStyleBackColor = true;
            this.lookupValve.Click += new System.EventHandler(this.lookupValve_Click);
            // 
            // dataForm_simple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(403, 357);
            this.Controls.Add(this.lookupValve);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.descriptionTextbox);
            this.Controls.Add(this.dropButton);
            this.Controls.Add(this.rateButton);
            this.Controls.Add(this.density);
            this.Controls.Add(this.kvs);
            this.Controls.Add(this.drop);
            this.Controls.Add(this.rate);
            this.Controls.Add(label7);
            this.Controls.Add(label6);
            this.Controls.Add(label4);
            this.Controls.Add(label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.familySymbols);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.commentTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "dataForm_simple";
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
        private System.Windows.Forms.Button rateButton;
        private System.Windows.Forms.Button dropButton;
        public System.Windows.Forms.TextBox kvs;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox descriptionTextbox;
        private System.Windows.Forms.Button lookupValve;
        public System.Windows.Forms.TextBox rate;
        public System.Windows.Forms.TextBox drop;
    }
}
