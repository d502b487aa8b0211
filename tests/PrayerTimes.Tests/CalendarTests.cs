/*
 * Checks the Hijri calendar controls: the month grid of a single HijriDatePicker, the twelve
 * pickers of frmYearCalendar and how they follow its year box, and the calendar's save-as-image
 * and Excel export. A picker is read through its first child, a TableLayoutPanel whose row 0 holds
 * the weekday headers and whose later rows hold the days, and through its second child, the title.
 * The export test writes both files into Workspace.Folder and reopens them, as a bitmap and with
 * EPPlus, to check what they hold.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OfficeOpenXml;
using PrayerTimes.Data;
using PrayerTimes.HijriCal;
using Xunit;

namespace PrayerTimes.Tests
{
    public class CalendarTests
    {
        /// <summary>
        /// Reads the text of one grid cell by column and row; row 0 is the weekday header row, and
        /// in the test below column 5 is Friday.
        /// </summary>
        private static string Cell(HijriDatePicker picker, int column, int row)
        {
            return ((TableLayoutPanel)picker.Controls[0]).GetControlFromPosition(column, row).Text;
        }

        [Fact]
        public void PickerPutsTheDaysUnderTheirWeekdays()
        {
            // 1 Rabi II 1446 falls on a Friday and the month has 29 days.
            var picker = new HijriDatePicker { Year = 1446, Month = 4, Day = 1, isReadOnly = true };
            Assert.Equal("Rabi II, 1446", picker.Controls[1].Text);
            // With Friday in column 5 and day 1 in row 1, the days fill left to right and wrap: 2
            // is in column 6, 3 starts row 2 at column 0, rows 2 to 4 hold 3 to 23, and row 5
            // holds 24 to 29, which puts 29 in column 5 and leaves column 6 blank.
            Assert.Equal("Fr", Cell(picker, 5, 0));
            Assert.Equal("", Cell(picker, 4, 1));
            Assert.Equal("1", Cell(picker, 5, 1));
            Assert.Equal("2", Cell(picker, 6, 1));
            Assert.Equal("3", Cell(picker, 0, 2));
            Assert.Equal("29", Cell(picker, 5, 5));
            Assert.Equal("", Cell(picker, 6, 5));

            // Clicking day 3 while isReadOnly is true must leave Day at 1; only after the flag is
            // cleared does the same click select 3.
            Ui.Call(picker, "Day_Click", ((TableLayoutPanel)picker.Controls[0]).GetControlFromPosition(0, 2), EventArgs.Empty);
            Assert.Equal(1, picker.Day);
            picker.isReadOnly = false;
            Ui.Call(picker, "Day_Click", ((TableLayoutPanel)picker.Controls[0]).GetControlFromPosition(0, 2), EventArgs.Empty);
            Assert.Equal(3, picker.Day);
        }

        [Fact]
        public void YearCalendarShowsTwelveMonthsAndFollowsTheYear()
        {
            var form = new frmYearCalendar(1445);
            form.Show();
            Application.DoEvents();
            for (int month = 1; month <= 12; month++)
            {
                // Each month sits in a picker named Cal plus its number, Cal1 to Cal12, and each
                // takes the year given to the constructor.
                var picker = Ui.Get<HijriDatePicker>(form, "Cal" + month);
                Assert.Equal(month, picker.Month);
                Assert.Equal(1445, picker.Year);
            }
            // Changing upYear alone must update every picker: Cal4's title turns to Rabi II, 1446
            // and all twelve take the new year.
            Ui.Get<NumericUpDown>(form, "upYear").Value = 1446;
            Assert.Equal("Rabi II, 1446", Ui.Get<HijriDatePicker>(form, "Cal4").Controls[1].Text);
            Assert.All(Enumerable.Range(1, 12), m => Assert.Equal(1446, Ui.Get<HijriDatePicker>(form, "Cal" + m).Year));
            form.Dispose();
        }

        [Fact]
        public void CalendarIsSavedAsImageAndExportedToExcel()
        {
            Workspace.Reset();
            var form = new frmYearCalendar(1446);
            // One name without extension: each save dialog adds its own, .jpg or .xlsx.
            string file = Path.Combine(Workspace.Folder, "calendar" + Guid.NewGuid().ToString("N"));
            bool openAfterImage = false, openAfterExport = false;
            // The same base name answers both save dialogs, and the steps run in turn while the
            // form is shown modally; the Visible flags record that neither save closes the
            // calendar.
            List<string> messages = Ui.Answer(() => form.ShowDialog(), file, f => Ui.Steps(f,
                () => Ui.Click(form, "cmdSaveImage"),
                () =>
                {
                    openAfterImage = form.Visible;
                    // Index 2 of the month language list is the one whose month names the workbook
                    // check below expects.
                    Ui.Get<ComboBox>(form, "cmbHijriMonthLanguage").SelectedIndex = 2;
                    Ui.Click(form, "cmdExport");
                },
                () =>
                {
                    openAfterExport = form.Visible;
                    form.Close();
                }));
            Assert.True(openAfterImage && openAfterExport, "the calendar stays open after Save Image and Export");
            // Only the image save asks whether to open the result; the export adds no message, so
            // exactly one is expected.
            Assert.Equal("Calendar successfully saved, open now?", messages.Single());
            using (var picture = new Bitmap(file + ".jpg"))
                for (int month = 1; month <= 12; month++)
                {
                    // The picker bounds are used as picture coordinates: the top 20 pixels of each
                    // picker are taken as its month title and the rest as its days, and each part
                    // must have some ink.
                    Rectangle picker = Ui.Get<HijriDatePicker>(form, "Cal" + month).Bounds;
                    Assert.True(Ui.Inked(picture, new Rectangle(picker.X, picker.Y, picker.Width, 20)), "the name of month " + month + " is in the picture");
                    Assert.True(Ui.Inked(picture, Rectangle.FromLTRB(picker.X, picker.Y + 20, picker.Right, picker.Bottom)), "the days of month " + month + " are in the picture");
                }
            string book = file + ".xlsx";
            using (var package = new ExcelPackage(new FileInfo(book)))
            {
                var texts = package.Workbook.Worksheets.First().Cells.Select(c => c.Text).ToList();
                foreach (string month in new[] { "Muharram", "Safar", "Rabi I", "Rabi II", "Jumada I", "Jumada II", "Rajab", "Shaban", "Ramadan", "Shawwal", "Zulkadah", "Zulhijjah" })
                    Assert.Contains(month, texts);
            }
            // Jumada II 1407 runs from 31 January to 28 February 1987.
            Assert.Equal("OK", ExcelTool.ExportHijriCalendar(1407, 2, new FileInfo(book)));
            // The workbook is reopened after the direct export wrote to the same file; the header
            // of a month that spans two Gregorian months is expected to name both, joined by a
            // slash.
            using (var package = new ExcelPackage(new FileInfo(book)))
                Assert.Contains("January-1987 / February-1987", package.Workbook.Worksheets.First().Cells.Select(c => c.Text));
            form.Dispose();
        }
    }
}
