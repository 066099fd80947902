/*
 * Defines how a column item in an SQL-like grouping is resolved: a single column, a single
 * expression, all columns or a column range. It also declares interfaces for SQL-like expression
 * nodes and for a column range over a DataTable.
 */
namespace NORTANEX.Antlr4ExprEval.Utils
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;

    using NORTANEX.Antlr4ExprEval.GenerateCode;

    /// <summary>
    /// 类似sql表示分组项列name解析模式
    /// </summary>
    internal enum SimilarSqlDataTableColumnMode
    {
        /// <summary>
        /// 未解析
        /// </summary>
        None = 0,
        /// <summary>
        /// 单列
        /// </summary>
        SingleColumn = 1,
        /// <summary>
        /// 单表达式
        /// </summary>
        SingleExpr = 2,
        /// <summary>
        /// 所有列
        /// </summary>
        AllColumn = 3,
        /// <summary>
        /// 连续列（范围选择）
        /// </summary>
        ColumnRange = 4,
    }
}

namespace NORTANEX.Antlr4ExprEval.Interfaces
{
    using System.Collections.Generic;
    using System.Data;

    using NORTANEX.Antlr4ExprEval.Utils;

    /// <summary>
    /// Exposes a node's SQL-like code, its preset column infos and the number of source tables it
    /// reads.
    /// </summary>
    public interface ISimilarSqlExprContext
    {
        int SimilarSqlExprCode { get; set; }
        SimilarSqlDataTablePresetColumnInfo[] PresetColumnInfos { get; }
        int SrcDataTableCount { get; }
    }

    /// <summary>
    /// A column range can be enumerated as DataColumn and also indexed. Init binds it to a
    /// DataTable, and GetColumnCount gives the number of columns in the range.
    /// </summary>
    public interface ISimilarSqlDataTableColumnRange : IEnumerable<DataColumn>
    {
        void Init(DataTable dataTable);
        DataColumn this[int index] { get; }
        int GetColumnCount();
    }
}
