/*
 * Helpers for working with System.Data tables: picking a column name that does not clash,
 * converting a value to a target type, finding an earlier output column by name, splitting a table
 * into groups by column values, and selecting filtered, sorted rows. The group-by column classes
 * turn a column name or index into the DataColumn instances that GroupDataTable takes.
 * GroupDataTable returns DataTableGroupInfo records, each holding a schema copy filled with the
 * group's rows plus the source index of the group's first row.
 */
namespace NORTANEX.Antlr4ExprEval.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// 数据表辅助工具
    /// </summary>
    public static class DataTableUtil
    {
        /// <summary>
        /// 得到不与已有列名重复的列名：重复时依次加上 1、2、3…
        /// </summary>
        /// <param name="columnName">期望的列名</param>
        /// <param name="existColumnNames">已有的列名</param>
        public static string GetColumnName(string columnName, List<string> existColumnNames)
        {
            // Candidates are always the original name plus a counter, not the previous candidate,
            // and comparison ignores case. With existing "amount" and "Amount1", asking for
            // "Amount" tries "Amount1" and returns "Amount2".
            string resultColumnName = columnName;
            int index = 0;
            while (existColumnNames.Exists(t => string.Equals(t, resultColumnName, StringComparison.OrdinalIgnoreCase)))
            {
                index++;
                resultColumnName = columnName + index;
            }
            return resultColumnName;
        }

        /// <summary>
        /// 把值转换成指定的类型，不能转换时返回false
        /// </summary>
        public static bool TryConvertType(object value, Type type, out object outValue)
        {
            // Null succeeds unchanged even when the target is a value type. A value that is
            // already an instance of the type skips conversion.
            if (value == null || type.IsInstanceOfType(value))
            {
                outValue = value;
                return true;
            }
            try
            {
                // Convert.ChangeType cannot target Nullable<T>, so the underlying type is used.
                // For example, the string "5" to int? yields the int 5.
                outValue = Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type);
                return true;
            }
            catch (Exception)
            {
                // Any conversion failure, such as a bad format, an invalid cast or an overflow,
                // reports false with a null output.
                outValue = null;
                return false;
            }
        }

        /// <summary>
        /// 在指定位置之前的输出列中，按列名查找输出表的列（t0.列名）
        /// </summary>
        internal static DataColumn FindDstDataColumnBySrcColumnName(SimilarSqlDataTableDstTableColumn[] dstTableColumns, int beforeIndex, string columnName)
        {
            // Only entries before beforeIndex are searched, in order, so the earliest
            // case-insensitive match wins. If nothing matches, the result is null.
            for (int i = 0; i < beforeIndex; i++)
            {
                DataColumn dataColumn = dstTableColumns[i]._dstDataColumns
                    .FirstOrDefault(t => string.Equals(t.ColumnName, columnName, StringComparison.OrdinalIgnoreCase));
                if (dataColumn != null)
                {
                    return dataColumn;
                }
            }
            return null;
        }

        /// <summary>
        /// 按分组列分组：每个不同的分组值一组，按第一次出现的顺序
        /// </summary>
        internal static DataTableGroupInfo[] GroupDataTable(DataTable dataTable, DataColumn[] groupbyColumns)
        {
            // The two lists stay parallel, so a key's index is also its group's index.
            List<object[]> groupKeys = new List<object[]>();
            List<DataTableGroupInfo> groupInfos = new List<DataTableGroupInfo>();
            for (int rowIndex = 0; rowIndex < dataTable.Rows.Count; rowIndex++)
            {
                DataRow dataRow = dataTable.Rows[rowIndex];
                object[] groupKey = groupbyColumns.Select(t => dataRow[t]).ToArray();
                // SequenceEqual compares each boxed value with Equals, so DBNull matches DBNull
                // and the ints 3 and 3 match. Each row scans every known key.
                int groupIndex = groupKeys.FindIndex(t => t.SequenceEqual(groupKey));
                if (groupIndex < 0)
                {
                    groupIndex = groupKeys.Count;
                    groupKeys.Add(groupKey);
                    // Clone copies only the schema. The row that opens a new group records its
                    // source index.
                    groupInfos.Add(new DataTableGroupInfo(dataTable.Clone(), rowIndex));
                }
                // With no group-by columns every key is empty, so all rows fall into one group. An
                // empty table gives an empty array.
                groupInfos[groupIndex]._groupTable.ImportRow(dataRow);
            }
            return groupInfos.ToArray();
        }

        /// <summary>
        /// 按筛选条件和排序得到数据行
        /// </summary>
        public static DataRow[] Filter(DataTable dataTable, string filterExpression, string sort)
        {
            return dataTable.Select(filterExpression, sort);
        }
    }

    /// <summary>
    /// 分组信息
    /// </summary>
    internal class DataTableGroupInfo
    {
        /// <summary>
        /// 分组的数据表
        /// </summary>
        internal DataTable _groupTable;

        /// <summary>
        /// 分组第一行在源表中的行索引
        /// </summary>
        internal int _srcRowIndex;

        internal DataTableGroupInfo(DataTable groupTable, int srcRowIndex)
        {
            _groupTable = groupTable;
            _srcRowIndex = srcRowIndex;
        }
    }

    /// <summary>
    /// groupby 的分组列
    /// </summary>
    internal abstract class DataTableGroupbyColumnInfo
    {
        /// <summary>
        /// 得到数据表中的分组列，找不到时抛出异常
        /// </summary>
        internal abstract DataColumn GetDataColumn(DataTable dataTable);
    }

    /// <summary>
    /// 按列名指定的分组列
    /// </summary>
    internal class StringDataTableGroupbyColumnInfo : DataTableGroupbyColumnInfo
    {
        private string _columnName;

        internal StringDataTableGroupbyColumnInfo(string columnName)
        {
            _columnName = columnName;
        }

        internal override DataColumn GetDataColumn(DataTable dataTable)
        {
            // Looking up a column by name returns null when no column matches, so the missing
            // column is turned into an explicit exception here.
            DataColumn dataColumn = dataTable.Columns[_columnName];
            if (dataColumn == null)
            {
                throw new ArgumentException($"数据表中没有名为{_columnName}的列。");
            }
            return dataColumn;
        }
    }

    /// <summary>
    /// 按列索引指定的分组列
    /// </summary>
    internal class IntDataTableGroupbyColumnInfo : DataTableGroupbyColumnInfo
    {
        private int _columnIndex;

        internal IntDataTableGroupbyColumnInfo(int columnIndex)
        {
            _columnIndex = columnIndex;
        }

        internal override DataColumn GetDataColumn(DataTable dataTable)
        {
            // The integer indexer itself throws when the index is out of range.
            return dataTable.Columns[_columnIndex];
        }
    }
}
