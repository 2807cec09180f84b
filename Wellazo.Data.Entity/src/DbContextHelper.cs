/*
 * Copies a sequence of entities into a SQL Server table with SqlBulkCopy, using the Entity
 * Framework model to find the table and its columns. BulkInsert<T> finds the entity type, its
 * navigation-to-association map and its first mapping fragment. BuildObject then gets a runtime
 * type from BuildType, which declares one property per store column, and fills one instance per
 * entity through reflection getters. Those objects become a DataTable whose column names match the
 * table. The class also has lookups from the model to entity types and mappings, and set-based
 * commands that run the SQL Entity Framework generates for a LINQ filter.
 */
using Wellazo.CodeDom;
using Wellazo.Data.Entity.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Reflection;
using System.Reflection.Emit;

namespace Wellazo.Data.Entity
{
    public static class DbContextHelper
    {

        /// <summary>
        /// Passes the call to the ObjectContext under the DbContext, which loads the related entity
        /// or collection that the expression names into obj.
        /// </summary>
        public static void LoadProperty<U>(this DbContext dbcontext,U obj, Expression<Func<U, object>> expression)
        {
            ((IObjectContextAdapter)dbcontext).ObjectContext.LoadProperty(obj, expression);
        }
        static readonly CodeDomProvider CodeProvider = new CSharpCodeProvider();
        const string DllExtName = ".dll";
        const string DbSetPropertyName = "DbSet";
        #region private method

