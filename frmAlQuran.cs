/*
 * A Quran browsing window built in code. Choosing a part rebinds the surah-type list, which
 * rebinds the surah list, and a new surah or range choice refills the From and To lists. Show,
 * Search and bookmark opening all put their rows into one grid through ShowRows. searchLastID
 * carries search paging between clicks, and the grid draws and sizes its own wrapped text.
 */
namespace PrayerTimes
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using Settings;
    using Data;
    using Data.AlQuran;
    using QuranData = Data.AlQuran.DataHelper;

    /// <summary>
    /// The Quran reader: browse by part, surah type, surah and an optional ruku or verse range,
    /// search the text or a translation ten results at a time, and keep bookmarks.
    /// </summary>
    public class frmAlQuran : Form
    {
        private Panel pnlTop;
        private ComboBox cmbChapter;
        private ComboBox cmbSurahType;
        private ComboBox cmbSurah;
        private ComboBox cmbRange;
        private ComboBox cmbFrom;
        private ComboBox cmbTo;
        private ComboBox cmbTranslation;
        private Button cmdShow;
        private TextBox txtSearch;
        private ComboBox cmbSearchLanguage;
        private Button cmdSearch;
        private Button cmdNext;
        private TextBox txtBookmarkName;
        private Button cmdSaveBookmark;
        private ComboBox cmbBookmarks;
        private Button cmdOpenBookmark;
        private Button cmdDeleteBookmark;
        private DataGridView grdVerses;
        private Label lblStatus;

        /// <summary>
        /// LineID of the last search result shown; the next page starts after it.
        /// </summary>
        private int searchLastID;

        public frmAlQuran()
        {
            this.InitializeComponent();
            if (Config.appConfig.AppTheme == ThemeType.White)
                this.BackColor = this.grdVerses.BackgroundColor = Color.White;
            else if (Config.appConfig.AppTheme == ThemeType.LightGreen)
                this.BackColor = this.grdVerses.BackgroundColor = Color.LightGreen;

            // Setting the range index fires its handler before any surah is bound, so From and To
            // start disabled.
            this.cmbRange.SelectedIndex = 0;
            this.cmbTranslation.SelectedIndex = 0;
            this.cmbSearchLanguage.SelectedIndex = 0;
            List<Chapter> chapters = QuranData.ChapterList() ?? new List<Chapter>();
            // The leading entry has ID 0, so the unfiltered choice passes 0 to the data layer.
            chapters.Insert(0, new Chapter { ChapterID = 0, ChapterName = "--All Parts--" });
            this.cmbChapter.DisplayMember = "ChapterName";
            this.cmbChapter.ValueMember = "ChapterID";
            // Binding selects the first part and fires SelectedIndexChanged, which cascades
            // through the type and surah lists.
            this.cmbChapter.DataSource = chapters;
            this.FillBookmarks();
        }

        /// <summary>
        /// SelectedValue can be null, or not yet an int, while a list is being bound; these
        /// properties then read 0.
        /// </summary>
        private int ChapterID { get { return this.cmbChapter.SelectedValue is int ? (int)this.cmbChapter.SelectedValue : 0; } }
        private int SurahTypeID { get { return this.cmbSurahType.SelectedValue is int ? (int)this.cmbSurahType.SelectedValue : 0; } }
        private int SurahID { get { return this.cmbSurah.SelectedValue is int ? (int)this.cmbSurah.SelectedValue : 0; } }

        private void cmbChapter_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbSurahType.DisplayMember = "SurahTypeName";
            this.cmbSurahType.ValueMember = "SurahTypeID";
            // Replacing the DataSource reselects and fires the type list's change event, so the
            // surah list is rebuilt in turn.
            this.cmbSurahType.DataSource = QuranData.SurahTypeList(this.ChapterID, true);
        }

        private void cmbSurahType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbSurah.DisplayMember = "SurahName";
            this.cmbSurah.ValueMember = "SurahID";
            // The surah list's change event runs cmbRange_SelectedIndexChanged, so From and To
            // follow the new surah.
            this.cmbSurah.DataSource = QuranData.SurahList(this.ChapterID, this.SurahTypeID, true);
        }

        /// <summary>
        /// A range needs one surah: 1 lists its rukus, 2 its verses.
        /// </summary>
        private void cmbRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<string> numbers = null;
            if (this.SurahID > 0 && this.cmbRange.SelectedIndex == 1)
                numbers = QuranData.RukuList(this.ChapterID, this.SurahID);
            else if (this.SurahID > 0 && this.cmbRange.SelectedIndex == 2)
                numbers = QuranData.VerseNumberList(this.ChapterID, this.SurahID);
            this.cmbFrom.DataSource = numbers;
            // cmbTo gets a copy so the two lists do not share one currency manager; bound to the
            // same list, choosing in one would move the other.
            this.cmbTo.DataSource = numbers == null ? null : numbers.ToList();
            if (numbers != null && numbers.Count > 0) this.cmbTo.SelectedIndex = numbers.Count - 1;
            // Without a surah, or with Whole chosen, both lists stay empty and disabled, and Show
            // reads 0 for each bound.
            this.cmbFrom.Enabled = this.cmbTo.Enabled = numbers != null;
        }

        private void cmdShow_Click(object sender, EventArgs e)
        {
            int from = this.cmbFrom.Enabled ? Convert.ToInt32(this.cmbFrom.Text) : 0;
            int to = this.cmbFrom.Enabled ? Convert.ToInt32(this.cmbTo.Text) : 0;
            bool verses = this.cmbRange.SelectedIndex == 2;
            // The bounds go into either the verse pair or the ruku pair, and the other pair gets
            // 0; e.g. Verses 5 to 10 gives from-verse 5, to-verse 10 and rukus 0 and 0.
            this.ShowRows(QuranData.VerseList(this.ChapterID, this.SurahTypeID, this.SurahID, verses ? from : 0, verses ? to : 0,
                verses ? 0 : from, verses ? 0 : to, this.cmbTranslation.SelectedIndex));
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            this.searchLastID = 0;
            this.Search();
        }

        private void cmdNext_Click(object sender, EventArgs e)
        {
            this.Search();
        }

        private void Search()
        {
            string text = this.txtSearch.Text.Trim();
            int translation = this.cmbTranslation.SelectedIndex;
            List<QuranText> found;
            if (this.cmbSearchLanguage.SelectedIndex == 1) found = QuranData.SearchUrdu(text, translation, this.searchLastID);
            else if (this.cmbSearchLanguage.SelectedIndex == 2) found = QuranData.SearchEnglish(text, translation, this.searchLastID);
            else found = QuranData.SearchArabic(text, translation, this.searchLastID);
            this.ShowRows(found);
            // Exactly ten results mean more may follow; fewer end the paging, and an empty later
            // page also leaves Next disabled.
            this.cmdNext.Enabled = found != null && found.Count == 10;
            // E.g. a page ending at LineID 120 makes the next page start after 120; an empty page
            // keeps the previous value.
            if (found != null && found.Count > 0) this.searchLastID = found.Last().LineID ?? 0;
        }

        /// <summary>
        /// One row a verse; end-of-surah and end-of-part markers have no reference.
        /// </summary>
        private void ShowRows(List<QuranText> rows)
        {
            this.grdVerses.Rows.Clear();
            if (rows == null || rows.Count == 0)
            {
                this.lblStatus.Text = "No result found.";
                return;
            }
            foreach (QuranText q in rows)
            {
                // Markers with no SurahID get an empty reference cell; each row keeps its
                // QuranText in Tag for bookmarking and bookmark lookup.
                int index = this.grdVerses.Rows.Add(q.SurahID.HasValue ? q.SurahID + ":" + q.VerseID : "", q.VerseText, q.UrduText, q.EnglishText);
                this.grdVerses.Rows[index].Tag = q;
            }
            this.FitRows();
            this.lblStatus.Text = rows.Count(q => q.LineID.HasValue) + " verses.";
        }

        /// <summary>
        /// Draws each cell's text itself, over as many lines as it needs, since not every
        /// DataGridView wraps cell text or draws a column that has its own font.
        /// </summary>
        private void grdVerses_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0) return;
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            using (Brush back = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor))
                e.Graphics.FillRectangle(back, e.CellBounds);
            // The grid paints only the border; the background and the text are drawn here.
            e.Paint(e.CellBounds, DataGridViewPaintParts.Border);
            using (Brush brush = new SolidBrush(selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor))
            using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center })
            {
                if (e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleRight) format.Alignment = StringAlignment.Far;
                // DrawString wraps at the rectangle's width; the 3-pixel inset on each side
                // matches the 6 pixels FitRows takes off the column width.
                e.Graphics.DrawString(Convert.ToString(e.FormattedValue), e.CellStyle.Font, brush, Rectangle.Inflate(e.CellBounds, -3, 0), format);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Makes each row as high as its longest cell's wrapped text.
        /// </summary>
        private void FitRows()
        {
            using (Graphics g = this.grdVerses.CreateGraphics())
            {
                foreach (DataGridViewRow row in this.grdVerses.Rows)
                {
                    int height = this.grdVerses.RowTemplate.Height;
                    // Measures at the column width less the 6-pixel inset, then adds 6; e.g. text
                    // measuring 40.7 high truncates to 40 and gives 46.
                    foreach (DataGridViewCell cell in row.Cells)
                        height = Math.Max(height, (int)g.MeasureString(Convert.ToString(cell.Value), cell.InheritedStyle.Font, cell.OwningColumn.Width - 6).Height + 6);
                    row.Height = height;
                }
            }
        }

        private void FillBookmarks()
        {
            this.cmbBookmarks.DisplayMember = "BMName";
            this.cmbBookmarks.DataSource = QuranData.BookmarkList();
        }

        private void cmdSaveBookmark_Click(object sender, EventArgs e)
        {
            // Only a row holding a verse with a LineID can be bookmarked; markers fail this check.
            QuranText verse = this.grdVerses.CurrentRow == null ? null : this.grdVerses.CurrentRow.Tag as QuranText;
            if (verse == null || verse.LineID == null)
            {
                this.lblStatus.Text = "Select a verse to bookmark.";
                return;
            }
            Bookmark bm = new Bookmark();
            // An empty name falls back to the reference, e.g. "Surah 2, Verse 255".
            bm.BMName = this.txtBookmarkName.Text.Trim().Length > 0 ? this.txtBookmarkName.Text.Trim() : "Surah " + verse.SurahID + ", Verse " + verse.VerseID;
            // The time is stored as formatted text, day-month-year with a 12-hour clock.
            bm.BMDateTime = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");
            bm.ChapterID = verse.ChapterID ?? 0;
            bm.SurahID = verse.SurahID ?? 0;
            bm.VerseID = verse.VerseID ?? 0;
            bm.LineID = verse.LineID ?? 0;
            // Besides the verse's own place, the bookmark keeps the filter choices in force, which
            // opening restores.
            bm.selectChapterID = this.ChapterID;
            bm.selectSurahTypeID = this.SurahTypeID;
            bm.selectSurahID = this.SurahID;
            string result = QuranData.SaveBookmark(bm);
            this.lblStatus.Text = result == "OK" ? "Bookmark saved." : result;
            this.FillBookmarks();
        }

        /// <summary>
        /// Brings back the part, type and surah chosen when the bookmark was saved, and selects its
        /// verse.
        /// </summary>
        private void cmdOpenBookmark_Click(object sender, EventArgs e)
        {
            Bookmark bm = this.cmbBookmarks.SelectedItem as Bookmark;
            // The saved LineID is looked up again; a verse that is not found stops here with a
            // message.
            QuranText verse = bm == null ? null : QuranData.BookmarkInfo(bm.LineID);
            if (verse == null)
            {
                this.lblStatus.Text = "Bookmark not found.";
                return;
            }
            // Order matters: each SelectedValue set fires the cascade that rebinds the next list,
            // so the part goes first, then the type, then the surah.
            this.cmbChapter.SelectedValue = bm.selectChapterID;
            this.cmbSurahType.SelectedValue = bm.selectSurahTypeID;
            this.cmbSurah.SelectedValue = bm.selectSurahID;
            // At index 0 the range handler disables From and To, so cmdShow_Click passes no range
            // and shows the surah in full.
            this.cmbRange.SelectedIndex = 0;
            this.cmdShow_Click(sender, e);
            foreach (DataGridViewRow row in this.grdVerses.Rows)
            {
                // Every row's Tag is the QuranText set in ShowRows, so the cast holds; the
                // matching row becomes current and is scrolled to the top.
                if (((QuranText)row.Tag).LineID != verse.LineID) continue;
                this.grdVerses.CurrentCell = row.Cells[0];
                this.grdVerses.FirstDisplayedScrollingRowIndex = row.Index;
            }
        }

        private void cmdDeleteBookmark_Click(object sender, EventArgs e)
        {
            Bookmark bm = this.cmbBookmarks.SelectedItem as Bookmark;
            if (bm == null) return;
            this.lblStatus.Text = QuranData.DeleteBookMark(bm.BMID) == "OK" ? "Bookmark deleted." : "Bookmark not deleted.";
            this.FillBookmarks();
        }

        /// <summary>
        /// Places, sizes and optionally captions a control, adds it to the parent and returns it
        /// typed, so each control of the layout takes one line.
        /// </summary>
        private static T Add<T>(Control parent, T control, int x, int y, int width, string text = null) where T : Control
        {
            control.Location = new Point(x, y);
            control.Width = width;
            if (text != null) control.Text = text;
            parent.Controls.Add(control);
            return control;
        }

        private static ComboBox List(Control parent, int x, int y, int width, params object[] items)
        {
            ComboBox combo = Add(parent, new ComboBox(), x, y, width);
            // DropDownList blocks typed entries, so Text always holds a listed item, which the
            // Convert.ToInt32 calls in cmdShow_Click rely on.
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Items.AddRange(items);
            return combo;
        }

        /// <summary>
        /// Lays out the top panel at fixed pixel positions and wires the events; the grid is added
        /// before the status label and the panel, so the fill grid docks last into the space they
        /// leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.pnlTop = new Panel { Dock = DockStyle.Top, Height = 100 };
            Add(this.pnlTop, new Label(), 8, 10, 40, "Part");
            this.cmbChapter = List(this.pnlTop, 50, 7, 170);
            Add(this.pnlTop, new Label(), 230, 10, 40, "Type");
            this.cmbSurahType = List(this.pnlTop, 272, 7, 100);
            Add(this.pnlTop, new Label(), 382, 10, 45, "Surah");
            this.cmbSurah = List(this.pnlTop, 430, 7, 160);
            this.cmbRange = List(this.pnlTop, 600, 7, 110, "Whole", "Rukus", "Verses");
            this.cmbFrom = List(this.pnlTop, 715, 7, 55);
            this.cmbTo = List(this.pnlTop, 775, 7, 55);
            Add(this.pnlTop, new Label(), 840, 10, 75, "Translation");
            this.cmbTranslation = List(this.pnlTop, 918, 7, 130, "None", "Urdu", "English", "Urdu and English");
            this.cmdShow = Add(this.pnlTop, new Button(), 1058, 6, 75, "Show");
            Add(this.pnlTop, new Label(), 8, 41, 40, "Find");
            this.txtSearch = Add(this.pnlTop, new TextBox(), 50, 38, 322);
            this.cmbSearchLanguage = List(this.pnlTop, 382, 38, 100, "Arabic", "Urdu", "English");
            this.cmdSearch = Add(this.pnlTop, new Button(), 490, 37, 75, "Search");
            this.cmdNext = Add(this.pnlTop, new Button(), 570, 37, 75, "Next 10");
            this.cmdNext.Enabled = false;
            Add(this.pnlTop, new Label(), 8, 72, 70, "Bookmark");
            this.txtBookmarkName = Add(this.pnlTop, new TextBox(), 80, 69, 190);
            this.cmdSaveBookmark = Add(this.pnlTop, new Button(), 275, 68, 75, "Save");
            this.cmbBookmarks = List(this.pnlTop, 382, 69, 263);
            this.cmdOpenBookmark = Add(this.pnlTop, new Button(), 655, 68, 75, "Open");
            this.cmdDeleteBookmark = Add(this.pnlTop, new Button(), 735, 68, 75, "Delete");
            this.grdVerses = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                ReadOnly = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            this.grdVerses.Columns.Add("colVerse", "Verse");
            this.grdVerses.Columns.Add("colArabic", "Arabic");
            this.grdVerses.Columns.Add("colUrdu", "Urdu");
            this.grdVerses.Columns.Add("colEnglish", "English");
            this.grdVerses.Columns[0].FillWeight = 12;
            this.grdVerses.Columns[1].DefaultCellStyle.Font = new Font(FontFamily.GenericSansSerif, 14f);
            this.grdVerses.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.grdVerses.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.lblStatus = new Label { Dock = DockStyle.Bottom, Height = 20 };

            this.cmbChapter.SelectedIndexChanged += new EventHandler(this.cmbChapter_SelectedIndexChanged);
            this.cmbSurahType.SelectedIndexChanged += new EventHandler(this.cmbSurahType_SelectedIndexChanged);
            this.cmbSurah.SelectedIndexChanged += new EventHandler(this.cmbRange_SelectedIndexChanged);
            this.cmbRange.SelectedIndexChanged += new EventHandler(this.cmbRange_SelectedIndexChanged);
            this.grdVerses.CellPainting += new DataGridViewCellPaintingEventHandler(this.grdVerses_CellPainting);
            this.grdVerses.ColumnWidthChanged += (s, e) => this.FitRows();
            this.cmdShow.Click += new EventHandler(this.cmdShow_Click);
            this.cmdSearch.Click += new EventHandler(this.cmdSearch_Click);
            this.cmdNext.Click += new EventHandler(this.cmdNext_Click);
            this.cmdSaveBookmark.Click += new EventHandler(this.cmdSaveBookmark_Click);
            this.cmdOpenBookmark.Click += new EventHandler(this.cmdOpenBookmark_Click);
            this.cmdDeleteBookmark.Click += new EventHandler(this.cmdDeleteBookmark_Click);

            this.ClientSize = new Size(1145, 600);
            this.Controls.Add(this.grdVerses);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pnlTop);
            this.Name = "frmAlQuran";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Al-Quran";
            this.ResumeLayout(false);
        }
    }
}
