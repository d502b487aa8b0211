/*
 * Holds one day's prayer and sun times as DateTime values, with the Hijri date as text, and
 * derives two more: IshraqChashtTime as SunriseTime plus the configured IshraqMinutes, and
 * NoonTime as the midpoint of FajrTime and SunsetTime. Nothing is cached, so every read recomputes
 * from the current fields and config. CurrentTimeOf, NextTimeOf, CurrentTime and NextTime compare
 * DateTime.Now against the same chain of ranges, Fajr through Isha, and each answers from the
 * first range that matches. The ranges line up only when the stored times ascend and fall on the
 * same day as DateTime.Now.
 */
using System;

using PrayerTimes.Settings;

namespace PrayerTimes.Data
{
    public class PrayerTimings
    {
        #region Private variables
        /// <summary>
        /// Only its date part is used, as the day onto which NoonTime is parsed.
        /// </summary>
        private DateTime prayerDate;
        private string hijriDate;
        private string hijriDateNext;
        private DateTime fajrTime;
        private DateTime sunriseTime;
        private DateTime zuhrTime;
        private DateTime asrTime;
        private DateTime sunsetTime;
        private DateTime maghribTime;
        private DateTime ishaTime;
        #endregion Private variables

        #region Gatter Setters
        public DateTime PrayerDate
        {
            get
            {
                return this.prayerDate;
            }
            set
            {
                this.prayerDate = value;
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
        public string HijriDateNext
        {
            get
            {
                return this.hijriDateNext;
            }
            set
            {
                this.hijriDateNext = value;
            }
        }
        public DateTime FajrTime
        {
            get
            {
                return this.fajrTime;
            }
            set
            {
                this.fajrTime = value;
            }
        }
        public DateTime SunriseTime
        {
            get
            {
                return this.sunriseTime;
            }
            set
            {
                this.sunriseTime = value;
            }
        }
        /// <summary>
        /// Recomputed on every read from SunriseTime and Config.parameterConfig.IshraqMinutes, so a
        /// change to either shows at once; with no setter it cannot drift from SunriseTime.
        /// </summary>
        public DateTime IshraqChashtTime
        {
            get
            {
                return (SunriseTime.AddMinutes(Config.parameterConfig.IshraqMinutes));
            }
        }
        public DateTime NoonTime
        {
            get
            {
                // Only hours and minutes go to TimeToMin, so seconds are dropped and both values
                // count as times of day whatever date they carry.
                var fajrTimeMinutes = Data.DataHelper.TimeToMin(FajrTime.ToString("HH:mm"));

                var sunsetTimeMinutes = Data.DataHelper.TimeToMin(SunsetTime.ToString("HH:mm"));

                // Midpoint of Fajr and Sunset: if 05:00 and 19:00 count as 300 and 1140 minutes,
                // this gives 1140 - 840 / 2 = 720, i.e. 12:00.
                var getNoonTimeMinutes = (sunsetTimeMinutes - ((sunsetTimeMinutes - fajrTimeMinutes) / 2));

                string getNoonTime = Data.DataHelper.MinToTime(getNoonTimeMinutes);

                // The date comes from PrayerDate, not from FajrTime or SunsetTime; both the
                // formatting and DateTime.Parse use the current culture.
                return DateTime.Parse(PrayerDate.Date.ToString("dd-MMM-yyyy") + " " + getNoonTime);
            }
        }
        public DateTime ZuhrTime
        {
            get
            {
                return this.zuhrTime;
            }
            set
            {
                this.zuhrTime = value;
            }
        }
        public DateTime AsrTime
        {
            get
            {
                return this.asrTime;
            }
            set
            {
                this.asrTime = value;
            }
        }
        public DateTime SunsetTime
        {
            get
            {
                return this.sunsetTime;
            }
            set
            {
                this.sunsetTime = value;
            }
        }
        public DateTime MaghribTime
        {
            get
            {
                return this.maghribTime;
            }
            set
            {
                this.maghribTime = value;
            }
        }
        public DateTime IshaTime
        {
            get
            {
                return this.ishaTime;
            }
            set
            {
                this.ishaTime = value;
            }
        }
        #endregion Gatter Setters

        /// <summary>
        /// Labels the period DateTime.Now falls in. Ranges are inclusive at both ends and tested in
        /// order, so an instant exactly on a boundary, such as SunriseTime, goes to the earlier
        /// period, here Fajr. A time matching no range, before FajrTime or after IshaTime, falls
        /// through to Isha; e.g. at 03:00 with Fajr at 05:00 the answer is Isha. The comparisons
        /// use full DateTime values, so times stored for another date match nothing and also give
        /// Isha.
        /// </summary>
        public AlertNames CurrentTimeOf
        {
            get
            {
                if (DateTime.Now >= FajrTime && DateTime.Now <= SunriseTime)
                    return AlertNames.Fajr;
                else if (DateTime.Now >= SunriseTime && DateTime.Now <= IshraqChashtTime)
                    return AlertNames.Sunrise;
                else if (DateTime.Now >= IshraqChashtTime && DateTime.Now <= NoonTime)
                    return AlertNames.IshraqChasht;
                else if (DateTime.Now >= NoonTime && DateTime.Now <= ZuhrTime)
                    return AlertNames.Noon;
                else if (DateTime.Now >= ZuhrTime && DateTime.Now <= AsrTime)
                    return AlertNames.Zuhr;
                else if (DateTime.Now >= AsrTime && DateTime.Now <= SunsetTime)
                    return AlertNames.Asr;
                else if (DateTime.Now >= SunsetTime && DateTime.Now <= MaghribTime)
                    return AlertNames.Sunset;
                else if (DateTime.Now >= MaghribTime && DateTime.Now <= IshaTime)
                    return AlertNames.Maghrib;
                else
                    return AlertNames.Isha;
            }
        }
        /// <summary>
        /// Same ranges and order as CurrentTimeOf, giving the entry that follows. Before Fajr this
        /// day's Fajr follows. Returns null after Isha, because the next day's Fajr is not held
        /// here.
        /// </summary>
        public AlertNames? NextTimeOf
        {
            get
            {
                // Each branch names the period after the matching CurrentTimeOf branch; the two
                // chains stay in step only while they list the ranges in the same order.
                if (DateTime.Now >= FajrTime && DateTime.Now <= SunriseTime)
                    return AlertNames.Sunrise;
                else if (DateTime.Now >= SunriseTime && DateTime.Now <= IshraqChashtTime)
                    return AlertNames.IshraqChasht;
                else if (DateTime.Now >= IshraqChashtTime && DateTime.Now <= NoonTime)
                    return AlertNames.Noon;
                else if (DateTime.Now >= NoonTime && DateTime.Now <= ZuhrTime)
                    return AlertNames.Zuhr;
                else if (DateTime.Now >= ZuhrTime && DateTime.Now <= AsrTime)
                    return AlertNames.Asr;
                else if (DateTime.Now >= AsrTime && DateTime.Now <= SunsetTime)
                    return AlertNames.Sunset;
                else if (DateTime.Now >= SunsetTime && DateTime.Now <= MaghribTime)
                    return AlertNames.Maghrib;
                else if (DateTime.Now >= MaghribTime && DateTime.Now <= IshaTime)
                    return AlertNames.Isha;
                else if (DateTime.Now < FajrTime)
                    return AlertNames.Fajr;
                else
                    return null;
            }
        }
        /// <summary>
        /// Start of the period CurrentTimeOf reports, over the same ranges. The fallback returns
        /// IshaTime before FajrTime too, so at 03:00 with Isha at 20:30 on the same day the result
        /// is 20:30, later than DateTime.Now.
        /// </summary>
        public DateTime CurrentTime
        {
            get
            {
                if (DateTime.Now >= FajrTime && DateTime.Now <= SunriseTime)
                    return FajrTime;
                else if (DateTime.Now >= SunriseTime && DateTime.Now <= IshraqChashtTime)
                    return SunriseTime;
                else if (DateTime.Now >= IshraqChashtTime && DateTime.Now <= NoonTime)
                    return IshraqChashtTime;
                else if (DateTime.Now >= NoonTime && DateTime.Now <= ZuhrTime)
                    return NoonTime;
                else if (DateTime.Now >= ZuhrTime && DateTime.Now <= AsrTime)
                    return ZuhrTime;
                else if (DateTime.Now >= AsrTime && DateTime.Now <= SunsetTime)
                    return AsrTime;
                else if (DateTime.Now >= SunsetTime && DateTime.Now <= MaghribTime)
                    return SunsetTime;
                else if (DateTime.Now >= MaghribTime && DateTime.Now <= IshaTime)
                    return MaghribTime;
                else
                    return IshaTime;
            }
        }
        /// <summary>
        /// End of the current period, matching NextTimeOf: this day's FajrTime before Fajr. Null
        /// when no later time exists on this day.
        /// </summary>
        public DateTime? NextTime
        {
            get
            {
                // Each branch returns the end of the range whose start CurrentTime returns: at
                // 12:30 with Zuhr at 12:15 and Asr at 15:45, CurrentTime is 12:15 and this is
                // 15:45.
                if (DateTime.Now >= FajrTime && DateTime.Now <= SunriseTime)
                    return SunriseTime;
                else if (DateTime.Now >= SunriseTime && DateTime.Now <= IshraqChashtTime)
                    return IshraqChashtTime;
                else if (DateTime.Now >= IshraqChashtTime && DateTime.Now <= NoonTime)
                    return NoonTime;
                else if (DateTime.Now >= NoonTime && DateTime.Now <= ZuhrTime)
                    return ZuhrTime;
                else if (DateTime.Now >= ZuhrTime && DateTime.Now <= AsrTime)
                    return AsrTime;
                else if (DateTime.Now >= AsrTime && DateTime.Now <= SunsetTime)
                    return SunsetTime;
                else if (DateTime.Now >= SunsetTime && DateTime.Now <= MaghribTime)
                    return MaghribTime;
                else if (DateTime.Now >= MaghribTime && DateTime.Now <= IshaTime)
                    return IshaTime;
                else if (DateTime.Now < FajrTime)
                    return FajrTime;
                else
                    return null;
            }
        }
    }
}
