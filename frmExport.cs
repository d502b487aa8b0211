/*
 * Builds and runs a modal dialog that exports prayer times for a chosen date range to an Excel
 * file. The constructor applies the theme colours, fills the date pickers with the current month,
 * and shows the location and calculation parameters taken from Config. cmdParameter_Click can swap
 * those parameters for a private copy, and cmdOk_Click checks the range and time zone, computes
 * the timings through DataHelper and writes them with ExcelTool. The labels are refreshed by two
 * matching blocks of code, one in the constructor and one in cmdParameter_Click, so a new
 * parameter label must be added to both.
 */
namespace PrayerTimes
{

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.IO;
    using System.Diagnostics;

    using Settings;
    using Data;

    /// <summary>
    /// Modal export dialog. Location and calculation parameters are copied from Config when the
    /// dialog opens. Changes made here stay in this instance and are passed to the export only.
    /// </summary>
    public class frmExport : Form
    {

        // Methods
        public frmExport()
        {
            // InitializeComponent has to run first, because every later statement reads or writes
            // controls that it creates.
            this.InitializeComponent();
            // Theme colouring reaches group boxes on the form and group boxes one level inside
            // them. Controls nested any deeper keep their designer colours. Themes other than
            // White and LightGreen also keep the designer colours.
            if (Config.appConfig.AppTheme == ThemeType.White)
            {
                this.BackColor = Color.White;
                foreach (GroupBox groupBox in this.Controls.OfType<GroupBox>())
                {
                    foreach (ComboBox combobox in groupBox.Controls.OfType<ComboBox>())
                    {
                        combobox.BackColor = Color.White;
                    }
                    foreach (DateTimePicker datetimePicker in groupBox.Controls.OfType<DateTimePicker>())
                    {
                        datetimePicker.CalendarMonthBackground = Color.White;
                    }
                    foreach (TextBox txtbox in groupBox.Controls.OfType<TextBox>())
                    {
                        txtbox.BackColor = Color.White;
                    }
                    foreach (GroupBox innergroupbox in groupBox.Controls.OfType<GroupBox>())
                    {
                        foreach (ComboBox combobox in innergroupbox.Controls.OfType<ComboBox>())
                        {
                            combobox.BackColor = Color.White;
                        }
                        foreach (DateTimePicker datetimePicker in innergroupbox.Controls.OfType<DateTimePicker>())
                        {
                            datetimePicker.CalendarMonthBackground = Color.White;
                        }
                        foreach (TextBox txtbox in innergroupbox.Controls.OfType<TextBox>())
                        {
                            txtbox.BackColor = Color.White;
                        }
                    }
                }
            }
            else if (Config.appConfig.AppTheme == ThemeType.LightGreen)
            {
                this.BackColor = Color.LightGreen;
                foreach (GroupBox groupBox in this.Controls.OfType<GroupBox>())
                {
                    foreach (ComboBox combobox in groupBox.Controls.OfType<ComboBox>())
                    {
                        combobox.BackColor = Color.LightGreen;
                    }
                    foreach (DateTimePicker datetimePicker in groupBox.Controls.OfType<DateTimePicker>())
                    {
                        datetimePicker.CalendarMonthBackground = Color.LightGreen;
                    }
                    foreach (TextBox txtbox in groupBox.Controls.OfType<TextBox>())
                    {
                        txtbox.BackColor = Color.LightGreen;
                    }
                    foreach (GroupBox innergroupbox in groupBox.Controls.OfType<GroupBox>())
                    {
                        foreach (ComboBox combobox in innergroupbox.Controls.OfType<ComboBox>())
                        {
                            combobox.BackColor = Color.LightGreen;
                        }
                        foreach (DateTimePicker datetimePicker in innergroupbox.Controls.OfType<DateTimePicker>())
                        {
                            datetimePicker.CalendarMonthBackground = Color.LightGreen;
                        }
                        foreach (TextBox txtbox in innergroupbox.Controls.OfType<TextBox>())
                        {
                            txtbox.BackColor = Color.LightGreen;
                        }
                    }
                }
            }
            // The default range is the whole current month. DaysInMonth gives the last day, for
            // example 30 for a 30-day month.
            this.fromDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // DaysInMonth also covers leap years. For February in a leap year it returns 29, so
            // the range ends on the 29th.
            this.toDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(this.fromDate.Year, this.fromDate.Month));
            this.dtFrom.Value = this.fromDate;
            this.dtTo.Value = this.toDate;
            // These start as the same objects as the global config. cmdParameter_Click only
            // replaces the references and never assigns into Config.
            this.loc = Config.locationConfig;
            this.param = Config.parameterConfig;
            // The label reads as "City, Country". The same format is rebuilt in
            // cmdParameter_Click.
            this.lblLocation.Text = this.loc.CityName + ", " + this.loc.CountryName;
            // The combo is a DropDownList with items "-3" through "3". The stored adjustment must
            // be in that range to match an item.
            this.cmbAdjustHijridate.Text = Config.appConfig.AdjustHijriDays.ToString();
            // SelectedIndex throws ArgumentOutOfRangeException if the stored index is outside the
            // item list. The same applies to the next two lines.
            this.cmbHijriMonthLanguage.SelectedIndex = Config.appConfig.HijriMonthLanguage;
            this.cmbTimeFormat.SelectedIndex = Config.appConfig.TimeFormat;
            // cmbCalculationMethod is hidden and serves only to turn the method index into its
            // display name. Its item order must match the CalculationMethod numbering.
            this.cmbCalculationMethod.SelectedIndex = this.param.CalculationMethod;
            this.lblCalculationMethod.Text = this.cmbCalculationMethod.Text.Trim();
            // TimeZoneID is used as a TimeZoneInfo. Its DisplayName is shown here, and cmdOk_Click
            // later compares its BaseUtcOffset with the longitude.
            this.lblTimeZone.Text = this.param.TimeZoneID.DisplayName;
            this.SetHighLat(this.param.HigherLatAdjustment);
            // The boolean picks between two labels: true is shown as Hanafi and false as Shafaii.
            // The same boolean goes unchanged to DataHelper.
            if (this.param.AsrMethod)
            {
                this.lblAsrMethod.Text = "Imaam Hanafi";
            }
            else
            {
                this.lblAsrMethod.Text = "Imaam Shafaii";
            }
            this.lblDaylightSaving.Text = this.param.daylightSaving.ToString();
            this.lblIshraqMinutes.Text = this.param.IshraqMinutes.ToString();
            this.lblZuhrMinutes.Text = this.param.ZuhrMinutes.ToString();
            this.lblMaghribMinutes.Text = this.param.MaghribMinutes.ToString();
        }


