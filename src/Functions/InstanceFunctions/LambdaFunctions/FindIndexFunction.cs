/*
 * Implements the FindIndex instance method: it returns the zero-based position of the first
 * element of a collection or DataTable for which a lambda yields a non-zero number, or -1 when no
 * element in the searched range matches. ExecuteInstanceFunction validates the instance and the
 * arguments and picks one of three Execute overloads. The lambda comes last, optionally preceded
 * by a start index, or by a start index and a count. Each overload binds the visited element, and
 * for two-variable lambdas its index, into the lambda and asks ExecuteLambdaExprContext for a
 * match decision. Most failures are recorded with SetException on the result operand and signalled
 * by returning false.
 */
using System;
using System.Collections;
using System.Data;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.LambdaFunctions
{
    /// <summary>
    /// Declares no fields, so nothing carries over between calls; all state lives in the operands,
    /// the lambda context and related.
    /// </summary>
    public class FindIndexFunction : IInstanceFunction
    {
        /// <summary>
        /// Builds a new one-element array on every read, so a caller that modifies the returned
        /// array does not change the name this handler answers to.
        /// </summary>
        public string[] FunctionNames
        {
            get { return new[] { "FindIndex" }; }
        }

        /// <summary>
        /// Entry point for a FindIndex call: normalises the instance to an IEnumerable, validates
        /// the argument shape, evaluates any numeric arguments and delegates to the matching
        /// Execute overload. The index or the error is written into operand, and the return value
        /// is true only when a value was set. Anything thrown here, such as an OverflowException
        /// from Convert.ToInt32, lands in the outer catch.
        /// </summary>
        public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                IEnumerable instanceValue = null;
                if (instance.Value is IEnumerable)
                {
                    instanceValue = ((IEnumerable)instance.Value);
                }
                else if (instance.Value is DataTable)
                {
                    // A DataTable is searched through its Rows collection, so the lambda sees
                    // DataRow objects and the reported index is the row position.
                    instanceValue = ((DataTable)instance.Value).Rows;
                }
                else
                {
                    // A null instance is rejected here too; the exception then receives a null
                    // type instead of calling GetType on null.
                    operand.SetException(new InstanceTypeException(funcName, instance.Value == null ? null : instance.Value.GetType()), related);
                    return false;
                }

                // Argument layouts accepted are (lambda), (startIndex, lambda) and (startIndex,
                // count, lambda); the lambda is always the final argument, and any other count
                // falls through to the parameter-count error below.
                var parameterCount = funcParameters.Length;
                if (parameterCount == 1)
                {
                    // The lambda is recognised by its parse context implementing
                    // ILambdaExprContext; a plain expression in this slot is an error.
                    if (!(funcParameters[0] is ILambdaExprContext))
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    var lambdaExprContext = (ILambdaExprContext)funcParameters[0];
                    // The lambda must declare one variable (the element) or two (the element and
                    // its index); the Execute overloads branch on exactly these two values.
                    if (lambdaExprContext.LambdaExprVariableCount != 1 && lambdaExprContext.LambdaExprVariableCount != 2)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    return Execute(funcName, instanceValue, related, operand, lambdaExprContext);
                }
                if (parameterCount == 2)
                {
                    if (!(funcParameters[1] is ILambdaExprContext))
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    var lambdaExprContext = (ILambdaExprContext)funcParameters[1];
                    if (lambdaExprContext.LambdaExprVariableCount != 1 && lambdaExprContext.LambdaExprVariableCount != 2)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    // The start index is an ordinary expression, evaluated through
                    // related._implement before the search begins, so it is computed once and not
                    // per element.
                    var paraOperand = related.GetExprOperand(funcParameters[0]);
                    related._implement.ExecuteExpr(related, paraOperand);
                    // On evaluation failure this returns false without calling SetException on
                    // operand; the failure status stays on paraOperand.
                    if (paraOperand.ExecuteStatus != ExprExecuteStatus.Success)
                    {
                        return false;
                    }
                    if (!CalcUtil.IsNumber(paraOperand.Value))
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    // Convert.ToInt32 rounds non-integral numbers to the nearest integer with
                    // halves going to the even one, so 2.5 becomes 2 and 3.5 becomes 4; values
                    // outside the Int32 range throw and end up in the outer catch.
                    var startIndex = Convert.ToInt32(paraOperand.Value);
                    // Only the lower bound is checked here; whether startIndex lies inside the
                    // collection is decided by the Execute overload, which can see its length.
                    if (startIndex < 0)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    return Execute(funcName, instanceValue, related, operand, startIndex, lambdaExprContext);
                }
                if (parameterCount == 3)
                {
                    if (!(funcParameters[2] is ILambdaExprContext))
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    var lambdaExprContext = (ILambdaExprContext)funcParameters[2];
                    if (lambdaExprContext.LambdaExprVariableCount != 1 && lambdaExprContext.LambdaExprVariableCount != 2)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    // With three arguments the order is start index, then count, then lambda; they
                    // are evaluated left to right, so a failing start expression means the count
                    // expression is never evaluated.
                    var startIndexOperand = related.GetExprOperand(funcParameters[0]);
                    related._implement.ExecuteExpr(related, startIndexOperand);
                    if (startIndexOperand.ExecuteStatus != ExprExecuteStatus.Success)
                    {
                        return false;
                    }
                    if (!CalcUtil.IsNumber(startIndexOperand.Value))
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    var startIndex = Convert.ToInt32(startIndexOperand.Value);
                    if (startIndex < 0)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    var countOperand = related.GetExprOperand(funcParameters[1]);
                    related._implement.ExecuteExpr(related, countOperand);
                    if (countOperand.ExecuteStatus != ExprExecuteStatus.Success)
                    {
                        return false;
                    }
                    if (!CalcUtil.IsNumber(countOperand.Value))
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    // Rounded the same way as startIndex; zero is allowed and yields -1 from
                    // Execute when startIndex is inside the collection, because no element is
                    // tested.
                    var count = Convert.ToInt32(countOperand.Value);
                    if (count < 0)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }
                    return Execute(funcName, instanceValue, related, operand, startIndex, count, lambdaExprContext);
                }
                // Reached for zero arguments or more than three.
                operand.SetException(new InstanceFunctionNumberOfParametersException(funcName, funcParameters.Length), related);
                return false;
            }
            catch (Exception ex)
            {
                // Catches exceptions thrown while checking and converting the arguments; the
                // Execute overloads catch their own.
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }

        /// <summary>
        /// Searches the whole sequence from its first element, testing each in enumeration order
        /// with the element bound to lambda variable 0; the first match stops the walk, so later
        /// elements are never evaluated.
        /// </summary>
        private bool Execute(string funcName, IEnumerable instance, ExprExecuteRelated related, ExprOperand operand, ILambdaExprContext lambdaExprContext)
        {
            try
            {
                if (lambdaExprContext.LambdaExprVariableCount == 1)
                {
                    // index counts elements already tested, so it equals the position of v when
                    // the lambda matches; with items [a, b, c] and a match on b the result is 1.
                    var index = 0;
                    foreach (var v in instance)
                    {
                        lambdaExprContext.SetVariableValue(related, 0, v);
                        if (ExecuteLambdaExprContext(lambdaExprContext, related))
                        {
                            operand.SetValue(index);
                            return true;
                        }
                        index++;
                    }
                }
                else
                {
                    // Starts at -1 and is incremented before use, so the value passed as lambda
                    // variable 1 and the value returned are both the element's zero-based
                    // position.
                    var index = -1;
                    foreach (var v in instance)
                    {
                        index++;
                        lambdaExprContext.SetVariableValue(related, 0, v);
                        lambdaExprContext.SetVariableValue(related, 1, index);
                        if (ExecuteLambdaExprContext(lambdaExprContext, related))
                        {
                            operand.SetValue(index);
                            return true;
                        }
                    }
                }
                // No match, including an empty sequence, is a successful result of -1, not an
                // error.
                operand.SetValue(-1);
                return true;
            }
            catch (Exception ex)
            {
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }

        /// <summary>
        /// Searches from startIndex to the end. IList and DataRowCollection are indexed directly
        /// from startIndex; any other sequence is enumerated from the start with earlier elements
        /// skipped. For every kind, a startIndex at or past the end is an error, which means an
        /// empty collection always fails here.
        /// </summary>
        private bool Execute(string funcName, IEnumerable instance, ExprExecuteRelated related, ExprOperand operand, int startIndex, ILambdaExprContext lambdaExprContext)
        {
            try
            {
                if (lambdaExprContext.LambdaExprVariableCount == 1)
                {
                    // Returned indices are absolute positions in the list, not offsets from
                    // startIndex.
                    if (instance is IList)
                    {
                        var instanceList = (IList)instance;
                        var count = instanceList.Count;
                        // startIndex equal to Count is rejected too, e.g. a 3-element list with
                        // startIndex 3 errors rather than returning -1.
                        if (startIndex >= count)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        for (int index = startIndex; index < count; index++)
                        {
                            lambdaExprContext.SetVariableValue(related, 0, instanceList[index]);
                            if (ExecuteLambdaExprContext(lambdaExprContext, related))
                            {
                                operand.SetValue(index);
                                return true;
                            }
                        }
                    }
                    else if (instance is DataRowCollection)
                    {
                        // Same bounds rule and loop as the IList branch, applied to DataTable
                        // rows.
                        var instanceDataRowCollection = (DataRowCollection)instance;
                        var count = instanceDataRowCollection.Count;
                        if (startIndex >= count)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        for (int index = startIndex; index < count; index++)
                        {
                            lambdaExprContext.SetVariableValue(related, 0, instanceDataRowCollection[index]);
                            if (ExecuteLambdaExprContext(lambdaExprContext, related))
                            {
                                operand.SetValue(index);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // For sequences without an indexer, index tracks the position of each
                        // enumerated element and valid records whether position startIndex was
                        // ever reached.
                        var index = -1;
                        bool valid = false;
                        foreach (var v in instance)
                        {
                            index++;
                            // Elements before startIndex are enumerated but never passed to the
                            // lambda.
                            if (index >= startIndex)
                            {
                                valid = true;
                                lambdaExprContext.SetVariableValue(related, 0, v);
                                if (ExecuteLambdaExprContext(lambdaExprContext, related))
                                {
                                    operand.SetValue(index);
                                    return true;
                                }
                            }
                        }
                        // valid stays false when the sequence has no more than startIndex
                        // elements, e.g. 3 elements with startIndex 3; this matches the Count
                        // check of the indexed branches.
                        if (!valid)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                    }
                }
                else
                {
                    // Two-variable variant of the three branches above: identical bounds checks
                    // and order, with the element's absolute index also bound as lambda variable
                    // 1.
                    if (instance is IList)
                    {
                        var instanceList = (IList)instance;
                        var count = instanceList.Count;
                        if (startIndex >= count)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        for (int index = startIndex; index < count; index++)
                        {
                            lambdaExprContext.SetVariableValue(related, 0, instanceList[index]);
                            lambdaExprContext.SetVariableValue(related, 1, index);
                            if (ExecuteLambdaExprContext(lambdaExprContext, related))
                            {
                                operand.SetValue(index);
                                return true;
                            }
                        }
                    }
                    else if (instance is DataRowCollection)
                    {
                        var instanceDataRowCollection = (DataRowCollection)instance;
                        var count = instanceDataRowCollection.Count;
                        if (startIndex >= count)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        for (int index = startIndex; index < count; index++)
                        {
                            lambdaExprContext.SetVariableValue(related, 0, instanceDataRowCollection[index]);
                            lambdaExprContext.SetVariableValue(related, 1, index);
                            if (ExecuteLambdaExprContext(lambdaExprContext, related))
                            {
                                operand.SetValue(index);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        var index = -1;
                        bool valid = false;
                        foreach (var v in instance)
                        {
                            index++;
                            if (index >= startIndex)
                            {
                                valid = true;
                                lambdaExprContext.SetVariableValue(related, 0, v);
                                lambdaExprContext.SetVariableValue(related, 1, index);
                                if (ExecuteLambdaExprContext(lambdaExprContext, related))
                                {
                                    operand.SetValue(index);
                                    return true;
                                }
                            }
                        }
                        if (!valid)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                    }
                }
                // Reached only when startIndex was inside the sequence and no element from there
                // on matched.
                operand.SetValue(-1);
                return true;
            }
            catch (Exception ex)
            {
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }

        /// <summary>
        /// Searches the window of count elements beginning at startIndex. Indexed collections
        /// validate the whole window up front; other sequences are walked and the window is checked
        /// as it is consumed. Either way, a window that starts at or past the end or runs past the
        /// end is an error, while a valid window with no match gives -1.
        /// </summary>
        private bool Execute(string funcName, IEnumerable instance, ExprExecuteRelated related, ExprOperand operand, int startIndex, int count,
                                                   ILambdaExprContext lambdaExprContext)
        {
            try
            {
                if (lambdaExprContext.LambdaExprVariableCount == 1)
                {
                    if (instance is IList)
                    {
                        var instanceList = (IList)instance;
                        var length = instanceList.Count;
                        if (startIndex >= length)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        // endIndex is exclusive: for a 5-element list, startIndex 2 and count 3
                        // give endIndex 5 and test positions 2, 3 and 4, while count 4 gives 6 and
                        // is rejected.
                        var endIndex = startIndex + count;
                        if (endIndex > length)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        // With count 0 the loop body never runs and the result falls through to
                        // -1.
                        for (int index = startIndex; index < endIndex; index++)
                        {
                            lambdaExprContext.SetVariableValue(related, 0, instanceList[index]);
                            if (ExecuteLambdaExprContext(lambdaExprContext, related))
                            {
                                operand.SetValue(index);
                                return true;
                            }
                        }
                    }
                    else if (instance is DataRowCollection)
                    {
                        var instanceDataRowCollection = (DataRowCollection)instance;
                        var length = instanceDataRowCollection.Count;
                        if (startIndex >= length)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        var endIndex = startIndex + count;
                        if (endIndex > length)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        for (int index = startIndex; index < endIndex; index++)
                        {
                            lambdaExprContext.SetVariableValue(related, 0, instanceDataRowCollection[index]);
                            if (ExecuteLambdaExprContext(lambdaExprContext, related))
                            {
                                operand.SetValue(index);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // remainingCount is how many window elements are still to be tested; valid
                        // marks that position startIndex was reached.
                        var index = -1;
                        bool valid = false;
                        var remainingCount = count;
                        foreach (var v in instance)
                        {
                            index++;
                            if (index >= startIndex)
                            {
                                // Once count elements have been tested the walk stops; valid is
                                // set here as well so that a zero count at an existing start
                                // position is not reported as out of range.
                                if (remainingCount <= 0)
                                {
                                    valid = true;
                                    break;
                                }
                                remainingCount--;
                                valid = true;
                                lambdaExprContext.SetVariableValue(related, 0, v);
                                if (ExecuteLambdaExprContext(lambdaExprContext, related))
                                {
                                    operand.SetValue(index);
                                    return true;
                                }
                            }
                        }
                        // The sequence ended before reaching startIndex.
                        if (!valid)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        // The sequence ended inside the window: with 5 elements, startIndex 2 and
                        // count 4, positions 2 to 4 are tested without a match and remainingCount
                        // is left at 1, so this errors just as the indexed branches do.
                        if (remainingCount > 0)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                    }
                }
                else
                {
                    // Two-variable variant of the branches above, with the same window checks; the
                    // absolute index is bound as lambda variable 1.
                    if (instance is IList)
                    {
                        var instanceList = (IList)instance;
                        var length = instanceList.Count;
                        if (startIndex >= length)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        var endIndex = startIndex + count;
                        if (endIndex > length)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        for (int index = startIndex; index < endIndex; index++)
                        {
                            lambdaExprContext.SetVariableValue(related, 0, instanceList[index]);
                            lambdaExprContext.SetVariableValue(related, 1, index);
                            if (ExecuteLambdaExprContext(lambdaExprContext, related))
                            {
                                operand.SetValue(index);
                                return true;
                            }
                        }
                    }
                    else if (instance is DataRowCollection)
                    {
                        var instanceDataRowCollection = (DataRowCollection)instance;
                        var length = instanceDataRowCollection.Count;
                        if (startIndex >= length)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        var endIndex = startIndex + count;
                        if (endIndex > length)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        for (int index = startIndex; index < endIndex; index++)
                        {
                            lambdaExprContext.SetVariableValue(related, 0, instanceDataRowCollection[index]);
                            lambdaExprContext.SetVariableValue(related, 1, index);
                            if (ExecuteLambdaExprContext(lambdaExprContext, related))
                            {
                                operand.SetValue(index);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        var index = -1;
                        bool valid = false;
                        var remainingCount = count;
                        foreach (var v in instance)
                        {
                            index++;
                            if (index >= startIndex)
                            {
                                if (remainingCount <= 0)
                                {
                                    valid = true;
                                    break;
                                }
                                remainingCount--;
                                valid = true;
                                lambdaExprContext.SetVariableValue(related, 0, v);
                                lambdaExprContext.SetVariableValue(related, 1, index);
                                if (ExecuteLambdaExprContext(lambdaExprContext, related))
                                {
                                    operand.SetValue(index);
                                    return true;
                                }
                            }
                        }
                        if (!valid)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                        if (remainingCount > 0)
                        {
                            operand.SetException(new Exception(), related);
                            return false;
                        }
                    }
                }
                // Window valid and fully tested without a match.
                operand.SetValue(-1);
                return true;
            }
            catch (Exception ex)
            {
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }

        /// <summary>
        /// Evaluates the lambda body for the variables already bound by the caller and reports
        /// whether it matched. A failed evaluation or a non-numeric result throws a plain
        /// Exception, which the calling Execute overload's catch turns into an
        /// InstanceFunctionExecuteException on the result operand, ending the search.
        /// </summary>
        protected bool ExecuteLambdaExprContext(ILambdaExprContext lambdaExprContext, ExprExecuteRelated related)
        {
            // The same lambda context is evaluated once per element, so the status left by the
            // previous element is cleared before evaluating again.
            lambdaExprContext.ResetExprExecuteStatus(related);
            var operand = lambdaExprContext.GetExprOperand(related);
            related._implement.ExecuteExpr(related, operand);
            if (operand.ExecuteStatus != ExprExecuteStatus.Success)
            {
                throw new Exception();
            }
            if (!CalcUtil.IsNumber(operand.Value))
            {
                throw new Exception();
            }
            // Any non-zero number counts as a match: 1, -1 and 0.5 match, while 0 and 0.0 do not.
            return Convert.ToDecimal(operand.Value) != 0m;
        }
    }
}
