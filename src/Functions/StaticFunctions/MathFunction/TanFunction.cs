/*
 * Evaluates the one argument of Tan, converts it with related.ConvertToRadian, and stores the
 * Math.Tan of that radian value as a decimal on operand. A failed argument returns false, a
 * non-number records a bare Exception, and anything thrown is wrapped in
 * StaticFunctionExecuteException carrying funcName.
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
    /// 正切值（參考微軟的函式）
    /// (C#中，Math.Tan只支援弧度制數值(0~3.142))
    /// </summary>
    public class TanFunction : IStaticFunction
    {
        public string[] FunctionNames => new string[] { "Tan" };

        /// <summary>
        /// 正切值
        /// </summary>
        public bool ExecuteStaticFunction(string funcName, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                // Only the first argument is used; an empty array throws IndexOutOfRangeException
                // into the catch block.
                ExprParser.ExprContext exp = funcParameters[0];

                ExprOperand expOperand = related.GetExprOperand(exp);
                related._implement.ExecuteExpr(related, expOperand);
                // 必須沒有錯誤時才繼續進行取值
                if (expOperand.ExecuteStatus != ExprExecuteStatus.Success)
                    return false;

                if (CalcUtil.IsNumber(expOperand.Value))
                {
                    // Math.Tan takes radians, so ConvertToRadian must run on the decimal input
                    // before the cast to double; near π/2 the result grows very large but stays
                    // finite, so the cast back to decimal can succeed.
                    decimal result = (decimal)Math.Tan((double)related.ConvertToRadian(Convert.ToDecimal(expOperand.Value)));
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
