#pragma warning disable 1591
namespace NORTANEX.Antlr4ExprEval
{
    /// <summary>
    /// Radian is 0, so a default-initialized field of this type reads as Radian.
    /// </summary>
    public enum AngleUnit
    {
        Radian = 0,
        Degree = 1,
        Gradient = 2,
        Turn = 3,
    }

    /// <summary>
    /// Unknown is 0, so a node kind that is never assigned reads as Unknown; the remaining kinds
    /// run 1 to 32 without gaps.
    /// </summary>
    public enum ExprContextType
    {
        Unknown = 0,
        PerUnary = 1,
        ReflectionValue = 2,
        IndexOperator = 3,
        MulDivMod = 4,
        AddSub = 5,
        BitwiseMove = 6,
        SizeComparison = 7,
        EqualityComparison = 8,
        BitwiseAnd = 9,
        BitwiseXor = 10,
        BitwiseOr = 11,
        And = 12,
        Or = 13,
        NullConalescing = 14,
        ConditionalOperator = 15,
        SwitchConditionalBranch = 16,
        IfElseConditionalBranch = 17,
        StaticFunction = 18,
        Parentheses = 19,
        Number = 20,
        String = 21,
        Variable = 22,
        ReflectionInstanceMethod = 23,
        ReflectionStaticMethod = 24,
        InstanceFunction = 25,
        TableColumn = 26,
        SingleTableQuery = 27,
        JoinTableQuery = 28,
        SingleTableGroup = 29,
        SingleLambda = 30,
        MultiLambda = 31,
        TypeOf = 32,
    }

    /// <summary>
    /// Members start at 1, so default(ExprDataType) is 0 and matches no named member.
    /// </summary>
    public enum ExprDataType
    {
        Null = 1,
        String = 2,
        Number = 3,
        DateTime = 4,
        TimeSpan = 5,
        Object = 6,
    }

    /// <summary>
    /// Not is 0, the value a field of this type holds before it is assigned.
    /// </summary>
    public enum ExprExecuteStatus
    {
        Not = 0,
        Executing = 1,
        Success = 2,
        Failure = 3,
    }

    public enum RuleNodeContextType
    {
        None = 0,
        Program = 1,
        TypeImport = 2,
        Declare = 3,
        Expr = 4,
    }

    /// <summary>
    /// ExternalVariable is 0, so a field of this type that is never assigned reads as
    /// ExternalVariable.
    /// </summary>
    public enum VeriableExprType
    {
        ExternalVariable = 0,
        DeclareVariable = 1,
        LambdaVariable = 2,
    }
}
