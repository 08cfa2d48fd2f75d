/*
 * Holds one logged beacon reception built from a hashtable of string fields, giving typed values,
 * a rank-based thresholded aggregate of its stored spectrum, and user marks. The constructor
 * parses the frequency, the measured interval (seconds to milliseconds) and the pixel timing. When
 * a six-character locator is present, it also works out distance and azimuth from the home locator
 * setting. AggregateValues reads the spectrum file located from the log path once and keeps the
 * result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SpectrumBuilder;

namespace FFTSpectrumViewer
{
    public class NDBPassport
    {
        /// <summary>
        /// Reads the file again on every call; only AggregateValues caches a derived result.
        /// </summary>
        public float[] GetNotStoreSpectrumValues()
        {
            return CommonFunctions.GetLevelsDataFromLogging(CommonFunctions.GetPathToSpectrumFileByPathToLogFile(_path));
        }

        private string _path;
        private string _khz;
        private string _offset;
        private string _id;
        private string _itu;
        private string _itu_state;
        /// <summary>
        /// The three marks are independent; nothing here keeps them mutually exclusive.
        /// </summary>
        private bool _passport_marked_as_good = false;
        private bool _passport_marked_as_double = false;
        private bool _passport_marked_as_bad = false;
        private float _milliseconds_per_pixel;
        private int _qrg_in_herz;
        private float _interval_in_milliseconds;
        /// <summary>
        /// Stays DateTime.MinValue until a caller sets it.
        /// </summary>
        private DateTime _last_reception = DateTime.MinValue;

        /// <summary>
        /// Both stay 0 unless the hashtable holds a six-character locator.
        /// </summary>
        private int _azimuth;
        private int _distance;

        /// <summary>
        /// Fixed time division passed when building AggregateValues.
        /// </summary>
        public const int MillisecondsPerFrameCONST = 50;

        /// <summary>
        /// Convert.ToSingle and Convert.ToInt32 turn a missing (null) string into 0, parse with the
        /// current culture, and throw on malformed text.
        /// </summary>
        public NDBPassport(Hashtable hash)
        {
            _original_hash = hash;
            _path = (string)hash["path"];
            _khz = (string)hash["khz"];
            _id = (string)hash["id"];
            _itu = (string)hash["itu"];
            _itu_state = (string)hash["s/p"];
            // Seconds become milliseconds, so "1.5" gives 1500.
            _interval_in_milliseconds = (1000.0f*Convert.ToSingle((string)hash["measuredinterval"]));
            _qrg_in_herz = Convert.ToInt32((string)hash["qrg"]);
            _offset = CommonFunctions.GetOffset(_khz, _qrg_in_herz);
            _milliseconds_per_pixel = Log.GetMsPerPixFromLoggingString((string) hash["spectrumprops"]);
            string gsq = (string) hash["gsq"];
            if (gsq!=null && gsq.Length==6)
            {
                T3DPoint home_point = QTHLocator.QTHLocatorToCoordinates(Properties.Settings.Default.QTHLocator);
                T3DPoint beacon_point = QTHLocator.QTHLocatorToCoordinates(gsq);
                double distance_m;
                double azimuth_deg;
                GEOUtils3.ReversGeoTask(home_point, beacon_point, out distance_m, out azimuth_deg);
                // distance_m is divided by 1000 and rounded, so 123456.7 becomes 123.
                _distance = (int)Math.Round(distance_m/1000.0);
                // Azimuth is rounded to whole degrees.
                _azimuth = (int)Math.Round(azimuth_deg);
            }

        }

        /// <summary>
        /// Compares frequency text, ITU code, state and ID with ordinal, case-sensitive string
        /// equality; QRG and path are ignored.
        /// </summary>
        public bool IsPassportForSameREU_NDB(NDBPassport o)
        {
            if (o.KHZ != this.KHZ)
                return false;
            if (o.ITU != this.ITU)
                return false;
            if (o.S_P != this.S_P)
                return false;
            if (o.ID != this.ID)
                return false;
            return true;
        }

        #region init values
        private Hashtable _original_hash;
        public Hashtable Hash
        {
            // Returns the same Hashtable instance given to the constructor, so changes through it
            // are shared.
            get { return _original_hash; }
        }
        public DateTime LastReceptionDateTime
        {
            get { return _last_reception; }
            set { _last_reception = value; }
        }
        public string Path
        {
            get { return _path; }
        }
        public string KHZ
        {
            get { return _khz; }
        }
        public string Offset
        {
            get { return _offset; }
        }
        public string ID
        {
            get { return _id; }
        }
        public string ITU
        {
            get { return _itu; }
        }
        public string S_P
        {
            get { return _itu_state; }
        }
        public int QRG_Hertz
        {
            get { return _qrg_in_herz; }
        }
        public float Interval_Ms
        {
            get { return _interval_in_milliseconds; }
        }
        public float MsPerPix
        {
            get { return _milliseconds_per_pixel; }
        }
        public int Distance
        {
            get { return _distance; }
        }
        public int Azimuth
        {
            get { return _azimuth; }
        }

        #endregion

        private float[] _passport_aggregate_values = null;
        public float[] AggregateValues
        {
            get 
            {
                // Built on first access; later reads return the same array, so callers that modify
                // it change the cached values.
                if (_passport_aggregate_values == null)
                {
                    var values = GetNotStoreSpectrumValues();
                    _passport_aggregate_values = ConvolutionFunctions.GetConvolutionByTimeDividedValuesWithNormalization(values,
                        _interval_in_milliseconds, 
                        _milliseconds_per_pixel,
                        MillisecondsPerFrameCONST);
                    MeandrizePassportAggregateVals(_passport_aggregate_values);
                }
                return _passport_aggregate_values; 
            }
        }

        /// <summary>
        /// Midpoint between the largest value and the element at one tenth of the sorted order;
        /// with 20 values that is indexes 19 and 2, so 0.9 and 0.1 give 0.5.
        /// </summary>
        public static float CalculateCutoffLevel(float[] vals)
        {
            // Sorting a copy leaves the caller's order intact; an empty array makes max_index -1
            // and throws, and under ten values the lower point is the minimum.
            float[] sorted_vals = new float[vals.Length];
            vals.CopyTo(sorted_vals, 0);
            Array.Sort(sorted_vals);
            int p10_index = vals.Length/10;
            int max_index = vals.Length-1;
            return (sorted_vals[max_index] + sorted_vals[p10_index])/2;
        }

        /// <summary>
        /// Zeroes in place every value below the cutoff and leaves the rest unchanged.
        /// </summary>
        public static void MeandrizePassportAggregateVals(float[] vals)
        {
            float cutoff_level = CalculateCutoffLevel(vals);
            for (int i = 0; i < vals.Length; i++)
                if (vals[i] < cutoff_level)
                    vals[i] = 0.0f;
        }

        public bool PassportMarkedAsGood
        {
            get { return _passport_marked_as_good; }
            set { _passport_marked_as_good = value; }
        }
        public bool PassportMarkedAsDouble
        {
            get { return _passport_marked_as_double; }
            set { _passport_marked_as_double = value; }
        }
        public bool PassportMarkedAsBad
        {
            get { return _passport_marked_as_bad; }
            set { _passport_marked_as_bad = value; }
        }
    }
}
