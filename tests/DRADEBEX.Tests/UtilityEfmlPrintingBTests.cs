using System;
using System.Data;
using System.IO;
using System.Linq;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Printing;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using NPOI.SS.UserModel;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// The result, ranking, roll-call and record-sheet lists of 009 Printing (C0611xx-C0622xx, for
    /// one event), the combined-event standings printed with them and Printing's own reports
    /// C0623xx-C0625xx, on the small meet of MeetData, through MakeExcelIFClass as the pages ask
    /// for them. Meet 350; master rows of these tests (events, laps, comments) 35001-35099.
    /// </summary>
    public class UtilityEfmlPrintingBTests : IDisposable
    {
        private const int Meet = 350;

        public UtilityEfmlPrintingBTests()
        {
            MeetData.Make(Meet);
            this.Dispose();
            Db.Execute("insert into TBL_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, COMMENTMEI, BUNRUI, UTIWAKE, PRINTNO) values"
                + " (35001, 'DNS', '欠場', '2', 0, 35001), (35002, 'GR', '大会記録', '1', 0, 35002)");
            Db.Execute("insert into TBL_SINSYUTU_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, COMMENTIMI, PRINTNO) values (35001, 'Q', '着順で通過', 35001)");
            // A 10000m road race (7) with two laps, an ekiden (8) of two legs and a decathlon (9)
            // whose parts are the 100m, long jump, shot put and high jump of MeetData.
            Db.Execute("insert into TBL_SYUMOKU_MASTER (SYUMOKUNO, SYUMOKUMEI, SYUMOKUKANA, KONSEIFLG, KIROKUKUBUN, SYUMOKUKUBUN, PRINTNO) values"
                + " (35001, '10000mロード', 'ﾛｰﾄﾞ', 0, 2, 10, 35001), (35002, '駅伝', 'ｴｷﾃﾞﾝ', 0, 2, 12, 35002), (35003, '十種競技', 'ｼﾞｭｯｼｭ', 1, 4, 8, 35003)");
            Db.Execute("insert into TBL_LAP_MASTER (LAPNO, LAPMEI, LAPKANA, KUBUNFLG, PRINTNO) values"
                + " (35001, '5km', 'ｺﾞｷﾛ', 1, 1), (35002, '10km', 'ｼﾞｯｷﾛ', 1, 2), (35003, '1区', 'ｲｯｸ', 2, 3), (35004, '2区', 'ﾆｸ', 2, 4)");
            Db.Execute("insert into TBL_SYUMOKU_LAP (SYUMOKUNO, LAPNO, ID) values (35001, 35001, 1), (35001, 35002, 2), (35002, 35003, 1), (35002, 35004, 2)");
            Db.Execute("insert into TBL_KONSEI_MASTER (SYUMOKUNO, KONSEINO, ID) values (35003, 8101, 1), (35003, 8102, 2), (35003, 8105, 3), (35003, 8103, 4)");

            string[] events = { "男子10000mロード", "男子駅伝", "男子十種競技" };
            for (int i = 0; i < events.Length; i++)
            {
                Db.Execute("insert into TBL_KYOGI (TAIKAINO, KYOGINO, SYUMOKUNO, SYUBETUNO, SEIBETUNO, KYOGIMEI, KYOGIKANA, KYOGISEISIKI, GATTAIFLG)"
                    + " values (@p0, @p1, @p2, 81, 1, @p3, @p3, @p3, 0)", Meet, 7 + i, 35001 + i, events[i]);
            }
            Heat(7, 0, new[] { 1 }, new[] { 1850.4m });
            Heat(8, 0, new[] { 11, 12 }, new[] { 1501.0m, 1530.0m });
            Heat(9, 8101, new[] { 3, 4 }, new[] { 11.02m, 11.35m });
            Heat(9, 8102, new[] { 4, 3 }, new[] { 760m, 691m });
            Heat(9, 8105, new[] { 3, 4 }, new[] { 1230m, 1180m });
            Heat(9, 8103, new[] { 3, 4 }, new[] { 195m, 190m });
            // Road race laps (SIGINO = LAPNO), ekiden legs (SIGINO 1 start, 2 first relay station,
            // 3 second leg start, 4 finish) and the running order of the teams.
            Db.Execute("insert into TBL_RESSIGI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SIGINO, KIROKU) values"
                + " (@p0, 7, 0, 6, 1, 1, 35001, 920.5), (@p0, 7, 0, 6, 1, 1, 35002, 1850.4),"
                + " (@p0, 8, 0, 6, 1, 1, 1, 0), (@p0, 8, 0, 6, 1, 1, 2, 760), (@p0, 8, 0, 6, 1, 1, 3, 760), (@p0, 8, 0, 6, 1, 1, 4, 1501),"
                + " (@p0, 8, 0, 6, 1, 2, 1, 0), (@p0, 8, 0, 6, 1, 2, 2, 770), (@p0, 8, 0, 6, 1, 2, 3, 770), (@p0, 8, 0, 6, 1, 2, 4, 1530)", Meet);
            Db.Execute("insert into TBL_ORDER (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SOUJUN, KYOGISYANO) values"
                + " (@p0, 8, 0, 6, 1, 1, 1, 1), (@p0, 8, 0, 6, 1, 1, 2, 3), (@p0, 8, 0, 6, 1, 2, 1, 2), (@p0, 8, 0, 6, 1, 2, 2, 4)", Meet);
            // 田中's 100m (+3.0) and 7m60 long jump (+3.5) average over +2.0: the combined standings
            // add his total with his legal-wind jump instead (7m45 at +1.0, scored by the table).
            Db.Execute("update TBL_RESULT set EXTEND1 = case SUBNO when 8101 then '+3.0' else '+3.5' end"
                + " where TAIKAINO = @p0 and KYOGINO = 9 and (SUBNO, LANE) in ((8101, 2), (8102, 1))", Meet);
            Db.Execute("insert into TBL_RESSIGI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SIGINO, KIROKU, EXTEND1) values"
                + " (@p0, 9, 8102, 6, 1, 1, 1, 745, '+1.0'), (@p0, 9, 8102, 6, 1, 1, 2, 760, '+3.5')", Meet);
            Db.Execute("insert into TBL_KONSEI_SYUKEI (TAIKAINO, KYOGINO, KYOGISYANO, JYUNI, TOKUTEN, TOKUTENFLG, RCOMMENT) values"
                + " (@p0, 9, 3, 1, 2650, 0, ''), (@p0, 9, 4, 2, 2480, 0, '')", Meet);
            // Lane infringement (event, round), yellow card (event, part) and protest (event, part,
            // round) marks of athletes.
            Db.Execute("insert into TBL_KYOGISYA_EX (TAIKAINO, KYOGISYANO, EXTEND7, EXTEND8, EXTEND9) values"
                + " (@p0, 1, '1,6', '1,0', ''), (@p0, 2, '', '', '2,0,6')", Meet);

            // What a page does before it prints (PrivateProFile.ReadTempletePath / ReadProFile).
            PrivateProFile.ReadTempletePath = PrimaryGears.TemplatesPath;
            PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);
        }

        public void Dispose()
        {
            Db.Execute("delete from TBL_COMMENT_MASTER where COMMENTNO between 35001 and 35099");
            Db.Execute("delete from TBL_SINSYUTU_COMMENT_MASTER where COMMENTNO between 35001 and 35099");
            Db.Execute("delete from TBL_SYUMOKU_MASTER where SYUMOKUNO between 35001 and 35099");
            Db.Execute("delete from TBL_LAP_MASTER where LAPNO between 35001 and 35099");
            Db.Execute("delete from TBL_SYUMOKU_LAP where SYUMOKUNO between 35001 and 35099");
            Db.Execute("delete from TBL_KONSEI_MASTER where SYUMOKUNO between 35001 and 35099");
        }

        /// <summary>
        /// Each list, printed for one event of the meet (KYOGINO, SUBNO, PRINTTYPE; the PRINT.ini
        /// setting that picks the layout), writes a workbook through the Excel stand-in holding a
        /// name or mark of the data.
        /// </summary>
        [Theory]
        [InlineData("C061102", BaseInfo.prFlgItem.PrintOnly, 3, 0, 2, "", "2m10")]
        [InlineData("C061203", BaseInfo.prFlgItem.ExcelVisible, 2, 0, 2, "", "鈴木 次郎")]
        [InlineData("C061401", BaseInfo.prFlgItem.ExcelVisible, 9, 8101, 2, "RetusuTrack=1", "佐藤 三郎")]
        [InlineData("C061402", BaseInfo.prFlgItem.PrintOnly, 9, 8101, 2, "RetusuTrack=2", "田中 四郎")]
        [InlineData("C061403", BaseInfo.prFlgItem.ExcelVisible, 9, 8101, 2, "RetusuTrack=3", "佐藤 三郎")]
        [InlineData("C061404", BaseInfo.prFlgItem.PrintOnly, 9, 8101, 2, "RetusuTrack=4", "田中 四郎")]
        [InlineData("C061405", BaseInfo.prFlgItem.PrintOnly, 9, 8103, 2, "", "1m95")]
        [InlineData("C061406", BaseInfo.prFlgItem.ExcelVisible, 9, 8102, 2, "", "6m91")]
        [InlineData("C061407", BaseInfo.prFlgItem.PrintOnly, 9, 8105, 2, "", "12m30")]
        [InlineData("C0615", BaseInfo.prFlgItem.ExcelVisible, 7, 0, 2, "", "山田 太郎")]
        [InlineData("C0616", BaseInfo.prFlgItem.PrintOnly, 8, 0, 2, "", "大阪TC")]
        [InlineData("C061801", BaseInfo.prFlgItem.ExcelVisible, 1, 0, 4, "", "山田 太郎")]
        [InlineData("C061802", BaseInfo.prFlgItem.PrintOnly, 4, 0, 4, "", "大阪TC")]
        [InlineData("C061803", BaseInfo.prFlgItem.ExcelVisible, 9, 0, 4, "", "2650")]
        [InlineData("C120101", BaseInfo.prFlgItem.ExcelVisible, 9, 8102, 2, "", "走幅跳  7m45／1.0(922)")]
        [InlineData("C062101", BaseInfo.prFlgItem.PrintOnly, 1, 0, 3, "", "田中 四郎")]
        [InlineData("C062102", BaseInfo.prFlgItem.ExcelVisible, 4, 0, 3, "", "東京陸協")]
        [InlineData("C062103", BaseInfo.prFlgItem.PrintOnly, 8, 0, 3, "", "大阪TC")]
        [InlineData("C062201", BaseInfo.prFlgItem.ExcelVisible, 3, 0, 5, "", "佐藤 三郎")]
        [InlineData("C062202", BaseInfo.prFlgItem.PrintOnly, 2, 0, 5, "RecTop8Distance=1", "鈴木 次郎")]
        [InlineData("C062203", BaseInfo.prFlgItem.ExcelVisible, 2, 0, 5, "RecTop8Distance=2", "山田 太郎")]
        [InlineData("C062204", BaseInfo.prFlgItem.PrintOnly, 5, 0, 5, "RecTop8Throw=1", "田中 四郎")]
        [InlineData("C062205", BaseInfo.prFlgItem.ExcelVisible, 5, 0, 5, "RecTop8Throw=2", "佐藤 三郎")]
        [InlineData("C062221", BaseInfo.prFlgItem.PrintOnly, 2, 0, 8, "", "鈴木 次郎")]
        [InlineData("C062301", BaseInfo.prFlgItem.AllProgram, 0, 0, 0, "", "sheets 28")]
        [InlineData("C062302", BaseInfo.prFlgItem.AllResult, 0, 0, 0, "", "sheets 35")]
        [InlineData("C062401", BaseInfo.prFlgItem.ExcelVisible, 0, 0, 0, "", "山田 太郎")]
        [InlineData("C062402", BaseInfo.prFlgItem.PrintOnly, 0, 0, 0, "", "鈴木 次郎")]
        [InlineData("C062501", BaseInfo.prFlgItem.ExcelVisible, 0, 0, 0, "", "山田 太郎")]
        [InlineData("C062502", BaseInfo.prFlgItem.PrintOnly, 0, 0, 0, "", "山田 太郎")]
        [InlineData("C062503", BaseInfo.prFlgItem.ExcelVisible, 0, 0, 0, "", "鈴木 次郎")]
        public void ListPrintsTheEvent(string report, BaseInfo.prFlgItem output, int kyogino, int subno, int printType, string setting, string expected)
        {
            string text = Print(report, output, kyogino, subno, printType, setting);

            Assert.Contains(expected, text);
        }

        /// <summary>
        /// A result list asked for from the calendar tab (rows with their heat) prints only the
        /// heats chosen: the selection is filtered by round and heat for the Calendar form.
        /// </summary>
        [Fact]
        public void CalendarResultListPrintsOnlyTheHeatChosen()
        {
            Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI, SYOSYU, BASYO, ROLLCALLFLG, KYOGIFLG) values (@p0, 2, 0, 6, 2, '1300', '1230', '1', 1, 1)", Meet);
            Db.Execute("insert into TBL_LANE (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU) values (@p0, 2, 0, 6, 2, 1, 1, 1)", Meet);
            Db.Execute("insert into TBL_RESULT (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KIROKU, JYUNI, RANK, PLUS, RCOMMENT) values (@p0, 2, 0, 6, 2, 1, 700, 1, 1, 0, '')", Meet);

            C06Parameter selection = UtilityEfmlPrintingATests.Selection(Meet, BaseInfo.PrintingForm.Calendar, BaseInfo.prFlgItem.ExcelVisible, 2, 2, 0, 2);
            string text = UtilityEfmlTests.Text(UtilityEfmlTests.Print(selection, "061200").Workbook);

            Assert.Contains("山田 太郎", text);
            Assert.DoesNotContain("鈴木 次郎", text);
        }

        /// <summary>
        /// A heat of a combined event that is not run yet (no marks, not finished) prints in the
        /// entry layout, lane first, without ranks or points.
        /// </summary>
        [Fact]
        public void CombinedHeatNotRunYetPrintsTheEntryLayout()
        {
            Db.Execute("update TBL_KUMI set KYOGIFLG = 0 where TAIKAINO = @p0 and KYOGINO = 9 and SUBNO = 8101", Meet);
            Db.Execute("update TBL_RESULT set KIROKU = 0, JYUNI = 0 where TAIKAINO = @p0 and KYOGINO = 9 and SUBNO = 8101", Meet);

            string text = Print("C061402", BaseInfo.prFlgItem.PrintOnly, 9, 8101, 2, "RetusuTrack=2");

            Assert.StartsWith("ﾚｰﾝ", Assert.Single(text.Split('\n'), line => line.Contains("ﾅﾝﾊﾞｰ")));
        }

        /// <summary>
        /// The result list of a throwing event goes to the distance result layout (C061203, which
        /// ParamKyogi and C061407 name as C061303).
        /// </summary>
        [Fact]
        public void ThrowingResultListPrintsThroughTheDistanceLayout()
        {
            C06Parameter selection = UtilityEfmlPrintingATests.Selection(Meet, BaseInfo.PrintingForm.Competition, BaseInfo.prFlgItem.PrintOnly, 2, 5, 0);
            string text = UtilityEfmlTests.Text(UtilityEfmlTests.Print(selection, "061200").Workbook);

            Assert.Contains("男子砲丸投", text);
            Assert.Contains("15m20", text);
        }

        /// <summary>
        /// The ranking list of a road race ranks the runners of all its heats by their times.
        /// </summary>
        [Fact]
        public void RoadRaceRankingListRanksTheHeatsByTime()
        {
            Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI, SYOSYU, BASYO, ROLLCALLFLG, KYOGIFLG) values (@p0, 7, 0, 6, 2, '1000', '0930', '1', 1, 1)", Meet);
            Db.Execute("insert into TBL_LANE (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU) values (@p0, 7, 0, 6, 2, 1, 2, 1)", Meet);
            Db.Execute("insert into TBL_RESULT (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KIROKU, JYUNI, RANK, PLUS, RCOMMENT) values (@p0, 7, 0, 6, 2, 1, 1800.2, 1, 1, 0, '')", Meet);

            C06Parameter selection = UtilityEfmlPrintingATests.Selection(Meet, BaseInfo.PrintingForm.Competition, BaseInfo.prFlgItem.ExcelVisible, 4, 7, 0);
            ISheet sheet = UtilityEfmlTests.Print(selection, "061801");

            // The rank is in column A, the name in column E.
            Func<string, string> rank = name => sheet.Cast<IRow>().First(r => r.GetCell(4) != null && r.GetCell(4).ToString().StartsWith(name)).GetCell(0).ToString();
            Assert.Equal("1", rank("鈴木 次郎"));
            Assert.Equal("2", rank("山田 太郎"));
        }

        /// <summary>
        /// The yellow-card list lists every athlete, also beyond the rows of its template.
        /// </summary>
        [Fact]
        public void YellowCardListListsEveryAthleteOfALargeMeet()
        {
            Db.Execute("insert into TBL_KYOGISYA (TAIKAINO, KYOGISYANO, SYOZOKUNO1, NUMBER1, NUMBER2, KYOGISYAMEI, KYOGISYAFLG)"
                + " select @p0, n, 1, '', n, '選手' || n, 0 from generate_series(1001, 1080) n", Meet);
            Db.Execute("insert into TBL_KYOGISYA_EX (TAIKAINO, KYOGISYANO, EXTEND8) select @p0, n, '1,0' from generate_series(1001, 1080) n", Meet);
            Db.Execute("insert into TBL_KYOGISYA_SANKAKYOGI (TAIKAINO, KYOGINO, KYOGISYANO, KIROKUFLG, OPENFLG) select @p0, 1, n, 2, 0 from generate_series(1001, 1080) n", Meet);

            string text = Print("C062502", BaseInfo.prFlgItem.PrintOnly, 0, 0, 0, "");

            Assert.Contains("選手1001", text);
            Assert.Contains("選手1080", text);
        }

        /// <summary>
        /// Prints the report through MakeExcelIFClass as its page asks for it, and gives the text
        /// of the workbook it wrote: C0623xx the all-events workbook saved from its template
        /// (AllOutputFileSaved, into a folder of the test), C0624xx for the affiliation (home
        /// region) chosen, C0625xx for the meet, the others for the final of one event (PRINTTYPE,
        /// with PRINT.ini's setting that picks the layout); C120101 is the combined-event
        /// standings (results layout, MixedTotaleFlg 2) printed before the result list of a part.
        /// </summary>
        private static string Print(string report, BaseInfo.prFlgItem output, int kyogino, int subno, int printType, string setting)
        {
            if (report.StartsWith("C0623"))
            {
                string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "UtilityEfmlPrintingBTests", Guid.NewGuid().ToString("N"))).FullName;
                C06Parameter template = new C06Parameter(BaseInfo.PrintingForm.AllProgramResultTemplate) { AllProgramResultFileName = report + ".xls", AllProgramResultSavePath = folder, prflg = output };
                new MakeExcelIFClass().AllOutputFileSaved(template);
                string book = UtilityEfmlTests.Text(UtilityEfmlTests.Open(Assert.Single(Directory.GetFiles(folder))).Workbook);
                Directory.Delete(folder, true);
                return book;
            }
            BaseInfo parameters;
            if (report.StartsWith("C0624"))
            {
                DataTable list = new DataTable();
                list.Columns.Add(report == "C062401" ? "SYOZOKUNO" : "SYOZOKUTINO");
                list.Rows.Add(report == "C062401" ? 1 : 82);
                DataSet set = new DataSet();
                set.Tables.Add(list);
                parameters = report == "C062401" ? (BaseInfo)new C062401 { TAIKAINO = Meet, ResultSet = set } : new C062402 { TAIKAINO = Meet, ResultSet = set };
            }
            else if (report.StartsWith("C0625"))
            {
                parameters = report == "C062501" ? new C062501 { TAIKAINO = Meet } : report == "C062502" ? (BaseInfo)new C062502 { TAIKAINO = Meet } : new C062503 { TAIKAINO = Meet };
            }
            else
            {
                UtilityEfmlPrintingATests.Choose(setting);
                C06Parameter selection = UtilityEfmlPrintingATests.Selection(Meet, BaseInfo.PrintingForm.Competition, output, printType, kyogino, subno);
                if (report == "C120101")
                {
                    selection.MixedTotaleFlg = 2;
                }
                parameters = selection;
            }
            parameters.prflg = output;
            return UtilityEfmlTests.Text(UtilityEfmlTests.Print(parameters, UtilityEfmlPrintingATests.Book(report)).Workbook);
        }

        private static void Heat(int kyogino, int subno, int[] competitors, decimal[] marks)
        {
            Db.Execute("insert into TBL_ROUND (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, KUMISUU, KUMINONINZUU, HIDUKE, KAISI, SYOSYU, TYAKUDORI, PLUS, BASYO, KUMIWAKEFLG, ROLLCALLFLG, KYOGIFLG, KAISILANE, LANESUU)"
                + " values (@p0, @p1, @p2, 6, '決勝', 1, 8, '20261011', '0900', '0830', 0, 0, '1', 2, 1, 1, 1, 8)", Meet, kyogino, subno);
            Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI, SYOSYU, BASYO, ROLLCALLFLG, KYOGIFLG)"
                + " values (@p0, @p1, @p2, 6, 1, '0900', '0830', '1', 1, 1)", Meet, kyogino, subno);
            for (int i = 0; i < competitors.Length; i++)
            {
                Db.Execute("insert into TBL_KYOGISYA_SANKAKYOGI (TAIKAINO, KYOGINO, KYOGISYANO, KIROKU, KIROKUFLG, OPENFLG) values (@p0, @p1, @p2, 0, 2, 0) on conflict do nothing",
                    Meet, kyogino, competitors[i]);
                Db.Execute("insert into TBL_LANE (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU) values (@p0, @p1, @p2, 6, 1, @p3, @p4, 1)",
                    Meet, kyogino, subno, i + 1, competitors[i]);
                Db.Execute("insert into TBL_RESULT (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KIROKU, JYUNI, RANK, PLUS, RCOMMENT, EXTEND3) values (@p0, @p1, @p2, 6, 1, @p3, @p4, @p3, @p3, 0, '', @p5)",
                    Meet, kyogino, subno, i + 1, marks[i], (900 - i * 50).ToString());
            }
        }
    }
}
