/*
 * Runs the program from a hidden form whose tray icon and context menu open the other windows, and
 * drives the prayer alerts. On the first run the constructor makes the user choose prayer
 * parameters and application settings before anything else. The Load handler reads today's timings
 * into prt and calls SetUpTimer for the next prayer. SetUpTimer arms a one-shot timer whose
 * callback runs DoAlert, and DoAlert shows a balloon, may play audio and calls SetUpTimer for the
 * following prayer. The handlers share prt, the audio player and the prayer-times window pa, and
 * the settings handlers either restart the program or reload prt.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using PrayerTimes.Data;
using PrayerTimes.Settings;
using WMPLib;
using System.Diagnostics;
using PrayerTimes.Resources;

namespace PrayerTimes.Launcher
{
    public partial class frmTray : Form
    {
        /// <summary>
        /// The prayer-times window; it is created on demand, reused while it is open and set to
        /// null when it closes.
        /// </summary>
        private frmPrayerAlert pa;
        public AlertNames CurrentTimeOf;
        /// <summary>
        /// Holds the most recent one-shot alert timer; each call to SetUpTimer replaces it.
        /// </summary>
        private System.Threading.Timer timer;
        /// <summary>
        /// Today's timings, loaded in Load and reloaded after either settings dialog; DoAlert and
        /// SetToolTip read the current and next prayer from it.
        /// </summary>
        private PrayerTimings prt;
        /// <summary>
        /// Created on the first audio alert and reused afterwards; Stop Audio sets it back to null,
        /// so the next alert creates a new one.
        /// </summary>
        private WindowsMediaPlayer player;

        /// <summary>
        /// Binds EmptyWorkingSet from psapi.dll, which asks Windows to trim the working set of the
        /// process whose handle is passed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("psapi.dll", EntryPoint = "EmptyWorkingSet")]
        private static extern int EmptyWorkingSet(IntPtr hwProc);
        /// <summary>
        /// Trims the process working set; it is called after most dialogs close and after each
        /// alert is scheduled.
        /// </summary>
        private static void MinimizeFootprint()
        {
            try
            {
                // Any failure of the native call is ignored, so trimming memory can never
                // interrupt the caller.
                EmptyWorkingSet(Process.GetCurrentProcess().Handle);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the hidden tray form and makes sure settings exist before the first alert is
        /// scheduled.
        /// </summary>
        public frmTray()
        {
            InitializeComponent();

            try
            {
                // A missing ptc.pts file in the working folder is treated as a first run.
                if (!File.Exists(Config.WorkingFolder + "ptc.pts"))
                {
                    Config.ReadAllSettings();

                    // The parameter dialog is opened with Cancel and the control box disabled, so
                    // on a first run it can only close with a choice; that choice is saved before
                    // the application settings dialog opens.
                    frmParameterSettings frm = new frmParameterSettings(Config.parameterConfig, Config.locationConfig);
                    frm.cmdCancel.Enabled = false;
                    frm.ControlBox = false;
                    frm.ShowDialog();

                    Config.parameterConfig = frm.SelectedSetting;
                    Config.locationConfig = frm.SelectedLocation;
                    Config.WriteLocationSettings();
                    Config.WritePrayerTimesParameters();
                    frm.Close();
                    frm.Dispose();
                    frm = null;
                    MinimizeFootprint();

                    frmAppsettings frm1 = new frmAppsettings();
                    frm1.ShowDialog();
                    frm1.Close();
                    frm1.Dispose();
                    frm1 = null;


                    MinimizeFootprint();
                }


                // Settings are read again here so that whatever the first-run dialogs just wrote
                // is loaded as well.
                Config.ReadAllSettings();
                // Only the White and LightGreen themes change the background; any other theme
                // keeps the default colour.
                if (Config.appConfig.AppTheme == ThemeType.White)
                    this.BackColor = Color.White;
                else if (Config.appConfig.AppTheme == ThemeType.LightGreen)
                    this.BackColor = Color.LightGreen;

                // First Display Prayer Times
                if (Config.appConfig.StartUpDisplay) ShowPrayerTimes();

                // Adds or removes the Run registry entry according to the StartWithWindows
                // setting.
                CheckStartUp();
                // Setting Checked raises CheckedChanged, so a prayer-times window already opened
                // by ShowPrayerTimes above, which was created with TopMost taken from the still
                // unchecked item, gets the saved TopMost value here.
                miAlwaysonTop.Checked = Config.appConfig.AlwaysOnTop;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Writes the tray tooltip as the Hijri date plus the current prayer; tooltipTimer calls
        /// this once a minute, and it reads prt, so prt must be loaded first.
        /// </summary>
        private void SetToolTip()
        {
            // With HijriAtMaghrib on, the Hijri date rolls over at Maghrib instead of at midnight.
            if (Config.appConfig.HijriAtMaghrib)
            {
                TimeSpan ts = new TimeSpan(23, 59, 59);
               
                // From Maghrib to 23:59:59 the next Hijri date is shown. For example, with Maghrib
                // at 18:40 the tooltip switches to HijriDateNext at 18:40 and goes back to
                // HijriDate after midnight.
                if (DateTime.Now >= prt.MaghribTime && DateTime.Now.TimeOfDay <= ts)
                    PrayerIcon.Text = prt.HijriDateNext + " - Time of " + prt.CurrentTimeOf.ToString();
                else
                    PrayerIcon.Text = prt.HijriDate + " - Time of " + prt.CurrentTimeOf.ToString();
            }
            else
            {
                PrayerIcon.Text = prt.HijriDate + " - Time of " + prt.CurrentTimeOf.ToString();
            }


        }
        /// <summary>
        /// Builds the fixed Zuhr time from the date of pDateTime and the time text in the
        /// configuration.
        /// </summary>
        private DateTime getFixedZuhrTime(DateTime pDateTime)
        {
            DateTime fixedZuhrTime;
            try
            {
                // The date is written as dd-MMM-yyyy and the configured time is appended, so
                // "13:30" gives 13:30 on that day.
                fixedZuhrTime = DateTime.Parse(pDateTime.Date.ToString("dd-MMM-yyyy") + " " + Config.appConfig.FixedZuhrTime);
            }
            catch
            {
                // If the configured text does not parse, the computed Zuhr time itself is
                // returned, so the custom alert keeps the normal time.
                fixedZuhrTime = pDateTime;
            }
            return fixedZuhrTime;

        }
        /// <summary>
        /// Works out when the alert for timeOf should fire and arms a one-shot timer for it.
        /// nextAsrTime is only used for Zuhr, as the upper bound of the fixed time.
        /// </summary>
        private void SetUpTimer(DateTime alertTime, AlertNames timeOf, DateTime? nextAsrTime)
        {

            try
            {
                // With alerts turned off no timer is armed, but the tooltip is still refreshed
                // below.
                if (Config.appConfig.EnableAlert)
                {

                    DateTime? startTime = alertTime;
                    if (Config.appConfig.CustomAlert == true)
                    {
                        // The fixed Zuhr time is used only if it is not before the computed Zuhr
                        // and no later than 30 minutes before Asr. For example, with Zuhr at 12:20
                        // and Asr at 15:45 a fixed 13:30 is used, while 15:30 is ignored. With no
                        // Asr time the bound is 30 minutes before now.
                        if (timeOf == AlertNames.Zuhr)
                        {
                            DateTime fixedZuhrTime = getFixedZuhrTime(alertTime);
                            if (fixedZuhrTime >= alertTime && fixedZuhrTime <= (nextAsrTime ?? DateTime.Now).AddMinutes(-30))
                            {
                                startTime = fixedZuhrTime;
                            }
                        }
                        else if (timeOf == AlertNames.Asr || timeOf == AlertNames.Isha)
                        {
                            // Asr and Isha start times are rounded up to the next quarter slot at
                            // :10, :25, :40 or :55 of the hour. Example: 15:32 becomes 15:40, and
                            // 15:57 becomes 16:10, and 23:57 becomes 00:10 of the next day.
                            if (alertTime.Minute < 10)
                                startTime = DateTime.Parse(alertTime.Date.ToString("dd-MMM-yyyy") + " " + alertTime.Hour.ToString("00") + ":10");
                            else if (alertTime.Minute < 25)
                                startTime = DateTime.Parse(alertTime.Date.ToString("dd-MMM-yyyy") + " " + alertTime.Hour.ToString("00") + ":25");
                            else if (alertTime.Minute < 40)
                                startTime = DateTime.Parse(alertTime.Date.ToString("dd-MMM-yyyy") + " " + alertTime.Hour.ToString("00") + ":40");
                            else if (alertTime.Minute < 55)
                                startTime = DateTime.Parse(alertTime.Date.ToString("dd-MMM-yyyy") + " " + alertTime.Hour.ToString("00") + ":55");
                            else
                                startTime = DateTime.Parse(alertTime.AddHours(1).Date.ToString("dd-MMM-yyyy") + " " + alertTime.AddHours(1).Hour.ToString("00") + ":10");
                        }
                    }

                    // The difference is taken between times of day and then corrected for a start
                    // on a later date.
                    DateTime time = System.DateTime.Now;
                    TimeSpan difference = startTime.Value.TimeOfDay - time.TimeOfDay;

                    // A start on a later date adds a day. For example, at 23:50 with Fajr at 05:10
                    // tomorrow, 05:10 minus 23:50 is minus 18:40, and adding 24 hours gives 5:20.
                    if (startTime.Value.Date > System.DateTime.Now.Date)
                        difference = difference.Add(new TimeSpan(24, 0, 0));
                    // A start time already in the past arms no timer, and this return also skips
                    // the tooltip refresh and memory trimming below.
                    if (difference < TimeSpan.Zero)
                    {
                        return;
                    }

                    // One-shot timer: a period of -1 ms means it fires once. Each DoAlert
                    // schedules the following prayer, so the alerts run as a chain. The callback
                    // runs on a thread-pool thread and hands DoAlert to the UI thread, unless the
                    // window is gone; the field is overwritten each time without disposing the
                    // previous timer.
                    timer = new System.Threading.Timer((object x) => { if (IsHandleCreated) BeginInvoke(new MethodInvoker(() => DoAlert(timeOf))); },
                       null, difference, TimeSpan.FromMilliseconds(-1));
                   
                }
                // The tooltip is refreshed after every scheduling, so it shows the prayer that prt
                // reports as current.
                SetToolTip();

                MinimizeFootprint();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Keeps the current user's Run registry key in step with the StartWithWindows setting.
        /// </summary>
        private void CheckStartUp()
        {
            try
            {
                if (Config.appConfig.StartWithWindows)
                {
                    // The value is named after the product and holds the quoted executable path,
                    // so Windows starts the program at logon even if the path has spaces.
                    Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true).SetValue(Application.ProductName, "\"" + Environment.GetCommandLineArgs()[0] + "\"");
                }
                else
                {

                    // Passing false means no exception if the value is already missing; any other
                    // registry failure is ignored by the empty catch.
                    Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true).DeleteValue(Application.ProductName, false);
                }
            }
            catch
            {
            }
            MinimizeFootprint();
        }

        /// <summary>
        /// Shows the balloon and optionally plays the audio playlist for the prayer, then schedules
        /// the next alert. The threading timer callback hands this to the UI thread.
        /// </summary>
        private void DoAlert(AlertNames al)
        {
            try
            {
                // The balloon is requested for 10000 ms and names the prayer from the enum value.
                PrayerIcon.ShowBalloonTip(10000, "Prayer Time Alert", "ALLAH Bless you\nTime for " + al.ToString(), ToolTipIcon.Info);
                // play the alert
                if (Config.appConfig.EnableAudioAlert)
                {
                    // The shared clips are checked before any playlist that may use them is built.
                    if (Config.appConfig.Duaa || Config.appConfig.Durood)
                    {
                        ResourceControl.CheckUpdateAudio(Config.WorkingFolder);
                    }

                    // Each of the five prayers builds the same playlist: an optional DuroodStart
                    // clip, the prayer's own audio file, then at most one closing clip. That clip
                    // is DuroodEndWithDua when both Durood and Duaa are set, DuroodEnd for Durood
                    // alone, DuaOnly for Duaa alone, and none when neither is set.
                    if (al == AlertNames.Fajr)
                    {
                        // Audio plays only if that prayer's audio is turned on and its file
                        // exists; otherwise only the balloon is shown.
                        if (Config.appConfig.FajrAudio && File.Exists(Config.appConfig.FajrAudioFile))
                        {
                            if (player == null) player = new WindowsMediaPlayer();
                            // A playlist named mylist is requested and cleared, so it holds only
                            // the clips appended below.
                            IWMPPlaylist list = player.playlistCollection.newPlaylist("mylist");
                            list.clear();

                            if (Config.appConfig.Durood)
                            {
                                IWMPMedia startClip = player.newMedia(Config.WorkingFolder + "Audio\\DuroodStart.mp2");
                                list.appendItem(startClip);
                            }

                            IWMPMedia prayerClip = player.newMedia(Config.appConfig.FajrAudioFile);
                            list.appendItem(prayerClip);

                            if (Config.appConfig.Durood && Config.appConfig.Duaa)
                            {
                                IWMPMedia endClip = player.newMedia(Config.WorkingFolder + "Audio\\DuroodEndWithDua.mp2");
                                list.appendItem(endClip);
                            }
                            else if (Config.appConfig.Durood && !Config.appConfig.Duaa)
                            {
                                IWMPMedia endClip = player.newMedia(Config.WorkingFolder + "Audio\\DuroodEnd.mp2");
                                list.appendItem(endClip);
                            }
                            else if (!Config.appConfig.Durood && Config.appConfig.Duaa)
                            {
                                IWMPMedia endClip = player.newMedia(Config.WorkingFolder + "Audio\\DuaOnly.mp2");
                                list.appendItem(endClip);
                            }
                            // Only the Fajr branch sets the volume to 100; the other prayers keep
                            // whatever volume the player already has.
                            player.settings.volume = 100;
                            // Assigning the playlist and then calling play starts it from its
                            // first clip, replacing anything still playing.
                            player.currentPlaylist = list;
                            player.controls.play();
                        }
                    }
                    else if (al == AlertNames.Zuhr)
                    {
                        if (Config.appConfig.ZuhrAudio && File.Exists(Config.appConfig.ZuhrAudioFile))
                        {
                            if (player == null) player = new WindowsMediaPlayer();
                            IWMPPlaylist list = player.playlistCollection.newPlaylist("mylist");
                            list.clear();

                            if (Config.appConfig.Durood)
                            {
                                IWMPMedia startClip = player.newMedia(Config.WorkingFolder + "Audio\\DuroodStart.mp2");
                                list.appendItem(startClip);
                            }

                            IWMPMedia prayerClip = player.newMedia(Config.appConfig.ZuhrAudioFile);
                            list.appendItem(prayerClip);

                            if (Config.appConfig.Durood && Config.appConfig.Duaa)
                            {
                                IWMPMedia endClip = player.newMedia(Config.WorkingFolder + "Audio\\DuroodEndWithDua.mp2");
                                list.appendItem(endClip);
                            }
                            else if (Config.appConfig.Durood && !Config.appConfig.Duaa)
                            {
                                IWMPMedia endClip = player.newMedia(Config.WorkingFolder + "Audio\\DuroodEnd.mp2");
                                list.appendItem(endClip);
                            }
                            else if (!Config.appConfig.Durood && Config.appConfig.Duaa)
                            {
                                IWMPMedia endClip = player.newMedia(Config.WorkingFolder + "Audio\\DuaOnly.mp2");
                                list.appendItem(endClip);
                            }
                            player.currentPlaylist = list;
                            player.controls.play();
                        }
                    }
                    else if (al == AlertNames.Asr)
                    {
                        if (Config.appConfig.AsrAudio && File.Exists(Config.appConfig.AsrAudioFile))
                        {
                            if (player == null) player = new WindowsMediaPlayer();
                            IWMPPlaylist list = player.playlistCollection.newPlaylist("mylist");
                            list.clear();

                            if (Config.appConfig.Durood)
                            {
                                IWMPMedia startClip = player.newMedia(Config.WorkingFolder + "Audio\\DuroodStart.mp2");
                                list.appendItem(startClip);
                            }

                            IWMPMedia prayerClip = player.newMedia(Config.appConfig.AsrAudioFile);
                            list.appendItem(prayerClip);
                            if (Config.appConfig.Durood && Config.appConfig.Duaa)
                            {
                                IWMPMedia endClip = player.newMedia(Config.WorkingFolder + "Audio\\DuroodEndWithDua.mp2");
                                list.appendItem(endClip);
                            }
                            else if (Config.appConfig.Durood && !Config.appConfig.Duaa)
                            {
                                IWMPMedia endClip = player.newMedia(Config.WorkingFolder + "Audio\\DuroodEnd.mp2");
                                list.appendItem(endClip);
                            }
                            else if (!Config.appConfig.Durood && Config.appConfig.Duaa)
                            {
                                IWMPMedia endClip = player.newMedia(Config.WorkingFolder + "Audio\\DuaOnly.mp2");
                                list.appendItem(endClip);
                            }
                            player.currentPlaylist = list;
                            player.controls.play();
                        }
                    }
                    else if (al == AlertNames.Maghrib)
                    {
                        if (Config.appConfig.MaghribAudio && File.Exists(Config.appConfig.MaghribAudioFile))
                        {
                            if (player == null) player = new WindowsMediaPlayer();
                            IWMPPlaylist list = player.playlistCollection.newPlaylist("mylist");
                            list.clear();

                            if (Config.appConfig.Durood)
                            {
                                IWMPMedia startClip = player.newMedia(Config.WorkingFolder + "Audio\\DuroodStart.mp2");
                                list.appendItem(startClip);
                            }

                            IWMPMedia prayerClip = player.newMedia(Config.appConfig.MaghribAudioFile);
                            list.appendItem(prayerClip);

                            if (Config.appConfig.Durood && Config.appConfig.Duaa)
                            {
                                IWMPMedia endClip = player.newMedia(Config.WorkingFolder + "Audio\\DuroodEndWithDua.mp2");
                                list.appendItem(endClip);
                            }
                            else if (Config.appConfig.Durood && !Config.appConfig.Duaa)
                            {
                                IWMPMedia endClip = player.newMedia(Config.WorkingFolder + "Audio\\DuroodEnd.mp2");
                                list.appendItem(endClip);
                            }
                            else if (!Config.appConfig.Durood && Config.appConfig.Duaa)
                            {
                                IWMPMedia endClip = player.newMedia(Config.WorkingFolder + "Audio\\DuaOnly.mp2");
                                list.appendItem(endClip);
                            }
                            player.currentPlaylist = list;
                            player.controls.play();
                        }
                    }
                    else if (al == AlertNames.Isha)
                    {
                        if (Config.appConfig.IshaAudio && File.Exists(Config.appConfig.IshaAudioFile))
                        {
                            if (player == null) player = new WindowsMediaPlayer();
                            IWMPPlaylist list = player.playlistCollection.newPlaylist("mylist");
                            list.clear();

                            if (Config.appConfig.Durood)
                            {
                                IWMPMedia startClip = player.newMedia(Config.WorkingFolder + "Audio\\DuroodStart.mp2");
                                list.appendItem(startClip);
                            }

                            IWMPMedia prayerClip = player.newMedia(Config.appConfig.IshaAudioFile);
                            list.appendItem(prayerClip);

                            if (Config.appConfig.Durood && Config.appConfig.Duaa)
                            {
                                IWMPMedia endClip = player.newMedia(Config.WorkingFolder + "Audio\\DuroodEndWithDua.mp2");
                                list.appendItem(endClip);
                            }
                            else if (Config.appConfig.Durood && !Config.appConfig.Duaa)
                            {
                                IWMPMedia endClip = player.newMedia(Config.WorkingFolder + "Audio\\DuroodEnd.mp2");
                                list.appendItem(endClip);
                            }
                            else if (!Config.appConfig.Durood && Config.appConfig.Duaa)
                            {
                                IWMPMedia endClip = player.newMedia(Config.WorkingFolder + "Audio\\DuaOnly.mp2");
                                list.appendItem(endClip);
                            }
                            player.currentPlaylist = list;
                            player.controls.play();
                        }
                    }
                }

                //Set UP the next time of the alert
                if (prt != null)
                {
                    PrayerTimings p;
                    // A null NextTime means no prayer is left today, so the chain goes on with
                    // tomorrow's Fajr.
                    if (prt.NextTime == null)
                    {
                        // Tomorrow is taken from the clock here, while Load takes it from
                        // prt.PrayerDate.
                        p = DataHelper.GetPrayerTimings(DateTime.Now.AddDays(1).Date);
                        SetUpTimer(p.FajrTime, AlertNames.Fajr, null);
                    }
                    else
                    {
                        // Only a Zuhr alert gets prt.AsrTime, because SetUpTimer needs it as the
                        // bound for the fixed Zuhr time.
                        if (prt.NextTimeOf.Value == AlertNames.Zuhr)
                            SetUpTimer(Convert.ToDateTime(prt.NextTime), prt.NextTimeOf.Value, prt.AsrTime);
                        else
                            SetUpTimer(Convert.ToDateTime(prt.NextTime), prt.NextTimeOf.Value, null);
                    }
                }
                SetToolTip();
                MinimizeFootprint();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Hides the form, loads today's timings, starts the tooltip refresh and schedules the
        /// first alert.
        /// </summary>
        private void frmTray_Load(object sender, EventArgs e)
        {
            try
            {

                this.WindowState = FormWindowState.Minimized;
                this.Visible = false;
                PrayerIcon.Visible = true;
                // If no timings come back, neither the tooltip timer nor any alert is started.
                prt = DataHelper.GetPrayerTimings(DateTime.Now.Date);
                if (prt != null)
                {
                    // The tooltip timer has a 60000 ms interval, so the tooltip is refreshed once
                    // a minute.
                    tooltipTimer.Enabled = true;
                    if (prt.NextTime == null)
                    {
                        // After the last prayer of the day, the first alert is tomorrow's Fajr,
                        // taken from the day after prt.PrayerDate.
                        PrayerTimings p = DataHelper.GetPrayerTimings(prt.PrayerDate.AddDays(1).Date);
                        SetUpTimer(p.FajrTime, AlertNames.Fajr, null);
                    }
                    else
                    {
                        if (prt.NextTimeOf.Value == AlertNames.Zuhr)
                            SetUpTimer(Convert.ToDateTime(prt.NextTime), prt.NextTimeOf.Value, prt.AsrTime);
                        else
                            SetUpTimer(Convert.ToDateTime(prt.NextTime), prt.NextTimeOf.Value, null);
                    }

                }
                // Hide is queued with BeginInvoke so it runs after Load returns and the form has
                // been shown, leaving only the tray icon visible.
                MethodInvoker MinInvoker = delegate { this.Hide(); };
                this.BeginInvoke(MinInvoker);
                MinimizeFootprint();
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void miShow_Click(object sender, EventArgs e)
        {
            ShowPrayerTimes();
        }
        /// <summary>
        /// Opens the prayer-times window, or brings the existing one forward, and gives it the tray
        /// menu.
        /// </summary>
        private void ShowPrayerTimes()
        {
            try
            {

                // A window is created when none exists or the previous one has been disposed;
                // otherwise the open one is reused.
                if (pa == null) pa = new frmPrayerAlert();

                if (pa.IsDisposed) pa = new frmPrayerAlert();
                // TopMost follows the menu item, which is also what miAlwaysonTop_CheckedChanged
                // applies later.
                pa.TopMost = miAlwaysonTop.Checked;
                pa.FormClosed += new FormClosedEventHandler(this.PrayerTimes_FormClosed);
                pa.Show();
                pa.Activate();

                // With the menu attached to this window, MainMenu_Opening sees a non-null
                // SourceControl when the menu is opened from it.
                pa.ContextMenuStrip = MainMenu;

                MinimizeFootprint();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        /// <summary>
        /// Opens the application settings dialog; after OK it either restarts the program or
        /// refreshes the open window, prt and the tooltip.
        /// </summary>
        private void miSetting_Click(object sender, EventArgs e)
        {
            try
            {

                frmAppsettings frm = new frmAppsettings();
                DialogResult res = frm.ShowDialog();
                if (res == DialogResult.OK)
                {
                    if (frm.chkRestart.Checked)
                    {
                        // isRestarting makes FormClosing and PrayerTimes_FormClosed skip their
                        // work while the restart closes the forms.
                        Config.isRestarting = true;
                        Config.WriteSettings("Application", "Restart", "true");

                        Application.Restart();
                        return;
                    }
                    // Only an open, visible prayer-times window is refreshed; one that is closed
                    // or hidden is left alone.
                    if (pa != null)
                        if (!pa.IsDisposed)
                            if (pa.Visible)
                                pa.PrayerAlert();
                    // prt is reloaded so that the tooltip reflects the new settings.
                    prt = DataHelper.GetPrayerTimings(DateTime.Now.Date);
                    SetToolTip();
                }
                frm.Close();
                frm.Dispose();
                frm = null;

                MinimizeFootprint();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Ends the program: closes the prayer-times window, removes the tray icon, closes this
        /// form and stops the UI thread's message loop.
        /// </summary>
        private void miExit_Click(object sender, EventArgs e)
        {
            if (pa != null)
                if (!pa.IsDisposed)
                {
                    pa.Close();
                }

            // The icon is hidden and disposed here, so it disappears from the tray at once.
            PrayerIcon.Visible = false;
            PrayerIcon.Dispose();

            // Close raises FormClosing, which saves settings before ExitThread runs.
            this.Close();
            Application.ExitThread();
        }



        /// <summary>
        /// Opens the Export Prayer Timings dialog modally and disposes it once it closes.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {

                frmExport frm = new frmExport();
                frm.ShowDialog();
                frm.Close();
                frm.Dispose();
                frm = null;
                MinimizeFootprint();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// A double click on the tray icon does the same as the Show Prayer Times item.
        /// </summary>
        private void PrayerIcon_DoubleClick(object sender, EventArgs e)
        {
            ShowPrayerTimes();
        }

        /// <summary>
        /// Stops audio, closes the prayer-times window and saves the window position and the
        /// always-on-top choice, unless a restart is in progress.
        /// </summary>
        private void frmTray_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Config.isRestarting)
            {
                return;
            }
            try
            {
                if (player != null) player.controls.stop();
                if (pa != null) pa.Close();
                // DisplayX and DisplayY are written from the values already held in
                // Config.appConfig.
                Config.WriteSettings("ScreenLocation", "X", Config.appConfig.DisplayX.ToString());
                Config.WriteSettings("ScreenLocation", "Y", Config.appConfig.DisplayY.ToString());
                // The always-on-top value saved here is the one miAlwaysonTop_Click copies into
                // the configuration.
                Config.WriteSettings("Application", "AlwaysOnTop", Config.appConfig.AlwaysOnTop.ToString());
                PrayerIcon.Visible = false;
                PrayerIcon.Dispose();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the prayer-times window closing; setting pa to null lets the next
        /// ShowPrayerTimes create a new window.
        /// </summary>
        private void PrayerTimes_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Config.isRestarting)
            {
                return;
            }
            try
            {
                if (pa == null) return;
                while (pa.Disposing) // to avoid error when formclosing and event calls
                {
                }
                pa = null;

                MinimizeFootprint();



            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// Stop Audio: stops playback and drops the player, so the next audio alert creates a new
        /// one; with no player it does nothing.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            try
            {

                if (player == null) return;
                player.controls.stop();
                player = null;
                MinimizeFootprint();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the Qibla Direction dialog modally and disposes it once it closes.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            try
            {

                frmQiblaDirection frm = new frmQiblaDirection();
                frm.ShowDialog();
                frm.Close();
                frm.Dispose();
                frm = null;
                MinimizeFootprint();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Colours the menu by theme and shows items by where the menu was opened from.
        /// </summary>
        private void MainMenu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                ContextMenuStrip cmenu = sender as ContextMenuStrip;
                if (Config.appConfig.AppTheme == ThemeType.White)
                    cmenu.BackColor = Color.White;
                else if (Config.appConfig.AppTheme == ThemeType.LightGreen)
                    cmenu.BackColor = Color.LightGreen;
                // Items[0] is Show Prayer Times and Items[10] is Always On Top. From the tray icon
                // SourceControl is null, so only Show appears. From the prayer-times window
                // SourceControl is that window, so only Always On Top appears.
                MainMenu.Items[0].Visible = (cmenu.SourceControl == null);
                MainMenu.Items[10].Visible = (cmenu.SourceControl != null);


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the prayer parameter dialog; after OK it saves the parameters and location, then
        /// either restarts the program or refreshes the open window, prt and the tooltip.
        /// </summary>
        private void miPrayerTimeParameters_Click(object sender, EventArgs e)
        {
            try
            {
                frmParameterSettings frm = new frmParameterSettings(Config.parameterConfig, Config.locationConfig);
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    // The new parameters and location are saved before the restart check, so a
                    // restart starts with them.
                    Config.parameterConfig = frm.SelectedSetting;
                    Config.locationConfig = frm.SelectedLocation;
                    Config.WriteLocationSettings();
                    Config.WritePrayerTimesParameters();
                    if (frm.chkRestart.Checked)
                    {
                        Config.isRestarting = true;
                        Config.WriteSettings("Application", "Restart", "true");

                        Application.Restart();
                        return;
                    }

                    if (pa != null)
                        if (!pa.IsDisposed)
                            if (pa.Visible)
                                pa.PrayerAlert();

                    prt = DataHelper.GetPrayerTimings(DateTime.Now.Date);
                    SetToolTip();
                }
                frm.Close();
                frm.Dispose();
                frm = null;

                MinimizeFootprint();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the Share Prayer Times dialog modally and disposes it once it closes.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            try
            {

                frmShare frm = new frmShare();
                frm.ShowDialog();
                frm.Close();
                frm.Dispose();
                frm = null;
                MinimizeFootprint();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The item has no CheckOnClick, so the click toggles it here; the change is stored in the
        /// configuration and written to disk in FormClosing.
        /// </summary>
        private void miAlwaysonTop_Click(object sender, EventArgs e)
        {
            miAlwaysonTop.Checked = !miAlwaysonTop.Checked;
            Config.appConfig.AlwaysOnTop = miAlwaysonTop.Checked;
        }

        /// <summary>
        /// Applies the check state to the prayer-times window if one exists, whether it changed by
        /// a click or in the constructor.
        /// </summary>
        private void miAlwaysonTop_CheckedChanged(object sender, EventArgs e)
        {
            if (pa == null) return;
            pa.TopMost = miAlwaysonTop.Checked;
        }

        /// <summary>
        /// Runs once a minute, so the tooltip picks up a new current prayer and the Hijri date
        /// change at Maghrib.
        /// </summary>
        private void tooltipTimer_Tick(object sender, EventArgs e)
        {
            SetToolTip();
        }

        /// <summary>
        /// Opens the Hijri year calendar for the current Hijri year.
        /// </summary>
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            try
            {

                // HijriCalendar.GetYear turns today's date into its Hijri year, which is the year
                // the calendar form opens on.
                frmYearCalendar frm = new frmYearCalendar(new System.Globalization.HijriCalendar().GetYear(DateTime.Now));
                frm.ShowDialog();
                frm.Close();
                frm.Dispose();
                frm = null;
                MinimizeFootprint();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the Quran reader maximized and without a modal loop, so it stays open next to the
        /// tray menu and is not disposed here.
        /// </summary>
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            try
            {

                frmAlQuran frm = new frmAlQuran();
                frm.WindowState = FormWindowState.Maximized;
                frm.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the About dialog modally and disposes it once it closes.
        /// </summary>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            try
            {

                frmAbout frm = new frmAbout();
                frm.ShowDialog();
                frm.Close();
                frm.Dispose();
                frm = null;
                MinimizeFootprint();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
