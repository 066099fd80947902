/*
 * Runs queries of the expression evaluator over two small in-memory tables: NewTables registers an
 * employee table as emp and a department table as dept, Query evaluates text and requires a
 * DataTable back, and Rows flattens a result into item arrays for comparison. Each call builds
 * fresh tables, so no state carries between tests.
 */
using System.Data;
using Xunit;

namespace NORTANEX.Antlr4ExprEval.Tests
{
    public class QueryTests
    {
        private static ExprDataBaseCollector NewTables()
        {
            DataTable emp = new DataTable();
            emp.Columns.Add("Name", typeof(string));
            emp.Columns.Add("Age", typeof(int));
            emp.Columns.Add("DeptId", typeof(int));
            emp.Rows.Add("Ann", 30, 2);
            emp.Rows.Add("Bob", 17, 1);
            emp.Rows.Add("Cid", 45, 2);
            DataTable dept = new DataTable();
            dept.Columns.Add("Id", typeof(int));
            dept.Columns.Add("Dept", typeof(string));
            dept.Rows.Add(1, "Sales");
            dept.Rows.Add(2, "Labs");

            ExprDataBaseCollector collector = EvalTests.NewCollector();
            collector.RegisterVariable("emp", emp);
            collector.RegisterVariable("dept", dept);
            return collector;
        }

        private static DataTable Query(string text)
        {
            return Assert.IsType<DataTable>(EvalTests.Value(text, NewTables()));
        }

        private static object[][] Rows(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(t => t.ItemArray).ToArray();
        }

        [Fact]
        public void SelectWhereBuildsANewTable()
        {
            // t1 reads the source row and t0 the row being built, so Next sees Twice already
            // computed: for Ann, 30 * 2 gives 60m and 60 + 1 gives 61. DataRowIndex keeps the
            // source position, so Cid stays 2 after Bob at 1 is filtered out.
            DataTable result = Query("select t1.Name, t1.Age * 2 as Twice @ typeof(Decimal), t1.DataRowIndex, t0.Twice + 1 as Next @ typeof(Int32), t1.Age from emp where t1.Age >= 18");
            Assert.Equal(new[] { "Name", "Twice", "DataRowIndex", "Next", "Age" }, result.Columns.Cast<DataColumn>().Select(t => t.ColumnName));
            Assert.Equal(new[] { typeof(string), typeof(decimal), typeof(int), typeof(int), typeof(int) }, result.Columns.Cast<DataColumn>().Select(t => t.DataType));
            Assert.Equal(new[] { new object[] { "Ann", 60m, 0, 61, 30 }, new object[] { "Cid", 90m, 2, 91, 45 } }, Rows(result));
            // Unaliased columns are named COLUMN, COLUMN1 and so on, and the columns still exist
            // when a where clause of 0 keeps no row.
            Assert.Equal(new[] { "COLUMN", "COLUMN1" }, Query("select 1, 2 from emp where 0").Columns.Cast<DataColumn>().Select(t => t.ColumnName));

            // A from clause that is not a table fails with an exception of exactly type Exception,
            // while an unknown column only has to fail.
            Assert.IsType<Exception>(EvalTests.Failure("select t1.Name from 5", NewTables()));
            EvalTests.Failure("select t1.Nope from emp", NewTables());
        }

        [Fact]
        public void JoinTakesTheFirstMatchingRowOfEachOtherTable()
        {
            DataTable result = Query("select t1.Name, t2.Dept from emp, dept where t2.Id == t1.DeptId");
            Assert.Equal(new[] { new object[] { "Ann", "Labs" }, new object[] { "Bob", "Sales" }, new object[] { "Cid", "Labs" } }, Rows(result));

            // Shifting the key leaves Ann, DeptId 2, with no department 3, yet her row stays with
            // DBNull in every t2 column, while Bob, DeptId 1, matches Id 2. t2.* adds Id and Dept
            // after t2.Dept, and ColumnRange(0, 0) adds Id again.
            DataTable unmatched = Query("select t1.Name, t2.Dept, t2.*, t2.~ ColumnRange(0, 0) from emp, dept where t2.Id == t1.DeptId + 1");
            Assert.Equal(new[] { new object[] { "Ann", DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value }, new object[] { "Bob", "Labs", 2, "Labs", 2 } }, Rows(unmatched).Take(2));

            EvalTests.Failure("select t1.Name from emp, 3 where 1", NewTables());
            // An alias beyond the tables in the from clause is rejected when the tree is built,
            // before any evaluation.
            Assert.ThrowsAny<Exception>(() => new ExprTree("select t1.Name, t3.Dept from emp, dept where 1"));
        }

