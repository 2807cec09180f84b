/*
 * Copies a dictionary into a new Dictionary whose key and value types are base types of the
 * source's; T and V must be given explicitly because they cannot be inferred.
 */
using System.Collections.Generic;

namespace Wellazo.Collections
{
    public static class CollectionHelper
    {
        public static IDictionary<T, V> AsDictionary<U, W, T, V>(this IDictionary<U, W> dictionary) where U : T where W : V
        {
            Dictionary<T, V> dict = new Dictionary<T, V>();
            foreach (var k in dictionary)
            {
                dict.Add(k.Key, k.Value);
            }
            return dict;
        }
    }
}
