/*
 * Implements Format as a wrapper over String.Format. The first argument must evaluate to a string,
 * and each later argument is evaluated in order and passed on as a format argument. The first
 * failed evaluation stops the call with false.
 */
using System;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;

namespace NORTANEX.Antlr4ExprEval.Functions.StaticFunctions.StringHelper
{
    /// <summary>格式化字符串</summary>
    public class FormatFunction : IStaticFunction
    {
        public string[] FunctionNames { get { return new string[] { "Format" }; } }
        public bool ExecuteStaticFunction(string funcName,
                                          ExprExecuteRelated related,
                                          ExprOperand operand,
                                          ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                int xCount = funcParameters.Length;
                // At least the format string is required. Format("x") on its own is allowed and
                // passes an empty argument array.
                if (xCount == 0)
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
                ExprOperand formatOperand = related.GetExprOperand(funcParameters[0]);
                related._implement.ExecuteExpr(related, formatOperand);
                if (formatOperand.ExecuteStatus != ExprExecuteStatus.Success)
                {
                    return false;
                }
                // A format that is not a string, such as a number, becomes null through the
                // as-cast and is rejected rather than converted.
                String format = formatOperand.Value as String;
                if (format == null)
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
                // Slot i - 1 holds argument i, so the placeholder {0} refers to the second
                // expression.
                Object[] xParameters = new Object[xCount - 1];
                for (int i = 1; i < xCount; i++)
                {
                    var parameterOperand = related.GetExprOperand(funcParameters[i]);
                    related._implement.ExecuteExpr(related, parameterOperand);
                    if (parameterOperand.ExecuteStatus != ExprExecuteStatus.Success)
                    {
                        return false;
                    }
                    xParameters[i - 1] = parameterOperand.Value;
                }
                // Format("{0}-{1}", 1, 2) yields "1-2", and a null argument is written as empty
                // text. A placeholder index with no matching argument makes String.Format throw
                // FormatException, which is caught and wrapped.
                String result = String.Format(format, xParameters);
                operand.SetValue(result);
                return true;
            }
            catch (Exception ex)
            {
                operand.SetException(new StaticFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }
    }
}
