/*
 * Implements the ColumnRange expression function. It evaluates exactly two argument expressions,
 * requires both to be numbers and stores them as a ColumnRange value on the result operand. The
 * start argument is evaluated and validated before the end argument is touched, so a bad start
 * stops the work before the second expression runs. Any exception along the way is wrapped in
 * StaticFunctionExecuteException together with the function name.
 */
using System;
using NORTANEX.Antlr4ExprEval.ConstructableObjects;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval.Functions.StaticFunctions
{
    public class ColumnRangeFunction : IStaticFunction
    {
        public string[] FunctionNames => new string[] { "ColumnRange" };

        public bool ExecuteStaticFunction(string funcName,
                                          ExprExecuteRelated related,
                                          ExprOperand operand,
                                          ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                // The argument count is checked before any sub-expression is evaluated, so a wrong
                // count costs no evaluation work.
                if (funcParameters.Length != 2)
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
                ExprOperand startOperand = related.GetExprOperand(funcParameters[0]);
                related._implement.ExecuteExpr(related, startOperand);
                // If the sub-expression itself failed, false is returned at once and SetException
                // is not called on operand in this method.
                if (startOperand.ExecuteStatus != ExprExecuteStatus.Success)
                {
                    return false;
                }
                if (!CalcUtil.IsNumber(startOperand.Value))
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
                // Convert.ToInt32 rounds to the nearest integer with ties going to even, so 2.5
                // becomes 2 and 3.5 becomes 4. A value outside the int range throws
                // OverflowException, which the catch below wraps.
                int start = Convert.ToInt32(startOperand.Value);
                if (start < 0)
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
                ExprOperand endOperand = related.GetExprOperand(funcParameters[1]);
                related._implement.ExecuteExpr(related, endOperand);
                if (endOperand.ExecuteStatus != ExprExecuteStatus.Success)
                {
                    return false;
                }
                if (!CalcUtil.IsNumber(endOperand.Value))
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
                int end = Convert.ToInt32(endOperand.Value);
                // Equal bounds pass, so ColumnRange(3, 3) is accepted. ColumnRange(1, 3) gives
                // start 1 and end 3, while ColumnRange(3, 1) is rejected here.
                if (end < start)
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
                ColumnRange columnRange = new ColumnRange(start, end);
                operand.SetValue(columnRange);
                return true;
            }
            catch (Exception ex)
            {
                operand.SetException(new StaticFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }
    }
}
