namespace hgAssist
{
    partial class Settings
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbExactIncomingNumber = new System.Windows.Forms.CheckBox();
            this.spInterval = new System.Windows.Forms.NumericUpDown();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.bAddNewRepo = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.bApplyChanges = new System.Windows.Forms.Button();
            this.linkDeleteCancel = new System.Windows.Forms.LinkLabel();
            this.tbRepositoryPath = new System.Windows.Forms.TextBox();
            this.bRepositoryPath = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.tbRepositoryTitle = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbRepositories = new System.Windows.Forms.ComboBox();
            this.repositoryFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.pathToHg = new System.Windows.Forms.TextBox();
            this.bBrowseHg = new System.Windows.Forms.Button();
            this.hgFileName = new System.Windows.Forms.OpenFileDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tooltipInterval = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.cbAutostart = new System.Windows.Forms.CheckBox();
            this.settingsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.label9 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.spInterval)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tooltipInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Path to HG";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Check interval (in minutes)";
            // 
            // cbExactIncomingNumber
            // 
            this.cbExactIncomingNumber.AutoSize = true;
            this.cbExactIncomingNumber.Location = new System.Drawing.Point(12, 76);
            this.cbExactIncomingNumber.Name = "cbExactIncomingNumber";
            this.cbExactIncomingNumber.Size = new System.Drawing.Size(165, 17);
            this.cbExactIncomingNumber.TabIndex = 5;
            this.cbExactIncomingNumber.Text = "Get exact \"incoming\" number";
            this.cbExactIncomingNumber.UseVisualStyleBackColor = true;
            // 
            // spInterval
            // 
            this.spInterval.Location = new System.Drawing.Point(143, 50);
            this.spInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spInterval.Name = "spInterval";
            this.spInterval.Size = new System.Drawing.Size(34, 20);
            this.spInterval.TabIndex = 3;
            this.spInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(125, 289);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 14;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(206, 289);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.bAddNewRepo);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.bApplyChanges);
            this.groupBox1.Controls.Add(this.linkDeleteCancel);
            this.groupBox1.Controls.Add(this.tbRepositoryPath);
            this.groupBox1.Controls.Add(this.bRepositoryPath);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.tbRepositoryTitle);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbRepositories);
            this.groupBox1.Location = new System.Drawing.Point(12, 126);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(390, 157);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Repositories";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label7.Location = new System.Drawing.Point(191, 123);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(173, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Changes will be saved immediately.";
            // 
            // bAddNewRepo
            // 
            this.bAddNewRepo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bAddNewRepo.Location = new System.Drawing.Point(310, 18);
            this.bAddNewRepo.Name = "bAddNewRepo";
            this.bAddNewRepo.Size = new System.Drawing.Size(53, 23);
            this.bAddNewRepo.TabIndex = 7;
            this.bAddNewRepo.Text = "New";
            this.bAddNewRepo.UseVisualStyleBackColor = true;
            this.bAddNewRepo.Click += new System.EventHandler(this.newRepository_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(97, 123);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(28, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "- or -";
            // 
            // bApplyChanges
            // 
            this.bApplyChanges.Enabled = false;
            this.bApplyChanges.Location = new System.Drawing.Point(15, 118);
            this.bApplyChanges.Name = "bApplyChanges";
            this.bApplyChanges.Size = new System.Drawing.Size(75, 23);
            this.bApplyChanges.TabIndex = 12;
            this.bApplyChanges.Text = "Apply";
            this.bApplyChanges.UseVisualStyleBackColor = true;
            this.bApplyChanges.Click += new System.EventHandler(this.bApplyChanges_Click);
            // 
            // linkDeleteCancel
            // 
            this.linkDeleteCancel.AutoSize = true;
            this.linkDeleteCancel.Location = new System.Drawing.Point(127, 123);
            this.linkDeleteCancel.Name = "linkDeleteCancel";
            this.linkDeleteCancel.Size = new System.Drawing.Size(38, 13);
            this.linkDeleteCancel.TabIndex = 13;
            this.linkDeleteCancel.TabStop = true;
            this.linkDeleteCancel.Text = "Delete";
            this.linkDeleteCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCancelDelete_LinkClicked);
            // 
            // tbRepositoryPath
            // 
            this.tbRepositoryPath.Location = new System.Drawing.Point(72, 87);
            this.tbRepositoryPath.Name = "tbRepositoryPath";
            this.tbRepositoryPath.Size = new System.Drawing.Size(211, 20);
            this.tbRepositoryPath.TabIndex = 10;
            this.tbRepositoryPath.TextChanged += new System.EventHandler(this.RepositoryConfigChanged);
            // 
            // bRepositoryPath
            // 
            this.bRepositoryPath.Location = new System.Drawing.Point(289, 85);
            this.bRepositoryPath.Name = "bRepositoryPath";
            this.bRepositoryPath.Size = new System.Drawing.Size(75, 23);
            this.bRepositoryPath.TabIndex = 11;
            this.bRepositoryPath.Text = "Browse";
            this.bRepositoryPath.UseVisualStyleBackColor = true;
            this.bRepositoryPath.Click += new System.EventHandler(this.btnRepositoryBrowser_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Path";
            // 
            // tbRepositoryTitle
            // 
            this.tbRepositoryTitle.Location = new System.Drawing.Point(72, 54);
            this.tbRepositoryTitle.Name = "tbRepositoryTitle";
            this.tbRepositoryTitle.Size = new System.Drawing.Size(292, 20);
            this.tbRepositoryTitle.TabIndex = 9;
            this.tbRepositoryTitle.TextChanged += new System.EventHandler(this.RepositoryConfigChanged);
            this.tbRepositoryTitle.Validating += new System.ComponentModel.CancelEventHandler(this.tbRepositoryTitle_Validating);
            this.tbRepositoryTitle.Validated += new System.EventHandler(this.tbRepositoryTitle_Validated);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(27, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Title";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Repository";
            // 
            // cbRepositories
            // 
            this.cbRepositories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRepositories.FormattingEnabled = true;
            this.cbRepositories.Location = new System.Drawing.Point(72, 19);
            this.cbRepositories.Name = "cbRepositories";
            this.cbRepositories.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbRepositories.Size = new System.Drawing.Size(232, 21);
            this.cbRepositories.TabIndex = 6;
            this.cbRepositories.SelectedIndexChanged += new System.EventHandler(this.cbRepositories_SelectedIndexChanged);
            // 
            // repositoryFolderBrowserDialog
            // 
            this.repositoryFolderBrowserDialog.Description = "Select a folder where your repository is located:";
            this.repositoryFolderBrowserDialog.ShowNewFolderButton = false;
            // 
            // pathToHg
            // 
            this.pathToHg.Location = new System.Drawing.Point(72, 18);
            this.pathToHg.Name = "pathToHg";
            this.pathToHg.Size = new System.Drawing.Size(211, 20);
            this.pathToHg.TabIndex = 1;
            // 
            // bBrowseHg
            // 
            this.bBrowseHg.Location = new System.Drawing.Point(288, 16);
            this.bBrowseHg.Name = "bBrowseHg";
            this.bBrowseHg.Size = new System.Drawing.Size(75, 23);
            this.bBrowseHg.TabIndex = 2;
            this.bBrowseHg.Text = "Browse";
            this.bBrowseHg.UseVisualStyleBackColor = true;
            this.bBrowseHg.Click += new System.EventHandler(this.buttonBrowseHg_Click);
            // 
            // hgFileName
            // 
            this.hgFileName.FileName = "hg.exe";
            this.hgFileName.Filter = "Applications|*.exe|All files|*.*";
            this.hgFileName.FileOk += new System.ComponentModel.CancelEventHandler(this.hgFileName_FileOk);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.tooltipInterval);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.cbAutostart);
            this.groupBox2.Controls.Add(this.bBrowseHg);
            this.groupBox2.Controls.Add(this.pathToHg);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cbExactIncomingNumber);
            this.groupBox2.Controls.Add(this.spInterval);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(390, 108);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Common";
            // 
            // tooltipInterval
            // 
            this.tooltipInterval.Location = new System.Drawing.Point(291, 50);
            this.tooltipInterval.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.tooltipInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tooltipInterval.Name = "tooltipFrequency";
            this.tooltipInterval.Size = new System.Drawing.Size(34, 20);
            this.tooltipInterval.TabIndex = 4;
            this.tooltipInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(191, 52);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(94, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Show tooltip every";
            // 
            // cbAutostart
            // 
            this.cbAutostart.AutoSize = true;
            this.cbAutostart.Location = new System.Drawing.Point(194, 76);
            this.cbAutostart.Name = "cbAutostart";
            this.cbAutostart.Size = new System.Drawing.Size(147, 17);
            this.cbAutostart.TabIndex = 6;
            this.cbAutostart.Text = "Start on Windows Startup";
            this.cbAutostart.UseVisualStyleBackColor = true;
            // 
            // settingsErrorProvider
            // 
            this.settingsErrorProvider.ContainerControl = this;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(331, 52);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(42, 13);
            this.label9.TabIndex = 8;
            this.label9.Text = "checks";
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 323);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Settings_FormClosing);
            this.Load += new System.EventHandler(this.Settings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spInterval)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tooltipInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbExactIncomingNumber;
        private System.Windows.Forms.NumericUpDown spInterval;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbRepositories;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbRepositoryTitle;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbRepositoryPath;
        private System.Windows.Forms.Button bRepositoryPath;
        private System.Windows.Forms.FolderBrowserDialog repositoryFolderBrowserDialog;
        private System.Windows.Forms.LinkLabel linkDeleteCancel;
        private System.Windows.Forms.Button bApplyChanges;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button bAddNewRepo;
        private System.Windows.Forms.TextBox pathToHg;
        private System.Windows.Forms.Button bBrowseHg;
        private System.Windows.Forms.OpenFileDialog hgFileName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ErrorProvider settingsErrorProvider;
        private System.Windows.Forms.CheckBox cbAutostart;
        private System.Windows.Forms.NumericUpDown tooltipInterval;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
    }
}
