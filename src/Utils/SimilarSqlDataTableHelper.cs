/*
 * Holds the evaluation state of a SQL-like table expression and exposes a fixed set of built-in
 * columns that read from that state. The context config carries the source tables with their
 * current row positions and counts, the grouped tables with the current group position, and the
 * result table and row being built. The describe classes pair parsed column expressions with their
 * source and destination columns. Each static preset instance binds one private getter in its
 * constructor, and GetValue finds the caller's config and passes it to that getter with a table
 * index, where -1 selects the result table instead of a source table.
 */
using System;
using System.Collections.Concurrent;
using System.Data;

using Antlr4.Runtime;
using Antlr4.Runtime.Misc;

using NORTANEX.Antlr4ExprEval.GenerateCode;

namespace NORTANEX.Antlr4ExprEval.Utils
{
    /// <summary>
    /// 计算处理类的上下文配置
    /// </summary>
    internal class SimilarSqlDataTableCollectionContextConfig
    {
        /// <summary>
        /// select table ...
        /// </summary>
        internal DataTable[] DataTables;

        /// <summary>
        /// DataTables[i] 行索引
        /// </summary>
        internal int[] DataRowIndexs;

        /// <summary>
        /// DataTables[i] 行数
        /// </summary>
        internal int[] DataRowCounts;

        /// <summary>
        /// DataTables[i] 列数
        /// </summary>
        internal int[] DataColumnCounts;

        /// <summary>
        /// group table ...
        /// </summary>
        internal DataTable[] GroupTables;

        /// <summary>
        /// 当前分组索引
        /// </summary>
        internal int GroupTableIndex;

        /// <summary>
        /// 分组数
        /// </summary>
        internal int GroupTableCount;

        /// <summary>
        /// select new table ...
        /// </summary>
        internal DataTable NewDataTable;

        /// <summary>
        /// 新表的DataRow
        /// </summary>
        internal DataRow NewRow;

        /// <summary>
        /// NewRow 行索引
        /// </summary>
        internal int NewRowIndex;
    }

    /// <summary>
    /// 数据表列表达式 列信息描述
    /// </summary>
    internal class SimilarSqlDataTableColumnDescribe
    {
        /// <summary>
        /// 列模式
        /// </summary>
        internal SimilarSqlDataTableColumnMode _columnMode;

        /// <summary>
        /// 列字段表达式语法树
        /// </summary>
        internal ExprParser.ExprContext _columnExprContext;

        /// <summary>
        /// 表列语法树
        /// </summary>
        internal ExprParser.TableColumnContext _tableColumnContext;

        /// <summary>
        /// 列名
        /// </summary>
        internal string _columnName;

        /// <summary>
        /// 数据类型表达式语法树
        /// </summary>
        internal ExprParser.ExprContext _dataTypeExprContext;

        /// <summary>
        /// 数据需要的表索引
        /// </summary>
        internal int _tableIndex;
    }

    /// <summary>
    /// 数据表列表达式 返回表 列信息描述
    /// </summary>
    internal class SimilarSqlDataTableDstTableColumn
    {
        /// <summary>
        /// 目标开始索引
        /// </summary>
        internal int _dstStartIndex;

        /// <summary>
        /// 目标结束索引
        /// </summary>
        internal int _dstEndIndex;

        /// <summary>
        /// 目标列集合
        /// </summary>
        internal DataColumn[] _dstDataColumns;

        /// <summary>
        /// 源列集合
        /// </summary>
        internal DataColumn[] _srcDataColumns;

        /// <summary>
        /// 列信息描述
        /// </summary>
        internal SimilarSqlDataTableColumnDescribe _columnDesc;
    }

