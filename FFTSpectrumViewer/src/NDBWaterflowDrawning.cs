/*
 * Renders three DirectBitmap pictures from spectrum data read through MultipleFilesReader: a
 * frequency scale with tiered tick marks and captions, a time scale marked row by row with dates
 * and clock ticks, and the waterfall that colours mean dB values. The time scale and the waterfall
 * share one row rule: each picture row covers records_per_row consecutive slot values, so both
 * line up when given the same records_per_row. The frequency scale gives each slot one pixel
 * column after a left margin of offset pixels. GetStartYForFileNum and GetNumOfFileForY convert
 * between file indexes and rows using the same per-file value counts.
 */
using System;
using System.Threading.Tasks;
using System.Drawing;
using FFTwork;

namespace FFTSpectrumViewer
{
    class NDBWaterflowDrawning
    {
        /// <summary>
        /// Returns the first picture row belonging to file num. Rows are slot values of all earlier
        /// files summed, divided by records_per_row and truncated, e.g. files of 1000 and 1500
        /// values with 4 per row put file 2 at row 625.
        /// </summary>
        public static int GetStartYForFileNum(int num, MultipleFilesReader readers, int records_per_row)
        {
            // Kept as long so that summing the counts of many large files cannot overflow before
            // the division.
            long values_before = 0;
            for (int i = 0; i < num; ++i)
                values_before += readers.GetReader(i).GetNumOfValuesInOneQRGSlot();
            return (int)(values_before / records_per_row);
        }

        /// <summary>
        /// Inverse of GetStartYForFileNum: adds up file value counts and returns the first file
        /// whose end row, cumulative values divided by records_per_row, lies beyond Y. With files
        /// of 1000 and 1500 values and 4 per row, file 0 ends at row 250, so Y 249 gives 0, Y 250
        /// gives 1, and any Y of 625 or more gives -1. A negative Y gives 0.
        /// </summary>
        public static int GetNumOfFileForY(int Y, MultipleFilesReader readers, int records_per_row)
        {
            long values_so_far = 0;
            for (int i = 0; i < readers.Count; ++i)
            {
                values_so_far += readers.GetReader(i).GetNumOfValuesInOneQRGSlot();
                if (values_so_far / records_per_row > Y)
                {
                    return i;
                }
            }
            return -1; ;
        }

        /// <summary>
        /// Integer division drops a trailing partial row, so up to records_per_row - 1 records at
        /// the end are never drawn.
        /// </summary>
        private static int GetPictureHeightByRecordsPerRow(long fft_records_count, int records_per_row)
        {
            // A records_per_row of zero throws DivideByZeroException from the long division.
            return (int)(fft_records_count / records_per_row);
        }

