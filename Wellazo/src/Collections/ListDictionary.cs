/*
 * Dictionary that also records its keys in a list in first-insertion order; Keys and enumeration
 * follow that list, while lookups use the base Dictionary. The members are hidden with new, but
 * the class re-lists IDictionary<T, V>, so calls through that interface reach them. Calls through
 * a Dictionary<T, V> reference reach the base members and bypass the list. Writes lock on the
 * instance.
 */
using System.Collections;
using System.Collections.Generic;

namespace Wellazo.Collections
{
    public class ListDictionary<T, V> : Dictionary<T, V>, IDictionary<T, V>
    {
        private IList<T> KeysList;

        public new ICollection<T> Keys
        {
            get
            {
                return this.KeysList;
            }
        }

        public new ICollection<V> Values
        {
            get
            {
                return base.Values;
            }
        }

        public new V this[T key]
        {
            get
            {
                return base[key];
            }
            set
            {
                lock (this)
                {
                    // Only a key not seen before joins the list, so replacing a value keeps the
                    // key's original position.
                    bool isNew = !base.ContainsKey(key);
                    base[key] = value;
                    if (isNew)
                    {
                        this.KeysList.Add(key);
                    }
                }
            }
        }

        public new void Add(KeyValuePair<T, V> item)
        {
            lock (this)
            {
                // base.Add throws on a duplicate key before the list is touched, which keeps the
                // two in step.
                base.Add(item.Key, item.Value);
                this.KeysList.Add(item.Key);
            }
        }

        public new void Add(T key, V value)
        {
            lock (this)
            {
                base.Add(key, value);
                this.KeysList.Add(key);
            }
        }

        public new void Clear()
        {
            lock (this)
            {
                base.Clear();
                this.KeysList.Clear();
            }
        }

        public new IEnumerator<KeyValuePair<T, V>> GetEnumerator()
        {
            foreach (T key in this.KeysList)
            {
                // Reads each value through the indexer as it goes, in KeysList order.
                yield return new KeyValuePair<T, V>(key, this[key]);
            }
            yield break;
        }

        public new bool Remove(KeyValuePair<T, V> item)
        {
            return Remove(item.Key);
        }

        public new bool Remove(T key)
        {
            lock (this)
            {
                this.KeysList.Remove(key);
                return base.Remove(key);
            }
        }

        public ListDictionary()
        {
            this.KeysList = new List<T>();
        }

    }
}
