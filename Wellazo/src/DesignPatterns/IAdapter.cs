namespace Wellazo.DesignPatterns
{
    /// <summary>
    /// 适配器模式（wrapper / Adapter）：适配器接口
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="U"></typeparam>
    public interface IAdapter<T, U>
    {
        /// <summary>
        /// 把类型T的对象的Adapter到类型U上
        /// </summary>
        /// <param name="t">适配对象</param>
        /// <returns>适配后的对象</returns>
        U Adapter(T t);
    }
}
