/*
 * Keeps the program's settings in shared static objects and moves them to and from a single INI
 * file, ptc.pts, which sits in WorkingFolder. Each Read method opens the file, fills one or more
 * of the config objects, and swallows any exception, so a failure partway through leaves the
 * remaining fields as they were. Each Write method opens the file, writes the matching keys, and
 * lets exceptions reach the caller. WorkingFolder has to be assigned before any of these calls. A
 * Read usually runs before a Write, or else the Write stores whatever values the objects hold in
 * memory. A few helpers read or write one key, and compare two files' last-write times.
 */
using System;
using PrayerTimes;
using System.IO;
using GMap.NET.MapProviders;
using System.ComponentModel;

namespace PrayerTimes.Settings
{
    /// <summary>
    /// Holds every setting as static state, so any part of the program sees the same objects. Every
    /// method builds a new iniFile on the same path and disposes it before returning, so the class
    /// keeps no file handle between calls. Section and key names are spelled out again in each Read
    /// method and each Write method. A key that is renamed in one place has to be renamed in every
    /// other place, or the new name is never read back.
    /// </summary>
    public static class Config
    {
        #region Var
        /// <summary>
        /// Base folder for ptc.pts. The file name is appended directly with no separator, so this
        /// value needs its trailing directory separator. While it is still null, the concatenation
        /// gives just "ptc.pts", a path relative to the process's current directory.
        /// </summary>
        public static string WorkingFolder;
        /// <summary>
        /// Holds the Application, ScreenLocation and Alerts keys. ReadAppSettings and
        /// WriteApplicationSettings share this object, and so do ReadAllSettings and
        /// WriteAllSettings.
        /// </summary>
        public static AppConfig appConfig = new AppConfig();
        /// <summary>
        /// Holds the Location section: country, city, latitude and longitude.
        /// </summary>
        public static LocationConfig locationConfig = new LocationConfig();
        /// <summary>
        /// Holds the PrayerTimes section, which covers the calculation method, angles, minute
        /// offsets, time zone and daylight-saving data.
        /// </summary>
        public static ParameterConfig parameterConfig = new ParameterConfig();
        /// <summary>
        /// Holds the InternetConnection section. The proxy password is written back to the file
        /// exactly as it is held here.
        /// </summary>
        public static InternetConfig internetConfig = new InternetConfig();
        public static ShareConfig shareConfig = new ShareConfig();
        /// <summary>
        /// Holds the DisplayConfig section. Only ReadPrayerTimesWindowSettings and
        /// WritePrayerTimesWindowSettings touch it; neither ReadAllSettings nor WriteAllSettings
        /// includes it.
        /// </summary>
        public static WindowConfig displayConfig = new WindowConfig();
        public static Boolean isRestarting = false;
        #endregion

