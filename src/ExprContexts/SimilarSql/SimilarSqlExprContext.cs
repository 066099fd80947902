namespace NORTANEX.Antlr4ExprEval
{
    using NORTANEX.Antlr4ExprEval.GenerateCode;
    using NORTANEX.Antlr4ExprEval.Interfaces;
    using NORTANEX.Antlr4ExprEval.Utils;
}
