using System.Collections.Generic;

namespace Wellazo.Collections
{

    /// <summary>
    /// 采用三个索引值访问数据
    /// </summary>
    /// <typeparam name="U">第一个索引值类型</typeparam>
    /// <typeparam name="V">第二个索引值类型</typeparam>
    /// <typeparam name="W">要操作值的类型</typeparam>
    public interface IDictionary<U, V, W> : IDictionary<KeyValuePair<U, V>, W>, IDictionary<U, IDictionary<V, W>>
    {
        /// <summary>
        /// 添加索引对和指定的值
        /// </summary>
        /// <param name="key1">第一个索引值</param>
        /// <param name="key2">第二个索引值</param>
        /// <param name="value">要操作的值</param>
        void Add(U key1, V key2, W value);
        /// <summary>
        /// 获取和设置制定索引的值
        /// </summary>
        /// <param name="key1">第一个索引值</param>
        /// <param name="key2">第二个索引值</param>
        /// <returns></returns>
        W this[U key1, V key2] { get; set; }
        /// <summary>
        /// 判断索引是否已经存在
        /// </summary>
        /// <param name="key1">第一个索引值</param>
        /// <param name="key2">第二个索引值</param>
        /// <returns></returns>
        bool ContainsKey(U key1, V key2);
        /// <summary>
        /// 移除指定索引的数据
        /// </summary>
        /// <param name="key1">第一个索引值</param>
        /// <param name="key2">第二个索引值</param>
        /// <returns></returns>
        bool Remove(U key1, V key2);
    }


    /// <summary>
    /// 带有弱引用集合的容器
    /// </summary>
    public interface IWeakRefrenceCollection
    {
        /// <summary>
        /// 如果为真的话，将自动移除已经被回收的对象
        /// </summary>
        bool SuppendRemoveNull { get; set; }

        /// <summary>
        /// 移除已经被内存回收的对象
        /// </summary>
        void RemoveNullRefrences();

    }
    
}
