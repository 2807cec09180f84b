/*
 * Two-level dictionary: the outer map, keyed by U, holds an inner IDictionary<V, W>, and a
 * KeyValuePair<U, V> acts as a composite key into both levels. Add creates the inner dictionary
 * the first time a U appears. Both Remove forms delete the outer entry once its inner dictionary
 * is empty. The composite-key members route to the two-key methods in the region. Values, CopyTo
 * and enumeration by composite key throw NotSupportedException.
 */
using System;
using System.Collections.Generic;

namespace Wellazo.Collections
{
    public class Dictionary<U, V, W> : Dictionary<U, IDictionary<V, W>>, IDictionary<U, V, W>
    {
        public new W this[KeyValuePair<U, V> v]
        {
            get
            {
                return this[v.Key, v.Value];
            }
            set
            {
                this[v.Key, v.Value] = value;
            }
        }

        public void Add(KeyValuePair<U, V> key, W value)
        {
            this.Add(key.Key, key.Value, value);
        }

        ICollection<KeyValuePair<U, V>> IDictionary<KeyValuePair<U, V>, W>.Keys
        {
            get
            {
                // Builds a fresh list of every (outer, inner) key pair on each read, so later
                // changes to the dictionary do not show up in a list already returned.
                ICollection<KeyValuePair<U, V>> col = new List<KeyValuePair<U, V>>();
                foreach (var kf in this.Keys)
                {
                    foreach (var ks in this[kf].Keys)
                    {
                        col.Add(new KeyValuePair<U, V>(kf, ks));
                    }
                }
                return col;
            }
        }

        public bool TryGetValue(KeyValuePair<U, V> key, out W value)
        {
            // Checks both levels before reading, so a missing key yields false and default(W)
            // instead of an exception.
            bool rlt = ContainsKey(key);
            value = rlt ? this[key] : default(W);
            return rlt;
        }

        public bool Contains(KeyValuePair<KeyValuePair<U, V>, W> item)
        {
            if (this.ContainsKey(item.Key))
            {
                // Compares the stored value using W's Equals.
                return this[item.Key].Equals(item.Value);
            }
            return false;
        }

        public bool Remove(KeyValuePair<U, V> key)
        {
            if (ContainsKey(key))
            {
                this[key.Key].Remove(key.Value);
                // Drops the outer entry once its last inner key is gone, so ContainsKey(key1) does
                // not stay true for an empty inner dictionary.
                if (this[key.Key].Count == 0)
                {
                    Remove(key.Key);
                }
                return true;
            }
            return false;
        }

        public bool ContainsKey(KeyValuePair<U, V> key)
        {
            return this.ContainsKey(key.Key) && this[key.Key].ContainsKey(key.Value);
        }

        public void Add(KeyValuePair<KeyValuePair<U, V>, W> item)
        {
            this.Add(item.Key.Key, item.Key.Value, item.Value);
        }

        ICollection<W> IDictionary<KeyValuePair<U, V>, W>.Values
        {
            get { throw new NotSupportedException(); }
        }

        public void CopyTo(KeyValuePair<KeyValuePair<U, V>, W>[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        public bool Remove(KeyValuePair<KeyValuePair<U, V>, W> item)
        {
            return this.Remove(item.Key.Key, item.Key.Value);
        }

        public new bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        #region 数据集

        public W this[U key1, V key2]
        {
            get
            {
                // Both lookups are indexers, so a missing key1 or key2 throws rather than
                // returning a default.
                return this[key1][key2];
            }
            set
            {
                // Setting needs key1 to exist already; the inner dictionary then adds or replaces
                // key2. Use Add to create a new key1.
                this[key1][key2] = value;
            }
        }

        public void Add(U key1, V key2, W value)
        {
            if (!this.ContainsKey(key1))
            {
                // The first value for key1 creates its inner dictionary. For example, Add(a, x, 1)
                // followed by Add(a, y, 2) share one inner map that holds both x and y.
                IDictionary<V, W> col = new Dictionary<V, W>();
                this.Add(key1, col);
            }
            // A duplicate key2 under the same key1 makes the inner Dictionary.Add throw
            // ArgumentException.
            this[key1].Add(key2, value);
        }

        public bool ContainsKey(U key1, V key2)
        {
            return this.ContainsKey(key1) && this[key1].ContainsKey(key2);
        }

        public bool Remove(U key1, V key2)
        {
            bool res = ContainsKey(key1, key2);
            if (res)
            {
                this[key1].Remove(key2);
                if (this[key1].Count == 0)
                {
                    Remove(key1);
                }
            }
            return res;
        }

        #endregion

        IEnumerator<KeyValuePair<KeyValuePair<U, V>, W>> IEnumerable<KeyValuePair<KeyValuePair<U, V>, W>>.GetEnumerator()
        {
            throw new NotSupportedException();
        }
    }
}
