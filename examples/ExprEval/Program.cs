/*
 * Evaluates each command-line argument as an expression. On success it prints the value and its
 * .NET type; otherwise it prints the first exception reported during evaluation. The exit code is
 * 1 when any argument failed.
 */
using System;
using NORTANEX.Antlr4ExprEval;

namespace NORTANEX.Antlr4ExprEval.Examples
{
    /// <summary>
    /// 解析并计算命令行上的每个表达式，打印值和它的.NET类型，或者异常
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int failures = 0;
            foreach (string expression in args)
            {
                try
                {
                    ExprExecuteRelated related = new ExprExecuteRelated(new ExprTree(expression));
                    Exception exception = null;
                    // Only the first reported exception is kept; the ?? check leaves it unchanged
                    // when later events arrive.
                    related.ExprExecuteExceptionEvent += (sender, e) => exception = exception ?? e.Exception;
                    ExprOperand result = related.Eval();
                    if (result.ExecuteStatus == ExprExecuteStatus.Success)
                    {
                        Console.WriteLine("{0} => {1} ({2})", expression, result.Value ?? "null", result.CSharpTypeText);
                        continue;
                    }
                    // If evaluation failed without raising the event, exception is null and both
                    // the type name and the message print empty.
                    Console.WriteLine("{0} => {1}: {2}", expression, exception?.GetType().Name, exception?.Message);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("{0} => {1}: {2}", expression, ex.GetType().Name, ex.Message);
                }
                // Both failure paths reach this line; a successful argument skips it through
                // continue.
                failures++;
            }
            // With no arguments the loop never runs and the exit code is 0.
            return failures == 0 ? 0 : 1;
        }
    }
}
