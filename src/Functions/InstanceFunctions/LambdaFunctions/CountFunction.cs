/*
 * Implements the Count instance function, which counts the elements of a collection or the rows of
 * a DataTable: either all of them, or only those for which a lambda argument yields a nonzero
 * number. ExecuteInstanceFunction turns the instance into an IEnumerable and picks an Execute
 * overload by parameter count. The lambda overload binds each element, and for two-variable
 * lambdas its zero-based index, then asks ExecuteLambdaExprContext for a yes or no. Results and
 * errors both go to operand, and the bool return tells the caller which of the two was set.
 */
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;
using System;
using System.Collections;
using System.Data;
using System.Linq;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.LambdaFunctions
{
    /// <summary>
    /// Stateless apart from its arguments, so one instance can serve any number of calls.
    /// </summary>
    public class CountFunction : IInstanceFunction
    {
        public string[] FunctionNames
        {
            // The only name this handler answers to.
            get { return new string[] { "Count" }; }
        }

        /// <summary>
        /// 执行实例函数
        /// </summary>
        /// <param name="instance">表达式计算结果对象</param>
        public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related,
            ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                IEnumerable enumerableInstance = null;
                // The IEnumerable test comes first, so any enumerable value, a string included, is
                // counted by enumeration. DataTable does not implement IEnumerable, so it needs
                // its own branch that counts its Rows.
                if (instance.Value is IEnumerable)
                {
                    enumerableInstance = (IEnumerable)instance.Value;
                }
                else if (instance.Value is DataTable)
                {
                    enumerableInstance = ((DataTable)instance.Value).Rows;
                }
                else
                {
                    // Null and non-enumerable values end here, with a null type passed when the
                    // value itself is null.
                    operand.SetException(
                        new InstanceTypeException(funcName, instance.Value != null ? instance.Value.GetType() : null), related);
                    return false;
                }
                var parameterCount = funcParameters.Length;
                // With no argument every element is counted. With one argument it must be a lambda
                // taking one or two variables. Any other number of arguments is rejected below.
                if (parameterCount == 0)
                {
                    return Execute(funcName, enumerableInstance, related, operand);
                }
                if (parameterCount == 1)
                {
                    if (!(funcParameters[0] is ILambdaExprContext))
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    var lambdaExprContext = (ILambdaExprContext)funcParameters[0];
                    // Only the shapes x => ... and (x, i) => ... are supported, and both are
                    // handled in the lambda overload.
                    if (lambdaExprContext.LambdaExprVariableCount != 1 && lambdaExprContext.LambdaExprVariableCount != 2)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    return Execute(funcName, enumerableInstance, related, operand, lambdaExprContext);
                }
                operand.SetException(new InstanceFunctionNumberOfParametersException(funcName, funcParameters.Length), related);
                return false;
            }
            catch (Exception ex)
            {
                // Catches anything thrown during the type and argument checks and reports it as a
                // function execution failure.
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }

        private bool Execute(string funcName, IEnumerable instance, ExprExecuteRelated related, ExprOperand operand)
        {
            try
            {
                // A collection reports its size directly, so a DataRowCollection or list is not
                // walked. Other enumerables, such as a string, fall through to manual counting.
                var collection = instance as ICollection;
                if (collection != null)
                {
                    operand.SetValue(collection.Count);
                    return true;
                }
                var count = 0;
                foreach (var c in instance)
                {
                    count++;
                }
                operand.SetValue(count);
                return true;
            }
            catch (Exception ex)
            {
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }

        /// <summary>
        /// Counts the elements whose lambda result is nonzero; for example, lambda results 1, 0 and
        /// 2 give a count of 2. An element whose lambda fails or returns a non-number throws out of
        /// ExecuteLambdaExprContext, so the whole call fails instead of skipping that element.
        /// </summary>
        private bool Execute(string funcName, IEnumerable instance, ExprExecuteRelated related, ExprOperand operand, ILambdaExprContext lambdaExprContext)
        {
            try
            {
                var count = 0;
                if (lambdaExprContext.LambdaExprVariableCount == 1)
                {
                    foreach (var c in instance)
                    {
                        // Variable slot 0 receives the current element before every evaluation.
                        lambdaExprContext.SetVariableValue(related, 0, c);
                        if (ExecuteLambdaExprContext(lambdaExprContext, related))
                        {
                            count++;
                        }
                    }
                }
                else
                {
                    // Starts at -1 and is incremented before use, so the first element gets index
                    // 0 in slot 1.
                    var index = -1;
                    foreach (var c in instance)
                    {
                        index++;
                        lambdaExprContext.SetVariableValue(related, 0, c);
                        lambdaExprContext.SetVariableValue(related, 1, index);
                        if (ExecuteLambdaExprContext(lambdaExprContext, related))
                        {
                            count++;
                        }
                    }
                }
                operand.SetValue(count);
                return true;
            }
            catch (Exception ex)
            {
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }

        /// <summary>
        /// Evaluates the lambda body for the values bound into its variables and turns the result
        /// into a truth value: any number other than zero counts as true. A failed evaluation or a
        /// non-numeric result throws, and the calling Execute catches it as an execution failure.
        /// </summary>
        protected bool ExecuteLambdaExprContext(ILambdaExprContext lambdaExprContext, ExprExecuteRelated related)
        {
            // The status is reset before each element's run, so the result does not carry over the
            // status left by the previous element.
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
            // The value is compared as a decimal, so integer and floating results are treated
            // alike; for example, 0.0 counts as false and -3 as true.
            var decimalValue = Convert.ToDecimal(operand.Value);
            return decimalValue != 0;
        }
    }
}
