using System.Windows.Forms;

namespace FFTSpectrumViewer
{
    /// <summary>
    /// The second window of two-window mode. NDBOneForm moves its waterfall, scales, received
    /// sonogram and received data chart in here and back; it also handles the closing.
    /// </summary>
    public partial class SpectrumWindow : Form
    {
        public SpectrumWindow()
        {
            InitializeComponent();
        }
    }
}
