/*
 * Holds what one evaluation of a parsed expression tree needs: collaborators for variables,
 * functions, operator implementation and type lookup, plus per-run state. Assigning ExprTree
 * allocates one ExprOperand per expression context, a slot array per lambda and a config per
 * SQL-like context, each indexed by the codes the tree gives its contexts. Eval clears operands
 * from any earlier run, hands the root operand to the implementation, then records the status and
 * timing. The angle helpers and the two events serve functions that run during evaluation.
 */
using System;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval
{
    public sealed class ExprExecuteRelated
    {
        /// <summary>
        /// Decimal pi shared by both angle conversions; it has the same digits as the PI default
        /// variable.
        /// </summary>
        private const decimal PI = 3.14159265358979m;

        internal IExprDataCollector _dataCollector;
        internal IFunctionCaller _functionCaller;
        internal IExprImplement _implement;
        internal ITypeDictionary _typeDictionary;

        internal ExprOperand[] _exprOperands;
        internal LambdaVariableValue[][] _lambdaVariableValuesArray;
        internal SimilarSqlDataTableCollectionContextConfig[] _similarSqlDataTableCollectionConfigs;
        internal ExprTree _exprTree;
        internal ExprOperand _rootOperand;
        internal ExprExecuteStatus _executeStatus;

        internal DateTime _evalStartTime;
        internal DateTime _evalStopTime;

        internal AngleUnit _angleUnit;

        /// <summary>
        /// Leaves the tree and every collaborator null, so ExprTree and the collaborator properties
        /// must be assigned before Eval.
        /// </summary>
        public ExprExecuteRelated()
        { }

        /// <summary>
        /// Uses the shared singleton instances for all four collaborators.
        /// </summary>
        public ExprExecuteRelated(ExprTree exprTree)
        {
            ExprTree = exprTree;
            _dataCollector = ExprDataBaseCollector.Instance;
            _functionCaller = FunctionBaseCaller.Instance;
            _implement = ExprBaseImplement.Instance;
            _typeDictionary = BaseTypeDictionary.Instance;
        }

        public ExprExecuteRelated(ExprTree exprTree, IExprDataCollector dataCollector)
        {
            ExprTree = exprTree;
            _dataCollector = dataCollector;
            _functionCaller = FunctionBaseCaller.Instance;
            _implement = ExprBaseImplement.Instance;
            _typeDictionary = BaseTypeDictionary.Instance;
        }

        public ExprExecuteRelated(ExprTree exprTree, IExprDataCollector dataCollector, IFunctionCaller functionCaller, IExprImplement implement, ITypeDictionary typeDictionary)
        {
            ExprTree = exprTree;
            _dataCollector = dataCollector;
            _functionCaller = functionCaller;
            _implement = implement;
            _typeDictionary = typeDictionary;
        }




        #region 变量

        public ExprTree ExprTree
        {
            get { return _exprTree; }
            set
            {
                _exprTree = value;
                // Operands are stored by position, so the context with ExprCode n is served by
                // _exprOperands[n], which is how GetExprOperand finds them. This requires codes to
                // run from 0 to the context count minus one.
                var exprContextsCount = _exprTree._exprContexts.Length;
                _exprOperands = new ExprOperand[exprContextsCount];
                for(var i = 0; i < exprContextsCount; i++)
                {
                    _exprOperands[i] = new ExprOperand(_exprTree._exprContexts[i]);
                }
                // The root is looked up by the main context's code, so it is one of the operands
                // just created, not a separate object.
                _rootOperand = _exprOperands[_exprTree._mainExprContext.ExprCode];

                var lambdaExprContextsCount = _exprTree._lambdaExprContexts.Length;
                _lambdaVariableValuesArray = new LambdaVariableValue[lambdaExprContextsCount][];
                for(var i = 0; i < lambdaExprContextsCount; i++)
                {
                    var currentLambdaExprContext = _exprTree._lambdaExprContexts[i];

                    // Each lambda gets one slot per declared variable name, read back later by
                    // LambdaExprCode and the variable's position.
                    var lambdaExprVariableNamesCount = currentLambdaExprContext.GetLambdaExprVariableNames().Length;
                    var currentLambdaExprVariableValues = new LambdaVariableValue[lambdaExprVariableNamesCount];
                    _lambdaVariableValuesArray[i] = currentLambdaExprVariableValues;

                    for(var j = 0; j < lambdaExprVariableNamesCount; j++)
                    {
                        currentLambdaExprVariableValues[j] = new LambdaVariableValue();
                    }
                }

                // A fresh config is created for each SQL-like context on every tree assignment,
                // replacing any from a previous tree.
                var similarSqlExprContextsCount = _exprTree._similarSqlExprContexts.Length;
                _similarSqlDataTableCollectionConfigs = new SimilarSqlDataTableCollectionContextConfig[similarSqlExprContextsCount];
                for(var i = 0; i < similarSqlExprContextsCount; i++)
                {
                    _similarSqlDataTableCollectionConfigs[i] = new SimilarSqlDataTableCollectionContextConfig();
                }
            }
        }

        public IExprDataCollector DataCollector
        {
            get { return _dataCollector; }
            set { _dataCollector = value; }
        }

        public IFunctionCaller FunctionCaller
        {
            get { return _functionCaller; }
            set { _functionCaller = value; }
        }

        public IExprImplement Implement
        {
            get { return _implement; }
            set { _implement = value; }
        }

        public ITypeDictionary TypeDictionary
        {
            get { return _typeDictionary; }
            set { _typeDictionary = value; }
        }

        public ExprOperand RootOperand
        {
            get { return _rootOperand; }
        }

        public ExprExecuteStatus ExecuteStatus
        {
            get { return _executeStatus; }
        }

        public DateTime EvalStartTime
        {
            get { return _evalStartTime; }
        }

        public DateTime EvalStopTime
        {
            get { return _evalStopTime; }
        }

        public AngleUnit AngleUnit
        {
            get { return _angleUnit; }
            set { _angleUnit = value; }
        }

        #endregion


        #region 方法

        public ExprOperand Eval()
        {
            // Only operands are cleared between runs; lambda slots and SQL-like configs keep what
            // the previous run left in them.
            if(_executeStatus != ExprExecuteStatus.Not)
            {
                foreach(var currentOperand in _exprOperands)
                {
                    currentOperand.Reset();
                }
            }
            _evalStartTime = DateTime.Now;
            _executeStatus = ExprExecuteStatus.Executing;
            // The implementation evaluates the root and, through it, whatever child operands it
            // needs; the overall status is then copied from the root.
            _implement.ExecuteExpr(this, _rootOperand);
            _executeStatus = _rootOperand.ExecuteStatus;
            _evalStopTime = DateTime.Now;
            return _rootOperand;
        }

        /// <summary>
        /// Returns the same operand object on every call for a given context, so a function that
        /// evaluates a parameter and then reads it sees the stored result.
        /// </summary>
        public ExprOperand GetExprOperand(ExprParser.ExprContext context)
        {
            return _exprOperands[context.ExprCode];
        }

        public LambdaVariableValue GetLambdaVariableValue(ILambdaExprContext lambdaExprContext, int variableIndex)
        {
            return _lambdaVariableValuesArray[lambdaExprContext.LambdaExprCode][variableIndex];
        }

        /// <summary>
        /// 将一个数字根据当前的角度单位，转换成弧度值
        /// </summary>
        /// <param name="number">待转换的数值</param>
        /// <returns>弧度值</returns>
        public decimal ConvertToRadian(decimal number)
        {
            // For example, 90 degrees gives 90 * PI / 180 = 1.570796326794895, 100 gradians gives
            // PI / 2, and 0.5 turns gives PI. A unit not listed returns the number unchanged.
            switch(_angleUnit)
            {
                case AngleUnit.Degree:
                    {
                        return number * PI / 180m;
                    }
                case AngleUnit.Radian:
                    {
                        return number;
                    }
                case AngleUnit.Gradient:
                    {
                        return number * PI / 200m;
                    }
                case AngleUnit.Turn:
                    {
                        return number * 2m * PI;
                    }
            }
            return number;
        }

        /// <summary>
        /// 将一个弧度值进行转换，返回一个根据当前角度单位转换成的值
        /// </summary>
        /// <param name="radian">需要转换的弧度值</param>
        /// <returns>角度值</returns>
        public decimal ConvertToAngleUnit(decimal radian)
        {
            // Inverse of ConvertToRadian: with Degree, 1.570796326794895 gives 90, and with Turn,
            // PI gives 0.5.
            switch(_angleUnit)
            {
                case AngleUnit.Degree:
                    {
                        return radian * 180m / PI;
                    }
                case AngleUnit.Radian:
                    {
                        return radian;
                    }
                case AngleUnit.Gradient:
                    {
                        return radian * 200m / PI;
                    }
                case AngleUnit.Turn:
                    {
                        return radian / (PI * 2m);
                    }
            }
            return radian;
        }

        #endregion


        #region 事件

        public event ExprExecuteExceptionEventHandler ExprExecuteExceptionEvent;

        public event ExtFunctionExecuteEventHandler ExtFunctionExecuteEvent;

        /// <summary>
        /// Does nothing when no subscriber is attached; the operand already holds the exception by
        /// the time this runs.
        /// </summary>
        internal void OnExprExecuteExceptionEvent(ExprOperand operand, Exception exception)
        {
            if(ExprExecuteExceptionEvent != null)
            {
                var args = new ExprExecuteExceptionEventArgs(operand, exception);
                ExprExecuteExceptionEvent.Invoke(this, args);
            }
        }

        /// <summary>
        /// With several subscribers the delegate returns the last handler's result. Throws when no
        /// handler is subscribed, so callers must expect an exception in that case.
        /// </summary>
        internal bool OnExtFunctionExecuteEvent(ExtFunctionExecuteEventArgs e)
        {
            if(ExtFunctionExecuteEvent != null)
            {
                return ExtFunctionExecuteEvent.Invoke(this, e);
            }
            throw new Exception();
        }

        #endregion
    }
}
