using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;
using System.Data;
using System;

namespace NORTANEX.Antlr4ExprEval.GenerateCode
{
public partial class ExprParser : Parser
{
    public partial class SingleTableGroupContext : ExprContext, ISimilarSqlExprContext
    {
		/// <summary>
		/// Reads the direct children left to right and keeps a section marker: -1 before SELECT, 0
		/// in the select list, 1 after FROM and 2 after GROUPBY. Each token or subexpression is
		/// read according to the current section. The result is one column description per select
		/// item and one group-by column per group-by key, which PostProcessing and DefaultImplement
		/// depend on.
		/// </summary>
		public override void InitializationProcessing(ExprTree exprTree)
		{
			List<SimilarSqlDataTableColumnDescribe> columnDescribes = new List<SimilarSqlDataTableColumnDescribe>();
			List<DataTableGroupbyColumnInfo> groupColumnInfos = new List<DataTableGroupbyColumnInfo>();

			int section = -1;
			// The select item being built. It is only stored once a comma or FROM closes it, and
			// only if some token or expression gave it a mode.
			SimilarSqlDataTableColumnDescribe columnDescribe = new SimilarSqlDataTableColumnDescribe();
			foreach (var child in this.children)
			{
				if (child is TerminalNodeImpl)
				{
					TerminalNodeImpl terminalNodeImpl = child as TerminalNodeImpl;
					int terminalType = terminalNodeImpl.symbol.Type;
					switch (terminalType)
					{
						case ExprParser.WHERE:
							break;
						case ExprParser.IMPORT:
							break;
						case ExprParser.TYPEOF:
							break;
						case ExprParser.TABLE_COLUMN:
							break;
						case ExprParser.SELECT:
							section = 0;
							break;
						case ExprParser.FROM:
							section = 1;
							// Stores the final select item, which has no comma after it. The
							// reference comparison keeps the same object from being added twice.
							if (columnDescribes.LastOrDefault() != columnDescribe && columnDescribe._columnMode != SimilarSqlDataTableColumnMode.None) columnDescribes.Add(columnDescribe);
							break;
						case ExprParser.GROUPBY:
							section = 2;
							break;
						case ExprParser.COMMA:
							// Commas outside the select list are ignored, so group-by keys never
							// split or close column descriptions.
							if (section != 0) break;
							if (columnDescribe._columnMode != SimilarSqlDataTableColumnMode.None) columnDescribes.Add(columnDescribe);
							columnDescribe = new SimilarSqlDataTableColumnDescribe();
							break;
						case ExprParser.TABLE_ALL_COLUMN:
							columnDescribe._columnMode = SimilarSqlDataTableColumnMode.AllColumn;
							string allText = terminalNodeImpl.symbol.Text;
							// The regex extracts a table number from the token text, and
							// subtracting one makes it zero-based. For example, an extracted 1
							// gives index 0, while an extracted 0 gives -1 and is rejected by the
							// next line.
							columnDescribe._tableIndex = Convert.ToInt32(CompiledRegex.DATA_TABLE_INDEX_REGEX.Match(allText).Value) - 1;
							if (columnDescribe._tableIndex == -1) throw new Exception();
							break;
						case ExprParser.TABLE_RANGE_COLUMN:
							columnDescribe._columnMode = SimilarSqlDataTableColumnMode.ColumnRange;
							string rangeText = terminalNodeImpl.symbol.Text;
							columnDescribe._tableIndex = Convert.ToInt32(CompiledRegex.DATA_TABLE_INDEX_REGEX.Match(rangeText).Value) - 1;
							if (columnDescribe._tableIndex == -1) throw new Exception();
							break;
						// An ID in the select list sets or overrides the item's output column
						// name. An ID in the group-by list names a source column to group on. IDs
						// in any other section are ignored.
						case ExprParser.ID:
							if (section == 0)
							{
								columnDescribe._columnName = terminalNodeImpl.symbol.Text;
							}
							else if (section == 2)
							{
								StringDataTableGroupbyColumnInfo dataTableGroupbyColumnInfo = new StringDataTableGroupbyColumnInfo(terminalNodeImpl.symbol.Text);
								groupColumnInfos.Add(dataTableGroupbyColumnInfo);
							}
							break;

						// Numeric group-by keys refer to source columns by position, not by name.
						// Number tokens in other sections are skipped.
						case ExprParser.NUMBER:
							if (section != 2) break;
							IntDataTableGroupbyColumnInfo numberDataTableGroupbyColumnInfo = new IntDataTableGroupbyColumnInfo(Convert.ToInt32(terminalNodeImpl.symbol.Text));
							groupColumnInfos.Add(numberDataTableGroupbyColumnInfo);
							break;
						case ExprParser.HEXADECIMAL_NUMBER:
							if (section != 2) break;
							// Parses the token in base 16. For example, text 1F gives the group-by
							// column position 31.
							IntDataTableGroupbyColumnInfo hexaNumberDataTableGroupbyColumnInfo = new IntDataTableGroupbyColumnInfo(Convert.ToInt32(terminalNodeImpl.symbol.Text, 16));
							groupColumnInfos.Add(hexaNumberDataTableGroupbyColumnInfo);
							break;
						case ExprParser.OCTAL_NUMBER:
							if (section != 2) break;
							string octalNumberText = terminalNodeImpl.symbol.Text;
							// Drops the first two characters of the token and parses the rest in
							// base 8. For example, a token whose remaining digits are 17 gives
							// position 15.
							IntDataTableGroupbyColumnInfo octalNumberDataTableGroupbyColumnInfo = new IntDataTableGroupbyColumnInfo(Convert.ToInt32(octalNumberText.Substring(2, octalNumberText.Length - 2), 8));
							groupColumnInfos.Add(octalNumberDataTableGroupbyColumnInfo);
							break;
						case ExprParser.BINARY_NUMBER:
							if (section != 2) break;
							string binaryNumberText = terminalNodeImpl.symbol.Text;
							// Drops the first two characters and parses the rest in base 2. For
							// example, remaining digits 101 give position 5.
							IntDataTableGroupbyColumnInfo binaryNumberDataTableGroupbyColumnInfo = new IntDataTableGroupbyColumnInfo(Convert.ToInt32(binaryNumberText.Substring(2, binaryNumberText.Length - 2), 2));
							groupColumnInfos.Add(binaryNumberDataTableGroupbyColumnInfo);
							break;
					}
				}
				else if (child is ExprContext)
				{
					switch (section)
					{
						case 0:
							// The first expression in a select item sets what it selects. A later
							// expression in the same item is a data type for single columns and
							// single expressions, or the range expression for a column range.
							if (columnDescribe._columnMode == SimilarSqlDataTableColumnMode.None)
							{
								if (child is TableColumnContext)
								{
									columnDescribe._columnMode = SimilarSqlDataTableColumnMode.SingleColumn;
									TableColumnContext tableColumnContext = child as TableColumnContext;
									string text = tableColumnContext.GetText();
									// Splits a table column reference into a zero-based table
									// index and a column name, using the same index regex as the
									// tokens above. Here an extracted 0 is not rejected and gives
									// index -1, which the type lookup in DefaultImplement treats
									// as a reference to output columns.
									columnDescribe._tableIndex = Convert.ToInt32(CompiledRegex.DATA_TABLE_INDEX_REGEX.Match(text).Value) - 1;
									columnDescribe._columnName = CompiledRegex.DATA_TABLE_COLUMN_NAME_REGEX.Match(text).Value;
									columnDescribe._columnExprContext = tableColumnContext;
									columnDescribe._tableColumnContext = tableColumnContext;
								}
								else
								{
									columnDescribe._columnMode = SimilarSqlDataTableColumnMode.SingleExpr;
									columnDescribe._columnExprContext = child as ExprContext;
									// Expression columns get this base name. DefaultImplement
									// makes it unique, so several unnamed expressions do not
									// collide.
									columnDescribe._columnName = "COLUMN";
								}
							}
							else if (columnDescribe._columnMode == SimilarSqlDataTableColumnMode.SingleColumn || columnDescribe._columnMode == SimilarSqlDataTableColumnMode.SingleExpr)
							{
								columnDescribe._dataTypeExprContext = child as ExprContext;
							}
							else if (columnDescribe._columnMode == SimilarSqlDataTableColumnMode.ColumnRange)
							{
								columnDescribe._columnExprContext = child as ExprContext;
							}
							
							break;
						case 1:
							// The last expression after FROM wins, and its value must be a
							// DataTable when the node runs.
							_tableExprContext = child as ExprContext;
							break;
						case 2:
							break;
					}
				}
			}

			_columnDescribes = columnDescribes.ToArray();
			_groupColumnInfos = groupColumnInfos.ToArray();
		}

