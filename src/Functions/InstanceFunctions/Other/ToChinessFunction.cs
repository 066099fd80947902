/*
 * Implements ToChiness, which converts the instance value to a 64-bit integer and stores the
 * string that CalcUtil.NumberToChinese builds from it. Any function arguments are ignored.
 */
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using System;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.Other
{
    public class ToChinessFunction : IInstanceFunction
    {
        public string[] FunctionNames
        {
            get { return new string[] { "ToChiness" }; }
        }

        /// <summary>
        /// 执行实例函数
        /// </summary>
        /// <param name="instance">表达式计算结果对象</param>
        public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related,
            ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
             try
            {
                // Convert.ToInt64 turns null into 0 and parses numeric strings. It rounds
                // fractional numbers to the nearest even integer, so 2.5 becomes 2 and 3.5 becomes
                // 4. Values it cannot convert throw, and the catch below reports the failure.
                var result = CalcUtil.NumberToChinese(Convert.ToInt64(instance.Value));
                operand.SetValue(result);
                return true;
            }
            catch (Exception ex)
            {
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }
    }
}
