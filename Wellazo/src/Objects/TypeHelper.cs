/*
 * Reflection helpers that resolve PropertyInfo, FieldInfo, member names and declaring types from
 * lambda expressions, plus tests on Type.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
namespace Wellazo.Objects
{
    using System.Runtime.CompilerServices;
    public static class TypeHelper
    {
        public static bool IsNumberType(this Type t)
        {
            // Only these six types count; byte, uint, ulong and the other integer types return
            // false.
            return t == typeof(int) || t == typeof(double) || t == typeof(float)
                || t == typeof(decimal) || t == typeof(long) || t == typeof(short);
        }

        public static PropertyInfo Property<T, U>(Expression<Func<T, U>> member)
        {
            // default(T) only selects the overload, since MemberName never reads the instance.
            return Property<T, U>(default(T), member);
        }

       public static PropertyInfo Property<T, U>(this T t, Expression<Func<T, U>> member)
        {
            var name = ObjectHelper.MemberName<T, U>(t, member);
            // Lookup is on the static type T, so a property declared only on a derived runtime
            // type is not found.
            return typeof(T).GetProperty(name);
        }
        public static FieldInfo Field<T>(this T t,Expression<Func<T,object>> member)
        {
            // Unlike Property, this uses the runtime type of t, so t must not be null.
            return t.GetType().GetField(ObjectHelper.MemberName<T, object>(t, member));
        }

        public static string MemberName(Expression<Func<object>> member)
        {
            // Only a bare member access counts. For an int Count, () => obj.Count is wrapped in
            // Convert to reach object, so this returns null.
            var exp = member.Body as MemberExpression;
            if (exp == null)
            {
                return null;
            }
            return exp.Member.Name;
        }

        public static Type DeclaringType(this Expression<Func<object>> member)
        {
            var exp = member.Body as MemberExpression;
            if (exp == null)
            {
                return null;
            }
            if (exp.Member is PropertyInfo)
            {
                return (exp.Member as PropertyInfo).DeclaringType;
            }
            else if (exp.Member is FieldInfo)
            {
                return (exp.Member as FieldInfo).DeclaringType;
            }
            return null;
        }
        public static bool IsAnonymous(this Type type) { return (!type.IsGenericType && (type.Attributes & System.Reflection.TypeAttributes.NotPublic) != System.Reflection.TypeAttributes.Public && !System.Attribute.IsDefined(type, typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false) && type.Name.Contains("AnonymousType")); }
    }
}
