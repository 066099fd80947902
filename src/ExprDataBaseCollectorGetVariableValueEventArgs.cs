/*
 * Carries a variable lookup request to GetVariableValueEvent; a handler sets Value and Success to
 * supply the missing variable.
 */
using System;

namespace NORTANEX.Antlr4ExprEval
{
    public delegate void ExprDataBaseCollectorGetVariableValueEventHandler(object sender, ExprDataBaseCollectorGetVariableValueEventArgs e);

    public class ExprDataBaseCollectorGetVariableValueEventArgs : EventArgs
    {
        public string VariableName { get; internal set; }

        public object Value { get; set; }

        public bool Success { get; set; }
    }
}
