using System;
using System.Data;
using System.IO;
using System.Linq;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Printing;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using NPOI.HSSF.UserModel;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// The programme and result lists of 009 Printing (C0601xx-C0610xx) on the small meet of
    /// MeetData, printed for one event through MakeExcelIFClass.Output as the printing page asks
    /// for them. Meet 340; comment and advancing
    /// comment master rows 34001-34099.
    /// </summary>
    public class UtilityEfmlPrintingATests : IDisposable
    {
        private const int Meet = 340;

        public UtilityEfmlPrintingATests()
        {
            MeetData.Make(Meet);
            this.Dispose();
            Db.Execute("insert into TBL_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, COMMENTMEI, BUNRUI, UTIWAKE, PRINTNO) values"
                + " (34001, 'DNS', '欠場', '2', 0, 34001), (34002, 'DQ', '失格', '3', 0, 34002)");
            Db.Execute("insert into TBL_SINSYUTU_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, COMMENTIMI, PRINTNO) values (34001, 'Q', '着順で通過', 34001), (34002, 'q', '記録で通過', 34002)");

            // A combined event (7: parts 100m, long jump, shot put, high jump as SUBNO 8101, 8102,
            // 8105, 8103), a road race (8) and an ekiden (9, the two teams), one final heat each, on
            // event masters 34001-34003.
            Db.Execute("insert into TBL_SYUMOKU_MASTER (SYUMOKUNO, SYUMOKUMEI, KONSEIFLG, KIROKUKUBUN, SYUMOKUKUBUN, PRINTNO) values"
                + " (34001, '四種競技', 1, 4, 8, 34001), (34002, 'ハーフマラソン', 0, 2, 10, 34002), (34003, '駅伝', 0, 2, 12, 34003)");
            Db.Execute("insert into TBL_KONSEI_MASTER (SYUMOKUNO, KONSEINO, ID) values (34001, 8101, 1), (34001, 8102, 2), (34001, 8105, 3), (34001, 8103, 4)");
            int[][] events = { new[] { 7, 34001, 8101 }, new[] { 7, 34001, 8102 }, new[] { 7, 34001, 8105 }, new[] { 7, 34001, 8103 }, new[] { 8, 34002, 0 }, new[] { 9, 34003, 0 } };
            foreach (int[] e in events)
            {
                Db.Execute("insert into TBL_KYOGI (TAIKAINO, KYOGINO, SYUMOKUNO, SYUBETUNO, SEIBETUNO, KYOGIMEI, GATTAIFLG) values (@p0, @p1, @p2, 81, 1, @p3, 0) on conflict do nothing",
                    Meet, e[0], e[1], e[0] == 7 ? "男子四種競技" : e[0] == 8 ? "男子ハーフマラソン" : "男子駅伝");
                Db.Execute("insert into TBL_ROUND (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, KUMISUU, HIDUKE, KAISI, KAISILANE, LANESUU) values (@p0, @p1, @p2, 6, '決勝', 1, '20261011', '0900', 1, 8)", Meet, e[0], e[2]);
                Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI) values (@p0, @p1, @p2, 6, 1, '0900')", Meet, e[0], e[2]);
                int[] competitors = e[0] == 9 ? new[] { 11, 12 } : new[] { 1, 2, 3, 4 };
                for (int i = 0; i < competitors.Length; i++)
                {
                    decimal mark = (e[0] == 8 ? 3900m : e[0] == 9 ? 7800m : e[2] == 8101 ? 11.0m : 7.0m) + i;
                    Db.Execute("insert into TBL_KYOGISYA_SANKAKYOGI (TAIKAINO, KYOGINO, KYOGISYANO, KIROKUFLG, OPENFLG) values (@p0, @p1, @p2, 2, 0) on conflict do nothing", Meet, e[0], competitors[i]);
                    Db.Execute("insert into TBL_LANE (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU) values (@p0, @p1, @p2, 6, 1, @p3, @p4, 1)", Meet, e[0], e[2], i + 1, competitors[i]);
                    Db.Execute("insert into TBL_RESULT (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KIROKU, JYUNI) values (@p0, @p1, @p2, 6, 1, @p3, @p4, @p3)", Meet, e[0], e[2], i + 1, mark);
                }
            }

            // What a page does before it prints (PrivateProFile.ReadTempletePath / ReadProFile).
            PrivateProFile.ReadTempletePath = PrimaryGears.TemplatesPath;
            PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);
        }

        public void Dispose()
        {
            Db.Execute("delete from TBL_COMMENT_MASTER where COMMENTNO between 34001 and 34099");
            Db.Execute("delete from TBL_SINSYUTU_COMMENT_MASTER where COMMENTNO between 34001 and 34099");
            Db.Execute("delete from TBL_SYUMOKU_MASTER where SYUMOKUNO between 34001 and 34099");
            Db.Execute("delete from TBL_KONSEI_MASTER where SYUMOKUNO between 34001 and 34099");
        }

        [Theory]
        [InlineData("C060101", BaseInfo.prFlgItem.ExcelVisible, 1, 0, 1, "RetusuTrack=1", "山田 太郎")]
        [InlineData("C060102", BaseInfo.prFlgItem.PrintOnly, 1, 0, 1, "RetusuTrack=2", "鈴木 次郎")]
        [InlineData("C060103", BaseInfo.prFlgItem.ExcelVisible, 1, 0, 1, "RetusuTrack=3", "佐藤 三郎")]
        [InlineData("C060104", BaseInfo.prFlgItem.PrintOnly, 1, 0, 1, "RetusuTrack=4", "田中 四郎")]
        [InlineData("C060201", BaseInfo.prFlgItem.ExcelVisible, 4, 0, 1, "RetusuRelay=1", "東京陸協")]
        [InlineData("C060202", BaseInfo.prFlgItem.PrintOnly, 4, 0, 1, "RetusuRelay=2", "大阪TC")]
        [InlineData("C060203", BaseInfo.prFlgItem.ExcelVisible, 4, 0, 1, "RetusuRelay=3", "東京陸協")]
        [InlineData("C060204", BaseInfo.prFlgItem.PrintOnly, 4, 0, 1, "RetusuRelay=4", "大阪TC")]
        [InlineData("C060302", BaseInfo.prFlgItem.PrintOnly, 3, 0, 1, "", "佐藤 三郎")]
        [InlineData("C060403", BaseInfo.prFlgItem.ExcelVisible, 2, 0, 1, "", "鈴木 次郎")]
        [InlineData("C060503", BaseInfo.prFlgItem.PrintOnly, 5, 0, 1, "", "田中 四郎")]
        [InlineData("C060601", BaseInfo.prFlgItem.PrintOnly, 7, 8101, 1, "RetusuTrack=1", "山田 太郎")]
        [InlineData("C060602", BaseInfo.prFlgItem.ExcelVisible, 7, 8101, 1, "RetusuTrack=2", "鈴木 次郎")]
        [InlineData("C060603", BaseInfo.prFlgItem.PrintOnly, 7, 8101, 1, "RetusuTrack=3", "佐藤 三郎")]
        [InlineData("C060604", BaseInfo.prFlgItem.ExcelVisible, 7, 8101, 1, "RetusuTrack=4", "田中 四郎")]
        [InlineData("C060605", BaseInfo.prFlgItem.ExcelVisible, 7, 8103, 1, "", "田中 四郎")]
        [InlineData("C060606", BaseInfo.prFlgItem.PrintOnly, 7, 8102, 1, "", "鈴木 次郎")]
        [InlineData("C060607", BaseInfo.prFlgItem.ExcelVisible, 7, 8105, 1, "", "佐藤 三郎")]
        [InlineData("C060701", BaseInfo.prFlgItem.PrintOnly, 8, 0, 1, "", "山田 太郎")]
        [InlineData("C060702", BaseInfo.prFlgItem.ExcelVisible, 9, 0, 1, "", "大阪TC")]
        [InlineData("C060901", BaseInfo.prFlgItem.ExcelVisible, 1, 0, 2, "RetusuTrack=1", "山田 太郎")]
        [InlineData("C060902", BaseInfo.prFlgItem.PrintOnly, 1, 0, 2, "RetusuTrack=2", "鈴木 次郎")]
        [InlineData("C060903", BaseInfo.prFlgItem.ExcelVisible, 1, 0, 2, "RetusuTrack=3", "佐藤 三郎")]
        [InlineData("C060904", BaseInfo.prFlgItem.PrintOnly, 1, 0, 2, "RetusuTrack=4", "田中 四郎")]
        [InlineData("C061001", BaseInfo.prFlgItem.ExcelVisible, 4, 0, 2, "RetusuRelay=1", "東京陸協")]
        [InlineData("C061002", BaseInfo.prFlgItem.PrintOnly, 4, 0, 2, "RetusuRelay=2", "大阪TC")]
        [InlineData("C061003", BaseInfo.prFlgItem.ExcelVisible, 4, 0, 2, "RetusuRelay=3", "東京陸協")]
        [InlineData("C061004", BaseInfo.prFlgItem.PrintOnly, 4, 0, 2, "", "大阪TC")]
        [InlineData("C061005", BaseInfo.prFlgItem.ExcelVisible, 4, 0, 2, "RelayTokusyuResult=1", "東京陸協")]
        public void ListPrintsTheEvent(string report, BaseInfo.prFlgItem output, int kyogino, int subno, int printType, string setting, string expected)
        {
            Assert.Contains(expected, Print(report, output, kyogino, subno, printType, setting));
        }

        [Fact]
        public void ExcelButtonAlsoSavesTheListUnderTheEventsNameInTheExcelFolder()
        {
            // The page's Excel button passes ExcelVisible with PRINT.ini's Excel folder: the list
            // is shown and saved there as <sex><category><event><part>_<event name>_<list>.xls.
            string folder = Path.Combine(Path.GetTempPath(), "UtilityEfmlPrintingATests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);

            Print("C060901", BaseInfo.prFlgItem.ExcelVisible, 1, 0, 2, "", folder);

            string saved = Path.Combine(folder, "100100100_男子100m_リザルトリスト.xls");
            Assert.True(File.Exists(saved), string.Join(", ", Directory.GetFiles(folder)));
            using (FileStream stream = File.OpenRead(saved))
            {
                Assert.Equal("男子100m", new HSSFWorkbook(stream).GetSheetAt(0).GetRow(0).GetCell(0).StringCellValue);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CalendarJumpProgrammePrintsEveryHeatOfTheRound()
        {
            // 佐藤 (lane 4 of the long jump) jumps in a second heat; the calendar tab prints both.
            Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI) values (@p0, 2, 0, 6, 2, '1300')", Meet);
            foreach (string table in new[] { "TBL_LANE", "TBL_RESULT", "TBL_ORDER", "TBL_RESSIGI" })
            {
                Db.Execute("update " + table + " set KUMINO = 2 where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 4", Meet);
            }
            DataTable heats = new DataTable();
            foreach (string column in new[] { "TAIKAINO", "KYOGINO", "SUBNO", "ROUNDNO", "KUMINO", "LAPNO", "PRINTTYPE" })
            {
                heats.Columns.Add(column);
            }
            heats.Rows.Add(Meet, 2, 0, 6, 1, 0, 1);
            heats.Rows.Add(Meet, 2, 0, 6, 2, 0, 1);
            DataSet set = new DataSet();
            set.Tables.Add(heats);
            C06Parameter selection = new C06Parameter(BaseInfo.PrintingForm.Calendar) { ResultSet = set, prflg = BaseInfo.prFlgItem.PrintOnly };

            string text = UtilityEfmlTests.Text(UtilityEfmlTests.Print(selection, Book("C060403")).Workbook);

            Assert.Contains("山田 太郎", text);
            Assert.Contains("佐藤 三郎", text);
        }

        [Fact]
        public void RelayProgrammeDrawsABlankBlockForEveryEmptyLaneBetweenTeams()
        {
            // 大阪TC moves from lane 2 to lane 4: lanes 2 and 3 between the teams are empty.
            foreach (string table in new[] { "TBL_LANE", "TBL_RESULT", "TBL_ORDER" })
            {
                Db.Execute("update " + table + " set LANE = 4 where TAIKAINO = @p0 and KYOGINO = 4 and LANE = 2", Meet);
            }

            string text = Print("C060204", BaseInfo.prFlgItem.PrintOnly, 4, 0, 1, "RetusuRelay=4");

            Assert.Contains("2ﾚｰﾝ", text);
            Assert.Contains("3ﾚｰﾝ", text);
        }

        /// <summary>
        /// Prints the list as the page's by-event tab does (the rounds of one event, and the list
        /// kind, in the selection it passes to MakeExcelIFClass.Output), with PRINT.ini's setting
        /// that picks the layout (name=value), and gives the text of the workbook named by the list.
        /// </summary>
        private static string Print(string report, BaseInfo.prFlgItem output, int kyogino, int subno, int printType, string setting, string excelFolder = null)
        {
            Choose(setting);
            C06Parameter parameters = Selection(Meet, BaseInfo.PrintingForm.Competition, output, printType, kyogino, subno);
            parameters.ExcelOutputSavePath = excelFolder;
            Action run = () => new MakeExcelIFClass().Output(parameters);
            if (report == "C061004")
            {
                // Nothing dispatches to this layout (RetusuRelay 4 prints C061003 without kana):
                // it runs as ParamKyogi runs the other relay result lists.
                run = () =>
                {
                    PrivateProFile.ReadProfileByKyogikai();
                    new C061004EXECUTE { prflg = output, TAIKAINO = Meet, KYOGINO = kyogino, SUBNO = subno, OutputForm = BaseInfo.PrintingForm.Competition, RowFilter0 = "(ROUNDNO = 6)", PrintType = printType }.EXECUTE();
                };
            }
            return UtilityEfmlTests.Text(UtilityEfmlTests.Written(output, run, Book(report)).Workbook);
        }

        /// <summary>
        /// The printing page's selection of the final (round 6) of an event of the meet: TAIKAINO,
        /// KYOGINO, SUBNO, ROUNDNO and PRINTTYPE (1 programme, 2 results, 3 roll call, 4 ranking,
        /// 5 record sheet, 8 wind sheet); from the calendar tab with the heat and lap (0: none) too.
        /// </summary>
        internal static C06Parameter Selection(int meet, BaseInfo.PrintingForm form, BaseInfo.prFlgItem output, int printType, int kyogino, int subno, int kumino = 1)
        {
            DataTable rows = new DataTable();
            foreach (string column in form == BaseInfo.PrintingForm.Calendar
                ? new[] { "TAIKAINO", "KYOGINO", "SUBNO", "ROUNDNO", "KUMINO", "LAPNO", "PRINTTYPE" }
                : new[] { "TAIKAINO", "KYOGINO", "SUBNO", "ROUNDNO", "PRINTTYPE" })
            {
                rows.Columns.Add(column);
            }
            rows.Rows.Add(form == BaseInfo.PrintingForm.Calendar
                ? new object[] { meet, kyogino, subno, 6, kumino, 0, printType }
                : new object[] { meet, kyogino, subno, 6, printType });
            DataSet set = new DataSet();
            set.Tables.Add(rows);
            return new C06Parameter(form) { ResultSet = set, prflg = output };
        }

        /// <summary>
        /// Sets the PRINT.ini setting (name=value; none if empty) as the settings page does.
        /// </summary>
        internal static void Choose(string setting)
        {
            if (setting.Length > 0)
            {
                PrivateProFile.UpdateProFile(setting.Split('=')[0], setting.Split('=')[1]);
            }
        }

        /// <summary>
        /// The number the list's workbook is named by (its template's; 060300 for C060302, ...).
        /// </summary>
        internal static string Book(string report)
        {
            string number = report.Substring(1);
            return new[] { "C060302", "C060403", "C060503", "C061102", "C061203", "C062401", "C062402" }.Contains(report)
                ? number.Substring(0, 4) + "00" : number;
        }
    }
}
