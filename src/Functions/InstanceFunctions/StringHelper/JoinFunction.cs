using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.StringHelper
{
	/// <summary>
	/// Instance function "Join": joins the items of an enumerable, or one formatted line per row of
	/// a DataTable, into a single string.
	/// </summary>
	public class JoinFunction : IInstanceFunction
	{
		#region Property
		public string[] FunctionNames
		{
			get
			{
				return new[]
				{
					"Join"
				};
			}
		}
		#endregion
		#region Method
		public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, params ExprParser.ExprContext[] funcParameters)
		{
			try
			{
				// IEnumerable is tested first, so a string instance is joined character by
				// character: "abc" with separator "-" gives "a-b-c".
				if (instance.Value is IEnumerable) return ExecuteEnumerable(funcName, (IEnumerable)instance.Value, related, operand, funcParameters);
				if (instance.Value is DataTable) return ExecuteDataTable(funcName, (DataTable)instance.Value, related, operand, funcParameters);
				operand.SetException(new InstanceTypeException(funcName, instance.Value == null ? null : instance.Value.GetType()), related);
				return false;
			}
			catch (Exception ex)
			{
				operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
				return false;
			}
		}
		/// <summary>
		/// Takes zero or one parameter. With none, the items are joined with no separator. Null
		/// items become empty strings, so [1, null, 3] with "," gives "1,,3".
		/// </summary>
		private bool ExecuteEnumerable(string funcName, IEnumerable instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
		{
			int funcParameterCount = funcParameters.Length;
			if (funcParameterCount != 0 && funcParameterCount != 1)
			{
				operand.SetException(new Exception(), related);
				return false;
			}
			string separator = string.Empty;
			if(funcParameterCount == 1)
			{
				ExprOperand separatorOperand = related.GetExprOperand(funcParameters[0]);
				related._implement.ExecuteExpr(related, separatorOperand);
				if (separatorOperand.ExecuteStatus != ExprExecuteStatus.Success) return false;
				separator = separatorOperand.Value as string;
				if(separator == null)
				{
					operand.SetException(new Exception(), related);
					return false;
				}
			}
			// CastStringList is lazy, so the items are converted inside string.Join. Any exception
			// thrown there reaches the catch in ExecuteInstanceFunction.
			string result = string.Join(separator, CastStringList(instance));
			operand.SetValue(result);
			return true;
		}
		/// <summary>
		/// The first parameter is the row format and the optional second is the separator. Both
		/// must evaluate to strings.
		/// </summary>
		private bool ExecuteDataTable(string funcName, DataTable instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
		{
			int funcParameterCount = funcParameters.Length;
			if (funcParameterCount != 1 && funcParameterCount != 2)
			{
				operand.SetException(new Exception(), related);
				return false;
			}
			string[] args = new string[funcParameterCount];
			for(int i = 0; i < funcParameterCount; i++)
			{
				ExprOperand argOperand = related.GetExprOperand(funcParameters[i]);
				related._implement.ExecuteExpr(related, argOperand);
				if (argOperand.ExecuteStatus != ExprExecuteStatus.Success) return false;
				string arg = argOperand.Value as string;
				if(arg == null)
				{
					operand.SetException(new Exception(), related);
					return false;
				}
				args[i] = arg;
			}
			string rowFormat = args[0];
			string result = string.Join(funcParameterCount > 1 ? args[1] : string.Empty, CastStringList(instance, rowFormat));
			operand.SetValue(result);
			return true;
		}
		private IEnumerable<string> CastStringList(IEnumerable enumerable)
		{
			foreach (var item in enumerable) yield return item == null ? string.Empty : item.ToString();
		}
		private IEnumerable<string> CastStringList(DataTable dataTable, string rowFormat)
		{
			foreach(DataRow dr in dataTable.Rows)
			{
				string rowText = CompiledRegex.REPLACE_COLUMN_DATA_REGEX.Replace(rowFormat, t =>
				{
					string replaceValue = t.Value;
					// Drops the first and last character of the match, so a 5-character match
					// yields its 3 inner characters.
					replaceValue = replaceValue.Substring(1, replaceValue.Length - 2);
					// A leading digit selects a column by index, otherwise by name. A bad index or
					// an unknown name throws inside string.Join. DBNull cells render as empty
					// text.
					if(char.IsNumber(replaceValue[0]))
					{
						int columnIndex = Convert.ToInt32(replaceValue);
						return dr[columnIndex].ToString();
					}
					return dr[replaceValue].ToString();
				});
				yield return rowText;
			}
		}
		#endregion
	}
}