		/// <summary>
		/// Builds the list of operands that must be reset before each group is evaluated. Without
		/// the reset, values cached for the first group would be reused for every later group. It
		/// covers non-constant select expressions with all their non-constant descendants, and
		/// every single-column reference. All-column and range items copy values directly from the
		/// source row, so they need no reset.
		/// </summary>
		public override void PostProcessing(ExprTree exprTree)
		{
			List<ExprContext> resetChildExprContexts = new List<ExprContext>();
			foreach (var columnDescribe in _columnDescribes)
			{
				if (columnDescribe._columnMode == SimilarSqlDataTableColumnMode.SingleExpr)
				{
					if (!columnDescribe._columnExprContext.IsConstantExprContext)
					{
						resetChildExprContexts.Add(columnDescribe._columnExprContext);
						resetChildExprContexts.AddRange(exprTree.GetPosterityNoConstExprContexts(columnDescribe._columnExprContext));
					}
				}
				else if (columnDescribe._columnMode == SimilarSqlDataTableColumnMode.SingleColumn)
				{
					resetChildExprContexts.Add(columnDescribe._tableColumnContext);
				}
			}
			
			_resetChildExprContexts = resetChildExprContexts.ToArray();
		}

		/// <summary>
		/// Evaluates the FROM table, groups its rows, and derives the output schema from the column
		/// descriptions. It then builds one output row per group and stores the finished table in
		/// operand. Every failure path returns false; an evaluation error or thrown exception is
		/// recorded on operand.
		/// </summary>
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			try
			{
				ExprOperand exprOperand = related.GetExprOperand(_tableExprContext);
				related._implement.ExecuteExpr(related, exprOperand);
				// A failed child operand already carries its own status, so the method returns
				// without setting another exception.
				if (exprOperand.ExecuteStatus != ExprExecuteStatus.Success) return false;
				DataTable srcDataTable = exprOperand.Value as DataTable;
				if (srcDataTable == null)
				{
					operand.SetException(new Exception(), related);
					return false;
				}

				// 解析出分组的列名
				int tableGroupbyColumnCount = _groupColumnInfos.Length;
				DataColumn[] tableGroupbyColumns = new DataColumn[tableGroupbyColumnCount];
				for (int i = 0; i < tableGroupbyColumnCount; i++)
				{
					// Each group-by key resolves against the source table, either by name or by
					// position, depending on how InitializationProcessing parsed it.
					tableGroupbyColumns[i] = _groupColumnInfos[i].GetDataColumn(srcDataTable);
				}


				// 数据分组得到分组数据集
				DataTableGroupInfo[] dataTableGroupInfos = DataTableUtil.GroupDataTable(srcDataTable, tableGroupbyColumns);

				// 给SimilarSqlDataTable设置上下文参数
				SimilarSqlDataTableCollectionContextConfig collectionConfig = related._similarSqlDataTableCollectionConfigs[_similarSqlExprCode];
				collectionConfig.DataTables = new DataTable[] { srcDataTable };
				// -1 means no current row yet. The row loop below overwrites it with each group's
				// source row index.
				collectionConfig.DataRowIndexs = new int[] { -1 };
				collectionConfig.DataRowCounts = new int[] { srcDataTable.Rows.Count };
				collectionConfig.DataColumnCounts = new int[] { srcDataTable.Columns.Count };

				int groupTableCount = dataTableGroupInfos.Length;
				collectionConfig.GroupTableCount = groupTableCount;
				collectionConfig.GroupTableIndex = -1;
				DataTable[] groupTables = new DataTable[groupTableCount];
				for (int i = 0; i < groupTableCount; i++)
				{
					groupTables[i] = dataTableGroupInfos[i]._groupTable;
				}
				collectionConfig.GroupTables = groupTables;

				// 解析输出表的结构
				SimilarSqlDataTableDstTableColumn[] dstTableColumns = new SimilarSqlDataTableDstTableColumn[_columnDescribes.Length];
				List<string> columnNames = new List<string>();
				// Running index of the next output column. Items that expand to several columns
				// advance it by their width. For example, a single column at 0 followed by an
				// all-column item over three source columns gives that item the range 1 to 3 and
				// leaves the index at 4.
				int outputTableStructNextColumnIndex = 0;
				int k = -1;
				foreach (var columnDescribe in _columnDescribes)
				{
					k++;
					SimilarSqlDataTableColumnMode columnMode = columnDescribe._columnMode;
					switch (columnMode)
					{
						case SimilarSqlDataTableColumnMode.SingleColumn:
							SimilarSqlDataTableDstTableColumn singleColumn = new SimilarSqlDataTableDstTableColumn();
							singleColumn._dstStartIndex = outputTableStructNextColumnIndex;
							singleColumn._dstEndIndex = outputTableStructNextColumnIndex;
							singleColumn._columnDesc = columnDescribe;
							dstTableColumns[k] = singleColumn;
							// Each chosen name is added to columnNames, so later names are checked
							// for clashes against every name taken before them.
							string singleColumnName = DataTableUtil.GetColumnName(columnDescribe._columnName, columnNames);
							columnNames.Add(singleColumnName);
							Type singleDataType = null;
							// Type resolution order: an explicit type expression first, then the
							// preset column's type, then the source table column of the same name
							// for table index 0. For index -1, only output columns built before
							// this item (positions below k) are searched. If no type is found, the
							// item fails.
							if (columnDescribe._dataTypeExprContext != null)
							{
								ExprOperand dataTypeOperand = related.GetExprOperand(columnDescribe._dataTypeExprContext);
								related._implement.ExecuteExpr(related, dataTypeOperand);
								if (dataTypeOperand.ExecuteStatus != ExprExecuteStatus.Success) return false;
								// A type expression that does not yield a Type leaves the type
								// null, which the check below turns into a failure.
								singleDataType = dataTypeOperand.Value as Type;
							}
							else if (columnDescribe._tableColumnContext._presetColumnInfo != null)
							{
								singleDataType = columnDescribe._tableColumnContext._presetColumnInfo._dataType;
							}
							else if (columnDescribe._tableIndex == 0)
							{
								DataColumn srcColumn = srcDataTable.Columns[columnDescribe._tableColumnContext._columnName];
								if (srcColumn != null)
								{
									singleDataType = srcColumn.DataType;
								}
							}
							else if (columnDescribe._tableIndex == -1)
							{
								DataColumn srcColumn = DataTableUtil.FindDstDataColumnBySrcColumnName(dstTableColumns, k, columnDescribe._tableColumnContext._columnName);
								if (srcColumn != null)
								{
									singleDataType = srcColumn.DataType;
								}
							}
							if (singleDataType == null)
							{
								operand.SetException(new Exception(), related);
								return false;
							}
							DataColumn singleDataColumn = new DataColumn(singleColumnName, singleDataType);
							singleColumn._dstDataColumns = new DataColumn[] { singleDataColumn };
							outputTableStructNextColumnIndex++;
							break;
						case SimilarSqlDataTableColumnMode.SingleExpr:
							SimilarSqlDataTableDstTableColumn singleExprColumn = new SimilarSqlDataTableDstTableColumn();
							singleExprColumn._dstStartIndex = outputTableStructNextColumnIndex;
							singleExprColumn._dstEndIndex = outputTableStructNextColumnIndex;
							singleExprColumn._columnDesc = columnDescribe;
							dstTableColumns[k] = singleExprColumn;
							string singleExprColumnName = DataTableUtil.GetColumnName(columnDescribe._columnName, columnNames);
							columnNames.Add(singleExprColumnName);
							Type singleExprDataType = null;
							if (columnDescribe._dataTypeExprContext != null)
							{
								ExprOperand dataTypeOperand = related.GetExprOperand(columnDescribe._dataTypeExprContext);
								related._implement.ExecuteExpr(related, dataTypeOperand);
								if (dataTypeOperand.ExecuteStatus != ExprExecuteStatus.Success) return false;
								singleExprDataType = dataTypeOperand.Value as Type;
							}
							else
							{
								// Without an explicit type, expression columns default to string,
								// and their values are converted to string when rows are filled.
								singleExprDataType = typeof(string);
							}
							if (singleExprDataType == null)
							{
								operand.SetException(new Exception(), related);
								return false;
							}
							DataColumn singleExprDataColumn = new DataColumn(singleExprColumnName, singleExprDataType);
							singleExprColumn._dstDataColumns = new DataColumn[] { singleExprDataColumn };
							outputTableStructNextColumnIndex++;
							break;
						case SimilarSqlDataTableColumnMode.AllColumn:
							SimilarSqlDataTableDstTableColumn allColumn = new SimilarSqlDataTableDstTableColumn();
							allColumn._dstStartIndex = outputTableStructNextColumnIndex;
							allColumn._columnDesc = columnDescribe;
							dstTableColumns[k] = allColumn;
							// Copies every column of the referenced table in order, keeping each
							// source column so row values can be copied across by position.
							int allColumnCount = collectionConfig.DataColumnCounts[columnDescribe._tableIndex];
							DataColumn[] allDataColumns = new DataColumn[allColumnCount];
							DataColumn[] allSrcColumns = new DataColumn[allColumnCount];
							for (int l = 0; l < allColumnCount; l++)
							{
								DataColumn dataColumn = collectionConfig.DataTables[columnDescribe._tableIndex].Columns[l];
								string allColumnName = DataTableUtil.GetColumnName(dataColumn.ColumnName, columnNames);
								columnNames.Add(allColumnName);
								allDataColumns[l] = new DataColumn(allColumnName, dataColumn.DataType);
								allSrcColumns[l] = dataColumn;
							}
							allColumn._dstDataColumns = allDataColumns;
							allColumn._srcDataColumns = allSrcColumns;
							outputTableStructNextColumnIndex += allColumnCount;
							allColumn._dstEndIndex = outputTableStructNextColumnIndex - 1;
							break;
						case SimilarSqlDataTableColumnMode.ColumnRange:
							// 解析范围范围列的列
							SimilarSqlDataTableDstTableColumn rangeColumn = new SimilarSqlDataTableDstTableColumn();
							rangeColumn._dstStartIndex = outputTableStructNextColumnIndex;
							rangeColumn._columnDesc = columnDescribe;
							dstTableColumns[k] = rangeColumn;
							ExprOperand operandRangeColumn = related.GetExprOperand(columnDescribe._columnExprContext);
							related._implement.ExecuteExpr(related, operandRangeColumn);
							if (operandRangeColumn.ExecuteStatus != ExprExecuteStatus.Success) return false;
							ISimilarSqlDataTableColumnRange columnRange = operandRangeColumn.Value as ISimilarSqlDataTableColumnRange;
							if (columnRange == null)
							{
								operand.SetException(new Exception(""), related);
								return false;
							}
							// Binds the range to the source table before its columns are
							// enumerated.
							columnRange.Init(collectionConfig.DataTables[columnDescribe._tableIndex]);
							int rangeColumnCount = columnRange.GetColumnCount();
							List<DataColumn> rangeDataColumns = new List<DataColumn>();
							List<DataColumn> rangeSrcDataColumns = new List<DataColumn>();
							foreach (DataColumn dataColumn in columnRange)
							{
								rangeSrcDataColumns.Add(dataColumn);
								string rangeColumnName = DataTableUtil.GetColumnName(dataColumn.ColumnName, columnNames);
								columnNames.Add(rangeColumnName);
								DataColumn rangeDataColumn = new DataColumn(rangeColumnName, dataColumn.DataType);
								rangeDataColumns.Add(rangeDataColumn);
							}
							rangeColumn._dstDataColumns = rangeDataColumns.ToArray();
							rangeColumn._srcDataColumns = rangeSrcDataColumns.ToArray();
							// The end index uses GetColumnCount. This must match the number of
							// columns just enumerated, or the row-copy loop below indexes past the
							// column arrays.
							outputTableStructNextColumnIndex += rangeColumnCount;
							rangeColumn._dstEndIndex = outputTableStructNextColumnIndex - 1;
							break;
					}
				}

				// 创建输出结果表
				DataTable outputTable = new DataTable();
				// Published in the shared context before any rows are built, so select expressions
				// can see the output table while it is filled.
				collectionConfig.NewDataTable = outputTable;
				foreach (var dstTableColumn in dstTableColumns)
				{
					// Adding each item's columns in turn makes the table's column order match the
					// start and end indices assigned above.
					outputTable.Columns.AddRange(dstTableColumn._dstDataColumns);
				}

				// 处理输出结果表的数据
				int newRowIndex = -1;
				// Produces exactly one output row per group. The group's source row index becomes
				// the current row for the shared context, and GroupTableIndex and NewRowIndex both
				// follow the group's position.
				foreach (var dataTableGroupInfo in dataTableGroupInfos)
				{
					newRowIndex++;
					collectionConfig.GroupTableIndex = newRowIndex;
					collectionConfig.DataRowIndexs[0] = dataTableGroupInfo._srcRowIndex;
					collectionConfig.NewRowIndex = newRowIndex;
					DataRow newRow = outputTable.NewRow();
					collectionConfig.NewRow = newRow;
					// Clears the operands collected in PostProcessing so they re-evaluate against
					// this group's context.
					foreach(var child in _resetChildExprContexts)
					{
						related.GetExprOperand(child).Reset();
					}
					foreach (var dstColumn in dstTableColumns)
					{
						SimilarSqlDataTableColumnMode columnMode = dstColumn._columnDesc._columnMode;
						switch (columnMode)
						{
							case SimilarSqlDataTableColumnMode.SingleColumn:
								ExprOperand columnExprOperand = related.GetExprOperand(dstColumn._columnDesc._columnExprContext);
								related._implement.ExecuteExpr(related, columnExprOperand);
								// A failed evaluation, a null or DBNull result, or a failed
								// conversion leaves the cell unset. The continue moves on to the
								// next output column, not the next row.
								if (columnExprOperand.ExecuteStatus != ExprExecuteStatus.Success || columnExprOperand.Value == null || columnExprOperand.Value == DBNull.Value) continue;
								object singleConvertedValue;
								if (!DataTableUtil.TryConvertType(columnExprOperand.Value, dstColumn._dstDataColumns[0].DataType, out singleConvertedValue)) continue;
								newRow[dstColumn._dstDataColumns[0]] = singleConvertedValue;
								break;
							case SimilarSqlDataTableColumnMode.SingleExpr:
								ExprOperand singleExprOperand = related.GetExprOperand(dstColumn._columnDesc._columnExprContext);
								related._implement.ExecuteExpr(related, singleExprOperand);
								if (singleExprOperand.ExecuteStatus != ExprExecuteStatus.Success || singleExprOperand.Value == null || singleExprOperand.Value == DBNull.Value) continue;
								object singleExprConvertedValue;
								if (!DataTableUtil.TryConvertType(singleExprOperand.Value, dstColumn._dstDataColumns[0].DataType, out singleExprConvertedValue)) continue;
								newRow[dstColumn._dstDataColumns[0]] = singleExprConvertedValue;
								break;
							case SimilarSqlDataTableColumnMode.AllColumn:
								// All-column and range items copy values straight from the group's
								// source row, pairing the source and output columns by their
								// offset from _dstStartIndex.
								DataRow allSrcRow = collectionConfig.DataTables[dstColumn._columnDesc._tableIndex].Rows[collectionConfig.DataRowIndexs[dstColumn._columnDesc._tableIndex]];
								for (int i = dstColumn._dstStartIndex; i <= dstColumn._dstEndIndex; i++)
								{
									int index = i - dstColumn._dstStartIndex;
									DataColumn allSrcColumn = dstColumn._srcDataColumns[index];
									DataColumn allDstColumn = dstColumn._dstDataColumns[index];
									newRow[allDstColumn] = allSrcRow[allSrcColumn];
								}
								break;
							case SimilarSqlDataTableColumnMode.ColumnRange:
								DataRow rangeSrcRow = collectionConfig.DataTables[dstColumn._columnDesc._tableIndex].Rows[collectionConfig.DataRowIndexs[dstColumn._columnDesc._tableIndex]];
								for (int i = dstColumn._dstStartIndex; i <= dstColumn._dstEndIndex; i++)
								{
									int index = i - dstColumn._dstStartIndex;
									DataColumn rangeSrcColumn = dstColumn._srcDataColumns[index];
									DataColumn rangeDstColumn = dstColumn._dstDataColumns[index];
									newRow[rangeDstColumn] = rangeSrcRow[rangeSrcColumn];
								}
								break;
						}
					}
					outputTable.Rows.Add(newRow);
				}

				// The finished output table becomes this node's value.
				operand.SetValue(outputTable);
				return true;
			}
			catch (Exception e)
			{
				operand.SetException(e, related);
				return false;
			}
		}
		/// <summary>
		/// ANTLR accessors. The single-token forms return the first token of that type, while the
		/// array forms return every matching direct child token.
		/// </summary>
		public ITerminalNode SELECT() { return GetToken(ExprParser.SELECT, 0); }
		public ITerminalNode FROM() { return GetToken(ExprParser.FROM, 0); }
		public ExprContext[] expr()
		{
			return this.GetRuleContexts<ExprContext>();
		}
		/// <summary>
		/// Returns the i-th expression child in parse order. In the select list these are column,
		/// type or range expressions, and the one after FROM is the table.
		/// </summary>
		public ExprContext expr(int i)
		{
			return this.GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode GROUPBY() { return GetToken(ExprParser.GROUPBY, 0); }
		public ITerminalNode[] ID() { return GetTokens(ExprParser.ID); }
		public ITerminalNode ID(int i) {
			return GetToken(ExprParser.ID, i);
		}
		public ITerminalNode[] HEXADECIMAL_NUMBER() { return GetTokens(ExprParser.HEXADECIMAL_NUMBER); }
		public ITerminalNode HEXADECIMAL_NUMBER(int i) {
			return GetToken(ExprParser.HEXADECIMAL_NUMBER, i);
		}
		public ITerminalNode[] OCTAL_NUMBER() { return GetTokens(ExprParser.OCTAL_NUMBER); }
		public ITerminalNode OCTAL_NUMBER(int i) {
			return GetToken(ExprParser.OCTAL_NUMBER, i);
		}
		public ITerminalNode[] BINARY_NUMBER() { return GetTokens(ExprParser.BINARY_NUMBER); }
		public ITerminalNode BINARY_NUMBER(int i) {
			return GetToken(ExprParser.BINARY_NUMBER, i);
		}
		public ITerminalNode[] NUMBER() { return GetTokens(ExprParser.NUMBER); }
		public ITerminalNode NUMBER(int i) {
			return GetToken(ExprParser.NUMBER, i);
		}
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
		public ITerminalNode[] AT() { return GetTokens(ExprParser.AT); }
		public ITerminalNode AT(int i) {
			return GetToken(ExprParser.AT, i);
		}
		/// <summary>
		/// Key into related's collection configs. It starts at -1, which marks a node that has no
		/// config assigned.
		/// </summary>
		protected int _similarSqlExprCode = -1;
		/// <summary>
		/// The nine preset column descriptors, in a fixed order.
		/// </summary>
		private SimilarSqlDataTablePresetColumnInfo[] _presetColumnInfos = {
			SimilarSqlDataTablePresetColumnInfo.DataTable,
			SimilarSqlDataTablePresetColumnInfo.DataRowIndex,
			SimilarSqlDataTablePresetColumnInfo.DataRowCount,
			SimilarSqlDataTablePresetColumnInfo.DataColumnCount,
			SimilarSqlDataTablePresetColumnInfo.DataRow,
			SimilarSqlDataTablePresetColumnInfo.GroupTables,
			SimilarSqlDataTablePresetColumnInfo.GroupTable,
			SimilarSqlDataTablePresetColumnInfo.GroupTableIndex,
			SimilarSqlDataTablePresetColumnInfo.GroupTableCount,
		};
        /// <summary>
        /// Takes over the state of the generic expression context the parser built before it chose
        /// this alternative.
        /// </summary>
        public SingleTableGroupContext(ExprContext context) { CopyFrom(context); }
        public override void EnterRule(IParseTreeListener listener)
        {
            // Only listeners that implement IExprListener are notified. Others pass through
            // without error.
            IExprListener typedListener = listener as IExprListener;
            if (typedListener != null) typedListener.EnterSingleTableGroup(this);
        }
        public override void ExitRule(IParseTreeListener listener)
        {
            IExprListener typedListener = listener as IExprListener;
            if (typedListener != null) typedListener.ExitSingleTableGroup(this);
        }
        public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor)
        {
            // Visitors that do not implement IExprVisitor fall back to visiting the children.
            IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
            if (typedVisitor != null) return typedVisitor.VisitSingleTableGroup(this);
            else return visitor.VisitChildren(this);
        }
    }

