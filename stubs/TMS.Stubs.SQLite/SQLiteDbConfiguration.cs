// Stand-in: the project was written for SQL Server; SQLite stands in for it.
// This DbConfiguration exists only for that SQLite setup (named by
// <entityFramework codeConfigurationType="..."> in Web.config / App.config);
// with SQL Server it is not needed.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.Transactions;

namespace TMS.Stubs.SQLite
{
    public class SQLiteDbConfiguration : DbConfiguration
    {
        public SQLiteDbConfiguration()
        {
            AddInterceptor(new SQLiteToStringInterceptor());
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            var services = (DbProviderServices)SQLiteProviderFactory.Instance
                .GetService(typeof(DbProviderServices));
            SetProviderServices("System.Data.SQLite", services);
            SetProviderServices("System.Data.SQLite.EF6", services);
            // On Mono EF's default resolver returns a null factory for a SQLiteConnection.
            SetProviderFactoryResolver(new SQLiteProviderFactoryResolver());
            // SQL Server keeps one transaction across the close/reopen that EF does between calls; SQLite does not.
            AddInterceptor(new SQLiteTransactionScopeInterceptor());
        }
    }

    /// <summary>
    /// Inside a TransactionScope EF closes and reopens its connection for each call; a reopened SQLite connection
    /// enlists as a second connection and finds the database locked by the first. So the close waits for the
    /// end of the ambient transaction, and the context goes on with the same enlisted connection.
    /// </summary>
    public class SQLiteTransactionScopeInterceptor : IDbConnectionInterceptor
    {
        private readonly HashSet<DbConnection> held = new HashSet<DbConnection>();

        public void Closing(DbConnection connection, DbConnectionInterceptionContext interceptionContext)
        {
            Transaction tx = Transaction.Current;
            if (!(connection is SQLiteConnection) || tx == null || tx.TransactionInformation.Status != TransactionStatus.Active) return;
            interceptionContext.SuppressExecution();
            lock (held)
            {
                if (!held.Add(connection)) return;
            }
            tx.TransactionCompleted += (s, e) =>
            {
                lock (held) held.Remove(connection);
                if (connection.State != ConnectionState.Closed) connection.Close();
            };
        }

        public void BeginningTransaction(DbConnection connection, BeginTransactionInterceptionContext interceptionContext) { }
        public void BeganTransaction(DbConnection connection, BeginTransactionInterceptionContext interceptionContext) { }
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
        public void StateGetting(DbConnection connection, DbConnectionInterceptionContext<ConnectionState> interceptionContext) { }
        public void StateGot(DbConnection connection, DbConnectionInterceptionContext<ConnectionState> interceptionContext) { }
    }

    public class SQLiteProviderFactoryResolver : IDbProviderFactoryResolver
    {
        public DbProviderFactory ResolveProviderFactory(DbConnection connection)
        {
            if (connection is SQLiteConnection) return SQLiteProviderFactory.Instance;
            if (connection is EntityConnection) return EntityProviderFactory.Instance;
            return DbProviderFactories.GetFactory(connection);
        }
    }
}
