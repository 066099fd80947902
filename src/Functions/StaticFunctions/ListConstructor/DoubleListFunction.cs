/*
 * Registers the static function DoubleList, which builds a list of double values. Parameter
 * handling comes from ListConstructorFunctionBase, and this class adds only the per-value
 * conversion in TryConvert.
 */
using System;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;

namespace NORTANEX.Antlr4ExprEval.Functions.StaticFunctions.ListConstructor
{
    /// <summary>
    /// 构造一个List double
    /// </summary>
    public class DoubleListFunction : ListConstructorFunctionBase<double>, IStaticFunction
    {
        public string[] FunctionNames => new string[] { "DoubleList" };

        public bool ExecuteStaticFunction(string funcName,
            ExprExecuteRelated related,
            ExprOperand operand,
            ExprParser.ExprContext[] funcParameters)
        {
            // All arguments are passed unchanged to the inherited routine, and its result is
            // returned as is.
            return ExecuteStaticFunctionBase(funcName, related, operand, funcParameters);
        }

        protected override bool TryConvert(object value, out double outValue)
        {
            try
            {
                outValue = Convert.ToDouble(value);
                return true;
            }
            catch
            {
                outValue = 0;
                return false;
            }
        }
    }
}
