using System;

namespace Wellazo
{
    /// <summary>
    /// 支持对象转换的接口
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="U"></typeparam>
    public interface IObjectConvert<in T, out U>
    {
        /// <summary>
        /// T转换为U对象
        /// </summary>
        /// <param name="obj">源数据</param>
        /// <returns></returns>
        U Convert(T obj);
    }
}
