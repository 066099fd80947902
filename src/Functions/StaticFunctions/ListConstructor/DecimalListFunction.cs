/*
 * Provides the DecimalList function, also callable as NumberList, by plugging decimal conversion
 * into ListConstructorFunctionBase. ExecuteStaticFunction hands all of the work to the base class,
 * which relies on the TryConvert override for each value. GetFunctionOverloadDescriptions supplies
 * the help text for the function.
 */
using System;
using System.Collections.Generic;
using NORTANEX.Antlr4ExprEval.Description;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;

namespace NORTANEX.Antlr4ExprEval.Functions.StaticFunctions.ListConstructor
{
    /// <summary>
    /// 构造一个List decimal
    /// </summary>
    public class DecimalListFunction : ListConstructorFunctionBase<decimal>, IStaticFunction, IFunctionDescription
    {
        /// <summary>
        /// Both names map to this one implementation, and a new array is built on each read.
        /// </summary>
        public string[] FunctionNames => new string[] { "DecimalList", "NumberList" };

        public bool ExecuteStaticFunction(string funcName,
            ExprExecuteRelated related,
            ExprOperand operand,
            ExprParser.ExprContext[] funcParameters)
        {
            return ExecuteStaticFunctionBase(funcName, related, operand, funcParameters);
        }

        /// <summary>
        /// Any exception from Convert.ToDecimal, such as a non-numeric string or a number outside
        /// the decimal range, becomes a false result with outValue set to 0.
        /// </summary>
        protected override bool TryConvert(object value, out decimal outValue)
        {
            try
            {
                outValue = Convert.ToDecimal(value);
                return true;
            }
            catch
            {
                outValue = 0;
                return false;
            }
        }

        public List<FunctionOverloadDescription> GetFunctionOverloadDescriptions()
        {
            // Only a single overload is described. The description object is added to the list
            // before its properties are set, which works because the list holds a reference to it.
            List<FunctionOverloadDescription> xResult = new List<FunctionOverloadDescription>();
            FunctionOverloadDescription xFunctionDescription = new FunctionOverloadDescription();
            xResult.Add(xFunctionDescription);
            xFunctionDescription.Function = this;
            xFunctionDescription.Groups.Add(DescriptionGroup.All);
            xFunctionDescription.Groups.Add(DescriptionGroup.Gather);
            xFunctionDescription.SyntaxDesc = "DecimalList(number1,number2,...)";
            xFunctionDescription.FunctionDesc = "返回一个List<decimal>";
            xFunctionDescription.ParamDesc = "参数个数为任意个,参数是通过Convert.ToDecimal可以转换为decimal的值，如果不能通过Convert.ToDecimal转换为decimal，则这个参数将被忽略";
            return xResult;
        }
    }
}
