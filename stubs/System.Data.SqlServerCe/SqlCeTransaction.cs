// Stand-in for SQL Server Compact (System.Data.SqlServerCe): this assembly hands the work to
// SQLite through Mono.Data.Sqlite. A transaction here is a SQLite transaction.

using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// A transaction on a SqlCeConnection. SQLite has one transaction per connection, so every
    /// command on that connection runs inside it until Commit or Rollback, whether or not the
    /// command's Transaction is set.
    /// </summary>
    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection connection;
        private readonly IsolationLevel isolationLevel;
        private SqliteTransaction inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner, IsolationLevel isolationLevel)
        {
            this.connection = connection;
            this.inner = inner;
            this.isolationLevel = isolationLevel;
        }

        public new SqlCeConnection Connection
        {
            get { return inner == null ? null : connection; }
        }

        public override IsolationLevel IsolationLevel
        {
            get { return isolationLevel; }
        }

        public override void Commit()
        {
            CheckActive();
            try
            {
                inner.Commit();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
            Finish();
        }

        public override void Rollback()
        {
            CheckActive();
            try
            {
                inner.Rollback();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
            Finish();
        }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
        }

        /// <summary>
        /// Disposing a transaction that is still open rolls it back.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && inner != null)
            {
                try
                {
                    inner.Rollback();
                }
                catch (SqliteException)
                {
                }
                Finish();
            }
            base.Dispose(disposing);
        }

        /// <summary>The SQLite transaction while open, else null.</summary>
        internal SqliteTransaction Inner
        {
            get { return inner; }
        }

        /// <summary>
        /// Called when the connection closes: SQLite rolls the transaction back itself.
        /// </summary>
        internal void Abandon()
        {
            Finish();
        }

        private void CheckActive()
        {
            if (inner == null)
            {
                throw new InvalidOperationException("This SqlCeTransaction has completed; it is no longer usable.");
            }
        }

        private void Finish()
        {
            inner = null;
            if (connection.ActiveTransaction == this)
            {
                connection.ActiveTransaction = null;
            }
        }
    }
}
