/*
 * Evaluates the one argument of Exp through related._implement, raises e to it with Math.Exp and
 * stores the decimal result on operand. A failed argument returns false without touching operand,
 * a non-number records a bare Exception, and anything thrown is wrapped in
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
    /// 返回e的幾次方。
    /// 語法: Exp(expNumber)
    /// </summary>
    public class ExpFunction : IStaticFunction
    {
        public string[] FunctionNames => new string[] { "Exp" };

        /// <summary>
        /// 返回e的幾次方。
        /// </summary>
        public bool ExecuteStaticFunction(string funcName, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                // Arguments after the first are ignored; an empty array throws
                // IndexOutOfRangeException, which is caught below.
                ExprParser.ExprContext exp = funcParameters[0];

                ExprOperand expOperand = related.GetExprOperand(exp);
                related._implement.ExecuteExpr(related, expOperand);
                // 必須沒有錯誤時才繼續進行取值
                if (expOperand.ExecuteStatus != ExprExecuteStatus.Success)
                    return false;

                if (CalcUtil.IsNumber(expOperand.Value))
                {
                    // The cast to decimal throws OverflowException once e^x passes decimal's
                    // maximum (about 7.9e28), so arguments above roughly 66 end in the catch
                    // block.
                    decimal result = (decimal)Math.Exp(Convert.ToDouble(expOperand.Value));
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
