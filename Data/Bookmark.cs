/*
 * Records one bookmark: an ID, a name, a date-time kept as text, position IDs (ChapterID, SurahID,
 * VerseID, LineID) and three selection IDs. Every ID is a plain int, so an unset one reads 0, not
 * null as in QuranText. The three select-prefixed properties wrap the sel-prefixed fields and are
 * held apart from the position IDs; nothing in this class keeps the two sets in agreement.
 */
namespace PrayerTimes.Data
{
    public class Bookmark
    {
        #region Private variables
        private int bmID;
        private string bmName;
        /// <summary>
        /// A string, not a DateTime, so any format is stored as given and nothing here parses or
        /// checks it.
        /// </summary>
        private string bmDateTime;
        private int chapterID;
        private int surahID;
        private int verseID;
        private int lineID;
        /// <summary>
        /// These sel fields are exposed only through selectChapterID, selectSurahTypeID and
        /// selectSurahID, whose names start lowercase and differ in prefix from their fields.
        /// </summary>
        private int selChapterID;
        private int selSurahTypeID;
        private int selSurahID;
        #endregion Private variables

        #region Gatter Setters
        public int BMID
        {
            get
            {
                return this.bmID;
            }
            set
            {
                this.bmID = value;
            }
        }
        public string BMName
        {
            get
            {
                return this.bmName;
            }
            set
            {
                this.bmName = value;
            }
        }
        public string BMDateTime
        {
            get
            {
                return this.bmDateTime;
            }
            set
            {
                this.bmDateTime = value;
            }
        }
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
        public int SurahID
        {
            get
            {
                return this.surahID;
            }
            set
            {
                this.surahID = value;
            }
        }
        public int VerseID
        {
            get
            {
                return this.verseID;
            }
            set
            {
                this.verseID = value;
            }
        }
        public int LineID
        {
            get
            {
                return this.lineID;
            }
            set
            {
                this.lineID = value;
            }
        }
        public int selectChapterID
        {
            get
            {
                return this.selChapterID;
            }
            set
            {
                this.selChapterID = value;
            }
        }
        public int selectSurahTypeID
        {
            get
            {
                return this.selSurahTypeID;
            }
            set
            {
                this.selSurahTypeID = value;
            }
        }
        public int selectSurahID
        {
            get
            {
                return this.selSurahID;
            }
            set
            {
                this.selSurahID = value;
            }
        }
        #endregion Gatter Setters
    }
}
