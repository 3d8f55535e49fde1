// Stand-in for SQL Server Compact (System.Data.SqlServerCe): this assembly hands the work to
// SQLite through Mono.Data.Sqlite. Each execution translates the text (SqlCeTranslator) and
// runs it as a SQLite command.

using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// One SQL statement with named parameters. Only CommandType.Text is supported.
    /// </summary>
    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        private string commandText = "";
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText)
        {
            CommandText = commandText;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction)
        {
            CommandText = commandText;
            Connection = connection;
            Transaction = transaction;
        }

        public override string CommandText
        {
            get { return commandText; }
            set { commandText = value ?? ""; }
        }

        /// <summary>Kept for the caller; SQLite waits on a locked file by its own timeout.</summary>
        public override int CommandTimeout { get; set; }

        public override CommandType CommandType
        {
            get { return CommandType.Text; }
            set
            {
                // Any command type but Text throws here, although SQL Server Compact also supports
                // TableDirect.
                if (value != CommandType.Text)
                {
                    throw new NotSupportedException("Only CommandType.Text is supported.");
                }
            }
        }

        public new SqlCeConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        public new SqlCeParameterCollection Parameters
        {
            get { return parameters; }
        }

        public new SqlCeTransaction Transaction
        {
            get { return transaction; }
            set { transaction = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public override int ExecuteNonQuery()
        {
            SqlCeTranslation translation = SqlCeTranslator.Translate(commandText);
            using (SqliteCommand command = CreateInnerCommand(translation))
            {
                try
                {
                    return command.ExecuteNonQuery();
                }
                catch (SqliteException ex)
                {
                    throw new SqlCeException(ex.Message, ex);
                }
                finally
                {
                    if (translation.ChangesSchema)
                    {
                        connection.ForgetColumnTypes();
                    }
                }
            }
        }

        public new SqlCeDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            SqlCeTranslation translation = SqlCeTranslator.Translate(commandText);
            SqliteCommand command = CreateInnerCommand(translation);
            try
            {
                return new SqlCeDataReader(command, connection, HintedTypes(translation),
                    (behavior & CommandBehavior.CloseConnection) != 0);
            }
            catch (SqliteException ex)
            {
                command.Dispose();
                throw new SqlCeException(ex.Message, ex);
            }
            catch
            {
                command.Dispose();
                throw;
            }
            finally
            {
                if (translation.ChangesSchema)
                {
                    connection.ForgetColumnTypes();
                }
            }
        }

        /// <summary>
        /// Returns the first column of the first row, typed as the reader types it, or null
        /// when there is no row.
        /// </summary>
        public override object ExecuteScalar()
        {
            using (SqlCeDataReader reader = ExecuteReader())
            {
                return reader.Read() && reader.FieldCount > 0 ? reader.GetValue(0) : null;
            }
        }

        /// <summary>
        /// Prepare does nothing here, and each execution translates the text again, whereas SQL
        /// Server Compact prepares the command once for reuse.
        /// </summary>
        public override void Prepare()
        {
        }

        public override void Cancel()
        {
        }

        public new SqlCeParameter CreateParameter()
        {
            return new SqlCeParameter();
        }

        protected override DbParameter CreateDbParameter()
        {
            return CreateParameter();
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlCeConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (SqlCeTransaction)value; }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        /// <summary>
        /// Builds the SQLite command: translated text, the connection's open transaction, and one
        /// SQLite parameter for each parameter name the text uses.
        /// </summary>
        private SqliteCommand CreateInnerCommand(SqlCeTranslation translation)
        {
            if (connection == null)
            {
                throw new InvalidOperationException("The command has no Connection.");
            }
            if (connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("The command needs an open Connection; its state is " + connection.State + ".");
            }
            if (transaction != null && transaction.Inner != null && transaction.Connection != connection)
            {
                throw new InvalidOperationException("The command's Transaction belongs to another connection.");
            }

            SqliteCommand command = connection.Inner.CreateCommand();
            command.CommandText = translation.Sql;
            if (connection.ActiveTransaction != null)
            {
                command.Transaction = connection.ActiveTransaction.Inner;
            }
            foreach (string name in translation.ParameterNames)
            {
                SqlCeParameter parameter = parameters.Find(name);
                if (parameter == null)
                {
                    command.Dispose();
                    throw new SqlCeException("The parameterized query expects the parameter " + name + ", which was not supplied.");
                }
                object value;
                try
                {
                    value = parameter.SqliteValue();
                }
                catch (Exception ex)
                {
                    command.Dispose();
                    throw new SqlCeException("The value of parameter " + name + " cannot be converted to " + parameter.SqlDbType + ": " + ex.Message, ex);
                }
                command.Parameters.Add(new SqliteParameter(name, value));
            }
            return command;
        }

        /// <summary>
        /// Returns, by result ordinal, the declared type of the column that a max(col) or
        /// min(col) reads (for example "datetime"), or null.
        /// </summary>
        private string[] HintedTypes(SqlCeTranslation translation)
        {
            if (translation.AggregateSources.Count == 0)
            {
                return new string[0];
            }
            int count = 0;
            foreach (SqlCeAggregateSource source in translation.AggregateSources)
            {
                count = Math.Max(count, source.Ordinal + 1);
            }
            string[] types = new string[count];
            foreach (SqlCeAggregateSource source in translation.AggregateSources)
            {
                foreach (string table in source.Tables)
                {
                    string type = connection.ColumnType(table, source.Column);
                    if (type != null)
                    {
                        types[source.Ordinal] = type;
                        break;
                    }
                }
            }
            return types;
        }
    }
}
