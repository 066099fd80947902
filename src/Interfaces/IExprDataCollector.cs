/*
 * Looks up a variable's value by name, returning whether it resolved.
 */
namespace NORTANEX.Antlr4ExprEval.Interfaces
{
    public interface IExprDataCollector
    {
        bool TryGetVariableValue(string variableName, out object outValue);
    }
}
