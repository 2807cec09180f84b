using System;
using System.Linq;

namespace Wellazo.Attributes
{
    /// <summary>
    /// 特性扩展方法
    /// </summary>
    public static class AttributeHelper
    {
        /// <summary>
        /// T类型T.A类型，默认获取属性值
        /// </summary>
        /// <typeparam name="A"></typeparam>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="U"></typeparam>
        /// <param name="attribute"></param>
        /// <param name="invoke"></param>
        /// <returns></returns>
        public static U ValueOf<A, T, U>(this A attribute, Func<A, U> invoke) where A : Attribute
        {
            // Reads A from the type argument T, not from the attribute instance the method is
            // called on; that instance only selects A. Inherited attributes are included and the
            // first one found wins.
            if (typeof(T).GetCustomAttributes(typeof(A), true).FirstOrDefault() is A attr)
            {
                // invoke runs only when T carries an A, so it never receives null.
                return invoke(attr);
            }
            // A T without A yields default(U), such as null or 0, which cannot be told apart from
            // an attribute whose value is itself the default.
            return default(U);
        }
    }
}
