/*
 * Numeric helpers: a decibel average, and pairwise Max and Min built on IComparable, extended to
 * any number of arguments by folding left to right.
 */
using System;
namespace Wellazo
{
    using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;

    public static class MathExtend
    {

        private static Func<double,double> j = v => Math.Pow(10,0.1*v);
        public static double Decibel(IList<double> datas)
        {
            // Each level becomes linear power 10^(v/10); the powers are averaged and converted
            // back. For 10 dB and 20 dB that is (10 + 100) / 2 = 55, and 10·log10(55) ≈ 17.4 dB.
            // An empty list divides 0 by 0 and gives NaN.
            return Math.Log10(datas.Select(j).Sum() / datas.Count) * 10;
        }


        public static T Max<T>(T first,T second)where T:IComparable
        {
            // On a tie, Max returns second and Min returns first.
            return first.CompareTo(second) > 0 ? first : second;
        }

        public static T Min<T>(T first,T second)where T:IComparable
        {
            return first.CompareTo(second) > 0 ? second : first;
        }

        public static T Max<T>(T first,params T[] values)where T:IComparable
        {
            var f = first;
            foreach(var ty in values)
            {
                f= Max(f, ty);
            }
            return f;
        }

        public static T Min<T>(T first, params T[] values)where T:IComparable
        {
            var f = first;
            foreach(var t in values)
            {
                f= Min(f,t);
            }
            return f;
        }

        public static T Reci<T>(T first,params T[] values)where T:INumberic
        {
            return default(T);
        }
    }
}
