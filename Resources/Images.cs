using System.Drawing;
using System.Resources;

namespace PrayerTimes.Resources
{
    /// <summary>
    /// Pictures of the prayer window and the Qibla window (blank placeholders).
    /// </summary>
    internal static class Images
    {
        private static readonly ResourceManager manager = new ResourceManager(typeof(Images));

        internal static Bitmap Background { get { return (Bitmap)manager.GetObject("Background"); } }
        internal static Bitmap KABA { get { return (Bitmap)manager.GetObject("KABA"); } }
        internal static Bitmap QiblaDirection { get { return (Bitmap)manager.GetObject("QiblaDirection"); } }
    }
}
