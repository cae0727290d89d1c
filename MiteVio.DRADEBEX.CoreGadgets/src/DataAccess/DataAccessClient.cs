/*
 * Runs query objects against PostgreSQL through Npgsql. Inside a TransactionScopeHolder scope it
 * uses that scope's connection and transaction; otherwise it opens a connection from the
 * [Database] ConnectionString setting for that one call. Evaluate returns the same object it was
 * given, with the results stored on it.
 */
using System;
using Npgsql;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess
{
    /// <summary>
    /// クエリをデータベースで評価する
    /// </summary>
    public static class DataAccessClient
    {
        /// <summary>
        /// 接続文字列 (設定 [Database] ConnectionString)
        /// </summary>
        public static string ConnectionString
        {
            // The setting is read at each access, so every Open uses its current value.
            get { return PrimaryGears.MissionSettings["Database"]["ConnectionString"].Value; }
        }

        /// <summary>
        /// クエリを実行し、結果をクエリ自身に格納して返す。
        /// トランザクションの中ならその接続で、外なら単独の接続で実行する。
        /// </summary>
        public static T Evaluate<T>(T query) where T : IQueryEvaluator
        {
            TransactionScopeHolder scope = TransactionScopeHolder.Current;
            if (scope != null)
            {
                query.Evaluate(scope.Connection, scope.Transaction);
                return query;
            }
            // The connection is closed when the query finishes; the query has already copied its
            // results. Without a transaction, Npgsql commits each statement on its own.
            using (NpgsqlConnection connection = Open())
            {
                query.Evaluate(connection, null);
            }
            return query;
        }

        /// <summary>
        /// 現在のトランザクションを確定する (トランザクションの外では何もしない)
        /// </summary>
        public static void Commit()
        {
            TransactionScopeHolder scope = TransactionScopeHolder.Current;
            if (scope != null)
            {
                scope.Commit();
            }
        }

        internal static NpgsqlConnection Open()
        {
            NpgsqlConnection connection = new NpgsqlConnection(ConnectionString);
            connection.Open();
            return connection;
        }
    }
}
