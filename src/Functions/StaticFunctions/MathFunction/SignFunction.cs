/*
 * Reports the sign of the first argument as 1, -1 or 0. The evaluated value must be numeric and is
 * converted to decimal. Math.Sign returns an int, which is widened to decimal before being set on
 * operand.
 */
using NORTANEX.Antlr4ExprEval;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;
using System;

namespace Antlr4ExprEval.Functions.StaticFunctions
{
    /// <summary>
    /// 指定數字或表達式的正負值,以 1, -1, 0 來表示。
    /// 正整數:1, 負數:-1, 0==0
    /// </summary>
    public class SignFunction : IStaticFunction
    {
        public string[] FunctionNames => new string[] { "Sign" };

        /// <summary>
        /// 指定數字或表達式的正負值,以 1, -1, 0 來表示。
        /// 正整數:1, 負數:-1, 0==0
        /// </summary>
        public bool ExecuteStaticFunction(string funcName, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                // Only the first parameter is evaluated, and an empty array throws into the catch.
                ExprParser.ExprContext exp = funcParameters[0];

                ExprOperand expOperand = related.GetExprOperand(exp);
                related._implement.ExecuteExpr(related, expOperand);
                // 必須沒有錯誤時才繼續進行取值
                if (expOperand.ExecuteStatus != ExprExecuteStatus.Success)
                    return false;

                if (CalcUtil.IsNumber(expOperand.Value))
                {
                    // Examples: 3.7 gives 1, -0.01 gives -1 and 0 gives 0. Convert.ToDecimal
                    // throws OverflowException for a double beyond decimal range, which the catch
                    // reports.
                    decimal result = Math.Sign(Convert.ToDecimal(expOperand.Value));
                    operand.SetValue(result);
                    return true;
                }
                else
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The failure is wrapped with the function name before being recorded on operand.
                operand.SetException(new StaticFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }
    }
}
