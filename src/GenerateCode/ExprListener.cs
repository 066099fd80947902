namespace NORTANEX.Antlr4ExprEval.GenerateCode
{

using Antlr4.Runtime.Misc;
using IParseTreeListener = Antlr4.Runtime.Tree.IParseTreeListener;

/// <summary>
/// This interface defines a complete listener for a parse tree produced by
/// <see cref="ExprParser"/>.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.6")]
[System.CLSCompliant(false)]
public interface IExprListener : IParseTreeListener {
	/// <summary>
	/// Enter a parse tree produced by the <c>perUnary</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterPerUnary([NotNull] ExprParser.PerUnaryContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>perUnary</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitPerUnary([NotNull] ExprParser.PerUnaryContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>reflectionValue</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterReflectionValue([NotNull] ExprParser.ReflectionValueContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>reflectionValue</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitReflectionValue([NotNull] ExprParser.ReflectionValueContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>reflectionInstanceMethod</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterReflectionInstanceMethod([NotNull] ExprParser.ReflectionInstanceMethodContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>reflectionInstanceMethod</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitReflectionInstanceMethod([NotNull] ExprParser.ReflectionInstanceMethodContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>reflectionStaticMethod</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterReflectionStaticMethod([NotNull] ExprParser.ReflectionStaticMethodContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>reflectionStaticMethod</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitReflectionStaticMethod([NotNull] ExprParser.ReflectionStaticMethodContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>instanceFunction</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterInstanceFunction([NotNull] ExprParser.InstanceFunctionContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>instanceFunction</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitInstanceFunction([NotNull] ExprParser.InstanceFunctionContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>indexOperator</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterIndexOperator([NotNull] ExprParser.IndexOperatorContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>indexOperator</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitIndexOperator([NotNull] ExprParser.IndexOperatorContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>mulDivMod</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterMulDivMod([NotNull] ExprParser.MulDivModContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>mulDivMod</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitMulDivMod([NotNull] ExprParser.MulDivModContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>addSub</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAddSub([NotNull] ExprParser.AddSubContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>addSub</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAddSub([NotNull] ExprParser.AddSubContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>bitwiseMove</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBitwiseMove([NotNull] ExprParser.BitwiseMoveContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>bitwiseMove</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBitwiseMove([NotNull] ExprParser.BitwiseMoveContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>sizeComparison</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSizeComparison([NotNull] ExprParser.SizeComparisonContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>sizeComparison</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSizeComparison([NotNull] ExprParser.SizeComparisonContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>equalityComparison</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterEqualityComparison([NotNull] ExprParser.EqualityComparisonContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>equalityComparison</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitEqualityComparison([NotNull] ExprParser.EqualityComparisonContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>bitwiseAnd</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBitwiseAnd([NotNull] ExprParser.BitwiseAndContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>bitwiseAnd</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBitwiseAnd([NotNull] ExprParser.BitwiseAndContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>bitwiseXor</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBitwiseXor([NotNull] ExprParser.BitwiseXorContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>bitwiseXor</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBitwiseXor([NotNull] ExprParser.BitwiseXorContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>bitwiseOr</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterBitwiseOr([NotNull] ExprParser.BitwiseOrContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>bitwiseOr</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitBitwiseOr([NotNull] ExprParser.BitwiseOrContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>and</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAnd([NotNull] ExprParser.AndContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>and</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAnd([NotNull] ExprParser.AndContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>or</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterOr([NotNull] ExprParser.OrContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>or</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitOr([NotNull] ExprParser.OrContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>nullConalescing</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNullConalescing([NotNull] ExprParser.NullConalescingContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>nullConalescing</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNullConalescing([NotNull] ExprParser.NullConalescingContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>conditionalOperator</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterConditionalOperator([NotNull] ExprParser.ConditionalOperatorContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>conditionalOperator</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitConditionalOperator([NotNull] ExprParser.ConditionalOperatorContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>switchConditionalBranch</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSwitchConditionalBranch([NotNull] ExprParser.SwitchConditionalBranchContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>switchConditionalBranch</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSwitchConditionalBranch([NotNull] ExprParser.SwitchConditionalBranchContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>ifElseConditionalBranch</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterIfElseConditionalBranch([NotNull] ExprParser.IfElseConditionalBranchContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>ifElseConditionalBranch</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitIfElseConditionalBranch([NotNull] ExprParser.IfElseConditionalBranchContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>singleTableQuery</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSingleTableQuery([NotNull] ExprParser.SingleTableQueryContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>singleTableQuery</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSingleTableQuery([NotNull] ExprParser.SingleTableQueryContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>joinTableQuery</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterJoinTableQuery([NotNull] ExprParser.JoinTableQueryContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>joinTableQuery</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitJoinTableQuery([NotNull] ExprParser.JoinTableQueryContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>singleTableGroup</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSingleTableGroup([NotNull] ExprParser.SingleTableGroupContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>singleTableGroup</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSingleTableGroup([NotNull] ExprParser.SingleTableGroupContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>singleLambda</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSingleLambda([NotNull] ExprParser.SingleLambdaContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>singleLambda</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSingleLambda([NotNull] ExprParser.SingleLambdaContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>multiLambda</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterMultiLambda([NotNull] ExprParser.MultiLambdaContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>multiLambda</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitMultiLambda([NotNull] ExprParser.MultiLambdaContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>typeOf</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTypeOf([NotNull] ExprParser.TypeOfContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>typeOf</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTypeOf([NotNull] ExprParser.TypeOfContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>staticFunction</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterStaticFunction([NotNull] ExprParser.StaticFunctionContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>staticFunction</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitStaticFunction([NotNull] ExprParser.StaticFunctionContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>parentheses</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterParentheses([NotNull] ExprParser.ParenthesesContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>parentheses</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitParentheses([NotNull] ExprParser.ParenthesesContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>number</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterNumber([NotNull] ExprParser.NumberContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>number</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitNumber([NotNull] ExprParser.NumberContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>string</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterString([NotNull] ExprParser.StringContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>string</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitString([NotNull] ExprParser.StringContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>tableColumn</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTableColumn([NotNull] ExprParser.TableColumnContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>tableColumn</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTableColumn([NotNull] ExprParser.TableColumnContext context);
	/// <summary>
	/// Enter a parse tree produced by the <c>variable</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterVariable([NotNull] ExprParser.VariableContext context);
	/// <summary>
	/// Exit a parse tree produced by the <c>variable</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitVariable([NotNull] ExprParser.VariableContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="ExprParser.program"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterProgram([NotNull] ExprParser.ProgramContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="ExprParser.program"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitProgram([NotNull] ExprParser.ProgramContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="ExprParser.typeimport"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTypeimport([NotNull] ExprParser.TypeimportContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="ExprParser.typeimport"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTypeimport([NotNull] ExprParser.TypeimportContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="ExprParser.declare"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterDeclare([NotNull] ExprParser.DeclareContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="ExprParser.declare"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitDeclare([NotNull] ExprParser.DeclareContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterExpr([NotNull] ExprParser.ExprContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitExpr([NotNull] ExprParser.ExprContext context);
}
} // namespace NORTANEX.Antlr4ExprEval.GenerateCode
