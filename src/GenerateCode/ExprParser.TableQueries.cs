using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;
using IToken = Antlr4.Runtime.IToken;
using NORTANEX.Antlr4ExprEval.Utils;
using NORTANEX.Antlr4ExprEval.Interfaces;

namespace NORTANEX.Antlr4ExprEval.GenerateCode {
public partial class ExprParser : Parser {
	public class SingleTableQueryContext : ExprContext, ISimilarSqlExprContext
	{
		#region implement
		protected int _similarSqlExprCode = -1;
		private SimilarSqlDataTablePresetColumnInfo[] _presetColumnInfos = new SimilarSqlDataTablePresetColumnInfo[] {
			SimilarSqlDataTablePresetColumnInfo.DataTable,
			SimilarSqlDataTablePresetColumnInfo.DataRowIndex,
			SimilarSqlDataTablePresetColumnInfo.DataRowCount,
			SimilarSqlDataTablePresetColumnInfo.DataColumnCount,
			SimilarSqlDataTablePresetColumnInfo.DataRow
		};
		private SimilarSqlDataTableColumnDescribe[] _columnDescribes = null;
		protected ExprContext _tableExprContext = null;
		protected ExprContext _whereExprContext = null;
		protected ExprContext[] _resetChildExprContexts = null;
		//---------------------------------
		public SimilarSqlDataTablePresetColumnInfo[] PresetColumnInfos
		{
			get { return _presetColumnInfos; }
		}
		public int SrcDataTableCount
		{
			get { return 1; }
		}
		public int SimilarSqlExprCode
		{
			get
			{
#if DEBUG
				if(_similarSqlExprCode == -1) {
					throw new Exception();
				}
#endif
				return _similarSqlExprCode;
			}
			set
			{
#if DEBUG
				if(value == -1) {
					throw new Exception();
				}
#endif
				_similarSqlExprCode = value;
			}
		}

