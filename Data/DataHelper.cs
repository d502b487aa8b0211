/*
 * Reads and extends the Country and City tables of a SQLite database, converts between
 * "hours:minutes" strings and minute counts, and builds daily prayer timetables from a PrayTime
 * calculator. Each database method opens its own connection from Config.appConfig.connection,
 * closes it and clears all pools before returning, and reports any exception by returning null
 * instead of throwing. GetPrayerTimings(DateTime) takes every setting from the shared Config
 * objects and returns DateTime values. The range overload and GetPrayerTiming take all settings as
 * arguments, return formatted strings, and use TimeToMin and MinToTime to derive the midpoint
 * between Fajr and sunset. All three pick a UTC offset for each date from the daylight-saving mode
 * before asking PrayTime for the seven times.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using OfficeOpenXml;
using PrayerTimes.Settings;
using System.Data;

namespace PrayerTimes.Data
{
    /// <summary>
    /// Keeps no state of its own; every method works only from its arguments and the static Config
    /// objects, so the methods can be called in any order.
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// Returns every country ordered by name. An empty table gives an empty list, while a
        /// failure to open, read or convert any row gives null, so callers must tell the two apart.
        /// </summary>
        public static List<Country> CountryList()
        {
            List<Country> countrylist = new List<Country>();

            SQLiteConnection sqlconn = new SQLiteConnection(Config.appConfig.connection);
            SQLiteCommand cmd = new SQLiteCommand("Select CountryID, Country From Country Order By Country", sqlconn);
            try
            {
                sqlconn.Open();
                SQLiteDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    Country c = new Country();
                    c.CountryID = Convert.ToInt32(dr["CountryID"]);
                    c.CountryName = dr["Country"].ToString();
                    countrylist.Add(c);
                }
                dr.Dispose();
                cmd.Dispose();
                sqlconn.Close();
                // ClearAllPools drops every pooled SQLite connection in the process, not only this
                // one.
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                // The state check skips Close when the connection never opened, as happens when
                // Open itself throws.
                if (sqlconn.State != ConnectionState.Closed)
                {
                    sqlconn.Close();
                    SQLiteConnection.ClearAllPools();
                }
                cmd.Dispose();
                // Null rather than an empty list is what marks failure to the caller.
                countrylist = null;
            }
            return countrylist;
        }

        /// <summary>
        /// Finds a country by exact name or creates it, and returns the stored row either way. A
        /// found row keeps its own ID. A null name is searched and inserted as an empty string, but
        /// the returned object keeps CountryName null. Any exception yields null.
        /// </summary>
        public static Country AddCountry(string countryName)
        {
            SQLiteConnection sqlconn = new SQLiteConnection(Config.appConfig.connection);
            SQLiteCommand cmd = new SQLiteCommand("Select CountryID, Country From Country Where Country=@Country Order By Country", sqlconn);
            cmd.Parameters.AddWithValue("@Country", countryName ?? string.Empty);
            Country country = new Country();
            try
            {
                sqlconn.Open();
                SQLiteDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    country.CountryID = Convert.ToInt32(dr["CountryID"]);
                    country.CountryName = dr["Country"].ToString();
                }
                else
                {
                    // New IDs are one above the current largest, not the first gap: with IDs 1, 2
                    // and 7 the next is 8. An aggregate query yields one row even on an empty
                    // table, so the branch below runs whenever this query succeeds.
                    SQLiteCommand cmd1 = new SQLiteCommand("Select Max(CountryID)+1 as CountryID From Country", sqlconn);
                    SQLiteDataReader dr1 = cmd1.ExecuteReader();
                    if (dr1.Read())
                    {
                        // An empty table gives a NULL maximum, and the first country gets ID 1.
                        country.CountryID = dr1["CountryID"] == DBNull.Value ? 1 : Convert.ToInt32(dr1["CountryID"]);
                        country.CountryName = countryName;

                        // The insert names no columns, so its values must follow the table's
                        // column order: ID first, then name.
                        SQLiteCommand cmdinsert = new SQLiteCommand("Insert Into Country values(@CountryID,@Country)", sqlconn);
                        cmdinsert.Parameters.AddWithValue("@CountryID", country.CountryID);
                        cmdinsert.Parameters.AddWithValue("@Country", country.CountryName ?? string.Empty);
                        cmdinsert.ExecuteNonQuery();
                        cmdinsert.Dispose();
                    }
                    dr1.Dispose();
                    cmd1.Dispose();
                }
                dr.Dispose();
                cmd.Dispose();
                sqlconn.Close();
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                if (sqlconn.State != ConnectionState.Closed)
                {
                    sqlconn.Close();
                    SQLiteConnection.ClearAllPools();
                }
                cmd.Dispose();
                country = null;
            }
            return country;
        }

        public static City AddCity(string cityName, int countryID, double lat, double lon)
        {
            SQLiteConnection sqlconn = new SQLiteConnection(Config.appConfig.connection);
            SQLiteCommand cmd = new SQLiteCommand("Select CityID, CountryID, City, Latitude, Longitude From City Where City=@City Order By City", sqlconn);
            cmd.Parameters.AddWithValue("@City", cityName ?? string.Empty);
            City city = new City();
            try
            {
                sqlconn.Open();
                SQLiteDataReader dr = cmd.ExecuteReader();
                if (dr.Read())
                {
                    city.CityID = Convert.ToInt32(dr["CityID"]);
                    city.CountryID = Convert.ToInt32(dr["CountryID"]);
                    city.CityName = dr["City"].ToString();
                    city.Latitude = Convert.ToDouble(dr["Latitude"]);
                    city.Longitude = Convert.ToDouble(dr["Longitude"]);
                }
                else
                {
                    SQLiteCommand cmd1 = new SQLiteCommand("Select Max(CityID)+1 as CityID From City", sqlconn);
                    SQLiteDataReader dr1 = cmd1.ExecuteReader();
                    if (dr1.Read())
                    {
                        city.CityID = dr1["CityID"] == DBNull.Value ? 1 : Convert.ToInt32(dr1["CityID"]);
                        city.CountryID = countryID;
                        city.CityName = cityName;
                        city.Latitude = lat;
                        city.Longitude = lon;

                        // Values go in the table's column order: CityID, CountryID, City,
                        // Latitude, Longitude.
                        SQLiteCommand cmdinsert = new SQLiteCommand("Insert Into City values(@CityID,@CountryID,@City,@Latitude,@Longitude)", sqlconn);
                        cmdinsert.Parameters.AddWithValue("@CityID", city.CityID);
                        cmdinsert.Parameters.AddWithValue("@CountryID", city.CountryID);
                        cmdinsert.Parameters.AddWithValue("@City", city.CityName ?? string.Empty);
                        cmdinsert.Parameters.AddWithValue("@Latitude", city.Latitude);
                        cmdinsert.Parameters.AddWithValue("@Longitude", city.Longitude);
                        cmdinsert.ExecuteNonQuery();
                        cmdinsert.Dispose();
                    }
                    dr1.Dispose();
                    cmd1.Dispose();
                }
                dr.Dispose();
                cmd.Dispose();
                sqlconn.Close();
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                if (sqlconn.State != ConnectionState.Closed)
                {
                    sqlconn.Close();
                    SQLiteConnection.ClearAllPools();
                }
                cmd.Dispose();
                city = null;
            }
            return city;
        }

        /// <summary>
        /// Lists one country's cities ordered by name. An unknown countryid gives an empty list and
        /// any exception gives null. CountryID is neither selected nor assigned here.
        /// </summary>
        public static List<City> CityList(int countryid)
        {
            List<City> citylst = new List<City>();

            SQLiteConnection sqlconn = new SQLiteConnection(Config.appConfig.connection);
            SQLiteCommand cmd = new SQLiteCommand("Select CityID, City, Latitude, Longitude From City Where CountryID=" + countryid.ToString() + " Order By City", sqlconn);
            try
            {
                sqlconn.Open();
                SQLiteDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    City city = new City();
                    city.CityID = Convert.ToInt32(dr["CityID"]);
                    city.CityName = dr["City"].ToString();
                    city.Latitude = Convert.ToDouble(dr["Latitude"]);
                    city.Longitude = Convert.ToDouble(dr["Longitude"]);
                    citylst.Add(city);
                }
                dr.Dispose();
                cmd.Dispose();
                sqlconn.Close();
                SQLiteConnection.ClearAllPools();
            }
            catch
            {
                if (sqlconn.State != ConnectionState.Closed)
                {
                    sqlconn.Close();
                    SQLiteConnection.ClearAllPools();
                }
                cmd.Dispose();
                citylst = null;
            }
            return citylst;
        }

        /// <summary>
        /// Turns an "hours:minutes" string into minutes since midnight, so "05:30" becomes 5*60+30
        /// = 330. Only the first two ':'-separated parts are read, so "05:30:15" also gives 330. A
        /// part that is not a whole number counts as 0. A string without ':' throws
        /// IndexOutOfRangeException at times[1].
        /// </summary>
        public static int TimeToMin(string TimeValue)
        {
            string time = TimeValue;

            string[] times = time.Split(':');

            int hrs, mins;
            int.TryParse(times[0], out hrs);
            int.TryParse(times[1], out mins);

            return hrs * 60 + mins;
        }

        /// <summary>
        /// Reverses TimeToMin for non-negative counts: the hours are mins / 60 and the remainder is
        /// the minute part, each padded to two digits. So 330 gives "05:30" and 1500 gives "25:00",
        /// and 6000 or more gives three-digit hours such as "100:00".
        /// </summary>
        public static string MinToTime(int mins)
        {
            if (mins == 0) return "00:00";
            else
            {
                int hrs = mins / 60;
                int min = mins - (hrs * 60);
                if (hrs.ToString().Length == 3) return hrs.ToString("000") + ":" + min.ToString("00"); else return hrs.ToString("00") + ":" + min.ToString("00");
            }
        }

        /// <summary>
        /// Computes one day's times for the configured location and returns them as DateTime values
        /// on prayerDate's date, each shifted by ClockAdjustMinutes. It also fills that day's and
        /// the next day's Hijri dates.
        /// </summary>
        public static PrayerTimings GetPrayerTimings(DateTime prayerDate)
        {
            PrayTime prayers = new PrayTime();

            int year = 0, month = 0, day = 0;
            double timezone = 0;

            year = prayerDate.Year;
            month = prayerDate.Month;
            day = prayerDate.Day;

            // SystemLocale takes the offset the zone's rules give for that date, daylight saving
            // included. Instances uses timeZoneHours as a whole replacement offset inside the
            // configured window. Any other mode uses the zone's standard offset all year.
            if (Config.parameterConfig.daylightSaving == DaylightSavingMethod.SystemLocale) timezone = Config.parameterConfig.TimeZoneID.GetUtcOffset(new DateTime(year, month, day)).TotalHours;
            else if (Config.parameterConfig.daylightSaving == DaylightSavingMethod.Instances)
            {
                // A missing start leaves the window open backwards and a missing end leaves it
                // open forwards, and with neither set every date uses timeZoneHours. Both bounds
                // are inclusive and are compared against prayerDate with its time of day.
                if (Config.parameterConfig.DayLightSavingStart != null && Config.parameterConfig.DayLightSavingEnd == null)
                {
                    // The branch has already checked the bound is not null, so the ?? fallback
                    // only unwraps the nullable and is never taken.
                    if (prayerDate >= (Config.parameterConfig.DayLightSavingStart ?? DateTime.Now.Date))
                        timezone = Config.parameterConfig.timeZoneHours;
                    else timezone = Config.parameterConfig.TimeZoneID.BaseUtcOffset.TotalHours;
                }
                else if (Config.parameterConfig.DayLightSavingStart == null && Config.parameterConfig.DayLightSavingEnd == null)
                {
                    timezone = Config.parameterConfig.timeZoneHours;
                }
                else if (Config.parameterConfig.DayLightSavingStart == null && Config.parameterConfig.DayLightSavingEnd != null)
                {
                    if (prayerDate <= (Config.parameterConfig.DayLightSavingEnd ?? DateTime.Now.Date))
                        timezone = Config.parameterConfig.timeZoneHours;
                    else timezone = Config.parameterConfig.TimeZoneID.BaseUtcOffset.TotalHours;
                }
                else if (Config.parameterConfig.DayLightSavingStart != null && Config.parameterConfig.DayLightSavingEnd != null)
                {
                    if ((prayerDate >= (Config.parameterConfig.DayLightSavingStart ?? DateTime.Now.Date)) &&
                        (prayerDate <= (Config.parameterConfig.DayLightSavingEnd ?? DateTime.Now.Date)))
                        timezone = Config.parameterConfig.timeZoneHours;
                    else timezone = Config.parameterConfig.TimeZoneID.BaseUtcOffset.TotalHours;
                }
            }
            else timezone = Config.parameterConfig.TimeZoneID.BaseUtcOffset.TotalHours;

            prayers.setCalcMethod(Config.parameterConfig.CalculationMethod);
            if (Config.parameterConfig.AsrMethod) prayers.setAsrMethod(1); else prayers.setAsrMethod(0);
            prayers.setDhuhrMinutes(Config.parameterConfig.ZuhrMinutes);
            prayers.setMaghribMinutes(Config.parameterConfig.MaghribMinutes);
            // Method 6 is the only one for which the configured Fajr angle and the Isha angle or
            // minutes reach PrayTime. CustomMethod decides whether Isha is set by angle or by
            // minutes.
            if (Config.parameterConfig.CalculationMethod == 6)
            {
                prayers.setFajrAngle(Config.parameterConfig.FajrDegrees);
                if (Config.parameterConfig.CustomMethod == CustomMethodType.Isha_Degree)
                {
                    prayers.setIshaAngle(Config.parameterConfig.IshaaDegrees);
                }
                else
                {
                    prayers.setIshaMinutes(Config.parameterConfig.IshaaMinutes);
                }
            }
            prayers.setHighLatsMethod(Config.parameterConfig.HigherLatAdjustment);
            // The returned array is read by position: 0 Fajr, 1 sunrise, 2 Zuhr, 3 Asr, 4 sunset,
            // 5 Maghrib, 6 Isha.
            string[] dtimes = prayers.getDatePrayerTimes(year, month, day, Config.locationConfig.Latitude, Config.locationConfig.Longitude, timezone);

            PrayerTimings ptimings = new PrayerTimings();
            ptimings.PrayerDate = prayerDate.Date;
            // Each time string is appended to the date written as "dd-MMM-yyyy" and parsed back,
            // both in the current culture, so the month abbreviation round-trips. The minute shift
            // can cross midnight: Isha at 23:50 with an adjustment of 15 becomes 00:05 on the next
            // date.
            ptimings.FajrTime = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[0]).AddMinutes(Config.appConfig.ClockAdjustMinutes);
            ptimings.SunriseTime = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[1]).AddMinutes(Config.appConfig.ClockAdjustMinutes);
            ptimings.ZuhrTime = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[2]).AddMinutes(Config.appConfig.ClockAdjustMinutes);
            ptimings.AsrTime = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[3]).AddMinutes(Config.appConfig.ClockAdjustMinutes);
            ptimings.SunsetTime = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[4]).AddMinutes(Config.appConfig.ClockAdjustMinutes);
            ptimings.MaghribTime = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[5]).AddMinutes(Config.appConfig.ClockAdjustMinutes);
            ptimings.IshaTime = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[6]).AddMinutes(Config.appConfig.ClockAdjustMinutes);
            // A HijriMonthLanguage of 1 or lower picks the Urdu form and any higher value the
            // English one. The next day's Hijri date uses the same day adjustment.
            if (Config.appConfig.HijriMonthLanguage <= 1)
            {
                ptimings.HijriDate = HijriCal.HijriDateURDU(ptimings.PrayerDate, Config.appConfig.AdjustHijriDays);
                ptimings.HijriDateNext = HijriCal.HijriDateURDU(ptimings.PrayerDate.AddDays(1), Config.appConfig.AdjustHijriDays);
            }
            else
            {
                ptimings.HijriDate = HijriCal.HijriDateEnglish(ptimings.PrayerDate, Config.appConfig.AdjustHijriDays);
                ptimings.HijriDateNext = HijriCal.HijriDateEnglish(ptimings.PrayerDate.AddDays(1), Config.appConfig.AdjustHijriDays);
            }
            return ptimings;
        }

        /// <summary>
        /// Builds one formatted row per day from dateFrom to dateTo inclusive, using only its
        /// arguments and never Config, and returns an empty list when dateFrom is after dateTo.
        /// PrayTime is configured once and reused for every day, and only the offset is recomputed
        /// per date. Unlike the Config-based overload, no clock adjustment is applied and only the
        /// current day's Hijri date is filled.
        /// </summary>
        public static List<ExportPrayerTimings> GetPrayerTimings(DateTime dateFrom, DateTime dateTo, bool asrmethod, int calcmethod, TimeZoneInfo tzone, DaylightSavingMethod daylightsaving, double customedaylighthrs,
            double lat, double lon, int hijriadjust, int timeFormat, int higherLatAdj, CustomMethodType customMethod, double fajrDegrees, double ishaaDegrees, int ishaaMinutes, DateTime? daylightsaveStart, DateTime? daylightsaveEnd,
            int ishraqMin, int zuhrmin, int maghribmin, int HijriLangIndex)
        {
            PrayTime prayers = new PrayTime();

            int year = 0, month = 0, day = 0;
            double timezone = 0;

            DateTime currDate = dateFrom;

            if (asrmethod) prayers.setAsrMethod(1); else prayers.setAsrMethod(0);
            prayers.setCalcMethod(calcmethod);
            prayers.setDhuhrMinutes(zuhrmin);
            prayers.setMaghribMinutes(maghribmin);
            prayers.setHighLatsMethod(higherLatAdj);
            if (calcmethod == 6)
            {
                prayers.setFajrAngle(fajrDegrees);
                if (customMethod == CustomMethodType.Isha_Degree)
                {
                    prayers.setIshaAngle(ishaaDegrees);
                }
                else
                {
                    prayers.setIshaMinutes(ishaaMinutes);
                }
            }

            List<ExportPrayerTimings> exportPT = new List<ExportPrayerTimings>();

            // currDate keeps dateFrom's time of day. So if dateTo falls earlier in its day than
            // that time, dateTo's own date is left out.
            while (currDate <= dateTo)
            {
                year = currDate.Year;
                month = currDate.Month;
                day = currDate.Day;

                if (daylightsaving == DaylightSavingMethod.SystemLocale) timezone = tzone.GetUtcOffset(new DateTime(year, month, day)).TotalHours;
                else if (daylightsaving == DaylightSavingMethod.Instances)
                {
                    // In Instances mode the daylight offset is tzone.BaseUtcOffset minus
                    // customedaylighthrs, not a replacement value: a base of 3 hours with
                    // customedaylighthrs of 1 gives 2 on dates inside the window. The window
                    // bounds work as in the Config-based overload.
                    if (daylightsaveStart != null && daylightsaveEnd == null)
                    {
                        if (currDate >= (daylightsaveStart ?? DateTime.Now.Date))
                            timezone = tzone.BaseUtcOffset.TotalHours - customedaylighthrs;
                        else timezone = tzone.BaseUtcOffset.TotalHours;
                    }
                    else if (daylightsaveStart == null && daylightsaveEnd == null)
                    {
                        timezone = tzone.BaseUtcOffset.TotalHours - customedaylighthrs;
                    }
                    else if (daylightsaveStart == null && daylightsaveEnd != null)
                    {
                        if (currDate <= (daylightsaveEnd ?? DateTime.Now.Date))
                            timezone = tzone.BaseUtcOffset.TotalHours - customedaylighthrs;
                        else timezone = tzone.BaseUtcOffset.TotalHours;
                    }
                    else if (daylightsaveStart != null && daylightsaveEnd != null)
                    {
                        if ((currDate >= (daylightsaveStart ?? DateTime.Now.Date)) &&
                            (currDate <= (daylightsaveEnd ?? DateTime.Now.Date)))
                            timezone = tzone.BaseUtcOffset.TotalHours - customedaylighthrs;
                        else timezone = tzone.BaseUtcOffset.TotalHours;
                    }
                }
                else timezone = tzone.BaseUtcOffset.TotalHours;

                string[] dtimes = prayers.getDatePrayerTimes(year, month, day, lat, lon, timezone);

                ExportPrayerTimings ept = new ExportPrayerTimings();
                ept.Date = currDate.Date;

                // Noon is the midpoint between Fajr (index 0) and sunset (index 4, held in the
                // variable named maghrib). With Fajr "05:00" = 300 and sunset "19:01" = 1141, the
                // gap of 841 halves to 420 by integer division, giving 721, which MinToTime writes
                // as "12:01". Both strings must contain ':' for TimeToMin.
                int fajr = TimeToMin(dtimes[0]);
                int maghrib = TimeToMin(dtimes[4]);
                int zawwalMins = maghrib - (maghrib - fajr) / 2;
                string zawwal = MinToTime(zawwalMins);

                // Any value other than 0 gives 24-hour "HH:mm" strings.
                if (timeFormat == 0) //AM/PM
                {
                    ept.Fajr = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[0]).ToString("hh:mm tt");
                    ept.Sunrise = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[1]).ToString("hh:mm tt");
                    // Ishraq/Chasht is sunrise plus ishraqMin minutes. Only the clock time is
                    // kept, so a shift past midnight does not show in the string.
                    ept.IshraqChasht = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[1]).AddMinutes(ishraqMin).ToString("hh:mm tt");
                    ept.Zuhr = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[2]).ToString("hh:mm tt");
                    ept.NoonZawal = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + zawwal).ToString("hh:mm tt");
                    ept.Asr = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[3]).ToString("hh:mm tt");
                    ept.Sunset = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[4]).ToString("hh:mm tt");
                    ept.Maghrib = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[5]).ToString("hh:mm tt");
                    ept.Ishaa = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[6]).ToString("hh:mm tt");
                }
                else
                {
                    ept.Fajr = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[0]).ToString("HH:mm");
                    ept.Sunrise = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[1]).ToString("HH:mm");
                    ept.IshraqChasht = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[1]).AddMinutes(ishraqMin).ToString("HH:mm");
                    ept.Zuhr = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[2]).ToString("HH:mm");
                    ept.NoonZawal = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + zawwal).ToString("HH:mm");
                    ept.Asr = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[3]).ToString("HH:mm");
                    ept.Sunset = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[4]).ToString("HH:mm");
                    ept.Maghrib = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[5]).ToString("HH:mm");
                    ept.Ishaa = DateTime.Parse(currDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[6]).ToString("HH:mm");
                }

                // Index 1 or lower selects the Urdu Hijri form, and the adjustment shifts it by
                // hijriadjust days.
                if (HijriLangIndex <= 1) ept.HijriDate = HijriCal.HijriDateURDU(ept.Date, hijriadjust);
                else ept.HijriDate = HijriCal.HijriDateEnglish(ept.Date, hijriadjust);

                exportPT.Add(ept);

                // Adding a day keeps the time of day, which the loop test against dateTo relies
                // on.
                currDate = currDate.AddDays(1);
            }
            return exportPT;
        }

        /// <summary>
        /// Computes a single day with the same steps as the range overload: the same PrayTime
        /// setup, the same rule of BaseUtcOffset minus customedaylighthrs in Instances mode, and
        /// the same midpoint and formatting. It returns one row for prayerDate's date.
        /// </summary>
        public static ExportPrayerTimings GetPrayerTiming(DateTime prayerDate, bool asrmethod, int calcmethod, TimeZoneInfo tzone, DaylightSavingMethod daylightsaving, double customedaylighthrs,
            double lat, double lon, int hijriadjust, int timeFormat, int higherLatAdj, CustomMethodType customMethod, double fajrDegrees, double ishaaDegrees, int ishaaMinutes, DateTime? daylightsaveStart, DateTime? daylightsaveEnd,
            int ishraqMin, int zuhrmin, int maghribmin, int HijriLangIndex)
        {
            PrayTime prayers = new PrayTime();

            int year = 0, month = 0, day = 0;
            double timezone = 0;

            if (asrmethod) prayers.setAsrMethod(1); else prayers.setAsrMethod(0);
            prayers.setCalcMethod(calcmethod);
            prayers.setDhuhrMinutes(zuhrmin);
            prayers.setMaghribMinutes(maghribmin);
            prayers.setHighLatsMethod(higherLatAdj);
            if (calcmethod == 6)
            {
                prayers.setFajrAngle(fajrDegrees);
                if (customMethod == CustomMethodType.Isha_Degree)
                {
                    prayers.setIshaAngle(ishaaDegrees);
                }
                else
                {
                    prayers.setIshaMinutes(ishaaMinutes);
                }
            }

            year = prayerDate.Year;
            month = prayerDate.Month;
            day = prayerDate.Day;

            // Window bounds are compared with prayerDate's time of day included. A start at
            // midnight covers the whole start day, while an end at midnight excludes any
            // prayerDate later than midnight on the end day.
            if (daylightsaving == DaylightSavingMethod.SystemLocale) timezone = tzone.GetUtcOffset(new DateTime(year, month, day)).TotalHours;
            else if (daylightsaving == DaylightSavingMethod.Instances)
            {
                if (daylightsaveStart != null && daylightsaveEnd == null)
                {
                    if (prayerDate >= (daylightsaveStart ?? DateTime.Now.Date))
                        timezone = tzone.BaseUtcOffset.TotalHours - customedaylighthrs;
                    else timezone = tzone.BaseUtcOffset.TotalHours;
                }
                else if (daylightsaveStart == null && daylightsaveEnd == null)
                {
                    timezone = tzone.BaseUtcOffset.TotalHours - customedaylighthrs;
                }
                else if (daylightsaveStart == null && daylightsaveEnd != null)
                {
                    if (prayerDate <= (daylightsaveEnd ?? DateTime.Now.Date))
                        timezone = tzone.BaseUtcOffset.TotalHours - customedaylighthrs;
                    else timezone = tzone.BaseUtcOffset.TotalHours;
                }
                else if (daylightsaveStart != null && daylightsaveEnd != null)
                {
                    if ((prayerDate >= (daylightsaveStart ?? DateTime.Now.Date)) &&
                        (prayerDate <= (daylightsaveEnd ?? DateTime.Now.Date)))
                        timezone = tzone.BaseUtcOffset.TotalHours - customedaylighthrs;
                    else timezone = tzone.BaseUtcOffset.TotalHours;
                }
            }
            else timezone = tzone.BaseUtcOffset.TotalHours;

            string[] dtimes = prayers.getDatePrayerTimes(year, month, day, lat, lon, timezone);

            ExportPrayerTimings ept = new ExportPrayerTimings();
            ept.Date = prayerDate.Date;

            int fajr = TimeToMin(dtimes[0]);
            int maghrib = TimeToMin(dtimes[4]);
            // Fajr 300 and sunset 1140 give 1140 - 840/2 = 720, written as "12:00".
            int zawwalMins = maghrib - (maghrib - fajr) / 2;
            string zawwal = MinToTime(zawwalMins);

            if (timeFormat == 0) //AM/PM
            {
                ept.Fajr = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[0]).ToString("hh:mm tt");
                ept.Sunrise = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[1]).ToString("hh:mm tt");
                // The string is sunrise plus ishraqMin, formatted after the shift, so 06:10 plus
                // 20 gives "06:30 AM".
                ept.IshraqChasht = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[1]).AddMinutes(ishraqMin).ToString("hh:mm tt");
                ept.NoonZawal = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + zawwal).ToString("hh:mm tt");
                ept.Zuhr = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[2]).ToString("hh:mm tt");
                ept.Asr = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[3]).ToString("hh:mm tt");
                ept.Sunset = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[4]).ToString("hh:mm tt");
                ept.Maghrib = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[5]).ToString("hh:mm tt");
                ept.Ishaa = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[6]).ToString("hh:mm tt");
            }
            else
            {
                ept.Fajr = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[0]).ToString("HH:mm");
                ept.Sunrise = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[1]).ToString("HH:mm");
                ept.IshraqChasht = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[1]).AddMinutes(ishraqMin).ToString("HH:mm");
                ept.NoonZawal = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + zawwal).ToString("HH:mm");
                ept.Zuhr = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[2]).ToString("HH:mm");
                ept.Asr = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[3]).ToString("HH:mm");
                ept.Sunset = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[4]).ToString("HH:mm");
                ept.Maghrib = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[5]).ToString("HH:mm");
                ept.Ishaa = DateTime.Parse(prayerDate.Date.ToString("dd-MMM-yyyy") + " " + dtimes[6]).ToString("HH:mm");
            }

            // Unlike the Config-based overload, only the current day's Hijri date is produced.
            if (HijriLangIndex <= 1) ept.HijriDate = HijriCal.HijriDateURDU(ept.Date, hijriadjust);
            else ept.HijriDate = HijriCal.HijriDateEnglish(ept.Date, hijriadjust);

            return ept;
        }

    }
}
