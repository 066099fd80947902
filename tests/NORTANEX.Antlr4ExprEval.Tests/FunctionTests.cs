/*
 * Exercises the built-in static and instance functions through the Value, Failure and Eval helpers
 * imported from EvalTests. It covers math, text, list construction and conversion, lambda and
 * aggregate functions, and function descriptions. Most tests pair results with failures whose
 * exception type shows which check rejected the call: a wrong parameter count, a wrong instance
 * type, or an error during execution.
 */
using NORTANEX.Antlr4ExprEval.Description;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.Interfaces;
using Xunit;
using static NORTANEX.Antlr4ExprEval.Tests.EvalTests;

namespace NORTANEX.Antlr4ExprEval.Tests
{
    public class FunctionTests
    {
        /// <summary>
        /// Results may be int, double or decimal, so they are converted to decimal before
        /// comparing.
        /// </summary>
        private static decimal Number(string text)
        {
            return Convert.ToDecimal(Value(text));
        }

        [Fact]
        public void MathFunctions()
        {
            Assert.Equal(3.14m, Number("Round(3.14159, 2)"));
            // Midpoints round away from zero: Round(2.5) is 3 and Round(0.125, 2) is 0.13, which
            // gives 3.13.
            Assert.Equal(3.13m, Number("Round(2.5) + Round(0.125, 2)"));
            Assert.Equal(5.5m, Number("Max(1, 5.5, 3)"));
            Assert.Equal(2m, Number("Min(IntList(4, 2), 3)"));
            // Two-argument Ceiling and Floor round to a multiple of the second value: -7 goes up
            // to -5 and down to -10, and 7 goes up to 10.
            Assert.Equal(-5m, Number("Ceiling(-7, 5)"));
            Assert.Equal(-10m, Number("Floor(-7, 5)"));
            Assert.Equal(10m, Number("Ceiling(7, 5)"));
            Assert.Equal(3m, Number("Abs(-3) * Sign(2) + Truncate(0.9)"));
            Assert.Equal(1024m, Number("Pow(2, 10)"));
            // Log takes a base here: 3 + 0 + 1 - 1 = 3.
            Assert.Equal(3m, Number("Log(8, 2) + Log10(1) + Exp(0) - Sqrt(1)"));
            // IEEERemainder(10, 3) is 10 - 3 * 3 = 1.
            Assert.Equal(1m, Number("IEEERemainder(10, 3)"));
            // The sum is 1 + 1 - 0 - 0 - 0 + 1 - 1 = 2, and rounding to ten places absorbs the
            // floating error in Sin(PI / 2).
            Assert.Equal(2m, Math.Round(Number("Sin(PI / 2) + Cos(0) - Tan(0) - Sinh(0) - Tanh(0) + Cosh(0) - 1"), 10));

            // With AngleUnit.Degree, Sin(30) is 0.5 and Asin(1) is 90 while the other terms are 0,
            // so the total is 90.5.
            ExprExecuteRelated related = new ExprExecuteRelated(new ExprTree("Sin(30) + Asin(1) - Acos(1) - Atan(0) - Atan2(0, 1)"));
            related.AngleUnit = AngleUnit.Degree;
            Assert.Equal(90.5m, Math.Round(Convert.ToDecimal(related.Eval().Value), 6));
            // Hyperbolic functions ignore the angle unit: 1.175201 - 1.543081 + 0.761594 rounds to
            // 0.393715, the same value as in radians.
            related = new ExprExecuteRelated(new ExprTree("Sinh(1) - Cosh(1) + Tanh(1)"));
            related.AngleUnit = AngleUnit.Degree;
            Assert.Equal(0.393715m, Math.Round(Convert.ToDecimal(related.Eval().Value), 6));
            // Degree(PI) is 180 and Radian(180) / PI is 1, so the sum is 181.
            Assert.Equal(181m, Math.Round(Number("Degree(PI) + Radian(180) / PI"), 6));

            // Random(10) lies between 0 and 9, Random(1, 2) lies between 1 and 2, and PI() + E()
            // is about 5.8599.
            int random = (int)Number("Random(10)");
            Assert.InRange(random, 0, 9);
            Assert.InRange(Number("Random(1, 2)"), 1m, 2m);
            Assert.InRange(Number("PI() + E()"), 5.85m, 5.86m);

            // Three arguments are too many for Ceiling, a string is not a number, and an error in
            // any argument fails Max and Min.
            Failure("Ceiling(1, 2, 3)");
            Failure("Sqrt(\"a\")");
            Failure("Max(1, 1 / 0)");
            Failure("Min(1, 1 / 0)");
        }