        /// <summary>
        /// True when hz lies at most a fifth of hz_per_point past a multiple of deci_hz_period, or
        /// strictly less than that before the next one. For example, period 10, hz 1000.1 and
        /// hz_per_point 1 give pre 0.1, which is within 0.2, so it returns true.
        /// </summary>
        private static bool IsPointFor(int deci_hz_period, float hz, float hz_per_point)
        {
            float pre = hz % deci_hz_period;
            float post = (deci_hz_period - pre);
            float last = hz_per_point / 5;
            if (pre <= last || post < last)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Draws one tier of vertical ticks, each rising risk_height pixels from the bottom edge,
        /// every hz_step up to last_qrg. Positions that are multiples of hz_parent_step are skipped
        /// because a coarser tier has already marked them. DrawQRGScale calls it from the coarsest
        /// tier to the finest, sharing one Graphics.
        /// </summary>
        private static void DrawQRGCycle(DirectBitmap temp_bmp, Graphics g, double hz_step, double hz_parent_step,
            double first_qrg, double last_qrg, int offset, double hz_per_point, int risk_height, bool bold_risk,
            Color risk_color, bool caption, Font caption_font, Brush caption_brush,
            Func<double, string> get_caption_by_hz, 
            Func<double, bool> custom_caption = null
            )
        {
            Pen risk_pen = new Pen(risk_color);
            // The start is one whole kHz below first_qrg's kHz, plus one step. For first_qrg
            // 7350.5 and hz_step 100, (int)(7.3505 - 1) is 6, so hz starts at 6100; the X test
            // below drops positions left of the picture.
            for (double hz = hz_step + 1000 * ((int)(first_qrg / 1000.0 - 1.0)); hz <= last_qrg; hz += hz_step)
            {
                // A parent step of 0 turns skipping off, as the 1 kHz tier needs. The small
                // tolerance absorbs float error from repeatedly adding fractional steps.
                if (hz_parent_step != 0 && hz % hz_parent_step < 0.0001f)
                {
                    continue;
                }
                // One pixel per hz_per_point, shifted right by offset. Positions from 10 pixels
                // left of offset up to the last column are kept.
                float X = (float)(offset + (hz - first_qrg) / hz_per_point);
                if (X < offset - 10 || X >= temp_bmp.Width)
                    continue;

                g.DrawLine(risk_pen, X, temp_bmp.Height - risk_height, X, temp_bmp.Height);
                // The two neighbour lines make the tick three pixels wide.
                if (bold_risk)
                {
                    g.DrawLine(risk_pen, X - 1, temp_bmp.Height - risk_height, X - 1, temp_bmp.Height);
                    g.DrawLine(risk_pen, X + 1, temp_bmp.Height - risk_height, X + 1, temp_bmp.Height);
                }
                // When a custom_caption rule is given, it decides per tick and overrides the
                // caption flag.
                bool do_draw_caption = custom_caption != null ? custom_caption(hz) : caption;
                if (do_draw_caption)
                {
                    // The caption's top sits one font height above the tick. With caption false
                    // and no custom rule, the font, brush and getter are never used, which is why
                    // the finest tiers can pass null for them.
                    g.DrawString(get_caption_by_hz(hz), caption_font, caption_brush, X, temp_bmp.Height - risk_height - caption_font.Height);
                }
            }
            risk_pen.Dispose();
        }

        /// <summary>
        /// Builds a scale count_of_slots + offset pixels wide, one column per slot starting at
        /// first_slot_num. The pixel width of each span, taken from the first reader's resolution,
        /// decides which tiers get ticks and which get captions. Tiers are drawn from 1 kHz down to
        /// 0.1 Hz, each skipping its parent's positions. Tick heights and font sizes grow once 1 Hz
        /// ticks are visible.
        /// </summary>
        public static DirectBitmap DrawQRGScale(MultipleFilesReader readers, int offset, int height, int count_of_slots, int first_slot_num)
        {
            DirectBitmap temp_bmp = new DirectBitmap(count_of_slots + offset, height);

            // Captions appear only when their span is wider than 50 to 100 pixels. At 2 Hz per
            // point, 1 kHz is 500 pixels and 500 Hz is 250, so both are captioned, while 100 Hz is
            // only 50 pixels and is not.
            bool caption1khz = GetWidthForHertzSpan(1000 * 1, readers) > 100;
            bool caption500hz = GetWidthForHertzSpan(1000 / 2, readers) > 100;
            bool caption100hz = GetWidthForHertzSpan(1000 / 10, readers) > 80;
            bool caption10hz = GetWidthForHertzSpan(1000 / 100, readers) > 80;
            bool caption5hz = GetWidthForHertzSpan(5, readers) > 100;
            bool caption1hz = GetWidthForHertzSpan(1, readers) > 80;
            // Above 8 pixels per Hz, the sparse +n/-n labels near each 100 Hz mark are enabled,
            // even when caption1hz is off.
            bool use_1hz_custom_caption = GetWidthForHertzSpan(1, readers) > 8;
            bool caption05hz = GetWidthForHertzSpan(1.0f / 2, readers) > 50;
            bool caption01hz = GetWidthForHertzSpan(1.0f / 10, readers) > 50;

            // A tier gets ticks once its spacing reaches 3 or 5 pixels. At 2 Hz per point, 10 Hz
            // is 5 pixels and passes the test of 3, while 5 Hz truncates to 2 pixels and fails the
            // test of 5.
            bool show_risks500hz = GetWidthForHertzSpan(500, readers) >= 5;
            bool show_risks100hz = GetWidthForHertzSpan(100, readers) >= 3;
            bool show_risks50hz = GetWidthForHertzSpan(50, readers) >= 5;
            bool show_risks10hz = GetWidthForHertzSpan(10, readers) >= 3;
            bool show_risks5hz = GetWidthForHertzSpan(5, readers) >= 5;
            bool show_risks1hz = GetWidthForHertzSpan(1, readers) >= 3;
            bool show_risks05hz = GetWidthForHertzSpan(1.0f / 2, readers) >= 5;
            bool show_risks01hz = GetWidthForHertzSpan(1.0f / 10, readers) >= 3;

            // Ticks are taller when the 1 Hz tier is visible, that is, when the view is zoomed in
            // far enough to leave room.
            int risks1kHzHeight = show_risks1hz ? 30 : 20;
            int risks500Hzheight = show_risks1hz ? 25 : 15;
            int risks100Hzheight = show_risks1hz ? 20 : 12;
            int risks50Hzheight = show_risks1hz ? 17 : 10;
            int risks10Hzheight = show_risks1hz ? 14 : show_risks5hz ? 8 : 5;
            int risks5Hzheight = show_risks1hz ? 12 : 6;
            int risks1Hzheight = 10;
            int risks05Hzheight = show_risks01hz ? 8 : 6;

            int risks01Hzheight = 4;

            Font captionFont1khz = new Font("Arial", show_risks1hz ? 16 : 12);
            SolidBrush caption1KHzBrush = new SolidBrush(Color.Yellow);

            Font captionFont500hz = new Font("Arial", show_risks1hz ? 15 : 11);
            SolidBrush caption500HzBrush = new SolidBrush(Color.Cyan);

            Font captionFont100hz = new Font("Arial", show_risks1hz ? 14 : 10);
            SolidBrush caption100HzBrush = new SolidBrush(Color.Wheat);

            Font captionFont50hz = new Font("Arial", show_risks1hz ? 12 : 9);
            SolidBrush caption50HzBrush = new SolidBrush(Color.Cyan);

            Font captionFont10hz = new Font("Arial", show_risks1hz ? 12 : 9);
            SolidBrush caption10HzBrush = new SolidBrush(Color.White);

            Font captionFont5hz = new Font("Arial", 11);
            SolidBrush caption5HzBrush = new SolidBrush(Color.DarkCyan);

            Font captionFont1hz = new Font("Arial", 10);
            SolidBrush caption1HzBrush = new SolidBrush(Color.Wheat);

            Font captionFont01hz = new Font("Arial", 9);
            SolidBrush caption01HzBrush = new SolidBrush(Color.Cyan);

            Font risksFont = new Font("Arial", 8);
            SolidBrush risksBrush = new SolidBrush(Color.White);

            // last_qrg is the frequency just past the last column: count_of_slots columns of
            // hz_per_point each, starting at first_qrg.
            double hz_per_point = readers.FirstReader.GetFFTResolutionInHerzPerFrame();

            double first_qrg = readers.FirstReader.GetQRGInHerzForSlotNumDouble(first_slot_num);
            double last_qrg = first_qrg + count_of_slots * hz_per_point;

            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(temp_bmp.Bitmap))
            {
                // The 0.1 is added before truncating so that a sum a hair under a whole kHz still
                // rounds to it; 7000 gives "7.000".
                Func<double, string> get_caption_by_1kHz = (hz_input) => (string.Format("{0}.000", (int)(hz_input + 0.1) / 1000 ));
                DrawQRGCycle(temp_bmp, g, 1000, 0, first_qrg, last_qrg, offset, hz_per_point, risks1kHzHeight, true, Color.Fuchsia, caption1khz, captionFont1khz, caption1KHzBrush, get_caption_by_1kHz);
                
                if (show_risks500hz)
                {
                    Func<double, string> get_caption_by_500Hz = (hz_input) => (string.Format("{0}.500", (int)(hz_input + 0.1) / 1000 ));
                    // Because its parent step is 1000, this tier only meets half-kHz positions, so
                    // 7500 gives "7.500".
                    DrawQRGCycle(temp_bmp, g, 1000 / 2, 1000, first_qrg, last_qrg, offset, hz_per_point, risks500Hzheight, true, Color.Cyan, caption500hz, captionFont500hz, caption500HzBrush, get_caption_by_500Hz);
                }

                if (show_risks100hz)
                {
                    // Adds the hundreds digit: for 7300, (0.1 + 300) / 100 gives 3, so the caption
                    // is "7.300". Multiples of 500 are skipped here because coarser tiers have
                    // already drawn them.
                    Func<double, string> get_caption_by_100Hz = (hz_input) => (string.Format("{0}.{1}00", (int)(hz_input + 0.1) / 1000, (int)(0.1 + hz_input -  1000 * ((int)(hz_input / 1000))) / 100));
                    DrawQRGCycle(temp_bmp, g, 1000 / 10, 500, first_qrg, last_qrg, offset, hz_per_point, risks100Hzheight, show_risks1hz, Color.Wheat, caption100hz, captionFont100hz, caption100HzBrush, get_caption_by_100Hz);
                }

                if (show_risks50hz)
                {
                    // With a parent step of 100, only x50 positions remain; 7350 gives "7.350".
                    // Both the bold flag and the caption flag follow caption10hz.
                    Func<double, string> get_caption_by_50Hz = (hz_input) => (string.Format("{0}.{1}50", (int)(hz_input + 0.1) / 1000, (int)(0.1 + hz_input - 1000 * ((int)(hz_input / 1000))) / 100));
                    DrawQRGCycle(temp_bmp, g, 1000 / 20, 1000 / 10, first_qrg, last_qrg, offset, hz_per_point, risks50Hzheight, caption10hz, Color.Cyan, caption10hz, captionFont50hz, caption50HzBrush, get_caption_by_50Hz);
                }

                if (show_risks10hz)
                {
                    // Three digits: for 7320, the hundreds digit is (0.1 + 320) / 100, which is 3,
                    // and the tens digit is (0.1 + 20) / 10, which is 2, so the caption is
                    // "7.320".
                    Func<double, string> get_caption_by_10Hz = (hz_input) => (string.Format("{0}.{1}{2}0", 
                         (int)(hz_input + 0.1) / 1000, 
                         (int)((0.1 + hz_input - 1000 * ((int)(hz_input / 1000))) / 100), 
                         (int)((0.1 + hz_input - 100 * ((int)(hz_input / 100))) / 10)));
                    DrawQRGCycle(temp_bmp, g, 1000 / 100, 1000 / 20, first_qrg, last_qrg, offset, hz_per_point, risks10Hzheight, caption10hz, Color.White, caption10hz, captionFont10hz, caption10HzBrush, get_caption_by_10Hz);
                }

                if (show_risks5hz)
                {
                    // With a parent step of 10, only positions ending in 5 remain; 7325 has tens
                    // digit 2, so the caption is "7.325".
                    Func<double, string> get_caption_by_5Hz = (hz_input) => (string.Format("{0}.{1}{2}5",
                         (int)(hz_input + 0.1) / 1000,
                         (int)((0.1 + hz_input - 1000 * ((int)(hz_input / 1000))) / 100),
                         (int)((0.1 + hz_input - 100 * ((int)(hz_input / 100))) / 10)));
                    DrawQRGCycle(temp_bmp, g, 5, 1000 / 100, first_qrg, last_qrg, offset, hz_per_point, risks5Hzheight, caption5hz, Color.DarkCyan, caption5hz, captionFont5hz, caption5HzBrush, get_caption_by_5Hz);
                }

                if (show_risks1hz)
                {
                    // 1 Hz captions show the offset from the nearest 100 Hz mark: 7302 gives "+2",
                    // and 7398, whose remainder 98 is above 96.5, gives "-2".
                    Func<double, string> get_caption_by_1Hz = (hz_input) => {
                        if (hz_input % 100 > 96.5)
                            return string.Format("-{0}", (int)(100.0 - (hz_input % 100))); else
                            return string.Format("+{0}", 0.0 + (hz_input % 100));
                    };
                    // Labels are limited to within 3.5 Hz of a 100 Hz mark. Since multiples of 5
                    // are skipped by the parent step, only offsets 1 to 3 on each side get a
                    // label.
                    Func<double, bool> captionByCustomRule = (hz_input) => {
                        return use_1hz_custom_caption && ((hz_input % 100) < 3.5 || (hz_input % 100) > 96.5);
                        
                    };
                    DrawQRGCycle(temp_bmp, g, 1, 5, first_qrg, last_qrg, offset, hz_per_point, risks1Hzheight, caption1hz, Color.Wheat, false, captionFont1hz, caption1HzBrush, get_caption_by_1Hz, captionByCustomRule);
                }

                if (show_risks05hz)
                {
                    // This tier has no captions: caption is false and there is no custom rule, so
                    // the null font, brush and getter are never touched.
                    DrawQRGCycle(temp_bmp, g, 1.0 / 2, 1, first_qrg, last_qrg, offset, hz_per_point, risks05Hzheight, caption05hz, Color.RosyBrown, false, null, null, null);
                }

                if (show_risks01hz)
                {
                    // The finest tier, drawn with a parent step of 0.5 Hz and no captions.
                    DrawQRGCycle(temp_bmp, g, 1.0f / 10, 1.0 / 2, first_qrg, last_qrg, offset, hz_per_point, risks01Hzheight, caption01hz, Color.White, false, risksFont, risksBrush, null);
                }
            }
            // The fonts and brushes are released after the Graphics is closed. The returned bitmap
            // belongs to the caller.
            foreach (IDisposable d in new IDisposable[] { captionFont1khz, caption1KHzBrush, captionFont500hz, caption500HzBrush, captionFont100hz, caption100HzBrush,
                captionFont50hz, caption50HzBrush, captionFont10hz, caption10HzBrush, captionFont5hz, caption5HzBrush, captionFont1hz, caption1HzBrush, captionFont01hz, caption01HzBrush, risksFont, risksBrush })
            {
                d.Dispose();
            }

            return temp_bmp;
        }

