/*
 * Defines parse-tree node classes for an expression grammar; each caches data from its tokens and
 * children once, then computes its own value at run time. Setup runs in two hooks:
 * InitializationProcessing reads tokens such as names and literals, and PostProcessing (where
 * overridden) gathers child contexts or descendant lists from the ExprTree. At run time
 * DefaultImplement asks related for a child's ExprOperand, runs related._implement.ExecuteExpr on
 * it, checks ExecuteStatus, and then writes the result or an exception into this node's operand.
 * Lambda nodes keep their variable slots in related, addressed by LambdaExprCode, and can reset
 * the operands of their non-constant descendants. Function nodes look up a handler by name through
 * related._functionCaller and fall back to an external-function event when none is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval.GenerateCode {
public partial class ExprParser : Parser {
	public partial class ConditionalOperatorContext : ExprContext {
		/// <summary>
		/// Child expressions in source order: the condition, the branch used when it is true, and
		/// the branch used when it is false.
		/// </summary>
		protected ExprContext _conditionExprContext;
		protected ExprContext _trueExprContext;
		protected ExprContext _falseExprContext;
		public override ExprContextType ContextType => ExprContextType.ConditionalOperator;

		public override void InitializationProcessing(ExprTree exprTree)
		{
			// Relies on the grammar giving exactly three expr children; fewer would make the
			// indexing below throw.
			var exprs= this.expr();
			this._conditionExprContext= exprs[0];
			this._trueExprContext= exprs[1];
			this._falseExprContext= exprs[2];
		}

		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			try
			{
				// Only the condition is evaluated here; afterwards only the chosen branch runs, so
				// the other branch's side effects or errors never occur.
				var conditionExprOperand=related.GetExprOperand(this._conditionExprContext);
				related._implement.ExecuteExpr(related,conditionExprOperand);
				// A failed condition returns false without touching this node's operand; the
				// failure status stays on the child operand.
				if(conditionExprOperand.ExecuteStatus!=ExprExecuteStatus.Success)
				{
					return false;
				}
				// A non-numeric condition, such as a string, is rejected by recording a
				// message-less exception on this node.
				if(!CalcUtil.IsNumber(conditionExprOperand.Value))
				{
					operand.SetException(new Exception(),related);
					return false;
				}

				// CalcUtil.IsTrue on the numeric condition picks which child's operand is fetched
				// and executed.
				var resultExprOperand=related.GetExprOperand(CalcUtil.IsTrue(conditionExprOperand.Value)?this._trueExprContext:this._falseExprContext);
				related._implement.ExecuteExpr(related,resultExprOperand);
				if(resultExprOperand.ExecuteStatus!=ExprExecuteStatus.Success)
				{
					return false;
				}

				// The branch value is passed through unchanged, so it keeps its runtime type.
				operand.SetValue(resultExprOperand.Value);
				return true;
			}
			catch(Exception ex)
			{
				// Exceptions thrown anywhere during evaluation are stored on this node's operand
				// instead of propagating, and the method reports false.
				operand.SetException(ex,related);
				return false;
			}
		}
		/// <summary>
		/// Uses the typed VisitConditionalOperator only when the visitor implements IExprVisitor;
		/// any other visitor just walks the children.
		/// </summary>
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitConditionalOperator(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Evaluates an equality or inequality between two child expressions and produces the integer 1
	/// or 0 rather than a bool.
	/// </summary>
	public class EqualityComparisonContext : ExprContext {
		protected ExprContext _leftExprContext;
		protected ExprContext _rightExprContext;
		/// <summary>
		/// True only for the EQUAL token; NOT_EQUAL and NOT_EQUAL_EX both leave it false, so the
		/// two not-equal spellings behave the same.
		/// </summary>
		protected bool _isEqualOperateType;
		public IToken operate;
		public override ExprContextType ContextType => ExprContextType.EqualityComparison;

		public override void InitializationProcessing(ExprTree exprTree)
		{
			var exprs= this.expr();
			this._leftExprContext= exprs[0];
			this._rightExprContext= exprs[1];

			// operate must already be set by the parser when initialization runs, because its
			// token type is read here.
			this._isEqualOperateType=this.operate.Type==ExprParser.EQUAL;
		}

		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			try
			{
				// Both sides are always evaluated, left first and then right; there is no
				// short-circuit, and a failure on the left stops before the right runs.
				var leftExprOperand=related.GetExprOperand(this._leftExprContext);
				related._implement.ExecuteExpr(related,leftExprOperand);
				if(leftExprOperand.ExecuteStatus!=ExprExecuteStatus.Success)
				{
					return false;
				}
				var rightExprOperand=related.GetExprOperand(this._rightExprContext);
				related._implement.ExecuteExpr(related,rightExprOperand);
				if(rightExprOperand.ExecuteStatus!=ExprExecuteStatus.Success)
				{
					return false;
				}

				// What counts as equal, including across different value types, is decided
				// entirely by ExprOperand.EqualValue.
				var isEqualValue=ExprOperand.EqualValue(leftExprOperand,rightExprOperand);

				// Comparing the operator kind with the equality result gives both operators from
				// one line: for != with differing values, false==false yields 1; with equal
				// values, false==true yields 0; for == with equal values, true==true yields 1.
				operand.SetValue(this._isEqualOperateType==isEqualValue?1:0);//只有两个值状态是相同的才能相等或不相等

				return true;
			}
			catch(Exception ex)
			{
				operand.SetException(ex,related);
				return false;
			}
		}

		/// <summary>
		/// Returns the expr children in source order; InitializationProcessing takes the first two
		/// as left and right.
		/// </summary>
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode EQUAL() { return GetToken(ExprParser.EQUAL, 0); }
		public ITerminalNode NOT_EQUAL() { return GetToken(ExprParser.NOT_EQUAL, 0); }
		public ITerminalNode NOT_EQUAL_EX() { return GetToken(ExprParser.NOT_EQUAL_EX, 0); }
		public EqualityComparisonContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterEqualityComparison(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitEqualityComparison(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitEqualityComparison(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Handles a call written on an instance expression: the first expr child is the instance and
	/// the remaining ones are the call's arguments.
	/// </summary>
	public class InstanceFunctionContext : ExprContext {
		protected string _funcName;
		protected ExprContext _instanceExprContext;
		protected ExprContext[] _paramExprContexts;


		public override ExprContextType ContextType => ExprContextType.InstanceFunction;
		public override void InitializationProcessing(ExprTree exprTree)
		{
			// Only the function name is captured at initialization; the expression children are
			// split in PostProcessing.
			this._funcName=this.ID().Symbol.Text;
		}
		public override void PostProcessing(ExprTree exprTree)
		{
			// For a call with an instance and two arguments, exprs has length 3, paramCount is 2,
			// and the argument array holds exprs[1] and exprs[2]. With no arguments, paramCount is
			// 0, the array is empty, and the copy is skipped.
			ExprContext[] exprs=this.expr();
			this._instanceExprContext=exprs[0];
			int paramCount=exprs.Length-1;
			this._paramExprContexts=new ExprContext[paramCount];
			if(paramCount!=0)
			{
				Array.Copy(exprs,1,this._paramExprContexts,0,paramCount);
			}
		}
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			try
			{
				// The lookup uses the name alone, not the type of the instance, so it is done
				// before the instance is evaluated.
				var instanceFunction=related._functionCaller.GetInstanceFunction(this._funcName);
				if(instanceFunction==null)//未找到实例函数，交给外部函数事件（参数中第一个为实例）
				{
					// The event gets this.expr(), the full child list with the instance first,
					// rather than _paramExprContexts, and the instance is not evaluated
					// beforehand; the handler's return value becomes this method's result.
					return related.OnExtFunctionExecuteEvent(new ExtFunctionExecuteEventArgs(this._funcName,related,operand,this.expr()));
				}

				// The instance is evaluated only when a registered function exists, and its
				// failure stops the call before any argument is touched.
				var instanceExprOperand=related.GetExprOperand(this._instanceExprContext);
				related._implement.ExecuteExpr(related,instanceExprOperand);
				if(instanceExprOperand.ExecuteStatus!=ExprExecuteStatus.Success)//对象求值失败
				{
					return false;
				}

				// Arguments are handed over as unevaluated contexts, so the function decides
				// whether and when to execute them. The result goes to the operand that related
				// holds for this node.
				return instanceFunction.ExecuteInstanceFunction(this._funcName,instanceExprOperand,related,related.GetExprOperand(this),this._paramExprContexts);
			}
			catch(Exception ex)
			{
				operand.SetException(ex,related);
				return false;
			}
		}

		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode DOT() { return GetToken(ExprParser.DOT, 0); }
		public ITerminalNode ID() { return GetToken(ExprParser.ID, 0); }
		public ITerminalNode LEFT_PARENTHESIS() { return GetToken(ExprParser.LEFT_PARENTHESIS, 0); }
		public ITerminalNode RIGHT_PARENTHESIS() { return GetToken(ExprParser.RIGHT_PARENTHESIS, 0); }
		public ITerminalNode[] COMMA() { return GetTokens(ExprParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(ExprParser.COMMA, i);
		}
		public InstanceFunctionContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterInstanceFunction(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitInstanceFunction(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitInstanceFunction(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// A lambda with a parenthesised list of zero or more variable names and a single body
	/// expression; its variable values live in related, not in this node.
	/// </summary>
	public class MultiLambdaContext : ExprContext, ILambdaExprContext {
		/// <summary>
		/// Names in declaration order; a name's position in this array is its slot index in
		/// related.
		/// </summary>
		protected string[] _lambdaExprVariableNames;
		protected int _lambdaExprVariableCount;
		/// <summary>
		/// Non-constant descendants of this lambda, gathered in PostProcessing so their cached
		/// operands can be reset together.
		/// </summary>
		protected ExprContext[] _posterityExprContexts;

		protected ExprContext _childExprContext;


		public override ExprContextType ContextType => ExprContextType.MultiLambda;
		/// <summary>
		/// Stays -1 until assigned; ClearVariableValue uses it directly as an index into
		/// related._lambdaVariableValuesArray, so it must be set before that call.
		/// </summary>
		protected int _lambdaExprCode=-1;
		public int LambdaExprCode
		{
			get { return this._lambdaExprCode; }
			set { this._lambdaExprCode = value; }
		}
		public int LambdaExprVariableCount => this._lambdaExprVariableCount;
		public string[] GetLambdaExprVariableNames()
		{
			return this._lambdaExprVariableNames;
		}
		/// <summary>
		/// Array.IndexOf gives -1 for an unknown name, and the first position when a name appears
		/// twice.
		/// </summary>
		public int GetLambdaExprVariableIndex(string variableName)
		{
			return Array.IndexOf<string>(this._lambdaExprVariableNames, variableName);
		}
		public override void InitializationProcessing(ExprTree exprTree)
		{
			var ids= this.ID();
			// For a lambda whose list names a and b, the count is 2 and the names array becomes
			// ["a","b"]; an empty list gives 0 and an empty array.
			this._lambdaExprVariableCount= ids == null?0: ids.Length;

			this._lambdaExprVariableNames=new string[this._lambdaExprVariableCount];
			for(int i=0;i<this._lambdaExprVariableCount;i++)
			{
				this._lambdaExprVariableNames[i]=ids[i].Symbol.Text;
			}
		}
		/// <summary>
		/// Overwrites one slot through Reset(value); variableIndex is expected to come from
		/// GetLambdaExprVariableIndex.
		/// </summary>
		public void SetVariableValue(ExprExecuteRelated related, int variableIndex, object value)
		{
			related.GetLambdaVariableValue(this, variableIndex).Reset(value);
		}
		/// <summary>
		/// Resets every slot that related holds for this lambda's code, not just those set since
		/// the last clear.
		/// </summary>
		public void ClearVariableValue(ExprExecuteRelated related)
		{
			var variableValues= related._lambdaVariableValuesArray[this._lambdaExprCode];
			foreach(var item in variableValues)
			{
				item.Reset();
			}

		}

		public override void PostProcessing(ExprTree exprTree)
		{
			// The lambda has one expr child, its body.
			this._childExprContext=this.expr();

			// Constant descendants are left out of the list, so their stored values are not reset
			// by ResetExprExecuteStatus.
			this._posterityExprContexts=exprTree.GetPosterityNoConstExprContexts(this).ToArray();
		}

		/// <summary>
		/// Resets this node's operand and every non-constant descendant's operand, so the body can
		/// be executed again from a clean state after new variable values are set.
		/// </summary>
		public void ResetExprExecuteStatus(ExprExecuteRelated related)
		{
			related.GetExprOperand(this).Reset();

			foreach(var item in this._posterityExprContexts)
			{
				related.GetExprOperand(item).Reset();
			}
		}
		public ExprOperand GetExprOperand(ExprExecuteRelated related)
		{
			return related.GetExprOperand(this);
		}


		/// <summary>
		/// Runs the body once with whatever variable values are currently set. There is no
		/// try/catch here, and on failure a fresh message-less exception is recorded on this node,
		/// not the child's.
		/// </summary>
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			var child= related.GetExprOperand(this._childExprContext);
			related._implement.ExecuteExpr(related,child);
			if(child.ExecuteStatus==ExprExecuteStatus.Success)
			{
				operand.SetValue(child.Value);
				return true;
			}
			else
			{
				operand.SetException(new Exception(),related);
				return false;
			}
		}
		public ITerminalNode LEFT_PARENTHESIS() { return GetToken(ExprParser.LEFT_PARENTHESIS, 0); }
		public ITerminalNode RIGHT_PARENTHESIS() { return GetToken(ExprParser.RIGHT_PARENTHESIS, 0); }
		public ITerminalNode LAMBDA() { return GetToken(ExprParser.LAMBDA, 0); }
		public ExprContext expr() {
			return GetRuleContext<ExprContext>(0);
		}
		public ITerminalNode[] ID() { return GetTokens(ExprParser.ID); }
		public ITerminalNode ID(int i) {
			return GetToken(ExprParser.ID, i);
		}
		public ITerminalNode[] COMMA() { return GetTokens(ExprParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(ExprParser.COMMA, i);
		}
		public MultiLambdaContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterMultiLambda(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitMultiLambda(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitMultiLambda(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Root rule of a parse: an optional series of typeimport and declare children plus one expr.
	/// It has no setup work of its own.
	/// </summary>
	public class ProgramContext : ParserRuleContext, IRuleNodeContext {
		/// <summary>
		/// Stays -1 until assigned a code.
		/// </summary>
		protected int _contextCode=-1;

		public int ContextCode
		{
			get { return this._contextCode; }
			set { this._contextCode = value; }
		}
		/// <summary>
		/// The root has no parent node, so this is fixed at -1.
		/// </summary>
		public int ParentContextCode => -1;
		public RuleNodeContextType RuleType => RuleNodeContextType.Program;

		public virtual string GetTipText() => this.GetText();

		public virtual void InitializationProcessing(ExprTree exprTree)
		{
		}
		public virtual void PostProcessing(ExprTree exprTree)
		{
		}

		public ExprContext expr() {
			return GetRuleContext<ExprContext>(0);
		}
		public TypeimportContext[] typeimport() {
			return GetRuleContexts<TypeimportContext>();
		}
		public TypeimportContext typeimport(int i) {
			return GetRuleContext<TypeimportContext>(i);
		}
		public DeclareContext[] declare() {
			return GetRuleContexts<DeclareContext>();
		}
		public DeclareContext declare(int i) {
			return GetRuleContext<DeclareContext>(i);
		}
		public ProgramContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_program; } }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterProgram(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitProgram(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitProgram(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// A numeric literal node. It is marked constant, so lambdas leave it out of the descendants
	/// they reset, and its value is parsed once in InitializationProcessing.
	/// </summary>
	public class NumberContext : ExprContext {
		public override bool IsConstantExprContext => true;
		/// <summary>
		/// Holds a boxed int, long, decimal, uint or ulong depending on the token; for any other
		/// token type the default case leaves it null.
		/// </summary>
		protected object _numberValue;
		public IToken operate;
		public override ExprContextType ContextType => ExprContextType.Number;

		public override void InitializationProcessing(ExprTree exprTree)
		{
			int numberType=this.operate.Type;
			switch(numberType)
			{
				case ExprParser.NUMBER:
				{
					string numberString=this.operate.Text;
					// Any decimal text containing '.' is parsed as decimal with the invariant
					// culture, so "1.5" gives 1.5m regardless of locale.
					if(numberString.Contains('.'))
					{
						this._numberValue=Convert.ToDecimal(numberString, System.Globalization.CultureInfo.InvariantCulture);
					}
					else
					{
						// Integers narrow to int when they fit: "123" gives int 123, while
						// "3000000000" exceeds int.MaxValue and stays a long.
						long int64Value=Convert.ToInt64(numberString);
						if(Math.Abs(int64Value)<=int.MaxValue)
						{
							this._numberValue=Convert.ToInt32(int64Value);
						}
						else
						{
							this._numberValue=int64Value;
						}
					}
					break;
				}
				case ExprParser.HEXADECIMAL_NUMBER:
				{
					// The text is passed whole, because Convert.ToUInt64 in base 16 accepts a 0x
					// prefix. For 0xFF this gives uint 255; 0x100000000 exceeds uint.MaxValue and
					// stays a ulong.
					ulong uInt64Value=Convert.ToUInt64(this.operate.Text,16);
					if(uInt64Value<=uint.MaxValue)
					{
						this._numberValue=Convert.ToUInt32(uInt64Value);
					}
					else
					{
						this._numberValue=uInt64Value;
					}
					break;
				}
				case ExprParser.BINARY_NUMBER:
				{
					string numberString=this.operate.Text;
					// The first two characters, the prefix, are cut off because Convert does not
					// accept them in base 2; digits 101 after the prefix give 5u.
					ulong uInt64Value=Convert.ToUInt64(numberString.Substring(2,numberString.Length-2),2);
					if(uInt64Value<=uint.MaxValue)
					{
						this._numberValue=Convert.ToUInt32(uInt64Value);
					}
					else
					{
						this._numberValue=uInt64Value;
					}
					break;
				}
				case ExprParser.OCTAL_NUMBER:
				{
					string numberString=this.operate.Text;
					// The prefix is stripped in the same way for base 8; digits 17 after the
					// prefix give 15u.
					ulong uInt64Value=Convert.ToUInt64(numberString.Substring(2,numberString.Length-2),8);
					if(uInt64Value<=uint.MaxValue)
					{
						this._numberValue=Convert.ToUInt32(uInt64Value);
					}
					else
					{
						this._numberValue=uInt64Value;
					}
					break;
				}
				default:
					break;
			}
		}

		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			// Returns the value parsed at initialization; nothing is parsed at run time.
			operand.SetValue(this._numberValue);
			return true;
		}
		public ITerminalNode HEXADECIMAL_NUMBER() { return GetToken(ExprParser.HEXADECIMAL_NUMBER, 0); }
		public ITerminalNode OCTAL_NUMBER() { return GetToken(ExprParser.OCTAL_NUMBER, 0); }
		public ITerminalNode BINARY_NUMBER() { return GetToken(ExprParser.BINARY_NUMBER, 0); }
		public ITerminalNode NUMBER() { return GetToken(ExprParser.NUMBER, 0); }
		public NumberContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterNumber(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitNumber(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitNumber(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// A lambda with exactly one unparenthesised variable, so it always has a single slot at index
	/// 0.
	/// </summary>
	public class SingleLambdaContext : ExprContext, ILambdaExprContext {
		protected string[] _lambdaExprVariableNames;
		protected ExprContext[] _posterityExprContexts;

		protected ExprContext _childExprContext;


		public override ExprContextType ContextType => ExprContextType.SingleLambda;
		protected int _lambdaExprCode=-1;
		public int LambdaExprCode
		{
			get { return this._lambdaExprCode; }
			set { this._lambdaExprCode = value; }
		}
		public int LambdaExprVariableCount => 1;
		public string[] GetLambdaExprVariableNames()
		{
			return this._lambdaExprVariableNames;
		}
		public override void InitializationProcessing(ExprTree exprTree)
		{
			// The single ID token becomes the only variable name.
			this._lambdaExprVariableNames=new []{this.ID().Symbol.Text};
		}
		public int GetLambdaExprVariableIndex(string variableName)
		{
			// Returns 0 for any name without comparing it to the variable's name.
			return 0;
		}
		public void SetVariableValue(ExprExecuteRelated related, int variableIndex, object value)
		{
			related.GetLambdaVariableValue(this, variableIndex).Reset(value);
		}
		public void ClearVariableValue(ExprExecuteRelated related)
		{
			// Only slot 0 exists, so only that slot is reset.
			related.GetLambdaVariableValue(this,0).Reset();
		}

		public override void PostProcessing(ExprTree exprTree)
		{
			// The body is the single expr child; only non-constant descendants are kept for
			// resetting.
			this._childExprContext=this.expr();

			this._posterityExprContexts=exprTree.GetPosterityNoConstExprContexts(this).ToArray();
		}

		public void ResetExprExecuteStatus(ExprExecuteRelated related)
		{
			related.GetExprOperand(this).Reset();

			foreach(var item in this._posterityExprContexts)
			{
				related.GetExprOperand(item).Reset();
			}
		}
		public ExprOperand GetExprOperand(ExprExecuteRelated related)
		{
			return related.GetExprOperand(this);
		}

		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			// Evaluation works as in MultiLambdaContext: the body runs once, with no try/catch,
			// and a failure is recorded as a fresh message-less exception.
			var child= related.GetExprOperand(this._childExprContext);
			related._implement.ExecuteExpr(related,child);
			if(child.ExecuteStatus==ExprExecuteStatus.Success)
			{
				operand.SetValue(child.Value);
				return true;
			}
			else
			{
				operand.SetException(new Exception(),related);
				return false;
			}
		}
		public ITerminalNode ID() { return GetToken(ExprParser.ID, 0); }
		public ITerminalNode LAMBDA() { return GetToken(ExprParser.LAMBDA, 0); }
		public ExprContext expr() {
			return GetRuleContext<ExprContext>(0);
		}
		public SingleLambdaContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterSingleLambda(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitSingleLambda(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSingleLambda(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// An import statement that resolves types, either by name alone or from an assembly file, and
	/// indexes them by short name and by full name for lookup.
	/// </summary>
	public class TypeimportContext : ParserRuleContext, IRuleNodeContext {
		/// <summary>
		/// Set during initialization; it is an empty array when the named type cannot be found.
		/// </summary>
		protected internal Type[] _types;


		public Type[] Types
		{
			get { return this._types; }
			set { this._types = value; }
		}
		protected int _contextCode=-1;

		public int ContextCode
		{
			get { return this._contextCode; }
			set { this._contextCode = value; }
		}
		/// <summary>
		/// Uses the parent's code when the parent implements IRuleNodeContext, otherwise -1.
		/// </summary>
		public int ParentContextCode => (this.parent as IRuleNodeContext)?.ContextCode ?? -1;
		public RuleNodeContextType RuleType => RuleNodeContextType.TypeImport;

		public virtual string GetTipText() => this.GetText();

		public virtual void InitializationProcessing(ExprTree exprTree)
		{
			ITerminalNode[] strs=this.STRING();
			int count=strs.Length;
			var typenames=new string[count];
			for(int i=0;i<count;i++)
			{
				// Each STRING token is turned from literal syntax into plain text by
				// CalcUtil.RuleSTRING2Text before use.
				typenames[i]=CalcUtil.RuleSTRING2Text(strs[i].Symbol.Text);
			}

			// With one string, Type.GetType resolves the name. An unknown name gives an empty
			// array and no error, so later lookups simply fail.
			if(count==1)
			{
				var type=Type.GetType(typenames[0]);
				if(type!=null)
				{
					this._types= new []{type};
				}
				else
				{
					this._types= new Type[0];
				}
			}
			else
			{
				// With more than one string, the first is an assembly path made absolute against
				// the current directory, and the second is a type name or "*". Any further strings
				// are ignored, and a load failure propagates out of initialization.
				var assembly=Assembly.LoadFile(System.IO.Path.GetFullPath(typenames[0]));
				var typename=typenames[1].Trim();
				if(typename.Equals("*"))
				{
					// "*" imports every type defined in the assembly.
					this._types=assembly.GetTypes();
				}
				else
				{
					var type=assembly.GetType(typename);
					if(type!=null)
					{
						this._types= new []{type};
					}
					else
					{
						this._types= new Type[0];
					}
				}
			}

			// When two imported types share a short name but sit in different namespaces,
			// _nameDict keeps the later one while _fullNameDict still finds both.
			foreach(var item in this._types)
			{
				_nameDict[item.Name]=item;
				_fullNameDict[item.FullName]=item;
			}
		}
		/// <summary>
		/// These are created by field initializers at construction, so they exist before
		/// InitializationProcessing fills them.
		/// </summary>
		protected internal Dictionary<string, Type> _nameDict=new Dictionary<string, Type>();
		protected internal Dictionary<string, Type> _fullNameDict=new Dictionary<string, Type>();

		/// <summary>
		/// Returns false, with type left null, when no imported type has that short name;
		/// GetTypeByFullName works the same way by full name.
		/// </summary>
		public bool GetTypeByName(string name, out Type type)
		{
			return this._nameDict.TryGetValue(name,out type);
		}
		public bool GetTypeByFullName(string fullName, out Type type)
		{
			return this._fullNameDict.TryGetValue(fullName,out type);
		}

		public virtual void PostProcessing(ExprTree exprTree)
		{
		}

		public ITerminalNode IMPORT() { return GetToken(ExprParser.IMPORT, 0); }
		public ITerminalNode[] STRING() { return GetTokens(ExprParser.STRING); }
		public ITerminalNode STRING(int i) {
			return GetToken(ExprParser.STRING, i);
		}
		public ITerminalNode SEMICOLON() { return GetToken(ExprParser.SEMICOLON, 0); }
		public ITerminalNode COMMA() { return GetToken(ExprParser.COMMA, 0); }
		public TypeimportContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_typeimport; } }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterTypeimport(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitTypeimport(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTypeimport(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// A call with no instance, written as a name with arguments; all expr children are arguments.
	/// </summary>
	public class StaticFunctionContext : ExprContext {
		protected string _funcName;
		protected ExprContext[] _paramExprContexts;


		public override ExprContextType ContextType => ExprContextType.StaticFunction;
		public override void InitializationProcessing(ExprTree exprTree)
		{
			this._funcName=this.ID().Symbol.Text;
		}
		public override void PostProcessing(ExprTree exprTree)
		{
			// The argument array is all expr children, and the same array is used for both the
			// registered function and the event fallback.
			this._paramExprContexts=this.expr();
		}
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			try
			{
				// Lookup is by name only; when no function is registered, the external event's
				// return value becomes the result.
				var staticFunction=related._functionCaller.GetStaticFunction(this._funcName);
				if(staticFunction==null)//未找到函数，交给外部函数事件
				{
					return related.OnExtFunctionExecuteEvent(new ExtFunctionExecuteEventArgs(this._funcName,related,operand,this._paramExprContexts));
				}

				// Arguments are passed unevaluated, and the result goes to the operand related
				// holds for this node.
				return staticFunction.ExecuteStaticFunction(this._funcName,related,related.GetExprOperand(this),this._paramExprContexts);
			}
			catch(Exception ex)
			{
				operand.SetException(ex,related);
				return false;
			}
		}
		public ITerminalNode ID() { return GetToken(ExprParser.ID, 0); }
		public ITerminalNode LEFT_PARENTHESIS() { return GetToken(ExprParser.LEFT_PARENTHESIS, 0); }
		public ITerminalNode RIGHT_PARENTHESIS() { return GetToken(ExprParser.RIGHT_PARENTHESIS, 0); }
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode[] COMMA() { return GetTokens(ExprParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(ExprParser.COMMA, i);
		}
		public StaticFunctionContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterStaticFunction(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitStaticFunction(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitStaticFunction(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// A string literal node, marked constant, whose text is converted once at initialization and
	/// returned unchanged at every evaluation.
	/// </summary>
	public class StringContext : ExprContext {
		public override bool IsConstantExprContext => true;
		protected string _stringValue;
		public override ExprContextType ContextType => ExprContextType.String;
		public override void InitializationProcessing(ExprTree exprTree)
		{
			// The node's whole text is the STRING token including its literal syntax, which
			// RuleSTRING2Text strips.
			var text=this.GetText();
			this._stringValue=CalcUtil.RuleSTRING2Text(text);
		}
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			operand.SetValue(this._stringValue);
			return true;
		}
		public ITerminalNode STRING() { return GetToken(ExprParser.STRING, 0); }
		public StringContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterString(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitString(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitString(this);
			else return visitor.VisitChildren(this);
		}
	}

	public partial class VariableContext : ExprContext {
		/// <summary>
		/// Exposed read-only through the properties below.
		/// </summary>
		protected VeriableExprType _veriableExprType;
		protected ILambdaExprContext _lambdaExprContext;
		protected DeclareContext _declareContext;
		protected string _variableName;


		public VeriableExprType VeriableExprType => this._veriableExprType;
		public override ExprContextType ContextType => ExprContextType.Variable;
		public string VariableName => this._variableName;

		public ILambdaExprContext LambdaExprContext => this._lambdaExprContext;
		public DeclareContext DeclareContext => this._declareContext;
		public override void InitializationProcessing(ExprTree exprTree)
		{
			// Only the variable name is captured here, from the single ID token.
			this._variableName=this.ID().Symbol.Text;
		}
	}
}

}
