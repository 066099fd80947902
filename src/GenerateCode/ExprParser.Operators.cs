/*
 * Adds evaluation behaviour to the parser's expression rule contexts for variables, if/else
 * chains, multiply/divide/modulo, logical or, parentheses, prefix unary operators, ordered
 * comparisons and switch branches. Each context first caches its child contexts and operator token
 * type in InitializationProcessing. Variables also resolve their kind in PostProcessing.
 * DefaultImplement reads those cached fields, so it only works after that preparation has run.
 * During evaluation a context fetches each child's operand through related.GetExprOperand and runs
 * it with related._implement.ExecuteExpr, then writes a value or an exception into its own operand
 * and returns true or false.
 */
using System;
using System.Linq;

using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;
using Antlr4.Runtime.Sharpen;
using Antlr4.Runtime.Tree;
using NORTANEX.Antlr4ExprEval.Utils;
using NORTANEX.Antlr4ExprEval;
using NORTANEX.Antlr4ExprEval.Interfaces;

namespace NORTANEX.Antlr4ExprEval.GenerateCode {
    public partial class ExprParser : Parser
    {
        public partial class VariableContext : ExprContext
        {
            /// <summary>
            /// Stays -1 unless ResetVeriableExprType binds the name to an enclosing lambda
            /// parameter. After that it holds the slot passed to GetLambdaVariableValue at
            /// evaluation time.
            /// </summary>
            protected int _lambdaExprVariableIndex = -1;

            /// <summary>
            /// Resolution reads the parent chain and exprTree._declares, so it must run once both
            /// are in place and before DefaultImplement reads _veriableExprType.
            /// </summary>
            public override void PostProcessing(ExprTree exprTree)
            {
                ResetVeriableExprType(exprTree);
            }

            /// <summary>
            /// Decides where the name's value will come from, using a fixed precedence: the nearest
            /// enclosing lambda that lists the name, then the first declaration with an equal
            /// IDString, and otherwise an external variable. For example, if x is both a parameter
            /// of a surrounding lambda and a declared name, it binds to the lambda parameter.
            /// </summary>
            protected void ResetVeriableExprType(ExprTree exprTree)
            {
                // The upward walk ends at the first ancestor that is not an ExprContext, including
                // the tree root whose parent is null.
                var parent = this.parent as ExprContext;
                while (parent != null) {
                    var lambdaExprContext = parent as ILambdaExprContext;
                    if (lambdaExprContext != null) {
                        var names = lambdaExprContext.GetLambdaExprVariableNames();
                        // Only the innermost matching lambda is bound. The early return stops
                        // outer lambdas with the same parameter name from being considered.
                        if (names.Contains(_variableName)) {
                            _lambdaExprContext = lambdaExprContext;
                            _lambdaExprVariableIndex = _lambdaExprContext.GetLambdaExprVariableIndex(_variableName);
                            _veriableExprType = VeriableExprType.LambdaVariable;
                            return;
                        }
                    }

                    parent = parent.parent as ExprContext;
                }

                // Declarations are checked in list order, and the first one whose IDString equals
                // the name wins. The static string.Equals comparison is ordinal and
                // case-sensitive.
                foreach (var declareContext in exprTree._declares) {
			        if (string.Equals(_variableName, declareContext.IDString)) {
                        _declareContext = declareContext;
				        _veriableExprType = VeriableExprType.DeclareVariable;
                        return;
			        }
		        }

                // Any name that is neither a lambda parameter nor declared is looked up in the
                // data collector each time the expression runs.
                _veriableExprType = VeriableExprType.ExternalVariable;
            }

