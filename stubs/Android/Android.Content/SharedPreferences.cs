// Stand-in for android.content.SharedPreferences: one XML file per name under shared_prefs, in Android's own format,
// read afresh by each instance and written at once by Commit and Apply.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
    public interface ISharedPreferences : Android.Runtime.IJavaObject
    {
        bool GetBoolean(string key, bool defValue);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor Remove(string key);
        bool Commit();
        void Apply();
    }

    sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        readonly string _file;
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public SharedPreferences(string file)
        {
            _file = file;
            if (!File.Exists(file)) return;
            // Only string and boolean entries are read; Android's file can also hold int, long,
            // float and set entries, which are skipped here and dropped by the next Commit.
            foreach (var e in XDocument.Load(file).Root.Elements())
            {
                var name = (string)e.Attribute("name");
                var value = (string)e.Attribute("value");
                switch (e.Name.LocalName)
                {
                    case "string": _values[name] = e.Value; break;
                    case "boolean": _values[name] = bool.Parse(value); break;
                }
            }
        }

        /// <summary>
        /// A value of another type gives defValue, where Android throws ClassCastException.
        /// </summary>
        T Get<T>(string key, T defValue) => _values.TryGetValue(key, out var v) && v is T t ? t : defValue;
        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);
        public string GetString(string key, string defValue) => Get(key, defValue);
        public ISharedPreferencesEditor Edit() => new Editor(this);

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences _prefs;
            readonly Dictionary<string, object> _changes = new Dictionary<string, object>();

            public Editor(SharedPreferences prefs) { _prefs = prefs; }
            ISharedPreferencesEditor Put(string key, object value) { _changes[key] = value; return this; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);
            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);
            public ISharedPreferencesEditor Remove(string key) => Put(key, null);
            /// <summary>
            /// Writes to the file before returning; Android's Apply writes in the background.
            /// </summary>
            public void Apply() { Commit(); }

            public bool Commit()
            {
                // Like Android, a change lands on what the file holds now, so other instances' writes are kept.
                var values = File.Exists(_prefs._file) ? new SharedPreferences(_prefs._file)._values : new Dictionary<string, object>();
                foreach (var change in _changes)
                    if (change.Value == null) values.Remove(change.Key); else values[change.Key] = change.Value;
                _prefs._values.Clear();
                foreach (var pair in values) _prefs._values[pair.Key] = pair.Value;
                new XDocument(new XElement("map", values.Select(p => p.Value is string s
                    ? new XElement("string", new XAttribute("name", p.Key), s)
                    : new XElement("boolean", new XAttribute("name", p.Key), new XAttribute("value", p.Value.ToString().ToLowerInvariant()))))).Save(_prefs._file);
                return true;
            }
        }
    }
}
