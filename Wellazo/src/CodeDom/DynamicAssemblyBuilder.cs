namespace Wellazo.CodeDom
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Emit;

    /// <summary>
    /// 在动态程序集中生成只有公共属性的类型
    /// </summary>
    public static class DynamicAssemblyBuilder
    {
        private static readonly ModuleBuilder module = AppDomain.CurrentDomain
            .DefineDynamicAssembly(new AssemblyName("Wellazo.Dynamic"), AssemblyBuilderAccess.Run)
            .DefineDynamicModule("Wellazo.Dynamic");
        private static readonly IDictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>
        /// 生成一个类型，每个键对应一个可读写的公共属性
        /// </summary>
        public static Type DynamicType(IDictionary<string, Type> properties)
        {
            var signature = string.Join(";", properties.Select(o => o.Key + ":" + o.Value.AssemblyQualifiedName));
            lock (types)
            {
                Type type;
                if (types.TryGetValue(signature, out type))
                {
                    return type;
                }
                var builder = module.DefineType("DynamicType" + types.Count, TypeAttributes.Public | TypeAttributes.Class);
                builder.DefineDefaultConstructor(MethodAttributes.Public);
                foreach (var p in properties)
                {
                    var field = builder.DefineField("_" + p.Key, p.Value, FieldAttributes.Private);
                    var property = builder.DefineProperty(p.Key, PropertyAttributes.None, p.Value, null);
                    var attributes = MethodAttributes.Public | MethodAttributes.SpecialName | MethodAttributes.HideBySig;
                    var getter = builder.DefineMethod("get_" + p.Key, attributes, p.Value, Type.EmptyTypes);
                    var il = getter.GetILGenerator();
                    il.Emit(OpCodes.Ldarg_0);
                    il.Emit(OpCodes.Ldfld, field);
                    il.Emit(OpCodes.Ret);
                    var setter = builder.DefineMethod("set_" + p.Key, attributes, null, new[] { p.Value });
                    il = setter.GetILGenerator();
                    il.Emit(OpCodes.Ldarg_0);
                    il.Emit(OpCodes.Ldarg_1);
                    il.Emit(OpCodes.Stfld, field);
                    il.Emit(OpCodes.Ret);
                    property.SetGetMethod(getter);
                    property.SetSetMethod(setter);
                }
                return types[signature] = builder.CreateType();
            }
        }

        /// <summary>
        /// 生成一个匿名对象，属性名为键，属性值为值
        /// </summary>
        public static object DynamicAnoymous(IDictionary<string, object> values)
        {
            var type = DynamicType(values.ToDictionary(o => o.Key, o => o.Value == null || o.Value is DBNull ? typeof(object) : o.Value.GetType()));
            var obj = Activator.CreateInstance(type);
            foreach (var v in values)
            {
                type.GetProperty(v.Key).SetValue(obj, v.Value, null);
            }
            return obj;
        }
    }
}
