/*
 * Builds a fixed-size window that shows twelve read-only Hijri month pickers and keeps all of them
 * on the year chosen in a numeric spinner. The constructor builds the controls and applies the
 * configured theme colour. It then pushes the requested year into the spinner and, through
 * SetCalendarYear, into every picker. Each picker's Load handler fixes its own month at day 1.
 * Save Image renders the calendar group box and its nested controls into a JPEG file. Export to
 * Excel passes the spinner year and the month-language index to ExcelTool and reports the string
 * it returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrayerTimes.Data;
using PrayerTimes.HijriCal;
using PrayerTimes.Resources;
using PrayerTimes.Settings;

namespace PrayerTimes
{
    /// <summary>
    /// Shows one read-only HijriDatePicker per month in a grid of three rows of four. Cal1 sits at
    /// the top right and the months run right to left.
    /// </summary>
    public class frmYearCalendar : Form
    {
        private PictureBox pictureBox1;
        private Button cmdCancel;
        private GroupBox grpCalendar;
        public Label lbDescription;
        public Label lblTitle;
        /// <summary>
        /// Cal1 to Cal12 show months 1 to 12; the number in each name is the month its Load handler
        /// assigns.
        /// </summary>
        private HijriDatePicker Cal1;
        private HijriDatePicker Cal2;
        private HijriDatePicker Cal3;
        private HijriDatePicker Cal4;
        private HijriDatePicker Cal5;
        private HijriDatePicker Cal6;
        private HijriDatePicker Cal7;
        private HijriDatePicker Cal8;
        private HijriDatePicker Cal9;
        private HijriDatePicker Cal10;
        private HijriDatePicker Cal11;
        private HijriDatePicker Cal12;
        public Label label1;
        /// <summary>
        /// The year comes only from this spinner: SetCalendarYear, both suggested file names and
        /// the export all read its Value.
        /// </summary>
        private NumericUpDown upYear;
        private Button cmdSaveImage;
        private Button cmdExport;
        private ComboBox cmbHijriMonthLanguage;
        private Label label4;

        /// <summary>
        /// Releases the designer container's components only when disposing is true, then lets the
        /// base form free its own controls and handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        

        /// <summary>
        /// Places the pickers on a grid of 220 by 174 cells with 6-pixel gaps. Columns start at x
        /// 6, 232, 458 and 684 (a step of 226), and rows start at y 19, 199 and 379 (a step of
        /// 180). So Cal1 at (684, 19) ends the top row on the right, and Cal12 at (6, 379) ends the
        /// bottom row on the left. Equal minimum and maximum sizes keep each picker at 220 by 174.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmYearCalendar));
            this.lblTitle = new Label();
            this.cmdCancel = new Button();
            this.pictureBox1 = new PictureBox();
            this.grpCalendar = new GroupBox();
            this.Cal12 = new HijriDatePicker();
            this.Cal11 = new HijriDatePicker();
            this.Cal10 = new HijriDatePicker();
            this.Cal9 = new HijriDatePicker();
            this.Cal8 = new HijriDatePicker();
            this.Cal7 = new HijriDatePicker();
            this.Cal6 = new HijriDatePicker();
            this.Cal5 = new HijriDatePicker();
            this.Cal4 = new HijriDatePicker();
            this.Cal3 = new HijriDatePicker();
            this.Cal2 = new HijriDatePicker();
            this.Cal1 = new HijriDatePicker();
            this.lbDescription = new Label();
            this.label1 = new Label();
            this.upYear = new NumericUpDown();
            this.cmdSaveImage = new Button();
            this.cmdExport = new Button();
            this.cmbHijriMonthLanguage = new ComboBox();
            this.label4 = new Label();
            ((ISupportInitialize) (this.pictureBox1)).BeginInit();
            this.grpCalendar.SuspendLayout();
            ((ISupportInitialize) (this.upYear)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 15F, FontStyle.Regular,
                                          GraphicsUnit.Point, ((Byte) (0)));
            this.lblTitle.Location = new Point(0x50, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(0xaf, 0x19);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Hijri Year Calendar";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.FlatStyle = FlatStyle.Popup;
            this.cmdCancel.Location = new Point(8, 0x274);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(0x4b, 0x17);
            this.cmdCancel.TabIndex = 7;
            this.cmdCancel.Text = "Close";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image) (resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(8, -2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x40, 0x38);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // grpCalendar
            // 
            this.grpCalendar.Controls.Add(this.Cal12);
            this.grpCalendar.Controls.Add(this.Cal11);
            this.grpCalendar.Controls.Add(this.Cal10);
            this.grpCalendar.Controls.Add(this.Cal9);
            this.grpCalendar.Controls.Add(this.Cal8);
            this.grpCalendar.Controls.Add(this.Cal7);
            this.grpCalendar.Controls.Add(this.Cal6);
            this.grpCalendar.Controls.Add(this.Cal5);
            this.grpCalendar.Controls.Add(this.Cal4);
            this.grpCalendar.Controls.Add(this.Cal3);
            this.grpCalendar.Controls.Add(this.Cal2);
            this.grpCalendar.Controls.Add(this.Cal1);
            this.grpCalendar.Location = new Point(8, 60);
            this.grpCalendar.Name = "grpCalendar";
            this.grpCalendar.Size = new Size(0x394, 0x232);
            this.grpCalendar.TabIndex = 0x30;
            this.grpCalendar.TabStop = false;
            this.grpCalendar.Text = "Calendar";
            // 
            // Cal12
            // 
            this.Cal12.BackColor = Color.White;
            this.Cal12.Day = 18;
            this.Cal12.isReadOnly = true;
            this.Cal12.Location = new Point(6, 0x17b);
            this.Cal12.MaximumSize = new Size(220, 174);
            this.Cal12.MinimumSize = new Size(220, 174);
            this.Cal12.Month = 7;
            this.Cal12.Name = "Cal12";
            this.Cal12.Size = new Size(220, 174);
            this.Cal12.TabIndex = 0x3b;
            this.Cal12.Year = 0x59d;
            this.Cal12.Load += new EventHandler(this.Cal12_Load);
            // 
            // Cal11
            // 
            this.Cal11.BackColor = Color.White;
            this.Cal11.Day = 18;
            this.Cal11.isReadOnly = true;
            this.Cal11.Location = new Point(0xe8, 0x17b);
            this.Cal11.MaximumSize = new Size(220, 174);
            this.Cal11.MinimumSize = new Size(220, 174);
            this.Cal11.Month = 7;
            this.Cal11.Name = "Cal11";
            this.Cal11.Size = new Size(220, 174);
            this.Cal11.TabIndex = 0x3a;
            this.Cal11.Year = 0x59d;
            this.Cal11.Load += new EventHandler(this.Cal11_Load);
            // 
            // Cal10
            // 
            this.Cal10.BackColor = Color.White;
            this.Cal10.Day = 18;
            this.Cal10.isReadOnly = true;
            this.Cal10.Location = new Point(0x1ca, 0x17b);
            this.Cal10.MaximumSize = new Size(220, 174);
            this.Cal10.MinimumSize = new Size(220, 174);
            this.Cal10.Month = 7;
            this.Cal10.Name = "Cal10";
            this.Cal10.Size = new Size(220, 174);
            this.Cal10.TabIndex = 0x39;
            this.Cal10.Year = 0x59d;
            this.Cal10.Load += new EventHandler(this.Cal10_Load);
            // 
            // Cal9
            // 
            this.Cal9.BackColor = Color.White;
            this.Cal9.Day = 18;
            this.Cal9.isReadOnly = true;
            this.Cal9.Location = new Point(0x2ac, 0x17b);
            this.Cal9.MaximumSize = new Size(220, 174);
            this.Cal9.MinimumSize = new Size(220, 174);
            this.Cal9.Month = 7;
            this.Cal9.Name = "Cal9";
            this.Cal9.Size = new Size(220, 174);
            this.Cal9.TabIndex = 0x38;
            this.Cal9.Year = 0x59d;
            this.Cal9.Load += new EventHandler(this.Cal9_Load);
            // 
            // Cal8
            // 
            this.Cal8.BackColor = Color.White;
            this.Cal8.Day = 18;
            this.Cal8.isReadOnly = true;
            this.Cal8.Location = new Point(6, 199);
            this.Cal8.MaximumSize = new Size(220, 174);
            this.Cal8.MinimumSize = new Size(220, 174);
            this.Cal8.Month = 7;
            this.Cal8.Name = "Cal8";
            this.Cal8.Size = new Size(220, 174);
            this.Cal8.TabIndex = 0x37;
            this.Cal8.Year = 0x59d;
            this.Cal8.Load += new EventHandler(this.Cal8_Load);
            // 
            // Cal7
            // 
            this.Cal7.BackColor = Color.White;
            this.Cal7.Day = 18;
            this.Cal7.isReadOnly = true;
            this.Cal7.Location = new Point(0xe8, 199);
            this.Cal7.MaximumSize = new Size(220, 174);
            this.Cal7.MinimumSize = new Size(220, 174);
            this.Cal7.Month = 7;
            this.Cal7.Name = "Cal7";
            this.Cal7.Size = new Size(220, 174);
            this.Cal7.TabIndex = 0x36;
            this.Cal7.Year = 0x59d;
            this.Cal7.Load += new EventHandler(this.Cal7_Load);
            // 
            // Cal6
            // 
            this.Cal6.BackColor = Color.White;
            this.Cal6.Day = 18;
            this.Cal6.isReadOnly = true;
            this.Cal6.Location = new Point(0x1ca, 199);
            this.Cal6.MaximumSize = new Size(220, 174);
            this.Cal6.MinimumSize = new Size(220, 174);
            this.Cal6.Month = 7;
            this.Cal6.Name = "Cal6";
            this.Cal6.Size = new Size(220, 174);
            this.Cal6.TabIndex = 0x35;
            this.Cal6.Year = 0x59d;
            this.Cal6.Load += new EventHandler(this.Cal6_Load);
            // 
            // Cal5
            // 
            this.Cal5.BackColor = Color.White;
            this.Cal5.Day = 18;
            this.Cal5.isReadOnly = true;
            this.Cal5.Location = new Point(0x2ac, 199);
            this.Cal5.MaximumSize = new Size(220, 174);
            this.Cal5.MinimumSize = new Size(220, 174);
            this.Cal5.Month = 7;
            this.Cal5.Name = "Cal5";
            this.Cal5.Size = new Size(220, 174);
            this.Cal5.TabIndex = 0x34;
            this.Cal5.Year = 0x59d;
            this.Cal5.Load += new EventHandler(this.Cal5_Load);
            // 
            // Cal4
            // 
            this.Cal4.BackColor = Color.White;
            this.Cal4.Day = 18;
            this.Cal4.isReadOnly = true;
            this.Cal4.Location = new Point(6, 0x13);
            this.Cal4.MaximumSize = new Size(220, 174);
            this.Cal4.MinimumSize = new Size(220, 174);
            this.Cal4.Month = 7;
            this.Cal4.Name = "Cal4";
            this.Cal4.Size = new Size(220, 174);
            this.Cal4.TabIndex = 0x33;
            this.Cal4.Year = 0x59d;
            this.Cal4.Load += new EventHandler(this.Cal4_Load);
            // 
            // Cal3
            // 
            this.Cal3.BackColor = Color.White;
            this.Cal3.Day = 18;
            this.Cal3.isReadOnly = true;
            this.Cal3.Location = new Point(0xe8, 0x13);
            this.Cal3.MaximumSize = new Size(220, 174);
            this.Cal3.MinimumSize = new Size(220, 174);
            this.Cal3.Month = 7;
            this.Cal3.Name = "Cal3";
            this.Cal3.Size = new Size(220, 174);
            this.Cal3.TabIndex = 50;
            this.Cal3.Year = 0x59d;
            this.Cal3.Load += new EventHandler(this.Cal3_Load);
            // 
            // Cal2
            // 
            this.Cal2.BackColor = Color.White;
            this.Cal2.Day = 18;
            this.Cal2.isReadOnly = true;
            this.Cal2.Location = new Point(0x1ca, 0x13);
            this.Cal2.MaximumSize = new Size(220, 174);
            this.Cal2.MinimumSize = new Size(220, 174);
            this.Cal2.Month = 7;
            this.Cal2.Name = "Cal2";
            this.Cal2.Size = new Size(220, 174);
            this.Cal2.TabIndex = 0x31;
            this.Cal2.Year = 0x59d;
            this.Cal2.Load += new EventHandler(this.Cal2_Load);
            // 
            // Cal1
            // 
            this.Cal1.BackColor = Color.White;
            this.Cal1.Day = 18;
            this.Cal1.isReadOnly = true;
            this.Cal1.Location = new Point(0x2ac, 0x13);
            this.Cal1.MaximumSize = new Size(220, 174);
            this.Cal1.MinimumSize = new Size(220, 174);
            this.Cal1.Month = 7;
            this.Cal1.Name = "Cal1";
            this.Cal1.Size = new Size(220, 174);
            this.Cal1.TabIndex = 0x30;
            this.Cal1.Year = 0x59d;
            this.Cal1.Load += new EventHandler(this.Cal1_Load);
            // 
            // lbDescription
            // 
            this.lbDescription.AutoSize = true;
            this.lbDescription.Location = new Point(0x52, 0x19);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new Size(139, 13);
            this.lbDescription.TabIndex = 0x31;
            this.lbDescription.Text = "Hijri Full Year Calendar View";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0x30a, 0x25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x52, 13);
            this.label1.TabIndex = 50;
            this.label1.Text = "Select Hijri Year";
            // 
            // upYear
            // 
            this.upYear.Location = new Point(0x362, 0x22);
            this.upYear.Maximum = new decimal(new[]
                                                  {
                                                      0x1388, 0, 0, 0
                                                  });
            this.upYear.Minimum = new decimal(new[] {1, 0, 0, 0});
            this.upYear.Name = "upYear";
            this.upYear.Size = new Size(0x3a, 20);
            this.upYear.TabIndex = 0x33;
            this.upYear.Value = new decimal(new[]
                                                {
                                                    0x59d, 0, 0, 0
                                                });
            this.upYear.ValueChanged += new EventHandler(this.upYear_ValueChanged);
            // 
            // cmdSaveImage
            // 
            this.cmdSaveImage.FlatStyle = FlatStyle.Popup;
            this.cmdSaveImage.Location = new Point(0x351, 0x274);
            this.cmdSaveImage.Name = "cmdSaveImage";
            this.cmdSaveImage.Size = new Size(0x4b, 0x17);
            this.cmdSaveImage.TabIndex = 0x34;
            this.cmdSaveImage.Text = "Save Image";
            this.cmdSaveImage.UseVisualStyleBackColor = true;
            this.cmdSaveImage.Click += new EventHandler(this.cmdSaveImage_Click);
            // 
            // cmdExport
            // 
            this.cmdExport.FlatStyle = FlatStyle.Popup;
            this.cmdExport.Location = new Point(0x2e9, 0x274);
            this.cmdExport.Name = "cmdExport";
            this.cmdExport.Size = new Size(0x62, 0x17);
            this.cmdExport.TabIndex = 0x35;
            this.cmdExport.Text = "Export to Excel";
            this.cmdExport.UseVisualStyleBackColor = true;
            this.cmdExport.Click += new EventHandler(this.cmdExport_Click);
            // 
            // cmbHijriMonthLanguage
            // 
            this.cmbHijriMonthLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbHijriMonthLanguage.FlatStyle = FlatStyle.Popup;
            this.cmbHijriMonthLanguage.FormattingEnabled = true;
            this.cmbHijriMonthLanguage.Items.AddRange(new object[]
                                                          {
                                                              "Arabic", "Urdu", "English"
                                                          });
            this.cmbHijriMonthLanguage.Location = new Point(620, 630);
            this.cmbHijriMonthLanguage.Name = "cmbHijriMonthLanguage";
            this.cmbHijriMonthLanguage.Size = new Size(0x77, 0x15);
            this.cmbHijriMonthLanguage.TabIndex = 0x37;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0x1f1, 0x279);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x6c, 13);
            this.label4.TabIndex = 0x36;
            this.label4.Text = "Hijri Month Language";
            // 
            // frmYearCalendar
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(0x3a0, 0x297);
            this.Controls.Add(this.cmbHijriMonthLanguage);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmdExport);
            this.Controls.Add(this.cmdSaveImage);
            this.Controls.Add(this.upYear);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbDescription);
            this.Controls.Add(this.grpCalendar);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon) (resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmYearCalendar";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Hijri Calendar";
            ((ISupportInitialize) (this.pictureBox1)).EndInit();
            this.grpCalendar.ResumeLayout(false);
            ((ISupportInitialize) (this.upYear)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region "Members"

        /// <summary>
        /// Container checked by Dispose; while it is null, Dispose goes straight to the base call.
        /// </summary>
        private IContainer components = null;
        #endregion

        /// <summary>
        /// InitializeComponent must run first, because SetCalendarYear dereferences every Cal field
        /// and the year assignment below can trigger it.
        /// </summary>
        public frmYearCalendar(int initialHijriYear)
        {
            InitializeComponent();

            // The selected index is passed straight to the export as the month-language code, so
            // the item order Arabic, Urdu, English must not change.
            this.cmbHijriMonthLanguage.SelectedIndex = 0;

            // Only the White and LightGreen themes recolour anything; any other theme keeps the
            // designer colours. OfType filters direct children, so only combo boxes, date-time
            // pickers and text boxes sitting directly in a top-level group box are touched.
            if (Config.appConfig.AppTheme == ThemeType.White)
            {
                this.BackColor = Color.White;
                foreach (GroupBox gb in this.Controls.OfType<GroupBox>())
                {
                    foreach (ComboBox cb in gb.Controls.OfType<ComboBox>())
                        cb.BackColor = Color.White;

                    // For date-time pickers the theme colour goes to the background of the
                    // drop-down month calendar.
                    foreach (DateTimePicker dp in gb.Controls.OfType<DateTimePicker>())
                        dp.CalendarMonthBackground = Color.White;

                    foreach (TextBox tb in gb.Controls.OfType<TextBox>())
                        tb.BackColor = Color.White;
                }
            }
            else if (Config.appConfig.AppTheme == ThemeType.LightGreen)
            {
                this.BackColor = Color.LightGreen;
                foreach (GroupBox gb in this.Controls.OfType<GroupBox>())
                {
                    foreach (ComboBox cb in gb.Controls.OfType<ComboBox>())
                        cb.BackColor = Color.LightGreen;

                    foreach (DateTimePicker dp in gb.Controls.OfType<DateTimePicker>())
                        dp.CalendarMonthBackground = Color.LightGreen;

                    foreach (TextBox tb in gb.Controls.OfType<TextBox>())
                        tb.BackColor = Color.LightGreen;
                }
            }

            // Setting Value raises ValueChanged and so SetCalendarYear, but only if the value
            // differs from the designer's default. The explicit call below covers the unchanged
            // case. A year outside the spinner's Minimum..Maximum makes this assignment throw.
            this.upYear.Value = initialHijriYear;

            SetCalendarYear();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult to Cancel closes the form when it was shown modally.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void upYear_ValueChanged(object sender, EventArgs e)
        {
            // Fires on every spin or typed change, so all twelve pickers follow the spinner at
            // once.
            SetCalendarYear();
        }

        /// <summary>
        /// All twelve pickers always share the spinner's year; only the month differs between them.
        /// </summary>
        private void SetCalendarYear()
        {
            // The decimal Value is cast to int; the spinner has no decimal places, so it holds
            // whole years.
            Cal1.Year = (int) upYear.Value;
            Cal2.Year = (int)upYear.Value;
            Cal3.Year = (int)upYear.Value;
            Cal4.Year = (int)upYear.Value;
            Cal5.Year = (int)upYear.Value;
            Cal6.Year = (int)upYear.Value;
            Cal7.Year = (int)upYear.Value;
            Cal8.Year = (int)upYear.Value;
            Cal9.Year = (int)upYear.Value;
            Cal10.Year = (int)upYear.Value;
            Cal11.Year = (int)upYear.Value;
            Cal12.Year = (int)upYear.Value;
        }

        private void cmdSaveImage_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "";
            // Only .jpg is offered, which matches the JPEG encoder used when saving.
            sfd.Filter = "Image File|*.jpg";
            sfd.Title = "Save Calendar Image";
            // For year 1440 the suggested name is "HijriCalendar1440.jpg".
            sfd.FileName = "HijriCalendar" + upYear.Value.ToString() + ".jpg";

            // Cancelling the dialog writes nothing, and the dialog is still disposed below.
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                // Only the group box is captured, so the title and buttons stay out of the image.
                Bitmap bmp = new Bitmap(grpCalendar.Width, grpCalendar.Height, PixelFormat.Format32bppArgb);
                // DrawToBitmap paints the group box frame and caption at the bitmap origin.
                // DrawChildren then layers each nested control at its offset, starting from
                // Point.Empty.
                grpCalendar.DrawToBitmap(bmp, new Rectangle(0, 0, grpCalendar.Width, grpCalendar.Height));
                DrawChildren(grpCalendar, bmp, Point.Empty);

                // The 32-bit ARGB bitmap is encoded as JPEG, which keeps no alpha channel, and is
                // disposed right after to free its memory.
                bmp.Save(sfd.FileName, ImageFormat.Jpeg);
                bmp.Dispose();
            }
            sfd.Dispose();
        }

        /// <summary>
        /// Draws the children over their parent, bottom first, as not every DrawToBitmap paints a
        /// control's children (Mono's paints the control alone).
        /// </summary>
        private static void DrawChildren(Control parent, Bitmap bmp, Point origin)
        {
            // Controls holds the topmost child at index 0, so reversing the list draws the bottom
            // of the z-order first and lets higher controls paint over it.
            foreach (Control child in parent.Controls.Cast<Control>().Reverse())
            {
                // Offsets accumulate. A picker at (684, 19) in the group box lands at (684, 19),
                // and a child at (10, 5) inside that picker lands at (694, 24).
                Point at = new Point(origin.X + child.Left, origin.Y + child.Top);
                child.DrawToBitmap(bmp, new Rectangle(at, child.Size));
                // Recursion follows the whole control tree; a control without children ends it.
                DrawChildren(child, bmp, at);
            }
        }

        /// <summary>
        /// The designer gives every picker the same month and day. Each Load handler pins its
        /// picker to day 1 of its own month, and the year comes from SetCalendarYear.
        /// </summary>
        private void Cal1_Load(object sender, EventArgs e)
        {
            // Load runs when the picker is first created for display, after the constructor's
            // SetCalendarYear, so the year is already in place when the month is fixed.
            Cal1.Month = 1;
            Cal1.Day = 1;
        }

        private void Cal2_Load(object sender, EventArgs e)
        {
            Cal2.Month = 2;
            Cal2.Day = 1;
        }

        private void Cal3_Load(object sender, EventArgs e)
        {
            Cal3.Month = 3;
            Cal3.Day = 1;
        }

        private void Cal4_Load(object sender, EventArgs e)
        {
            Cal4.Month = 4;
            Cal4.Day = 1;
        }

        private void Cal5_Load(object sender, EventArgs e)
        {
            Cal5.Day = 1;
            Cal5.Month = 5;
        }

        private void Cal6_Load(object sender, EventArgs e)
        {
            Cal6.Day = 1;
            Cal6.Month = 6;
        }

        private void Cal7_Load(object sender, EventArgs e)
        {
            Cal7.Day = 1;
            Cal7.Month = 7;
        }

        private void Cal8_Load(object sender, EventArgs e)
        {
            Cal8.Day = 1;
            Cal8.Month = 8;
        }

        private void Cal9_Load(object sender, EventArgs e)
        {
            Cal9.Day = 1;
            Cal9.Month = 9;
        }

        private void Cal10_Load(object sender, EventArgs e)
        {
            Cal10.Day = 1;
            Cal10.Month = 10;
        }

        private void Cal11_Load(object sender, EventArgs e)
        {
            Cal11.Day = 1;
            Cal11.Month = 11;
        }

        private void Cal12_Load(object sender, EventArgs e)
        {
            Cal12.Day = 1;
            Cal12.Month = 12;
        }

        private void cmdExport_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "";
                sfd.Filter = "Excel File|*.xlsx";
                sfd.Title = "Exoirt Hijri Calendar";
                sfd.FileName = "Hijricalendar" + upYear.Value.ToString() + ".xlsx";

                // Cancelling the dialog skips the export entirely.
                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Passes the spinner year, the combo index as the month-language code (0
                    // Arabic, 1 Urdu, 2 English) and the chosen path; success is signalled by the
                    // exact string "OK".
                    string ret = ExcelTool.ExportHijriCalendar((int) upYear.Value,
                                                               this.cmbHijriMonthLanguage.SelectedIndex,
                                                               new FileInfo(sfd.FileName));
                    // Any result other than "OK" is shown to the user as the error text.
                    if (ret == "OK")
                    {
                        if (MessageBox.Show("Calendar successfully saved, open now?", "Done", MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // The saved workbook opens in whatever application the system
                            // associates with its extension.
                            System.Diagnostics.Process.Start(sfd.FileName);
                        }
                    }
                    else
                        MessageBox.Show(ret, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                sfd.Dispose();

            }
            catch
            {
            }
        }
    }
}
