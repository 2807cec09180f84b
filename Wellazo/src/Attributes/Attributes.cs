namespace Wellazo.Attributes
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// 使用这个特性标记对象可以转换为字典表
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ConvertToDictionaryAttribute : Attribute
    {
    }

    /// <summary>
    /// 类型声明，声明程序集引出的类型
    /// </summary>
    public class TypeDeclareAttribute : Attribute
    {
        /// <summary>
        /// 构造引出类
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="name"></param>
        public TypeDeclareAttribute(string guid, string name)
        {
            // Guid.Parse throws on a null or malformed string, so a bad guid argument fails when
            // the attribute is read by reflection, not at compile time.
            Guid = Guid.Parse(guid);
            // Name stays publicly settable while Guid is fixed after construction, so only the
            // Guid serves as a stable identity.
            Name = name;
        }

        /// <summary>
        /// 引出类型的Guid
        /// </summary>
        public Guid Guid { get; private set; }

        /// <summary>
        /// 引出类型的人类可读名称
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// 标识类型，声明导出类型
    /// </summary>
    public class DiscoveryClassAttribute : Attribute
    {
        /// <summary>
        /// 查找程序集中使用该标识特性的全部类型
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="inherit"></param>
        /// <returns></returns>
        public static IEnumerable<Type> Discovery(Assembly assembly, bool inherit = false)
        {
            // Only types carrying exactly one DiscoveryClassAttribute are returned; the attribute
            // allows no multiple use, so any marked type counts once. With inherit true, marks on
            // base classes also count.
            return from v in assembly.GetTypes()
                   where v.GetCustomAttributes(typeof(DiscoveryClassAttribute), inherit).Length == 1
                   select v;
        }
    }
}
