/*
 * Base for static functions that build a List<T> from their arguments. Each argument is evaluated
 * in order and converted by the subclass's TryConvert, and only values that convert are added to
 * the list.
 */
using System;
using System.Collections.Generic;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;

namespace NORTANEX.Antlr4ExprEval.Functions.StaticFunctions.ListConstructor
{
    /// <summary>
    /// 构造一个List的静态函数基类：参数依次求值并转换，不能转换的参数被忽略
    /// </summary>
    public abstract class ListConstructorFunctionBase<T>
    {
        /// <summary>
        /// Returns false as soon as one argument fails, without setting operand; the failing
        /// argument's own operand holds the error.
        /// </summary>
        protected bool ExecuteStaticFunctionBase(string funcName,
            ExprExecuteRelated related,
            ExprOperand operand,
            ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                List<T> list = new List<T>();
                foreach (var funcParameter in funcParameters)
                {
                    ExprOperand parameterOperand = related.GetExprOperand(funcParameter);
                    related._implement.ExecuteExpr(related, parameterOperand);
                    if (parameterOperand.ExecuteStatus != ExprExecuteStatus.Success)
                    {
                        return false;
                    }

                    T value;
                    // Rejected values are dropped silently, so three arguments with one that
                    // cannot convert give a two-element list. No arguments give an empty list.
                    if (TryConvert(parameterOperand.Value, out value))
                    {
                        list.Add(value);
                    }
                }
                operand.SetValue(list);
                return true;
            }
            catch (Exception ex)
            {
                // Any thrown exception is wrapped together with the function name and recorded on
                // operand.
                operand.SetException(new StaticFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }

        protected abstract bool TryConvert(object value, out T outValue);
    }
}
