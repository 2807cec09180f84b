using System;
using System.Collections.Generic;
using System.Linq;

namespace Wellazo
{
    /// <summary>
    /// Compares lists element by element in order; lists of different length are never equal.
    /// </summary>
    public class CollectionEquatable<E> : IEqualityComparer<IList<E>>
    {
        #region IEqualityComparer<IList<E>> Members

        public bool Equals(IList<E> x, IList<E> y)
        {
            if (x.Count != y.Count) return false;
            for (int i = 0; i < x.Count; i++)
            {
                // A null element in x throws here.
                if (!x[i].Equals(y[i])) return false;
            }
            return true;
        }

        public int GetHashCode(IList<E> obj)
        {
            return obj.GetHashCode();
        }

        #endregion
    }
}
