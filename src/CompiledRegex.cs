/*
 * Holds shared, pre-compiled regular expressions for reading number text, splitting on line
 * breaks, checking variable names and pulling table indexes and column names out of references
 * written as t<digits>.<name>.
 */
using System.Text.RegularExpressions;

namespace NORTANEX.Antlr4ExprEval
{
    public static class CompiledRegex
    {
        public readonly static Regex DECIMAL_NUMBER_REGEX = new Regex(@"-?\d+(\.\d+)?", RegexOptions.Compiled);

        public readonly static Regex DECIMAL_NONNEGATIVE_NUMBER_REGEX = new Regex(@"\d+(\.\d+)?", RegexOptions.Compiled);

        public readonly static Regex NATURAL_NUMBER_REGEX = new Regex(@"\d+", RegexOptions.Compiled);

        public readonly static Regex NUMBER_1_9_REGEX = new Regex(@"[1-9]", RegexOptions.Compiled);

        public readonly static Regex NUMBER_X_REGEX = new Regex(@"[1-9]|[A-F]", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        public readonly static Regex NEW_LINE_SPLIT_REGEX = new Regex(@"(\r|\n)+", RegexOptions.Compiled);


        public readonly static Regex VARIABLE_NAME_VERIFICATION_REGEX = new Regex(@"^[a-zA-Z_#\u4e00-\u9fa5]+[0-9a-zA-Z_#\u4e00-\u9fa5]*$", RegexOptions.Compiled);
        /// <summary>
        /// The lookbehind keeps the 't' out of the match, so "t12.Price" yields "12" here and
        /// "Price" from the next pattern.
        /// </summary>
        public readonly static Regex DATA_TABLE_INDEX_REGEX = new Regex(@"(?<=t)\d+", RegexOptions.Compiled);
        public readonly static Regex DATA_TABLE_COLUMN_NAME_REGEX = new Regex(@"(?<=(t\d+\s*\.\s*))[a-zA-Z_#\u4e00-\u9fa5]+[0-9a-zA-Z_#\u4e00-\u9fa5]*", RegexOptions.Compiled);
        /// <summary>
        /// Matches a placeholder in braces, either a name such as {Price} or a number such as {3},
        /// with the braces included in the match.
        /// </summary>
        public readonly static Regex REPLACE_COLUMN_DATA_REGEX = new Regex(@"({[a-zA-Z_$#\u4e00-\u9fa5][0-9a-zA-Z_$#\u4e00-\u9fa5]*})|({\d+})", RegexOptions.Compiled);
    }
}
