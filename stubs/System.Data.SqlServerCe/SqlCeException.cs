// Stand-in for SQL Server Compact (System.Data.SqlServerCe): this assembly hands the work to
// SQLite through Mono.Data.Sqlite. SQLite errors are passed on as this exception.

using System;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// An error from the local database. InnerException holds the SQLite error, if any.
    /// </summary>
    public sealed class SqlCeException : DbException
    {
        public SqlCeException(string message)
            : base(message)
        {
        }

        public SqlCeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
