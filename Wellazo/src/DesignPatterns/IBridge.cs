namespace Wellazo.DesignPatterns
{
    /// <summary>
    /// 桥接模式
    /// </summary>
    /// <typeparam name="I">桥接实现类型</typeparam>
    public interface IBridge<I> where I : IImplement
    {
        /// <summary>
        /// 桥接实现类
        /// </summary>
        I Implement { get; set; }
    }
}
