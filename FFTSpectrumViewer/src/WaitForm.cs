using System.Windows.Forms;

namespace FFTSpectrumViewer
{
    /// <summary>
    /// Shown modal while a frequency range loads; the loading thread fills progressBar1 and closes
    /// it.
    /// </summary>
    public partial class WaitForm : Form
    {
        public WaitForm()
        {
            InitializeComponent();
        }
    }
}
