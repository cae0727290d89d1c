/*
 * Runs the competition-management reports against a seeded meet and checks the text of the
 * workbooks they write. Each report class is found by name, and its properties are filled by
 * reflection from "name=value" strings. It is then run through MakeExcelIFClass.Output, and every
 * row of the written workbook is searched for an expected '|'-joined text. The constructor builds
 * meet 310 and adds a meet record, a home region and a two-part combined event. Dispose removes
 * only the master rows in the 3100-3199 range. Simple-data reports also get a save path and a
 * background thread that presses the progress dialog's close button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using NPOI.SS.UserModel;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// The Excel reports of 009 for competition management (C04xxxx, meet 310), run through
    /// MakeExcelIFClass.Output, each writing its workbook through the Excel stand-in.
    /// </summary>
    public class UtilityEfmlCompetitionTests : IDisposable
    {
        private const int Meet = 310;

        public UtilityEfmlCompetitionTests()
        {
            // This must run first: the update below changes athlete 1's row, and it changes
            // nothing if that row doesn't exist yet.
            MeetData.Make(Meet);
            // A meet record of the 100m under a record name of the comment master (no meet number:
            // these tests own keys 3100-3199), and athletes' home regions for the prefecture list.
            Db.Execute("insert into TBL_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, COMMENTMEI, BUNRUI, UTIWAKE, PRINTNO) values"
                + " (3101, 'GR', '大会記録', '9', 0, 3101) on conflict do nothing");
            // The record joins the comment master through COMMENTNO 3101 and event 1, which yields
            // C040202's "男子100m|大会記録|10.08|記録 保持者".
            Db.Execute("insert into TBL_REKIDAI (TAIKAINO, REKIDAINO, KYOGINO, SABUNO, KIROKU, SENSYUMEI, SYOZOKUMEI, KOJINSYOZOKUTIMEI, HIDUKE, SOKUTEI, COMMENTNO)"
                + " values (@p0, 1, 1, 0, 10.08, '記録 保持者', '東京陸協', '東京', '20200505', 2, 3101)", Meet);
            // This region is the '東京' that the prefecture list (C040301) and athlete 1's row in
            // C040401 expect.
            Db.Execute("update TBL_KYOGISYA set KOJINSYOZOKUTIMEI = '東京' where TAIKAINO = @p0 and KYOGISYANO = 1", Meet);
            // A combined event (event 7, master 3107: 100m and long jump) entered by 山田 and 鈴木,
            // whose parts' entry marks are their entries in the meet's own 100m and long jump.
            Db.Execute("insert into TBL_SYUMOKU_MASTER (SYUMOKUNO, SYUMOKUMEI, SYUMOKUKANA, KONSEIFLG, KIROKUKUBUN, SYUMOKUKUBUN, PRINTNO)"
                + " values (3107, '二種競技', 'ﾆｼｭ', 1, 4, 8, 3107) on conflict do nothing");
            // ID orders the parts, so C040601 lists the 100m before the long jump:
            // "100m|10.61|走幅跳|7m45".
            Db.Execute("insert into TBL_KONSEI_MASTER (SYUMOKUNO, KONSEINO, ID) values (3107, 8101, 1), (3107, 8102, 2) on conflict do nothing");
            Db.Execute("insert into TBL_KYOGI (TAIKAINO, KYOGINO, SYUMOKUNO, SYUBETUNO, SEIBETUNO, KYOGIMEI, KYOGIKANA, KYOGISEISIKI, GATTAIFLG)"
                + " values (@p0, 7, 3107, 81, 1, '男子二種競技', '男子二種競技', '男子二種競技', 0)", Meet);
            // Athlete 2 has OPENFLG 1, which gives C040601's "(OP)" prefix. KIROKU is null because
            // the part marks come from the meet's own events.
            Db.Execute("insert into TBL_KYOGISYA_SANKAKYOGI (TAIKAINO, KYOGINO, KYOGISYANO, KIROKU, KIROKUFLG, OPENFLG) values (@p0, 7, 1, null, 0, 0), (@p0, 7, 2, null, 0, 1)", Meet);
            PrivateProFile.ReadTempletePath = PrimaryGears.TemplatesPath;
            // The template path is assigned before the print settings are read.
            PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);
        }

        public void Dispose()
        {
            Db.Execute("delete from TBL_COMMENT_MASTER where COMMENTNO between 3100 and 3199");
            Db.Execute("delete from TBL_KONSEI_MASTER where SYUMOKUNO between 3100 and 3199");
            Db.Execute("delete from TBL_SYUMOKU_MASTER where SYUMOKUNO between 3100 and 3199");
        }

        /// <summary>
        /// Each case gives the report class, the output mode, the ';'-separated properties, and a
        /// text that must occur inside one row string.
        /// </summary>
        [Theory]
        [InlineData("C040101", BaseInfo.prFlgItem.ExcelVisible, "", "男子4×100mR|1|4|男子|2")]
        [InlineData("C040201", BaseInfo.prFlgItem.PrintOnly, "", "大会記録|男子100m|10.08|記録 保持者")]
        [InlineData("C040202", BaseInfo.prFlgItem.ExcelVisible, "", "男子100m|大会記録|10.08|記録 保持者")]
        [InlineData("C040301", BaseInfo.prFlgItem.PrintOnly, "", "東京陸協|ﾄｳｷｮｳﾘｯｷｮｳ|東京陸上競技協会|東京|東京|2")]
        [InlineData("C040401", BaseInfo.prFlgItem.ExcelVisible, "SYOZOKU=1", "山田 太郎|東京|男子|4|10.52|7m12|2m00|12m40|3:55.12")]
        [InlineData("C040402", BaseInfo.prFlgItem.PrintOnly, "KYOGINO_LIST=2,7", "OP|7m45|102|鈴木 次郎")]
        [InlineData("C040403", BaseInfo.prFlgItem.ExcelVisible, "ResultSet=1", "佐藤 三郎|男子|4|10.75|6m50")]
        [InlineData("C040501", BaseInfo.prFlgItem.PrintOnly, "SYOZOKU=2", "男子4×100mR|12|大阪TC|ｵｵｻｶﾃｨｰｼｰ|41.3|102|鈴木 次郎")]
        [InlineData("C040502", BaseInfo.prFlgItem.ExcelVisible, "KYOGINO=4", "11|東京陸協|ﾄｳｷｮｳﾘｯｷｮｳ|40.12|101|山田 太郎")]
        [InlineData("C040503", BaseInfo.prFlgItem.PrintOnly, "KYOGINO=5", "田中 四郎|ﾀﾅｶ ｼﾛｳ|田中 四郎|田中 四郎|大阪TC|1520|1")]
        [InlineData("C040601", BaseInfo.prFlgItem.ExcelVisible, "", "(OP)男子二種競技|100m|10.61|走幅跳|7m45")]
        [InlineData("C040602", BaseInfo.prFlgItem.PrintOnly, "", "81|東京|1")]
        [InlineData("C040901", BaseInfo.prFlgItem.KaniData_Output, "KaniDataShoriKB=2", "山田 太郎|ﾔﾏﾀﾞ ﾀﾛｳ|男|3|2004|東京|1|東京陸協|東京|ﾄｳｷｮｳﾘｯｷｮｳ|東京|男子100m|K|1|1|10.52")]
        public void ReportWritesTheMeetIntoItsWorkbook(string report, BaseInfo.prFlgItem output, string properties, string expected)
        {
            ISheet sheet = UtilityEfmlTests.Print(Report(report, output, properties));

            // Rows drops empty cells and Contains matches substrings, so the expected run of cells
            // can sit anywhere in a row, even with blank cells between its values.
            Assert.Contains(Rows(sheet), r => r.Contains(expected));
        }

        [Fact]
        public void RankingEntryListOfAnEventWithoutEntriesIsWrittenEmpty()
        {
            // Event 8, a second 100m, has no entries yet.
            Db.Execute("insert into TBL_KYOGI (TAIKAINO, KYOGINO, SYUMOKUNO, SYUBETUNO, SEIBETUNO, KYOGIMEI, KYOGIKANA, KYOGISEISIKI, GATTAIFLG)"
                + " values (@p0, 8, 8101, 81, 1, '男子100m(B)', '男子100m(B)', '男子100m(B)', 0)", Meet);

            // Event 5's C040503 row shows 大阪TC, so its absence here shows that no other event's
            // entries are listed.
            ISheet sheet = UtilityEfmlTests.Print(Report("C040503", BaseInfo.prFlgItem.PrintOnly, "KYOGINO=8"));

            Assert.DoesNotContain(Rows(sheet), r => r.Contains("大阪TC"));
        }

        [Fact]
        public void SimpleDataImportRegistersTheWorkbookTheExportWrote()
        {
            // Meet 311 is exported; meet 312 keeps only its events, as before the entries come in.
            MeetData.Make(311);
            MeetData.Make(312);
            // Meet 312 keeps its events and rounds but loses all entrants, teams and lanes, so
            // everything asserted below must come from the import.
            foreach (string table in new[] { "TBL_KYOGISYA", "TBL_KYOGISYA_SANKAKYOGI", "TBL_TEAM", "TBL_SYOZOKU", "TBL_ROUND", "TBL_KUMI", "TBL_LANE" })
            {
                Db.Execute("delete from " + table + " where TAIKAINO = 312");
            }
            // A unique name keeps concurrent runs apart. The same path serves as the export's
            // target and the import's source.
            string file = Path.Combine(Path.GetTempPath(), "C040901_" + Guid.NewGuid().ToString("N") + ".xls");

            new MakeExcelIFClass().Output(Report("C040901", BaseInfo.prFlgItem.KaniData_Output, "KaniDataShoriKB=2", 311, file));
            // The import must follow the export, because it reads the file that the export has
            // just written.
            new MakeExcelIFClass().Output(Report("C040901", BaseInfo.prFlgItem.KaniData_Input, "KaniDataShoriKB=1", 312, file));
            File.Delete(file);

            // Event 1's entrants come back as MeetData's athletes in order, with their marks
            // ascending from 10.52.
            SQL_SELa106 entrants = PrintForCompetitionManagement.ExecuteSQL_SELa106(new SQL_SELa106Parameters { TAIKAINO = 312, KYOGINO = 1 });
            Assert.Equal(MeetData.Athletes, entrants.Items.Select(u => u.KYOGISYAMEI));
            Assert.Equal(new[] { 10.52m, 10.61m, 10.75m, 10.98m }, entrants.Items.Select(u => u.KIROKU));
            // The team and lane counts of meet 312 show that the import recreated more than the
            // entrants.
            Assert.Equal(4, Db.Count("TBL_TEAM", 312));
            Assert.Equal(22, Db.Count("TBL_LANE", 312));
        }

        /// <summary>
        /// The report's parameter class with the meet number and the properties given (name=value,
        /// ';' between; ResultSet = the entries of an affiliation as SELa101 lists them). The
        /// simple-data workbook is the file the user chose (by default a new one in the output folder).
        /// </summary>
        private static BaseInfo Report(string name, BaseInfo.prFlgItem output, string properties, int meet = Meet, string file = null)
        {
            // Single throws when no type, or more than one type, in the assembly has this name.
            Type type = typeof(BaseInfo).Assembly.GetTypes().Single(t => t.Name == name);
            BaseInfo report = (BaseInfo)Activator.CreateInstance(type);
            // For "KYOGINO_LIST=2,7;SYOZOKU=1" this gives two entries, and an empty string gives
            // none. A duplicate name throws in ToDictionary.
            Dictionary<string, string> values = properties.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Split('=')).ToDictionary(p => p[0], p => p[1]);
            // The meet number always overrides any TAIKAINO given in the properties.
            values["TAIKAINO"] = meet.ToString();
            foreach (KeyValuePair<string, string> value in values)
            {
                // The lookup ignores case. An unknown name leaves property null, and SetValue then
                // throws.
                PropertyInfo property = type.GetProperty(value.Key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                // "ResultSet=1" becomes SELa101's DataSet for affiliation 1, a List<int> property
                // gets "2,7" as [2, 7], and anything else is converted to the property's type.
                object converted = value.Key == "ResultSet"
                    ? PrintForCompetitionManagement.ExecuteSQL_SELa101(new SQL_SELa101Parameters { TAIKAINO = meet, SYOZOKUNO = int.Parse(value.Value) }).ResultSet
                    : property.PropertyType == typeof(List<int>) ? value.Value.Split(',').Select(int.Parse).ToList()
                    : Convert.ChangeType(value.Value, property.PropertyType);
                property.SetValue(report, converted, null);
            }
            // The output mode is assigned after the properties, so a prflg given among them is
            // overwritten.
            report.prflg = output;
            if (values.ContainsKey("KaniDataShoriKB"))
            {
                // The folder is read from the print settings and taken relative to the
                // application's base directory.
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PrimaryGears.PrintSettings["ExcelStandIn"]["OutputFolder"].Value.Replace('\\', '/'));
                report.AllProgramResultSavePath = file ?? Path.Combine(folder, "C040901_" + Guid.NewGuid().ToString("N") + ".xls");
                // The closer starts before Output runs and keeps polling while the report works.
                CloseMonitorWhenDone();
            }
            return report;
        }

        /// <summary>
        /// Presses 閉じる on the progress dialog (StatusMonitorForPrint) once the work is done and
        /// the button is enabled, as the user does.
        /// </summary>
        private static void CloseMonitorWhenDone()
        {
            // It polls every 100 ms, 600 times (about 60 s), and gives up without error if no
            // enabled button appears.
            Thread closer = new Thread(() =>
            {
                // The throwOnError flag makes a missing type throw inside this thread, not in the
                // test.
                Type type = typeof(BaseInfo).Assembly.GetType("MiteVio.DRADEBEX.UtilityEfml.StatusMonitorForPrint", true);
                FieldInfo field = type.GetField("closeButton", BindingFlags.NonPublic | BindingFlags.Instance);
                for (int i = 0; i < 600; i++)
                {
                    Thread.Sleep(100);
                    // Only a visible form of exactly this type counts, so a hidden or derived form
                    // is ignored.
                    Form monitor = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == type && f.Visible);
                    Button close = monitor == null ? null : (Button)field.GetValue(monitor);
                    // The Enabled check and the click both go through Invoke, because the controls
                    // belong to the thread that created the form.
                    if (close != null && (bool)monitor.Invoke((Func<bool>)(() => close.Enabled)))
                    {
                        monitor.Invoke((MethodInvoker)close.PerformClick);
                        return;
                    }
                }
            });
            // As a background thread, a closer that is still polling doesn't keep the test process
            // alive.
            closer.IsBackground = true;
            closer.Start();
        }

        /// <summary>
        /// Each row of every sheet of the workbook as the sheet name and the row's non-empty cells joined by '|'.
        /// </summary>
        private static List<string> Rows(ISheet sheet)
        {
            // Only the workbook of the given sheet is used, and every sheet in it is read. Rows 0
            // to LastRowNum are read, null rows are skipped, and each row becomes e.g.
            // "Sheet1:男子100m|10.08", with empty cells left out.
            return Enumerable.Range(0, sheet.Workbook.NumberOfSheets).Select(sheet.Workbook.GetSheetAt)
                .SelectMany(s => Enumerable.Range(0, s.LastRowNum + 1).Select(s.GetRow)).Where(r => r != null)
                .Select(r => r.Sheet.SheetName + ":" + string.Join("|", r.Cells.Select(c => c.ToString()).Where(t => t.Length > 0))).ToList();
        }
    }
}
