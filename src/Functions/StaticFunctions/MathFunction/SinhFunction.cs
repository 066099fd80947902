/*
 * Computes the hyperbolic sine of the first argument. The evaluated value must be numeric and is
 * passed to Math.Sinh without any angle-unit conversion. The double result is cast back to decimal
 * and set on operand.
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
    /// 雙正弦值（參考微軟的函式）
    ///(參數不是角度，不按角度單位換算)
    /// </summary>
    public class SinhFunction : IStaticFunction
    {
        public string[] FunctionNames => new string[] { "Sinh" };

        /// <summary>
        /// 雙正弦值
        /// </summary>
        public bool ExecuteStaticFunction(string funcName, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                // Extra parameters are never evaluated, and an empty parameter list throws into
                // the catch.
                ExprParser.ExprContext exp = funcParameters[0];

                ExprOperand expOperand = related.GetExprOperand(exp);
                related._implement.ExecuteExpr(related, expOperand);
                // 必須沒有錯誤時才繼續進行取值
                if (expOperand.ExecuteStatus != ExprExecuteStatus.Success)
                    return false;

                if (CalcUtil.IsNumber(expOperand.Value))
                {
                    // Sinh(0) is 0 and the result takes the sign of the input. An input such as
                    // 100 or -100 gives a double outside decimal range, so the cast throws
                    // OverflowException into the catch.
                    decimal result = (decimal)Math.Sinh((double)Convert.ToDecimal(expOperand.Value));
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
                operand.SetException(new StaticFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }
    }
}
