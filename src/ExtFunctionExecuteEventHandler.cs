/*
 * Packages an external function call for ExtFunctionExecuteEvent. The handler gets the function
 * name, the ExprExecuteRelated to evaluate with, the operand to write the result into and the
 * parameter expressions, and it returns whether the call succeeded.
 */
using System;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;

namespace NORTANEX.Antlr4ExprEval
{
    public delegate bool ExtFunctionExecuteEventHandler(object sender, ExtFunctionExecuteEventArgs e);

    public class ExtFunctionExecuteEventArgs : EventArgs
    {
        #region 变量

        protected internal string _funcName;

        protected internal ExprExecuteRelated _related;

        protected internal ExprOperand _operand;

        /// <summary>
        /// Parameters are unevaluated parse contexts. A handler gets each value by fetching its
        /// operand with Related.GetExprOperand and running Implement.ExecuteExpr on it, as the
        /// static functions do.
        /// </summary>
        protected internal ExprParser.ExprContext[] _funcParameters;

        #endregion


        #region 构造

        public ExtFunctionExecuteEventArgs(string funcName, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            _funcName = funcName;
            _related = related;
            _operand = operand;
            _funcParameters = funcParameters;
        }

        #endregion


        #region 属性

        public string FuncName
        {
            get { return _funcName; }
        }

        public ExprExecuteRelated Related
        {
            get { return _related; }
        }

        public ExprOperand Operand
        {
            get { return _operand; }
        }

        public ExprParser.ExprContext[] FuncParameters
        {
            get { return _funcParameters; }
        }

        #endregion
    }
}
