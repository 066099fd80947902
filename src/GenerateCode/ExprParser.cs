// Generated from Expr.g4 by ANTLR 4.6.6: the members that the other pieces of ExprParser do not hold.
#pragma warning disable 0162
#pragma warning disable 0219
#pragma warning disable 1591
#pragma warning disable 419

namespace NORTANEX.Antlr4ExprEval.GenerateCode {
using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class ExprParser : Parser {
	/// <summary>
	/// Token type numbers shared with the lexer. Parser code compares lookahead and operator tokens
	/// against these; for example, BitwiseMoveContext tests its operator against LEFT_MOVE.
	/// </summary>
	public const int
		NOT=1, BITWISE_NEGATION=2, ASSIGNMENT=3, MUL=4, DIV=5, ADD=6, SUB=7, MOD=8, 
		EQUAL=9, NOT_EQUAL=10, NOT_EQUAL_EX=11, LARGE_EQUAL=12, SMALL_EQUAL=13, 
		LARGE=14, SMALL=15, AND=16, OR=17, LEFT_MOVE=18, RIGHT_MOVE=19, BITWISE_AND=20, 
		BITWISE_OR=21, BITWISE_XOR=22, LEFT_PARENTHESIS=23, RIGHT_PARENTHESIS=24, 
		LEFT_SQUARE_BRACKET=25, RIGHT_SQUARE_BRACKET=26, DOT=27, SEMICOLON=28, 
		AT=29, COMMA=30, COLON=31, QUESTION_MARK=32, NULL_COALESCING=33, REF_INSTANCE=34, 
		REF_STATIC=35, LAMBDA=36, NUMBER=37, BINARY_NUMBER=38, OCTAL_NUMBER=39, 
		HEXADECIMAL_NUMBER=40, STRING=41, AS=42, IF=43, ELSE=44, SWITCH=45, CASE=46, 
		BREAK=47, DEFAULT=48, AND_EX=49, OR_EX=50, SELECT=51, FROM=52, WHERE=53, 
		GROUPBY=54, IMPORT=55, TYPEOF=56, ID=57, TABLE_COLUMN=58, TABLE_ALL_COLUMN=59, 
		TABLE_RANGE_COLUMN=60, LINE_COMMENT=61, COMMENT=62, WS=63;
	/// <summary>
	/// Rule indexes passed to EnterRule and returned by each context's RuleIndex.
	/// </summary>
	public const int
		RULE_program = 0, RULE_typeimport = 1, RULE_declare = 2, RULE_expr = 3;

	/// <summary>
	/// Builds one name per token type: the literal name if there is one, else the symbolic name,
	/// else "&lt;INVALID&gt;". No entry in the result is null.
	/// </summary>
	private static string[] GenerateTokenNames(IVocabulary vocabulary, int length) {
		string[] tokenNames = new string[length];
		for (int i = 0; i < tokenNames.Length; i++) {
			tokenNames[i] = vocabulary.GetLiteralName(i);
			if (tokenNames[i] == null) {
				tokenNames[i] = vocabulary.GetSymbolicName(i);
			}

			if (tokenNames[i] == null) {
				tokenNames[i] = "<INVALID>";
			}
		}

		return tokenNames;
	}

	/// <summary>
	/// Kept for the older Parser API; it returns the cached tokenNames array.
	/// </summary>
	[System.Obsolete("Use IRecognizer.Vocabulary instead.")]
	public override string[] TokenNames
	{
		get
		{
			return tokenNames;
		}
	}

	[NotNull]
	public override IVocabulary Vocabulary
	{
		get
		{
			return DefaultVocabulary;
		}
	}

	public override string GrammarFileName { get { return "Expr.g4"; } }

	public override string[] RuleNames { get { return ruleNames; } }

	public override string SerializedAtn { get { return _serializedATN; } }

	/// <summary>
	/// Each parser gets its own ParserATNSimulator over _ATN, and prediction during parsing goes
	/// through it as Interpreter.
	/// </summary>
	public ExprParser(ITokenStream input)
		: base(input)
	{
		_interp = new ParserATNSimulator(this,_ATN);
	}
	/// <summary>
	/// Parses the whole input: any number of imports, then any number of declarations, then exactly
	/// one expression. Imports are detected with a single-token test. The declaration loop uses
	/// AdaptivePredict at decision 1 instead of a single-token test.
	/// </summary>
	[RuleVersion(0)]
	public ProgramContext program() {
		// Each rule method creates its context under the current _ctx and State, and returns it
		// even when parsing failed.
		ProgramContext _localctx = new ProgramContext(_ctx, State);
		EnterRule(_localctx, 0, RULE_program);
		int _la;
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			// State numbers record the ATN position so that error reporting and recovery know
			// where the parser stands; they must match the serialized ATN.
			State = 11;
			// Sync lets the error strategy resynchronize before the loop decision when the next
			// token cannot start or follow the loop.
			_errHandler.Sync(this);
			_la = _input.La(1);
			while (_la==IMPORT) {
				{
				{
				State = 8; typeimport();
				}
				}
				State = 13;
				_errHandler.Sync(this);
				_la = _input.La(1);
			}
			State = 17;
			_errHandler.Sync(this);
			_alt = Interpreter.AdaptivePredict(_input,1,_ctx);
			// Alternative 1 means another declare follows; 2 or an invalid prediction ends the
			// loop.
			while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber ) {
				if ( _alt==1 ) {
					{
					{
					State = 14; declare();
					}
					} 
				}
				State = 19;
				_errHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(_input,1,_ctx);
			}
			// Precedence 0 parses a full expression, accepting operators of every level.
			State = 20; expr(0);
			}
		}
		catch (RecognitionException re) {
			// The failure is stored on the context so callers can detect a partial tree. The error
			// strategy then reports it and skips tokens to recover, and the method returns
			// normally.
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			// Calling ExitRule in finally keeps the rule context stack balanced even when an
			// exception other than RecognitionException escapes.
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public TypeimportContext typeimport() {
		TypeimportContext _localctx = new TypeimportContext(_ctx, State);
		EnterRule(_localctx, 2, RULE_typeimport);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 22; Match(IMPORT);
			State = 23; Match(STRING);
			State = 26;
			_errHandler.Sync(this);
			_la = _input.La(1);
			// Only a COMMA right after the first STRING enters the optional second STRING; any
			// other token goes straight to SEMICOLON.
			if (_la==COMMA) {
				{
				State = 24; Match(COMMA);
				State = 25; Match(STRING);
				}
			}

			State = 28; Match(SEMICOLON);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public partial class DeclareContext : ParserRuleContext, IRuleNodeContext {
		#region implement
		/// <summary>
		/// Both codes start at -1 until something assigns them through the setters.
		/// </summary>
		protected int _contextCode = -1;
		protected int _declareCode = -1;
		protected internal string _idString;
		/// <summary>
		/// Filled by InitializationProcessing; both stay null until it runs.
		/// </summary>
		protected internal ExprContext _rootExprContext;

		public int ContextCode
		{
			get { return this._contextCode; }
			set { this._contextCode = value; }
		}
		public int DeclareCode
		{
			get { return this._declareCode; }
			set { this._declareCode = value; }
		}
		public string IDString => this._idString;
		/// <summary>
		/// Returns -1 when the parent is missing or is not an IRuleNodeContext; otherwise returns
		/// the parent's ContextCode, which may itself still be -1.
		/// </summary>
		public int ParentContextCode => (this.parent as IRuleNodeContext)?.ContextCode ?? -1;
		public RuleNodeContextType RuleType => RuleNodeContextType.Declare;

		public virtual string GetTipText() => this.GetText();

		/// <summary>
		/// Caches the ID token text and the expression child for later reads through IDString and
		/// _rootExprContext.
		/// </summary>
		public virtual void InitializationProcessing(ExprTree exprTree)
		{
			this._idString = this.ID().Symbol.Text;
			this._rootExprContext = this.expr();
		}
		public virtual void PostProcessing(ExprTree exprTree)
		{
		}
		#endregion

		public ITerminalNode ID() { return GetToken(ExprParser.ID, 0); }
		public ITerminalNode ASSIGNMENT() { return GetToken(ExprParser.ASSIGNMENT, 0); }
		public ExprContext expr() {
			return GetRuleContext<ExprContext>(0);
		}
		public ITerminalNode SEMICOLON() { return GetToken(ExprParser.SEMICOLON, 0); }
		public DeclareContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_declare; } }
		/// <summary>
		/// Listeners that are not an IExprListener are ignored for this node.
		/// </summary>
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterDeclare(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitDeclare(this);
		}
		/// <summary>
		/// Visitors that are not an IExprVisitor fall back to visiting the children.
		/// </summary>
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDeclare(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public DeclareContext declare() {
		DeclareContext _localctx = new DeclareContext(_ctx, State);
		EnterRule(_localctx, 4, RULE_declare);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 30; Match(ID);
			State = 31; Match(ASSIGNMENT);
			State = 32; expr(0);
			State = 33; Match(SEMICOLON);
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public partial class ExprContext : ParserRuleContext, IRuleNodeContext {
		#region implement
		/// <summary>
		/// Both codes stay -1 until assigned through ContextCode and ExprCode.
		/// </summary>
		protected int _contextCode = -1;
		protected int _exprCode = -1;

		public int ContextCode
		{
			get { return this._contextCode; }
			set { this._contextCode = value; }
		}
		public int ExprCode
		{
			get { return this._exprCode; }
			set { this._exprCode = value; }
		}
		public int ParentContextCode => (this.parent as IRuleNodeContext)?.ContextCode ?? -1;
		public RuleNodeContextType RuleType => RuleNodeContextType.Expr;
		/// <summary>
		/// Labeled subclasses override this with their own type; Unknown marks a context that has
		/// none.
		/// </summary>
		public virtual ExprContextType ContextType => ExprContextType.Unknown;
		public virtual bool IsConstantExprContext => false;

		public virtual string GetTipText() => this.GetText();

		public virtual void InitializationProcessing(ExprTree exprTree)
		{
		}
		public virtual void PostProcessing(ExprTree exprTree)
		{
		}

		/// <summary>
		/// Subclasses override this with their own evaluation. The base records a bare Exception on
		/// operand and returns false, which is the same failure signal every evaluation uses.
		/// </summary>
		public virtual bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			//没有标签的表达式无法求值
			operand.SetException(new Exception(), related);
			return false;
		}

		/// <summary>
		/// 两个数字按Int64计算（位运算）
		/// </summary>
		protected static bool ExecuteInt64Operate(ExprExecuteRelated related, ExprOperand operand, ExprContext leftExprContext, ExprContext rightExprContext, Func<long, long, long> operate)
		{
			// Evaluates the left side fully before the right; if the left fails or is not a
			// number, the right is never evaluated. Non-integer numbers go through
			// Convert.ToInt64, which rounds halves to even (2.5 becomes 2, 3.5 becomes 4), and
			// true becomes 1. Values outside the long range throw OverflowException, which is
			// caught and recorded on operand.
			try
			{
				var leftExprOperand = related.GetExprOperand(leftExprContext);
				related._implement.ExecuteExpr(related, leftExprOperand);
				// A failed child has already recorded its own error, so this only returns false.
				if (leftExprOperand.ExecuteStatus != ExprExecuteStatus.Success)
				{
					return false;
				}
				if (!CalcUtil.IsNumber(leftExprOperand.Value))
				{
					operand.SetException(new Exception(), related);
					return false;
				}

				var rightExprOperand = related.GetExprOperand(rightExprContext);
				related._implement.ExecuteExpr(related, rightExprOperand);
				if (rightExprOperand.ExecuteStatus != ExprExecuteStatus.Success)
				{
					return false;
				}
				if (!CalcUtil.IsNumber(rightExprOperand.Value))
				{
					operand.SetException(new Exception(), related);
					return false;
				}

				// The result is always a long; for example, 6 ^ 3 gives 5 as a long.
				operand.SetValue(operate(Convert.ToInt64(leftExprOperand.Value), Convert.ToInt64(rightExprOperand.Value)));
				return true;
			}
			catch (Exception ex)
			{
				operand.SetException(ex, related);
				return false;
			}
		}

		/// <summary>
		/// Walks up through ExprContext parents only, so the search stops at the first parent that
		/// is not an expression, such as a DeclareContext. It starts at the parent, so passing this
		/// context itself returns false.
		/// </summary>
		public bool IsAncestorExprContext(ExprContext ancestorExprContext)
		{
			var parentExprContext = this.parent as ExprContext;
			while (parentExprContext != null)
			{
				if (parentExprContext == ancestorExprContext)
				{
					return true;
				}
				parentExprContext = parentExprContext.parent as ExprContext;
			}
			return false;
		}
		#endregion

		public ExprContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_expr; } }
	 
		/// <summary>
		/// The parameterless form lets the labeled subclasses build themselves from a plain
		/// ExprContext through CopyFrom.
		/// </summary>
		public ExprContext() { }
		/// <summary>
		/// Defers to the runtime's ParserRuleContext.CopyFrom. Each labeled subclass constructor
		/// calls this to take over a plain ExprContext.
		/// </summary>
		public virtual void CopyFrom(ExprContext context) {
			base.CopyFrom(context);
		}
	}
	public partial class BitwiseXorContext : ExprContext {
		#region implement
		protected ExprContext _leftExprContext;
		protected ExprContext _rightExprContext;

		public override ExprContextType ContextType => ExprContextType.BitwiseXor;

		/// <summary>
		/// Assumes exactly two expr children, left then right in source order. It must run before
		/// DefaultImplement, which reads these fields.
		/// </summary>
		public override void InitializationProcessing(ExprTree exprTree)
		{
			var exprs = this.expr();
			this._leftExprContext = exprs[0];
			this._rightExprContext = exprs[1];
		}

		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			// XOR of both sides as a long; for example, 12 ^ 10 gives 6.
			return ExecuteInt64Operate(related, operand, this._leftExprContext, this._rightExprContext, (left, right) => left ^ right);
		}
		#endregion

		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode BITWISE_XOR() { return GetToken(ExprParser.BITWISE_XOR, 0); }
		public BitwiseXorContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterBitwiseXor(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitBitwiseXor(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitBitwiseXor(this);
			else return visitor.VisitChildren(this);
		}
	}
	public partial class BitwiseAndContext : ExprContext {
		#region implement
		protected ExprContext _leftExprContext;
		protected ExprContext _rightExprContext;

		public override ExprContextType ContextType => ExprContextType.BitwiseAnd;

		/// <summary>
		/// Caches both operands in source order for DefaultImplement, as BitwiseXorContext does.
		/// </summary>
		public override void InitializationProcessing(ExprTree exprTree)
		{
			var exprs = this.expr();
			this._leftExprContext = exprs[0];
			this._rightExprContext = exprs[1];
		}

		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			// 12 & 10 gives 8. A true operand counts as 1, so true & 3 gives 1.
			return ExecuteInt64Operate(related, operand, this._leftExprContext, this._rightExprContext, (left, right) => left & right);
		}
		#endregion

		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode BITWISE_AND() { return GetToken(ExprParser.BITWISE_AND, 0); }
		public BitwiseAndContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterBitwiseAnd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitBitwiseAnd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitBitwiseAnd(this);
			else return visitor.VisitChildren(this);
		}
	}
	public partial class ConditionalOperatorContext : ExprContext {
		/// <summary>
		/// Children come back in source order, separated by the QUESTION_MARK and COLON tokens.
		/// </summary>
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode QUESTION_MARK() { return GetToken(ExprParser.QUESTION_MARK, 0); }
		public ITerminalNode COLON() { return GetToken(ExprParser.COLON, 0); }
		public ConditionalOperatorContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterConditionalOperator(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitConditionalOperator(this);
		}
	}
	public partial class AndContext : ExprContext {
		#region implement
		protected ExprContext _leftExprContext;
		protected ExprContext _rightExprContext;

		public override ExprContextType ContextType => ExprContextType.And;

		/// <summary>
		/// Same caching as in the bitwise contexts. This context exposes both AND and AND_EX
		/// tokens.
		/// </summary>
		public override void InitializationProcessing(ExprTree exprTree)
		{
			var exprs = this.expr();
			this._leftExprContext = exprs[0];
			this._rightExprContext = exprs[1];
		}

		/// <summary>
		/// Short-circuit logical and that yields int 1 or 0. A zero or false left side returns 0
		/// without evaluating the right side, so 0 and a failing right side still succeeds with 0,
		/// while 2 and 3 gives 1. Each side must be a number or bool; otherwise a bare Exception is
		/// recorded.
		/// </summary>
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			try
			{
				var leftExprOperand = related.GetExprOperand(this._leftExprContext);
				related._implement.ExecuteExpr(related, leftExprOperand);
				if (leftExprOperand.ExecuteStatus != ExprExecuteStatus.Success)
				{
					return false;
				}
				if (!CalcUtil.IsNumber(leftExprOperand.Value))
				{
					operand.SetException(new Exception(), related);
					return false;
				}
				// Any non-zero number, or true, counts as true through CalcUtil.IsTrue.
				if (!CalcUtil.IsTrue(leftExprOperand.Value))
				{
					operand.SetValue(0);
					return true;
				}

				var rightExprOperand = related.GetExprOperand(this._rightExprContext);
				related._implement.ExecuteExpr(related, rightExprOperand);
				if (rightExprOperand.ExecuteStatus != ExprExecuteStatus.Success)
				{
					return false;
				}
				if (!CalcUtil.IsNumber(rightExprOperand.Value))
				{
					operand.SetException(new Exception(), related);
					return false;
				}

				// Once the left side is true, the right side alone decides the result.
				operand.SetValue(CalcUtil.IsTrue(rightExprOperand.Value) ? 1 : 0);
				return true;
			}
			catch (Exception ex)
			{
				operand.SetException(ex, related);
				return false;
			}
		}
		#endregion

		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode AND() { return GetToken(ExprParser.AND, 0); }
		public ITerminalNode AND_EX() { return GetToken(ExprParser.AND_EX, 0); }
		public AndContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterAnd(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitAnd(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAnd(this);
			else return visitor.VisitChildren(this);
		}
	}
	public partial class BitwiseOrContext : ExprContext {
		#region implement
		protected ExprContext _leftExprContext;
		protected ExprContext _rightExprContext;

		public override ExprContextType ContextType => ExprContextType.BitwiseOr;

		public override void InitializationProcessing(ExprTree exprTree)
		{
			var exprs = this.expr();
			this._leftExprContext = exprs[0];
			this._rightExprContext = exprs[1];
		}

		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			return ExecuteInt64Operate(related, operand, this._leftExprContext, this._rightExprContext, (left, right) => left | right);
		}
		#endregion

		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode BITWISE_OR() { return GetToken(ExprParser.BITWISE_OR, 0); }
		public BitwiseOrContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterBitwiseOr(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitBitwiseOr(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitBitwiseOr(this);
			else return visitor.VisitChildren(this);
		}
	}
	public partial class BitwiseMoveContext : ExprContext {
		#region implement
		protected ExprContext _leftExprContext;
		protected ExprContext _rightExprContext;
		/// <summary>
		/// Token type of the operator, cached from operate so that DefaultImplement never reads the
		/// token itself.
		/// </summary>
		protected int _operateType;

		public override ExprContextType ContextType => ExprContextType.BitwiseMove;

		public override void InitializationProcessing(ExprTree exprTree)
		{
			var exprs = this.expr();
			this._leftExprContext = exprs[0];
			this._rightExprContext = exprs[1];
			this._operateType = this.operate.Type;
		}

		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			// LEFT_MOVE shifts left; any other operator type shifts right. The count is cast to
			// int, and C# masks a long shift count to its low six bits, so 1 shifted left by 65
			// gives 2. Right shifts keep the sign, so -8 shifted right by 1 gives -4.
			if (this._operateType == ExprParser.LEFT_MOVE)
			{
				return ExecuteInt64Operate(related, operand, this._leftExprContext, this._rightExprContext, (left, right) => left << (int)right);
			}
			return ExecuteInt64Operate(related, operand, this._leftExprContext, this._rightExprContext, (left, right) => left >> (int)right);
		}
		#endregion

		public IToken operate;
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode RIGHT_MOVE() { return GetToken(ExprParser.RIGHT_MOVE, 0); }
		public ITerminalNode LEFT_MOVE() { return GetToken(ExprParser.LEFT_MOVE, 0); }
		public BitwiseMoveContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterBitwiseMove(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitBitwiseMove(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitBitwiseMove(this);
			else return visitor.VisitChildren(this);
		}
	}
	public partial class AddSubContext : ExprContext {
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode ADD() { return GetToken(ExprParser.ADD, 0); }
		public ITerminalNode SUB() { return GetToken(ExprParser.SUB, 0); }
		/// <summary>
		/// Exposes both ADD and SUB accessors; only the token that was actually matched is
		/// non-null.
		/// </summary>
		public AddSubContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterAddSub(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitAddSub(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAddSub(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// The parameterless entry forwards to the precedence-aware expr at level 0, the lowest, so the
	/// full expression is parsed.
	/// </summary>
	[RuleVersion(0)]
	public ExprContext expr() {
		return expr(0);
	}

}
} // namespace NORTANEX.Antlr4ExprEval.GenerateCode
