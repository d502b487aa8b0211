/*
 * Shows a map dialog for choosing a place. The constructor applies the configured map provider,
 * proxy and theme and fills the country list. The caller then centres the map with
 * FindLocationByPosition or FindLocationOnMap, and the user can move it with Search or a click.
 * Each successful move ends in ShowPosition, which copies the map centre into txtLat and txtLng
 * and clears the status line; the caller reads the public boxes after OK.
 */
namespace PrayerTimes
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Net;
    using System.Windows.Forms;
    using GMap.NET;
    using GMap.NET.MapProviders;
    using GMap.NET.WindowsForms;

    using Settings;
    using Data;

    /// <summary>
    /// Finds a place on the map, opened at a position or by a name search. A click on the map moves
    /// the marker there. The caller reads the names and coordinates back after OK.
    /// </summary>
    public class frmLocation : Form
    {
        public TextBox txtLocation;
        public ComboBox cmbCountry;
        public ComboBox cmbCity;
        public TextBox txtLat;
        public TextBox txtLng;
        private GMapControl map;
        private Button cmdSearch;
        private Button cmdOk;
        private Button cmdCancel;
        private Label lblStatus;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;

        public frmLocation()
        {
            this.InitializeComponent();
            // The provider is stored as its Guid; an unknown or missing one falls back to Google.
            Guid providerID;
            this.map.MapProvider = (Guid.TryParse(Config.internetConfig.MapProvider, out providerID) ? GMapProviders.TryGetProvider(providerID) : null) ?? GoogleMapProvider.Instance;
            if (Config.internetConfig.ProxyEnabled)
            {
                // The address and port are joined into one string such as host:8080.
                // GMapProvider.WebProxy is static, so the proxy applies to every map provider in
                // the process, not just this control.
                WebProxy proxy = new WebProxy(Config.internetConfig.ProxyAddress + ":" + Config.internetConfig.ProxyPort);
                if (Config.internetConfig.ProxyLogin)
                    proxy.Credentials = new NetworkCredential(Config.internetConfig.ProxyUser, Config.internetConfig.ProxyPassword);
                GMapProvider.WebProxy = proxy;
            }
            // Only the White and LightGreen themes change the background; any other theme keeps
            // the default form colour.
            if (Config.appConfig.AppTheme == ThemeType.White)
                this.BackColor = Color.White;
            else if (Config.appConfig.AppTheme == ThemeType.LightGreen)
                this.BackColor = Color.LightGreen;

            var countries = DataHelper.CountryList();
            // A null list leaves the combo box empty. Only the names are added, so a chosen
            // country reaches the caller as text.
            if (countries != null) this.cmbCountry.Items.AddRange(countries.Select(c => (object)c.CountryName).ToArray());
        }

        public void FindLocationByPosition(double lat, double lng)
        {
            this.map.Position = new PointLatLng(lat, lng);
            this.ShowPosition();
        }

        /// <summary>
        /// Asks the map's geocoder for the place and says so when it is not found.
        /// </summary>
        public void FindLocationOnMap(string name)
        {
            // On failure ShowPosition is skipped, so the coordinate boxes keep the previous
            // position.
            GeoCoderStatusCode status = this.map.SetPositionByKeywords(name);
            if (status == GeoCoderStatusCode.G_GEO_SUCCESS)
                this.ShowPosition();
            else
                this.lblStatus.Text = "\"" + name + "\" was not found on the map (" + status + "). Click the place on the map instead.";
        }

        private void ShowPosition()
        {
            // Five decimals in the current culture, so 21.4225 shows as 21.42250.
            this.txtLat.Text = this.map.Position.Lat.ToString("0.00000");
            this.txtLng.Text = this.map.Position.Lng.ToString("0.00000");
            this.lblStatus.Text = "";
        }

        private void map_MouseClick(object sender, MouseEventArgs e)
        {
            // The clicked pixel is converted relative to the current centre, then becomes the new
            // centre.
            this.map.Position = this.map.FromLocalToLatLng(e.X, e.Y);
            this.ShowPosition();
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            this.FindLocationOnMap(this.txtLocation.Text.Trim());
        }

        /// <summary>
        /// Because AcceptButton is cmdOk, pressing Enter in txtLocation closes the dialog with OK
        /// instead of running Search.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtLocation = new TextBox();
            this.cmdSearch = new Button();
            this.map = new GMapControl();
            this.lblStatus = new Label();
            this.label2 = new Label();
            this.cmbCountry = new ComboBox();
            this.label3 = new Label();
            this.cmbCity = new ComboBox();
            this.label4 = new Label();
            this.txtLat = new TextBox();
            this.label5 = new Label();
            this.txtLng = new TextBox();
            this.cmdOk = new Button();
            this.cmdCancel = new Button();
            this.SuspendLayout();
            this.label1.Location = new Point(12, 15);
            this.label1.Size = new Size(65, 20);
            this.label1.Text = "Location";
            this.txtLocation.Location = new Point(80, 12);
            this.txtLocation.Size = new Size(400, 20);
            this.cmdSearch.Location = new Point(490, 10);
            this.cmdSearch.Size = new Size(98, 24);
            this.cmdSearch.Text = "Search";
            this.cmdSearch.Click += new EventHandler(this.cmdSearch_Click);
            this.map.Location = new Point(12, 42);
            this.map.Size = new Size(576, 330);
            this.map.MouseClick += new MouseEventHandler(this.map_MouseClick);
            this.lblStatus.ForeColor = Color.DarkRed;
            this.lblStatus.Location = new Point(12, 378);
            this.lblStatus.Size = new Size(576, 18);
            this.label2.Location = new Point(12, 405);
            this.label2.Size = new Size(65, 20);
            this.label2.Text = "Country";
            this.cmbCountry.Location = new Point(80, 402);
            this.cmbCountry.Size = new Size(200, 21);
            this.label3.Location = new Point(300, 405);
            this.label3.Size = new Size(65, 20);
            this.label3.Text = "City";
            this.cmbCity.Location = new Point(370, 402);
            this.cmbCity.Size = new Size(218, 21);
            this.label4.Location = new Point(12, 435);
            this.label4.Size = new Size(65, 20);
            this.label4.Text = "Latitude";
            this.txtLat.Location = new Point(80, 432);
            this.txtLat.Size = new Size(200, 20);
            this.label5.Location = new Point(300, 435);
            this.label5.Size = new Size(65, 20);
            this.label5.Text = "Longitude";
            this.txtLng.Location = new Point(370, 432);
            this.txtLng.Size = new Size(218, 20);
            this.cmdOk.DialogResult = DialogResult.OK;
            this.cmdOk.Location = new Point(412, 465);
            this.cmdOk.Size = new Size(85, 26);
            this.cmdOk.Text = "Ok";
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(503, 465);
            this.cmdCancel.Size = new Size(85, 26);
            this.cmdCancel.Text = "Cancel";
            this.AcceptButton = this.cmdOk;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(600, 500);
            this.Controls.AddRange(new Control[] { this.label1, this.txtLocation, this.cmdSearch, this.map, this.lblStatus, this.label2, this.cmbCountry, this.label3, this.cmbCity, this.label4, this.txtLat, this.label5, this.txtLng, this.cmdOk, this.cmdCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLocation";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Find Location";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
