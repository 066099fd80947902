/*
 * Implements Random. Every argument is evaluated and must be numeric, the values are collected as
 * doubles, and the number of arguments picks the behavior: one argument draws an integer and two
 * arguments are handed to CalcUtil.RandomDouble.
 */
using System;
using System.Collections.Generic;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval.Functions.StaticFunctions.MathFunctions
{
    /// <summary>随机</summary>
    public class RandomFunction : IStaticFunction
    {
        public string[] FunctionNames => new string[] { "Random" };

        public bool ExecuteStaticFunction(string funcName,
                                          ExprExecuteRelated related,
                                          ExprOperand operand,
                                          ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                int xCount = funcParameters.Length;
                List<double> xParameters = new List<double>();
                // All arguments are evaluated and checked before the count is examined, so a
                // non-numeric argument is reported even when the count is unsupported.
                foreach (var item in funcParameters)
                {
                    ExprOperand xOperand = related.GetExprOperand(item);
                    related._implement.ExecuteExpr(related, xOperand);
                    if (xOperand.ExecuteStatus != ExprExecuteStatus.Success)
                    {
                        return false;
                    }
                    if (!CalcUtil.IsNumber(xOperand.Value))
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    xParameters.Add(Convert.ToDouble(xOperand.Value));
                }
                switch (xCount)
                {
                    case 1:
                        // One argument gives an integer from 0 up to, but not including, that
                        // argument, drawn with Random.Next on the shared CalcUtil.RANDOM. The int
                        // cast truncates, so Random(9.8) draws from 0 to 8. A negative bound makes
                        // Next throw ArgumentOutOfRangeException, which is caught below.
                        operand.SetValue((decimal)(CalcUtil.RANDOM.Next((int)xParameters[0])));
                        return true;
                    case 2:
                        // Two arguments are passed in order to CalcUtil.RandomDouble, and its
                        // double result is cast to decimal.
                        operand.SetValue((decimal)(CalcUtil.RandomDouble(xParameters[0], xParameters[1])));
                        return true;
                    // Zero arguments, or more than two, end here with false after all of them have
                    // already been evaluated.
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
