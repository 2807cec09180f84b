/*
 * Reflection-based conversion between objects and name-to-value dictionaries. ToDictionary reads
 * public properties and fields. CreateObjectFrom builds an instance through its public
 * parameterless constructor and hands it to InitliazeObjectFrom. That method assigns each entry to
 * the member of the same name through SetValue, recursing into CreateObjectFrom when an entry is
 * itself a dictionary. ActionHelper and FuncHelper run a delegate on a value and return that same
 * value, so calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Wellazo
{
    using Attributes;

    public static partial class ObjectHelper
    {
        public static T ActionHelper<T>(this T obj, Action<T> action)
        {
            action(obj);
            return obj;
        }

        public static T FuncHelper<T, R>(this T obj, Func<T, R> func, out R result)
        {
            result = func(obj);
            return obj;
        }

        public static IDictionary<string, object> ToDictionary(this object o,bool onlyConvertAttribute=false)
        {
            IDictionary<string, object> d = new Dictionary<string, object>();
            var type = o.GetType();
            foreach (var p in type.GetProperties())
            {
                if (p.GetGetMethod() != null)
                {
                    // With onlyConvertAttribute set, only properties carrying
                    // ConvertToDictionaryAttribute, inherited ones included, are read; properties
                    // without a getter are always skipped.
                    if (!onlyConvertAttribute || p.GetCustomAttributes(typeof(ConvertToDictionaryAttribute),true).Length>0)
                    {
                        d.Add(p.Name, p.GetValue(o, null));
                    }
                }
            }
            // Public fields are added whatever onlyConvertAttribute says, and Dictionary.Add
            // throws if a name repeats.
            foreach (var f in type.GetFields())
            {
                d.Add(f.Name, f.GetValue(o));
            }
            return d;
        }

        /// <summary>
        /// Unlike the single-object overload, this one defaults to attribute-marked properties
        /// only; each element is converted lazily as the sequence is enumerated.
        /// </summary>
        public static IEnumerable<IDictionary<string,object>> ToDictionary(this System.Collections.IEnumerable o,bool onlyConvertAttribute=true)
        {
            foreach (var e in o)
            {
                yield return ObjectHelper.ToDictionary(e, onlyConvertAttribute);
            }
        }

        /// <summary>
        /// 获取表达式所指的字段或属性的名称
        /// </summary>
        public static string MemberName<T, U>(T obj, Expression<Func<T, U>> member)
        {
            // obj is not read; it only lets T be inferred. A value-type member seen through an
            // object result arrives wrapped in a Convert node, so x => x.Age becomes
            // Convert(x.Age) and the wrapper is stripped. Any other body shape fails the cast with
            // InvalidCastException.
            var body = member.Body is UnaryExpression ? ((UnaryExpression)member.Body).Operand : member.Body;
            return ((MemberExpression)body).Member.Name;
        }

        public static T CreateObjectFrom<T>(IDictionary<string, object> values)
        {
            return (T)CreateObjectFrom(typeof(T), values);
        }
        public static object CreateObjectFrom(this Type t, IDictionary<string, object> values)
        {
            // The type needs a public parameterless constructor; otherwise GetConstructor returns
            // null and Invoke throws NullReferenceException. A null dictionary yields a freshly
            // constructed instance.
            var defaultConstructor = t.GetConstructor(Type.EmptyTypes);
            if (values == null)
            {
                return defaultConstructor.Invoke(null);
            }
            return InitliazeObjectFrom(t, defaultConstructor.Invoke(null), values);
        }

        private static object InitliazeObjectFrom(Type type, object o, IDictionary<string, object> values)
        {
            foreach (var kvp in values)
            {
                // A property with the key's name is preferred, and a field is used only when no
                // such property exists. A read-only property is skipped, keys matching neither are
                // ignored, and lookup is case-sensitive.
                var pty = type.GetProperty(kvp.Key);
                if (pty == null)
                {
                    if (type.GetField(kvp.Key) != null)
                    {
                        SetValue(type.GetField(kvp.Key), o, kvp.Value);
                    }
                }
                else if (pty.CanWrite)
                {
                    SetValue(pty, o, kvp.Value);
                }
            }
            return o;
        }

        public static T InitliazeObjectFrom<T>(this T obj, IDictionary<string, object> values)
        {
            return (T)InitliazeObjectFrom(typeof(T), obj, values);
        }

        private static void SetValue(PropertyInfo p, object o, object v)
        {
            // A value is assigned only when it is an instance of the member type. Null values, and
            // values that need conversion such as an int for a long property, are skipped and the
            // member keeps its constructed value. A nested dictionary is instead turned into a new
            // object of the member type.
            if (p.PropertyType.IsInstanceOfType(v))
            {
                p.SetValue(o, v, null);
            }
            else if (v is IDictionary<string, object>)
            {
                p.SetValue(o, CreateObjectFrom(p.PropertyType, v as IDictionary<string, object>), null);
            }
        }

        private static void SetValue(FieldInfo p, object o, object v)
        {
            if (p.FieldType.IsInstanceOfType(v))
            {
                p.SetValue(o, v);
            }
            else if (v is IDictionary<string, object>)
            {
                p.SetValue(o, CreateObjectFrom(p.FieldType, v as IDictionary<string, object>));
            }
        }
    }
}
