namespace NORTANEX.Antlr4ExprEval
{
    using Antlr4.Runtime.Misc;

    using NORTANEX.Antlr4ExprEval.GenerateCode;
    using NORTANEX.Antlr4ExprEval.Interfaces;
    using NORTANEX.Antlr4ExprEval.Utils;
}
