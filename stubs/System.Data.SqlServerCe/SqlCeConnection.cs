// Stand-in for SQL Server Compact (System.Data.SqlServerCe): this assembly hands the work to
// SQLite through Mono.Data.Sqlite. The .sdf file named by Data Source is a SQLite database.

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// A connection to a local database file. Of the connection string only Data Source is
    /// used; Password and any other key are accepted and ignored.
    /// </summary>
    public sealed class SqlCeConnection : DbConnection
    {
        private string connectionString = "";
        private string dataSource = "";
        private SqliteConnection inner;
        private readonly List<SqlCeDataReader> openReaders = new List<SqlCeDataReader>();
        private readonly Dictionary<string, Dictionary<string, string>> columnTypes =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                if (State != ConnectionState.Closed)
                {
                    throw new InvalidOperationException("The connection string cannot be changed while the connection is open.");
                }
                connectionString = value ?? "";
                dataSource = DataSourceOf(connectionString);
            }
        }

        public override string Database
        {
            get { return dataSource; }
        }

        public override string DataSource
        {
            get { return dataSource; }
        }

        public override string ServerVersion
        {
            get
            {
                CheckOpen();
                return "SQLite " + inner.ServerVersion;
            }
        }

        public override ConnectionState State
        {
            get { return inner == null ? ConnectionState.Closed : inner.State; }
        }

        /// <summary>
        /// Opens the file. As in SQL CE, a missing file is an error: it is never created here
        /// (SqlCeEngine.CreateDatabase does that).
        /// </summary>
        public override void Open()
        {
            if (State != ConnectionState.Closed)
            {
                throw new InvalidOperationException("The connection is already open.");
            }
            if (dataSource.Length == 0)
            {
                throw new InvalidOperationException("The connection string has no Data Source.");
            }
            if (!File.Exists(dataSource))
            {
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + dataSource + " ]");
            }
            SqliteConnection connection = new SqliteConnection(SqliteConnectionString(dataSource));
            try
            {
                connection.Open();
            }
            catch (SqliteException ex)
            {
                connection.Dispose();
                throw new SqlCeException(ex.Message, ex);
            }
            inner = connection;
        }

        /// <summary>
        /// Closes the open readers, rolls back an open transaction and closes the file.
        /// </summary>
        public override void Close()
        {
            if (inner == null)
            {
                return;
            }
            // The connection counts as closed from here on, so a reader opened with
            // CommandBehavior.CloseConnection does not close it a second time.
            SqliteConnection closing = inner;
            inner = null;
            foreach (SqlCeDataReader reader in openReaders.ToArray())
            {
                reader.Close();
            }
            if (ActiveTransaction != null)
            {
                ActiveTransaction.Abandon();
            }
            closing.Close();
            closing.Dispose();
            columnTypes.Clear();
        }

        public new SqlCeTransaction BeginTransaction()
        {
            return BeginTransaction(IsolationLevel.ReadCommitted);
        }

        public new SqlCeTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            CheckOpen();
            if (ActiveTransaction != null)
            {
                throw new InvalidOperationException("SqlCeConnection does not support parallel transactions.");
            }
            SqliteTransaction transaction;
            try
            {
                transaction = inner.BeginTransaction();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
            ActiveTransaction = new SqlCeTransaction(this, transaction, isolationLevel);
            return ActiveTransaction;
        }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("SqlCeConnection does not support ChangeDatabase.");
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }

        /// <summary>The SQLite connection while open, else null.</summary>
        internal SqliteConnection Inner
        {
            get { return inner; }
        }

        /// <summary>The transaction begun on this connection and not yet finished.</summary>
        internal SqlCeTransaction ActiveTransaction { get; set; }

        internal void CheckOpen()
        {
            if (State != ConnectionState.Open)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
        }

        internal void AddReader(SqlCeDataReader reader)
        {
            openReaders.Add(reader);
        }

        internal void RemoveReader(SqlCeDataReader reader)
        {
            openReaders.Remove(reader);
        }

        /// <summary>
        /// Returns the declared type of column in table (for example "datetime"), or null when
        /// there is no such table or column. Types are read once per table and kept until the
        /// schema changes.
        /// </summary>
        internal string ColumnType(string table, string column)
        {
            Dictionary<string, string> columns;
            if (!columnTypes.TryGetValue(table, out columns))
            {
                columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                using (SqliteCommand command = inner.CreateCommand())
                {
                    command.CommandText = "PRAGMA table_info(\"" + table.Replace("\"", "\"\"") + "\")";
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            columns[reader.GetString(1)] = reader.GetString(2);
                        }
                    }
                }
                columnTypes[table] = columns;
            }
            string type;
            return columns.TryGetValue(column, out type) ? type : null;
        }

        internal void ForgetColumnTypes()
        {
            columnTypes.Clear();
        }

        /// <summary>
        /// Returns the Data Source of a SQL CE connection string, such as
        /// "Data Source = \db.sdf;Password=admin", or "" when there is none.
        /// </summary>
        internal static string DataSourceOf(string connectionString)
        {
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int equals = part.IndexOf('=');
                if (equals < 0)
                {
                    continue;
                }
                string key = part.Substring(0, equals).Replace(" ", "").Trim().ToLowerInvariant();
                if (key == "datasource")
                {
                    return part.Substring(equals + 1).Trim().Trim('"', '\'');
                }
            }
            return "";
        }

        internal static string SqliteConnectionString(string path)
        {
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = path;
            return builder.ToString();
        }
    }
}
