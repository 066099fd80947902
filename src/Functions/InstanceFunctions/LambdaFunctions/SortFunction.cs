/*
 * Sorts the elements of a sequence, or the rows of a DataTable, using a two-variable lambda as the
 * comparer. With one argument the whole list is sorted. With three, the first two evaluate to a
 * start index and a count, and only that range is sorted. Elements are first copied into a
 * List<object> and sorted there, so the instance itself is not reordered. The result is then
 * rebuilt as a typed list, the plain list, or a schema clone of the table with rows imported in
 * the new order.
 */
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
    /// 排序
    /// </summary>
    public class SortFunction : IInstanceFunction
    {
        public string[] FunctionNames => new string[] { "Sort" };

        public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                int parameterCount = funcParameters.Length;
                int sortIndex = 0; //从第一个元素开始排序
                int sortCount = 0; //到第一个元素结束排序
                ILambdaExprContext lambdaExprContext = null;
                // Only 1 or 3 arguments are accepted. With 3, the lambda must be the last
                // argument, and the two numbers are evaluated in order, stopping at the first
                // failure.
                if(parameterCount == 1)
                {
                    lambdaExprContext = funcParameters[0] as ILambdaExprContext;
                    if(lambdaExprContext == null)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                }
                else if(parameterCount == 3)
                {
                    lambdaExprContext = funcParameters[2] as ILambdaExprContext;
                    if(lambdaExprContext == null)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    int[] paraInts = new int[2];
                    for(int i = 0; i < 2; i++)
                    {
                        ExprOperand oper = related.GetExprOperand(funcParameters[i]);
                        related._implement.ExecuteExpr(related, oper);
                        if(oper.ExecuteStatus != ExprExecuteStatus.Success)
                        {
                            return false;
                        }
                        //常规数字数据类型判断
                        if(!CalcUtil.IsNumber(oper.Value))
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        // Convert.ToInt32 rounds halves to even, so a start of 1.5 becomes 2.
                        paraInts[i] = Convert.ToInt32(oper.Value);
                    }
                    sortIndex = paraInts[0];
                    sortCount = paraInts[1];
                }
                else
                {
                    operand.SetException(new InstanceFunctionNumberOfParametersException(funcName, funcParameters.Length), related);
                    return false;
                }

                IEnumerable instanceEnumerable = null;
                // DataTable is checked second because it is not IEnumerable itself, so its Rows
                // are what get sorted.
                if(instance.Value is IEnumerable)
                {
                    instanceEnumerable = (IEnumerable)instance.Value;
                }
                else if(instance.Value is DataTable)
                {
                    instanceEnumerable = ((DataTable)instance.Value).Rows;
                }
                else
                {
                    operand.SetException(new InstanceTypeException(funcName, instance.Value?.GetType()), related);
                    return false;
                }

                List<object> outList = new List<object>();
                foreach(object dr in instanceEnumerable)
                {
                    outList.Add(dr);
                }

                if(parameterCount == 1)
                {
                    // One lambda context serves every comparison, and both variables are
                    // overwritten before each call. A failed or non-numeric result throws from
                    // ExecuteLambdaExprContext. List.Sort rethrows that as an
                    // InvalidOperationException, which the catch below records.
                    outList.Sort((a,b)=> {
                        lambdaExprContext.SetVariableValue(related, 0, a);
                        lambdaExprContext.SetVariableValue(related, 1, b);
                        return ExecuteLambdaExprContext(lambdaExprContext, related);
                    });
                }
                else if(parameterCount == 3)
                {
                    // The range overload of List.Sort needs an IComparer, hence the
                    // FunctorComparer wrapper. An invalid range, such as start 2 with count 5 on
                    // four items, throws from Sort and is caught below.
                    outList.Sort(sortIndex, sortCount, new FunctorComparer<object>((a, b) => {
                        lambdaExprContext.SetVariableValue(related, 0, a);
                        lambdaExprContext.SetVariableValue(related, 1, b);
                        return ExecuteLambdaExprContext(lambdaExprContext, related);
                    }));
                }

                if (instance.Value is IEnumerable)
                {
                    // When CalcUtil finds an element type, the sorted items are put into a new
                    // List of that type, so a List<int> comes back as a List<int>. Otherwise the
                    // List<object> itself is returned.
                    Type genericArgumentType = CalcUtil.FindEnumerableGenericArgumentType(instance.Value.GetType());
                    if(genericArgumentType != null)
                    {
                        IList typedList = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(new Type[] { genericArgumentType }));
                        foreach(object item in outList)
                        {
                            typedList.Add(item);
                        }
                        operand.SetValue(typedList);
                        return true;
                    }
                    else
                    {
                        operand.SetValue(outList);
                        return true;
                    }
                }
                else if (instance.Value is DataTable)
                {
                    // Clone copies only the schema. Importing rows in outList order makes the new
                    // table's row order the sorted order.
                    DataTable outDataTable = ((DataTable)instance.Value).Clone();
                    foreach(DataRow dr in outList)
                    {
                        outDataTable.ImportRow(dr);
                    }

                    operand.SetValue(outDataTable);
                    return true;
                }

                //表示到不了这，会进入前面的异常中。不会到达这
                return false;
            }
            catch (Exception ex)
            {
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }

        /// <summary>
        /// Resets the context before each evaluation because the same lambda runs once per
        /// comparison. Math.Sign then maps any numeric result to -1, 0 or 1, so 7.5 gives 1. A
        /// failed evaluation or a non-numeric result throws, which aborts the sort.
        /// </summary>
        protected int ExecuteLambdaExprContext(ILambdaExprContext lambdaExprContext, ExprExecuteRelated related)
        {
            lambdaExprContext.ResetExprExecuteStatus(related);
            ExprOperand operand = lambdaExprContext.GetExprOperand(related);
            related._implement.ExecuteExpr(related, operand);
            if (operand.ExecuteStatus != ExprExecuteStatus.Success)
            {
                throw new Exception();
            }

            //常规数字数据类型判断
            if (!CalcUtil.IsNumber(operand.Value))
            {
                throw new Exception();
            }
            return Math.Sign(Convert.ToDouble(operand.Value));
        }

        /// <summary>
        /// Adapts a Comparison delegate to the IComparer that the range overload of List.Sort
        /// requires.
        /// </summary>
        internal sealed class FunctorComparer<T> : IComparer<T>
        {
            Comparison<T> _comparison;

            public FunctorComparer(Comparison<T> comparison)
            {
                _comparison = comparison;
            }

            public int Compare(T x, T y)
            {
                return _comparison(x, y);
            }
        }
    }
}
