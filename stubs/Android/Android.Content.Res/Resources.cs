// Stand-in for android.content.res.Resources: ids come from the app's generated Resource class, values from the
// app's resource XML (Resources/values/*.xml, Resources/color/*.xml, drawables by file) beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();
        internal static string Folder => System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

        static readonly Dictionary<string, string> TypeNames = new Dictionary<string, string>
        {
            ["Animation"] = "anim", ["Animator"] = "animator", ["Array"] = "array", ["Attribute"] = "attr", ["Boolean"] = "bool",
            ["Color"] = "color", ["Dimension"] = "dimen", ["Drawable"] = "drawable", ["Id"] = "id", ["Integer"] = "integer",
            ["Interpolator"] = "interpolator", ["Layout"] = "layout", ["Menu"] = "menu", ["Mipmap"] = "mipmap", ["Plurals"] = "plurals",
            ["Raw"] = "raw", ["String"] = "string", ["Style"] = "style", ["Xml"] = "xml",
        };

        Dictionary<string, int> _ids;
        Dictionary<int, string> _names;
        Dictionary<string, XElement> _values;
        int _nextId = 0x00f00000;

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();
        public Theme NewTheme() => new Theme(this);

        /// <summary>The id tables ("type/name" both ways), read from the app's Resource class once the app is loaded.</summary>
        Dictionary<string, int> Ids
        {
            get
            {
                if (_ids != null) return _ids;
                var ids = new Dictionary<string, int>();
                var names = new Dictionary<int, string>();
                var app = ResourceIdManager.AppResource;
                if (app == null) return new Dictionary<string, int>();
                ResourceIdManager.UpdateIdValues();
                foreach (var nested in app.GetNestedTypes())
                {
                    if (!TypeNames.TryGetValue(nested.Name, out var type)) continue;
                    foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(x => x.FieldType == typeof(int)))
                    {
                        var value = (int)f.GetValue(null);
                        ids[type + "/" + f.Name] = value;
                        names.TryAdd(value, type + "/" + f.Name);
                    }
                }
                _names = names;
                return _ids = ids;
            }
        }

        /// <summary>Gives an id to a name the layouts declare (@+id/...) but the Resource class lacks.</summary>
        internal int NewId(string type, string name)
        {
            var ids = Ids;
            if (!ids.TryGetValue(type + "/" + name, out var id))
            {
                id = _nextId++;
                ids[type + "/" + name] = id;
                _names ??= new Dictionary<int, string>();
                _names[id] = type + "/" + name;
            }
            return id;
        }

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            if (defPackage == "android") return Android.Resource.GetIdentifier(name, defType);
            name = name.Split(':').Last();
            if (!name.Contains('/')) name = defType + "/" + name;
            return Ids.TryGetValue(name, out var id) ? id : 0;
        }

        /// <summary>The id of a reference such as @+id/name, @string/name or @android:id/name.</summary>
        internal int RefId(string reference)
        {
            var parts = reference.TrimStart('@', '+').Split('/');
            var type = parts[0].Split(':').Last();
            if (parts[0].StartsWith("android:")) return Android.Resource.GetIdentifier(parts[1], type);
            var id = GetIdentifier(parts[1], type, null);
            return id == 0 && reference.StartsWith("@+id/") ? NewId(type, parts[1]) : id;
        }

        string Name(int id) => TryName(id) ?? throw new NotFoundException($"Resource ID #0x{id:x}");

        /// <summary>"type/name" of an id, or null.</summary>
        internal string TryName(int id)
        {
            var ids = Ids;
            if (_names != null && _names.TryGetValue(id, out var name)) return name;
            return Android.Resource.GetName(id);
        }

        public string GetResourceEntryName(int resid) => Name(resid).Split('/')[1];

        /// <summary>The elements of values*/*.xml by "type/name" (string, color, dimen, integer, bool, arrays).</summary>
        internal XElement Value(string type, string name)
        {
            if (_values == null)
            {
                var values = new Dictionary<string, XElement>();
                var dir = System.IO.Path.Combine(Folder, "values");
                if (Directory.Exists(dir))
                    foreach (var file in Directory.GetFiles(dir, "*.xml"))
                        foreach (var e in XDocument.Load(file).Root.Elements())
                        {
                            var kind = e.Name.LocalName == "item" ? (string)e.Attribute("type") : e.Name.LocalName;
                            if (kind == "string-array" || kind == "integer-array") kind = "array";
                            if (e.Attribute("name") != null) values[kind + "/" + (string)e.Attribute("name")] = e;
                        }
                _values = values;
            }
            return _values.TryGetValue(type + "/" + name, out var value) ? value : null;
        }

        XElement Value(int id, string type)
        {
            var name = Name(id);
            var platform = Android.Resource.Value(id);
            if (platform != null) return new XElement(type, platform);
            return (name.StartsWith(type + "/") ? Value(type, name.Substring(type.Length + 1)) : null)
                ?? throw new NotFoundException($"{type} resource ID #0x{id:x} ({name})");
        }

        /// <summary>Follows @type/name references to the literal text.</summary>
        internal string Resolve(string text)
        {
            for (int depth = 0; text != null && text.StartsWith("@") && depth < 10; depth++)
            {
                var parts = text.TrimStart('@', '+').Split('/');
                var platform = parts[0].StartsWith("android:");
                var value = platform ? null : Value(parts[0].Split(':').Last(), parts[1]);
                if (value == null) return platform && parts[0].EndsWith("color") ? Android.Resource.ColorValue(parts[1]) : text;
                text = value.Value.Trim();
            }
            return text;
        }

        /// <summary>
        /// Only the ends are trimmed and only enclosing quotes are removed; Android's resource
        /// compiler also folds runs of white space in unquoted text into one space.
        /// </summary>
        internal static string Unescape(string text)
        {
            text = text.Trim();
            if (text.Length > 1 && text[0] == '"' && text[text.Length - 1] == '"') text = text.Substring(1, text.Length - 2);
            return Regex.Replace(text, @"\\(u[0-9a-fA-F]{4}|.)", m =>
            {
                var c = m.Groups[1].Value;
                return c[0] == 'u' && c.Length == 5 ? ((char)Convert.ToInt32(c.Substring(1), 16)).ToString()
                    : c == "n" ? "\n" : c == "t" ? "\t" : c;
            });
        }

        public string GetString(int id) => Unescape(Resolve(Value(id, "string").Value));
        public string GetString(int id, params Java.Lang.Object[] formatArgs) => JavaFormat(GetString(id), formatArgs);
        public string[] GetStringArray(int id) => Value(id, "array").Elements("item").Select(e => Unescape(Resolve(e.Value))).ToArray();
        public int[] GetIntArray(int id) => GetStringArray(id).Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        public int GetInteger(int id) => int.Parse(Resolve(Value(id, "integer").Value.Trim()), CultureInfo.InvariantCulture);
        public bool GetBoolean(int id) => bool.Parse(Resolve(Value(id, "bool").Value.Trim()));

        /// <summary>Java's String.format for the usual %s, %d, %f and %1$s forms.</summary>
        internal static string JavaFormat(string format, object[] args)
        {
            int next = 0;
            return Regex.Replace(format, @"%(?:(\d+)\$)?([-#+ 0,(]*)(\d+)?(?:\.(\d+))?([sdfx%n])", m =>
            {
                var conversion = m.Groups[5].Value;
                if (conversion == "%") return "%";
                if (conversion == "n") return "\n";
                var arg = args[m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++];
                var text = conversion == "f" ? Convert.ToDouble(arg.ToString(), CultureInfo.InvariantCulture).ToString("F" + (m.Groups[4].Success ? m.Groups[4].Value : "6"), CultureInfo.InvariantCulture)
                    : conversion == "x" ? Convert.ToInt64(arg.ToString()).ToString("x") : arg?.ToString() ?? "null";
                // Width always pads on the left; Java's '-' flag, which pads on the right, and the
                // ',' grouping flag are ignored.
                return m.Groups[3].Success ? text.PadLeft(int.Parse(m.Groups[3].Value), m.Groups[2].Value.Contains('0') ? '0' : ' ') : text;
            });
        }

        /// <summary>A dimension such as "16dp", "14sp" or "3px" in pixels.</summary>
        internal float Dimension(string text)
        {
            var m = Regex.Match(Resolve(text).Trim(), @"^(-?[\d.]+)\s*(dp|dip|sp|px|pt|in|mm)?$");
            if (!m.Success) throw new NotFoundException("Not a dimension: " + text);
            var unit = m.Groups[2].Value switch { "dp" or "dip" => ComplexUnitType.Dip, "sp" => ComplexUnitType.Sp, "pt" => ComplexUnitType.Pt, "in" => ComplexUnitType.In, "mm" => ComplexUnitType.Mm, _ => ComplexUnitType.Px };
            return TypedValue.ApplyDimension(unit, float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), DisplayMetrics);
        }

        public float GetDimension(int id) => Dimension(Value(id, "dimen").Value);
        /// <summary>
        /// Math.Round rounds halves to even, so 2.5 gives 2, and a small nonzero size can give 0;
        /// Android rounds 2.5 to 3 and gives at least one pixel for any nonzero size.
        /// </summary>
        public int GetDimensionPixelSize(int id) => (int)Math.Round(GetDimension(id));

        /// <summary>A colour value, or the colour of a color/NAME.xml selector's last item.</summary>
        public Color GetColor(int id) => GetColorStateList(id).DefaultColor;
        public Color GetColor(int id, Theme theme) => GetColor(id);
        public ColorStateList GetColorStateList(int id, Theme theme) => GetColorStateList(id);

        public ColorStateList GetColorStateList(int id)
        {
            var name = Name(id);
            var file = System.IO.Path.Combine(Folder, "color", name.Split('/')[1] + ".xml");
            if (name.StartsWith("color/") && File.Exists(file))
            {
                XNamespace android = XmlAttributeSet.AndroidNs;
                var items = XDocument.Load(file).Root.Elements("item").ToList();
                return new ColorStateList(
                    items.Select(i => i.Attributes().Where(a => a.Name.LocalName.StartsWith("state_")).Select(a => (a.Value == "true" ? 1 : -1) * Android.Resource.State(a.Name.LocalName)).ToArray()).ToArray(),
                    items.Select(i => (int)ParseColor((string)i.Attribute(android + "color"))).ToArray());
            }
            return ColorStateList.ValueOf(ParseColor(Value(id, "color").Value));
        }

        internal Color ParseColor(string text) => Color.ParseColor(Resolve(text.Trim()));

        /// <summary>A drawable from its file (png, jpg or gif decoded for its size); art that is missing is a blank placeholder.</summary>
        public Drawable GetDrawable(int id)
        {
            var parts = Name(id).Split('/');
            if (parts[0] == "color") return new ColorDrawable(GetColor(id));
            var file = Directory.Exists(Folder) ? Directory.GetDirectories(Folder, parts[0] + "*").SelectMany(d => Directory.GetFiles(d, parts[1] + ".*")).FirstOrDefault() : null;
            // XML drawables such as shapes, vectors and selectors also become the transparent
            // placeholder, whereas Android inflates them. The file comes from whichever matching
            // folder is listed first, not from the one that fits the screen density.
            var bitmap = file != null && !file.EndsWith(".xml") ? BitmapFactory.DecodeFile(file) : null;
            return bitmap != null ? new BitmapDrawable(this, bitmap) : new ColorDrawable(Color.Transparent);
        }

        public Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);
        public Drawable GetDrawableForDensity(int id, int density) => GetDrawable(id);
        public Drawable GetDrawableForDensity(int id, int density, Theme theme) => GetDrawable(id);

        public class Theme : Java.Lang.Object
        {
            internal Theme(Resources resources) { Resources = resources; }
            public Resources Resources { get; }
        }

        public class NotFoundException : AndroidRuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }
    }

    /// <summary>Colours by state, as android.content.res.ColorStateList; a negative state in a set means "not".</summary>
    public class ColorStateList : Java.Lang.Object
    {
        readonly int[][] _states;
        readonly int[] _colors;

        public ColorStateList(int[][] states, int[] colors) { _states = states; _colors = colors; }
        public static ColorStateList ValueOf(Color color) => new ColorStateList(new[] { new int[0] }, new[] { (int)color });

        /// <summary>
        /// When no item matches an empty state set, the last colour is used; Android's default is
        /// the first item whose state list is empty, or else the first item.
        /// </summary>
        public Color DefaultColor => new Color(_colors.Length == 0 ? 0 : GetColorForState(new int[0], _colors[_colors.Length - 1]));

        public int GetColorForState(int[] stateSet, int defaultColor)
        {
            for (int i = 0; i < _states.Length; i++)
                if (_states[i].All(s => s > 0 ? stateSet.Contains(s) : !stateSet.Contains(-s))) return _colors[i];
            return defaultColor;
        }
    }

    /// <summary>The values of a styleable's attributes on one layout element (android.content.res.TypedArray).</summary>
    public class TypedArray : Java.Lang.Object
    {
        readonly Resources _resources;
        readonly string[] _values;

        internal TypedArray(Resources resources, string[] values) { _resources = resources; _values = values; }

        public int Length() => _values.Length;
        public bool HasValue(int index) => _values[index] != null;
        public string GetString(int index) => _values[index] == null ? null : Resources.Unescape(_resources.Resolve(_values[index]));
        public bool GetBoolean(int index, bool defValue) => _values[index] == null ? defValue : bool.Parse(_resources.Resolve(_values[index]));
        public int GetInt(int index, int defValue) => _values[index] == null ? defValue : int.Parse(_resources.Resolve(_values[index]), CultureInfo.InvariantCulture);
        public float GetFloat(int index, float defValue) => _values[index] == null ? defValue : float.Parse(_resources.Resolve(_values[index]), CultureInfo.InvariantCulture);
        public Color GetColor(int index, int defValue) => _values[index] == null ? new Color(defValue) : _resources.ParseColor(_values[index]);
        public float GetDimension(int index, float defValue) => _values[index] == null ? defValue : _resources.Dimension(_values[index]);
        /// <summary>
        /// Rounded as in GetDimensionPixelSize, not as Android rounds.
        /// </summary>
        public int GetDimensionPixelSize(int index, int defValue) => _values[index] == null ? defValue : (int)Math.Round(_resources.Dimension(_values[index]));
        public Drawable GetDrawable(int index) => _values[index] == null ? null
            : _values[index].StartsWith("#") ? new ColorDrawable(_resources.ParseColor(_values[index])) : _resources.GetDrawable(_resources.RefId(_values[index]));

        public ColorStateList GetColorStateList(int index)
        {
            var value = _values[index];
            if (value == null) return null;
            return value.StartsWith("@color/") ? _resources.GetColorStateList(_resources.RefId(value)) : ColorStateList.ValueOf(_resources.ParseColor(value));
        }

        public void Recycle() { }
    }
}

namespace Android.Content.Res
{
    /// <summary>The app's assets: files under the Assets folder beside the program.</summary>
    public class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();
        static string Folder => System.IO.Path.Combine(AppContext.BaseDirectory, "Assets");

        public Stream Open(string fileName)
        {
            var path = System.IO.Path.Combine(Folder, fileName);
            if (!File.Exists(path)) throw new Java.IO.FileNotFoundException(fileName);
            return File.OpenRead(path);
        }

        public string[] List(string path) =>
            Directory.Exists(System.IO.Path.Combine(Folder, path)) ? Directory.GetFileSystemEntries(System.IO.Path.Combine(Folder, path)).Select(System.IO.Path.GetFileName).ToArray() : new string[0];
    }
}
