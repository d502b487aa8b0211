/*
 * Tests the Quran reader window: showing a surah or part with its end-of-part and end-of-surah
 * marker rows, its translations and verse ranges; paged search in three languages; and saving,
 * opening and deleting bookmarks. Each test opens a fresh, maximized frmAlQuran after
 * Workspace.Reset and reads the grid back through each row's Tag, which holds its QuranText;
 * marker rows are the ones with no LineID. Where the text must also be seen on screen, the grid is
 * drawn to a bitmap and one band of a cell is checked for ink.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PrayerTimes.Data;
using PrayerTimes.Data.AlQuran;
using Xunit;

namespace PrayerTimes.Tests
{
    public class QuranTests
    {
        private static frmAlQuran Open()
        {
            Workspace.Reset();
            var form = new frmAlQuran();
            form.WindowState = FormWindowState.Maximized;
            form.Show();
            return form;
        }

        private static QuranText[] Rows(frmAlQuran form)
        {
            // Every row's Tag is expected to be a QuranText; the cast throws otherwise.
            return Ui.Get<DataGridView>(form, "grdVerses").Rows.Cast<DataGridViewRow>().Select(r => (QuranText)r.Tag).ToArray();
        }

        /// <summary>
        /// Whether the grid, as drawn, puts any dark pixel into the given part of a cell:
        /// the band from top to bottom, as fractions of the cell's height.
        /// </summary>
        private static bool Drawn(DataGridView grid, int row, float top, float bottom)
        {
            // The selection is cleared so that highlight colours are not counted as ink, and the
            // row is scrolled to the top so its cell is on screen; for example, top 0.6 and bottom
            // 1 on a 50-pixel cell check pixels 30 to 50 below the cell's top.
            grid.ClearSelection();
            grid.FirstDisplayedScrollingRowIndex = row;
            // Column 1 holds the verse text, and false asks for the whole cell rectangle rather
            // than only its visible part.
            Rectangle cell = grid.GetCellDisplayRectangle(1, row, false);
            using (var picture = new Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(picture, new Rectangle(Point.Empty, grid.Size));
                return Ui.Inked(picture, Rectangle.FromLTRB(cell.Left, cell.Top + (int)(cell.Height * top), cell.Right, cell.Top + (int)(cell.Height * bottom)));
            }
        }

        private static void Choose(frmAlQuran form, int chapter, int surahType, int surah)
        {
            Ui.Get<ComboBox>(form, "cmbChapter").SelectedValue = chapter;
            Ui.Get<ComboBox>(form, "cmbSurahType").SelectedValue = surahType;
            Ui.Get<ComboBox>(form, "cmbSurah").SelectedValue = surah;
        }

        [Fact]
        public void BrowsingShowsVersesWithMarkersTranslationsAndRanges()
        {
            var form = Open();
            Choose(form, 0, 1, 0);
            Ui.Click(form, "cmdShow");
            QuranText[] rows = Rows(form);
            // Marker rows carry no LineID, so the eleven rows that have one are the verses.
            Assert.Equal(11, rows.Count(r => r.LineID.HasValue));
            Assert.Contains(rows, r => r.LineID == null && r.VerseText == "---[End of Parah 01]---");
            Assert.Contains(rows, r => r.LineID == null && r.VerseText == "---[End of Surah 001]---");
            var grid = Ui.Get<DataGridView>(form, "grdVerses");
            // FindIndex gives the first marker row, and its text must show somewhere in the cell's
            // full height.
            Assert.True(Drawn(grid, System.Array.FindIndex(rows, r => r.LineID == null), 0, 1), "the marker row's text is drawn");

            Choose(form, 30, 0, 112);
            // Translation index 2 gives English only: EnglishText is filled and UrduText stays
            // null.
            Ui.Get<ComboBox>(form, "cmbTranslation").SelectedIndex = 2;
            Ui.Click(form, "cmdShow");
            rows = Rows(form);
            Assert.Equal(4, rows.Length);
            // The Arabic text of verse 1 holds a line break, so its row must be at least two font
            // lines high, with ink both in the top 40% and in the bottom 40% of the cell.
            Assert.Contains("\n", rows[0].VerseText);
            Assert.StartsWith("Allah - beginning with the name of", rows[0].EnglishText);
            Assert.Null(rows[0].UrduText);
            Assert.True(grid.Rows[0].Height >= 2 * grid.Columns[1].DefaultCellStyle.Font.Height, "verse 1 has room for two lines");
            Assert.True(Drawn(grid, 0, 0, 0.4f) && Drawn(grid, 0, 0.6f, 1), "both lines of verse 1's Arabic text are drawn");

            Choose(form, 30, 0, 114);
            // Range index 2 limits the display to the verses from cmbFrom to cmbTo, both
            // inclusive, so 2 to 3 gives verses 2 and 3.
            Ui.Get<ComboBox>(form, "cmbRange").SelectedIndex = 2;
            Ui.Get<ComboBox>(form, "cmbFrom").SelectedItem = "2";
            Ui.Get<ComboBox>(form, "cmbTo").SelectedItem = "3";
            Ui.Click(form, "cmdShow");
            Assert.Equal(new int?[] { 2, 3 }, Rows(form).Select(r => r.VerseID));
            form.Dispose();
        }

        [Fact]
        public void SearchPagesTenAtATimeAndSaysWhenNothingIsFound()
        {
            var form = Open();
            Ui.Get<TextBox>(form, "txtSearch").Text = "the";
            // Search language index 2 looks in the English text, and one page holds ten rows.
            Ui.Get<ComboBox>(form, "cmbSearchLanguage").SelectedIndex = 2;
            Ui.Get<ComboBox>(form, "cmbTranslation").SelectedIndex = 2;
            Ui.Click(form, "cmdSearch");
            QuranText[] first = Rows(form);
            Assert.Equal(10, first.Length);
            Ui.Click(form, "cmdNext");
            QuranText[] second = Rows(form);
            Assert.NotEmpty(second);
            // The next page continues after the last line of the first, and each hit contains the
            // search text with the same case.
            Assert.True(second.All(r => r.LineID > first.Last().LineID));
            Assert.All(second, r => Assert.Contains("the", r.EnglishText));

            Ui.Get<TextBox>(form, "txtSearch").Text = "اللہ";
            // Language index 1 with this text finds nothing; the grid is emptied and lblStatus
            // says so.
            Ui.Get<ComboBox>(form, "cmbSearchLanguage").SelectedIndex = 1;
            Ui.Click(form, "cmdSearch");
            Assert.Empty(Rows(form));
            Assert.Equal("No result found.", Ui.Get<Label>(form, "lblStatus").Text);

            Ui.Get<TextBox>(form, "txtSearch").Text = "الصمد";
            Ui.Get<ComboBox>(form, "cmbSearchLanguage").SelectedIndex = 0;
            // Index 0 searches the Arabic text, and this word is expected on exactly one line,
            // 6223.
            Ui.Click(form, "cmdSearch");
            Assert.Equal(6223, Rows(form).Single().LineID);
            form.Dispose();
        }

        [Fact]
        public void BookmarkIsSavedListedOpenedAndDeleted()
        {
            var form = Open();
            Choose(form, 30, 2, 113);
            Ui.Click(form, "cmdShow");
            var grid = Ui.Get<DataGridView>(form, "grdVerses");
            // The fourth row is made current, so the bookmark is saved at its line.
            grid.CurrentCell = grid.Rows[3].Cells[0];
            Ui.Get<TextBox>(form, "txtBookmarkName").Text = "Daybreak";
            Ui.Click(form, "cmdSaveBookmark");
            Assert.Equal("Bookmark saved.", Ui.Get<Label>(form, "lblStatus").Text);
            // The test matches only the start of the bookmark name.
            Bookmark saved = Data.AlQuran.DataHelper.BookmarkList().Single(b => b.BMName.StartsWith("Daybreak"));
            Assert.Equal(6229, saved.LineID);

            // Another surah is shown first, so opening the bookmark has to change the selection
            // back.
            Choose(form, 1, 0, 1);
            Ui.Click(form, "cmdShow");
            var bookmarks = Ui.Get<ComboBox>(form, "cmbBookmarks");
            bookmarks.SelectedItem = bookmarks.Items.Cast<Bookmark>().Single(b => b.BMID == saved.BMID);
            Ui.Click(form, "cmdOpenBookmark");
            // Opening the bookmark selects its surah again and makes the bookmarked line the
            // current row.
            Assert.Equal(113, Ui.Get<ComboBox>(form, "cmbSurah").SelectedValue);
            Assert.Equal(6229, ((QuranText)grid.CurrentRow.Tag).LineID);

            Ui.Click(form, "cmdDeleteBookmark");
            Assert.DoesNotContain(Data.AlQuran.DataHelper.BookmarkList(), b => b.BMID == saved.BMID);
            form.Dispose();
        }
    }
}
