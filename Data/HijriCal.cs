/*
 * Turns a Gregorian date into Hijri text of the form day, month name, year, e.g. "05 Ramadan,
 * 1445". Both methods build an ar-sa culture and a HijriCalendar shifted by AdjustDays, take day,
 * month and year from the calendar and the month name from the culture's DateTimeFormatInfo.
 * HijriDateEnglish first swaps in a fixed English month list; HijriDateURDU keeps the culture's
 * own names.
 */
using System;
using System.Globalization;

namespace PrayerTimes.Data
{
    public static class HijriCal
    {
        public static string HijriDateURDU(DateTime DateConv, int AdjustDays)
        {
            try
            {
                String culturename = "ar-sa";
                culturename = culturename.ToLower();
                System.Globalization.CultureInfo cultureInfo =
                new System.Globalization.CultureInfo(culturename);
                System.Globalization.HijriCalendar HijriCalendar =
                new System.Globalization.HijriCalendar();

                String lFulldatetimepattern = cultureInfo.DateTimeFormat.FullDateTimePattern;
                String lLongdatepattern = cultureInfo.DateTimeFormat.LongDatePattern;
                String lShortdatepattern = cultureInfo.DateTimeFormat.ShortDatePattern;

                System.Globalization.DateTimeFormatInfo dtfi =
                new System.Globalization.CultureInfo(culturename, true).DateTimeFormat;

                // HijriAdjustment shifts the conversion by whole days; a value outside the range
                // HijriCalendar accepts throws, which the catch turns into an empty string.
                HijriCalendar.HijriAdjustment = AdjustDays;
                // Mono's ar-SA culture accepts only its Um al-Qura calendar here, so the day,
                // month and year are taken from HijriCalendar and only the names from dtfi.

                dtfi.ShortDatePattern = lShortdatepattern;
                dtfi.LongDatePattern = lLongdatepattern;
                dtfi.FullDateTimePattern = lFulldatetimepattern;

                // The time of day is dropped via Date; the day is zero-padded to two digits and
                // the year is not; GetMonth gives 1 to 12, so subtracting 1 indexes the zero-based
                // name array.
                return HijriCalendar.GetDayOfMonth(DateConv.Date).ToString("00") + " " + dtfi.MonthGenitiveNames[HijriCalendar.GetMonth(DateConv.Date) - 1] + ", " + HijriCalendar.GetYear(DateConv.Date);
            }
            catch
            {
                // Any exception is swallowed and an empty string returned.
                return "";
            }
        }

        public static string HijriDateEnglish(DateTime DateConv, int AdjustDays)
        {
            try
            {
                String culturename = "ar-sa";
                culturename = culturename.ToLower();
                System.Globalization.CultureInfo cultureInfo =
                new System.Globalization.CultureInfo(culturename);
                System.Globalization.HijriCalendar HijriCalendar =
                new System.Globalization.HijriCalendar();

                String lFulldatetimepattern = cultureInfo.DateTimeFormat.FullDateTimePattern;
                String lLongdatepattern = cultureInfo.DateTimeFormat.LongDatePattern;
                String lShortdatepattern = cultureInfo.DateTimeFormat.ShortDatePattern;

                // A newly constructed CultureInfo is not read-only, so the month name arrays below
                // can be assigned without an InvalidOperationException.
                System.Globalization.DateTimeFormatInfo dtfi =
                new System.Globalization.CultureInfo(culturename, true).DateTimeFormat;

                HijriCalendar.HijriAdjustment = AdjustDays;
                // Mono's ar-SA culture accepts only its Um al-Qura calendar here, so the day,
                // month and year are taken from HijriCalendar and only the names from dtfi.

                String[] lMonthNames = new String[13] { "Muharram", "Safar", "Rabi I", "Rabi II", "Jumada I", "Jumada II", "Rajab", "Shaban", "Ramadan", "Shawwal", "Zulkadah", "Zulhijjah", "" };

                // All three name lists are replaced, though only MonthGenitiveNames is read when
                // the result is built.
                dtfi.MonthNames = lMonthNames;
                dtfi.MonthGenitiveNames = lMonthNames;
                dtfi.AbbreviatedMonthNames = lMonthNames;

                dtfi.ShortDatePattern = lShortdatepattern;
                dtfi.LongDatePattern = lLongdatepattern;
                dtfi.FullDateTimePattern = lFulldatetimepattern;

                return HijriCalendar.GetDayOfMonth(DateConv.Date).ToString("00") + " " + dtfi.MonthGenitiveNames[HijriCalendar.GetMonth(DateConv.Date) - 1] + ", " + HijriCalendar.GetYear(DateConv.Date);
            }
            catch
            {
                return "";
            }
        }
    }
}
