using System;

namespace Wellazo
{
    /// <summary>
    /// 边界定义
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IRange<T> where T : IComparable<T>
    {
        /// <summary>
        /// 最大值
        /// </summary>
        T Max { get; set; }
        /// <summary>
        /// 最小值
        /// </summary>
        T Min { get; set; }
    }

    /// <summary>
    /// 限制范围约束
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface ILimit<T> : IComparable<T> where T : IComparable<T>
    {
        /// <summary>
        /// 范围约束
        /// </summary>
        IRange<T> Range { get; set; }
        /// <summary>
        /// 当前值
        /// </summary>
        T Value { get; set; }
    }
}
