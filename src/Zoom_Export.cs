using System.Windows.Forms;

namespace ObneRex
{
    public partial class Zoom_Export : Form
    {
        /// <summary>
        /// The palette lists the other open drawings in Z_EXP_Listbox; Z_EXP_Export copies the
        /// view into the one picked, Z_EXP_Abbruch hides the dialog. It is never closed.
        /// </summary>
        public Zoom_Export()
        {
            InitializeComponent();
        }
    }
}
