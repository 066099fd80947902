/*
 * Evaluates two kinds of expression node: a SELECT ... FROM query that joins several DataTables
 * into a new one, and a typeof node that resolves a Type from a dotted name. For the join,
 * PostProcessing runs once on the finished tree and records which non-constant subexpressions must
 * be reset between rows. DefaultImplement later evaluates the source tables, lays out the
 * destination columns, then walks the first table row by row, finds in every other table the first
 * row whose where-condition holds, and fills one output row. Current row indices, the tables and
 * the row being built live in a per-execution config object selected by _similarSqlExprCode.
 * DefaultImplement reads the reset lists PostProcessing builds, so PostProcessing must run first.
 */
using System;
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;
using NORTANEX.Antlr4ExprEval;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Utils;
using System.Linq;
using System.Data;

namespace NORTANEX.Antlr4ExprEval.GenerateCode {
using Antlr4.Runtime.Tree;

public partial class ExprParser : Parser {
	public partial class JoinTableQueryContext : ExprContext, ISimilarSqlExprContext {
		/// <summary>
		/// Index into related._similarSqlDataTableCollectionConfigs for this query's per-execution
		/// state. DefaultImplement reads that slot at its very start, so the index must be set to a
		/// valid slot before execution; -1 marks it as not yet assigned.
		/// </summary>
		protected int _similarSqlExprCode = -1;

		/// <summary>
		/// Five preset column entries, kept in the order listed; a new array is created for each
		/// instance of the context.
		/// </summary>
		private SimilarSqlDataTablePresetColumnInfo[] _presetColumnInfos = new SimilarSqlDataTablePresetColumnInfo[]{
			SimilarSqlDataTablePresetColumnInfo.DataTable,
			SimilarSqlDataTablePresetColumnInfo.DataRowIndex,
			SimilarSqlDataTablePresetColumnInfo.DataRowCount,
			SimilarSqlDataTablePresetColumnInfo.DataColumnCount,
			SimilarSqlDataTablePresetColumnInfo.DataRow,
		};

