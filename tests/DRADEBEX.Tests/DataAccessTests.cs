/*
 * Tests the query layer against the test database. A parameterized select fills both typed Items
 * and a DataSet. TransactionHelper.Scope keeps only what was committed before it is disposed.
 * CompetitionBundler.Current reads meet 1. There is no shared cleanup, so each test first deletes
 * the rows of the meet numbers it uses.
 */
using System;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using Npgsql;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// The query layer, its transactions, and the current meet, against the test database.
    /// </summary>
    public class DataAccessTests
    {
        private static SQL_INSf108 Event(int taikaino, int kyogino, string name)
        {
            // KIROKUB is left unset, so the row holds a database null there.
            return new SQL_INSf108(new SQL_INSf108Parameters { TAIKAINO = taikaino, KYOGINO = kyogino, SYUMOKUNO = 10, KYOGIMEI = name, KIROKUA = 10.5m });
        }

        [Fact]
        public void QueryWithParametersFillsItemsAndResultSet()
        {
            Db.Execute("delete from TBL_KYOGI where TAIKAINO in (901, 902)");
            Assert.Equal(1, DataAccessClient.Evaluate(Event(901, 20, "男子走幅跳")).AffectedRows);
            DataAccessClient.Evaluate(Event(901, 3, "男子100m"));
            // A row of meet 902 must not appear in the meet 901 query.
            DataAccessClient.Evaluate(Event(902, 1, "他の大会"));

            SQL_SELf109 query = new SQL_SELf109(new SQL_SELf109Parameters());
            query.Parameters.TAIKAINO = 901;
            DataAccessClient.Evaluate(query);

            // Event 3 was inserted after event 20 yet comes first, so Items are in ascending event
            // order.
            Assert.Equal(new[] { 3, 20 }, Array.ConvertAll(query.Items, u => u.KYOGINO));
            Assert.Equal("男子100m", query.ResultSet.Tables[0].Rows[0]["KYOGIMEI"]);
            Assert.Equal(10.5m, query.ResultSet.Tables[0].Rows[0]["KIROKUA"]);
            Assert.Equal(DBNull.Value, query.ResultSet.Tables[0].Rows[0]["KIROKUB"]);
        }

        [Fact]
        public void ScopeKeepsOnlyCommittedWork()
        {
            Db.Execute("delete from TBL_KYOGI where TAIKAINO = 903");
            // Inside the scope the uncommitted row is visible; disposing without Commit removes
            // it.
            using (TransactionHelper.Scope)
            {
                DataAccessClient.Evaluate(Event(903, 1, "確定しない"));
                Assert.Single(DataAccessClient.Evaluate(new SQL_SELf109(new SQL_SELf109Parameters { TAIKAINO = 903 })).Items);
            }
            Assert.Equal(0, Db.Count("TBL_KYOGI", 903));

            using (TransactionScopeHolder scope = TransactionHelper.Scope)
            {
                DataAccessClient.Evaluate(Event(903, 2, "確定する"));
                // A failed statement is undone alone and the transaction goes on.
                Assert.Throws<PostgresException>(() => DataAccessClient.Evaluate(Event(903, 2, "重複")));
                DataAccessClient.Evaluate(Event(903, 3, "確定する"));
                DataAccessClient.Commit();
                DataAccessClient.Evaluate(Event(903, 4, "確定の後"));
            }
            // Events 2 and 3 were committed; event 4, added after Commit, goes when the scope is
            // disposed.
            Assert.Equal(2, Db.Count("TBL_KYOGI", 903));
        }

        [Fact]
        public void CurrentCompetitionIsTheMeetOfTheSettings()
        {
            Db.Execute("delete from TBL_TAIKAI where TAIKAINO = 1");
            // With no row for meet 1, the current competition is not valid.
            Assert.False(CompetitionBundler.Current.IsValid);

            Db.Execute("insert into TBL_TAIKAI (TAIKAINO, TAIKAIMEI, KAISI, SYURYO) values (1, '記録会', '20261003', '20261004')");
            Competition competition = CompetitionBundler.Current;
            Assert.True(competition.IsValid);
            Assert.Equal(1, competition.Number);
            Assert.Equal("記録会", competition.Title);
            // EndPeriod comes from SYURYO, stored as yyyyMMdd text.
            Assert.Equal(new DateTime(2026, 10, 4), competition.EndPeriod);
        }
    }
}
