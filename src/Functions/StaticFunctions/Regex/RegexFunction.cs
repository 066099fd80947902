/*
 * Builds a System.Text.RegularExpressions.Regex object from a pattern string and an optional
 * options argument, and stores it as the result value. The pattern is evaluated and checked before
 * the options. The options may be given as an enum name string, a number or a RegexOptions value,
 * and they are tested in that order. Construction errors, such as an invalid pattern or an
 * unsupported combination of options, throw inside the try and come back as
 * StaticFunctionExecuteException.
 */
using System;
using System.Text.RegularExpressions;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval.Functions.StaticFunctions.Regex
{
    public class RegexFunction : IStaticFunction
    {
        public string[] FunctionNames => new string[] { "Regex" };

        public bool ExecuteStaticFunction(string funcName,
                                          ExprExecuteRelated related,
                                          ExprOperand operand,
                                          ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                int xCount = funcParameters.Length;
                // Only one or two arguments are accepted; any other count fails before anything is
                // evaluated.
                if (xCount != 1 && xCount != 2)
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
                ExprOperand patternOperand = related.GetExprOperand(funcParameters[0]);
                related._implement.ExecuteExpr(related, patternOperand);
                if (patternOperand.ExecuteStatus != ExprExecuteStatus.Success)
                {
                    return false;
                }
                // The as-cast yields null both for a null value and for a non-string value, so
                // both are rejected here.
                string pattern = patternOperand.Value as string;
                if (pattern == null)
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
                if (xCount == 1)
                {
                    // The type is written out in full because, inside the enclosing namespace, the
                    // simple name Regex resolves to that namespace.
                    System.Text.RegularExpressions.Regex xRegex = new System.Text.RegularExpressions.Regex(pattern);
                    operand.SetValue(xRegex);
                    return true;
                }
                ExprOperand optionsOperand = related.GetExprOperand(funcParameters[1]);
                related._implement.ExecuteExpr(related, optionsOperand);
                if (optionsOperand.ExecuteStatus != ExprExecuteStatus.Success)
                {
                    return false;
                }
                if (optionsOperand.Value is string)
                {
                    RegexOptions innerOptions;
                    // Enum.TryParse is case-sensitive in this form and accepts comma-separated
                    // names, so "IgnoreCase, Multiline" combines the two flags. A numeric string
                    // such as "1" also parses.
                    if (Enum.TryParse<RegexOptions>((string)optionsOperand.Value, out innerOptions))
                    {
                        System.Text.RegularExpressions.Regex xRegex = new System.Text.RegularExpressions.Regex(pattern,
                                                                                                               innerOptions);
                        operand.SetValue(xRegex);
                        return true;
                    }
                    else
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                }
                else if (CalcUtil.IsNumber(optionsOperand.Value))
                {
                    // The number is cast straight to the flags enum, so 1 means IgnoreCase and 3
                    // means IgnoreCase plus Multiline. Convert.ToInt32 rounds fractional values
                    // before the cast.
                    RegexOptions innerOptions = (RegexOptions)Convert.ToInt32(optionsOperand.Value);
                    var xRegex = new System.Text.RegularExpressions.Regex(pattern, innerOptions);
                    operand.SetValue(xRegex);
                    return true;
                }
                else if (optionsOperand.Value is RegexOptions)
                {
                    RegexOptions innerOptions = (RegexOptions)optionsOperand.Value;
                    var xRegex = new System.Text.RegularExpressions.Regex(pattern, innerOptions);
                    operand.SetValue(xRegex);
                    return true;
                }
                else
                {
                    // Options of any other type are rejected.
                    operand.SetException(new Exception(), related);
                    return false;
                }
            }
            catch (Exception ex)
            {
                operand.SetException(new StaticFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }
    }
}
