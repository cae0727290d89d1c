using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// The programme and result lists of 009 Printing (C0601xx-C0610xx) on the small meet of
    /// MeetData, run the way ParamKyogi runs them for one event. Meet 340; comment and advancing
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
            PrivateProFile.ReadProfileByKyogikai();
        }

        public void Dispose()
        {
            Db.Execute("delete from TBL_COMMENT_MASTER where COMMENTNO between 34001 and 34099");
            Db.Execute("delete from TBL_SINSYUTU_COMMENT_MASTER where COMMENTNO between 34001 and 34099");
            Db.Execute("delete from TBL_SYUMOKU_MASTER where SYUMOKUNO between 34001 and 34099");
            Db.Execute("delete from TBL_KONSEI_MASTER where SYUMOKUNO between 34001 and 34099");
        }

        [Theory]
        [InlineData("C060101", BaseInfo.prFlgItem.ExcelVisible, 1, 0, 1, "山田 太郎")]
        [InlineData("C060102", BaseInfo.prFlgItem.PrintOnly, 1, 0, 1, "鈴木 次郎")]
        [InlineData("C060103", BaseInfo.prFlgItem.ExcelVisible, 1, 0, 1, "佐藤 三郎")]
        [InlineData("C060104", BaseInfo.prFlgItem.PrintOnly, 1, 0, 1, "田中 四郎")]
        [InlineData("C060201", BaseInfo.prFlgItem.ExcelVisible, 4, 0, 1, "東京陸協")]
        [InlineData("C060202", BaseInfo.prFlgItem.PrintOnly, 4, 0, 1, "大阪TC")]
        [InlineData("C060203", BaseInfo.prFlgItem.ExcelVisible, 4, 0, 1, "東京陸協")]
        [InlineData("C060204", BaseInfo.prFlgItem.PrintOnly, 4, 0, 1, "大阪TC")]
        [InlineData("C060302", BaseInfo.prFlgItem.PrintOnly, 3, 0, 1, "佐藤 三郎")]
        [InlineData("C060403", BaseInfo.prFlgItem.ExcelVisible, 2, 0, 1, "鈴木 次郎")]
        [InlineData("C060503", BaseInfo.prFlgItem.PrintOnly, 5, 0, 1, "田中 四郎")]
        [InlineData("C060601", BaseInfo.prFlgItem.PrintOnly, 7, 8101, 1, "山田 太郎")]
        [InlineData("C060602", BaseInfo.prFlgItem.ExcelVisible, 7, 8101, 1, "鈴木 次郎")]
        [InlineData("C060603", BaseInfo.prFlgItem.PrintOnly, 7, 8101, 1, "佐藤 三郎")]
        [InlineData("C060604", BaseInfo.prFlgItem.ExcelVisible, 7, 8101, 1, "田中 四郎")]
        [InlineData("C060605", BaseInfo.prFlgItem.ExcelVisible, 7, 8103, 1, "田中 四郎")]
        [InlineData("C060606", BaseInfo.prFlgItem.PrintOnly, 7, 8102, 1, "鈴木 次郎")]
        [InlineData("C060607", BaseInfo.prFlgItem.ExcelVisible, 7, 8105, 1, "佐藤 三郎")]
        [InlineData("C060701", BaseInfo.prFlgItem.PrintOnly, 8, 0, 1, "山田 太郎")]
        [InlineData("C060702", BaseInfo.prFlgItem.ExcelVisible, 9, 0, 1, "大阪TC")]
        [InlineData("C060901", BaseInfo.prFlgItem.ExcelVisible, 1, 0, 2, "山田 太郎")]
        [InlineData("C060902", BaseInfo.prFlgItem.PrintOnly, 1, 0, 2, "鈴木 次郎")]
        [InlineData("C060903", BaseInfo.prFlgItem.ExcelVisible, 1, 0, 2, "佐藤 三郎")]
        [InlineData("C060904", BaseInfo.prFlgItem.PrintOnly, 1, 0, 2, "田中 四郎")]
        [InlineData("C061001", BaseInfo.prFlgItem.ExcelVisible, 4, 0, 2, "東京陸協")]
        [InlineData("C061002", BaseInfo.prFlgItem.PrintOnly, 4, 0, 2, "大阪TC")]
        [InlineData("C061003", BaseInfo.prFlgItem.ExcelVisible, 4, 0, 2, "東京陸協")]
        [InlineData("C061004", BaseInfo.prFlgItem.PrintOnly, 4, 0, 2, "大阪TC")]
        [InlineData("C061005", BaseInfo.prFlgItem.ExcelVisible, 4, 0, 2, "東京陸協")]
        public void ListPrintsTheEvent(string report, BaseInfo.prFlgItem output, int kyogino, int subno, int printType, string expected)
        {
            Assert.Contains(expected, Print(report, output, kyogino, subno, printType));
        }

        [Fact]
        public void ExcelButtonAlsoSavesTheListUnderTheEventsNameInTheExcelFolder()
        {
            // The page's Excel button passes ExcelVisible with PRINT.ini's Excel folder: the list
            // is shown and saved there as <sex><category><event><part>_<event name>_<list>.xls.
            string folder = Path.Combine(Path.GetTempPath(), "UtilityEfmlPrintingATests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);

            Print("C060901", BaseInfo.prFlgItem.ExcelVisible, 1, 0, 2, folder);

            string saved = Path.Combine(folder, "100100100_男子100m_リザルトリスト.xls");
            Assert.True(File.Exists(saved), string.Join(", ", Directory.GetFiles(folder)));
            using (FileStream stream = File.OpenRead(saved))
            {
                Assert.Equal("男子100m", new HSSFWorkbook(stream).GetSheetAt(0).GetRow(0).GetCell(0).StringCellValue);
            }
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Runs the list the way ParamKyogi does for one event (all of its rounds, one workbook per
        /// event) and gives the text of the workbook the Excel stand-in wrote: shown (output folder)
        /// or printed (print folder).
        /// </summary>
        private static string Print(string report, BaseInfo.prFlgItem output, int kyogino, int subno, int printType, string excelFolder = null)
        {
            string key = output == BaseInfo.prFlgItem.PrintOnly ? "PrintFolder" : "OutputFolder";
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PrimaryGears.PrintSettings["ExcelStandIn"][key].Value.Replace('\\', '/'));
            string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];

            Type type = typeof(BaseInfo).Assembly.GetType("MiteVio.DRADEBEX.UtilityEfml.Printing." + report + "EXECUTE", true);
            BaseInfo execute = (BaseInfo)Activator.CreateInstance(type, true);
            execute.prflg = output;
            Set(execute, "TAIKAINO", Meet);
            Set(execute, "KYOGINO", kyogino);
            Set(execute, "SUBNO", subno);
            Set(execute, "OutputForm", BaseInfo.PrintingForm.Competition);
            Set(execute, "RowFilter0", "(ROUNDNO = 6)");
            Set(execute, "PrintType", printType);
            execute.ExcelOutputSavePath = excelFolder;
            try
            {
                type.GetMethod("EXECUTE", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(execute, null);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }

            string written = Assert.Single(Directory.GetFiles(folder).Except(before));
            StringBuilder text = new StringBuilder();
            using (FileStream stream = File.OpenRead(written))
            {
                HSSFWorkbook book = new HSSFWorkbook(stream);
                for (int s = 0; s < book.NumberOfSheets; s++)
                {
                    foreach (IRow row in book.GetSheetAt(s))
                    {
                        text.AppendLine(string.Join("\t", row.Cells.Select(c => c.ToString())));
                    }
                }
            }
            File.Delete(written);
            return text.ToString();
        }

        private static void Set(object target, string name, object value)
        {
            target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value, null);
        }
    }
}