		public override ExprContextType ContextType
		{
			get { return ExprContextType.SingleTableQuery; }
		}
		//---------------------------------
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			try {
				ExprOperand tableOpd = related.GetExprOperand(_tableExprContext);
				related._implement.ExecuteExpr(related, tableOpd);
				if(tableOpd.ExecuteStatus != ExprExecuteStatus.Success) {
					return false;
				}
				DataTable srcDataTable = tableOpd.Value as DataTable;
				if(srcDataTable == null) {
					operand.SetException(new Exception(), related);
					return false;
				}
				//---------------------------------
				SimilarSqlDataTableCollectionContextConfig config = related._similarSqlDataTableCollectionConfigs[_similarSqlExprCode];
				//设置一些预设值
				config.DataTables = new DataTable[] { srcDataTable };
				config.DataRowIndexs = new int[] { -1 };
				config.DataRowCounts = new int[] { srcDataTable.Rows.Count };
				config.DataColumnCounts = new int[] { srcDataTable.Columns.Count };
				config.GroupTableIndex = -1;
				config.GroupTableCount = 0;

				SimilarSqlDataTableDstTableColumn[] dstTableColumns = new SimilarSqlDataTableDstTableColumn[_columnDescribes.Length];
				List<string> toCheckColumnNames = new List<string>();
				//根据表达式设置预设的值
				int nextDstStartIndex = 0;
				int index = -1;
				foreach(var columnDesc in _columnDescribes) {
					index++;
					SimilarSqlDataTableColumnMode columnMode = columnDesc._columnMode;
					switch(columnMode) {
						case SimilarSqlDataTableColumnMode.SingleColumn: {
								SimilarSqlDataTableDstTableColumn dstTableColumn = new SimilarSqlDataTableDstTableColumn();
								dstTableColumn._dstStartIndex = nextDstStartIndex;
								dstTableColumn._dstEndIndex = nextDstStartIndex;
								dstTableColumn._columnDesc = columnDesc;
								dstTableColumns[index] = dstTableColumn;

								string resultColumnName = DataTableUtil.GetColumnName(columnDesc._columnName, toCheckColumnNames);
								toCheckColumnNames.Add(resultColumnName);

								Type resultTableColumnType = null;
								if(columnDesc._dataTypeExprContext != null) {
									ExprOperand dataTypeOpd = related.GetExprOperand(columnDesc._dataTypeExprContext);
									related._implement.ExecuteExpr(related, dataTypeOpd);
									if(dataTypeOpd.ExecuteStatus != ExprExecuteStatus.Success) {
										return false;
									}
									resultTableColumnType = dataTypeOpd.Value as Type;
								}
								else if (columnDesc._tableColumnContext._presetColumnInfo != null) {
									resultTableColumnType = columnDesc._tableColumnContext._presetColumnInfo._dataType;
								} else if (columnDesc._tableIndex == 0) {
									DataColumn dataColumn = srcDataTable.Columns[columnDesc._tableColumnContext._columnName];
									if (dataColumn != null) {
										resultTableColumnType = dataColumn.DataType;
									}
								} else if (columnDesc._tableIndex == -1) {
									DataColumn dstColumn = DataTableUtil.FindDstDataColumnBySrcColumnName(dstTableColumns, index, columnDesc._tableColumnContext._columnName);
									if (dstColumn != null) {
										resultTableColumnType = dstColumn.DataType;
									}
								}

								if(resultTableColumnType == null) {
									operand.SetException(new Exception(), related);
									return false;
								}
								DataColumn resultColumn = new DataColumn(resultColumnName, resultTableColumnType);
								dstTableColumn._dstDataColumns = new DataColumn[] { resultColumn };
								nextDstStartIndex++;
								break;
							}
						case SimilarSqlDataTableColumnMode.SingleExpr: {
								SimilarSqlDataTableDstTableColumn dstTableColumn = new SimilarSqlDataTableDstTableColumn();
								dstTableColumn._dstStartIndex = nextDstStartIndex;
								dstTableColumn._dstEndIndex = nextDstStartIndex;
								dstTableColumn._columnDesc = columnDesc;
								dstTableColumns[index] = dstTableColumn;

								string resultColumnName = DataTableUtil.GetColumnName(columnDesc._columnName, toCheckColumnNames);
								toCheckColumnNames.Add(resultColumnName);

								Type resultTableColumnType = null;
								if(columnDesc._dataTypeExprContext != null) {
									ExprOperand dataTypeOpd = related.GetExprOperand(columnDesc._dataTypeExprContext);
									related._implement.ExecuteExpr(related, dataTypeOpd);
									if(dataTypeOpd.ExecuteStatus != ExprExecuteStatus.Success) {
										return false;
									}
									resultTableColumnType = dataTypeOpd.Value as Type;
								}
								else {
									resultTableColumnType = typeof(string);
								}
								if(resultTableColumnType == null) {
									operand.SetException(new Exception(), related);
									return false;
								}
								DataColumn resultColumn = new DataColumn(resultColumnName, resultTableColumnType);
								dstTableColumn._dstDataColumns = new DataColumn[] { resultColumn };
								nextDstStartIndex++;
								break;
							}
						case SimilarSqlDataTableColumnMode.AllColumn: {
								SimilarSqlDataTableDstTableColumn dstTableColumn = new SimilarSqlDataTableDstTableColumn();
								dstTableColumn._dstStartIndex = nextDstStartIndex;
								dstTableColumn._columnDesc = columnDesc;
								dstTableColumns[index] = dstTableColumn;

								int tableIndex = columnDesc._tableIndex;
								int columnCount = config.DataColumnCounts[tableIndex];
								DataColumn[] dstColumns = new DataColumn[columnCount];
								DataColumn[] srcColumns = new DataColumn[columnCount];
								for(int j = 0; j < columnCount; j++) {
									DataColumn srcColumn = config.DataTables[tableIndex].Columns[j];
									string resultColumnName = DataTableUtil.GetColumnName(srcColumn.ColumnName, toCheckColumnNames);
									toCheckColumnNames.Add(resultColumnName);

									dstColumns[j] = new DataColumn(resultColumnName, srcColumn.DataType);
									srcColumns[j] = srcColumn;
								}
								dstTableColumn._dstDataColumns = dstColumns;
								dstTableColumn._srcDataColumns = srcColumns;
								nextDstStartIndex += columnCount;
								dstTableColumn._dstEndIndex = nextDstStartIndex - 1;
								break;
							}
						case SimilarSqlDataTableColumnMode.ColumnRange: {
								SimilarSqlDataTableDstTableColumn dstTableColumn = new SimilarSqlDataTableDstTableColumn();
								dstTableColumn._dstStartIndex = nextDstStartIndex;
								dstTableColumn._columnDesc = columnDesc;
								dstTableColumns[index] = dstTableColumn;

								ExprOperand columnRangeOpd = related.GetExprOperand(columnDesc._columnExprContext);
								related._implement.ExecuteExpr(related, columnRangeOpd);
								if(columnRangeOpd.ExecuteStatus != ExprExecuteStatus.Success) {
									return false;
								}
								ISimilarSqlDataTableColumnRange columnRange = columnRangeOpd.Value as ISimilarSqlDataTableColumnRange;
								if(columnRange == null) {
									operand.SetException(new Exception(""), related);
									return false;
								}
								columnRange.Init(config.DataTables[columnDesc._tableIndex]);
								int columnCount = columnRange.GetColumnCount();

								List<DataColumn> dstColumns = new List<DataColumn>();
								List<DataColumn> srcColumns = new List<DataColumn>();
								foreach(DataColumn srcColumn in columnRange) {
									srcColumns.Add(srcColumn);
									string resultColumnName = DataTableUtil.GetColumnName(srcColumn.ColumnName, toCheckColumnNames);
									toCheckColumnNames.Add(resultColumnName);

									DataColumn dstColumn = new DataColumn(resultColumnName, srcColumn.DataType);
									dstColumns.Add(dstColumn);
								}
								dstTableColumn._dstDataColumns = dstColumns.ToArray();
								dstTableColumn._srcDataColumns = srcColumns.ToArray();
								nextDstStartIndex += columnCount;
								dstTableColumn._dstEndIndex = nextDstStartIndex - 1;
								break;
							}
					}
				}

				DataTable resultDataTable = new DataTable();
				config.NewDataTable = resultDataTable;
				foreach(var dstTableColumn in dstTableColumns) {
					resultDataTable.Columns.AddRange(dstTableColumn._dstDataColumns);
				}

				int srcRowIndex = 0;
				int newRowIndex = 0;
				foreach(DataRow dataRow in srcDataTable.Rows) {
					config.NewRow = null;
					config.DataRowIndexs[0] = srcRowIndex;
					srcRowIndex++;
					//判断是否满足初始条件（写在这里提高效率）
					foreach(var childContext in _resetChildExprContexts) {
						var childOpd = related.GetExprOperand(childContext);
						childOpd.Reset();
					}
					if(_whereExprContext != null) {
						ExprOperand whereOpd = related.GetExprOperand(_whereExprContext);
						related._implement.ExecuteExpr(related, whereOpd);
						if(whereOpd.ExecuteStatus != ExprExecuteStatus.Success || !CalcUtil.IsNumber(whereOpd.Value) || !CalcUtil.IsTrue(whereOpd.Value)) {
							continue;
						}
					}
					//---------------------------
					DataRow resultDataRow = resultDataTable.NewRow();
					config.NewRow = resultDataRow;
					config.NewRowIndex = newRowIndex;
					newRowIndex++;
					foreach(var dstTableColumn in dstTableColumns) {
						SimilarSqlDataTableColumnMode columnMode = dstTableColumn._columnDesc._columnMode;
						switch(columnMode) {
							case SimilarSqlDataTableColumnMode.SingleColumn: {
									ExprOperand valueOpd = related.GetExprOperand(dstTableColumn._columnDesc._columnExprContext);
									related._implement.ExecuteExpr(related, valueOpd);
									if(valueOpd.ExecuteStatus != ExprExecuteStatus.Success || valueOpd.Value == null || valueOpd.Value == DBNull.Value) {
										continue;
									}
									//----------------------------
									object cValue;
									if(!DataTableUtil.TryConvertType(valueOpd.Value, dstTableColumn._dstDataColumns[0].DataType, out cValue)) {
										continue;
									}
									resultDataRow[dstTableColumn._dstDataColumns[0]] = cValue;
									break;
								}
							case SimilarSqlDataTableColumnMode.SingleExpr: {
									ExprOperand valueOpd = related.GetExprOperand(dstTableColumn._columnDesc._columnExprContext);
									related._implement.ExecuteExpr(related, valueOpd);
									if(valueOpd.ExecuteStatus != ExprExecuteStatus.Success || valueOpd.Value == null || valueOpd.Value == DBNull.Value) {
										continue;
									}
									//----------------------------
									object cValue;
									if(!DataTableUtil.TryConvertType(valueOpd.Value, dstTableColumn._dstDataColumns[0].DataType, out cValue)) {
										continue;
									}
									resultDataRow[dstTableColumn._dstDataColumns[0]] = cValue;
									break;
								}
							case SimilarSqlDataTableColumnMode.AllColumn: {
									DataRow tableRow = config.DataTables[dstTableColumn._columnDesc._tableIndex].Rows[config.DataRowIndexs[dstTableColumn._columnDesc._tableIndex]];
									for(int j = dstTableColumn._dstStartIndex; j <= dstTableColumn._dstEndIndex; j++) {
										int columnIndex = j - dstTableColumn._dstStartIndex;
										DataColumn srcColumn = dstTableColumn._srcDataColumns[columnIndex];
										DataColumn dstColumn = dstTableColumn._dstDataColumns[columnIndex];
										resultDataRow[dstColumn] = tableRow[srcColumn];
									}
									break;
								}
							case SimilarSqlDataTableColumnMode.ColumnRange: {
									DataRow tableRow = config.DataTables[dstTableColumn._columnDesc._tableIndex].Rows[config.DataRowIndexs[dstTableColumn._columnDesc._tableIndex]];
									for(int j = dstTableColumn._dstStartIndex; j <= dstTableColumn._dstEndIndex; j++) {
										int columnIndex = j - dstTableColumn._dstStartIndex;
										DataColumn srcColumn = dstTableColumn._srcDataColumns[columnIndex];
										DataColumn dstColumn = dstTableColumn._dstDataColumns[columnIndex];
										resultDataRow[dstColumn] = tableRow[srcColumn];
									}
									break;
								}
						}
					}
					resultDataTable.Rows.Add(resultDataRow);
				}
				//---------------------------------
				operand.SetValue(resultDataTable);
				return true;
			}catch(Exception exc) {
				operand.SetException(exc, related);
				return false;
			}
		}
		//---------------------------------
		public override void InitializationProcessing(ExprTree exprTree)
		{
			//获取表达式的子列
			var columnDescribes = new List<SimilarSqlDataTableColumnDescribe>();
			int addMode = -1;//0、添加表列，1、添加表，2、添加条件
			var columnDesc = new SimilarSqlDataTableColumnDescribe();
			foreach(var childrenContext in children) {
				if(childrenContext is TerminalNodeImpl) {
					var terminalCtx = childrenContext as TerminalNodeImpl;
					int tokenType = terminalCtx.symbol.Type;
					switch(tokenType) {
						case ExprParser.AS: break;
						case ExprParser.AT: break;
						case ExprParser.SELECT: {
								addMode = 0;
								break;
							}
						case ExprParser.FROM: {
								addMode = 1;
								var lastColumnDesc = columnDescribes.LastOrDefault();
								if(lastColumnDesc != columnDesc && columnDesc._columnMode != SimilarSqlDataTableColumnMode.None) {
									//添加正在处理的列
									columnDescribes.Add(columnDesc);
								}
								break;
							}
						case ExprParser.WHERE: {
								addMode = 2;
								break;
							}
						case ExprParser.COMMA: {
								if(addMode != 0) {
									break;
								}
								//结算上个子列是否有效，是则添加进列表
								if(columnDesc._columnMode != SimilarSqlDataTableColumnMode.None) {
									columnDescribes.Add(columnDesc);
								}
								//创建一个新的子列
								columnDesc = new SimilarSqlDataTableColumnDescribe();
								break;
							}
						case ExprParser.TABLE_ALL_COLUMN: {
								//得到所有列
								columnDesc._columnMode = SimilarSqlDataTableColumnMode.AllColumn;
								string text = terminalCtx.symbol.Text;
								int tableIndex = Convert.ToInt32(CompiledRegex.DATA_TABLE_INDEX_REGEX.Match(text).Value) - 1;
								columnDesc._tableIndex = tableIndex;
								if(tableIndex == -1) {
									throw new Exception();
								}
								break;
							}
						case ExprParser.TABLE_RANGE_COLUMN: {
								//获取范围列
								columnDesc._columnMode = SimilarSqlDataTableColumnMode.ColumnRange;
								string text = terminalCtx.symbol.Text;
								int tableIndex = Convert.ToInt32(CompiledRegex.DATA_TABLE_INDEX_REGEX.Match(text).Value) - 1;
								columnDesc._tableIndex = tableIndex;
								if(tableIndex == -1) {
									throw new Exception();
								}
								break;
							}
						case ExprParser.ID: {
								columnDesc._columnName = terminalCtx.symbol.Text;
								break;
							}
					}
				}
				else if(childrenContext is ExprContext) {
					switch(addMode) {
						case 0: {
								//添加表子列
								if(columnDesc._columnMode == SimilarSqlDataTableColumnMode.None) {
									if(childrenContext is TableColumnContext) {
										columnDesc._columnMode = SimilarSqlDataTableColumnMode.SingleColumn;
										TableColumnContext tableColumnCtx = childrenContext as TableColumnContext;
										//表列相关属性
										string text = tableColumnCtx.GetText();
										int tableIndex = Convert.ToInt32(CompiledRegex.DATA_TABLE_INDEX_REGEX.Match(text).Value) - 1;
										columnDesc._tableIndex = tableIndex;
										columnDesc._columnName = CompiledRegex.DATA_TABLE_COLUMN_NAME_REGEX.Match(text).Value;
										//---------------
										columnDesc._columnExprContext = tableColumnCtx;
										columnDesc._tableColumnContext = tableColumnCtx;
									}
									else {
										columnDesc._columnMode = SimilarSqlDataTableColumnMode.SingleExpr;
										columnDesc._columnExprContext = (ExprContext)childrenContext;
										columnDesc._columnName = "COLUMN";
									}
								}
								else if(columnDesc._columnMode == SimilarSqlDataTableColumnMode.SingleColumn) {
									columnDesc._dataTypeExprContext = childrenContext as ExprContext;
								}
								else if(columnDesc._columnMode == SimilarSqlDataTableColumnMode.SingleExpr) {
									columnDesc._dataTypeExprContext = childrenContext as ExprContext;
								}
								else if(columnDesc._columnMode == SimilarSqlDataTableColumnMode.ColumnRange) {
									columnDesc._columnExprContext = childrenContext as ExprContext;
								}
								break;
							}
						case 1: {
								//添加表
								_tableExprContext = childrenContext as ExprContext;
								break;
							}
						case 2: {
								//添加条件
								_whereExprContext = childrenContext as ExprContext;
								break;
							}
					}
				}
			}
			_columnDescribes = columnDescribes.ToArray();
		}
		public override void PostProcessing(ExprTree exprTree)
		{
			//确定哪些Context需要重设
			List<ExprContext> needResetExprContexts = new List<ExprContext>();
			foreach(var columnDesc in _columnDescribes) {
				if(columnDesc._columnMode == SimilarSqlDataTableColumnMode.SingleExpr) {
					if(!columnDesc._columnExprContext.IsConstantExprContext) {
						needResetExprContexts.Add(columnDesc._columnExprContext);
						needResetExprContexts.AddRange(exprTree.GetPosterityNoConstExprContexts(columnDesc._columnExprContext));
					}
				}
				else if(columnDesc._columnMode == SimilarSqlDataTableColumnMode.SingleColumn) {
					needResetExprContexts.Add(columnDesc._tableColumnContext);
				}
			}
			if(_whereExprContext != null && !_whereExprContext.IsConstantExprContext) {
				needResetExprContexts.Add(_whereExprContext);
				needResetExprContexts.AddRange(exprTree.GetPosterityNoConstExprContexts(_whereExprContext));
			}
			_resetChildExprContexts = needResetExprContexts.ToArray();
		}
		#endregion
#pragma warning disable 1591

