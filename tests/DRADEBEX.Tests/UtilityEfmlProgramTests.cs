/*
 * Checks that each report parameter class, filled by reflection from a "name=value" string and
 * given a DataSet shaped like the one a page passes, writes the expected text into the sheet that
 * UtilityEfmlTests.Print returns. The constructor builds meet 330 through MeetData, then adds
 * relay order, wind, weather, team-competition, time-race and comment-master rows. Dispose removes
 * only the comment keys. Report finds the class by name and sets its properties. ResultSet builds
 * the tables through Lanes and Select, and Cells flattens the printed sheet into strings for the
 * assertions. Tests that change rows do so before calling Report, because ResultSet queries the
 * database while the parameters are being built.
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
using NPOI.SS.UserModel;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// The Excel reports of 009 for program organization, roll call and the totals (meet 330),
    /// run through MakeExcelIFClass.Output, each writing its workbook through the Excel stand-in.
    /// </summary>
    public class UtilityEfmlProgramTests : IDisposable
    {
        private const int Meet = 330;

        public UtilityEfmlProgramTests()
        {
            // Must run first, because the deletes, updates and joins below rely on the events,
            // heats, lanes and results it creates for this meet.
            MeetData.Make(Meet);
            // The relay runs in this order (TBL_ORDER holds the running order of a team lane).
            Db.Execute("delete from TBL_ORDER where TAIKAINO = @p0 and KYOGINO = 4", Meet);
            // The lane 1 team runs athlete 3 then 1, and the lane 2 team runs 2 then 4. The delete
            // above clears any order already stored for event 4, so only these four rows give the
            // running order.
            Db.Execute("insert into TBL_ORDER (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SOUJUN, KYOGISYANO) values"
                + " (@p0, 4, 0, 6, 1, 1, 1, 3), (@p0, 4, 0, 6, 1, 1, 2, 1), (@p0, 4, 0, 6, 1, 2, 1, 2), (@p0, 4, 0, 6, 1, 2, 2, 4)", Meet);
            // Wind gauges, weather, a team competition of the two affiliations over 100m and long
            // jump, and a free time-race total over the 100m final.
            Db.Execute("insert into TBL_FURYOKU (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, FURYOKU) values (@p0, 1, 0, 6, 1, 2)", Meet);
            Db.Execute("insert into TBL_CONDITION (TAIKAINO, HIDUKE, JIKOKU, TENKI, KION, SITUDO, FUKO, FUSOKU, KIATU, WBGT, BASYO)"
                + " values (@p0, '20261010', '1000', '晴れ', 21.5, 48, '南西', 1.2, 1012, 18.5, '競技場')", Meet);
            // The two affiliations tie on 27 points (14 + 13 and 12 + 15 in the per-event rows
            // below), and the stored JYUNI values 1 and 2 separate them.
            Db.Execute("insert into TBL_TAIKOU (TAIKAINO, TAIKOSENNO, SYUKEIMEI) values (@p0, 1, '男子総合')", Meet);
            Db.Execute("insert into TBL_TAIKOU_KYOGI (TAIKAINO, TAIKOSENNO, KYOGINO) values (@p0, 1, 1), (@p0, 1, 2)", Meet);
            Db.Execute("insert into TBL_TAIKOU_KOBETU (TAIKAINO, TAIKOSENNO, KYOGINO, SYOZOKUNO, TOKUTEN) values"
                + " (@p0, 1, 1, 1, 14), (@p0, 1, 1, 2, 12), (@p0, 1, 2, 1, 13), (@p0, 1, 2, 2, 15)", Meet);
            Db.Execute("insert into TBL_TAIKOU_SYUKEI (TAIKAINO, TAIKOSENNO, SYOZOKUNO, JYUNI, TOKUTEN, BONUS, SANKATOKUTEN) values"
                + " (@p0, 1, 1, 1, 27, 0, 0), (@p0, 1, 2, 2, 27, 0, 0)", Meet);
            Db.Execute("insert into TBL_TIMERACE_SYUKEI (TAIKAINO, SYUKEINO, SYUKEIMEI) values (@p0, 1, '男子100m総合')", Meet);
            // Total 1 covers the 100m final. Total 2, over the relay final, has no header row
            // here; C130104 gets its name only through the SYUKEIMEI property it is given.
            Db.Execute("insert into TBL_TIMERACE_SYUKEI_KYOGI (TAIKAINO, SYUKEINO, ID, KYOGINO, SUBNO, ROUNDNO) values (@p0, 1, 1, 1, 0, 6), (@p0, 2, 1, 4, 0, 6)", Meet);
            // The comment master (no meet number): these tests own keys 3300-3399.
            Db.Execute("insert into TBL_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, COMMENTMEI, BUNRUI, UTIWAKE, PRINTNO) values"
                + " (3301, 'DNS', '欠場', '2', 0, 3301), (3302, 'DQ', '失格', '3', 0, 3302), (3303, 'GR', '大会新', '1', 0, 3303) on conflict do nothing");
            // The long jump winner set a meet record.
            Db.Execute("update TBL_RESULT set RCOMMENT = '3303' where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 1", Meet);
            // The template folder and the PRINT.ini settings must be loaded before any report
            // prints. Each test constructs the class anew, so each one loads them.
            PrivateProFile.ReadTempletePath = PrimaryGears.TemplatesPath;
            PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);
        }

        public void Dispose()
        {
            // The comment master has no meet number, so its rows are removed by this class's key
            // range. Meet rows are not touched here.
            Db.Execute("delete from TBL_COMMENT_MASTER where COMMENTNO between 3300 and 3399");
        }

        /// <summary>
        /// Each row gives the report class name, the output mode, the property string that Report
        /// parses, and text that some cell of the printed sheet must contain.
        /// </summary>
        [Theory]
        [InlineData("C050101", BaseInfo.prFlgItem.ExcelVisible, "Hiduke=20261010;DispFlg=true", "男子走幅跳")]
        [InlineData("C050101", BaseInfo.prFlgItem.PrintOnly, "Hiduke=20261010;DispFlg=false", "男子砲丸投 ")]
        [InlineData("C050201", BaseInfo.prFlgItem.ExcelVisible, "KYOGINO=1;ROUNDNO=6;BIKO_SORT_STR=;ResultSet=lane", "鈴木 次郎")]
        [InlineData("C050202", BaseInfo.prFlgItem.PrintOnly, "KYOGINO=1;ROUNDNO=6;ROUNDNO_BEFORE=6;BIKO_SORT_STR=;ResultSet=lane", "鈴木 次郎")]
        [InlineData("C050301", BaseInfo.prFlgItem.ExcelVisible, "KYOGINO=1;ROUNDNO=6;ResultSet=lane", "鈴木 次郎")]
        [InlineData("C050303", BaseInfo.prFlgItem.PrintOnly, "KYOGINO=1;ROUNDNO=6;ResultSet=lane", "鈴木 次郎")]
        [InlineData("C050401", BaseInfo.prFlgItem.ExcelVisible, "KYOGINO=4;ROUNDNO=6;BIKO_SORT_STR=;ResultSet=lane", "大阪TC")]
        [InlineData("C050402", BaseInfo.prFlgItem.PrintOnly, "KYOGINO=4;ROUNDNO=6;ROUNDNO_BEFORE=6;BIKO_SORT_STR=;ResultSet=lane", "大阪TC")]
        [InlineData("C050501", BaseInfo.prFlgItem.ExcelVisible, "KYOGINO=4;ROUNDNO=6;ResultSet=lane", "大阪TC")]
        [InlineData("C050503", BaseInfo.prFlgItem.PrintOnly, "KYOGINO=4;ROUNDNO=6;ResultSet=lane", "大阪TC")]
        [InlineData("C050701", BaseInfo.prFlgItem.ExcelVisible, "KYOGINO=1;ROUNDNO=6;PREROUNDNO=6;SYOZOKUFLG=true;ResultSet=lane", "鈴木 次郎")]
        [InlineData("C080101", BaseInfo.prFlgItem.PrintOnly, "KYOGINO=1;ROUNDNO=6;KUMI=1;BIKO_SORT_STR=;ResultSet=lane", "鈴木 次郎")]
        [InlineData("C080102", BaseInfo.prFlgItem.ExcelVisible, "KYOGINO=4;ROUNDNO=6;KUMI=1;BIKO_SORT_STR=;ResultSet=order", "大阪TC")]
        [InlineData("C080103", BaseInfo.prFlgItem.PrintOnly, "KYOGINO=4;ROUNDNO=6;KUMI=1;ResultSet=order", "大阪TC")]
        [InlineData("C100101", BaseInfo.prFlgItem.ExcelVisible, "", "男子100m")]
        [InlineData("C110101", BaseInfo.prFlgItem.PrintOnly, "", "晴れ")]
        [InlineData("C120101", BaseInfo.prFlgItem.PrintOnly, "KYOGINO=1;ResultSet=konsei", "鈴木 次郎")]
        [InlineData("C150301", BaseInfo.prFlgItem.ExcelVisible, "", "鈴木 次郎")]
        [InlineData("C150201", BaseInfo.prFlgItem.PrintOnly, "", "鈴木 次郎")]
        [InlineData("C130101", BaseInfo.prFlgItem.ExcelVisible, "KYOGINO=1;ResultSet=lane", "鈴木 次郎")]
        [InlineData("C130102", BaseInfo.prFlgItem.PrintOnly, "KYOGINO=4;ResultSet=lane+order", "大阪TC")]
        [InlineData("C130103", BaseInfo.prFlgItem.ExcelVisible, "KYOGINO=1;SYUKEINO=1;SYUKEIMEI=男子100m総合;ResultSet=lane", "鈴木 次郎")]
        [InlineData("C130104", BaseInfo.prFlgItem.PrintOnly, "KYOGINO=4;SYUKEINO=2;SYUKEIMEI=男子リレー総合;ResultSet=lane+order", "大阪TC")]
        [InlineData("C140101", BaseInfo.prFlgItem.ExcelVisible, "TAIKOUSENNO=1;ResultSet=taikou", "大阪TC")]
        [InlineData("C140102", BaseInfo.prFlgItem.PrintOnly, "TAIKOUSENNO=1;ResultSet=taikou", "大阪")]
        [InlineData("C140103", BaseInfo.prFlgItem.ExcelVisible, "TAIKOUSENNO=1;ResultSet=taikou", "大阪")]
        public void ReportWritesTheMeetIntoItsWorkbook(string report, BaseInfo.prFlgItem output, string properties, string expected)
        {
            ISheet sheet = UtilityEfmlTests.Print(Report(report, output, properties));

            // The predicate matches a substring of any cell, so the expected text may sit inside a
            // longer cell.
            Assert.Contains(Cells(sheet), c => c.Contains(expected));
        }

        [Fact]
        public void HeatListKeepsTheFirstCompetitorOfTheNextHeat()
        {
            // The 100m in two heats: 佐藤 and 田中 run heat 2 in lanes 1 and 2.
            Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI, SYOSYU, BASYO, ROLLCALLFLG, KYOGIFLG) values (@p0, 1, 0, 6, 2, '1110', '0930', '1', 1, 1)", Meet);
            // Lanes 3 and 4 become lanes 1 and 2 of heat 2. TBL_LANE and TBL_RESULT must move
            // together, because Lanes joins them on KUMINO and LANE, and a lane whose result does
            // not match would drop out of the inner join.
            Db.Execute("update TBL_LANE set KUMINO = 2, LANE = LANE - 2 where TAIKAINO = @p0 and KYOGINO = 1 and LANE > 2", Meet);
            Db.Execute("update TBL_RESULT set KUMINO = 2, LANE = LANE - 2 where TAIKAINO = @p0 and KYOGINO = 1 and LANE > 2", Meet);

            ISheet sheet = UtilityEfmlTests.Print(Report("C050201", BaseInfo.prFlgItem.ExcelVisible, "KYOGINO=1;ROUNDNO=6;BIKO_SORT_STR=;ResultSet=lane"));

            // 佐藤 is in the first lane of heat 2, so this fails if the list stops writing rows when
            // the heat changes.
            Assert.Contains(Cells(sheet), c => c.Contains("佐藤 三郎"));
        }

        /// <summary>
        /// The records list keeps a long jump record set with a legal tailwind (+1.5, the limit
        /// being 2.0) with its own mark and wind.
        /// </summary>
        [Fact]
        public void RecordListKeepsALongJumpWithALegalTailwind()
        {
            // Only the long jump winner's row gets the wind. The other jumpers keep what MeetData
            // gave them.
            Db.Execute("update TBL_RESULT set EXTEND1 = '+1.5' where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 1", Meet);

            ISheet sheet = UtilityEfmlTests.Print(Report("C150301", BaseInfo.prFlgItem.ExcelVisible, ""));

            // This overload compares whole cells, so the wind must be a cell of its own that reads
            // exactly "+1.5m/s".
            Assert.Contains("+1.5m/s", Cells(sheet));
        }

        /// <summary>
        /// The final list prints a race whose wind was recorded as "0".
        /// </summary>
        [Fact]
        public void FinalListPrintsARaceWithAWindOfZero()
        {
            // The wind is stored as a bare "0" with no sign, unlike "+1.5" elsewhere. The test
            // only needs the list to still print the lane 1 runner's name.
            Db.Execute("update TBL_RESULT set EXTEND1 = '0' where TAIKAINO = @p0 and KYOGINO = 1 and LANE = 1", Meet);

            ISheet sheet = UtilityEfmlTests.Print(Report("C150201", BaseInfo.prFlgItem.PrintOnly, ""));

            Assert.Contains(Cells(sheet), c => c.Contains("山田 太郎"));
        }

        [Fact]
        public void RelayRollCallOfARoundWithoutTeamsIsWritten()
        {
            // There is no ResultSet key here, so Report leaves that property unset and the test
            // supplies its own set afterwards.
            BaseInfo report = Report("C080102", BaseInfo.prFlgItem.ExcelVisible, "KYOGINO=4;ROUNDNO=6;KUMI=1;BIKO_SORT_STR=");
            DataSet teams = Lanes(4, true);
            // Clearing the rows keeps the columns, so the report gets the table shape it expects
            // but no teams.
            teams.Tables[0].Rows.Clear();
            // Reflection is needed because Report returns the base type BaseInfo. This GetProperty
            // call is case-sensitive, unlike the lookup inside Report.
            report.GetType().GetProperty("ResultSet").SetValue(report, teams, null);

            ISheet sheet = UtilityEfmlTests.Print(report);

            // With no team rows, the event name in the heading is what shows the sheet was still
            // written.
            Assert.Contains(Cells(sheet), c => c.Contains("男子4×100mR"));
        }

        /// <summary>
        /// The report's parameter class with TAIKAINO and the properties given (name=value, ';'
        /// between; ResultSet = the lanes of the heat as a page hands them over).
        /// </summary>
        private static BaseInfo Report(string name, BaseInfo.prFlgItem output, string properties)
        {
            // Single throws unless exactly one type in BaseInfo's assembly has this simple name.
            // CreateInstance needs a public parameterless constructor.
            Type type = typeof(BaseInfo).Assembly.GetTypes().Single(t => t.Name == name);
            BaseInfo report = (BaseInfo)Activator.CreateInstance(type);
            // For example, "KYOGINO=1;ROUNDNO=6;BIKO_SORT_STR=;ResultSet=lane" gives KYOGINO "1",
            // ROUNDNO "6", BIKO_SORT_STR "" and ResultSet "lane". A key with no '=' maps to null,
            // a repeated key makes ToDictionary throw, and text after a second '=' is dropped.
            Dictionary<string, string> values = properties.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : null);
            // TAIKAINO is always forced to this meet, overriding any value in the string.
            values["TAIKAINO"] = Meet.ToString();
            foreach (KeyValuePair<string, string> value in values)
            {
                // The lookup ignores case. A key with no matching property is skipped without
                // error, so a misspelled key leaves its property at its default.
                var property = type.GetProperty(value.Key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null)
                {
                    continue;
                }
                // ResultSet reads KYOGINO from the whole dictionary, so the order of the keys does
                // not matter. Other values go through ChangeType to the property's type: "true"
                // becomes a bool and "6" a number, while an empty value suits a string property
                // but throws FormatException for a numeric one.
                object converted = value.Key == "ResultSet" ? ResultSet(value.Value, values)
                    : Convert.ChangeType(value.Value, property.PropertyType);
                property.SetValue(report, converted, null);
            }
            // The output mode is set after the properties, so a prflg key in the string would be
            // overwritten.
            report.prflg = output;
            return report;
        }

        /// <summary>
        /// What a page hands a report: "lane" (or "order") rows of the event's heat, "lane+order"
        /// both (a time-race total of teams), "taikou" the team competition's standings and its
        /// points per event, "konsei" combined-event standings and their parts.
        /// </summary>
        private static DataSet ResultSet(string kind, Dictionary<string, string> values)
        {
            if (kind == "taikou")
            {
                // Select binds @p1 as 0, and these queries do not use it. The standings are sorted
                // by rank and then by affiliation number, which fixes the order of tied teams.
                DataSet set = Select("select S.SYOZOKUNO, Z.SYOZOKUMEI, Z.SYOZOKUKANA, T.SYOZOKUTIMEI, S.JYUNI, S.TOKUTEN, S.BONUS, S.SANKATOKUTEN, U.SYUKEIMEI"
                    + " from TBL_TAIKOU_SYUKEI S join TBL_TAIKOU U on U.TAIKAINO = S.TAIKAINO and U.TAIKOSENNO = S.TAIKOSENNO"
                    + " join TBL_SYOZOKU Z on Z.TAIKAINO = S.TAIKAINO and Z.SYOZOKUNO = S.SYOZOKUNO join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                    + " where S.TAIKAINO = @p0 order by S.JYUNI, S.SYOZOKUNO", 0);
                // One row per event and affiliation with its points. Second renames this table
                // Table1 before it is added as the second table.
                set.Tables.Add(Second(Select("select B.KYOGINO, K.KYOGIMEI, B.SYOZOKUNO, Z.SYOZOKUTINO, B.TOKUTEN from TBL_TAIKOU_KOBETU B"
                    + " join TBL_KYOGI K on K.TAIKAINO = B.TAIKAINO and K.KYOGINO = B.KYOGINO join TBL_SYOZOKU Z on Z.TAIKAINO = B.TAIKAINO and Z.SYOZOKUNO = B.SYOZOKUNO"
                    + " where B.TAIKAINO = @p0 order by B.KYOGINO, B.SYOZOKUNO", 0)));
                return set;
            }
            if (kind == "konsei")
            {
                // The 100m athletes as a combined event of the 100m and the long jump.
                DataSet set = Lanes(1, false);
                // Each athlete's parts in events 1 and 2, with points of 1000 - 100 × JYUNI (place
                // 1 gives 900, place 2 gives 800), the wind as KAZE and the result comment as
                // COMMENT, ordered by athlete and then by event kind.
                set.Tables.Add(Second(Select("select L.KYOGISYANO, K.SYUMOKUNO, M.SYUMOKUMEI, M.SYUMOKUKUBUN, M.KIROKUKUBUN, E.KIROKUFLG,"
                    + " R.KIROKU, R.EXTEND1 as KAZE, 1000 - R.JYUNI * 100 as TOKUTEN, L.SYUKKETU, R.JYUNI, R.RCOMMENT as COMMENT"
                    + " from TBL_LANE L join TBL_KYOGI K on K.TAIKAINO = L.TAIKAINO and K.KYOGINO = L.KYOGINO join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                    + " join TBL_RESULT R on R.TAIKAINO = L.TAIKAINO and R.KYOGINO = L.KYOGINO and R.ROUNDNO = L.ROUNDNO and R.KUMINO = L.KUMINO and R.LANE = L.LANE"
                    + " join TBL_KYOGISYA_SANKAKYOGI E on E.TAIKAINO = L.TAIKAINO and E.KYOGINO = L.KYOGINO and E.KYOGISYANO = L.KYOGISYANO"
                    + " where L.TAIKAINO = @p0 and L.KYOGINO in (1, 2) order by L.KYOGISYANO, K.SYUMOKUNO", 0)));
                return set;
            }
            // Every other kind needs a KYOGINO key. Without one, the indexer throws
            // KeyNotFoundException.
            int kyogino = int.Parse(values["KYOGINO"]);
            // Only "order" builds the first table by running order. "lane" and "lane+order" start
            // with one row per lane.
            DataSet lanes = Lanes(kyogino, kind == "order");
            if (kind == "lane+order")
            {
                // For "lane+order", the per-runner rows follow as the second table, so a team
                // total gets both the teams and their runners.
                lanes.Tables.Add(Second(Lanes(kyogino, true)));
            }
            return lanes;
        }

        /// <summary>
        /// The lanes of the final heat of an event with their competitor (or, by running order, the
        /// team and its runners), entry and result, in the columns the pages pass to these reports.
        /// The first two advance: PLUS 1 by place, 2 by time.
        /// </summary>
        private static DataSet Lanes(int kyogino, bool order)
        {
            // W is the holder of the lane (the team in a relay) and Y the athlete named on the
            // row. With order, Y comes from TBL_ORDER, so a relay lane gives one row per runner;
            // without it, Y is W, and a constant SOUJUN of 1 is cross-joined so the select list
            // and ORDER BY still find O.SOUJUN. All joins are inner, so a lane missing its result,
            // entry, affiliation, round or event rows is left out. PLUS is 1 for place 1, 2 for
            // place 2 and 0 otherwise; TOKUTEN is 2000 - 200 × JYUNI, so place 2 gives 1600.
            return Select("select L.KUMINO, L.LANE, L.KUMINO as OLDKUMI, L.LANE as OLDLANE, L.KUMINO as NEWKUMI, L.LANE as NEWLANE, 1 as KINDNO,"
                + " Y.KYOGISYANO, L.SYUKKETU, Y.NUMBER1 || Y.NUMBER2 as NUMBER, Y.NUMBER1, Y.NUMBER2,"
                + " Y.KYOGISYAMEI, Y.KYOGISYAKANA, Y.GAKUNEN, Y.SEINEN, Y.KOJINSYOZOKUTIMEI, Z.SYOZOKUMEI, Z.SYOZOKUKANA,"
                + " Z.SYOZOKUMEI as SYOZOKU, T.SYOZOKUTIMEI, T.SYOZOKUTIMEI as SYOZOKUTI, E.KIROKU, E.KIROKUFLG, E.OPENFLG,"
                + " R.JYUNI, R.RANK, case R.JYUNI when 1 then 1 when 2 then 2 else 0 end as PLUS, R.EXTEND1 as KAZE, '' as KIROKUCOMMENT, '' as BIKO, 6 as PREROUNDNO,"
                + " L.KYOGISYANO as TEAMNO, W.KYOGISYAMEI as TEAMMEI, W.KYOGISYAKANA as TEAMKANA, O.SOUJUN,"
                + " M.SYUMOKUKUBUN, M.KIROKUKUBUN, D.ROUNDMEI, D.KUMISUU, D.TYAKUDORI, D.TUKAKIROKU, L.KYOGINO, L.SUBNO, '' as COMMENT,"
                + " R.JYUNI as SYUKEIMAEJYUNI, L.KUMINO as SYUKEIMAEKUMI, L.LANE as SYUKEIMAELANE, 2000 - R.JYUNI * 200 as TOKUTEN, 0 as SHIKAKU_KIROKU"
                + " from TBL_LANE L join TBL_KYOGISYA W on W.TAIKAINO = L.TAIKAINO and W.KYOGISYANO = L.KYOGISYANO"
                + (order ? " join TBL_ORDER O on O.TAIKAINO = L.TAIKAINO and O.KYOGINO = L.KYOGINO and O.ROUNDNO = L.ROUNDNO and O.KUMINO = L.KUMINO and O.LANE = L.LANE"
                    + " join TBL_KYOGISYA Y on Y.TAIKAINO = O.TAIKAINO and Y.KYOGISYANO = O.KYOGISYANO"
                    : " join TBL_KYOGISYA Y on Y.TAIKAINO = L.TAIKAINO and Y.KYOGISYANO = L.KYOGISYANO cross join (select 1 as SOUJUN) O")
                + " join TBL_SYOZOKU Z on Z.TAIKAINO = Y.TAIKAINO and Z.SYOZOKUNO = Y.SYOZOKUNO1"
                + " join TBL_SYOZOKUTI T on T.SYOZOKUTINO = Z.SYOZOKUTINO"
                + " join TBL_KYOGISYA_SANKAKYOGI E on E.TAIKAINO = L.TAIKAINO and E.KYOGINO = L.KYOGINO and E.KYOGISYANO = W.KYOGISYANO"
                + " join TBL_RESULT R on R.TAIKAINO = L.TAIKAINO and R.KYOGINO = L.KYOGINO and R.ROUNDNO = L.ROUNDNO and R.KUMINO = L.KUMINO and R.LANE = L.LANE"
                + " join TBL_ROUND D on D.TAIKAINO = L.TAIKAINO and D.KYOGINO = L.KYOGINO and D.SUBNO = L.SUBNO and D.ROUNDNO = L.ROUNDNO"
                + " join TBL_KYOGI K on K.TAIKAINO = L.TAIKAINO and K.KYOGINO = L.KYOGINO"
                + " join TBL_SYUMOKU_MASTER M on M.SYUMOKUNO = K.SYUMOKUNO"
                + " where L.TAIKAINO = @p0 and L.KYOGINO = @p1 order by L.LANE, O.SOUJUN", kyogino);
        }

        private static DataTable Second(DataSet set)
        {
            // Copy returns a table that belongs to no DataSet, which is required before it can be
            // added to another set.
            DataTable table = set.Tables[0].Copy();
            // Fill names its table "Table", so adding a second table under that name would clash.
            // Renaming it Table1 also gives it the name a second result table would have.
            table.TableName = "Table1";
            return table;
        }

        private static DataSet Select(string sql, int kyogino)
        {
            DataSet set = new DataSet();
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(sql, DataAccessClient.ConnectionString))
            {
                // Both parameters are bound on every call. Queries that do not use @p1 simply get
                // 0 or the event number they were given.
                adapter.SelectCommand.Parameters.AddWithValue("p0", Meet);
                adapter.SelectCommand.Parameters.AddWithValue("p1", kyogino);
                adapter.Fill(set);
            }
            // PostgreSQL returns unquoted column names in lower case. Upper-casing them restores
            // the names written in the SQL, such as KYOGISYAMEI, which the reports look up. Only
            // the first table is renamed, and a single SELECT fills only that one.
            foreach (DataColumn column in set.Tables[0].Columns)
            {
                column.ColumnName = column.ColumnName.ToUpperInvariant();
            }
            return set;
        }

        private static List<string> Cells(ISheet sheet)
        {
            // LastRowNum is the zero-based index of the last row, hence the + 1. GetRow returns
            // null for rows never created, and those are skipped. Only cells that exist are turned
            // into strings.
            return Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null)
                .SelectMany(r => r.Cells).Select(c => c.ToString()).ToList();
        }
    }
}
