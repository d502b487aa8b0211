using System;
using System.IO;
using System.Drawing;

namespace PrayerTimes.Resources
{
    public static class ResourceControl
    {
        /// <summary>
        /// Checks the and update database.
        /// </summary>
        /// <param name="path">The path.</param>
        public static string CheckAndUpdateDatabase(string path)
        {
            // Any exception from creating the folder or writing a file is returned as its message
            // text instead of thrown; callers must compare the result with "OK".
            try
            {
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);

                // The database path is joined with a leading backslash, so path must not end in
                // one, unlike CheckUpdateAudio, which expects a trailing separator.
                // Existing files are never overwritten, so a stale or corrupt copy stays until
                // deleted by hand.
                if (!File.Exists(path + @"\Alquran.ptd")) File.WriteAllBytes(path + @"\Alquran.ptd", Data.Alquran);

                if (!File.Exists(path + @"\loc.ptd")) File.WriteAllBytes(path + @"\loc.ptd", Data.PrayerTimes);

                return "OK";
            }
            catch (Exception ex)
            {
                return (ex.Message);
            }
        }

        /// <summary>
        /// Checks the and update the audio.
        /// </summary>
        /// <param name="path">The path.</param>
        public static string CheckUpdateAudio(string path)
        {
            try
            {
                // path is concatenated directly with "Audio", so it must end with a directory
                // separator; without one the folder becomes a sibling named like "xxxAudio".
                if (!Directory.Exists(path + "Audio"))
                {
                    Directory.CreateDirectory(path + "Audio");
                }

                // Each clip is checked separately, so a run that failed partway fills in only the
                // missing files next time.
                if (!File.Exists(path + @"Audio\DuaOnly.mp2")) File.WriteAllBytes(path + @"Audio\DuaOnly.mp2", Audio.DuaOnly);

                if (!File.Exists(path + @"Audio\DuroodEnd.mp2")) File.WriteAllBytes(path + @"Audio\DuroodEnd.mp2", Audio.DuroodEnd);

                if (!File.Exists(path + @"Audio\DuroodEndWithDua.mp2")) File.WriteAllBytes(path + @"Audio\DuroodEndWithDua.mp2", Audio.DuroodEndWithDua);

                if (!File.Exists(path + @"Audio\DuroodStart.mp2")) File.WriteAllBytes(path + @"Audio\DuroodStart.mp2", Audio.DuroodStart);

                return "OK";
            }
            catch (Exception ex)
            {
                return (ex.Message);
            }
        }

        /// <summary>
        /// Gets the background image.
        /// </summary>
        public static Bitmap BackgroundImage()
        {
            return Images.Background;
        }

        /// <summary>
        /// Gets the KABA image.
        /// </summary>
        public static Bitmap KABAImage()
        {
            return Images.KABA;
        }

        /// <summary>
        /// Gets the qibla direction image.
        /// </summary>
        public static Bitmap QiblaDirectionImage()
        {
            return Images.QiblaDirection;
        }
    }
}
