/*
 * Reports an exception raised while evaluating one expression node. ExprOperand.SetException goes
 * through ExprExecuteRelated, which builds these args from the failing operand and its exception
 * and passes them to subscribers.
 */
using System;

namespace NORTANEX.Antlr4ExprEval
{
    public delegate void ExprExecuteExceptionEventHandler(object sender, ExprExecuteExceptionEventArgs e);

    public class ExprExecuteExceptionEventArgs : EventArgs
    {
        #region 变量

        protected internal ExprOperand _operand;

        protected internal Exception _exception;

        #endregion


        #region 构造


        public ExprExecuteExceptionEventArgs(ExprOperand operand, Exception exception)
        {
            _operand = operand;
            _exception = exception;
        }

        #endregion


        #region 属性


        public ExprOperand Operand
        {
            get { return _operand; }
        }

        public Exception Exception
        {
            get { return _exception; }
        }

        #endregion
    }
}
