/*
 * Returns the element at a zero-based index from a sequence or from a DataTable's rows. The
 * instance is resolved first. The single argument is then evaluated through the shared execution
 * context and must be numeric and not negative. Lists and row collections are indexed directly,
 * and other sequences are walked element by element. If the argument's evaluation fails, the
 * method returns false without setting an exception on operand. Every other failure is recorded on
 * operand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.Common
{
    public class ElementAtFunction : IInstanceFunction
    {
        public string[] FunctionNames => new string[] { "ElementAt" };

        public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                IEnumerable instanceEnumerable = null;
                // A string is IEnumerable as well, so indexing a string returns one of its chars.
                // DataTable is not enumerable itself, which is why the next branch uses its Rows.
                if (instance.Value is IEnumerable)
                {
                    instanceEnumerable = (IEnumerable)instance.Value;
                }
                else if (instance.Value is DataTable)
                {
                    instanceEnumerable = ((DataTable)instance.Value).Rows;
                }
                else
                {
                    operand.SetException(new InstanceTypeException(funcName, instance.Value?.GetType()), related);
                    return false;
                }

                //参数数量不等于1不执行
                if(funcParameters.Length != 1)
                {
                    operand.SetException(new InstanceFunctionNumberOfParametersException(funcName, funcParameters.Length), related);
                    return false;
                }

                ExprOperand indexOperand = related.GetExprOperand(funcParameters[0]);
                // The argument is evaluated in place into indexOperand. If that fails, this method
                // returns false and adds nothing to operand.
                related._implement.ExecuteExpr(related, indexOperand);
                if(indexOperand.ExecuteStatus != ExprExecuteStatus.Success)
                {
                    return false;
                }

                if(!CalcUtil.IsNumber(indexOperand.Value))
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }

                // Convert.ToInt32 rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4, and
                // -0.4 becomes 0 and passes the check below. A value too large for int throws into
                // the catch.
                int index = Convert.ToInt32(indexOperand.Value);
                if(index < 0)
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }

                if(instanceEnumerable is IList)
                {
                    // An index past the end throws from the indexer. The catch then reports it as
                    // an InstanceFunctionExecuteException rather than going to the out-of-range
                    // path at the bottom.
                    object result = ((IList)instanceEnumerable)[index];
                    operand.SetValue(result);
                    return true;
                }
                else if(instanceEnumerable is DataRowCollection)
                {
                    object result = ((DataRowCollection)instanceEnumerable)[index];
                    operand.SetValue(result);
                    return true;
                }
                else
                {
                    // index is counted down once per element, so index 2 skips two items and
                    // returns the third. If the sequence ends first, control falls through to the
                    // exception at the bottom.
                    foreach(object d in instanceEnumerable)
                    {
                        if(index == 0)
                        {
                            operand.SetValue(d);
                            return true;
                        }
                        index--;
                    }
                }

                //表示越界
                operand.SetException(new Exception(), related);
                return false;
            }
            catch (Exception ex)
            {
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }
    }
}
