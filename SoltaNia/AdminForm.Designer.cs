namespace SoltaNia
{
    partial class AdminForm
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
            this.familiesGroup = new System.Windows.Forms.GroupBox();
            this.familiesList = new System.Windows.Forms.ListBox();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.familyName = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            this.familyGUID = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            this.familyFile = new System.Windows.Forms.TextBox();
            this.familyFileButton = new System.Windows.Forms.Button();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            this.familyDescription = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            this.familyComment = new System.Windows.Forms.TextBox();
            this.preview = new System.Windows.Forms.PictureBox();
            this.previewButton = new System.Windows.Forms.Button();
            this.newFamilyButton = new System.Windows.Forms.Button();
            this.addFamilyButton = new System.Windows.Forms.Button();
            this.saveFamilyButton = new System.Windows.Forms.Button();
            this.removeFamilyButton = new System.Windows.Forms.Button();
            this.symbolsGroup = new System.Windows.Forms.GroupBox();
            this.symbolsList = new System.Windows.Forms.ListBox();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            this.displayName = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            this.symbolName = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            this.symbolGUID = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            this.symbolDescription = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
            this.symbolComment = new System.Windows.Forms.TextBox();
            this.graph = new System.Windows.Forms.PictureBox();
            this.graphButton = new System.Windows.Forms.Button();
            this.newSymbolButton = new System.Windows.Forms.Button();
            this.addSymbolButton = new System.Windows.Forms.Button();
            this.saveSymbolButton = new System.Windows.Forms.Button();
            this.removeSymbolButton = new System.Windows.Forms.Button();
            this.parametersGroup = new System.Windows.Forms.GroupBox();
            this.parametersList = new System.Windows.Forms.ListBox();
            System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
            this.paramName = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
            this.paramType = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label label13 = new System.Windows.Forms.Label();
            this.paramValue = new System.Windows.Forms.TextBox();
            this.paramIsSymbol = new System.Windows.Forms.CheckBox();
            this.addParamButton = new System.Windows.Forms.Button();
            this.saveParamButton = new System.Windows.Forms.Button();
            this.removeParamButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.familiesGroup.SuspendLayout();
            this.symbolsGroup.SuspendLayout();
            this.parametersGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.preview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.graph)).BeginInit();
            this.SuspendLayout();
            // 
            // familiesGroup
            // 
            this.familiesGroup.Location = new System.Drawing.Point(12, 12);
            this.familiesGroup.Name = "familiesGroup";
            this.familiesGroup.Size = new System.Drawing.Size(736, 200);
            this.familiesGroup.TabStop = false;
            this.familiesGroup.Text = "Семейства";
            this.Controls.Add(this.familiesGroup);
            // 
            // familiesList
            // 
            this.familiesList.FormattingEnabled = true;
            this.familiesList.SelectedIndexChanged += new System.EventHandler(this.familiesList_SelectedIndexChanged);
            this.familiesList.Location = new System.Drawing.Point(10, 20);
            this.familiesList.Name = "familiesList";
            this.familiesList.Size = new System.Drawing.Size(200, 173);
            this.familiesList.TabIndex = 1;
            this.familiesGroup.Controls.Add(this.familiesList);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(220, 23);
            label1.Name = "label1";
            label1.Text = "Имя:";
            this.familiesGroup.Controls.Add(label1);
            // 
            // familyName
            // 
            this.familyName.Location = new System.Drawing.Point(330, 20);
            this.familyName.Name = "familyName";
            this.familyName.Size = new System.Drawing.Size(240, 20);
            this.familyName.TabIndex = 2;
            this.familiesGroup.Controls.Add(this.familyName);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(220, 49);
            label2.Name = "label2";
            label2.Text = "GUID:";
            this.familiesGroup.Controls.Add(label2);
            // 
            // familyGUID
            // 
            this.familyGUID.Location = new System.Drawing.Point(330, 46);
            this.familyGUID.Name = "familyGUID";
            this.familyGUID.Size = new System.Drawing.Size(240, 20);
            this.familyGUID.TabIndex = 3;
            this.familiesGroup.Controls.Add(this.familyGUID);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(220, 75);
            label3.Name = "label3";
            label3.Text = "Файл семейства:";
            this.familiesGroup.Controls.Add(label3);
            // 
            // familyFile
            // 
            this.familyFile.Location = new System.Drawing.Point(330, 72);
            this.familyFile.Name = "familyFile";
            this.familyFile.Size = new System.Drawing.Size(210, 20);
            this.familyFile.TabIndex = 4;
            this.familiesGroup.Controls.Add(this.familyFile);
            // 
            // familyFileButton
            // 
            this.familyFileButton.Text = "...";
            this.familyFileButton.UseVisualStyleBackColor = true;
            this.familyFileButton.Click += new System.EventHandler(this.familyFileButton_Click);
            this.familyFileButton.Location = new System.Drawing.Point(545, 71);
            this.familyFileButton.Name = "familyFileButton";
            this.familyFileButton.Size = new System.Drawing.Size(25, 23);
            this.familyFileButton.TabIndex = 5;
            this.familiesGroup.Controls.Add(this.familyFileButton);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(220, 101);
            label4.Name = "label4";
            label4.Text = "Описание:";
            this.familiesGroup.Controls.Add(label4);
            // 
            // familyDescription
            // 
            this.familyDescription.Location = new System.Drawing.Point(330, 98);
            this.familyDescription.Name = "familyDescription";
            this.familyDescription.Size = new System.Drawing.Size(240, 20);
            this.familyDescription.TabIndex = 6;
            this.familiesGroup.Controls.Add(this.familyDescription);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(220, 127);
            label5.Name = "label5";
            label5.Text = "Комментарий:";
            this.familiesGroup.Controls.Add(label5);
            // 
            // familyComment
            // 
            this.familyComment.Location = new System.Drawing.Point(330, 124);
            this.familyComment.Name = "familyComment";
            this.familyComment.Size = new System.Drawing.Size(240, 20);
            this.familyComment.TabIndex = 7;
            this.familiesGroup.Controls.Add(this.familyComment);
            // 
            // preview
            // 
            this.preview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.preview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.preview.Location = new System.Drawing.Point(600, 20);
            this.preview.Name = "preview";
            this.preview.Size = new System.Drawing.Size(100, 100);
            this.preview.TabIndex = 8;
            this.familiesGroup.Controls.Add(this.preview);
            // 
            // previewButton
            // 
            this.previewButton.Text = "Превью...";
            this.previewButton.UseVisualStyleBackColor = true;
            this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
            this.previewButton.Location = new System.Drawing.Point(600, 126);
            this.previewButton.Name = "previewButton";
            this.previewButton.Size = new System.Drawing.Size(100, 23);
            this.previewButton.TabIndex = 9;
            this.familiesGroup.Controls.Add(this.previewButton);
            // 
            // newFamilyButton
            // 
            this.newFamilyButton.Text = "Новое";
            this.newFamilyButton.UseVisualStyleBackColor = true;
            this.newFamilyButton.Click += new System.EventHandler(this.newFamilyButton_Click);
            this.newFamilyButton.Location = new System.Drawing.Point(220, 162);
            this.newFamilyButton.Name = "newFamilyButton";
            this.newFamilyButton.Size = new System.Drawing.Size(100, 23);
            this.newFamilyButton.TabIndex = 10;
            this.familiesGroup.Controls.Add(this.newFamilyButton);
            // 
            // addFamilyButton
            // 
            this.addFamilyButton.Text = "Добавить";
            this.addFamilyButton.UseVisualStyleBackColor = true;
            this.addFamilyButton.Click += new System.EventHandler(this.addFamilyButton_Click);
            this.addFamilyButton.Location = new System.Drawing.Point(330, 162);
            this.addFamilyButton.Name = "addFamilyButton";
            this.addFamilyButton.Size = new System.Drawing.Size(100, 23);
            this.addFamilyButton.TabIndex = 11;
            this.familiesGroup.Controls.Add(this.addFamilyButton);
            // 
            // saveFamilyButton
            // 
            this.saveFamilyButton.Text = "Сохранить";
            this.saveFamilyButton.UseVisualStyleBackColor = true;
            this.saveFamilyButton.Click += new System.EventHandler(this.saveFamilyButton_Click);
            this.saveFamilyButton.Location = new System.Drawing.Point(440, 162);
            this.saveFamilyButton.Name = "saveFamilyButton";
            this.saveFamilyButton.Size = new System.Drawing.Size(100, 23);
            this.saveFamilyButton.TabIndex = 12;
            this.familiesGroup.Controls.Add(this.saveFamilyButton);
            // 
            // removeFamilyButton
            // 
            this.removeFamilyButton.Text = "Удалить";
            this.removeFamilyButton.UseVisualStyleBackColor = true;
            this.removeFamilyButton.Click += new System.EventHandler(this.removeFamilyButton_Click);
            this.removeFamilyButton.Location = new System.Drawing.Point(550, 162);
            this.removeFamilyButton.Name = "removeFamilyButton";
            this.removeFamilyButton.Size = new System.Drawing.Size(100, 23);
            this.removeFamilyButton.TabIndex = 13;
            this.familiesGroup.Controls.Add(this.removeFamilyButton);
            // 
            // symbolsGroup
            // 
            this.symbolsGroup.Location = new System.Drawing.Point(12, 218);
            this.symbolsGroup.Name = "symbolsGroup";
            this.symbolsGroup.Size = new System.Drawing.Size(736, 200);
            this.symbolsGroup.TabStop = false;
            this.symbolsGroup.Text = "Типы";
            this.Controls.Add(this.symbolsGroup);
            // 
            // symbolsList
            // 
            this.symbolsList.FormattingEnabled = true;
            this.symbolsList.SelectedIndexChanged += new System.EventHandler(this.symbolsList_SelectedIndexChanged);
            this.symbolsList.Location = new System.Drawing.Point(10, 20);
            this.symbolsList.Name = "symbolsList";
            this.symbolsList.Size = new System.Drawing.Size(200, 173);
            this.symbolsList.TabIndex = 14;
            this.symbolsGroup.Controls.Add(this.symbolsList);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(220, 23);
            label6.Name = "label6";
            label6.Text = "Наименование:";
            this.symbolsGroup.Controls.Add(label6);
            // 
            // displayName
            // 
            this.displayName.Location = new System.Drawing.Point(330, 20);
            this.displayName.Name = "displayName";
            this.displayName.Size = new System.Drawing.Size(240, 20);
            this.displayName.TabIndex = 15;
            this.symbolsGroup.Controls.Add(this.displayName);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(220, 49);
            label7.Name = "label7";
            label7.Text = "Тип Revit:";
            this.symbolsGroup.Controls.Add(label7);
            // 
            // symbolName
            // 
            this.symbolName.Location = new System.Drawing.Point(330, 46);
            this.symbolName.Name = "symbolName";
            this.symbolName.Size = new System.Drawing.Size(240, 20);
            this.symbolName.TabIndex = 16;
            this.symbolsGroup.Controls.Add(this.symbolName);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(220, 75);
            label8.Name = "label8";
            label8.Text = "GUID:";
            this.symbolsGroup.Controls.Add(label8);
            // 
            // symbolGUID
            // 
            this.symbolGUID.Location = new System.Drawing.Point(330, 72);
            this.symbolGUID.Name = "symbolGUID";
            this.symbolGUID.Size = new System.Drawing.Size(240, 20);
            this.symbolGUID.TabIndex = 17;
            this.symbolsGroup.Controls.Add(this.symbolGUID);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(220, 101);
            label9.Name = "label9";
            label9.Text = "Описание:";
            this.symbolsGroup.Controls.Add(label9);
            // 
            // symbolDescription
            // 
            this.symbolDescription.Location = new System.Drawing.Point(330, 98);
            this.symbolDescription.Name = "symbolDescription";
            this.symbolDescription.Size = new System.Drawing.Size(240, 20);
            this.symbolDescription.TabIndex = 18;
            this.symbolsGroup.Controls.Add(this.symbolDescription);
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(220, 127);
            label10.Name = "label10";
            label10.Text = "Комментарий:";
            this.symbolsGroup.Controls.Add(label10);
            // 
            // symbolComment
            // 
            this.symbolComment.Location = new System.Drawing.Point(330, 124);
            this.symbolComment.Name = "symbolComment";
            this.symbolComment.Size = new System.Drawing.Size(240, 20);
            this.symbolComment.TabIndex = 19;
            this.symbolsGroup.Controls.Add(this.symbolComment);
            // 
            // graph
            // 
            this.graph.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.graph.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.graph.Location = new System.Drawing.Point(600, 20);
            this.graph.Name = "graph";
            this.graph.Size = new System.Drawing.Size(100, 100);
            this.graph.TabIndex = 20;
            this.symbolsGroup.Controls.Add(this.graph);
            // 
            // graphButton
            // 
            this.graphButton.Text = "График...";
            this.graphButton.UseVisualStyleBackColor = true;
            this.graphButton.Click += new System.EventHandler(this.graphButton_Click);
            this.graphButton.Location = new System.Drawing.Point(600, 126);
            this.graphButton.Name = "graphButton";
            this.graphButton.Size = new System.Drawing.Size(100, 23);
            this.graphButton.TabIndex = 21;
            this.symbolsGroup.Controls.Add(this.graphButton);
            // 
            // newSymbolButton
            // 
            this.newSymbolButton.Text = "Новый";
            this.newSymbolButton.UseVisualStyleBackColor = true;
            this.newSymbolButton.Click += new System.EventHandler(this.newSymbolButton_Click);
            this.newSymbolButton.Location = new System.Drawing.Point(220, 162);
            this.newSymbolButton.Name = "newSymbolButton";
            this.newSymbolButton.Size = new System.Drawing.Size(100, 23);
            this.newSymbolButton.TabIndex = 22;
            this.symbolsGroup.Controls.Add(this.newSymbolButton);
            // 
            // addSymbolButton
            // 
            this.addSymbolButton.Text = "Добавить";
            this.addSymbolButton.UseVisualStyleBackColor = true;
            this.addSymbolButton.Click += new System.EventHandler(this.addSymbolButton_Click);
            this.addSymbolButton.Location = new System.Drawing.Point(330, 162);
            this.addSymbolButton.Name = "addSymbolButton";
            this.addSymbolButton.Size = new System.Drawing.Size(100, 23);
            this.addSymbolButton.TabIndex = 23;
            this.symbolsGroup.Controls.Add(this.addSymbolButton);
            // 
            // saveSymbolButton
            // 
            this.saveSymbolButton.Text = "Сохранить";
            this.saveSymbolButton.UseVisualStyleBackColor = true;
            this.saveSymbolButton.Click += new System.EventHandler(this.saveSymbolButton_Click);
            this.saveSymbolButton.Location = new System.Drawing.Point(440, 162);
            this.saveSymbolButton.Name = "saveSymbolButton";
            this.saveSymbolButton.Size = new System.Drawing.Size(100, 23);
            this.saveSymbolButton.TabIndex = 24;
            this.symbolsGroup.Controls.Add(this.saveSymbolButton);
            // 
            // removeSymbolButton
            // 
            this.removeSymbolButton.Text = "Удалить";
            this.removeSymbolButton.UseVisualStyleBackColor = true;
            this.removeSymbolButton.Click += new System.EventHandler(this.removeSymbolButton_Click);
            this.removeSymbolButton.Location = new System.Drawing.Point(550, 162);
            this.removeSymbolButton.Name = "removeSymbolButton";
            this.removeSymbolButton.Size = new System.Drawing.Size(100, 23);
            this.removeSymbolButton.TabIndex = 25;
            this.symbolsGroup.Controls.Add(this.removeSymbolButton);
            // 
            // parametersGroup
            // 
            this.parametersGroup.Location = new System.Drawing.Point(12, 424);
            this.parametersGroup.Name = "parametersGroup";
            this.parametersGroup.Size = new System.Drawing.Size(736, 130);
            this.parametersGroup.TabStop = false;
            this.parametersGroup.Text = "Параметры";
            this.Controls.Add(this.parametersGroup);
            // 
            // parametersList
            // 
            this.parametersList.FormattingEnabled = true;
            this.parametersList.SelectedIndexChanged += new System.EventHandler(this.parametersList_SelectedIndexChanged);
            this.parametersList.Location = new System.Drawing.Point(10, 20);
            this.parametersList.Name = "parametersList";
            this.parametersList.Size = new System.Drawing.Size(200, 95);
            this.parametersList.TabIndex = 26;
            this.parametersGroup.Controls.Add(this.parametersList);
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(220, 23);
            label11.Name = "label11";
            label11.Text = "Имя:";
            this.parametersGroup.Controls.Add(label11);
            // 
            // paramName
            // 
            this.paramName.Location = new System.Drawing.Point(330, 20);
            this.paramName.Name = "paramName";
            this.paramName.Size = new System.Drawing.Size(240, 20);
            this.paramName.TabIndex = 27;
            this.parametersGroup.Controls.Add(this.paramName);
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(220, 49);
            label12.Name = "label12";
            label12.Text = "Тип:";
            this.parametersGroup.Controls.Add(label12);
            // 
            // paramType
            // 
            this.paramType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.paramType.FormattingEnabled = true;
            this.paramType.Location = new System.Drawing.Point(330, 46);
            this.paramType.Name = "paramType";
            this.paramType.Size = new System.Drawing.Size(240, 21);
            this.paramType.TabIndex = 28;
            this.parametersGroup.Controls.Add(this.paramType);
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(220, 75);
            label13.Name = "label13";
            label13.Text = "Значение:";
            this.parametersGroup.Controls.Add(label13);
            // 
            // paramValue
            // 
            this.paramValue.Location = new System.Drawing.Point(330, 72);
            this.paramValue.Name = "paramValue";
            this.paramValue.Size = new System.Drawing.Size(240, 20);
            this.paramValue.TabIndex = 29;
            this.parametersGroup.Controls.Add(this.paramValue);
            // 
            // paramIsSymbol
            // 
            this.paramIsSymbol.AutoSize = true;
            this.paramIsSymbol.Text = "Параметр типа";
            this.paramIsSymbol.UseVisualStyleBackColor = true;
            this.paramIsSymbol.Location = new System.Drawing.Point(600, 22);
            this.paramIsSymbol.Name = "paramIsSymbol";
            this.paramIsSymbol.Size = new System.Drawing.Size(110, 17);
            this.paramIsSymbol.TabIndex = 30;
            this.parametersGroup.Controls.Add(this.paramIsSymbol);
            // 
            // addParamButton
            // 
            this.addParamButton.Text = "Добавить";
            this.addParamButton.UseVisualStyleBackColor = true;
            this.addParamButton.Click += new System.EventHandler(this.addParamButton_Click);
            this.addParamButton.Location = new System.Drawing.Point(330, 98);
            this.addParamButton.Name = "addParamButton";
            this.addParamButton.Size = new System.Drawing.Size(100, 23);
            this.addParamButton.TabIndex = 31;
            this.parametersGroup.Controls.Add(this.addParamButton);
            // 
            // saveParamButton
            // 
            this.saveParamButton.Text = "Сохранить";
            this.saveParamButton.UseVisualStyleBackColor = true;
            this.saveParamButton.Click += new System.EventHandler(this.saveParamButton_Click);
            this.saveParamButton.Location = new System.Drawing.Point(440, 98);
            this.saveParamButton.Name = "saveParamButton";
            this.saveParamButton.Size = new System.Drawing.Size(100, 23);
            this.saveParamButton.TabIndex = 32;
            this.parametersGroup.Controls.Add(this.saveParamButton);
            // 
            // removeParamButton
            // 
            this.removeParamButton.Text = "Удалить";
            this.removeParamButton.UseVisualStyleBackColor = true;
            this.removeParamButton.Click += new System.EventHandler(this.removeParamButton_Click);
            this.removeParamButton.Location = new System.Drawing.Point(550, 98);
            this.removeParamButton.Name = "removeParamButton";
            this.removeParamButton.Size = new System.Drawing.Size(100, 23);
            this.removeParamButton.TabIndex = 33;
            this.parametersGroup.Controls.Add(this.removeParamButton);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(648, 562);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(100, 23);
            this.closeButton.TabIndex = 34;
            this.closeButton.Text = "&Закрыть";
            this.closeButton.UseVisualStyleBackColor = true;
            this.Controls.Add(this.closeButton);
            // 
            // AdminForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(760, 597);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdminForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Администрирование каталога Honeywell";
            this.Load += new System.EventHandler(this.AdminForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.preview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.graph)).EndInit();
            this.familiesGroup.ResumeLayout(false);
            this.familiesGroup.PerformLayout();
            this.symbolsGroup.ResumeLayout(false);
            this.symbolsGroup.PerformLayout();
            this.parametersGroup.ResumeLayout(false);
            this.parametersGroup.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox familiesGroup;
        private System.Windows.Forms.ListBox familiesList;
        private System.Windows.Forms.TextBox familyName;
        private System.Windows.Forms.TextBox familyGUID;
        private System.Windows.Forms.TextBox familyFile;
        private System.Windows.Forms.Button familyFileButton;
        private System.Windows.Forms.TextBox familyDescription;
        private System.Windows.Forms.TextBox familyComment;
        private System.Windows.Forms.PictureBox preview;
        private System.Windows.Forms.Button previewButton;
        private System.Windows.Forms.Button newFamilyButton;
        private System.Windows.Forms.Button addFamilyButton;
        private System.Windows.Forms.Button saveFamilyButton;
        private System.Windows.Forms.Button removeFamilyButton;
        private System.Windows.Forms.GroupBox symbolsGroup;
        private System.Windows.Forms.ListBox symbolsList;
        private System.Windows.Forms.TextBox displayName;
        private System.Windows.Forms.TextBox symbolName;
        private System.Windows.Forms.TextBox symbolGUID;
        private System.Windows.Forms.TextBox symbolDescription;
        private System.Windows.Forms.TextBox symbolComment;
        private System.Windows.Forms.PictureBox graph;
        private System.Windows.Forms.Button graphButton;
        private System.Windows.Forms.Button newSymbolButton;
        private System.Windows.Forms.Button addSymbolButton;
        private System.Windows.Forms.Button saveSymbolButton;
        private System.Windows.Forms.Button removeSymbolButton;
        private System.Windows.Forms.GroupBox parametersGroup;
        private System.Windows.Forms.ListBox parametersList;
        private System.Windows.Forms.TextBox paramName;
        private System.Windows.Forms.ComboBox paramType;
        private System.Windows.Forms.TextBox paramValue;
        private System.Windows.Forms.CheckBox paramIsSymbol;
        private System.Windows.Forms.Button addParamButton;
        private System.Windows.Forms.Button saveParamButton;
        private System.Windows.Forms.Button removeParamButton;
        private System.Windows.Forms.Button closeButton;
    }
}