		public SingleTableQueryContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterSingleTableQuery(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitSingleTableQuery(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSingleTableQuery(this);
			else return visitor.VisitChildren(this);
		}
		public ITerminalNode SELECT() { return GetToken(ExprParser.SELECT, 0); }
		public ITerminalNode FROM() { return GetToken(ExprParser.FROM, 0); }
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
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
		public ITerminalNode WHERE() { return GetToken(ExprParser.WHERE, 0); }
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

#pragma warning restore 1591
	}

	public partial class JoinTableQueryContext : ExprContext, ISimilarSqlExprContext
	{
		#region implement
		protected int _srcDataTableCount;
		private SimilarSqlDataTableColumnDescribe[] _columnDescribes = null;
		protected ExprContext[] _tableExprContexts = null;
		protected ExprContext[] _whereExprContexts = null;
		protected ExprContext[] _resetColumnExprContexts = null;
		protected ExprContext[][] _resetWhereExprContexts = null;
		//---------------------------------
		public int SrcDataTableCount {
			get { return _srcDataTableCount; }
		}

		public SimilarSqlDataTablePresetColumnInfo[] PresetColumnInfos {
			get { return _presetColumnInfos; }
		}

		public int SimilarSqlExprCode {
			get {
				#if DEBUG
				if(_similarSqlExprCode == -1) {
					throw new Exception();
				}
				#endif
				return _similarSqlExprCode;
			}
			set {
				#if DEBUG
				if(value == -1) {
					throw new Exception();
				}
				#endif
				_similarSqlExprCode = value;
			}
		}

