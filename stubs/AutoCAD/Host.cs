// Stand-in for AutoCAD, the host program: it opens drawings, loads the plug-in and runs the
// commands typed on standard input, one a line, on the UI thread. AutoCAD is not rebuilt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Autodesk.AutoCAD
{
    public static class Host
    {
        private static readonly Dictionary<string, MethodInfo> commands = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        //--- as in AutoCAD: one instance of a command's class per drawing
        private static readonly Dictionary<Tuple<Document, Type>, object> instances = new Dictionary<Tuple<Document, Type>, object>();

        //--- opens the drawings (Zeichnung1.dwg when none is named) in model space and loads the plug-in
        public static void Start(string plugin, params string[] drawings)
        {
            foreach (string name in drawings.Length > 0 ? drawings : new[] { "Zeichnung1.dwg" })
                Application.DocumentManager.Open(name, false);
            Application.SetSystemVariable("CVPORT", 2);
            foreach (MethodInfo method in Assembly.LoadFrom(plugin).GetTypes().SelectMany(t => t.GetMethods()))
                foreach (CommandMethodAttribute command in method.GetCustomAttributes(typeof(CommandMethodAttribute), false))
                    commands[command.GlobalName] = method;
        }

        //--- one line of the command line
        public static void Run(string line)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            DocumentCollection docs = Application.DocumentManager;
            Document doc = docs.MdiActiveDocument;
            if (commands.TryGetValue(words[0], out MethodInfo method))
            {
                Tuple<Document, Type> key = Tuple.Create(doc, method.DeclaringType);
                if (!method.IsStatic && !instances.ContainsKey(key)) instances[key] = Activator.CreateInstance(method.DeclaringType);
                method.Invoke(method.IsStatic ? null : instances[key], null);
                return;
            }
            switch (words[0].ToUpperInvariant())
            {
                case "OPEN":
                    Document open = docs.Cast<Document>().FirstOrDefault(d => d.Name == words[1]);
                    if (open != null) docs.MdiActiveDocument = open;
                    else docs.Open(words[1], words.Length > 2 && words[2].ToUpperInvariant() == "READONLY");
                    break;
                case "CLOSE":
                    // CLOSE discards the active drawing at once, without asking whether to save,
                    // unlike AutoCAD's CLOSE.
                    doc.CloseAndDiscard();
                    break;
                case "CVPORT":
                    Application.SetSystemVariable("CVPORT", int.Parse(words[1]));
                    break;
                case "ZOOM":
                    ViewTableRecord view = doc.Editor.GetCurrentView();
                    // Only a bare number is read as the factor, so ZOOM 2 turns a 420 by 297 view
                    // into 210 by 148.5. AutoCAD's other ZOOM inputs, such as 2X or E, fail to
                    // parse here.
                    double factor = double.Parse(words[1], CultureInfo.InvariantCulture);
                    view.Height /= factor;
                    view.Width /= factor;
                    doc.Editor.SetCurrentView(view);
                    break;
                default:
                    doc.SendStringToExecute(line + " ", true, false, true);
                    break;
            }
        }

        //--- mono AutoCAD.exe <ObneRex.dll> [drawing names]
        [STAThread]
        private static void Main(string[] args)
        {
            Start(args[0], args.Skip(1).ToArray());
            SynchronizationContext ui = new WindowsFormsSynchronizationContext();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    ui.Send(_ =>
                    {
                        try { Run(line); }
                        catch (System.Exception e) { Console.Error.WriteLine(e.GetBaseException().Message); }
                    }, null);
                ui.Send(_ => System.Windows.Forms.Application.ExitThread(), null);
            }) { IsBackground = true }.Start();
            System.Windows.Forms.Application.Run();
        }
    }
}
