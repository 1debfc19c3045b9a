// Stand-in for java.util.ArrayList (Mono.Android): a Java object holding a copy of a .NET collection.
using System.Collections;
using System.Collections.Generic;

namespace Java.Util
{
    public class ArrayList : Java.Lang.Object, IEnumerable
    {
        readonly List<object> _items = new List<object>();
        public ArrayList() { }
        public ArrayList(ICollection items) { foreach (var item in items) _items.Add(item); }
        public int Size() => _items.Count;
        public object Get(int index) => _items[index];
        public bool Add(object item) { _items.Add(item); return true; }
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }
}