            /// <summary>
            /// Fetches the value according to the kind fixed by ResetVeriableExprType. Every
            /// failure path either leaves a child's status in place or records an exception on this
            /// operand, and returns false.
            /// </summary>
            public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
            {
                try {
                    switch (_veriableExprType) {
                        case VeriableExprType.ExternalVariable: {
                            object value;
                            // A name the data collector does not know becomes a plain exception on
                            // this operand, not a default value.
                            if (related._dataCollector.TryGetVariableValue(_variableName, out value)) {
                                operand.SetValue(value);
                                return true;
                            }

                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        case VeriableExprType.DeclareVariable: {
                            // The declaration's root expression has its own operand in related, so
                            // its result can be shared by every reference to the name.
                            ExprOperand childExprOperand = related.GetExprOperand(_declareContext._rootExprContext);
                            // A declaration that already failed fails this reference too, without
                            // recording a second exception here.
                            if (childExprOperand.ExecuteStatus == ExprExecuteStatus.Failure) {
                                return false;
                            }
                            // The declaration is executed only while its status is still Not.
                            // Later references reuse the stored result instead of evaluating it
                            // again.
                            if (childExprOperand.ExecuteStatus == ExprExecuteStatus.Not) {
                                related._implement.ExecuteExpr(related, childExprOperand);
                            }
                            // The status is checked again because the ExecuteExpr call above may
                            // have changed it.
                            if (childExprOperand.ExecuteStatus == ExprExecuteStatus.Success) {
                                operand.SetValue(childExprOperand.Value);
                                return true;
                            }
                            // Reached when the declaration did not end in Success even after
                            // execution.
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        case VeriableExprType.LambdaVariable: {
                            // The value is looked up by the lambda context and slot found during
                            // resolution. HasValue is false when no value is present for that
                            // slot, and that case is reported as an exception.
                            LambdaVariableValue value = related.GetLambdaVariableValue(_lambdaExprContext, _lambdaExprVariableIndex);
                            if (value.HasValue) {
                                operand.SetValue(value.Value);
                                return true;
                            }

                            operand.SetException(new Exception(), related);
                            return false;
                        }
                    }

                    // Only reached if _veriableExprType holds a kind not listed above; no
                    // exception is recorded in that case.
                    return false;
                }
                catch (Exception exception) {
                    operand.SetException(exception, related);
                    return false;
                }
            }

			/// <summary>
			/// Generated accessor for the identifier token that names the variable.
			/// </summary>
			public ITerminalNode ID() { return GetToken(ExprParser.ID, 0); }
		
			/// <summary>
			/// CopyFrom takes over the children and token span of the base-rule context, so this
			/// labelled alternative can replace it in the tree.
			/// </summary>
			public VariableContext(ExprContext context) { CopyFrom(context); }

			/// <summary>
			/// Listener callbacks reach only listeners that implement IExprListener; other
			/// listeners are silently skipped.
			/// </summary>
			public override void EnterRule(IParseTreeListener listener) {
			    var typedListener = listener as IExprListener;
				if (typedListener != null) typedListener.EnterVariable(this);
			}

			public override void ExitRule(IParseTreeListener listener) {
				var typedListener = listener as IExprListener;
				if (typedListener != null) typedListener.ExitVariable(this);
			}
			/// <summary>
			/// Visitors that are not IExprVisitor still descend into the children through
			/// VisitChildren.
			/// </summary>
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				var typedVisitor = visitor as IExprVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitVariable(this);
				else return visitor.VisitChildren(this);
			}
		}
        /// <summary>
        /// Evaluates an if / else-if / else chain whose children alternate condition, value,
        /// condition, value, and end with the else value. With 5 children the conditions are at
        /// indexes 0 and 2, their values at 1 and 3, and the fallback at 4.
        /// </summary>
        public class IfElseConditionalBranchContext : ExprContext
        {
            /// <summary>
            /// Holds the children in source order and is filled by InitializationProcessing.
            /// _maxChildExprContextIndex is the index of the final else value.
            /// </summary>
            protected ExprContext[] _childExprContexts;
            protected int _maxChildExprContextIndex;

            public override ExprContextType ContextType
            {
                get { return ExprContextType.IfElseConditionalBranch; }
            }

            public override void InitializationProcessing(ExprTree exprTree)
            {
                _childExprContexts = expr();
                _maxChildExprContextIndex = _childExprContexts.Length - 1;
            }

