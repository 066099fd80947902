/*
 * Rounds the first argument half away from zero, either to a whole number or to the number of
 * decimal places given by a second argument. All arguments are evaluated and converted to decimal
 * before the count is examined. A non-numeric or failing argument therefore stops evaluation even
 * when the argument count is wrong.
 */
using NORTANEX.Antlr4ExprEval;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;
using System;
using System.Collections.Generic;

namespace Antlr4ExprEval.Functions.StaticFunctions
{
    /// <summary>
    /// 四捨五入的數學值(語法 Round(number)) 
    /// 或 指定小數位數的四捨五入數學值(語法 Round(number, 3))）。
    /// </summary>
    public class RoundFunction : IStaticFunction
    {
        public string[] FunctionNames => new string[] { "Round" };

        /// <summary>
        /// 四捨五入的數學值(語法 Round(number)) 
        /// 或 指定小數位數的四捨五入數學值(語法 Round(number, 3))）。
        /// </summary>
        public bool ExecuteStaticFunction(string funcName, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                int argLen = funcParameters.Length;

                // 檢查和準備資料格式
                List<decimal> numbers = new List<decimal>();
                foreach (ExprParser.ExprContext exp in funcParameters)
                {
                    ExprOperand expOperand = related.GetExprOperand(exp);
                    related._implement.ExecuteExpr(related, expOperand);
                    // 必須沒有錯誤時才繼續進行取值
                    if (expOperand.ExecuteStatus != ExprExecuteStatus.Success)
                        return false;
                    if (!CalcUtil.IsNumber(expOperand.Value))
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }

                    numbers.Add(Convert.ToDecimal(expOperand.Value));
                }

                switch (argLen)
                {
                    // Half-way values move away from zero, so 2.5 gives 3 and -2.5 gives -3,
                    // rather than the banker's rounding Math.Round uses by default.
                    case 1:
                        {
                            // 語法 Round(number)
                            decimal retVal = Math.Round(numbers[0], MidpointRounding.AwayFromZero);
                            operand.SetValue(retVal);
                            return true;
                        }
                    // The int cast truncates the places count, so 2.9 means 2; Round(1.2345, 3)
                    // gives 1.235. A count below 0 or above 28 makes Math.Round throw
                    // ArgumentOutOfRangeException into the catch.
                    case 2:
                        {
                            // 語法 Round(number, 3) -- 保留三位小數
                            decimal retVal = Math.Round(numbers[0], (int)numbers[1], MidpointRounding.AwayFromZero);
                            operand.SetValue(retVal);
                            return true;
                        }
                    // Zero arguments, or more than two, return false without setting an exception
                    // on operand.
                    default:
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
