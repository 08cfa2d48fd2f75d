/*
 * Holds one search result as public fields: correlation scores, interval, QRG_In_Herz, Bias, slot
 * and group numbers, and three float arrays. The constructor sets only Correlation, to -2.
 */
namespace FFTSpectrumViewer
{
    public class NDBPassportSearchResultData
    {
        public float Correlation;
        public float MaxCorrelationForThisNDB;
        public float IntervalMs;
        public int QRG_In_Herz;
        public int Bias;
        public float[] SlotValues;
        public float[] SlotAggregate;
        public float[] PassportAggregate;
        public int SlotNum;
        public int NDBGroupNum;
        public bool IsBestLSBUSBValue;

        public NDBPassportSearchResultData()
        {
            Correlation = -2;
        }
    }
}
