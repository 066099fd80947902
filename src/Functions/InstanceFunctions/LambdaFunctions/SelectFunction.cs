using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.LambdaFunctions
{
    /// <summary>
    /// Projects each element of a sequence, or each row of a DataTable, through a lambda with one
    /// or two variables. If a second variable is declared, it gets the zero-based position.
    /// </summary>
    public class SelectFunction : IInstanceFunction
    {
        public string[] FunctionNames => new string[] { "Select" };

        public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                //参数数量不等于1不执行
                if (funcParameters.Length != 1
                    || !(funcParameters[0] is ILambdaExprContext))
                {
                    // Both failure cases here report a bare Exception with no message.
                    operand.SetException(new Exception(), related);
                    return false;
                }

                ILambdaExprContext lambdaExprContext = (ILambdaExprContext)funcParameters[0];

                //参数数量不是1或2个的不执行
                if (lambdaExprContext.LambdaExprVariableCount != 1 && lambdaExprContext.LambdaExprVariableCount != 2)
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }

                // Any IEnumerable is projected element by element, and a string is walked char by
                // char. A null instance is not IEnumerable, so it falls through to the type error
                // with a null type.
                if (instance.Value is IEnumerable)
                {
                    return Execute(funcName, (IEnumerable)instance.Value, related, operand, lambdaExprContext);
                }
                else if (instance.Value is DataTable)
                {
                    return Execute(funcName, (DataTable)instance.Value, related, operand, lambdaExprContext);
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

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="funcName"></param>
        /// <param name="instance"></param>
        /// <param name="related"></param>
        /// <param name="operand"></param>
        /// <param name="lambdaExprContext"></param>
        /// <returns></returns>
        protected bool Execute(string funcName, DataTable instance, ExprExecuteRelated related, ExprOperand operand, ILambdaExprContext lambdaExprContext)
        {
            // The result is always List<object>, because the lambda may return values of any type.
            List<object> outList = new List<object>();

            if (lambdaExprContext.LambdaExprVariableCount == 1)
            {
                foreach (DataRow dr in instance.Rows)
                {
                    // The same lambda context is reused for every row, so variable 0 is
                    // overwritten on each pass.
                    lambdaExprContext.SetVariableValue(related, 0, dr);
                    object outValue = ExecuteLambdaExprContext(lambdaExprContext, related);
                    outList.Add(outValue);
                }
            }
            else
            {
                // Starting at -1 makes the first pre-increment give 0, so three rows get 0, 1 and
                // 2.
                int index = -1;
                foreach (DataRow dr in instance.Rows)
                {
                    index++;
                    lambdaExprContext.SetVariableValue(related, 0, dr);
                    lambdaExprContext.SetVariableValue(related, 1, index);
                    object outValue = ExecuteLambdaExprContext(lambdaExprContext, related);
                    outList.Add(outValue);
                }
            }

            operand.SetValue(outList);
            return true;
        }

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="funcName"></param>
        /// <param name="instance"></param>
        /// <param name="related"></param>
        /// <param name="operand"></param>
        /// <param name="lambdaExprContext"></param>
        /// <returns></returns>
        protected bool Execute(string funcName, IEnumerable instance, Type genericArgumentType, ExprExecuteRelated related, ExprOperand operand, ILambdaExprContext lambdaExprContext)
        {
            IList outList = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(new Type[] { genericArgumentType }));

            if (lambdaExprContext.LambdaExprVariableCount == 1)
            {
                foreach (object d in instance)
                {
                    lambdaExprContext.SetVariableValue(related, 0, d);
                    object outValue = ExecuteLambdaExprContext(lambdaExprContext, related);
                    outList.Add(outValue);
                }
            }
            else
            {
                int index = -1;
                foreach (object d in instance)
                {
                    index++;
                    lambdaExprContext.SetVariableValue(related, 0, d);
                    lambdaExprContext.SetVariableValue(related, 1, index);
                    object outValue = ExecuteLambdaExprContext(lambdaExprContext, related);
                    outList.Add(outValue);
                }
            }

            operand.SetValue(outList);
            return true;
        }

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="funcName"></param>
        /// <param name="instance"></param>
        /// <param name="related"></param>
        /// <param name="operand"></param>
        /// <param name="lambdaExprContext"></param>
        /// <returns></returns>
        protected bool Execute(string funcName, IEnumerable instance, ExprExecuteRelated related, ExprOperand operand, ILambdaExprContext lambdaExprContext)
        {
            // The output keeps the source order and count. An empty source gives an empty list,
            // not an error.
            List<object> outList = new List<object>();

            if (lambdaExprContext.LambdaExprVariableCount == 1)
            {
                foreach (object d in instance)
                {
                    lambdaExprContext.SetVariableValue(related, 0, d);
                    object outValue = ExecuteLambdaExprContext(lambdaExprContext, related);
                    outList.Add(outValue);
                }
            }
            else
            {
                int index = -1;
                foreach (object d in instance)
                {
                    index++;
                    lambdaExprContext.SetVariableValue(related, 0, d);
                    lambdaExprContext.SetVariableValue(related, 1, index);
                    object outValue = ExecuteLambdaExprContext(lambdaExprContext, related);
                    outList.Add(outValue);
                }
            }

            operand.SetValue(outList);
            return true;
        }

        /// <summary>
        /// The status is reset before each run so one element's result does not carry over to the
        /// next. A failed run throws, and the outer catch wraps it, so the whole Select fails
        /// instead of skipping that element.
        /// </summary>
        protected object ExecuteLambdaExprContext(ILambdaExprContext lambdaExprContext, ExprExecuteRelated related)
        {
            lambdaExprContext.ResetExprExecuteStatus(related);
            ExprOperand operand = lambdaExprContext.GetExprOperand(related);
            related._implement.ExecuteExpr(related, operand);
            if (operand.ExecuteStatus != ExprExecuteStatus.Success)
            {
                throw new Exception();
            }
            return operand.Value;
        }
    }
}