        /// <summary>
        /// Adds a column type and a value getter, keyed by store column name, for each column
        /// reached through a navigation property. It returns the scalar mappings it used because of
        /// a ForeignKeyAttribute, so the scalar pass can leave them out and not add the same column
        /// twice.
        /// </summary>
        static IEnumerable<ScalarPropertyMapping> CreateNaviagtionInvoke<T>(
            DbModel model,
            MappingFragment mapping,
            IEnumerable<KeyValuePair<NavigationProperty, AssociationSetMapping>> naviagtion,
            ref IDictionary<string, Type> properties,
            ref IDictionary<string, Func<object, object>> propertyInvoke)
        {
            var foreignKeyProperty = new List<ScalarPropertyMapping>();
            // Entries with a null key are skipped.
            foreach (var p in naviagtion.Where(o => o.Key != null))
            {
                // Reads the navigation property by name on the entity each time it is called,
                // which gives the related object or null.
                Func<object, object> fun = ob => ob.GetType().GetProperty(p.Key.Name).GetValue(ob, null);
                // A null value means the left join in NavigationAssociation found no association
                // set mapping for this navigation property, so the column can only come from a
                // ForeignKeyAttribute on the CLR property.
                if (p.Value == null)
                {
                    var foreignKey = typeof(T).GetProperty(p.Key.Name).GetCustomAttributes(typeof(ForeignKeyAttribute), true).FirstOrDefault() as ForeignKeyAttribute;
                    if (foreignKey == null)
                    {
                        // Without the attribute, this navigation property adds no column.
                        continue;
                    }
                    // Finds the fragment's property mappings whose property name equals the
                    // attribute's Name.
                    foreach (ScalarPropertyMapping map in ((StructuralTypeMapping)mapping).PropertyMappings.Where(o => o.Property.Name == foreignKey.Name))
                    {
                        var clrType = map.Property.PrimitiveType.ClrEquivalentType;
                        properties.Add(map.Column.Name, clrType.IsValueType ? typeof(Nullable<>).MakeGenericType(clrType) : clrType);
                        // The stored value is the related object's first key member, found through
                        // EntityType(model, ...), not the entity's own foreign-key property. A
                        // null related object gives null.
                        propertyInvoke.Add(map.Column.Name, o => { var item = fun(o); if (item != null) { return item.GetType().GetProperty(EntityType(model, item.GetType()).KeyMembers[0].Name).GetValue(item, null); } return null; });
                        foreignKeyProperty.Add(map);
                    }
                    continue;
                }
               
                // Each property mapping on the association's source end gives one column name and
                // the property that is read from the related object.
                foreach (var map in p.Value.SourceEndMapping.PropertyMappings)
                {
                    var clrType = map.Property.PrimitiveType.ClrEquivalentType;
                    properties.Add(map.Column.Name, clrType.IsValueType ? typeof(Nullable<>).MakeGenericType(clrType) : clrType);
                    // A null related object yields null, which is why value-type columns are
                    // declared as Nullable.
                    propertyInvoke.Add(map.Column.Name, o => { var item = fun(o); if (item != null) { return item.GetType().GetProperty(map.Property.Name).GetValue(item, null); } return null; });
                }
            }
            return foreignKeyProperty;
        }
        /// <summary>
        /// Walks the fragment's property mappings with an explicit stack. Each entry holds a
        /// mapping and the getter of its parent complex property, or null at top level, so nested
        /// complex types build chained getters.
        /// </summary>
        static void CreateScalarPropertyInvoke(
            MappingFragment mapping,
            ref IDictionary<string, Type> properties,
            ref IDictionary<string, Func<object, object>> propertyInvoke, IEnumerable<ScalarPropertyMapping> foreignKeyProperty)
        {
            var stack = new Stack<KeyValuePair<PropertyMapping, Func<object, object>>>();
            foreach (var v in ((StructuralTypeMapping)mapping).PropertyMappings.Where(o => !foreignKeyProperty.Contains(o)))
            {
                stack.Push(new KeyValuePair<PropertyMapping, Func<object, object>>(v, null));
            }
            while (stack.Count > 0)
            {
                var stackItem = stack.Pop();
                // A top-level entry reads the property straight from the entity. A nested one
                // first calls the parent getter. For example, City inside complex Address becomes
                // o => Address(o).City.
                Func<object, object> parentCacllInvoke = stackItem.Value == null ? o => o.GetType().GetProperty(stackItem.Key.Property.Name).GetValue(o, null) :
                                                                                   o => stackItem.Value(o).GetType().GetProperty(stackItem.Key.Property.Name).GetValue(stackItem.Value(o), null);
                if (stackItem.Key.Property.IsComplexType)
                {
                    // For a complex property, only its first type mapping is read. Its children
                    // are pushed with this getter as their parent.
                    foreach (var complex in((StructuralTypeMapping)(stackItem.Key as ComplexPropertyMapping).TypeMappings[0]).PropertyMappings)
                    {
                        stack.Push(new KeyValuePair<PropertyMapping, Func<object, object>>(complex, parentCacllInvoke));
                    }
                }
                else if (stackItem.Key is ScalarPropertyMapping)
                {
                    var name = (stackItem.Key as ScalarPropertyMapping).Column.Name;
                    var type = stackItem.Key.Property.PrimitiveType.ClrEquivalentType;
                    // The key is the store column name. The generated type's property names then
                    // equal the column names that the bulk copy maps by name.
                    propertyInvoke.Add(name, parentCacllInvoke);
                    // A value-type column that allows nulls becomes Nullable of its CLR type, so a
                    // null from the getter can be stored.
                    properties.Add(name, stackItem.Key.Property.Nullable && type.IsValueType ? typeof(Nullable<>).MakeGenericType(type) : type);
                }
            }
        }
        /// <summary>
        /// Runs the navigation pass first because it returns the foreign-key mappings that the
        /// scalar pass must exclude. The resulting column-to-type map goes to
        /// DynamicAssemblyBuilder.DynamicType.
        /// </summary>
        static Type BuildType<T>(
            DbModel model,
            MappingFragment mapping,
            IEnumerable<KeyValuePair<NavigationProperty, AssociationSetMapping>> naviagtion, out IDictionary<string, Func<object, object>> propertyInvoke)
        {
            propertyInvoke = new Dictionary<string, Func<object, object>>();
            IDictionary<string, Type> properties = new Dictionary<string, Type>();
            var foregin = CreateNaviagtionInvoke<T>(model,mapping, naviagtion, ref properties, ref propertyInvoke);
            CreateScalarPropertyInvoke(mapping, ref properties, ref propertyInvoke, foregin);
            return Wellazo.CodeDom.DynamicAssemblyBuilder.DynamicType(properties);
        }
        /// <summary>
        /// Makes one instance of the generated type per entity and sets each property from its
        /// getter. The type is also returned through out so the DataTable can be built from it.
        /// </summary>
        private static IEnumerable<Object> BuildObject<T>(
            DbModel model,
            MappingFragment mapping,
            IEnumerable<T> datas,
            IEnumerable<KeyValuePair<NavigationProperty, AssociationSetMapping>> naviagtion,
            out Type type)
        {
            IDictionary<string, Func<Object, Object>> propertyInvokes = null;
            var objType = type = BuildType<T>(model, mapping, naviagtion, out propertyInvokes);
            IList<Object> objs = new List<Object>();
            foreach (T o in datas)
            {
                Object obj = Activator.CreateInstance(objType);
                foreach (var item in propertyInvokes)
                {
                    // The property is looked up by column name on every value of every row.
                    objType.GetProperty(item.Key).SetValue(obj, item.Value(o), null);
                }
                objs.Add(obj);
            }
            return objs;
        }

