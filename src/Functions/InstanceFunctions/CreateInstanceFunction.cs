/*
 * Treats the value the call is made on as a Type and constructs an object of it. With no arguments
 * it uses a parameterless constructor, which may be non-public. Otherwise it evaluates each
 * argument expression in order and passes the values to a matching constructor.
 */
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using System;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions
{
	public class CreateInstanceFunction : IInstanceFunction
	{
		#region Property
		public string[] FunctionNames
		{
			get
			{
				return new string[]
				{
					"CreateInstance"
				};
			}
		}
		#endregion
		#region Method
		public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, params ExprParser.ExprContext[] funcParameters)
		{
			try
			{
				var type = instance.Value as Type;
				if (type == null)
				{
					// A value that is not a Type, null included, is reported as a type error
					// naming its runtime type, or null.
					operand.SetException(new InstanceTypeException(funcName, instance.Value == null ? null : instance.Value.GetType()), related);
					return false;
				}
				var funcParameterCount = funcParameters.Length;
				if (funcParameterCount == 0)
				{
					object value = Activator.CreateInstance(type, true);
					operand.SetValue(value);
					return true;
				}
				else
				{
					var args = new object[funcParameterCount];
					for (int i = 0; i < funcParameterCount; i++)
					{
						ExprOperand argOperand = related.GetExprOperand(funcParameters[i]);
						related._implement.ExecuteExpr(related, argOperand);
						// A failed argument stops evaluation at once. Its error stays on that
						// argument's operand, and this returns false without recording anything on
						// the result operand.
						if (argOperand.ExecuteStatus != ExprExecuteStatus.Success) return false;
						args[i] = argOperand.Value;
					}
					// The constructor is chosen by the runtime types of the evaluated values. If
					// none matches, the call throws, and the catch below records it.
					object value = Activator.CreateInstance(type, args);
					operand.SetValue(value);
					return true;
				}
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
