/*
 * Drives the settings dialogs and the export window as a user would, setting controls by name and
 * clicking their buttons, and then checks what each form hands back or saves. frmParameterSettings
 * returns its choices through SelectedSetting and SelectedLocation, frmAppsettings and
 * frmCustomize save settings that Config reads again, and frmExport writes an Excel sheet. The
 * messages the forms show are collected and checked by their text. Nested dialogs are answered as
 * they open, such as the location form opened from the parameter settings and the parameter
 * settings opened from the export window. Each test starts with Workspace.Reset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OfficeOpenXml;
using PrayerTimes.Settings;
using WMPLib;
using Xunit;

namespace PrayerTimes.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// Picks the zone by its Id among the TimeZoneInfo items of cmbTimeZone; Single throws if
        /// the Id is missing or listed twice.
        /// </summary>
        private static void SelectTimeZone(Form form, string id)
        {
            ComboBox zones = Ui.Get<ComboBox>(form, "cmbTimeZone");
            zones.SelectedItem = zones.Items.Cast<TimeZoneInfo>().Single(z => z.Id == id);
        }

        [Fact]
        public void ParameterSettingsComeBackOnOkAndBadPlacesAreRefused()
        {
            Workspace.Reset();
            string noCities = Data.DataHelper.AddCountry("Testland " + Guid.NewGuid().ToString("N")).CountryName;
            var form = new frmParameterSettings(Config.parameterConfig, Config.locationConfig);
            form.Show();
            Ui.Get<ComboBox>(form, "cmbCountry").Text = noCities;
            // A country with no cities must leave the city list empty.
            Assert.Empty(Ui.Get<ComboBox>(form, "cmbCity").Items);
            Ui.Get<ComboBox>(form, "cmbCountry").Text = "India";
            Ui.Get<ComboBox>(form, "cmbCity").Text = "Delhi";
            // Choosing Delhi fills its latitude in from the places database.
            Assert.Equal("28.6139", Ui.Get<TextBox>(form, "txtLat").Text);
            ComboBox method = Ui.Get<ComboBox>(form, "cmbCalculationMethod");
            // Method 2 disables the Fajr degree box and method 6 enables it; with method 6,
            // SelectedSetting then reports Isha_Degree with 17 from the fields set below.
            method.SelectedIndex = 2;
            Assert.False(Ui.Get<ComboBox>(form, "cmbFajrDegrees").Enabled);
            method.SelectedIndex = 6;
            Assert.True(Ui.Get<ComboBox>(form, "cmbFajrDegrees").Enabled);
            Ui.Get<RadioButton>(form, "optDegrees").Checked = true;
            Ui.Get<ComboBox>(form, "cmbIshaaDegrees").Text = "17";
            Ui.Get<RadioButton>(form, "optShafaii").Checked = true;
            // Shafaii gives AsrMethod false, and Manual with a value of 1 gives
            // DaylightSavingMethod.Instances in the checks below.
            Ui.Get<RadioButton>(form, "optManual").Checked = true;
            Ui.Get<ComboBox>(form, "cmbDaylightSaving").Text = "1";

            SelectTimeZone(form, "Etc/UTC");
            // Etc/UTC is refused with a message, and the dialog does not close with OK.
            Assert.Contains("Invalid Time Zone", Ui.Answer(() => Ui.Click(form, "cmdOk")).Single());
            Assert.NotEqual(DialogResult.OK, form.DialogResult);

            SelectTimeZone(form, "Asia/Kolkata");
            Ui.Get<TextBox>(form, "txtLat").Text = "";
            // With the zone corrected, an empty latitude is refused next, with a message naming
            // Latitude.
            Assert.Contains("Latitude", Ui.Answer(() => Ui.Click(form, "cmdOk")).Single());
            Ui.Get<TextBox>(form, "txtLat").Text = "28.6139";

            // Once both are corrected, OK shows no message and sets DialogResult.OK.
            Assert.Empty(Ui.Answer(() => Ui.Click(form, "cmdOk")));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("Delhi", form.SelectedLocation.CityName);
            Assert.Equal(77.209, form.SelectedLocation.Longitude);
            Assert.Equal(6, form.SelectedSetting.CalculationMethod);
            Assert.Equal(CustomMethodType.Isha_Degree, form.SelectedSetting.CustomMethod);
            Assert.Equal(17, form.SelectedSetting.IshaaDegrees);
            Assert.False(form.SelectedSetting.AsrMethod);
            Assert.Equal(DaylightSavingMethod.Instances, form.SelectedSetting.daylightSaving);
            // Kolkata's standard offset is 5.5 hours; with the manual one-hour daylight-saving
            // entry, the dialog reports 4.5.
            Assert.Equal(4.5, form.SelectedSetting.timeZoneHours);
            // The dialog hands its choices back without changing Config.locationConfig, which
            // still holds Karachi.
            Assert.Equal("Karachi", Config.locationConfig.CityName);
            form.Dispose();
        }

        [Fact]
        public void LocationFoundOnTheMapIsAddedToThePlaces()
        {
            Workspace.Reset();
            var location = new frmLocation();
            location.Show();
            // Finding a location by position copies its longitude into the text box exactly as
            // given.
            location.FindLocationByPosition(24.8419, 67.13859);
            Assert.Equal("67.13859", location.txtLng.Text);
            var map = Ui.Get<Control>(location, "map");
            // A click 100 pixels right of the map's centre, at its middle height, moves the
            // longitude east past 67.2 and leaves the latitude as it was.
            Ui.Call(location, "map_MouseClick", map, new MouseEventArgs(MouseButtons.Left, 1, map.Width / 2 + 100, map.Height / 2, 0));
            Assert.True(Convert.ToDouble(location.txtLng.Text) > 67.2);
            Assert.Equal("24.84190", location.txtLat.Text);
            location.FindLocationOnMap("Atlantis");
            Assert.Contains("not found", Ui.Get<Label>(location, "lblStatus").Text);
            location.Dispose();

            var settings = new frmParameterSettings(Config.parameterConfig, Config.locationConfig);
            settings.Show();
            string city = "Newtown" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The link opens frmLocation, which is answered here with a new city under Pakistan, a
            // map click at the top-left corner and then OK.
            var messages = Ui.Answer(() => Ui.Call(settings, "lnkLocation_LinkClicked", null, null), other: f =>
            {
                var opened = (frmLocation)f;
                opened.cmbCountry.Text = "Pakistan";
                opened.cmbCity.Text = city;
                Ui.Call(opened, "map_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Ui.Click(opened, "cmdOk");
            });
            // Saving the new place shows one message and fills the settings form with the new
            // city; its longitude, taken from the top-left click, lies west of 67.13.
            Assert.Equal("New Location Updated", messages.Single());
            Assert.Equal(city, Ui.Get<ComboBox>(settings, "cmbCity").Text);
            Assert.True(Convert.ToDouble(Ui.Get<TextBox>(settings, "txtLog").Text) < 67.13);
            settings.Dispose();
        }

        [Fact]
        public void ApplicationSettingsAreSavedAndAudioPlaysThroughThePlayer()
        {
            Workspace.Reset();
            var form = new frmAppsettings();
            form.Show();
            // OK with no audio files chosen is refused with a message about Audio, and the form
            // stays open.
            Assert.Contains("Audio", Ui.Answer(() => Ui.Click(form, "cmdOk")).Single());
            Assert.NotEqual(DialogResult.OK, form.DialogResult);

            string audio = Path.Combine(Workspace.Folder, "fajr.mp3");
            // The same empty file serves all five prayers, and the form accepts it when OK is
            // clicked below.
            File.WriteAllText(audio, "");
            foreach (string prayer in new[] { "Fajr", "Zuhr", "Asr", "Maghrib", "Isha" })
                Ui.Get<TextBox>(form, "txt" + prayer).Text = audio;
            Ui.Get<ComboBox>(form, "cmbTheme").SelectedItem = ThemeType.LightGreen;
            Ui.Get<ComboBox>(form, "cmbTimeFormat").SelectedIndex = 1;
            Ui.Get<ComboBox>(form, "cmbHijriMonthLanguage").SelectedIndex = 2;
            Ui.Get<CheckBox>(form, "chkDua").Checked = false;
            Ui.Get<CheckBox>(form, "chkClockAdjust").Checked = true;
            Ui.Get<ComboBox>(form, "cmbClockAdjust").Text = "5";
            Ui.Get<CheckBox>(form, "chkCustomAlert").Checked = true;
            Ui.Get<DateTimePicker>(form, "dtZuhrTime").Value = DateTime.Today.AddHours(13.5);

            // Log is static and shared by every player, so it is cleared before the test expects
            // exactly one play line for the Fajr file and one stop line from Pause.
            WindowsMediaPlayer.Log.Clear();
            Ui.Click(form, "cmdFajrAudio");
            Ui.Click(form, "cmdPause");
            Assert.Equal(new[] { "play " + audio, "stop" }, WindowsMediaPlayer.Log);

            Ui.Click(form, "cmdOk");
            Assert.Equal(DialogResult.OK, form.DialogResult);
            form.Dispose();
            // A fresh AppConfig is filled from the saved settings, so each value below must have
            // been written on OK; 13.5 hours after midnight is saved as 13:30.
            Config.appConfig = new AppConfig();
            Config.ReadAppSettings();
            Assert.Equal(ThemeType.LightGreen, Config.appConfig.AppTheme);
            Assert.Equal(1, Config.appConfig.TimeFormat);
            Assert.Equal(2, Config.appConfig.HijriMonthLanguage);
            Assert.False(Config.appConfig.Duaa);
            Assert.Equal(5, Config.appConfig.ClockAdjustMinutes);
            Assert.True(Config.appConfig.CustomAlert);
            Assert.Equal("13:30", Config.appConfig.FixedZuhrTime);
            Assert.Equal(audio, Config.appConfig.IshaAudioFile);
            // After appConfig was replaced, its connection is pointed back at loc.ptd in
            // Workspace.Folder, the places database the other tests use.
            Config.appConfig.connection = "data source=" + Workspace.Folder + "loc.ptd";
        }

        [Fact]
        public void PrayerWindowLookIsSavedAndReadOnTheNextOpening()
        {
            Workspace.Reset();
            var form = new frmCustomize();
            form.Show();
            Ui.Get<TrackBar>(form, "tbTransparency").Value = 70;
            Ui.Get<RadioButton>(form, "optBackSolidColor").Checked = true;
            // The colours are set on the preview labels directly; the fore colour of lblBack3 is
            // what comes back as DetailColor.
            Ui.Get<Label>(form, "lblBackColor").BackColor = Color.Red;
            Ui.Get<Label>(form, "lblBack3").ForeColor = Color.Navy;
            Ui.Click(form, "cmdOk");
            form.Dispose();

            // displayConfig is replaced before the second form opens, so that form can only show
            // these values if they were saved.
            Config.displayConfig = new WindowConfig();
            form = new frmCustomize();
            Assert.Equal(70, Ui.Get<TrackBar>(form, "tbTransparency").Value);
            Assert.True(Ui.Get<RadioButton>(form, "optBackSolidColor").Checked);
            // The colours are compared by ToArgb because Color equality also compares the name,
            // and a colour read back from settings need not be the named Color.Red.
            Assert.Equal(Color.Red.ToArgb(), Ui.Get<Label>(form, "lblBackColor").BackColor.ToArgb());
            Assert.Equal(Color.Navy.ToArgb(), Config.displayConfig.DetailColor);
            form.Dispose();
        }

        [Fact]
        public void ExportWritesOneRowPerDayWithItsOwnParameters()
        {
            Workspace.Reset();
            var form = new frmExport();
            // The date pickers are fetched before ShowDialog so that the steps below can change
            // the range while the form is modal.
            var from = Ui.Get<DateTimePicker>(form, "dtFrom");
            var to = Ui.Get<DateTimePicker>(form, "dtTo");
            from.Value = new DateTime(2024, 3, 10);
            string file = Path.Combine(Workspace.Folder, "export" + Guid.NewGuid().ToString("N") + ".xlsx");
            bool openAfterSettings = false;
            string zoneShown = null;
            // The handler is called for the export window and for the parameter dialog that it
            // opens; the dialog is answered with the Karachi zone and OK. The export steps are an
            // end date before the start, a valid range under the starting zone, Change Settings,
            // OK again and then Close.
            List<string> messages = Ui.Answer(() => form.ShowDialog(), file, f =>
            {
                if (f is frmParameterSettings)
                {
                    SelectTimeZone(f, "Asia/Karachi");
                    Ui.Click(f, "cmdOk");
                }
                else Ui.Steps(f,
                    () => { to.Value = new DateTime(2024, 3, 1); Ui.Click(form, "cmdOk"); },
                    () => { to.Value = new DateTime(2024, 3, 16); Ui.Click(form, "cmdOk"); },
                    () => Ui.Click(form, "cmdParameter"),
                    () =>
                    {
                        openAfterSettings = form.Visible;
                        zoneShown = Ui.Get<Label>(form, "lblTimeZone").Text;
                        Ui.Click(form, "cmdOk");
                    },
                    () => form.Close());
            });
            // The messages come in step order: the date-range refusal, then the zone refusal, then
            // only the export prompt, because the parameter dialog adds none.
            Assert.Equal("Invalid Date Range", messages[0]);
            Assert.Contains("Invalid Time Zone", messages[1]);
            Assert.True(openAfterSettings, "the export window stays open after Change Settings");
            // The window shows the zone chosen in the dialog while Config keeps Etc/UTC, so the
            // change holds only for this export.
            Assert.Equal(TimeZoneInfo.FindSystemTimeZoneById("Asia/Karachi").DisplayName, zoneShown);
            Assert.Equal("Etc/UTC", Config.parameterConfig.TimeZoneID.Id);
            Assert.Equal(new[] { "Prayer Times Exported. Open Now?" }, messages.Skip(2));
            using (var package = new ExcelPackage(new FileInfo(file)))
            {
                var sheet = package.Workbook.Worksheets.First();
                // Data starts on row 5 under the header on row 4, so 10 to 16 March, seven days,
                // end on row 11; column 7 is Zuhr, whose times beginning with 12: show that the
                // Karachi zone was used.
                Assert.Equal(11, sheet.Dimension.End.Row);
                Assert.Equal(new DateTime(2024, 3, 10), sheet.Cells[5, 1].GetValue<DateTime>());
                Assert.Equal(new DateTime(2024, 3, 16), sheet.Cells[11, 1].GetValue<DateTime>());
                Assert.Equal("Zuhr", sheet.Cells[4, 7].Text);
                Assert.StartsWith("12:", sheet.Cells[5, 7].Text);
            }
            form.Dispose();
        }
    }
}