        /// <summary>
        /// Finds the conceptual entity type whose ClrType annotation equals t, or null when none
        /// matches.
        /// </summary>
        public static EntityType EntityType(this DbModel model, Type t)
        {
            return model.ConceptualModel.EntityTypes.Where(o => Wellazo.Data.Entity.Core.EntityFrameworkHelper.ClrType(o, "http://schemas.microsoft.com/ado/2013/11/edm/customannotation:ClrType") == t).FirstOrDefault();
        }

        public static EntityType EntityType<T>(this DbModel model)
        {
            return EntityType(model, typeof(T));
        }
        /// <summary>
        /// Entity sets are declared on the root of an inheritance hierarchy. The loop walks
        /// BaseType up to that root, so a type Dog deriving from Animal resolves to Animal's set
        /// mapping.
        /// </summary>
        public static EntitySetMapping EntitySetMapping(this DbModel model, EntityType entityType)
        {
            EdmType root = entityType;
            while (root.BaseType != null)
            {
                root = root.BaseType;
            }
            return model.ConceptualToStoreMapping.EntitySetMappings.Where(x => x.EntitySet.ElementType == root).FirstOrDefault();
        }
 
        /// <summary>
        /// Returns null when no type mapping in the set is for this exact entity type.
        /// </summary>
        public static EntityTypeMapping EntityTypeMapping(this EntitySetMapping setMapping, EntityType entityType)
        {
            return setMapping.EntityTypeMappings.Where(o => o.EntityType == entityType).FirstOrDefault();
        }
        public static EntityTypeMapping EntityTypeMapping(this DbModel model, EntityType entity)
        {
            return model.EntitySetMapping(entity).EntityTypeMapping(entity);
        }
        /// <summary>
        /// Returns the store set of the first fragment that contains this property mapping, or
        /// null.
        /// </summary>
        public static EntitySet StoreEntitySet(this EntityTypeMapping entityType, PropertyMapping property)
        {
            return entityType.Fragments.Where(v => v.PropertyMappings.Contains(property)).Select(v => v.StoreEntitySet).FirstOrDefault();
        }
        /// <summary>
        /// Left-joins navigation properties to association set mappings by relationship type. A
        /// navigation with no match maps to null, and CreateNaviagtionInvoke treats that null as
        /// the foreign-key case. ToDictionary throws if one navigation matches more than one
        /// mapping.
        /// </summary>
        public static IDictionary<NavigationProperty, AssociationSetMapping> NavigationAssociation(this DbModel model, EntityType entityType)
        {
            return (from m in entityType.NavigationProperties
                    join association in model.ConceptualToStoreMapping.AssociationSetMappings on m.RelationshipType equals association.AssociationTypeMapping.AssociationType into left
                    select new { m, left }).SelectMany(o => o.left.DefaultIfEmpty(), (c, v) => new { m = c.m, v = v }).ToDictionary(o => o.m, o => o.v);
        }
        /// <summary>
        /// Opens the connection, copies every row with each DataTable column mapped to the
        /// destination column of the same name, and closes the connection in finally even when the
        /// copy throws. Open requires the connection to be closed beforehand.
        /// </summary>
        static void BulkInsert(DbConnection connection, string tableName, System.Data.DataTable dt)
        {
            try
            {
                connection.Open();
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection as SqlConnection))
                {
                    bulkCopy.DestinationTableName = tableName;
                    foreach (DataColumn column in dt.Columns)
                    {
                        bulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                    }
                    bulkCopy.WriteToServer(dt);
                }
            }
            finally
            {
                connection.Close();
            }
        }

        #endregion
        /// <summary>
        /// Resolves the model metadata for T, turns the entities into generated-type objects and a
        /// DataTable, and bulk copies them. Only the first mapping fragment is used, so only that
        /// fragment's table receives rows.
        /// </summary>
        public static void BulkInsert<T>(this DbContext dbcontext, IEnumerable<T> datas, DbModel model) where T : class
        {
            var entityType = EntityType<T>(model);
            var naviagtion = NavigationAssociation(model,entityType);
            var mapping = EntityTypeMapping(model,entityType).Fragments[0];
            // Returns without inserting anything when the navigation map or the fragment is null.
            if (naviagtion == null || mapping == null)
            {
                return;
            }
            // Schema dbo and table Orders give "[dbo].[Orders]".
            var tableName = string.Format("[{0}].[{1}]", mapping.StoreEntitySet.Schema, mapping.StoreEntitySet.Table);
            Type type = null;
            var actions = BuildObject(model, mapping, datas, naviagtion, out type);
            BulkInsert(dbcontext.Database.Connection, tableName, DataTableHelper.ToDataTable(actions, type));
        }
        public static int Delete<T>(this DbContext dbcontext, Expression<Func<T, bool>> expression) where T:class
        {
            // Builds the store SQL from the filtered query and runs its FROM and WHERE clauses as a
            // DELETE with the query's own parameters, so the rows are not loaded into the context.
            var query = ((IObjectContextAdapter)dbcontext).ObjectContext.CreateObjectSet<T>().Where(expression) as ObjectQuery<T>;
            var query_str = query.ToTraceString();
            // Everything before the first "FROM " is dropped. "SELECT [Extent1].[Id] ... FROM
            // [dbo].[Orders] AS [Extent1] WHERE ..." becomes "DELETE FROM [dbo].[Orders] AS
            // [Extent1] WHERE ...".
            query_str = "DELETE " + query_str.Substring(query_str.IndexOf("FROM "));
            IList<Object> parameters = new List<Object>();
            var cmd = dbcontext.Database.Connection.CreateCommand();
            // Each ObjectParameter is copied into a provider parameter with the same name and
            // value, so the placeholders in the SQL text still bind in ExecuteSqlCommand.
            foreach (var parameter in query.Parameters)
            {
                var dp = cmd.CreateParameter();
                dp.ParameterName = parameter.Name;
                dp.Value = parameter.Value;
                parameters.Add(dp);
            }
            return dbcontext.Database.ExecuteSqlCommand(query_str, parameters.ToArray());
        }
        /// <summary>
        /// Takes the store SQL generated for the filtered, projected query and runs it through
        /// ExecuteSqlCommand, with parameters copied as in Delete. The returned number is what
        /// ExecuteSqlCommand reports.
        /// </summary>
        public static int Update<T,U>(this DbContext dbcontext, Expression<Func<T, bool>> where, Expression<Func<T, U>> value) where T : class
        {
            var query = ((IObjectContextAdapter)dbcontext).ObjectContext.CreateObjectSet<T>().Where(where).Select(value) as ObjectQuery<T>;
            var query_str = query.ToTraceString();
            IList<Object> parameters = new List<Object>();
            var cmd = dbcontext.Database.Connection.CreateCommand();
            foreach (var parameter in query.Parameters)
            {
                var dp = cmd.CreateParameter();
                dp.ParameterName = parameter.Name;
                dp.Value = parameter.Value;
                parameters.Add(dp);
            }
            return dbcontext.Database.ExecuteSqlCommand(query_str, parameters.ToArray());
        }
        /// <summary>
        /// Builds and runs the command the same way Update does, from the query's generated SQL and
        /// its copied parameters.
        /// </summary>
        public static int Insert<T, U>(this DbContext dbcontext, Expression<Func<T, bool>> where, Expression<Func<T, U>> value) where T : class
        {
            var query = ((IObjectContextAdapter)dbcontext).ObjectContext.CreateObjectSet<T>().Where(where).Select(value) as ObjectQuery<T>;
            var query_str = query.ToTraceString();
            IList<Object> parameters = new List<Object>();
            var cmd = dbcontext.Database.Connection.CreateCommand();
            foreach (var parameter in query.Parameters)
            {
                var dp = cmd.CreateParameter();
                dp.ParameterName = parameter.Name;
                dp.Value = parameter.Value;
                parameters.Add(dp);
            }
            return dbcontext.Database.ExecuteSqlCommand(query_str, parameters.ToArray());
        }
        public static IEnumerable<T> NoTrackingAssociateStateObject<T>(this DbContext dbcontext, IEnumerable<T> objs)
        { 
            return null;
        }
    }
}
