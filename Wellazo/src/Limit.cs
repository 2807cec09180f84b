/*
 * Abstract holder of a comparable value that converts implicitly to T and compares by that value.
 * Range is a separate settable property that this class itself never checks Value against.
 */
using System;


namespace Wellazo
{
    public abstract class Limit<T> : ILimit<T>, IComparable<T> where T : IComparable<T>
    {
        internal Limit(T t)
        {
            Value = t;
        }

        public T Value { get; set; }

        public static implicit operator T(Limit<T> v)
        {
            return v.Value;
        }

        public static Limit<T> CreateInstance(T max, T min, T value) { return null; }
        public IRange<T> Range { get; set; }

        public int CompareTo(T other)
        {
            return Value.CompareTo(other);
        }
    }
}
