/*
 * Registers Int32List and its alias IntList, which build a list of int values through the shared
 * list-constructor base, with TryConvert as the only type-specific step.
 */
using System;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;

namespace NORTANEX.Antlr4ExprEval.Functions.StaticFunctions.ListConstructor
{
    /// <summary>
    /// 构造一个List int32
    /// </summary>
    public class Int32ListFunction : ListConstructorFunctionBase<int>, IStaticFunction
    {
        /// <summary>
        /// Both names map to the same behaviour, and the array is rebuilt on each access.
        /// </summary>
        public string[] FunctionNames => new string[] { "Int32List", "IntList" };

        public bool ExecuteStaticFunction(string funcName,
            ExprExecuteRelated related,
            ExprOperand operand,
            ExprParser.ExprContext[] funcParameters)
        {
            return ExecuteStaticFunctionBase(funcName, related, operand, funcParameters);
        }

        protected override bool TryConvert(object value, out int outValue)
        {
            try
            {
                // Convert.ToInt32 rounds fractions to the nearest even integer, so 2.5 gives 2 and
                // 3.5 gives 4, while 3e9 overflows and lands in the catch.
                outValue = Convert.ToInt32(value);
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
