using System;
using System.CodeDom.Compiler;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

namespace NORTANEX.Antlr4ExprEval.GenerateCode
{
    [GeneratedCode("ANTLR", "4.6.6"), CLSCompliant(false)]
    public class ExprBaseVisitor<Result> : AbstractParseTreeVisitor<Result>, IExprVisitor<Result>
    {
        public virtual Result VisitPerUnary([NotNull] ExprParser.PerUnaryContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitReflectionValue([NotNull] ExprParser.ReflectionValueContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitReflectionInstanceMethod([NotNull] ExprParser.ReflectionInstanceMethodContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitReflectionStaticMethod([NotNull] ExprParser.ReflectionStaticMethodContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitInstanceFunction([NotNull] ExprParser.InstanceFunctionContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitIndexOperator([NotNull] ExprParser.IndexOperatorContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitMulDivMod([NotNull] ExprParser.MulDivModContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitAddSub([NotNull] ExprParser.AddSubContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitBitwiseMove([NotNull] ExprParser.BitwiseMoveContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitSizeComparison([NotNull] ExprParser.SizeComparisonContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitEqualityComparison([NotNull] ExprParser.EqualityComparisonContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitBitwiseAnd([NotNull] ExprParser.BitwiseAndContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitBitwiseXor([NotNull] ExprParser.BitwiseXorContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitBitwiseOr([NotNull] ExprParser.BitwiseOrContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitAnd([NotNull] ExprParser.AndContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitOr([NotNull] ExprParser.OrContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitNullConalescing([NotNull] ExprParser.NullConalescingContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitConditionalOperator([NotNull] ExprParser.ConditionalOperatorContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitSwitchConditionalBranch([NotNull] ExprParser.SwitchConditionalBranchContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitIfElseConditionalBranch([NotNull] ExprParser.IfElseConditionalBranchContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitSingleTableQuery([NotNull] ExprParser.SingleTableQueryContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitJoinTableQuery([NotNull] ExprParser.JoinTableQueryContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitSingleTableGroup([NotNull] ExprParser.SingleTableGroupContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitSingleLambda([NotNull] ExprParser.SingleLambdaContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitMultiLambda([NotNull] ExprParser.MultiLambdaContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitTypeOf([NotNull] ExprParser.TypeOfContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitStaticFunction([NotNull] ExprParser.StaticFunctionContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitParentheses([NotNull] ExprParser.ParenthesesContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitNumber([NotNull] ExprParser.NumberContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitString([NotNull] ExprParser.StringContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitTableColumn([NotNull] ExprParser.TableColumnContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitVariable([NotNull] ExprParser.VariableContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitProgram([NotNull] ExprParser.ProgramContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitTypeimport([NotNull] ExprParser.TypeimportContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitDeclare([NotNull] ExprParser.DeclareContext context)
        {
            return VisitChildren(context);
        }

        public virtual Result VisitExpr([NotNull] ExprParser.ExprContext context)
        {
            return VisitChildren(context);
        }
    }

}
