/*
 * Implements the Tanh expression function: it evaluates the first argument and stores that
 * argument's hyperbolic tangent as a decimal on the calling operand. Arguments beyond the first
 * are ignored. A false return means the argument failed, was not a number, or an exception was
 * thrown.
 */
using System;
using NORTANEX.Antlr4ExprEval;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.Utils;

namespace Antlr4ExprEval.Functions.StaticFunctions
{
    /// <summary>
    /// Tanh
    /// **双曲正切
    /// **双曲正切函数
    /// </summary>
    public class TanhFunction : IStaticFunction
    {
        public string[] FunctionNames
        {
            get
            {
                return new[]
                {
                    "Tanh"
                };
            }
        }

        public bool ExecuteStaticFunction(string funcName, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                ExprParser.ExprContext exprContext = funcParameters[0];
                ExprOperand exprOperand = related.GetExprOperand(exprContext);
                // The argument is evaluated on demand; if it fails, false is returned without
                // recording a new exception on this operand.
                related._implement.ExecuteExpr(related, exprOperand);

                if(exprOperand.ExecuteStatus != ExprExecuteStatus.Success)
                {
                    return false;
                }

                if(CalcUtil.IsNumber(exprOperand.Value) == true)
                {
                    // Math.Tanh works only on double, so the value goes from decimal to double and
                    // back. An input of 1 gives about 0.7615941559557649, and since tanh stays
                    // within -1 to 1 the cast back to decimal fits.
                    decimal tanhValue = (decimal)Math.Tanh((double)Convert.ToDecimal(exprOperand.Value));
                    operand.SetValue(tanhValue);
                    return true;
                }
                else
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
            }
            catch(Exception ex)
            {
                // Any failure, including a missing first argument, is wrapped with the function
                // name in StaticFunctionExecuteException and recorded on the operand.
                operand.SetException(new StaticFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }
    }
}
