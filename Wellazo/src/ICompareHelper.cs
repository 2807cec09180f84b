/*
 * CircleBetween tests whether a value lies in a range that may wrap around, such as 22 to 2 on a
 * clock.
 */
using System;
namespace Wellazo
{
    public static class ICompareHelper
    {
        public static bool CircleBetween(this IComparable value, IComparable first, IComparable second)
        {
            // XOR of three tests. When first <= second, the result is true only inside [first,
            // second]. Otherwise the range wraps: value 23 with first 22 and second 2 gives false
            // ^ true ^ false = true, while 12 gives false ^ false ^ false = false.
            return first.CompareTo(second) <= 0 ^ value.CompareTo(first) >= 0 ^ value.CompareTo(second) <= 0;

        }
    }
}