        [Fact]
        public void TextFunctions()
        {
            Assert.Equal("a#b#", Value("Regex(\"\\d+\").Replace(\"a1b22\", \"#\")"));
            // The lambda form receives each match and returns its replacement text.
            Assert.Equal("a<1>b<22>", Value("Regex(\"\\d+\").Replace(\"a1b22\", m => \"<\" + m.Value + \">\")"));
            // The second argument names a RegexOptions value.
            Assert.Equal("xbx", Value("Regex(\"a\", \"IgnoreCase\").Replace(\"AbA\", \"x\")"));
            Assert.Equal("1-x", Value("Format(\"{0}-{1}\", 1, \"x\")"));
            Assert.Equal("3.14", Value("(3.14159).ToString(\"0.00\")"));
            Assert.Equal("1,2,3", Value("IntList(1, 2, 3).Join(\",\")"));
            Assert.Equal("axc", Value("\"abc\".Replace(\"b\", \"x\")"));

            // A replacement lambda that returns a number fails while executing, whereas calling
            // Replace on a non-string instance fails the type check.
            Assert.IsType<InstanceFunctionExecuteException>(Failure("Regex(\"\\d\").Replace(\"a1\", m => 5)"));
            Assert.IsType<InstanceTypeException>(Failure("(5).Replace(\"a\", \"b\")"));
        }

        [Fact]
        public void ListsAndConversions()
        {
            // IntList converts each argument, so 2.7 becomes 3 and "3" is parsed, while NumberList
            // drops "x" instead of failing.
            Assert.Equal(new List<int> { 1, 3, 3 }, Value("IntList(1, 2.7, \"3\")"));
            Assert.Equal(new List<decimal> { 1m, 2m }, Value("NumberList(1, \"x\", 2)"));
            Assert.Equal(new List<double> { 1.5 }, Value("DoubleList(1.5)"));
            Assert.Equal(new List<decimal> { 1m, 2m }, Value("IntList(1, 2).CastNumberList()"));
            Assert.Equal(42, Value("\"42\".ToInt()"));
            Assert.Equal(42m, Value("\"42\".ToNumber()"));
            Assert.Equal(true, Value("\"true\".ToBoolean()"));
            Assert.Equal(new DateTime(2020, 1, 2), Value("\"2020-01-02\".ToDateTime()"));
            Assert.Equal(6, Value("IntList(5, 6).ElementAt(1)"));

            // The first two failures match the checks of a list cast: 5 is not enumerable, and
            // CastDecimalList takes no arguments; "x".ToInt() fails while converting.
            Assert.IsType<InstanceTypeException>(Failure("(5).CastDecimalList()"));
            Assert.IsType<InstanceFunctionNumberOfParametersException>(Failure("IntList(1).CastDecimalList(2)"));
            Assert.IsType<InstanceFunctionExecuteException>(Failure("\"x\".ToInt()"));
        }