        #region Accessory Functions
        /// <summary>
        /// Reads one key and falls back to DefaultValue when the stored value is null, empty or
        /// whitespace-only. For example, a stored value of three spaces returns DefaultValue.
        /// DefaultValue may itself be null. Unlike the bulk readers, this method has no try/catch,
        /// so a failure in iniFile reaches the caller.
        /// </summary>
        public static string ReadSettings(string section, string key, string DefaultValue = null)
        {
            string val;
            // Uses the two-argument IniReadValue, so any fallback comes from the check below and
            // not from iniFile.
            using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))
            {
                val = ini.IniReadValue(section, key);
                // The IsNullOrWhiteSpace test alone already covers the other three conditions.
                if (val == "" || val == null || String.IsNullOrEmpty(val) || String.IsNullOrWhiteSpace(val))
                {
                    val = DefaultValue;
                }
            }
            return val;
        }
        #endregion

        #region Read Functions
        /// <summary>
        /// Loads the Application, Location, ScreenLocation, PrayerTimes, Alerts, InternetConnection
        /// and Sharing sections in that order. The DisplayConfig section is not included. The lines
        /// repeat those in the per-section readers, so key names and defaults have to be kept in
        /// step between them.
        /// </summary>
        public static void ReadAllSettings()
        {
            // A single catch covers every assignment. If, say, the TimeZone value is unknown,
            // FindSystemTimeZoneById throws. Every field assigned after that point, including all
            // of Alerts, InternetConnection and Sharing, then keeps its previous value, and the
            // caller gets no signal.
            try
            {
                using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))
                {
                    //Application Settings
                    appConfig.AppTheme = (ThemeType)Enum.Parse(typeof(ThemeType), ini.IniReadValue("Application", "Theme", "0"));
                    // Convert.ToBoolean matches "true" and "false" without regard to case, so the
                    // "True" and "False" text that bool.ToString writes reads back correctly. Any
                    // other text throws and ends the load.
                    appConfig.StartWithWindows = Convert.ToBoolean(ini.IniReadValue("Application", "StartWithWindows", "true"));
                    appConfig.StartUpDisplay = Convert.ToBoolean(ini.IniReadValue("Application", "StartUpDisplay", "true"));
                    // Integer keys throw a FormatException on non-numeric text, which also stops
                    // the rest of the load.
                    appConfig.TimeFormat = Convert.ToInt32(ini.IniReadValue("Application", "TimeFormat", "0"));
                    appConfig.AdjustHijriDays = Convert.ToInt32(ini.IniReadValue("Application", "AdjustHijriDays", "0"));
                    appConfig.AlwaysOnTop = Convert.ToBoolean(ini.IniReadValue("Application", "AlwaysOnTop", "false"));
                    appConfig.HijriMonthLanguage = Convert.ToInt32(ini.IniReadValue("Application", "HijriMonthLanguage", "0"));
                    appConfig.HijriAtMaghrib = Convert.ToBoolean(ini.IniReadValue("Application", "HijriAtMaghrib", "true"));
                    appConfig.ClockAdjustMinutes = Convert.ToInt32(ini.IniReadValue("Application", "ClockAdjustMinutes", "0"));

                    //Location Settings
                    locationConfig.CountryName = ini.IniReadValue("Location", "Country", "Pakistan");
                    // Location strings are taken as stored, with no parsing, so they cannot throw.
                    locationConfig.CityName = ini.IniReadValue("Location", "City", "Karachi");
                    // Doubles are parsed with the current culture, and the writers format them
                    // with the current culture too. A file written under a culture that uses a
                    // comma decimal separator fails to load under one that uses a point, and the
                    // reverse. The defaults are formatted with the current culture as well.
                    locationConfig.Latitude = Convert.ToDouble(ini.IniReadValue("Location", "Latitude", 24.84190.ToString()));
                    // The key is spelled "Lognitude" in both readers and both writers. Stored
                    // files depend on that exact spelling.
                    locationConfig.Longitude = Convert.ToDouble(ini.IniReadValue("Location", "Lognitude", 67.13859.ToString()));

                    //Screen Location
                    appConfig.DisplayX = Convert.ToInt32(ini.IniReadValue("ScreenLocation", "X", "-10"));
                    // When there is no stored position, the default of -10 is used on both axes.
                    appConfig.DisplayY = Convert.ToInt32(ini.IniReadValue("ScreenLocation", "Y", "-10"));

                    //Prayer Times Calculation Parameters
                    parameterConfig.AsrMethod = Convert.ToBoolean(ini.IniReadValue("PrayerTimes", "AsrMethod", "true"));
                    // CalculationMethod and HigherLatAdjustment are stored as plain integers, and
                    // this code attaches no meaning to their numbers.
                    parameterConfig.CalculationMethod = Convert.ToInt32(ini.IniReadValue("PrayerTimes", "CalculationMethod", "1"));
                    // Enum.Parse accepts both a member name and a numeric string. The writers
                    // store the name through ToString(), while the default "1" is numeric, and
                    // either form parses.
                    parameterConfig.CustomMethod = (CustomMethodType)Enum.Parse(typeof(CustomMethodType), ini.IniReadValue("PrayerTimes", "CustomMethod", "1"));
                    parameterConfig.FajrDegrees = Convert.ToDouble(ini.IniReadValue("PrayerTimes", "FajrDegrees", "0"));
                    parameterConfig.IshaaDegrees = Convert.ToDouble(ini.IniReadValue("PrayerTimes", "IshaaDegrees", "0"));
                    parameterConfig.IshaaMinutes = Convert.ToInt32(ini.IniReadValue("PrayerTimes", "IshaaMinutes", "60"));
                    // The saved time-zone Id is looked up among the system's zones. The default is
                    // the local zone's own Id, so a fresh file always resolves. An Id that the
                    // machine does not know throws here.
                    parameterConfig.TimeZoneID = TimeZoneInfo.FindSystemTimeZoneById(ini.IniReadValue("PrayerTimes", "TimeZone", TimeZoneInfo.Local.Id));
                    // The default "0" selects the enum member whose value is zero, or, if none is
                    // defined, the raw value 0.
                    parameterConfig.daylightSaving = (DaylightSavingMethod)Enum.Parse(typeof(DaylightSavingMethod), ini.IniReadValue("PrayerTimes", "DayLightSavingMethod", "0"));
                    parameterConfig.daylightSavingHours = Convert.ToDouble(ini.IniReadValue("PrayerTimes", "DayLightSavingHours", "0"));
                    // The default comes from the local zone's base offset in hours. For example,
                    // UTC+05:00 gives "5", and UTC+05:30 gives "5.5" under a culture that uses a
                    // point as its decimal separator.
                    parameterConfig.timeZoneHours = Convert.ToDouble(ini.IniReadValue("PrayerTimes", "TimeZoneHours", TimeZoneInfo.Local.BaseUtcOffset.TotalHours.ToString()));
                    // A missing or unparseable date becomes null, because getDateFromString turns
                    // every failure into null and never throws.
                    parameterConfig.DayLightSavingStart = getDateFromString(ini.IniReadValue("PrayerTimes", "DayLightSavingStart", null));
                    parameterConfig.DayLightSavingEnd = getDateFromString(ini.IniReadValue("PrayerTimes", "DayLightSavingEnd",null));
                    parameterConfig.HigherLatAdjustment = Convert.ToInt32(ini.IniReadValue("PrayerTimes", "HigherLatAdjustment", "1"));
                    parameterConfig.IshraqMinutes = Convert.ToInt32(ini.IniReadValue("PrayerTimes", "IshraaqChaashtMinutes", "20"));
                    parameterConfig.ZuhrMinutes = Convert.ToInt32(ini.IniReadValue("PrayerTimes", "ZuhrMinutes", "1"));
                    // The two minute offsets default to 1, and Ishraq defaults to 20. The key name
                    // IshraaqChaashtMinutes is not the same as the field name IshraqMinutes.
                    parameterConfig.MaghribMinutes = Convert.ToInt32(ini.IniReadValue("PrayerTimes", "MaghribMinutes", "1"));
                    
                    //Alert
                    appConfig.EnableAlert = Convert.ToBoolean(ini.IniReadValue("Alerts", "Enabled", "true"));
                    appConfig.EnableAudioAlert = Convert.ToBoolean(ini.IniReadValue("Alerts", "EnabledAudio", "true"));
                    appConfig.Durood = Convert.ToBoolean(ini.IniReadValue("Alerts", "Durood", "true"));
                    appConfig.Duaa = Convert.ToBoolean(ini.IniReadValue("Alerts", "Duaa", "true"));
                    appConfig.FajrAudio = Convert.ToBoolean(ini.IniReadValue("Alerts", "FajrAudio", "true"));
                    appConfig.ZuhrAudio = Convert.ToBoolean(ini.IniReadValue("Alerts", "ZuhrAudio", "true"));
                    appConfig.AsrAudio = Convert.ToBoolean(ini.IniReadValue("Alerts", "AsrAudio", "true"));
                    appConfig.MaghribAudio = Convert.ToBoolean(ini.IniReadValue("Alerts", "MaghribAudio", "true"));
                    appConfig.IshaAudio = Convert.ToBoolean(ini.IniReadValue("Alerts", "IshaAudio", "true"));
                    // An audio file path defaults to an empty string and is used as stored, with
                    // no check that the file exists.
                    appConfig.FajrAudioFile = ini.IniReadValue("Alerts", "FajrAudioFile", "");
                    appConfig.ZuhrAudioFile = ini.IniReadValue("Alerts", "ZuhrAudioFile", "");
                    appConfig.AsrAudioFile = ini.IniReadValue("Alerts", "AsrAudioFile", "");
                    appConfig.MaghribAudioFile = ini.IniReadValue("Alerts", "MaghribAudioFile", "");
                    appConfig.IshaAudioFile = ini.IniReadValue("Alerts", "IshaAudioFile", "");
                    appConfig.CustomAlert = Convert.ToBoolean(ini.IniReadValue("Alerts", "CustomizeAlert", "false"));
                    // FixedZuhrTime is kept as text such as "13:00" and is not parsed here, so a
                    // malformed value loads without error.
                    appConfig.FixedZuhrTime = ini.IniReadValue("Alerts", "FixedZuhrTime", "13:00");

                    //Internet Connection
                    internetConfig.ProxyEnabled = Convert.ToBoolean(ini.IniReadValue("InternetConnection", "ProxyEnabled", "false"));
                    internetConfig.ProxyAddress = ini.IniReadValue("InternetConnection", "ProxyAddress", "");
                    internetConfig.ProxyPort = ini.IniReadValue("InternetConnection", "ProxyPort", "");
                    internetConfig.ProxyLogin = Convert.ToBoolean(ini.IniReadValue("InternetConnection", "ProxyLogin", "false"));
                    // The field's current in-memory value is passed as the default, not a literal,
                    // so what this yields for a missing key depends on what the object held
                    // before.
                    internetConfig.ProxyUser = ini.IniReadValue("InternetConnection", "ProxyUser", internetConfig.ProxyUser);
                    internetConfig.ProxyPassword = ini.IniReadValue("InternetConnection", "ProxyPassword", "");
                    // The default is the Google provider's Id turned into a string, and the value
                    // is stored as text.
                    internetConfig.MapProvider = ini.IniReadValue("InternetConnection", "MapProvider", GoogleMapProvider.Instance.Id.ToString());

                    //Share Settings
                    shareConfig.DescColor = Convert.ToInt32(ini.IniReadValue("Sharing", "DescColor", System.Drawing.Color.Blue.ToArgb().ToString()));
                    // The image name defaults to "Custom Image", and the path defaults to empty.
                    shareConfig.ImageFileName = ini.IniReadValue("Sharing", "ImageFileName", "Custom Image");
                    shareConfig.ImageFilePath = ini.IniReadValue("Sharing", "ImageFilePath", "");
                    shareConfig.ImageType = Convert.ToInt32(ini.IniReadValue("Sharing", "ImageType", "0"));
                    shareConfig.ShareType = Convert.ToInt32(ini.IniReadValue("Sharing", "ShareType", "0"));
                    // Colors are stored as signed 32-bit ARGB integers. An opaque color has its
                    // top byte set to 0xFF, so the number is negative. For example, Black is
                    // 0xFF000000, stored as -16777216, and Blue is 0xFF0000FF, stored as
                    // -16776961.
                    shareConfig.SolidBackColor = Convert.ToInt32(ini.IniReadValue("Sharing", "SolidBackColor", System.Drawing.Color.Cyan.ToArgb().ToString()));
                    shareConfig.TimeDetailColor = Convert.ToInt32(ini.IniReadValue("Sharing", "TimeDetailColor", System.Drawing.Color.DarkGreen.ToArgb().ToString()));
                    shareConfig.TitleColor = Convert.ToInt32(ini.IniReadValue("Sharing", "TitleColor", System.Drawing.Color.Black.ToArgb().ToString()));
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reloads only appConfig, meaning the Application, ScreenLocation and Alerts keys, with
        /// the same defaults as ReadAllSettings. The assignments run in a slightly different order,
        /// but each key is still read on its own.
        /// </summary>
        public static void ReadAppSettings()
        {
            // Any exception is swallowed, just as in ReadAllSettings, so a bad value leaves the
            // later appConfig fields as they were.
            try
            {
                using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))
                {
                    appConfig.AppTheme = (ThemeType)Enum.Parse(typeof(ThemeType), ini.IniReadValue("Application", "Theme", "0"));
                    appConfig.StartWithWindows = Convert.ToBoolean(ini.IniReadValue("Application", "StartWithWindows", "true"));
                    appConfig.StartUpDisplay = Convert.ToBoolean(ini.IniReadValue("Application", "StartUpDisplay", "true"));
                    appConfig.TimeFormat = Convert.ToInt32(ini.IniReadValue("Application", "TimeFormat", "0"));
                    appConfig.AlwaysOnTop = Convert.ToBoolean(ini.IniReadValue("Application", "AlwaysOnTop", "false"));
                    appConfig.AdjustHijriDays = Convert.ToInt32(ini.IniReadValue("Application", "AdjustHijriDays", "0"));
                    appConfig.HijriMonthLanguage = Convert.ToInt32(ini.IniReadValue("Application", "HijriMonthLanguage", "0"));
                    appConfig.HijriAtMaghrib = Convert.ToBoolean(ini.IniReadValue("Application", "HijriAtMaghrib", "true"));
                    appConfig.ClockAdjustMinutes = Convert.ToInt32(ini.IniReadValue("Application", "ClockAdjustMinutes", "0"));

                    //Screen Location
                    appConfig.DisplayX = Convert.ToInt32(ini.IniReadValue("ScreenLocation", "X", "-10"));
                    // The screen position is read here, but WriteApplicationSettings does not
                    // write it; only WriteAllSettings stores the X and Y keys.
                    appConfig.DisplayY = Convert.ToInt32(ini.IniReadValue("ScreenLocation", "Y", "-10"));

                    //Alert
                    appConfig.EnableAlert = Convert.ToBoolean(ini.IniReadValue("Alerts", "Enabled", "true"));
                    appConfig.EnableAudioAlert = Convert.ToBoolean(ini.IniReadValue("Alerts", "EnabledAudio", "true"));
                    appConfig.Durood = Convert.ToBoolean(ini.IniReadValue("Alerts", "Durood", "true"));
                    appConfig.Duaa = Convert.ToBoolean(ini.IniReadValue("Alerts", "Duaa", "true"));
                    appConfig.FajrAudio = Convert.ToBoolean(ini.IniReadValue("Alerts", "FajrAudio", "true"));
                    appConfig.ZuhrAudio = Convert.ToBoolean(ini.IniReadValue("Alerts", "ZuhrAudio", "true"));
                    appConfig.AsrAudio = Convert.ToBoolean(ini.IniReadValue("Alerts", "AsrAudio", "true"));
                    appConfig.MaghribAudio = Convert.ToBoolean(ini.IniReadValue("Alerts", "MaghribAudio", "true"));
                    appConfig.IshaAudio = Convert.ToBoolean(ini.IniReadValue("Alerts", "IshaAudio", "true"));
                    appConfig.FajrAudioFile = ini.IniReadValue("Alerts", "FajrAudioFile", "");
                    appConfig.ZuhrAudioFile = ini.IniReadValue("Alerts", "ZuhrAudioFile", "");
                    appConfig.AsrAudioFile = ini.IniReadValue("Alerts", "AsrAudioFile", "");
                    appConfig.MaghribAudioFile = ini.IniReadValue("Alerts", "MaghribAudioFile", "");
                    appConfig.IshaAudioFile = ini.IniReadValue("Alerts", "IshaAudioFile", "");
                    appConfig.CustomAlert = Convert.ToBoolean(ini.IniReadValue("Alerts", "CustomizeAlert", "false"));
                    appConfig.FixedZuhrTime = ini.IniReadValue("Alerts", "FixedZuhrTime", "13:00");
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reloads only the Location section. A latitude that cannot be parsed throws and leaves
        /// the longitude unchanged.
        /// </summary>
        public static void ReadLocationSettings()
        {
            try
            {
                using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))
                {
                    //Location Settings
                    locationConfig.CountryName = ini.IniReadValue("Location", "Country", "Pakistan");
                    locationConfig.CityName = ini.IniReadValue("Location", "City", "Karachi");
                    // Parsing depends on the culture in the same way as in ReadAllSettings.
                    locationConfig.Latitude = Convert.ToDouble(ini.IniReadValue("Location", "Latitude", 24.84190.ToString()));
                    locationConfig.Longitude = Convert.ToDouble(ini.IniReadValue("Location", "Lognitude", 67.13859.ToString()));
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reloads only the PrayerTimes section, with the same defaults and the same order as
        /// ReadAllSettings.
        /// </summary>
        public static void ReadParameterSettings()
        {
            try
            {
                using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))
                {
                    //Prayer Times Calculation Parameters
                    parameterConfig.AsrMethod = Convert.ToBoolean(ini.IniReadValue("PrayerTimes", "AsrMethod", "true"));
                    parameterConfig.CalculationMethod = Convert.ToInt32(ini.IniReadValue("PrayerTimes", "CalculationMethod", "1"));
                    // The default "1" is numeric, while saved files hold a member name, and
                    // Enum.Parse accepts both forms.
                    parameterConfig.CustomMethod = (CustomMethodType)Enum.Parse(typeof(CustomMethodType), ini.IniReadValue("PrayerTimes", "CustomMethod", "1"));
                    parameterConfig.FajrDegrees = Convert.ToDouble(ini.IniReadValue("PrayerTimes", "FajrDegrees", "0"));
                    parameterConfig.IshaaDegrees = Convert.ToDouble(ini.IniReadValue("PrayerTimes", "IshaaDegrees", "0"));
                    parameterConfig.IshaaMinutes = Convert.ToInt32(ini.IniReadValue("PrayerTimes", "IshaaMinutes", "60"));
                    // An unknown zone Id throws here, and because of the swallowing catch, every
                    // PrayerTimes field after it keeps its old value.
                    parameterConfig.TimeZoneID = TimeZoneInfo.FindSystemTimeZoneById(ini.IniReadValue("PrayerTimes", "TimeZone", TimeZoneInfo.Local.Id));
                    parameterConfig.daylightSaving = (DaylightSavingMethod)Enum.Parse(typeof(DaylightSavingMethod), ini.IniReadValue("PrayerTimes", "DayLightSavingMethod", "0"));
                    parameterConfig.daylightSavingHours = Convert.ToDouble(ini.IniReadValue("PrayerTimes", "DayLightSavingHours", "0"));
                    // The local base offset is the fallback. It is formatted with the current
                    // culture, as all of the doubles in this file are.
                    parameterConfig.timeZoneHours = Convert.ToDouble(ini.IniReadValue("PrayerTimes", "TimeZoneHours", TimeZoneInfo.Local.BaseUtcOffset.TotalHours.ToString()));
                    // An empty stored value, which is what the writers produce for a null date,
                    // reads back as null.
                    parameterConfig.DayLightSavingStart = getDateFromString(ini.IniReadValue("PrayerTimes", "DayLightSavingStart",null));
                    parameterConfig.DayLightSavingEnd = getDateFromString(ini.IniReadValue("PrayerTimes", "DayLightSavingEnd", null));
                    parameterConfig.HigherLatAdjustment = Convert.ToInt32(ini.IniReadValue("PrayerTimes", "HigherLatAdjustment", "1"));
                    parameterConfig.IshraqMinutes = Convert.ToInt32(ini.IniReadValue("PrayerTimes", "IshraaqChaashtMinutes", "20"));
                    parameterConfig.ZuhrMinutes = Convert.ToInt32(ini.IniReadValue("PrayerTimes", "ZuhrMinutes", "1"));
                    parameterConfig.MaghribMinutes = Convert.ToInt32(ini.IniReadValue("PrayerTimes", "MaghribMinutes", "1"));
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reloads only the InternetConnection section. A ProxyEnabled or ProxyLogin value that is
        /// not a boolean stops the rest of the section from loading.
        /// </summary>
        public static void ReadInternetSettings()
        {
            try
            {
                using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))
                {
                    //Internet Connection
                    internetConfig.ProxyEnabled = Convert.ToBoolean(ini.IniReadValue("InternetConnection", "ProxyEnabled", "false"));
                    internetConfig.ProxyAddress = ini.IniReadValue("InternetConnection", "ProxyAddress", "");
                    internetConfig.ProxyPort = ini.IniReadValue("InternetConnection", "ProxyPort", "");
                    internetConfig.ProxyLogin = Convert.ToBoolean(ini.IniReadValue("InternetConnection", "ProxyLogin", "false"));
                    // As in ReadAllSettings, the current ProxyUser value is passed in as the
                    // default.
                    internetConfig.ProxyUser = ini.IniReadValue("InternetConnection", "ProxyUser", internetConfig.ProxyUser);
                    internetConfig.ProxyPassword = ini.IniReadValue("InternetConnection", "ProxyPassword", "");
                    internetConfig.MapProvider = ini.IniReadValue("InternetConnection", "MapProvider", GoogleMapProvider.Instance.Id.ToString());
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reloads only the Sharing section, and the color integers are parsed as signed values.
        /// </summary>
        public static void ReadShareingSettings()
        {
            try
            {
                using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))
                {
                    //Share Settings
                    shareConfig.DescColor = Convert.ToInt32(ini.IniReadValue("Sharing", "DescColor", System.Drawing.Color.Blue.ToArgb().ToString()));
                    shareConfig.ImageFileName = ini.IniReadValue("Sharing", "ImageFileName", "Custom Image");
                    shareConfig.ImageFilePath = ini.IniReadValue("Sharing", "ImageFilePath","");
                    shareConfig.ImageType = Convert.ToInt32(ini.IniReadValue("Sharing", "ImageType", "0"));
                    shareConfig.ShareType = Convert.ToInt32(ini.IniReadValue("Sharing", "ShareType", "0"));
                    // The default is Cyan's ARGB value, written as a decimal string.
                    shareConfig.SolidBackColor = Convert.ToInt32(ini.IniReadValue("Sharing", "SolidBackColor", System.Drawing.Color.Cyan.ToArgb().ToString()));
                    shareConfig.TimeDetailColor = Convert.ToInt32(ini.IniReadValue("Sharing", "TimeDetailColor", System.Drawing.Color.DarkGreen.ToArgb().ToString()));
                    shareConfig.TitleColor = Convert.ToInt32(ini.IniReadValue("Sharing", "TitleColor", System.Drawing.Color.Black.ToArgb().ToString()));
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reloads the DisplayConfig section. The bulk reader does not cover this section, so this
        /// method is the only way it gets loaded.
        /// </summary>
        public static void ReadPrayerTimesWindowSettings()
        {
            try
            {
                using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))
                {
                    //Display Window Config
                    displayConfig.Transparency = Convert.ToDouble(ini.IniReadValue("DisplayConfig", "Transparency", 0.5.ToString()));
                    // The display colors use the same signed ARGB integer form and the same
                    // default colors as the Sharing section.
                    displayConfig.DescColor = Convert.ToInt32(ini.IniReadValue("DisplayConfig", "DescColor", System.Drawing.Color.Blue.ToArgb().ToString()));
                    // BackgroundImageFile defaults to the same "Custom Image" text as the sharing
                    // image name.
                    displayConfig.BackgroundImageFile = ini.IniReadValue("DisplayConfig", "BackgroundImageFile", "Custom Image");
                    displayConfig.Background = Convert.ToInt32(ini.IniReadValue("DisplayConfig", "Background", "0"));
                    displayConfig.BackgroundColor = Convert.ToInt32(ini.IniReadValue("DisplayConfig", "BackgroundColor", System.Drawing.Color.Cyan.ToArgb().ToString()));
                    displayConfig.DetailColor = Convert.ToInt32(ini.IniReadValue("DisplayConfig", "DetailColor", System.Drawing.Color.DarkGreen.ToArgb().ToString()));
                    displayConfig.TitleColor = Convert.ToInt32(ini.IniReadValue("DisplayConfig", "TitleColor", System.Drawing.Color.Black.ToArgb().ToString()));
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Turns stored text into a date by parsing it with the current culture. Null, empty or
        /// unparseable text gives null instead of an exception.
        /// </summary>
        private static DateTime? getDateFromString(string vl)
        {
            DateTime dt;
            try
            {
                // The "dd-MMM-yyyy" text written by the writers uses month abbreviations from the
                // current culture, so it parses back only under a culture whose abbreviations
                // match.
                if (DateTime.TryParse(vl, out dt))
                    return dt;
                else
                    return null;
            }
            catch 
            {
                return null;
            }
            
        }
        #endregion

        #region Write Functions
        /// <summary>
        /// Writes every section except DisplayConfig. There is no catch, so the first failure stops
        /// the remaining keys from being written and is passed on to the caller.
        /// </summary>
        public static void WriteAllSettings()
        {
            // One iniFile instance serves every write in this method and is disposed when the
            // block ends.
            using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))
            {
                //Application Settings
                ini.IniWriteValue("Application", "Theme", appConfig.AppTheme.ToString());
                ini.IniWriteValue("Application", "StartWithWindows", appConfig.StartWithWindows.ToString());
                ini.IniWriteValue("Application", "StartUpDisplay", appConfig.StartUpDisplay.ToString());
                ini.IniWriteValue("Application", "TimeFormat", appConfig.TimeFormat.ToString());
                ini.IniWriteValue("Application", "AdjustHijriDays", appConfig.AdjustHijriDays.ToString());
                ini.IniWriteValue("Application", "HijriMonthLanguage", appConfig.HijriMonthLanguage.ToString());
                ini.IniWriteValue("Application", "HijriAtMaghrib", appConfig.HijriAtMaghrib.ToString());
                ini.IniWriteValue("Application", "AlwaysOnTop", appConfig.AlwaysOnTop.ToString());
                ini.IniWriteValue("Application", "ClockAdjustMinutes", appConfig.ClockAdjustMinutes.ToString());

                //Location Settings
                ini.IniWriteValue("Location", "Country", locationConfig.CountryName);
                ini.IniWriteValue("Location", "City", locationConfig.CityName);
                // Doubles are written with the current culture's decimal separator, which is the
                // counterpart of the parsing described in ReadAllSettings.
                ini.IniWriteValue("Location", "Latitude", locationConfig.Latitude.ToString());
                // The key spelling "Lognitude" here has to stay the same as in the readers.
                ini.IniWriteValue("Location", "Lognitude", locationConfig.Longitude.ToString());

                //Screen Location
                ini.IniWriteValue("ScreenLocation", "X", appConfig.DisplayX.ToString());
                // Screen coordinates are written here and nowhere else in this class.
                ini.IniWriteValue("ScreenLocation", "Y", appConfig.DisplayY.ToString());

                //Prayer Times Calculation Parameters
                ini.IniWriteValue("PrayerTimes", "AsrMethod", parameterConfig.AsrMethod.ToString());
                ini.IniWriteValue("PrayerTimes", "CalculationMethod", parameterConfig.CalculationMethod.ToString());
                ini.IniWriteValue("PrayerTimes", "CustomMethod", parameterConfig.CustomMethod.ToString());
                ini.IniWriteValue("PrayerTimes", "FajrDegrees", parameterConfig.FajrDegrees.ToString());
                ini.IniWriteValue("PrayerTimes", "IshaaDegrees", parameterConfig.IshaaDegrees.ToString());
                ini.IniWriteValue("PrayerTimes", "IshaaMinutes", parameterConfig.IshaaMinutes.ToString());
                // The zone's Id is written instead of its offset, so the reader can look it up
                // again. A null TimeZoneID throws at this line.
                ini.IniWriteValue("PrayerTimes", "TimeZone", parameterConfig.TimeZoneID.Id);
                ini.IniWriteValue("PrayerTimes", "DayLightSavingMethod", parameterConfig.daylightSaving.ToString());
                ini.IniWriteValue("PrayerTimes", "DayLightSavingHours", parameterConfig.daylightSavingHours.ToString());
                ini.IniWriteValue("PrayerTimes", "TimeZoneHours", parameterConfig.timeZoneHours.ToString());
                // A null date is written as an empty string, and ReadParameterSettings turns that
                // back into null. Any other date is written in the "dd-MMM-yyyy" format: a
                // two-digit day, the culture's abbreviated month name, and a four-digit year,
                // joined by hyphens.
                if(parameterConfig.DayLightSavingStart == null)
                    ini.IniWriteValue("PrayerTimes", "DayLightSavingStart", "");
                else
                    ini.IniWriteValue("PrayerTimes", "DayLightSavingStart", (parameterConfig.DayLightSavingStart ?? DateTime.Now.Date).ToString("dd-MMM-yyyy"));
                if (parameterConfig.DayLightSavingEnd == null)
                    ini.IniWriteValue("PrayerTimes", "DayLightSavingEnd", "");
                else
                    ini.IniWriteValue("PrayerTimes", "DayLightSavingEnd", (parameterConfig.DayLightSavingEnd ?? DateTime.Now.Date).ToString("dd-MMM-yyyy"));
                // The key is written as IshraaqChaashtMinutes, which matches the key the readers
                // use.
                ini.IniWriteValue("PrayerTimes", "HigherLatAdjustment", parameterConfig.HigherLatAdjustment.ToString());
                ini.IniWriteValue("PrayerTimes", "IshraaqChaashtMinutes", parameterConfig.IshraqMinutes.ToString());
                ini.IniWriteValue("PrayerTimes", "ZuhrMinutes", parameterConfig.ZuhrMinutes.ToString());
                ini.IniWriteValue("PrayerTimes", "MaghribMinutes", parameterConfig.MaghribMinutes.ToString());

                //Alert
                ini.IniWriteValue("Alerts", "Enabled", appConfig.EnableAlert.ToString());
                ini.IniWriteValue("Alerts", "EnabledAudio", appConfig.EnableAudioAlert.ToString());
                ini.IniWriteValue("Alerts", "Durood", appConfig.Durood.ToString());
                ini.IniWriteValue("Alerts", "Duaa", appConfig.Duaa.ToString());
                ini.IniWriteValue("Alerts", "FajrAudio", appConfig.FajrAudio.ToString());
                ini.IniWriteValue("Alerts", "ZuhrAudio", appConfig.ZuhrAudio.ToString());
                ini.IniWriteValue("Alerts", "AsrAudio", appConfig.AsrAudio.ToString());
                ini.IniWriteValue("Alerts", "MaghribAudio", appConfig.MaghribAudio.ToString());
                ini.IniWriteValue("Alerts", "IshaAudio", appConfig.IshaAudio.ToString());
                ini.IniWriteValue("Alerts", "FajrAudioFile", appConfig.FajrAudioFile);
                ini.IniWriteValue("Alerts", "ZuhrAudioFile", appConfig.ZuhrAudioFile);
                ini.IniWriteValue("Alerts", "AsrAudioFile", appConfig.AsrAudioFile);
                ini.IniWriteValue("Alerts", "MaghribAudioFile", appConfig.MaghribAudioFile);
                ini.IniWriteValue("Alerts", "IshaAudioFile", appConfig.IshaAudioFile);
                // The boolean is written under the key CustomizeAlert, which is not the same as
                // the field name CustomAlert.
                ini.IniWriteValue("Alerts", "CustomizeAlert", appConfig.CustomAlert.ToString());
                ini.IniWriteValue("Alerts", "FixedZuhrTime", appConfig.FixedZuhrTime);

                //Internet Connection
                ini.IniWriteValue("InternetConnection", "ProxyEnabled", internetConfig.ProxyEnabled.ToString());
                ini.IniWriteValue("InternetConnection", "ProxyAddress", internetConfig.ProxyAddress);
                ini.IniWriteValue("InternetConnection", "ProxyPort", internetConfig.ProxyPort);
                ini.IniWriteValue("InternetConnection", "ProxyLogin", internetConfig.ProxyLogin.ToString());
                // A null ProxyUser or other null string is passed straight to IniWriteValue, and
                // what happens then depends on iniFile.
                ini.IniWriteValue("InternetConnection", "ProxyUser", internetConfig.ProxyUser);
                ini.IniWriteValue("InternetConnection", "ProxyPassword", internetConfig.ProxyPassword);
                ini.IniWriteValue("InternetConnection", "MapProvider", internetConfig.MapProvider);

                //Share Settings
                ini.IniWriteValue("Sharing", "DescColor", shareConfig.DescColor.ToString());
                ini.IniWriteValue("Sharing", "ImageFileName", shareConfig.ImageFileName);
                ini.IniWriteValue("Sharing", "ImageFilePath", shareConfig.ImageFilePath);
                ini.IniWriteValue("Sharing", "ImageType", shareConfig.ImageType.ToString());
                ini.IniWriteValue("Sharing", "ShareType", shareConfig.ShareType.ToString());
                ini.IniWriteValue("Sharing", "SolidBackColor", shareConfig.SolidBackColor.ToString());
                ini.IniWriteValue("Sharing", "TimeDetailColor", shareConfig.TimeDetailColor.ToString());
                ini.IniWriteValue("Sharing", "TitleColor", shareConfig.TitleColor.ToString());
            }
        }
        /// <summary>
        /// Writes the Application and Alerts keys from appConfig. It does not write the
        /// ScreenLocation keys, although ReadAppSettings reads them.
        /// </summary>
        public static void WriteApplicationSettings()
        {
            // As in every writer, exceptions reach the caller.
            using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))
            {
                ini.IniWriteValue("Application", "Theme", appConfig.AppTheme.ToString());
                ini.IniWriteValue("Application", "StartWithWindows", appConfig.StartWithWindows.ToString());
                ini.IniWriteValue("Application", "StartUpDisplay", appConfig.StartUpDisplay.ToString());
                ini.IniWriteValue("Application", "TimeFormat", appConfig.TimeFormat.ToString());
                ini.IniWriteValue("Application", "AdjustHijriDays", appConfig.AdjustHijriDays.ToString());
                ini.IniWriteValue("Application", "HijriMonthLanguage", appConfig.HijriMonthLanguage.ToString());
                ini.IniWriteValue("Application", "HijriAtMaghrib", appConfig.HijriAtMaghrib.ToString());
                ini.IniWriteValue("Application", "AlwaysOnTop", appConfig.AlwaysOnTop.ToString());
                ini.IniWriteValue("Application", "ClockAdjustMinutes", appConfig.ClockAdjustMinutes.ToString());

                //Alert
                ini.IniWriteValue("Alerts", "Enabled", appConfig.EnableAlert.ToString());
                ini.IniWriteValue("Alerts", "EnabledAudio", appConfig.EnableAudioAlert.ToString());
                ini.IniWriteValue("Alerts", "Durood", appConfig.Durood.ToString());
                ini.IniWriteValue("Alerts", "Duaa", appConfig.Duaa.ToString());
                ini.IniWriteValue("Alerts", "FajrAudio", appConfig.FajrAudio.ToString());
                ini.IniWriteValue("Alerts", "ZuhrAudio", appConfig.ZuhrAudio.ToString());
                ini.IniWriteValue("Alerts", "AsrAudio", appConfig.AsrAudio.ToString());
                ini.IniWriteValue("Alerts", "MaghribAudio", appConfig.MaghribAudio.ToString());
                ini.IniWriteValue("Alerts", "IshaAudio", appConfig.IshaAudio.ToString());
                ini.IniWriteValue("Alerts", "FajrAudioFile", appConfig.FajrAudioFile);
                ini.IniWriteValue("Alerts", "ZuhrAudioFile", appConfig.ZuhrAudioFile);
                ini.IniWriteValue("Alerts", "AsrAudioFile", appConfig.AsrAudioFile);
                ini.IniWriteValue("Alerts", "MaghribAudioFile", appConfig.MaghribAudioFile);
                ini.IniWriteValue("Alerts", "IshaAudioFile", appConfig.IshaAudioFile);
                ini.IniWriteValue("Alerts", "CustomizeAlert", appConfig.CustomAlert.ToString());
                ini.IniWriteValue("Alerts", "FixedZuhrTime", appConfig.FixedZuhrTime);
            }
        }
        /// <summary>
        /// Writes only the InternetConnection section, including the proxy password as it is held
        /// in memory.
        /// </summary>
        public static void WriteInternetSettings()
        {
            using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))
            {
                //Internet Connection
                ini.IniWriteValue("InternetConnection", "ProxyEnabled", internetConfig.ProxyEnabled.ToString());
                ini.IniWriteValue("InternetConnection", "ProxyAddress", internetConfig.ProxyAddress);
                ini.IniWriteValue("InternetConnection", "ProxyPort", internetConfig.ProxyPort);
                ini.IniWriteValue("InternetConnection", "ProxyLogin", internetConfig.ProxyLogin.ToString());
                ini.IniWriteValue("InternetConnection", "ProxyUser", internetConfig.ProxyUser);
                ini.IniWriteValue("InternetConnection", "ProxyPassword", internetConfig.ProxyPassword);
                ini.IniWriteValue("InternetConnection", "MapProvider", internetConfig.MapProvider);
            }
        }
        /// <summary>
        /// Writes only the PrayerTimes section. The keys are the same as in WriteAllSettings,
        /// though AsrMethod is written near the end here; the order does not affect what is read
        /// back.
        /// </summary>
        public static void WritePrayerTimesParameters()
        {
            // The comment sits between the using header and its block, and the block below is
            // still the body of the using statement.
            using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))

            //Prayer Times Calculation Parameters
            {
                // CalculationMethod and CustomMethod are written as separate keys and read back
                // separately.
                ini.IniWriteValue("PrayerTimes", "CalculationMethod", parameterConfig.CalculationMethod.ToString());
                ini.IniWriteValue("PrayerTimes", "CustomMethod", parameterConfig.CustomMethod.ToString());
                ini.IniWriteValue("PrayerTimes", "FajrDegrees", parameterConfig.FajrDegrees.ToString());
                ini.IniWriteValue("PrayerTimes", "IshaaDegrees", parameterConfig.IshaaDegrees.ToString());
                ini.IniWriteValue("PrayerTimes", "IshaaMinutes", parameterConfig.IshaaMinutes.ToString());
                // A null TimeZoneID throws here. The using block still disposes the file, and the
                // keys after this line are not written.
                ini.IniWriteValue("PrayerTimes", "TimeZone", parameterConfig.TimeZoneID.Id);
                ini.IniWriteValue("PrayerTimes", "DayLightSavingMethod", parameterConfig.daylightSaving.ToString());
                ini.IniWriteValue("PrayerTimes", "DayLightSavingHours", parameterConfig.daylightSavingHours.ToString());
                ini.IniWriteValue("PrayerTimes", "TimeZoneHours", parameterConfig.timeZoneHours.ToString());
                // An empty value marks a date that is not set, and getDateFromString reads it back
                // as null.
                if(parameterConfig.DayLightSavingStart == null)
                    ini.IniWriteValue("PrayerTimes", "DayLightSavingStart", "");
                else
                    ini.IniWriteValue("PrayerTimes", "DayLightSavingStart", (parameterConfig.DayLightSavingStart ?? DateTime.Now.Date).ToString("dd-MMM-yyyy"));
                if (parameterConfig.DayLightSavingEnd == null)
                    ini.IniWriteValue("PrayerTimes", "DayLightSavingEnd", "");
                else
                    ini.IniWriteValue("PrayerTimes", "DayLightSavingEnd", (parameterConfig.DayLightSavingEnd ?? DateTime.Now.Date).ToString("dd-MMM-yyyy"));
                ini.IniWriteValue("PrayerTimes", "HigherLatAdjustment", parameterConfig.HigherLatAdjustment.ToString());
                // AsrMethod is written as "True" or "False".
                ini.IniWriteValue("PrayerTimes", "AsrMethod", parameterConfig.AsrMethod.ToString());
                ini.IniWriteValue("PrayerTimes", "IshraaqChaashtMinutes", parameterConfig.IshraqMinutes.ToString());
                ini.IniWriteValue("PrayerTimes", "ZuhrMinutes", parameterConfig.ZuhrMinutes.ToString());
                ini.IniWriteValue("PrayerTimes", "MaghribMinutes", parameterConfig.MaghribMinutes.ToString());
            }
        }
        /// <summary>
        /// Writes only the Location section.
        /// </summary>
        public static void WriteLocationSettings()
        {
            using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))

            //Location Settings
            {
                // Country and city text is written exactly as held.
                ini.IniWriteValue("Location", "Country", locationConfig.CountryName);
                ini.IniWriteValue("Location", "City", locationConfig.CityName);
                // The decimal separator depends on the culture, so a file saved here reads back
                // correctly only under a culture with the same separator.
                ini.IniWriteValue("Location", "Latitude", locationConfig.Latitude.ToString());
                ini.IniWriteValue("Location", "Lognitude", locationConfig.Longitude.ToString());
            }
        }
        /// <summary>
        /// Writes only the Sharing section, with the colors as signed ARGB integers.
        /// </summary>
        public static void WriteSharingSettings()
        {
            using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))
            {
                //Share Settings
                ini.IniWriteValue("Sharing", "DescColor", shareConfig.DescColor.ToString());
                ini.IniWriteValue("Sharing", "ImageFileName", shareConfig.ImageFileName);
                ini.IniWriteValue("Sharing", "ImageFilePath", shareConfig.ImageFilePath);
                ini.IniWriteValue("Sharing", "ImageType", shareConfig.ImageType.ToString());
                ini.IniWriteValue("Sharing", "ShareType", shareConfig.ShareType.ToString());
                ini.IniWriteValue("Sharing", "SolidBackColor", shareConfig.SolidBackColor.ToString());
                ini.IniWriteValue("Sharing", "TimeDetailColor", shareConfig.TimeDetailColor.ToString());
                ini.IniWriteValue("Sharing", "TitleColor", shareConfig.TitleColor.ToString());
            }
        }
        /// <summary>
        /// Writes only the DisplayConfig section, which is the counterpart of
        /// ReadPrayerTimesWindowSettings.
        /// </summary>
        public static void WritePrayerTimesWindowSettings()
        {
            using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))
            {
                //Display Window Config
                ini.IniWriteValue("DisplayConfig", "Transparency", displayConfig.Transparency.ToString());
                // Transparency, the double written on the line above, depends on the culture in
                // the same way as the location doubles.
                ini.IniWriteValue("DisplayConfig", "DescColor", displayConfig.DescColor.ToString());
                ini.IniWriteValue("DisplayConfig", "BackgroundImageFile", displayConfig.BackgroundImageFile);
                ini.IniWriteValue("DisplayConfig", "Background", displayConfig.Background.ToString());
                ini.IniWriteValue("DisplayConfig", "BackgroundColor", displayConfig.BackgroundColor.ToString());
                ini.IniWriteValue("DisplayConfig", "DetailColor", displayConfig.DetailColor.ToString());
                ini.IniWriteValue("DisplayConfig", "TitleColor", displayConfig.TitleColor.ToString());
            }
        }
        /// <summary>
        /// Writes a single key in any section. Apart from the ToString calls made by the caller,
        /// the text is passed through unchanged, so the caller has to match the format the readers
        /// expect.
        /// </summary>
        public static void WriteSettings(string section, string key, string NewValue)
        {
            // A new iniFile is opened for this one write, so many calls in a row reopen the file
            // each time.
            using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))
            {
                ini.IniWriteValue(section, key, NewValue);
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// Returns true only when sourceFile's last write time is strictly later than targetFile's.
        /// Equal times return false.
        /// </summary>
        public static Boolean CheckForUpdates(string sourceFile, string targetFile)
        {
                // A missing file reports the fixed earliest file time, so a missing target paired
                // with an existing source gives true, and a missing source gives false.
                if (GetFileUpdateTime(sourceFile) > GetFileUpdateTime(targetFile))
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }
        /// <summary>
        /// Reads a file's last write time in local time. FileInfo raises no error for a file that
        /// does not exist.
        /// </summary>
        private static DateTime GetFileUpdateTime(string FilePath)
        {
              // Building a FileInfo does not touch the disk, and the time is read when the
              // LastWriteTime property is accessed.
              FileInfo myFile = new FileInfo(FilePath);
              DateTime UpdatedTime = myFile.LastWriteTime;
              return UpdatedTime;
        }
        #endregion

        #region Get Information
        //Locate updates folder
        public static string Get_UpdatePath()
        {
            // Reads Application/UpdatePath without any default. Unlike ReadSettings, it applies no
            // fallback for an empty value.
            string updatePath;
            using (iniFile ini = new iniFile(WorkingFolder + "ptc.pts"))
            {
                // No default is passed here, so a missing key yields whatever the two-argument
                // IniReadValue returns.
                updatePath = ini.IniReadValue("Application", "UpdatePath");
            }
            // No exception handling wraps this read, so a failure in iniFile reaches the caller.
            return updatePath;
        }
        #endregion
    }
}
