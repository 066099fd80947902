/*
 * Implements Sum, returning the total of the decimal values collected by
 * MathAggregateFunctionBase.
 */
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.MathFunctions
{
    public class SumFunction : MathAggregateFunctionBase
    {
        public override string[] FunctionNames
        {
            get { return new string[] { "Sum" }; }
        }

        protected internal override bool CalcValue(List<decimal> values, ExprOperand operand)
        {
            // An empty list sums to 0 rather than failing, unlike Avg, Max and Min.
            var result = values.Sum();
            operand.SetValue(result);
            return true;
        }
    }
}
