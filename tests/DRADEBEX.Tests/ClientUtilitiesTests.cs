/*
 * Tests the ranking routine, heat-name lookup and heat result CSV export and import against the
 * shared test database. Each test works on its own meet number from 101 to 107. The constructor
 * and Dispose both call Clean, which deletes those meets' rows and CSV files, so every test starts
 * blank. Private helpers insert event masters, events, lanes, results and attempts through the
 * insert queries. Ranking and Info build the in-memory input that GetRankedByRecord_new rewrites
 * in place. Snapshot reads back every result and attempt column so the CSV round trip can compare
 * a whole heat as text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.CSV;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Competition;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// Part 008: the ranking of a heat the test enters, the heat names, and the result CSV of a heat.
    /// Meets 101-107; event masters 10101-10701.
    /// </summary>
    public class ClientUtilitiesTests : IDisposable
    {
        /// <summary>
        /// Clean deletes the heat 1 and heat 2 result CSV files of these meets.
        /// </summary>
        private static readonly int[] Meets = { 101, 102, 103, 104, 105, 106 };
        /// <summary>
        /// The CSV assertions only match if files are read with the same encoding OutputResult
        /// writes and InputResult reads.
        /// </summary>
        private static readonly Encoding ShiftJis = Encoding.GetEncoding("shift-jis");

        public ClientUtilitiesTests()
        {
            // Cleaning first as well as in Dispose keeps rows left by an aborted earlier run from
            // changing this test's results.
            this.Clean();
        }

        public void Dispose()
        {
            this.Clean();
        }

        [Fact]
        public void TiedThrowsAreRankedByTheNextBestAttempts()
        {
            // A and B both throw 60.00; B's second best (59.00) beats A's (58.00), whatever the attempt order.
            Event(101, 1, 7);
            // Marks are whole centimetres, as the CSV test shows 745 written as 7m45, so 6000 is
            // 60.00 m.
            Competitor(101, 1, 1, 1, 6000m, 5800m, 6000m, -1m);
            Competitor(101, 1, 1, 2, 6000m, 5500m, 5900m, 6000m);
            // C and D hold the same three marks in a different order, so nothing in their attempts
            // can separate them.
            Competitor(101, 1, 1, 3, 5000m, 5000m, 4800m);
            Competitor(101, 1, 1, 4, 5000m, 4800m, 5000m);
            Competitor(101, 1, 1, 5, 4500m, 4500m);
            // The in-memory marks repeat the seeded final marks; division 7 is the one given to
            // Event above.
            ComFuncRankingData data = Ranking(101, 7, Info(1, 1, 6000m), Info(1, 2, 6000m), Info(1, 3, 5000m), Info(1, 4, 5000m), Info(1, 5, 4500m));

            // With no advancing places requested, no competitor gets a PLUS mark.
            CommonFunctions.GetRankedByRecord_new(ref data, true, 0);

            // C and D have the same attempts and share third place; the place after the tie is skipped.
            Assert.Equal(new[] { 2, 1, 3, 3, 5 }, data.KYOGISYA_INFO_LIST.Select(i => i.RANKING));
            Assert.All(data.KYOGISYA_INFO_LIST, i => Assert.Equal(0, i.PLUS));
        }

        [Fact]
        public void TiedHighJumpsAreRankedByFailuresAtTheLastHeightThenBelow()
        {
            // All clear 1.80. Y has no failure at 1.80 and one below; Z fails once at 1.80 and passed 1.75 (-2 is a
            // pass, not a failure); X fails once at 1.80 and once at 1.75.
            Event(102, 1, 5);
            // Attempt strings are for 1.70, 1.75, 1.80 and 1.85 in turn; all three fail three
            // times at 1.85.
            HighJumper(102, 1, "1", "-1,1", "-1,1", "-1,-1,-1");
            HighJumper(102, 2, "-1,1", "1", "1", "-1,-1,-1");
            HighJumper(102, 3, "1", "-2", "-1,1", "-1,-1,-1");
            // The three equal marks make a tie that only the seeded attempts can break.
            ComFuncRankingData data = Ranking(102, 5, Info(1, 1, 1.80m), Info(1, 2, 1.80m), Info(1, 3, 1.80m));

            CommonFunctions.GetRankedByRecord_new(ref data, true, 0);

            // Y has no failure at 1.80 and ranks 1. X and Z have one failure each there. Z has
            // none below while X has one at 1.75, so Z is 2 and X is 3.
            Assert.Equal(new[] { 3, 1, 2 }, data.KYOGISYA_INFO_LIST.Select(i => i.RANKING));
        }

        [Fact]
        public void AdvancingMarksGoToTheBestOfThoseWhoCountOutsideQualifying()
        {
            // Meet 103 has no seeded rows; this ranking works on the in-memory list alone.
            ComFuncRankingData data = Ranking(103, 7, Info(1, 1, 70m), Info(1, 2, 65m), Info(1, 3, 60m), Info(1, 4, 80m), Info(1, 5, 75m));
            // The best mark, 80, belongs to an open competitor.
            data.KYOGISYA_INFO_LIST[3].OPENFLG = 1;
            // The second best, 75, is not present, since Info gives present competitors SYUKKETU
            // 1; these two would otherwise take both places.
            data.KYOGISYA_INFO_LIST[4].SYUKKETU = 2;

            // The last argument is the number of advancing places.
            CommonFunctions.GetRankedByRecord_new(ref data, false, 2);

            // Two places left: ranks run 11, 12, 13 and only places up to 12 advance; the open and the
            // absent competitor are left as they were.
            Assert.Equal(new[] { 11, 12, 13, 0, 0 }, data.KYOGISYA_INFO_LIST.Select(i => i.RANKING));
            // PLUS is 2 only for the two who advance.
            Assert.Equal(new[] { 2, 2, 0, 0, 0 }, data.KYOGISYA_INFO_LIST.Select(i => i.PLUS));
        }

        [Fact]
        public void HeatNamesAreUsedOnlyWhereTheRoundUsesThem()
        {
            // EXTEND1 of '1' turns heat names on for round 1 only; round 2 has no row here.
            Db.Execute("insert into TBL_ROUND_EX (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, EXTEND1) values (104, 1, 0, 1, '1')");
            // Heat 2 of round 1 has a null name, and heat 1 of round 2 has a name that should not
            // be used.
            Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KUMIMEI) values (104, 1, 0, 1, 1, 'Aグループ'), (104, 1, 0, 1, 2, null), (104, 1, 0, 2, 1, 'B')");
            bool named;

            // A named heat returns its name, and named comes back true.
            Assert.Equal("Aグループ", CommonFunctions.GetKumiMei(104, 1, 0, 1, 1, out named));
            Assert.True(named);
            Assert.Equal("Aグループ", CommonFunctions.GetKumiMeiToFormat(104, 1, 0, 1, 1, out named));
            // For a named heat the sheet format keeps the name as it is.
            Assert.Equal("Aグループ", CommonFunctions.GetKumiMeiToSheetMeiFormat(1, "Aグループ", named));

            // A heat with a null name falls back to its number as text, and named is false.
            Assert.Equal("2", CommonFunctions.GetKumiMei(104, 1, 0, 1, 2, out named));
            Assert.False(named);
            // Unnamed heats get the 組 suffix after their number, and the sheet format keeps that
            // heading.
            string heading = CommonFunctions.GetKumiMeiToFormat(104, 1, 0, 1, 2, out named);
            Assert.Equal("2組", heading);
            Assert.Equal("2組", CommonFunctions.GetKumiMeiToSheetMeiFormat(2, heading, named));

            // Round 2 has no heat-name setting, so its named heat still shows its number.
            Assert.Equal("1組", CommonFunctions.GetKumiMeiToFormat(104, 1, 0, 2, 1, out named));
            // IsMixed is true for division 8 and false for division 7, the division the throwing
            // rankings use.
            Assert.True(CommonFunctions.IsMixed(8));
            Assert.False(CommonFunctions.IsMixed(7));
        }

        [Fact]
        public void ResultCsvOfAHeatReadsBackTheSameResults()
        {
            // Event 3 of meet 105 in division 6; the heat under test is heat 2.
            Event(105, 3, 6);
            Lane(105, 3, 2, 1, 11, "山田 太郎");
            Lane(105, 3, 2, 2, 12, "佐藤 次郎");
            // The comment "1,5" holds a comma, which the CSV row must quote; the wind goes in
            // EXTEND1.
            Result(105, 3, 2, 1, 745m, 1, "1,5", "+1.2");
            Result(105, 3, 2, 2, 698m, 2, "", "+0.5");
            Attempt(105, 3, 2, 1, 1, 745m, "+1.2");
            // A -1 attempt is written as the bare number -1, not in the 7m45 form of real marks.
            Attempt(105, 3, 2, 1, 2, -1m, "");
            Attempt(105, 3, 2, 1, 3, 710m, "-0.3");
            Attempt(105, 3, 2, 2, 1, 698m, "+0.5");
            Attempt(105, 3, 2, 2, 2, -2m, "");
            // Taken before export so the import must rebuild exactly these rows.
            string before = Snapshot(105, 3, 2);

            // The arguments are meet, event, sub number 0, round 1 and heat 2.
            CSVDataAccess.OutputResult(105, 3, 0, 1, 2);
            string[] lines = File.ReadAllLines(CSVDataAccess.GetResultPath(105, 3, 0, 1, 2), ShiftJis);
            // One header line and one row for each of the two lanes.
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("競技コード,サブNO,ラウンドNO,組NO,レーン,競技者NO", lines[0]);
            // Reading the row: event 3, sub 0, round 1, heat 2, lane 1, then competitor 11 twice,
            // the name, 7m45, rank 1, the quoted comment and the wind. Each attempt follows as
            // number, mark and wind: 1,7m45,+1.2, then 2,-1, then 3,7m10,-0.3.
            Assert.Equal("3,0,1,2,1,11,11,山田 太郎,7m45,1,,,\"1,5\",,+1.2,,,,,1,7m45,+1.2,,,2,-1,,,,3,7m10,-0.3,,", lines[1]);

            // The database moves on: marks changed, a result and the attempts gone, a stray attempt added.
            Db.Execute("update TBL_RESULT set KIROKU = 0, RCOMMENT = null where TAIKAINO = 105 and LANE = 1");
            Db.Execute("delete from TBL_RESULT where TAIKAINO = 105 and LANE = 2");
            Db.Execute("delete from TBL_RESSIGI where TAIKAINO = 105");
            // Attempt 6 is not in the CSV, so the snapshot check below only passes if the import
            // removes it.
            Attempt(105, 3, 2, 1, 6, 800m, "");

            // The last argument matches the division given to Event, as it does in the next test.
            CSVDataAccess.InputResult(105, 3, 0, 1, 2, 6);

            // Equal snapshots mean the import restored the changed marks and comment, the deleted
            // result and attempts, and dropped the stray attempt.
            Assert.Equal(before, Snapshot(105, 3, 2));
        }

        [Fact]
        public void ResultCsvRowsOfAnotherHeatOrLaneOrWithBadMarksAreSkipped()
        {
            // 1500m, marks in h:mm:ss.SSS, written with '.' for ':' as the CSV files do.
            Event(106, 1, 3, 5);
            Lane(106, 1, 1, 1, 21, "一");
            Lane(106, 1, 1, 2, 22, "二");
            Lane(106, 1, 1, 3, 23, "三");
            // No export ran, so the directory of the path may not exist yet.
            string path = CSVDataAccess.GetResultPath(106, 1, 0, 1, 1);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // After the header, only the first row should be taken. The second names competitor
            // 99, not lane 2's 22. The third is for heat 2. The fourth has 65 seconds. The last is
            // cut short.
            File.WriteAllLines(path, new[]
            {
                "見出し",
                "1,0,1,1,1,21,21,一,4.05.30,1,,,,,,,,,",
                "1,0,1,1,2,99,99,別人,4.06.00,2,,,,,,,,,",
                "1,0,1,2,3,23,23,三,4.07.00,3,,,,,,,,,",
                "1,0,1,1,3,23,23,三,4.65.30,3,,,,,,,,,",
                "1,0,1,1,3",
            }, ShiftJis);

            CSVDataAccess.InputResult(106, 1, 0, 1, 1, 3);

            SQL_SELf14e results = Results(106, 1, 1);
            Assert.Equal(new[] { 1 }, results.Items.Select(u => u.LANE));
            // 4.05.30 is 4 × 60 + 5.30 = 245.30 seconds.
            Assert.Equal(245.30m, results[0].KIROKU);

            // Without its file, the import changes nothing and does not throw.
            File.Delete(path);
            // The lane 1 result imported above must still be there after an import with no file.
            CSVDataAccess.InputResult(106, 1, 0, 1, 1, 3);
            Assert.Single(Results(106, 1, 1).Items);
        }

        [Fact]
        public void StrictTimeWithFourWholePartsAndNoFractionIsRefused()
        {
            Event(107, 1, 3, 5);
            // Reloads masters so the converter sees meet 107's new event master.
            RecordAdapterForPrint.ReloadMasterData(107);

            // 1 × 3600 + 4 × 60 + 5.30 = 3845.30 seconds.
            Assert.Equal(3845.3m, RecordAdapterForPrint.ConvertToDecimal("1:04:05.30", CodeCategory.EventCode, 1));
            // Four colon-separated parts with no fractional part are refused with an exception.
            Assert.Throws<Exception>(() => RecordAdapterForPrint.ConvertToDecimal("1:04:05:30", CodeCategory.EventCode, 1));
        }

        private void Clean()
        {
            foreach (string table in new[] { "TBL_KYOGI", "TBL_KYOGISYA", "TBL_LANE", "TBL_RESULT", "TBL_RESSIGI", "TBL_KUMI", "TBL_ROUND_EX" })
            {
                // Covers meet 107 as well, which Meets leaves out.
                Db.Execute("delete from " + table + " where TAIKAINO between 101 and 107");
            }
            // Event masters are numbered meet × 100 + 1 by Event, giving 10101 through 10701.
            Db.Execute("delete from TBL_SYUMOKU_MASTER where SYUMOKUNO between 10101 and 10701");
            foreach (int meet in Meets)
            {
                for (int kumi = 1; kumi <= 2; kumi++)
                {
                    // Meet 105 tests event 3 and the others use event 1, always sub 0 and round 1.
                    File.Delete(CSVDataAccess.GetResultPath(meet, meet == 105 ? 3 : 1, 0, 1, kumi));
                }
            }
        }

        /// <summary>
        /// The meet's event (KYOGINO) on its own event master (meet * 100 + 1), of the given division and recording unit.
        /// </summary>
        private static void Event(int taikaino, int kyogino, int syumokukubun, int kirokukubun = 3)
        {
            // Meet 101 gets event master 10101.
            int syumokuno = taikaino * 100 + 1;
            DataAccessClient.Evaluate(new SQL_INSf101(new SQL_INSf101Parameters { SYUMOKUNO = syumokuno, SYUMOKUMEI = "種目", KIROKUKUBUN = kirokukubun, SYUMOKUKUBUN = syumokukubun }));
            DataAccessClient.Evaluate(new SQL_INSf108(new SQL_INSf108Parameters { TAIKAINO = taikaino, KYOGINO = kyogino, SYUMOKUNO = syumokuno, KYOGIMEI = "競技" }));
        }

        private static void Lane(int taikaino, int kyogino, int kumino, int lane, int kyogisyano, string name)
        {
            // The competitor row's NUMBER1 is its number as text, which the CSV row repeats next
            // to the number.
            DataAccessClient.Evaluate(new SQL_INSf10c(new SQL_INSf10cParameters { TAIKAINO = taikaino, KYOGISYANO = kyogisyano, NUMBER1 = kyogisyano.ToString(), KYOGISYAMEI = name }));
            // Lane rows are always round 1 and present (SYUKKETU 1).
            DataAccessClient.Evaluate(new SQL_INSf114(new SQL_INSf114Parameters { TAIKAINO = taikaino, KYOGINO = kyogino, ROUNDNO = 1, KUMINO = kumino, LANE = lane, SYUKKETU = 1, KYOGISYANO = kyogisyano }));
        }

        private static void Result(int taikaino, int kyogino, int kumino, int lane, decimal kiroku, int jyuni, string comment, string wind)
        {
            // Round 1 is fixed; unused text columns are empty strings, so the snapshot does not
            // compare them with nulls.
            DataAccessClient.Evaluate(new SQL_INSf11a(new SQL_INSf11aParameters
            {
                TAIKAINO = taikaino, KYOGINO = kyogino, ROUNDNO = 1, KUMINO = kumino, LANE = lane, KIROKU = kiroku, JYUNI = jyuni,
                RCOMMENT = comment, SANKOKIROKU = "", EXTEND1 = wind, EXTEND2 = "", EXTEND3 = "", EXTEND4 = "", EXTEND5 = ""
            }));
        }

        private static void Attempt(int taikaino, int kyogino, int kumino, int lane, int sigino, decimal kiroku, string extend1)
        {
            DataAccessClient.Evaluate(new SQL_INSf11b(new SQL_INSf11bParameters
            {
                TAIKAINO = taikaino, KYOGINO = kyogino, ROUNDNO = 1, KUMINO = kumino, LANE = lane, SIGINO = sigino, KIROKU = kiroku,
                EXTEND1 = extend1, EXTEND2 = "", EXTEND3 = ""
            }));
        }

        /// <summary>
        /// A thrower in heat 1, lane = competitor number, with the final mark and the attempts in attempt order.
        /// </summary>
        private static void Competitor(int taikaino, int kyogino, int kumino, int lane, decimal kiroku, params decimal[] attempts)
        {
            Lane(taikaino, kyogino, kumino, lane, lane, "選手" + lane);
            // The stored rank is 0; only the ranking call sets ranks.
            Result(taikaino, kyogino, kumino, lane, kiroku, 0, "", "");
            for (int i = 0; i < attempts.Length; i++)
            {
                Attempt(taikaino, kyogino, kumino, lane, i + 1, attempts[i], "");
            }
        }

        /// <summary>
        /// A high jumper in heat 1 with a final mark of 1.80 and the attempt results at 1.70, 1.75, 1.80 and 1.85.
        /// </summary>
        private static void HighJumper(int taikaino, int lane, params string[] heights)
        {
            Lane(taikaino, 1, 1, lane, lane, "選手" + lane);
            Result(taikaino, 1, 1, lane, 180m, 0, "", "");
            for (int i = 0; i < heights.Length; i++)
            {
                // Heights run 170 + i × 5: attempt 1 at 170 and attempt 4 at 185.
                Attempt(taikaino, 1, 1, lane, i + 1, 170m + i * 5m, heights[i]);
            }
        }

        private static ComFuncRankingData.RANKING_KYOGISYA_INFO Info(int kumi, int lane, decimal kiroku)
        {
            // KYOGISYANO equals the lane, matching the competitor numbers Competitor and
            // HighJumper seed.
            return new ComFuncRankingData.RANKING_KYOGISYA_INFO { KYOGISYANO = lane, KUMI = kumi, LANE = lane, KIROKU = kiroku, SYUKKETU = 1 };
        }

        private static ComFuncRankingData Ranking(int taikaino, int syumokukubun, params ComFuncRankingData.RANKING_KYOGISYA_INFO[] infos)
        {
            // Event 1, sub 0 and round 1 match what the helpers seed for the ranking tests.
            return new ComFuncRankingData
            {
                TAIKAINO = taikaino, KYOGINO = 1, SUBNO = 0, ROUNDNO = 1, SYUMOKUKUBUN = syumokukubun,
                KYOGISYA_INFO_LIST = infos.ToList()
            };
        }

        private static SQL_SELf14e Results(int taikaino, int kyogino, int kumino)
        {
            return DataAccessClient.Evaluate(new SQL_SELf14e(new SQL_SELf14eParameters { TAIKAINO = taikaino, KYOGINO = kyogino, ROUNDNO = 1, KUMINO = kumino }));
        }

        /// <summary>
        /// Every result and attempt column of the heat, as text.
        /// </summary>
        private static string Snapshot(int taikaino, int kyogino, int kumino)
        {
            StringBuilder text = new StringBuilder();
            // One line for each result row, columns joined with '|'.
            foreach (SQL_SELf14eUnit u in Results(taikaino, kyogino, kumino))
            {
                text.AppendLine(string.Join("|", u.LANE, u.KYOGISYANO, u.KIROKU, u.JYUNI, u.RANK, u.PLUS, u.RCOMMENT, u.SANKOKIROKU, u.EXTEND1, u.EXTEND2, u.EXTEND3, u.EXTEND4, u.EXTEND5));
            }
            // Then one line for each attempt row of the same heat.
            foreach (SQL_SELf14fUnit u in DataAccessClient.Evaluate(new SQL_SELf14f(new SQL_SELf14fParameters { TAIKAINO = taikaino, KYOGINO = kyogino, ROUNDNO = 1, KUMINO = kumino })))
            {
                text.AppendLine(string.Join("|", u.LANE, u.SIGINO, u.KIROKU, u.EXTEND1, u.EXTEND2, u.EXTEND3));
            }
            return text.ToString();
        }
    }
}
