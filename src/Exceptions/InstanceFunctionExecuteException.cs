/*
 * Wraps an exception thrown while an instance function runs, putting the function name and the
 * inner message in its own message.
 */
using System;

namespace NORTANEX.Antlr4ExprEval.Exceptions
{
    public class InstanceFunctionExecuteException : Exception
    {
        public InstanceFunctionExecuteException(string funcName, Exception innerException)
            : base($"执行实例函数{funcName}出现异常，异常原因：{innerException.Message}", innerException)
        {

        }
    }
}
