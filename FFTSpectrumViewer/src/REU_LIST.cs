/*
 * Shows a modal report window for a set of loggings, where each logging is a Hashtable of string
 * fields. The loggings are read from files or passed in, flagged for first reception per station,
 * and placed in a checkable tree of date, time and logging nodes. Every change to the tree checks,
 * the column checkboxes or the sort radio buttons rebuilds the plain-text report through
 * MakeLoggingsFromTreeView. That method pairs the checked loggings per station into LSB/USB pairs,
 * filters them, sizes the columns, and writes equipment info, distance-band statistics, a framed
 * header and the sorted rows. After the report has been edited by hand, any rebuild asks for
 * confirmation, and a Cancel reverts the control that triggered it. The constructors show the
 * dialog themselves, so they return only when the window closes.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.IO;
using System.Globalization;
using System.Drawing.Text;
using System.Drawing;
using RikTheVeggie;

namespace FFTSpectrumViewer
{
	public partial class REU_LIST : Form
	{
		#region Class FirstReceptionInfo

		/// <summary>
		/// Holds the earliest date and time seen for one station key, with the "numberinlist" index
		/// of each logging made at that exact minute. ReadLogging keeps it current, and
		/// UpdateFirstReceptionInfo reads it back to set the "firstreception" flags.
		/// </summary>
		private class FirstReceptionInfo
		{
			public DateTime _dateTime;
			public HashSet<string> _numbersInList = new HashSet<string>();

			public FirstReceptionInfo(DateTime date_time, string number_in_list)
			{
				_dateTime = date_time;
				_numbersInList.Add(number_in_list);
			}
		}

		#endregion


		#region Class RXSite

		/// <summary>
		/// One distinct receiver site, stored by AddRXStationInfo under a key from
		/// GetEquipmentHashKey. AddToLog matches report rows back to it by comparing all three
		/// fields.
		/// </summary>
		private class RXSite
		{
			public string _qth;
			public string _antenna;
			public string _rx;

			public RXSite(string qth, string antenna, string rx)
			{
				_qth = qth;
				_rx = rx;
				_antenna = antenna;
			}
		}

		#endregion


		#region Class NDBStatistics

		/// <summary>
		/// Counters for one distance band, or for the total under key -1. AddStatisticsHeader feeds
		/// it one representative logging per LSB/USB pair.
		/// </summary>
		private class NDBStatistics
		{
			/// <summary>
			/// Kept right-aligned in ten characters so plain string comparison follows numeric
			/// order for whole-number distances: "       950" is smaller than "      1200" because
			/// a space sorts before '1'. It starts as ten spaces, so any non-blank distance
			/// replaces it.
			/// </summary>
			public string max_distance = string.Format("{0,10}", "");

			public int count_of_new = 0;

			public HashSet<string> different_ndbs = new HashSet<string>();
			public HashSet<string> different_itu = new HashSet<string>();
			public HashSet<string> different_itu_with_states = new HashSet<string>();

			public NDBStatistics()
			{

			}

			public void UpdateStatistic(Hashtable hash)
			{
				// A logging counts as new whenever this field is anything other than the empty
				// string that UpdateFirstReceptionInfo writes for loggings that are not first.
				if ((string)hash["firstreception"] != "")
				{
					count_of_new++;
				}

				string distans_string = string.Format("{0,10}", GetValueNotNull(hash, "distance"));
				if (distans_string.CompareTo(max_distance) > 0)
				{
					max_distance = distans_string;
				}

				// The set drops duplicates, so repeated loggings of one station (same kHz, ID and
				// ITU) count once.
				string key = GetHashStringForStation(hash);
				if (!different_ndbs.Contains(key))
				{
					different_ndbs.Add(key);
				}

				string itu = GetValueNotNull(hash, "itu").ToUpper();
				if (!different_itu.Contains(itu))
				{
					different_itu.Add(itu);
				}

				// Joins the upper-cased ITU with the lower-cased state, so "usa" with "TX" gives
				// "USAtx". AddStatisticsHeader prints the states count only when this set is
				// larger than the plain ITU set.
				string itu_sp = itu + GetValueNotNull(hash, "s/p").ToLower();
				if (!different_itu_with_states.Contains(itu_sp))
				{
					different_itu_with_states.Add(itu_sp);
				}
			}
		}

		#endregion


		/// <summary>
		/// Every logging the window handles. Tree leaves hold references to these same tables in
		/// their Tag.
		/// </summary>
		private List<Hashtable> _loggings = new List<Hashtable>();
		/// <summary>
		/// Set while button handlers change many node checks at once, so AfterCheck does not
		/// rebuild the report for every node; each handler rebuilds once at the end.
		/// </summary>
		private bool _suppress_update_on_treeview_checked_change;
		/// <summary>
		/// Set by richLoggings_TextChanged only while edit mode is on; CheckForCancelManualChanges
		/// reads it and clears it.
		/// </summary>
		private bool _was_manually_edited = false;
		/// <summary>
		/// The sort radio button whose choice was last accepted, so a cancelled switch can restore
		/// it.
		/// </summary>
		private RadioButton _checkedRadioButton;
		/// <summary>
		/// Holds the font file loaded in Create_REU_LIST; the name of its first family is used for
		/// the report and tree fonts.
		/// </summary>
		private System.Drawing.Text.PrivateFontCollection fontCollection = new System.Drawing.Text.PrivateFontCollection();


		#region Conversations

		/// <summary>
		/// Swaps the first and third dot-separated parts, turning dd.MM.yyyy into yyyy.MM.dd. The
		/// year-first form sorts chronologically as a plain string, which MakeTreeView relies on
		/// for its date nodes. The input needs at least three parts.
		/// </summary>
		private static string ForwardDateToReverseDate(string forward_date)
		{
			string[] dates = forward_date.Split('.');
			return string.Format("{0}.{1}.{2}", dates[2], dates[1], dates[0]);
		}

		/// <summary>
		/// Performs the same swap as ForwardDateToReverseDate, so applying it to a year-first
		/// string restores the day-first form.
		/// </summary>
		private static string ReverseDateToForwardDate(string reverse_date)
		{
			string[] dates = reverse_date.Split('.');
			return string.Format("{0}.{1}.{2}", dates[2], dates[1], dates[0]);
		}

		/// <summary>
		/// Drops the last two digits when a three-decimal value ends in "00". For "345.500" the dot
		/// is at 3, which equals 7 - 4, and the tail is "00", giving "345.5". "345.550" and "345"
		/// come back unchanged.
		/// </summary>
		private static string GetShortKHZString(string khz_string)
		{
			int p = khz_string.IndexOf('.');
			if (p > 0 && p == khz_string.Length - 4 && khz_string.Substring(p + 2) == "00")
			{
				return khz_string.Substring(0, p + 2);
			}
			return khz_string;
		}

		/// <summary>
		/// REU wants strings in format HHHH (not HH:HH)
		/// </summary>
		private static string GetREUTimeString(string time_string)
		{
			// Strings of other lengths pass through as they are, so "12:30" gives "1230".
			string rt = time_string.Replace(":", "");
			if (rt.Length == 3)
			{
				rt = "0" + rt; // 8:03 => 0803
			}
			return rt;
		}

		/// <summary>
		/// Parses the "date" and "time" fields as a day-first date and a 24-hour time; a field in
		/// any other shape makes ParseExact throw.
		/// </summary>
		private static DateTime GetDateTime(Hashtable hash)
		{
			string date = (string)hash["date"];
			string t = (string)hash["time"];
			return DateTime.ParseExact(date + " " + t, "dd.MM.yyyy HH:mm", CultureInfo.InvariantCulture);
		}

		#endregion


		private void triStateTreeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{

		}

		/// <summary>
		/// Reads every file into a fresh first-reception table, sends the read messages to the
		/// lower debug pane, and returns only after the dialog shown by Create_REU_LIST is closed.
		/// </summary>
		public REU_LIST(string[] loggings_files)
		{
			StringBuilder sb_debug = new StringBuilder();
			Hashtable first_reception_hash = new Hashtable();
			ReadLoggings(loggings_files, _loggings, first_reception_hash, sb_debug);
			Create_REU_LIST(sb_debug.ToString());
		}

		/// <summary>
		/// Uses the caller's list itself rather than a copy. The existing "firstreception" values
		/// are shown as they are, since nothing re-evaluates them here.
		/// </summary>
		public REU_LIST(List<Hashtable> loggings)
		{
			_loggings = loggings;
			Create_REU_LIST("");
		}

		private void Create_REU_LIST(string debug_str)
		{
			// The controls must exist before the font and radio-button lines below touch them.
			InitializeComponent();

			// The font file must sit beside the executable, because Families[0] is read right
			// after loading it.
			this.fontCollection.AddFontFile(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\SegoeUIMono-Regular.TTF");
			FontFamily family = fontCollection.Families[0];
			// Mono's libgdiplus cannot measure a font made on a private collection's family
			// (FontFamilyNotFound), so the fonts are made by the family's name, which the installed
			// font of that name answers.
			richLoggings.Font = new Font(family.Name, 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			triStateTreeView1.Font = new Font(family.Name, 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);

			// Recorded before the radio button is checked, because setting Checked fires
			// radioSortByAzimuth_CheckedChanged, whose cancel path restores this field. That first
			// rebuild runs on a still-empty tree and leaves the report blank.
			_checkedRadioButton = radioSortByQRG;
			radioSortByQRG.Checked = true;

			richDebug.Text = debug_str;

			// Built after the handlers are wired. New leaves start unchecked, so the report stays
			// empty until the user checks something.
			MakeTreeView();

			// Blocks until the user closes the window.
			ShowDialog();

		}

		/// <summary>
		/// Reads one logging, gives it its list position as "numberinlist", and updates its
		/// station's earliest-reception record before appending it. A null from
		/// CommonFunctions.ReadLoggingToHashtable skips the file without changing either
		/// collection.
		/// </summary>
		private static void ReadLogging(string file, List<Hashtable> loggings, Hashtable first_reception_hash, StringBuilder sb_debug)
		{
			Hashtable hash = CommonFunctions.ReadLoggingToHashtable(file, sb_debug);

			if (hash == null)
			{
				return;
			}

			// Taken before the Add below, so the first logging gets "0", the next "1", and so on.
			string index = loggings.Count.ToString();
			hash.Add("numberinlist", index);

			string station_key = GetHashStringForStation(hash);
			object entry = first_reception_hash[station_key];
			if (entry == null)
			{
				first_reception_hash.Add(station_key, new FirstReceptionInfo(GetDateTime(hash), index));
			}
			else
			{
				FirstReceptionInfo first_reception = (FirstReceptionInfo)entry;
				DateTime dt = GetDateTime(hash);
				// A positive result means the stored time is later than this logging, so the
				// record restarts with only this index. An equal time adds this index; an earlier
				// stored time leaves the record alone. Example: a station logged at 10:05 (index
				// 0) and then at 09:40 (index 1) ends as 09:40 with {1}.
				int cmp = first_reception._dateTime.CompareTo(dt);
				if (cmp > 0)
				{
					first_reception._dateTime = dt;
					first_reception._numbersInList.Clear();
					first_reception._numbersInList.Add(index);
				}
				else if (cmp == 0)
				{
					first_reception._numbersInList.Add(index);
				}
			}

			loggings.Add(hash);

		}

		/// <summary>
		/// Rewrites the flag of every logging: "Y" when its time equals its station's earliest
		/// time, "" otherwise. Adding an earlier logging later therefore clears the "Y" of the old
		/// one, and two loggings at the same earliest minute both get "Y". Loggings whose key has
		/// no record keep whatever flag they had.
		/// </summary>
		private static void UpdateFirstReceptionInfo(List<Hashtable> loggings, Hashtable first_reception_hash)
		{
			for (int i = 0; i < loggings.Count; i++)
			{
				string station_key = GetHashStringForStation(loggings[i]);
				object entry = first_reception_hash[station_key];
				if (entry != null)
				{
					FirstReceptionInfo first_reception = (FirstReceptionInfo)entry;
					DateTime dt = GetDateTime(loggings[i]);
					if (first_reception._dateTime.CompareTo(dt) == 0)
					{
						if (loggings[i].ContainsKey("firstreception"))
						{
							loggings[i]["firstreception"] = "Y";
						}
						else
						{
							loggings[i].Add("firstreception", "Y");
						}
					}
					else
					{
						if (loggings[i].ContainsKey("firstreception"))
						{
							loggings[i]["firstreception"] = "";
						}
						else
						{
							loggings[i].Add("firstreception", "");
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds one file to an existing list and then re-flags the whole list, since the new
		/// logging may become a station's first reception.
		/// </summary>
		public static void ReadAndAddLoggingToExistingList(string file, List<Hashtable> loggings, Hashtable first_reception_hash, StringBuilder sb_debug)
		{
			ReadLogging(file, loggings, first_reception_hash, sb_debug);
			UpdateFirstReceptionInfo(loggings, first_reception_hash);
		}

		/// <summary>
		/// Clears the list but not first_reception_hash, so records from earlier calls that used
		/// the same table still count as earlier receptions. Flags are set once after all files are
		/// read, when each station's earliest time is final.
		/// </summary>
		public static void ReadLoggings(string[] loggings_files, List<Hashtable> loggings, Hashtable first_reception_hash, StringBuilder sb_debug)
		{
			loggings.Clear();
			foreach (string logging in loggings_files)
			{
				ReadLogging(logging, loggings, first_reception_hash, sb_debug);
			}

			UpdateFirstReceptionInfo(loggings, first_reception_hash);
		}

		/// <summary>
		/// Builds a three-level tree: year-first date, then time, then one leaf per logging whose
		/// Tag is the logging's Hashtable. The report, selection and file actions all find loggings
		/// only through these leaf Tags.
		/// </summary>
		private void MakeTreeView()
		{
			Hashtable date_hash = new Hashtable(); // hash of date_string => hash of time_string
			foreach (Hashtable logging in _loggings)
			{
				string khz_string = (string)logging["khz"];
				string date = ForwardDateToReverseDate((string)logging["date"]);
				string time = (string)logging["time"];
				string id = (string)logging["id"];
				string qrg = (string)logging["qrg"];
				string itu = ((string)logging["itu"]);
				string distance_label = (string)logging["distance"];
				// "qrg" must be an integer string, or Convert.ToInt32 throws and the tree is not
				// built.
				int qrg_in_herz = Convert.ToInt32(qrg);
				int sideband;
				CommonFunctions.GetSideBandInHerz(khz_string, qrg_in_herz, out sideband);
				string sideband_string = sideband.ToString();

				// Pads one-digit hours, turning "8:03" into "08:03", so times sort correctly as
				// strings.
				if (time.Length == 4)
				{
					time = "0" + time;
				}

				distance_label += "km";

				object o = date_hash[date];
				Hashtable time_hash;
				if (o == null)
				{
					time_hash = new Hashtable();
					date_hash.Add(date, time_hash);
				}
				else
				{
					time_hash = (Hashtable)o;
				}

				object o2 = time_hash[time];

				List<KeyValuePair<string, Hashtable>> pair_list;
				if (o2 == null)
				{
					pair_list = new List<KeyValuePair<string, Hashtable>>();
					time_hash.Add(time, pair_list);
				}
				else
				{
					pair_list = (List<KeyValuePair<string, Hashtable>>)o2;
				}

				// Leaf text: kHz left-aligned in 10 characters, sideband and ID right-aligned in
				// 6, ITU in brackets in 3, and distance with "km" in 7.
				pair_list.Add(new KeyValuePair<string, Hashtable>(
					string.Format("{0, -10} {1, 6} {2, 6} [{3, 3}] {4, 7}", khz_string, sideband_string, id, itu, distance_label), logging));
			}

			string[] dates = new string[date_hash.Count];
			date_hash.Keys.CopyTo(dates, 0);
			Array.Sort(dates);
			triStateTreeView1.Nodes.Clear();
			foreach (string date in dates)
			{
				TreeNode date_node = triStateTreeView1.Nodes.Add(date);
				Hashtable time_hash = (Hashtable)date_hash[date];

				string[] times = new string[time_hash.Count];
				time_hash.Keys.CopyTo(times, 0);
				Array.Sort(times);
				foreach (string time in times)
				{
					TreeNode time_node = date_node.Nodes.Add(time);
					List<KeyValuePair<string, Hashtable>> pair_list =
						(List<KeyValuePair<string, Hashtable>>)time_hash[time];

					// Orders leaves by their label, so within one minute they run by kHz text
					// first. Identical references and nulls are settled before CompareTo, so
					// CompareTo is never called on a null.
					pair_list.Sort((KeyValuePair<string, Hashtable> x, KeyValuePair<string, Hashtable> y) =>
					{
						if (ReferenceEquals(x.Key, y.Key))
						{
							return 0;
						}

						if (x.Key == null)
						{
							return -1;
						}

						if (y.Key == null)
						{
							return 1;
						}

						return x.Key.CompareTo(y.Key);
					});

					foreach (KeyValuePair<string, Hashtable> pair in pair_list)
					{
						time_node.Nodes.Add(pair.Key);
						time_node.Nodes[time_node.Nodes.Count - 1].Tag = pair.Value;
					}
				}
			}
		}

		/// <summary>
		/// Joins the trimmed QTH, antenna and receiver with underscores; missing fields become
		/// empty parts.
		/// </summary>
		private static string GetEquipmentHashKey(Hashtable hash)
		{
			string rxqth = GetValueNotNull(hash, "rxqth");
			string antenna = GetValueNotNull(hash, "antenna");
			string receiver = GetValueNotNull(hash, "receiver");

			return rxqth + "_" + antenna + "_" + receiver;
		}

		/// <summary>
		/// Collects the distinct site combinations among checked leaves and writes them above the
		/// report. One combination gives three lines; several give a numbered list and set
		/// is_multiple_equipment, which adds the RX column. With nothing checked, only a blank line
		/// is written. AddToLog numbers rows by walking equipment_hash.Values in the same order, so
		/// list numbers and row numbers agree.
		/// </summary>
		private void AddRXStationInfo(StringBuilder sb, out bool is_multiple_equipment, out Hashtable equipment_hash)
		{
			equipment_hash = new Hashtable();
			foreach (var node0 in triStateTreeView1.Nodes)
			{
				foreach (var node1 in ((TreeNode)node0).Nodes)
				{
					foreach (var node2 in ((TreeNode)node1).Nodes)
					{
						TreeNode node = (TreeNode)node2;
						if (node.Checked)
						{
							string rxqth = GetValueNotNull((Hashtable)node.Tag, "rxqth");
							string antenna = GetValueNotNull((Hashtable)node.Tag, "antenna");
							string receiver = GetValueNotNull((Hashtable)node.Tag, "receiver");

							string key = GetEquipmentHashKey((Hashtable)node.Tag);

							if (equipment_hash[key] == null)
							{
								equipment_hash.Add(key, new RXSite(rxqth, antenna, receiver));
							}
						}
					}
				}
			}

			is_multiple_equipment = false;

			if (equipment_hash.Values.Count == 1)
			{
				foreach (var tmp in equipment_hash.Values)
				{
					RXSite rx_site = (RXSite)tmp;
					sb.AppendLine(string.Format("Receiver QTH: {0}", rx_site._qth));
					sb.AppendLine(string.Format("Receiver: {0}", rx_site._rx));
					sb.AppendLine(string.Format("Antenna: {0}", rx_site._antenna));
				}
			}
			else if (equipment_hash.Values.Count > 1)
			{
				sb.AppendLine("Multiple combination of QTH/RX/Antenna used:");
				int i = 1;
				foreach (var tmp in equipment_hash.Values)
				{
					RXSite rx_site = (RXSite)tmp;
					sb.AppendLine(string.Format("{0, 2}: {1, 8} / {2} / {3}",
							i, rx_site._qth, rx_site._rx, rx_site._antenna));

					i++;
				}
				is_multiple_equipment = true;
			}

			sb.AppendLine();
		}

		/// <summary>
		/// Formats the column titles with the bordered format string and frames them. The frame is
		/// a top line of a space, underscores and a space, then an empty bordered line, the titles,
		/// and an underscored bottom line, each as long as the title line. For a 50-character title
		/// line, each frame line has 48 inner characters between its two ends.
		/// </summary>
		private void AddTableHeader(string format_string, StringBuilder sb)
		{
			string header_string = string.Format(format_string, "DD.MM.YYYY", "HHmm", "KHZ", "ID", "LSB", "USB", "Sec.", "Power",
				"Km", "Azi", "RX", "New", "ITU", "QTH", "Comment", "dB", "REU", "REU Last");

			string begin_table = " ";
			for (int i = 0; i < header_string.Length - 2; i++)
			{
				begin_table += "_";
			}
			begin_table += " ";

			string first_string_portion = "|";
			for (int i = 0; i < header_string.Length - 2; i++)
			{
				first_string_portion += " ";
			}
			first_string_portion += "|";

			string end_table = "|";
			for (int i = 0; i < header_string.Length - 2; i++)
			{
				end_table += "_";
			}
			end_table += "|";

			sb.AppendLine(begin_table);
			sb.AppendLine(first_string_portion);
			sb.AppendLine(header_string);
			sb.AppendLine(end_table);
			sb.AppendLine();
		}

		/// <summary>
		/// Placeholder indices are fixed to AddToLog's argument order (0 date through 17 last REU
		/// log). Columns that are switched off are left out, and string.Format ignores the unused
		/// arguments. The order of the Append calls, not the indices, sets the column order, which
		/// is why dB (15) comes before RX (10).
		/// </summary>
		private string GetFormatString(int max_id_len, int max_qth_len, int max_comment_len, int max_itu_len, bool is_multiple_equipment)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("{0, -10} {1, 5} {2, 6} {3, ");
			// The ID column is right-aligned and one wider than the longest checked ID.
			sb.Append((max_id_len + 1).ToString());
			sb.Append("}");
			if (checkSidebands.Checked)
			{
				sb.Append(" {4, 6}");
				sb.Append(" {5, 6}");
			}
			if (checkMeasuredSec.Checked)
			{
				sb.Append(" {6, 7}");
			}
			if (checkPower.Checked)
			{
				sb.Append(" {7, 6}");
			}
			if (checkDistance.Checked)
			{
				sb.Append(" {8, 6}");
			}
			if (checkAzimuth.Checked)
			{
				sb.Append(" {9, 4}");
			}
			if (checkLevelDB.Checked)
			{
				sb.Append(" {15, 4}");
			}
			if (is_multiple_equipment)
			{
				sb.Append(" {10, 4}");
			}
			if (checkNew.Checked)
			{
				sb.Append(" {11, 4}");
			}
			if (checkREULogs.Checked)
			{
				sb.Append(" {16, 4}");
			}
			if (checkLastREULog.Checked)
			{
				sb.Append(" {17, 10}");
			}
			if (checkITU.Checked)
			{
				// Left-aligned and one wider than max_itu_len, which already includes 3 for the
				// ITU code. With state "TX" that is 2 + 3 + 1 = 6, the length of "USA-TX".
				sb.Append("  {12, -" + (max_itu_len + 1).ToString() + "}");
			}
			if (checkQTH.Checked)
			{
				sb.Append(" {13, -" + (max_qth_len + 1).ToString() + "}");
			}
			if (checkComment.Checked)
			{
				sb.Append(" {14, -" + (max_comment_len).ToString() + "}");
			}

			return sb.ToString();
		}

		/// <summary>
		/// Missing or null fields read as empty, and present ones are trimmed. The value must be a
		/// string, or the cast throws.
		/// </summary>
		private static string GetValueNotNull(Hashtable hash, string key)
		{
			string value = (string)hash[key];
			if (value == null)
			{
				return "";
			}
			return value.Trim();
		}

		/// <summary>
		/// Writes one report row for an LSB/USB pair. Key is the LSB logging and Value the USB one,
		/// and either may be null. Every field except the two sideband columns comes from the LSB
		/// logging when there is one.
		/// </summary>
		private void AddToLog(KeyValuePair<Hashtable, Hashtable> pair, string format_string, Hashtable equipment_hash, StringBuilder sb)
		{
			Hashtable logging = pair.Key;
			if (logging == null)
			{
				logging = pair.Value;
			}

			string date = (string)logging["date"];
			string time = GetREUTimeString((string)logging["time"]);
			string khz = GetShortKHZString((string)logging["khz"]);
			string id = GetValueNotNull(logging, "id");
			string itu = "";
			// The state or province is appended after a dash only when present, so a logging
			// without one shows the bare ITU.
			if (checkITU.Checked)
			{
				itu = GetValueNotNull(logging, "itu");
				if (logging["s/p"] != null && ((string)logging["s/p"]).Trim() != "")
				{
					itu += "-" + ((string)logging["s/p"]).Trim();
				}
			}

			string qth = checkQTH.Checked ? GetValueNotNull(logging, "qth") : "";
			string pwr = checkPower.Checked ? GetValueNotNull(logging, "pwr") : "";
			string dis = checkDistance.Checked ? GetValueNotNull(logging, "distance") : "";
			string az = checkAzimuth.Checked ? GetValueNotNull(logging, "azimuth") : "";
			string com = checkComment.Checked ? GetValueNotNull(logging, "comment") : "";
			string measured_sec = "";
			string signaldb = checkLevelDB.Checked ? GetValueNotNull(logging, "signaldb_5_95") : "";
			string logs = checkREULogs.Checked ? GetValueNotNull(logging, "logs") : "";
			string lastlog = checkLastREULog.Checked ? GetValueNotNull(logging, "last logged") : "";

			// A value that parses is shown with one decimal, so "12.345" becomes "12.3"; anything
			// else is printed as read.
			if (signaldb.Length > 0)
			{
				float f;
				if (float.TryParse(signaldb, out f))
				{
					signaldb = f.ToString("F1");
				}
			}

			// While this column is on, every checked logging needs a numeric "measuredinterval",
			// or Convert.ToSingle throws. The value is shown with two decimals.
			if (checkMeasuredSec.Checked)
			{
				float f1 = Convert.ToSingle(GetValueNotNull(logging, "measuredinterval"));
				float f2 = Convert.ToSingle(GetValueNotNull(logging, "measuredinterval"));
				if (f1 > f2)
				{
					measured_sec = f2.ToString("F2");
				}
				else
				{
					measured_sec = f1.ToString("F2");
				}
			}

			// The LSB column shows the negated GetSideBandInHerz value of the LSB logging, and the
			// USB column shows the value of the USB logging. A side with no logging stays blank.
			string lsb = "", usb = "";
			if (checkSidebands.Checked)
			{
				if (pair.Key != null)
				{
					int qrg_in_herz = Convert.ToInt32((string)pair.Key["qrg"]);
					int sideband;
					CommonFunctions.GetSideBandInHerz(khz, qrg_in_herz, out sideband);
					lsb = (-sideband).ToString();
				}

				if (pair.Value != null)
				{
					int qrg_in_herz = Convert.ToInt32((string)pair.Value["qrg"]);
					int sideband;
					CommonFunctions.GetSideBandInHerz(khz, qrg_in_herz, out sideband);
					usb = (sideband).ToString();
				}
			}

			string key = GetEquipmentHashKey(logging);
			int equipment_number = 1;
			string rxqth = GetValueNotNull(logging, "rxqth");
			string antenna = GetValueNotNull(logging, "antenna");
			string rx = GetValueNotNull(logging, "receiver");

			// Becomes the 1-based position of this logging's site in equipment_hash's enumeration,
			// the same order AddRXStationInfo used for its numbers. With three sites and a match
			// on the second, the row shows 2. It stays 0 only if no site matches.
			int rx_number = 0;
			foreach (RXSite site in equipment_hash.Values)
			{
				if (site._rx == rx && site._antenna == antenna && site._qth == rxqth)
				{
					rx_number = equipment_number;
					break;
				}
				equipment_number++;
			}

			string firstreception = GetValueNotNull(logging, "firstreception");

			sb.AppendLine(
				string.Format(format_string,
				date, time, khz, id, lsb, usb, measured_sec, pwr,
				dis, az, rx_number, firstreception, itu, qth, com, signaldb, logs, lastlog));

		}

		/// <summary>
		/// Scans checked leaves for the widest ID, QTH, comment and state values for
		/// GetFormatString. The fields are cast directly, so every checked logging must carry all
		/// four as strings.
		/// </summary>
		private void GetMaximumFieldLengths(out int id_len, out int qth_len, out int comment_len, out int itu_len)
		{
			id_len = 0;
			qth_len = 0;
			comment_len = 0;
			itu_len = 0;

			foreach (var node0 in triStateTreeView1.Nodes)
			{
				foreach (var node1 in ((TreeNode)node0).Nodes)
				{
					foreach (var node2 in ((TreeNode)node1).Nodes)
					{
						TreeNode node = (TreeNode)node2;
						if (node.Checked)
						{
							int len = ((string)((Hashtable)node.Tag)["id"]).Length;
							if (len > id_len)
							{
								id_len = len;
							}

							len = ((string)((Hashtable)node.Tag)["qth"]).Length;
							if (len > qth_len)
							{
								qth_len = len;
							}

							len = ((string)((Hashtable)node.Tag)["comment"]).Length;
							if (len > comment_len)
							{
								comment_len = len;
							}

							len = ((string)((Hashtable)node.Tag)["s/p"]).Length;
							if (len > itu_len)
							{
								itu_len = len;
							}
						}
					}
				}
			}

			// Adds room for a three-letter ITU code and the dash that AddToLog puts before the
			// state.
			itu_len = itu_len + 3;
		}

		/// <summary>
		/// Builds the station identity used for first receptions, statistics, pairing and the
		/// exclude list: trimmed, lower-cased kHz, ID and ITU joined by underscores. For example, "
		/// 345.000", "XY" and "Abc" give "345.000_xy_abc". "khz" must be present.
		/// </summary>
		public static string GetHashStringForStation(Hashtable hash)
		{
			string khz = ((string)hash["khz"]).Trim().ToLower();
			string itu = GetValueNotNull(hash, "itu").Trim().ToLower();
			string id = GetValueNotNull(hash, "id").Trim().ToLower();
			return string.Format("{0}_{1}_{2}", khz, id, itu);
		}

		/// <summary>
		/// Converts kHz to Hz, accepting a comma decimal separator, and calls the logging LSB when
		/// its "qrg" lies below that carrier. For 345.000 kHz the carrier is 345000 Hz, so a qrg of
		/// 344600 is LSB, while 345000 or above counts as USB.
		/// </summary>
		private bool IsLSB(Hashtable hash)
		{
			float carrier_hz = Convert.ToSingle(((string)hash["khz"]).Trim().Replace(',', '.'), CultureInfo.InvariantCulture) * 1000.0f;
			float qrg = Convert.ToSingle(((string)hash["qrg"]).Trim());
			if (qrg < carrier_hz)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// For each time node, groups the checked leaves by station key into one pair per station.
		/// The first LSB logging fills Key and the first USB logging fills Value; later loggings
		/// for a side that is already filled are dropped. Pairs never span minutes, so a station's
		/// LSB and USB join only when logged at the same date and time.
		/// </summary>
		private void ConvertCheckedLoggingsToLSB_USB_Pair(List<KeyValuePair<Hashtable, Hashtable>> return_list)
		{
			return_list.Clear();

			foreach (var node0 in triStateTreeView1.Nodes)
			{
				foreach (var node1 in ((TreeNode)node0).Nodes)
				{
					Hashtable pairs_by_station = new Hashtable();
					foreach (var node2 in ((TreeNode)node1).Nodes)
					{
						TreeNode node = (TreeNode)node2;
						if (node.Checked)
						{

							Hashtable hash = (Hashtable)node.Tag;
							string key = GetHashStringForStation(hash);
							bool is_lsb = IsLSB(hash);
							object o = pairs_by_station[key];
							if (o != null)
							{
								KeyValuePair<Hashtable, Hashtable> pair = (KeyValuePair<Hashtable, Hashtable>)o;
								if (is_lsb)
								{
									if (pair.Key == null)
									{
										// KeyValuePair is immutable, so the entry is replaced with
										// a new pair that keeps the old other side.
										pairs_by_station.Remove(key);
										pairs_by_station.Add(key, new KeyValuePair<Hashtable, Hashtable>(hash, pair.Value));
									}
								}
								else
								{
									if (pair.Value == null)
									{
										pairs_by_station.Remove(key);
										pairs_by_station.Add(key, new KeyValuePair<Hashtable, Hashtable>(pair.Key, hash));
									}
								}
							}
							else
							{
								if (is_lsb)
								{
									pairs_by_station.Add(key, new KeyValuePair<Hashtable, Hashtable>(hash, null));
								}
								else
								{
									pairs_by_station.Add(key, new KeyValuePair<Hashtable, Hashtable>(null, hash));
								}
							}

						}
					}

					// Hashtable order is not meaningful; SortLoggingsInList reorders the result
					// later.
					foreach (var pair in pairs_by_station.Values)
					{
						return_list.Add((KeyValuePair<Hashtable, Hashtable>)pair);
					}

				}
			}
		}

		/// <summary>
		/// Each comparator reads the LSB logging when present, otherwise the USB one. List.Sort is
		/// not stable, so rows with equal keys can come out in any order. With no radio button
		/// checked, the list keeps its built order.
		/// </summary>
		private void SortLoggingsInList(List<KeyValuePair<Hashtable, Hashtable>> loggings_list)
		{
			if (radioSortByQRG.Checked)
			{
				loggings_list.Sort((KeyValuePair<Hashtable, Hashtable> x, KeyValuePair<Hashtable, Hashtable> y) =>
				{
					string xkey;
					if (x.Key != null)
					{
						// Right-aligning in ten characters makes string order follow numeric
						// order: "    99.000" sorts before "   345.000".
						xkey = string.Format("{0,10}", (string)x.Key["khz"]);
					}
					else
					{
						xkey = string.Format("{0,10}", (string)x.Value["khz"]);
					}
					string ykey;
					if (y.Key != null)
					{
						ykey = string.Format("{0,10}", (string)y.Key["khz"]);
					}
					else
					{
						ykey = string.Format("{0,10}", (string)y.Value["khz"]);
					}

					return xkey.CompareTo(ykey);
				});
			}
			else if (radioSortByTime.Checked)
			{
				loggings_list.Sort((KeyValuePair<Hashtable, Hashtable> x, KeyValuePair<Hashtable, Hashtable> y) =>
				{
					DateTime dt1;
					if (x.Key != null)
					{
						dt1 = GetDateTime(x.Key);
					}
					else
					{
						dt1 = GetDateTime(x.Value);
					}
					DateTime dt2;
					if (y.Key != null)
					{
						dt2 = GetDateTime(y.Key);
					}
					else
					{
						dt2 = GetDateTime(y.Value);
					}

					return dt1.CompareTo(dt2);
				});
			}
			else if (radioSortByITU.Checked)
			{
				loggings_list.Sort((KeyValuePair<Hashtable, Hashtable> x, KeyValuePair<Hashtable, Hashtable> y) =>
				{
					string itu_1;
					if (x.Key != null)
					{
						itu_1 = (string)x.Key["itu"];
					}
					else
					{
						itu_1 = (string)x.Value["itu"];
					}
					string itu_2;
					if (y.Key != null)
					{
						itu_2 = (string)y.Key["itu"];
					}
					else
					{
						itu_2 = (string)y.Value["itu"];
					}

					return itu_1.CompareTo(itu_2);
				});
			}
			else if (radioSortByDistance.Checked)
			{
				loggings_list.Sort((KeyValuePair<Hashtable, Hashtable> x, KeyValuePair<Hashtable, Hashtable> y) =>
				{
					string distance_1;
					if (x.Key != null)
					{
						distance_1 = string.Format("{0,10}", (string)x.Key["distance"]);
					}
					else
					{
						distance_1 = string.Format("{0,10}", (string)x.Value["distance"]);
					}
					string distance_2;
					if (y.Key != null)
					{
						distance_2 = string.Format("{0,10}", (string)y.Key["distance"]);
					}
					else
					{
						distance_2 = string.Format("{0,10}", (string)y.Value["distance"]);
					}

					// The arguments are reversed, so the farthest stations come first.
					return distance_2.CompareTo(distance_1);
				});
			}
			else if (radioSortByAzimuth.Checked)
			{
				loggings_list.Sort((KeyValuePair<Hashtable, Hashtable> x, KeyValuePair<Hashtable, Hashtable> y) =>
				{
					string azimuth_1;
					if (x.Key != null)
					{
						azimuth_1 = string.Format("{0,10}", (string)x.Key["azimuth"]);
					}
					else
					{
						azimuth_1 = string.Format("{0,10}", (string)x.Value["azimuth"]);
					}
					string azimuth_2;
					if (y.Key != null)
					{
						azimuth_2 = string.Format("{0,10}", (string)y.Key["azimuth"]);
					}
					else
					{
						azimuth_2 = string.Format("{0,10}", (string)y.Value["azimuth"]);
					}

					return azimuth_1.CompareTo(azimuth_2);
				});
			}
		}

		/// <summary>
		/// Empty or non-integer distances read as 0. GetDistanceBand puts them in the "unknown
		/// distance" row together with true zero distances.
		/// </summary>
		private static int GetDistance(Hashtable hash)
		{
			string distance_string = GetValueNotNull(hash, "distance");
			int distance = 0;
			if (int.TryParse(distance_string, out distance))
			{
				return distance;
			}
			return 0;
		}

		/// <summary>
		/// Определяет какой дистанции соотвествует rx site (0-999, 1000-1999, 2000-2999, 3000-3999)
		/// 0 -> 0
		/// 1..999 -> 1
		/// 1000..1999 -> 2
		/// 2000..2999 -> 3
		/// </summary>
		private static int GetDistanceBand(Hashtable hash)
		{
			int distance = GetDistance(hash);
			if (distance == 0)
			{
				return 0;
			}
			// Example: 1500 km gives 1500 / 1000 + 1 = 2, shown as "1000-1999"; 999 km gives band
			// 1, shown as "0-999".
			return (distance / 1000) + 1;
		}

		/// <summary>
		/// Builds statistics from one logging per pair, preferring the LSB one: a total under key
		/// -1 plus one NDBStatistics per distance band. It then writes the totals, the sorted ITU
		/// list, the maximum distance and a framed table of bands. "Total loggings" therefore
		/// counts pairs, not files.
		/// </summary>
		private void AddStatisticsHeader(List<KeyValuePair<Hashtable, Hashtable>> loggings_list, StringBuilder sb)
		{
			Hashtable range_stat = new Hashtable();
			NDBStatistics total_stat = new NDBStatistics();
			range_stat.Add(-1, total_stat); // total

			List<int> range_keys = new List<int>(); // номера (ключи) distance в range_stat

			foreach (KeyValuePair<Hashtable, Hashtable> pair in loggings_list)
			{
				Hashtable hash;
				if (pair.Key != null)
				{
					hash = pair.Key;
				}
				else
				{
					hash = pair.Value;
				}

				total_stat.UpdateStatistic(hash);

				int distance_key = GetDistanceBand(hash);
				object o = range_stat[distance_key];
				if (o == null)
				{
					range_keys.Add(distance_key);


					NDBStatistics ndb_stat = new NDBStatistics();
					ndb_stat.UpdateStatistic(hash);
					range_stat.Add(distance_key, ndb_stat);
				}
				else
				{
					((NDBStatistics)o).UpdateStatistic(hash);
				}
			}

			sb.AppendLine(string.Format(" {0, -20} {1, -5}", "Total loggings: ", loggings_list.Count));
			string totals_format;
			if (checkNew.Checked)
			{
				totals_format = " {0, -20} {1, -5} ({2, 5} NEW)";
			}
			else
			{
				totals_format = " {0, -20} {1, -5}";
			}
			sb.AppendLine(string.Format(totals_format, "Total NDBs: ",
				((NDBStatistics)range_stat[-1]).different_ndbs.Count, ((NDBStatistics)range_stat[-1]).count_of_new));

			if (((NDBStatistics)range_stat[-1]).different_itu.Count == ((NDBStatistics)range_stat[-1]).different_itu_with_states.Count)
			{
				sb.AppendLine(string.Format(" {0, -20} {1, -5}", "Total ITUs: ",
					((NDBStatistics)range_stat[-1]).different_itu.Count));
			}
			else
			{
				sb.AppendLine(string.Format(" {0, -20} {1, -5} ({2, 5} states)", "Total ITUs: ",
					((NDBStatistics)range_stat[-1]).different_itu.Count,
					((NDBStatistics)range_stat[-1]).different_itu_with_states.Count));
			}

			string[] itus = new string[((NDBStatistics)range_stat[-1]).different_itu.Count];
			((NDBStatistics)range_stat[-1]).different_itu.CopyTo(itus);
			Array.Sort(itus);
			sb.Append(string.Format(" {0, -20}", "ITUs: "));
			foreach (string itu in itus)
			{
				sb.Append(" ");
				sb.Append(itu);
			}
			sb.AppendLine();

			sb.AppendLine(string.Format(" {0, -20} {1, -5} km", "Max distance: ",
				((NDBStatistics)range_stat[-1]).max_distance.Trim()));

			range_keys.Sort();

			int max_len = 0;
			StringBuilder sb_stat_body = new StringBuilder();

			string band_row_format;
			if (checkNew.Checked)
			{
				band_row_format = " {0, 17} {1, 7} {2, 7}  ";
			}
			else
			{
				band_row_format = " {0, 17} {1, 7} ";
			}

			foreach (int key in range_keys)
			{
				// Each row's length is measured before its line break, so max_len ends up as the
				// widest row and the frame drawn later fits it.
				int row_start = sb_stat_body.Length;
				NDBStatistics ndb_stat = (NDBStatistics)range_stat[key];
				if (key == 0)
				{
					sb_stat_body.Append(string.Format(band_row_format,
						"unknown distance",
						ndb_stat.different_ndbs.Count, ndb_stat.count_of_new));
				}
				else
				{
					// Band key k covers (k-1)*1000 to k*1000-1 km, so key 3 prints "2000-2999".
					sb_stat_body.Append(string.Format(band_row_format,
						string.Format("{0}-{1}", ((key - 1) * 1000), (key * 1000) - 1),
						ndb_stat.different_ndbs.Count, ndb_stat.count_of_new));
				}

				itus = new string[ndb_stat.different_itu.Count];
				ndb_stat.different_itu.CopyTo(itus);
				Array.Sort(itus);
				foreach (string itu in itus)
				{
					sb_stat_body.Append(" ");
					sb_stat_body.Append(itu);
				}

				int row_length = (sb_stat_body.Length - row_start);
				if (row_length > max_len)
				{
					max_len = row_length;
				}
				sb_stat_body.AppendLine();
			}

			// The rows were built in a separate builder because the frame width must be known
			// before the frame is written above them.
			sb.Append(" ");
			for (int i = 0; i < max_len; i++)
			{
				sb.Append("_");
			}
			sb.AppendLine(" ");

			sb.Append("|");
			for (int i = 0; i < max_len; i++)
			{
				sb.Append(" ");
			}
			sb.AppendLine("|");

			string str_head;
			if (checkNew.Checked)
			{
				str_head = "|     Distance, km     NDBs    New   ITUs";
			}
			else
			{
				str_head = "|     Distance, km    NDBs  ITUs";
			}
			sb.Append(str_head);
			for (int i = str_head.Length - 1; i < max_len; i++)
			{
				sb.Append(" ");
			}
			sb.AppendLine("|");

			sb.Append("|");
			for (int i = 0; i < max_len; i++)
			{
				sb.Append("_");
			}
			sb.AppendLine("|");

			sb.AppendLine();
			sb.AppendLine(sb_stat_body.ToString());

		}

		/// <summary>
		/// Removes every pair whose station appears in exclude_list.txt in the loggings directory.
		/// The file is read as code page 1251 with tab-separated kHz, ID and ITU, and lines with
		/// fewer than three fields are ignored. The file must exist, or opening it throws.
		/// </summary>
		private static void ExcludeLoggings(List<KeyValuePair<Hashtable, Hashtable>> loggings_list)
		{
			StreamReader sr = new StreamReader(CommonFunctions.GetLoggingsDirectory() + "\\" + "exclude_list.txt", Encoding.GetEncoding(1251));
			string str = "";
			HashSet<string> stations = new HashSet<string>();
			while ((str = sr.ReadLine()) != null)
			{
				string[] parts = str.Split(new char[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length >= 3)
				{
					Hashtable hash = new Hashtable();
					string khz = parts[0].Trim();
					// Brings kHz to the three-decimal form of the loggings: "345.5" becomes
					// "345.500" and "345" becomes "345.000". Only a value with a single decimal
					// reaches that form.
					if (khz.IndexOf('.') != -1)
					{
						khz = khz + "00";
					}
					else
					{
						khz = khz + ".000";
					}
					hash.Add("khz", khz);
					hash.Add("id", parts[1].Trim());
					hash.Add("itu", parts[2].Trim());
					stations.Add(GetHashStringForStation(hash));
				}
			}
			sr.Close();

			for (int i = 0; i < loggings_list.Count; i++)
			{
				Hashtable logging = loggings_list[i].Key;
				if (logging == null)
				{
					logging = loggings_list[i].Value;
				}

				if (logging == null) continue;

				if (stations.Contains(GetHashStringForStation(logging)))
				{
					loggings_list.RemoveAt(i);
					// Stepping back after RemoveAt makes sure the element that moved into this
					// slot is checked too.
					i--;
				}
			}
		}

		/// <summary>
		/// Rebuilds the whole report text from the current tree checks, column checkboxes and sort
		/// choice; every check, radio and selection handler ends here. An empty selection clears
		/// the report.
		/// </summary>
		private void MakeLoggingsFromTreeView()
		{
			List<KeyValuePair<Hashtable, Hashtable>> loggings_list = new List<KeyValuePair<Hashtable, Hashtable>>();
			ConvertCheckedLoggingsToLSB_USB_Pair(loggings_list);

			if (checkUseExcludeList.Checked)
			{
				ExcludeLoggings(loggings_list);
			}


			if (loggings_list.Count == 0)
			{
				richLoggings.Text = "";
				return;
			}

			StringBuilder sb = new StringBuilder();
			int max_id_len, max_qth_len, max_comment_len, max_itu_len;

			GetMaximumFieldLengths(out max_id_len, out max_qth_len, out max_comment_len, out max_itu_len);

			bool is_multiple_equipment;
			Hashtable equipment_hash;
			// Must run before the format string is built, since it decides whether the RX column
			// exists, and its equipment_hash supplies the row numbers in AddToLog.
			AddRXStationInfo(sb, out is_multiple_equipment, out equipment_hash);

			string format_string = GetFormatString(max_id_len, max_qth_len, max_comment_len, max_itu_len, is_multiple_equipment);

			// Add "|" to begin and end of line
			string format_string_with_border = "| " + format_string + " |";

			// For add to log added KeyValuePair<Hashtable,Hashtable> LSB/USB

			string format_string_without_border = "  " + format_string;

			AddStatisticsHeader(loggings_list, sb);

			AddTableHeader(format_string_with_border, sb);

			// Sorting comes after the statistics and the header, which do not depend on row order.
			SortLoggingsInList(loggings_list);

			// Rows use "  " in place of "| " so their columns line up under the bordered header.
			foreach (KeyValuePair<Hashtable, Hashtable> pair in loggings_list)
			{
				AddToLog(pair, format_string_without_border, equipment_hash, sb);
			}


			richLoggings.Text = sb.ToString();
		}

		/// <summary>
		/// Because the form was shown with ShowDialog, setting DialogResult closes it.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void buttonSaveToFile_Click(object sender, EventArgs e)
		{
			if (saveFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			// Checked first so that a missing folder produces a message box rather than an
			// exception from SaveFile.
			if (!Directory.Exists(Path.GetDirectoryName(saveFileDialog1.FileName)))
			{
				MessageBox.Show(string.Format("Directory did not exists: {0}", Path.GetDirectoryName(saveFileDialog1.FileName)));
				return;
			}

			richLoggings.SaveFile(saveFileDialog1.FileName, RichTextBoxStreamType.PlainText);
		}

		private void buttonCopyToClipboard_Click(object sender, EventArgs e)
		{
			// The text goes through the plain-text save path and is decoded as code page 1251
			// before reaching the clipboard.
			MemoryStream ms = new MemoryStream();
			richLoggings.SaveFile(ms, RichTextBoxStreamType.PlainText);
			ms.Seek(0, SeekOrigin.Begin);
			StreamReader sr = new StreamReader(ms, Encoding.GetEncoding(1251));
			// An empty report, with no logging checked, has nothing to copy.
			string report = sr.ReadToEnd();
			if (report.Length > 0)
				Clipboard.SetText(report);
			sr.Close();
			ms.Close();
		}

		private void buttonSelectAll_Click(object sender, EventArgs e)
		{
			// A Cancel in the manual-edit prompt leaves both the checks and the report untouched.
			if (!CheckForCancelManualChanges()) return;
			// Only the top-level date nodes are set here. The flag stops the resulting AfterCheck
			// events from each rebuilding the report, and one rebuild follows at the end.
			_suppress_update_on_treeview_checked_change = true;
			foreach (var node0 in triStateTreeView1.Nodes)
			{
				((TreeNode)node0).Checked = true;
			}
			_suppress_update_on_treeview_checked_change = false;
			MakeLoggingsFromTreeView();
		}

		private void buttonSelectNone_Click(object sender, EventArgs e)
		{
			if (!CheckForCancelManualChanges()) return;
			_suppress_update_on_treeview_checked_change = true;
			foreach (var node0 in triStateTreeView1.Nodes)
			{
				((TreeNode)node0).Checked = false;
			}
			_suppress_update_on_treeview_checked_change = false;
			MakeLoggingsFromTreeView();
		}

		private void buttonSelectAfterDate_Click(object sender, EventArgs e)
		{
			if (!CheckForCancelManualChanges()) return;
			_suppress_update_on_treeview_checked_change = true;
			DateTime selected_time = dateTimePicker1.Value;
			foreach (var node0 in triStateTreeView1.Nodes)
			{
				foreach (var node1 in ((TreeNode)node0).Nodes)
				{
					foreach (var node2 in ((TreeNode)node1).Nodes)
					{
						TreeNode node = (TreeNode)node2;
						// Checks each leaf whose time from CommonFunctions.GetLogTimeForLogging is
						// at or after the picker value and unchecks the rest; the picker's button
						// is labelled UTC.
						if (CommonFunctions.GetLogTimeForLogging((Hashtable)node.Tag) >= selected_time)
						{
							node.Checked = true;
						}
						else
						{
							node.Checked = false;
						}
					}
				}
			}
			_suppress_update_on_treeview_checked_change = false;
			MakeLoggingsFromTreeView();
		}

		private void triStateTreeView1_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// When IsIgnoreClickAction is false, a Cancel in the prompt stops the rebuild, but the
			// node keeps its new check state.
			if (!triStateTreeView1.IsIgnoreClickAction && !CheckForCancelManualChanges()) return;
			if (!_suppress_update_on_treeview_checked_change)
			{
				MakeLoggingsFromTreeView();
			}
		}

		/// <summary>
		/// Shared by all column checkboxes. On Cancel the box is flipped back with this handler
		/// detached, so the revert neither prompts again nor rebuilds.
		/// </summary>
		private void checkSidebands_CheckedChanged(object sender, EventArgs e)
		{
			if (!CheckForCancelManualChanges())
			{
				((CheckBox)sender).CheckedChanged -= checkSidebands_CheckedChanged;
				((CheckBox)sender).Checked = !((CheckBox)sender).Checked;
				((CheckBox)sender).CheckedChanged += checkSidebands_CheckedChanged;
				return;
			}
			MakeLoggingsFromTreeView();
		}

		private void checkEditManually_CheckedChanged(object sender, EventArgs e)
		{
			// Edit mode makes the report writable and disables every control that would rebuild
			// it. Leaving edit mode re-enables them but keeps any recorded edit, so the next
			// rebuild still asks.
			richLoggings.ReadOnly = !checkEditManually.Checked;
			if (checkEditManually.Checked)
			{
				richLoggings.BackColor = Color.White;
				panel2.Enabled = false;
				groupBox1.Enabled = false;
				triStateTreeView1.Enabled = false;
				buttonSelectAll.Enabled = false;
				buttonSelectNone.Enabled = false;
			}
			else
			{
				richLoggings.BackColor = SystemColors.Control;
				panel2.Enabled = true;
				groupBox1.Enabled = true;
				triStateTreeView1.Enabled = true;
				buttonSelectAll.Enabled = true;
				buttonSelectNone.Enabled = true;
			}
		}

		private void richLoggings_TextChanged(object sender, EventArgs e)
		{
			// Only changes made in edit mode count, so the program's own rebuilds while the box is
			// read-only never mark the report as edited.
			if (checkEditManually.Checked)
			{
				_was_manually_edited = true;
			}
		}

		private bool CheckForCancelManualChanges()
		{
			// Returns true when nothing was edited, or when the user agrees to lose the edits,
			// which also clears the mark. Cancel returns false and keeps the mark, so the next
			// attempt asks again.
			if (_was_manually_edited)
			{
				if (MessageBox.Show("You made manual changes in log-table. All manual changes will be lost. Are you sure?",
					"Manual changes was made!", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
				{
					return false;
				}
				_was_manually_edited = false;
			}
			return true;
		}

		/// <summary>
		/// Shared by all five sort radio buttons. A switch also fires it for the button losing its
		/// check, which the first test ignores. On Cancel both buttons' handlers are detached while
		/// the previous button is rechecked, so the revert causes no prompt or rebuild.
		/// </summary>
		private void radioSortByAzimuth_CheckedChanged(object sender, EventArgs e)
		{
			if (!((RadioButton)sender).Checked) return;
			if (!CheckForCancelManualChanges())
			{
				((RadioButton)sender).CheckedChanged -= radioSortByAzimuth_CheckedChanged;
				_checkedRadioButton.CheckedChanged -= radioSortByAzimuth_CheckedChanged;
				_checkedRadioButton.Checked = true;
				((RadioButton)sender).Checked = false;
				_checkedRadioButton.CheckedChanged += radioSortByAzimuth_CheckedChanged;
				((RadioButton)sender).CheckedChanged += radioSortByAzimuth_CheckedChanged;
				return;
			}
			_checkedRadioButton = (RadioButton)sender;
			MakeLoggingsFromTreeView();
		}

		/// <summary>
		/// Используется только для разстановки файлов по папкам, которые не соответствуют диапазонам.
		/// все эти файлы будут добавлены в папки.
		/// </summary>
		private void buttonSortBySubdirs_Click(object sender, EventArgs e)
		{
			string loggings_dir = CommonFunctions.GetLoggingsDirectory();

			foreach (Hashtable hash in _loggings)
			{
				string log_file = (string)hash["path"];
				string log_dir = Path.GetDirectoryName(log_file);
				string current_subdir = Path.GetFileName(log_dir);

				string target_subdir = Log.GetSubdirectoryNameForLogging((string)hash["khz"]);

				// Compared by folder name only, so a logging already in a folder of that name
				// stays where it is.
				if (target_subdir != current_subdir)
				{
					string new_path = loggings_dir + @"\" + target_subdir;
					string old_log_file = Path.Combine(log_dir, (Path.GetFileNameWithoutExtension(log_file) + ".log"));
					string old_spec_file = Path.Combine(log_dir, (Path.GetFileNameWithoutExtension(log_file) + ".spectrum"));
					string old_png_file = Path.Combine(log_dir, (Path.GetFileNameWithoutExtension(log_file) + ".png"));

					string new_log_file = Path.Combine(new_path, (Path.GetFileNameWithoutExtension(log_file) + ".log"));
					string new_spec_file = Path.Combine(new_path, (Path.GetFileNameWithoutExtension(log_file) + ".spectrum"));
					string new_png_file = Path.Combine(new_path, (Path.GetFileNameWithoutExtension(log_file) + ".png"));

					if (!Directory.Exists(new_path))
					{
						Directory.CreateDirectory(new_path);
					}

					// Files move only when all three exist. If any target already exists, its path
					// (spectrum first, then png, then log) is written to the debug pane and none
					// of the three move. The "path" fields in _loggings are not updated.
					if (File.Exists(old_log_file) && File.Exists(old_png_file) && File.Exists(old_spec_file))
					{
						if (File.Exists(new_spec_file))
						{
							richDebug.AppendText(new_spec_file + "\r\n");
						}
						else if (File.Exists(new_png_file))
						{
							richDebug.AppendText(new_png_file + "\r\n");
						}
						else if (File.Exists(new_log_file))
						{
							richDebug.AppendText(new_log_file + "\r\n");
						}
						else
						{
							File.Move(old_spec_file, new_spec_file);
							File.Move(old_png_file, new_png_file);
							File.Move(old_log_file, new_log_file);
						}
					}
				}
			}
		}

		private void buttonChangeAntenna_Click(object sender, EventArgs e)
		{
			foreach (var node0 in triStateTreeView1.Nodes)
			{
				foreach (var node1 in ((TreeNode)node0).Nodes)
				{
					foreach (var node2 in ((TreeNode)node1).Nodes)
					{
						TreeNode node = (TreeNode)node2;
						if (node.Checked)
						{
							// For each checked leaf, copies the logging file to a ".backup" file
							// beside it, then rewrites the original from that backup with the
							// antenna value taken from the text box.
							string log_file = (string)((Hashtable)node.Tag)["path"];
							string backup_file = log_file + ".backup";
							// The backup is overwritten on each run, so a second run keeps the
							// already-changed file as its backup.
							File.Copy(log_file, backup_file, true);

							StreamWriter sw = new StreamWriter(log_file, false, Encoding.GetEncoding(1251));
							StreamReader sr = new StreamReader(backup_file, Encoding.GetEncoding(1251));
							string str = "";
							while ((str = sr.ReadLine()) != null)
							{
								if (str.Trim() == "") continue;
								string[] parts = str.Split('\t');
								// Only lines with exactly two tab-separated fields are written
								// back. Blank lines and lines with any other field count are left
								// out of the rewritten file, though the backup keeps them.
								if (parts.Length == 2)
								{
									if (parts[0].ToLower().Trim() == "antenna")
									{
										sw.WriteLine(string.Format("{0}\t{1}", parts[0], textNewAntennaName.Text));
									}
									else
									{
										sw.WriteLine(str);
									}
								}
							}
							sw.Close();
							sr.Close();
						}
					}
				}
			}
		}


		/// <summary>
		/// Test for saving small images
		/// </summary>
		private void buttonSaveSmallPix_Click(object sender, EventArgs e)
		{
			if (folderBrowserDialog1.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			string dir = folderBrowserDialog1.SelectedPath;

			// Counts the PNGs rendered from checked leaves into the chosen folder, for the final
			// message.
			int saved_count = 0;
			foreach (var node0 in triStateTreeView1.Nodes)
			{
				foreach (var node1 in ((TreeNode)node0).Nodes)
				{
					foreach (var node2 in ((TreeNode)node1).Nodes)
					{
						TreeNode node = (TreeNode)node2;
						if (node.Checked)
						{
							Hashtable hash = (Hashtable)node.Tag;
							// Builds the name from kHz, ID, ITU, qrg, date and time; characters
							// not allowed in file names, such as the ':' of the time, become '-'.
							string file_name = string.Format("{0}_{1}_{2}_{3}hz_{4}_{5}.png", hash["khz"], hash["id"], hash["itu"], hash["qrg"], hash["date"], hash["time"]);
							foreach (char invalid_char in Path.GetInvalidFileNameChars())
							{
								file_name = file_name.Replace(invalid_char, '-');
							}

							string itu = (string)hash["itu"];
							// Only these three ITUs get the state added in the caption.
							if (itu.ToLower() == "usa" || itu.ToLower() == "can" || itu.ToLower() == "aus")
							{
								itu = itu + "-" + (string)hash["s/p"];
							}

							// "measuredinterval" must be numeric; the caption shows it with three
							// decimals.
							string caption = string.Format("{0} {1} [{2} {3}] {4} km {5}° \t<{6} Hz>\t {7} seconds",
								hash["khz"], hash["id"], itu, hash["qth"], hash["distance"], hash["azimuth"], hash["qrg"], ((float)Convert.ToSingle((string)hash["measuredinterval"])).ToString("F3"));

							StringFormat string_format = new StringFormat();

							DirectBitmap sonogram = DrawingUtils.GetConvolutionSonogramForLoadedLogging(hash, true, 20, 5, 0);
							// The canvas is 800 pixels wide, with 20 pixels above the sonogram for
							// the caption line.
							DirectBitmap image = new DirectBitmap(800, sonogram.Height + 20);
							Graphics g = Graphics.FromImage(image.Bitmap);
							g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
							g.FillRectangle(Brushes.White, 0, 0, image.Width, image.Height);
							Font font = new Font("Franklin Gothic Medium", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
							g.DrawString(caption, font, Brushes.RoyalBlue, 3, 3, string_format);
							// Wider sonograms are squeezed to 800 pixels while keeping their
							// height; narrower ones are drawn at natural size from the left edge.
							if (sonogram.Width > image.Width)
							{
								g.DrawImage(sonogram.Bitmap, 0, 20, image.Width, sonogram.Height);
							}
							else
							{
								g.DrawImage(sonogram.Bitmap, 0, 20);
							}
							string file = Path.Combine(dir, file_name);
							image.Bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
							g.Dispose();
							font.Dispose();
							sonogram.Dispose();
							image.Dispose();

							saved_count++;
						}
					}
				}
			}
			MessageBox.Show(string.Format("Saved {0} png images", saved_count));
		}

		private void button1_Click(object sender, EventArgs e)
		{
			List<string> lines_without_logging = new List<string>();
			foreach (string str in textCheckForNew.Lines)
			{
				// Each line needs at least four space-separated fields, with kHz third and ID
				// fourth; shorter lines, such as a blank one, are skipped. "00" is appended to
				// match the stored three-decimal kHz. Lines with no matching logging are listed.
				string[] parts = str.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length < 4)
					continue;
				string khz = parts[2].Trim() + "00";
				string id = parts[3].Trim().ToLower();

				bool found = false;
				// IDs match ignoring case and surrounding spaces, but kHz must match exactly after
				// trimming, so "345.0" from the text only meets "345.000". Every logging must have
				// "id" and "khz".
				foreach (Hashtable hash in _loggings)
				{
					string logging_id = (hash["id"] as string).Trim().ToLower();
					string logging_khz = (hash["khz"] as string).Trim();

					if (id == logging_id && khz == logging_khz)
					{
						found = true;
						break;
					}
				}

				if (!found)
				{
					lines_without_logging.Add(str);
				}
			}

			StringBuilder sb = new StringBuilder();
			foreach (string str in lines_without_logging)
			{
				sb.AppendLine(str);
			}

			// An empty message box means every line found a logging.
			MessageBox.Show(sb.ToString());
		}
	}
}
