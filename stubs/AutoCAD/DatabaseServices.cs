// Stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.DatabaseServices): AutoCAD is not rebuilt.
// A drawing's database lives in memory: an ObjectId holds its object, transactions hand out the
// live objects, and OpenMode is not enforced. As in AutoCAD, what a transaction opened is closed
// when the outermost transaction ends, and a closed object refuses to be read or written.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead, ForWrite }

    public struct ObjectId
    {
        internal readonly DBObject Object;

        internal ObjectId(DBObject obj) => Object = obj;
    }

    public class Database
    {
        public TransactionManager TransactionManager { get; } = new TransactionManager();
        public ObjectId ViewTableId { get; } = new ObjectId(new ViewTable());
        public ObjectId NamedObjectsDictionaryId { get; } = new ObjectId(new DBDictionary());
    }

    public class TransactionManager
    {
        private readonly List<DBObject> opened = new List<DBObject>();
        private int started;

        public Transaction StartTransaction()
        {
            started++;
            return new Transaction(this);
        }

        internal DBObject Open(DBObject obj)
        {
            obj.Closed = false;
            opened.Add(obj);
            return obj;
        }

        //--- a nested transaction hands its objects on to the one around it
        internal void End()
        {
            if (--started > 0) return;
            opened.ForEach(obj => obj.Closed = true);
            opened.Clear();
        }
    }

    public class Transaction : IDisposable
    {
        private bool ended;

        internal Transaction(TransactionManager manager) => TransactionManager = manager;

        public TransactionManager TransactionManager { get; }

        public DBObject GetObject(ObjectId id, OpenMode mode) => TransactionManager.Open(id.Object);

        public void AddNewlyCreatedDBObject(DBObject obj, bool add) => TransactionManager.Open(obj);

        public void Commit()
        {
            if (ended) throw new InvalidOperationException("eNoActiveTransactions");
            Dispose();
        }

        //--- ends the transaction; the stand-in keeps no undo, so an abort keeps what was changed
        public void Dispose()
        {
            if (ended) return;
            ended = true;
            TransactionManager.End();
        }
    }

    public abstract class DBObject
    {
        private ResultBuffer xData;
        internal bool Closed;

        internal void Check()
        {
            if (Closed) throw new InvalidOperationException("eNotOpenForRead");
        }

        public ResultBuffer XData { get { Check(); return xData; } set { Check(); xData = value; } }
    }

    //--- names match without regard to case, as in AutoCAD
    public class ViewTable : DBObject
    {
        private readonly List<ViewTableRecord> records = new List<ViewTableRecord>();

        private ViewTableRecord Find(string name)
        {
            Check();
            return records.Find(r => string.Equals(r.name, name, StringComparison.OrdinalIgnoreCase));
        }

        public bool Has(string name) => Find(name) != null;

        /// <summary>
        /// A name that is not in the table throws KeyNotFoundException here. AutoCAD throws its own
        /// runtime exception with eKeyNotFound instead, so a catch written for one misses the
        /// other.
        /// </summary>
        public ObjectId this[string name] => new ObjectId(Find(name) ?? throw new KeyNotFoundException(name));

        /// <summary>
        /// Add does not check the name: a second record with a name already in the table is simply
        /// appended. AutoCAD refuses it with eDuplicateRecordName.
        /// </summary>
        public ObjectId Add(ViewTableRecord record)
        {
            Check();
            record.Table = this;
            records.Add(record);
            return new ObjectId(record);
        }

        internal void Remove(ViewTableRecord record) => records.Remove(record);

        public IEnumerator<ObjectId> GetEnumerator() => records.ToList().Select(r => { Check(); return new ObjectId(r); }).GetEnumerator();
    }

    public class ViewTableRecord : DBObject
    {
        //--- the view settings, kept by property name so that a view can be copied whole
        private Dictionary<string, object> settings = new Dictionary<string, object>();
        internal ViewTable Table;
        internal string name;
        private Bitmap thumbnail;

        private T Get<T>([CallerMemberName] string name = null)
        {
            Check();
            return settings.TryGetValue(name, out object value) ? (T)value : default(T);
        }

        private void Set(object value, [CallerMemberName] string name = null)
        {
            Check();
            settings[name] = value;
        }

        internal ViewTableRecord CopyView() => new ViewTableRecord { settings = new Dictionary<string, object>(settings) };

        internal void TakeView(ViewTableRecord record) => settings = new Dictionary<string, object>(record.settings);

        public void Erase()
        {
            Check();
            // Erase removes the record from the table's list outright, so Has and the indexer no
            // longer find it. In AutoCAD, an erased record stays in the table and is only marked
            // as erased.
            Table?.Remove(this);
        }

        public string Name { get { Check(); return name; } set { Check(); name = value; } }
        public Bitmap Thumbnail { get { Check(); return thumbnail; } set { Check(); thumbnail = value; } }
        public object AmbientLightColor { get => Get<object>(); set => Set(value); }
        public double BackClipDistance { get => Get<double>(); set => Set(value); }
        public bool BackClipEnabled { get => Get<bool>(); set => Set(value); }
        public object Background { get => Get<object>(); set => Set(value); }
        public double Brightness { get => Get<double>(); set => Set(value); }
        public object CenterPoint { get => Get<object>(); set => Set(value); }
        public double Contrast { get => Get<double>(); set => Set(value); }
        public bool DefaultLightingOn { get => Get<bool>(); set => Set(value); }
        public object DefaultLightingType { get => Get<object>(); set => Set(value); }
        public bool FrontClipAtEye { get => Get<bool>(); set => Set(value); }
        public double FrontClipDistance { get => Get<double>(); set => Set(value); }
        public bool FrontClipEnabled { get => Get<bool>(); set => Set(value); }
        public bool HasSaveVersionOverride { get => Get<bool>(); set => Set(value); }
        public double Height { get => Get<double>(); set => Set(value); }
        public bool IsPaperspaceView { get => Get<bool>(); set => Set(value); }
        public double LensLength { get => Get<double>(); set => Set(value); }
        public bool PerspectiveEnabled { get => Get<bool>(); set => Set(value); }
        public object RenderMode { get => Get<object>(); set => Set(value); }
        public object Target { get => Get<object>(); set => Set(value); }
        public object ViewDirection { get => Get<object>(); set => Set(value); }
        public double ViewTwist { get => Get<double>(); set => Set(value); }
        public double Width { get => Get<double>(); set => Set(value); }
    }

    public class DBDictionary : DBObject
    {
        private readonly Dictionary<string, DBObject> entries = new Dictionary<string, DBObject>(StringComparer.OrdinalIgnoreCase);

        public int Count { get { Check(); return entries.Count; } }

        public bool Contains(string key)
        {
            Check();
            return entries.ContainsKey(key);
        }

        public ObjectId SetAt(string key, DBObject value)
        {
            Check();
            entries[key] = value;
            return new ObjectId(value);
        }

        public ObjectId GetAt(string key)
        {
            Check();
            return new ObjectId(entries[key]);
        }

        public void Remove(string key)
        {
            Check();
            entries.Remove(key);
        }

        public DbDictionaryEnumerator GetEnumerator() => new DbDictionaryEnumerator(entries.ToList().Select(e => { Check(); return new KeyValuePair<string, ObjectId>(e.Key, new ObjectId(e.Value)); }));
    }

    public class DbDictionaryEnumerator
    {
        private readonly IEnumerator<KeyValuePair<string, ObjectId>> entries;

        internal DbDictionaryEnumerator(IEnumerable<KeyValuePair<string, ObjectId>> entries) => this.entries = entries.GetEnumerator();

        public KeyValuePair<string, ObjectId> Current => entries.Current;

        public bool MoveNext() => entries.MoveNext();
    }

    public class Xrecord : DBObject
    {
        private ResultBuffer data;

        public ResultBuffer Data { get { Check(); return data; } set { Check(); data = value; } }
    }

    public class ResultBuffer
    {
        private readonly TypedValue[] values;

        public ResultBuffer(params TypedValue[] values) => this.values = values;

        public TypedValue[] AsArray() => (TypedValue[])values.Clone();
    }

    public enum DxfCode
    {
        Text = 1,
    }

    public struct TypedValue
    {
        /// <summary>
        /// The type code is dropped and only the value is kept. AutoCAD's TypedValue keeps both.
        /// </summary>
        public TypedValue(int typeCode, object value) => Value = value;

        public object Value { get; }
    }
}
