/*
 * Registers the decimal list cast under two names and hands all the work to the generic base
 * class. This class supplies only the conversion of each element. TryConvert reports a failure
 * through its return value rather than by throwing, and the base class deals with failed elements.
 */
using System;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.CastFunctions
{
    public class CastDecimalListFunction : CastListConstructorFunctionBase<decimal>, IInstanceFunction
    {
        public string[] FunctionNames => new string[] { "CastDecimalList", "CastNumberList" };

        public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            return ExecuteInstanceFunctionBase(funcName, instance, related, operand, funcParameters);
        }

        /// <summary>
        /// Convert.ToDecimal turns null into 0 and parses numeric strings. Only values it cannot
        /// convert return false, with outValue set to 0.
        /// </summary>
        protected override bool TryConvert(object value, out decimal outValue)
        {
            try
            {
                outValue = Convert.ToDecimal(value);
                return true;
            }
            catch (Exception)
            {
                outValue = default(decimal);
                return false;
            }
        }
    }
}
