/*
 * Resolves a function name to a static or an instance function implementation.
 */
namespace NORTANEX.Antlr4ExprEval.Interfaces
{
    public interface IFunctionCaller
    {
        IStaticFunction GetStaticFunction(string funName);
        IInstanceFunction GetInstanceFunction(string funName);
    }
}
