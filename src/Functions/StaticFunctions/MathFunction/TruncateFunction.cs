/*
 * Implements the Truncate expression function: it evaluates the first argument and stores its
 * integer part, rounded toward zero, as a decimal. Arguments beyond the first are ignored, and
 * false is returned when the argument fails, is not a number, or an exception is thrown.
 */
using System;
using NORTANEX.Antlr4ExprEval;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.Utils;

namespace Antlr4ExprEval.Functions.StaticFunctions
{
    /// <summary>
    /// Truncate
    /// **返回指定数值的整数部分
    /// **向零方向舍入到最接近的整数
    /// </summary>
    public class TruncateFunction : IStaticFunction
    {
        public string[] FunctionNames
        {
            get
            {
                return new[]
                {
                    "Truncate"
                };
            }
        }

        public bool ExecuteStaticFunction(string funcName, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                ExprParser.ExprContext exprContext = funcParameters[0];
                ExprOperand exprOperand = related.GetExprOperand(exprContext);
                related._implement.ExecuteExpr(related, exprOperand);

                if(exprOperand.ExecuteStatus != ExprExecuteStatus.Success)
                {
                    return false;
                }

                if(CalcUtil.IsNumber(exprOperand.Value) == true)
                {
                    // The value stays decimal throughout, so no precision is lost: 2.7 gives 2 and
                    // -2.7 gives -2.
                    decimal truncateValue = Math.Truncate(Convert.ToDecimal(exprOperand.Value));
                    operand.SetValue(truncateValue);
                    return true;
                }
                else
                {
                    // A non-number argument is recorded as a plain exception on this operand.
                    operand.SetException(new Exception(), related);
                    return false;
                }
            }
            catch(Exception ex)
            {
                // An empty parameter array throws at funcParameters[0] and ends up here, wrapped
                // with the function name.
                operand.SetException(new StaticFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }
    }
}
