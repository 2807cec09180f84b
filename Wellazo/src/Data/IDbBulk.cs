using System.Data;

namespace Wellazo.Data
{
    /// <summary>
    /// 大批量写入数据表的操作对象
    /// </summary>
    public interface IDbBulk
    {
        /// <summary>
        /// 写入的目标表
        /// </summary>
        string DestinationTableName { get; set; }

        /// <summary>
        /// 把表中的全部行写入目标表
        /// </summary>
        void WriteTable(DataTable table);
    }
}
