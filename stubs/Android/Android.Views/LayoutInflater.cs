// Stand-in for android.view.LayoutInflater: builds views from the app's Resources/layout/NAME.xml (NAME is the name
// of the Resource.Layout constant). Tags name views as Android does: a bare name is an android.widget/android.view/
// android.webkit class, a dotted name is a custom view or library class (matched by [Register] Java name or, ignoring
// case, by its .NET full name). Each view gets its (Context, IAttributeSet) constructor, as on Android.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        static readonly ConcurrentDictionary<string, Type> Types = new ConcurrentDictionary<string, Type>();

        protected LayoutInflater(Context context) { Context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        public Context Context { get; }

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            View view;
            if (resource == Android.Resource.Layout.SimpleListItem1)
                view = new TextView(Context) { Id = Android.Resource.Id.Text1 };
            else
            {
                var name = Context.Resources.GetResourceEntryName(resource);
                var file = Path.Combine(Android.Content.Res.Resources.Folder, "layout", name + ".xml");
                // A missing layout gives InflateException here, whereas Android's Resources throw
                // NotFoundException for an unknown layout.
                if (!File.Exists(file)) throw new InflateException($"Binary XML file layout/{name}.xml: not found");
                var element = XDocument.Load(file).Root;
                if (element.Name.LocalName == "merge")
                {
                    if (root == null || !attachToRoot) throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                    InflateChildren(element, root);
                    return root;
                }
                view = Create(element, root);
                if (view is ViewGroup group) InflateChildren(element, group);
            }
            view.LayoutParameters ??= root?.NewLayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            if (root != null && attachToRoot)
            {
                root.AddView(view, view.LayoutParameters);
                return root;
            }
            return view;
        }

        void InflateChildren(XElement element, ViewGroup parent)
        {
            foreach (var child in element.Elements())
            {
                switch (child.Name.LocalName)
                {
                    // The element is skipped, whereas Android gives focus to the parent view.
                    case "requestFocus":
                        continue;
                    case "include":
                        // Because attachToRoot is false, an included layout whose root is merge
                        // throws here, though Android allows it.
                        var included = Inflate(Context.Resources.RefId((string)child.Attribute("layout")), parent, false);
                        // Only android:id is taken from the include tag, whereas Android also
                        // applies its layout_width and layout_height to the included view.
                        var id = (string)child.Attribute(XName.Get("id", XmlAttributeSet.AndroidNs));
                        if (id != null) included.Id = Context.Resources.RefId(id);
                        parent.AddView(included);
                        continue;
                }
                var view = Create(child, parent);
                if (view is ViewGroup group) InflateChildren(child, group);
                parent.AddView(view, view.LayoutParameters);
            }
        }

        View Create(XElement element, ViewGroup parent)
        {
            var attrs = new XmlAttributeSet(element.Attributes().Where(a => !a.IsNamespaceDeclaration).Select(a => (a.Name.NamespaceName, a.Name.LocalName, a.Value)));
            var name = element.Name.LocalName == "view" ? (string)element.Attribute("class") : element.Name.LocalName;
            var type = Types.GetOrAdd(name, FindType) ?? throw new InflateException($"Error inflating class {name}");
            var view = (View)Activator.CreateInstance(type, Context, attrs);
            // A missing size attribute counts as wrap_content here, whereas Android throws when
            // layout_width or layout_height is absent.
            int Size(string value) => value == null || value == "wrap_content" ? ViewGroup.LayoutParams.WrapContent
                : value == "match_parent" || value == "fill_parent" ? ViewGroup.LayoutParams.MatchParent : (int)Context.Resources.Dimension(value);
            var size = (Size(attrs["layout_width"]), Size(attrs["layout_height"]));
            view.LayoutParameters = parent?.NewLayoutParams(size.Item1, size.Item2) ?? new ViewGroup.LayoutParams(size.Item1, size.Item2);
            return view;
        }

        static Type FindType(string name)
        {
            if (!name.Contains('.'))
                return new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(ns => typeof(View).Assembly.GetType(ns + name)).FirstOrDefault(t => t != null);
            return ResourceIdManager.AppAssemblies.SelectMany(a => a.GetTypes()).FirstOrDefault(t => typeof(View).IsAssignableFrom(t)
                && (string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase)
                    || t.GetCustomAttributes(typeof(RegisterAttribute), false).Cast<RegisterAttribute>().Any(r => r.Name.Replace('/', '.') == name)));
        }
    }

    public class InflateException : Android.Util.AndroidRuntimeException
    {
        public InflateException(string message) : base(message) { }
    }
}
