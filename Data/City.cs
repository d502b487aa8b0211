/*
 * Plain mutable record for a city: an ID, a CountryID, a name and a position given as Latitude and
 * Longitude doubles, all stored without checks.
 */
namespace PrayerTimes.Data
{
    public class City
    {
        #region Private variables
        private int cityID;
        /// <summary>
        /// Same name and type as Country.CountryID; nothing here checks that such a Country exists.
        /// </summary>
        private int countryID;
        private string cityName;
        /// <summary>
        /// No range check is made: any double, including NaN or values beyond ±90 and ±180, is
        /// stored as given.
        /// </summary>
        private double latitude;
        private double longitude;
        #endregion Private variables

        #region Gatter Setters
        public int CityID
        {
            get
            {
                return this.cityID;
            }
            set
            {
                this.cityID = value;
            }
        }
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
        public string CityName
        {
            get
            {
                return this.cityName;
            }
            set
            {
                this.cityName = value;
            }
        }
        public double Latitude
        {
            get
            {
                return this.latitude;
            }
            set
            {
                this.latitude = value;
            }
        }
        public double Longitude
        {
            get
            {
                return this.longitude;
            }
            set
            {
                this.longitude = value;
            }
        }
        #endregion Gatter Setters
    }
}
