/*
 * Plain mutable record pairing a numeric SurahTypeID with a SurahTypeName; the setters store
 * values without checks, and a new instance starts with ID 0 and a null name.
 */
namespace PrayerTimes.Data.AlQuran
{
    public class SurahType
    {
        #region Private variables
        private int surahTypeID;
        private string surahTypeName;
        #endregion Private variables

        #region Gatter Setters
        public int SurahTypeID
        {
            get
            {
                return this.surahTypeID;
            }
            set
            {
                this.surahTypeID = value;
            }
        }
        public string SurahTypeName
        {
            get
            {
                return this.surahTypeName;
            }
            set
            {
                this.surahTypeName = value;
            }
        }
        #endregion Gatter Setters
    }
}
