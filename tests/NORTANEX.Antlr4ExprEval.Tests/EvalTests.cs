/*
 * Runs whole expressions end to end. Each text is parsed into an ExprTree and evaluated by an
 * ExprExecuteRelated over a variable collector, and the result is judged by the root operand's
 * status and value. In these tests, errors are not thrown out of Eval; they arrive through
 * ExprExecuteExceptionEvent, so the helpers collect them in a list and Failure demands exactly
 * one. Some tests pass their own function caller, implement or collector to show that evaluation
 * delegates to them. FunctionTests reuses these helpers through a static import.
 */
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using Xunit;

// FunctionBaseCaller.Instance and the other singletons fill themselves on first use, one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NORTANEX.Antlr4ExprEval.Tests
{
    public class EvalTests
    {
        /// <summary>
        /// 用自己的变量集合计算表达式，返回根操作数和异常事件中的异常
        /// </summary>
        internal static ExprOperand Eval(string text, ExprDataBaseCollector collector, List<Exception> exceptions)
        {
            ExprExecuteRelated related = new ExprExecuteRelated(new ExprTree(text), collector);
            related.ExprExecuteExceptionEvent += (sender, e) => exceptions.Add(e.Exception);
            return related.Eval();
        }

        /// <summary>
        /// Fails the assertion unless the root succeeded, and puts every collected exception
        /// message into the assertion text so a broken expression shows why; a null collector is
        /// replaced by a fresh default one.
        /// </summary>
        internal static object Value(string text, ExprDataBaseCollector collector = null)
        {
            List<Exception> exceptions = new List<Exception>();
            ExprOperand operand = Eval(text, collector ?? NewCollector(), exceptions);
            Assert.True(operand.ExecuteStatus == ExprExecuteStatus.Success, text + ": " + string.Join("; ", exceptions.Select(t => t.Message)));
            return operand.Value;
        }

        /// <summary>
        /// Assert.Single fails when a failing expression raises no event or more than one, so this
        /// also checks that a failure is reported once and not again at each enclosing node.
        /// </summary>
        internal static Exception Failure(string text, ExprDataBaseCollector collector = null)
        {
            List<Exception> exceptions = new List<Exception>();
            ExprOperand operand = Eval(text, collector ?? NewCollector(), exceptions);
            Assert.Equal(ExprExecuteStatus.Failure, operand.ExecuteStatus);
            return Assert.Single(exceptions);
        }

        /// <summary>
        /// Each call builds a new collector with the default variables, so a variable registered in
        /// one test cannot leak into another.
        /// </summary>
        internal static ExprDataBaseCollector NewCollector()
        {
            ExprDataBaseCollector collector = new ExprDataBaseCollector();
            collector.RegisterDefaultVariable();
            return collector;
        }

        /// <summary>
        /// Worked cases: "0x1F + 0b101 + 0o17" is 31 + 5 + 15 = 51, "~5" is -6, "6 ^ 3" is
        /// exclusive or giving 5, "10 - 2 - 3" groups from the left to give 5, and "1 || 1/0"
        /// yields 1 only because the right side is never divided.
        /// </summary>
        [Theory]
        [InlineData("1+2*3", 7)]
        [InlineData("(1+2)*3", 9)]
        [InlineData("7/2", 3.5)]
        [InlineData("10 % 3", 1)]
        [InlineData("10 - 2 - 3", 5)]
        [InlineData("-(2) + +3", 1)]
        [InlineData("!0 + !5", 1)]
        [InlineData("~5", -6)]
        [InlineData("2 > 1 and 3 > 4", 0)]
        [InlineData("1 < 2 && 2 <= 2", 1)]
        [InlineData("1 >= 2 or 3 == 3", 1)]
        [InlineData("1 != 1 || 2 <> 2", 0)]
        [InlineData("1 || 1/0", 1)]
        [InlineData("0 && 1/0", 0)]
        [InlineData("6 & 3", 2)]
        [InlineData("6 | 3", 7)]
        [InlineData("6 ^ 3", 5)]
        [InlineData("1 << 4", 16)]
        [InlineData("256 >> 4", 16)]
        [InlineData("0x1F + 0b101 + 0o17", 51)]
        [InlineData("Null ?? 5", 5)]
        [InlineData("2 > 1 ? 10 : 20", 10)]
        [InlineData("0 ? 1 : 0 ? 2 : 3", 3)]
        [InlineData("True + 1", 2)]
        [InlineData("if True 1 else 2", 1)]
        [InlineData("True == 1", 1)]
        [InlineData("switch 3 case 1: 10 break case 3: 30 break default: 0 break", 30)]
        [InlineData("switch 4 case 1: 10 break default: 0 break", 0)]
        [InlineData("if 1 > 2 10 else if 2 > 1 20 else 30", 20)]
        [InlineData("if 0 10 else if 0 20 else 30", 30)]
        [InlineData("\"abc\".Length", 3)]
        [InlineData("typeof(Math)+>Max(3, 5)", 5)]
        [InlineData("r = 2; d = r * 2; d * r", 8)]
        public void NumbersAndOperators(string text, double expected)
        {
            // Expected values are doubles because attribute arguments cannot be decimal;
            // converting both sides to decimal lets int and decimal results compare alike.
            Assert.Equal((decimal)expected, Convert.ToDecimal(Value(text)));
        }

        [Fact]
        public void DecimalLiteralsIgnoreTheCurrentCulture()
        {
            // Under de-DE the comma is the decimal separator, so "1.5" parsed with the current
            // culture would not give 1.5; the finally block restores the old culture for later
            // tests on this thread.
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal(1.75m, Value("1.5 + 0.25"));
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void StringsDatesAndIndexing()
        {
            // Indexing a string yields a char rather than a one-character string, and -> calls a
            // .NET method on the value.
            Assert.Equal('b', Value("\"abc\"[1]"));
            Assert.Equal('c', Value("\"abc\"->ToCharArray()[2]"));
            // Escapes inside the literal are decoded before the concatenation: \" becomes a quote
            // and \n becomes a newline.
            Assert.Equal("ab\"c\n", Value("\"ab\" + \"\\\"c\\n\""));
            Assert.Equal("bc", Value("\"abc\"->Substring(1)"));
            Assert.Equal(1, Value("\"b\" > \"a\""));
            // Subtracting two dates one day apart gives a TimeSpan, and adding that TimeSpan to a
            // date moves the date forward by the same amount.
            Assert.Equal(new TimeSpan(1, 0, 0, 0), Value("\"2020-01-02\".ToDateTime() - \"2020-01-01\".ToDateTime()"));
            Assert.Equal(new DateTime(2020, 1, 3), Value("d = \"2020-01-02\".ToDateTime(); d + (d - \"2020-01-01\".ToDateTime())"));
            Assert.Equal(1, Value("\"2020-01-02\".ToDateTime() > \"2020-01-01\".ToDateTime()"));
            // Strings accept + and comparison with another string, but subtraction,
            // multiplication, comparison with a number, use as a condition, and bitwise or logical
            // operators each fail with exactly one reported exception.
            Failure("\"a\" - \"b\"");
            Failure("\"a\" > 1");
            Failure("\"a\" * 2");
            Failure("\"a\" ? 1 : 2");
            Failure("6 & \"a\"");
            Failure("\"a\" and 1");
        }

        [Fact]
        public void VariablesComeFromTheCollectorDeclarationsAndLambdas()
        {
            ExprDataBaseCollector collector = NewCollector();
            collector.RegisterVariable("x", 4);
            // The event supplies only "y"; for any other name Success stays false, so the 10 it
            // also sets is ignored.
            collector.GetVariableValueEvent += (sender, e) =>
            {
                e.Success = e.VariableName == "y";
                e.Value = 10;
            };
            // PI resolves without being registered here: PI * 2 * 2 is 12.56637..., compared as a
            // decimal.
            Assert.Equal(12.566370614359160m, Convert.ToDecimal(Value("r = 2; PI * r * r", collector)));
            Assert.Equal(14m, Value("x + y", collector));
            Assert.Equal(typeof(System.Data.DataTable), Value("DataTableType", collector));
            // The lambda reads the outer x: (1 + 4) + (2 + 4) = 11.
            Assert.Equal(11m, Value("IntList(1, 2).Sum(v => v + x)", collector));

            // Once x is removed only the event is left, and it rejects "x", so the lookup fails
            // with a plain Exception rather than a derived type.
            collector.UnregisterVariable("x");
            Exception unknown = Failure("x + 1", collector);
            Assert.IsType<Exception>(unknown);
        }

        [Fact]
        public void EvalAgainRecomputesAndEveryNodeKeepsItsResult()
        {
            ExprDataBaseCollector collector = NewCollector();
            collector.RegisterVariable("x", 1);
            // The same tree and related object are evaluated twice; re-registering x replaces 1
            // with 3, so the result moves from 12 to 3 * 10 + 2 = 32.
            ExprTree tree = new ExprTree("x * 10 + 2");
            ExprExecuteRelated related = new ExprExecuteRelated(tree, collector);
            Assert.Equal(12m, related.Eval().Value);

            collector.RegisterVariable("x", 3);
            Assert.Equal(32m, related.Eval().Value);
            // There is exactly one multiplication node, and after the second run its operand holds
            // 30, so each node keeps the result of the latest evaluation.
            ExprParser.ExprContext mul = tree.ExprContexts.Single(t => t.ContextType == ExprContextType.MulDivMod);
            Assert.Equal(30m, related.GetExprOperand(mul).Value);
            Assert.Equal(ExprExecuteStatus.Success, related.ExecuteStatus);
        }

        [Fact]
        public void CallersOwnImplementWrapsTheDefaultOne()
        {
            CountingImplement implement = new CountingImplement();
            // The counting implement replaces the default one. Six distinct nodes for "(1 + 2) *
            // 3" show that child nodes also pass through the wrapper, not only the root. Distinct
            // counts a node once even if it runs more than once.
            ExprExecuteRelated related = new ExprExecuteRelated(new ExprTree("(1 + 2) * 3"), NewCollector(), FunctionBaseCaller.Instance, implement, BaseTypeDictionary.Instance);
            Assert.Equal(9m, related.Eval().Value);
            Assert.Equal(6, implement.Executed.Distinct().Count());
        }

        [Fact]
        public void ImportsAndTypeofFindTypes()
        {
            // Importing a full type name lets typeof use the short name, and without an import the
            // full name still works; an unknown type, method or property, or a member read on
            // Null, each fail once.
            Assert.Equal(typeof(System.Text.StringBuilder), Value("import \"System.Text.StringBuilder\"; typeof(StringBuilder)"));
            Assert.Equal("ab", Value("import \"System.String\"; typeof(String)+>Concat(\"a\", \"b\")"));
            Assert.Equal(typeof(Math), Value("typeof(System.Math)"));
            Failure("typeof(NoSuchType)");
            Failure("\"abc\"->NoSuchMethod()");
            Failure("\"abc\".NoSuchProperty");
            Failure("Null.Length");
        }

        [Fact]
        public void FunctionsAreCalledThroughTheCallerAndTheEvent()
        {
            // Function names match regardless of case: "abs" finds the function here, and below
            // "twice" reaches the function registered as "Twice" while "TWICE" unregisters it.
            Assert.Equal(3m, Value("abs(-3)"));
            Assert.Equal("3", Value("(3).ToString()"));

            // A private caller keeps this registration out of the shared
            // FunctionBaseCaller.Instance that the other tests use.
            FunctionBaseCaller caller = new FunctionBaseCaller();
            caller.RegisterStaticFunction("Twice", new TwiceFunction());
            ExprExecuteRelated related = new ExprExecuteRelated(new ExprTree("twice(21)"), NewCollector(), caller, ExprBaseImplement.Instance, BaseTypeDictionary.Instance);
            Assert.Equal(42m, related.Eval().Value);

            Assert.True(caller.UnregisterStaticFunction("TWICE"));
            List<string> asked = new List<string>();
            // With Twice gone, unknown functions reach this handler, which records the name,
            // stores the parameter count as the value, and returns true only for "twice".
            related.ExtFunctionExecuteEvent += (sender, e) =>
            {
                asked.Add(e.FuncName);
                e.Operand.SetValue(e.FuncParameters.Length);
                return e.FuncName == "twice";
            };
            // twice(21) has one parameter, so the value is 1.
            Assert.Equal(1, related.Eval().Value);
            related.ExprTree = new ExprTree("(1).Nope(2, 3)");
            // The handler stores 3 for this instance call written with two arguments; only the
            // value is checked here, not the status.
            Assert.Equal(3, related.Eval().Value);
            related.ExprTree = new ExprTree("other()");
            // The handler refuses other(), so evaluation fails.
            Assert.Equal(ExprExecuteStatus.Failure, related.Eval().ExecuteStatus);
            // The handler saw each unknown name once, in the order the expressions were evaluated.
            Assert.Equal(new[] { "twice", "Nope", "other" }, asked);
        }

        [Fact]
        public void FailingNodeRaisesOneEventAndEvalDoesNotThrow()
        {
            List<Exception> exceptions = new List<Exception>();
            // The division fails and so does the addition above it, yet the root operand carries
            // no exception of its own and exactly one event is raised, for the
            // DivideByZeroException.
            ExprOperand operand = Eval("1 + 1/0", NewCollector(), exceptions);
            Assert.Equal(ExprExecuteStatus.Failure, operand.ExecuteStatus);
            Assert.Null(operand.Exception);
            Assert.IsType<DivideByZeroException>(Assert.Single(exceptions));

            // A related built from the tree alone still reports an unknown function as a failure
            // instead of throwing, and a declaration that reads itself fails the same way.
            Assert.Equal(ExprExecuteStatus.Failure, new ExprExecuteRelated(new ExprTree("nothing()")).Eval().ExecuteStatus);
            Assert.Equal(ExprExecuteStatus.Failure, Eval("a = a + 1; a", NewCollector(), exceptions).ExecuteStatus);
        }

        /// <summary>
        /// Records each operand it is asked to execute and then hands it to the default implement,
        /// so evaluation itself is unchanged.
        /// </summary>
        private class CountingImplement : IExprImplement
        {
            public List<ExprParser.ExprContext> Executed = new List<ExprParser.ExprContext>();

            public void ExecuteExpr(ExprExecuteRelated related, ExprOperand operand)
            {
                Executed.Add(operand.Context);
                ExprBaseImplement.Instance.ExecuteExpr(related, operand);
            }
        }

        private class TwiceFunction : IStaticFunction
        {
            public string[] FunctionNames => new[] { "Twice" };

            /// <summary>
            /// Parameters arrive as unevaluated parse nodes, so the first one is evaluated through
            /// related.Implement before it is doubled: twice(21) gives 42. At least one parameter
            /// is expected.
            /// </summary>
            public bool ExecuteStaticFunction(string funcName, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
            {
                ExprOperand parameter = related.GetExprOperand(funcParameters[0]);
                related.Implement.ExecuteExpr(related, parameter);
                operand.SetValue(Convert.ToDecimal(parameter.Value) * 2);
                return true;
            }
        }
    }
}
