/*
 * Implements Replace for two kinds of receiver. A Regex receiver goes to ExecuteRegex, which
 * evaluates the input, then either a replacement string or a one-variable lambda, plus an optional
 * count and start index, and calls the matching Regex.Replace overload. A string receiver goes to
 * ExecuteString for plain substring replacement. Every helper evaluates arguments in order through
 * related._implement.ExecuteExpr and returns false as soon as one fails. On success it stores the
 * result string, and exceptions are wrapped with the called name on the result operand.
 */
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;
using System;
using System.Text.RegularExpressions;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.StringHelper
{
	public class ReplaceFunction : IInstanceFunction
	{
		#region Property
		public string[] FunctionNames
		{
			get
			{
				return new[]
				{
					"Replace"
				};
			}
		}
		#endregion
		#region Method
		public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, params ExprParser.ExprContext[] funcParameters)
		{
			try
			{
				// Dispatch is by the receiver's runtime type, and a null receiver matches neither
				// branch, so it is reported as a type error.
				if (instance.Value is Regex) return ExecuteRegex(funcName, (Regex)instance.Value, related, operand, funcParameters);
				if (instance.Value is string) return ExecuteString(funcName, (string)instance.Value, related, operand, funcParameters);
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
		/// Argument 0 is the input, argument 1 a lambda or replacement string, argument 2 an
		/// optional maximum count and argument 3 an optional start index. An argument count of 2, 3
		/// or 4 selects the matching overload below.
		/// </summary>
		private bool ExecuteRegex(string funcName, Regex instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
		{
			try
			{
				int funcParameterCount = funcParameters.Length;
				// Two to four arguments are allowed, since Regex.Replace has no overload that
				// takes a start index without a count.
				if (funcParameterCount < 2 || funcParameterCount > 4)
				{
					operand.SetException(new InstanceFunctionNumberOfParametersException(funcName, funcParameters.Length), related);
					return false;
				}
				ExprOperand inputOperand = related.GetExprOperand(funcParameters[0]);
				related._implement.ExecuteExpr(related, inputOperand);
				// If the input expression fails, its own operand carries the error, so this
				// returns false without recording anything on the result operand.
				if (inputOperand.ExecuteStatus != ExprExecuteStatus.Success) return false;
				string input = inputOperand.Value as string;
				// A non-string input, such as a number, is rejected rather than turned into text.
				if(input == null)
				{
					operand.SetException(new Exception(), related);
					return false;
				}
				// Argument 1 is checked as a lambda node before anything is evaluated. A lambda is
				// not run here but once per match inside the evaluator.
				if (funcParameters[1] is ILambdaExprContext)
				{
					ILambdaExprContext lambdaExprContext = (ILambdaExprContext)funcParameters[1];
					// The lambda must declare exactly one variable, which receives each Match.
					if(lambdaExprContext.LambdaExprVariableCount != 1)
					{
						operand.SetException(new Exception(), related);
						return false;
					}
					if(funcParameterCount == 2) return ExecuteRegex(funcName, instance, input, lambdaExprContext, related, operand);
					else if(funcParameterCount == 3)
					{
						ExprOperand argOperand = related.GetExprOperand(funcParameters[2]);
						related._implement.ExecuteExpr(related, argOperand);
						if (argOperand.ExecuteStatus != ExprExecuteStatus.Success) return false;
						// The count must be numeric. Convert.ToInt32 then rounds fractions, so 2.5
						// becomes 2, and a value outside int range throws into the catch.
						if (!CalcUtil.IsNumber(argOperand.Value))
						{
							operand.SetException(new Exception(), related);
							return false;
						}
						int count = Convert.ToInt32(argOperand.Value);
						return ExecuteRegex(funcName, instance, input, lambdaExprContext, count, related, operand);
					}
					else
					{
						// Arguments 2 and 3 land in args[0] as the count and args[1] as the start
						// index. If argument 2 fails, argument 3 is never evaluated.
						int[] args = new int[2];
						for (int i = 2; i < 4; i++)
						{
							ExprOperand argOperand = related.GetExprOperand(funcParameters[i]);
							related._implement.ExecuteExpr(related, argOperand);
							if (argOperand.ExecuteStatus != ExprExecuteStatus.Success) return false;
							if (!CalcUtil.IsNumber(argOperand.Value))
							{
								operand.SetException(new Exception(), related);
								return false;
							}
							args[i - 2] = Convert.ToInt32(argOperand.Value);
						}
						return ExecuteRegex(funcName, instance, input, lambdaExprContext, args[0], args[1], related, operand);
					}
				}
				else
				{
					// The replacement string goes to Regex unchanged, so substitutions such as $1
					// refer to groups of each match.
					ExprOperand replaceOperand = related.GetExprOperand(funcParameters[1]);
					related._implement.ExecuteExpr(related, replaceOperand);
					if (replaceOperand.ExecuteStatus != ExprExecuteStatus.Success) return false;
					string replacement = replaceOperand.Value as string;
					if (replacement == null)
					{
						operand.SetException(new Exception(), related);
						return false;
					}
					if (funcParameterCount == 2) return ExecuteRegex(funcName, instance, input, replacement, related, operand);
					else if (funcParameterCount == 3)
					{
						ExprOperand argOperand = related.GetExprOperand(funcParameters[2]);
						related._implement.ExecuteExpr(related, argOperand);
						if (argOperand.ExecuteStatus != ExprExecuteStatus.Success) return false;
						if (!CalcUtil.IsNumber(argOperand.Value))
						{
							operand.SetException(new Exception(), related);
							return false;
						}
						int count = Convert.ToInt32(argOperand.Value);
						return ExecuteRegex(funcName, instance, input, replacement, count, related, operand);
					}
					else
					{
						// For example, input "aaaa" with pattern a, replacement "b", count 2 and
						// start 1 gives "abba": matches are taken from index 1 and only two are
						// replaced.
						int[] args = new int[2];
						for (int i = 2; i < 4; i++)
						{
							ExprOperand argOperand = related.GetExprOperand(funcParameters[i]);
							related._implement.ExecuteExpr(related, argOperand);
							if (argOperand.ExecuteStatus != ExprExecuteStatus.Success) return false;
							if (!CalcUtil.IsNumber(argOperand.Value))
							{
								operand.SetException(new Exception(), related);
								return false;
							}
							args[i - 2] = Convert.ToInt32(argOperand.Value);
						}
						return ExecuteRegex(funcName, instance, input, replacement, args[0], args[1], related, operand);
					}
				}
			}
			catch (Exception ex)
			{
				operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
				return false;
			}
		}
		/// <summary>
		/// Runs Regex.Replace with an evaluator that feeds each Match into the lambda's variable,
		/// evaluates the lambda and uses its string result as that match's replacement.
		/// </summary>
		private bool ExecuteRegex(string funcName, Regex instance, string input, ILambdaExprContext lambdaExprContext, ExprExecuteRelated related, ExprOperand operand)
		{
			try
			{
				string result = instance.Replace(input, t =>
				{
					// The variable is set before the status reset and evaluation, so the lambda
					// body sees the current match.
					lambdaExprContext.SetVariableValue(related, 0, t);
					lambdaExprContext.ResetExprExecuteStatus(related);
					ExprOperand replacementOperand = lambdaExprContext.GetExprOperand(related);
					related._implement.ExecuteExpr(related, replacementOperand);
					// A failing lambda or a non-string result throws out of Regex.Replace and ends
					// the whole replacement. The catch records it, and no partial result is
					// stored.
					if (replacementOperand.ExecuteStatus != ExprExecuteStatus.Success) throw new Exception();
					string replacement = replacementOperand.Value as string;
					if (replacement == null) throw new Exception();
					return replacement;
				});
				operand.SetValue(result);
				return true;
			}
			catch (Exception ex)
			{
				operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
				return false;
			}
		}
		private bool ExecuteRegex(string funcName, Regex instance, string input, string replacement, ExprExecuteRelated related, ExprOperand operand)
		{
			try
			{
				string result = instance.Replace(input, replacement);
				operand.SetValue(result);
				return true;
			}
			catch (Exception ex)
			{
				operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
				return false;
			}
		}
		/// <summary>
		/// Uses the same evaluator as the two-argument lambda form but stops after count matches.
		/// With count 1 on "a-b-c" and pattern -, only the first dash goes through the lambda.
		/// </summary>
		private bool ExecuteRegex(string funcName, Regex instance, string input, ILambdaExprContext lambdaExprContext, int count, ExprExecuteRelated related, ExprOperand operand)
		{
			try
			{
				string result = instance.Replace(input, t =>
				{
					lambdaExprContext.SetVariableValue(related, 0, t);
					lambdaExprContext.ResetExprExecuteStatus(related);
					ExprOperand replacementOperand = lambdaExprContext.GetExprOperand(related);
					related._implement.ExecuteExpr(related, replacementOperand);
					if (replacementOperand.ExecuteStatus != ExprExecuteStatus.Success) throw new Exception();
					string replacement = replacementOperand.Value as string;
					if (replacement == null) throw new Exception();
					return replacement;
				}, count);
				operand.SetValue(result);
				return true;
			}
			catch (Exception ex)
			{
				operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
				return false;
			}
		}
		/// <summary>
		/// Replaces at most count matches, scanning from the start of the input. A count of -1
		/// replaces all of them.
		/// </summary>
		private bool ExecuteRegex(string funcName, Regex instance, string input, string replacement, int count, ExprExecuteRelated related, ExprOperand operand)
		{
			try
			{
				string result = instance.Replace(input, replacement, count);
				operand.SetValue(result);
				return true;
			}
			catch (Exception ex)
			{
				operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
				return false;
			}
		}
		/// <summary>
		/// The evaluator form is limited to count matches that begin at or after startat. Text
		/// before startat is kept unchanged in the result.
		/// </summary>
		private bool ExecuteRegex(string funcName, Regex instance, string input, ILambdaExprContext lambdaExprContext, int count, int startat, ExprExecuteRelated related, ExprOperand operand)
		{
			try
			{
				string result = instance.Replace(input, t =>
				{
					lambdaExprContext.SetVariableValue(related, 0, t);
					lambdaExprContext.ResetExprExecuteStatus(related);
					ExprOperand replacementOperand = lambdaExprContext.GetExprOperand(related);
					related._implement.ExecuteExpr(related, replacementOperand);
					if (replacementOperand.ExecuteStatus != ExprExecuteStatus.Success) throw new Exception();
					string replacement = replacementOperand.Value as string;
					if (replacement == null) throw new Exception();
					return replacement;
				}, count, startat);
				operand.SetValue(result);
				return true;
			}
			catch (Exception ex)
			{
				operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
				return false;
			}
		}
		/// <summary>
		/// The string-replacement form takes both limits. A startat beyond the input length throws
		/// ArgumentOutOfRangeException, which the catch records.
		/// </summary>
		private bool ExecuteRegex(string funcName, Regex instance, string input, string replacement, int count, int startat, ExprExecuteRelated related, ExprOperand operand)
		{
			try
			{
				string result = instance.Replace(input, replacement, count, startat);
				operand.SetValue(result);
				return true;
			}
			catch (Exception ex)
			{
				operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
				return false;
			}
		}
		/// <summary>
		/// Handles a string receiver. Exactly two arguments, old and new, are evaluated in order
		/// and passed to string.Replace, which replaces every ordinal occurrence.
		/// </summary>
		private bool ExecuteString(string funcName, string instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
		{
			try
			{
				if (funcParameters.Length != 2)
				{
					operand.SetException(new InstanceFunctionNumberOfParametersException(funcName, funcParameters.Length), related);
					return false;
				}
				string[] args = new string[2];
				for(int i = 0; i < 2; i++)
				{
					ExprOperand argOperand = related.GetExprOperand(funcParameters[i]);
					related._implement.ExecuteExpr(related, argOperand);
					if (argOperand.ExecuteStatus != ExprExecuteStatus.Success) return false;
					// Both arguments must already be strings. Null or a number is refused, so
					// Replace("a", 1) fails instead of converting.
					if(!(argOperand.Value is string))
					{
						operand.SetException(new Exception(), related);
						return false;
					}
					args[i] = (string)argOperand.Value;
				}
				// "banana".Replace("an", "") gives "ba". An empty first argument makes
				// string.Replace throw ArgumentException, which the catch records.
				string result = instance.Replace(args[0], args[1]);
				operand.SetValue(result);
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
