/*
 * Converts the value the call is made on to char with Convert.ToChar and stores it. On failure it
 * records a wrapped exception on the result operand and returns false.
 */
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using System;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.ConvertFunctions
{
	public class ToCharFunction : IInstanceFunction
	{
		#region Property
		public string[] FunctionNames
		{
			get
			{
				return new[] { "ToChar" };
			}
		}
		#endregion
		#region Method
		public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, params ExprParser.ExprContext[] funcParameters)
		{
			try
			{
				// An integer 65 gives 'A'. A string must hold exactly one character, so "AB"
				// throws and is caught below.
				char value = Convert.ToChar(instance.Value);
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