            /// <summary>
            /// Conditions run one at a time in order. Once a condition is true, only its paired
            /// value is evaluated, and later conditions and values never run.
            /// </summary>
            public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
            {
                try {
                    // The loop bound excludes the last index, so the else value is never treated
                    // as a condition. Stepping by 2 keeps executeIndex on condition slots.
                    for (int executeIndex = 0; executeIndex < _maxChildExprContextIndex; executeIndex += 2) {
                        var conditionChildExprOperand = related.GetExprOperand(_childExprContexts[executeIndex]);
                        related._implement.ExecuteExpr(related, conditionChildExprOperand);
                        if (conditionChildExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                            return false;
                        }
                        // A condition must be numeric. CalcUtil.IsTrue then decides whether it
                        // counts as true, and any other type is an error.
                        if (!CalcUtil.IsNumber(conditionChildExprOperand.Value)) {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        if (CalcUtil.IsTrue(conditionChildExprOperand.Value)) {
                            // The value paired with a condition is at executeIndex + 1.
                            var childExprOperand = related.GetExprOperand(_childExprContexts[executeIndex + 1]);
                            related._implement.ExecuteExpr(related, childExprOperand);
                            if (childExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                                return false;
                            }
                            operand.SetValue(childExprOperand.Value);
                            return true;
                        }
                    }

                    // Reached only when no condition was true, so the final child supplies the
                    // result.
                    var endChildExprOperand = related.GetExprOperand(_childExprContexts[_maxChildExprContextIndex]);
                    related._implement.ExecuteExpr(related, endChildExprOperand);
                    if (endChildExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }
                    operand.SetValue(endChildExprOperand.Value);
                    return true;
                }
                catch (Exception exception) {
                    operand.SetException(exception, related);
                    return false;
                }
            }

			/// <summary>
			/// Generated accessors for the IF and ELSE tokens and the child expressions. expr()
			/// returns the children in source order, and the evaluation index layout relies on that
			/// order.
			/// </summary>
			public ITerminalNode[] IF() { return GetTokens(ExprParser.IF); }
			public ITerminalNode IF(int i) {
				return GetToken(ExprParser.IF, i);
			}
			public ExprContext[] expr() {
				return GetRuleContexts<ExprContext>();
			}
			public ExprContext expr(int i) {
				return GetRuleContext<ExprContext>(i);
			}
			public ITerminalNode[] ELSE() { return GetTokens(ExprParser.ELSE); }
			public ITerminalNode ELSE(int i) {
				return GetToken(ExprParser.ELSE, i);
			}

			/// <summary>
			/// Copies the base context's parse data so this alternative replaces it in the tree.
			/// </summary>
			public IfElseConditionalBranchContext(ExprContext context) { CopyFrom(context); }

			/// <summary>
			/// Listener and visitor dispatch follows the same pattern as the other contexts: typed
			/// callbacks when supported, otherwise skip or visit children.
			/// </summary>
			public override void EnterRule(IParseTreeListener listener) {
			    var typedListener = listener as IExprListener;
				if (typedListener != null) typedListener.EnterIfElseConditionalBranch(this);
			}

			public override void ExitRule(IParseTreeListener listener) {
				var typedListener = listener as IExprListener;
				if (typedListener != null) typedListener.ExitIfElseConditionalBranch(this);
			}
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				var typedVisitor = visitor as IExprVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitIfElseConditionalBranch(this);
				else return visitor.VisitChildren(this);
			}
		}
        /// <summary>
        /// Evaluates a binary multiply, divide or modulo. The operator is chosen by the token type
        /// cached from operate. Both operands are converted to decimal, so the result is always a
        /// decimal.
        /// </summary>
        public class MulDivModContext : ExprContext
        {
            /// <summary>
            /// Both child contexts and the operator type are filled by InitializationProcessing and
            /// stay fixed for every later evaluation.
            /// </summary>
            protected ExprContext _leftExprContext;
            protected ExprContext _rightExprContext;
            protected int _operateType;

            public override ExprContextType ContextType
            {
                get {
                    return ExprContextType.MulDivMod;
                }
            }

			/// <summary>
			/// Set by the parser to the operator token. It is still null until parsing has assigned
			/// it, and InitializationProcessing dereferences it.
			/// </summary>
			public IToken operate = null;

            public override void InitializationProcessing(ExprTree exprTree)
            {
                // The rule has exactly two expression children, left then right, and the code
                // reads indexes 0 and 1 directly.
                var childExprContexts = expr();
                _leftExprContext = childExprContexts[0];
                _rightExprContext = childExprContexts[1];
                _operateType = operate.Type;
            }

            /// <summary>
            /// A token type other than MUL, DIV or MOD returns false without recording an
            /// exception.
            /// </summary>
            public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
            {
                switch (_operateType) {
                    case ExprParser.MUL:
                        return ExecuteMul(related, operand);
                    case ExprParser.DIV:
                        return ExecuteDiv(related, operand);
                    case ExprParser.MOD:
                        return ExecuteMod(related, operand);
                }

                return false;
            }

            /// <summary>
            /// The left operand is evaluated and type-checked before the right operand runs, so a
            /// non-numeric left stops the right side from being executed. For example, 3 and 0.5
            /// convert to 3m and 0.5m, and the result is 1.5m.
            /// </summary>
            protected bool ExecuteMul(ExprExecuteRelated related, ExprOperand operand)
            {
                try {
                    var leftChildExprOperand = related.GetExprOperand(_leftExprContext);
                    related._implement.ExecuteExpr(related, leftChildExprOperand);
                    if (leftChildExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }
                    if (!CalcUtil.IsNumber(leftChildExprOperand.Value)) {
                        operand.SetException(new Exception(), related);
                        return false;
                    }

                    var rightChildExprOperand = related.GetExprOperand(_rightExprContext);
                    related._implement.ExecuteExpr(related, rightChildExprOperand);
                    if (rightChildExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }
                    if (!CalcUtil.IsNumber(rightChildExprOperand.Value)) {
                        operand.SetException(new Exception(), related);
                        return false;
                    }

                    // Convert.ToDecimal throws OverflowException for values out of decimal range,
                    // such as very large doubles or NaN. The catch below turns that into an
                    // operand exception.
                    var left = Convert.ToDecimal(leftChildExprOperand.Value);
                    var right = Convert.ToDecimal(rightChildExprOperand.Value);
                    // If the decimal product overflows, an OverflowException is thrown and
                    // recorded on the operand.
                    var result = left * right;
                    operand.SetValue(result);
                    return true;
                }
                catch (Exception exception) {
                    operand.SetException(exception, related);
                    return false;
                }
            }

