/*
 * Implements ToString for expression values. With no argument it returns the value's default text.
 * With one argument it first evaluates that argument as a format string, then formats numeric or
 * DateTime instances with it.
 */
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using System;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.StringHelper
{
    public class ToStringFunction : IInstanceFunction
    {
        public string[] FunctionNames
        {
            get { return new string[] { "ToString" }; }
        }

        /// <summary>
        /// 执行实例函数
        /// </summary>
        /// <param name="instance">表达式计算结果对象</param>
        public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related,
            ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                var parameterCount = funcParameters.Length;
                if (parameterCount == 0)
                {
                    // A null instance yields an empty string rather than an error.
                    operand.SetValue(instance.Value != null ? instance.Value.ToString() : string.Empty);
                    return true;
                }
                if (parameterCount == 1)
                {
                    // The format argument is an ordinary expression, so it is evaluated before
                    // use. On failure the method returns false without setting anything on
                    // operand.
                    var formatOperand = related.GetExprOperand(funcParameters[0]);
                    related._implement.ExecuteExpr(related, formatOperand);
                    if (formatOperand.ExecuteStatus != ExprExecuteStatus.Success)
                    {
                        return false;
                    }
                    // Only a string result is accepted as a format; a number, for instance, is
                    // rejected.
                    var format = formatOperand.Value as string;
                    if (format == null)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    // Every listed numeric type is converted to decimal before formatting, so 3
                    // with format "0.00" gives "3.00". A double outside the decimal range, or NaN,
                    // makes Convert.ToDecimal throw, and the catch below reports it.
                    if (instance.Value is int || instance.Value is double || instance.Value is long || instance.Value is short || instance.Value is float || instance.Value is byte || instance.Value is decimal || instance.Value is ulong || instance.Value is ushort || instance.Value is sbyte || instance.Value is uint)
                    {
                        var text = Convert.ToDecimal(instance.Value).ToString(format);
                        operand.SetValue(text);
                        return true;
                    }
                    if (instance.Value is DateTime)
                    {
                        // Formatting uses the current culture, as DateTime.ToString(string) does.
                        var text = ((DateTime)instance.Value).ToString(format);
                        operand.SetValue(text);
                        return true;
                    }

                    // Any other type, such as bool, char or string, cannot take a format and is
                    // rejected, as is null.
                    operand.SetException(new InstanceTypeException(funcName, instance.Value != null ? instance.Value.GetType() : null), related);
                    return false;
                }
                operand.SetException(new InstanceFunctionNumberOfParametersException(funcName, funcParameters.Length), related);
                return false;
            }
            catch (Exception ex)
            {
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }

        }
    }
}
