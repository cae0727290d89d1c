/*
 * Seeds meet 320 through MeetData.Make, adds three comment master rows, a meet record with one
 * split, and a two-section ekiden as event 7, then prints result-entry sheets and checks that an
 * expected value appears in the workbook text. The constructor calls Dispose first so rows from an
 * earlier run are removed before inserting, and xUnit calls Dispose again after each test. Heat
 * rebuilds from the database the DataSet a result page would pass. Print finds the report class by
 * name, sets only the properties it has, and hands it to UtilityEfmlTests.Print;
 * UtilityEfmlTests.Text then flattens every sheet to one string for a substring check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Npgsql;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// The result-entry sheets of 009 (ResultRegistration, C09xxxx) on the small meet of MeetData,
    /// with the heat's rows passed in the DataSet the way the result pages pass them. Meet 320;
    /// comment master rows 32001-32099.
    /// </summary>
    public class UtilityEfmlResultRegistrationTests : IDisposable
    {
        /// <summary>
        /// Dispose concatenates this number into its SQL text, so it has to stay an integer
        /// constant.
        /// </summary>
        private const int Meet = 320;

        public UtilityEfmlResultRegistrationTests()
        {
            // Cleaning first removes rows that a run which stopped before Dispose left behind, so
            // the inserts below do not hit existing keys.
            this.Dispose();
            MeetData.Make(Meet);
            Db.Execute("insert into TBL_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, COMMENTMEI, BUNRUI, UTIWAKE, PRINTNO) values"
                + " (32001, 'DNS', '欠場', '2', 0, 32001), (32002, 'DQ', '失格', '3', 0, 32002), (32003, 'GR', '大会記録', '1', 0, 32003)");
            // The meet record of the 1500m with its splits.
            Db.Execute("insert into TBL_REKIDAI (TAIKAINO, REKIDAINO, KYOGINO, SABUNO, KIROKU, SENSYUMEI, SYOZOKUMEI, HIDUKE, SOKUTEI, COMMENTNO)"
                + " values (@p0, 1, 6, 0, 230.5, '記録 保持', '東京陸協', '2020/10/10', 2, 32003)", Meet);
            // The record's split is 61.2 seconds; the C090602 case expects it written as
            // "1:01.20", that is 1 minute and 1.20 seconds.
            Db.Execute("insert into TBL_REKIDAI_LAP (TAIKAINO, REKIDAINO, LAPNO, ID, KIROKU, SOKUTEI) values (@p0, 1, 32001, 1, 61.2, 2)", Meet);

            // An ekiden (7) of two sections, 1区 (LAPNO 32001) and 2区 (32002), run by teams 11 and 12
            // (section times are the attempts SIGINO = LAPNO), with a section record of 1区.
            Db.Execute("insert into TBL_SYUMOKU_MASTER (SYUMOKUNO, SYUMOKUMEI, SYUMOKUKANA, KONSEIFLG, KIROKUKUBUN, SYUMOKUKUBUN, PRINTNO) values (32001, '駅伝', 'ｴｷﾃﾞﾝ', 0, 2, 12, 32001)");
            // Both sections use KUBUNFLG 2, and the event links to them in the next statement with
            // ID 1 and 2, which gives their order.
            Db.Execute("insert into TBL_LAP_MASTER (LAPNO, LAPMEI, LAPKANA, KUBUNFLG, PRINTNO, BIKOU) values (32001, '1区', 'ｲｯｸ', 2, 1, '10km'), (32002, '2区', 'ﾆｸ', 2, 2, '5km')");
            Db.Execute("insert into TBL_SYUMOKU_LAP (SYUMOKUNO, LAPNO, ID) values (32001, 32001, 1), (32001, 32002, 2)");
            // Event 7 points at the 32001 master, so the C0907xx sheets reach 1区 and 2区 through
            // TBL_SYUMOKU_LAP.
            Db.Execute("insert into TBL_KYOGI (TAIKAINO, KYOGINO, SYUMOKUNO, SYUBETUNO, SEIBETUNO, KYOGIMEI, KYOGIKANA, KYOGISEISIKI, GATTAIFLG) values (@p0, 7, 32001, 81, 1, '男子駅伝', 'ｴｷﾃﾞﾝ', '男子駅伝', 0)", Meet);
            Db.Execute("insert into TBL_ROUND (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, KUMISUU, HIDUKE, KAISI, KYOGIFLG) values (@p0, 7, 0, 6, '決勝', 1, '20261011', '0900', 1)", Meet);
            Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI, KYOGIFLG) values (@p0, 7, 0, 6, 1, '0900', 1)", Meet);
            Db.Execute("insert into TBL_KYOGISYA_SANKAKYOGI (TAIKAINO, KYOGINO, KYOGISYANO, KIROKUFLG, OPENFLG) values (@p0, 7, 11, 2, 0), (@p0, 7, 12, 2, 0)", Meet);
            Db.Execute("insert into TBL_LANE (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU) values (@p0, 7, 0, 6, 1, 1, 11, 1), (@p0, 7, 0, 6, 1, 2, 12, 1)", Meet);
            // Team 11 in lane 1 finishes in 2700 and team 12 in lane 2 in 2745, so JYUNI and RANK
            // 1 and 2 follow the totals.
            Db.Execute("insert into TBL_RESULT (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KIROKU, JYUNI, RANK, PLUS, RCOMMENT) values (@p0, 7, 0, 6, 1, 1, 2700, 1, 1, 0, ''), (@p0, 7, 0, 6, 1, 2, 2745, 2, 2, 0, '')", Meet);
            // Split times are cumulative: after 1区, lane 2 leads (1800 against 1810), but lane 1
            // finishes first, and each lane's SIGINO 32002 time equals its total in TBL_RESULT.
            Db.Execute("insert into TBL_RESSIGI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SIGINO, KIROKU) values"
                + " (@p0, 7, 0, 6, 1, 1, 32001, 1810), (@p0, 7, 0, 6, 1, 1, 32002, 2700), (@p0, 7, 0, 6, 1, 2, 32001, 1800), (@p0, 7, 0, 6, 1, 2, 32002, 2745)", Meet);
            // SABUNO 32001 ties this record to 1区; its holder name is the text the C090702 case
            // looks for.
            Db.Execute("insert into TBL_REKIDAI (TAIKAINO, REKIDAINO, KYOGINO, SABUNO, KIROKU, SENSYUMEI, SYOZOKUMEI, HIDUKE, SOKUTEI, COMMENTNO)"
                + " values (@p0, 2, 7, 32001, 1795, '区間 記録', '大阪TC', '2019/11/03', 2, 32003)", Meet);

            // What a page does before it prints (PrivateProFile.ReadTempletePath / ReadProFile).
            PrivateProFile.ReadTempletePath = PrimaryGears.TemplatesPath;
            // The template path and print settings are static, so each test sets them again before
            // anything prints.
            PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);
        }

        public void Dispose()
        {
            // The DO block loops over every public table that has a taikaino column and deletes
            // meet 320 from each. Tables added later are cleared without being listed here.
            // format() builds each statement as text, so the meet number is written into that
            // text.
            Db.Execute("do $$ declare t text; begin for t in select table_name from information_schema.columns where column_name = 'taikaino' and table_schema = 'public'"
                + " loop execute format('delete from %I where TAIKAINO = " + Meet + "', t); end loop; end $$");
            Db.Execute("delete from TBL_COMMENT_MASTER where COMMENTNO between 32001 and 32099");
            // Link rows are removed before the lap and event masters they refer to.
            Db.Execute("delete from TBL_SYUMOKU_LAP where SYUMOKUNO between 32001 and 32099");
            Db.Execute("delete from TBL_LAP_MASTER where LAPNO between 32001 and 32099");
            Db.Execute("delete from TBL_SYUMOKU_MASTER where SYUMOKUNO between 32001 and 32099");
        }

        /// <summary>
        /// Each case prints one sheet in the given output mode and checks for one known value
        /// anywhere in it. Kyogino 1 to 6 are events that MeetData.Make creates; 7 is the ekiden
        /// seeded above.
        /// </summary>
        [Theory]
        [InlineData("C090101", BaseInfo.prFlgItem.ExcelVisible, 1, "山田 太郎")]
        [InlineData("C090102", BaseInfo.prFlgItem.PrintOnly, 4, "東京陸協")]
        [InlineData("C090111", BaseInfo.prFlgItem.ExcelVisible, 1, "鈴木 次郎")]
        [InlineData("C090112", BaseInfo.prFlgItem.PrintOnly, 4, "大阪TC")]
        [InlineData("C090201", BaseInfo.prFlgItem.ExcelVisible, 3, "佐藤 三郎")]
        [InlineData("C090202", BaseInfo.prFlgItem.PrintOnly, 3, "田中 四郎")]
        [InlineData("C090301", BaseInfo.prFlgItem.ExcelVisible, 2, "鈴木 次郎")]
        [InlineData("C090302", BaseInfo.prFlgItem.PrintOnly, 2, "山田 太郎")]
        [InlineData("C090305", BaseInfo.prFlgItem.ExcelVisible, 2, "田中 四郎")]
        [InlineData("C090401", BaseInfo.prFlgItem.PrintOnly, 5, "田中 四郎")]
        [InlineData("C090402", BaseInfo.prFlgItem.ExcelVisible, 5, "佐藤 三郎")]
        [InlineData("C090405", BaseInfo.prFlgItem.PrintOnly, 5, "鈴木 次郎")]
        [InlineData("C090501", BaseInfo.prFlgItem.ExcelVisible, 1, "佐藤 三郎")]
        [InlineData("C090502", BaseInfo.prFlgItem.PrintOnly, 3, "山田 太郎")]
        [InlineData("C090503", BaseInfo.prFlgItem.ExcelVisible, 2, "佐藤 三郎")]
        [InlineData("C090504", BaseInfo.prFlgItem.PrintOnly, 5, "山田 太郎")]
        [InlineData("C090511", BaseInfo.prFlgItem.ExcelVisible, 1, "田中 四郎")]
        [InlineData("C090601", BaseInfo.prFlgItem.PrintOnly, 6, "佐藤 三郎")]
        [InlineData("C090602", BaseInfo.prFlgItem.ExcelVisible, 6, "1:01.20")]
        [InlineData("C090701", BaseInfo.prFlgItem.PrintOnly, 7, "通過タイム(1区)")]
        [InlineData("C090702", BaseInfo.prFlgItem.ExcelVisible, 7, "区間 記録")]
        [InlineData("C090703", BaseInfo.prFlgItem.PrintOnly, 7, "鈴木 次郎")]
        public void ResultSheetListsTheHeat(string report, BaseInfo.prFlgItem output, int kyogino, string expected)
        {
            // A new DataSet is built from the database for each case, so no case sees rows that an
            // earlier print changed.
            string text = Print(report, kyogino, output, Heat(kyogino));

            Assert.Contains(expected, text);
        }

        [Fact]
        public void CombinedTrackSheetOfAHeatWithoutResultsIsWritten()
        {
            DataSet heat = Heat(1);
            // This removes the lane rows but keeps the attempt table. The sheet still has to be
            // written, and its event name is checked below.
            heat.Tables[0].Rows.Clear();

            string text = Print("C090501", 1, BaseInfo.prFlgItem.ExcelVisible, heat);

            Assert.Contains("男子100m", text);
        }

        /// <summary>
        /// A long-jump sheet printed a second time from the same heat rows (shown, then printed)
        /// sorts the rows with their wind again.
        /// </summary>
        [Fact]
        public void LongJumpSheetPrintsAgainFromTheSameRows()
        {
            DataSet heat = Heat(2);
            // The same DataSet instance is passed to both calls. The shown workbook from the first
            // call is discarded, so the check applies only to the second, printed run of the rows
            // the first run already handled.
            Print("C090302", 2, BaseInfo.prFlgItem.ExcelVisible, heat);

            Assert.Contains("山田 太郎", Print("C090302", 2, BaseInfo.prFlgItem.PrintOnly, heat));
        }

        /// <summary>
        /// The heat as the result pages pass it: table 0 one row per lane (relay and ekiden lanes:
        /// the team and its first runner, the mark also under the names the road reports read it),
        /// table 1 the attempts of the lanes (the runners for relays), table 2 no jump-off.
        /// </summary>
        private static DataSet Heat(int kyogino)
        {
            DataSet data = new DataSet();
            // Table 0 has one row per lane, ordered by lane. Many columns are constants, or
            // aliases of T.KIROKU and EXTEND1, so that every column name a sheet reads is present.
            // For team entries, the left joins on TBL_TEAM ID 1 take the first runner's name;
            // coalesce falls back to the entrant's own name when the entrant has no team row.
            data.Tables.Add(Query("select L.KUMINO, L.ROUNDNO, R.ROUNDMEI, '' as TYAKUDORI, T.EXTEND1 as KAZE, T.EXTEND1 as KIROKUKAZE, M.SYUMOKUKUBUN, M.KIROKUKUBUN,"
                + " S.KIROKUFLG, S.OPENFLG, L.SYUKKETU, T.JYUNI, T.RANK, L.LANE, cast(P.NUMBER2 as varchar) as NUMBER,"
                + " coalesce(F.KYOGISYAMEI, P.KYOGISYAMEI) as KYOGISYAMEI, coalesce(F.KYOGISYAKANA, P.KYOGISYAKANA) as KYOGISYAKANA, P.GAKUNEN, P.SEINEN, Z.SYOZOKUMEI, Z.SYOZOKUKANA, ZT.SYOZOKUTIMEI, T.KIROKU, T.RCOMMENT as COMMENT, T.PLUS, 0 as TOKUTEN, 0.145 as REACTIONTIME,"
                + " coalesce(R.TUKAKIROKU, T.KIROKU) as TUKAKIROKU, T.KIROKU as SOUGOUKIROKU, T.KIROKU as TUKATIME, T.KIROKU as KUKANTIME, T.KIROKU as SOUGOUTIME,"
                + " 0 as KURIAGEKIROKU, 0 as LAPID, 0 as ID, '' as LAPMEI, 0 as LAPKIROKU,"
                + " L.KYOGISYANO as TEAMNO, P.KYOGISYAMEI as TEAMMEI, P.KYOGISYAKANA as TEAMMEIKANA, P.KYOGISYAKANA as TEAMKANA, Z.SYOZOKUMEI as TEAMSYOZOKUMEI, ZT.SYOZOKUTIMEI as TEAMSYOZOKUTIMEI,"
                + " cast(null as numeric) as PREKIROKU, cast(null as numeric) as BESTKIROKU3, '' as BESTKAZE3, cast(null as integer) as TOP8SIGIJUN3,"
                + " cast(null as numeric) as BESTKIROKU5, '' as BESTKAZE5, cast(null as integer) as TOP8SIGIJUN5, 0 as \"2SHIGI_SHIGIJUN\", 0 as \"3SHIGI_SHIGIJUN\","
                + " 0 as \"4SHIGI_SHIGIJUN\", 0 as \"5SHIGI_SHIGIJUN\", 0 as \"6SHIGI_SHIGIJUN\""
                + " from TBL_LANE L"
                + " join TBL_RESULT T using (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE)"
                + " join TBL_ROUND R using (TAIKAINO, KYOGINO, SUBNO, ROUNDNO)"
                + " join TBL_KYOGI K using (TAIKAINO, KYOGINO)"
                + " join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                + " join TBL_KYOGISYA_SANKAKYOGI S using (TAIKAINO, KYOGINO, KYOGISYANO)"
                + " join TBL_KYOGISYA P using (TAIKAINO, KYOGISYANO)"
                + " join TBL_SYOZOKU Z on Z.TAIKAINO = P.TAIKAINO and Z.SYOZOKUNO = P.SYOZOKUNO1"
                + " join TBL_SYOZOKUTI ZT on ZT.SYOZOKUTINO = Z.SYOZOKUTINO"
                + " left join TBL_TEAM FT on FT.TAIKAINO = L.TAIKAINO and FT.TEAMNO = L.KYOGISYANO and FT.ID = 1"
                + " left join TBL_KYOGISYA F on F.TAIKAINO = FT.TAIKAINO and F.KYOGISYANO = FT.KYOGISYANO"
                + " where L.TAIKAINO = @p0 and L.KYOGINO = @p1 order by L.LANE", Meet, kyogino));
            // Table 1 has one row per attempt, ordered by lane and then SIGINO. SIGITI is the
            // absolute value of the mark, and EXTEND2 is always '0'.
            data.Tables.Add(Query("select R.ROUNDMEI, S.LANE, S.SIGINO, S.SIGINO as SIGIJYUN, S.KIROKU as SIGIKIROKU, S.EXTEND1 as SIGIKAZE,"
                + " abs(S.KIROKU) as SIGITI, S.EXTEND1 as SIGISEIHI, '0' as EXTEND2"
                + " from TBL_RESSIGI S join TBL_ROUND R using (TAIKAINO, KYOGINO, SUBNO, ROUNDNO)"
                + " where S.TAIKAINO = @p0 and S.KYOGINO = @p1 order by S.LANE, S.SIGINO", Meet, kyogino));
            // Runners are reached through TBL_TEAM, so only events whose entrants have team rows
            // return any.
            DataTable runners = Query("select O.LANE, M.ID as SOUJUN, M.ID as LAPID, cast(P.NUMBER2 as varchar) as NUMBER, P.KYOGISYAMEI, P.KYOGISYAKANA, P.GAKUNEN, P.SEINEN,"
                + " Z.SYOZOKUMEI, ZT.SYOZOKUTIMEI, 1 as RUIKEIJUNI, T.KIROKU as RUIKEIKIROKU, 1 as KUKANJUNI, T.KIROKU as KUKANKIROKU"
                + " from TBL_LANE O join TBL_RESULT T using (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE)"
                + " join TBL_TEAM M on M.TAIKAINO = O.TAIKAINO and M.TEAMNO = O.KYOGISYANO join TBL_KYOGISYA P on P.TAIKAINO = M.TAIKAINO and P.KYOGISYANO = M.KYOGISYANO"
                + " join TBL_SYOZOKU Z on Z.TAIKAINO = P.TAIKAINO and Z.SYOZOKUNO = P.SYOZOKUNO1 join TBL_SYOZOKUTI ZT on ZT.SYOZOKUTINO = Z.SYOZOKUTINO"
                + " where O.TAIKAINO = @p0 and O.KYOGINO = @p1 order by O.LANE, M.ID", Meet, kyogino);
            // Only two tables exist at this point, so removing index 1 and adding the runners puts
            // them back at index 1, in place of the attempts.
            if (runners.Rows.Count > 0)
            {
                data.Tables.RemoveAt(1);
                data.Tables.Add(runners);
            }
            return data;
        }

        private static DataTable Query(string sql, params object[] values)
        {
            // The adapter's Fill opens the closed connection itself and closes it again, so no
            // Open call is needed.
            using (NpgsqlConnection connection = new NpgsqlConnection(DataAccessClient.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // Values are bound by position as @p0, @p1 and so on, matching the names the
                    // SQL text uses.
                    command.Parameters.AddWithValue("p" + i, values[i]);
                }
                DataTable table = new DataTable();
                new NpgsqlDataAdapter(command).Fill(table);
                foreach (DataColumn column in table.Columns)
                {
                    // PostgreSQL returns unquoted identifiers in lower case, so names are
                    // upper-cased to the form the reports read. Quoted aliases such as
                    // "2SHIGI_SHIGIJUN" are already upper case.
                    column.ColumnName = column.ColumnName.ToUpperInvariant();
                }
                return table;
            }
        }

        /// <summary>
        /// Prints the sheet through MakeExcelIFClass.Output (C090201 is printed by C090202's
        /// layout) for heat 1 of the final, and gives the text of the workbook the Excel stand-in
        /// wrote: shown (output folder) or printed (print folder).
        /// </summary>
        private static string Print(string report, int kyogino, BaseInfo.prFlgItem output, DataSet heat)
        {
            // Single throws unless exactly one type in the report assembly has this name.
            Type type = typeof(BaseInfo).Assembly.GetTypes().Single(t => t.Name == report);
            BaseInfo parameters = (BaseInfo)Activator.CreateInstance(type);
            // These are name/value pairs read two at a time. SUBNO 0, ROUNDNO 6 and KUMI 1 match
            // the seeded final heat.
            object[] values = { "TAIKAINO", Meet, "KYOGINO", kyogino, "SUBNO", 0, "ROUNDNO", 6, "KUMI", 1, "ResultSet", heat, "LAPNO", 32001, "LAPID", 1 };
            for (int i = 0; i < values.Length; i += 2)
            {
                // The road and ekiden sheets are of one section (1区).
                PropertyInfo property = type.GetProperty((string)values[i]);
                // A report that lacks one of these properties skips it, so the same list serves
                // every sheet class.
                if (property != null)
                {
                    property.SetValue(parameters, values[i + 1], null);
                }
            }
            if (type.GetProperty("TopSensyutuShigiList") != null)
            {
                // The top-selection sheets show the order after the third attempt.
                type.GetProperty("TopSensyutuShigiList").SetValue(parameters, new List<int> { 2 }, null);
            }
            // prflg picks the folder Written reads: PrintOnly uses the print folder, and every
            // other mode uses the output folder.
            parameters.prflg = output;

            // The book prefix "09" selects the written file whose name starts with 09 when a run
            // leaves more than one.
            return UtilityEfmlTests.Text(UtilityEfmlTests.Print(parameters, "09").Workbook);
        }
    }
}