        /// <summary>
        /// The pixel width of a frequency span at one pixel per slot, truncated; 100 Hz at 2 Hz per
        /// point gives 50.
        /// </summary>
        private static int GetWidthForHertzSpan(float herz_span, MultipleFilesReader readers)
        {
            return (int)(herz_span / readers.FirstReader.GetFFTResolutionInHerzPerFrame());
        }

        /// <summary>
        /// The picture height comes from the total value count of all readers at records_per_row
        /// values per row. For each row, the code takes the time of value i * records_per_row and
        /// of its neighbour rows. It then draws at most one mark, in this order of priority: a date
        /// change, hour, 30 minutes, 10 minutes, 1 minute, 10 seconds, 1 second. Ticks go on the
        /// right edge and captions on the left.
        /// </summary>
        public static DirectBitmap DrawTimeScale(MultipleFilesReader readers, int records_per_row, int width)
        {
            DirectBitmap temp_bmp = new DirectBitmap(width, GetPictureHeightByRecordsPerRow(readers.GetTotalValuesCount(), records_per_row));

            // Starts at the default DateTime, 1 January of year 1, so row 0 of any real recording
            // differs from it and opens with the date block.
            DateTime last_dt = new DateTime();

            // The number of rows below a date block's second text line in which tick captions are
            // suppressed.
            int min_day_draw_delta = 10;
            // int.MinValue lets the gap test pass before any date block is drawn.
            int last_y = int.MinValue;

            int risk1hourLen = 30;
            int risk30minLen = 25;
            int risk10minLen = 20;
            int risk1minLen = 15;
            int risk10secLen = 10;
            int risk1secLen = 5;

            bool draw_captions30min = false;
            bool draw_captions10min = false;
            bool draw_captions1min = false;
            bool draw_captions10sec = false;
            bool draw_captions1sec = false;

            // Captions for each tier appear only when that interval spans more than 20 rows, and
            // ticks when it spans at least 5. Both thresholds depend on records_per_row.
            if (GetHeightForSecondSpan(30 * 60, records_per_row, readers.FirstReader.GetTimeResolutionInSecondsPerPoint()) > 20)
            {
                draw_captions30min = true;
            }
            if (GetHeightForSecondSpan(10 * 60, records_per_row, readers.FirstReader.GetTimeResolutionInSecondsPerPoint()) > 20)
            {
                draw_captions10min = true;
            }
            if (GetHeightForSecondSpan(1 * 60, records_per_row, readers.FirstReader.GetTimeResolutionInSecondsPerPoint()) > 20)
            {
                draw_captions1min = true;
            }
            if (GetHeightForSecondSpan(10, records_per_row, readers.FirstReader.GetTimeResolutionInSecondsPerPoint()) > 20)
            {
                draw_captions10sec = true;
            }
            if (GetHeightForSecondSpan(1, records_per_row, readers.FirstReader.GetTimeResolutionInSecondsPerPoint()) > 20)
            {
                draw_captions1sec = true;
            }

            // Ticks need at least 5 rows per interval. At 0.5 s per point and 4 per row, 1 minute
            // covers 30 rows, so it gets ticks and, being over 20, captions too. 10 s covers 5
            // rows, so it gets ticks only, and 1 s covers 0 rows, so it gets nothing.
            bool draw_risks1hour = GetHeightForSecondSpan(60 * 60, records_per_row, readers.FirstReader.GetTimeResolutionInSecondsPerPoint()) >= 5;
            bool draw_risks30min = GetHeightForSecondSpan(30 * 60, records_per_row, readers.FirstReader.GetTimeResolutionInSecondsPerPoint()) >= 5;
            bool draw_risks10min = GetHeightForSecondSpan(10 * 60, records_per_row, readers.FirstReader.GetTimeResolutionInSecondsPerPoint()) >= 5;
            bool draw_risks1min = GetHeightForSecondSpan(1 * 60, records_per_row, readers.FirstReader.GetTimeResolutionInSecondsPerPoint()) >= 5;
            bool draw_risks10sec = GetHeightForSecondSpan(10, records_per_row, readers.FirstReader.GetTimeResolutionInSecondsPerPoint()) >= 5;
            bool draw_risks1sec = GetHeightForSecondSpan(1, records_per_row, readers.FirstReader.GetTimeResolutionInSecondsPerPoint()) >= 5;

            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(temp_bmp.Bitmap))
            {
                Font caption = new Font("Arial", 8);
                Font boldCaption = new Font("Arial", 8, FontStyle.Bold);

                SolidBrush risksBrush = new SolidBrush(Color.Yellow);
                SolidBrush captionBrush = new SolidBrush(Color.Cyan);
                g.FillRectangle(Brushes.Black, 0, 0, temp_bmp.Width, temp_bmp.Height);
                for (int i = 0; i < temp_bmp.Height; ++i)
                {
                    // i * records_per_row is a value index across all files, matching the first
                    // record of waterfall row i.
                    DateTime cur_dt = readers.GetDateTimeForSlotValueNum(i * records_per_row);

                    // At the picture edges, the missing neighbour is replaced by the current time,
                    // which makes the tolerance on that side zero in IsPointFor.
                    DateTime prev_dt = i > 0 ? readers.GetDateTimeForSlotValueNum((i - 1) * records_per_row) : cur_dt;
                    DateTime next_dt = (i + 1) < temp_bmp.Height ? readers.GetDateTimeForSlotValueNum((i + 1) * records_per_row) : cur_dt;

                    // When the day or month changes from the previous row, a full-width white line
                    // is drawn along with the date and the time rounded to the second. last_y then
                    // moves to the second text line.
                    if (cur_dt.Day != last_dt.Day || 
                        cur_dt.Month != last_dt.Month || 
                        cur_dt.Year != last_dt.Year && (i - min_day_draw_delta > last_y))
                    {
                        g.DrawLine(Pens.White, 0, i, temp_bmp.Width, i);
                        g.DrawString(cur_dt.ToString("dd.MM.yyyy"), boldCaption, captionBrush, 2, i + 2);
                        g.DrawString(RoundTo(1, cur_dt).ToString("HH:mm:ss"), boldCaption, captionBrush, 2, i + 12);
                        last_y = i + 12;
                    } else if (draw_risks1hour && IsPointFor(3600, cur_dt, prev_dt, next_dt))
                    {
                        g.DrawLine(Pens.Fuchsia, temp_bmp.Width - risk1hourLen, i, temp_bmp.Width, i);
                        if (i - min_day_draw_delta > last_y)
                        {
                            // The row time only lies near the mark, so it is rounded for the
                            // caption; with 3600, 13:59:58.7 is shown as 14:00:00.
                            g.DrawString(RoundTo(3600, cur_dt).ToString("HH:mm:ss"), caption, risksBrush, 2, i);
                        }
                    } else if (draw_risks30min && IsPointFor(1800, cur_dt, prev_dt, next_dt))
                    {
                        g.DrawLine(Pens.Yellow, temp_bmp.Width - risk30minLen, i, temp_bmp.Width, i);
                        if (draw_captions30min && i - min_day_draw_delta > last_y)
                        {
                            g.DrawString(RoundTo(1800, cur_dt).ToString("HH:mm:ss"), caption, risksBrush, 2, i);
                        }
                    } else if (draw_risks10min && IsPointFor(600, cur_dt, prev_dt, next_dt))
                    {
                        g.DrawLine(Pens.White, temp_bmp.Width - risk10minLen, i, temp_bmp.Width, i);
                        if (draw_captions10min && i - min_day_draw_delta > last_y)
                        {
                            g.DrawString(RoundTo(600, cur_dt).ToString("HH:mm:ss"), caption, risksBrush, 2, i);
                        }
                    }
                    else if (draw_risks1min && IsPointFor(60, cur_dt, prev_dt, next_dt))
                    {
                        g.DrawLine(Pens.Cyan, temp_bmp.Width - risk1minLen, i, temp_bmp.Width, i);
                        if (draw_captions1min && i - min_day_draw_delta > last_y)
                        {
                            g.DrawString(RoundTo(60, cur_dt).ToString("HH:mm:ss"), caption, risksBrush, 2, i);
                        }
                    }
                    else if (draw_risks10sec && IsPointFor(10, cur_dt, prev_dt, next_dt))
                    {
                        g.DrawLine(Pens.White, temp_bmp.Width - risk10secLen, i, temp_bmp.Width, i);
                        if (draw_captions10sec && i - min_day_draw_delta > last_y)
                        {
                            g.DrawString(RoundTo(10, cur_dt).ToString("HH:mm:ss"), caption, risksBrush, 2, i);
                        }
                    }
                    else if (draw_risks1sec && IsPointFor(1, cur_dt, prev_dt, next_dt))
                    {
                        g.DrawLine(Pens.White, temp_bmp.Width - risk1secLen, i, temp_bmp.Width, i);
                        if (draw_captions1sec && i - min_day_draw_delta > last_y)
                        {
                            g.DrawString(RoundTo(1, cur_dt).ToString("HH:mm:ss"), caption, risksBrush, 2, i);
                        }
                    }

                    // Each row's date is compared with the row just above it.
                    last_dt = cur_dt;
                }
                // The fonts and brushes are released inside the using block, before the Graphics
                // they were used with is disposed.
                foreach (IDisposable d in new IDisposable[] { caption, boldCaption, risksBrush, captionBrush })
                {
                    d.Dispose();
                }
            }

