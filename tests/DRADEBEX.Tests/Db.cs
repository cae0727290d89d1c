/*
 * Runs test SQL straight against the database that DataAccessClient.ConnectionString names,
 * bypassing the application's data layer. Each call opens and disposes its own connection, so
 * calls share no transaction or state. Execute binds its trailing values by position; Count counts
 * one table's rows for one meet.
 */
using Npgsql;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// Test data written and read straight through Npgsql, on the database the settings name.
    /// </summary>
    internal static class Db
    {
        public static void Execute(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(DataAccessClient.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                for (int i = 0; i < values.Length; i++)
                {
                    // Names come from position only, so values[0] binds to @p0 and values[2] to
                    // @p2. SQL may use one name several times, as MN01700Tests.Final does with @p4
                    // for three name columns.
                    command.Parameters.AddWithValue("p" + i, values[i]);
                }
                command.ExecuteNonQuery();
            }
        }

        public static long Count(string table, int taikaino)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(DataAccessClient.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand("select count(*) from " + table + " where TAIKAINO = @p0", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("p0", taikaino);
                // PostgreSQL returns count(*) as bigint, which arrives as a long; casting to int
                // here would throw.
                return (long)command.ExecuteScalar();
            }
        }
    }
}
