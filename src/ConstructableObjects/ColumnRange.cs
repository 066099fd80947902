/*
 * Describes an inclusive range of column indexes. Once Init supplies a DataTable, the zero-based
 * indexer and the enumerator return those columns in order.
 */
namespace NORTANEX.Antlr4ExprEval.ConstructableObjects
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;

    using NORTANEX.Antlr4ExprEval.Interfaces;

    /// <summary>
    /// 数据表中从start到end（包含）索引的连续列
    /// </summary>
    public class ColumnRange : ISimilarSqlDataTableColumnRange
    {
        private int _start;
        private int _end;
        private DataTable _dataTable;

        public ColumnRange(int start, int end)
        {
            this._start = start;
            this._end = end;
        }

        /// <summary>
        /// Must run before the indexer or enumeration, because both read _dataTable.
        /// </summary>
        public void Init(DataTable dataTable)
        {
            this._dataTable = dataTable;
        }

        public DataColumn this[int index]
        {
            get
            {
                // The relative index is offset by _start: with start 2, index 1 returns table
                // column 3.
                return this._dataTable.Columns[this._start + index];
            }
        }

        public int GetColumnCount()
        {
            // The count is inclusive: start 2 and end 4 give 3. An end one below start gives 0,
            // and the enumerator then yields nothing.
            return this._end - this._start + 1;
        }

        public IEnumerator<DataColumn> GetEnumerator()
        {
            int count = GetColumnCount();
            for (int i = 0; i < count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
