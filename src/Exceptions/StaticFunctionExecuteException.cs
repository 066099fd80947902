/*
 * Wraps an error thrown inside a static function, naming the function and repeating the inner
 * message.
 */
using System;

namespace NORTANEX.Antlr4ExprEval.Exceptions
{
    public class StaticFunctionExecuteException : Exception
    {
        public StaticFunctionExecuteException(string funcName, Exception innerException)
            : base($"执行静态函数{funcName}出现异常，异常原因：{innerException.Message}", innerException)
        {

        }
    }
}