        [Fact]
        public void LambdaAndAggregateFunctions()
        {
            // Lambda results act as conditions or values; FindIndex is zero-based and Exists
            // reports 1 for true.
            Assert.Equal(new List<int> { 2, 4 }, Value("IntList(1, 2, 3, 4).Where(x => x % 2 == 0)"));
            Assert.Equal("2,4,6", Value("IntList(1, 2, 3).Select(x => x * 2).Join(\",\")"));
            Assert.Equal(new List<int> { 1, 2, 3 }, Value("IntList(3, 1, 2).Sort((a, b) => a - b)"));
            Assert.Equal(new List<decimal> { 0.1m, 0.2m, 0.3m }, Value("DecimalList(0.3, 0.1, 0.2).Sort((a, b) => a - b)"));
            Assert.Equal(2, Value("IntList(1, 2, 3).First(x => x > 1)"));
            Assert.Equal(2, Value("IntList(1, 2, 3).Last(x => x < 3)"));
            Assert.Equal(1, Value("IntList(1, 2, 3).FindIndex(x => x > 1)"));
            Assert.Equal(2, Value("IntList(1, 2, 3).Count(x => x > 1)"));
            Assert.Equal(1, Value("IntList(1, 2, 3).Exists(x => x > 2)"));
            // Aggregates return decimals: Sum is 10, and Avg and Average both give 2.5.
            Assert.Equal(10m, Value("IntList(1, 2, 3, 4).Sum()"));
            Assert.Equal(2.5m, Value("IntList(1, 2, 3, 4).Avg()"));
            Assert.Equal(2.5m, Value("IntList(1, 2, 3, 4).Average()"));
            Assert.Equal(-3m, Value("IntList(1, 2, 3).Min(x => -x)"));
            Assert.Equal(3m, Value("IntList(1, 2, 3).Max()"));
            // StdDev divides by the count: the deviations from 2.5 square to 2.25, 0.25, 0.25 and
            // 2.25, which total 5, and 5 / 4 = 1.25 has root 1.118034. CV divides that deviation
            // by the mean, so for 1, 2, 3 it is 0.816497 / 2 = 0.408248.
            Assert.Equal(1.118034m, Math.Round((decimal)Value("IntList(1, 2, 3, 4).StdDev()"), 6));
            Assert.Equal(0.408248m, Math.Round((decimal)Value("IntList(1, 2, 3).CV()"), 6));

            // A Where argument that is not a lambda fails with a plain Exception.
            Assert.IsType<Exception>(Failure("IntList(1).Where(1)"));
            Assert.IsType<InstanceTypeException>(Failure("(5).Sum()"));
        }

        [Fact]
        public void OtherInstanceFunctions()
        {
            // ToChiness writes integers in Chinese numerals, including a zero character for
            // skipped places and a sign word for negatives.
            Assert.Equal("一百二十三", Value("(123).ToChiness()"));
            Assert.Equal("一万零二百零三", Value("(10203).ToChiness()"));
            Assert.Equal("十亿零一", Value("(1000000001).ToChiness()"));
            Assert.Equal("负十五", Value("(-15).ToChiness()"));
            // KMToMileageString puts the whole part after K and the fraction in thousandths after
            // +: 1234.5 gives K1234+500 and 12.3454 gives K12+345.
            Assert.Equal("K1234+500", Value("(1234.5).KMToMileageString()"));
            Assert.Equal("K12+345", Value("(12.3454).KMToMileageString()"));
            // CreateInstance on a Type calls a constructor with the given arguments, here building
            // a StringBuilder that holds "ab"; on a non-Type instance it fails the type check.
            Assert.Equal("ab", Value("import \"System.Text.StringBuilder\"; typeof(StringBuilder).CreateInstance(\"ab\").ToString()"));

            Assert.IsType<InstanceFunctionExecuteException>(Failure("\"x\".ToChiness()"));
            Assert.IsType<InstanceTypeException>(Failure("(1).CreateInstance()"));
        }

        [Fact]
        public void FunctionDescribesItsOverloads()
        {
            // The lowercase name still resolves; the function offers one overload description that
            // points back to the same object, belongs to All and Gather, and documents its syntax
            // under the name DecimalList.
            IStaticFunction function = FunctionBaseCaller.Instance.GetStaticFunction("numberlist");
            FunctionOverloadDescription description = Assert.Single(((IFunctionDescription)function).GetFunctionOverloadDescriptions());
            Assert.Same(function, description.Function);
            Assert.Equal(new[] { DescriptionGroup.All, DescriptionGroup.Gather }, description.Groups);
            Assert.StartsWith("DecimalList(", description.SyntaxDesc);
        }
    }
}
