namespace NORTANEX.Antlr4ExprEval.Data.DBOpers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;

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
        bool ExecuteSqlList(IEnumerable<SqlCommandInfo> cmdInfoList);
        DataSet Query(SqlCommandInfo cmdInfo);
        object GetSingle(SqlCommandInfo cmdInfo);
    }
}
