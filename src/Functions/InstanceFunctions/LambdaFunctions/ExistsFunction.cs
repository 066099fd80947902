/*
 * Evaluates an Exists call on a collection-valued operand. It turns the instance into an
 * IEnumerable and checks that the single argument is a lambda with one or two variables. It then
 * binds each element (and, with two variables, its zero-based position) into the lambda and
 * evaluates it through ExecuteLambdaExprContext. The first element whose lambda yields a non-zero
 * number makes the result 1 and stops the scan; otherwise the result is 0. Failures are recorded
 * on the operand instead of being thrown, and the method then returns false.
 */
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;
using System;
using System.Collections;
using System.Data;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.LambdaFunctions
{
    public class ExistsFunction : IInstanceFunction
    {
        /// <summary>
        /// Returns a new one-element array on each read, so the function answers only to the name
        /// Exists.
        /// </summary>
        public string[] FunctionNames
        {
            get { return new string[] { "Exists" }; }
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
                // A null value fails both type tests and reaches the error branch with a null
                // type. A string is IEnumerable, so it is scanned character by character.
                if (instance.Value is IEnumerable)
                {
                    enumerableInstance = (IEnumerable)instance.Value;
                }
                else if (instance.Value is DataTable)
                {
                    // A DataTable is scanned through its Rows, so the lambda receives each
                    // DataRow.
                    enumerableInstance = ((DataTable)instance.Value).Rows;
                }
                else
                {
                    operand.SetException(
                        new InstanceTypeException(funcName, instance.Value != null ? instance.Value.GetType() : null), related);
                    return false;
                }

                if (funcParameters.Length != 1)
                {
                    operand.SetException(new InstanceFunctionNumberOfParametersException(funcName, funcParameters.Length), related);
                    return false;
                }

                var lambdaExprContext = funcParameters[0] as ILambdaExprContext;
                if (lambdaExprContext == null)
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
                // Only two forms are accepted: one variable for the element, or two for the
                // element and its index.
                if (lambdaExprContext.LambdaExprVariableCount != 1 && lambdaExprContext.LambdaExprVariableCount != 2)
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }

                if (lambdaExprContext.LambdaExprVariableCount == 1)
                {
                    foreach (var c in enumerableInstance)
                    {
                        lambdaExprContext.SetVariableValue(related, 0, c);
                        if (ExecuteLambdaExprContext(lambdaExprContext, related))
                        {
                            operand.SetValue(1);
                            return true;
                        }
                    }
                }
                else
                {
                    // Starts at -1 so that the increment at the top of the loop gives the first
                    // element index 0, the second index 1, and so on.
                    var index = -1;
                    foreach (var c in enumerableInstance)
                    {
                        index++;
                        lambdaExprContext.SetVariableValue(related, 0, c);
                        lambdaExprContext.SetVariableValue(related, 1, index);
                        if (ExecuteLambdaExprContext(lambdaExprContext, related))
                        {
                            operand.SetValue(1);
                            return true;
                        }
                    }
                }
                // Reached when no element matched, including when the collection is empty.
                operand.SetValue(0);
                return true;
            }
            catch (Exception ex)
            {
                // Wraps any exception from enumeration or from ExecuteLambdaExprContext together
                // with the function name. ExecuteLambdaExprContext throws when the lambda does not
                // succeed or yields a non-number.
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }

        /// <summary>
        /// 执行Lambda表达式上下文
        /// </summary>
        protected bool ExecuteLambdaExprContext(ILambdaExprContext lambdaExprContext, ExprExecuteRelated related)
        {
            // Called once per element, so the execution status is reset before each evaluation.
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
            // Any numeric result counts: 0 and 0.0 give false, while 2 or -0.5 give true.
            var decimalValue = Convert.ToDecimal(operand.Value);
            return decimalValue != 0;
        }
    }
}
