// Stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.DatabaseServices): AutoCAD is not rebuilt.
// A drawing's database lives in memory: an ObjectId holds its object, transactions hand out the
// live objects, and OpenMode is not enforced.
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
        public Transaction StartTransaction() => new Transaction(this);
    }

    public class Transaction : IDisposable
    {
        internal Transaction(TransactionManager manager) => TransactionManager = manager;

        public TransactionManager TransactionManager { get; }

        public DBObject GetObject(ObjectId id, OpenMode mode) => id.Object;

        public void AddNewlyCreatedDBObject(DBObject obj, bool add) { }

        public void Commit() { }

        public void Dispose() { }
    }

    public abstract class DBObject
    {
        public ResultBuffer XData { get; set; }
    }

    //--- names match without regard to case, as in AutoCAD
    public class ViewTable : DBObject
    {
        private readonly List<ViewTableRecord> records = new List<ViewTableRecord>();

        private ViewTableRecord Find(string name) => records.Find(r => string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase));

        public bool Has(string name) => Find(name) != null;

        public ObjectId this[string name] => new ObjectId(Find(name) ?? throw new KeyNotFoundException(name));

        public ObjectId Add(ViewTableRecord record)
        {
            record.Table = this;
            records.Add(record);
            return new ObjectId(record);
        }

        internal void Remove(ViewTableRecord record) => records.Remove(record);

        public IEnumerator<ObjectId> GetEnumerator() => records.Select(r => new ObjectId(r)).ToList().GetEnumerator();
    }

    public class ViewTableRecord : DBObject
    {
        //--- the view settings, kept by property name so that a view can be copied whole
        private Dictionary<string, object> settings = new Dictionary<string, object>();
        internal ViewTable Table;

        private T Get<T>([CallerMemberName] string name = null) => settings.TryGetValue(name, out object value) ? (T)value : default(T);

        private void Set(object value, [CallerMemberName] string name = null) => settings[name] = value;

        internal ViewTableRecord CopyView() => new ViewTableRecord { settings = new Dictionary<string, object>(settings) };

        internal void TakeView(ViewTableRecord record) => settings = new Dictionary<string, object>(record.settings);

        public void Erase() => Table?.Remove(this);

        public string Name { get; set; }
        public Bitmap Thumbnail { get; set; }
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

        public int Count => entries.Count;

        public bool Contains(string key) => entries.ContainsKey(key);

        public ObjectId SetAt(string key, DBObject value)
        {
            entries[key] = value;
            return new ObjectId(value);
        }

        public ObjectId GetAt(string key) => new ObjectId(entries[key]);

        public void Remove(string key) => entries.Remove(key);

        public DbDictionaryEnumerator GetEnumerator() => new DbDictionaryEnumerator(entries.Select(e => new KeyValuePair<string, ObjectId>(e.Key, new ObjectId(e.Value))).ToList());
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
        public ResultBuffer Data { get; set; }
    }

    public class ResultBuffer
    {
        private readonly TypedValue[] values;

        public ResultBuffer(params TypedValue[] values) => this.values = values;

        public TypedValue[] AsArray() => (TypedValue[])values.Clone();
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value) => Value = value;

        public object Value { get; }
    }
}
