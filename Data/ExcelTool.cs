/*
 * Builds Excel workbooks with EPPlus: a one-year Hijri calendar grid, and plain tabular reports
 * made from lists of objects. The calendar method turns 1 Muharram of the requested year into a
 * DateTime. It then runs twelve month loops in a fixed order, and each loop writes day cells into
 * its seven-column block. Each loop leaves the shared cursor dtLooping on the next month's first
 * day, so the loops only work in month order. The two report overloads reflect over T's public
 * properties to write the header row, load the items at A5, format date columns, fit the widths
 * and draw grid borders. Every public method builds its package inside a using block, saves it to
 * the given file and returns "OK", or the exception message instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using System.Reflection;
using System.Drawing;
using System.Globalization;
using PrayerTimes.Settings;
using OfficeOpenXml.Table;
using System.ComponentModel;

namespace PrayerTimes.Data
{
    /// <summary>
    /// The class has no fields, only static methods. Each call builds and disposes its own
    /// ExcelPackage, so calls share no workbook state; the calendar method reads only
    /// Config.appConfig from outside.
    /// </summary>
    public class ExcelTool
    {
        #region Superscript Character


        /// <summary>
        /// Maps a single decimal digit string to its Unicode superscript form. Any other input,
        /// including an empty string or a multi-character string, yields an empty string.
        /// </summary>
        private static string GetUniCode(string c)
        {
            // A C# string switch compares the whole string exactly, so inputs such as " 5", "05"
            // or a full-width digit fall through to the default branch.
            switch (c)
            {
                // The code points are not consecutive because superscript one, two and three sit
                // in the Latin-1 block, while zero and four to nine sit in the Superscripts and
                // Subscripts block.
                case "0":
                    return "\u2070";
                case "1":
                    return "\u00B9";
                case "2":
                    return "\u00B2";
                case "3":
                    return "\u00B3";
                case "4":
                    return "\u2074";
                case "5":
                    return "\u2075";
                case "6":
                    return "\u2076";
                case "7":
                    return "\u2077";
                case "8":
                    return "\u2078";
                case "9":
                    return "\u2079";
                // An empty result adds nothing when concatenated, so a digit the switch does not
                // match simply disappears from the superscript text instead of raising an error.
                default:
                    return "";

            }
        }

        /// <summary>
        /// Returns a two-character superscript number. A one-digit value is padded with a leading
        /// superscript zero, so 7 becomes "⁰⁷" and 23 becomes "²³". The callers pass DateTime.Day,
        /// which is always 1 to 31, so only the one- and two-digit cases arise.
        /// </summary>
        private static string GetSuperScriptCharacter(int v)
        {
            // For a non-negative int, ToString() produces plain ASCII digits, and those are
            // exactly the keys GetUniCode matches. The length test therefore separates values 10
            // to 99 from values 0 to 9.
            if (v.ToString().Length == 2)
            {
                // Each digit is taken by position from the same decimal text. For a Gregorian day
                // of 31, Substring(0,1) gives "3" and Substring(1,1) gives "1", which map to the
                // superscript three and one.
                return GetUniCode(v.ToString().Substring(0, 1)) + GetUniCode(v.ToString().Substring(1, 1));
            }
            else
            {
                // This branch handles single-digit days: the superscript zero is put in front so
                // that every cell shows two superscript digits. Day 9 becomes the superscript zero
                // followed by the superscript nine.
                return GetUniCode("0") + GetUniCode(v.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Writes a 28-column sheet of twelve Hijri months, four per band and seven columns each,
        /// laid out right to left: month 1 in columns 22-28, month 4 in columns 1-7. The bands are
        /// rows 4-12, 13-21 and 22-29. lng selects the names: 0 and 1 replace only the day names, 2
        /// replaces month and day names, and any other value keeps the ar-SA defaults. The method
        /// returns "OK" on success or the exception message on any failure; it never throws to the
        /// caller.
        /// </summary>
        public static string ExportHijriCalendar(int hijriYear, int lng, FileInfo excelFile)
        {
            // Everything from creating the culture to saving the file is inside this try. The
            // caller never sees an exception, only the returned string, so it has to compare the
            // result with "OK" to detect failure.
            try
            {
                // These three locals are declared without values. tmp is assigned only in the lng
                // 0, 1 and 2 branches, and dtFormat is assigned just below, before its first use.
                string tmpCulture;
                string[] tmp;
                DateTimeFormatInfo dtFormat;
                #region Initalize Culture Information

                // The Arabic (Saudi Arabia) culture is used because it can carry HijriCalendar as
                // its calendar. The default patterns are captured before the calendar is swapped.
                tmpCulture = "ar-sa";
                // Culture names are looked up case-insensitively, so the lower-cased name resolves
                // to the same culture.
                tmpCulture = tmpCulture.ToLower();
                // This instance is used only to read the three default date patterns below. All
                // names and writable settings go through the separate dtFormat object.
                CultureInfo arSA = new CultureInfo(tmpCulture);
                // This one HijriCalendar instance builds the start date and answers every GetMonth
                // and GetDayOfMonth call later. Because all of them share its HijriAdjustment, the
                // month boundaries, the day numbers and the starting DateTime stay consistent with
                // each other.
                HijriCalendar hijri = new HijriCalendar();
                // The three patterns are read from the read-only culture now, so they can be
                // written back onto dtFormat after its names have been replaced.
                string _fullDateTime = arSA.DateTimeFormat.FullDateTimePattern;
                string _longDate = arSA.DateTimeFormat.LongDatePattern;
                string _shortDate = arSA.DateTimeFormat.ShortDatePattern;
                // Make the format writable.
                dtFormat = new CultureInfo(tmpCulture, true).DateTimeFormat;

                // HijriCalendar accepts only an adjustment of -2 to +2 days. A config value
                // outside that range throws here, and the catch block turns it into the returned
                // message.
                hijri.HijriAdjustment = Config.appConfig.AdjustHijriDays;


                // This builds a Gregorian DateTime for Hijri 1 Muharram of the requested year,
                // with the adjustment applied. A year outside HijriCalendar's supported range
                // throws and is reported through the catch block. All later stepping uses AddDays
                // on this DateTime, and months are read back through hijri.GetMonth.
                DateTime dtLooping = new DateTime(hijriYear, 1, 1, hijri);
                // Once the Hijri calendar is set, MonthNames returns Hijri month names for this
                // culture. These fill the orange header rows when lng is not 2.
                // Mono's ar-SA culture accepts only its Um al-Qura calendar here; dtFormat gives only names.
                if (lng == 0)
                {
                    // Day-name arrays must have exactly seven entries, in DayOfWeek order starting
                    // with Sunday. The header rows index them by that order: [5] is Friday, [6] is
                    // Saturday.
                    tmp = new string[] { "الاحد", "الاثنین", "الثلاثاء", "الاربعاء", "الخمیس", "الجمعہ", "السبت" };
                    // The DayNames setter on a writable DateTimeFormatInfo throws
                    // ArgumentException unless the array has exactly seven elements. That
                    // exception would end up as the returned message.
                    dtFormat.DayNames = tmp;
                    dtFormat.AbbreviatedDayNames = tmp;
                    dtFormat.ShortestDayNames = tmp;
                }
                else if (lng == 1)
                {
                    // lng 1 puts a different seven-name set into the same three properties, again
                    // in Sunday-first order. Month names are left as the culture provides them.
                    tmp = new string[] { "اتوار", "پیر", "منگل", "بدھ", "جمعرات", "جمعہ", "ہفتہ" };
                    dtFormat.DayNames = tmp;
                    dtFormat.AbbreviatedDayNames = tmp;
                    dtFormat.ShortestDayNames = tmp;
                }
                else if (lng == 2)
                {
                    // MonthNames must have 13 entries. The thirteenth stays empty because the
                    // Hijri calendar has only twelve months.
                    string[] engMonth = new string[] { "Muharram", "Safar", "Rabi I", "Rabi II", "Jumada I", "Jumada II", "Rajab", "Shaban", "Ramadan", "Shawwal", "Zulkadah", "Zulhijjah", "" };
                    // The same 13-element array object is assigned to all three month-name
                    // properties, so the header rows read the English names whichever of these
                    // properties is used.
                    dtFormat.MonthNames = engMonth;
                    dtFormat.MonthGenitiveNames = engMonth;
                    dtFormat.AbbreviatedMonthNames = engMonth;

                    // The English day abbreviations keep Sunday at index 0, so index 5 (Fri) and
                    // index 6 (Sat) still match the header code that reads them by position.
                    tmp = new string[] { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
                    dtFormat.DayNames = tmp;
                    dtFormat.AbbreviatedDayNames = tmp;
                    dtFormat.ShortestDayNames = tmp;
                }
                // Friday is set as the first day here, but the grid's Friday-first layout comes
                // from the fixed column order below, not from this property.
                dtFormat.FirstDayOfWeek = DayOfWeek.Friday;
                // The patterns captured before the calendar change are assigned back, so the
                // writable format keeps the culture's original date patterns.
                dtFormat.ShortDatePattern = _shortDate;
                dtFormat.LongDatePattern = _longDate;
                dtFormat.FullDateTimePattern = _fullDateTime;
                #endregion

                #region Create Excel
                // The using block disposes the package when the block ends, including when an
                // exception is thrown inside it. The catch below only runs after that disposal.
                using (ExcelPackage excel = new ExcelPackage())
                {

                    // EPPlus worksheet indexes start at 1 in this library line, so [1] is the
                    // sheet just added.
                    excel.Workbook.Worksheets.Add("HijriCalendar" + hijriYear.ToString());
                    var workSheet = excel.Workbook.Worksheets[1];
                    workSheet.Name = "HijriCalendar" + hijriYear.ToString();
                    // These sheet-wide defaults apply to every cell. Later range settings override
                    // them for the header rows only.
                    workSheet.Cells.Style.Font.Size = 9;
                    // Tahoma at size 9 is the default for every cell, including the day cells.
                    // Only rows that get an explicit font later look different.
                    workSheet.Cells.Style.Font.Name = "Tahoma";
                    workSheet.Cells.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    // A solid white fill over the whole sheet hides Excel's built-in gridlines, so
                    // the visible grid comes only from the borders drawn near the end.
                    workSheet.Cells.Style.Fill.BackgroundColor.SetColor(Color.White);
                    #region Create Header

                    // Rows 1 and 2 are merged across all 28 columns for the title and year. Row 3
                    // is merged empty as a spacer.
                    workSheet.Cells[1, 1, 1, 28].Style.Font.Size = 16;
                    // Font settings on the title range are set before the merge. After merging,
                    // the value and style sit on the top-left cell A1, which spans all 28 columns.
                    workSheet.Cells[1, 1, 1, 28].Style.Font.Bold = true;
                    workSheet.Cells[1, 1, 1, 28].Value = "Hijri Calendar";
                    workSheet.Cells[1, 1, 1, 28].Merge = true;
                    workSheet.Cells[1, 1, 1, 28].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    workSheet.Cells[1, 1, 1, 28].Style.VerticalAlignment = ExcelVerticalAlignment.Center;


                    // The subtitle puts the Hijri year number, not a Gregorian year, after the
                    // fixed English text.
                    workSheet.Cells[2, 1, 2, 28].Style.Font.Size = 13;
                    workSheet.Cells[2, 1, 2, 28].Style.Font.Bold = true;
                    workSheet.Cells[2, 1, 2, 28].Value = "for the year " + hijriYear.ToString();
                    workSheet.Cells[2, 1, 2, 28].Merge = true;
                    workSheet.Cells[2, 1, 2, 28].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    workSheet.Cells[2, 1, 2, 28].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                    workSheet.Cells[3, 1, 3, 28].Merge = true;
                    #endregion

                    // This is the first row of day cells for the top band. The band's month names
                    // are in row 4, the Gregorian spans in row 5 and the weekday names in row 6.
                    int rNumber = 7;

                    #region Table Header
                    // row 4

                    workSheet.Cells[4, 22, 4, 28].Merge = true;
                    // Month names run right to left, so the first month sits in the rightmost
                    // block.
                    workSheet.Cells[4, 22, 4, 28].Value = dtFormat.MonthNames[0];

                    // MonthNames is zero-based, so Hijri month n reads index n-1. Month 2 uses
                    // index 1 and goes in the second block from the right, columns 15 to 21.
                    workSheet.Cells[4, 15, 4, 21].Merge = true;
                    workSheet.Cells[4, 15, 4, 21].Value = dtFormat.MonthNames[1];

                    workSheet.Cells[4, 8, 4, 14].Merge = true;
                    workSheet.Cells[4, 8, 4, 14].Value = dtFormat.MonthNames[2];

                    // The fourth month of the band goes in the leftmost block, columns 1 to 7.
                    // Moving left through the blocks matches the right-to-left order of the
                    // months.
                    workSheet.Cells[4, 1, 4, 7].Merge = true;
                    workSheet.Cells[4, 1, 4, 7].Value = dtFormat.MonthNames[3];

                    // Alignment is set once for the whole row after the four merges, so every
                    // merged block is centred.
                    workSheet.Cells[4, 1, 4, 28].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                    // row 5 
                    workSheet.Cells[5, 22, 5, 28].Merge = true;

                    // The row 5 blocks are merged now but stay empty until each month's loop has
                    // finished and its Gregorian span is known.
                    workSheet.Cells[5, 15, 5, 21].Merge = true;
                    workSheet.Cells[5, 8, 5, 14].Merge = true;
                    workSheet.Cells[5, 1, 5, 7].Merge = true;
                    // This centres all four Gregorian span blocks at once.
                    workSheet.Cells[5, 1, 5, 28].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    
                    // row 6 

                    workSheet.Cells[6, 28].Value = dtFormat.ShortestDayNames[5];
                    // The weekday header in each block runs from Friday at the right edge to
                    // Thursday at the left edge. Columns 28 down to 22 must follow the same order
                    // as the seven DayOfWeek checks in month 1's loop, or the day cells would sit
                    // under the wrong weekday.
                    workSheet.Cells[6, 27].Value = dtFormat.ShortestDayNames[6];
                    workSheet.Cells[6, 26].Value = dtFormat.ShortestDayNames[0];
                    workSheet.Cells[6, 25].Value = dtFormat.ShortestDayNames[1];
                    workSheet.Cells[6, 24].Value = dtFormat.ShortestDayNames[2];
                    workSheet.Cells[6, 23].Value = dtFormat.ShortestDayNames[3];
                    workSheet.Cells[6, 22].Value = dtFormat.ShortestDayNames[4];

                    // The second block repeats the pattern seven columns further left: Friday at
                    // column 21 down to Thursday at column 15. These are the columns month 2's
                    // loop writes.
                    workSheet.Cells[6, 21].Value = dtFormat.ShortestDayNames[5];
                    workSheet.Cells[6, 20].Value = dtFormat.ShortestDayNames[6];
                    workSheet.Cells[6, 19].Value = dtFormat.ShortestDayNames[0];
                    workSheet.Cells[6, 18].Value = dtFormat.ShortestDayNames[1];
                    workSheet.Cells[6, 17].Value = dtFormat.ShortestDayNames[2];
                    workSheet.Cells[6, 16].Value = dtFormat.ShortestDayNames[3];
                    workSheet.Cells[6, 15].Value = dtFormat.ShortestDayNames[4];

                    // Third block, Friday at 14 down to Thursday at 8, matching the columns of
                    // month 3's loop.
                    workSheet.Cells[6, 14].Value = dtFormat.ShortestDayNames[5];
                    workSheet.Cells[6, 13].Value = dtFormat.ShortestDayNames[6];
                    workSheet.Cells[6, 12].Value = dtFormat.ShortestDayNames[0];
                    workSheet.Cells[6, 11].Value = dtFormat.ShortestDayNames[1];
                    workSheet.Cells[6, 10].Value = dtFormat.ShortestDayNames[2];
                    workSheet.Cells[6, 9].Value = dtFormat.ShortestDayNames[3];
                    workSheet.Cells[6, 8].Value = dtFormat.ShortestDayNames[4];

                    // Leftmost block, Friday at 7 down to Thursday at 1, matching month 4's loop.
                    workSheet.Cells[6, 7].Value = dtFormat.ShortestDayNames[5];
                    workSheet.Cells[6, 6].Value = dtFormat.ShortestDayNames[6];
                    workSheet.Cells[6, 5].Value = dtFormat.ShortestDayNames[0];
                    workSheet.Cells[6, 4].Value = dtFormat.ShortestDayNames[1];
                    workSheet.Cells[6, 3].Value = dtFormat.ShortestDayNames[2];
                    workSheet.Cells[6, 2].Value = dtFormat.ShortestDayNames[3];
                    workSheet.Cells[6, 1].Value = dtFormat.ShortestDayNames[4];

                    // Bold and the striped fill are applied to the full 28-column row, covering
                    // all four merged month-name blocks.
                    workSheet.Cells[4, 1, 4, 28].Style.Font.Bold = true;
                    // DarkHorizontal draws the pattern colour in stripes over the solid white
                    // background set for the whole sheet.
                    workSheet.Cells[4, 1, 4, 28].Style.Fill.PatternType = ExcelFillStyle.DarkHorizontal;
                    // The three-argument Color.FromArgb takes red, green and blue values and uses
                    // full opacity.
                    workSheet.Cells[4, 1, 4, 28].Style.Fill.PatternColor.SetColor(Color.FromArgb(255, 192, 0));

                    // The Gregorian span row uses the same stripe pattern as the month-name row,
                    // but in silver.
                    workSheet.Cells[5, 1, 5, 28].Style.Font.Bold = true;
                    workSheet.Cells[5, 1, 5, 28].Style.Fill.PatternType = ExcelFillStyle.DarkHorizontal;
                    workSheet.Cells[5, 1, 5, 28].Style.Fill.PatternColor.SetColor(Color.Silver);

                    // Row 6 keeps the solid pattern from the sheet defaults, so changing
                    // BackgroundColor gives a flat cyan fill rather than stripes.
                    workSheet.Cells[6, 1, 6, 28].Style.Font.Bold = true;
                    workSheet.Cells[6, 1, 6, 28].Style.Fill.BackgroundColor.SetColor(Color.Cyan);

                    #endregion

                    #region Month #1
                    // dtMonth1 keeps the month's first Gregorian day for the header. dtLooping
                    // carries over from month to month, so each month starts where the previous
                    // one stopped.
                    DateTime dtMonth1 = dtLooping;
                    // Both markers start on the month's first day. Every written day then moves
                    // dtMonthEnd to the following day, so after the loop dtMonthEnd is the first
                    // day that does not belong to the month.
                    DateTime dtMonthEnd = dtLooping;
                    // Each pass of this loop lays out at most one week. The seven day checks run
                    // in Friday-to-Thursday order, so a month that starts mid-week falls through
                    // to its first weekday and leaves the earlier cells of row 7 blank. Each check
                    // writes one day, advances dtLooping by one day, and moves dtMonthEnd to the
                    // day after the last one written.
                    while (hijri.GetMonth(dtLooping) == 1)
                    {
                        // Worked example: if 1 Muharram falls on a Tuesday, the first pass skips
                        // the Friday to Monday checks and writes days 1, 2 and 3 into columns 24,
                        // 23 and 22 of row 7. It then moves to row 8, and the next pass puts
                        // Friday, day 4, in column 28.
                        if (dtLooping.DayOfWeek == DayOfWeek.Friday)
                        {
                            // The cell text is the Hijri day followed by the Gregorian day of the
                            // month in superscript digits. For example, Hijri day 12 falling on
                            // Gregorian day 5 gives "12 ⁰⁵".
                            workSheet.Cells[rNumber, 28].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            // DateTime is immutable, so AddDays returns a new value that must be
                            // assigned back. Without this assignment the same day would be written
                            // on every pass and the loop would never end.
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            // A break is needed after every single day, not only at the loop test,
                            // because the remaining checks in the same pass would otherwise write
                            // days of the next month into this grid. A greater-than test works for
                            // months 1 to 11; month 12 has to use "not equal" because the day
                            // after it is month 1.
                            if (hijri.GetMonth(dtLooping) > 1)
                                break;
                        }
                        // This check runs in the same pass, right after the Friday branch has
                        // advanced the date. So a Friday is followed at once by the Saturday, one
                        // column to the left, and the pass does not have to return to the loop
                        // test.
                        if (dtLooping.DayOfWeek == DayOfWeek.Saturday)
                        {
                            workSheet.Cells[rNumber, 27].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 1)
                                break;
                        }
                        // Sunday uses index 0 of the day-name arrays but sits third from the
                        // right, because the grid starts its week on Friday.
                        if (dtLooping.DayOfWeek == DayOfWeek.Sunday)
                        {
                            workSheet.Cells[rNumber, 26].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 1)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Monday)
                        {
                            workSheet.Cells[rNumber, 25].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 1)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Tuesday)
                        {
                            workSheet.Cells[rNumber, 24].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 1)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Wednesday)
                        {
                            workSheet.Cells[rNumber, 23].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 1)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Thursday)
                        {
                            // Thursday's column 22 is the left edge of month 1's block. The next
                            // pass of the loop returns to column 28 for Friday.
                            workSheet.Cells[rNumber, 22].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 1)
                                break;
                            // The row advances only after Thursday, the last column of the
                            // Friday-first week. So each spreadsheet row holds one
                            // Friday-to-Thursday week, and up to six rows (7 to 12) can be used.
                            rNumber++;
                        }

                    }
                    // The format calls below pass no format provider, so the month names, the year
                    // and the calendar used come from the current thread culture, not from
                    // dtFormat. The header text therefore depends on the machine's culture
                    // settings.
                    string newHeader;
                    // dtMonthEnd is the first day after the month, so stepping back one day gives
                    // the month's last Gregorian day. If the month lies within one Gregorian
                    // month, the header shows a single name; otherwise it shows two.
                    if (dtMonth1.Month == dtMonthEnd.AddDays(-1).Month)
                        newHeader = dtMonth1.ToString("MMMM-yyyy");
                    else
                        newHeader = dtMonth1.ToString("MMMM-yyyy") + " / " + dtMonthEnd.AddDays(-1).ToString("MMMM-yyyy");

                    // The Gregorian span goes in the silver row 5 under the month name, in the
                    // same seven-column block as the grid.
                    workSheet.Cells[5, 22, 5, 28].Value = newHeader;
                    #endregion

                    #region Month #2

                    // dtLooping already points at the first day of month 2, because the previous
                    // loop stopped on the first day that was not in month 1.
                    dtMonth1 = dtLooping;
                    // dtMonthEnd is reset together with dtMonth1, so the span test below looks
                    // only at month 2's own days.
                    dtMonthEnd = dtLooping;

                    // The row is reset to the band's first day row for each month in the band.
                    rNumber = 7;
                    // A Hijri month has 29 or 30 days, so this loop makes at most six passes, one
                    // for each week row from 7 to 12.
                    while (hijri.GetMonth(dtLooping) == 2)
                    {
                        if (dtLooping.DayOfWeek == DayOfWeek.Friday)
                        {
                            // Month 2 uses the same seven checks as month 1, shifted seven columns
                            // left: Friday is column 21 and Thursday is column 15.
                            workSheet.Cells[rNumber, 21].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 2)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Saturday)
                        {
                            workSheet.Cells[rNumber, 20].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 2)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Sunday)
                        {
                            workSheet.Cells[rNumber, 19].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 2)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Monday)
                        {
                            workSheet.Cells[rNumber, 18].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 2)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Tuesday)
                        {
                            workSheet.Cells[rNumber, 17].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 2)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Wednesday)
                        {
                            workSheet.Cells[rNumber, 16].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 2)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Thursday)
                        {
                            // Thursday lands in column 15, the left edge of the second block.
                            workSheet.Cells[rNumber, 15].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            // In this month the row advances before the end-of-month test. When
                            // the month ends on a Thursday, this only changes rNumber, which is
                            // reset before the next use.
                            rNumber++;
                            if (hijri.GetMonth(dtLooping) > 2)
                                break;
                        }

                    }
                    // Comparing only the Month numbers is enough. A Hijri month lasts at most 30
                    // days, so its first and last days cannot share a month number while lying in
                    // different years. A month that runs from December into January gets two
                    // names.
                    if (dtMonth1.Month == dtMonthEnd.AddDays(-1).Month)
                        newHeader = dtMonth1.ToString("MMMM-yyyy");
                    else
                        newHeader = dtMonth1.ToString("MMMM-yyyy") + " / " + dtMonthEnd.AddDays(-1).ToString("MMMM-yyyy");

                    // Month 2's Gregorian span goes into the merged silver block above its grid,
                    // columns 15 to 21.
                    workSheet.Cells[5, 15, 5, 21].Value = newHeader;
                    #endregion

                    #region Month #3

                    // Month 3 starts where month 2's loop stopped, so no day is skipped or
                    // repeated between the two blocks.
                    dtMonth1 = dtLooping;
                    dtMonthEnd = dtLooping;

                    rNumber = 7;
                    // The loop test and the breaks inside it both depend on GetMonth of the shared
                    // hijri instance, so a changed HijriAdjustment moves every month boundary in
                    // the same way.
                    while (hijri.GetMonth(dtLooping) == 3)
                    {
                        if (dtLooping.DayOfWeek == DayOfWeek.Friday)
                        {
                            // The third block runs from Friday at column 14 to Thursday at column
                            // 8.
                            workSheet.Cells[rNumber, 14].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 3)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Saturday)
                        {
                            workSheet.Cells[rNumber, 13].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 3)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Sunday)
                        {
                            workSheet.Cells[rNumber, 12].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 3)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Monday)
                        {
                            workSheet.Cells[rNumber, 11].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 3)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Tuesday)
                        {
                            workSheet.Cells[rNumber, 10].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 3)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Wednesday)
                        {
                            workSheet.Cells[rNumber, 9].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 3)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Thursday)
                        {
                            // Column 8 is the left edge of the third block. Thursday is the last
                            // check of the pass.
                            workSheet.Cells[rNumber, 8].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 3)
                                break;
                            // Here the row moves down only when the month continues past Thursday.
                            // When the month ends on a Thursday, the break above leaves rNumber
                            // unchanged.
                            rNumber++;
                        }

                    }
                    // Here dtMonthEnd.AddDays(-1) is month 3's last day. If the month runs from
                    // the 10th of one Gregorian month to the 8th of the next, the two month names
                    // differ and both are shown, joined by " / ".
                    if (dtMonth1.Month == dtMonthEnd.AddDays(-1).Month)
                        newHeader = dtMonth1.ToString("MMMM-yyyy");
                    else
                        newHeader = dtMonth1.ToString("MMMM-yyyy") + " / " + dtMonthEnd.AddDays(-1).ToString("MMMM-yyyy");

                    // The span text for month 3 goes into the silver block over columns 8 to 14.
                    workSheet.Cells[5, 8, 5, 14].Value = newHeader;
                    #endregion

                    #region Month #4

                    // Month 4 is the last month of the top band. The first day after its loop
                    // becomes month 5's start.
                    dtMonth1 = dtLooping;
                    dtMonthEnd = dtLooping;

                    rNumber = 7;
                    // Month 4 writes into the leftmost block, columns 1 to 7, in rows 7 to 12.
                    while (hijri.GetMonth(dtLooping) == 4)
                    {
                        if (dtLooping.DayOfWeek == DayOfWeek.Friday)
                        {
                            // Friday for the leftmost block is column 7, the block's right edge.
                            workSheet.Cells[rNumber, 7].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 4)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Saturday)
                        {
                            workSheet.Cells[rNumber, 6].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 4)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Sunday)
                        {
                            workSheet.Cells[rNumber, 5].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 4)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Monday)
                        {
                            workSheet.Cells[rNumber, 4].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 4)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Tuesday)
                        {
                            workSheet.Cells[rNumber, 3].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 4)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Wednesday)
                        {
                            workSheet.Cells[rNumber, 2].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 4)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Thursday)
                        {
                            // Thursday for the leftmost block is column 1, the first column of the
                            // sheet.
                            workSheet.Cells[rNumber, 1].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 4)
                                break;
                            // This row advance only matters if month 4 goes on past this Thursday.
                            // Otherwise rNumber is reset to 16 for the next band.
                            rNumber++;
                        }

                    }
                    // Month 4's header uses the same rule: one Gregorian month name if the first
                    // and last days share a month number, two otherwise.
                    if (dtMonth1.Month == dtMonthEnd.AddDays(-1).Month)
                        newHeader = dtMonth1.ToString("MMMM-yyyy");
                    else
                        newHeader = dtMonth1.ToString("MMMM-yyyy") + " / " + dtMonthEnd.AddDays(-1).ToString("MMMM-yyyy");

                    // This fills the last silver block of the top band. All four Gregorian spans
                    // for months 1 to 4 are now written.
                    workSheet.Cells[5, 1, 5, 7].Value = newHeader;
                    #endregion

                    #region Month #5

                    // These markers are set before the band's header rows are built. The header
                    // code does not touch dtLooping, so month 5 still starts on the day month 4's
                    // loop stopped at.
                    dtMonth1 = dtLooping;
                    dtMonthEnd = dtLooping;
                    // row 13 for months
                    rNumber = 16;
                    // change to 5th month
                    workSheet.Cells[13, 22, 13, 28].Merge = true;
                    // The second band begins at row 13 and repeats the top band's layout nine rows
                    // lower. Month 5 reads MonthNames[4] and goes in the rightmost block.
                    workSheet.Cells[13, 22, 13, 28].Value = dtFormat.MonthNames[4];

                    workSheet.Cells[13, 15, 13, 21].Merge = true;
                    // Month 6 goes second from the right, reading MonthNames[5].
                    workSheet.Cells[13, 15, 13, 21].Value = dtFormat.MonthNames[5];

                    workSheet.Cells[13, 8, 13, 14].Merge = true;
                    workSheet.Cells[13, 8, 13, 14].Value = dtFormat.MonthNames[6];

                    workSheet.Cells[13, 1, 13, 7].Merge = true;
                    // Month 8 goes in the leftmost block of the second band, reading
                    // MonthNames[7].
                    workSheet.Cells[13, 1, 13, 7].Value = dtFormat.MonthNames[7];

                    // Centring covers all four merged month-name blocks of row 13.
                    workSheet.Cells[13, 1, 13, 28].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                    // row 14 for months
                    workSheet.Cells[14, 22, 14, 28].Merge = true;

                    // The row 14 blocks stay empty until the month 5 to 8 loops write their
                    // Gregorian spans.
                    workSheet.Cells[14, 15, 14, 21].Merge = true;
                    workSheet.Cells[14, 8, 14, 14].Merge = true;
                    workSheet.Cells[14, 1, 14, 7].Merge = true;
                    workSheet.Cells[14, 1, 14, 28].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                    // row 15 for headers
                    // change to 5th month
                    workSheet.Cells[15, 28].Value = dtFormat.ShortestDayNames[5];
                    // Row 15 repeats row 6's weekday layout. Each block runs from Friday at its
                    // right edge to Thursday at its left edge, matching the columns of the month 5
                    // to 8 loops.
                    workSheet.Cells[15, 27].Value = dtFormat.ShortestDayNames[6];
                    workSheet.Cells[15, 26].Value = dtFormat.ShortestDayNames[0];
                    workSheet.Cells[15, 25].Value = dtFormat.ShortestDayNames[1];
                    workSheet.Cells[15, 24].Value = dtFormat.ShortestDayNames[2];
                    workSheet.Cells[15, 23].Value = dtFormat.ShortestDayNames[3];
                    workSheet.Cells[15, 22].Value = dtFormat.ShortestDayNames[4];

                    // Second block of row 15, columns 21 down to 15, used by month 6.
                    workSheet.Cells[15, 21].Value = dtFormat.ShortestDayNames[5];
                    workSheet.Cells[15, 20].Value = dtFormat.ShortestDayNames[6];
                    workSheet.Cells[15, 19].Value = dtFormat.ShortestDayNames[0];
                    workSheet.Cells[15, 18].Value = dtFormat.ShortestDayNames[1];
                    workSheet.Cells[15, 17].Value = dtFormat.ShortestDayNames[2];
                    workSheet.Cells[15, 16].Value = dtFormat.ShortestDayNames[3];
                    workSheet.Cells[15, 15].Value = dtFormat.ShortestDayNames[4];

                    // Third block of row 15, columns 14 down to 8, used by month 7.
                    workSheet.Cells[15, 14].Value = dtFormat.ShortestDayNames[5];
                    workSheet.Cells[15, 13].Value = dtFormat.ShortestDayNames[6];
                    workSheet.Cells[15, 12].Value = dtFormat.ShortestDayNames[0];
                    workSheet.Cells[15, 11].Value = dtFormat.ShortestDayNames[1];
                    workSheet.Cells[15, 10].Value = dtFormat.ShortestDayNames[2];
                    workSheet.Cells[15, 9].Value = dtFormat.ShortestDayNames[3];
                    workSheet.Cells[15, 8].Value = dtFormat.ShortestDayNames[4];

                    // Leftmost block of row 15, columns 7 down to 1, used by month 8.
                    workSheet.Cells[15, 7].Value = dtFormat.ShortestDayNames[5];
                    workSheet.Cells[15, 6].Value = dtFormat.ShortestDayNames[6];
                    workSheet.Cells[15, 5].Value = dtFormat.ShortestDayNames[0];
                    workSheet.Cells[15, 4].Value = dtFormat.ShortestDayNames[1];
                    workSheet.Cells[15, 3].Value = dtFormat.ShortestDayNames[2];
                    workSheet.Cells[15, 2].Value = dtFormat.ShortestDayNames[3];
                    workSheet.Cells[15, 1].Value = dtFormat.ShortestDayNames[4];

                    // The second band's month-name row gets the same bold orange stripes as row 4.
                    workSheet.Cells[13, 1, 13, 28].Style.Font.Bold = true;
                    workSheet.Cells[13, 1, 13, 28].Style.Fill.PatternType = ExcelFillStyle.DarkHorizontal;
                    workSheet.Cells[13, 1, 13, 28].Style.Fill.PatternColor.SetColor(Color.FromArgb(255, 192, 0));

                    // Row 14 gets the silver stripes, like row 5.
                    workSheet.Cells[14, 1, 14, 28].Style.Font.Bold = true;
                    workSheet.Cells[14, 1, 14, 28].Style.Fill.PatternType = ExcelFillStyle.DarkHorizontal;
                    workSheet.Cells[14, 1, 14, 28].Style.Fill.PatternColor.SetColor(Color.Silver);

                    // Row 15 gets the flat cyan fill, like row 6.
                    workSheet.Cells[15, 1, 15, 28].Style.Font.Bold = true;
                    workSheet.Cells[15, 1, 15, 28].Style.Fill.BackgroundColor.SetColor(Color.Cyan);
                    #endregion

                    // Month 5 is placed in the rightmost block again, with the same column offsets
                    // as month 1, but one band lower.
                    while (hijri.GetMonth(dtLooping) == 5)
                    {
                        // The month 5 loop uses rNumber 16, which was set before the header code,
                        // and the same columns as month 1.
                        if (dtLooping.DayOfWeek == DayOfWeek.Friday)
                        {
                            workSheet.Cells[rNumber, 28].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 5)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Saturday)
                        {
                            workSheet.Cells[rNumber, 27].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 5)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Sunday)
                        {
                            workSheet.Cells[rNumber, 26].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 5)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Monday)
                        {
                            workSheet.Cells[rNumber, 25].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 5)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Tuesday)
                        {
                            workSheet.Cells[rNumber, 24].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 5)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Wednesday)
                        {
                            workSheet.Cells[rNumber, 23].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 5)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Thursday)
                        {
                            // Thursday in month 5 uses column 22, the left edge of the rightmost
                            // block.
                            workSheet.Cells[rNumber, 22].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 5)
                                break;
                            // The row advances only when month 5 continues past Thursday. The
                            // largest value it can reach is 21, the last day row of the band.
                            rNumber++;
                        }

                    }
                    // Month 5's span is computed as in the other months, from the first day and
                    // the day before dtMonthEnd.
                    if (dtMonth1.Month == dtMonthEnd.AddDays(-1).Month)
                        newHeader = dtMonth1.ToString("MMMM-yyyy");
                    else
                        newHeader = dtMonth1.ToString("MMMM-yyyy") + " / " + dtMonthEnd.AddDays(-1).ToString("MMMM-yyyy");

                    // The span goes into row 14, the second band's silver row, over columns 22 to
                    // 28.
                    workSheet.Cells[14, 22, 14, 28].Value = newHeader;

                    #region Month #6

                    // Month 6 starts on the day that ended month 5's loop.
                    dtMonth1 = dtLooping;
                    dtMonthEnd = dtLooping;

                    // The second band's day rows are 16 to 21, giving six rows for six possible
                    // weeks, just like the top band.
                    rNumber = 16;
                    // The loop exits through the loop test or through a break, whichever sees
                    // month 7 first.
                    while (hijri.GetMonth(dtLooping) == 6)
                    {
                        if (dtLooping.DayOfWeek == DayOfWeek.Friday)
                        {
                            // Month 6 writes into columns 21 to 15, the same offsets as month 2
                            // but in rows 16 to 21.
                            workSheet.Cells[rNumber, 21].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 6)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Saturday)
                        {
                            workSheet.Cells[rNumber, 20].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 6)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Sunday)
                        {
                            workSheet.Cells[rNumber, 19].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 6)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Monday)
                        {
                            workSheet.Cells[rNumber, 18].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 6)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Tuesday)
                        {
                            workSheet.Cells[rNumber, 17].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 6)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Wednesday)
                        {
                            workSheet.Cells[rNumber, 16].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 6)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Thursday)
                        {
                            // Thursday for month 6 is column 15.
                            workSheet.Cells[rNumber, 15].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            // As in month 2, the row moves down before the month test. This only
                            // matters when month 6 goes on to the next Friday.
                            rNumber++;
                            if (hijri.GetMonth(dtLooping) > 6)
                                break;
                        }

                    }
                    // Month 6's span is computed from dtMonth1 and the day before dtMonthEnd.
                    if (dtMonth1.Month == dtMonthEnd.AddDays(-1).Month)
                        newHeader = dtMonth1.ToString("MMMM-yyyy");
                    else
                        newHeader = dtMonth1.ToString("MMMM-yyyy") + " / " + dtMonthEnd.AddDays(-1).ToString("MMMM-yyyy");

                    // The span goes into the silver block over columns 15 to 21 of row 14.
                    workSheet.Cells[14, 15, 14, 21].Value = newHeader;

                    #endregion

                    #region Month #7


                    // Month 7 starts where month 6 stopped.
                    dtMonth1 = dtLooping;
                    dtMonthEnd = dtLooping;

                    rNumber = 16;
                    // Month 7 fills columns 14 to 8 in rows 16 to 21.
                    while (hijri.GetMonth(dtLooping) == 7)
                    {
                        if (dtLooping.DayOfWeek == DayOfWeek.Friday)
                        {
                            // Friday for month 7 is column 14.
                            workSheet.Cells[rNumber, 14].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 7)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Saturday)
                        {
                            workSheet.Cells[rNumber, 13].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 7)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Sunday)
                        {
                            workSheet.Cells[rNumber, 12].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 7)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Monday)
                        {
                            workSheet.Cells[rNumber, 11].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 7)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Tuesday)
                        {
                            workSheet.Cells[rNumber, 10].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 7)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Wednesday)
                        {
                            workSheet.Cells[rNumber, 9].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 7)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Thursday)
                        {
                            // Thursday for month 7 is column 8.
                            workSheet.Cells[rNumber, 8].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 7)
                                break;
                            // The row moves down only when month 7 continues past this Thursday.
                            rNumber++;
                        }

                    }
                    // Month 7's span is computed in the same way.
                    if (dtMonth1.Month == dtMonthEnd.AddDays(-1).Month)
                        newHeader = dtMonth1.ToString("MMMM-yyyy");
                    else
                        newHeader = dtMonth1.ToString("MMMM-yyyy") + " / " + dtMonthEnd.AddDays(-1).ToString("MMMM-yyyy");

                    // The span is written over columns 8 to 14 of row 14.
                    workSheet.Cells[14, 8, 14, 14].Value = newHeader;

                    #endregion

                    #region Month #8

                    // Month 8 is the last month of the second band.
                    dtMonth1 = dtLooping;
                    dtMonthEnd = dtLooping;

                    rNumber = 16;
                    // Month 8 fills columns 7 to 1 in rows 16 to 21.
                    while (hijri.GetMonth(dtLooping) == 8)
                    {
                        if (dtLooping.DayOfWeek == DayOfWeek.Friday)
                        {
                            // Friday for month 8 is column 7.
                            workSheet.Cells[rNumber, 7].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 8)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Saturday)
                        {
                            workSheet.Cells[rNumber, 6].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 8)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Sunday)
                        {
                            workSheet.Cells[rNumber, 5].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 8)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Monday)
                        {
                            workSheet.Cells[rNumber, 4].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 8)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Tuesday)
                        {
                            workSheet.Cells[rNumber, 3].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 8)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Wednesday)
                        {
                            workSheet.Cells[rNumber, 2].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 8)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Thursday)
                        {
                            // Thursday for month 8 is column 1.
                            workSheet.Cells[rNumber, 1].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 8)
                                break;
                            // This row advance stays within rows 16 to 21 for any month of 29 or
                            // 30 days.
                            rNumber++;
                        }

                    }
                    // Month 8's span uses the same one-or-two-name rule.
                    if (dtMonth1.Month == dtMonthEnd.AddDays(-1).Month)
                        newHeader = dtMonth1.ToString("MMMM-yyyy");
                    else
                        newHeader = dtMonth1.ToString("MMMM-yyyy") + " / " + dtMonthEnd.AddDays(-1).ToString("MMMM-yyyy");

                    // This completes the second band's silver row.
                    workSheet.Cells[14, 1, 14, 7].Value = newHeader;

                    #endregion

                    #region Month #9

                    // dtMonth1 and dtMonthEnd are set here for month 9, whose loop follows the
                    // third-band header setup below.
                    dtMonth1 = dtLooping;
                    // dtMonthEnd starts on month 9's first day, like dtMonth1. The month 9 loop
                    // below moves it forward.
                    dtMonthEnd = dtLooping;
                    #endregion

                    #region Month #10

                    #region Month Header
                    // row 22 for months
                    rNumber = 25;
                    workSheet.Cells[22, 22, 22, 28].Merge = true;
                    // The third band starts at row 22. Month 9 reads MonthNames[8] and goes in the
                    // rightmost block; rNumber was set to 25, its first day row.
                    workSheet.Cells[22, 22, 22, 28].Value = dtFormat.MonthNames[8];

                    workSheet.Cells[22, 15, 22, 21].Merge = true;
                    workSheet.Cells[22, 15, 22, 21].Value = dtFormat.MonthNames[9];

                    workSheet.Cells[22, 8, 22, 14].Merge = true;
                    // Month 11 reads MonthNames[10] for the third block from the right.
                    workSheet.Cells[22, 8, 22, 14].Value = dtFormat.MonthNames[10];

                    workSheet.Cells[22, 1, 22, 7].Merge = true;
                    // MonthNames[11] is the twelfth month. The thirteenth entry is never read by
                    // the header code.
                    workSheet.Cells[22, 1, 22, 7].Value = dtFormat.MonthNames[11];

                    // Centring covers all four merged month-name blocks of row 22.
                    workSheet.Cells[22, 1, 22, 28].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                    // row 23 for months
                    workSheet.Cells[23, 22, 23, 28].Merge = true;

                    // The row 23 blocks get their Gregorian spans after each of months 9 to 12 is
                    // laid out.
                    workSheet.Cells[23, 15, 23, 21].Merge = true;
                    workSheet.Cells[23, 8, 23, 14].Merge = true;
                    workSheet.Cells[23, 1, 23, 7].Merge = true;
                    workSheet.Cells[23, 1, 23, 28].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                    // row 24 for headers
                    workSheet.Cells[24, 28].Value = dtFormat.ShortestDayNames[5];
                    // Row 24 repeats the Friday-to-Thursday weekday order for the third band.
                    workSheet.Cells[24, 27].Value = dtFormat.ShortestDayNames[6];
                    workSheet.Cells[24, 26].Value = dtFormat.ShortestDayNames[0];
                    workSheet.Cells[24, 25].Value = dtFormat.ShortestDayNames[1];
                    workSheet.Cells[24, 24].Value = dtFormat.ShortestDayNames[2];
                    workSheet.Cells[24, 23].Value = dtFormat.ShortestDayNames[3];
                    workSheet.Cells[24, 22].Value = dtFormat.ShortestDayNames[4];

                    // Second block of row 24, columns 21 down to 15, used by month 10.
                    workSheet.Cells[24, 21].Value = dtFormat.ShortestDayNames[5];
                    workSheet.Cells[24, 20].Value = dtFormat.ShortestDayNames[6];
                    workSheet.Cells[24, 19].Value = dtFormat.ShortestDayNames[0];
                    workSheet.Cells[24, 18].Value = dtFormat.ShortestDayNames[1];
                    workSheet.Cells[24, 17].Value = dtFormat.ShortestDayNames[2];
                    workSheet.Cells[24, 16].Value = dtFormat.ShortestDayNames[3];
                    workSheet.Cells[24, 15].Value = dtFormat.ShortestDayNames[4];

                    // Third block of row 24, columns 14 down to 8, used by month 11.
                    workSheet.Cells[24, 14].Value = dtFormat.ShortestDayNames[5];
                    workSheet.Cells[24, 13].Value = dtFormat.ShortestDayNames[6];
                    workSheet.Cells[24, 12].Value = dtFormat.ShortestDayNames[0];
                    workSheet.Cells[24, 11].Value = dtFormat.ShortestDayNames[1];
                    workSheet.Cells[24, 10].Value = dtFormat.ShortestDayNames[2];
                    workSheet.Cells[24, 9].Value = dtFormat.ShortestDayNames[3];
                    workSheet.Cells[24, 8].Value = dtFormat.ShortestDayNames[4];

                    // Leftmost block of row 24, columns 7 down to 1, used by month 12.
                    workSheet.Cells[24, 7].Value = dtFormat.ShortestDayNames[5];
                    workSheet.Cells[24, 6].Value = dtFormat.ShortestDayNames[6];
                    workSheet.Cells[24, 5].Value = dtFormat.ShortestDayNames[0];
                    workSheet.Cells[24, 4].Value = dtFormat.ShortestDayNames[1];
                    workSheet.Cells[24, 3].Value = dtFormat.ShortestDayNames[2];
                    workSheet.Cells[24, 2].Value = dtFormat.ShortestDayNames[3];
                    workSheet.Cells[24, 1].Value = dtFormat.ShortestDayNames[4];



                    // Row 22 gets the bold orange stripes of the other month-name rows.
                    workSheet.Cells[22, 1, 22, 28].Style.Font.Bold = true;
                    workSheet.Cells[22, 1, 22, 28].Style.Fill.PatternType = ExcelFillStyle.DarkHorizontal;
                    workSheet.Cells[22, 1, 22, 28].Style.Fill.PatternColor.SetColor(Color.FromArgb(255, 192, 0));

                    // Row 23 gets the silver stripes of the other span rows.
                    workSheet.Cells[23, 1, 23, 28].Style.Font.Bold = true;
                    workSheet.Cells[23, 1, 23, 28].Style.Fill.PatternType = ExcelFillStyle.DarkHorizontal;
                    workSheet.Cells[23, 1, 23, 28].Style.Fill.PatternColor.SetColor(Color.Silver);

                    // Row 24 gets the flat cyan weekday fill.
                    workSheet.Cells[24, 1, 24, 28].Style.Font.Bold = true;
                    workSheet.Cells[24, 1, 24, 28].Style.Fill.BackgroundColor.SetColor(Color.Cyan);
                    #endregion

                    // The month 9 loop relies on the markers set before the header code and on
                    // rNumber 25. Its day rows can run from 25 to 30.
                    while (hijri.GetMonth(dtLooping) == 9)
                    {
                        if (dtLooping.DayOfWeek == DayOfWeek.Friday)
                        {
                            // Friday for month 9 is column 28, as in months 1 and 5.
                            workSheet.Cells[rNumber, 28].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 9)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Saturday)
                        {
                            workSheet.Cells[rNumber, 27].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 9)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Sunday)
                        {
                            workSheet.Cells[rNumber, 26].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 9)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Monday)
                        {
                            workSheet.Cells[rNumber, 25].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 9)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Tuesday)
                        {
                            workSheet.Cells[rNumber, 24].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 9)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Wednesday)
                        {
                            workSheet.Cells[rNumber, 23].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 9)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Thursday)
                        {
                            // Thursday for month 9 is column 22.
                            workSheet.Cells[rNumber, 22].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 9)
                                break;
                            // The row moves down only when month 9 continues past this Thursday.
                            rNumber++;
                        }

                    }
                    // Month 9's span is computed from its first day and the day before dtMonthEnd.
                    if (dtMonth1.Month == dtMonthEnd.AddDays(-1).Month)
                        newHeader = dtMonth1.ToString("MMMM-yyyy");
                    else
                        newHeader = dtMonth1.ToString("MMMM-yyyy") + " / " + dtMonthEnd.AddDays(-1).ToString("MMMM-yyyy");

                    // The span goes into row 23, the third band's silver row, over columns 22 to
                    // 28.
                    workSheet.Cells[23, 22, 23, 28].Value = newHeader;

                    // Month 10 starts on the day that ended month 9's loop.
                    dtMonth1 = dtLooping;
                    dtMonthEnd = dtLooping;

                    // The row is reset to 25 so month 10 starts at the top of the band.
                    rNumber = 25;
                    // Month 10 fills columns 21 to 15.
                    while (hijri.GetMonth(dtLooping) == 10)
                    {
                        if (dtLooping.DayOfWeek == DayOfWeek.Friday)
                        {
                            workSheet.Cells[rNumber, 21].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 10)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Saturday)
                        {
                            workSheet.Cells[rNumber, 20].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 10)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Sunday)
                        {
                            workSheet.Cells[rNumber, 19].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 10)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Monday)
                        {
                            workSheet.Cells[rNumber, 18].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 10)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Tuesday)
                        {
                            workSheet.Cells[rNumber, 17].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 10)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Wednesday)
                        {
                            workSheet.Cells[rNumber, 16].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 10)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Thursday)
                        {
                            workSheet.Cells[rNumber, 15].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            // As in months 2 and 6, the row advances before the month test.
                            rNumber++;
                            if (hijri.GetMonth(dtLooping) > 10)
                                break;
                        }

                    }
                    // Month 10's span uses the same one-or-two-name rule.
                    if (dtMonth1.Month == dtMonthEnd.AddDays(-1).Month)
                        newHeader = dtMonth1.ToString("MMMM-yyyy");
                    else
                        newHeader = dtMonth1.ToString("MMMM-yyyy") + " / " + dtMonthEnd.AddDays(-1).ToString("MMMM-yyyy");

                    // The span goes into the silver block over columns 15 to 21 of row 23.
                    workSheet.Cells[23, 15, 23, 21].Value = newHeader;

                    // Month 11 starts where month 10 stopped.
                    dtMonth1 = dtLooping;
                    dtMonthEnd = dtLooping;

                    rNumber = 25;
                    // Month 11 fills columns 14 to 8 in rows 25 to 30.
                    while (hijri.GetMonth(dtLooping) == 11)
                    {
                        if (dtLooping.DayOfWeek == DayOfWeek.Friday)
                        {
                            workSheet.Cells[rNumber, 14].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 11)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Saturday)
                        {
                            workSheet.Cells[rNumber, 13].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 11)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Sunday)
                        {
                            workSheet.Cells[rNumber, 12].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 11)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Monday)
                        {
                            workSheet.Cells[rNumber, 11].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 11)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Tuesday)
                        {
                            workSheet.Cells[rNumber, 10].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 11)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Wednesday)
                        {
                            workSheet.Cells[rNumber, 9].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 11)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Thursday)
                        {
                            // Thursday for month 11 is column 8.
                            workSheet.Cells[rNumber, 8].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) > 11)
                                break;
                            // The row moves down only when month 11 continues past this Thursday.
                            rNumber++;
                        }

                    }
                    // Month 11's span is computed in the same way.
                    if (dtMonth1.Month == dtMonthEnd.AddDays(-1).Month)
                        newHeader = dtMonth1.ToString("MMMM-yyyy");
                    else
                        newHeader = dtMonth1.ToString("MMMM-yyyy") + " / " + dtMonthEnd.AddDays(-1).ToString("MMMM-yyyy");

                    workSheet.Cells[23, 7, 23, 14].Value = newHeader;

                    // Month 12 starts on the day after month 11's last day.
                    dtMonth1 = dtLooping;
                    dtMonthEnd = dtLooping;

                    // The last month of the third band also starts at row 25.
                    rNumber = 25;
                    // When this loop finishes, dtLooping has reached 1 Muharram of the next year.
                    // It is not used after this point.
                    while (hijri.GetMonth(dtLooping) == 12)
                    {
                        if (dtLooping.DayOfWeek == DayOfWeek.Friday)
                        {
                            // Friday for month 12 is column 7.
                            workSheet.Cells[rNumber, 7].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            // Month 12 is the last month of the Hijri year, so the next day is
                            // month 1. A greater-than test would never be true here, and the loop
                            // would run into the following year.
                            if (hijri.GetMonth(dtLooping) != 12)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Saturday)
                        {
                            workSheet.Cells[rNumber, 6].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            // Each of the seven checks in month 12 uses the not-equal test, so the
                            // pass stops as soon as the date reaches the next year's first month.
                            if (hijri.GetMonth(dtLooping) != 12)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Sunday)
                        {
                            workSheet.Cells[rNumber, 5].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) != 12)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Monday)
                        {
                            workSheet.Cells[rNumber, 4].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) != 12)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Tuesday)
                        {
                            workSheet.Cells[rNumber, 3].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) != 12)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Wednesday)
                        {
                            workSheet.Cells[rNumber, 2].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) != 12)
                                break;
                        }
                        if (dtLooping.DayOfWeek == DayOfWeek.Thursday)
                        {
                            // Thursday for month 12 is column 1.
                            workSheet.Cells[rNumber, 1].Value = hijri.GetDayOfMonth(dtLooping) + " " + GetSuperScriptCharacter(dtLooping.Day);
                            dtLooping = dtLooping.AddDays(1);
                            dtMonthEnd = dtLooping;
                            if (hijri.GetMonth(dtLooping) != 12)
                                break;
                            // The row moves down only when the year's last month continues past
                            // Thursday.
                            rNumber++;
                        }

                    }
                    // Here dtMonthEnd is the next year's first day, so dtMonthEnd.AddDays(-1) is
                    // the last day of month 12.
                    if (dtMonth1.Month == dtMonthEnd.AddDays(-1).Month)
                        newHeader = dtMonth1.ToString("MMMM-yyyy");
                    else
                        newHeader = dtMonth1.ToString("MMMM-yyyy") + " / " + dtMonthEnd.AddDays(-1).ToString("MMMM-yyyy");

                    // This writes the last Gregorian span, in the leftmost silver block of row 23.
                    workSheet.Cells[23, 1, 23, 7].Value = newHeader;
                    #endregion

                    #region border
                    // Dimension spans every cell that holds a value or a style. Because row 1 is
                    // merged to column 28 and the grid reaches row 29 or beyond, this range covers
                    // the whole calendar.
                    int rEnd = workSheet.Dimension.End.Row;
                    // rEnd is read before any outline is drawn, so it reflects only the rows that
                    // hold values. The third band's outlines further down are drawn to row 30
                    // whatever rEnd is, because its six possible week rows are 25 to 30.
                    int cEnd = workSheet.Dimension.End.Column;


                    // Every cell gets a thin dark-grey grid line first. The black outlines drawn
                    // next must come after this, or they would be overwritten.
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Top.Style = ExcelBorderStyle.Thin;
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                    // The colour is set separately for each of the four edges. Setting the style
                    // alone would draw the lines in the default colour.
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Top.Color.SetColor(Color.DarkGray);
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Bottom.Color.SetColor(Color.DarkGray);
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Left.Color.SetColor(Color.DarkGray);
                    // Once all grid edges are dark grey, each BorderAround call draws only the
                    // outer edge of one month's block in black.
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Right.Color.SetColor(Color.DarkGray);
                    // for month 4
                    workSheet.Cells[4, 1, 12, 7].Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    // for month 3
                    workSheet.Cells[4, 8, 12, 14].Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    // for month 2
                    workSheet.Cells[4, 15, 12, 21].Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    // for month 1
                    workSheet.Cells[4, 22, 12, 28].Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);

                    // for month 8
                    workSheet.Cells[13, 1, 21, 7].Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    // for month 7
                    workSheet.Cells[13, 8, 21, 14].Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    // for month 6
                    workSheet.Cells[13, 15, 21, 21].Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    // for month 5
                    workSheet.Cells[13, 22, 21, 28].Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);

                    // for month 12
                    workSheet.Cells[22, 1, 30, 7].Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    // for month 11
                    workSheet.Cells[22, 8, 30, 14].Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    // for month 10
                    workSheet.Cells[22, 15, 30, 21].Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    // for month 9
                    workSheet.Cells[22, 22, 30, 28].Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);

                    #endregion

                    #region Font Language
                    // Only the header rows get the script fonts: the month-name rows (4, 13, 22)
                    // and the weekday rows (6, 15, 24). The day cells keep the default Tahoma.
                    if (lng == 0)
                    {
                        // If this font family is not installed, System.Drawing substitutes a
                        // default family. SetFromFont then copies the substitute's name, size and
                        // style into the sheet.
                        Font fntAlQuran = new Font("_PDMS_Saleem_QuranFont", 13, FontStyle.Regular);
                        // The smaller font is used for the weekday rows and the larger one for the
                        // month-name rows.
                        Font fntAlQuranSmall = new Font("_PDMS_Saleem_QuranFont", 11, FontStyle.Regular);

                        // These calls change only the month-name rows and the weekday rows of the
                        // three bands. The title rows and the Gregorian span rows keep Tahoma.
                        workSheet.Cells[4, 1, 4, 28].Style.Font.SetFromFont(fntAlQuran);
                        workSheet.Cells[6, 1, 6, 28].Style.Font.SetFromFont(fntAlQuranSmall);

                        workSheet.Cells[13, 1, 13, 28].Style.Font.SetFromFont(fntAlQuran);
                        workSheet.Cells[15, 1, 15, 28].Style.Font.SetFromFont(fntAlQuranSmall);

                        workSheet.Cells[22, 1, 22, 28].Style.Font.SetFromFont(fntAlQuran);
                        workSheet.Cells[24, 1, 24, 28].Style.Font.SetFromFont(fntAlQuranSmall);
                        // SetFromFont has already copied the name, size and style into the cell
                        // styles, so the GDI+ font objects can be released here.
                        fntAlQuran.Dispose();
                        fntAlQuranSmall.Dispose();
                    }
                    else if (lng == 1)
                    {
                        // For lng 1 the month-name rows use the italic style and the weekday rows
                        // the regular style.
                        Font fntAlQuran = new Font("Jameel Noori Nastaleeq", 13, FontStyle.Italic);
                        Font fntAlQuranSmall = new Font("Jameel Noori Nastaleeq", 11, FontStyle.Regular);

                        // The same six rows receive the fonts as in the lng 0 branch.
                        workSheet.Cells[4, 1, 4, 28].Style.Font.SetFromFont(fntAlQuran);
                        workSheet.Cells[6, 1, 6, 28].Style.Font.SetFromFont(fntAlQuranSmall);

                        workSheet.Cells[13, 1, 13, 28].Style.Font.SetFromFont(fntAlQuran);
                        workSheet.Cells[15, 1, 15, 28].Style.Font.SetFromFont(fntAlQuranSmall);

                        workSheet.Cells[22, 1, 22, 28].Style.Font.SetFromFont(fntAlQuran);
                        workSheet.Cells[24, 1, 24, 28].Style.Font.SetFromFont(fntAlQuranSmall);
                        // Both fonts are disposed after their settings have been copied into the
                        // styles.
                        fntAlQuran.Dispose();
                        fntAlQuranSmall.Dispose();

                    }
                    #endregion
                    // A minimum and maximum of 6 both set each column to width 6. Every column
                    // therefore gets the same narrow width, whatever its text length.
                    workSheet.Cells[1, 1, rEnd, cEnd].AutoFitColumns(6, 6);

                    // SaveAs overwrites an existing file at this path. A file open in another
                    // program makes it throw, and the message is returned below.
                    excel.SaveAs(excelFile);
                }
                #endregion

                // Callers tell success from failure by comparing the result with the string "OK".
                // Anything else is an exception message.
                return "OK";

            }
            catch (Exception ex)
            {
                // Only the message text is returned, so the exception type and stack trace do not
                // reach the caller.
                return ex.Message;
            }

        }

        /// <summary>
        /// Writes a sheet of titled, bordered rows, with one column per public property of T in
        /// reflection order. The header row holds property names, and data starts at A5. The method
        /// returns "OK", or the exception message if anything fails.
        /// </summary>
        public static string CreateExcelDocument<T>(List<T> list, FileInfo xlFile, string sheetName, string reportTitle, string subTitle)
        {
            // As in the calendar method, every failure, from reflection to saving, comes back as
            // the returned message.
            try
            {
                // The package exists only in memory until SaveAs. It is disposed when the block
                // exits, whether or not an exception was thrown.
                using (var excel = new ExcelPackage())
                {

                    // The new package has only this sheet, so index 1 below returns it.
                    excel.Workbook.Worksheets.Add(sheetName);
                    var workSheet = excel.Workbook.Worksheets[1];
                    workSheet.Name = sheetName;

                    workSheet.Cells.Style.Font.Size = 9;
                    // Report sheets default to Calibri at size 9, in place of the calendar's
                    // Tahoma.
                    workSheet.Cells.Style.Font.Name = "Calibri";
                    workSheet.Cells.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    // The solid white fill hides Excel's gridlines. The grid shown comes from the
                    // borders added later.
                    workSheet.Cells.Style.Fill.BackgroundColor.SetColor(Color.White);
                    #region Create Header
                    // T is fixed at compile time, so every item is read through T's declared
                    // public properties, not through its run-time type.
                    Type itemType = typeof(T);
                    // GetProperties decides the column count and order. LoadFromCollection below
                    // writes values without a header row, so the header names written in row 4
                    // line up with the data only when both use the same property order.
                    var props = itemType.GetProperties();

                    // The title and subtitle span exactly as many columns as T has properties, so
                    // the merged width matches the table width.
                    workSheet.Cells[1, 1, 1, props.Count()].Style.Font.Size = 16;
                    workSheet.Cells[1, 1, 1, props.Count()].Style.Font.Bold = true;
                    // The report title goes into the merged first row, centred over the table
                    // width.
                    workSheet.Cells[1, 1, 1, props.Count()].Value = reportTitle;
                    workSheet.Cells[1, 1, 1, props.Count()].Merge = true;
                    workSheet.Cells[1, 1, 1, props.Count()].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    // Vertical centring applies to the merged title cell.
                    workSheet.Cells[1, 1, 1, props.Count()].Style.VerticalAlignment = ExcelVerticalAlignment.Center;


                    workSheet.Cells[2, 1, 2, props.Count()].Style.Font.Size = 13;
                    workSheet.Cells[2, 1, 2, props.Count()].Style.Font.Bold = true;
                    // The subtitle is written the same way, one size smaller.
                    workSheet.Cells[2, 1, 2, props.Count()].Value = subTitle;
                    workSheet.Cells[2, 1, 2, props.Count()].Merge = true;
                    workSheet.Cells[2, 1, 2, props.Count()].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    workSheet.Cells[2, 1, 2, props.Count()].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                    // Row 3 is merged empty to leave a gap between the titles and the column
                    // headers.
                    workSheet.Cells[3, 1, 3, props.Count()].Merge = true;

                    // This loop writes one header cell per property. For a T with properties Id,
                    // Name and Date, it writes "Id" in A4, "Name" in B4 and "Date" in C4.
                    int i = 0;
                    while (i < props.Count())
                    {
                        // The header text is the raw property name. Attributes such as a display
                        // name are not consulted here.
                        workSheet.Cells[4, i + 1].Value = props[i].Name;
                        i++;
                    }


                    // The header row gets bold text and orange stripes across the table width.
                    workSheet.Cells[4, 1, 4, props.Count()].Style.Font.Bold = true;
                    workSheet.Cells[4, 1, 4, props.Count()].Style.Fill.PatternType = ExcelFillStyle.DarkHorizontal;
                    // The line below uses LINQ Count() on the list. A null list makes Count()
                    // throw ArgumentNullException, and that message is what the method returns.
                    workSheet.Cells[4, 1, 4, props.Count()].Style.Fill.PatternColor.SetColor(Color.FromArgb(255, 192, 0));
                    // With an empty list no data rows are written. The sheet then ends at the
                    // header row, and rEnd below is 4.
                    if (list.Count() > 0)
                        workSheet.Cells["A5"].LoadFromCollection(list);


                    #endregion

                    // Dimension here covers at least the title rows, because they always get
                    // values, so it is never empty.
                    int rEnd = workSheet.Dimension.End.Row;
                    // cEnd matches the property count, because the title rows are merged across
                    // exactly that many columns and the data rows use the same count.
                    int cEnd = workSheet.Dimension.End.Column;
                    // i is reused for a second pass over the same property array, so index i still
                    // matches column i+1.
                    i = 0;
                    while (i < props.Count())
                    {
                        // Date columns need an explicit number format. Otherwise the cells show
                        // the raw serial number that a date is stored as. Both plain and nullable
                        // DateTime properties are formatted from row 5 down to the last row.
                        if (props[i].PropertyType == typeof(DateTime) || props[i].PropertyType == typeof(DateTime?))
                        {
                            // The format code shows a two-digit day, an abbreviated month name and
                            // a four-digit year, separated by hyphens. It applies from the first
                            // data row down to rEnd.
                            workSheet.Cells[5, i + 1, rEnd, i + 1].Style.Numberformat.Format = "dd-MMM-yyyy";
                        }
                        // Properties of other types keep the sheet's default number format.
                        i++;
                    }
                    // Column widths are fitted to the content of every row, including the titles.
                    // A long title can therefore widen the first column.
                    workSheet.Cells[1, 1, rEnd, cEnd].AutoFitColumns();



                    // The thin dark-grey borders go on every cell from the title row to the last
                    // data row.
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Top.Style = ExcelBorderStyle.Thin;
                    // Borders cover the title rows as well as the table, so the merged title cells
                    // are boxed too.
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                    // Each of the four edges is set to dark grey after its line style has been
                    // set.
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Top.Color.SetColor(Color.DarkGray);
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Bottom.Color.SetColor(Color.DarkGray);
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Left.Color.SetColor(Color.DarkGray);
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Right.Color.SetColor(Color.DarkGray);


                    // The package is saved to the given path, replacing any existing file there.
                    // Write failures surface as the returned message.
                    excel.SaveAs(xlFile);
                }

                // "OK" is returned only after SaveAs has finished inside the using block.
                return "OK";
            }
            catch (Exception ex)
            {
                // Any failure is reported only as the exception's message.
                return ex.Message;
            }
        }

        /// <summary>
        /// This overload does the same as the List version for a BindingList source, with the same
        /// layout, header order and "OK"-or-message result.
        /// </summary>
        public static string CreateExcelDocument<T>(BindingList<T> list, FileInfo xlFile, string sheetName, string reportTitle, string subTitle)
        {
            // The body matches the List overload, except for the date-type test further down.
            try
            {
                using (var excel = new ExcelPackage())
                {

                    excel.Workbook.Worksheets.Add(sheetName);
                    // As in the List overload, index 1 is the single sheet just added.
                    var workSheet = excel.Workbook.Worksheets[1];
                    workSheet.Name = sheetName;

                    workSheet.Cells.Style.Font.Size = 9;
                    workSheet.Cells.Style.Font.Name = "Calibri";
                    workSheet.Cells.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    workSheet.Cells.Style.Fill.BackgroundColor.SetColor(Color.White);
                    #region Create Header
                    Type itemType = typeof(T);
                    // GetProperties sets the column order. The row 4 header names and the values
                    // from LoadFromCollection both follow it.
                    var props = itemType.GetProperties();

                    // The title spans as many columns as T has public properties.
                    workSheet.Cells[1, 1, 1, props.Count()].Style.Font.Size = 16;
                    workSheet.Cells[1, 1, 1, props.Count()].Style.Font.Bold = true;
                    workSheet.Cells[1, 1, 1, props.Count()].Value = reportTitle;
                    workSheet.Cells[1, 1, 1, props.Count()].Merge = true;
                    workSheet.Cells[1, 1, 1, props.Count()].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    workSheet.Cells[1, 1, 1, props.Count()].Style.VerticalAlignment = ExcelVerticalAlignment.Center;


                    workSheet.Cells[2, 1, 2, props.Count()].Style.Font.Size = 13;
                    // The subtitle row is styled and merged the same way as in the List overload.
                    workSheet.Cells[2, 1, 2, props.Count()].Style.Font.Bold = true;
                    workSheet.Cells[2, 1, 2, props.Count()].Value = subTitle;
                    workSheet.Cells[2, 1, 2, props.Count()].Merge = true;
                    workSheet.Cells[2, 1, 2, props.Count()].Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    workSheet.Cells[2, 1, 2, props.Count()].Style.VerticalAlignment = ExcelVerticalAlignment.Center;

                    workSheet.Cells[3, 1, 3, props.Count()].Merge = true;

                    // Header names are written in property order, one per column, from A4.
                    int i = 0;
                    while (i < props.Count())
                    {
                        workSheet.Cells[4, i + 1].Value = props[i].Name;
                        i++;
                    }


                    // The header row gets bold text and the orange stripe fill.
                    workSheet.Cells[4, 1, 4, props.Count()].Style.Font.Bold = true;
                    workSheet.Cells[4, 1, 4, props.Count()].Style.Fill.PatternType = ExcelFillStyle.DarkHorizontal;
                    workSheet.Cells[4, 1, 4, props.Count()].Style.Fill.PatternColor.SetColor(Color.FromArgb(255, 192, 0));
                    // An empty list leaves only the title and header rows.
                    if (list.Count() > 0)
                        workSheet.Cells["A5"].LoadFromCollection(list);


                    #endregion

                    // At least the title rows hold values, so Dimension is not empty here.
                    int rEnd = workSheet.Dimension.End.Row;
                    int cEnd = workSheet.Dimension.End.Column;
                    // The second pass over the properties uses the same index-to-column mapping as
                    // the header loop.
                    i = 0;
                    while (i < props.Count())
                    {
                        // Only properties of type DateTime get the date format here. In this
                        // overload, nullable DateTime columns keep the default format.
                        if (props[i].PropertyType == typeof(DateTime))
                        {
                            // The same day, month and year format is applied from row 5 to rEnd in
                            // each DateTime column.
                            workSheet.Cells[5, i + 1, rEnd, i + 1].Style.Numberformat.Format = "dd-MMM-yyyy";
                        }
                        i++;
                    }
                    // Fitting runs before the borders are added, and covers the title rows as well
                    // as the data.
                    workSheet.Cells[1, 1, rEnd, cEnd].AutoFitColumns();



                    // The thin grid borders are applied over the same range as in the List
                    // overload.
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Top.Style = ExcelBorderStyle.Thin;
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Bottom.Style = ExcelBorderStyle.Thin;
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Left.Style = ExcelBorderStyle.Thin;
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Right.Style = ExcelBorderStyle.Thin;
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Top.Color.SetColor(Color.DarkGray);
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Bottom.Color.SetColor(Color.DarkGray);
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Left.Color.SetColor(Color.DarkGray);
                    workSheet.Cells[1, 1, rEnd, cEnd].Style.Border.Right.Color.SetColor(Color.DarkGray);


                    // SaveAs writes to the given file path. Any I/O failure is caught below and
                    // returned as its message.
                    excel.SaveAs(xlFile);
                }

                // Callers compare this result with "OK", as they do for the List overload.
                return "OK";
            }
            catch (Exception ex)
            {
                // The exception's message is returned as the result, in the same way as in the
                // List overload.
                return ex.Message;
            }
        }

    }
}
