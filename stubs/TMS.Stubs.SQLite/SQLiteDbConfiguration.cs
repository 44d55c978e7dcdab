// Stand-in: SQL Server cannot be had on this machine, so SQLite stands in for it.
// This DbConfiguration exists only for that SQLite setup (named by
// <entityFramework codeConfigurationType="..."> in Web.config / App.config);
// with SQL Server it is not needed.
using System;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace TMS.Stubs.SQLite
{
    public class SQLiteDbConfiguration : DbConfiguration
    {
        public SQLiteDbConfiguration()
        {
            AddInterceptor(new SQLiteToStringInterceptor());
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            var services = (DbProviderServices)((IServiceProvider)SQLiteProviderFactory.Instance)
                .GetService(typeof(DbProviderServices));
            SetProviderServices("System.Data.SQLite", services);
            SetProviderServices("System.Data.SQLite.EF6", services);
            // On Mono EF's default resolver returns a null factory for a SQLiteConnection.
            SetProviderFactoryResolver(new SQLiteProviderFactoryResolver());
        }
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
