/*
 * Evaluates IEEERemainder(x, y) by evaluating both arguments in order through related._implement,
 * checking each is numeric, and passing them as doubles to Math.IEEERemainder. The double result
 * is cast to decimal and stored on operand; failures follow the same pattern as the other math
 * functions, with thrown exceptions wrapped in StaticFunctionExecuteException.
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
    /// 回傳遵循 IEEE 754 規格之指定的十進位浮點數字除法所產生的餘數。
    /// </summary>
    public class IEEERemainderFunction : IStaticFunction
    {
        public string[] FunctionNames => new string[] { "IEEERemainder" };

        /// <summary>
        /// 回傳遵循 IEEE 754 規格之指定的十進位浮點數字除法所產生的餘數。
        /// </summary>
        public bool ExecuteStaticFunction(string funcName, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                // The first argument is evaluated and checked before the second is touched, so a
                // bad first argument leaves the second unevaluated.
                ExprOperand expOperand = related.GetExprOperand(funcParameters[0]);
                related._implement.ExecuteExpr(related, expOperand);
                // 必須沒有錯誤時才繼續進行取值
                if (expOperand.ExecuteStatus != ExprExecuteStatus.Success)
                    return false;

                if (!CalcUtil.IsNumber(expOperand.Value))
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }

                // Fewer than two arguments throw IndexOutOfRangeException here, which the catch
                // block records.
                ExprOperand expOperand2 = related.GetExprOperand(funcParameters[1]);
                related._implement.ExecuteExpr(related, expOperand2);
                // 必須沒有錯誤時才繼續進行取值
                if (expOperand2.ExecuteStatus != ExprExecuteStatus.Success)
                    return false;

                if (!CalcUtil.IsNumber(expOperand2.Value))
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }

                double val1 = Convert.ToDouble(expOperand.Value);
                double val2 = Convert.ToDouble(expOperand2.Value);
                // Math.IEEERemainder returns x - y * round(x / y) with round-half-to-even, so (10,
                // 3) gives 1 but (11, 3) gives -1, unlike % which gives 2; y = 0 yields NaN, and
                // the NaN cast to decimal throws OverflowException.
                decimal result = (decimal)Math.IEEERemainder(val1, val2);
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
