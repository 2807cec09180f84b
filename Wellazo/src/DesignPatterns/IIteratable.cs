using System;
using System.Collections;
using System.Collections.Generic;

namespace Wellazo.DesignPatterns
{
    /// <summary>
    /// 迭代器模式定义
    /// 微软官方在.net中已经提供直接支持，请务使用IEnumerable
    /// </summary>
    [Obsolete(".net直接支持迭代器模式，请改用IEnumerable<T>类", true)]
    public interface IIteratable<T> : IEnumerable<T>
    {
        /// <summary>
        /// 返回自身的迭代器
        /// </summary>
        IIterator<T> GetIterator();
    }
}
