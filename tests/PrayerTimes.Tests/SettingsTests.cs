/*
 * Checks the settings store's round trip through the workspace settings file. Defaults appear when
 * no file exists. Written values survive replacing every in-memory group with a fresh object and
 * reading them back. Numeric defaults parse the same under a culture that uses a decimal comma.
 */
using System;
using System.Globalization;
using PrayerTimes.Settings;
using Xunit;

namespace PrayerTimes.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void MissingFileGivesDefaultsAndWrittenValuesReadBack()
        {
            // Reset deletes the settings file and rereads every group, so only defaults can show
            // here.
            Workspace.Reset();
            Assert.Equal("Karachi", Config.locationConfig.CityName);
            Assert.Equal(CustomMethodType.TimeInMinutes, Config.parameterConfig.CustomMethod);
            Assert.Equal(DaylightSavingMethod.None, Config.parameterConfig.daylightSaving);
            Assert.Null(Config.parameterConfig.DayLightSavingStart);
            Assert.Equal(PTBackground.Default, Config.displayConfig.Background);

            Config.appConfig.AppTheme = ThemeType.LightGreen;
            Config.appConfig.FajrAudioFile = "/sounds/fajr.mp3";
            Config.locationConfig.CityName = "Delhi";
            Config.locationConfig.Longitude = 77.209;
            Config.parameterConfig.TimeZoneID = TimeZoneInfo.FindSystemTimeZoneById("Asia/Kolkata");
            Config.parameterConfig.daylightSaving = DaylightSavingMethod.Instances;
            Config.parameterConfig.DayLightSavingStart = new DateTime(2024, 3, 31);
            Config.shareConfig.ImageType = 2;
            Config.displayConfig.Background = PTBackground.Image;
            Config.displayConfig.Transparency = 0.8;
            Config.WriteAllSettings();
            Config.WritePrayerTimesWindowSettings();
            Config.WriteSettings("Application", "Restart", "True");

            // Fresh objects drop the values still held in memory, so the assertions below can only
            // pass if the values came back from the file.
            Config.appConfig = new AppConfig();
            Config.locationConfig = new LocationConfig();
            Config.parameterConfig = new ParameterConfig();
            Config.shareConfig = new ShareConfig();
            Config.displayConfig = new WindowConfig();
            Config.ReadAllSettings();
            Config.ReadPrayerTimesWindowSettings();
            // The fresh AppConfig lost the connection Workspace set, and later tests share this
            // static Config, so it is pointed at the workspace database again.
            Config.appConfig.connection = "data source=" + Workspace.Folder + "loc.ptd";

            Assert.Equal(ThemeType.LightGreen, Config.appConfig.AppTheme);
            Assert.Equal("/sounds/fajr.mp3", Config.appConfig.FajrAudioFile);
            Assert.Equal("Delhi", Config.locationConfig.CityName);
            Assert.Equal(77.209, Config.locationConfig.Longitude);
            Assert.Equal("Asia/Kolkata", Config.parameterConfig.TimeZoneID.Id);
            Assert.Equal(DaylightSavingMethod.Instances, Config.parameterConfig.daylightSaving);
            Assert.Equal(new DateTime(2024, 3, 31), Config.parameterConfig.DayLightSavingStart);
            // The end date was never set, so it stays null after the round trip instead of picking
            // up a date.
            Assert.Null(Config.parameterConfig.DayLightSavingEnd);
            Assert.Equal(2, Config.shareConfig.ImageType);
            Assert.Equal(PTBackground.Image, Config.displayConfig.Background);
            Assert.Equal(0.8, Config.displayConfig.Transparency);
            Assert.Equal("True", Config.ReadSettings("Application", "Restart", "false"));
            // A key that was never written returns the caller's default.
            Assert.Equal("fallback", Config.ReadSettings("Application", "Missing", "fallback"));

            CultureInfo culture = CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma, so this catches reading that follows the current
            // culture, where 24.8419 would not come back unchanged.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Workspace.Reset();
                Assert.Equal(24.8419, Config.locationConfig.Latitude);
                Assert.Equal(67.13859, Config.locationConfig.Longitude);
                Assert.Equal(0.5, Config.displayConfig.Transparency);
            }
            finally
            {
                // The culture is restored even when an assertion fails, so other tests keep the
                // runner's culture.
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
