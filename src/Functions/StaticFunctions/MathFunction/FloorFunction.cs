/*
 * Evaluates Floor with one or two numeric arguments: one argument gives Math.Floor of it, and two
 * round the first down to a multiple of the second. Each argument is evaluated in order through
 * related._implement and converted to decimal before any rounding, so a bad later argument still
 * stops the call.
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
    /// 回傳小於或等於指定十進位數的最大整數值。
    /// </summary>
    public class FloorFunction : IStaticFunction
    {
        public string[] FunctionNames => new string[] { "Floor" };

        /// <summary>
        /// 回傳小於或等於指定十進位數的最大整數值。
        /// 或 回傳小於或等於輸入值的最大目標單位(第二入引數)的整數值。
        /// </summary>
        public bool ExecuteStaticFunction(string funcName, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                // Any count other than 1 or 2 records a bare Exception on operand and returns
                // false.
                int fpLen = funcParameters.Length;

                // 檢查參數個數
                if (fpLen != 1 && fpLen != 2)
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }

                // 檢查和準備資料格式
                decimal[] numbers = new decimal[fpLen];
                for (int i = 0; i < fpLen; i++)
                {
                    // A failing or non-numeric argument stops the loop at once, so later arguments
                    // are never evaluated.
                    ExprOperand expOperand = related.GetExprOperand(funcParameters[i]);
                    related._implement.ExecuteExpr(related, expOperand);
                    // 必須沒有錯誤時才繼續進行取值
                    if (expOperand.ExecuteStatus != ExprExecuteStatus.Success)
                        return false;
                    if (!CalcUtil.IsNumber(expOperand.Value))
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }

                    numbers[i] = Convert.ToDecimal(expOperand.Value);
                }

                // 回傳小於或等於指定十進位數的最大整數值。
                if (fpLen == 1)
                {
                    operand.SetValue(Math.Floor(numbers[0]));
                    return true;
                }
                // 回傳小於或等於輸入值的最大目標單位(第二入引數)的整數值。
                else if (fpLen == 2)
                {
                    decimal val = numbers[0];
                    decimal target = numbers[1];
                    // C# % keeps the sign of the dividend, so adding target and taking % again
                    // makes the remainder non-negative for a positive target; e.g. val -7, target
                    // 3: -7 % 3 = -1, (-1 + 3) % 3 = 2, giving -9, while val 7 gives 7 - 1 = 6. A
                    // target of 0 throws DivideByZeroException, caught below.
                    decimal remainder = (val % target + target) % target;
                    // 輸入值整除目標值:
                    decimal retVal = remainder == 0m ? val : (val - remainder);
                    operand.SetValue(retVal);
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                operand.SetException(new StaticFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }
    }
}
