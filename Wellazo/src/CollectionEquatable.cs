/*
 * Compares lists element by element in order with E's default comparer, hashing the same elements
 * so equal lists hash alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo
{
    public class CollectionEquatable<E> : IEqualityComparer<IList<E>>
    {
        #region IEqualityComparer<IList<E>> Members

        public bool Equals(IList<E> x, IList<E> y)
        {
            if (x.Count != y.Count) return false;
            for (int i = 0; i < x.Count; i++)
            {
                // Null elements are compared safely by the default comparer.
                if (!EqualityComparer<E>.Default.Equals(x[i], y[i])) return false;
            }
            return true;
        }

        public int GetHashCode(IList<E> obj)
        {
            // Starts at 17 and folds each element as hash * 31 + h, wrapping on overflow; ints [1,
            // 2] give 16370.
            int hash = 17;
            foreach (E item in obj)
                hash = unchecked(hash * 31 + EqualityComparer<E>.Default.GetHashCode(item));
            return hash;
        }

        #endregion
    }
}
