/*
 * Returns the constant e as a decimal when the expression calls E() with no arguments.
 */
using System;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;

namespace NORTANEX.Antlr4ExprEval.Functions.StaticFunctions.MathFunctions
{
    public class EFunction : IStaticFunction
    {
        private const decimal E = 2.7182818284590451M;

        public string[] FunctionNames => new string[] { "E" };

        public bool ExecuteStaticFunction(string funcName,
                                          ExprExecuteRelated related,
                                          ExprOperand operand,
                                          ExprParser.ExprContext[] funcParameters)
        {
            // Any argument is an error: the operand gets an exception with no message and false is
            // returned, so E(1) fails rather than ignoring the argument.
            if (funcParameters.Length != 0)
            {
                operand.SetException(new Exception(), related);
                return false;
            }
            operand.SetValue(E);
            return true;
        }
    }
}
