/*
 * Holds the current value of one lambda variable; HasValue tells an assigned null apart from a
 * slot that was never assigned.
 */
namespace NORTANEX.Antlr4ExprEval
{
    public class LambdaVariableValue
    {
        public bool HasValue { get; set; }

        public object Value { get; set; }

        public void Reset()
        {
            HasValue = false;
            Value = null;
        }

        public void Reset(object value)
        {
            HasValue = true;
            Value = value;
        }
    }
}