            /// <summary>
            /// Uses decimal division, so integer inputs do not truncate: 7 and 2 give 3.5m. A zero
            /// divisor throws DivideByZeroException, which is caught and stored on the operand.
            /// </summary>
            protected bool ExecuteDiv(ExprExecuteRelated related, ExprOperand operand)
            {
                try {
                    var leftChildExprOperand = related.GetExprOperand(_leftExprContext);
                    related._implement.ExecuteExpr(related, leftChildExprOperand);
                    if (leftChildExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }
                    if (!CalcUtil.IsNumber(leftChildExprOperand.Value)) {
                        operand.SetException(new Exception(), related);
                        return false;
                    }

                    var rightChildExprOperand = related.GetExprOperand(_rightExprContext);
                    related._implement.ExecuteExpr(related, rightChildExprOperand);
                    if (rightChildExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }
                    if (!CalcUtil.IsNumber(rightChildExprOperand.Value)) {
                        operand.SetException(new Exception(), related);
                        return false;
                    }

                    var left = Convert.ToDecimal(leftChildExprOperand.Value);
                    var right = Convert.ToDecimal(rightChildExprOperand.Value);
                    // Decimal division keeps at most 28 to 29 significant digits, so 1 / 3 yields
                    // a rounded decimal rather than an exact fraction.
                    var result = left / right;
                    operand.SetValue(result);
                    return true;
                }
                catch (Exception exception) {
                    operand.SetException(exception, related);
                    return false;
                }
            }

            /// <summary>
            /// Uses the decimal remainder, whose sign follows the left operand: -7 and 3 give -1,
            /// and 7.5 and 2 give 1.5. A zero divisor throws DivideByZeroException, which is
            /// caught.
            /// </summary>
            protected bool ExecuteMod(ExprExecuteRelated related, ExprOperand operand)
            {
                try {
                    var leftChildExprOperand = related.GetExprOperand(_leftExprContext);
                    related._implement.ExecuteExpr(related, leftChildExprOperand);
                    if (leftChildExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }
                    if (!CalcUtil.IsNumber(leftChildExprOperand.Value)) {
                        operand.SetException(new Exception(), related);
                        return false;
                    }

                    var rightChildExprOperand = related.GetExprOperand(_rightExprContext);
                    related._implement.ExecuteExpr(related, rightChildExprOperand);
                    if (rightChildExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }
                    if (!CalcUtil.IsNumber(rightChildExprOperand.Value)) {
                        operand.SetException(new Exception(), related);
                        return false;
                    }

                    var left = Convert.ToDecimal(leftChildExprOperand.Value);
                    var right = Convert.ToDecimal(rightChildExprOperand.Value);
                    var result = left % right;
                    operand.SetValue(result);
                    return true;
                }
                catch (Exception exception) {
                    operand.SetException(exception, related);
                    return false;
                }
            }
			/// <summary>
			/// Generated accessors for the child expressions and the operator tokens. Only one of
			/// MUL, DIV and MOD is present in a given node.
			/// </summary>
			public ExprContext[] expr() {
				return GetRuleContexts<ExprContext>();
			}
			public ExprContext expr(int i) {
				return GetRuleContext<ExprContext>(i);
			}
			public ITerminalNode MUL() { return GetToken(ExprParser.MUL, 0); }
			public ITerminalNode DIV() { return GetToken(ExprParser.DIV, 0); }
			public ITerminalNode MOD() { return GetToken(ExprParser.MOD, 0); }
			/// <summary>
			/// Copies the base context's parse data so this alternative replaces it in the tree.
			/// </summary>
			public MulDivModContext(ExprContext context) { CopyFrom(context); }

			public override void EnterRule(IParseTreeListener listener) {
			    var typedListener = listener as IExprListener;
				if (typedListener != null) typedListener.EnterMulDivMod(this);
			}

			public override void ExitRule(IParseTreeListener listener) {
				var typedListener = listener as IExprListener;
				if (typedListener != null) typedListener.ExitMulDivMod(this);
			}
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				var typedVisitor = visitor as IExprVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitMulDivMod(this);
				else return visitor.VisitChildren(this);
			}
		}
        /// <summary>
        /// Evaluates a short-circuit logical or that yields the int 1 or 0. The OR and OR_EX tokens
        /// both lead here and are evaluated the same way.
        /// </summary>
        public class OrContext : ExprContext
        {
            protected ExprContext _leftExprContext;
            protected ExprContext _rightExprContext;

            public override ExprContextType ContextType {
                get { return ExprContextType.Or; }
            }