            return temp_bmp;
        }

        /// <summary>
        /// Rounds half up to the nearest multiple of seconds, counted in ticks from
        /// DateTime.MinValue. With 600, 12:04:59.9 plus 300 s floors to 12:00:00, and 12:05:00
        /// gives 12:10:00. The result is built from ticks alone, so its Kind is Unspecified.
        /// </summary>
        private static DateTime RoundTo(int seconds, DateTime dt)
        {
            return new DateTime((dt.Ticks + seconds * (TimeSpan.TicksPerSecond / 2)) / (seconds * TimeSpan.TicksPerSecond) * seconds * TimeSpan.TicksPerSecond);
        }

        /// <summary>
        /// Points in the span are truncated first, and the result is then divided by
        /// records_per_row in integers, so any partial row is dropped.
        /// </summary>
        private static int GetHeightForSecondSpan(int seconds_span, int records_per_row, double resolution_seconds_per_point)
        {
            return (int)(seconds_span / resolution_seconds_per_point ) / records_per_row;
        }

        /// <summary>
        /// Finds where dt falls relative to the marks of seconds_period, counted from the start of
        /// its hour. It returns true if dt is at most half the gap to the previous row past a mark,
        /// or at most half the gap to the next row before one. With rows 2 s apart, 10:00:59.5 is
        /// 0.5 s before the mark and matches, while 10:01:01.5 is 1.5 s past, beyond the 1 s
        /// tolerance, and does not.
        /// </summary>
        private static bool IsPointFor(int seconds_period, DateTime dt, DateTime dt_prev, DateTime dt_next)
        {
            // Drops the minutes, seconds and fractions, so periods that divide 3600 line up with
            // clock marks.
            DateTime hour_start = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 0, 0);
            //get amount of seconds passed
            TimeSpan since_hour_start = dt.Subtract(hour_start);
            double seconds_past_mark = since_hour_start.TotalSeconds % (seconds_period);
            double seconds_to_next_mark = (seconds_period - seconds_past_mark);
            TimeSpan prev = dt.Subtract(dt_prev);
            TimeSpan next = dt_next.Subtract(dt);

