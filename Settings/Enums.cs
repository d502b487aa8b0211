namespace PrayerTimes.Settings
{
    /// <summary>
    /// DefaultSystem keeps the colours the designer gives each window.
    /// </summary>
    public enum ThemeType { DefaultSystem, White, LightGreen }

    public enum DaylightSavingMethod { None, SystemLocale, Instances }

    public enum CustomMethodType { Isha_Degree, TimeInMinutes }

    public enum AlertNames { Fajr, Sunrise, IshraqChasht, Noon, Zuhr, Asr, Sunset, Maghrib, Isha }

    /// <summary>
    /// The kinds of background of the prayer-times window, as stored in WindowConfig.Background.
    /// </summary>
    public static class PTBackground
    {
        public const int Default = 0;
        public const int Solid_Color = 1;
        public const int Image = 2;
    }
}