            public override void InitializationProcessing(ExprTree exprTree)
            {
                // Caches the left and right operands, which are at indexes 0 and 1.
                var childExprContexts = expr();
                _leftExprContext = childExprContexts[0];
                _rightExprContext = childExprContexts[1];
            }

            /// <summary>
            /// When the left side is true the right side is never evaluated, so errors or effects
            /// in the right expression do not occur. For example, 1 or (1/0) gives 1.
            /// </summary>
            public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
            {
                try {
                    var leftChildExprOperand = related.GetExprOperand(_leftExprContext);
                    related._implement.ExecuteExpr(related, leftChildExprOperand);
                    if (leftChildExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }
                    // Each side must be numeric. CalcUtil.IsTrue decides truth only after that
                    // check.
                    if (!CalcUtil.IsNumber(leftChildExprOperand.Value)) {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    if (CalcUtil.IsTrue(leftChildExprOperand.Value)) {
                        operand.SetValue(1);
                        return true;
                    }

                    var rightChildExprOperand = related.GetExprOperand(_rightExprContext);
                    related._implement.ExecuteExpr(related, rightChildExprOperand);
                    if (rightChildExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }
                    if (!CalcUtil.IsNumber(rightChildExprOperand.Value)) {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    if (CalcUtil.IsTrue(rightChildExprOperand.Value)) {
                        operand.SetValue(1);
                        return true;
                    }

                    // Both sides evaluated and neither was true, so the result is 0.
                    operand.SetValue(0);
                    return true;
                }
                catch (Exception exception) {
                    operand.SetException(exception, related);
                    return false;
                }
            }

			public ExprContext[] expr() {
				return GetRuleContexts<ExprContext>();
			}
			public ExprContext expr(int i) {
				return GetRuleContext<ExprContext>(i);
			}
			public ITerminalNode OR() { return GetToken(ExprParser.OR, 0); }
			public ITerminalNode OR_EX() { return GetToken(ExprParser.OR_EX, 0); }
			/// <summary>
			/// Copies the base context's parse data so this alternative replaces it in the tree.
			/// </summary>
			public OrContext(ExprContext context) { CopyFrom(context); }

			public override void EnterRule(IParseTreeListener listener) {
			    var typedListener = listener as IExprListener;
				if (typedListener != null) typedListener.EnterOr(this);
			}

			public override void ExitRule(IParseTreeListener listener) {
				var typedListener = listener as IExprListener;
				if (typedListener != null) typedListener.ExitOr(this);
			}
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				var typedVisitor = visitor as IExprVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitOr(this);
				else return visitor.VisitChildren(this);
			}
		}
        /// <summary>
        /// A parenthesised expression evaluates its single child and passes the value through
        /// unchanged, with no type conversion.
        /// </summary>
        public class ParenthesesContext : ExprContext
        {
            protected ExprContext _childExprContext;

            public override ExprContextType ContextType {
                get { return ExprContextType.Parentheses; }
            }

            public override void InitializationProcessing(ExprTree exprTree)
            {
                // Caches the one inner expression returned by expr().
                _childExprContext = expr();
            }

            public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
            {
                try {
                    var childOperand = related.GetExprOperand(_childExprContext);
                    related._implement.ExecuteExpr(related, childOperand);
                    // A failed child fails this node without adding a second exception here.
                    if (childOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }

                    operand.SetValue(childOperand.Value);
                    return true;
                }
                catch (Exception exception) {
                    operand.SetException(exception, related);
                    return false;
                }
            }

			public ITerminalNode LEFT_PARENTHESIS() { return GetToken(ExprParser.LEFT_PARENTHESIS, 0); }
			public ExprContext expr() {
				return GetRuleContext<ExprContext>(0);
			}
			public ITerminalNode RIGHT_PARENTHESIS() { return GetToken(ExprParser.RIGHT_PARENTHESIS, 0); }
			/// <summary>
			/// Copies the base context's parse data so this alternative replaces it in the tree.
			/// </summary>
			public ParenthesesContext(ExprContext context) { CopyFrom(context); }

			public override void EnterRule(IParseTreeListener listener) {
			    var typedListener = listener as IExprListener;
				if (typedListener != null) typedListener.EnterParentheses(this);
			}

			public override void ExitRule(IParseTreeListener listener) {
				var typedListener = listener as IExprListener;
				if (typedListener != null) typedListener.ExitParentheses(this);
			}
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				var typedVisitor = visitor as IExprVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitParentheses(this);
				else return visitor.VisitChildren(this);
			}
		}
        /// <summary>
        /// Evaluates a prefix operator (minus, plus, logical not or bitwise complement) on a single
        /// child. The operator is chosen by the token type cached from operate.
        /// </summary>
        public class PerUnaryContext : ExprContext
        {
            protected ExprContext _childExprContext;
            protected int _operateType;

            public override ExprContextType ContextType {
                get {
                    return ExprContextType.PerUnary;
                }
            }

