/*
 * Groups values by key: Add creates an empty List<U> the first time a key appears, then appends
 * each value to that key's collection.
 */
using System.Collections.Generic;
using System.Collections;


namespace Wellazo.Collections
{
    public class GroupDictionary<T,U> :ListDictionary<T, ICollection<U>> 
    {
        public new void Add(T key, U value) { 
            
            if(!base.ContainsKey(key))
            {
                base.Add(key, new List<U>());
            }
            base[key].Add(value);
        }
    }
}
