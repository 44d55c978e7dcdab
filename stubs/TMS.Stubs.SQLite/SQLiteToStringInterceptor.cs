// Stand-in: the project was written for SQL Server; SQLite stands in for it.
// EF turns x.ToString() of a nullable number into CASE WHEN (x IS NULL) THEN '' ELSE CAST(x AS nvarchar) END;
// the SQLite provider drops the CAST, and SQLite then compares the number with the text parameter as unequal
// (m.VehicleId.ToString() == id finds nothing). This puts the CAST back; with SQL Server it is not needed.
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace TMS.Stubs.SQLite
{
    public class SQLiteToStringInterceptor : DbCommandInterceptor
    {
        private static readonly Regex NullableToString = new Regex(
            @"CASE WHEN \((?<x>\[[^\]]+\]\.\[[^\]]+\]) IS NULL\) THEN '' ELSE \k<x> END");

        public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            AddCast(command);
        }

        public override void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
        {
            AddCast(command);
        }

        public override void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            AddCast(command);
        }

        private static void AddCast(DbCommand command)
        {
            if (command is SQLiteCommand)
            {
                command.CommandText = NullableToString.Replace(command.CommandText,
                    "CASE WHEN (${x} IS NULL) THEN '' ELSE CAST(${x} AS TEXT) END");
            }
        }
    }
}
