/*
 * Base contract for functions, exposing the names an implementation covers.
 */
namespace NORTANEX.Antlr4ExprEval.Interfaces
{
    public interface IFunction
    {
        string[] FunctionNames { get; }
    }
}
