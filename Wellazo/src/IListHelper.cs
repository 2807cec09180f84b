/*
 * List helpers for element-wise comparison and for adding an item only when Contains does not
 * already find it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace Wellazo
{
    public static class IListHelper
    {
        public static bool ElementEquals<T>(this IList<T> lst1, IList<T> lst2)
        {
            if (lst1 == null)
            {
                // Two null lists are equal; a null first list is not equal to a non-null second
                // list.
                return lst1 == lst2;
            }
            if (lst2 == null || lst1.Count != lst2.Count)
            {
                return false;
            }
            // Lengths are checked first, then positions are compared with Equals in order,
            // stopping at the first mismatch.
            for (int i = 0; i < lst1.Count; i++)
            {
                if (!lst1[i].Equals(lst2[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool TryAddOnce(this IList lst, object obj)
        {
            // Duplicates are detected with the list's own Contains, so the return value tells
            // whether the item was added.
            if (lst.Contains(obj))
            {
                return false;
            }
            lst.Add(obj);
            return true;
        }

        public static bool TryAddOnce<T>(this IList<T> lst, T obj)
        {
            if (lst.Contains(obj))
            {
                return false;
            }
            lst.Add(obj);
            return true;
        }
    }
}