    /// <summary>
    /// 类SQL数据表达式中内置列信息类
    /// </summary>
    /// <remarks>
    /// 表示类似如下的语法中的内置列
    /// DataTable、DataRowIndex、DataRowCount、DataColumnCount、GroupTables、GroupTable、GroupTableIndex、GroupTableCount、DataRow
    /// </remarks>
    public class SimilarSqlDataTablePresetColumnInfo
    {
        /// <summary>
        /// 构造类SQL数据表达式中内置列信息对象
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <param name="dataType">数据类型</param>
        /// <param name="canNewDataTable">指定列是否可以在NewDataTable上获取值</param>
        private SimilarSqlDataTablePresetColumnInfo(string columnName, Type dataType, bool canNewDataTable)
        {
            // The private constructor runs once for each static preset instance, and the
            // properties below expose the stored name, type and flag read-only.
            this._columnName = columnName;
            this._dataType = dataType;
            this._canNewDataTable = canNewDataTable;
            // The switch maps the name to the getter that reads the matching value from a config.
            // The case labels are the same constants the static instances pass, so each instance
            // matches a case.
            Func<SimilarSqlDataTableCollectionContextConfig, int, object> getValueFunc;
            switch (columnName)
            {
                // 当前数据集[来自from及join]
                case DATA_TABLE_COLUMN_NAME:
                    getValueFunc = GetValue_DataTable;
                    break;

                // 当前行的索引[来自from及join]
                case DATA_ROW_INDEX_COLUMN_NAME:
                    getValueFunc = GetValue_DataRowIndex;
                    break;

                // 数据行数[来自from及join]
                case DATA_ROW_COUNT_COLUMN_NAME:
                    getValueFunc = GetValue_DataRowCount;
                    break;

                // 数据列数[来自from及join]
                case DATA_COLUMN_COUNT_COLUMN_NAME:
                    getValueFunc = GetValue_DataColumnCount;
                    break;

                // 分组数据[来自group by]
                case GROUP_TABLES_COLUMN_NAME:
                    getValueFunc = GetValue_GroupTables;
                    break;

                // 分组的数据集
                case GROUP_TABLE_COLUMN_NAME:
                    getValueFunc = GetValue_GroupTable;
                    break;

                // 当前分组的索引
                case GROUP_TABLE_INDEX_COLUMN_NAME:
                    getValueFunc = GetValue_GroupTableIndex;
                    break;

                // 分组的个数
                case GROUP_TABLE_COUNT_COLUMN_NAME:
                    getValueFunc = GetValue_GroupTableCount;
                    break;

                // 当前行数据[来自from及join]
                case DATA_ROW_COLUMN_NAME:
                    getValueFunc = GetValue_DataRow;
                    break;

                // A name that matches no constant returns before the assignment, which leaves
                // GetValueFunc null. None of the static instances reach this branch.
                default:
                    return;
            }
            // The delegate is fixed for the lifetime of the instance, and GetValue only invokes
            // it.
            this.GetValueFunc = getValueFunc;
        }

        /// <summary>
        /// 获取该列信息值
        /// </summary>
        /// <param name="related">表达式扫描执行环境</param>
        /// <param name="exprContext">类SQL数据表表达式中状态语法上下文</param>
        /// <param name="tableIndex">表索引，如果是 -1 则从NewDataTable方式，否则从DataTables获取，该值由exprContext.DataTableIndex得到</param>
        /// <returns>指定列信息值</returns>
        public object GetValue(ExprExecuteRelated related, NORTANEX.Antlr4ExprEval.Interfaces.ISimilarSqlExprContext exprContext, int tableIndex)
        {
            try
            {
                // The config is chosen by the expression's SimilarSqlExprCode, so several table
                // expressions evaluated under one ExprExecuteRelated each read their own tables,
                // rows and group state.
                var config = related._similarSqlDataTableCollectionConfigs[exprContext.SimilarSqlExprCode];
                return GetValueFunc(config, tableIndex);
            }
            catch (Exception ex)
            {
                // 将异常抛出给执行语法树的地方进行处理
                throw ex;
            }
        }

