/*
 * Plain mutable record pairing a numeric ChapterID with a ChapterName; the setters store values
 * without checks, and a new instance starts with ID 0 and a null name.
 */
namespace PrayerTimes.Data.AlQuran
{
    public class Chapter
    {
        #region Private variables
        private int chapterID;
        private string chapterName;
        #endregion Private variables

        #region Gatter Setters
        public int ChapterID
        {
            get
            {
                return this.chapterID;
            }
            set
            {
                this.chapterID = value;
            }
        }
        public string ChapterName
        {
            get
            {
                return this.chapterName;
            }
            set
            {
                this.chapterName = value;
            }
        }
        #endregion Gatter Setters
    }
}
