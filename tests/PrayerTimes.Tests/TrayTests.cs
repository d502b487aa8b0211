/*
 * Drives the tray form through the Ui helpers. FirstStart answers the settings dialogs shown on a
 * new user's first start. The tests then compare the alert window's labels with Data.DataHelper's
 * timings for today, open each menu window, and check alert audio through the play and stop
 * entries in WindowsMediaPlayer.Log. All tests share the static Config and the one settings file,
 * and each begins with Workspace.Reset through FirstStart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PrayerTimes.Launcher;
using PrayerTimes.Settings;
using WMPLib;
using Xunit;

namespace PrayerTimes.Tests
{
    public class TrayTests
    {
        /// <summary>
        /// First start as a new user: the parameters (Karachi's zone chosen) and the application
        /// settings (audio off) are confirmed.
        /// </summary>
        private static frmTray FirstStart()
        {
            // With no settings file, constructing the tray counts as a first start and opens the
            // setting dialogs.
            Workspace.Reset();
            frmTray tray = null;
            // The constructor blocks on modal dialogs, so Answer's timer fills them in while it
            // runs.
            Ui.Answer(() => tray = new frmTray(), other: f =>
            {
                if (f is frmParameterSettings)
                {
                    // On a first start the parameters cannot be cancelled, so the user is forced
                    // to confirm them.
                    Assert.False(((frmParameterSettings)f).cmdCancel.Enabled);
                    ComboBox zones = Ui.Get<ComboBox>(f, "cmbTimeZone");
                    // Single throws unless exactly one listed zone has this id.
                    zones.SelectedItem = zones.Items.Cast<TimeZoneInfo>().Single(z => z.Id == "Asia/Karachi");
                }
                else Ui.Get<CheckBox>(f, "chkAudio").Checked = false;
                Ui.Click(f, "cmdOk");
            });
            tray.Show();
            // Pumping messages lets the shown tray create and show its alert window.
            Application.DoEvents();
            return tray;
        }

        private static frmPrayerAlert Window(frmTray tray)
        {
            // The alert window is reached through the tray's field named pa.
            return Ui.Get<frmPrayerAlert>(tray, "pa");
        }

        [Fact]
        public void FirstStartAsksForSettingsThenShowsTheDaysTimes()
        {
            frmTray tray = FirstStart();
            Assert.Equal("Asia/Karachi", Config.ReadSettings("PrayerTimes", "TimeZone"));
            Assert.Equal("False", Config.ReadSettings("Alerts", "EnabledAudio"));
            frmPrayerAlert window = Window(tray);
            Assert.True(window.Visible);
            // With the default time format, times appear as 12-hour text such as 05:12 AM.
            Assert.Equal(DataHelperTime(t => t.FajrTime).ToString("hh:mm tt"), Ui.Get<Label>(window, "lblFajr").Text);
            // On Fridays the midday label names the Jumma prayer instead of Zuhr.
            Assert.Equal(DateTime.Today.DayOfWeek == DayOfWeek.Friday ? "Jumma Prayer" : "Zuhr", Ui.Get<Label>(window, "labelZuhr").Text);
            // The tick handler is invoked directly, so the test need not wait for the timer to
            // fill the date and current and next labels.
            Ui.Call(window, "tmrPrayerTime_Tick", null, EventArgs.Empty);
            Assert.NotEqual("", Ui.Get<Label>(window, "lblHijriDate").Text);
            Assert.StartsWith("Time of ", Ui.Get<Label>(window, "lblCurrent").Text);
            Assert.StartsWith("Next ", Ui.Get<Label>(window, "lblNext").Text);
            Assert.Equal(tray.ContextMenuStrip, window.ContextMenuStrip);
            // The link closes the window, which disposes it.
            Ui.Call(window, "linkLabel1_LinkClicked", null, null);
            Assert.True(window.IsDisposed);
            tray.Dispose();
        }

        private static DateTime DataHelperTime(Func<Data.PrayerTimings, DateTime> time)
        {
            // The expected times come from Data.DataHelper for today's date at midnight.
            return time(Data.DataHelper.GetPrayerTimings(DateTime.Now.Date));
        }

        [Fact]
        public void LaterStartReadsSettingsAndExitSavesThePosition()
        {
            // The first start leaves a settings file behind, so the tray built below reads it
            // instead of asking again.
            FirstStart().Dispose();
            // Time format 1 switches the labels to 24-hour text, as the HH:mm check below shows.
            Config.WriteSettings("Application", "TimeFormat", "1");
            Config.WriteSettings("ScreenLocation", "X", "40");
            Config.WriteSettings("ScreenLocation", "Y", "50");
            var tray = new frmTray();
            tray.Show();
            Application.DoEvents();
            frmPrayerAlert window = Window(tray);
            Assert.Equal(DataHelperTime(t => t.IshaTime).ToString("HH:mm"), Ui.Get<Label>(window, "lblIsha").Text);
            Assert.Equal(new Point(40, 50), window.Location);
            window.Location = new Point(70, 80);
            // Exiting writes the window's current location, so the moved position replaces 40,50.
            Ui.Click(tray, "miExit");
            Assert.Equal("70", Config.ReadSettings("ScreenLocation", "X"));
            Assert.Equal("80", Config.ReadSettings("ScreenLocation", "Y"));
        }

        [Fact]
        public void TrayMenuOpensEveryWindowAndNewParametersShowAtOnce()
        {
            frmTray tray = FirstStart();
            var opened = new List<string>();
            // Each item opens a modal window. Its name is recorded and the window closed, so the
            // order must match the list below.
            foreach (string item in new[] { "toolStripMenuItem3", "toolStripMenuItem5", "toolStripMenuItem4", "toolStripMenuItem1", "miSetting", "toolStripMenuItem7" })
                Ui.Answer(() => Ui.Click(tray, item), other: f => { opened.Add(f.Name); f.Close(); });
            Assert.Equal(new[] { "frmQiblaDirection", "frmYearCalendar", "frmShare", "frmExport", "frmAppsettings", "frmAbout" }, opened);
            // This item opens a window that is not modal, so Answer is not needed and the window
            // is found among the open forms and closed.
            Ui.Click(tray, "toolStripMenuItem6");
            Application.OpenForms.Cast<Form>().Single(f => f is frmAlQuran).Close();

            // Changing the city through the dialog must update the config, the window's labels and
            // the tray icon text at once, without a restart.
            Ui.Answer(() => Ui.Click(tray, "miPrayerTimeParameters"), other: f =>
            {
                Ui.Get<ComboBox>(f, "cmbCountry").Text = "Pakistan";
                Ui.Get<ComboBox>(f, "cmbCity").Text = "Lahore";
                Ui.Click(f, "cmdOk");
            });
            Assert.Equal("Lahore", Config.locationConfig.CityName);
            Assert.Equal(DataHelperTime(t => t.FajrTime).ToString("hh:mm tt"), Ui.Get<Label>(Window(tray), "lblFajr").Text);
            Assert.Contains("Time of ", Ui.Get<NotifyIcon>(tray, "PrayerIcon").Text);

            Ui.Click(tray, "miAlwaysonTop");
            // The menu item sets TopMost on the alert window itself.
            Assert.True(Window(tray).TopMost);
            Ui.Click(tray, "miShow");
            Assert.True(Window(tray).Visible);
            tray.Dispose();
        }

        /// <summary>
        /// A prayer's audio file, with audio alerts switched on.
        /// </summary>
        private static string AudioFile(string prayer)
        {
            // The file is left empty, since the assertions only compare the paths in the play log.
            string file = Path.Combine(Workspace.Folder, prayer + ".mp3");
            File.WriteAllText(file, "");
            Config.appConfig.EnableAudioAlert = true;
            return file;
        }

        [Fact]
        public void AlertPlaysThePrayersPlaylistAndStopAudioStopsIt()
        {
            frmTray tray = FirstStart();
            string asr = AudioFile("asr");
            Config.appConfig.AsrAudio = true;
            Config.appConfig.AsrAudioFile = asr;
            Config.appConfig.Durood = true;
            Config.appConfig.Duaa = false;
            // The log is cleared so that only this alert's entries are compared.
            WindowsMediaPlayer.Log.Clear();
            Ui.Call(tray, "DoAlert", AlertNames.Asr);
            // With Durood on, the prayer's file plays between the Durood start and end recordings.
            // Duaa being off adds nothing.
            Assert.Equal(new[] { "play " + Workspace.Folder + "Audio\\DuroodStart.mp2", "play " + asr, "play " + Workspace.Folder + "Audio\\DuroodEnd.mp2" }, WindowsMediaPlayer.Log);
            Ui.Click(tray, "toolStripMenuItem2");
            // The stop menu item ends playback, so stop is the last entry.
            Assert.Equal("stop", WindowsMediaPlayer.Log.Last());
            tray.Dispose();
        }

        [Fact]
        public void TimerFiresTheAlertAndCustomAlertsMoveItToItsSlot()
        {
            frmTray tray = FirstStart();
            string isha = AudioFile("isha");
            Config.appConfig.IshaAudio = true;
            Config.appConfig.IshaAudioFile = isha;
            Config.appConfig.Durood = Config.appConfig.Duaa = false;
            // The timer is set one second ahead, and the sleeps below wait 2.5 seconds for it.
            DateTime soon = DateTime.Now.AddSeconds(1);
            // The alert is moved off the requested time to a slot, so nothing should play. The
            // empty check is skipped when soon plus two seconds falls in a minute whose remainder
            // by 15 is 10: for example, 12:24:59 gives 12:25:01, and 25 % 15 = 10.
            bool slotPassed = soon.AddSeconds(2).Minute % 15 == 10;

            Config.appConfig.CustomAlert = true;
            WindowsMediaPlayer.Log.Clear();
            Ui.Call(tray, "SetUpTimer", soon, AlertNames.Isha, null);
            Thread.Sleep(2500);
            if (!slotPassed) Assert.Empty(WindowsMediaPlayer.Log);

            Config.appConfig.CustomAlert = false;
            // Without custom alerts, the alert fires at the requested time.
            Ui.Call(tray, "SetUpTimer", DateTime.Now.AddSeconds(1), AlertNames.Isha, null);
            Thread.Sleep(2500);
            Assert.DoesNotContain("play " + isha, WindowsMediaPlayer.Log); // the alert waits for the UI thread
            // Pumping messages lets the queued alert run, so the Isha file becomes the last play
            // entry.
            Application.DoEvents();
            Assert.Equal("play " + isha, WindowsMediaPlayer.Log.Last());
            tray.Dispose();
        }
    }
}
