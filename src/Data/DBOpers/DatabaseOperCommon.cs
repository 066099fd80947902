/*
 * Declares the contract for working with a database connection: open and close it, query its
 * state, optionally use transactions, and execute or query SqlCommandInfo commands. State-changing
 * calls report success as a bool.
 */
namespace NORTANEX.Antlr4ExprEval.Data.DBOpers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;

    /// <summary>
    /// 一条待执行的SQL命令
    /// </summary>
    public class SqlCommandInfo
    {
    }

    public interface IDatabaseOper : IDisposable
    {
        bool Open();
        bool Close();
        ConnectionState GetConnectionState();
        bool SupportTransation();
        bool BeginTransation();
        bool IsBeginTransation();
        bool CommitTransation();
        bool RollbackTransation();
        bool ExecuteSql(SqlCommandInfo cmdInfo);
        /// <summary>
        /// Takes a sequence of commands and reports a single bool for the whole batch.
        /// </summary>
        bool ExecuteSqlList(IEnumerable<SqlCommandInfo> cmdInfoList);
        DataSet Query(SqlCommandInfo cmdInfo);
        object GetSingle(SqlCommandInfo cmdInfo);
    }
}
