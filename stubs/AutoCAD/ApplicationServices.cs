// Stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.ApplicationServices): AutoCAD is not rebuilt.
// Drawings live in memory; the collection fires the events AutoCAD fires on open, switch and close.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.GraphicsSystem;

namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>
    /// GetSystemVariable throws KeyNotFoundException for any name that has not been set. Only
    /// CVPORT is set here, by Host.Start and by the CVPORT command.
    /// </summary>
    public static class Application
    {
        private static readonly Dictionary<string, object> variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        public static object GetSystemVariable(string name) => variables[name];

        public static void SetSystemVariable(string name, object value) => variables[name] = value;
    }

    public class DocumentCollection : IEnumerable
    {
        private readonly List<Document> documents = new List<Document>();
        private Document active;

        public event DocumentCollectionEventHandler DocumentCreated;
        public event DocumentCollectionEventHandler DocumentBecameCurrent;
        public event DocumentDestroyedEventHandler DocumentDestroyed;

        public int Count => documents.Count;

        public Document MdiActiveDocument
        {
            get => active;
            set
            {
                if (value == active) return;
                active = value;
                if (value != null) DocumentBecameCurrent?.Invoke(this, new DocumentCollectionEventArgs(value));
            }
        }

        public IEnumerator GetEnumerator() => documents.ToList().GetEnumerator();

        public Document Open(string fileName, bool forReadOnly)
        {
            Document doc = new Document(fileName, forReadOnly);
            documents.Add(doc);
            DocumentCreated?.Invoke(this, new DocumentCollectionEventArgs(doc));
            MdiActiveDocument = doc;
            return doc;
        }

        internal void Close(Document doc)
        {
            documents.Remove(doc);
            if (active == doc) MdiActiveDocument = documents.LastOrDefault();
            DocumentDestroyed?.Invoke(this, new DocumentDestroyedEventArgs());
        }
    }

    public class Document
    {
        internal Document(string name, bool readOnly)
        {
            Name = name;
            IsReadOnly = readOnly;
        }

        public event CommandEventHandler CommandEnded;

        public string Name { get; }
        public bool IsReadOnly { get; }
        public Database Database { get; } = new Database();
        public Editor Editor { get; } = new Editor();
        public Manager GraphicsManager { get; } = new Manager();
        public bool IsActive => Application.DocumentManager.MdiActiveDocument == this;

        public DocumentLock LockDocument() => new DocumentLock();

        //--- there is no renderer: the preview is a plain bitmap of the asked size
        public Bitmap CapturePreviewImage(uint width, uint height) => new Bitmap((int)width, (int)height);

        //--- the command runs and ends at once; its global name is its first word without leading underscores
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            string name = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[0].TrimStart('_').ToUpperInvariant();
            CommandEnded?.Invoke(this, new CommandEventArgs(name));
        }

        public void CloseAndDiscard() => Application.DocumentManager.Close(this);
    }

    public class DocumentLock : IDisposable
    {
        /// <summary>
        /// This lock locks nothing, and disposing it does nothing. In AutoCAD, LockDocument gives
        /// the caller exclusive access to the drawing until the lock is disposed.
        /// </summary>
        public void Dispose() { }
    }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public class DocumentCollectionEventArgs : EventArgs
    {
        internal DocumentCollectionEventArgs(Document document) => Document = document;

        public Document Document { get; }
    }

    public delegate void DocumentDestroyedEventHandler(object sender, DocumentDestroyedEventArgs e);

    public class DocumentDestroyedEventArgs : EventArgs { }

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public class CommandEventArgs : EventArgs
    {
        internal CommandEventArgs(string globalCommandName) => GlobalCommandName = globalCommandName;

        public string GlobalCommandName { get; }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public class Editor
    {
        /// <summary>
        /// Every drawing starts with the same 420 by 297 view and keeps only what SetCurrentView
        /// hands it. In AutoCAD, the current view comes from the drawing itself.
        /// </summary>
        private readonly ViewTableRecord view = new ViewTableRecord { Height = 297, Width = 420 };

        public ViewTableRecord GetCurrentView() => view.CopyView();

        public void SetCurrentView(ViewTableRecord record) => view.TakeView(record);
    }
}

namespace Autodesk.AutoCAD.GraphicsSystem
{
    public class Manager
    {
        /// <summary>
        /// This returns the size of the whole primary screen. In AutoCAD, DisplaySize is the size
        /// of the drawing's own graphics window.
        /// </summary>
        public Size DisplaySize => System.Windows.Forms.Screen.PrimaryScreen.Bounds.Size;
    }
}