			/// <summary>
			/// Set by the parser to the prefix operator token, and read by
			/// InitializationProcessing.
			/// </summary>
			public IToken operate = null;

            public override void InitializationProcessing(ExprTree exprTree)
            {
                _childExprContext = expr();
                _operateType = operate.Type;
            }

            public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
            {
                // Operator tokens other than the four handled ones return false without recording
                // an exception.
                switch (_operateType) {
                    case ExprParser.SUB:
                        return ExecuteSub(related, operand);
                    case ExprParser.ADD:
                        return ExecuteAdd(related, operand);
                    case ExprParser.NOT:
                        return ExecuteNot(related, operand);
                    case ExprParser.BITWISE_NEGATION:
                        return ExecuteBitwiseNegation(related, operand);
                }

                return false;
            }

            /// <summary>
            /// Negates according to the value's runtime type. C# promotion rules change some result
            /// types: byte, sbyte, short and ushort become int, and uint becomes long. For example,
            /// (byte)5 gives int -5 and (uint)5 gives long -5.
            /// </summary>
            protected bool ExecuteSub(ExprExecuteRelated related, ExprOperand operand)
            {
                try {
                    var childExprOperand = related.GetExprOperand(_childExprContext);
                    related._implement.ExecuteExpr(related, childExprOperand);
                    if (childExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }

                    var value = childExprOperand.Value;
                    if (value is int) {
                        operand.SetValue(-(int) value);
                        return true;
                    }
                    if (value is double) {
                        operand.SetValue(-(double) value);
                        return true;
                    }
                    if (value is long) {
                        operand.SetValue(-(long) value);
                        return true;
                    }
                    if (value is short) {
                        operand.SetValue(-(short) value);
                        return true;
                    }
                    if (value is float) {
                        operand.SetValue(-(float) value);
                        return true;
                    }
                    if (value is byte) {
                        operand.SetValue(-(byte) value);
                        return true;
                    }
                    if (value is decimal) {
                        operand.SetValue(-(decimal) value);
                        return true;
                    }
                    // ulong has no unary minus, so the value is negated as a decimal, which also
                    // covers values above long.MaxValue.
                    if (value is ulong) {
                        operand.SetValue(-Convert.ToDecimal(value));
                        return true;
                    }
                    if (value is ushort) {
                        operand.SetValue(-(ushort) value);
                        return true;
                    }
                    if (value is sbyte) {
                        operand.SetValue(-(sbyte) value);
                        return true;
                    }
                    if (value is uint) {
                        operand.SetValue(-(uint) value);
                        return true;
                    }
                    // A bool is treated as 1 or 0 and negated to int -1 or 0.
                    if (value is bool) {
                        operand.SetValue(-Convert.ToInt32(value));
                        return true;
                    }
                    // TimeSpan negation flips the duration's sign.
                    if (value is TimeSpan) {
                        operand.SetValue(-(TimeSpan) value);
                        return true;
                    }

                    // Any other type, including null, string and DateTime, is an error.
                    operand.SetException(new Exception(), related);
                    return false;
                }
                catch (Exception exception) {
                    operand.SetException(exception, related);
                    return false;
                }
            }

            /// <summary>
            /// Unary plus returns the child value unchanged, with no promotion. Only numbers and
            /// TimeSpan are accepted.
            /// </summary>
            protected bool ExecuteAdd(ExprExecuteRelated related, ExprOperand operand)
            {
                try {
                    var childExprOperand = related.GetExprOperand(_childExprContext);
                    related._implement.ExecuteExpr(related, childExprOperand);
                    if (childExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }

                    if (CalcUtil.IsNumber(childExprOperand.Value) || childExprOperand.Value is TimeSpan) {
                        operand.SetValue(childExprOperand.Value);
                        return true;
                    }

                    operand.SetException(new Exception(), related);
                    return false;
                }
                catch (Exception exception) {
                    operand.SetException(exception, related);
                    return false;
                }
            }

            /// <summary>
            /// Logical not maps a true numeric value to 0 and any other numeric value to 1, both as
            /// int. Non-numeric input is an error.
            /// </summary>
            protected bool ExecuteNot(ExprExecuteRelated related, ExprOperand operand)
            {
                try {
                    var childExprOperand = related.GetExprOperand(_childExprContext);
                    related._implement.ExecuteExpr(related, childExprOperand);
                    if (childExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }
                    if (!CalcUtil.IsNumber(childExprOperand.Value)) {
                        operand.SetException(new Exception(), related);
                        return false;
                    }

                    if (CalcUtil.IsTrue(childExprOperand.Value)) {
                        operand.SetValue(0);
                        return true;
                    }

                    operand.SetValue(1);
                    return true;
                }
                catch (Exception exception) {
                    operand.SetException(exception, related);
                    return false;
                }
            }

