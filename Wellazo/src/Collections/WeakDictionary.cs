/*
 * Maps class-typed keys to values while holding each key only through a WeakReference. Entries
 * live in a ConcurrentDictionary keyed by the key's GetHashCode, and each entry stores the weak
 * key plus a value that can be replaced in place. Keys, Values, Count, CopyTo and enumeration skip
 * entries whose key target has become null. Such dead entries stay stored until
 * RemoveNullRefrences drops them or the indexer setter replaces them with a fresh entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;

namespace Wellazo.Collections
{
    /// <summary>
    /// Pairs a weakly held key with a value that the indexer setter can overwrite without creating
    /// a new entry.
    /// </summary>
    internal class WeakKeyMutableValue<T,U>
    {
        public WeakKeyMutableValue(T key,U value) {
            Key = new WeakReference(key);
            Value = value;
        }
        public WeakReference Key { get; private set; }
        public U Value { get;set; }
    }

    public class WeakDictionary<T,U> : IDictionary<T,U> , IWeakRefrenceCollection where T : class
    {
        // Fields
        private IDictionary<int, WeakKeyMutableValue<T,U>> weakReferences = new ConcurrentDictionary<int, WeakKeyMutableValue<T,U>>();

        // Methods
        public WeakDictionary() {
            
        }
        public ICollection<T> Keys {
            get {
                // Built fresh on each call as a list snapshot of live keys, so changing the
                // returned list does not change the dictionary.
                return weakReferences.Values.Where(o=>o.Key.Target!=null).Select(o=>(T)o.Key.Target).ToList();
            }
        }

        public ICollection<U> Values {
            get {
                return weakReferences.Values.Where(o => o.Key.Target != null).Select(o => o.Value).ToList();
            }
        }

        public int Count {
            get {
                // Counts live keys by building the whole Keys list, so each call walks every
                // stored entry and leaves out collected ones.
                return Keys.Count();
            }
        }

        public bool IsReadOnly {
            get {
                return false;
            }
        }

        public bool SuppendRemoveNull { get; set; }


        public U this[T key] {
            get {
                // Unlike TryGetValue, this returns the stored value without checking whether the
                // weak key is still alive; a hash code with no entry throws KeyNotFoundException.
                return weakReferences[key.GetHashCode()].Value;
            }
            set {
                // An existing entry whose key is still alive keeps its original WeakReference, and
                // only its value is replaced.
                WeakKeyMutableValue<T,U> existing;
                if (!weakReferences.TryGetValue(key.GetHashCode(), out existing) || existing.Key.Target == null) {
                    weakReferences[key.GetHashCode()] = new WeakKeyMutableValue<T,U>(key,value);
                } else {
                    existing.Value = value;
                }
            }
        }

        public bool ContainsKey(T key) {
            return weakReferences.ContainsKey(key.GetHashCode());
        }

        public void Add(T key, U value) {
            // Goes through ConcurrentDictionary's IDictionary.Add, which throws ArgumentException
            // when an entry with the same hash code is already stored, whether its key is alive or
            // dead.
            weakReferences.Add(key.GetHashCode(), new WeakKeyMutableValue<T,U>(key,value));
        }

        public bool Remove(T key) {
            return this.weakReferences.Remove(key.GetHashCode()); 
        }

        public bool TryGetValue(T key, out U value) {
            WeakKeyMutableValue<T, U> result;
            // Succeeds only when an entry exists and its key target is still non-null; otherwise
            // value is set to default(U).
            var r = weakReferences.TryGetValue(key.GetHashCode(), out result) && result.Key.Target != null;
            value = !r ? default(U) : result.Value;
            return r;
        }

        public void Add(KeyValuePair<T, U> item) {
            this.Add(item.Key, item.Value);
        }

        public void Clear() {
            weakReferences.Clear();
        }

        public bool Contains(KeyValuePair<T, U> item) {
            if(this.ContainsKey(item.Key)){
                return this[item.Key].Equals(item.Value);
            }
            return false;
        }

        public void CopyTo(KeyValuePair<T, U>[] array, int arrayIndex) {
            this.weakReferences
                .Where(o=>o.Value.Key.Target!=null)
                .Select(o => new KeyValuePair<T, U>((T)o.Value.Key.Target, o.Value.Value)).ToList()
                .CopyTo(array, arrayIndex);
        }

        public bool Remove(KeyValuePair<T, U> item) {
            // Removes by key alone, so the value in the pair is never compared.
            return this.Remove(item.Key);
        }

        public IEnumerator<KeyValuePair<T, U>> GetEnumerator() {

            return this.weakReferences
                            .Where(o => o.Value.Key.Target != null)
                            .Select(o => new KeyValuePair<T, U>((T)o.Value.Key.Target, o.Value.Value))
                            .GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Takes a snapshot of the hash keys before removing anything, so entries are not removed
        /// while the dictionary's own key collection is being iterated; every entry whose key
        /// target is null is dropped.
        /// </summary>
        public void RemoveNullRefrences() {
            var keys = weakReferences.Keys.ToList();
            for (int i = keys.Count - 1; i >= 0; i--) {
                if (weakReferences[keys[i]].Key.Target == null) {
                    weakReferences.Remove(keys[i]);
                    keys.RemoveAt(i);
                }
            }
        }
       
    }
}
