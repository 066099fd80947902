/*
 * Evaluates several kinds of expression parse-tree nodes: switch/case selection, reading a
 * property or calling a method through reflection, indexer or array access, null coalescing, and
 * reading a table column inside an enclosing similar-SQL expression. Most contexts cache their
 * child contexts in InitializationProcessing. DefaultImplement then gets an ExprOperand for each
 * child from ExprExecuteRelated, runs it through related._implement.ExecuteExpr, and returns false
 * as soon as a child's ExecuteStatus is not Success. A result is written to the caller's operand
 * with SetValue. A detected failure records a bare Exception with SetException, and any thrown
 * exception is caught and recorded the same way. EnterRule, ExitRule and Accept route to the typed
 * IExprListener or IExprVisitor methods, and Accept falls back to VisitChildren for other
 * visitors.
 */
#pragma warning disable 658
namespace NORTANEX.Antlr4ExprEval.GenerateCode {
using System;
using System.Linq;
using System.Reflection;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class ExprParser : Parser {
	public partial class SwitchConditionalBranchContext : ExprContext {
		/// <summary>
		/// Children sit in _childExprContexts as [switch value, case value, case result, ...,
		/// default], and _maxChildExprContextIndex is the index of the default. For example, switch
		/// x case 1: a break case 2: b break default: c gives [x,1,a,2,b,c] with a maximum index of
		/// 5, so the loop checks cases at i=1 and i=3. Returns true only when a result or default
		/// child succeeded and its value was copied to operand.
		/// </summary>
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			try {
				// When the maximum index is 1 there are no case pairs, so the switch value is
				// never evaluated and only the default child at index 1 runs.
				if (_maxChildExprContextIndex != 1)
				{
					//switch value
					ExprOperand switchExprOperand = related.GetExprOperand(_childExprContexts[0]);
					// The switch value is evaluated once, before any case, and every case is
					// compared against this single result.
					related._implement.ExecuteExpr(related, switchExprOperand);
					if (switchExprOperand.ExecuteStatus != ExprExecuteStatus.Success)
					{
						return false;
					}

					//if before
					for (int i = 1; i < _maxChildExprContextIndex; i+=2)
					{
						//if case value
						ExprOperand ifExprOperand = related.GetExprOperand(_childExprContexts[i]);
						// Case values are evaluated lazily in source order. Cases after the first
						// match are never evaluated. A case expression that fails aborts the whole
						// switch, even when a later case would have matched.
						related._implement.ExecuteExpr(related, ifExprOperand);
						if (ifExprOperand.ExecuteStatus != ExprExecuteStatus.Success)
						{
							return false;
						}

						//equal for switch and if
						if (ExprOperand.EqualValue(switchExprOperand, ifExprOperand))
						{
							// Only the result child of the matching case is evaluated. The results
							// of other cases have no side effects.
							ExprOperand resultExprOperand = related.GetExprOperand(_childExprContexts[i + 1]);
							related._implement.ExecuteExpr(related, resultExprOperand);
							if (resultExprOperand.ExecuteStatus != ExprExecuteStatus.Success)
							{
								return false;
							}
							// The first matching case wins. Duplicate case values after it are
							// unreachable.
							operand.SetValue(resultExprOperand.Value);
							return true;
						}
					}
				}

				{
					//match nothing for default
					ExprOperand defaultExprOperand = related.GetExprOperand(_childExprContexts[_maxChildExprContextIndex]);
					// Reached when no case value equals the switch value, or when there are no
					// cases. A failing default makes the switch fail.
					related._implement.ExecuteExpr(related, defaultExprOperand);
					if (defaultExprOperand.ExecuteStatus != ExprExecuteStatus.Success)
					{
						return false;
					}
					operand.SetValue(defaultExprOperand.Value);
					return true;
				}
			} catch (Exception ex) {
				// The exception is stored on the result operand, and control falls through to
				// return false.
				operand.SetException(ex, related);
			}
			return false;
		}
		/// <summary>
		/// Generated token accessors. CASE, COLON and BREAK return arrays because each case
		/// contributes its own tokens, while SWITCH and DEFAULT appear once.
		/// </summary>
		public ITerminalNode SWITCH() { return GetToken(ExprParser.SWITCH, 0); }
		public ExprContext[] expr() { return GetRuleContexts<ExprContext>(); }
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode DEFAULT() { return GetToken(ExprParser.DEFAULT, 0); }
		public ITerminalNode[] COLON() { return GetTokens(ExprParser.COLON); }
		public ITerminalNode COLON(int i) {
			return GetToken(ExprParser.COLON, i);
		}
		public ITerminalNode[] BREAK() { return GetTokens(ExprParser.BREAK); }
		public ITerminalNode BREAK(int i) {
			return GetToken(ExprParser.BREAK, i);
		}
		public ITerminalNode[] CASE() { return GetTokens(ExprParser.CASE); }
		public ITerminalNode CASE(int i) {
			return GetToken(ExprParser.CASE, i);
		}
		/// <summary>
		/// Labeled-alternative pattern: the specific context takes over the generic ExprContext's
		/// tree position through CopyFrom.
		/// </summary>
		public SwitchConditionalBranchContext(ExprContext context) { CopyFrom(context); }
		/// <summary>
		/// Notifies only listeners that implement IExprListener. Other listeners are silently
		/// ignored.
		/// </summary>
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterSwitchConditionalBranch(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitSwitchConditionalBranch(this);
		}
		/// <summary>
		/// An IExprVisitor gets the dedicated visit method. Any other visitor simply visits the
		/// children.
		/// </summary>
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitSwitchConditionalBranch(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Reads a property, named by the ID token, from the value of a single child expression, as in
	/// obj.Name.
	/// </summary>
	public class ReflectionValueContext : ExprContext {
		public override ExprContextType ContextType { get { return ExprContextType.ReflectionValue; } }
		/// <summary>
		/// Caches the target expression and the property name once, so each evaluation does no tree
		/// lookups.
		/// </summary>
		public override void InitializationProcessing(ExprTree exprTree)
		{
			_childExprContext = this.expr();
			_propertyName = this.ID().Symbol.Text;
		}
		/// <summary>
		/// Evaluates the target first. A failed target returns false without touching operand,
		/// because the child operand already holds the failure.
		/// </summary>
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			try {
				//targetインスタンス
				ExprOperand instanceOperand = related.GetExprOperand(_childExprContext);
				related._implement.ExecuteExpr(related, instanceOperand);
				if (instanceOperand.ExecuteStatus != ExprExecuteStatus.Success)
				{
					return false;
				}

				// Property access needs an object to find a runtime type, so a null target becomes
				// a recorded Exception.
				if (instanceOperand.Value == null)
				{
					//参照不能
					operand.SetException(new Exception(), related);
					return false;
				}

				// The lookup runs on the runtime type of the value. It ignores case, so obj.name
				// finds Name, and it accepts instance or static, public or non-public properties.
				// If more than one property matches the name, reflection throws an
				// AmbiguousMatchException, which the catch records.
				var propertyInfo = instanceOperand.Value.GetType().GetProperty(_propertyName, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty);
				if (propertyInfo == null)
				{
					//参照不能
					operand.SetException(new Exception(), related);
					return false;
				}

				// No index arguments are passed, so this reads a plain property. For a static
				// property the instance argument has no effect on the result.
				var value = propertyInfo.GetValue(instanceOperand.Value, null);
				operand.SetValue(value);
				return true;
			} catch(Exception ex) {
				operand.SetException(ex, related);
			}
			return false;
		}
		/// <summary>
		/// Target expression whose value owns the property. Set in InitializationProcessing.
		/// </summary>
		protected ExprContext _childExprContext;
		/// <summary>
		/// Property name taken verbatim from the ID token. Case is ignored at lookup.
		/// </summary>
		protected string _propertyName;
		public ExprContext expr() {
			return GetRuleContext<ExprContext>(0);
		}
		public ITerminalNode DOT() { return GetToken(ExprParser.DOT, 0); }
		public ITerminalNode ID() { return GetToken(ExprParser.ID, 0); }
		public ReflectionValueContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterReflectionValue(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitReflectionValue(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitReflectionValue(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Calls an instance method by name on the value of the first child. The remaining children
	/// supply the arguments.
	/// </summary>
	public class ReflectionInstanceMethodContext : ExprContext {
		public override ExprContextType ContextType { get { return ExprContextType.ReflectionInstanceMethod; } }
		/// <summary>
		/// Splits the children into the instance and the arguments. For a.f(1,2) there are three
		/// children, so _paramCount is 2 and _paramExprContexts holds the contexts for 1 and 2.
		/// </summary>
		public override void InitializationProcessing(ExprTree exprTree)
		{
			_methodName = this.ID().Symbol.Text;
			var exprContextGroup = this.expr();
			//0 : instanceExprContext
			_instanceExprContext = exprContextGroup[0];
			//1~ : params
			_paramCount = exprContextGroup.Length - 1;
			// With no arguments this is a zero-length array, so later loops and lookups see a
			// count of 0.
			_paramExprContexts = new ExprContext[_paramCount];
			if (_paramCount != 0) {
				Array.Copy(exprContextGroup, 1, _paramExprContexts, 0, _paramCount);
			}
		}
		/// <summary>
		/// Evaluates the instance, then each argument from left to right, then resolves and invokes
		/// the method. The first failing step stops everything after it.
		/// </summary>
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			try {
				//targetインスタンス
				ExprOperand instanceOperand = related.GetExprOperand(_instanceExprContext);
				related._implement.ExecuteExpr(related, instanceOperand);
				if (instanceOperand.ExecuteStatus != ExprExecuteStatus.Success)
				{
					return false;
				}

				// A null instance has no type to search, so it becomes a recorded Exception before
				// any argument is evaluated.
				if (instanceOperand.Value == null)
				{
					//参照不能
					operand.SetException(new Exception(), related);
					return false;
				}

				//メソッド引数
				object[] methodParams = null;
				// Without arguments, the type list stays Type.EmptyTypes and methodParams stays
				// null. Reflection's Invoke accepts null for a parameterless method.
				Type[] methodParamTypes = Type.EmptyTypes;
				// Becomes true when any argument evaluates to null. CalcUtil.GetMethod receives
				// this flag along with the types.
				bool existNullParamType = false;
				if (_paramCount > 0)
				{
					methodParams = new object[_paramCount];
					methodParamTypes = new Type[_paramCount];
					// Arguments are evaluated strictly in order. A failure at argument i leaves
					// later arguments unevaluated.
					for (int i = 0; i < _paramCount; i++)
					{
						ExprOperand paramOperand = related.GetExprOperand(_paramExprContexts[i]);
						related._implement.ExecuteExpr(related, paramOperand);
						if (paramOperand.ExecuteStatus != ExprExecuteStatus.Success)
						{
							return false;
						}

						// Types come from runtime values, not declared types: a boxed int yields
						// Int32. A null value has no type, so its slot in methodParamTypes is
						// null.
						var paramType = paramOperand.Value != null ? paramOperand.Value.GetType() : null;
						if (paramType == null)
						{
							existNullParamType = true;
						}
						methodParams[i] = paramOperand.Value;
						methodParamTypes[i] = paramType;
					}
				}

				// Resolution is delegated to CalcUtil.GetMethod on the runtime type of the
				// instance, restricted to instance methods, public or non-public. A null result
				// means no method fits the name and argument types.
				var methodInfo = CalcUtil.GetMethod(_methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, instanceOperand.Value.GetType(), methodParamTypes, _paramCount, existNullParamType);
				if (methodInfo == null)
				{
					//メソッド無し
					operand.SetException(new Exception(), related);
					return false;
				}

				// Reflection wraps any exception thrown by the called method in a
				// TargetInvocationException. The catch below records it.
				var value = methodInfo.Invoke(instanceOperand.Value, methodParams);
				operand.SetValue(value);
				return true;
			} catch(Exception ex) {
				operand.SetException(ex, related);
			}
			return false;
		}
		/// <summary>
		/// Method name from the ID token. Cached by InitializationProcessing.
		/// </summary>
		protected string _methodName;
		protected ExprContext _instanceExprContext;
		protected ExprContext[] _paramExprContexts;
		/// <summary>
		/// Number of argument children, always the child count minus one.
		/// </summary>
		protected int _paramCount;
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode REF_INSTANCE() { return GetToken(ExprParser.REF_INSTANCE, 0); }
		public ITerminalNode ID() { return GetToken(ExprParser.ID, 0); }
		public ITerminalNode LEFT_PARENTHESIS() { return GetToken(ExprParser.LEFT_PARENTHESIS, 0); }
		public ITerminalNode RIGHT_PARENTHESIS() { return GetToken(ExprParser.RIGHT_PARENTHESIS, 0); }
		public ITerminalNode[] COMMA() { return GetTokens(ExprParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(ExprParser.COMMA, i);
		}
		public ReflectionInstanceMethodContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterReflectionInstanceMethod(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitReflectionInstanceMethod(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitReflectionInstanceMethod(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Calls a static method. The first child must evaluate to a System.Type, and the remaining
	/// children supply the arguments.
	/// </summary>
	public class ReflectionStaticMethodContext : ExprContext {
		public override ExprContextType ContextType { get { return ExprContextType.ReflectionStaticMethod; } }
		/// <summary>
		/// Same split as the instance variant: child 0 names the type, and children 1 onward become
		/// the arguments.
		/// </summary>
		public override void InitializationProcessing(ExprTree exprTree)
		{
			_methodName = this.ID().Symbol.Text;
			var exprContextGroup = this.expr();
			//0 : staticExprContext
			_staticTypeExprContext = exprContextGroup[0];
			//1~ : params
			_paramCount = exprContextGroup.Length - 1;
			_paramExprContexts = new ExprContext[_paramCount];
			if (_paramCount != 0) {
				Array.Copy(exprContextGroup, 1, _paramExprContexts, 0, _paramCount);
			}
		}
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			try {
				//targetインスタンス
				ExprOperand staticOperand = related.GetExprOperand(_staticTypeExprContext);
				related._implement.ExecuteExpr(related, staticOperand);
				if (staticOperand.ExecuteStatus != ExprExecuteStatus.Success)
				{
					return false;
				}

				// The first child's value must itself be a Type object, not an instance of that
				// type. Null or any other value becomes a recorded Exception.
				var staticType = staticOperand.Value as Type;
				if (staticType == null)
				{
					//参照不能
					operand.SetException(new Exception(), related);
					return false;
				}

				//メソッド引数
				object[] methodParams = null;
				// As with instance calls, no arguments means empty types and a null argument
				// array.
				Type[] methodParamTypes = Type.EmptyTypes;
				bool existNullParamType = false;
				if (_paramCount > 0)
				{
					methodParams = new object[_paramCount];
					methodParamTypes = new Type[_paramCount];
					for (int i = 0; i < _paramCount; i++)
					{
						ExprOperand paramOperand = related.GetExprOperand(_paramExprContexts[i]);
						related._implement.ExecuteExpr(related, paramOperand);
						if (paramOperand.ExecuteStatus != ExprExecuteStatus.Success)
						{
							return false;
						}

						var paramType = paramOperand.Value != null ? paramOperand.Value.GetType() : null;
						if (paramType == null)
						{
							existNullParamType = true;
						}
						methodParams[i] = paramOperand.Value;
						methodParamTypes[i] = paramType;
					}
				}

				// Same resolution as the instance call, but over static methods of staticType,
				// public or non-public.
				var methodInfo = CalcUtil.GetMethod(_methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, staticType, methodParamTypes, _paramCount, existNullParamType);
				if (methodInfo == null)
				{
					//メソッド無し
					operand.SetException(new Exception(), related);
					return false;
				}

				// Static invocation takes null as the target.
				var value = methodInfo.Invoke(null, methodParams);
				operand.SetValue(value);
				return true;
			} catch(Exception ex) {
				operand.SetException(ex, related);
			}
			return false;
		}
		protected string _methodName;
		/// <summary>
		/// Expression that must yield the Type whose static method is called.
		/// </summary>
		protected ExprContext _staticTypeExprContext;
		protected ExprContext[] _paramExprContexts;
		protected int _paramCount;
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode REF_STATIC() { return GetToken(ExprParser.REF_STATIC, 0); }
		public ITerminalNode ID() { return GetToken(ExprParser.ID, 0); }
		public ITerminalNode LEFT_PARENTHESIS() { return GetToken(ExprParser.LEFT_PARENTHESIS, 0); }
		public ITerminalNode RIGHT_PARENTHESIS() { return GetToken(ExprParser.RIGHT_PARENTHESIS, 0); }
		public ITerminalNode[] COMMA() { return GetTokens(ExprParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(ExprParser.COMMA, i);
		}
		public ReflectionStaticMethodContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterReflectionStaticMethod(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitReflectionStaticMethod(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitReflectionStaticMethod(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Indexing, as in x[i] or x[i,j]. Arrays are read directly, and any other value goes through
	/// one of its indexer properties.
	/// </summary>
	public class IndexOperatorContext : ExprContext {
		public override ExprContextType ContextType { get { return ExprContextType.IndexOperator; } }
		/// <summary>
		/// Child 0 is the indexed value. Children 1 onward are the index expressions, copied into
		/// _paramExprContexts.
		/// </summary>
		public override void InitializationProcessing(ExprTree exprTree)
		{
			var exprContextGroup = this.expr();
			//0 : instanceExprContext
			_instanceExprContext = exprContextGroup[0];
			//1~ : index params
			_paramCount = exprContextGroup.Length - 1;
			_paramExprContexts = new ExprContext[_paramCount];
			if (_paramCount != 0) {
				Array.Copy(exprContextGroup, 1, _paramExprContexts, 0, _paramCount);
			}
		}
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			try {
				//targetインスタンス
				ExprOperand instanceOperand = related.GetExprOperand(_instanceExprContext);
				related._implement.ExecuteExpr(related, instanceOperand);
				if (instanceOperand.ExecuteStatus != ExprExecuteStatus.Success)
				{
					return false;
				}

				// A null target cannot be indexed, so it becomes a recorded Exception before any
				// index is evaluated.
				if (instanceOperand.Value == null)
				{
					//参照不能
					operand.SetException(new Exception(), related);
					return false;
				}

				//インデックス値
				object[] methodParams = null;
				Type[] methodParamTypes = Type.EmptyTypes;
				bool existNullParamType = false;
				if (_paramCount > 0)
				{
					methodParams = new object[_paramCount];
					methodParamTypes = new Type[_paramCount];
					// Index expressions are evaluated left to right. Their values and runtime
					// types feed both the array path and the indexer lookup.
					for (int i = 0; i < _paramCount; i++)
					{
						ExprOperand paramOperand = related.GetExprOperand(_paramExprContexts[i]);
						related._implement.ExecuteExpr(related, paramOperand);
						if (paramOperand.ExecuteStatus != ExprExecuteStatus.Success)
						{
							return false;
						}

						var paramType = paramOperand.Value != null ? paramOperand.Value.GetType() : null;
						if (paramType == null)
						{
							existNullParamType = true;
						}
						methodParams[i] = paramOperand.Value;
						methodParamTypes[i] = paramType;
					}
				}

				// Each index is converted with Convert.ToInt32, giving one integer per dimension.
				// For a two-dimensional array, m[1,"2"] reads element (1,2). Conversion or range
				// errors throw and are recorded by the catch.
				if (instanceOperand.Value is Array array)
				{
					//配列には索引プロパティがない
					operand.SetValue(array.GetValue(Array.ConvertAll(methodParams, t => Convert.ToInt32(t))));
					return true;
				}

				// Considers only public instance properties of the runtime type.
				var indexPropertyInfo = GetIndexProperty(BindingFlags.Instance | BindingFlags.Public, instanceOperand.Value.GetType(), methodParamTypes, _paramCount, existNullParamType);
				if (indexPropertyInfo == null)
				{
					//プロパティが見つからない
					operand.SetException(new Exception(), related);
					return false;
				}

				// Passes the evaluated index values as the indexer arguments.
				var value = indexPropertyInfo.GetValue(instanceOperand.Value, methodParams);
				operand.SetValue(value);
				return true;
			} catch(Exception ex) {
				operand.SetException(ex, related);
			}
			return false;
		}
		/// <summary>
		/// Returns the first property, in GetProperties order, whose index parameter count equals
		/// _paramCount and whose parameter types pass CalcUtil.IsMethodParameTypes. Non-indexed
		/// properties have zero index parameters, so they never match when at least one index is
		/// given. Returns null when nothing fits.
		/// </summary>
		private PropertyInfo GetIndexProperty(BindingFlags bindingAttr, Type type, Type[] paramTypes, int paramCount, bool existNullParamType)
		{
			var indexPropertyInfos = type.GetProperties(bindingAttr);
			foreach (var indexPropertyInfo in indexPropertyInfos)
			{
				var indexParameterInfos = indexPropertyInfo.GetIndexParameters();
				if (indexParameterInfos == null)
				{
					continue;
				}
				// The count is compared against the _paramCount field set in
				// InitializationProcessing, not against the paramCount argument.
				if (indexParameterInfos.Length != _paramCount)
				{
					continue;
				}
				if (CalcUtil.IsMethodParameTypes(_paramCount, indexParameterInfos, paramTypes) == false)
				{
					continue;
				}
				return indexPropertyInfo;
			}
			return null;
		}
		/// <summary>
		/// Expression whose value is indexed.
		/// </summary>
		protected ExprContext _instanceExprContext;
		/// <summary>
		/// Index expressions in source order.
		/// </summary>
		protected ExprContext[] _paramExprContexts;
		protected int _paramCount;
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode LEFT_SQUARE_BRACKET() { return GetToken(ExprParser.LEFT_SQUARE_BRACKET, 0); }
		public ITerminalNode RIGHT_SQUARE_BRACKET() { return GetToken(ExprParser.RIGHT_SQUARE_BRACKET, 0); }
		public ITerminalNode[] COMMA() { return GetTokens(ExprParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(ExprParser.COMMA, i);
		}
		public IndexOperatorContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterIndexOperator(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitIndexOperator(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitIndexOperator(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Null coalescing, left ?? right: yields the left value unless it is null, in which case it
	/// yields the right value.
	/// </summary>
	public class NullConalescingContext : ExprContext {
		public override ExprContextType ContextType { get { return ExprContextType.NullConalescing; } }
		/// <summary>
		/// The grammar alternative has exactly two child expressions: left at index 0 and right at
		/// index 1.
		/// </summary>
		public override void InitializationProcessing(ExprTree exprTree)
		{
			var exprContextGroup = this.expr();
			//0 : left
			_leftExprContext = exprContextGroup[0];
			//1 : right
			_rightExprContext = exprContextGroup[1];
		}
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			try {
				//left
				ExprOperand leftOperand = related.GetExprOperand(_leftExprContext);
				// The left side is always evaluated first. If it fails, the whole expression
				// fails, and the right side is not used as a fallback.
				related._implement.ExecuteExpr(related, leftOperand);
				if (leftOperand.ExecuteStatus != ExprExecuteStatus.Success)
				{
					return false;
				} else if (leftOperand.Value != null) {
					// A non-null left value short-circuits, so the right side is never evaluated
					// and its side effects never happen.
					operand.SetValue(leftOperand.Value);
					return true;
				}

				//right
				ExprOperand rightOperand = related.GetExprOperand(_rightExprContext);
				// Reached only when the left value is null. The right value is returned even when
				// it is null too.
				related._implement.ExecuteExpr(related, rightOperand);
				if (rightOperand.ExecuteStatus != ExprExecuteStatus.Success)
				{
					return false;
				}
				operand.SetValue(rightOperand.Value);
				return true;
			} catch(Exception ex) {
				operand.SetException(ex, related);
			}
			return false;
		}
		protected ExprContext _leftExprContext;
		protected ExprContext _rightExprContext;
		public ExprContext[] expr() {
			return GetRuleContexts<ExprContext>();
		}
		public ExprContext expr(int i) {
			return GetRuleContext<ExprContext>(i);
		}
		public ITerminalNode NULL_COALESCING() { return GetToken(ExprParser.NULL_COALESCING, 0); }
		public NullConalescingContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterNullConalescing(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitNullConalescing(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitNullConalescing(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Reads a column value for the current row inside the nearest enclosing similar-SQL context.
	/// The value comes from a preset column, a source table's current row, or the new row.
	/// </summary>
	public class TableColumnContext : ExprContext {
		public override ExprContextType ContextType { get { return ExprContextType.TableColumn; } }
		/// <summary>
		/// Checks three sources in priority order: preset column info, then a source table
		/// (_tableIndex 0 or higher), then the new row (_tableIndex -1). Missing keys, indexes or
		/// columns throw, and the catch records the exception.
		/// </summary>
		public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
		{
			try {
				// A preset column was chosen at initialization and takes priority. Its GetValue
				// receives the similar-SQL context and the table index.
				if (_presetColumnInfo != null)
				{
					//_columnがプリセット
					var presetColumnValue = _presetColumnInfo.GetValue(related, _similarSqlExprContext, _tableIndex);
					operand.SetValue(presetColumnValue);
					return true;
				}

				// The per-evaluation table state is looked up by the owning context's
				// SimilarSqlExprCode, so each similar-SQL context keeps its own row positions.
				var tableCollectionContextConfig = related._similarSqlDataTableCollectionConfigs[_similarSqlExprContext.SimilarSqlExprCode];
				if (_tableIndex != -1)
				{
					//_dataTables
					var dataTableValue = tableCollectionContextConfig.DataTables[_tableIndex].Rows[tableCollectionContextConfig.DataRowIndexs[_tableIndex]][_columnName];
					operand.SetValue(dataTableValue);
					return true;
				} else {
					//_newRow
					var newRowValue = tableCollectionContextConfig.NewRow[_columnName];
					operand.SetValue(newRowValue);
					return true;
				}
			} catch(Exception ex) {
				operand.SetException(ex, related);
			}
			return false;
		}
		/// <summary>
		/// Runs once per node. Binds the node to its similar-SQL context and parses the table index
		/// and column name from the node's text. The throws here are not caught in this method, so
		/// an invalid reference surfaces at initialization rather than at evaluation.
		/// </summary>
		public override void InitializationProcessing(ExprTree exprTree)
		{
			var checkExprContextParent = this.parent as ExprContext;
			// Walks up the parents and stops at the nearest ExprContext ancestor that implements
			// ISimilarSqlExprContext. The walk also ends at the first parent that is not an
			// ExprContext.
			while (checkExprContextParent != null)
			{
				var similarSqlExprContext = checkExprContextParent as ISimilarSqlExprContext;
				if (similarSqlExprContext != null)
				{
					_similarSqlExprContext = similarSqlExprContext;
					break;
				}
				checkExprContextParent = checkExprContextParent.parent as ExprContext;
			}
			if (_similarSqlExprContext == null)
			{
				//所属するSimilarSqlコンテキストが見つからない
				throw new Exception();
			}

			var text = this.GetText();
			// The table number in the text is 1-based and stored 0-based: a matched 2 gives index
			// 1, and a matched 0 gives -1, which selects the new row.
			_tableIndex = Convert.ToInt32(CompiledRegex.DATA_TABLE_INDEX_REGEX.Match(text).Value) - 1;
			// The index must be below SrcDataTableCount. With two source tables, indexes 0 and 1
			// (and -1) pass, and 2 throws.
			if (_similarSqlExprContext.SrcDataTableCount <= _tableIndex)
			{
				//インデックスが参照テーブルを上回っている
				throw new Exception();
			}

			// The column name is extracted from the same token text by a second regex.
			_columnName = CompiledRegex.DATA_TABLE_COLUMN_NAME_REGEX.Match(text).Value;

			if (_tableIndex != -1)
			{
				// For a source table, the first preset entry with the same column name is taken.
				// Its table index is not compared.
				_presetColumnInfo = _similarSqlExprContext.PresetColumnInfos.FirstOrDefault(t => String.Equals(t._columnName, _columnName));
			} else {
				// For the new row, a preset entry must also allow new-table use through
				// _canNewDataTable. Otherwise the new row is read directly.
				_presetColumnInfo = _similarSqlExprContext.PresetColumnInfos.FirstOrDefault(t => t._canNewDataTable && String.Equals(t._columnName, _columnName));
			}
		}
		/// <summary>
		/// Column name parsed from the token. Also used to match preset entries.
		/// </summary>
		protected internal string _columnName;
		/// <summary>
		/// Zero-based source table index, or -1 for the new row.
		/// </summary>
		protected internal int _tableIndex;
		/// <summary>
		/// Nearest enclosing similar-SQL context, found in InitializationProcessing. It is never
		/// null after initialization succeeds.
		/// </summary>
		protected internal ISimilarSqlExprContext _similarSqlExprContext;
		/// <summary>
		/// Null when no preset entry matched. DefaultImplement then reads the table or the new row.
		/// </summary>
		protected internal SimilarSqlDataTablePresetColumnInfo _presetColumnInfo;
		public ITerminalNode TABLE_COLUMN() { return GetToken(ExprParser.TABLE_COLUMN, 0); }
		public TableColumnContext(ExprContext context) { CopyFrom(context); }
		public override void EnterRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.EnterTableColumn(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			IExprListener typedListener = listener as IExprListener;
			if (typedListener != null) typedListener.ExitTableColumn(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			IExprVisitor<TResult> typedVisitor = visitor as IExprVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTableColumn(this);
			else return visitor.VisitChildren(this);
		}
	}
}
} // namespace NORTANEX.Antlr4ExprEval.GenerateCode
#pragma warning restore 658
