/*
 * Shows today's prayer times in a small floating panel that stays on screen, and keeps a countdown
 * running to the next period. The constructor builds the controls, applies the theme, starts a 100
 * ms fade timer and calls ResetForm to apply the stored display settings. Load places the window
 * and calls PrayerAlert, which fetches today's and tomorrow's timings into prt and prtNextDay and
 * fills the time labels. A one-second timer then reads those two fields to refresh the Hijri date
 * and countdown, and reloads them once the date changes. Closing writes the window position back
 * into Config and disposes the fade timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PrayerTimes.Data;
using PrayerTimes.Settings;
using PrayerTimes.Resources;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.IO;

namespace PrayerTimes.Launcher
{
    /// <summary>
    /// Borderless, always-on-top panel that shows today's prayer times, the Hijri date and a
    /// countdown to the next period. It fades out while the cursor is outside it and can be dragged
    /// by any part wired to the drag handlers.
    /// </summary>
    public class frmPrayerAlert : Form
    {
        /// <summary>
        /// The fade-in stops at this level, and the fade-out stops at the configured Transparency.
        /// Each 100 ms tick moves the opacity by one step, so going from 0.5 to full takes about 10
        /// ticks (1 s).
        /// </summary>
        private const double OPACITY_MAX = 0.99;
        private const double OPACITY_STEP = 0.05;
        private const int TIMER_INTERVAL = 100;

        /// <summary>
        /// These are sent together so that a press on the client area is treated as a press on the
        /// title bar, which lets the borderless window be dragged.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        /// <summary>
        /// Both imports act on this window's handle: ReleaseCapture comes first and SendMessage
        /// second, in each drag handler.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd,
                         int Msg, int wParam, int lParam);
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.Label lblNext;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblIsha;
        private System.Windows.Forms.Label lblMaghrib;

        private Label labelIshaa;
        private Label labelMaghrib;
        private Label lblSunset;
        private Label lblAsr;
        private Label lblZuhr;
        private Label lblsunrize;
        private Label lblFajr;
        private Label labelAsr;
        private Label labelSunset;
        private Label labelZuhr;
        private Label labelSunrise;
        private Label labelFajr;
        /// <summary>
        /// InitializeComponent enables this timer at 1000 ms, so it can tick before Load has run;
        /// its handler does nothing while prt is still null.
        /// </summary>
        private System.Windows.Forms.Timer tmrPrayerTime;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel lnkSettings;
        private Label lblHijriDate;
        /// <summary>
        /// Holds the most recent countdown value and is only written and read inside
        /// tmrPrayerTime_Tick.
        /// </summary>
        private TimeSpan TimeDiff;
        /// <summary>
        /// Today's timings from DataHelper, set by PrayerAlert; when it is null the one-second tick
        /// skips all of its work.
        /// </summary>
        private PrayerTimings prt;
        /// <summary>
        /// Tomorrow's timings, read only when today has no later period, to count down to and
        /// display tomorrow's Fajr.
        /// </summary>
        private PrayerTimings prtNextDay;
        private Label labelIshraaq;
        private Label lblIshraqChasht;
        private Label labelNoon;
        private Label lblNoon;
        /// <summary>
        /// The fade timer; it is created without the components container, so Dispose does not
        /// reach it and FormClosing disposes it instead.
        /// </summary>
        private System.Windows.Forms.Timer _timer;

        /// <summary>
        /// Disposing components also disposes tmrPrayerTime, which was created inside that
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each time label starts with the text "Fajr:" until PrayerAlert writes a formatted time
        /// into it. The opacity of 0.5 and location (10, 0) set here are later replaced by the
        /// constructor and by Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrayerAlert));
            this.lblCurrent = new System.Windows.Forms.Label();
            this.lblNext = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblNoon = new System.Windows.Forms.Label();
            this.labelNoon = new System.Windows.Forms.Label();
            this.lblIshraqChasht = new System.Windows.Forms.Label();
            this.labelIshraaq = new System.Windows.Forms.Label();
            this.lblIsha = new System.Windows.Forms.Label();
            this.lblMaghrib = new System.Windows.Forms.Label();
            this.labelIshaa = new System.Windows.Forms.Label();
            this.labelMaghrib = new System.Windows.Forms.Label();
            this.lblSunset = new System.Windows.Forms.Label();
            this.lblAsr = new System.Windows.Forms.Label();
            this.lblZuhr = new System.Windows.Forms.Label();
            this.lblsunrize = new System.Windows.Forms.Label();
            this.lblFajr = new System.Windows.Forms.Label();
            this.labelAsr = new System.Windows.Forms.Label();
            this.labelSunset = new System.Windows.Forms.Label();
            this.labelZuhr = new System.Windows.Forms.Label();
            this.labelSunrise = new System.Windows.Forms.Label();
            this.labelFajr = new System.Windows.Forms.Label();
            this.tmrPrayerTime = new System.Windows.Forms.Timer(this.components);
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lnkSettings = new System.Windows.Forms.LinkLabel();
            this.lblHijriDate = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCurrent
            // 
            this.lblCurrent.AutoSize = true;
            this.lblCurrent.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrent.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblCurrent.Location = new System.Drawing.Point(2, 214);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(49, 13);
            this.lblCurrent.TabIndex = 15;
            this.lblCurrent.Text = "Current:";
            this.lblCurrent.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCurrent_MouseDown);
            // 
            // lblNext
            // 
            this.lblNext.AutoSize = true;
            this.lblNext.BackColor = System.Drawing.Color.Transparent;
            this.lblNext.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblNext.Location = new System.Drawing.Point(2, 231);
            this.lblNext.Name = "lblNext";
            this.lblNext.Size = new System.Drawing.Size(33, 13);
            this.lblNext.TabIndex = 16;
            this.lblNext.Text = "Next:";
            this.lblNext.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblNext_MouseDown);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.lblNoon);
            this.groupBox1.Controls.Add(this.labelNoon);
            this.groupBox1.Controls.Add(this.lblIshraqChasht);
            this.groupBox1.Controls.Add(this.labelIshraaq);
            this.groupBox1.Controls.Add(this.lblIsha);
            this.groupBox1.Controls.Add(this.lblMaghrib);
            this.groupBox1.Controls.Add(this.labelIshaa);
            this.groupBox1.Controls.Add(this.labelMaghrib);
            this.groupBox1.Controls.Add(this.lblSunset);
            this.groupBox1.Controls.Add(this.lblAsr);
            this.groupBox1.Controls.Add(this.lblZuhr);
            this.groupBox1.Controls.Add(this.lblsunrize);
            this.groupBox1.Controls.Add(this.lblFajr);
            this.groupBox1.Controls.Add(this.labelAsr);
            this.groupBox1.Controls.Add(this.labelSunset);
            this.groupBox1.Controls.Add(this.labelZuhr);
            this.groupBox1.Controls.Add(this.labelSunrise);
            this.groupBox1.Controls.Add(this.labelFajr);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(2, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(221, 176);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Today\'s Prayer Times";
            // 
            // lblNoon
            // 
            this.lblNoon.AutoSize = true;
            this.lblNoon.BackColor = System.Drawing.Color.Transparent;
            this.lblNoon.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblNoon.Location = new System.Drawing.Point(118, 66);
            this.lblNoon.Name = "lblNoon";
            this.lblNoon.Size = new System.Drawing.Size(29, 13);
            this.lblNoon.TabIndex = 31;
            this.lblNoon.Text = "Fajr:";
            this.lblNoon.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelNoon
            // 
            this.labelNoon.BackColor = System.Drawing.Color.Transparent;
            this.labelNoon.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelNoon.Location = new System.Drawing.Point(10, 66);
            this.labelNoon.Name = "labelNoon";
            this.labelNoon.Size = new System.Drawing.Size(92, 18);
            this.labelNoon.TabIndex = 30;
            this.labelNoon.Text = "Noon / Zawal";
            // 
            // lblIshraqChasht
            // 
            this.lblIshraqChasht.AutoSize = true;
            this.lblIshraqChasht.BackColor = System.Drawing.Color.Transparent;
            this.lblIshraqChasht.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblIshraqChasht.Location = new System.Drawing.Point(118, 48);
            this.lblIshraqChasht.Name = "lblIshraqChasht";
            this.lblIshraqChasht.Size = new System.Drawing.Size(29, 13);
            this.lblIshraqChasht.TabIndex = 29;
            this.lblIshraqChasht.Text = "Fajr:";
            this.lblIshraqChasht.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelIshraaq
            // 
            this.labelIshraaq.BackColor = System.Drawing.Color.Transparent;
            this.labelIshraaq.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelIshraaq.Location = new System.Drawing.Point(10, 48);
            this.labelIshraaq.Name = "labelIshraaq";
            this.labelIshraaq.Size = new System.Drawing.Size(92, 18);
            this.labelIshraaq.TabIndex = 28;
            this.labelIshraaq.Text = "Ishraq / Chasht";
            // 
            // lblIsha
            // 
            this.lblIsha.AutoSize = true;
            this.lblIsha.BackColor = System.Drawing.Color.Transparent;
            this.lblIsha.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblIsha.Location = new System.Drawing.Point(118, 156);
            this.lblIsha.Name = "lblIsha";
            this.lblIsha.Size = new System.Drawing.Size(29, 13);
            this.lblIsha.TabIndex = 27;
            this.lblIsha.Text = "Fajr:";
            this.lblIsha.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMaghrib
            // 
            this.lblMaghrib.AutoSize = true;
            this.lblMaghrib.BackColor = System.Drawing.Color.Transparent;
            this.lblMaghrib.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblMaghrib.Location = new System.Drawing.Point(118, 138);
            this.lblMaghrib.Name = "lblMaghrib";
            this.lblMaghrib.Size = new System.Drawing.Size(29, 13);
            this.lblMaghrib.TabIndex = 26;
            this.lblMaghrib.Text = "Fajr:";
            this.lblMaghrib.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelIshaa
            // 
            this.labelIshaa.BackColor = System.Drawing.Color.Transparent;
            this.labelIshaa.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelIshaa.Location = new System.Drawing.Point(10, 156);
            this.labelIshaa.Name = "labelIshaa";
            this.labelIshaa.Size = new System.Drawing.Size(29, 18);
            this.labelIshaa.TabIndex = 25;
            this.labelIshaa.Text = "Isha:";
            // 
            // labelMaghrib
            // 
            this.labelMaghrib.BackColor = System.Drawing.Color.Transparent;
            this.labelMaghrib.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelMaghrib.Location = new System.Drawing.Point(10, 138);
            this.labelMaghrib.Name = "labelMaghrib";
            this.labelMaghrib.Size = new System.Drawing.Size(51, 18);
            this.labelMaghrib.TabIndex = 24;
            this.labelMaghrib.Text = "Maghrib:";
            // 
            // lblSunset
            // 
            this.lblSunset.AutoSize = true;
            this.lblSunset.BackColor = System.Drawing.Color.Transparent;
            this.lblSunset.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblSunset.Location = new System.Drawing.Point(118, 120);
            this.lblSunset.Name = "lblSunset";
            this.lblSunset.Size = new System.Drawing.Size(29, 13);
            this.lblSunset.TabIndex = 23;
            this.lblSunset.Text = "Fajr:";
            this.lblSunset.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAsr
            // 
            this.lblAsr.AutoSize = true;
            this.lblAsr.BackColor = System.Drawing.Color.Transparent;
            this.lblAsr.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblAsr.Location = new System.Drawing.Point(118, 102);
            this.lblAsr.Name = "lblAsr";
            this.lblAsr.Size = new System.Drawing.Size(29, 13);
            this.lblAsr.TabIndex = 22;
            this.lblAsr.Text = "Fajr:";
            this.lblAsr.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblZuhr
            // 
            this.lblZuhr.AutoSize = true;
            this.lblZuhr.BackColor = System.Drawing.Color.Transparent;
            this.lblZuhr.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblZuhr.Location = new System.Drawing.Point(118, 84);
            this.lblZuhr.Name = "lblZuhr";
            this.lblZuhr.Size = new System.Drawing.Size(29, 13);
            this.lblZuhr.TabIndex = 21;
            this.lblZuhr.Text = "Fajr:";
            this.lblZuhr.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblsunrize
            // 
            this.lblsunrize.AutoSize = true;
            this.lblsunrize.BackColor = System.Drawing.Color.Transparent;
            this.lblsunrize.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblsunrize.Location = new System.Drawing.Point(118, 31);
            this.lblsunrize.Name = "lblsunrize";
            this.lblsunrize.Size = new System.Drawing.Size(29, 13);
            this.lblsunrize.TabIndex = 20;
            this.lblsunrize.Text = "Fajr:";
            this.lblsunrize.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblFajr
            // 
            this.lblFajr.AutoSize = true;
            this.lblFajr.BackColor = System.Drawing.Color.Transparent;
            this.lblFajr.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.lblFajr.Location = new System.Drawing.Point(118, 15);
            this.lblFajr.Name = "lblFajr";
            this.lblFajr.Size = new System.Drawing.Size(29, 13);
            this.lblFajr.TabIndex = 19;
            this.lblFajr.Text = "Fajr:";
            // 
            // labelAsr
            // 
            this.labelAsr.BackColor = System.Drawing.Color.Transparent;
            this.labelAsr.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelAsr.Location = new System.Drawing.Point(10, 102);
            this.labelAsr.Name = "labelAsr";
            this.labelAsr.Size = new System.Drawing.Size(25, 18);
            this.labelAsr.TabIndex = 18;
            this.labelAsr.Text = "Asr:";
            // 
            // labelSunset
            // 
            this.labelSunset.BackColor = System.Drawing.Color.Transparent;
            this.labelSunset.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelSunset.Location = new System.Drawing.Point(10, 120);
            this.labelSunset.Name = "labelSunset";
            this.labelSunset.Size = new System.Drawing.Size(42, 18);
            this.labelSunset.TabIndex = 17;
            this.labelSunset.Text = "Sunset:";
            // 
            // labelZuhr
            // 
            this.labelZuhr.BackColor = System.Drawing.Color.Transparent;
            this.labelZuhr.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelZuhr.Location = new System.Drawing.Point(10, 84);
            this.labelZuhr.Name = "labelZuhr";
            this.labelZuhr.Size = new System.Drawing.Size(102, 18);
            this.labelZuhr.TabIndex = 16;
            this.labelZuhr.Text = "Zuhr:";
            // 
            // labelSunrise
            // 
            this.labelSunrise.BackColor = System.Drawing.Color.Transparent;
            this.labelSunrise.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelSunrise.Location = new System.Drawing.Point(10, 31);
            this.labelSunrise.Name = "labelSunrise";
            this.labelSunrise.Size = new System.Drawing.Size(45, 18);
            this.labelSunrise.TabIndex = 15;
            this.labelSunrise.Text = "Sunrise:";
            // 
            // labelFajr
            // 
            this.labelFajr.BackColor = System.Drawing.Color.Transparent;
            this.labelFajr.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.labelFajr.Location = new System.Drawing.Point(10, 15);
            this.labelFajr.Name = "labelFajr";
            this.labelFajr.Size = new System.Drawing.Size(27, 18);
            this.labelFajr.TabIndex = 14;
            this.labelFajr.Text = "Fajr:";
            // 
            // tmrPrayerTime
            // 
            this.tmrPrayerTime.Enabled = true;
            this.tmrPrayerTime.Interval = 1000;
            this.tmrPrayerTime.Tick += new System.EventHandler(this.tmrPrayerTime_Tick);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel1.Location = new System.Drawing.Point(207, 4);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(18, 17);
            this.linkLabel1.TabIndex = 19;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "X";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lnkSettings
            // 
            this.lnkSettings.AutoSize = true;
            this.lnkSettings.BackColor = System.Drawing.Color.Transparent;
            this.lnkSettings.Location = new System.Drawing.Point(170, 231);
            this.lnkSettings.Name = "lnkSettings";
            this.lnkSettings.Size = new System.Drawing.Size(55, 13);
            this.lnkSettings.TabIndex = 20;
            this.lnkSettings.TabStop = true;
            this.lnkSettings.Text = "Customize";
            this.lnkSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSettings_LinkClicked);
            // 
            // lblHijriDate
            // 
            this.lblHijriDate.BackColor = System.Drawing.Color.Transparent;
            this.lblHijriDate.Font = new System.Drawing.Font("Jameel Noori Nastaleeq", 14F);
            this.lblHijriDate.Location = new System.Drawing.Point(2, 180);
            this.lblHijriDate.Name = "lblHijriDate";
            this.lblHijriDate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblHijriDate.Size = new System.Drawing.Size(221, 31);
            this.lblHijriDate.TabIndex = 21;
            this.lblHijriDate.Text = "Hijri Date";
            // 
            // frmPrayerAlert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(227, 250);
            this.Controls.Add(this.lblHijriDate);
            this.Controls.Add(this.lnkSettings);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblNext);
            this.Controls.Add(this.lblCurrent);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(10, 0);
            this.MinimizeBox = false;
            this.Name = "frmPrayerAlert";
            this.Opacity = 0.5D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Prayer Timings";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrayerAlert_FormClosing);
            this.Load += new System.EventHandler(this.frmPrayerAlert_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmPrayerAlert_MouseDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// This is the upper bound of the after-Maghrib window used when picking which Hijri date
        /// to show.
        /// </summary>
        private TimeSpan endOfDay = new TimeSpan(23, 59, 59);
        /// <summary>
        /// The order matters: the controls must exist before the theme colour, the drag handler and
        /// the ResetForm colours are applied to them.
        /// </summary>
        public frmPrayerAlert()
        {
            InitializeComponent();
            
            // ResetForm runs after this, and its BackColor background mode replaces this theme
            // colour.
            if (Config.appConfig.AppTheme == ThemeType.White)
            {
                this.BackColor = Color.White;
            }
            else if (Config.appConfig.AppTheme == ThemeType.LightGreen)
            {
                this.BackColor = Color.LightGreen;
            }
            // InitializeComponent sets the opacity to 0.5, so the panel starts fully visible and
            // fades only once the cursor is away.
            Opacity = OPACITY_MAX;
            // A press on the group box frame goes to the group box, not to the form, so it needs
            // its own drag handler. The name and time labels inside the box have no drag handlers
            // wired.
            groupBox1.MouseDown += new MouseEventHandler(GroupBox1_MouseDown);
            // This is the System.Windows.Forms.Timer, so ticks run on the UI thread and may change
            // Opacity directly.
            _timer = new Timer();
            _timer.Interval = TIMER_INTERVAL;
            _timer.Tick += new EventHandler(_timer_Tick);
            _timer.Enabled = true;
            // Applies the saved background and text colours once at startup; the customize link
            // calls it again later.
            ResetForm();
        }

        /// <summary>
        /// Runs every 100 ms. Example: the cursor leaves while Opacity is 0.99 and Transparency is
        /// 0.5; ten steps give 0.99 - 10 × 0.05 = 0.49, and there the fade stops.
        /// </summary>
        private void _timer_Tick(object sender, EventArgs e)
        {
            // The timer can still tick while the form is being torn down, and touching Opacity
            // then would act on a disposed window.
            if (Disposing) return;
            if (IsDisposed) return;

            // Bounds and Cursor.Position are both in screen coordinates, so they can be compared
            // directly.
            Boolean cursorIsInsideForm =   this.Bounds.Contains(Cursor.Position);
            // The fade-in can likewise overshoot OPACITY_MAX by up to one step, because it stops
            // at the first value that is not below it.
            if (cursorIsInsideForm)
            {
                if (Opacity < OPACITY_MAX)
                {
                    Opacity += OPACITY_STEP;
                }
            }
            else
            {
                // The fade-out can end up to one step below Transparency, because it stops at the
                // first value that is not above it.
                if (Opacity > Config.displayConfig.Transparency)
                {
                    Opacity -= OPACITY_STEP;
                }
            }
        }

        /// <summary>
        /// Only the left button starts a drag; other buttons are ignored.
        /// </summary>
        private void GroupBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The mouse capture has to be released first, otherwise the caption-drag message
                // is not acted on as a drag.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Reloads the display settings, then picks the background by mode, then recolours every
        /// label. If the mode matches none of the three branches, the current background is left as
        /// it is.
        /// </summary>
        private void ResetForm()
        {
            // The settings are reloaded so that changes saved from the customize dialog take
            // effect here.
            Config.ReadPrayerTimesWindowSettings();

            if (Config.displayConfig.Background == PTBackground.Default)
            {
                // The old image is disposed before it is replaced so its GDI resources are
                // released. It is set to null first so the form never paints with a disposed
                // image.
                if (this.BackgroundImage != null) this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
                this.BackgroundImage = ResourceControl.BackgroundImage();
                this.BackgroundImageLayout = ImageLayout.Stretch;
            }
            else if (Config.displayConfig.Background == PTBackground.Solid_Color)
            {
                if (this.BackgroundImage != null) this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
                // The colour is stored as a packed ARGB integer.
                this.BackColor = Color.FromArgb(Config.displayConfig.BackgroundColor);
            }
            else if (Config.displayConfig.Background == PTBackground.Image)
            {
                if (this.BackgroundImage != null) this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
                // If the configured file is missing, the built-in background is used instead of
                // leaving the panel blank.
                if (File.Exists(Config.displayConfig.BackgroundImageFile))
                {
                    // A Bitmap created from a file keeps that file open for as long as the image
                    // lives.
                    this.BackgroundImage = new Bitmap(Config.displayConfig.BackgroundImageFile);
                }
                else
                {
                    this.BackgroundImage = ResourceControl.BackgroundImage();
                }

                this.BackgroundImageLayout = ImageLayout.Stretch;
            }

            // TitleColor is used for the group box caption, DetailColor for every name and time
            // label, and DescColor for the Hijri date and the two countdown lines.
            groupBox1.ForeColor = Color.FromArgb(Config.displayConfig.TitleColor);
            labelFajr.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            lblFajr.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            labelSunrise.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            lblsunrize.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            labelIshraaq.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            lblIshraqChasht.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            labelNoon.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            lblNoon.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            labelZuhr.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            lblZuhr.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            labelAsr.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            lblAsr.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            labelSunset.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            lblSunset.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            labelMaghrib.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            lblMaghrib.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            labelIshaa.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            lblIsha.ForeColor = Color.FromArgb(Config.displayConfig.DetailColor);
            lblHijriDate.ForeColor = Color.FromArgb(Config.displayConfig.DescColor);
            lblCurrent.ForeColor = Color.FromArgb(Config.displayConfig.DescColor);
            lblNext.ForeColor = Color.FromArgb(Config.displayConfig.DescColor);
        }

        /// <summary>
        /// Called from Load, and from the one-second tick whenever prt's date no longer matches
        /// today.
        /// </summary>
        public void PrayerAlert()
        {
            prt = DataHelper.GetPrayerTimings(DateTime.Now.Date);
            // The next day's timings are needed only after the last period of today, when the
            // countdown targets tomorrow's Fajr.
            prtNextDay = DataHelper.GetPrayerTimings(DateTime.Now.AddDays(1).Date);
            // Shows the form if it is hidden, so calling this on a hidden panel brings it back
            // into view.
            if(!Visible)Show();
            // If no timings exist for today, the labels keep whatever text they already had.
            if (prt != null)
            {
                // On Fridays the Zuhr row is renamed; any other day restores the plain name.
                if (prt.PrayerDate.DayOfWeek == DayOfWeek.Friday) labelZuhr.Text = "Jumma Prayer";
                else labelZuhr.Text = "Zuhr";
                // A TimeFormat of 0 means a 12-hour clock with AM/PM, and any other value means a
                // 24-hour clock.
                if (Config.appConfig.TimeFormat == 0)
                {
                    // "hh:mm tt" gives, for example, "05:07 PM", and the else branch's "HH:mm"
                    // gives "17:07" for the same time.
                    lblFajr.Text = prt.FajrTime.ToString("hh:mm tt");
                    lblsunrize.Text = prt.SunriseTime.ToString("hh:mm tt");
                    lblIshraqChasht.Text = prt.IshraqChashtTime.ToString("hh:mm tt");
                    lblNoon.Text = prt.NoonTime.ToString("hh:mm tt"); 
                    lblZuhr.Text = prt.ZuhrTime.ToString("hh:mm tt");
                    lblAsr.Text = prt.AsrTime.ToString("hh:mm tt");
                    lblSunset.Text = prt.SunsetTime.ToString("hh:mm tt");
                    lblMaghrib.Text = prt.MaghribTime.ToString("hh:mm tt");
                    lblIsha.Text = prt.IshaTime.ToString("hh:mm tt");
                }
                else
                {
                    lblFajr.Text = prt.FajrTime.ToString("HH:mm");
                    lblsunrize.Text = prt.SunriseTime.ToString("HH:mm");
                    lblIshraqChasht.Text = prt.IshraqChashtTime.ToString("HH:mm");
                    lblNoon.Text = prt.NoonTime.ToString("HH:mm"); 
                    lblZuhr.Text = prt.ZuhrTime.ToString("HH:mm");
                    lblAsr.Text = prt.AsrTime.ToString("HH:mm");
                    lblSunset.Text = prt.SunsetTime.ToString("HH:mm");
                    lblMaghrib.Text = prt.MaghribTime.ToString("HH:mm");
                    lblIsha.Text = prt.IshaTime.ToString("HH:mm");
                }
            }
        }

        /// <summary>
        /// The dialog is modal, so this panel waits until the dialog is closed.
        /// </summary>
        private void lnkSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmCustomize frm = new frmCustomize();
            frm.ShowDialog();
            // The form is restyled only when the dialog is confirmed.
            if (frm.DialogResult == DialogResult.OK)
            {
                ResetForm();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            frm.Dispose();
        }

        /// <summary>
        /// Runs once a second to refresh the Hijri date, the current period and the countdown from
        /// prt.
        /// </summary>
        private void tmrPrayerTime_Tick(object sender, EventArgs e)
        {
            if (prt != null)
            {
                // The data is reloaded first, so that the Hijri date and countdown below use the
                // new day's timings after midnight.
                if (prt.PrayerDate.Date != DateTime.Now.Date)
                {
                    PrayerAlert();
                }
                // Between MaghribTime and 23:59:59, the next Hijri date is shown if HijriAtMaghrib
                // is set.
                if (DateTime.Now >= prt.MaghribTime && DateTime.Now.TimeOfDay <= endOfDay)
                {
                    if (Config.appConfig.HijriAtMaghrib)
                        lblHijriDate.Text = prt.HijriDateNext;
                    else
                        lblHijriDate.Text = prt.HijriDate;
                }
                else
                {
                    lblHijriDate.Text = prt.HijriDate;
                }
                // A null NextTime means no later period exists today, so the countdown runs to
                // tomorrow's Fajr.
                if (prt.NextTime == null)
                {
                    // Example: at 21:00, with tomorrow's Fajr at 05:00, the countdown is 8 hours
                    // and appears as ".08:00:00".
                    TimeDiff = prtNextDay.FajrTime - DateTime.Now;
                    // The format shows a literal dot followed by hours:minutes:seconds. Days and
                    // sign are not shown, so 9 h 5 m 3 s appears as ".09:05:03".
                    lblCurrent.Text = "Time of " + prt.CurrentTimeOf.ToString() + " [Remaining: " + TimeDiff.ToString(@"\.hh\:mm\:ss") + "]";
                    if (Config.appConfig.TimeFormat == 0)
                        lblNext.Text = "Next " + AlertNames.Fajr.ToString() + " at: " + prtNextDay.FajrTime.ToString("hh:mm tt");
                    else
                        lblNext.Text = "Next " + AlertNames.Fajr.ToString() + " at: " + prtNextDay.FajrTime.ToString("HH:mm");
                }
                else
                {
                    // In this branch NextTime has a value, so the countdown runs to today's next
                    // period. Example: at 14:00 with NextTime at 15:30, the result is ".01:30:00".
                    TimeDiff = (prt.NextTime ?? DateTime.Now) - DateTime.Now;
                    lblCurrent.Text = "Time of " + prt.CurrentTimeOf.ToString() + " [Remaining: " + TimeDiff.ToString(@"\.hh\:mm\:ss") + "]";
                    if (Config.appConfig.TimeFormat == 0)
                        lblNext.Text = "Next " + prt.NextTimeOf.ToString() + " at: " + (prt.NextTime ?? DateTime.Now).ToString("hh:mm tt");
                    else
                        lblNext.Text = "Next " + prt.NextTimeOf.ToString() + " at: " + (prt.NextTime ?? DateTime.Now).ToString("HH:mm"); 
                }
            }
        }

        /// <summary>
        /// The "X" link closes the form, which runs FormClosing and saves the position.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handles presses on bare areas of the form that lie outside any child control.
        /// </summary>
        private void frmPrayerAlert_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Without this handler, a press on the countdown label would not move the borderless
        /// window.
        /// </summary>
        private void lblCurrent_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Repeats the same left-button drag as the other handlers, for the "Next" label.
        /// </summary>
        private void lblNext_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Load runs before the form is first shown, so the window appears directly at its final
        /// position.
        /// </summary>
        private void frmPrayerAlert_Load(object sender, EventArgs e)
        {
            // The position (-10, -10) marks a position that was never saved, so the panel is
            // placed in the bottom-right corner of the working area.
            if (Config.appConfig.DisplayX == -10 && Config.appConfig.DisplayY == -10)
            {
                // The working area leaves out the taskbar. Example: a 1920×1040 area with a
                // 227×250 client and no border places the panel at (1693, 790).
                Rectangle workingArea = Screen.GetWorkingArea(this);
                Location = new Point(workingArea.Right - Size.Width,
                                          workingArea.Bottom - Size.Height);
            }
            else Location = new Point(Config.appConfig.DisplayX, Config.appConfig.DisplayY);
            // The timings are loaded after positioning, and PrayerAlert shows the form if it is
            // hidden.
            PrayerAlert();
        }

        /// <summary>
        /// The position is stored in Config.appConfig; this handler does not write it anywhere
        /// else.
        /// </summary>
        private void frmPrayerAlert_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The position is recorded on close, so the next Load can restore it.
            Config.appConfig.DisplayX = Location.X;
            Config.appConfig.DisplayY = Location.Y;
            // Stops the fade timer so it no longer changes Opacity on a window that is closing.
            _timer.Dispose();
        }
    }
}
