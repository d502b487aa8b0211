/*
 * Builds a 400×420 picture of today's prayer times with the chosen background and text colours,
 * previews it, and saves it as a PNG or copies it to the clipboard. The constructor loads the
 * sharing settings into the controls. After that the controls hold the choices: colours in
 * LinkColor or BackColor, and the background file in imageFilePath. Every change calls
 * ShowPreview, which redraws through MakePicture. cmdShare_Click writes the controls back to the
 * configuration before sharing.
 */
namespace PrayerTimes
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;

    using Settings;
    using Data;
    using Resources;

    /// <summary>
    /// Draws today's prayer times into a picture with the sharing settings, and saves it to a file
    /// or copies it to the clipboard. The colours chosen are held by the controls that show them.
    /// </summary>
    public class frmShare : Form
    {
        private PictureBox picPreview;
        private GroupBox grpBackground;
        private RadioButton optStandard;
        private RadioButton optSolidColor;
        private RadioButton optImage;
        private Label lblSolidColor;
        private LinkLabel lnkImage;
        private GroupBox grpText;
        private LinkLabel lnkTitleColor;
        private LinkLabel lnkDescColor;
        private LinkLabel lnkTimeColor;
        private GroupBox grpShareTo;
        private RadioButton optFile;
        private RadioButton optClipboard;
        private Button cmdShare;
        private Button cmdClose;
        private Label lblStatus;
        private ColorDialog dlgColor;
        private string imageFilePath;
        private PrayerTimings timings;

        public frmShare()
        {
            this.InitializeComponent();
            if (Config.appConfig.AppTheme == ThemeType.White)
                this.BackColor = Color.White;
            else if (Config.appConfig.AppTheme == ThemeType.LightGreen)
                this.BackColor = Color.LightGreen;

            // Must come before the radio buttons are set below: their CheckedChanged handlers are
            // already wired and call MakePicture, which reads timings.
            this.timings = DataHelper.GetPrayerTimings(DateTime.Now.Date);
            Config.ReadShareingSettings();
            // ImageType 0 is the standard picture, 1 a solid colour and 2 a picture file. Any
            // other value checks none of them, and MakePicture then falls back to the standard
            // picture.
            this.optStandard.Checked = Config.shareConfig.ImageType == 0;
            this.optSolidColor.Checked = Config.shareConfig.ImageType == 1;
            this.optImage.Checked = Config.shareConfig.ImageType == 2;
            // Colours are stored as ARGB integers and go back through ToArgb in cmdShare_Click.
            this.lblSolidColor.BackColor = Color.FromArgb(Config.shareConfig.SolidBackColor);
            this.imageFilePath = Config.shareConfig.ImageFilePath;
            this.lnkImage.Text = Config.shareConfig.ImageFileName;
            this.lnkTitleColor.LinkColor = Color.FromArgb(Config.shareConfig.TitleColor);
            this.lnkDescColor.LinkColor = Color.FromArgb(Config.shareConfig.DescColor);
            this.lnkTimeColor.LinkColor = Color.FromArgb(Config.shareConfig.TimeDetailColor);
            this.optFile.Checked = Config.shareConfig.ShareType == 0;
            this.optClipboard.Checked = Config.shareConfig.ShareType == 1;

            // Redraws fired while the radio buttons were being set ran before the colours and file
            // path were loaded; this one draws with every setting in place.
            this.ShowPreview(null, EventArgs.Empty);
        }

        private void ShowPreview(object sender, EventArgs e)
        {
            // The new picture is shown before the old one is disposed, so the PictureBox never
            // holds a disposed image.
            Image old = this.picPreview.Image;
            this.picPreview.Image = this.MakePicture();
            if (old != null) old.Dispose();
        }

        private Bitmap MakePicture()
        {
            // Drawn at a fixed 400×420; the 300×315 preview box zooms it by exactly 0.75.
            var picture = new Bitmap(400, 420);
            using (Graphics g = Graphics.FromImage(picture))
            {
                var area = new Rectangle(0, 0, picture.Width, picture.Height);
                // A chosen file that no longer exists falls through to the standard picture. A
                // file is stretched over the whole area whatever its proportions, and is disposed
                // at once so it is not kept open.
                if (this.optSolidColor.Checked)
                    g.Clear(this.lblSolidColor.BackColor);
                else if (this.optImage.Checked && File.Exists(this.imageFilePath))
                    using (Image background = Image.FromFile(this.imageFilePath)) g.DrawImage(background, area);
                else
                    g.DrawImage(ResourceControl.BackgroundImage(), area);

                // TimeFormat 0 gives 12-hour times, so 13:05 shows as 01:05 PM in an English
                // culture; any other value gives 13:05.
                string format = Config.appConfig.TimeFormat == 0 ? "hh:mm tt" : "HH:mm";
                using (var title = new Font(FontFamily.GenericSansSerif, 18f, FontStyle.Bold))
                using (var text = new Font(FontFamily.GenericSansSerif, 12f))
                using (var titleBrush = new SolidBrush(this.lnkTitleColor.LinkColor))
                using (var descBrush = new SolidBrush(this.lnkDescColor.LinkColor))
                using (var timeBrush = new SolidBrush(this.lnkTimeColor.LinkColor))
                {
                    g.DrawString("Prayer Times", title, titleBrush, 20, 15);
                    g.DrawString(Config.locationConfig.CityName + ", " + Config.locationConfig.CountryName, text, descBrush, 20, 50);
                    g.DrawString(this.timings.PrayerDate.ToString("dddd, dd MMMM yyyy") + "  " + this.timings.HijriDate, text, descBrush, 20, 72);
                    // names and times must stay in the same order and length, because the loop
                    // indexes both by names.Length. Rows are 32 pixels apart starting at 115, so
                    // the ninth sits at 371, inside the 420-pixel height.
                    string[] names = { "Fajr", "Sunrise", "Ishraq/Chasht", "Noon/Zawal", "Zuhr", "Asr", "Sunset", "Maghrib", "Isha" };
                    DateTime[] times = { this.timings.FajrTime, this.timings.SunriseTime, this.timings.IshraqChashtTime, this.timings.NoonTime, this.timings.ZuhrTime, this.timings.AsrTime, this.timings.SunsetTime, this.timings.MaghribTime, this.timings.IshaTime };
                    for (int i = 0; i < names.Length; i++)
                    {
                        g.DrawString(names[i], text, timeBrush, 40, 115 + i * 32);
                        g.DrawString(times[i].ToString(format), text, timeBrush, 240, 115 + i * 32);
                    }
                }
            }
            return picture;
        }

        /// <summary>
        /// Cancelling keeps the old colour. The preview is redrawn either way, but a new colour
        /// shows only while Solid colour is checked.
        /// </summary>
        private void lblSolidColor_Click(object sender, EventArgs e)
        {
            this.dlgColor.Color = this.lblSolidColor.BackColor;
            if (this.dlgColor.ShowDialog(this) == DialogResult.OK)
                this.lblSolidColor.BackColor = this.dlgColor.Color;
            this.ShowPreview(sender, e);
        }

        /// <summary>
        /// Shared by the three text-colour links. The clicked link's LinkColor is both the dialog's
        /// starting colour and the place where the choice is kept.
        /// </summary>
        private void lnkColor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var link = (LinkLabel)sender;
            this.dlgColor.Color = link.LinkColor;
            if (this.dlgColor.ShowDialog(this) == DialogResult.OK)
                link.LinkColor = this.dlgColor.Color;
            this.ShowPreview(sender, e);
        }

        private void lnkImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var fd = new OpenFileDialog();
            fd.Filter = "Image Files|*.jpg;*.jpeg;*.png;*.bmp;*.gif|All Files|*.*";
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                this.imageFilePath = fd.FileName;
                this.lnkImage.Text = Path.GetFileName(fd.FileName);
                this.optImage.Checked = true;
            }
            // Choosing a file checks optImage, whose CheckedChanged redraws if it was unchecked.
            // This call covers a cancelled dialog and the case where optImage was already checked.
            this.ShowPreview(sender, e);
        }

        /// <summary>
        /// Saves the settings shown, then sends the picture where ShareType says.
        /// </summary>
        private void cmdShare_Click(object sender, EventArgs e)
        {
            // When no background option is checked this maps to 0, the standard picture. The
            // settings are written even if the save dialog is then cancelled.
            Config.shareConfig.ImageType = this.optSolidColor.Checked ? 1 : this.optImage.Checked ? 2 : 0;
            Config.shareConfig.SolidBackColor = this.lblSolidColor.BackColor.ToArgb();
            Config.shareConfig.ImageFilePath = this.imageFilePath;
            Config.shareConfig.ImageFileName = this.lnkImage.Text;
            Config.shareConfig.TitleColor = this.lnkTitleColor.LinkColor.ToArgb();
            Config.shareConfig.DescColor = this.lnkDescColor.LinkColor.ToArgb();
            Config.shareConfig.TimeDetailColor = this.lnkTimeColor.LinkColor.ToArgb();
            Config.shareConfig.ShareType = this.optClipboard.Checked ? 1 : 0;
            Config.WriteSharingSettings();

            // A fresh picture built from the current controls, disposed at the end of the using
            // block on both the clipboard path and the file path.
            using (Bitmap picture = this.MakePicture())
            {
                if (Config.shareConfig.ShareType == 1)
                {
                    Clipboard.SetImage(picture);
                    this.lblStatus.Text = "Prayer times copied to the clipboard.";
                    return;
                }
                var sfd = new SaveFileDialog();
                sfd.Filter = "PNG Image|*.png";
                sfd.Title = "Save Prayer Times Picture";
                // The suggested name carries the current date as yyyyMMdd.
                sfd.FileName = "PrayerTimes" + DateTime.Now.ToString("yyyyMMdd") + ".png";
                if (sfd.ShowDialog(this) == DialogResult.OK)
                {
                    picture.Save(sfd.FileName, ImageFormat.Png);
                    this.lblStatus.Text = "Saved to " + sfd.FileName;
                }
            }
        }

        /// <summary>
        /// Sets the position, the width, a fixed height of 20 and the text, adds the control to
        /// parent and returns it with its own type. Callers resize it afterwards where 20 pixels is
        /// too small, as for the preview and the group boxes.
        /// </summary>
        private static T Place<T>(Control parent, T control, int x, int y, int width, string text) where T : Control
        {
            control.Location = new Point(x, y);
            control.Size = new Size(width, 20);
            control.Text = text;
            parent.Controls.Add(control);
            return control;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dlgColor = new ColorDialog();
            this.picPreview = Place(this, new PictureBox(), 12, 12, 300, null);
            this.picPreview.Size = new Size(300, 315);
            this.picPreview.SizeMode = PictureBoxSizeMode.Zoom;
            this.picPreview.BorderStyle = BorderStyle.FixedSingle;
            this.grpBackground = Place(this, new GroupBox(), 324, 12, 240, "Background");
            this.grpBackground.Height = 120;
            this.optStandard = Place(this.grpBackground, new RadioButton(), 10, 20, 220, "Standard picture");
            this.optSolidColor = Place(this.grpBackground, new RadioButton(), 10, 45, 130, "Solid colour");
            this.lblSolidColor = Place(this.grpBackground, new Label(), 150, 45, 80, "");
            this.lblSolidColor.BorderStyle = BorderStyle.FixedSingle;
            this.optImage = Place(this.grpBackground, new RadioButton(), 10, 70, 70, "Picture");
            this.lnkImage = Place(this.grpBackground, new LinkLabel(), 85, 72, 145, "");
            this.grpText = Place(this, new GroupBox(), 324, 140, 240, "Text colours");
            this.grpText.Height = 95;
            this.lnkTitleColor = Place(this.grpText, new LinkLabel(), 10, 20, 220, "Title");
            this.lnkDescColor = Place(this.grpText, new LinkLabel(), 10, 44, 220, "Description");
            this.lnkTimeColor = Place(this.grpText, new LinkLabel(), 10, 68, 220, "Prayer times");
            this.grpShareTo = Place(this, new GroupBox(), 324, 243, 240, "Share to");
            this.grpShareTo.Height = 70;
            this.optFile = Place(this.grpShareTo, new RadioButton(), 10, 20, 220, "Picture file");
            this.optClipboard = Place(this.grpShareTo, new RadioButton(), 10, 43, 220, "Clipboard");
            this.lblStatus = Place(this, new Label(), 12, 338, 380, "");
            this.cmdShare = Place(this, new Button(), 408, 335, 75, "Share");
            this.cmdShare.Height = 23;
            this.cmdClose = Place(this, new Button(), 489, 335, 75, "Close");
            this.cmdClose.Height = 23;
            this.cmdClose.DialogResult = DialogResult.Cancel;

            this.optStandard.CheckedChanged += new EventHandler(this.ShowPreview);
            this.optSolidColor.CheckedChanged += new EventHandler(this.ShowPreview);
            this.optImage.CheckedChanged += new EventHandler(this.ShowPreview);
            this.lblSolidColor.Click += new EventHandler(this.lblSolidColor_Click);
            this.lnkImage.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkImage_LinkClicked);
            this.lnkTitleColor.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkColor_LinkClicked);
            this.lnkDescColor.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkColor_LinkClicked);
            this.lnkTimeColor.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkColor_LinkClicked);
            this.cmdShare.Click += new EventHandler(this.cmdShare_Click);

            this.CancelButton = this.cmdClose;
            this.ClientSize = new Size(576, 370);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmShare";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Share Prayer Times";
            this.ResumeLayout(false);
        }
    }
}
