/*
 * Extends IFunction with executing a named function on an instance operand, which receives its
 * arguments as parser ExprContext nodes and reports a bool.
 */
namespace NORTANEX.Antlr4ExprEval.Interfaces
{
    using NORTANEX.Antlr4ExprEval.GenerateCode;

    public interface IInstanceFunction : IFunction
    {
        bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters);
    }
}