		/// <summary>
		/// The single-token accessors return the first token of that type under this node, or null.
		/// The array forms return every such token in source order, so ID(i) indexes the same list
		/// that ID() returns.
		/// </summary>
		public ITerminalNode SELECT() { return GetToken(ExprParser.SELECT, 0); }
		public ITerminalNode FROM() { return GetToken(ExprParser.FROM, 0); }
		/// <summary>
		/// All child expressions of this alternative, in source order. expr(i) returns the i-th
		/// one, or null when i is past the end.
		/// </summary>
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode WHERE() { return GetToken(ExprParser.WHERE, 0); }
		public ITerminalNode[] TABLE_ALL_COLUMN() { return GetTokens(ExprParser.TABLE_ALL_COLUMN); }
		public ITerminalNode TABLE_ALL_COLUMN(int i) {
			return GetToken(ExprParser.TABLE_ALL_COLUMN, i);
		}
		public ITerminalNode[] TABLE_RANGE_COLUMN() { return GetTokens(ExprParser.TABLE_RANGE_COLUMN); }
		public ITerminalNode TABLE_RANGE_COLUMN(int i) {
			return GetToken(ExprParser.TABLE_RANGE_COLUMN, i);
		}
		public ITerminalNode[] COMMA() { return GetTokens(ExprParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(ExprParser.COMMA, i);
		}
		public ITerminalNode[] AS() { return GetTokens(ExprParser.AS); }
		public ITerminalNode AS(int i) {
			return GetToken(ExprParser.AS, i);
		}
		public ITerminalNode[] ID() { return GetTokens(ExprParser.ID); }
		public ITerminalNode ID(int i) {
			return GetToken(ExprParser.ID, i);
		}
		public ITerminalNode[] AT() { return GetTokens(ExprParser.AT); }
		public ITerminalNode AT(int i) {
			return GetToken(ExprParser.AT, i);
		}
		/// <summary>
		/// Builds this labelled alternative from a generic ExprContext by copying its parse state,
		/// which the parser does once it knows which alternative matched.
		/// </summary>
		public JoinTableQueryContext(ExprContext context) { CopyFrom(context); }
		/// <summary>
		/// Only IExprListener implementations are notified on entry and exit; any other listener
		/// gets no callback for this node.
		/// </summary>
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterJoinTableQuery(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitJoinTableQuery(this);
		}
		/// <summary>
		/// A visitor that is not an IExprVisitor falls back to VisitChildren, so it still reaches
		/// the nested expressions.
		/// </summary>
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitJoinTableQuery(this);
			else return visitor.VisitChildren(this);
		}
        /// <summary>
        /// Precomputes which operands DefaultImplement must reset on each output row. A SingleExpr
        /// column adds its expression plus its non-constant descendants, unless the expression is
        /// constant. A SingleColumn column adds only its column reference. AllColumn and
        /// ColumnRange add nothing, because they copy cells instead of evaluating an expression per
        /// row.
        /// </summary>
        public override void PostProcessing(ExprTree exprTree)
        {
            var list = new List<ExprContext>();
            foreach (var d in _columnDescribes)
            {
                if (d._columnMode == SimilarSqlDataTableColumnMode.SingleExpr) {
                    if (!d._columnExprContext.IsConstantExprContext) {
                        list.Add(d._columnExprContext);
                        list.AddRange(exprTree.GetPosterityNoConstExprContexts(d._columnExprContext));
                    }
                } else if (d._columnMode == SimilarSqlDataTableColumnMode.SingleColumn) {
                    list.Add(d._tableColumnContext);
                }
            }
            _resetColumnExprContexts = list.ToArray();

            // Builds one reset list per where-condition, parallel to _whereExprContexts. A
            // constant condition gets an empty list, so it is never reset between candidate rows.
            var tableCount = _whereExprContexts.Length;
            _resetWhereExprContexts = new ExprContext[tableCount][];
            for (int i = 0; i < tableCount; i++)
            {
                var whereChildExprContexts = new List<ExprContext>();
                var whereExprContext = _whereExprContexts[i];
                if (!whereExprContext.IsConstantExprContext)
                {
                    whereChildExprContexts.Add(whereExprContext);
                    whereChildExprContexts.AddRange(exprTree.GetPosterityNoConstExprContexts(whereExprContext));
                }
                _resetWhereExprContexts[i] = whereChildExprContexts.ToArray();
            }
        }
        /// <summary>
        /// Works in four phases: evaluate every source table, lay out the destination columns,
        /// create the empty result table, then produce exactly one output row per row of the first
        /// table. A failed sub-expression returns false and keeps that operand's status; type and
        /// table checks made here set an exception on operand; anything thrown is caught at the end
        /// and recorded on operand.
        /// </summary>
        public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
        {
            try
            {
                // Resets the per-execution state on every evaluation. The arrays are sized to the
                // source table count, and grouping is set to index -1 with count 0 because a join
                // does not group.
                var config = related._similarSqlDataTableCollectionConfigs[_similarSqlExprCode];
                config.DataRowIndexs = new int[_srcDataTableCount];
                config.DataRowCounts = new int[_srcDataTableCount];
                config.DataColumnCounts = new int[_srcDataTableCount];
                config.GroupTableIndex = -1;
                config.GroupTableCount = 0;

                var srcDataTables = new DataTable[_srcDataTableCount];
                for (int i = 0; i < _srcDataTableCount; i++)
                {
                    // Each table expression is evaluated once, before any row is processed, and
                    // must yield a DataTable. Its current row index starts at -1, meaning no
                    // current row yet.
                    var tableOpd = related.GetExprOperand(_tableExprContexts[i]);
                    related._implement.ExecuteExpr(related, tableOpd);
                    if (tableOpd.ExecuteStatus != ExprExecuteStatus.Success) return false;
                    var dt = tableOpd.Value as DataTable;
                    if (dt == null)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }

                    srcDataTables[i] = dt;
                    config.DataRowIndexs[i] = -1;
                    config.DataRowCounts[i] = dt.Rows.Count;
                    config.DataColumnCounts[i] = dt.Columns.Count;
                }
                config.DataTables = srcDataTables;

                // The first table drives the join: its row count sets the number of output rows.
                var firstDataTable = srcDataTables[0];

                // dstTableColumns runs parallel to _columnDescribes, and dstDataColumnCount is the
                // next free column position in the result. Each entry records the inclusive range
                // [_dstStartIndex, _dstEndIndex] it fills. Example: a SingleColumn followed by a
                // three-column AllColumn gives ranges 0–0 and 1–3 and leaves dstDataColumnCount at
                // 4.
                var dstTableColumns = new SimilarSqlDataTableDstTableColumn[_columnDescribes.Length];
                var dstDataColumnNames = new List<string>();
                int dstDataColumnCount = 0;
                int columnDescsIndex = -1;
                foreach (var columnDesc in _columnDescribes)
                {
                    columnDescsIndex++;
                    switch (columnDesc._columnMode)
                    {
                        case SimilarSqlDataTableColumnMode.SingleColumn:
                            {
                                var dstTableColumn = new SimilarSqlDataTableDstTableColumn();
                                dstTableColumn._dstStartIndex = dstDataColumnCount;
                                dstTableColumn._dstEndIndex = dstDataColumnCount;
                                dstTableColumn._columnDesc = columnDesc;
                                dstTableColumns[columnDescsIndex] = dstTableColumn;

                                // Each destination name is derived from the requested name and the
                                // names already taken. Adding it to dstDataColumnNames before the
                                // next column is named means later columns are named against it.
                                var columnName = columnDesc._columnName;
                                var newColumnName = DataTableUtil.GetColumnName(columnName, dstDataColumnNames);
                                dstDataColumnNames.Add(newColumnName);

                                // The column type is chosen in priority order. First comes an
                                // explicit type expression, then the preset column info on the
                                // column reference, then the named source column when _tableIndex
                                // is non-negative. When _tableIndex is -1, it comes from a
                                // destination column already laid out from a source column of that
                                // name. If none of these yields a Type, evaluation fails.
                                Type dataType = null;
                                if (columnDesc._dataTypeExprContext != null)
                                {
                                    var dataTypeOpd = related.GetExprOperand(columnDesc._dataTypeExprContext);
                                    related._implement.ExecuteExpr(related, dataTypeOpd);
                                    if (dataTypeOpd.ExecuteStatus != ExprExecuteStatus.Success) return false;
                                    // A type expression that succeeds but yields something other
                                    // than a Type leaves dataType null, and the check below then
                                    // fails.
                                    dataType = dataTypeOpd.Value as Type;
                                }
                                else if(columnDesc._tableColumnContext._presetColumnInfo!=null){
                                    dataType = columnDesc._tableColumnContext._presetColumnInfo._dataType;
                                }
                                else if (columnDesc._tableIndex >= 0)
                                {
                                    // The name indexer of DataColumnCollection returns null when
                                    // the table has no such column, which leaves dataType null.
                                    var srcColumn = srcDataTables[columnDesc._tableIndex].Columns[columnDesc._tableColumnContext._columnName];
                                    if (srcColumn != null) dataType = srcColumn.DataType;
                                }
                                else if (columnDesc._tableIndex == -1)
                                {
                                    // At this point dstTableColumns is filled only up to
                                    // columnDescsIndex; later entries are still null.
                                    var dstColumn = DataTableUtil.FindDstDataColumnBySrcColumnName(dstTableColumns, columnDescsIndex, columnDesc._tableColumnContext._columnName);
                                    if (dstColumn != null) dataType = dstColumn.DataType;
                                }
                                if (dataType == null)
                                {
                                    operand.SetException(new Exception(), related);
                                    return false;
                                }
                                var newColumn = new DataColumn(newColumnName, dataType);
                                dstTableColumn._dstDataColumns = new DataColumn[] { newColumn };
                                dstDataColumnCount++;
                            }
                            break;
                        case SimilarSqlDataTableColumnMode.SingleExpr:
                            {
                                var dstTableColumn = new SimilarSqlDataTableDstTableColumn();
                                dstTableColumn._dstStartIndex = dstDataColumnCount;
                                dstTableColumn._dstEndIndex = dstDataColumnCount;
                                dstTableColumn._columnDesc = columnDesc;
                                dstTableColumns[columnDescsIndex] = dstTableColumn;

                                var columnName = columnDesc._columnName;
                                var newColumnName = DataTableUtil.GetColumnName(columnName, dstDataColumnNames);
                                dstDataColumnNames.Add(newColumnName);

                                // A computed column without an explicit type is stored as string.
                                // Each row's value is converted to the column type when the row is
                                // filled.
                                Type dataType = null;
                                if (columnDesc._dataTypeExprContext != null)
                                {
                                    var dataTypeOpd = related.GetExprOperand(columnDesc._dataTypeExprContext);
                                    related._implement.ExecuteExpr(related, dataTypeOpd);
                                    if (dataTypeOpd.ExecuteStatus != ExprExecuteStatus.Success) return false;
                                    dataType = dataTypeOpd.Value as Type;
                                }
                                else { 
                                    dataType = typeof(string);
                                }
                                if (dataType == null)
                                {
                                    operand.SetException(new Exception(), related);
                                    return false;
                                }
                                var newColumn = new DataColumn(newColumnName, dataType);
                                dstTableColumn._dstDataColumns = new DataColumn[] { newColumn };
                                dstDataColumnCount++;
                            }
                            break;
                        case SimilarSqlDataTableColumnMode.AllColumn:
                            {
                                var dstTableColumn = new SimilarSqlDataTableDstTableColumn();
                                dstTableColumn._dstStartIndex = dstDataColumnCount;
                                dstTableColumn._columnDesc = columnDesc;
                                dstTableColumns[columnDescsIndex] = dstTableColumn;

                                // Copies the layout of every column of the referenced source
                                // table. Source and destination columns share the same index in
                                // _srcDataColumns and _dstDataColumns, so cells can be copied
                                // position by position.
                                var columnCount = config.DataColumnCounts[columnDesc._tableIndex];
                                var newCols = new DataColumn[columnCount];
                                var srcCols = new DataColumn[columnCount];
                                for (int col = 0; col < columnCount; col++)
                                {
                                    var srcCol = config.DataTables[columnDesc._tableIndex].Columns[col];
                                    var fullColumnName = DataTableUtil.GetColumnName(srcCol.ColumnName, dstDataColumnNames);
                                    dstDataColumnNames.Add(fullColumnName);

                                    newCols[col] = new DataColumn(fullColumnName, srcCol.DataType);
                                    srcCols[col] = srcCol;
                                }
                                dstTableColumn._dstDataColumns = newCols;
                                dstTableColumn._srcDataColumns = srcCols;

                                dstDataColumnCount += columnCount;
                                dstTableColumn._dstEndIndex = dstDataColumnCount - 1;
                            }
                            break;
                        case SimilarSqlDataTableColumnMode.ColumnRange:
                            {
                                var dstTableColumn = new SimilarSqlDataTableDstTableColumn();
                                dstTableColumn._dstStartIndex = dstDataColumnCount;
                                dstTableColumn._columnDesc = columnDesc;
                                dstTableColumns[columnDescsIndex] = dstTableColumn;

                                // The range expression is evaluated once per execution, not per
                                // row, and must yield an ISimilarSqlDataTableColumnRange. The
                                // range is initialised on its source table and then enumerated for
                                // the columns it selects.
                                var ope = related.GetExprOperand(columnDesc._columnExprContext);
                                related._implement.ExecuteExpr(related, ope);
                                if (ope.ExecuteStatus != ExprExecuteStatus.Success) return false;

                                var range = ope.Value as ISimilarSqlDataTableColumnRange;
                                if (range == null)
                                {
                                    operand.SetException(new Exception(""), related);
                                    return false;
                                }

                                var srcTable = config.DataTables[columnDesc._tableIndex];
                                range.Init(srcTable);
                                var columnCount = range.GetColumnCount();
                                var newCols = new List<DataColumn>();
                                var srcCols = new List<DataColumn>();
                                foreach (DataColumn dataColumn in range)
                                {
                                    srcCols.Add(dataColumn);

                                    var fullColumnName = DataTableUtil.GetColumnName(dataColumn.ColumnName, dstDataColumnNames);
                                    dstDataColumnNames.Add(fullColumnName);

                                    var col = new DataColumn(fullColumnName, dataColumn.DataType);
                                    newCols.Add(col);
                                }
                                dstTableColumn._dstDataColumns = newCols.ToArray();
                                dstTableColumn._srcDataColumns = srcCols.ToArray();

                                // The destination range advances by GetColumnCount(), which this
                                // layout assumes equals the number of columns just enumerated.
                                dstDataColumnCount += columnCount;
                                dstTableColumn._dstEndIndex = dstDataColumnCount - 1;
                            }
                            break;
                    }
                }

                // Columns are added in description order, so each DataColumn's position in the
                // table matches the _dstStartIndex.._dstEndIndex ranges recorded above.
                var newDataTable = new DataTable();
                config.NewDataTable = newDataTable;

                foreach (var tableColumn in dstTableColumns)
                {
                    newDataTable.Columns.AddRange(tableColumn._dstDataColumns);
                }

                // srcTableRowIndex counts rows of the first table. Each first-table row yields
                // exactly one output row, so the same value also serves as NewRowIndex. Example: a
                // first table of 3 rows gives 3 result rows even when no other table matches.
                var srcTableRowIndex = -1;
                foreach (DataRow firstTableRow in firstDataTable.Rows)
                {
                    srcTableRowIndex++;

                    var newRow = newDataTable.NewRow();
                    config.NewRow = newRow;
                    config.DataRowIndexs[0] = srcTableRowIndex;
                    config.NewRowIndex = srcTableRowIndex;

                    // Column operands are reset before each output row, so their expressions are
                    // evaluated again for the new row indices instead of keeping the previous
                    // row's result.
                    foreach (var childExprContext in _resetColumnExprContexts)
                    {
                        var ope = related.GetExprOperand(childExprContext);
                        ope.Reset();
                    }

                    // Tables 1 and up are matched in order, each with where-condition
                    // srcDataTableIndex - 1. Because of this order, the condition for table 2 runs
                    // with table 1's chosen row already recorded. A first-table row is paired with
                    // at most one row of each other table: the first row that matches. With no
                    // match, that table's index is set to -1.
                    for (int srcDataTableIndex = 1; srcDataTableIndex < _srcDataTableCount; srcDataTableIndex++)
                    {
                        var srcDataTable = srcDataTables[srcDataTableIndex];
                        var whereExprContext = _whereExprContexts[srcDataTableIndex - 1];
                        var whereOperand = related.GetExprOperand(whereExprContext);

                        var startMatchRowIndex = -1;
                        var srcRowCount = config.DataRowCounts[srcDataTableIndex];
                        for (int rowIndex = 0; rowIndex < srcRowCount; rowIndex++)
                        {
                            // Records the candidate row index in the config before the condition
                            // is evaluated.
                            config.DataRowIndexs[srcDataTableIndex] = rowIndex;

                            // The condition's operands are reset for each candidate row, so the
                            // condition is evaluated against that row.
                            foreach (var childExprContext in _resetWhereExprContexts[srcDataTableIndex - 1])
                            {
                                var ope = related.GetExprOperand(childExprContext);
                                ope.Reset();
                            }
                            related._implement.ExecuteExpr(related, whereOperand);

                            // A row matches only when evaluation succeeds and the result is a
                            // number that CalcUtil.IsTrue accepts. A failed or non-numeric
                            // condition counts as no match and does not fail the query.
                            if (whereOperand.ExecuteStatus == ExprExecuteStatus.Success && CalcUtil.IsNumber( whereOperand.Value) && CalcUtil.IsTrue( whereOperand.Value)) 
                            {
                                startMatchRowIndex = rowIndex;
                                break;
                            }
                        }
                        config.DataRowIndexs[srcDataTableIndex] = startMatchRowIndex;

                    }

                    // Fills the output row. SingleColumn and SingleExpr evaluate their expression
                    // once for this row and convert the result to the column type. AllColumn and
                    // ColumnRange copy cells from their table's matched row.
                    foreach (var dstTableColumn in dstTableColumns)
                    {
                        var columnMode = dstTableColumn._columnDesc._columnMode;
                        switch (columnMode)
                        {
                            case SimilarSqlDataTableColumnMode.SingleColumn:
                                {
                                    var ope = related.GetExprOperand(dstTableColumn._columnDesc._columnExprContext);
                                    related._implement.ExecuteExpr(related, ope);
                                    // On failure, null, DBNull or a failed conversion, continue
                                    // moves to the next destination column and leaves this cell at
                                    // its default, so one bad value does not stop the row.
                                    if (ope.ExecuteStatus != ExprExecuteStatus.Success || ope.Value == null || ope.Value == DBNull.Value
                                        || !DataTableUtil.TryConvertType(ope.Value, dstTableColumn._dstDataColumns[0].DataType, out var convertedValue)) continue;
                                    newRow[dstTableColumn._dstDataColumns[0]] = convertedValue;
                                }
                                break;
                            case SimilarSqlDataTableColumnMode.SingleExpr:
                                {
                                    var ope = related.GetExprOperand(dstTableColumn._columnDesc._columnExprContext);
                                    related._implement.ExecuteExpr(related, ope);
                                    if (ope.ExecuteStatus != ExprExecuteStatus.Success || ope.Value == null || ope.Value == DBNull.Value
                                        || !DataTableUtil.TryConvertType(ope.Value, dstTableColumn._dstDataColumns[0].DataType, out var convertedValue)) continue;
                                    newRow[dstTableColumn._dstDataColumns[0]] = convertedValue;
                                }
                                break;
                            case SimilarSqlDataTableColumnMode.AllColumn:
                                {
                                    // If this table has no matching row (-1), its cells are left
                                    // unset, but the output row is still added.
                                    if (config.DataRowIndexs[dstTableColumn._columnDesc._tableIndex] == -1) break;
                                    var tableRow = config.DataTables[dstTableColumn._columnDesc._tableIndex].Rows[config.DataRowIndexs[dstTableColumn._columnDesc._tableIndex]];
                                    // ind walks the destination range, and columnIndex = ind -
                                    // _dstStartIndex maps it back into the parallel source and
                                    // destination arrays. Example: range 1–3 gives columnIndex 0,
                                    // 1 and 2.
                                    for (var ind = dstTableColumn._dstStartIndex; ind <= dstTableColumn._dstEndIndex; ind++)
                                    {
                                        var columnIndex = ind - dstTableColumn._dstStartIndex;
                                        var srcColumn = dstTableColumn._srcDataColumns[columnIndex];
                                        var dstColumn = dstTableColumn._dstDataColumns[columnIndex];
                                        newRow[dstColumn] = tableRow[srcColumn];
                                    }
                                }
                                break;
                            case SimilarSqlDataTableColumnMode.ColumnRange:
                                {
                                    // Same rule as AllColumn: with no matching row, the selected
                                    // columns stay empty in this output row.
                                    if (config.DataRowIndexs[dstTableColumn._columnDesc._tableIndex] == -1) break;
                                    var tableRow = config.DataTables[dstTableColumn._columnDesc._tableIndex].Rows[config.DataRowIndexs[dstTableColumn._columnDesc._tableIndex]];
                                    for (var ind = dstTableColumn._dstStartIndex; ind <= dstTableColumn._dstEndIndex; ind++)
                                    {
                                        var columnIndex = ind - dstTableColumn._dstStartIndex;
                                        var srcColumn = dstTableColumn._srcDataColumns[columnIndex];
                                        var dstColumn = dstTableColumn._dstDataColumns[columnIndex];
                                        newRow[dstColumn] = tableRow[srcColumn];
                                    }
                                }
                                break;
                        }
                    }


                    // The row is added even when some of its cells were left unset.
                    newDataTable.Rows.Add(newRow);
                }

                // The operand's result is the complete joined table; the config keeps NewDataTable
                // pointing to the same object.
                operand.SetValue(newDataTable);
                return true;
            }
            catch (Exception ex)
            {
                operand.SetException(ex, related);
                return false;
            }
        }
    }

