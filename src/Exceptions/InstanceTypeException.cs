/*
 * Reports an instance function used on a value of the wrong type, naming that type, or "null" when
 * the instance is null.
 */
using System;

namespace NORTANEX.Antlr4ExprEval.Exceptions
{
    public class InstanceTypeException : Exception
    {
        public InstanceTypeException(string funcName, Type instanceType)
            : base($"实例函数{funcName}不能用于类型为{(instanceType != null ? instanceType.FullName : "null")}的实例。")
        {

        }
    }
}
