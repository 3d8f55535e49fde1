// Stand-in for SQL Server Compact (System.Data.SqlServerCe): this assembly hands the work to
// SQLite through Mono.Data.Sqlite. The engine creates and compacts the SQLite file.

using System;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Creates and compacts a database file named by the Data Source of a connection string.
    /// </summary>
    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine()
        {
        }

        public SqlCeEngine(string connectionString)
        {
            LocalConnectionString = connectionString;
        }

        public string LocalConnectionString { get; set; }

        /// <summary>
        /// Creates an empty database file. As in SQL CE, an existing file is an error.
        /// </summary>
        public void CreateDatabase()
        {
            string path = SourcePath();
            if (File.Exists(path))
            {
                throw new SqlCeException("The database file already exists. [ Data Source = " + path + " ]");
            }
            // Setting user_version writes the file header, so the new file is a whole database.
            Run(path, "PRAGMA user_version = 0");
        }

        /// <summary>
        /// Compacts the database. With no destination (null or no Data Source) the file is
        /// compacted in place; otherwise a compacted copy is written to the destination, which
        /// must not exist yet.
        /// </summary>
        public void Compact(string destinationConnectionString)
        {
            string path = SourcePath();
            if (!File.Exists(path))
            {
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]");
            }
            string destination = SqlCeConnection.DataSourceOf(destinationConnectionString);
            if (destination.Length == 0 || Path.GetFullPath(destination) == Path.GetFullPath(path))
            {
                Run(path, "VACUUM");
                return;
            }
            if (File.Exists(destination))
            {
                throw new SqlCeException("The destination database file already exists. [ Data Source = " + destination + " ]");
            }
            Run(path, "VACUUM INTO '" + destination.Replace("'", "''") + "'");
        }

        public void Dispose()
        {
        }

        private string SourcePath()
        {
            string path = SqlCeConnection.DataSourceOf(LocalConnectionString);
            if (path.Length == 0)
            {
                throw new InvalidOperationException("The connection string has no Data Source.");
            }
            return path;
        }

        private static void Run(string path, string sql)
        {
            try
            {
                using (SqliteConnection connection = new SqliteConnection(SqlCeConnection.SqliteConnectionString(path)))
                {
                    connection.Open();
                    using (SqliteCommand command = connection.CreateCommand())
                    {
                        command.CommandText = sql;
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }
    }
}