            /// <summary>
            /// The complement is taken on a 64-bit value, so the result is always a long. For
            /// example, 5 gives -6.
            /// </summary>
            protected bool ExecuteBitwiseNegation(ExprExecuteRelated related, ExprOperand operand)
            {
                try {
                    var childExprOperand = related.GetExprOperand(_childExprContext);
                    related._implement.ExecuteExpr(related, childExprOperand);
                    if (childExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }
                    if (!CalcUtil.IsNumber(childExprOperand.Value)) {
                        operand.SetException(new Exception(), related);
                        return false;
                    }

                    // Convert.ToInt64 rounds fractional values to the nearest even integer, so 2.5
                    // becomes 2 and the result is -3. Values outside the long range throw
                    // OverflowException, which is caught below.
                    var value = Convert.ToInt64(childExprOperand.Value);
                    operand.SetValue(~value);
                    return true;
                }
                catch (Exception exception) {
                    operand.SetException(exception, related);
                    return false;
                }
            }

			/// <summary>
			/// Generated accessors for the single child expression and the possible operator
			/// tokens.
			/// </summary>
			public ExprContext expr() {
				return GetRuleContext<ExprContext>(0);
			}
			public ITerminalNode SUB() { return GetToken(ExprParser.SUB, 0); }
			public ITerminalNode ADD() { return GetToken(ExprParser.ADD, 0); }
			public ITerminalNode NOT() { return GetToken(ExprParser.NOT, 0); }
			public ITerminalNode BITWISE_NEGATION() { return GetToken(ExprParser.BITWISE_NEGATION, 0); }
			/// <summary>
			/// Copies the base context's parse data so this alternative replaces it in the tree.
			/// </summary>
			public PerUnaryContext(ExprContext context) { CopyFrom(context); }

			public override void EnterRule(IParseTreeListener listener) {
			    var typedListener = listener as IExprListener;
				if (typedListener != null) typedListener.EnterPerUnary(this);
			}

			public override void ExitRule(IParseTreeListener listener) {
				var typedListener = listener as IExprListener;
				if (typedListener != null) typedListener.ExitPerUnary(this);
			}
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				var typedVisitor = visitor as IExprVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitPerUnary(this);
				else return visitor.VisitChildren(this);
			}
		}
        /// <summary>
        /// Evaluates &gt;=, &lt;=, &gt; and &lt; by first comparing both values to a sign, then
        /// mapping that sign to the int 1 or 0. The left value's data type chooses how the
        /// comparison is done, and the right value must be of the matching kind.
        /// </summary>
        public class SizeComparisonContext : ExprContext
        {
            protected ExprContext _leftExprContext;
            protected ExprContext _rightExprContext;
            protected int _operateType;

            public override ExprContextType ContextType {
                get { return ExprContextType.SizeComparison; }
            }

            /// <summary>
            /// Set by the parser to the comparison token, and read into _operateType during
            /// initialisation.
            /// </summary>
            public IToken operate = null;

            public override void InitializationProcessing(ExprTree exprTree)
            {
                var childExprContexts = expr();
                _leftExprContext = childExprContexts[0];
                _rightExprContext = childExprContexts[1];
                _operateType = operate.Type;
            }

