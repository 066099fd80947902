/*
 * Converts the value the call is made on to DateTime and stores it on the result operand. When
 * conversion fails it records the error, wrapped with the called name, and returns false.
 */
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using System;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.ConvertFunctions
{
	public class ToDateTimeFunction : IInstanceFunction
	{
		#region Property
		public string[] FunctionNames
		{
			get
			{
				return new[] { "ToDateTime" };
			}
		}
		#endregion
		#region Method
		public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, params ExprParser.ExprContext[] funcParameters)
		{
			try
			{
				// Strings are parsed with the current culture's date formats. Numeric values
				// cannot convert here and throw.
				DateTime value = Convert.ToDateTime(instance.Value);
				operand.SetValue(value);
				return true;
			}
			catch (Exception ex)
			{
				operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
				return false;
			}
		}
		#endregion
	}
}
