/*
 * Keeps a per-thread chain of transaction scopes over one PostgreSQL connection. The outermost
 * scope opens the connection and a transaction. Scopes begun inside it share both through their
 * outer link and pass Commit up to it. Only the outermost Dispose rolls back what is still
 * uncommitted and closes the connection. Scopes must be disposed innermost first, because Dispose
 * makes this scope's outer scope current again.
 */
using System;
using Npgsql;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    public static class TransactionHelper
    {
        /// <summary>
        /// トランザクションを開始する。入れ子の場合は外側のトランザクションに参加する。
        /// </summary>
        public static TransactionScopeHolder Scope
        {
            // Each read of this property begins a new scope, and that scope must be disposed.
            get { return TransactionScopeHolder.Begin(); }
        }
    }

    /// <summary>
    /// 1つのデータベーストランザクション。DataAccessClient.Commit で確定し、
    /// 確定されずに破棄されたらロールバックする。
    /// </summary>
    public sealed class TransactionScopeHolder : IDisposable
    {
        [ThreadStatic]
        private static TransactionScopeHolder current;

        private readonly TransactionScopeHolder outer;
        private readonly NpgsqlConnection connection;
        private NpgsqlTransaction transaction;
        private bool disposed;

        private TransactionScopeHolder(TransactionScopeHolder outer)
        {
            this.outer = outer;
            if (outer == null)
            {
                this.connection = DataAccessClient.Open();
                this.transaction = this.connection.BeginTransaction();
            }
        }

        internal static TransactionScopeHolder Current
        {
            get { return current; }
        }

        internal NpgsqlConnection Connection
        {
            get { return this.outer != null ? this.outer.Connection : this.connection; }
        }

        internal NpgsqlTransaction Transaction
        {
            get { return this.outer != null ? this.outer.Transaction : this.transaction; }
        }

        internal static TransactionScopeHolder Begin()
        {
            current = new TransactionScopeHolder(current);
            return current;
        }

        internal void Commit()
        {
            if (this.outer != null)
            {
                this.outer.Commit();
                return;
            }
            this.transaction.Commit();
            // A new transaction starts at once on the same connection. Work done after a commit is
            // therefore held until the next Commit, and the final Rollback in Dispose drops only
            // that later work.
            this.transaction = this.connection.BeginTransaction();
        }

        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }
            this.disposed = true;
            current = this.outer;
            if (this.outer == null)
            {
                this.transaction.Rollback();
                this.connection.Dispose();
            }
        }
    }
}