            public override bool DefaultImplement(ExprExecuteRelated related, ExprOperand operand)
            {
                try {
                    var leftChildExprOperand = related.GetExprOperand(_leftExprContext);
                    related._implement.ExecuteExpr(related, leftChildExprOperand);
                    if (leftChildExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }
                    // The comparison kind is taken from the left value alone, before the right
                    // side is evaluated.
                    var exprDataType = CalcUtil.GetExprDataType(leftChildExprOperand.Value);

                    var rightChildExprOperand = related.GetExprOperand(_rightExprContext);
                    related._implement.ExecuteExpr(related, rightChildExprOperand);
                    if (rightChildExprOperand.ExecuteStatus != ExprExecuteStatus.Success) {
                        return false;
                    }

                    // After the switch, result is negative, zero or positive as left is below,
                    // equal to or above right.
                    int result = 0;
                    switch (exprDataType) {
                        case ExprDataType.Number: {
                            if (!CalcUtil.IsNumber(rightChildExprOperand.Value)) {
                                operand.SetException(new Exception(), related);
                                return false;
                            }
                            // Numbers of different types are compared as decimals, so the int 2
                            // and the double 2.0 compare as equal.
                            decimal left = Convert.ToDecimal(leftChildExprOperand.Value);
                            decimal right = Convert.ToDecimal(rightChildExprOperand.Value);
                            result = left.CompareTo(right);
                            break;
                        }
                        case ExprDataType.String: {
                            // The right side must also be a string; a null right side fails this
                            // check.
                            if (!(rightChildExprOperand.Value is string)) {
                                operand.SetException(new Exception(), related);
                                return false;
                            }
                            string left = (string)leftChildExprOperand.Value;
                            string right = (string)rightChildExprOperand.Value;
                            // String.CompareTo uses culture-sensitive ordering under the current
                            // culture, not ordinal code-unit order.
                            result = left.CompareTo(right);
                            break;
                        }
                        case ExprDataType.DateTime: {
                            if (!(rightChildExprOperand.Value is DateTime)) {
                                operand.SetException(new Exception(), related);
                                return false;
                            }
                            DateTime left = Convert.ToDateTime(leftChildExprOperand.Value);
                            DateTime right = Convert.ToDateTime(rightChildExprOperand.Value);
                            result = left.CompareTo(right);
                            break;
                        }
                        case ExprDataType.TimeSpan: {
                            if (!(rightChildExprOperand.Value is TimeSpan)) {
                                operand.SetException(new Exception(), related);
                                return false;
                            }
                            TimeSpan left = (TimeSpan)leftChildExprOperand.Value;
                            TimeSpan right = (TimeSpan)rightChildExprOperand.Value;
                            result = left.CompareTo(right);
                            break;
                        }
                        // Other types fall back to IComparable. A left value that does not
                        // implement it throws InvalidCastException, and its CompareTo may also
                        // throw for a mismatched right type; both are caught and stored on the
                        // operand.
                        default: {
                            if (leftChildExprOperand.Value == null || rightChildExprOperand.Value == null) {
                                operand.SetException(new Exception(), related);
                                return false;
                            }
                            result = ((IComparable)leftChildExprOperand.Value).CompareTo(rightChildExprOperand.Value);
                            break;
                        }
                    }

                    // Equal values (result 0) give 1 for >= and <=, and 0 for > and <. For
                    // example, result -1 gives 0 for >= and 1 for <.
                    switch (_operateType) {
                        case ExprParser.LARGE_EQUAL: {
                            operand.SetValue(result < 0 ? 0 : 1);
                            return true;
                        }
                        case ExprParser.SMALL_EQUAL: {
                            operand.SetValue(result > 0 ? 0 : 1);
                            return true;
                        }
                        case ExprParser.LARGE: {
                            operand.SetValue(result > 0 ? 1 : 0);
                            return true;
                        }
                        case ExprParser.SMALL: {
                            operand.SetValue(result < 0 ? 1 : 0);
                            return true;
                        }
                    }

                    // Comparison tokens other than the four handled ones return false without
                    // recording an exception.
                    return false;
                }
                catch (Exception exception) {
                    operand.SetException(exception, related);
                    return false;
                }
            }

			/// <summary>
			/// Generated accessors for the two child expressions and the possible comparison
			/// tokens.
			/// </summary>
			public ExprContext[] expr() {
				return GetRuleContexts<ExprContext>();
			}
			public ExprContext expr(int i) {
				return GetRuleContext<ExprContext>(i);
			}
			public ITerminalNode LARGE_EQUAL() { return GetToken(ExprParser.LARGE_EQUAL, 0); }
			public ITerminalNode SMALL_EQUAL() { return GetToken(ExprParser.SMALL_EQUAL, 0); }
			public ITerminalNode LARGE() { return GetToken(ExprParser.LARGE, 0); }
			public ITerminalNode SMALL() { return GetToken(ExprParser.SMALL, 0); }
			/// <summary>
			/// Copies the base context's parse data so this alternative replaces it in the tree.
			/// </summary>
			public SizeComparisonContext(ExprContext context) { CopyFrom(context); }

			public override void EnterRule(IParseTreeListener listener) {
			    var typedListener = listener as IExprListener;
				if (typedListener != null) typedListener.EnterSizeComparison(this);
			}

			public override void ExitRule(IParseTreeListener listener) {
				var typedListener = listener as IExprListener;
				if (typedListener != null) typedListener.ExitSizeComparison(this);
			}
			public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
				var typedVisitor = visitor as IExprVisitor<TResult>;
				if (typedVisitor != null) return typedVisitor.VisitSizeComparison(this);
				else return visitor.VisitChildren(this);
			}
		}
        public partial class SwitchConditionalBranchContext : ExprContext
        {
            /// <summary>
            /// Holds all child expressions in source order. _maxChildExprContextIndex is the last
            /// valid index, or -1 when there are no children.
            /// </summary>
            protected ExprContext[] _childExprContexts;
            protected int _maxChildExprContextIndex;

            public override ExprContextType ContextType
            {
                get { return ExprContextType.SwitchConditionalBranch; }
            }

            /// <summary>
            /// Only caches the children; how they are evaluated is defined by the other members of
            /// this partial class.
            /// </summary>
            public override void InitializationProcessing(ExprTree exprTree)
            {
                _childExprContexts = expr();
                _maxChildExprContextIndex = _childExprContexts.Length - 1;
            }
        }
    }
}
