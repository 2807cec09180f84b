namespace Wellazo.CodeDom
{
    /// <summary>
    /// 动态代码内部编译接口，包含了创建动态代码的接口声明
    /// </summary>
    public interface IDynamicCodeBuilder
    {
        /// <summary>
        /// 创建动态代码
        /// </summary>
        /// <returns></returns>
        string CreateCode();
    }
}
