/*
 * Plain mutable pair of a numeric CountryID and a CountryName; the setters store values without
 * checks, and a new instance starts with ID 0 and a null name.
 */
namespace PrayerTimes.Data
{
    public class Country
    {
        #region Private variables
        private int countryID;
        private string countryName;
        #endregion Private variables

        #region Gatter Setters
        public int CountryID
        {
            get
            {
                return this.countryID;
            }
            set
            {
                this.countryID = value;
            }
        }
        public string CountryName
        {
            get
            {
                return this.countryName;
            }
            set
            {
                this.countryName = value;
            }
        }
        #endregion Gatter Setters
    }
}
