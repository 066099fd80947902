/*
 * Implements StdDev, passing the collected decimal values, their count and their mean to
 * CalcUtil.StdDev and storing its result.
 */
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.MathFunctions
{
    public class StdDevFunction : MathAggregateFunctionBase
    {
        public override string[] FunctionNames
        {
            get { return new string[] { "StdDev" }; }
        }

        protected internal override bool CalcValue(List<decimal> values, ExprOperand operand)
        {
            // The mean is computed first because CalcUtil.StdDev takes it as an argument. An empty
            // list throws here, before CalcUtil.StdDev is reached.
            var aveValue = values.Average();
            var result = CalcUtil.StdDev(values, values.Count, aveValue);
            operand.SetValue(result);
            return true;
        }
    }
}
