/*
 * Returns the constant pi as a decimal for a call PI() with no arguments, in the same way as
 * EFunction.
 */
using System;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;

namespace NORTANEX.Antlr4ExprEval.Functions.StaticFunctions.MathFunctions
{
    public class PIFunction : IStaticFunction
    {
        private const decimal PI = 3.1415926535897931M;
        public string[] FunctionNames => new string[] { "PI" };

        public bool ExecuteStaticFunction(string funcName,
                                          ExprExecuteRelated related,
                                          ExprOperand operand,
                                          ExprParser.ExprContext[] funcParameters)
        {
            // Passing any argument, as in PI(2), records a bare exception on the operand and
            // reports failure instead of yielding a value.
            if (funcParameters.Length != 0)
            {
                operand.SetException(new Exception(), related);
                return false;
            }
            operand.SetValue(PI);
            return true;
        }
    }
}
