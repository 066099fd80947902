/*
 * Describes a lambda expression node: its code, its variable names and their indexes, and
 * per-execution state held in ExprExecuteRelated. That state can be reset, read as an operand,
 * have variable values set by index, and be cleared.
 */
namespace NORTANEX.Antlr4ExprEval.Interfaces
{
    public interface ILambdaExprContext
    {
        int LambdaExprCode { get; set; }
        int LambdaExprVariableCount { get; }
        string[] GetLambdaExprVariableNames();
        int GetLambdaExprVariableIndex(string variableName);
        void ResetExprExecuteStatus(ExprExecuteRelated related);
        ExprOperand GetExprOperand(ExprExecuteRelated related);
        void SetVariableValue(ExprExecuteRelated related, int variableIndex, object value);
        void ClearVariableValue(ExprExecuteRelated related);
    }
}
