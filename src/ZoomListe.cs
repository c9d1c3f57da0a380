using System.Windows.Forms;

namespace ObneRex
{
    public partial class ZoomListe : Form
    {
        /// <summary>
        /// The palette fills Zoom with the drawing's views and their stored checks; Close_OK
        /// stores the checks and hides the list. It is shown again and again, never closed.
        /// </summary>
        public ZoomListe()
        {
            InitializeComponent();
        }
    }
}