	/// <summary>
	/// Resolves the Type named inside typeof(...) from the tree's type imports, falling back to a
	/// shared type dictionary.
	/// </summary>
	public class TypeOfContext : ExprContext {
		protected String _typeName = null;

		/// <summary>
		/// Always reports constant, so the join's PostProcessing leaves a typeof used directly as a
		/// column or where expression off its reset lists.
		/// </summary>
		public override bool IsConstantExprContext { get { return true; } }

		public override ExprContextType ContextType { get { return ExprContextType.TypeOf; } }

		/// <summary>
		/// Joins the ID tokens with dots once, at initialisation. Example: tokens System, Text and
		/// StringBuilder give "System.Text.StringBuilder". DefaultImplement depends on this having
		/// run, because _typeName starts null.
		/// </summary>
		public override void InitializationProcessing(ExprTree exprTree)
		{
			_typeName = String.Join(".", this.ID().Select(t => t.Symbol.Text));
		}

		/// <summary>
		/// A dotted name is looked up as a full name, and a plain name as a short name. In both
		/// cases each type import on the tree is tried in order, the first hit wins, and
		/// related._typeDictionary is consulted only while type is still null. An unresolved name
		/// sets an exception on operand and returns false.
		/// </summary>
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
        {
            try
            {
                Type type = null;
                //获取特定命名空间下的类型，这个需要导入命名空间信息
                if (_typeName.Contains('.'))
                {
                    foreach (var typeImport in related._exprTree._typeImports)
                    {
                        // The out argument writes type on every call made, so after the loop type
                        // holds the last call's result; the fallback below runs when that is null.
                        if (typeImport.GetTypeByFullName(_typeName, out type))
                        {
                            break;
                        }
                    }
                    if (type == null) type = related._typeDictionary.GetTypeByFullName(_typeName);
                }
                else
                {
                    foreach (var typeImport in related._exprTree._typeImports)
                    {
                        if (typeImport.GetTypeByName(_typeName, out type))
                        {
                            break;
                        }
                    }
                    if (type == null) type = related._typeDictionary.GetTypeByName(_typeName);
                }

                if (type == null)
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }

                operand.SetValue(type);
                return true;
            }
            catch (Exception ex)
            {
                operand.SetException(ex, related);
                return false;
            }
        }
		public ITerminalNode TYPEOF() { return GetToken(ExprParser.TYPEOF, 0); }
		public ITerminalNode LEFT_PARENTHESIS() { return GetToken(ExprParser.LEFT_PARENTHESIS, 0); }
		/// <summary>
		/// The name parts in source order, which InitializationProcessing joins with dots.
		/// </summary>
		public ITerminalNode[] ID() { return GetTokens(ExprParser.ID); }
		public ITerminalNode ID(int i) {
			return GetToken(ExprParser.ID, i);
		}
		public ITerminalNode RIGHT_PARENTHESIS() { return GetToken(ExprParser.RIGHT_PARENTHESIS, 0); }
		public ITerminalNode[] DOT() { return GetTokens(ExprParser.DOT); }
		public ITerminalNode DOT(int i) {
			return GetToken(ExprParser.DOT, i);
		}
		/// <summary>
		/// Builds this labelled alternative by copying the parse state of a generic ExprContext.
		/// </summary>
		public TypeOfContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterTypeOf(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitTypeOf(this);
		}
		/// <summary>
		/// A visitor that is not an IExprVisitor falls back to visiting the children.
		/// </summary>
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTypeOf(this);
			else return visitor.VisitChildren(this);
		}
	}

    public partial class SingleTableGroupContext : ExprContext, ISimilarSqlExprContext
    {
        public int SimilarSqlExprCode { get { return _similarSqlExprCode; } set { _similarSqlExprCode = value; } }
        public override ExprContextType ContextType => ExprContextType.SingleTableGroup;

        public SimilarSqlDataTablePresetColumnInfo[] PresetColumnInfos { get { return _presetColumnInfos; } }
     
        private SimilarSqlDataTableColumnDescribe[] _columnDescribes;
        protected ExprContext _tableExprContext;

        private DataTableGroupbyColumnInfo[] _groupColumnInfos;
        protected ExprContext[] _resetChildExprContexts;
        /// <summary>
        /// Reports one source table as a fixed value, whereas the join sizes its state arrays from
        /// _srcDataTableCount.
        /// </summary>
        public int SrcDataTableCount => 1;
    }
}
}
