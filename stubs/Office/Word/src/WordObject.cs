// Stand-in for Word's object model (Microsoft.Office.Interop.Word), which can't run here.
// The base of every stand-in object: what is set is kept by property name, an object can be a view
// over stored objects (a range's font over its runs), and a document is kept as XML of these objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Microsoft.Office.Core;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
    public abstract class WordObject
    {
        internal Dictionary<string, object> Values = new Dictionary<string, object>();
        internal WordObject Parent;
        /// <summary>Set on a view: the stored objects it reads and writes (write = true may split runs first).</summary>
        internal Func<bool, IList<WordObject>> Over;

        protected internal T Get<T>(T dflt = default(T), [CallerMemberName] string name = null)
        {
            if (Over != null)
            {
                var all = Over(false).Select(o => o.Get(dflt, name)).Distinct().ToList();
                return all.Count == 0 ? dflt : all.Count == 1 ? all[0] : Mixed<T>();
            }
            object v;
            return Values.TryGetValue(name, out v) ? (T)v : dflt;
        }

        protected internal void Set<T>(T value, [CallerMemberName] string name = null)
        {
            if (Over != null)
                foreach (var o in Over(true)) o.Set(value, name);
            else
                Values[name] = value;
        }

        /// <summary>A stored child object, made on first use; on a view, a view over the children.</summary>
        protected internal T Part<T>([CallerMemberName] string name = null) where T : WordObject, new()
        {
            if (Over != null)
            {
                var over = Over;
                return new T { Over = w => over(w).Select(o => (WordObject)o.Part<T>(name)).ToList() };
            }
            object v;
            if (!Values.TryGetValue(name, out v)) Values[name] = v = new T { Parent = this };
            return (T)v;
        }

        /// <summary>A stored object of Office's shared library (a [DataContract] class), made on first use.</summary>
        internal T Data<T>([CallerMemberName] string name = null) where T : new()
        {
            object v;
            if (!Values.TryGetValue(name, out v)) Values[name] = v = new T();
            return (T)v;
        }

        internal List<T> List<T>(string name) where T : WordObject
        {
            object v;
            if (!Values.TryGetValue(name, out v)) Values[name] = v = new List<T>();
            return (List<T>)v;
        }

        internal T Adopt<T>(List<T> list, T item) where T : WordObject
        {
            item.Parent = this;
            list.Add(item);
            return item;
        }

        internal D Up<D>() where D : WordObject
        {
            for (var o = this; o != null; o = o.Parent) if (o is D) return (D)o;
            return null;
        }

        /// <summary>Word's wdUndefined for a value that differs across a range.</summary>
        static T Mixed<T>()
        {
            var t = typeof(T);
            if (t == typeof(string)) return (T)(object)"";
            if (t.IsEnum) return (T)Enum.ToObject(t, 9999999);
            if (t == typeof(float) || t == typeof(int)) return (T)Convert.ChangeType(9999999, t);
            return default(T);
        }

        internal XElement ToXml(string key = null)
        {
            var e = new XElement(GetType().Name);
            if (key != null) e.SetAttributeValue("_k", key);
            foreach (var kv in Values)
            {
                var w = kv.Value as WordObject;
                var list = kv.Value as IList;
                if (w != null)
                    e.Add(w.ToXml(kv.Key));
                else if (kv.Value.GetType().IsDefined(typeof(DataContractAttribute), false))
                {
                    var data = new XDocument();
                    using (var writer = data.CreateWriter()) Contract(kv.Value.GetType()).WriteObject(writer, kv.Value);
                    e.Add(new XElement("Data", new XAttribute("_k", kv.Key), new XAttribute("_t", kv.Value.GetType().AssemblyQualifiedName), data.Root));
                }
                else if (list != null)
                    e.Add(new XElement("List", new XAttribute("_k", kv.Key), new XAttribute("_t", list.GetType().GetGenericArguments()[0].Name),
                        list.Cast<WordObject>().Select(i => i.ToXml())));
                else if (kv.Value != null)
                    e.SetAttributeValue(kv.Key, Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            }
            return e;
        }

        static Type TypeOf(string name)
        {
            return typeof(WordObject).Assembly.GetType(typeof(WordObject).Namespace + "." + name, true);
        }

        internal static WordObject FromXml(XElement e, WordObject parent = null)
        {
            var t = TypeOf(e.Name.LocalName);
            var o = (WordObject)Activator.CreateInstance(t, true);
            o.Parent = parent;
            foreach (var a in e.Attributes().Where(a => a.Name != "_k"))
            {
                var p = t.GetProperty(a.Name.LocalName);
                var pt = p == null || p.PropertyType == typeof(object) ? typeof(string) : p.PropertyType;
                o.Values[a.Name.LocalName] = pt.IsEnum ? Enum.Parse(pt, a.Value) : Convert.ChangeType(a.Value, pt, CultureInfo.InvariantCulture);
            }
            foreach (var c in e.Elements())
            {
                if (c.Name == "List")
                {
                    var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(TypeOf((string)c.Attribute("_t"))));
                    foreach (var i in c.Elements()) list.Add(FromXml(i, o));
                    o.Values[(string)c.Attribute("_k")] = list;
                }
                else if (c.Name == "Data")
                {
                    using (var reader = c.Elements().First().CreateReader())
                        o.Values[(string)c.Attribute("_k")] = Contract(Type.GetType((string)c.Attribute("_t"), true)).ReadObject(reader);
                }
                else
                    o.Values[(string)c.Attribute("_k")] = FromXml(c, o);
            }
            return o;
        }

        static DataContractSerializer Contract(Type t)
        {
            var known = new[] { t.Assembly, typeof(MsoTriState).Assembly }.Distinct().SelectMany(a => a.GetTypes()).Where(k => k.IsDefined(typeof(DataContractAttribute), false) && !k.IsGenericTypeDefinition);
            return new DataContractSerializer(t, known, int.MaxValue, false, true, null);
        }

        internal T Clone<T>() where T : WordObject
        {
            return (T)FromXml(ToXml(), Parent);
        }
    }

    /// <summary>A Word collection: 1-based, enumerable, over a stored list or a computed one.</summary>
    public class WordCollection<T> : WordObject, IEnumerable where T : WordObject
    {
        internal Func<IList<T>> Source;
        internal IList<T> Items { get { return Source != null ? Source() : List<T>("Items"); } }
        public int Count { get { return Items.Count; } }
        /// <summary>
        /// An index outside 1..Count throws ArgumentOutOfRangeException in this stub, unlike Word,
        /// which raises a COM error saying the requested member of the collection does not exist.
        /// </summary>
        internal T At(object index) { return Items[Convert.ToInt32(index) - 1]; }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }
}
