/*
 * Exercises the data layer against the SQLite files in Workspace.Folder: listing and adding
 * countries and cities, the first ids handed out in an empty place database, and prayer times for
 * Karachi and for Delhi's half-hour zone. Settings are changed through the static Config objects
 * that DataHelper reads, so the timing tests call Workspace.Reset first, and the place test
 * restores the connection string in a finally block. Times are checked for their order and against
 * published values with a five-minute margin.
 */
using System;
using System.IO;
using System.Data.SQLite;
using System.Linq;
using PrayerTimes.Data;
using PrayerTimes.Resources;
using PrayerTimes.Settings;
using Xunit;

namespace PrayerTimes.Tests
{
    public class DataTests
    {
        [Fact]
        public void DatabasesAreWrittenAndPlacesListedAndAdded()
        {
            Assert.True(File.Exists(Workspace.Folder + "Alquran.ptd"));
            // CheckUpdateAudio must report OK and leave the audio files under an Audio folder, of
            // which this one must be non-empty.
            Assert.Equal("OK", ResourceControl.CheckUpdateAudio(Workspace.Folder));
            Assert.True(new FileInfo(Path.Combine(Workspace.Folder, "Audio", "DuroodStart.mp2")).Length > 0);
            var countries = DataHelper.CountryList();
            Country pakistan = countries.Single(c => c.CountryName == "Pakistan");
            City karachi = DataHelper.CityList(pakistan.CountryID).Single(c => c.CityName == "Karachi");
            Assert.Equal(24.84190, karachi.Latitude);

            // Adding a name that already exists returns the stored country with its id and adds no
            // row, so the list keeps its count.
            Country again = DataHelper.AddCountry("Pakistan");
            Assert.Equal(pakistan.CountryID, again.CountryID);
            Assert.Equal(countries.Count, DataHelper.CountryList().Count);

            Country added = DataHelper.AddCountry("Testland " + Guid.NewGuid().ToString("N"));
            // A new id is one more than the largest existing id: if the highest were 250, the new
            // country would get 251.
            Assert.Equal(countries.Max(c => c.CountryID) + 1, added.CountryID);
            City town = DataHelper.AddCity("Testtown", added.CountryID, 10.5, 20.25);
            Assert.Equal("Testtown", DataHelper.CityList(added.CountryID).Single().CityName);
            // A city name that is already stored returns the existing city, even when it comes
            // with another country id and other coordinates.
            Assert.Equal(town.CityID, DataHelper.AddCity("Testtown", 0, 0, 0).CityID);

            // The copy keeps the tables of loc.ptd; its rows are then deleted, so the first ids in
            // empty tables can be checked without touching loc.ptd.
            string empty = Workspace.Folder + "empty" + Guid.NewGuid().ToString("N") + ".ptd";
            File.Copy(Workspace.Folder + "loc.ptd", empty);
            string places = Config.appConfig.connection;
            Config.appConfig.connection = "data source=" + empty;
            using (var connection = new SQLiteConnection(Config.appConfig.connection))
            {
                connection.Open();
                new SQLiteCommand("Delete From City; Delete From Country", connection).ExecuteNonQuery();
            }
            try
            {
                // On empty tables the first country and the first city both get id 1.
                Assert.Equal(1, DataHelper.AddCountry("Firstland").CountryID);
                Assert.Equal(1, DataHelper.AddCity("Firsttown", 1, 1, 1).CityID);
            }
            finally
            {
                // Restored in finally so that a failed assertion does not leave later tests
                // reading the emptied copy.
                Config.appConfig.connection = places;
            }
        }

