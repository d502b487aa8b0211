/*
 * Holds one row of prayer timings for export. Date is the only DateTime; the Hijri date and every
 * time (Fajr, Sunrise, IshraqChasht, NoonZawal, Zuhr, Asr, Sunset, Maghrib, Ishaa) are plain
 * strings. Unlike PrayerTimings, which keeps DateTime values and derives its Ishraq and Noon
 * times, this class holds each of them as its own settable string. No format, parsing or ordering
 * check is made, so a reader gets back exactly the text that was set.
 */
using System;

namespace PrayerTimes.Data
{
    public class ExportPrayerTimings
    {
        #region Private variables
        /// <summary>
        /// A full DateTime, so it also carries a time of day; nothing here strips it to the date.
        /// </summary>
        private DateTime date;
        private string hijriDate;
        private string fajr;
        private string sunrise;
        private string ishraqChasht;
        private string noonZawal;
        private string zuhr;
        private string asr;
        private string sunset;
        private string maghrib;
        private string ishaa;
        #endregion Private variables

        #region Gatter Setters
        public DateTime Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
            }
        }
        public string HijriDate
        {
            get
            {
                return this.hijriDate;
            }
            set
            {
                this.hijriDate = value;
            }
        }
        public string Fajr
        {
            get
            {
                return this.fajr;
            }
            set
            {
                this.fajr = value;
            }
        }
        public string Sunrise
        {
            get
            {
                return this.sunrise;
            }
            set
            {
                this.sunrise = value;
            }
        }
        /// <summary>
        /// Stored as its own value, not derived from Sunrise the way PrayerTimings.IshraqChashtTime
        /// is.
        /// </summary>
        public string IshraqChasht
        {
            get
            {
                return this.ishraqChasht;
            }
            set
            {
                this.ishraqChasht = value;
            }
        }
        /// <summary>
        /// Likewise stored as given, not computed from Fajr and Sunset the way
        /// PrayerTimings.NoonTime is.
        /// </summary>
        public string NoonZawal
        {
            get
            {
                return this.noonZawal;
            }
            set
            {
                this.noonZawal = value;
            }
        }
        public string Zuhr
        {
            get
            {
                return this.zuhr;
            }
            set
            {
                this.zuhr = value;
            }
        }
        public string Asr
        {
            get
            {
                return this.asr;
            }
            set
            {
                this.asr = value;
            }
        }
        public string Sunset
        {
            get
            {
                return this.sunset;
            }
            set
            {
                this.sunset = value;
            }
        }
        public string Maghrib
        {
            get
            {
                return this.maghrib;
            }
            set
            {
                this.maghrib = value;
            }
        }
        public string Ishaa
        {
            get
            {
                return this.ishaa;
            }
            set
            {
                this.ishaa = value;
            }
        }
        #endregion Gatter Setters
    }
}
