/*
 * Implements Max over any number of arguments. Each argument expression is evaluated in order; a
 * numeric result is compared directly, and an enumerable result contributes its numeric elements.
 * The running maximum starts as null so the first number found always replaces it. A null left at
 * the end means nothing numeric was seen, and that case is reported as an error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval.Functions.StaticFunctions.MathFunctions
{
    public class MaxFunction : IStaticFunction
    {
        public string[] FunctionNames => new string[] { "Max" };

        public bool ExecuteStaticFunction(string funcName,
                                          ExprExecuteRelated related,
                                          ExprOperand operand,
                                          ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                decimal? xResult = null;
                foreach (var item in funcParameters)
                {
                    ExprOperand xOperand = related.GetExprOperand(item);
                    // Evaluation stops at the first argument that fails and returns false, so
                    // later arguments are never evaluated.
                    related._implement.ExecuteExpr(related, xOperand);
                    if (xOperand.ExecuteStatus == ExprExecuteStatus.Success)
                    {
                        // A value that is neither a number nor enumerable is ignored rather than
                        // rejected.
                        if (CalcUtil.IsNumber(xOperand.Value))
                        {
                            decimal xNumber = Convert.ToDecimal(xOperand.Value);
                            if (xResult == null || xResult.Value < xNumber)
                            {
                                xResult = xNumber;
                            }
                        }
                        else if (xOperand.Value is IEnumerable)
                        {
                            foreach (var pItem in (IEnumerable)xOperand.Value)
                            {
                                if (CalcUtil.IsNumber(pItem))
                                {
                                    decimal xNumber = Convert.ToDecimal(pItem);
                                    if (xResult == null || xResult.Value < xNumber)
                                    {
                                        xResult = xNumber;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                // This case is reached with zero arguments, or when no argument or element was
                // numeric.
                if (xResult == null)
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
                operand.SetValue(xResult.Value);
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
