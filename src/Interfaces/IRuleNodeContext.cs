/*
 * Extends ANTLR's IRuleNode with a numeric code, the parent's code, a rule type, tip text, and
 * initialization and post-processing hooks that receive the ExprTree.
 */
namespace NORTANEX.Antlr4ExprEval.Interfaces
{
    using Antlr4.Runtime.Tree;

    public interface IRuleNodeContext : IRuleNode
    {
        int ContextCode { get; set; }
        int ParentContextCode { get; }
        RuleNodeContextType RuleType { get; }
        void InitializationProcessing(ExprTree exprTree);
        void PostProcessing(ExprTree exprTree);
        string GetTipText();
    }
}
