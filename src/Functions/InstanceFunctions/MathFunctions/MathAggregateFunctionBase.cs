/*
 * Shared engine for the numeric aggregate instance functions. ExecuteInstanceFunction turns the
 * instance into a list of decimals and hands that list to the subclass's CalcValue, which computes
 * and stores the single result. Without an argument the elements are converted directly. With a
 * one- or two-variable lambda, each element, plus its index for two variables, is bound and the
 * lambda result is collected instead. Any exception thrown during collection or inside CalcValue
 * is caught here and reported on operand as a function execution failure.
 */
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.MathFunctions
{
    /// <summary>
    /// Subclasses supply only their names and CalcValue; validation, iteration and error reporting
    /// are all inherited.
    /// </summary>
    public abstract class MathAggregateFunctionBase : IInstanceFunction
    {
        public abstract string[] FunctionNames
        {
            get;
        }

        /// <summary>
        /// 执行实例函数
        /// </summary>
        /// <param name="instance">表达式计算结果对象</param>
        public virtual bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related,
            ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                var parameterCount = funcParameters.Length;
                if (parameterCount == 0)
                {
                    // Without a lambda only IEnumerable is accepted, so a DataTable is rejected
                    // here, unlike in the lambda path.
                    var enumerableInstance = instance.Value as IEnumerable;
                    if (enumerableInstance == null)
                    {
                        operand.SetException(new InstanceTypeException(funcName, instance.Value != null ? instance.Value.GetType() : null),
                            related);
                        return false;
                    }

                    var values = new List<decimal>();
                    foreach (var c in enumerableInstance)
                    {
                        // Each element must be convertible to decimal. A null element becomes 0,
                        // and a non-numeric one throws, which fails the whole call.
                        var decimalValue = Convert.ToDecimal(c);
                        values.Add(decimalValue);
                    }
                    return CalcValue(values, operand);
                }
                if (parameterCount == 1)
                {
                    // The lambda is validated before the instance type, so a bad argument is
                    // reported even when the instance is also unusable.
                    var lambdaExprContext = funcParameters[0] as ILambdaExprContext;
                    if (lambdaExprContext == null)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    // Only x => ... and (x, i) => ... lambdas are accepted.
                    if (lambdaExprContext.LambdaExprVariableCount != 1 && lambdaExprContext.LambdaExprVariableCount != 2)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }

                    IEnumerable enumerableInstance = null;
                    if (instance.Value is IEnumerable)
                    {
                        enumerableInstance = (IEnumerable)instance.Value;
                    }
                    else if (instance.Value is DataTable)
                    {
                        // With a lambda, a DataTable is aggregated row by row, each DataRow being
                        // passed to the lambda.
                        enumerableInstance = ((DataTable)instance.Value).Rows;
                    }
                    else
                    {
                        operand.SetException(
                            new InstanceTypeException(funcName, instance.Value != null ? instance.Value.GetType() : null), related);
                        return false;
                    }

                    var values = new List<decimal>();

                    if (lambdaExprContext.LambdaExprVariableCount == 1)
                    {
                        foreach (var c in enumerableInstance)
                        {
                            lambdaExprContext.SetVariableValue(related, 0, c);
                            var decimalValue = ExecuteLambdaExprContext(lambdaExprContext, related);
                            values.Add(decimalValue);
                        }
                    }
                    else
                    {
                        // Incremented before each use, so indexes start at 0.
                        var index = -1;
                        foreach (var c in enumerableInstance)
                        {
                            index++;
                            lambdaExprContext.SetVariableValue(related, 0, c);
                            lambdaExprContext.SetVariableValue(related, 1, index);
                            var decimalValue = ExecuteLambdaExprContext(lambdaExprContext, related);
                            values.Add(decimalValue);
                        }
                    }

                    // CalcValue runs inside this try block, so an exception it throws, such as Max
                    // on an empty list, is reported as an execution failure.
                    return CalcValue(values, operand);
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
        /// Runs the lambda body for the currently bound variables and returns its numeric result as
        /// a decimal. It throws if the evaluation fails or yields a non-number, and the caller's
        /// catch reports that. Being virtual, a subclass can change how each lambda result becomes
        /// a value.
        /// </summary>
        protected virtual decimal ExecuteLambdaExprContext(ILambdaExprContext lambdaExprContext, ExprExecuteRelated related)
        {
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
            return Convert.ToDecimal(operand.Value);
        }

        /// <summary>
        /// Receives the values in enumeration order, possibly an empty list. It must store the
        /// result on operand and return true on success.
        /// </summary>
        protected internal abstract bool CalcValue(List<decimal> values, ExprOperand operand);
    }
}
