/*
 * Declares one operation that executes an expression given ExprExecuteRelated and an ExprOperand.
 */
namespace NORTANEX.Antlr4ExprEval.Interfaces
{
    public interface IExprImplement
    {
        void ExecuteExpr(ExprExecuteRelated related, ExprOperand operand);
    }
}