        /// <summary>
        /// fromDate and toDate hold the constructor's defaults until cmdOk_Click overwrites them
        /// with the picker values just before exporting.
        /// </summary>
        private DateTime fromDate;
        /// <summary>
        /// The initializer instance is replaced in the constructor by Config.locationConfig, and
        /// later possibly by the settings form's selection.
        /// </summary>
        private LocationConfig loc = new LocationConfig();
        /// <summary>
        /// Like loc, this instance is replaced in the constructor, by Config.parameterConfig.
        /// </summary>
        private ParameterConfig param = new ParameterConfig();
        private DateTime toDate;

        /// <summary>
        /// Only IDs 0 to 3 are mapped. Any other value leaves the label showing its previous text.
        /// </summary>
        private void SetHighLat(int methodID)
        {
            // Example: an ID of 2 sets the label to "OneSeventh". On the first call an unmapped ID
            // leaves the designer text "City" in place.
            if (methodID == 0)
            {
                this.lblHighLatAdjust.Text = "None";
            }
            else if (methodID == 1)
            {
                this.lblHighLatAdjust.Text = "MidNight";
            }
            else if (methodID == 2)
            {
                this.lblHighLatAdjust.Text = "OneSeventh";
            }
            else if (methodID == 3)
            {
                this.lblHighLatAdjust.Text = "AngleBased";
            }
        }

