/*
 * Base for instance functions that turn any enumerable instance into a List<T>, where a subclass's
 * TryConvert decides which items are kept and the rest are silently dropped.
 * ExecuteInstanceFunctionBase rejects a call with arguments or with a non-enumerable instance.
 * Every failure, including exceptions thrown while converting, is stored on the result operand and
 * signalled by a false return instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.CastFunctions
{
    /// <summary>
    /// 把一个集合实例转换成List的实例函数基类：不能转换的项被忽略
    /// </summary>
    public abstract class CastListConstructorFunctionBase<T>
    {
        protected bool ExecuteInstanceFunctionBase(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                // List casts take no arguments, and any other count is reported along with the
                // number that was passed.
                if (funcParameters.Length != 0)
                {
                    operand.SetException(new InstanceFunctionNumberOfParametersException(funcName, funcParameters.Length), related);
                    return false;
                }

                // A string instance also passes this check, because a string enumerates its
                // characters.
                IEnumerable enumerableInstance = instance.Value as IEnumerable;
                if (enumerableInstance == null)
                {
                    operand.SetException(new InstanceTypeException(funcName, instance.Value?.GetType()), related);
                    return false;
                }

                List<T> list = new List<T>();
                foreach (var item in enumerableInstance)
                {
                    T value;
                    // Items that TryConvert rejects are skipped, so the list can be shorter than
                    // the source or even empty.
                    if (TryConvert(item, out value))
                    {
                        list.Add(value);
                    }
                }
                operand.SetValue(list);
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions thrown while enumerating or converting end up here, wrapped with the
                // function name.
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }

        /// <summary>
        /// Returns true with outValue set when value can become a T; returning false leaves the
        /// item out of the list.
        /// </summary>
        protected abstract bool TryConvert(object value, out T outValue);
    }
}
