namespace Wellazo.Attributes
{
    using System;
    using System.Linq.Expressions;
    using System.Reflection;

    /// <summary>
    /// 描述特性，为枚举值、字段和属性提供可读的描述文本
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute(string description)
        {
            Description = description;
        }

        /// <summary>
        /// 描述文本
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// 获取成员的描述，没有描述时返回成员名
        /// </summary>
        public static string GetDescription(MemberInfo member)
        {
            var attr = member.GetCustomAttribute<DescriptionAttribute>(true);
            return attr == null ? member.Name : attr.Description;
        }

        /// <summary>
        /// 获取枚举值的描述，没有描述时返回枚举值的名称
        /// </summary>
        public static string GetDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            return field == null ? value.ToString() : GetDescription(field);
        }

        /// <summary>
        /// 获取表达式所指成员的描述
        /// </summary>
        public static string GetDescription<T>(Expression<Func<T, object>> expression)
        {
            var body = expression.Body is UnaryExpression ? ((UnaryExpression)expression.Body).Operand : expression.Body;
            return GetDescription(((MemberExpression)body).Member);
        }
    }
}
