/*
 * Checks parsing without any evaluation. It covers a long program that uses every kind of
 * expression node, root node types that reveal operator precedence, rejection of bad text, and
 * walks over the parse tree with the generated listener and visitor. ExprTree parses in its
 * constructor, throws on a syntax error, and exposes the declarations, the numbered expression
 * nodes and the names of external variables.
 */
using Antlr4.Runtime.Tree;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using Xunit;

namespace NORTANEX.Antlr4ExprEval.Tests
{
    public class ExprTreeTests
    {
        /// <summary>
        /// PROGRAM contains at least one node of every ExprContextType except Unknown, plus both
        /// comment styles, so a new context type makes the test below fail until PROGRAM uses it.
        /// </summary>
        private const string PROGRAM =
            "import \"System.Text.StringBuilder\";\n" +
            "n = 2; // a declaration\n" +
            "F(-n + 3 * 4 % 5, 1 << 2 >> 1, n > 1 && n <= 3 || !0, n == 2 != 0, 6 & 3 ^ 1 | 8, /* comment */\n" +
            "  Null ?? n > 1 ? \"a\" : \"b\", switch n case 1: \"x\" break default: \"y\" break, if n > 1 n else 0,\n" +
            "  \"abc\".Length, \"abc\"->Substring(1), typeof(System.Math)+>Max(1, 2), IntList(1, 2)[0],\n" +
            "  IntList(3).Where(x => x > 1), IntList(3).Sort((a, b) => a - b), (n), 0x1F + 0b101 + 0o17 + 1.5,\n" +
            "  (select t1.Name, t1.Age * 2 as Twice @ typeof(Decimal), t1.*, t1.~ ColumnRange(0, 1) from emp where t1.Age >= 18),\n" +
            "  (select t1.Name, t2.Dept from emp, dept where t2.Id == t1.DeptId),\n" +
            "  (select t1.DeptId, t1.GroupTable.Rows.Count as N from emp groupby DeptId), 1)";

        [Fact]
        public void ProgramParsesIntoNumberedNodesOfEveryKind()
        {
            ExprTree tree = new ExprTree(PROGRAM);

            // The import line is not a declaration, so only n = 2 is listed.
            Assert.Single(tree.Declares);
            Assert.Equal("n", tree.Declares[0].IDString);
            ExprContextType[] expected = Enum.GetValues<ExprContextType>().Where(t => t != ExprContextType.Unknown).ToArray();
            Assert.Equal(expected, tree.ExprContexts.Select(t => t.ContextType).Distinct().OrderBy(t => t).ToArray());
            // ExprCode numbers the nodes 0, 1, 2 and onward in the order of ExprContexts, with no
            // gaps.
            Assert.Equal(Enumerable.Range(0, tree.ExprContexts.Length), tree.ExprContexts.Select(t => t.ExprCode));
            // Only names that are neither declared nor bound count as external: n is declared, and
            // lambda parameters and the select aliases t1 and t2 are excluded. That leaves Null,
            // dept and emp, and ordinal sorting puts the capitalised Null first.
            Assert.Equal(new[] { "Null", "dept", "emp" }, tree.ExternalVariableNames.Distinct().OrderBy(t => t, StringComparer.Ordinal).ToArray());
            Assert.StartsWith("(program (typeimport import \"System.Text.StringBuilder\" ;) (declare n = (expr 2) ;) (expr F (", tree.ToStringTree());
        }

        /// <summary>
        /// ExprContexts[0] is the root, which is the operator that binds loosest. In "1 &lt;&lt; 2
        /// + 3" the addition groups first, so the shift is the root. In "1 ?? 2 ? 3 : 4 ? 5 : 6"
        /// the ?? binds tighter than the conditional.
        /// </summary>
        [Theory]
        [InlineData("1 + 2 * 3", ExprContextType.AddSub)]
        [InlineData("1 << 2 + 3", ExprContextType.BitwiseMove)]
        [InlineData("1 < 2 == 1", ExprContextType.EqualityComparison)]
        [InlineData("1 & 2 | 3 ^ 4", ExprContextType.BitwiseOr)]
        [InlineData("1 || 2 && 3", ExprContextType.Or)]
        [InlineData("1 ?? 2 ? 3 : 4 ? 5 : 6", ExprContextType.ConditionalOperator)]
        [InlineData("a.b.c(1)[0]", ExprContextType.IndexOperator)]
        [InlineData("x => x + 1", ExprContextType.SingleLambda)]
        public void OperatorsBindByPrecedence(string text, ExprContextType rootType)
        {
            Assert.Equal(rootType, new ExprTree(text).ExprContexts[0].ContextType);
        }

        /// <summary>
        /// The constructor throws on bad text, and the message carries a line-and-column phrase,
        /// the missing token or &lt;EOF&gt;; the last case expects an empty substring, which every
        /// message contains, so it only checks that the text is rejected.
        /// </summary>
        [Theory]
        [InlineData("1 +", "在1行2列")]
        [InlineData("(1", "<missing ')'>")]
        [InlineData("1 2", "在1行2列")]
        [InlineData("select 1", "select")]
        [InlineData("", "<EOF>")]
        [InlineData("1 + t1.Name", "")]
        public void SyntaxErrorThrowsWithItsPosition(string text, string message)
        {
            Exception ex = Assert.ThrowsAny<Exception>(() => new ExprTree(text));
            Assert.Contains(message, ex.Message);
        }

        [Fact]
        public void ListenerAndVisitorWalkTheTree()
        {
            ExprTree tree = new ExprTree("1 + 2 * (3 - x)");
            NumberCounter listener = new NumberCounter();
            // The walker enters the three numbers 1, 2 and 3; x is an identifier, not a number.
            ParseTreeWalker.Default.Walk(listener, tree.Program);
            Assert.Equal(3, listener.Count);
            Assert.Equal(3, new NumberVisitor().Visit(tree.Program));
        }

        private class NumberCounter : ExprBaseListener
        {
            public int Count;

            public override void EnterNumber(ExprParser.NumberContext context)
            {
                Count++;
            }
        }

        /// <summary>
        /// AggregateResult adds the child results; nodes that are not numbers contribute the
        /// visitor's default int of zero, so the total counts only the number nodes.
        /// </summary>
        private class NumberVisitor : ExprBaseVisitor<int>
        {
            public override int VisitNumber(ExprParser.NumberContext context)
            {
                return 1;
            }

            protected override int AggregateResult(int aggregate, int nextResult)
            {
                return aggregate + nextResult;
            }
        }
    }
}
