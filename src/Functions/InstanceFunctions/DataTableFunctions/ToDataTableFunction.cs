/*
 * Builds a new DataTable from several instance shapes. These are an existing table (optionally
 * filtered and sorted), a sequence or collection of DataRow, a typed or untyped sequence of
 * values, or a number giving a row count. The entry method picks an overload by testing types in a
 * fixed order. Each overload evaluates its own optional arguments through the shared execution
 * context. Every overload returns a newly created table: a Copy, a Clone with imported rows, or a
 * table built from scratch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using NORTANEX.Antlr4ExprEval.Exceptions;
using NORTANEX.Antlr4ExprEval.GenerateCode;
using NORTANEX.Antlr4ExprEval.Interfaces;
using NORTANEX.Antlr4ExprEval.Utils;

namespace NORTANEX.Antlr4ExprEval.Functions.InstanceFunctions.DataTableFunctions
{
    public class ToDataTableFunction : IInstanceFunction
    {
        /// <summary>
        /// Column name used by the value-sequence and row-count overloads when no name argument is
        /// given.
        /// </summary>
        protected const string DEFAULT_COLUMN_NAME = "COLUMN";

        public string[] FunctionNames => new string[] { "ToDataTable" };

        public bool ExecuteInstanceFunction(string funcName, ExprOperand instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            try
            {
                // Order matters here. A string matches none of the typed checks, falls to the
                // plain IEnumerable branch, and becomes one row per char. Typed sequences must be
                // tested before that branch so that their column type is kept.
                if (instance.Value is DataTable)
                {
                    return ToDataTable(funcName, (DataTable)instance.Value, related, operand, funcParameters);
                }
                else if (instance.Value is IEnumerable<DataRow>)
                {
                    return ToDataTable(funcName, (IEnumerable<DataRow>)instance.Value, related, operand, funcParameters);
                }
                else if (instance.Value is DataRowCollection)
                {
                    return ToDataTable(funcName, (DataRowCollection)instance.Value, related, operand, funcParameters);
                }
                else if (instance.Value is IEnumerable<string>)
                {
                    // Each typed branch fixes the column's DataType, so a List<decimal> gives a
                    // decimal column. The plain IEnumerable branch gives an object column.
                    return ToDataTable<string>(funcName, (IEnumerable)instance.Value, related, operand, funcParameters);
                }
                else if (instance.Value is IEnumerable<decimal>)
                {
                    return ToDataTable<decimal>(funcName, (IEnumerable)instance.Value, related, operand, funcParameters);
                }
                else if (instance.Value is IEnumerable<double>)
                {
                    return ToDataTable<double>(funcName, (IEnumerable)instance.Value, related, operand, funcParameters);
                }
                else if (instance.Value is IEnumerable<int>)
                {
                    return ToDataTable<int>(funcName, (IEnumerable)instance.Value, related, operand, funcParameters);
                }
                else if (instance.Value is IEnumerable<DateTime>)
                {
                    return ToDataTable<DateTime>(funcName, (IEnumerable)instance.Value, related, operand, funcParameters);
                }
                else if (instance.Value is IEnumerable)
                {
                    return ToDataTable<object>(funcName, (IEnumerable)instance.Value, related, operand, funcParameters);
                }
                else if (CalcUtil.IsNumber(instance.Value))
                {
                    // A numeric instance is converted with Convert.ToInt32, so 2.6 gives 3 rows. A
                    // value too large for int throws into the catch.
                    return ToDataTable(funcName, Convert.ToInt32(instance.Value), related, operand, funcParameters);
                }
                else
                {
                    operand.SetException(new InstanceTypeException(funcName, instance.Value?.GetType()), related);
                    return false;
                }
            }
            catch (Exception ex)
            {
                operand.SetException(new InstanceFunctionExecuteException(funcName, ex), related);
                return false;
            }
        }

        /// <summary>
        /// With no arguments the result is a full Copy, data included. Otherwise the first argument
        /// is a filter and the optional second a sort, and each must evaluate to a string or to
        /// null. Arguments after the second are not evaluated.
        /// </summary>
        private bool ToDataTable(string funcName, DataTable instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            int parameterCount = funcParameters.Length;
            if (parameterCount == 0)
            {
                operand.SetValue(instance.Copy());
                return true;
            }

            ExprOperand filterOperand = related.GetExprOperand(funcParameters[0]);
            related._implement.ExecuteExpr(related, filterOperand);
            if (filterOperand.ExecuteStatus != ExprExecuteStatus.Success)
            {
                return false;
            }
            // Null is passed on to DataTableUtil.Filter unchanged. Any other non-string value
            // fails.
            if (!(filterOperand.Value is string) && filterOperand.Value != null)
            {
                operand.SetException(new Exception(), related);
                return false;
            }
            string filterExpression = filterOperand.Value as string;
            string sort = null;
            if (parameterCount > 1)
            {
                ExprOperand sortOperand = related.GetExprOperand(funcParameters[1]);
                related._implement.ExecuteExpr(related, sortOperand);
                if (sortOperand.ExecuteStatus != ExprExecuteStatus.Success)
                {
                    return false;
                }
                if (!(sortOperand.Value is string) && sortOperand.Value != null)
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
                sort = sortOperand.Value as string;
            }

            // ImportRow copies each selected row into the Clone, which holds only the schema. The
            // result therefore holds copies of the rows and not the source table's rows.
            DataRow[] drArr = DataTableUtil.Filter(instance, filterExpression, sort);
            DataTable dataTable = instance.Clone();
            foreach(DataRow dr in drArr)
            {
                dataTable.ImportRow(dr);
            }

            operand.SetValue(dataTable);
            return true;
        }

        /// <summary>
        /// Takes the schema from the first row's table and imports every row into that clone. An
        /// empty sequence leaves dataTable null and is reported as an error, since there is no
        /// table to clone. The function's arguments are not used.
        /// </summary>
        private bool ToDataTable(string funcName, IEnumerable<DataRow> instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            DataTable dataTable = null;
             foreach (DataRow dr in instance)
            {
                if (dataTable == null)
                {
                    if (dr.Table == null)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }

                    dataTable = dr.Table.Clone();
                }
                dataTable.ImportRow(dr);
            }

            if (dataTable == null)
            {
                operand.SetException(new Exception(), related);
                return false;
            }

            operand.SetValue(dataTable);
            return true;
        }

        /// <summary>
        /// Same steps as the DataRow-sequence overload, applied to a Rows collection. An empty
        /// collection fails for the same reason: there is no row whose table can be cloned.
        /// </summary>
        private bool ToDataTable(string funcName, DataRowCollection instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            DataTable dataTable = null;
            foreach (DataRow dr in instance)
            {
                if (dataTable == null)
                {
                    if (dr.Table == null)
                    {
                        operand.SetException(new Exception(), related);
                        return false;
                    }

                    dataTable = dr.Table.Clone();
                }
                dataTable.ImportRow(dr);
            }

            if (dataTable == null)
            {
                operand.SetException(new Exception(), related);
                return false;
            }

            operand.SetValue(dataTable);
            return true;
        }

        /// <summary>
        /// Builds one column of type T, named by the optional first argument or by COLUMN, and adds
        /// one row per element. A name argument that is not a string, including null, fails.
        /// </summary>
        private bool ToDataTable<T>(string funcName, IEnumerable instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            string columnName = DEFAULT_COLUMN_NAME;
            if (funcParameters.Length != 0)
            {
                ExprOperand columnNameOperand = related.GetExprOperand(funcParameters[0]);
                related._implement.ExecuteExpr(related, columnNameOperand);
                if (columnNameOperand.ExecuteStatus != ExprExecuteStatus.Success)
                {
                    return false;
                }
                if (columnNameOperand.Value is string)
                {
                    columnName = columnNameOperand.Value as string;
                }
                else
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
            }

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(new DataColumn(columnName, typeof(T))); //把columnName是NULL的传进来也不用担心，只是列名是NULL而已

            foreach (object d in instance)
            {
                DataRow dr = dataTable.NewRow();
                // Null elements are stored as DBNull.Value, the DataTable form of a missing value.
                // For example, a List<string> holding "a" and null gives two rows, and the second
                // row is empty.
                if (d != null)
                {
                    dr[0] = d;
                }
                else
                {
                    dr[0] = DBNull.Value;
                }
                dataTable.Rows.Add(dr);
            }

            operand.SetValue(dataTable);
            return true;
        }

        /// <summary>
        /// Builds a single string column and adds instance empty rows. A count of 0 or less gives a
        /// table that has the column but no rows.
        /// </summary>
        private bool ToDataTable(string funcName, int instance, ExprExecuteRelated related, ExprOperand operand, ExprParser.ExprContext[] funcParameters)
        {
            string columnName = DEFAULT_COLUMN_NAME;
            if (funcParameters.Length != 0)
            {
                ExprOperand columnNameOperand = related.GetExprOperand(funcParameters[0]);
                related._implement.ExecuteExpr(related, columnNameOperand);
                if (columnNameOperand.ExecuteStatus != ExprExecuteStatus.Success)
                {
                    return false;
                }
                if (columnNameOperand.Value is string)
                {
                    columnName = columnNameOperand.Value as string;
                }
                else
                {
                    operand.SetException(new Exception(), related);
                    return false;
                }
            }

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(new DataColumn(columnName, typeof(string))); //把columnName是NULL的传进来也不用担心，只是列名是NULL而已

            // New rows keep the column's default value, which is DBNull for a plain DataColumn.
            for (int i = 0; i < instance; i++)
            {
                DataRow dr = dataTable.NewRow();
                dataTable.Rows.Add(dr);
            }

            operand.SetValue(dataTable);
            return true;
        }
    }
}
