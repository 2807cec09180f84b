/*
 * Dictionary that also keeps a reverse map from each value back to its key, so lookups work in
 * both directions. The mutating members update SequenceDictionary and RevertDictionary together.
 * Keys, Values, Count and enumeration answer from the forward side alone. Values must be unique
 * across keys, since the reverse map holds one key per value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo.Collections
{
    public class BidirectionalDictionary<U, V> : IDictionary<U, V>
    {
        public IDictionary<V, U> RevertDictionary
        {
            get;
            protected set;
        }

        public IDictionary<U, V> SequenceDictionary
        {
            get;
            protected set;
        }

        public BidirectionalDictionary()
        {
            RevertDictionary = new Dictionary<V, U>();
            SequenceDictionary = new Dictionary<U, V>();
        }

        public void Add(U key, V value)
        {
            // Dictionary.Add throws ArgumentException on a duplicate key here, and the reverse Add
            // likewise throws on a value that is already mapped.
            SequenceDictionary.Add(key, value);
            RevertDictionary.Add(value, key);
        }

        public bool ContainsKey(U key)
        {
            return SequenceDictionary.ContainsKey(key);
        }

        public ICollection<U> Keys
        {
            get
            {
                return SequenceDictionary.Keys;
            }
        }

        public bool Remove(U key)
        {
            // The key is looked up with the indexer first, so an absent key throws
            // KeyNotFoundException instead of returning false.
            return RevertDictionary.Remove(SequenceDictionary[key]) && SequenceDictionary.Remove(key);
        }

        public bool RemoveValue(V value)
        {
            // Mirror of Remove(key): it finds the key through the reverse map, which throws if the
            // value is absent.
            return SequenceDictionary.Remove(RevertDictionary[value]) && RevertDictionary.Remove(value);
        }

        public bool TryGetValue(U key, out V value)
        {
            return SequenceDictionary.TryGetValue(key, out value);
        }

        public ICollection<V> Values
        {
            get { return SequenceDictionary.Values; }
        }

        public V this[U key]
        {
            get
            {
                return this.SequenceDictionary[key];
            }
            set
            {
                U owner;
                // Reassigning a key its own current value is allowed; only a value held by a
                // different key is refused.
                if (this.RevertDictionary.TryGetValue(value, out owner) && !EqualityComparer<U>.Default.Equals(owner, key))
                    throw new ArgumentException("The value is already held by another key.", "value");
                // Reads the key's current value to drop its reverse entry, so the key must already
                // exist; this setter replaces values and does not add keys.
                this.RevertDictionary.Remove(SequenceDictionary[key]);
                this.SequenceDictionary[key] = value;
                this.RevertDictionary[value] = key;
            }
        }

        public void Add(KeyValuePair<U, V> item)
        {
            this.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            this.SequenceDictionary.Clear();
            this.RevertDictionary.Clear();
        }

        public bool Contains(KeyValuePair<U, V> item)
        {
            return this.SequenceDictionary.Contains(item);
        }

        public void CopyTo(KeyValuePair<U, V>[] array, int arrayIndex)
        {
            this.SequenceDictionary.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get
            {
                return this.SequenceDictionary.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return this.SequenceDictionary.IsReadOnly;
            }
        }

        public bool Remove(KeyValuePair<U, V> item)
        {
            // Removes only when the exact key and value pair is in the forward map, then clears
            // the matching reverse entry.
            return this.Contains(item) && this.SequenceDictionary.Remove(item) && this.RevertDictionary.Remove(item.Value);
        }

        public IEnumerator<KeyValuePair<U, V>> GetEnumerator()
        {
            return this.SequenceDictionary.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.SequenceDictionary.GetEnumerator();
        }
    }
}
