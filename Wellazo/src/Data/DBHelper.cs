/*
 * Extension methods on ADO.NET commands, adapters and connections route provider-specific creation
 * through a replaceable static DBObjectFactory. The static constructor sets it to a lazily created
 * shared default. The factory picks SqlClient, OleDb or Odbc types by testing the runtime type of
 * the command or connection, and returns null for types it does not recognise. FillDataSet and
 * FillDataTable run an adapter's query. They can attach Disposed handlers so that disposing the
 * result also disposes the adapter, its select command and its connection, to the depth chosen by
 * DisposeChain.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Wellazo.CodeDom;
using System.Data.OleDb;
using System.Dynamic;
using System.Data.Odbc;
using System.Data.Common;

namespace Wellazo.Data
{
    public static class DBHelper
    {
        static DBHelper() {
            DefaultDbObjectFactory = DBObjectFactory.DefaultFactory;
        }

        public static IDbBulk CreateBulkCopy(this IDbConnection connection) {
            return DefaultDbObjectFactory.CreateBulkCopy(connection);
        }

        /// <summary>
        /// Every extension method here calls through this property, so assigning a DBObjectFactory
        /// subclass redirects all of them.
        /// </summary>
        public static DBObjectFactory DefaultDbObjectFactory {
            get;set;
        }

        public static DbDataAdapter CreateDataAdapter(this IDbCommand command) {
            return DefaultDbObjectFactory.CreateDataAdapter(command);
        }

        /// <summary>
        /// 提供一个快捷方法为<see cref="SqlCommand"/> 添加参数
        /// </summary>
        /// <param name="command">要为其添加参数的<see cref="SqlCommand"/></param>
        /// <param name="paramName">参数名字</param>
        /// <param name="value">参数的值</param>
        public static IDbCommand AddParamter(this IDbCommand command,string paramName,object value) { 
        
            // The parameter is created by the command itself, so its concrete type matches the
            // command's provider; returning the command lets calls be chained.
            IDbDataParameter dp = command.CreateParameter();
            dp.ParameterName = paramName;
            dp.Value = value;
            command.Parameters.Add(dp);
            return command;
        }
        /// <summary>
        /// 提供一个链式方法直接填充 SqlDataAdapter到DataSet
        /// </summary>
        public static DataSet FillDataSet(this DbDataAdapter dataAdapter,DisposeChain dispose=DisposeChain.NoDispose) {
            DataSet ds = new DataSet();
            dataAdapter.Fill(ds);
            // Cleanup is deferred until the returned DataSet is disposed, so the adapter, its
            // command and its connection stay usable until then.
            if (dispose != DisposeChain.NoDispose) {
                ds.Disposed += (o, e) => {
                    dataAdapter.Dispose();
                    // Each level adds one more object. DisposeAdapter stops after the adapter,
                    // DisposeAdapterAndCommand also disposes SelectCommand, and any other value
                    // except NoDispose, such as Conn (4), also disposes the command's connection.
                    if (dispose!= DisposeChain.DisposeAdapter) {
                        dataAdapter.SelectCommand.Dispose();
                        if (dispose!= DisposeChain.DisposeAdapterAndCommand) {
                            dataAdapter.SelectCommand.Connection.Dispose();
                        }
                    }
                };
            }
            return ds;
        }
        /// <summary>
        /// 提供一个链式方法直接填充 SqlDataAdapter到DataTable
        /// </summary>
        public static DataTable FillDataTable(this DbDataAdapter dataAdapter,DisposeChain dispose=DisposeChain.NoDispose) {
            DataSet ds = FillDataSet(dataAdapter,dispose);
            // Only the first result table is returned; Fill must have produced at least one table
            // or this index throws.
            DataTable dt = ds.Tables[0];
            // Disposing the table disposes its DataSet, which in turn fires the DisposeChain
            // handler that FillDataSet attached.
            dt.Disposed += (o, e) => {
                ds.Dispose();
            };
            return dt;
        }

        public enum DisposeChain { 
            /// <summary>
            /// The handler tests inequality against these members, so an undefined value such as 1
            /// passes every test and disposes the adapter, the command and the connection, like the
            /// full chain.
            /// </summary>
            NoDispose =0 ,DisposeAdapter=2,DisposeAdapterAndCommand=3,DisposeAdapterCommandAndConnection=4,Conn=DisposeAdapterCommandAndConnection
        }

        public static bool IsExistsTable(this IDbConnection connection, string tableName) {
            return DefaultDbObjectFactory.ExistsTable(connection, tableName);
        }

       
    }

   

    /// <summary>
    /// 数据对象实例工厂
    /// 该方式采用简单工厂方法,几乎所有的数据操作对象都使用该对象工厂
    /// </summary>
    public class DBObjectFactory
    {
        private static DBObjectFactory _DefaultFactory;
        /// <summary>
        /// 默认数据引擎
        /// </summary>
        protected internal static DBObjectFactory DefaultFactory {get {
                // Creates the default factory on first read and caches it in _DefaultFactory, so
                // later reads return the same instance.
                DBObjectFactory _df = _DefaultFactory ?? new DBObjectFactory();
                _DefaultFactory = _df;
                return _df;
            }
        }
        /// <summary>
        /// 创建一个<see cref="DbDataAdapter"/> 对象
        /// </summary>
        protected internal virtual DbDataAdapter CreateDataAdapter(IDbCommand command) {
            // Passing the command as dynamic lets the matching adapter constructor overload be
            // chosen at run time after the type test.
            dynamic dynCommand = command;
            if (command is SqlCommand) {
                return new SqlDataAdapter(dynCommand);
            } else if (command is OleDbCommand) {
                return new OleDbDataAdapter(dynCommand);
            } else if (command is OdbcCommand) {
                return new OdbcDataAdapter(dynCommand);
            } else {
                // Any other provider yields null, and chaining FillDataSet on that null adapter
                // throws NullReferenceException at Fill.
                return null;
            }
        }

        /// <summary>
        /// 创建一个针对大批量复制的类型
        /// </summary>
        /// <param name="connection">数据库连接</param>
        protected internal virtual IDbBulk CreateBulkCopy(IDbConnection connection) {
            if (connection is SqlConnection) {
                return new Wellazo.Data.SqlClient.SqlDbBulk(connection as SqlConnection);
            } else {  
                // Bulk copy is available only for SqlConnection; any other connection yields null.
                return null;
            }
        }
        /// <summary>
        /// 判断表是否存在
        /// </summary>
        protected internal virtual bool ExistsTable(IDbConnection connection, string tbl) {
            if (connection is SqlConnection) {
                using (IDbCommand cmd = connection.CreateCommand()) {
                    cmd.CommandText = @" select count(*) from sys.objects"; 
                    return true;
                    
                }
            } else {
                // Any connection other than SqlConnection throws NotImplementedException.
                throw new NotImplementedException();
            }

        }
    }
}
