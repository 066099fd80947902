/*
 * Holds the evaluation state of one node of the parsed expression: its parse context, the computed
 * value, an execution status and any exception. Evaluators write results through SetValue,
 * SetExecuteStatus and SetException and read them back through the properties. Reset clears the
 * state so the same object can be reused for the next run or for another context. EqualValue
 * compares two results by data category, and IsTrue turns a result into a condition.
 */
using System;
using Antlr4.Runtime;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval
{
    public sealed class ExprOperand
    {
        #region 变量

        private object _value;

        private ExprExecuteStatus _executeStatus;

        private ExprParser.ExprContext _context;

        /// <summary>
        /// Set through SetException, which also raises the exception event on the given
        /// ExprExecuteRelated.
        /// </summary>
        private Exception _exception;

        #endregion


        #region 构造

        internal ExprOperand(ExprParser.ExprContext context)
        {
            _context = context;
        }

        internal ExprOperand(ExprParser.ExprContext context, object value, ExprExecuteStatus executeStatus)
        {
            _context = context;
            _value = value;
            _executeStatus = executeStatus;
        }

        #endregion


        #region 属性

        public object Value
        {
            get { return _value; }
        }

        public ExprExecuteStatus ExecuteStatus
        {
            get { return _executeStatus; }
        }

        public ExprParser.ExprContext Context
        {
            get { return _context; }
        }

        public Type ContextType
        {
            get { return _context.GetType(); }
        }

        public string ContextText
        {
            get { return _context.GetText(); }
        }

        /// <summary>
        /// A null value reports the text "null", whereas ToString returns an empty string for it.
        /// </summary>
        public string CSharpTypeText
        {
            get
            {
                if(_value == null)
                {
                    return "null";
                }
                return _value.GetType().FullName;
            }
        }

        public Exception Exception
        {
            get { return _exception; }
        }

        #endregion


        #region 方法

        public void Reset()
        {
            _value = null;
            _executeStatus = ExprExecuteStatus.Not;
            _exception = null;
        }

        /// <summary>
        /// Clears the result before switching context, so no value from the old node carries over.
        /// </summary>
        public void Reset(ExprParser.ExprContext context)
        {
            Reset();
            _context = context;
        }

        public void SetValue(object value)
        {
            _value = value;
        }

        public void SetExecuteStatus(ExprExecuteStatus status)
        {
            _executeStatus = status;
        }

        /// <summary>
        /// Stores the exception but leaves the status unchanged, so callers set the status
        /// separately.
        /// </summary>
        public void SetException(Exception ex, ExprExecuteRelated related)
        {
            _exception = ex;
            related.OnExprExecuteExceptionEvent(this, ex);
        }

        public static bool EqualValue(ExprOperand left, ExprOperand right)
        {
            // On object this is reference equality: it catches both-null and the same instance,
            // while two separately boxed numbers fall through to the typed comparison.
            if(left._value == right._value)
            {
                return true;
            }

            if(left._value == null || right._value == null)
            {
                return false;
            }

            var leftDataType = CalcUtil.GetExprDataType(left._value);
            var rightDataType = CalcUtil.GetExprDataType(right._value);
            // Values of different data categories are never equal, even when their text matches.
            if(leftDataType != rightDataType)
            {
                return false;
            }

            bool isEqual;
            switch(leftDataType)
            {
                // Both sides are compared as decimals, so if CalcUtil classifies both an int 1 and
                // a double 1.0 as Number, they are equal.
                case ExprDataType.Number:
                    {
                        var leftNumber = Convert.ToDecimal(left._value);
                        var rightNumber = Convert.ToDecimal(right._value);
                        isEqual = (leftNumber == rightNumber);
                        break;
                    }
                case ExprDataType.String:
                    {
                        isEqual = String.Equals((string)left._value, (string)right._value);
                        break;
                    }
                case ExprDataType.DateTime:
                    {
                        isEqual = (DateTime)left._value == (DateTime)right._value;
                        break;
                    }
                case ExprDataType.TimeSpan:
                    {
                        isEqual = (TimeSpan)left._value == (TimeSpan)right._value;
                        break;
                    }
                default:
                    {
                        // Any other category uses the left value's own Equals.
                        isEqual = left._value.Equals(right._value);
                        break;
                    }
            }
            return isEqual;
        }

        public bool IsTrue()
        {
            // A result is true only when evaluation succeeded and the value is a nonzero number.
            // For example, 2 is true, 0 is false, and any value CalcUtil.IsNumber rejects is
            // false.
            return _executeStatus == ExprExecuteStatus.Success && CalcUtil.IsNumber(_value) && Convert.ToDecimal(_value) != Decimal.Zero;
        }

        public bool IsExecuteSuccess()
        {
            return _executeStatus == ExprExecuteStatus.Success;
        }

        public override string ToString()
        {
            if (_value == null)
            {
                return string.Empty;
            }
            return _value.ToString();
        }

        #endregion
    }
}
