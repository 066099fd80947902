/*
 * Extends IFunction with executing a named function without an instance, which receives argument
 * parse contexts and reports a bool.
 */
namespace NORTANEX.Antlr4ExprEval.Interfaces
{
    using NORTANEX.Antlr4ExprEval.GenerateCode;

    public interface IStaticFunction : IFunction
    {
        bool ExecuteStaticFunction(
            string funcName,
            ExprExecuteRelated related,
            ExprOperand operand,
            ExprParser.ExprContext[] funcParameters);
    }
}
