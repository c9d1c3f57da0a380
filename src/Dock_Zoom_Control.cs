using System.Windows.Forms;

namespace ObneRex
{
    public partial class Dock_Zoom_Control : UserControl
    {
        /// <summary>
        /// One panel of the Zoompalette: the thumbnails in FlowLayoutPanel, the panel's menu
        /// Menue_Panel and each thumbnail's menu Menue_PicBox. Dock_Zoom_Palette fills it.
        /// </summary>
        public Dock_Zoom_Control()
        {
            InitializeComponent();
        }
    }
}