        [Fact]
        public void KarachiDayRisesInOrderNearPublishedTimes()
        {
            Workspace.Reset();
            Config.parameterConfig.TimeZoneID = TimeZoneInfo.FindSystemTimeZoneById("Asia/Karachi");
            PrayerTimings day = DataHelper.GetPrayerTimings(new DateTime(2024, 1, 15));
            // The nine times must rise strictly in this order, from Fajr to Isha.
            DateTime[] times = { day.FajrTime, day.SunriseTime, day.IshraqChashtTime, day.NoonTime, day.ZuhrTime, day.AsrTime, day.SunsetTime, day.MaghribTime, day.IshaTime };
            for (int i = 1; i < times.Length; i++) Assert.True(times[i] > times[i - 1], "time " + i);
            AssertNear("05:58", day.FajrTime);
            AssertNear("07:18", day.SunriseTime);
            AssertNear("12:41", day.ZuhrTime);
            AssertNear("16:27", day.AsrTime);
            AssertNear("18:03", day.SunsetTime);
            AssertNear("19:23", day.IshaTime);

            // Every time of tomorrow still lies ahead of now, so the next time is expected to be
            // tomorrow's Fajr itself.
            PrayerTimings tomorrow = DataHelper.GetPrayerTimings(DateTime.Today.AddDays(1));
            Assert.Equal(AlertNames.Fajr, tomorrow.NextTimeOf);
            Assert.Equal(tomorrow.FajrTime, tomorrow.NextTime);
        }

        [Fact]
        public void HalfHourZoneWithSystemLocaleKeepsTheHalfHour()
        {
            Workspace.Reset();
            Config.locationConfig.Latitude = 28.6139;
            Config.locationConfig.Longitude = 77.2090;
            TimeZoneInfo india = TimeZoneInfo.FindSystemTimeZoneById("Asia/Kolkata");
            Config.parameterConfig.TimeZoneID = india;
            // Asia/Kolkata is UTC+5:30 and has no daylight saving, so with SystemLocale the half
            // hour must carry into the times, putting Delhi's sunrise on 21 June near 05:24.
            Config.parameterConfig.daylightSaving = DaylightSavingMethod.SystemLocale;
            var date = new DateTime(2024, 6, 21);
            PrayerTimings day = DataHelper.GetPrayerTimings(date);
            AssertNear("05:24", day.SunriseTime);

            // The range is inclusive at both ends: 21 to 23 June gives three rows, and the last
            // one is dated 23 June.
            var rows = DataHelper.GetPrayerTimings(date, date.AddDays(2), true, 1, india, DaylightSavingMethod.SystemLocale, 0,
                28.6139, 77.2090, 0, 1, 1, CustomMethodType.TimeInMinutes, 0, 0, 60, null, null, 20, 1, 1, 2);
            Assert.Equal(3, rows.Count);
            Assert.Equal(day.SunriseTime.ToString("HH:mm"), rows[0].Sunrise);
            Assert.Equal(date.AddDays(2), rows[2].Date);
            Assert.Equal("15 Zulhijjah, 1445", rows[0].HijriDate);

            // Compared with the call above, the first 1 after the coordinates becomes 0 and the
            // last argument goes from 2 to 0; the results then show 12-hour times ending in PM and
            // the Hijri month in Arabic script.
            var twelveHour = DataHelper.GetPrayerTimings(date, date, true, 1, india, DaylightSavingMethod.SystemLocale, 0,
                28.6139, 77.2090, 0, 0, 1, CustomMethodType.TimeInMinutes, 0, 0, 60, null, null, 20, 1, 1, 0);
            Assert.EndsWith("PM", twelveHour.Single().Maghrib);
            Assert.Equal("15 ذو الحجة, 1445", twelveHour.Single().HijriDate);
        }

        /// <summary>
        /// Compares only the time of day with an HH:mm string, allowing five minutes either way;
        /// for example, 05:58 against an actual 06:02 is 4 minutes off and passes.
        /// </summary>
        private static void AssertNear(string expected, DateTime actual)
        {
            double minutes = Math.Abs((actual.TimeOfDay - TimeSpan.Parse(expected)).TotalMinutes);
            Assert.True(minutes <= 5, "expected about " + expected + ", got " + actual.ToString("HH:mm"));
        }
    }
}
