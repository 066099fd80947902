/*
 * Provides a function's overload descriptions as a list of FunctionOverloadDescription objects.
 */
namespace NORTANEX.Antlr4ExprEval.Interfaces
{
    using System.Collections.Generic;

    using NORTANEX.Antlr4ExprEval.Description;

    public interface IFunctionDescription
    {
        List<FunctionOverloadDescription> GetFunctionOverloadDescriptions();
    }
}
