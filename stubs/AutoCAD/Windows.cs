// Stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.Windows, Autodesk.AutoCAD.Runtime) and for
// WPF's System.Windows.MessageBox, which does not run under Mono: AutoCAD is not rebuilt.
// The dockable palette is a plain Form with one tab a palette.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
    [Flags]
    public enum PaletteSetStyles
    {
        ShowPropertiesMenu = 1,
        ShowAutoHideButton = 2,
        ShowCloseButton = 4,
        Snappable = 8,
        ShowTabForSingle = 16,
    }

    public class PaletteSet : Form
    {
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };

        public PaletteSet(string name, Guid id)
        {
            Text = name;
            Size = new Size(320, 640);
            Controls.Add(tabs);
            LocationChanged += (s, e) => PaletteSetTitleBarLocationChange?.Invoke(this, e);
            //--- the close button hides the palette, as in AutoCAD
            FormClosing += (s, e) =>
            {
                e.Cancel = e.CloseReason == CloseReason.UserClosing;
                Hide();
            };
        }

        public event EventHandler PaletteSetTitleBarLocationChange;

        public PaletteSetStyles Style { get; set; }

        public void Add(string name, Control control)
        {
            TabPage page = new TabPage(name);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            tabs.TabPages.Add(page);
        }

        public void Activate(int index) => tabs.SelectedIndex = index;
    }
}

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) => GlobalName = globalName;

        public string GlobalName { get; }
    }
}

namespace System.Windows
{
    public static class MessageBox
    {
        public static void Show(string messageBoxText) => System.Windows.Forms.MessageBox.Show(messageBoxText);

        public static void Show(string messageBoxText, string caption) => System.Windows.Forms.MessageBox.Show(messageBoxText, caption);
    }
}
