namespace NORTANEX.Antlr4ExprEval.GenerateCode
{

using Antlr4.Runtime.Misc;

} // namespace NORTANEX.Antlr4ExprEval.GenerateCode
