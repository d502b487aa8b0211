/*
 * Shows one month of a HijriCalendar as a 7×7 grid of labels under a bold title. Row 0 holds the
 * weekday headings and rows 1–6 hold 42 day cells. Setting Year, Month or Day stores the value and
 * redraws through ShowMonth, which places the day numbers by the weekday of the 1st. Clicking a
 * filled cell sets Day, which redraws again.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PrayerTimes.HijriCal
{
    /// <summary>
    /// One Hijri month: its name and year on top, then the days under their weekday columns
    /// (Sunday first), with Day marked. A read-only picker takes no clicks; otherwise a click on a
    /// day selects it.
    /// </summary>
    public class HijriDatePicker : UserControl
    {
        private readonly HijriCalendar calendar = new HijriCalendar();
        private readonly Label lblTitle = new Label();
        private readonly TableLayoutPanel grid = new TableLayoutPanel();
        private int year, month = 1, day = 1;

        public bool isReadOnly { get; set; }

        public HijriDatePicker()
        {
            // Only the year follows today; month and day start at 1, so a new picker opens on the
            // first month of the current year.
            year = calendar.GetYear(DateTime.Today);
            Size = new Size(220, 174);
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 20;
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.Font = new Font(Font, FontStyle.Bold);
            grid.Dock = DockStyle.Fill;
            grid.ColumnCount = 7;
            grid.RowCount = 7;
            for (int i = 0; i < 7; i++)
            {
                grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / 7));
                grid.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / 7));
            }
            // Headings come from the DayOfWeek enum, where column 0 is Sunday, cut to two letters,
            // e.g. "Su", "Mo".
            for (int row = 0; row < 7; row++)
                for (int col = 0; col < 7; col++)
                {
                    var cell = new Label { Dock = DockStyle.Fill, Margin = Padding.Empty, TextAlign = ContentAlignment.MiddleCenter };
                    if (row == 0) cell.Text = ((DayOfWeek)col).ToString().Substring(0, 2);
                    else cell.Click += Day_Click;
                    grid.Controls.Add(cell, col, row);
                }
            // The fill grid is added before the top-docked title, so the title docks first and the
            // grid takes the space left under it.
            Controls.Add(grid);
            Controls.Add(lblTitle);
            ShowMonth();
        }

        public int Year { get { return year; } set { year = value; ShowMonth(); } }
        public int Month { get { return month; } set { month = value; ShowMonth(); } }
        public int Day { get { return day; } set { day = value; ShowMonth(); } }

        private void ShowMonth()
        {
            DateTime first = calendar.ToDateTime(year, month, 1, 0, 0, 0, 0);
            string title = Data.HijriCal.HijriDateEnglish(first, 0);
            // Keeps only the text after the first space of the formatted date of the 1st.
            lblTitle.Text = title.Substring(title.IndexOf(' ') + 1);
            int offset = (int)calendar.GetDayOfWeek(first);
            int days = calendar.GetDaysInMonth(year, month);
            for (int i = 0; i < 42; i++)
            {
                Control cell = grid.GetControlFromPosition(i % 7, i / 7 + 1);
                // The 1st lands in the column of its weekday; e.g. offset 3 (Wednesday) leaves
                // cells 0–2 blank, puts 1 in cell 3, and blanks every cell past the month's last
                // day.
                int number = i - offset + 1;
                cell.Text = number >= 1 && number <= days ? number.ToString() : "";
                cell.BackColor = number == day ? Color.LightSkyBlue : Color.Transparent;
            }
        }

        private void Day_Click(object sender, EventArgs e)
        {
            string text = ((Control)sender).Text;
            // Blank cells have empty text, so only cells with a number can change Day.
            if (!isReadOnly && text.Length > 0) Day = Convert.ToInt32(text);
        }
    }
}