		public override ExprContextType ContextType {
			get { return ExprContextType.JoinTableQuery; }
		}
		//---------------------------------
		public override void InitializationProcessing(ExprTree exprTree) {
			//获取表达式的子列
			var columnDescribes = new List<SimilarSqlDataTableColumnDescribe>();
			int addMode = -1;//0、添加表列，1、添加表，2、添加条件
			var columnDesc = new SimilarSqlDataTableColumnDescribe();
			var tableExprContexts = new List<ExprContext>();
			var whereExprContexts = new List<ExprContext>();
			foreach(var childrenContext in children) {
				if(childrenContext is TerminalNodeImpl) {
					var terminalCtx = childrenContext as TerminalNodeImpl;
					int tokenType = terminalCtx.symbol.Type;
					switch(tokenType) {
						case ExprParser.AS: break;
						case ExprParser.AT: break;
						case ExprParser.SELECT: {
							addMode = 0;
							break;
						}
						case ExprParser.FROM: {
							addMode = 1;
							var lastColumnDesc = columnDescribes.LastOrDefault();
							if(lastColumnDesc != columnDesc && columnDesc._columnMode != SimilarSqlDataTableColumnMode.None) {
								//添加正在处理的列
								columnDescribes.Add(columnDesc);
							}
							break;
						}
						case ExprParser.WHERE: {
							addMode = 2;
							break;
						}
						case ExprParser.COMMA: {
							if(addMode != 0) {
								break;
							}
							//结算上个子列是否有效，是则添加进列表
							if(columnDesc._columnMode != SimilarSqlDataTableColumnMode.None) {
								columnDescribes.Add(columnDesc);
							}
							//创建一个新的子列
							columnDesc = new SimilarSqlDataTableColumnDescribe();
							break;
						}
						case ExprParser.TABLE_ALL_COLUMN: {
							//得到所有列
							columnDesc._columnMode = SimilarSqlDataTableColumnMode.AllColumn;
							string text = terminalCtx.symbol.Text;
							int tableIndex = Convert.ToInt32(CompiledRegex.DATA_TABLE_INDEX_REGEX.Match(text).Value) - 1;
							columnDesc._tableIndex = tableIndex;
							if(tableIndex == -1) {
								throw new Exception();
							}
							break;
						}
						case ExprParser.TABLE_RANGE_COLUMN: {
							//获取范围列
							columnDesc._columnMode = SimilarSqlDataTableColumnMode.ColumnRange;
							string text = terminalCtx.symbol.Text;
							int tableIndex = Convert.ToInt32(CompiledRegex.DATA_TABLE_INDEX_REGEX.Match(text).Value) - 1;
							columnDesc._tableIndex = tableIndex;
							if(tableIndex == -1) {
								throw new Exception();
							}
							break;
						}
						case ExprParser.ID: {
							columnDesc._columnName = terminalCtx.symbol.Text;
							break;
						}
					}
				}
				else if(childrenContext is ExprContext) {
					switch(addMode) {
						case 0: {
							//添加表子列
							if(columnDesc._columnMode == SimilarSqlDataTableColumnMode.None) {
								if(childrenContext is TableColumnContext) {
									columnDesc._columnMode = SimilarSqlDataTableColumnMode.SingleColumn;
									TableColumnContext tableColumnCtx = childrenContext as TableColumnContext;
									//表列相关属性
									string text = tableColumnCtx.GetText();
									int tableIndex = Convert.ToInt32(CompiledRegex.DATA_TABLE_INDEX_REGEX.Match(text).Value) - 1;
									columnDesc._tableIndex = tableIndex;
									columnDesc._columnName = CompiledRegex.DATA_TABLE_COLUMN_NAME_REGEX.Match(text).Value;
									//---------------
									columnDesc._columnExprContext = tableColumnCtx;
									columnDesc._tableColumnContext = tableColumnCtx;
								}
								else {
									columnDesc._columnMode = SimilarSqlDataTableColumnMode.SingleExpr;
									columnDesc._columnExprContext = (ExprContext)childrenContext;
									columnDesc._columnName = "COLUMN";
								}
							}
							else if(columnDesc._columnMode == SimilarSqlDataTableColumnMode.SingleColumn) {
								columnDesc._dataTypeExprContext = childrenContext as ExprContext;
							}
							else if(columnDesc._columnMode == SimilarSqlDataTableColumnMode.SingleExpr) {
								columnDesc._dataTypeExprContext = childrenContext as ExprContext;
							}
							else if(columnDesc._columnMode == SimilarSqlDataTableColumnMode.ColumnRange) {
								columnDesc._columnExprContext = childrenContext as ExprContext;
							}
							break;
						}
						case 1: {
							//添加表
							tableExprContexts.Add(childrenContext as ExprContext);
							break;
						}
						case 2: {
							//添加条件
							whereExprContexts.Add(childrenContext as ExprContext);
							break;
						}
					}
				}
			}
			_columnDescribes = columnDescribes.ToArray();
			_tableExprContexts = tableExprContexts.ToArray();
			_whereExprContexts = whereExprContexts.ToArray();
			//
			_srcDataTableCount = _tableExprContexts.Length;
			if(_srcDataTableCount != _whereExprContexts.Length + 1) {
				throw new Exception();
			}
		}
		#endregion
	}
}
} // namespace NORTANEX.Antlr4ExprEval.GenerateCode
