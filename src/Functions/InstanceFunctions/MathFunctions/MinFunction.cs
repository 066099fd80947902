/*
 * Implements Min, returning the smallest of the decimal values collected by
 * MathAggregateFunctionBase.
 */
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.MathFunctions
{
    public class MinFunction : MathAggregateFunctionBase
    {
        public override string[] FunctionNames
        {
            get { return new string[] { "Min" }; }
        }

        protected internal override bool CalcValue(List<decimal> values, ExprOperand operand)
        {
            // On an empty list this throws, and the base class reports that as an execution
            // failure.
            var result = values.Min();
            operand.SetValue(result);
            return true;
        }
    }
}