            double tolerance_before = prev.TotalSeconds / 2;
            double tolerance_after = next.TotalSeconds / 2;

            if (seconds_past_mark <= tolerance_before || seconds_to_next_mark <= tolerance_after)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each column is one frequency slot and each row is the mean dB of records_per_row
        /// consecutive records. Every column is rendered on its own task, writing only its own
        /// pixel column.
        /// </summary>
        public static DirectBitmap DrawWaterfall(float[][] slot_values_in_db, int records_per_row, 
            float noise_level, 
            float red_level, 
            Color color0, Color color5, Color color10,
            bool grey_scale,
            double max_gradient_delta_minus = 20)
        {
            // One task per column, all awaited before returning.
            var tasks = new Task[slot_values_in_db.Length];

            // max_gradient_delta is the number of dB above noise_level over which the main ramp
            // runs. max_delta is the level above noise at which the top ramp saturates.
            double max_gradient_delta = 20;
            double max_delta = 40;
            // The row count comes from column 0. Every other column must hold at least as many
            // values, and an empty outer array throws at this index.
            int fft_records_count = slot_values_in_db[0].Length;
            DirectBitmap temp_bmp = new DirectBitmap(slot_values_in_db.Length, GetPictureHeightByRecordsPerRow(fft_records_count, records_per_row));
            for (int i = 0; i < slot_values_in_db.Length; ++i)
            {
                // A for loop shares one variable across all iterations, so j copies it and each
                // lambda keeps its own column.
                int j = i;
                tasks[j] = Task.Factory.StartNew(() =>
                {
                    for (int row = 0; row < fft_records_count / records_per_row; ++row)
                    {
                        double value_in_db = 0;
                        for (int record_in_row = 0; record_in_row < records_per_row; ++record_in_row)
                        
                        {
                            value_in_db += slot_values_in_db[j][row * records_per_row + record_in_row];
                        }
                        // The row's value is the plain mean of its records_per_row dB values.
                        value_in_db = value_in_db / records_per_row;

                        int red = 0;
                        int green = 0;
                        int blue = 0;

                        // The red_level thresholds are tested first and win over the noise
                        // gradient: +10 dB or more gives color10, +5 gives color5, and red_level
                        // itself gives color0. Values at or below noise_level -
                        // max_gradient_delta_minus stay black.
                        if (value_in_db >= red_level + 10)
                        {
                            red = color10.R;
                            green = color10.G;
                            blue = color10.B;
                        } else if (value_in_db >= red_level + 5) {
                            red = color5.R;
                            green = color5.G;
                            blue = color5.B;
                        }
                        else if (value_in_db >= red_level)
                        {
                            red = color0.R;
                            green = color0.G;
                            blue = color0.B;
                        }
                        else if (value_in_db > noise_level - max_gradient_delta_minus)
                        {
                            // The lower band maps to red from 0 to 100. With noise -100 and a
                            // minus width of 20, a value of -110 gives 50, which is (50, 50, 50)
                            // in grey and (50, 40, 0) in colour.
                            if (value_in_db <= noise_level)
                            {
                                if (grey_scale)
                                {
                                    red = (int)((value_in_db - (noise_level - max_gradient_delta_minus)) / max_gradient_delta_minus * 100.0);
                                    green = red;
                                    blue = red;
                                }
                                else
                                {
                                    red = (int)((value_in_db - (noise_level - max_gradient_delta_minus)) / max_gradient_delta_minus * 100.0);
                                    green = (int)(red * 0.8);
                                }
                            }
                            else if (value_in_db < noise_level + max_gradient_delta)
                            {
                                if (grey_scale)
                                {
                                    red = (int)((value_in_db - noise_level) / max_gradient_delta * 155 + 100);
                                    green = red;
                                    blue = red;
                                }
                                else
                                {
                                    red = (int)((value_in_db - noise_level) / max_gradient_delta * 155 + 100);
                                    if (red > 255)
                                    {
                                        red = 255;
                                    }
                                    green = (int)(red * 0.8);
                                }
                            }
                            else
                            {
                                // Above noise + 20 dB, grey mode saturates to white. Colour mode
                                // keeps red at 255 and raises green from 0xCC and blue from 0 over
                                // the next 20 dB. At noise + 30, green is 204 + 25, which is 229,
                                // and blue is 127; both clamp at 255 from noise + 40.
                                if (grey_scale)
                                {
                                    red = 255;
                                    green = red;
                                    blue = red;
                                }
                                else
                                {
                                    red = 255;
                                    green = 0xCC;
                                    green = (int)((255.0 - green) / (max_delta - max_gradient_delta) * (value_in_db - noise_level - max_gradient_delta)) + green;
                                    if (green > 255)
                                    {
                                        green = 255;
                                    }
                                    blue = (int)(255.0 / (max_delta - max_gradient_delta) * (value_in_db - noise_level - max_gradient_delta));
                                    if (blue > 255)
                                    {
                                        blue = 255;
                                    }
                                }
                            }
                        }

                        // Every component lies within 0 to 255 here, because the lower band tops
                        // out at 100 and the upper ones are clamped, which is what Color.FromArgb
                        // requires.
                        temp_bmp.SetPixel(j, row, Color.FromArgb(red, green, blue));
                    }
                });
            }
            // Waits so the bitmap is complete; an exception inside a column surfaces here as an
            // AggregateException.
            Task.WaitAll(tasks);

            return temp_bmp;
        }

    }
}