        /// <summary>
        /// Checks run in this order: date range, then the time zone against the location. The save
        /// dialog, the export and the result message happen only when every check passes.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            // The date range is checked first, so a reversed range is reported even when the time
            // zone is also off.
            if (this.dtFrom.Value > this.dtTo.Value)
            {
                // Equal values pass, so a one-day range with both pickers on the same date is
                // accepted.
                MessageBox.Show("Invalid Date Range", "Invalid date", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if ((this.loc.Longitude / 15.0) - this.param.TimeZoneID.BaseUtcOffset.TotalHours > 2.0)
            {
                // Longitude divided by 15 gives the location's solar offset in hours. Example:
                // longitude 67 gives 4.47; with a UTC+0 zone the difference is 4.47, which is
                // above 2, so the dialog rejects it. BaseUtcOffset does not include daylight
                // saving. A difference of exactly 2.0 passes.
                MessageBox.Show("Invalid Time Zone for Selected Location. Please choose correct time zone according to selected city.\nIf location is not correct, you must set the location first.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if ((this.loc.Longitude / 15.0) - this.param.TimeZoneID.BaseUtcOffset.TotalHours < -2.0)
            {
                // This is the mirror case. Example: longitude 67 (4.47 h) with a UTC+7 zone gives
                // -2.53, which is below -2, so it is rejected.
                MessageBox.Show("Invalid Time Zone for Selected Location. Please choose correct time zone according to selected city.\nIf location is not correct, you must set the location first.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The save dialog is created only after validation. It is disposed at the end of
                // this branch.
                SaveFileDialog dialog = new SaveFileDialog();
                // The filter is set twice in a row. Only the second value, the .xlsx filter, takes
                // effect.
                dialog.Filter = "";
                dialog.Filter = "Excel File|*.xlsx";
                dialog.Title = "Export Prayer TImes";
                dialog.FileName = "PrayerTimes.xlsx";
                // Cancelling the save dialog skips the export and the messages. Control goes
                // straight to dialog.Dispose.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // This repaints the dialog where the save dialog covered it, before the export
                    // blocks the UI thread.
                    this.Invalidate();
                    this.Update();
                    this.Refresh();
                    // The range is read again here because the pickers may have changed since
                    // construction.
                    this.fromDate = this.dtFrom.Value;
                    this.toDate = this.dtTo.Value;
                    // The Hijri adjustment is parsed from the combo text, so that text must always
                    // be an integer from the item list. Time format and Hijri month language are
                    // passed as combo indexes, so their item order must match what DataHelper
                    // expects.
                    List<ExportPrayerTimings> prayerTimings = DataHelper.GetPrayerTimings(this.fromDate, this.toDate, this.param.AsrMethod, this.param.CalculationMethod, this.param.TimeZoneID, this.param.daylightSaving, this.param.daylightSavingHours, this.loc.Latitude, this.loc.Longitude, Convert.ToInt32(this.cmbAdjustHijridate.Text), this.cmbTimeFormat.SelectedIndex, this.param.HigherLatAdjustment, this.param.CustomMethod, this.param.FajrDegrees, this.param.IshaaDegrees, this.param.IshaaMinutes, this.param.DayLightSavingStart, this.param.DayLightSavingEnd, this.param.IshraqMinutes, this.param.ZuhrMinutes, this.param.MaghribMinutes, this.cmbHijriMonthLanguage.SelectedIndex);
                    // The arguments are the rows, the target file, the sheet name, a title built
                    // from country and city, and a subtitle with the range. The month abbreviation
                    // from dd-MMM-yyyy follows the current culture.
                    string str = ExcelTool.CreateExcelDocument<ExportPrayerTimings>(prayerTimings, new FileInfo(dialog.FileName), "PrayerTimes", "Prayer Times - " + this.loc.CountryName + " - " + this.loc.CityName, "from " + this.fromDate.ToString("dd-MMM-yyyy") + " to " + this.toDate.ToString("dd-MMM-yyyy"));
                    // ExcelTool signals success with the exact string "OK". Any other return value
                    // is treated as the error message to show.
                    if (str == "OK")
                    {
                        // Answering No only closes the message. The file stays where it was saved.
                        if (MessageBox.Show("Prayer Times Exported. Open Now?", "Success", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // This opens the file with whatever application the shell associates
                            // with .xlsx.
                            Process.Start(dialog.FileName);
                        }
                    }
                    else
                    {
                        // The text from ExcelTool is shown unchanged as the error message.
                        MessageBox.Show(str, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    prayerTimings = null;
                }
                // This runs whether the user saved or cancelled the save dialog.
                dialog.Dispose();
            }
        }

        /// <summary>
        /// cmdCancel is also the form's CancelButton with DialogResult Cancel, so Escape reaches
        /// the same close.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the parameter settings form on this dialog's private copies. On OK it adopts the
        /// returned setting and location and refreshes every label the constructor filled. Hijri
        /// month language is not reset here, while Hijri adjustment and time format are.
        /// </summary>
        private void cmdParameter_Click(object sender, EventArgs e)
        {
            // The settings form starts from this dialog's current copies, not from Config.
            // Repeated edits therefore build on earlier ones.
            frmParameterSettings settings = new frmParameterSettings(this.param, this.loc);
            // lblTitle, lblDescription and chkRestart are members of frmParameterSettings that
            // this dialog can reach and relabel before showing the form.
            settings.lblTitle.Text = "Choose Calculation Parameters.";
            settings.lblDescription.Text = "This Settings only for Exporting Data. It does not apply on system setting.";
            // The restart option is hidden because nothing here changes the application settings.
            settings.chkRestart.Visible = false;
            settings.ShowDialog();
            // ShowDialog returns the same DialogResult. It is read here from the form's property
            // after the form closes.
            if (settings.DialogResult == DialogResult.OK)
            {
                // The settings form's selection replaces this dialog's parameters and location.
                // Config is not updated.
                this.param = settings.SelectedSetting;
                this.loc = settings.SelectedLocation;

                this.lblLocation.Text = this.loc.CityName + ", " + this.loc.CountryName;
                // The Hijri adjustment and time format are reset from the application config. Any
                // choice made in those combos before opening the settings is overwritten.
                this.cmbAdjustHijridate.Text = Config.appConfig.AdjustHijriDays.ToString();
                this.cmbTimeFormat.SelectedIndex = Config.appConfig.TimeFormat;
                // The hidden combo is used again to turn the new method index into its name. An
                // index outside its eight items throws here as well.
                this.cmbCalculationMethod.SelectedIndex = this.param.CalculationMethod;
                this.lblCalculationMethod.Text = this.cmbCalculationMethod.Text.Trim();
                this.lblTimeZone.Text = this.param.TimeZoneID.DisplayName;
                // SetHighLat keeps the previous text for IDs outside 0 to 3. After a change of
                // settings, that text belongs to the earlier parameters.
                this.SetHighLat(this.param.HigherLatAdjustment);
                if (this.param.AsrMethod)
                {
                    this.lblAsrMethod.Text = "Imaam Hanafi";
                }
                else
                {
                    this.lblAsrMethod.Text = "Imaam Shafaii";
                }
                this.lblDaylightSaving.Text = this.param.daylightSaving.ToString();
                this.lblIshraqMinutes.Text = this.param.IshraqMinutes.ToString();
                this.lblZuhrMinutes.Text = this.param.ZuhrMinutes.ToString();
                this.lblMaghribMinutes.Text = this.param.MaghribMinutes.ToString();

            }
            // The settings form is closed and disposed on both the OK path and the other path. Its
            // selected objects have already been copied into param and loc when OK was chosen.
            settings.Close();
            settings.Dispose();
            settings = null;
        }

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only base.Dispose
        /// runs. That call releases the child controls added to the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control. dtFrom, dtTo and the three settings combos go into
        /// groupBox2, and the parameter labels go into groupBox3. Both are first-level group boxes,
        /// which is why the constructor's theme loops reach those controls. AcceptButton makes
        /// Enter start the export. Layout is suspended while the controls are added and resumed at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmExport));
            this.label1 = new Label();
            this.cmdOk = new Button();
            this.cmdCancel = new Button();
            this.pictureBox1 = new PictureBox();
            this.cmbTimeFormat = new ComboBox();
            this.label7 = new Label();
            this.label6 = new Label();
            this.label5 = new Label();
            this.dtTo = new DateTimePicker();
            this.dtFrom = new DateTimePicker();
            this.cmbAdjustHijridate = new ComboBox();
            this.label14 = new Label();
            this.pbExport = new ProgressBar();
            this.label9 = new Label();
            this.groupBox3 = new GroupBox();
            this.lblHighLatAdjust = new Label();
            this.label8 = new Label();
            this.cmbCalculationMethod = new ComboBox();
            this.lblMaghribMinutes = new Label();
            this.lblZuhrMinutes = new Label();
            this.lblIshraqMinutes = new Label();
            this.label22 = new Label();
            this.label23 = new Label();
            this.label26 = new Label();
            this.label27 = new Label();
            this.label28 = new Label();
            this.label29 = new Label();
            this.lblDaylightSaving = new Label();
            this.label4 = new Label();
            this.lblTimeZone = new Label();
            this.label3 = new Label();
            this.cmdParameter = new Button();
            this.lblAsrMethod = new Label();
            this.lblCalculationMethod = new Label();
            this.label24 = new Label();
            this.label25 = new Label();
            this.groupBox2 = new GroupBox();
            this.cmbHijriMonthLanguage = new ComboBox();
            this.label2 = new Label();
            this.label10 = new Label();
            this.lblLocation = new Label();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 15f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(80, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0xbd, 0x19);
            this.label1.TabIndex = 2;
            this.label1.Text = "Export Prayer Times";
            this.cmdOk.FlatStyle = FlatStyle.Popup;
            this.cmdOk.Location = new Point(0x256, 0x124);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new Size(0x4b, 0x17);
            this.cmdOk.TabIndex = 1;
            this.cmdOk.Text = "Export";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.FlatStyle = FlatStyle.Popup;
            this.cmdCancel.Location = new Point(8, 0x124);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(0x4b, 0x17);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.pictureBox1.Image = (Image)manager.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(8, -2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x40, 0x38);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.cmbTimeFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTimeFormat.FlatStyle = FlatStyle.Popup;
            this.cmbTimeFormat.FormattingEnabled = true;
            this.cmbTimeFormat.Items.AddRange(new object[] { "12 Hours (01:15 PM)", "24 Hours (13:15)" });
            this.cmbTimeFormat.Location = new Point(0x65, 0x7d);
            this.cmbTimeFormat.Name = "cmbTimeFormat";
            this.cmbTimeFormat.Size = new Size(0xab, 0x15);
            this.cmbTimeFormat.TabIndex = 0x2d;
            this.label7.AutoSize = true;
            this.label7.Location = new Point(9, 0x80);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x44, 13);
            this.label7.TabIndex = 0x2c;
            this.label7.Text = "Time Format:";
            this.label6.AutoSize = true;
            this.label6.Location = new Point(9, 0x19);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x21, 13);
            this.label6.TabIndex = 0x2a;
            this.label6.Text = "From:";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(9, 0x2f);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x17, 13);
            this.label5.TabIndex = 0x29;
            this.label5.Text = "To:";
            this.dtTo.CustomFormat = "dd-MMM-yyyy";
            this.dtTo.Format = DateTimePickerFormat.Custom;
            this.dtTo.Location = new Point(0x65, 0x2d);
            this.dtTo.Name = "dtTo";
            this.dtTo.Size = new Size(0xab, 20);
            this.dtTo.TabIndex = 1;
            this.dtFrom.CustomFormat = "dd-MMM-yyyy";
            this.dtFrom.Format = DateTimePickerFormat.Custom;
            this.dtFrom.Location = new Point(0x65, 0x13);
            this.dtFrom.Name = "dtFrom";
            this.dtFrom.Size = new Size(0xab, 20);
            this.dtFrom.TabIndex = 0;
            this.cmbAdjustHijridate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAdjustHijridate.FlatStyle = FlatStyle.Popup;
            this.cmbAdjustHijridate.FormattingEnabled = true;
            this.cmbAdjustHijridate.Items.AddRange(new object[] { "-3", "-2", "-1", "0", "1", "2", "3" });
            this.cmbAdjustHijridate.Location = new Point(0x65, 0x47);
            this.cmbAdjustHijridate.Name = "cmbAdjustHijridate";
            this.cmbAdjustHijridate.Size = new Size(0xab, 0x15);
            this.cmbAdjustHijridate.TabIndex = 4;
            this.label14.AutoSize = true;
            this.label14.Location = new Point(9, 0x4a);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0x56, 13);
            this.label14.TabIndex = 30;
            this.label14.Text = "Adjust Hijri Days:";
            this.pbExport.Location = new Point(0x59, 0x124);
            this.pbExport.Name = "pbExport";
            this.pbExport.Size = new Size(0x1f7, 0x17);
            this.pbExport.TabIndex = 3;
            this.pbExport.Visible = false;
            this.label9.AutoSize = true;
            this.label9.Location = new Point(0x56, 0x19);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x1ae, 13);
            this.label9.TabIndex = 0x22;
            this.label9.Text = "Following Settings defines only for exporting Prayer times. It does not apply system settings";
            this.groupBox3.Controls.Add(this.lblLocation);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.lblHighLatAdjust);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.cmbCalculationMethod);
            this.groupBox3.Controls.Add(this.lblMaghribMinutes);
            this.groupBox3.Controls.Add(this.lblZuhrMinutes);
            this.groupBox3.Controls.Add(this.lblIshraqMinutes);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.label23);
            this.groupBox3.Controls.Add(this.label26);
            this.groupBox3.Controls.Add(this.label27);
            this.groupBox3.Controls.Add(this.label28);
            this.groupBox3.Controls.Add(this.label29);
            this.groupBox3.Controls.Add(this.lblDaylightSaving);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.lblTimeZone);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.cmdParameter);
            this.groupBox3.Controls.Add(this.lblAsrMethod);
            this.groupBox3.Controls.Add(this.lblCalculationMethod);
            this.groupBox3.Controls.Add(this.label24);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.FlatStyle = FlatStyle.Popup;
            this.groupBox3.Location = new Point(8, 60);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(0x17b, 0xe2);
            this.groupBox3.TabIndex = 0x2d;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Prayer Times Calculation Parameters";
            this.lblHighLatAdjust.AutoSize = true;
            this.lblHighLatAdjust.Location = new Point(0x7a, 0x85);
            this.lblHighLatAdjust.Name = "lblHighLatAdjust";
            this.lblHighLatAdjust.Size = new Size(0x18, 13);
            this.lblHighLatAdjust.TabIndex = 0x52;
            this.lblHighLatAdjust.Text = "City";
            this.label8.AutoSize = true;
            this.label8.Location = new Point(6, 0x85);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x69, 13);
            this.label8.TabIndex = 0x51;
            this.label8.Text = "High Latitude Adjust:";
            this.cmbCalculationMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCalculationMethod.FlatStyle = FlatStyle.Popup;
            this.cmbCalculationMethod.FormattingEnabled = true;
            this.cmbCalculationMethod.Items.AddRange(new object[] { "Shia Ithna Ashari, Leva Research Institute, Qum", "University of Islamic Sciences, Karachi", "Islamic Society of North America", "Muslim World League", "Umm al-Qura University, Makkah", "Egyptian General Authority of Survey", "Custom Setting", "Institute of Geophysics, University of Tehran" });
            this.cmbCalculationMethod.Location = new Point(0x120, 0x2c);
            this.cmbCalculationMethod.Name = "cmbCalculationMethod";
            this.cmbCalculationMethod.Size = new Size(0x55, 0x15);
            this.cmbCalculationMethod.TabIndex = 80;
            this.cmbCalculationMethod.Visible = false;
            this.lblMaghribMinutes.AutoSize = true;
            this.lblMaghribMinutes.Location = new Point(0x7a, 200);
            this.lblMaghribMinutes.Name = "lblMaghribMinutes";
            this.lblMaghribMinutes.Size = new Size(0x18, 13);
            this.lblMaghribMinutes.TabIndex = 0x4f;
            this.lblMaghribMinutes.Text = "City";
            this.lblZuhrMinutes.AutoSize = true;
            this.lblZuhrMinutes.Location = new Point(0x7a, 0xb2);
            this.lblZuhrMinutes.Name = "lblZuhrMinutes";
            this.lblZuhrMinutes.Size = new Size(0x18, 13);
            this.lblZuhrMinutes.TabIndex = 0x4e;
            this.lblZuhrMinutes.Text = "City";
            this.lblIshraqMinutes.AutoSize = true;
            this.lblIshraqMinutes.Location = new Point(0x7a, 0x9c);
            this.lblIshraqMinutes.Name = "lblIshraqMinutes";
            this.lblIshraqMinutes.Size = new Size(0x18, 13);
            this.lblIshraqMinutes.TabIndex = 0x4d;
            this.lblIshraqMinutes.Text = "City";
            this.label22.AutoSize = true;
            this.label22.Location = new Point(0x94, 0x9c);
            this.label22.Name = "label22";
            this.label22.Size = new Size(0x6a, 13);
            this.label22.TabIndex = 0x4c;
            this.label22.Text = "Minutes after Sunrise";
            this.label23.AutoSize = true;
            this.label23.Location = new Point(6, 0x9c);
            this.label23.Name = "label23";
            this.label23.Size = new Size(0x5f, 13);
            this.label23.TabIndex = 0x4b;
            this.label23.Text = "Ishraaq / Chaasht:";
            this.label26.AutoSize = true;
            this.label26.Location = new Point(0x94, 200);
            this.label26.Name = "label26";
            this.label26.Size = new Size(0x68, 13);
            this.label26.TabIndex = 0x4a;
            this.label26.Text = "Minutes after Sunset";
            this.label27.AutoSize = true;
            this.label27.Location = new Point(6, 200);
            this.label27.Name = "label27";
            this.label27.Size = new Size(0x30, 13);
            this.label27.TabIndex = 0x49;
            this.label27.Text = "Maghrib:";
            this.label28.AutoSize = true;
            this.label28.Location = new Point(0x94, 0xb2);
            this.label28.Name = "label28";
            this.label28.Size = new Size(0x89, 13);
            this.label28.TabIndex = 0x48;
            this.label28.Text = "Minutes after Zawal / Noon";
            this.label29.AutoSize = true;
            this.label29.Location = new Point(6, 0xb2);
            this.label29.Name = "label29";
            this.label29.Size = new Size(0x20, 13);
            this.label29.TabIndex = 0x47;
            this.label29.Text = "Zuhr:";
            this.lblDaylightSaving.AutoSize = true;
            this.lblDaylightSaving.Location = new Point(0x7a, 0x70);
            this.lblDaylightSaving.Name = "lblDaylightSaving";
            this.lblDaylightSaving.Size = new Size(0x18, 13);
            this.lblDaylightSaving.TabIndex = 70;
            this.lblDaylightSaving.Text = "City";
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 0x70);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x54, 13);
            this.label4.TabIndex = 0x45;
            this.label4.Text = "Daylight Saving:";
            this.lblTimeZone.AutoSize = true;
            this.lblTimeZone.Location = new Point(0x7a, 0x5b);
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.Size = new Size(0x18, 13);
            this.lblTimeZone.TabIndex = 0x44;
            this.lblTimeZone.Text = "City";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(6, 0x5b);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x3d, 13);
            this.label3.TabIndex = 0x43;
            this.label3.Text = "Time Zone:";
            this.cmdParameter.FlatStyle = FlatStyle.Popup;
            this.cmdParameter.Location = new Point(0xfc, 0xc3);
            this.cmdParameter.Name = "cmdParameter";
            this.cmdParameter.Size = new Size(0x79, 0x17);
            this.cmdParameter.TabIndex = 0x42;
            this.cmdParameter.Text = "Change Settings";
            this.cmdParameter.UseVisualStyleBackColor = true;
            this.cmdParameter.Click += new EventHandler(this.cmdParameter_Click);
            this.lblAsrMethod.AutoSize = true;
            this.lblAsrMethod.Location = new Point(0x7a, 0x45);
            this.lblAsrMethod.Name = "lblAsrMethod";
            this.lblAsrMethod.Size = new Size(0x18, 13);
            this.lblAsrMethod.TabIndex = 0x41;
            this.lblAsrMethod.Text = "City";
            this.lblCalculationMethod.AutoSize = true;
            this.lblCalculationMethod.Location = new Point(0x7a, 0x2f);
            this.lblCalculationMethod.Name = "lblCalculationMethod";
            this.lblCalculationMethod.Size = new Size(0x2b, 13);
            this.lblCalculationMethod.TabIndex = 0x40;
            this.lblCalculationMethod.Text = "Country";
            this.label24.AutoSize = true;
            this.label24.Location = new Point(6, 0x45);
            this.label24.Name = "label24";
            this.label24.Size = new Size(0x69, 13);
            this.label24.TabIndex = 0x3f;
            this.label24.Text = "Asr (Juristic) Method:";
            this.label25.AutoSize = true;
            this.label25.Location = new Point(6, 0x2f);
            this.label25.Name = "label25";
            this.label25.Size = new Size(0x65, 13);
            this.label25.TabIndex = 0x3e;
            this.label25.Text = "Calculation Method:";
            this.groupBox2.Controls.Add(this.cmbHijriMonthLanguage);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.dtFrom);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.dtTo);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cmbAdjustHijridate);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.cmbTimeFormat);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.FlatStyle = FlatStyle.Popup;
            this.groupBox2.Location = new Point(0x189, 60);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(280, 0xe2);
            this.groupBox2.TabIndex = 0x2e;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Other Setting";
            this.cmbHijriMonthLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbHijriMonthLanguage.FlatStyle = FlatStyle.Popup;
            this.cmbHijriMonthLanguage.FormattingEnabled = true;
            this.cmbHijriMonthLanguage.Items.AddRange(new object[] { "Arabic", "Urdu", "English" });
            this.cmbHijriMonthLanguage.Location = new Point(0x7b, 0x62);
            this.cmbHijriMonthLanguage.Name = "cmbHijriMonthLanguage";
            this.cmbHijriMonthLanguage.Size = new Size(0x95, 0x15);
            this.cmbHijriMonthLanguage.TabIndex = 0x30;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 0x65);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x6c, 13);
            this.label2.TabIndex = 0x2f;
            this.label2.Text = "Hijri Month Language";
            this.label10.AutoSize = true;
            this.label10.Location = new Point(6, 0x1a);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x33, 13);
            this.label10.TabIndex = 0x53;
            this.label10.Text = "Location:";
            this.lblLocation.AutoSize = true;
            this.lblLocation.Location = new Point(0x7a, 0x1a);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new Size(0x2b, 13);
            this.lblLocation.TabIndex = 0x54;
            this.lblLocation.Text = "Country";
            base.AcceptButton = this.cmdOk;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.cmdCancel;
            base.ClientSize = new Size(0x2a3, 0x143);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.label9);
            base.Controls.Add(this.pbExport);
            base.Controls.Add(this.cmdCancel);
            base.Controls.Add(this.cmdOk);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon)manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "frmExport";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Export Prayer Times";
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }


        private Label label1;
        private Label label10;
        private Label label14;
        private Label label2;
        private Label label22;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label26;
        private Label label27;
        private Label label28;
        private Label label29;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;

        private Label lblAsrMethod;
        private Label lblCalculationMethod;
        private Label lblDaylightSaving;
        private Label lblHighLatAdjust;
        private Label lblIshraqMinutes;
        private Label lblLocation;
        private Label lblMaghribMinutes;
        private Label lblTimeZone;
        private Label lblZuhrMinutes;
        private Button cmdCancel;
        private Button cmdOk;
        private Button cmdParameter;
        private ComboBox cmbAdjustHijridate;
        /// <summary>
        /// Filled with eight method names in index order and kept hidden. The constructor and
        /// cmdParameter_Click both depend on that order.
        /// </summary>
        private ComboBox cmbCalculationMethod;
        /// <summary>
        /// The items are in the order Arabic, Urdu, English. Its SelectedIndex comes from Config in
        /// the constructor and is passed to DataHelper as an index.
        /// </summary>
        private ComboBox cmbHijriMonthLanguage;
        /// <summary>
        /// The items are in the order 12-hour, 24-hour. The selected index, not the text, is what
        /// DataHelper receives.
        /// </summary>
        private ComboBox cmbTimeFormat;
        /// <summary>
        /// Shows only the date in dd-MMM-yyyy form. cmdOk_Click reads Value, which is both checked
        /// against dtTo and passed to DataHelper.
        /// </summary>
        private DateTimePicker dtFrom;
        private DateTimePicker dtTo;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        /// <summary>
        /// Disposed in Dispose only if it is non-null.
        /// </summary>
        private IContainer components = null;
        private PictureBox pictureBox1;
        private ProgressBar pbExport;

    }
}
