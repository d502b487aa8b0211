using System;
using System.Linq;
using System.Windows.Forms;
using PrayerTimes.Resources;
using PrayerTimes.Settings;
namespace PrayerTimes
{
    partial class frmCustomize
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomize));
            this.label1 = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.grpGeneral = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblDetailColor = new System.Windows.Forms.LinkLabel();
            this.lblDescColor = new System.Windows.Forms.LinkLabel();
            this.lblBack3 = new System.Windows.Forms.Label();
            this.lblBack2 = new System.Windows.Forms.Label();
            this.lblTitleColor = new System.Windows.Forms.LinkLabel();
            this.lblImageName = new System.Windows.Forms.LinkLabel();
            this.lblBackColor = new System.Windows.Forms.Label();
            this.optBackDefault = new System.Windows.Forms.RadioButton();
            this.optBackImage = new System.Windows.Forms.RadioButton();
            this.optBackSolidColor = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.lblTransparency = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbTransparency = new System.Windows.Forms.TrackBar();
            this.dlgColor = new System.Windows.Forms.ColorDialog();
            this.grpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTransparency)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(302, 25);
            this.label1.TabIndex = 2;
            this.label1.Text = "Customize Prayer Times Window";
            // 
            // cmdOk
            // 
            this.cmdOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdOk.Location = new System.Drawing.Point(364, 276);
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
            this.cmdCancel.Location = new System.Drawing.Point(8, 276);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // grpGeneral
            // 
            this.grpGeneral.Controls.Add(this.label5);
            this.grpGeneral.Controls.Add(this.lblDetailColor);
            this.grpGeneral.Controls.Add(this.lblDescColor);
            this.grpGeneral.Controls.Add(this.lblBack3);
            this.grpGeneral.Controls.Add(this.lblBack2);
            this.grpGeneral.Controls.Add(this.lblTitleColor);
            this.grpGeneral.Controls.Add(this.lblImageName);
            this.grpGeneral.Controls.Add(this.lblBackColor);
            this.grpGeneral.Controls.Add(this.optBackDefault);
            this.grpGeneral.Controls.Add(this.optBackImage);
            this.grpGeneral.Controls.Add(this.optBackSolidColor);
            this.grpGeneral.Controls.Add(this.label4);
            this.grpGeneral.Controls.Add(this.lblTransparency);
            this.grpGeneral.Controls.Add(this.label3);
            this.grpGeneral.Controls.Add(this.tbTransparency);
            this.grpGeneral.Location = new System.Drawing.Point(8, 28);
            this.grpGeneral.Name = "grpGeneral";
            this.grpGeneral.Size = new System.Drawing.Size(431, 242);
            this.grpGeneral.TabIndex = 4;
            this.grpGeneral.TabStop = false;
            this.grpGeneral.Text = "Options";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(7, 140);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 83;
            this.label5.Text = "Font Color:";
            // 
            // lblDetailColor
            // 
            this.lblDetailColor.AutoSize = true;
            this.lblDetailColor.Location = new System.Drawing.Point(6, 208);
            this.lblDetailColor.Name = "lblDetailColor";
            this.lblDetailColor.Size = new System.Drawing.Size(61, 13);
            this.lblDetailColor.TabIndex = 82;
            this.lblDetailColor.TabStop = true;
            this.lblDetailColor.Text = "Detail Color";
            this.lblDetailColor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblDetailColor_LinkClicked);
            // 
            // lblDescColor
            // 
            this.lblDescColor.AutoSize = true;
            this.lblDescColor.Location = new System.Drawing.Point(6, 188);
            this.lblDescColor.Name = "lblDescColor";
            this.lblDescColor.Size = new System.Drawing.Size(59, 13);
            this.lblDescColor.TabIndex = 81;
            this.lblDescColor.TabStop = true;
            this.lblDescColor.Text = "Desc Color";
            this.lblDescColor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblDescColor_LinkClicked);
            // 
            // lblBack3
            // 
            this.lblBack3.BackColor = System.Drawing.Color.Cyan;
            this.lblBack3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBack3.Enabled = false;
            this.lblBack3.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblBack3.Location = new System.Drawing.Point(77, 208);
            this.lblBack3.Name = "lblBack3";
            this.lblBack3.Size = new System.Drawing.Size(77, 20);
            this.lblBack3.TabIndex = 80;
            this.lblBack3.Text = "Time Detail";
            this.lblBack3.Click += new System.EventHandler(this.lblBack3_Click);
            // 
            // lblBack2
            // 
            this.lblBack2.BackColor = System.Drawing.Color.Cyan;
            this.lblBack2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBack2.Enabled = false;
            this.lblBack2.ForeColor = System.Drawing.Color.Blue;
            this.lblBack2.Location = new System.Drawing.Point(77, 188);
            this.lblBack2.Name = "lblBack2";
            this.lblBack2.Size = new System.Drawing.Size(77, 20);
            this.lblBack2.TabIndex = 79;
            this.lblBack2.Text = "Area && Date";
            this.lblBack2.Click += new System.EventHandler(this.lblBack2_Click);
            // 
            // lblTitleColor
            // 
            this.lblTitleColor.AutoSize = true;
            this.lblTitleColor.Location = new System.Drawing.Point(6, 167);
            this.lblTitleColor.Name = "lblTitleColor";
            this.lblTitleColor.Size = new System.Drawing.Size(54, 13);
            this.lblTitleColor.TabIndex = 78;
            this.lblTitleColor.TabStop = true;
            this.lblTitleColor.Text = "Title Color";
            this.lblTitleColor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblTitleColor_LinkClicked);
            // 
            // lblImageName
            // 
            this.lblImageName.AutoSize = true;
            this.lblImageName.Enabled = false;
            this.lblImageName.Location = new System.Drawing.Point(160, 125);
            this.lblImageName.Name = "lblImageName";
            this.lblImageName.Size = new System.Drawing.Size(74, 13);
            this.lblImageName.TabIndex = 77;
            this.lblImageName.TabStop = true;
            this.lblImageName.Text = "Custom Image";
            this.lblImageName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblImageName_LinkClicked);
            // 
            // lblBackColor
            // 
            this.lblBackColor.BackColor = System.Drawing.Color.Cyan;
            this.lblBackColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblBackColor.Enabled = false;
            this.lblBackColor.Location = new System.Drawing.Point(77, 168);
            this.lblBackColor.Name = "lblBackColor";
            this.lblBackColor.Size = new System.Drawing.Size(77, 20);
            this.lblBackColor.TabIndex = 76;
            this.lblBackColor.Text = "Prayer Times";
            this.lblBackColor.Click += new System.EventHandler(this.lblBackColor_Click);
            // 
            // optBackDefault
            // 
            this.optBackDefault.AutoSize = true;
            this.optBackDefault.Checked = true;
            this.optBackDefault.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.optBackDefault.Location = new System.Drawing.Point(10, 105);
            this.optBackDefault.Name = "optBackDefault";
            this.optBackDefault.Size = new System.Drawing.Size(58, 17);
            this.optBackDefault.TabIndex = 75;
            this.optBackDefault.TabStop = true;
            this.optBackDefault.Text = "Default";
            this.optBackDefault.UseVisualStyleBackColor = true;
            // 
            // optBackImage
            // 
            this.optBackImage.AutoSize = true;
            this.optBackImage.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.optBackImage.Location = new System.Drawing.Point(163, 105);
            this.optBackImage.Name = "optBackImage";
            this.optBackImage.Size = new System.Drawing.Size(53, 17);
            this.optBackImage.TabIndex = 74;
            this.optBackImage.Text = "Image";
            this.optBackImage.UseVisualStyleBackColor = true;
            this.optBackImage.CheckedChanged += new System.EventHandler(this.optBackImage_CheckedChanged);
            // 
            // optBackSolidColor
            // 
            this.optBackSolidColor.AutoSize = true;
            this.optBackSolidColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.optBackSolidColor.Location = new System.Drawing.Point(80, 105);
            this.optBackSolidColor.Name = "optBackSolidColor";
            this.optBackSolidColor.Size = new System.Drawing.Size(74, 17);
            this.optBackSolidColor.TabIndex = 73;
            this.optBackSolidColor.Text = "Solid Color";
            this.optBackSolidColor.UseVisualStyleBackColor = true;
            this.optBackSolidColor.CheckedChanged += new System.EventHandler(this.optBackSolidColor_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(7, 83);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 72;
            this.label4.Text = "Background:";
            // 
            // lblTransparency
            // 
            this.lblTransparency.AutoSize = true;
            this.lblTransparency.Location = new System.Drawing.Point(101, 22);
            this.lblTransparency.Name = "lblTransparency";
            this.lblTransparency.Size = new System.Drawing.Size(30, 13);
            this.lblTransparency.TabIndex = 71;
            this.lblTransparency.Text = "50 %";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(7, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 13);
            this.label3.TabIndex = 70;
            this.label3.Text = "Transparency:";
            // 
            // tbTransparency
            // 
            this.tbTransparency.Location = new System.Drawing.Point(7, 38);
            this.tbTransparency.Maximum = 99;
            this.tbTransparency.Name = "tbTransparency";
            this.tbTransparency.Size = new System.Drawing.Size(418, 42);
            this.tbTransparency.TabIndex = 69;
            this.tbTransparency.Value = 50;
            this.tbTransparency.Scroll += new System.EventHandler(this.tbTransparency_Scroll);
            // 
            // frmCustomize
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(444, 304);
            this.Controls.Add(this.grpGeneral);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmCustomize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Customize Prayer Times Window";
            this.grpGeneral.ResumeLayout(false);
            this.grpGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbTransparency)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



        public frmCustomize()
        {
            InitializeComponent();

            if (Config.appConfig.AppTheme == ThemeType.White)
            {
                // Theme White
                this.BackColor = System.Drawing.Color.White;
                // Theme White
                foreach (GroupBox panelobj in this.Controls.OfType<GroupBox>())
                {
                    foreach (ComboBox comboboxobj in panelobj.Controls.OfType<ComboBox>())
                    {
                        comboboxobj.BackColor = System.Drawing.Color.White;
                    }

                    foreach (DateTimePicker datetimepicker in panelobj.Controls.OfType<DateTimePicker>())
                    {
                        datetimepicker.CalendarMonthBackground = System.Drawing.Color.White;
                    }

                    foreach (TextBox textbox in panelobj.Controls.OfType<TextBox>())
                    {
                        textbox.BackColor = System.Drawing.Color.White;
                    }

                }
            }
            else if (Config.appConfig.AppTheme == ThemeType.LightGreen)
            {
                this.BackColor = System.Drawing.Color.LightGreen;
                // Theme Green
                foreach (GroupBox panelobj in this.Controls.OfType<GroupBox>())
                {
                    foreach (ComboBox comboboxobj in panelobj.Controls.OfType<ComboBox>())
                    {
                        comboboxobj.BackColor = System.Drawing.Color.LightGreen;
                    }

                    foreach (DateTimePicker datetimepicker in panelobj.Controls.OfType<DateTimePicker>())
                    {
                        datetimepicker.CalendarMonthBackground = System.Drawing.Color.LightGreen;
                    }

                    foreach (TextBox textbox in panelobj.Controls.OfType<TextBox>())
                    {
                        textbox.BackColor = System.Drawing.Color.LightGreen;
                    }

                }
            }
            
            Config.ReadPrayerTimesWindowSettings();
            tbTransparency.Value = Convert.ToInt32(Config.displayConfig.Transparency * 100);
            lblTransparency.Text = tbTransparency.Value.ToString() + " %";
            optBackDefault.Checked = Config.displayConfig.Background == PTBackground.Default;
            optBackSolidColor.Checked = Config.displayConfig.Background == PTBackground.Solid_Color;
            optBackImage.Checked = Config.displayConfig.Background == PTBackground.Image;
            lblImageName.Text = Config.displayConfig.BackgroundImageFile;
            lblBackColor.BackColor = System.Drawing.Color.FromArgb(Config.displayConfig.BackgroundColor);
            lblBack2.BackColor = System.Drawing.Color.FromArgb(Config.displayConfig.BackgroundColor);
            lblBack3.BackColor = System.Drawing.Color.FromArgb(Config.displayConfig.BackgroundColor);
            lblBackColor.ForeColor = System.Drawing.Color.FromArgb(Config.displayConfig.TitleColor);
            lblBack2.ForeColor = System.Drawing.Color.FromArgb(Config.displayConfig.DescColor);
            lblBack3.ForeColor = System.Drawing.Color.FromArgb(Config.displayConfig.DetailColor);
            lblTitleColor.LinkColor = System.Drawing.Color.FromArgb(Config.displayConfig.TitleColor);
            lblDescColor.LinkColor = System.Drawing.Color.FromArgb(Config.displayConfig.DescColor);
            lblDetailColor.LinkColor = System.Drawing.Color.FromArgb(Config.displayConfig.DetailColor);
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            Config.displayConfig.Transparency = tbTransparency.Value / 100.0;
            if (optBackDefault.Checked) Config.displayConfig.Background = PTBackground.Default;
            else if (optBackSolidColor.Checked) Config.displayConfig.Background = PTBackground.Solid_Color;
            else if (optBackImage.Checked) Config.displayConfig.Background = PTBackground.Image;
            Config.displayConfig.BackgroundImageFile = lblImageName.Text;
            Config.displayConfig.BackgroundColor = lblBackColor.BackColor.ToArgb();
            Config.displayConfig.TitleColor = lblBackColor.ForeColor.ToArgb();
            Config.displayConfig.DescColor = lblBack2.ForeColor.ToArgb();
            Config.displayConfig.DetailColor = lblBack3.ForeColor.ToArgb();
            Config.WritePrayerTimesWindowSettings();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        public System.Windows.Forms.GroupBox grpGeneral;
        private System.Windows.Forms.TrackBar tbTransparency;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblTransparency;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.LinkLabel lblDetailColor;
        private System.Windows.Forms.LinkLabel lblDescColor;
        private System.Windows.Forms.Label lblBack3;
        private System.Windows.Forms.Label lblBack2;
        private System.Windows.Forms.LinkLabel lblTitleColor;
        private System.Windows.Forms.LinkLabel lblImageName;
        private System.Windows.Forms.Label lblBackColor;
        private System.Windows.Forms.RadioButton optBackDefault;
        private System.Windows.Forms.RadioButton optBackImage;
        private System.Windows.Forms.RadioButton optBackSolidColor;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ColorDialog dlgColor;

        private void tbTransparency_Scroll(object sender, EventArgs e)
        {
            lblTransparency.Text = tbTransparency.Value.ToString() + " %";
        }

        private void optBackImage_CheckedChanged(object sender, EventArgs e)
        {
            lblImageName.Enabled = optBackImage.Checked;
        }

        private void optBackSolidColor_CheckedChanged(object sender, EventArgs e)
        {
            lblBackColor.Enabled = optBackSolidColor.Checked;
            lblBack2.Enabled = optBackSolidColor.Checked;
            lblBack3.Enabled = optBackSolidColor.Checked;
        }

        private void lblBackColor_Click(object sender, EventArgs e)
        {
            dlgColor.Color = lblBackColor.BackColor;
            if (dlgColor.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                lblBackColor.BackColor = dlgColor.Color;
                lblBack2.BackColor = dlgColor.Color;
                lblBack3.BackColor = dlgColor.Color;
            }
        }

        private void lblBack2_Click(object sender, EventArgs e)
        {
            dlgColor.Color = lblBackColor.BackColor;
            if (dlgColor.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                lblBackColor.BackColor = dlgColor.Color;
                lblBack2.BackColor = dlgColor.Color;
                lblBack3.BackColor = dlgColor.Color;
            }
        }

        private void lblBack3_Click(object sender, EventArgs e)
        {
            dlgColor.Color = lblBackColor.BackColor;
            if (dlgColor.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                lblBackColor.BackColor = dlgColor.Color;
                lblBack2.BackColor = dlgColor.Color;
                lblBack3.BackColor = dlgColor.Color;
            }
        }

        private void lblTitleColor_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            dlgColor.Color = lblBackColor.ForeColor;
            if (dlgColor.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                lblBackColor.ForeColor = dlgColor.Color;
                lblTitleColor.LinkColor = dlgColor.Color;
            }
        }

        private void lblDescColor_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            dlgColor.Color = lblBack2.ForeColor;
            if (dlgColor.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                lblBack2.ForeColor = dlgColor.Color;
                lblDescColor.LinkColor = dlgColor.Color;
            }
        }

        private void lblDetailColor_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            dlgColor.Color = lblBack3.ForeColor;
            if (dlgColor.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                lblBack3.ForeColor = dlgColor.Color;
                lblDetailColor.LinkColor = dlgColor.Color;
            }
        }

        private void lblImageName_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            var fd = new System.Windows.Forms.OpenFileDialog();
            fd.Filter = "";
            var icil = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();

            string sep = string.Empty;

            foreach (var ici in icil)
            {
                string codecName = ici.CodecName.Substring(8).Replace("Codec", "Files").Trim();
                fd.Filter = string.Format("{0}{1}{2} ({3})|{3}", fd.Filter, sep, codecName, ici.FilenameExtension);
                sep = "|";
            }
            fd.Filter = string.Format("{0}{1}{2} ({3})|{3}", fd.Filter, sep, "All Files", "*.*");
            fd.DefaultExt = ".jpg";
            var result = fd.ShowDialog(this);

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                lblImageName.Text = fd.FileName;
            }
            fd.Dispose();
        }
    }
}
