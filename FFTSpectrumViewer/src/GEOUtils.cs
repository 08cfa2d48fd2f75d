using System;
using FFTSpectrumViewer;

namespace SpectrumBuilder
{
    /// <summary>
    /// A point on the Earth: X is the longitude and Y the latitude, in degrees (east and north
    /// positive).
    /// </summary>
    struct T3DPoint
    {
        public double X;
        public double Y;
    }

    static class QTHLocator
    {
        /// <summary>
        /// The centre of the square of a Maidenhead locator, e.g. "KO85us" gives 55.7708 N,
        /// 37.7083 E. Letters may be of either case. A 4- or 2-character locator gives the centre
        /// of its square or field, and an empty one the centre of the whole map (0, 0).
        /// </summary>
        public static T3DPoint QTHLocatorToCoordinates(string locator)
        {
            string l = locator.ToUpper();
            T3DPoint point = new T3DPoint();
            point.X = -180.0;
            point.Y = -90.0;
            // Field 20 x 10 degrees, square 2 x 1 degrees, subsquare 5 x 2.5 minutes.
            double lon_size = 360.0;
            double lat_size = 180.0;
            int[] divisions = { 18, 10, 24 };
            for (int pair = 0; pair < 3 && l.Length >= pair * 2 + 2; pair++)
            {
                char zero = pair == 1 ? '0' : 'A';
                lon_size /= divisions[pair];
                lat_size /= divisions[pair];
                point.X += (l[pair * 2] - zero) * lon_size;
                point.Y += (l[pair * 2 + 1] - zero) * lat_size;
            }
            point.X += lon_size / 2;
            point.Y += lat_size / 2;
            return point;
        }
    }

    static class GEOUtils3
    {
        private const double EarthRadiusInMetres = 6371000.0;

        /// <summary>
        /// The inverse geodesic task on a sphere of radius 6371 km: the great-circle distance from
        /// one point to the other in metres, and the initial azimuth in degrees from north, 0 to 360.
        /// </summary>
        public static void ReversGeoTask(T3DPoint from, T3DPoint to, out double distance_m, out double azimuth_deg)
        {
            double lat1 = from.Y * Math.PI / 180.0;
            double lat2 = to.Y * Math.PI / 180.0;
            double dlon = (to.X - from.X) * Math.PI / 180.0;
            double dlat = lat2 - lat1;

            double a = Math.Sin(dlat / 2) * Math.Sin(dlat / 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dlon / 2) * Math.Sin(dlon / 2);
            distance_m = 2 * EarthRadiusInMetres * Math.Asin(Math.Min(1.0, Math.Sqrt(a)));

            double y = Math.Sin(dlon) * Math.Cos(lat2);
            double x = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dlon);
            azimuth_deg = Math.Atan2(y, x) * 180.0 / Math.PI;
            if (azimuth_deg < 0)
            {
                azimuth_deg += 360.0;
            }
        }
    }

    static class SpearmanCorrelation
    {
        /// <summary>
        /// Spearman's rank correlation: the Pearson correlation of the values' ranks, where tied
        /// values share the average of their ranks.
        /// </summary>
        public static float GetKoeff(float[] Xs, float[] Ys)
        {
            return Correlation.GetPearsonCorrelation(GetRanks(Xs), GetRanks(Ys));
        }

        private static float[] GetRanks(float[] values)
        {
            float[] sorted = (float[])values.Clone();
            int[] indexes = new int[values.Length];
            for (int i = 0; i < indexes.Length; i++)
            {
                indexes[i] = i;
            }
            Array.Sort(sorted, indexes);

            float[] ranks = new float[values.Length];
            int start = 0;
            while (start < sorted.Length)
            {
                int end = start + 1;
                while (end < sorted.Length && sorted[end] == sorted[start])
                {
                    end++;
                }
                // Positions start..end-1 hold equal values; ranks count from 1.
                float rank = (start + end + 1) / 2.0f;
                for (int i = start; i < end; i++)
                {
                    ranks[indexes[i]] = rank;
                }
                start = end;
            }
            return ranks;
        }
    }
}