	public partial class AddSubContext : ExprContext
    {
		/// <summary>
		/// Operand subexpressions and the operator token type are cached by
		/// InitializationProcessing, so execution does not have to walk the parse tree again.
		/// </summary>
		protected ExprContext _leftExprContext;
		protected ExprContext _rightExprContext;
		protected int _operateType;
		public IToken operate;
		public override ExprContextType ContextType { get { return ExprContextType.AddSub; } }
		/// <summary>
		/// Relies on the rule giving exactly two expression children, the left operand at index 0
		/// and the right at index 1, plus a filled operate token.
		/// </summary>
		public override void InitializationProcessing(ExprTree exprTree)
		{
			ExprContext[] exprContexts = expr();
			_leftExprContext = exprContexts[0];
			_rightExprContext = exprContexts[1];
			_operateType = operate.Type;
		}
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			// Any operator token other than ADD or SUB returns false without recording an
			// exception on operand.
			switch (_operateType)
			{
				case ExprParser.ADD:
					return ExecuteAdd(related, operand);
				case ExprParser.SUB:
					return ExecuteSub(related, operand);
			}
			return false;
		}
		protected bool ExecuteAdd(ExprExecuteRelated related, ExprOperand operand)
		{
			return ExecuteAddSub(related, operand, true);
		}
		protected bool ExecuteSub(ExprExecuteRelated related, ExprOperand operand)
		{
			return ExecuteAddSub(related, operand, false);
		}
		/// <summary>
		/// Evaluates the left operand and then the right, stopping at the first failure. It then
		/// combines the two values according to the type pairing below and stores the result on
		/// operand.
		/// </summary>
		private bool ExecuteAddSub(ExprExecuteRelated related, ExprOperand operand, bool isAdd)
		{
			try
			{
				ExprOperand leftExprOperand = related.GetExprOperand(_leftExprContext);
				related._implement.ExecuteExpr(related, leftExprOperand);
				if (leftExprOperand.ExecuteStatus != ExprExecuteStatus.Success) return false;
				ExprOperand rightExprOperand = related.GetExprOperand(_rightExprContext);
				related._implement.ExecuteExpr(related, rightExprOperand);
				if (rightExprOperand.ExecuteStatus != ExprExecuteStatus.Success) return false;

				// 左值的类型决定运算方式：数字、字符串连接、日期加减时间间隔、时间间隔加减
				object left = leftExprOperand.Value;
				object right = rightExprOperand.Value;
				object result = null;
				switch (CalcUtil.GetExprDataType(left))
				{
					case ExprDataType.Number:
						// Both numbers are converted to decimal, so 1 + 2.5 gives 3.5m. An
						// overflow throws, and the catch below records it.
						if (CalcUtil.IsNumber(right))
						{
							result = isAdd ? Convert.ToDecimal(left) + Convert.ToDecimal(right) : Convert.ToDecimal(left) - Convert.ToDecimal(right);
						}
						break;
					case ExprDataType.String:
						// Strings can only be concatenated. For example, "ab" + "cd" gives "abcd",
						// while subtracting strings leaves the result null and fails.
						if (isAdd && right is string)
						{
							result = (string)left + (string)right;
						}
						break;
					case ExprDataType.DateTime:
						if (right is TimeSpan)
						{
							result = isAdd ? (DateTime)left + (TimeSpan)right : (DateTime)left - (TimeSpan)right;
						}
						else if (!isAdd && right is DateTime)
						{
							result = (DateTime)left - (DateTime)right;
						}
						break;
					case ExprDataType.TimeSpan:
						if (right is TimeSpan)
						{
							result = isAdd ? (TimeSpan)left + (TimeSpan)right : (TimeSpan)left - (TimeSpan)right;
						}
						break;
				}
				// Any pairing not handled above, such as a number plus a string, leaves the result
				// null and is reported as an exception.
				if (result == null)
				{
					operand.SetException(new Exception(), related);
					return false;
				}
				operand.SetValue(result);
				return true;
			}
			catch (Exception e)
			{
				operand.SetException(e, related);
				return false;
			}
		}
    }
}
}
