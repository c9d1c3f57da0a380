/*
 * Shows a small fixed top-most dialog with a text box; its two OK buttons and Abbruch button close
 * it with a result.
 */
using System.Windows.Forms;

namespace ObneRex
{
    public partial class ZNE_Dialog : Form
    {
        public ZNE_Dialog()
        {
            // Creates the public controls that callers read, which stay null until this runs.
            InitializeComponent();
        }
    }
}
