// Stand-in for the GMap.NET map control: no tile server or geocoder can be reached here, so the
// control draws a plain area with a grid of degrees and the marker at its position, and converts
// between its pixels and latitude/longitude itself. A search by place name finds nothing.
using System;
using System.Drawing;
using System.Windows.Forms;
using GMap.NET.MapProviders;

namespace GMap.NET
{
    public struct PointLatLng
    {
        public PointLatLng(double lat, double lng) : this() { Lat = lat; Lng = lng; }
        public double Lat { get; set; }
        public double Lng { get; set; }
    }

    public enum GeoCoderStatusCode { G_GEO_SUCCESS, G_GEO_UNKNOWN_ADDRESS }
}

namespace GMap.NET.WindowsForms
{
    public class GMapControl : UserControl
    {
        private PointLatLng position;

        public GMapControl()
        {
            DoubleBuffered = true;
            BackColor = Color.AliceBlue;
            Zoom = 10;
        }

        public GMapProvider MapProvider { get; set; }

        /// <summary>
        /// Zoom level: at level z one pixel spans 360 / (256 * 2^z) degrees.
        /// </summary>
        public double Zoom { get; set; }

        /// <summary>
        /// The centre of the map, where the marker stands.
        /// </summary>
        public PointLatLng Position
        {
            get { return position; }
            set { position = value; Invalidate(); }
        }

        private double DegreesPerPixel { get { return 360.0 / (256 * Math.Pow(2, Zoom)); } }

        public PointLatLng FromLocalToLatLng(int x, int y)
        {
            return new PointLatLng(position.Lat - (y - Height / 2) * DegreesPerPixel, position.Lng + (x - Width / 2) * DegreesPerPixel);
        }

        /// <summary>
        /// Asks the provider's geocoder for the place; none can be reached here.
        /// </summary>
        public GeoCoderStatusCode SetPositionByKeywords(string keys)
        {
            return GeoCoderStatusCode.G_GEO_UNKNOWN_ADDRESS;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (var pen = new Pen(Color.LightSteelBlue))
            {
                double step = Math.Max(DegreesPerPixel * 50, 0.01);
                for (double lng = Math.Ceiling(FromLocalToLatLng(0, 0).Lng / step) * step; lng < FromLocalToLatLng(Width, 0).Lng; lng += step)
                {
                    int x = (int)((lng - position.Lng) / DegreesPerPixel) + Width / 2;
                    e.Graphics.DrawLine(pen, x, 0, x, Height);
                }
                for (double lat = Math.Ceiling(FromLocalToLatLng(0, Height).Lat / step) * step; lat < FromLocalToLatLng(0, 0).Lat; lat += step)
                {
                    int y = Height / 2 - (int)((lat - position.Lat) / DegreesPerPixel);
                    e.Graphics.DrawLine(pen, 0, y, Width, y);
                }
            }
            int cx = Width / 2, cy = Height / 2;
            e.Graphics.FillEllipse(Brushes.Red, cx - 6, cy - 18, 12, 12);
            e.Graphics.DrawLine(Pens.Red, cx, cy - 6, cx, cy);
        }
    }
}
