namespace NORTANEX.Antlr4ExprEval.GenerateCode {
using Antlr4.Runtime.Misc;
using IErrorNode = Antlr4.Runtime.Tree.IErrorNode;
using ITerminalNode = Antlr4.Runtime.Tree.ITerminalNode;
using IToken = Antlr4.Runtime.IToken;
using ParserRuleContext = Antlr4.Runtime.ParserRuleContext;

/// <summary>
/// This class provides an empty implementation of <see cref="IExprListener"/>,
/// which can be extended to create a listener which only needs to handle a subset
/// of the available methods.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.6")]
[System.CLSCompliant(false)]
public class ExprBaseListener : IExprListener {
	/// <summary>
	/// Enter a parse tree produced by the <c>PerUnary</c>
	/// labeled alternative in <see cref="ExprParser.unary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPerUnary([NotNull] ExprParser.PerUnaryContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>PerUnary</c>
	/// labeled alternative in <see cref="ExprParser.unary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPerUnary([NotNull] ExprParser.PerUnaryContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>ReflectionValue</c>
	/// labeled alternative in <see cref="ExprParser.unary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterReflectionValue([NotNull] ExprParser.ReflectionValueContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>ReflectionValue</c>
	/// labeled alternative in <see cref="ExprParser.unary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitReflectionValue([NotNull] ExprParser.ReflectionValueContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>ReflectionInstanceMethod</c>
	/// labeled alternative in <see cref="ExprParser.unary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterReflectionInstanceMethod([NotNull] ExprParser.ReflectionInstanceMethodContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>ReflectionInstanceMethod</c>
	/// labeled alternative in <see cref="ExprParser.unary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitReflectionInstanceMethod([NotNull] ExprParser.ReflectionInstanceMethodContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>ReflectionStaticMethod</c>
	/// labeled alternative in <see cref="ExprParser.unary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterReflectionStaticMethod([NotNull] ExprParser.ReflectionStaticMethodContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>ReflectionStaticMethod</c>
	/// labeled alternative in <see cref="ExprParser.unary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitReflectionStaticMethod([NotNull] ExprParser.ReflectionStaticMethodContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>InstanceFunction</c>
	/// labeled alternative in <see cref="ExprParser.unary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterInstanceFunction([NotNull] ExprParser.InstanceFunctionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>InstanceFunction</c>
	/// labeled alternative in <see cref="ExprParser.unary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitInstanceFunction([NotNull] ExprParser.InstanceFunctionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>IndexOperator</c>
	/// labeled alternative in <see cref="ExprParser.unary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIndexOperator([NotNull] ExprParser.IndexOperatorContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>IndexOperator</c>
	/// labeled alternative in <see cref="ExprParser.unary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIndexOperator([NotNull] ExprParser.IndexOperatorContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>MulDivMod</c>
	/// labeled alternative in <see cref="ExprParser.mul"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterMulDivMod([NotNull] ExprParser.MulDivModContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>MulDivMod</c>
	/// labeled alternative in <see cref="ExprParser.mul"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitMulDivMod([NotNull] ExprParser.MulDivModContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>AddSub</c>
	/// labeled alternative in <see cref="ExprParser.add"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAddSub([NotNull] ExprParser.AddSubContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>AddSub</c>
	/// labeled alternative in <see cref="ExprParser.add"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAddSub([NotNull] ExprParser.AddSubContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>BitwiseMove</c>
	/// labeled alternative in <see cref="ExprParser.bwMove"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterBitwiseMove([NotNull] ExprParser.BitwiseMoveContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>BitwiseMove</c>
	/// labeled alternative in <see cref="ExprParser.bwMove"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitBitwiseMove([NotNull] ExprParser.BitwiseMoveContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>SizeComparison</c>
	/// labeled alternative in <see cref="ExprParser.comparison"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterSizeComparison([NotNull] ExprParser.SizeComparisonContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>SizeComparison</c>
	/// labeled alternative in <see cref="ExprParser.comparison"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitSizeComparison([NotNull] ExprParser.SizeComparisonContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>EqualityComparison</c>
	/// labeled alternative in <see cref="ExprParser.equality"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterEqualityComparison([NotNull] ExprParser.EqualityComparisonContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>EqualityComparison</c>
	/// labeled alternative in <see cref="ExprParser.equality"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitEqualityComparison([NotNull] ExprParser.EqualityComparisonContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>BitwiseAnd</c>
	/// labeled alternative in <see cref="ExprParser.bwAnd"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterBitwiseAnd([NotNull] ExprParser.BitwiseAndContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>BitwiseAnd</c>
	/// labeled alternative in <see cref="ExprParser.bwAnd"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitBitwiseAnd([NotNull] ExprParser.BitwiseAndContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>BitwiseXor</c>
	/// labeled alternative in <see cref="ExprParser.bwXor"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterBitwiseXor([NotNull] ExprParser.BitwiseXorContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>BitwiseXor</c>
	/// labeled alternative in <see cref="ExprParser.bwXor"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitBitwiseXor([NotNull] ExprParser.BitwiseXorContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>BitwiseOr</c>
	/// labeled alternative in <see cref="ExprParser.bwOr"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterBitwiseOr([NotNull] ExprParser.BitwiseOrContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>BitwiseOr</c>
	/// labeled alternative in <see cref="ExprParser.bwOr"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitBitwiseOr([NotNull] ExprParser.BitwiseOrContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>And</c>
	/// labeled alternative in <see cref="ExprParser.and"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAnd([NotNull] ExprParser.AndContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>And</c>
	/// labeled alternative in <see cref="ExprParser.and"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAnd([NotNull] ExprParser.AndContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>Or</c>
	/// labeled alternative in <see cref="ExprParser.or"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterOr([NotNull] ExprParser.OrContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>Or</c>
	/// labeled alternative in <see cref="ExprParser.or"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitOr([NotNull] ExprParser.OrContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>NullConalescing</c>
	/// labeled alternative in <see cref="ExprParser.nullConalescing"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterNullConalescing([NotNull] ExprParser.NullConalescingContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>NullConalescing</c>
	/// labeled alternative in <see cref="ExprParser.nullConalescing"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitNullConalescing([NotNull] ExprParser.NullConalescingContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>ConditionalOperator</c>
	/// labeled alternative in <see cref="ExprParser.conditionalExpr"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterConditionalOperator([NotNull] ExprParser.ConditionalOperatorContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>ConditionalOperator</c>
	/// labeled alternative in <see cref="ExprParser.conditionalExpr"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitConditionalOperator([NotNull] ExprParser.ConditionalOperatorContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>SwitchConditionalBranch</c>
	/// labeled alternative in <see cref="ExprParser.conditionalBranch"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterSwitchConditionalBranch([NotNull] ExprParser.SwitchConditionalBranchContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>SwitchConditionalBranch</c>
	/// labeled alternative in <see cref="ExprParser.conditionalBranch"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitSwitchConditionalBranch([NotNull] ExprParser.SwitchConditionalBranchContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>IfElseConditionalBranch</c>
	/// labeled alternative in <see cref="ExprParser.conditionalBranch"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIfElseConditionalBranch([NotNull] ExprParser.IfElseConditionalBranchContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>IfElseConditionalBranch</c>
	/// labeled alternative in <see cref="ExprParser.conditionalBranch"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIfElseConditionalBranch([NotNull] ExprParser.IfElseConditionalBranchContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>SingleTableQuery</c>
	/// labeled alternative in <see cref="ExprParser.queryFunction"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterSingleTableQuery([NotNull] ExprParser.SingleTableQueryContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>SingleTableQuery</c>
	/// labeled alternative in <see cref="ExprParser.queryFunction"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitSingleTableQuery([NotNull] ExprParser.SingleTableQueryContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>JoinTableQuery</c>
	/// labeled alternative in <see cref="ExprParser.queryFunction"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterJoinTableQuery([NotNull] ExprParser.JoinTableQueryContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>JoinTableQuery</c>
	/// labeled alternative in <see cref="ExprParser.queryFunction"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitJoinTableQuery([NotNull] ExprParser.JoinTableQueryContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>SingleTableGroup</c>
	/// labeled alternative in <see cref="ExprParser.groupFunction"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterSingleTableGroup([NotNull] ExprParser.SingleTableGroupContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>SingleTableGroup</c>
	/// labeled alternative in <see cref="ExprParser.groupFunction"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitSingleTableGroup([NotNull] ExprParser.SingleTableGroupContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>SingleLambda</c>
	/// labeled alternative in <see cref="ExprParser.lambda"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterSingleLambda([NotNull] ExprParser.SingleLambdaContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>SingleLambda</c>
	/// labeled alternative in <see cref="ExprParser.lambda"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitSingleLambda([NotNull] ExprParser.SingleLambdaContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>MultiLambda</c>
	/// labeled alternative in <see cref="ExprParser.lambda"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterMultiLambda([NotNull] ExprParser.MultiLambdaContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>MultiLambda</c>
	/// labeled alternative in <see cref="ExprParser.lambda"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitMultiLambda([NotNull] ExprParser.MultiLambdaContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>TypeOf</c>
	/// labeled alternative in <see cref="ExprParser.primary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterTypeOf([NotNull] ExprParser.TypeOfContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>TypeOf</c>
	/// labeled alternative in <see cref="ExprParser.primary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitTypeOf([NotNull] ExprParser.TypeOfContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>StaticFunction</c>
	/// labeled alternative in <see cref="ExprParser.primary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterStaticFunction([NotNull] ExprParser.StaticFunctionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>StaticFunction</c>
	/// labeled alternative in <see cref="ExprParser.primary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStaticFunction([NotNull] ExprParser.StaticFunctionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>Parentheses</c>
	/// labeled alternative in <see cref="ExprParser.primary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterParentheses([NotNull] ExprParser.ParenthesesContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>Parentheses</c>
	/// labeled alternative in <see cref="ExprParser.primary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitParentheses([NotNull] ExprParser.ParenthesesContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>Number</c>
	/// labeled alternative in <see cref="ExprParser.primary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterNumber([NotNull] ExprParser.NumberContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>Number</c>
	/// labeled alternative in <see cref="ExprParser.primary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitNumber([NotNull] ExprParser.NumberContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>String</c>
	/// labeled alternative in <see cref="ExprParser.primary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterString([NotNull] ExprParser.StringContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>String</c>
	/// labeled alternative in <see cref="ExprParser.primary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitString([NotNull] ExprParser.StringContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>TableColumn</c>
	/// labeled alternative in <see cref="ExprParser.primary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterTableColumn([NotNull] ExprParser.TableColumnContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>TableColumn</c>
	/// labeled alternative in <see cref="ExprParser.primary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitTableColumn([NotNull] ExprParser.TableColumnContext context) { }
	/// <summary>
	/// Enter a parse tree produced by the <c>Variable</c>
	/// labeled alternative in <see cref="ExprParser.primary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterVariable([NotNull] ExprParser.VariableContext context) { }
	/// <summary>
	/// Exit a parse tree produced by the <c>Variable</c>
	/// labeled alternative in <see cref="ExprParser.primary"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitVariable([NotNull] ExprParser.VariableContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="ExprParser.program"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterProgram([NotNull] ExprParser.ProgramContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="ExprParser.program"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitProgram([NotNull] ExprParser.ProgramContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="ExprParser.typeimport"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterTypeimport([NotNull] ExprParser.TypeimportContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="ExprParser.typeimport"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitTypeimport([NotNull] ExprParser.TypeimportContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="ExprParser.declare"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterDeclare([NotNull] ExprParser.DeclareContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="ExprParser.declare"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitDeclare([NotNull] ExprParser.DeclareContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="ExprParser.expr"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterExpr([NotNull] ExprParser.ExprContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="ExprParser.expr"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitExpr([NotNull] ExprParser.ExprContext context) { }

	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void EnterEveryRule([NotNull] ParserRuleContext context) { }
	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void ExitEveryRule([NotNull] ParserRuleContext context) { }
	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void VisitTerminal([NotNull] ITerminalNode node) { }
	/// <inheritdoc/>
	/// <remarks>The default implementation does nothing.</remarks>
	public virtual void VisitErrorNode([NotNull] IErrorNode node) { }
}
} // namespace NORTANEX.Antlr4ExprEval.GenerateCode
