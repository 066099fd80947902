/*
 * Reports that an instance function was called with a number of arguments it does not accept,
 * naming the function and the count.
 */
using System;

namespace NORTANEX.Antlr4ExprEval.Exceptions
{
    public class InstanceFunctionNumberOfParametersException : Exception
    {
        public InstanceFunctionNumberOfParametersException(string funcName, int errorNumberOfParameters)
            : base($"实例函数{funcName}的参数个数配置错误，该函数的参数个数不能为{errorNumberOfParameters}个。")
        {

        }
    }
}
