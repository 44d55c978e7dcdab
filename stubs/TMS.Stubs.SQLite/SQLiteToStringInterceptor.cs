// Stand-in: the project was written for SQL Server; SQLite stands in for it.
// EF turns x.ToString() of a nullable number into CASE WHEN (x IS NULL) THEN '' ELSE CAST(x AS nvarchar) END;
// the SQLite provider drops the CAST, and SQLite then compares the number with the text parameter as unequal
// (m.VehicleId.ToString() == id finds nothing; m.EndDate.Value.Year.ToString() == year neither). This puts the CAST back.
// EF writes s.Contains(p) as CHARINDEX(p, s) > 0, and the provider's CHARINDEX matches a Chinese character by its
// first UTF-8 byte ('财' is found in '调度员'); SQLite's instr(s, p) compares characters, as SQL Server's CHARINDEX does.
// With SQL Server neither is needed.
using System;
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace TMS.Stubs.SQLite
{
    public class SQLiteToStringInterceptor : DbCommandInterceptor
    {
        private static readonly Regex NullableToString = new Regex(
            @"CASE WHEN \((?<x>\[[^\]]+\]\.\[[^\]]+\]|CAST\(STRFTIME\('%[Ym]', \[[^\]]+\]\.\[[^\]]+\]\) AS integer\)) IS NULL\) THEN '' ELSE \k<x> END");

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
                command.CommandText = CharIndexToInstr(command.CommandText);
            }
        }

        /// <summary>CHARINDEX(p, s) written as instr(s, p): both give the 1-based place of p in s, or 0.</summary>
        private static string CharIndexToInstr(string sql)
        {
            int start = sql.IndexOf("CHARINDEX(", StringComparison.Ordinal);
            while (start >= 0)
            {
                int open = start + "CHARINDEX(".Length, depth = 0, comma = -1, i = open;
                bool quoted = false;
                for (; i < sql.Length; i++)
                {
                    char c = sql[i];
                    if (c == '\'') quoted = !quoted;
                    else if (quoted) continue;
                    else if (c == '(') depth++;
                    else if (c == ')' && depth-- == 0) break;
                    else if (c == ',' && depth == 0 && comma < 0) comma = i;
                }
                if (comma < 0 || i == sql.Length) break;
                string instr = "instr(" + sql.Substring(comma + 1, i - comma - 1).Trim() + ", " + sql.Substring(open, comma - open).Trim() + ")";
                sql = sql.Substring(0, start) + instr + sql.Substring(i + 1);
                start = sql.IndexOf("CHARINDEX(", start + instr.Length, StringComparison.Ordinal);
            }
            return sql;
        }
    }
}