        private object GetValue_DataTable(SimilarSqlDataTableCollectionContextConfig config, int tableIndex)
        {
            // A tableIndex of -1 returns the result table of the select; any other value indexes
            // DataTables directly, so 0 returns DataTables[0].
            if (tableIndex == -1)
            {
                return config.NewDataTable;
            }
            else
            {
                return config.DataTables[tableIndex];
            }
        }

        private object GetValue_DataRowIndex(SimilarSqlDataTableCollectionContextConfig config, int tableIndex)
        {
            // For example, tableIndex 2 with DataRowIndexs[2] = 5 returns 5, while tableIndex -1
            // returns NewRowIndex, the position of the current result row.
            return tableIndex != -1 ? config.DataRowIndexs[tableIndex] : config.NewRowIndex;
        }

        private object GetValue_DataRowCount(SimilarSqlDataTableCollectionContextConfig config, int tableIndex)
        {
            // There is no -1 branch here, which matches DataRowCount being created with
            // canNewDataTable false. A tableIndex of -1 would make the array access throw
            // IndexOutOfRangeException.
            return config.DataRowCounts[tableIndex];
        }

        private object GetValue_DataColumnCount(SimilarSqlDataTableCollectionContextConfig config, int tableIndex)
        {
            // DataColumnCounts has no slot for the result table, so its column count is read live
            // from NewDataTable.Columns. A column added to the result table is therefore reflected
            // at once.
            return tableIndex != -1 ? config.DataColumnCounts[tableIndex] : config.NewDataTable.Columns.Count;
        }

        /// <summary>
        /// The group getters ignore tableIndex because a config holds a single grouping state, not
        /// one per source table.
        /// </summary>
        private object GetValue_GroupTables(SimilarSqlDataTableCollectionContextConfig config, int tableIndex)
        {
            return config.GroupTables;
        }

        private object GetValue_GroupTable(SimilarSqlDataTableCollectionContextConfig config, int tableIndex)
        {
            // This returns the current group, so GroupTableIndex 2 yields GroupTables[2]. Nothing
            // here advances GroupTableIndex; it is read as stored in the config.
            return config.GroupTables[config.GroupTableIndex];
        }

        private object GetValue_GroupTableIndex(SimilarSqlDataTableCollectionContextConfig config, int tableIndex)
        {
            return config.GroupTableIndex;
        }

        private object GetValue_GroupTableCount(SimilarSqlDataTableCollectionContextConfig config, int tableIndex)
        {
            return config.GroupTableCount;
        }

        private object GetValue_DataRow(SimilarSqlDataTableCollectionContextConfig config, int tableIndex)
        {
            if (tableIndex == -1)
            {
                // This is the current row of the result table, as stored in the config.
                return config.NewRow;
            }
            else
            {
                // A source row is resolved from the table and its current row index. For example,
                // tableIndex 1 with DataRowIndexs[1] = 3 returns DataTables[1].Rows[3]. The
                // returned DataRow belongs to that table, so changes made through it change the
                // table.
                return config.DataTables[tableIndex].Rows[config.DataRowIndexs[tableIndex]];
            }
        }

        /// <summary>
        /// 返回列名
        /// </summary>
        /// <returns>列名</returns>
        public override string ToString()
        {
            return this._columnName;
        }

        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName
        {
            get { return this._columnName; }
        }

        /// <summary>
        /// 数据类型
        /// </summary>
        public Type DataType
        {
            get { return this._dataType; }
        }

        /// <summary>
        /// 是否是可以在新表上获取的
        /// </summary>
        public bool CanNewDataTable
        {
            get { return this._canNewDataTable; }
        }

        /// <summary>
        /// These fields are internal and not readonly, so code in this assembly can read or
        /// reassign them, while the public properties only read them.
        /// </summary>
        internal string _columnName;
        internal Type _dataType;
        internal bool _canNewDataTable;

