/*
 * Checks two windows against the static Config. The Qibla window shows a bearing for each
 * location. Sharing draws a picture with the chosen colours and saves those choices back to the
 * settings file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrayerTimes.Settings;
using Xunit;

namespace PrayerTimes.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Only a prefix of the bearing is matched: Karachi checks the whole degrees, 267, and
        /// London one decimal, 119.0.
        /// </summary>
        [Theory]
        [InlineData("Karachi", 24.8419, 67.13859, "267.")]
        [InlineData("London", 51.5074, -0.1278, "119.0")]
        public void QiblaBearingIsShownForTheLocation(string city, double lat, double lng, string bearing)
        {
            Workspace.Reset();
            // Only the city and coordinates change, so the country in the text stays Pakistan from
            // the defaults.
            Config.locationConfig.CityName = city;
            Config.locationConfig.Latitude = lat;
            Config.locationConfig.Longitude = lng;
            using (var form = new frmQiblaDirection())
                Assert.Contains(city + ", Pakistan: " + bearing, Ui.Get<Label>(form, "lblDirection").Text);
        }

        [Fact]
        public void SharedPictureUsesTheSavedSettings()
        {
            Workspace.Reset();
            Config.parameterConfig.TimeZoneID = TimeZoneInfo.FindSystemTimeZoneById("Asia/Karachi");
            var form = new frmShare();
            form.Show();
            Ui.Get<RadioButton>(form, "optSolidColor").Checked = true;
            Ui.Get<Label>(form, "lblSolidColor").BackColor = Color.Red;
            Ui.Get<LinkLabel>(form, "lnkTimeColor").LinkColor = Color.Blue;
            // A unique name keeps a picture from an earlier run from being read instead of this
            // one.
            string file = Path.Combine(Workspace.Folder, "share" + Guid.NewGuid().ToString("N") + ".png");
            // Answer types the path into the save dialog and confirms it. An empty list means no
            // message box appeared.
            Assert.Empty(Ui.Answer(() => Ui.Click(form, "cmdShare"), file));
            using (var picture = new Bitmap(file))
            {
                // A pixel near the corner shows the solid red background.
                Assert.Equal(Color.Red.ToArgb(), picture.GetPixel(2, 2).ToArgb());
                // Some pixel in rows 110 to 149 must carry the blue time colour.
                Assert.Contains(Enumerable.Range(0, picture.Width).SelectMany(x => Enumerable.Range(110, 40).Select(y => picture.GetPixel(x, y).ToArgb())), c => c == Color.Blue.ToArgb());
            }
            form.Dispose();

            // A fresh ShareConfig means these values can only come from the file written by
            // sharing. Colours are stored as ARGB integers, and the solid-colour choice is saved
            // as image type 1.
            Config.shareConfig = new ShareConfig();
            Config.ReadShareingSettings();
            Assert.Equal(1, Config.shareConfig.ImageType);
            Assert.Equal(Color.Red.ToArgb(), Config.shareConfig.SolidBackColor);
            Assert.Equal(Color.Blue.ToArgb(), Config.shareConfig.TimeDetailColor);
            Assert.Equal(0, Config.shareConfig.ShareType);
        }
    }
}
