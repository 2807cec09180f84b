/*
 * Converts between DataTable rows and other shapes. RowsToCols pivots source rows into columns.
 * ConvertToEnumerable maps rows lazily, either through a delegate or into per-row name/value
 * dictionaries passed to DynamicAnoymous. ToDataTable builds a table from a sequence by reading a
 * type's public readable properties through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Wellazo.CodeDom;
using System.Collections;
using System.Reflection;


namespace Wellazo.Data
{
    public static class DataTableHelper
    {
        /// <summary>
        /// 行转列
        /// </summary>
        public static DataTable RowsToCols(this DataTable datatable, string columnNameField, string rowValueField, string valueField) {
            // Maps each distinct rowValueField value to its output row, so all source rows sharing
            // that value fill the same row.
            IDictionary<object, DataRow> dicRows = new Dictionary<object, DataRow>();
            DataTable transedTable = new DataTable();

            DataColumn rowValueColumn = datatable.Columns[rowValueField];

            transedTable.Columns.Add(new DataColumn(rowValueColumn.ColumnName, rowValueColumn.DataType));

            foreach (DataRow row in datatable.Rows) {
                DataRow transRow = null;
                if (!transedTable.Columns.Contains(row[columnNameField].ToString())) {
                    // Pivoted columns are created without a DataType, so they are string columns
                    // and the assigned values are converted to text.
                    transedTable.Columns.Add(new DataColumn(row[columnNameField].ToString()));
                }

                if (!dicRows.ContainsKey(row[rowValueField])) {
                    transRow = transedTable.NewRow();
                    dicRows.Add(row[rowValueField], transRow);
                    transedTable.Rows.Add(transRow);
                    transRow[rowValueColumn.ColumnName] = row[rowValueField];
                } else {
                    transRow = dicRows[row[rowValueField]];
                }
                // Example: source rows (Month=Jan, Id=1, Total=5) and (Month=Feb, Id=1, Total=7),
                // pivoted on Month, Id and Total, give one row Id=1, Jan="5", Feb="7". A repeated
                // Month for the same Id overwrites the earlier value.
                transRow[row[columnNameField].ToString()] = row[valueField];

            }
            return transedTable;
          
        }


       /// <summary>
        /// 将 DataTable的Rows转换到指定泛型<see cref="IEnumerable&lt;T&gt;"/>
        /// </summary>
        public static IEnumerable<T> ConvertToEnumerable<T>(this DataTable dt, Func<DataRow,T> func)
        {
            // Rows are read only while the result is enumerated, so func runs again for each row
            // on every enumeration, and changes made to the table before that point are seen.
            foreach (DataRow dr in dt.Rows)
            {
               yield return func(dr);
            }
        }
       
        /// <summary>
        /// 将 DataTable的Rows转换为匿名类后转换到<see cref="IEnumerable&lt;object&gt;"/>
        /// </summary>
        public static IEnumerable<object> ConvertToEnumerable(this DataTable dt)
        {
            foreach (DataRow dr in dt.Rows) {
                // A new dictionary is built per row, keyed by column name; column names are unique
                // within a DataTable, so Add hits no duplicate keys.
                IDictionary<string, object> p = new Dictionary<string, object>();
                foreach (DataColumn dc in dt.Columns) {
                    p.Add(dc.ColumnName,dr[dc]);
                }
                yield return DynamicAssemblyBuilder.DynamicAnoymous(p);
            }
        }

      
        /// <summary>
        /// 通过T转换为DataTable的方法
        /// </summary>
        public static DataTable ToDataTable<T>(this IEnumerable<T> collection) {
            return ToDataTable(collection, typeof(T));
        }


        /// <summary>
        /// 通过非泛型转换为DataTable的方法
        /// </summary>
        public static DataTable ToDataTable(this IEnumerable collection,Type type) {
            DataTable dt = new DataTable();
            
            // Only properties with a public getter become columns, in the order GetProperties
            // returns them.
            var columns = from p in type.GetProperties() where p.GetGetMethod() != null select p;
            
            foreach (var c in columns) {
                // A DataColumn cannot be typed as Nullable<T>, so an int? property becomes an int
                // column, and its null values are stored as DBNull below.
                Type colType = c.PropertyType.IsGenericType && c.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>)
                               ? c.PropertyType.GetGenericArguments()[0] : c.PropertyType;
                dt.Columns.Add(new DataColumn(c.Name, colType));
            }

            foreach (var item in collection) {
                DataRow row = dt.NewRow();
                foreach (DataColumn dc in dt.Columns) {
                    // Each value is read again by property name through reflection, so every item
                    // must be an instance of type or a type derived from it for the getter call to
                    // succeed.
                    var val = type.GetProperty(dc.ColumnName).GetGetMethod().Invoke(item, null);
                    row[dc] = val == null? DBNull.Value : val;
                }
                dt.Rows.Add(row);
            }
            return dt;
        }
    }
}
