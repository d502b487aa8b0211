using System;
using System.IO;
using PrayerTimes.Resources;
using PrayerTimes.Settings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PrayerTimes.Tests
{
    /// <summary>
    /// One working folder for the whole run, joined as Program joins it: the Quran database path
    /// is fixed on first use, so every test shares it.
    /// </summary>
    internal static class Workspace
    {
        internal static readonly string Folder = Path.Combine(Path.GetTempPath(), "pt-tests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        static Workspace()
        {
            Config.WorkingFolder = Folder;
            Config.appConfig.connection = "data source=" + Folder + "loc.ptd";
            Assert.Equal("OK", ResourceControl.CheckAndUpdateDatabase(Folder));
        }

        /// <summary>
        /// Fresh settings: no ptc.pts, and every group read back from its defaults.
        /// </summary>
        internal static void Reset()
        {
            File.Delete(Folder + "ptc.pts");
            Config.ReadAllSettings();
            Config.ReadPrayerTimesWindowSettings();
        }
    }
}
