namespace NORTANEX.Antlr4ExprEval
{
    using System.Collections.Concurrent;

    using Antlr4.Runtime.Misc;

    using NORTANEX.Antlr4ExprEval.ConstructableObjects;
    using NORTANEX.Antlr4ExprEval.GenerateCode;
    using NORTANEX.Antlr4ExprEval.Interfaces;
    using NORTANEX.Antlr4ExprEval.Utils;
}
