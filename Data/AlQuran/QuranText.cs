/*
 * Holds one row of Quran text with its position and its Urdu and English forms. Every numeric
 * field is int?, so an absent ChapterID, SurahID, LineID, RukuNo or VerseID stays null rather than
 * becoming 0, unlike the plain int IDs in Chapter, SurahType and Bookmark. The three strings are
 * stored as given and stay null until set.
 */
namespace PrayerTimes.Data.AlQuran
{
    public class QuranText
    {
        #region Private variables
        /// <summary>
        /// Nullable, so a caller must check HasValue before treating it as an int, since reading
        /// Value on a null int? throws InvalidOperationException.
        /// </summary>
        private int? chapterID;
        private int? surahID;
        private int? lineID;
        private int? rukuNo;
        private int? verseID;
        private string verseText;
        private string urduText;
        private string englishText;
        #endregion Private variables

        #region Gatter Setters
        public int? ChapterID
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
        public int? SurahID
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
        public int? LineID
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
        public int? RukuNo
        {
            get
            {
                return this.rukuNo;
            }
            set
            {
                this.rukuNo = value;
            }
        }
        public int? VerseID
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
        public string VerseText
        {
            get
            {
                return this.verseText;
            }
            set
            {
                this.verseText = value;
            }
        }
        public string UrduText
        {
            get
            {
                return this.urduText;
            }
            set
            {
                this.urduText = value;
            }
        }
        public string EnglishText
        {
            get
            {
                return this.englishText;
            }
            set
            {
                this.englishText = value;
            }
        }
        #endregion Gatter Setters
    }
}
