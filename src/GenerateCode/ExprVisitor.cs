namespace NORTANEX.Antlr4ExprEval.GenerateCode
{

using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

/// <summary>
/// This interface defines a complete generic visitor for a parse tree produced
/// by <see cref="ExprParser"/>.
/// </summary>
/// <typeparam name="Result">The return type of the visit operation.</typeparam>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.6")]
[System.CLSCompliant(false)]
public interface IExprVisitor<Result> : IParseTreeVisitor<Result> {
	/// <summary>
	/// Visit a parse tree produced by the <c>perUnary</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitPerUnary([NotNull] ExprParser.PerUnaryContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>reflectionValue</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitReflectionValue([NotNull] ExprParser.ReflectionValueContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>reflectionInstanceMethod</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitReflectionInstanceMethod([NotNull] ExprParser.ReflectionInstanceMethodContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>reflectionStaticMethod</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitReflectionStaticMethod([NotNull] ExprParser.ReflectionStaticMethodContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>instanceFunction</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitInstanceFunction([NotNull] ExprParser.InstanceFunctionContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>indexOperator</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIndexOperator([NotNull] ExprParser.IndexOperatorContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>mulDivMod</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitMulDivMod([NotNull] ExprParser.MulDivModContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>addSub</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAddSub([NotNull] ExprParser.AddSubContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>bitwiseMove</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBitwiseMove([NotNull] ExprParser.BitwiseMoveContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>sizeComparison</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSizeComparison([NotNull] ExprParser.SizeComparisonContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>equalityComparison</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitEqualityComparison([NotNull] ExprParser.EqualityComparisonContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>bitwiseAnd</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBitwiseAnd([NotNull] ExprParser.BitwiseAndContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>bitwiseXor</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBitwiseXor([NotNull] ExprParser.BitwiseXorContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>bitwiseOr</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitBitwiseOr([NotNull] ExprParser.BitwiseOrContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>and</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAnd([NotNull] ExprParser.AndContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>or</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitOr([NotNull] ExprParser.OrContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>nullConalescing</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitNullConalescing([NotNull] ExprParser.NullConalescingContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>conditionalOperator</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitConditionalOperator([NotNull] ExprParser.ConditionalOperatorContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>switchConditionalBranch</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSwitchConditionalBranch([NotNull] ExprParser.SwitchConditionalBranchContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>ifElseConditionalBranch</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitIfElseConditionalBranch([NotNull] ExprParser.IfElseConditionalBranchContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>singleTableQuery</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSingleTableQuery([NotNull] ExprParser.SingleTableQueryContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>joinTableQuery</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitJoinTableQuery([NotNull] ExprParser.JoinTableQueryContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>singleTableGroup</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSingleTableGroup([NotNull] ExprParser.SingleTableGroupContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>singleLambda</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSingleLambda([NotNull] ExprParser.SingleLambdaContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>multiLambda</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitMultiLambda([NotNull] ExprParser.MultiLambdaContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>typeOf</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTypeOf([NotNull] ExprParser.TypeOfContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>staticFunction</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStaticFunction([NotNull] ExprParser.StaticFunctionContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>parentheses</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitParentheses([NotNull] ExprParser.ParenthesesContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>number</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitNumber([NotNull] ExprParser.NumberContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>string</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitString([NotNull] ExprParser.StringContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>tableColumn</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTableColumn([NotNull] ExprParser.TableColumnContext context);
	/// <summary>
	/// Visit a parse tree produced by the <c>variable</c>
	/// labeled alternative in <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitVariable([NotNull] ExprParser.VariableContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="ExprParser.program"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitProgram([NotNull] ExprParser.ProgramContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="ExprParser.typeimport"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTypeimport([NotNull] ExprParser.TypeimportContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="ExprParser.declare"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitDeclare([NotNull] ExprParser.DeclareContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="ExprParser.expr"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitExpr([NotNull] ExprParser.ExprContext context);
}
} // namespace NORTANEX.Antlr4ExprEval.GenerateCode
