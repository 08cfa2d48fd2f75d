using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FFTSpectrumViewer
{
    /// <summary>
    /// Shows beacons as red dots by azimuth and distance from the home QTH, over the azimuthal map
    /// of the QTH when there is one.
    /// </summary>
    public partial class MapViewer : Form
    {
        /// <summary>
        /// The scales GetMapForKm chooses among, in km from the centre to the edge of the map.
        /// </summary>
        private static readonly int[] MapScalesInKm = { 2000, 3000, 4000, 5000, 7000, 10000, 15000 };

        /// <summary>
        /// Each pair is (azimuth in degrees, distance in km). The map is the one GetMapForKm gives
        /// for the farthest beacon, taken to reach the smallest scale above that distance, so the
        /// maps of a QTH are expected as a full set. Without a map the dots go on white, scaled the
        /// same way.
        /// </summary>
        public MapViewer(List<KeyValuePair<int, int>> azimuth_distance_list)
        {
            InitializeComponent();

            int max_distance = 0;
            foreach (KeyValuePair<int, int> point in azimuth_distance_list)
                max_distance = Math.Max(max_distance, point.Value);

            int radius_in_km = max_distance;
            foreach (int scale in MapScalesInKm)
            {
                if (scale > max_distance)
                {
                    radius_in_km = scale;
                    break;
                }
            }

            Bitmap bitmap;
            Image map = CommonFunctions.GetMapForKm(max_distance);
            if (map != null)
            {
                // A copy, so the map file is not kept locked while the dialog is open.
                bitmap = new Bitmap(map);
                map.Dispose();
            }
            else
            {
                bitmap = new Bitmap(800, 800);
            }

            Graphics g = Graphics.FromImage(bitmap);
            if (map == null)
                g.Clear(Color.White);
            float radius_in_pixels = Math.Min(bitmap.Width, bitmap.Height) / 2.0f;
            foreach (KeyValuePair<int, int> point in azimuth_distance_list)
            {
                // North is up and the azimuth runs clockwise.
                float r = point.Value * radius_in_pixels / radius_in_km;
                double azimuth = point.Key * Math.PI / 180.0;
                float x = bitmap.Width / 2.0f + r * (float)Math.Sin(azimuth);
                float y = bitmap.Height / 2.0f - r * (float)Math.Cos(azimuth);
                g.FillEllipse(Brushes.Red, x - 4, y - 4, 8, 8);
                g.DrawEllipse(Pens.Black, x - 4, y - 4, 8, 8);
            }
            g.Dispose();

            pictureMap.Image = bitmap;
        }
    }
}
