using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Printing;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// The result, ranking, roll-call and record-sheet lists of 009 Printing (C0611xx-C0622xx, run
    /// the way ParamKyogi runs them for one event) and its own reports C0623xx-C0625xx (run the
    /// way MakeExcelIFClass runs them), on the small meet of MeetData. Meet 350; master rows of
    /// these tests (events, laps, comments) 35001-35099.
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
            Heat(9, 8102, new[] { 3, 4 }, new[] { 691m, 655m });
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
            Db.Execute("insert into TBL_KONSEI_SYUKEI (TAIKAINO, KYOGINO, KYOGISYANO, JYUNI, TOKUTEN, TOKUTENFLG, RCOMMENT) values"
                + " (@p0, 9, 3, 1, 2650, 0, ''), (@p0, 9, 4, 2, 2480, 0, '')", Meet);
            // Lane infringement (event, round), yellow card (event, part) and protest (event, part,
            // round) marks of athletes.
            Db.Execute("insert into TBL_KYOGISYA_EX (TAIKAINO, KYOGISYANO, EXTEND7, EXTEND8, EXTEND9) values"
                + " (@p0, 1, '1,6', '1,0', ''), (@p0, 2, '', '', '2,0,6')", Meet);

            // What a page does before it prints (PrivateProFile.ReadTempletePath / ReadProFile).
            PrivateProFile.ReadTempletePath = PrimaryGears.TemplatesPath;
            PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);
            PrivateProFile.ReadProfileByKyogikai();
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
        /// Each list, run for one event of the meet (KYOGINO, SUBNO; results PRINTTYPE 2), writes a
        /// workbook through the Excel stand-in holding a name or mark of the data.
        /// </summary>
        [Theory]
        [InlineData("C061102", BaseInfo.prFlgItem.PrintOnly, 3, 0, "2m10")]
        [InlineData("C061203", BaseInfo.prFlgItem.ExcelVisible, 2, 0, "鈴木 次郎")]
        [InlineData("C061203", BaseInfo.prFlgItem.PrintOnly, 5, 0, "田中 四郎")]
        [InlineData("C061401", BaseInfo.prFlgItem.ExcelVisible, 9, 8101, "佐藤 三郎")]
        [InlineData("C061402", BaseInfo.prFlgItem.PrintOnly, 9, 8101, "田中 四郎")]
        [InlineData("C061403", BaseInfo.prFlgItem.ExcelVisible, 9, 8101, "佐藤 三郎")]
        [InlineData("C061404", BaseInfo.prFlgItem.PrintOnly, 9, 8101, "田中 四郎")]
        [InlineData("C061405", BaseInfo.prFlgItem.PrintOnly, 9, 8103, "1m95")]
        [InlineData("C061406", BaseInfo.prFlgItem.ExcelVisible, 9, 8102, "6m91")]
        [InlineData("C061407", BaseInfo.prFlgItem.PrintOnly, 9, 8105, "12m30")]
        [InlineData("C0615", BaseInfo.prFlgItem.ExcelVisible, 7, 0, "山田 太郎")]
        [InlineData("C0616", BaseInfo.prFlgItem.PrintOnly, 8, 0, "大阪TC")]
        [InlineData("C061801", BaseInfo.prFlgItem.ExcelVisible, 1, 0, "山田 太郎")]
        [InlineData("C061802", BaseInfo.prFlgItem.PrintOnly, 4, 0, "大阪TC")]
        [InlineData("C061803", BaseInfo.prFlgItem.ExcelVisible, 9, 0, "2650")]
        [InlineData("C062101", BaseInfo.prFlgItem.PrintOnly, 1, 0, "田中 四郎")]
        [InlineData("C062102", BaseInfo.prFlgItem.ExcelVisible, 4, 0, "東京陸協")]
        [InlineData("C062103", BaseInfo.prFlgItem.PrintOnly, 8, 0, "大阪TC")]
        [InlineData("C062201", BaseInfo.prFlgItem.ExcelVisible, 3, 0, "佐藤 三郎")]
        [InlineData("C062202", BaseInfo.prFlgItem.PrintOnly, 2, 0, "鈴木 次郎")]
        [InlineData("C062203", BaseInfo.prFlgItem.ExcelVisible, 2, 0, "山田 太郎")]
        [InlineData("C062204", BaseInfo.prFlgItem.PrintOnly, 5, 0, "田中 四郎")]
        [InlineData("C062205", BaseInfo.prFlgItem.ExcelVisible, 5, 0, "佐藤 三郎")]
        [InlineData("C062221", BaseInfo.prFlgItem.PrintOnly, 2, 0, "鈴木 次郎")]
        [InlineData("C062301", BaseInfo.prFlgItem.AllProgram, 0, 0, "sheets 28")]
        [InlineData("C062302", BaseInfo.prFlgItem.AllResult, 0, 0, "sheets 35")]
        [InlineData("C062401", BaseInfo.prFlgItem.ExcelVisible, 0, 0, "山田 太郎")]
        [InlineData("C062402", BaseInfo.prFlgItem.PrintOnly, 0, 0, "鈴木 次郎")]
        [InlineData("C062501", BaseInfo.prFlgItem.ExcelVisible, 0, 0, "山田 太郎")]
        [InlineData("C062502", BaseInfo.prFlgItem.PrintOnly, 0, 0, "山田 太郎")]
        [InlineData("C062503", BaseInfo.prFlgItem.ExcelVisible, 0, 0, "鈴木 次郎")]
        public void ListPrintsTheEvent(string report, BaseInfo.prFlgItem output, int kyogino, int subno, string expected)
        {
            string text = Print(output, folder => Run(report, output, kyogino, subno, folder));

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

            string text = Print(BaseInfo.prFlgItem.ExcelVisible, folder => Select(BaseInfo.PrintingForm.Calendar, BaseInfo.prFlgItem.ExcelVisible, 2, 2));

            Assert.Contains("山田 太郎", text);
            Assert.DoesNotContain("鈴木 次郎", text);
        }

        /// <summary>
        /// The result list of a throwing event goes to the distance result layout (C061203, which
        /// ParamKyogi and C061407 name as C061303).
        /// </summary>
        [Fact]
        public void ThrowingResultListPrintsThroughTheDistanceLayout()
        {
            string text = Print(BaseInfo.prFlgItem.PrintOnly, folder => Select(BaseInfo.PrintingForm.Competition, BaseInfo.prFlgItem.PrintOnly, 5, int.MinValue));

            Assert.Contains("男子砲丸投", text);
            Assert.Contains("15m20", text);
        }

        /// <summary>
        /// What MakeExcelIFClass.CyohyoPrinting does with a page's selection (one row: results of
        /// round 6, and the heat when given) for the event.
        /// </summary>
        private static void Select(BaseInfo.PrintingForm form, BaseInfo.prFlgItem output, int kyogino, int kumino)
        {
            DataTable rows = new DataTable();
            foreach (string column in new[] { "PRINTTYPE", "TAIKAINO", "KYOGINO", "SUBNO", "ROUNDNO", "KUMINO", "LAPNO" })
            {
                rows.Columns.Add(column);
            }
            rows.Rows.Add(2, Meet, kyogino, 0, 6, kumino == int.MinValue ? null : (object)kumino, null);
            DataSet set = new DataSet();
            set.Tables.Add(rows);
            C06Parameter parameters = new C06Parameter(form) { ResultSet = set };
            parameters.prflg = output;
            foreach (ParamKyogi kyogi in parameters.GetKyogiList())
            {
                kyogi.CyohyoExecute(parameters.OutputForm);
            }
        }

        /// <summary>
        /// Runs the report: C0623xx as MakeExcelIFClass.AllOutputFileSaved does (the all-events
        /// workbook saved from its template into the folder given), C0624xx/C0625xx through their
        /// parameter class (ParamSet + EXECUTE, as MakeExcelIFClass.Output does), the others the
        /// way ParamKyogi builds them for one event.
        /// </summary>
        private static void Run(string report, BaseInfo.prFlgItem output, int kyogino, int subno, string folder)
        {
            Assembly efml = typeof(BaseInfo).Assembly;
            BaseInfo execute;
            if (report.StartsWith("C0623"))
            {
                BaseInfo parameters = new C062501();
                parameters.AllProgramResultSavePath = folder;
                parameters.AllProgramResultFileName = report + ".xls";
                parameters.prflg = BaseInfo.prFlgItem.AllProgramResultTemplate;
                execute = (BaseInfo)Activator.CreateInstance(efml.GetType("MiteVio.DRADEBEX.UtilityEfml.Printing." + report + "EXECUTE", true), true);
                execute.ParamSet(parameters);
                Invoke(execute, "EXECUTE");
                return;
            }
            if (report.StartsWith("C0624") || report.StartsWith("C0625"))
            {
                BaseInfo parameters = (BaseInfo)Activator.CreateInstance(efml.GetType("MiteVio.DRADEBEX.UtilityEfml.Printing." + report, true));
                parameters.prflg = output;
                Set(parameters, "TAIKAINO", Meet);
                if (report.StartsWith("C0624"))
                {
                    DataTable list = new DataTable();
                    list.Columns.Add(report == "C062401" ? "SYOZOKUNO" : "SYOZOKUTINO", typeof(int));
                    list.Rows.Add(report == "C062401" ? 1 : 82);
                    DataSet set = new DataSet();
                    set.Tables.Add(list);
                    Set(parameters, "ResultSet", set);
                }
                execute = (BaseInfo)Activator.CreateInstance(efml.GetType("MiteVio.DRADEBEX.UtilityEfml.Printing." + report + "EXECUTE", true), true);
                execute.ParamSet(parameters);
                Invoke(execute, "EXECUTE");
                return;
            }

            Type type = efml.GetType("MiteVio.DRADEBEX.UtilityEfml.Printing." + report + (report.Length == 5 ? "" : "EXECUTE"), true);
            execute = (BaseInfo)Activator.CreateInstance(type, true);
            execute.prflg = output;
            Set(execute, "TAIKAINO", Meet);
            Set(execute, "KYOGINO", kyogino);
            Set(execute, "SUBNO", subno);
            Set(execute, "OutputForm", BaseInfo.PrintingForm.Competition);
            Set(execute, "PrintType", 2);
            Set(execute, "RowFilter0", "(ROUNDNO = 6 AND KUMINO = 1)");
            DataTable heats = new DataTable();
            heats.Columns.Add("ROUNDNO", typeof(int));
            heats.Columns.Add("KUMINO", typeof(int));
            heats.Columns.Add("LAPNO", typeof(int));
            heats.Rows.Add(6, 1, int.MinValue);
            Set(execute, "GetTaskTB", heats);
            Set(execute, "DataTable1", heats);
            Invoke(execute, report == "C062221" ? "PRINT_EXECUTE" : "EXECUTE");
        }

        /// <summary>
        /// Runs the report and gives the text of the workbook the Excel stand-in wrote: shown
        /// (output folder), printed (print folder) or saved (all-events workbooks, a folder of the
        /// test), after a line with its sheet count.
        /// </summary>
        private static string Print(BaseInfo.prFlgItem output, Action<string> run)
        {
            string key = output == BaseInfo.prFlgItem.PrintOnly ? "PrintFolder" : "OutputFolder";
            string folder = output == BaseInfo.prFlgItem.AllProgram || output == BaseInfo.prFlgItem.AllResult
                ? Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "UtilityEfmlPrintingBTests", Guid.NewGuid().ToString("N"))).FullName
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PrimaryGears.PrintSettings["ExcelStandIn"][key].Value.Replace('\\', '/'));
            string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];

            run(folder);

            string written = Assert.Single(Directory.GetFiles(folder).Except(before));
            StringBuilder text = new StringBuilder();
            using (FileStream stream = File.OpenRead(written))
            {
                HSSFWorkbook book = new HSSFWorkbook(stream);
                text.AppendLine("sheets " + book.NumberOfSheets);
                for (int s = 0; s < book.NumberOfSheets; s++)
                {
                    foreach (IRow row in book.GetSheetAt(s))
                    {
                        text.AppendLine(string.Join("\t", row.Cells.Select(c => c.ToString())));
                    }
                }
            }
            File.Delete(written);
            if (folder.StartsWith(Path.Combine(Path.GetTempPath(), "UtilityEfmlPrintingBTests")))
            {
                Directory.Delete(folder);
            }
            return text.ToString();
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

        private static void Set(object target, string name, object value)
        {
            PropertyInfo property = target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (property != null)
            {
                property.SetValue(target, value, null);
            }
        }

        private static void Invoke(object target, string method)
        {
            try
            {
                target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(target, null);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }
    }
}
