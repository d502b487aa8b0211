using System.Resources;

namespace PrayerTimes.Resources
{
    /// <summary>
    /// The two databases that ResourceControl writes to the working folder.
    /// </summary>
    internal static class Data
    {
        private static readonly ResourceManager manager = new ResourceManager(typeof(Data));

        internal static byte[] Alquran { get { return (byte[])manager.GetObject("Alquran"); } }
        internal static byte[] PrayerTimes { get { return (byte[])manager.GetObject("PrayerTimes"); } }
    }
}
