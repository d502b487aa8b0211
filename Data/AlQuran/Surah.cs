namespace PrayerTimes.Data.AlQuran
{
    /// <summary>
    /// One surah as SurahList reads it; SurahName carries the ID in front.
    /// </summary>
    public class Surah
    {
        public int SurahID { get; set; }
        public string SurahName { get; set; }
        public string NameMeaning { get; set; }
        public int SurahTypeID { get; set; }
        public string SurahTypeName { get; set; }
        public int TotalVerses { get; set; }
        public int TotalRukus { get; set; }
        public int RevelationOrder { get; set; }
        public string Notes { get; set; }
    }
}
