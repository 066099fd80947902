/*
 * Stores named variable values for expression evaluation in a case-sensitive dictionary and
 * exposes them for enumeration. A lookup checks the dictionary first and falls back to
 * GetVariableValueEvent, so subscribers can supply values that were never registered. The shared
 * Instance is built once and filled from DefaultVeriableDict, a static table of constants, type
 * objects and encodings. Other instances start empty unless RegisterDefaultVariable is called on
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using NORTANEX.Antlr4ExprEval.Interfaces;

namespace NORTANEX.Antlr4ExprEval
{
    public class ExprDataBaseCollector : IExprDataCollector, IEnumerable<KeyValuePair<string, object>>
    {
        private static ExprDataBaseCollector _instance;
        public static ExprDataBaseCollector Instance
        {
            get
            {
                if (_instance == null)
                {
                    ExprDataBaseCollector collector = new ExprDataBaseCollector();
                    collector.RegisterDefaultVariable();
                    _instance = collector;
                }
                return _instance;
            }
        }

        public event ExprDataBaseCollectorGetVariableValueEventHandler GetVariableValueEvent;

        private Dictionary<string, object> _variableDict = new Dictionary<string, object>();

        /// <summary>
        /// Built once when the type is initialized, so values such as BaseDirectory and NewLine
        /// reflect the process at that moment. RegisterDefaultVariable copies these entries into
        /// each collector's own dictionary.
        /// </summary>
        public static readonly Dictionary<string, object> DefaultVeriableDict = InitDefaultVeriableDict();

        public bool TryGetVariableValue(string variableName, out object outValue)
        {
            // A key registered with a null value, such as "Null", counts as found here, so the
            // event is not raised for it.
            bool success = _variableDict.TryGetValue(variableName, out outValue);
            if(success == false && GetVariableValueEvent != null)
            {
                // All subscribers share this one args object. Whatever Success and Value hold
                // after the last handler returns decides the result, and Value is copied out only
                // when Success is true.
                var args = new ExprDataBaseCollectorGetVariableValueEventArgs();
                args.Success = false;
                args.VariableName = variableName;
                args.Value = null;

                GetVariableValueEvent.Invoke(this, args);

                success = args.Success;
                if(success == true)
                {
                    outValue = args.Value;
                }
            }
            return success;
        }

        public virtual void RegisterDefaultVariable()
        {
            foreach(var kvp in DefaultVeriableDict)
            {
                RegisterVariable(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// Adds or overwrites, so registering the same name twice keeps the last value.
        /// </summary>
        public virtual void RegisterVariable(string variableName, object value)
        {
            _variableDict[variableName] = value;
        }

        public virtual bool UnregisterVariable(string variableName)
        {
            return _variableDict.Remove(variableName);
        }

        /// <summary>
        /// This also removes the default variables; RegisterDefaultVariable puts them back.
        /// </summary>
        public virtual void ClearVariable()
        {
            _variableDict.Clear();
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return _variableDict.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _variableDict.GetEnumerator();
        }


        private static Dictionary<string, object> InitDefaultVeriableDict()
        {
            // Each key becomes a variable name. Numeric constants are decimal literals, and the
            // entries ending in Type hold System.Type objects that expressions receive as values.
            return new Dictionary<string, object>()
            {
                {"PI",3.14159265358979m},
                {"E",2.71828182845904m},

                {"MaxNumber",Decimal.MaxValue},
                {"MinNumber",Decimal.MinValue},

                {"MaxDateTime",DateTime.MaxValue},
                {"MinDateTime",DateTime.MinValue},

                {"NewLine",Environment.NewLine},
                {"BaseDirectory",AppDomain.CurrentDomain.BaseDirectory},

                {"NumberType",typeof(Decimal)},
                {"DecimalType",typeof(Decimal)},
                {"DoubleType",typeof(double)},
                {"IntType",typeof(int)},
                {"BoolType",typeof(bool)},
                {"StringType",typeof(string)},
                {"DateTimeType",typeof(DateTime)},
                {"DataTableType",typeof(DataTable)},
                {"DataRowType",typeof(DataRow)},
                {"BitmapType",typeof(Bitmap)},
                {"PointType",typeof(Point)},
                {"SizeType",typeof(Size)},
                {"RectangleType",typeof(Rectangle)},
                {"PointFType",typeof(PointF)},
                {"SizeFType",typeof(SizeF)},
                {"RectangleFType",typeof(RectangleF)},
                {"ObjectType",typeof(object)},
                {"ConvertType",typeof(Convert)},
                {"EnumerableType",typeof(Enumerable)},

                {"Null",null},
                {"False",false},
                {"True",true},
                {"UTF8Encoding",Encoding.UTF8},
                {"UTF32Encoding",Encoding.UTF32},
                {"UTF7Encoding",Encoding.UTF7},
                {"UnicodeEncoding",Encoding.Unicode},
                {"ASCIIEncoding",Encoding.ASCII},
                {"BigEndianUnicodeEncoding",Encoding.BigEndianUnicode},
                {"DefaultEncoding",Encoding.Default},
            };
        }
    }
}
