/*
 * Converts one numeric argument from radians to degrees using decimal arithmetic. It follows the
 * same evaluate, check and convert sequence as Abs.
 */
using System;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval.Functions.StaticFunctions.MathFunctions
{
    /// <summary>弧度转换为角度</summary>
    public class DegreeFunction : IStaticFunction
    {
        public string[] FunctionNames => new string[] { "Degree" };

        public bool ExecuteStaticFunction(string funcName,
                                          ExprExecuteRelated related,
                                          ExprOperand operand,
                                          ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                // Only the first argument is evaluated. A missing argument throws inside the try
                // and is wrapped as StaticFunctionExecuteException.
                var xParameter = funcParameters[0];
                ExprOperand xOperand = related.GetExprOperand(xParameter);
                related._implement.ExecuteExpr(related, xOperand);
                if (xOperand.ExecuteStatus != ExprExecuteStatus.Success)
                {
                    return false;
                }
                if (CalcUtil.IsNumber(xOperand.Value))
                {
                    // The divisor is pi written as a decimal literal. An input of
                    // 1.5707963267948966, which is half of it, gives a result of about 90.
                    decimal xResult = Convert.ToDecimal(xOperand.Value) * 180.0M / 3.1415926535897931M;
                    operand.SetValue(xResult);
                    return true;
                }
                else
                {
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
