/*
 * Two comparers that sort integer indexes rather than objects. ResultComparer looks each index up
 * in NDBPassports and compares text keys, and ResultGroupComparer looks it up in a result array
 * and compares scores.
 */
using System;
using System.Collections.Generic;

namespace FFTSpectrumViewer
{
    class ResultComparer : IComparer<int>
    {
        private PassportSearch_Mechanics _PassportSearch_Mechanics;
        public ResultComparer(PassportSearch_Mechanics passportSearch_Mechanics)
        {
            _PassportSearch_Mechanics = passportSearch_Mechanics;
        }
        public int Compare(int x, int y)
        {
            NDBPassport p1 =_PassportSearch_Mechanics.NDBPassports[x];
            // The key is trimmed KHZ, ID and ITU joined by underscores, compared as text by the
            // culture-sensitive string.Compare. KHZ therefore decides first, and "1000" sorts
            // before "999".
            string strx = string.Format("{0}_{1}_{2}", p1.KHZ.Trim(), p1.ID.Trim(), p1.ITU.Trim());
            NDBPassport p2 = _PassportSearch_Mechanics.NDBPassports[y];
            string stry = string.Format("{0}_{1}_{2}", p2.KHZ.Trim(), p2.ID.Trim(), p2.ITU.Trim());
            return string.Compare(strx, stry);
        }
    }

    class ResultGroupComparer : IComparer<int>
    {
        private NDBPassportSearchResultData[] _results;
        public ResultGroupComparer(NDBPassportSearchResultData[] results)
        {
            _results = results;
        }
        /// <summary>
        /// Ascending by MaxCorrelationForThisNDB, with ties broken by Correlation; equal on both
        /// returns 0.
        /// </summary>
        public int Compare(int x, int y)
        {
            if (_results[x].MaxCorrelationForThisNDB > _results[y].MaxCorrelationForThisNDB)
            {
                return 1;
            }
            if (_results[x].MaxCorrelationForThisNDB < _results[y].MaxCorrelationForThisNDB)
            {
                return -1;
            }
            if (_results[x].Correlation < _results[y].Correlation)
            {
                return -1;
            }
            if (_results[x].Correlation > _results[y].Correlation)
            {
                return 1;
            }
            return 0;
        }
    }

}
