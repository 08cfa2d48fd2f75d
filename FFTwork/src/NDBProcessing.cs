/*
 * Collects conversion settings, checks them against the band of each recording, and then starts
 * one of two conversions. The first converts only the selected recording with
 * IQFileProcessingProcNDB. The second runs CNVReader on a background thread, and CNVReader feeds
 * every listed recording to one CNVWorker. Both report back through ShowSpectrum and
 * UpdateProgress, and the batch reader also calls SetNewFile at the start of each recording. The
 * shared _progress must exist before progress arrives. ProcessingFinished closes either run and
 * re-enables the settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace FFTwork
{
    /// <summary>
    /// FFTwork's main window: takes the settings and sets IQFileProcessingProcNDB (one recording,
    /// with a live spectrum) or CNVReader with CNVWorker (all listed recordings in one run) going.
    /// </summary>
    partial class NDBProcessing : Form
    {
        SpectrumVisualizer _visualizer;
        /// <summary>
        /// Replaced for every single conversion and for every recording in a batch; UpdateProgress
        /// and ProcessingFinished always act on the current instance.
        /// </summary>
        ProgressControl _progress;

        public NDBProcessing(string[] args)
        {
            InitializeComponent();

            _visualizer = new SpectrumVisualizer(chartSpectrum);

            comboFFTSize.SelectedIndex = 5;

            comboPrecision.Items.AddRange(new object[] {
                SpectrumFileProperties.ESpectrumDataType.prec_byte8,
                SpectrumFileProperties.ESpectrumDataType.prec_int16,
                SpectrumFileProperties.ESpectrumDataType.prec_float });
            // Index 1 of the three items added just above selects prec_int16 as the default
            // precision.
            comboPrecision.SelectedIndex = 1;
            // Every EFFTWindowing member is offered, and the first member is the default.
            foreach (EFFTWindowing windowing in Enum.GetValues(typeof(EFFTWindowing)))
            {
                comboWindow.Items.Add(windowing);
            }
            comboWindow.SelectedIndex = 0;
            // The thread count starts at the number of logical processors.
            numericThreads.Value = Environment.ProcessorCount;

            // Paths given on the command line fill the list, so the first of them also sets the
            // output folder and the Hz limits.
            AddRecordings(args);
        }

        /// <summary>
        /// The first recording added gives the output folder and the lower and upper Hz, which
        /// start at the edges of its band.
        /// </summary>
        private void AddRecordings(string[] paths)
        {
            if (paths.Length == 0)
                return;

            // Only the first recording added to an empty list sets these values, so later
            // additions never overwrite the user's folder or limits.
            if (listFiles.Items.Count == 0 && File.Exists(paths[0]))
            {
                textOutputDir.Text = Path.GetDirectoryName(Path.GetFullPath(paths[0]));

                WAVFileReader reader = new WAVFileReader(paths[0]);
                reader.Open();
                // With a QRG of 7000000 and a bandwidth of 192000, upper becomes 7096000 and lower
                // becomes 6904000; the integer division drops the odd hertz of an odd bandwidth.
                numericUpperHz.Value = reader.Properties.HDSDR_QRG_In_Herz + reader.Properties.BandwidthInHerz / 2;
                numericLowerHz.Value = reader.Properties.HDSDR_QRG_In_Herz - reader.Properties.BandwidthInHerz / 2;
                reader.Close();
            }
            // All paths are added even if they do not exist; CheckSettings rejects those when a
            // conversion starts.
            listFiles.Items.AddRange(paths);
            // Selecting the first item gives the single-file Convert button a recording to work
            // on.
            if (listFiles.SelectedIndex < 0)
                listFiles.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns what is wrong with the settings for these recordings, or null when they can be
        /// processed.
        /// </summary>
        private string CheckSettings(string[] paths)
        {
            if (paths.Length == 0)
                return "No recording chosen.";
            if (numericLowerHz.Value >= numericUpperHz.Value)
                return "Lower Hz must be below upper Hz.";

            // Each file is opened only to read its band, and the first failure returns at once, so
            // files after it are not checked.
            foreach (string path in paths)
            {
                if (File.Exists(path) == false)
                    return "File does not exist: " + path;

                WAVFileReader reader = new WAVFileReader(path);
                reader.Open();
                int lowest_hz = reader.Properties.HDSDR_QRG_In_Herz - reader.Properties.BandwidthInHerz / 2;
                int highest_hz = reader.Properties.HDSDR_QRG_In_Herz + reader.Properties.BandwidthInHerz / 2;
                reader.Close();

                // The limits must fit inside every recording's band. For bands 6904000..7096000
                // and 6950000..7150000, only limits within 6950000..7096000 pass.
                if (numericLowerHz.Value < lowest_hz || numericUpperHz.Value > highest_hz)
                    return String.Format("Lower and upper Hz must lie within {0}..{1} Hz, the band of {2}", lowest_hz, highest_hz, path);
            }
            return null;
        }

        private void buttonAddFiles_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                AddRecordings(openFileDialog1.FileNames);
        }

        private void buttonOutputDir_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = textOutputDir.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                textOutputDir.Text = folderBrowserDialog1.SelectedPath;
        }

        /// <summary>
        /// Converts the selected recording, showing its spectrum while it runs.
        /// </summary>
        private void buttonConvert_Click(object sender, EventArgs e)
        {
            // An empty array when nothing is selected makes CheckSettings return "No recording
            // chosen."
            string[] paths = listFiles.SelectedItem == null ? new string[0] : new string[] { (string)listFiles.SelectedItem };
            string error = CheckSettings(paths);
            if (error != null)
            {
                MessageBox.Show(error);
                return;
            }

            IQFileProcessingProcNDB processing = new IQFileProcessingProcNDB(
                paths[0],
                textOutputDir.Text,
                Convert.ToInt32(comboFFTSize.Text),
                (int)numericOverlap.Value,
                (SpectrumFileProperties.ESpectrumDataType)comboPrecision.SelectedItem,
                (EFFTWindowing)comboWindow.SelectedItem,
                (double)numericParam.Value,
                (double)numericParam2.Value,
                (int)numericLowerHz.Value,
                (int)numericUpperHz.Value,
                (int)numericThreads.Value,
                this,
                ShowSpectrum,
                UpdateProgress);

            // Built before StartAsync so that the first UpdateProgress call already has a target.
            _progress = new ProgressControl(progressBar1, labelTime, labelSample, processing.InputProperties.SampleCount, processing.InputProperties.TotalTime.TotalSeconds);
            // Disabled during the run and re-enabled by ProcessingFinished.
            panelSettings.Enabled = false;
            processing.StartAsync(ProcessingFinished);
        }

        /// <summary>
        /// Converts every listed recording in one run; the reader works on its own thread.
        /// </summary>
        private void buttonConvertAll_Click(object sender, EventArgs e)
        {
            // Takes every listed recording in list order, not just the selection.
            string[] paths = listFiles.Items.Cast<string>().ToArray();
            string error = CheckSettings(paths);
            if (error != null)
            {
                MessageBox.Show(error);
                return;
            }

            // FFT size, overlap and FFTs per read go to both the reader and the worker, so both
            // use the same block layout.
            CNVReader reader = new CNVReader(paths, (int)numericFFTsPerRead.Value, Convert.ToInt32(comboFFTSize.Text), (int)numericOverlap.Value, SetNewFile, UpdateProgress);
            // A failed Open returns before the panel is disabled, so the form stays usable.
            if (reader.Open() == false)
                return;

            CNVWorker worker = new CNVWorker(textOutputDir.Text
                , Convert.ToInt32(comboFFTSize.Text), (int)numericOverlap.Value, (SpectrumFileProperties.ESpectrumDataType)comboPrecision.SelectedItem, (EFFTWindowing)comboWindow.SelectedItem, (double)numericParam.Value, (double)numericParam2.Value
                , (int)numericLowerHz.Value, (int)numericUpperHz.Value, checkAreas.Checked, (int)numericArea9k.Value, (int)numericArea10k.Value, (int)numericArea1k.Value, (int)numericAreaSpec.Value, textSpecFreqs.Text
                , this, ShowSpectrum, UpdateProgress
                , (int)numericFFTsPerRead.Value, (int)numericThreads.Value);

            panelSettings.Enabled = false;
            System.Threading.Thread thrd = new System.Threading.Thread(
                () =>
                {
                    // Runs the whole batch on this thread, and ProcessingFinished is marshalled to
                    // the UI thread only after Start returns.
                    reader.Start(worker);
                    Invoke(new MethodInvoker(ProcessingFinished));
                });
            thrd.Start();
        }

        private void ShowSpectrum(string debug_text, float[] values, int central_qrg, float herz_in_point, float max_db)
        {
            // Draws the spectrum and then shows the debug text that came with it.
            _visualizer.Visualize(values, central_qrg, herz_in_point, max_db);
            labelDebug.Text = debug_text;
        }

        /// <summary>
        /// Called by CNVReader from its own thread, and by IQFileProcessingProcNDB already on the
        /// UI thread.
        /// </summary>
        private void UpdateProgress(long current_sample)
        {
            if (InvokeRequired)
            {
                // Invoke waits until the UI thread has applied the value, so the calling thread
                // pauses for every progress update.
                Invoke(new MethodInvoker(() => UpdateProgress(current_sample)));
                return;
            }
            _progress.CurrentSample = current_sample;
        }

        /// <summary>
        /// Called by CNVReader from its own thread at the start of each recording.
        /// </summary>
        private void SetNewFile(string path, long sample_count, double total_seconds)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetNewFile(path, sample_count, total_seconds)));
                return;
            }
            labelDebug.Text = path;
            // A fresh ProgressControl restarts the bar with this recording's sample count and
            // duration.
            _progress = new ProgressControl(progressBar1, labelTime, labelSample, sample_count, total_seconds);
        }

        private void ProcessingFinished()
        {
            // Fills the bar to complete before the settings become editable again.
            _progress.Set100Percents();
            panelSettings.Enabled = true;
        }
    }
}
