/*
 * Turns the instance value into a road mileage string by converting it to decimal and passing it
 * to CalcUtil with a second argument of 0. Any failure is stored on the result operand as an
 * InstanceFunctionExecuteException, and the method then returns false.
 */
using System;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.Business.Road
{
    public class KMToMileageStringFunction : IInstanceFunction
    {
        public string[] FunctionNames => new string[] { "KMToMileageString" };

        public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                // The call's arguments are ignored. A null instance converts to 0 instead of
                // failing, while a non-numeric value throws into the catch.
                string outValue = CalcUtil.RoadKMToMileageString(Convert.ToDecimal(instance.Value), 0);
                operand.SetValue(outValue);
                return true;
            }
            catch (Exception ex)
            {
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }
    }
}
