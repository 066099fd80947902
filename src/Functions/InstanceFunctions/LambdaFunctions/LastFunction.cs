/*
 * Implements the Last instance method, returning the final element of a collection or DataTable,
 * or the last one for which a lambda yields a non-zero number. With no arguments, indexed
 * collections are read at Count - 1 and other sequences are walked to the end. With a lambda, the
 * sequence is reversed through LINQ and searched from the back, so the first match found is the
 * last in original order. An empty sequence or no match is reported as an error on the result
 * operand.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.LambdaFunctions
{
    public class LastFunction : IInstanceFunction
    {
        public string[] FunctionNames
        {
            get { return new[] { "Last" }; }
        }

        /// <summary>
        /// Validates the instance the same way as First, then dispatches on argument count: none,
        /// or one lambda with one or two variables.
        /// </summary>
        public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                IEnumerable instanceValue = null;
                if (instance.Value is IEnumerable)
                {
                    instanceValue = ((IEnumerable)instance.Value);
                }
                else if (instance.Value is DataTable)
                {
                    instanceValue = ((DataTable)instance.Value).Rows;
                }
                else
                {
                    operand.SetException(new InstanceTypeException(funcName, instance.Value == null ? null : instance.Value.GetType()), related);
                    return false;
                }

                var parameterCount = funcParameters.Length;
                if (parameterCount == 0)
                {
                    return Execute(funcName, instanceValue, related, operand);
                }
                if (parameterCount == 1)
                {
                    if (!(funcParameters[0] is ILambdaExprContext))
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    var lambdaExprContext = (ILambdaExprContext)funcParameters[0];
                    if (lambdaExprContext.LambdaExprVariableCount != 1 && lambdaExprContext.LambdaExprVariableCount != 2)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    return Execute(funcName, instanceValue, related, operand, lambdaExprContext);
                }
                operand.SetException(new InstanceFunctionNumberOfParametersException(funcName, funcParameters.Length), related);
                return false;
            }
            catch (Exception ex)
            {
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }

        /// <summary>
        /// Returns the last element without a predicate, picking the cheapest route for the
        /// collection kind; every route reports an empty collection as an error.
        /// </summary>
        private bool Execute(string funcName, IEnumerable instance, ExprExecuteRelated related, ExprOperand operand)
        {
            try
            {
                // IList gives direct access to the last item, so nothing is enumerated.
                if (instance is IList)
                {
                    var instanceList = (IList)instance;
                    if (instanceList.Count == 0)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    operand.SetValue(instanceList[instanceList.Count - 1]);
                    return true;
                }
                else if (instance is DataRowCollection)
                {
                    var instanceDataRowCollection = (DataRowCollection)instance;
                    if (instanceDataRowCollection.Count == 0)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    operand.SetValue(instanceDataRowCollection[instanceDataRowCollection.Count - 1]);
                    return true;
                }
                else
                {
                    // flag separates an empty sequence from one whose last element is null, since
                    // value alone would be null in both cases.
                    var flag = false;
                    object value = null;
                    foreach (var v in instance)
                    {
                        flag = true;
                        value = v;
                    }
                    if (!flag)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    operand.SetValue(value);
                    return true;
                }
            }
            catch (Exception ex)
            {
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }

        /// <summary>
        /// Searches from the back. Elements are bound to lambda variable 0, and for two-variable
        /// lambdas the element's position in the original order is bound as variable 1, so indices
        /// seen by the lambda run downward, e.g. 2, 1, 0 for three elements.
        /// </summary>
        private bool Execute(string funcName, IEnumerable instance, ExprExecuteRelated related, ExprOperand operand, ILambdaExprContext lambdaExprContext)
        {
            try
            {
                // Cast<object> lets the non-generic sequence be used with LINQ; Reverse yields the
                // elements last to first, which requires reading every element before the first
                // one is returned.
                var reversedInstance = instance.Cast<object>().Reverse();
                if (lambdaExprContext.LambdaExprVariableCount == 1)
                {
                    foreach (var v in reversedInstance)
                    {
                        lambdaExprContext.SetVariableValue(related, 0, v);
                        if (ExecuteLambdaExprContext(lambdaExprContext, related))
                        {
                            operand.SetValue(v);
                            return true;
                        }
                    }
                }
                else
                {
                    // index starts at the element count and is decremented before use, so the
                    // first element visited, the original last, gets Count - 1.
                    var index = reversedInstance.Count();
                    foreach (var v in reversedInstance)
                    {
                        index--;
                        lambdaExprContext.SetVariableValue(related, 0, v);
                        lambdaExprContext.SetVariableValue(related, 1, index);
                        if (ExecuteLambdaExprContext(lambdaExprContext, related))
                        {
                            operand.SetValue(v);
                            return true;
                        }
                    }
                }
                // No element matched, including the empty case; unlike FindIndex this is an error
                // rather than -1.
                operand.SetException(new Exception(), related);
                return false;
            }
            catch (Exception ex)
            {
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }

        /// <summary>
        /// Evaluates the bound lambda and returns true for any non-zero numeric result; a failed
        /// evaluation or non-numeric value throws, which ends the search through the caller's
        /// catch.
        /// </summary>
        protected bool ExecuteLambdaExprContext(ILambdaExprContext lambdaExprContext, ExprExecuteRelated related)
        {
            // Needed because the single lambda context is re-evaluated once per element.
            lambdaExprContext.ResetExprExecuteStatus(related);
            var operand = lambdaExprContext.GetExprOperand(related);
            related._implement.ExecuteExpr(related, operand);
            if (operand.ExecuteStatus != ExprExecuteStatus.Success)
            {
                throw new Exception();
            }
            if (!CalcUtil.IsNumber(operand.Value))
            {
                throw new Exception();
            }
            return Convert.ToDecimal(operand.Value) != 0m;
        }
    }
}
