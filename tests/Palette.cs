using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Windows;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace ObneRex.Tests
{
    //--- The stand-in host started once, as `mono AutoCAD.exe ObneRex.dll` starts it, on one UI
    //--- thread; each test step runs there through the host's command line and the palette's controls.
    internal static class Palette
    {
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        private static readonly SynchronizationContext ui = StartHost();

        private static SynchronizationContext StartHost()
        {
            SynchronizationContext context = null;
            ManualResetEventSlim ready = new ManualResetEventSlim();
            Thread thread = new Thread(() =>
            {
                context = new WindowsFormsSynchronizationContext();
                Host.Start(typeof(Dock_Zoom_Palette).Assembly.Location);
                ready.Set();
                System.Windows.Forms.Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            return context;
        }

        //--- Runs the step on the UI thread and returns the texts of the message boxes it showed:
        //--- a Windows Forms timer finds each open box, records its text and closes it.
        public static List<string> Do(Action step)
        {
            List<string> boxes = new List<string>();
            Exception error = null;
            ui.Send(_ =>
            {
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                        {
                            boxes.Add((string)box.GetType().GetField("msgbox_text", Hidden).GetValue(box));
                            box.Close();
                        }
                    };
                    timer.Start();
                    try { step(); }
                    catch (Exception e) { error = e; }
                }
            }, null);
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return boxes;
        }

        public static T Field<T>(string name) => (T)typeof(Dock_Zoom_Palette).GetField(name, Hidden).GetValue(null);

        public static PaletteSet Set => Field<PaletteSet>("ps");
        public static Dock_Zoom_Control All => Field<Dock_Zoom_Control>("DZP_all");
        public static Dock_Zoom_Control Usr => Field<Dock_Zoom_Control>("DZP_usr");
        public static Document Current => Application.DocumentManager.MdiActiveDocument;

        //--- opens a new drawing in model space holding these views (height 10, 20, …), with the palette shown
        public static Document Drawing(string name, params string[] views)
        {
            Host.Run("OPEN " + name);
            Host.Run("CVPORT 2");
            for (int i = 0; i < views.Length; i++) AddView(Current, views[i], 10 * (i + 1));
            if (Set == null || !Set.Visible) Host.Run("DockZoom");
            Host.Run("VIEW");
            return Current;
        }

        //--- a view that the drawing gets without the palette's knowing
        public static void AddView(Document doc, string name, double height)
        {
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                ViewTable table = (ViewTable)tr.GetObject(doc.Database.ViewTableId, OpenMode.ForWrite);
                table.Add(new ViewTableRecord { Name = name, Height = height, Width = 2 * height });
                tr.Commit();
            }
        }

        //--- the choice for Zoom-Auswahl as the drawing stores it: key=name
        public static string[] Stored(Document doc)
        {
            List<string> stored = new List<string>();
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                DBDictionary named = (DBDictionary)tr.GetObject(doc.Database.NamedObjectsDictionaryId, OpenMode.ForRead);
                if (!named.Contains("ZOOM_PALETTE_DICT")) return stored.ToArray();
                DbDictionaryEnumerator entries = ((DBDictionary)tr.GetObject(named.GetAt("ZOOM_PALETTE_DICT"), OpenMode.ForRead)).GetEnumerator();
                while (entries.MoveNext())
                    stored.Add(entries.Current.Key + "=" + ((Xrecord)tr.GetObject(entries.Current.Value, OpenMode.ForRead)).Data.AsArray()[0].Value);
            }
            return stored.ToArray();
        }

        //--- a copy of what the view holds: the record itself is closed when the transaction ends
        public static ViewTableRecord View(Document doc, string name)
        {
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                ViewTable table = (ViewTable)tr.GetObject(doc.Database.ViewTableId, OpenMode.ForRead);
                if (!table.Has(name)) return null;
                ViewTableRecord view = (ViewTableRecord)tr.GetObject(table[name], OpenMode.ForRead);
                return new ViewTableRecord { Name = view.Name, Height = view.Height, Width = view.Width, Thumbnail = view.Thumbnail };
            }
        }

        public static string[] Names(Dock_Zoom_Control panel) => panel.FlowLayoutPanel.Controls.Cast<Control>().Select(c => c.Name).ToArray();

        public static PictureBox Thumb(string name) => (PictureBox)All.FlowLayoutPanel.Controls[name];

        //--- A real right-click tells the menu its SourceControl; Mono keeps that setter in the
        //--- internal SetSourceControl, so the click on the item is prepared here the same way.
        public static void Click(ToolStripMenuItem item, Control source = null)
        {
            typeof(ContextMenuStrip).GetMethod("SetSourceControl", Hidden).Invoke(item.Owner, new object[] { source });
            item.PerformClick();
        }

        public static void Raise(Control control, string on) => typeof(Control).GetMethod(on, Hidden).Invoke(control, new object[] { EventArgs.Empty });
    }
}
