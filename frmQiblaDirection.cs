/*
 * Computes the Qibla bearing from the configured location once, in the constructor, and keeps it
 * in bearing. The paint handler of picDirection reads that field to turn the direction picture,
 * and the label shows the same value to one decimal.
 */
namespace PrayerTimes
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Settings;
    using Resources;

    /// <summary>
    /// The direction of the Kaaba from the configured location, as the initial great-circle
    /// bearing in degrees from North, with the direction picture turned by that bearing.
    /// </summary>
    public class frmQiblaDirection : Form
    {
        private const double KaabaLatitude = 21.4225;
        private const double KaabaLongitude = 39.8262;

        private PictureBox picDirection;
        private PictureBox picKaba;
        private Label lblDirection;
        private Button cmdClose;
        private double bearing;

        public frmQiblaDirection()
        {
            this.InitializeComponent();
            if (Config.appConfig.AppTheme == ThemeType.White)
                this.BackColor = Color.White;
            else if (Config.appConfig.AppTheme == ThemeType.LightGreen)
                this.BackColor = Color.LightGreen;

            double lat = Config.locationConfig.Latitude * Math.PI / 180;
            double kaabaLat = KaabaLatitude * Math.PI / 180;
            double deltaLng = (KaabaLongitude - Config.locationConfig.Longitude) * Math.PI / 180;
            // Initial great-circle bearing: atan2(sin Δλ·cos φK, cos φ·sin φK − sin φ·cos φK·cos
            // Δλ), with all angles in radians. A place due south of the Kaaba on its longitude
            // gives y = 0 and x > 0, hence 0°.
            double y = Math.Sin(deltaLng) * Math.Cos(kaabaLat);
            double x = Math.Cos(lat) * Math.Sin(kaabaLat) - Math.Sin(lat) * Math.Cos(kaabaLat) * Math.Cos(deltaLng);
            // Atan2 returns −180 to 180; adding 360 and taking the remainder maps this to 0–360,
            // so −45 becomes 315.
            this.bearing = (Math.Atan2(y, x) * 180 / Math.PI + 360) % 360;
            this.lblDirection.Text = "Qibla direction from " + Config.locationConfig.CityName + ", " + Config.locationConfig.CountryName + ": " + this.bearing.ToString("0.0") + "° from North";
            this.picKaba.Image = ResourceControl.KABAImage();
        }

        private void picDirection_Paint(object sender, PaintEventArgs e)
        {
            int size = this.picDirection.Width;
            // The picture turns about the centre of the box, which uses Width for both axes and so
            // expects a square box. Positive GDI+ angles turn clockwise, as a compass bearing
            // does.
            e.Graphics.TranslateTransform(size / 2f, size / 2f);
            e.Graphics.RotateTransform((float)this.bearing);
            e.Graphics.DrawImage(ResourceControl.QiblaDirectionImage(), -size / 2f, -size / 2f, size, size);
            e.Graphics.DrawLine(new Pen(Color.DarkGreen, 3), 0, 0, 0, -size / 2f + 4);
            // Reset so the N mark is drawn upright at the top, unturned.
            e.Graphics.ResetTransform();
            e.Graphics.DrawString("N", this.Font, Brushes.Black, size / 2f - 5, 0);
        }

        private void InitializeComponent()
        {
            this.picDirection = new PictureBox();
            this.picKaba = new PictureBox();
            this.lblDirection = new Label();
            this.cmdClose = new Button();
            this.SuspendLayout();
            this.lblDirection.Location = new Point(12, 12);
            this.lblDirection.Size = new Size(456, 20);
            this.picDirection.Location = new Point(12, 40);
            this.picDirection.Size = new Size(260, 260);
            this.picDirection.Paint += new PaintEventHandler(this.picDirection_Paint);
            this.picKaba.Location = new Point(288, 100);
            this.picKaba.Size = new Size(180, 140);
            this.picKaba.SizeMode = PictureBoxSizeMode.Zoom;
            this.cmdClose.DialogResult = DialogResult.Cancel;
            this.cmdClose.Location = new Point(393, 310);
            this.cmdClose.Size = new Size(75, 23);
            this.cmdClose.Text = "Close";
            this.CancelButton = this.cmdClose;
            this.ClientSize = new Size(480, 345);
            this.Controls.AddRange(new Control[] { this.lblDirection, this.picDirection, this.picKaba, this.cmdClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmQiblaDirection";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Qibla Direction";
            this.ResumeLayout(false);
        }
    }
}
