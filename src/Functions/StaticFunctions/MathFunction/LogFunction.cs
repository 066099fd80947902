/*
 * Evaluates Log as the natural logarithm of one argument or the logarithm of the first argument in
 * the base given by the second. Every argument is evaluated through related._implement and
 * collected as a double before the argument count is looked at. Thrown exceptions are wrapped in
 * StaticFunctionExecuteException carrying funcName.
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
    /// 取自然對數值 (語法 Log(number)) 或任意底數的對數值(語法 Log(number, base)) 
    /// </summary>
    public class LogFunction : IStaticFunction
    {
        public string[] FunctionNames => new string[] { "Log" };

        /// <summary>
        /// 取自然對數值 (語法 Log(number)) 
        /// 或任意底數的對數值(語法 Log(number, base)) 
        /// </summary>
        public bool ExecuteStaticFunction(string funcName, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                int argLen = funcParameters.Length;

                // 檢查和準備資料格式
                List<double> numbers = new List<double>();
                // All arguments are evaluated even when their count is invalid, stopping early
                // only on a failed or non-numeric one.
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

                    // numbers keeps argument order, so numbers[0] is the value and numbers[1] the
                    // base.
                    numbers.Add(Convert.ToDouble(expOperand.Value));
                }

                switch (argLen)
                {
                    case 1:
                        {
                            // 語法 Log(number)
                            decimal result = (decimal)Math.Log(numbers[0]);
                            operand.SetValue(result);
                            return true;
                        }
                    case 2:
                        {
                            // 語法 Log(number, base) -- 任意底數的對數值
                            double result = Math.Log(numbers[0], numbers[1]);
                            operand.SetValue(result);
                            return true;
                        }
                    // Zero or more than two arguments return false without setting a value or
                    // exception on operand.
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