        [Fact]
        public void GroupbyMakesOneRowForEachKey()
        {
            // Groups follow first appearance: DeptId 2 holds Ann and Cid, DeptId 1 holds Bob, and
            // Name comes from the first row of each group.
            DataTable result = Query("select t1.DeptId, t1.GroupTable.Rows.Count as N @ typeof(Int32), t1.GroupTableIndex, t1.Name from emp groupby DeptId");
            Assert.Equal(new[] { new object[] { 2, 2, 0, "Ann" }, new object[] { 1, 1, 1, "Bob" } }, Rows(result));
            // Every Age differs, so adding Age as a key gives one group per employee and a count
            // of 3.
            Assert.Equal(3, Query("select t1.GroupTableCount @ typeof(Int32) from emp groupby 2, Age").Rows[0][0]);

            Assert.IsType<ArgumentException>(EvalTests.Failure("select t1.Name from emp groupby Nope", NewTables()));
            EvalTests.Failure("select t1.Name from emp groupby 7", NewTables());
        }

        [Fact]
        public void AllColumnsAndColumnRanges()
        {
            // Repeated names get numeric suffixes, and ColumnRange bounds are inclusive, so 1 to 2
            // gives Age and DeptId.
            DataTable result = Query("select t1.Age, t1.*, t1.~ ColumnRange(1, 2) from emp where t1.Age < 18");
            Assert.Equal(new[] { "Age", "Name", "Age1", "DeptId", "Age2", "DeptId1" }, result.Columns.Cast<DataColumn>().Select(t => t.ColumnName));
            Assert.Equal(new object[] { 17, "Bob", 17, 1, 17, 1 }, Rows(result)[0]);
            Assert.Equal(new[] { "Dept" }, Query("select t2.~ ColumnRange(1, 1), t1.Name from emp, dept where 1").Columns.Cast<DataColumn>().Take(1).Select(t => t.ColumnName));

            // A reversed range, a negative start or a non-range operand after ~ each fails.
            EvalTests.Failure("select t1.~ ColumnRange(2, 1) from emp", NewTables());
            EvalTests.Failure("select t1.~ ColumnRange(-1, 1) from emp", NewTables());
            EvalTests.Failure("select t1.~ 5 from emp", NewTables());
        }

        [Fact]
        public void TableFunctions()
        {
            ExprDataBaseCollector tables = NewTables();
            // The filter keeps Ann, 30, and Cid, 45, so the sum is 75.
            Assert.Equal(75L, Convert.ToInt64(EvalTests.Value("emp.Compute(\"SUM(Age)\", \"Age > 18\")", tables)));
            DataTable adults = Assert.IsType<DataTable>(EvalTests.Value("emp.ToDataTable(\"Age > 18\", \"Age DESC\")", tables));
            Assert.Equal(new object[] { "Cid", "Ann" }, adults.Rows.Cast<DataRow>().Select(t => t["Name"]));
            DataTable list = Assert.IsType<DataTable>(EvalTests.Value("IntList(4, 5).ToDataTable(\"N\")", tables));
            Assert.Equal(new object[] { 4, 5 }, list.Rows.Cast<DataRow>().Select(t => t["N"]));
            Assert.Equal(3, Assert.IsType<DataTable>(EvalTests.Value("(3).ToDataTable()", tables)).Rows.Count);
            Assert.Equal("Ann=30;Bob=17;Cid=45", EvalTests.Value("emp.Join(\"{Name}={Age}\", \";\")", tables));
            DataTable where = Assert.IsType<DataTable>(EvalTests.Value("emp.Where(r => r[\"Age\"] > 18)", tables));
            Assert.Equal(2, where.Rows.Count);
            // The lambda sum covers all three rows, 30 + 17 + 45 = 92, and comes back as decimal.
            Assert.Equal(92m, EvalTests.Value("emp.Sum(r => r[\"Age\"])", tables));

            EvalTests.Failure("(\"x\").Compute(\"SUM(Age)\", \"\")", tables);
            EvalTests.Failure("emp.ToDataTable(5)", tables);
        }
    }
}
