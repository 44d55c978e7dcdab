// Stand-in: SQL Server cannot be had on this machine, so SQLite stands in for it.
// Under a TransactionScope SQL Server hands the same pooled connection back each time EF reopens it,
// so the several SaveChanges of one scope share one transaction. SQLite can't: a reopened connection
// is a new one, enlists again and finds the database locked by the first. This keeps a SQLite
// connection that EF closes inside an active scope open until the scope ends.
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.SQLite;
using System.Transactions;

namespace TMS.Stubs.SQLite
{
    public class SQLiteScopeConnectionInterceptor : IDbConnectionInterceptor
    {
        public void Closing(DbConnection connection, DbConnectionInterceptionContext interceptionContext)
        {
            Transaction scope = Transaction.Current;
            if (connection is SQLiteConnection && scope != null
                && scope.TransactionInformation.Status == TransactionStatus.Active)
            {
                interceptionContext.SuppressExecution();
                scope.TransactionCompleted += (s, e) =>
                {
                    try { connection.Close(); }
                    catch (System.ObjectDisposedException) { } // disposed meanwhile: already closed
                };
            }
        }

        public void BeganTransaction(DbConnection connection, BeginTransactionInterceptionContext interceptionContext) { }
        public void BeginningTransaction(DbConnection connection, BeginTransactionInterceptionContext interceptionContext) { }
        public void Closed(DbConnection connection, DbConnectionInterceptionContext interceptionContext) { }
        public void ConnectionStringGetting(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext) { }
        public void ConnectionStringGot(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext) { }
        public void ConnectionStringSetting(DbConnection connection, DbConnectionPropertyInterceptionContext<string> interceptionContext) { }
        public void ConnectionStringSet(DbConnection connection, DbConnectionPropertyInterceptionContext<string> interceptionContext) { }
        public void ConnectionTimeoutGetting(DbConnection connection, DbConnectionInterceptionContext<int> interceptionContext) { }
        public void ConnectionTimeoutGot(DbConnection connection, DbConnectionInterceptionContext<int> interceptionContext) { }
        public void DatabaseGetting(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext) { }
        public void DatabaseGot(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext) { }
        public void DataSourceGetting(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext) { }
        public void DataSourceGot(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext) { }
        public void Disposing(DbConnection connection, DbConnectionInterceptionContext interceptionContext) { }
        public void Disposed(DbConnection connection, DbConnectionInterceptionContext interceptionContext) { }
        public void EnlistingTransaction(DbConnection connection, EnlistTransactionInterceptionContext interceptionContext) { }
        public void EnlistedTransaction(DbConnection connection, EnlistTransactionInterceptionContext interceptionContext) { }
        public void Opening(DbConnection connection, DbConnectionInterceptionContext interceptionContext) { }
        public void Opened(DbConnection connection, DbConnectionInterceptionContext interceptionContext) { }
        public void ServerVersionGetting(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext) { }
        public void ServerVersionGot(DbConnection connection, DbConnectionInterceptionContext<string> interceptionContext) { }
        public void StateGetting(DbConnection connection, DbConnectionInterceptionContext<System.Data.ConnectionState> interceptionContext) { }
        public void StateGot(DbConnection connection, DbConnectionInterceptionContext<System.Data.ConnectionState> interceptionContext) { }
    }
}
