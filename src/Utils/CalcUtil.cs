/*
 * Static helpers that the evaluator shares: they classify values as numbers, truth values and
 * expression data types, unescape string literals, look up methods through reflection, and format
 * numbers. IsNumber underlies IsTrue and GetExprDataType, so widening it changes what the operator
 * contexts accept. The only mutable shared state is RANDOM, which RandomDouble uses; every other
 * member reads only its arguments and the constant tables.
 */
namespace NORTANEX.Antlr4ExprEval.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// 计算辅助工具
    /// </summary>
    public static class CalcUtil
    {
        /// <summary>
        /// 随机数发生器
        /// </summary>
        public static readonly Random RANDOM = new Random();

        /// <summary>
        /// Index i holds digit i, so CHINESE_DIGITS[0] is the zero that NumberToChinese inserts at
        /// gaps.
        /// </summary>
        private const string CHINESE_DIGITS = "零一二三四五六七八九";
        /// <summary>
        /// Units for positions within a four-digit section, indexed by power of ten.
        /// </summary>
        private static readonly string[] CHINESE_UNITS = { "", "十", "百", "千" };
        /// <summary>
        /// Units for each four-digit section, indexed by section number counting from the lowest.
        /// </summary>
        private static readonly string[] CHINESE_SECTION_UNITS = { "", "万", "亿", "万亿", "亿亿" };

        #region 数据类型

        /// <summary>
        /// 是否是数字（bool也作为数字：true为1，false为0）
        /// </summary>
        public static bool IsNumber(object value)
        {
            // bool counts as a number, so true and false pass every numeric check; char, string
            // and null do not.
            return value is int || value is decimal || value is double || value is long || value is float
                || value is short || value is byte || value is sbyte || value is ushort || value is uint || value is ulong
                || value is bool;
        }

        /// <summary>
        /// 数字是否为真（不等于0）
        /// </summary>
        public static bool IsTrue(object value)
        {
            // Non-numbers are never true. A bool converts to 1 or 0, so IsTrue(true) is true and
            // IsTrue(0.0) is false.
            return IsNumber(value) && Convert.ToDecimal(value) != decimal.Zero;
        }

        /// <summary>
        /// 获取值在表达式中的数据类型
        /// </summary>
        public static ExprDataType GetExprDataType(object value)
        {
            // Checks run in this order, so a bool is reported as Number, and anything not listed,
            // including char, is reported as Object.
            if (value == null)
            {
                return ExprDataType.Null;
            }
            if (value is string)
            {
                return ExprDataType.String;
            }
            if (IsNumber(value))
            {
                return ExprDataType.Number;
            }
            if (value is DateTime)
            {
                return ExprDataType.DateTime;
            }
            if (value is TimeSpan)
            {
                return ExprDataType.TimeSpan;
            }
            return ExprDataType.Object;
        }

        /// <summary>
        /// 把STRING规则的文本（带双引号，反斜杠转义）转成字符串值
        /// </summary>
        /// <remarks>\" \\ \n \r \t 转义，其他反斜杠原样保留</remarks>
        public static string RuleSTRING2Text(string ruleText)
        {
            // Strips the first and last characters as the quotes, so the input needs at least two
            // characters.
            string text = ruleText.Substring(1, ruleText.Length - 2);
            StringBuilder builder = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                // A backslash as the last character has nothing to escape and is kept as is.
                if (c != '\\' || i == text.Length - 1)
                {
                    builder.Append(c);
                    continue;
                }
                // Consumes the escaped character, so a doubled backslash yields one backslash and
                // the loop moves past both.
                char next = text[++i];
                switch (next)
                {
                    case '"':
                    case '\\':
                        builder.Append(next);
                        break;
                    case 'n':
                        builder.Append('\n');
                        break;
                    case 'r':
                        builder.Append('\r');
                        break;
                    case 't':
                        builder.Append('\t');
                        break;
                    default:
                        // Unknown escapes keep both characters, so a backslash followed by x stays
                        // as written.
                        builder.Append(c).Append(next);
                        break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 查找类型实现的IEnumerable&lt;T&gt;中的T，没有则返回null
        /// </summary>
        public static Type FindEnumerableGenericArgumentType(Type type)
        {
            // GetInterfaces on an interface omits the interface itself, so it is added first. For
            // string this finds IEnumerable<char> and returns char; when several IEnumerable<T>
            // are implemented, the first one found wins.
            IEnumerable<Type> types = type.IsInterface ? new[] { type }.Concat(type.GetInterfaces()) : type.GetInterfaces();
            Type enumerableType = types.FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerableType != null ? enumerableType.GetGenericArguments()[0] : null;
        }

        #endregion

        #region 反射

        /// <summary>
        /// 查找方法：参数类型没有null时先按参数类型精确查找，否则按参数个数和可赋值的参数类型查找
        /// </summary>
        public static MethodInfo GetMethod(string methodName, BindingFlags bindingAttr, Type type, Type[] paramTypes, int paramCount, bool existNullParamType)
        {
            // Exact lookup needs every parameter type to be known, so it is skipped when any of
            // them is null.
            if (!existNullParamType)
            {
                MethodInfo methodInfo = type.GetMethod(methodName, bindingAttr, null, paramTypes, null);
                if (methodInfo != null)
                {
                    return methodInfo;
                }
            }
            // The fallback scan returns the first method, in GetMethods order, whose name,
            // parameter count and assignable types match. Open generic methods are skipped because
            // they cannot be called without type arguments.
            foreach (MethodInfo methodInfo in type.GetMethods(bindingAttr))
            {
                if (methodInfo.Name != methodName || methodInfo.IsGenericMethodDefinition)
                {
                    continue;
                }
                ParameterInfo[] parameterInfos = methodInfo.GetParameters();
                if (parameterInfos.Length == paramCount && IsMethodParameTypes(paramCount, parameterInfos, paramTypes))
                {
                    return methodInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// 参数类型能否传给方法的参数：null只能传给引用类型或可空类型
        /// </summary>
        public static bool IsMethodParameTypes(int paramCount, ParameterInfo[] parameterInfos, Type[] paramTypes)
        {
            for (int i = 0; i < paramCount; i++)
            {
                Type parameterType = parameterInfos[i].ParameterType;
                if (paramTypes[i] == null)
                {
                    // A null argument fits only a reference type or Nullable<T>: it fits string or
                    // int?, but not int.
                    if (parameterType.IsValueType && Nullable.GetUnderlyingType(parameterType) == null)
                    {
                        return false;
                    }
                }
                else if (!parameterType.IsAssignableFrom(paramTypes[i]))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region 数学

        /// <summary>
        /// 返回min到max之间的随机小数
        /// </summary>
        public static double RandomDouble(double min, double max)
        {
            // NextDouble lies in [0, 1), so with min 2 and max 5 a draw of 0.5 gives 3.5.
            return min + RANDOM.NextDouble() * (max - min);
        }

        /// <summary>
        /// 标准差（总体）：sqrt(Σ(x-average)²/count)
        /// </summary>
        public static decimal StdDev(IEnumerable<decimal> values, int count, decimal average)
        {
            // count is the divisor: values 1 and 3 with average 2 and count 2 give sqrt(2/2) = 1.
            // A count of 0 throws DivideByZeroException.
            decimal sum = values.Sum(t => (t - average) * (t - average));
            // The square root is taken through double, so the result carries double precision.
            return (decimal)Math.Sqrt((double)(sum / count));
        }

        #endregion

        #region 文本

        /// <summary>
        /// 把整数写成中文数字，例如 10203 为 一万零二百零三
        /// </summary>
        public static string NumberToChinese(long number)
        {
            if (number == 0)
            {
                return CHINESE_DIGITS.Substring(0, 1);
            }

            StringBuilder builder = new StringBuilder();
            // Works on the absolute value as a decimal, so long.MinValue does not overflow; the
            // sign is added at the end.
            decimal rest = Math.Abs((decimal)number);
            List<int> sections = new List<int>();
            // Splits the number into four-digit sections from the lowest; for example, 10203 gives
            // sections 203 and 1.
            while (rest > 0)
            {
                sections.Add((int)(rest % 10000));
                rest = decimal.Truncate(rest / 10000);
            }

            bool needZero = false;
            for (int i = sections.Count - 1; i >= 0; i--)
            {
                int section = sections[i];
                if (section == 0)
                {
                    // A zero section between written ones needs a zero before the next written
                    // section; a zero section with nothing written yet needs none.
                    needZero = builder.Length > 0;
                    continue;
                }
                // A lower section under 1000 also starts with a zero, which is how 10203 gets 零
                // between 一万 and 二百.
                if (builder.Length > 0 && (needZero || section < 1000))
                {
                    builder.Append(CHINESE_DIGITS[0]);
                }
                bool started = false;
                bool zeroPending = false;
                for (int unit = 3; unit >= 0; unit--)
                {
                    int digit = section / (int)Math.Pow(10, unit) % 10;
                    if (digit == 0)
                    {
                        // Zeros before the first non-zero digit of a section are silent, and later
                        // zeros leave a single pending zero, so 1005 reads 一千零五 with one 零.
                        zeroPending = started;
                        continue;
                    }
                    if (zeroPending)
                    {
                        builder.Append(CHINESE_DIGITS[0]);
                        zeroPending = false;
                    }
                    builder.Append(CHINESE_DIGITS[digit]).Append(CHINESE_UNITS[unit]);
                    started = true;
                }
                // Appended after every written section; zero sections never reach this line.
                builder.Append(CHINESE_SECTION_UNITS[i]);
                needZero = false;
            }

            // 10到19读作“十…”，不读“一十…”
            string text = builder.ToString();
            // Applies whenever a ten starts the text, so 100000 also becomes 十万.
            if (text.StartsWith("一十"))
            {
                text = text.Substring(1);
            }
            return number < 0 ? "负" + text : text;
        }

        /// <summary>
        /// 把公里数写成道路桩号，例如 12.345 为 K12+345
        /// </summary>
        /// <param name="km">公里数</param>
        /// <param name="digits">米数保留的小数位数</param>
        public static string RoadKMToMileageString(decimal km, int digits)
        {
            // Rounds the metres first so that a carry can move into the kilometres: 0.9996 km with
            // 0 digits gives 1000 m, written as K1+000.
            decimal meters = Math.Round(Math.Abs(km) * 1000m, digits, MidpointRounding.AwayFromZero);
            decimal kilometres = decimal.Truncate(meters / 1000m);
            meters -= kilometres * 1000m;
            // Metres always show three integer digits; for example, 12.3 m with 1 digit prints as
            // 012.3.
            string format = digits > 0 ? "000." + new string('0', digits) : "000";
            // A negative input keeps its sign only in the prefix: -0.5 km gives -K0+500.
            return (km < 0 ? "-K" : "K") + kilometres.ToString("0") + "+" + meters.ToString(format);
        }

        #endregion
    }
}
