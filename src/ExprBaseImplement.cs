/*
 * Evaluates an expression node at most once by tracking a status on its operand. The node is
 * marked as executing, the work is delegated to the node context's default implementation, and the
 * boolean it returns is stored as success or failure. A single shared executor is created lazily
 * on first access through Instance.
 */
namespace NORTANEX.Antlr4ExprEval
{
    using System.Collections.Concurrent;

    using Antlr4.Runtime.Misc;

    using NORTANEX.Antlr4ExprEval.ConstructableObjects;
    using NORTANEX.Antlr4ExprEval.GenerateCode;
    using NORTANEX.Antlr4ExprEval.Interfaces;
    using NORTANEX.Antlr4ExprEval.Utils;

    /// <summary>
    /// 表达式默认执行器：每个节点只执行一次，结果记录在操作数的状态中
    /// </summary>
    public class ExprBaseImplement : IExprImplement
    {
        private static ExprBaseImplement _instance;

        /// <summary>
        /// 获取单实例对象
        /// </summary>
        public static ExprBaseImplement Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ExprBaseImplement();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 执行表达式节点：已经执行过（或正在执行）的节点保持原状，否则调用节点的默认实现并记录成功或失败
        /// </summary>
        /// <param name="related">执行环境</param>
        /// <param name="operand">节点的操作数</param>
        public virtual void ExecuteExpr(ExprExecuteRelated related, ExprOperand operand)
        {
            // A node whose status is Executing also returns here, so re-entering a node during its
            // own evaluation does not recurse.
            if (operand.ExecuteStatus != ExprExecuteStatus.Not)
            {
                return;
            }

            // Set before the delegate call so that re-entrant calls see Executing and return
            // early.
            operand.SetExecuteStatus(ExprExecuteStatus.Executing);
            bool success = operand.Context.DefaultImplement(related, operand);
            operand.SetExecuteStatus(success ? ExprExecuteStatus.Success : ExprExecuteStatus.Failure);
        }
    }
}
