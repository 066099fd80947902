/*
 * Runs DataTable.Compute on a DataTable instance. The first evaluated argument is the aggregate
 * expression and the optional second argument is the row filter. All arguments are evaluated in
 * order before the call, and the first failed evaluation stops the method with false. Any other
 * instance type is recorded as an InstanceTypeException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.DataTableFunctions
{
    public class ComputeFunction : IInstanceFunction
    {
        public string[] FunctionNames => new string[] { "Compute" };

        public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                if (instance.Value is DataTable)
                {
                    DataTable dataTable = (DataTable)instance.Value;
                    
                    List<string> outParameters = new List<string>();
                    foreach(ExprParser.ExprContext exprContext in funcParameters)
                    {
                        ExprOperand parameterOperand = related.GetExprOperand(exprContext);
                        related._implement.ExecuteExpr(related, parameterOperand);
                        if (parameterOperand.ExecuteStatus != ExprExecuteStatus.Success)
                        {
                            return false;
                        }
                        // "as string" turns any non-string result into null instead of failing, so
                        // a numeric argument reaches Compute as null.
                        string parameter = parameterOperand.Value as string;
                        outParameters.Add(parameter);
                    }
                    
                    // With no arguments, outParameters[0] throws. That error and any Compute error
                    // reach the catch as an InstanceFunctionExecuteException. Arguments after the
                    // second are evaluated but not used.
                    var computedValue = dataTable.Compute(outParameters[0], outParameters.Count > 1 ? outParameters[1] : null);

                    operand.SetValue(computedValue);
                    return true;
                }
                else
                {
                    operand.SetException(new InstanceTypeException(funcName, instance.Value?.GetType()), related);
                    return false;
                }
            }
            catch (Exception ex)
            {
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }
    }
}
