using System.Resources;

namespace PrayerTimes.Resources
{
    /// <summary>
    /// The Durood and Dua clips of the alert playlist (short silent MPEG audio).
    /// </summary>
    internal static class Audio
    {
        private static readonly ResourceManager manager = new ResourceManager(typeof(Audio));

        internal static byte[] DuaOnly { get { return (byte[])manager.GetObject("DuaOnly"); } }
        internal static byte[] DuroodEnd { get { return (byte[])manager.GetObject("DuroodEnd"); } }
        internal static byte[] DuroodEndWithDua { get { return (byte[])manager.GetObject("DuroodEndWithDua"); } }
        internal static byte[] DuroodStart { get { return (byte[])manager.GetObject("DuroodStart"); } }
    }
}