        /// <summary>
        /// 当前数据集[来自from及join]
        /// </summary>
        public static readonly SimilarSqlDataTablePresetColumnInfo DataTable = new SimilarSqlDataTablePresetColumnInfo(DATA_TABLE_COLUMN_NAME, typeof(DataTable), true);

        /// <summary>
        /// 当前行的索引[来自from及join]
        /// </summary>
        public static readonly SimilarSqlDataTablePresetColumnInfo DataRowIndex = new SimilarSqlDataTablePresetColumnInfo(DATA_ROW_INDEX_COLUMN_NAME, typeof(int), true);

        /// <summary>
        /// 数据行数[来自from及join]
        /// </summary>
        public static readonly SimilarSqlDataTablePresetColumnInfo DataRowCount = new SimilarSqlDataTablePresetColumnInfo(DATA_ROW_COUNT_COLUMN_NAME, typeof(int), false);

        /// <summary>
        /// 数据列数[来自from及join]
        /// </summary>
        public static readonly SimilarSqlDataTablePresetColumnInfo DataColumnCount = new SimilarSqlDataTablePresetColumnInfo(DATA_COLUMN_COUNT_COLUMN_NAME, typeof(int), true);

        /// <summary>
        /// 分组数据[来自group by]
        /// </summary>
        public static readonly SimilarSqlDataTablePresetColumnInfo GroupTables = new SimilarSqlDataTablePresetColumnInfo(GROUP_TABLES_COLUMN_NAME, typeof(DataTable[]), false);

        /// <summary>
        /// 分组的数据集
        /// </summary>
        public static readonly SimilarSqlDataTablePresetColumnInfo GroupTable = new SimilarSqlDataTablePresetColumnInfo(GROUP_TABLE_COLUMN_NAME, typeof(DataTable), false);

        /// <summary>
        /// 当前分组的索引
        /// </summary>
        public static readonly SimilarSqlDataTablePresetColumnInfo GroupTableIndex = new SimilarSqlDataTablePresetColumnInfo(GROUP_TABLE_INDEX_COLUMN_NAME, typeof(int), false);

        /// <summary>
        /// 分组的个数
        /// </summary>
        public static readonly SimilarSqlDataTablePresetColumnInfo GroupTableCount = new SimilarSqlDataTablePresetColumnInfo(GROUP_TABLE_COUNT_COLUMN_NAME, typeof(int), false);

        /// <summary>
        /// 当前行数据[来自from及join]
        /// </summary>
        public static readonly SimilarSqlDataTablePresetColumnInfo DataRow = new SimilarSqlDataTablePresetColumnInfo(DATA_ROW_COLUMN_NAME, typeof(DataRow), true);

        /// <summary>
        /// These are compile-time constants, so the static instances declared above can use them
        /// even though they appear later. No static instance refers to another, so the textual
        /// initialization order of the static fields does not matter.
        /// </summary>
        private const string DATA_TABLE_COLUMN_NAME					= "DataTable";
        private const string DATA_ROW_INDEX_COLUMN_NAME				= "DataRowIndex";
        private const string DATA_ROW_COUNT_COLUMN_NAME				= "DataRowCount";
        private const string DATA_COLUMN_COUNT_COLUMN_NAME			= "DataColumnCount";
        private const string GROUP_TABLES_COLUMN_NAME				= "GroupTables";
        private const string GROUP_TABLE_COLUMN_NAME				= "GroupTable";
        private const string GROUP_TABLE_INDEX_COLUMN_NAME			= "GroupTableIndex";
        private const string GROUP_TABLE_COUNT_COLUMN_NAME			= "GroupTableCount";
        private const string DATA_ROW_COLUMN_NAME					= "DataRow";
        /// <summary>
        /// The getter is chosen in the constructor from the column name. Getters that ignore the
        /// table index still take it, so a single delegate signature fits every built-in column.
        /// </summary>
        private Func<SimilarSqlDataTableCollectionContextConfig, int, object> GetValueFunc;
    }
}
