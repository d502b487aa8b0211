/*
 * Plain settings holders whose defaults sit in their initialisers: application behaviour,
 * location, prayer-time calculation parameters, proxy, share-image colours and window colours.
 * Only the location and parameter types have behaviour, a MemberwiseClone copy; the rest just hold
 * values.
 */
using System;
using System.Drawing;

namespace PrayerTimes.Settings
{
    public class AppConfig
    {
        /// <summary>
        /// SQLite connection string of loc.ptd, set at start-up.
        /// </summary>
        public string connection { get; set; }
        /// <summary>
        /// Defaults to DefaultSystem, the first enum value, which leaves the designer colours in
        /// place.
        /// </summary>
        public ThemeType AppTheme { get; set; }
        public bool StartWithWindows { get; set; } = true;
        public bool StartUpDisplay { get; set; } = true;
        public int TimeFormat { get; set; }
        public int AdjustHijriDays { get; set; }
        public bool AlwaysOnTop { get; set; }
        public int HijriMonthLanguage { get; set; }
        public bool HijriAtMaghrib { get; set; } = true;
        public int ClockAdjustMinutes { get; set; }
        public int DisplayX { get; set; } = -10;
        public int DisplayY { get; set; } = -10;
        public bool EnableAlert { get; set; } = true;
        public bool EnableAudioAlert { get; set; } = true;
        public bool Durood { get; set; } = true;
        public bool Duaa { get; set; } = true;
        public bool FajrAudio { get; set; } = true;
        public bool ZuhrAudio { get; set; } = true;
        public bool AsrAudio { get; set; } = true;
        public bool MaghribAudio { get; set; } = true;
        public bool IshaAudio { get; set; } = true;
        public string FajrAudioFile { get; set; } = "";
        public string ZuhrAudioFile { get; set; } = "";
        public string AsrAudioFile { get; set; } = "";
        public string MaghribAudioFile { get; set; } = "";
        public string IshaAudioFile { get; set; } = "";
        public bool CustomAlert { get; set; }
        /// <summary>
        /// Kept as a 24-hour hour:minute string, not as a parsed time.
        /// </summary>
        public string FixedZuhrTime { get; set; } = "13:00";
    }

    public class LocationConfig
    {
        public string CountryName { get; set; } = "Pakistan";
        public string CityName { get; set; } = "Karachi";
        public double Latitude { get; set; } = 24.84190;
        public double Longitude { get; set; } = 67.13859;

        /// <summary>
        /// Returns a new object with the same values; every member here is a string or a double, so
        /// the copy shares nothing that can change.
        /// </summary>
        public LocationConfig ShallowCopy()
        {
            return (LocationConfig)MemberwiseClone();
        }
    }

    public class ParameterConfig
    {
        /// <summary>
        /// True is the Hanafi Asr (shadow twice the length), false the Shafii.
        /// </summary>
        public bool AsrMethod { get; set; } = true;
        public int CalculationMethod { get; set; } = 1;
        public CustomMethodType CustomMethod { get; set; } = CustomMethodType.TimeInMinutes;
        public double FajrDegrees { get; set; }
        public double IshaaDegrees { get; set; }
        public int IshaaMinutes { get; set; } = 60;
        public TimeZoneInfo TimeZoneID { get; set; } = TimeZoneInfo.Local;
        public DaylightSavingMethod daylightSaving { get; set; }
        public double daylightSavingHours { get; set; }
        /// <summary>
        /// Read once, when the object is made, from the local zone's standard offset, so daylight
        /// saving is not included; e.g. a zone at UTC+05:30 gives 5.5.
        /// </summary>
        public double timeZoneHours { get; set; } = TimeZoneInfo.Local.BaseUtcOffset.TotalHours;
        /// <summary>
        /// Both stay null until set; daylightSaving defaults to None, the first enum value.
        /// </summary>
        public DateTime? DayLightSavingStart { get; set; }
        public DateTime? DayLightSavingEnd { get; set; }
        public int HigherLatAdjustment { get; set; } = 1;
        public int IshraqMinutes { get; set; } = 20;
        public int ZuhrMinutes { get; set; } = 1;
        public int MaghribMinutes { get; set; } = 1;

        /// <summary>
        /// Copies the values into a new object; the TimeZoneInfo reference is shared rather than
        /// cloned, while numbers, flags, enums and nullable dates are copied.
        /// </summary>
        public ParameterConfig ShallowCopy()
        {
            return (ParameterConfig)MemberwiseClone();
        }
    }

    public class InternetConfig
    {
        public bool ProxyEnabled { get; set; }
        public string ProxyAddress { get; set; } = "";
        /// <summary>
        /// The port is held as text, like the address.
        /// </summary>
        public string ProxyPort { get; set; } = "";
        public bool ProxyLogin { get; set; }
        public string ProxyUser { get; set; } = "";
        public string ProxyPassword { get; set; } = "";
        public string MapProvider { get; set; }
    }

    /// <summary>
    /// Colours are ARGB integers.
    /// </summary>
    public class ShareConfig
    {
        /// <summary>
        /// Each colour is the signed integer from Color.ToArgb, e.g. black is -16777216
        /// (0xFF000000); Color.FromArgb turns it back into a Color.
        /// </summary>
        public int DescColor { get; set; } = Color.Blue.ToArgb();
        public string ImageFileName { get; set; } = "Custom Image";
        public string ImageFilePath { get; set; } = "";
        public int ImageType { get; set; }
        public int ShareType { get; set; }
        public int SolidBackColor { get; set; } = Color.Cyan.ToArgb();
        public int TimeDetailColor { get; set; } = Color.DarkGreen.ToArgb();
        public int TitleColor { get; set; } = Color.Black.ToArgb();
    }

    /// <summary>
    /// The prayer-times window; Background holds a PTBackground value.
    /// </summary>
    public class WindowConfig
    {
        public double Transparency { get; set; } = 0.5;
        public int DescColor { get; set; } = Color.Blue.ToArgb();
        public string BackgroundImageFile { get; set; } = "Custom Image";
        /// <summary>
        /// 0 is PTBackground.Default.
        /// </summary>
        public int Background { get; set; }
        public int BackgroundColor { get; set; } = Color.Cyan.ToArgb();
        public int DetailColor { get; set; } = Color.DarkGreen.ToArgb();
        public int TitleColor { get; set; } = Color.Black.ToArgb();
    }
}
