/*
 * Gathers the facts about one received signal into an editable name/value grid, draws a summary
 * picture from that grid and saves both into a logging folder. ShowDialog(row, ...) copies the
 * measurement settings and bitmaps into fields, fills the grid from the data row and from local
 * station and timing values, builds the picture, then shows the form modally. A change to any grid
 * cell redraws the picture, and the QTH, antenna, receiver and comment controls all work by
 * changing cells. The Save button writes a tab-separated .log, a raw .spectrum of levels and a
 * .png, then closes the form with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using SpectrumBuilder;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Imaging;

namespace FFTSpectrumViewer
{

	public partial class Log : Form
	{
		/// <summary>
		/// Designer positions of the hidden template labels, captured once in the constructor. The
		/// labels sit in the same panel as the picture box at (0,0), so these coordinates are also
		/// pixel positions inside the drawn screenshot.
		/// </summary>
		private Point _labelLogAntennaPos;
		private Point _labelLogCommentPos;
		private Point _labelLogConvolutionFilterPos;
		private Point _labelLogFFTDataPos;
		private Point _labelLogHeadPos;
		private Point _labelLogQTHPos;
		private Point _labelLogReceivedAtPos;
		private Point _labelLogREWDataPos;
		private Point _labelLogRXPos;
		private Point _labelLogSidebandAndIntervalPos;

		/// <summary>
		/// Measurement settings from the last ShowDialog call. They feed both the SpectrumProps
		/// grid row and the text lines drawn into the screenshot.
		/// </summary>
		private float _period_in_milliseconds;
		private float[] _values_in_db;
		private float _noise_level;
		private float _level_limit_low;
		private float _level_limit_high;
		private int _qrg_in_herz;
		private float _milliseconds_per_pixel;
		private DateTime _hdsdr_start_time;
		private float _fft_size_in_herz_per_frame;
		private int _overlap;
		private FFTwork.EFFTWindowing _window_function;
		private double _window_function_param1;
		private double _window_function_param2;
		private List<ConvolutionFilter> _convolution_filters;
		private bool _level_filter_applied_low;
		private bool _level_filter_applied_high;

		/// <summary>
		/// References to the caller's bitmaps. They are drawn into the screenshot but never
		/// disposed here.
		/// </summary>
		private DirectBitmap _waterflow;
		private DirectBitmap _aggregate_waterflow;
		private DirectBitmap _aggregate_chart;
		private DirectBitmap _correlation_chart;

		/// <summary>
		/// Path of the .log written by the last successful save. It is reset to empty on each
		/// ShowDialog call, so an empty value means nothing was saved.
		/// </summary>
		private string _last_saved_path = "";
		/// <summary>
		/// Set while the comment box is cleared programmatically, so that clearing does not write
		/// into the Comment row of the grid.
		/// </summary>
		private bool _do_not_update_comment = false;
		private Label labelLogConvolutionFilter;
		/// <summary>
		/// The screenshot this form owns. It is disposed and replaced on every rebuild, and it
		/// backs pictureScreenshot.Image.
		/// </summary>
		private DirectBitmap _screen_bmp;

		public Log()
		{
			InitializeComponent();

			// The hidden labels only supply font, colour and position for text drawn into the
			// bitmap. Their original locations are stored here.
			_labelLogAntennaPos = new Point(labelLogAntenna.Location.X, labelLogAntenna.Location.Y);
			_labelLogCommentPos = new Point(labelLogComment.Location.X, labelLogComment.Location.Y);
			_labelLogConvolutionFilterPos = new Point(labelLogConvolutionFilter.Location.X, labelLogConvolutionFilter.Location.Y);
			_labelLogFFTDataPos = new Point(labelLogFFTData.Location.X, labelLogFFTData.Location.Y);
			_labelLogHeadPos = new Point(labelLogHead.Location.X, labelLogHead.Location.Y);
			_labelLogQTHPos = new Point(labelLogQTH.Location.X, labelLogQTH.Location.Y);
			_labelLogReceivedAtPos = new Point(labelLogReceivedAt.Location.X, labelLogReceivedAt.Location.Y);
			_labelLogREWDataPos = new Point(labelLogREWData.Location.X, labelLogREWData.Location.Y);
			_labelLogRXPos = new Point(labelLogRX.Location.X, labelLogRX.Location.Y);
			_labelLogSidebandAndIntervalPos = new Point(labelLogSidebandAndInterval.Location.X, labelLogSidebandAndInterval.Location.Y);
		}

		/// <summary>
		/// Empty unless Save completed during the most recent dialog.
		/// </summary>
		public string LastSavedFilePath { get { return _last_saved_path; } }

		/// <summary>
		/// The fields must be set and the grid filled before BuildScrenshotToSave runs, because the
		/// drawing reads KHZ, ID, ITU and similar values back from the grid by name.
		/// </summary>
		public void ShowDialog(DataRow row, DirectBitmap waterflow, DirectBitmap aggregate_waterflow, DirectBitmap aggregate_chart, DirectBitmap correlation_chart,
			float period_in_milliseconds, float[] values_in_db, float noise_level, float level_limit_low, float level_limit_high,
			int qrg_in_herz, float milliseconds_per_pixel, DateTime hdsdr_start_time, float fft_size_in_herz_per_frame, int overlap,
			FFTwork.EFFTWindowing window_function, double window_function_param1, double window_function_param2,
			List<ConvolutionFilter> convolution_filters,
			bool level_filter_applied_low, bool level_filter_applied_high,	float signal_delta, float signal_delta_at_5_95)
		{
			// With the flag set, textComment_TextChanged returns early, so the Comment row of the
			// previous grid contents is left untouched and no redraw is triggered.
			_do_not_update_comment = true;
			textComment.Text = "";
			_do_not_update_comment = false;
			_last_saved_path = "";

			// While _aggregate_chart is null, BuildScrenshotToSave returns at its first check. Any
			// cell change that fires while the grid is refilled therefore draws nothing from the
			// previous images.
			_waterflow = null;
			_aggregate_waterflow = null;
			_aggregate_chart = null;
			_correlation_chart = null;

			_hdsdr_start_time = hdsdr_start_time;
			_milliseconds_per_pixel = milliseconds_per_pixel;
			_qrg_in_herz = qrg_in_herz;
			_noise_level = noise_level;
			_level_limit_high = level_limit_high;
			_level_limit_low = level_limit_low;
			_period_in_milliseconds = period_in_milliseconds;
			_values_in_db = values_in_db;

			_fft_size_in_herz_per_frame = fft_size_in_herz_per_frame;
			_overlap = overlap;
			_window_function = window_function;
			_window_function_param1 = window_function_param1;
			_window_function_param2 = window_function_param2;

			_convolution_filters = convolution_filters;
			_level_filter_applied_low = level_filter_applied_low;
			_level_filter_applied_high = level_filter_applied_high;

			// Each column of the source row becomes one grid row. These become the keys later used
			// by GetValueByName, such as KHZ, ID, GSQ, Distance and Azimuth.
			dataGridView1.Rows.Clear();
			foreach (DataColumn col in row.Table.Columns)
				AddNameValue(col.ColumnName, row[col.ColumnName].ToString());

			// These rows take the text boxes' current contents. On the first show, Log_Load then
			// overwrites them from the saved settings and recalculates Distance and Azimuth.
			AddNameValue("RXQTH", textQTH.Text);
			AddNameValue("Antenna", textAntenna.Text);
			AddNameValue("Receiver", textReceiver.Text);
			AddNameValue("Date", _hdsdr_start_time.ToString("dd.MM.yyyy"));
			AddNameValue("Time", _hdsdr_start_time.ToString("HH:mm"));
			AddNameValue("IQTimeStart", _hdsdr_start_time.ToString("dd.MM.yyyy HH:mm:ss.fff"));
			AddNameValue("LogTime", DateTime.UtcNow.ToString("dd.MM.yyyy HH:mm:ss"));
			textDateTime.Text = _hdsdr_start_time.ToString("dd.MM.yyyy HH:mm");

			// Milliseconds are converted to seconds. For example, 12250 ms gives 12.25, formatted
			// with the current culture.
			textMeasuredInterval.Text = (period_in_milliseconds / 1000.0f).ToString();
			AddNameValue("MeasuredInterval", textMeasuredInterval.Text);
			AddNameValue("Comment", "");
			AddNameValue("QRG", qrg_in_herz.ToString());
			AddNameValue("SignalDB", signal_delta.ToString("F2"));
			AddNameValue("SignalDB_5_95", signal_delta_at_5_95.ToString("F2"));
			AddNameValue("SpectrumProps", GetSpectrumPropertiesAsString());

			// The bitmaps are attached only after the grid is complete, so the first real drawing
			// happens in the next call.
			_waterflow = waterflow;
			_aggregate_waterflow = aggregate_waterflow;
			_aggregate_chart = aggregate_chart;
			_correlation_chart = correlation_chart;

			BuildScrenshotToSave(waterflow, aggregate_waterflow);

			// This is the form's own parameterless ShowDialog, and it blocks until the form
			// closes. Log_Load runs during this call the first time the form is shown.
			ShowDialog();
		}

		/// <summary>
		/// Returns the text after key up to the next ';' or the end of the string, or "" if the key
		/// is missing. For example, key "; NoiseLevel: " in "...; NoiseLevel: -92.5; LevelLimitL:
		/// ..." gives "-92.5".
		/// </summary>
		private static string GetStringFromSpectrumPropertiesString(string spectrum_properties_string_from_logging, string key)
		{
			int experssion_start = spectrum_properties_string_from_logging.IndexOf(key);
			if (experssion_start < 0)
				return "";

			// The search for ';' starts after the key itself, so a separator that is part of the
			// key is skipped.
			int experssion_end = spectrum_properties_string_from_logging.IndexOf(';', experssion_start + key.Length);
			if (experssion_end < 0)
				experssion_end = spectrum_properties_string_from_logging.Length;

			return spectrum_properties_string_from_logging.Substring(experssion_start + key.Length, experssion_end - experssion_start - key.Length);
		}

		/// <summary>
		/// Returns float.MinValue when the key is missing or its value does not parse, so callers
		/// can tell a value that is absent.
		/// </summary>
		private static float GetFloatFromSpectrumPropertiesString(string spectrum_properties_string_from_logging, string key)
		{
			float result;
			// float.TryParse uses the current culture, so a value written with a ',' decimal
			// separator may not parse on a '.' machine. Only the number is parsed: the level limits
			// are followed by " dB (filtered)" or " dB (no filter)".
			if (float.TryParse(GetStringFromSpectrumPropertiesString(spectrum_properties_string_from_logging, key).Trim().Split(' ')[0], out result))
				return result;
			else
				return float.MinValue;
		}

		/// <summary>
		/// Keys other than MsPerPix begin with "; " so they match only at a field boundary.
		/// MsPerPix needs no prefix because GetSpectrumPropertiesAsString writes it first.
		/// </summary>
		public static float GetNoiseLevelFromLoggingString(string spectrum_properties_string_from_logging)
		{
			return GetFloatFromSpectrumPropertiesString(spectrum_properties_string_from_logging, "; NoiseLevel: ");
		}

		public static float GetMsPerPixFromLoggingString(string spectrum_properties_string_from_logging)
		{
			return GetFloatFromSpectrumPropertiesString(spectrum_properties_string_from_logging, "MsPerPix: ");
		}

		public static float GetLimitLowFromLoggingString(string spectrum_properties_string_from_logging)
		{
			return GetFloatFromSpectrumPropertiesString(spectrum_properties_string_from_logging, "; LevelLimitL: ");
		}

		public static float GetLimitHighFromLoggingString(string spectrum_properties_string_from_logging)
		{
			return GetFloatFromSpectrumPropertiesString(spectrum_properties_string_from_logging, "; LevelLimitH: ");
		}

		/// <summary>
		/// Builds the semicolon-separated string that the static Get...FromLoggingString readers
		/// parse. Key spellings and the "; " separators must stay in step with those readers.
		/// </summary>
		private string GetSpectrumPropertiesAsString()
		{
			// Total is value count × ms per pixel / 1000, and Intervals truncates count × ms per
			// pixel / period. For example, 2000 values at 12.3 ms and a period of 12250 ms give
			// Total 24.6 secs and Intervals 2. WindowFunc is argument {4}, but it is written near
			// the end.
			return string.Format("MsPerPix: {0}; DotsInConvolution: {1}; HerzPerFrame: {2}; Overlap: {3}; QRG: {5}; Total: {6} secs; Intervals: {7}; NoiseLevel: {8};" +
				" LevelLimitL: {9}; LevelLimitH: {10}; ConvolutionFilter: {11}; WindowFunc: {4}; WFParam1: {12}; WFParam2: {13}",
				_milliseconds_per_pixel, _values_in_db == null ? "(null)" : _values_in_db.Length.ToString(), _fft_size_in_herz_per_frame, _overlap, _window_function,
				_qrg_in_herz, _values_in_db == null ? 0 : (_values_in_db.Length * _milliseconds_per_pixel / 1000.0f), _values_in_db == null ? 0 :
				(int)(_values_in_db.Length * _milliseconds_per_pixel / _period_in_milliseconds), _noise_level,
				string.Format("{0} dB {1}", _level_limit_low, _level_filter_applied_low ? "(filtered)" : "(no filter)"),
				string.Format("{0} dB {1}", _level_limit_high, _level_filter_applied_high ? "(filtered)" : "(no filter)"),
				_convolution_filters.Count > 0 ? string.Format("YES ({0})", _convolution_filters.Count) : "NO",
				_window_function_param1, _window_function_param2);
		}

		/// <summary>
		/// Redraws the whole summary image: text lines at the template label positions, then the
		/// waterfall, aggregate waterfall and aggregate chart stacked below the comment line.
		/// </summary>
		private void BuildScrenshotToSave(DirectBitmap waterflow, DirectBitmap aggregate_waterflow)
		{
			// A null chart means ShowDialog is still refilling the grid, so nothing is drawn.
			if (_aggregate_chart == null)
				return;

			// The previous image is released before a new one replaces it. This is why every
			// rebuild allocates a fresh bitmap.
			if (_screen_bmp != null)
				_screen_bmp.Dispose();

			int vertical_indents = 40;

			// Text occupies the area down to the comment label plus 40 pixels, and the three
			// images follow in turn. With the designer layout, 165 + 40 + 300 + 100 + 200 gives
			// 805 rows.
			int height = labelLogComment.Top + vertical_indents + _waterflow.Height + _aggregate_waterflow.Height + _aggregate_chart.Height;
			_screen_bmp = new DirectBitmap(1366, height);

			pictureScreenshot.Width = _screen_bmp.Width;
			pictureScreenshot.Height = _screen_bmp.Height;

			Graphics gr = Graphics.FromImage(_screen_bmp.Bitmap);
			// For these three ITU codes, the S/P value is added after a hyphen, and the result
			// appears inside the header brackets.
			string s_itu = GetValueByName("ITU");
			if (s_itu.ToLower() == "usa" || s_itu.ToLower() == "can" || s_itu.ToLower() == "aus")
				s_itu = s_itu + "-" + GetValueByName("S/P");
			string s_header = string.Format("{0} {1} [{2} {3}] {4} km {5}°", GetValueByName("KHZ"), GetValueByName("ID"),
				s_itu, GetValueByName("QTH"), GetValueByName("Distance"), GetValueByName("Azimuth"));
			StringFormat sf = new StringFormat();

			gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			gr.FillRectangle(new SolidBrush(pictureScreenshot.BackColor), 0, 0, _screen_bmp.Width, _screen_bmp.Height);

			// The header is drawn at the position of labelLogHead using that label's font and
			// colour. The other text lines follow the same pattern with their own labels.
			gr.DrawString(s_header, labelLogHead.Font, new SolidBrush(labelLogHead.ForeColor), _labelLogHeadPos.X, _labelLogHeadPos.Y, sf);

			int side_band;
			GetSideBandInHerz(out side_band);
			// Whole seconds and zero-padded milliseconds are joined, and trailing zeros are
			// removed. For example, 12250 ms becomes "12.250" and then "12.25".
			string s_period = string.Format("{0}.{1:D3}", (int)(_period_in_milliseconds / 1000), (int)(_period_in_milliseconds % 1000)).TrimEnd('0');
			// A positive sideband gets an explicit "+", while a negative one already carries "-".
			// For example, 396 becomes "+396 Hz".
			string s_sideband_and_interval = string.Format("{0}{1} Hz {2} seconds", side_band > 0 ? "+" : "", side_band, s_period);
			gr.DrawString(s_sideband_and_interval, labelLogSidebandAndInterval.Font, new SolidBrush(labelLogSidebandAndInterval.ForeColor),
				_labelLogSidebandAndIntervalPos.X, _labelLogSidebandAndIntervalPos.Y);

			string s_received_at = string.Format("Received: {0:D2}.{1:D2}.{2:D4} {3:D2}:{4:D2}:{5:D2} UTC",
				_hdsdr_start_time.Day, _hdsdr_start_time.Month, _hdsdr_start_time.Year, _hdsdr_start_time.Hour, _hdsdr_start_time.Minute, _hdsdr_start_time.Second);
			gr.DrawString(s_received_at, labelLogReceivedAt.Font, new SolidBrush(labelLogReceivedAt.ForeColor),
				_labelLogReceivedAtPos.X, _labelLogReceivedAtPos.Y);

			string s_qth = string.Format("QTH: {0}", textQTH.Text);
			gr.DrawString(s_qth, labelLogQTH.Font, new SolidBrush(labelLogQTH.ForeColor), _labelLogQTHPos.X, _labelLogQTHPos.Y);

			string s_rx = string.Format("RX: {0}", textReceiver.Text);
			gr.DrawString(s_rx, labelLogRX.Font, new SolidBrush(labelLogRX.ForeColor), _labelLogRXPos.X, _labelLogRXPos.Y);

			string s_antenna = string.Format("Antenna: {0}", textAntenna.Text);
			gr.DrawString(s_antenna, labelLogAntenna.Font, new SolidBrush(labelLogAntenna.ForeColor), _labelLogAntennaPos.X, _labelLogAntennaPos.Y);

			// Fields taken from the grid's data-row values. The bracketed location group is
			// ordered ITU, S/P, QTH, GSQ, so its argument numbers run {9} {8} {7} {10}.
			string s_reu = string.Format("REU: {0}kHz \"{1}\" {2} [L:{3} U:{4}] [{5}sec] [FMT:{6}] [{9} {8} {7} {10}] Pwr:{11}; Notes:{12}; Logs: {14}; Last: {15}; Heard in: {13}",
					GetValueByName("KHZ"), GetValueByName("ID"), GetValueByName("active"), GetValueByName("LSB"), GetValueByName("USB"), GetValueByName("Sec"),
					GetValueByName("Fmt"), GetValueByName("QTH"), GetValueByName("S/P"), GetValueByName("ITU"), GetValueByName("GSQ"), GetValueByName("Pwr"),
					GetValueByName("Notes"), GetValueByName("Heard In"), GetValueByName("Logs"), GetValueByName("Last Logged"));
			gr.DrawString(s_reu, labelLogREWData.Font, new SolidBrush(labelLogREWData.ForeColor), _labelLogREWDataPos.X, _labelLogREWDataPos.Y);

			// Uses the same total-time and interval formulas as GetSpectrumPropertiesAsString, but
			// here it is drawn as text. It requires _values_in_db to be non-null.
			float total_seconds = _milliseconds_per_pixel * _values_in_db.Length / 1000.0f;
			string s_fft = string.Format("FFT: {0} Hz {1} Hz/frame {2}% {3} ms/pix {4} [Total time: {5} secs = {6} intervals]", _qrg_in_herz, _fft_size_in_herz_per_frame,
				_overlap, _milliseconds_per_pixel, _window_function, total_seconds, (int)Math.Truncate(_milliseconds_per_pixel * _values_in_db.Length / _period_in_milliseconds));
			gr.DrawString(s_fft, labelLogFFTData.Font, new SolidBrush(labelLogFFTData.ForeColor), _labelLogFFTDataPos.X, _labelLogFFTDataPos.Y);

			// The level limits are printed only when the matching filter was applied. Otherwise
			// the line says there was no filter.
			string conv_filters_state = _convolution_filters.Count > 0 ? string.Format("Convolution filters: YES ({0})", _convolution_filters.Count) : "No convolution filters";
			string level_limit_l_state = _level_filter_applied_low ? string.Format("Low level filter: YES ({0} dB)", _level_limit_low) : "No low level filter";
			string level_limit_h_state = _level_filter_applied_high ? string.Format("High level filter: YES ({0} dB)", _level_limit_high) : "No high level filter";
			string s_filters = string.Format("{0} | {1} | {2}", conv_filters_state, level_limit_l_state, level_limit_h_state);
			gr.DrawString(s_filters, labelLogConvolutionFilter.Font, new SolidBrush(labelLogConvolutionFilter.ForeColor),
				_labelLogConvolutionFilterPos.X, _labelLogConvolutionFilterPos.Y);

			string s_comment = string.Format("Comment: {0}", textComment.Text);
			gr.DrawString(s_comment, labelLogComment.Font, new SolidBrush(labelLogComment.ForeColor), _labelLogCommentPos.X, _labelLogCommentPos.Y);

			// The first image starts 40 pixels below the top of the comment label, leaving room
			// for the comment text.
			int start_y = labelLogComment.Top + vertical_indents;
			// Images wider than the fixed 1366-pixel screenshot are drawn scaled into the
			// available width, not cropped.
			int width_to_draw = _waterflow.Width > _screen_bmp.Width ? _screen_bmp.Width : _waterflow.Width;
			// The height is clamped to the rows left in the bitmap. Because the bitmap height is
			// the sum of all three images, this clamp normally leaves heights unchanged.
			int height_to_draw = _waterflow.Height + start_y > _screen_bmp.Height ? _screen_bmp.Height - start_y : _waterflow.Height;
			gr.DrawImage(_waterflow.Bitmap, 0, start_y, width_to_draw, height_to_draw);

			// Each later image starts at the bottom of the one before, using the possibly clamped
			// height.
			start_y += height_to_draw;
			width_to_draw = _aggregate_waterflow.Width > _screen_bmp.Width ? _screen_bmp.Width : _aggregate_waterflow.Width;
			height_to_draw = _aggregate_waterflow.Height + start_y > _screen_bmp.Height ? _screen_bmp.Height - start_y : _aggregate_waterflow.Height;
			gr.DrawImage(_aggregate_waterflow.Bitmap, 0, start_y, width_to_draw, height_to_draw);

			start_y += height_to_draw;
			width_to_draw = _aggregate_chart.Width > _screen_bmp.Width ? _screen_bmp.Width : _aggregate_chart.Width;
			height_to_draw = _aggregate_chart.Height + start_y > _screen_bmp.Height ? _screen_bmp.Height - start_y : _aggregate_chart.Height;
			gr.DrawImage(_aggregate_chart.Bitmap, 0, start_y, width_to_draw, height_to_draw);

			// The picture box shows the bitmap this form owns. The Save button writes this same
			// image to the .png.
			pictureScreenshot.Image = _screen_bmp.Bitmap;
			gr.Dispose();
		}


		// ============= Common log window part ================================

		private void Log_Load(object sender, EventArgs e)
		{
			// Settings from earlier sessions override the designer defaults and the values
			// ShowDialog put in the grid.
			textAntenna.Text = Properties.Settings.Default.Antenna;
			textQTH.Text = Properties.Settings.Default.QTHLocator;
			textReceiver.Text = Properties.Settings.Default.Receiver;

			UpdateNameValue("RXQTH", textQTH.Text);
			UpdateNameValue("Antenna", textAntenna.Text);
			UpdateNameValue("Receiver", textReceiver.Text);
			// The REU base's Distance and Azimuth were measured from the QTH set when it was loaded,
			// which an earlier Log may have changed since.
			RecalcDistance();
		}

		/// <summary>
		/// Looks for the first GSQ row, ignoring case, and computes distance and bearing from the
		/// receiver locator in textQTH to that locator. If there is none, it blanks Distance and
		/// Azimuth.
		/// </summary>
		private void RecalcDistance()
		{
			string station_locator = "";
			// Only the first matching row is used.
			foreach (DataGridViewRow row in dataGridView1.Rows)
			{
				if (row.Cells[0].Value != null && "gsq" == row.Cells[0].Value.ToString().ToLower())
				{
					station_locator = row.Cells[1].Value.ToString();
					break;
				}
			}
			// A blank GSQ clears both values instead of computing from an empty locator.
			if (station_locator.Trim() == "")
			{
				UpdateNameValue("Distance", "");
				UpdateNameValue("Azimuth", "");
				return;
			}
			T3DPoint rx_point = QTHLocator.QTHLocatorToCoordinates(textQTH.Text);
			T3DPoint station_point = QTHLocator.QTHLocatorToCoordinates(station_locator);
			double distance_m;
			double azimuth_deg;
			GEOUtils3.ReversGeoTask(rx_point, station_point, out distance_m, out azimuth_deg);
			// Metres are rounded to whole kilometres, so 5344600 m gives 5345. Degrees are rounded
			// to integers. Both updates change existing rows only.
			UpdateNameValue("Distance", ((int)Math.Round(distance_m / 1000.0)).ToString());
			UpdateNameValue("Azimuth", ((int)Math.Round(azimuth_deg)).ToString());
		}

		private void AddNameValue(string name, string value)
		{
			dataGridView1.Rows.Add(new object[] { name, value });
		}

		/// <summary>
		/// Sets the value of the first row whose name matches, ignoring case. If no row matches, it
		/// does nothing and adds no row. A real change fires CellValueChanged, which redraws the
		/// screenshot.
		/// </summary>
		private void UpdateNameValue(string name, string new_value)
		{
			foreach (DataGridViewRow row in dataGridView1.Rows)
			{
				// Defensive skips, matching GetValueByName and the Save button's row loop. The
				// grid's empty new row has a null name cell.
				if (row.Cells.Count < 2)
					continue;
				if (row.Cells[0].Value == null)
					continue;

				if (name.ToLower() == row.Cells[0].Value.ToString().ToLower())
				{
					row.Cells[1].Value = new_value;
					return;
				}
			}
		}

		/// <summary>
		/// Reads the value of the first row whose name matches, ignoring case.
		/// </summary>
		private string GetValueByName(string name)
		{
			foreach (DataGridViewRow row in dataGridView1.Rows)
			{
				if (row.Cells.Count < 2)
					continue;
				if (row.Cells[0].Value == null)
					continue;
				if (name.ToLower() == row.Cells[0].Value.ToString().ToLower())
				{
					return row.Cells[1].Value.ToString();
				}
			}
			// A missing name gives "", so the drawn text and the file name contain an empty field
			// instead of failing.
			return "";
		}

		/// <summary>
		/// Two-click toggle: the first click unlocks the box, and the second applies the value. The
		/// antenna and receiver buttons work the same way.
		/// </summary>
		private void buttonSetQTH_Click(object sender, EventArgs e)
		{
			if (textQTH.ReadOnly)
			{
				textQTH.ReadOnly = false;
				buttonSetQTH.Text = "Apply QTH";
				return;
			}
			textQTH.ReadOnly = true;
			buttonSetQTH.Text = "Set QTH";
			// The value is saved to user settings so the next Log_Load picks it up.
			Properties.Settings.Default.QTHLocator = textQTH.Text;
			Properties.Settings.Default.Save();
			UpdateNameValue("RXQTH", textQTH.Text);
			// A new receiver locator changes both distance and bearing to the station, so they are
			// recomputed.
			RecalcDistance();
		}

		private void buttonSetAntenna_Click(object sender, EventArgs e)
		{
			if (textAntenna.ReadOnly)
			{
				textAntenna.ReadOnly = false;
				buttonSetAntenna.Text = "Apply Antenna";
				return;
			}
			textAntenna.ReadOnly = true;
			buttonSetAntenna.Text = "Set Antenna";
			Properties.Settings.Default.Antenna = textAntenna.Text;
			Properties.Settings.Default.Save();
			UpdateNameValue("Antenna", textAntenna.Text);
		}

		private void buttonSetReceiver_Click(object sender, EventArgs e)
		{
			if (textReceiver.ReadOnly)
			{
				textReceiver.ReadOnly = false;
				buttonSetReceiver.Text = "Apply Receiver";
				return;
			}
			textReceiver.ReadOnly = true;
			buttonSetReceiver.Text = "Set Receiver";
			Properties.Settings.Default.Receiver = textReceiver.Text;
			Properties.Settings.Default.Save();
			UpdateNameValue("Receiver", textReceiver.Text);
		}

		private void textComment_TextChanged(object sender, EventArgs e)
		{
			// While the flag is set, the grid is not touched. Otherwise each keystroke updates the
			// Comment row, which redraws the screenshot.
			if (_do_not_update_comment)
				return;
			UpdateNameValue("Comment", textComment.Text);
		}

		public static bool GetKHZValue(string KHZ, out int khz_value)
		{
			float result;
			// Commas are swapped for dots before parsing with the invariant culture, so "222.500"
			// and "222,500" parse as 222.5 in any culture. The fraction is then truncated: 222.5
			// becomes 222.
			if (!float.TryParse(KHZ.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out result))
			{
				khz_value = 0;
				return false;
			}
			khz_value = (int)result;
			return true;
		}

		/// <summary>
		/// The sideband offset comes from the grid's KHZ value and the tuned frequency in hertz. It
		/// returns false when it cannot be worked out.
		/// </summary>
		private bool GetSideBandInHerz(out int side_band)
		{
			return CommonFunctions.GetSideBandInHerz(GetValueByName("KHZ"), _qrg_in_herz, out side_band);
		}

		/// <summary>
		/// Groups frequencies into 10 kHz folders. For example, 222.5 truncates to 222 and gives
		/// "220.000_230.000". An unparseable value gives 0 and therefore "0.000_10.000".
		/// </summary>
		public static string GetSubdirectoryNameForLogging(string s_khz)
		{
			int khz;
			Log.GetKHZValue(s_khz, out khz);
			return string.Format("{0}.000_{1}.000", khz / 10 * 10, khz / 10 * 10 + 10);
		}

		/// <summary>
		/// Writes three files that share one base name, then closes the form with OK. The parent
		/// can read the .log path from LastSavedFilePath.
		/// </summary>
		private void buttonSave_Click(object sender, EventArgs e)
		{
			int side_band;
			// Saving stops before any file is created if the sideband cannot be derived from KHZ.
			if (!GetSideBandInHerz(out side_band))
			{
				MessageBox.Show("Can't get 'KHZ' value. Logging aborted.");
				return;
			}

			// The name is built from frequency, sideband letter and size, ID, ITU, QTH, distance,
			// bearing and start time. For example, a sideband of -396 gives "L396" after the KHZ
			// value.
			string file_name_without_extension = string.Format("{0}_{12}{13}_{1}_{2}_{3}_{4}km_{5:D3}deg_{6:D2}.{7:D2}.{8:D4}_{9:D2}-{10:D2}-{11:D2}",
				GetValueByName("KHZ"), GetValueByName("ID"), GetValueByName("ITU"), GetValueByName("QTH"), GetValueByName("Distance"), GetValueByName("Azimuth"),
				_hdsdr_start_time.Day, _hdsdr_start_time.Month, _hdsdr_start_time.Year, _hdsdr_start_time.Hour, _hdsdr_start_time.Minute, _hdsdr_start_time.Second,
				side_band > 0 ? "U" : "L", Math.Abs(side_band));
			// Characters that are not allowed in a file name, such as '/' in a grid value, become
			// '-' so the path stays valid.
			foreach (char c in Path.GetInvalidFileNameChars())
				file_name_without_extension = file_name_without_extension.Replace(c, '-');
			// Files go into the logging root plus the 10 kHz subfolder, which is created if it is
			// missing.
			string directory = CommonFunctions.GetLoggingsDirectory();
			string folder_subname = GetSubdirectoryNameForLogging(GetValueByName("KHZ"));
			directory += ("\\" + folder_subname);
			if (!Directory.Exists(directory))
				Directory.CreateDirectory(directory);

			string path = string.Format("{0}\\{1}.log", directory, file_name_without_extension);
			string png_path = string.Format("{0}\\{1}.png", directory, file_name_without_extension);
			string spectrum_path = string.Format("{0}\\{1}.spectrum", directory, file_name_without_extension);

			// Writes one "name<TAB>value" line per grid row. Tabs inside a value become spaces, so
			// every line splits into one name and one value at its first tab.
			StreamWriter sw = new StreamWriter(path);
			foreach (DataGridViewRow row in dataGridView1.Rows)
			{
				if (row.Cells.Count < 2)
					continue;
				if (row.Cells[0].Value == null)
					continue;

				sw.WriteLine(string.Format("{0}\t{1}", row.Cells[0].Value.ToString(), row.Cells[1].Value.ToString().Replace('\t', ' ')));
			}
			sw.Close();
			// The file holds only the raw levels, each written as a 4-byte float by BinaryWriter,
			// with no header. A null array gives an empty file.
			FileStream spectrum_fs = new FileStream(spectrum_path, FileMode.Create);
			BinaryWriter bw = new BinaryWriter(spectrum_fs);
			if (_values_in_db != null)
			{
				for (int i = 0; i < _values_in_db.Length; i++)
					bw.Write(_values_in_db[i]);
			}
			bw.Close();
			spectrum_fs.Close();

			// The PNG is the picture already built. Because the grid and comment changes rebuild
			// it, it matches the text log.
			// Under Mono, Image.Save hands the path to libgdiplus, which does not turn '\' into '/'
			// as MONO_IOMAP does for the other file calls.
			pictureScreenshot.Image.Save(png_path.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Png);

			// Set only after all three files are written, so an exception leaves the property
			// empty.
			_last_saved_path = path;
			this.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Every cell edit, whether typed or set through UpdateNameValue, redraws the picture so
		/// the image matches the grid.
		/// </summary>
		private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			BuildScrenshotToSave(_waterflow, _aggregate_waterflow);
		}

	}
}
