/*
 * Two helpers built on reflection and dynamic: building objects from dictionaries by member name,
 * and attaching one extra value to any object through a static table keyed by hash code. Entries
 * hold the owner only weakly, and entries whose owner was collected are pruned once the table
 * grows past a capacity that doubles when nothing can be pruned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Wellazo.Collections;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using System.Reflection;

namespace Wellazo
{
    public static partial class ObjectHelper
    {
        /// <summary>
        /// 使用对象场景：当关闭窗口时候，但是此时相关联的容器还在引用这个窗口时弃用，实际dispose操作不会被执行。
        /// </summary>
        private static readonly IDictionary<int, KeyValuePair<WeakReference, object>> attachProperties = new Dictionary<int, KeyValuePair<WeakReference, object>>();
        /// <summary>
        /// Entry count above which a new attachment first prunes dead entries; starts at 128.
        /// </summary>
        public static uint AttachProperyMaxCapicity { get; set; }
        static ObjectHelper()
        {
            AttachProperyMaxCapicity = 128;
        }
        /// <param name="dictionary">IDictionary的Key只支持字符串类型 </param>
        /// <returns>依赖反射创建的实体对象</returns>
        public static T CreateFrom<T>(System.Collections.IDictionary dictionary) where T : new()
        {
            T t;
            Type type;
            t = new T();
            type = typeof(T);
            foreach (var key in dictionary.Keys)
            {
                // Keys name public instance members; keys with no such member are skipped.
                var members = type.GetMember(key.ToString(), BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetField | BindingFlags.SetProperty);
                if (members.Length > 0)
                {
                    // The first match is taken as a property or field to learn the type the value
                    // is converted to.
                    var memberType = members[0] is PropertyInfo ? ((PropertyInfo)members[0]).PropertyType : ((FieldInfo)members[0]).FieldType;
                    (members[0] as dynamic).SetValue(t, CreateFrom((dynamic)dictionary[key], memberType)); //MemberInfo 此处为进行进一步封装
                }
            }
            return t;
        }
        /// <param name="dictionary">IDictionary的Key只支持字符串类型 </param>
        /// <param name="type">需要返回的类异</param>
        /// <returns>依赖反射创建的实体对象</returns>
        public static dynamic CreateFrom(System.Collections.IDictionary dictionary, Type type = null)
        {
            return null;
        }

        /// <summary>
        /// 从Object中创建新对象，目前只有Dictionary和IList<typeparamref name="Object"/>两个有效类型
        /// </summary>
        /// <param name="type">需要强制指定的类型</param>
        public static dynamic CreateFrom(dynamic obj, Type type = null)
        {
            // With a type given, obj is returned only when it is an instance of that type.
            if (type != null && !type.IsInstanceOfType(obj)) return null;
            return obj;
        }

        /// <summary>
        /// Copies into a new ArrayList, dispatching each item by its runtime type, so a nested
        /// IList is copied recursively by this overload.
        /// </summary>
        public static IList CreateFrom(IList array)
        {
            IList list = new ArrayList();
            foreach (dynamic item in array)
            {
                list.Add(CreateFrom(item));
            }
            return list;
        }

        /// <summary>
        /// WP并没有在FrameworkElement中实现该属性。GeneralControl做了简单的封装
        /// </summary>
        public static void SetAttachPropery<T>(this object obj, T value) where T : class
        {
            // The key is the hash code, so setting again for the same object replaces its earlier
            // entry.
            int hashCode = obj.GetHashCode();
            if (attachProperties.ContainsKey(hashCode)) attachProperties.Remove(hashCode);
            // With capacity 128, adding when the table holds 129 entries prunes first; if no owner
            // was collected, capacity doubles to 256 and the add proceeds.
            if (attachProperties.Count > AttachProperyMaxCapicity)
            {
                if (!CollectAttachPropertyResource())
                {
                    AttachProperyMaxCapicity <<= 1;
                }
            }
            attachProperties.Add(obj.GetHashCode(), new KeyValuePair<WeakReference, object>(new WeakReference(obj), value));
        }

        public static T GetAttachProperty<T>(this object obj) where T : class
        {
            int key = obj.GetHashCode();
            // Returns null when nothing is attached or the value is not a T.
            if (!attachProperties.ContainsKey(key)) return null;
            return attachProperties[key].Value as T;
        }

        /// <summary>
        /// 如果没有找到需要强制扩容，否则返回true
        /// </summary>
        /// <returns>是否被垃圾回收了一些</returns>
        private static bool CollectAttachPropertyResource()
        {
            bool find = false;
            // Keys are copied with ToList first because removing from a Dictionary while
            // enumerating it throws.
            foreach (var item in attachProperties.Where(v => v.Value.Key.Target == null).Select(v => v.Key).ToList())
            {
                attachProperties.Remove(item);
                find = true;
            }
            return find;
        }
    }
}
