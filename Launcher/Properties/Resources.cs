/*
 * Exposes the tray menu's bitmaps by name from the resources tied to this class, looking each one
 * up again on every property read.
 */
using System.Drawing;
using System.Resources;

namespace PrayerTimes.Launcher.Properties
{
    /// <summary>
    /// The tray menu's pictures (blank placeholders).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Built from the type, so it reads the resource set named after this class; GetObject
        /// gives null for an unknown name, and the cast passes that null on.
        /// </summary>
        private static readonly ResourceManager manager = new ResourceManager(typeof(Resources));

        private static Bitmap Get(string name) { return (Bitmap)manager.GetObject(name); }

        internal static Bitmap Show { get { return Get("Show"); } }
        internal static Bitmap Book { get { return Get("Book"); } }
        internal static Bitmap Direction { get { return Get("Direction"); } }
        internal static Bitmap Calendar { get { return Get("Calendar"); } }
        internal static Bitmap Excel { get { return Get("Excel"); } }
        internal static Bitmap appsettings { get { return Get("appsettings"); } }
        internal static Bitmap Parameter { get { return Get("Parameter"); } }
        internal static Bitmap Stop { get { return Get("Stop"); } }
        internal static Bitmap Info { get { return Get("Info"); } }
        internal static Bitmap cross { get { return Get("cross"); } }
    }
}
