namespace Exporter
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.ListBox statusBox;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox fileGenerationIntervalTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton useUnmodifiedSenseTimeRadioButton;
        private System.Windows.Forms.RadioButton interpolateSenseTimeRadioButton;
        private System.Windows.Forms.TextBox intervalTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker startFromDatePicker;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox currentDirectoryTextBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel pnlSettings;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtBasePath;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnSettings;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.startButton = new System.Windows.Forms.Button();
            this.statusBox = new System.Windows.Forms.ListBox();
            this.button3 = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.stopButton = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.button2 = new System.Windows.Forms.Button();
            this.fileGenerationIntervalTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.useUnmodifiedSenseTimeRadioButton = new System.Windows.Forms.RadioButton();
            this.interpolateSenseTimeRadioButton = new System.Windows.Forms.RadioButton();
            this.intervalTextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.startFromDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.currentDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBasePath = new System.Windows.Forms.TextBox();
            this.btnSettings = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.pnlSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(578, 119);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(75, 23);
            this.startButton.TabIndex = 0;
            this.startButton.Text = "Start";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.Start_Click);
            // 
            // statusBox
            // 
            this.statusBox.FormattingEnabled = true;
            this.statusBox.Location = new System.Drawing.Point(12, 162);
            this.statusBox.Name = "statusBox";
            this.statusBox.Size = new System.Drawing.Size(664, 108);
            this.statusBox.TabIndex = 1;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(624, 274);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(52, 21);
            this.button3.TabIndex = 3;
            this.button3.Text = "Clear";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.Clear_Button_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(3, 4);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(37, 13);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Status";
            // 
            // stopButton
            // 
            this.stopButton.Enabled = false;
            this.stopButton.Location = new System.Drawing.Point(497, 119);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(75, 23);
            this.stopButton.TabIndex = 18;
            this.stopButton.Text = "Stop";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.Stop_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.ForeColor = System.Drawing.Color.IndianRed;
            this.progressBar1.Location = new System.Drawing.Point(12, 276);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(606, 19);
            this.progressBar1.TabIndex = 19;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(367, 14);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "Select folder";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.Select_Folder_Button_Click);
            // 
            // fileGenerationIntervalTextBox
            // 
            this.fileGenerationIntervalTextBox.Location = new System.Drawing.Point(123, 45);
            this.fileGenerationIntervalTextBox.Name = "fileGenerationIntervalTextBox";
            this.fileGenerationIntervalTextBox.Size = new System.Drawing.Size(75, 20);
            this.fileGenerationIntervalTextBox.TabIndex = 6;
            this.fileGenerationIntervalTextBox.Text = "1";
            this.fileGenerationIntervalTextBox.TextChanged += new System.EventHandler(this.FileGenerationIntervalTextBox_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "File generation every";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(204, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "seconds";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Current folder:";
            // 
            // useUnmodifiedSenseTimeRadioButton
            // 
            this.useUnmodifiedSenseTimeRadioButton.AutoSize = true;
            this.useUnmodifiedSenseTimeRadioButton.Checked = true;
            this.useUnmodifiedSenseTimeRadioButton.Location = new System.Drawing.Point(468, 27);
            this.useUnmodifiedSenseTimeRadioButton.Name = "useUnmodifiedSenseTimeRadioButton";
            this.useUnmodifiedSenseTimeRadioButton.Size = new System.Drawing.Size(153, 17);
            this.useUnmodifiedSenseTimeRadioButton.TabIndex = 10;
            this.useUnmodifiedSenseTimeRadioButton.TabStop = true;
            this.useUnmodifiedSenseTimeRadioButton.Text = "Use unmodified Sense time";
            this.useUnmodifiedSenseTimeRadioButton.UseVisualStyleBackColor = true;
            // 
            // interpolateSenseTimeRadioButton
            // 
            this.interpolateSenseTimeRadioButton.AutoSize = true;
            this.interpolateSenseTimeRadioButton.Location = new System.Drawing.Point(469, 50);
            this.interpolateSenseTimeRadioButton.Name = "interpolateSenseTimeRadioButton";
            this.interpolateSenseTimeRadioButton.Size = new System.Drawing.Size(130, 17);
            this.interpolateSenseTimeRadioButton.TabIndex = 11;
            this.interpolateSenseTimeRadioButton.TabStop = true;
            this.interpolateSenseTimeRadioButton.Text = "Interpolate Sense time";
            this.interpolateSenseTimeRadioButton.UseVisualStyleBackColor = true;
            this.interpolateSenseTimeRadioButton.CheckedChanged += new System.EventHandler(this.InterpolateSenseTimeRadioButton_CheckedChanged);
            // 
            // intervalTextBox
            // 
            this.intervalTextBox.Enabled = false;
            this.intervalTextBox.Location = new System.Drawing.Point(554, 70);
            this.intervalTextBox.Name = "intervalTextBox";
            this.intervalTextBox.Size = new System.Drawing.Size(75, 20);
            this.intervalTextBox.TabIndex = 12;
            this.intervalTextBox.Text = "30000";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(483, 73);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(66, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "New interval";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(635, 73);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(23, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "ms.";
            // 
            // startFromDatePicker
            // 
            this.startFromDatePicker.CustomFormat = "dd-MM-yyyy HH:mm:ss";
            this.startFromDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.startFromDatePicker.Location = new System.Drawing.Point(123, 73);
            this.startFromDatePicker.Name = "startFromDatePicker";
            this.startFromDatePicker.ShowUpDown = true;
            this.startFromDatePicker.Size = new System.Drawing.Size(238, 20);
            this.startFromDatePicker.TabIndex = 15;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(4, 77);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Start from";
            // 
            // currentDirectoryTextBox
            // 
            this.currentDirectoryTextBox.Location = new System.Drawing.Point(123, 16);
            this.currentDirectoryTextBox.Name = "currentDirectoryTextBox";
            this.currentDirectoryTextBox.ReadOnly = true;
            this.currentDirectoryTextBox.Size = new System.Drawing.Size(238, 20);
            this.currentDirectoryTextBox.TabIndex = 17;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.currentDirectoryTextBox);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.startFromDatePicker);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.intervalTextBox);
            this.groupBox1.Controls.Add(this.interpolateSenseTimeRadioButton);
            this.groupBox1.Controls.Add(this.useUnmodifiedSenseTimeRadioButton);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.fileGenerationIntervalTextBox);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Location = new System.Drawing.Point(11, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(665, 106);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SyneBex Exporter";
            // 
            // pnlSettings
            // 
            this.pnlSettings.Controls.Add(this.txtPassword);
            this.pnlSettings.Controls.Add(this.label11);
            this.pnlSettings.Controls.Add(this.txtUsername);
            this.pnlSettings.Controls.Add(this.lblStatus);
            this.pnlSettings.Controls.Add(this.label10);
            this.pnlSettings.Controls.Add(this.txtCompany);
            this.pnlSettings.Controls.Add(this.label9);
            this.pnlSettings.Controls.Add(this.label2);
            this.pnlSettings.Controls.Add(this.txtBasePath);
            this.pnlSettings.Location = new System.Drawing.Point(11, 145);
            this.pnlSettings.Name = "pnlSettings";
            this.pnlSettings.Size = new System.Drawing.Size(664, 129);
            this.pnlSettings.TabIndex = 21;
            this.pnlSettings.Visible = false;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(109, 81);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(255, 20);
            this.txtPassword.TabIndex = 7;
            this.txtPassword.Text = "<password>";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(21, 84);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "Password";
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(109, 55);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(255, 20);
            this.txtUsername.TabIndex = 5;
            this.txtUsername.Text = "demo-user";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(21, 58);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Username";
            // 
            // txtCompany
            // 
            this.txtCompany.Location = new System.Drawing.Point(109, 29);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(255, 20);
            this.txtCompany.TabIndex = 3;
            this.txtCompany.Text = "ExampleCompany";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(21, 32);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(51, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Company";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "BasePath";
            // 
            // txtBasePath
            // 
            this.txtBasePath.Location = new System.Drawing.Point(109, 4);
            this.txtBasePath.Name = "txtBasePath";
            this.txtBasePath.Size = new System.Drawing.Size(255, 20);
            this.txtBasePath.TabIndex = 0;
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(12, 116);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(85, 25);
            this.btnSettings.TabIndex = 22;
            this.btnSettings.Text = "Settings";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.BtnSettings_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(688, 300);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.stopButton);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.statusBox);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.pnlSettings);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Location", global::Exporter.Properties.Settings.Default, "Location", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = global::Exporter.Properties.Settings.Default.Location;
            this.Name = "MainForm";
            this.Text = "DaltavoExporter v1.0.1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
