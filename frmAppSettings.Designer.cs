namespace PrayerTimes
{
    partial class frmAppsettings
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposing resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAppsettings));
            this.label1 = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.chkRestart = new System.Windows.Forms.CheckBox();
            this.grpGeneral = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbClockAdjust = new System.Windows.Forms.ComboBox();
            this.chkClockAdjust = new System.Windows.Forms.CheckBox();
            this.chkHijriDateMaghrib = new System.Windows.Forms.CheckBox();
            this.cmbHijriMonthLanguage = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbTheme = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.grpAlerts = new System.Windows.Forms.GroupBox();
            this.chkDua = new System.Windows.Forms.CheckBox();
            this.chkDurood = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dtZuhrTime = new System.Windows.Forms.DateTimePicker();
            this.chkCustomAlert = new System.Windows.Forms.CheckBox();
            this.cmdPause = new System.Windows.Forms.Button();
            this.cmdIshaAudio = new System.Windows.Forms.Button();
            this.cmdMaghribAudio = new System.Windows.Forms.Button();
            this.cmdAsrAudio = new System.Windows.Forms.Button();
            this.cmdZuhrAudio = new System.Windows.Forms.Button();
            this.cmdFajrAudio = new System.Windows.Forms.Button();
            this.cmdIsha = new System.Windows.Forms.Button();
            this.cmdMaghrib = new System.Windows.Forms.Button();
            this.cmdAsr = new System.Windows.Forms.Button();
            this.cmdZuhr = new System.Windows.Forms.Button();
            this.cmdFajr = new System.Windows.Forms.Button();
            this.txtIsha = new System.Windows.Forms.TextBox();
            this.txtMaghrib = new System.Windows.Forms.TextBox();
            this.txtAsr = new System.Windows.Forms.TextBox();
            this.txtZuhr = new System.Windows.Forms.TextBox();
            this.txtFajr = new System.Windows.Forms.TextBox();
            this.chkIsha = new System.Windows.Forms.CheckBox();
            this.chkMaghrib = new System.Windows.Forms.CheckBox();
            this.chkAsr = new System.Windows.Forms.CheckBox();
            this.chkZuhr = new System.Windows.Forms.CheckBox();
            this.chkFajr = new System.Windows.Forms.CheckBox();
            this.chkAudio = new System.Windows.Forms.CheckBox();
            this.chkPrayerTimes = new System.Windows.Forms.CheckBox();
            this.cmbTimeFormat = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkStartwithWindows = new System.Windows.Forms.CheckBox();
            this.cmbAdjustHijridate = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.chkStartupDisplay = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.grpGeneral.SuspendLayout();
            this.grpAlerts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(80, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 25);
            this.label1.TabIndex = 2;
            this.label1.Text = "Application Settings";
            // 
            // cmdOk
            // 
            this.cmdOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdOk.Location = new System.Drawing.Point(460, 437);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 6;
            this.cmdOk.Text = "Save";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdCancel.Location = new System.Drawing.Point(8, 437);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.CmdCancelClick);
            // 
            // chkRestart
            // 
            this.chkRestart.AutoSize = true;
            this.chkRestart.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkRestart.Location = new System.Drawing.Point(341, 441);
            this.chkRestart.Name = "chkRestart";
            this.chkRestart.Size = new System.Drawing.Size(113, 17);
            this.chkRestart.TabIndex = 5;
            this.chkRestart.Text = "Restart Application";
            this.chkRestart.UseVisualStyleBackColor = true;
            // 
            // grpGeneral
            // 
            this.grpGeneral.Controls.Add(this.label6);
            this.grpGeneral.Controls.Add(this.cmbClockAdjust);
            this.grpGeneral.Controls.Add(this.chkClockAdjust);
            this.grpGeneral.Controls.Add(this.chkHijriDateMaghrib);
            this.grpGeneral.Controls.Add(this.cmbHijriMonthLanguage);
            this.grpGeneral.Controls.Add(this.label4);
            this.grpGeneral.Controls.Add(this.cmbTheme);
            this.grpGeneral.Controls.Add(this.label2);
            this.grpGeneral.Controls.Add(this.grpAlerts);
            this.grpGeneral.Controls.Add(this.cmbTimeFormat);
            this.grpGeneral.Controls.Add(this.label5);
            this.grpGeneral.Controls.Add(this.chkStartwithWindows);
            this.grpGeneral.Controls.Add(this.cmbAdjustHijridate);
            this.grpGeneral.Controls.Add(this.label14);
            this.grpGeneral.Controls.Add(this.chkStartupDisplay);
            this.grpGeneral.Location = new System.Drawing.Point(8, 60);
            this.grpGeneral.Name = "grpGeneral";
            this.grpGeneral.Size = new System.Drawing.Size(527, 372);
            this.grpGeneral.TabIndex = 4;
            this.grpGeneral.TabStop = false;
            this.grpGeneral.Text = "General";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(272, 121);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 13);
            this.label6.TabIndex = 50;
            this.label6.Text = "Minutes";
            // 
            // cmbClockAdjust
            // 
            this.cmbClockAdjust.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClockAdjust.Enabled = false;
            this.cmbClockAdjust.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbClockAdjust.FormattingEnabled = true;
            this.cmbClockAdjust.Items.AddRange(new object[] {
            "-60",
            "-55",
            "-50",
            "-45",
            "-40",
            "-35",
            "-30",
            "-25",
            "-20",
            "-15",
            "-10",
            "-5",
            "0",
            "5",
            "10",
            "15",
            "20",
            "25",
            "30",
            "35",
            "40",
            "45",
            "50",
            "55",
            "60"});
            this.cmbClockAdjust.Location = new System.Drawing.Point(195, 116);
            this.cmbClockAdjust.Name = "cmbClockAdjust";
            this.cmbClockAdjust.Size = new System.Drawing.Size(71, 21);
            this.cmbClockAdjust.TabIndex = 49;
            // 
            // chkClockAdjust
            // 
            this.chkClockAdjust.AutoSize = true;
            this.chkClockAdjust.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkClockAdjust.Location = new System.Drawing.Point(19, 117);
            this.chkClockAdjust.Name = "chkClockAdjust";
            this.chkClockAdjust.Size = new System.Drawing.Size(170, 17);
            this.chkClockAdjust.TabIndex = 48;
            this.chkClockAdjust.Text = "My Computer Clock is Adjusted";
            this.chkClockAdjust.UseVisualStyleBackColor = true;
            this.chkClockAdjust.CheckedChanged += new System.EventHandler(this.ChkClockAdjustCheckedChanged);
            // 
            // chkHijriDateMaghrib
            // 
            this.chkHijriDateMaghrib.AutoSize = true;
            this.chkHijriDateMaghrib.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkHijriDateMaghrib.Location = new System.Drawing.Point(19, 92);
            this.chkHijriDateMaghrib.Name = "chkHijriDateMaghrib";
            this.chkHijriDateMaghrib.Size = new System.Drawing.Size(258, 17);
            this.chkHijriDateMaghrib.TabIndex = 47;
            this.chkHijriDateMaghrib.Text = "Change Hijri Date at Maghrib instead of 12:00 AM";
            this.chkHijriDateMaghrib.UseVisualStyleBackColor = true;
            // 
            // cmbHijriMonthLanguage
            // 
            this.cmbHijriMonthLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHijriMonthLanguage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbHijriMonthLanguage.FormattingEnabled = true;
            this.cmbHijriMonthLanguage.Items.AddRange(new object[] {
            "Arabic",
            "Urdu",
            "English"});
            this.cmbHijriMonthLanguage.Location = new System.Drawing.Point(395, 65);
            this.cmbHijriMonthLanguage.Name = "cmbHijriMonthLanguage";
            this.cmbHijriMonthLanguage.Size = new System.Drawing.Size(119, 21);
            this.cmbHijriMonthLanguage.TabIndex = 46;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(272, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(108, 13);
            this.label4.TabIndex = 45;
            this.label4.Text = "Hijri Month Language";
            // 
            // cmbTheme
            // 
            this.cmbTheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTheme.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbTheme.FormattingEnabled = true;
            this.cmbTheme.Items.AddRange(new object[] {
            "-3",
            "-2",
            "-1",
            "0",
            "1",
            "2",
            "3"});
            this.cmbTheme.Location = new System.Drawing.Point(118, 36);
            this.cmbTheme.Name = "cmbTheme";
            this.cmbTheme.Size = new System.Drawing.Size(148, 21);
            this.cmbTheme.TabIndex = 44;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 43;
            this.label2.Text = "Application Theme";
            // 
            // grpAlerts
            // 
            this.grpAlerts.Controls.Add(this.chkDua);
            this.grpAlerts.Controls.Add(this.chkDurood);
            this.grpAlerts.Controls.Add(this.label3);
            this.grpAlerts.Controls.Add(this.dtZuhrTime);
            this.grpAlerts.Controls.Add(this.chkCustomAlert);
            this.grpAlerts.Controls.Add(this.cmdPause);
            this.grpAlerts.Controls.Add(this.cmdIshaAudio);
            this.grpAlerts.Controls.Add(this.cmdMaghribAudio);
            this.grpAlerts.Controls.Add(this.cmdAsrAudio);
            this.grpAlerts.Controls.Add(this.cmdZuhrAudio);
            this.grpAlerts.Controls.Add(this.cmdFajrAudio);
            this.grpAlerts.Controls.Add(this.cmdIsha);
            this.grpAlerts.Controls.Add(this.cmdMaghrib);
            this.grpAlerts.Controls.Add(this.cmdAsr);
            this.grpAlerts.Controls.Add(this.cmdZuhr);
            this.grpAlerts.Controls.Add(this.cmdFajr);
            this.grpAlerts.Controls.Add(this.txtIsha);
            this.grpAlerts.Controls.Add(this.txtMaghrib);
            this.grpAlerts.Controls.Add(this.txtAsr);
            this.grpAlerts.Controls.Add(this.txtZuhr);
            this.grpAlerts.Controls.Add(this.txtFajr);
            this.grpAlerts.Controls.Add(this.chkIsha);
            this.grpAlerts.Controls.Add(this.chkMaghrib);
            this.grpAlerts.Controls.Add(this.chkAsr);
            this.grpAlerts.Controls.Add(this.chkZuhr);
            this.grpAlerts.Controls.Add(this.chkFajr);
            this.grpAlerts.Controls.Add(this.chkAudio);
            this.grpAlerts.Controls.Add(this.chkPrayerTimes);
            this.grpAlerts.Location = new System.Drawing.Point(19, 140);
            this.grpAlerts.Name = "grpAlerts";
            this.grpAlerts.Size = new System.Drawing.Size(495, 222);
            this.grpAlerts.TabIndex = 8;
            this.grpAlerts.TabStop = false;
            this.grpAlerts.Text = "Alerts";
            // 
            // chkDua
            // 
            this.chkDua.AutoSize = true;
            this.chkDua.Enabled = false;
            this.chkDua.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkDua.Location = new System.Drawing.Point(288, 200);
            this.chkDua.Name = "chkDua";
            this.chkDua.Size = new System.Drawing.Size(135, 17);
            this.chkDua.TabIndex = 33;
            this.chkDua.Text = "Recite Dua after Azaan";
            this.chkDua.UseVisualStyleBackColor = true;
            // 
            // chkDurood
            // 
            this.chkDurood.AutoSize = true;
            this.chkDurood.Enabled = false;
            this.chkDurood.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkDurood.Location = new System.Drawing.Point(9, 200);
            this.chkDurood.Name = "chkDurood";
            this.chkDurood.Size = new System.Drawing.Size(205, 17);
            this.chkDurood.TabIndex = 32;
            this.chkDurood.Text = "Recite Durood Before and after Azaan";
            this.chkDurood.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(340, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 31;
            this.label3.Text = "Fixed Zuhr Time";
            // 
            // dtZuhrTime
            // 
            this.dtZuhrTime.CustomFormat = "HH:mm";
            this.dtZuhrTime.Enabled = false;
            this.dtZuhrTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtZuhrTime.Location = new System.Drawing.Point(429, 39);
            this.dtZuhrTime.Name = "dtZuhrTime";
            this.dtZuhrTime.ShowUpDown = true;
            this.dtZuhrTime.Size = new System.Drawing.Size(58, 20);
            this.dtZuhrTime.TabIndex = 24;
            this.dtZuhrTime.Value = new System.DateTime(2016, 4, 2, 13, 0, 0, 0);
            // 
            // chkCustomAlert
            // 
            this.chkCustomAlert.AutoSize = true;
            this.chkCustomAlert.Enabled = false;
            this.chkCustomAlert.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkCustomAlert.Location = new System.Drawing.Point(9, 42);
            this.chkCustomAlert.Name = "chkCustomAlert";
            this.chkCustomAlert.Size = new System.Drawing.Size(271, 17);
            this.chkCustomAlert.TabIndex = 23;
            this.chkCustomAlert.Text = "Alert on &Common Azaan Time instead of &Actual Time";
            this.chkCustomAlert.UseVisualStyleBackColor = true;
            this.chkCustomAlert.CheckedChanged += new System.EventHandler(this.chkCustomAlert_CheckedChanged);
            // 
            // cmdPause
            // 
            this.cmdPause.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdPause.Location = new System.Drawing.Point(461, 64);
            this.cmdPause.Name = "cmdPause";
            this.cmdPause.Size = new System.Drawing.Size(26, 19);
            this.cmdPause.TabIndex = 22;
            this.cmdPause.Text = "x";
            this.cmdPause.UseVisualStyleBackColor = true;
            this.cmdPause.Click += new System.EventHandler(this.CmdPauseClick);
            // 
            // cmdIshaAudio
            // 
            this.cmdIshaAudio.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdIshaAudio.Location = new System.Drawing.Point(461, 178);
            this.cmdIshaAudio.Name = "cmdIshaAudio";
            this.cmdIshaAudio.Size = new System.Drawing.Size(26, 19);
            this.cmdIshaAudio.TabIndex = 21;
            this.cmdIshaAudio.Text = ">";
            this.cmdIshaAudio.UseVisualStyleBackColor = true;
            this.cmdIshaAudio.Click += new System.EventHandler(this.CmdIshaAudioClick);
            // 
            // cmdMaghribAudio
            // 
            this.cmdMaghribAudio.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdMaghribAudio.Location = new System.Drawing.Point(461, 154);
            this.cmdMaghribAudio.Name = "cmdMaghribAudio";
            this.cmdMaghribAudio.Size = new System.Drawing.Size(26, 19);
            this.cmdMaghribAudio.TabIndex = 20;
            this.cmdMaghribAudio.Text = ">";
            this.cmdMaghribAudio.UseVisualStyleBackColor = true;
            this.cmdMaghribAudio.Click += new System.EventHandler(this.CmdMaghribAudioClick);
            // 
            // cmdAsrAudio
            // 
            this.cmdAsrAudio.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAsrAudio.Location = new System.Drawing.Point(461, 132);
            this.cmdAsrAudio.Name = "cmdAsrAudio";
            this.cmdAsrAudio.Size = new System.Drawing.Size(26, 19);
            this.cmdAsrAudio.TabIndex = 19;
            this.cmdAsrAudio.Text = ">";
            this.cmdAsrAudio.UseVisualStyleBackColor = true;
            this.cmdAsrAudio.Click += new System.EventHandler(this.CmdAsrAudioClick);
            // 
            // cmdZuhrAudio
            // 
            this.cmdZuhrAudio.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdZuhrAudio.Location = new System.Drawing.Point(461, 110);
            this.cmdZuhrAudio.Name = "cmdZuhrAudio";
            this.cmdZuhrAudio.Size = new System.Drawing.Size(26, 19);
            this.cmdZuhrAudio.TabIndex = 18;
            this.cmdZuhrAudio.Text = ">";
            this.cmdZuhrAudio.UseVisualStyleBackColor = true;
            this.cmdZuhrAudio.Click += new System.EventHandler(this.CmdZuhrAudioClick);
            // 
            // cmdFajrAudio
            // 
            this.cmdFajrAudio.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdFajrAudio.Location = new System.Drawing.Point(461, 86);
            this.cmdFajrAudio.Name = "cmdFajrAudio";
            this.cmdFajrAudio.Size = new System.Drawing.Size(26, 19);
            this.cmdFajrAudio.TabIndex = 17;
            this.cmdFajrAudio.Text = ">";
            this.cmdFajrAudio.UseVisualStyleBackColor = true;
            this.cmdFajrAudio.Click += new System.EventHandler(this.CmdFajrAudioClick);
            // 
            // cmdIsha
            // 
            this.cmdIsha.Enabled = false;
            this.cmdIsha.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdIsha.Location = new System.Drawing.Point(429, 178);
            this.cmdIsha.Name = "cmdIsha";
            this.cmdIsha.Size = new System.Drawing.Size(26, 19);
            this.cmdIsha.TabIndex = 16;
            this.cmdIsha.Text = "...";
            this.cmdIsha.UseVisualStyleBackColor = true;
            this.cmdIsha.Click += new System.EventHandler(this.CmdIshaClick);
            // 
            // cmdMaghrib
            // 
            this.cmdMaghrib.Enabled = false;
            this.cmdMaghrib.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdMaghrib.Location = new System.Drawing.Point(429, 155);
            this.cmdMaghrib.Name = "cmdMaghrib";
            this.cmdMaghrib.Size = new System.Drawing.Size(26, 19);
            this.cmdMaghrib.TabIndex = 15;
            this.cmdMaghrib.Text = "...";
            this.cmdMaghrib.UseVisualStyleBackColor = true;
            this.cmdMaghrib.Click += new System.EventHandler(this.CmdMaghribClick);
            // 
            // cmdAsr
            // 
            this.cmdAsr.Enabled = false;
            this.cmdAsr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdAsr.Location = new System.Drawing.Point(429, 132);
            this.cmdAsr.Name = "cmdAsr";
            this.cmdAsr.Size = new System.Drawing.Size(26, 19);
            this.cmdAsr.TabIndex = 14;
            this.cmdAsr.Text = "...";
            this.cmdAsr.UseVisualStyleBackColor = true;
            this.cmdAsr.Click += new System.EventHandler(this.CmdAsrClick);
            // 
            // cmdZuhr
            // 
            this.cmdZuhr.Enabled = false;
            this.cmdZuhr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdZuhr.Location = new System.Drawing.Point(429, 110);
            this.cmdZuhr.Name = "cmdZuhr";
            this.cmdZuhr.Size = new System.Drawing.Size(26, 19);
            this.cmdZuhr.TabIndex = 13;
            this.cmdZuhr.Text = "...";
            this.cmdZuhr.UseVisualStyleBackColor = true;
            this.cmdZuhr.Click += new System.EventHandler(this.CmdZuhrClick);
            // 
            // cmdFajr
            // 
            this.cmdFajr.Enabled = false;
            this.cmdFajr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdFajr.Location = new System.Drawing.Point(429, 86);
            this.cmdFajr.Name = "cmdFajr";
            this.cmdFajr.Size = new System.Drawing.Size(26, 19);
            this.cmdFajr.TabIndex = 12;
            this.cmdFajr.Text = "...";
            this.cmdFajr.UseVisualStyleBackColor = true;
            this.cmdFajr.Click += new System.EventHandler(this.CmdFajrClick);
            // 
            // txtIsha
            // 
            this.txtIsha.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtIsha.Location = new System.Drawing.Point(89, 174);
            this.txtIsha.Name = "txtIsha";
            this.txtIsha.ReadOnly = true;
            this.txtIsha.Size = new System.Drawing.Size(334, 20);
            this.txtIsha.TabIndex = 11;
            // 
            // txtMaghrib
            // 
            this.txtMaghrib.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMaghrib.Location = new System.Drawing.Point(89, 152);
            this.txtMaghrib.Name = "txtMaghrib";
            this.txtMaghrib.ReadOnly = true;
            this.txtMaghrib.Size = new System.Drawing.Size(334, 20);
            this.txtMaghrib.TabIndex = 10;
            // 
            // txtAsr
            // 
            this.txtAsr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAsr.Location = new System.Drawing.Point(89, 130);
            this.txtAsr.Name = "txtAsr";
            this.txtAsr.ReadOnly = true;
            this.txtAsr.Size = new System.Drawing.Size(334, 20);
            this.txtAsr.TabIndex = 9;
            // 
            // txtZuhr
            // 
            this.txtZuhr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtZuhr.Location = new System.Drawing.Point(89, 108);
            this.txtZuhr.Name = "txtZuhr";
            this.txtZuhr.ReadOnly = true;
            this.txtZuhr.Size = new System.Drawing.Size(334, 20);
            this.txtZuhr.TabIndex = 8;
            // 
            // txtFajr
            // 
            this.txtFajr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFajr.Location = new System.Drawing.Point(89, 86);
            this.txtFajr.Name = "txtFajr";
            this.txtFajr.ReadOnly = true;
            this.txtFajr.Size = new System.Drawing.Size(334, 20);
            this.txtFajr.TabIndex = 7;
            // 
            // chkIsha
            // 
            this.chkIsha.AutoSize = true;
            this.chkIsha.Enabled = false;
            this.chkIsha.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkIsha.Location = new System.Drawing.Point(9, 180);
            this.chkIsha.Name = "chkIsha";
            this.chkIsha.Size = new System.Drawing.Size(44, 17);
            this.chkIsha.TabIndex = 6;
            this.chkIsha.Text = "Isha";
            this.chkIsha.UseVisualStyleBackColor = true;
            this.chkIsha.CheckedChanged += new System.EventHandler(this.ChkIshaCheckedChanged);
            // 
            // chkMaghrib
            // 
            this.chkMaghrib.AutoSize = true;
            this.chkMaghrib.Enabled = false;
            this.chkMaghrib.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkMaghrib.Location = new System.Drawing.Point(9, 157);
            this.chkMaghrib.Name = "chkMaghrib";
            this.chkMaghrib.Size = new System.Drawing.Size(62, 17);
            this.chkMaghrib.TabIndex = 5;
            this.chkMaghrib.Text = "Maghrib";
            this.chkMaghrib.UseVisualStyleBackColor = true;
            this.chkMaghrib.CheckedChanged += new System.EventHandler(this.Maghrib_CheckedChanged);
            // 
            // chkAsr
            // 
            this.chkAsr.AutoSize = true;
            this.chkAsr.Enabled = false;
            this.chkAsr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkAsr.Location = new System.Drawing.Point(9, 134);
            this.chkAsr.Name = "chkAsr";
            this.chkAsr.Size = new System.Drawing.Size(39, 17);
            this.chkAsr.TabIndex = 4;
            this.chkAsr.Text = "Asr";
            this.chkAsr.UseVisualStyleBackColor = true;
            this.chkAsr.CheckedChanged += new System.EventHandler(this.ChkAsrCheckedChanged);
            // 
            // chkZuhr
            // 
            this.chkZuhr.AutoSize = true;
            this.chkZuhr.Enabled = false;
            this.chkZuhr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkZuhr.Location = new System.Drawing.Point(9, 111);
            this.chkZuhr.Name = "chkZuhr";
            this.chkZuhr.Size = new System.Drawing.Size(46, 17);
            this.chkZuhr.TabIndex = 3;
            this.chkZuhr.Text = "Zuhr";
            this.chkZuhr.UseVisualStyleBackColor = true;
            this.chkZuhr.CheckedChanged += new System.EventHandler(this.ChkZuhrCheckedChanged);
            // 
            // chkFajr
            // 
            this.chkFajr.AutoSize = true;
            this.chkFajr.Enabled = false;
            this.chkFajr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkFajr.Location = new System.Drawing.Point(9, 88);
            this.chkFajr.Name = "chkFajr";
            this.chkFajr.Size = new System.Drawing.Size(41, 17);
            this.chkFajr.TabIndex = 2;
            this.chkFajr.Text = "Fajr";
            this.chkFajr.UseVisualStyleBackColor = true;
            this.chkFajr.CheckedChanged += new System.EventHandler(this.ChkFajrCheckedChanged);
            // 
            // chkAudio
            // 
            this.chkAudio.AutoSize = true;
            this.chkAudio.Enabled = false;
            this.chkAudio.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkAudio.Location = new System.Drawing.Point(9, 65);
            this.chkAudio.Name = "chkAudio";
            this.chkAudio.Size = new System.Drawing.Size(114, 17);
            this.chkAudio.TabIndex = 1;
            this.chkAudio.Text = "Enable Azaan Alert";
            this.chkAudio.UseVisualStyleBackColor = true;
            this.chkAudio.CheckedChanged += new System.EventHandler(this.chkAudio_CheckedChanged);
            // 
            // chkPrayerTimes
            // 
            this.chkPrayerTimes.AutoSize = true;
            this.chkPrayerTimes.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkPrayerTimes.Location = new System.Drawing.Point(9, 19);
            this.chkPrayerTimes.Name = "chkPrayerTimes";
            this.chkPrayerTimes.Size = new System.Drawing.Size(114, 17);
            this.chkPrayerTimes.TabIndex = 0;
            this.chkPrayerTimes.Text = "Enable Prayer Alert";
            this.chkPrayerTimes.UseVisualStyleBackColor = true;
            this.chkPrayerTimes.CheckedChanged += new System.EventHandler(this.chkPrayerTimes_CheckedChanged);
            // 
            // cmbTimeFormat
            // 
            this.cmbTimeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimeFormat.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbTimeFormat.FormattingEnabled = true;
            this.cmbTimeFormat.Items.AddRange(new object[] {
            "12 Hours (01:15 PM)",
            "24 Hours (13:15)"});
            this.cmbTimeFormat.Location = new System.Drawing.Point(343, 36);
            this.cmbTimeFormat.Name = "cmbTimeFormat";
            this.cmbTimeFormat.Size = new System.Drawing.Size(171, 21);
            this.cmbTimeFormat.TabIndex = 42;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(272, 39);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 13);
            this.label5.TabIndex = 41;
            this.label5.Text = "Time Format";
            // 
            // chkStartwithWindows
            // 
            this.chkStartwithWindows.AutoSize = true;
            this.chkStartwithWindows.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkStartwithWindows.Location = new System.Drawing.Point(19, 17);
            this.chkStartwithWindows.Name = "chkStartwithWindows";
            this.chkStartwithWindows.Size = new System.Drawing.Size(118, 17);
            this.chkStartwithWindows.TabIndex = 40;
            this.chkStartwithWindows.Text = "Start With Windows";
            this.chkStartwithWindows.UseVisualStyleBackColor = true;
            // 
            // cmbAdjustHijridate
            // 
            this.cmbAdjustHijridate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAdjustHijridate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmbAdjustHijridate.FormattingEnabled = true;
            this.cmbAdjustHijridate.Items.AddRange(new object[] {
            "-3",
            "-2",
            "-1",
            "0",
            "1",
            "2",
            "3"});
            this.cmbAdjustHijridate.Location = new System.Drawing.Point(118, 65);
            this.cmbAdjustHijridate.Name = "cmbAdjustHijridate";
            this.cmbAdjustHijridate.Size = new System.Drawing.Size(148, 21);
            this.cmbAdjustHijridate.TabIndex = 31;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(16, 68);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(83, 13);
            this.label14.TabIndex = 30;
            this.label14.Text = "Adjust Hijri Days";
            // 
            // chkStartupDisplay
            // 
            this.chkStartupDisplay.AutoSize = true;
            this.chkStartupDisplay.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkStartupDisplay.Location = new System.Drawing.Point(343, 17);
            this.chkStartupDisplay.Name = "chkStartupDisplay";
            this.chkStartupDisplay.Size = new System.Drawing.Size(171, 17);
            this.chkStartupDisplay.TabIndex = 1;
            this.chkStartupDisplay.Text = "Display Prayer Times at Startup";
            this.chkStartupDisplay.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(8, -2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 56);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // frmAppsettings
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(542, 467);
            this.Controls.Add(this.grpGeneral);
            this.Controls.Add(this.chkRestart);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmAppsettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Application Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAppsettingsFormClosing);
            this.grpGeneral.ResumeLayout(false);
            this.grpGeneral.PerformLayout();
            this.grpAlerts.ResumeLayout(false);
            this.grpAlerts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.CheckBox chkPrayerTimes;
        private System.Windows.Forms.CheckBox chkStartupDisplay;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbAdjustHijridate;
        public System.Windows.Forms.GroupBox grpGeneral;
        private System.Windows.Forms.GroupBox grpAlerts;
        private System.Windows.Forms.CheckBox chkAudio;
        private System.Windows.Forms.CheckBox chkFajr;
        private System.Windows.Forms.CheckBox chkZuhr;
        private System.Windows.Forms.CheckBox chkAsr;
        private System.Windows.Forms.CheckBox chkMaghrib;
        private System.Windows.Forms.CheckBox chkIsha;
        private System.Windows.Forms.TextBox txtFajr;
        private System.Windows.Forms.TextBox txtZuhr;
        private System.Windows.Forms.TextBox txtAsr;
        private System.Windows.Forms.TextBox txtMaghrib;
        private System.Windows.Forms.TextBox txtIsha;
        private System.Windows.Forms.Button cmdFajr;
        private System.Windows.Forms.Button cmdZuhr;
        private System.Windows.Forms.Button cmdAsr;
        private System.Windows.Forms.Button cmdMaghrib;
        private System.Windows.Forms.Button cmdIsha;
        private System.Windows.Forms.Button cmdFajrAudio;
        private System.Windows.Forms.Button cmdZuhrAudio;
        private System.Windows.Forms.Button cmdAsrAudio;
        private System.Windows.Forms.Button cmdMaghribAudio;
        private System.Windows.Forms.Button cmdIshaAudio;
        private System.Windows.Forms.Button cmdPause;
        private System.Windows.Forms.CheckBox chkStartwithWindows;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbTimeFormat;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbTheme;
        private System.Windows.Forms.CheckBox chkCustomAlert;
        private System.Windows.Forms.DateTimePicker dtZuhrTime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cmbHijriMonthLanguage;
        public System.Windows.Forms.CheckBox chkRestart;
        private System.Windows.Forms.CheckBox chkHijriDateMaghrib;
        private System.Windows.Forms.CheckBox chkClockAdjust;
        private System.Windows.Forms.ComboBox cmbClockAdjust;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkDurood;
        private System.Windows.Forms.CheckBox chkDua;
    }
}
