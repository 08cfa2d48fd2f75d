/*
 * A fixed-size dialog showing the program's description; its OK button, also the Enter key, closes
 * it.
 */
using System.Windows.Forms;

namespace FFTSpectrumViewer
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
        }
    }
}
