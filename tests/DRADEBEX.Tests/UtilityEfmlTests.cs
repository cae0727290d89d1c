/*
 * Seeds master rows with keys 9000-9999 in ten tables, runs master-list reports the way a page
 * does, and reads the written .xls back with NPOI to check row order, cell text and print area.
 * One test drives ExcelExClass directly and checks the files it leaves behind. The constructor
 * calls Dispose first, and Dispose deletes the key range from every table in Tables. Written lists
 * the output folder before and after a run to find the new workbook, then deletes it. Print,
 * Written, Text and Open are internal so that the result-registration tests reuse them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// The Excel reports of 009 (master lists) and the Excel binding under them, writing through
    /// the Excel stand-in. Master tables have no meet number: these tests own keys 9000-9999.
    /// </summary>
    public class UtilityEfmlTests : IDisposable
    {
        /// <summary>
        /// Each entry is "table:key column"; Dispose splits it on ':'. Any newly seeded table has
        /// to be added here, or its rows will remain between tests.
        /// </summary>
        private static readonly string[] Tables =
        {
            "TBL_SYUMOKU_MASTER:SYUMOKUNO", "TBL_SYUMOKU_LAP:SYUMOKUNO", "TBL_KONSEI_MASTER:SYUMOKUNO",
            "TBL_LAP_MASTER:LAPNO", "TBL_SYUBETU_MASTER:SYUBETUNO", "TBL_COMMENT_MASTER:COMMENTNO",
            "TBL_SYOZOKUTI:SYOZOKUTINO", "TBL_SINSYUTU_COMMENT_MASTER:COMMENTNO",
            "TBL_SYOGAI_KUBUN_MASTER:KUBUNNO", "TBL_SYOGAI_NENREI_MASTER:KUBUNNO",
        };

        public UtilityEfmlTests()
        {
            this.Dispose();
            // PRINTNO ascending gives the order 9003 (1), 9002 (2), 9001 (3), 9004 (4), which is
            // the order the C020101 case expects.
            Db.Execute("insert into TBL_SYUMOKU_MASTER (SYUMOKUNO, SYUMOKUMEI, SYUMOKUKANA, KONSEIFLG, KIROKUKUBUN, SYUMOKUKUBUN, PRINTNO) values"
                + " (9001, '100m', 'ﾋｬｸ', 0, 1, 1, 3), (9002, '十種競技', 'ｼﾞｭｯｼｭ', 1, 4, 8, 2),"
                + " (9003, '走幅跳', 'ﾊﾊﾞﾄﾋﾞ', 0, 3, 6, 1), (9004, '10000m', 'ｲﾁﾏﾝ', 0, 1, 3, 4)");
            // The parts are inserted with ID 2 first, so the event list has to order them by ID to
            // show 100m before 走幅跳.
            Db.Execute("insert into TBL_KONSEI_MASTER (SYUMOKUNO, KONSEINO, ID) values (9002, 9003, 2), (9002, 9001, 1)");
            // KUBUNFLG separates the kinds: 9001-9006 are 1, 9007 is 3 and 9008 is 2. The C020102,
            // C020103 and C020104 cases each expect only the rows of one kind. PRINTNO runs
            // opposite to LAPNO.
            Db.Execute("insert into TBL_LAP_MASTER (LAPNO, LAPMEI, LAPKANA, KUBUNFLG, PRINTNO) values"
                + " (9001, '1000m', 'ｾﾝ', 1, 6), (9002, '2000m', 'ﾆｾﾝ', 1, 5), (9003, '3000m', 'ｻﾝｾﾞﾝ', 1, 4),"
                + " (9004, '4000m', 'ﾖﾝｾﾝ', 1, 3), (9005, '5000m', 'ｺﾞｾﾝ', 1, 2), (9006, '6000m', 'ﾛｸｾﾝ', 1, 1),"
                + " (9007, '折返し', 'ｵﾘｶｴｼ', 3, 1), (9008, '第1中継所', 'ﾁｭｳｹｲ', 2, 1)");
            // Six laps are linked to 10000m, in mixed ID order. With five to a row, the sixth,
            // 6000m, wraps onto a second row.
            Db.Execute("insert into TBL_SYUMOKU_LAP (SYUMOKUNO, LAPNO, ID) values"
                + " (9004, 9006, 6), (9004, 9001, 1), (9004, 9002, 2), (9004, 9003, 3), (9004, 9004, 4), (9004, 9005, 5)");
            Db.Execute("insert into TBL_SYUBETU_MASTER (SYUBETUNO, SYUBETUMEI, SYUBETUKANA, PRINTNO) values (9001, '一般', 'ｲｯﾊﾟﾝ', 2), (9002, '高校', 'ｺｳｺｳ', 1)");
            // UTIWAKE 1 on 9002 is what the comment-list test expects to see as ○; 9001, with 0,
            // shows an empty cell.
            Db.Execute("insert into TBL_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, COMMENTMEI, BUNRUI, UTIWAKE, PRINTNO) values"
                + " (9001, 'DNS', '欠場', '2', 0, 1), (9002, 'DQ', '失格', '3', 1, 2)");
            Db.Execute("insert into TBL_SYOZOKUTI (SYOZOKUTINO, SYOZOKUTIMEI, SYOZOKUTIKANA, PRINTNO) values (9001, '東京', 'ﾄｳｷｮｳ', 2), (9002, '大阪', 'ｵｵｻｶ', 1)");
            Db.Execute("insert into TBL_SINSYUTU_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, COMMENTIMI, BIKO, PRINTNO) values (9001, 'Q', '着順で通過', null, 1), (9002, 'q', '記録で通過', null, 2)");
            Db.Execute("insert into TBL_SYOGAI_KUBUN_MASTER (KUBUNNO, KUBUNMEI, BIKO, PRINTNO) values (9001, 'T11', '視覚', 1), (9002, 'T20', '知的', 2)");
            Db.Execute("insert into TBL_SYOGAI_NENREI_MASTER (KUBUNNO, KUBUNMEI, BIKO, PRINTNO) values (9001, 'U20', '20歳未満', 1), (9002, 'O40', '40歳以上', 2)");

            // What a page does before it prints (PrivateProFile.ReadTempletePath / ReadProFile).
            PrivateProFile.ReadTempletePath = PrimaryGears.TemplatesPath;
            PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);
        }

        public void Dispose()
        {
            foreach (string table in Tables)
            {
                string[] parts = table.Split(':');
                // The table and column names come only from the constant array above.
                Db.Execute("delete from " + parts[0] + " where " + parts[1] + " between 9000 and 9999");
            }
        }

        /// <summary>
        /// keys is the expected column B order of this test's rows; firstName is column D of the
        /// first of them.
        /// </summary>
        [Theory]
        [InlineData("C020101", "PRINTNO", true, BaseInfo.prFlgItem.ExcelVisible, new[] { 9003, 9002, 9001, 9004 }, "走幅跳")]
        [InlineData("C020102", "LAPNO", false, BaseInfo.prFlgItem.PrintOnly, new[] { 9006, 9005, 9004, 9003, 9002, 9001 }, "6000m")]
        [InlineData("C020103", "LAPNO", true, BaseInfo.prFlgItem.ExcelVisible, new[] { 9007 }, "折返し")]
        [InlineData("C020104", "LAPNO", true, BaseInfo.prFlgItem.PrintOnly, new[] { 9008 }, "第1中継所")]
        [InlineData("C020201", "PRINTNO", true, BaseInfo.prFlgItem.ExcelVisible, new[] { 9002, 9001 }, "高校")]
        [InlineData("C020301", "COMMENTNO", false, BaseInfo.prFlgItem.PrintOnly, new[] { 9002, 9001 }, "失格")]
        [InlineData("C020401", "PRINTNO", true, BaseInfo.prFlgItem.ExcelVisible, new[] { 9002, 9001 }, "大阪")]
        [InlineData("C020501", "COMMENTNO", false, BaseInfo.prFlgItem.PrintOnly, new[] { 9002, 9001 }, "q")]
        [InlineData("C020601", "KUBUNNO", true, BaseInfo.prFlgItem.ExcelVisible, new[] { 9001, 9002 }, "T11")]
        [InlineData("C020701", "KUBUNNO", false, BaseInfo.prFlgItem.PrintOnly, new[] { 9002, 9001 }, "O40")]
        public void MasterReportListsTheRowsInTheOrderAsked(string report, string orderBy, bool ascending, BaseInfo.prFlgItem output, int[] keys, string firstName)
        {
            BaseInfo parameters = Report(report, orderBy, ascending, output);

            ISheet sheet = Print(parameters);

            List<IRow> rows = OwnRows(sheet);
            Assert.Equal(keys, rows.Select(r => int.Parse(Text(r, 2))));
            Assert.Equal(firstName, Text(rows[0], 4));
            // Only the start is checked, because the end of the print area moves with the number
            // of rows.
            Assert.StartsWith("Sheet1!$A$5:", sheet.Workbook.GetPrintArea(0));
        }

        [Fact]
        public void EventListPutsLapsAndPartsUnderTheirEventFiveToARow()
        {
            ISheet sheet = Print(Report("C020101", "SYUMOKUNO", true, BaseInfo.prFlgItem.ExcelVisible));

            List<IRow> rows = OwnRows(sheet);
            // 9002 is the combined event: column 8 holds the mark, column 9 the part count, and 10
            // and 11 the parts in ID order.
            IRow mixed = rows.Single(r => Text(r, 2) == "9002");
            Assert.Equal(new[] { "有", "2", "100m", "走幅跳" }, new[] { Text(mixed, 8), Text(mixed, 9), Text(mixed, 10), Text(mixed, 11) });
            IRow laps = rows.Single(r => Text(r, 2) == "9004");
            Assert.Equal(new[] { "6", "1000m", "2000m", "3000m", "4000m", "5000m" }, Enumerable.Range(9, 6).Select(c => Text(laps, c)));
            // The wrapped row has an empty key and puts the sixth lap in column 10. The row above
            // 9004 is 9003, which has no laps of its own.
            IRow wrapped = sheet.GetRow(laps.RowNum + 1);
            Assert.Equal("", Text(wrapped, 2));
            Assert.Equal("6000m", Text(wrapped, 10));
            Assert.Equal("9003", Text(sheet.GetRow(laps.RowNum - 1), 2));
        }

        [Fact]
        public void CommentListNamesTheClassAndMarksTheBreakdown()
        {
            List<IRow> rows = OwnRows(Print(Report("C020301", "COMMENTNO", true, BaseInfo.prFlgItem.ExcelVisible)));

            // BUNRUI '2' on 9001 is expected to appear as the class name 欠場・棄権 in column 4.
            Assert.Equal(new[] { "欠場・棄権", "DNS", "" }, new[] { Text(rows[0], 4), Text(rows[0], 5), Text(rows[0], 6) });
            Assert.Equal(new[] { "失格", "DQ", "○" }, new[] { Text(rows[1], 4), Text(rows[1], 5), Text(rows[1], 6) });
        }

        [Theory]
        [InlineData(BaseInfo.prFlgItem.ExcelVisible, new[] { "Save/Book.xls" })]
        [InlineData(BaseInfo.prFlgItem.Html, new[] { "Excel/Book.xls", "Html/Book.html" })]
        public void ExcelBindingLeavesItsFile(BaseInfo.prFlgItem output, string[] files)
        {
            // A new folder per run keeps repeated runs apart. It is deleted only after all the
            // asserts have passed.
            string folder = Path.Combine(Path.GetTempPath(), "UtilityEfmlTests", Guid.NewGuid().ToString("N"));
            // In Html mode the target is in the folder root and the files are expected under
            // Excel/ and Html/; otherwise the target itself is Save/Book.xls.
            string target = Path.Combine(folder, output == BaseInfo.prFlgItem.Html ? "Book.xls" : "Save/Book.xls");
            ExcelExClass excel = new ExcelExClass(output, Path.Combine(PrimaryGears.TemplatesPath, "Master", "020201種別一覧.xls"), target);
            excel.Open();
            excel.SheetsSelect(1);
            // Row 5, column 2 here is cell B5, which the check below reads as GetRow(4), column 2.
            excel.Write(5, 2, "9001");
            excel.EndJob(BaseInfo.Cyohyo.C020201);

            foreach (string file in files)
            {
                Assert.True(File.Exists(Path.Combine(folder, file)), file);
            }
            Assert.Equal("9001", Text(Open(Path.Combine(folder, files[0])).GetRow(4), 2));
            if (output == BaseInfo.prFlgItem.Html)
            {
                Assert.Contains("9001", File.ReadAllText(Path.Combine(folder, files[1])));
            }
            Directory.Delete(folder, true);
        }

        private static BaseInfo Report(string name, string orderBy, bool ascending, BaseInfo.prFlgItem output)
        {
            Type type = typeof(BaseInfo).Assembly.GetTypes().Single(t => t.Name == name);
            BaseInfo report = (BaseInfo)Activator.CreateInstance(type);
            // GetProperty returns null for a report without these properties, so Report suits only
            // reports that have OrderByField and OrderByAsc.
            type.GetProperty("OrderByField").SetValue(report, orderBy, null);
            type.GetProperty("OrderByAsc").SetValue(report, ascending, null);
            report.prflg = output;
            return report;
        }

        /// <summary>
        /// Runs the report as a page does (new MakeExcelIFClass().Output), and opens the workbook
        /// the Excel stand-in wrote: shown (output folder) or printed (print folder).
        /// </summary>
        internal static ISheet Print(BaseInfo report, string book = null)
        {
            return Written(report.prflg, () => new MakeExcelIFClass().Output(report), book);
        }

        /// <summary>
        /// The first sheet of the workbook the run left in the Excel stand-in's folder for the
        /// output (with a book number, the one named by it); every workbook it left is deleted.
        /// </summary>
        internal static ISheet Written(BaseInfo.prFlgItem output, Action run, string book = null)
        {
            string folder = StandInFolder(output == BaseInfo.prFlgItem.PrintOnly ? "PrintFolder" : "OutputFolder");
            // The folder may not exist before the first run; only files that appear after the
            // snapshot count as written.
            string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];

            run();

            string[] written = Directory.GetFiles(folder).Except(before).ToArray();
            // Assert.Single fails when zero files, or more than one, match the book prefix. All
            // new files are deleted below, including any that do not match.
            ISheet sheet = Open(Assert.Single(written, f => book == null || Path.GetFileName(f).StartsWith(book)));
            foreach (string file in written)
            {
                File.Delete(file);
            }
            return sheet;
        }

        /// <summary>
        /// The sheet count of the workbook, then every row of its sheets, cells joined by tabs.
        /// </summary>
        internal static string Text(IWorkbook book)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("sheets " + book.NumberOfSheets);
            for (int s = 0; s < book.NumberOfSheets; s++)
            {
                // Enumerating a sheet yields only rows that exist, and row.Cells only cells that
                // exist, so blank rows are left out and gaps between cells close up.
                foreach (IRow row in book.GetSheetAt(s))
                {
                    text.AppendLine(string.Join("\t", row.Cells.Select(c => c.ToString())));
                }
            }
            return text.ToString();
        }

        private static string StandInFolder(string key)
        {
            // Backslashes in the setting are turned into forward slashes, and the path is taken
            // relative to the test's base directory.
            string folder = PrimaryGears.PrintSettings["ExcelStandIn"][key].Value.Replace('\\', '/');
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
        }

        internal static ISheet Open(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                // The HSSFWorkbook constructor reads the whole stream, so the returned sheet stays
                // usable after the stream is closed.
                return new HSSFWorkbook(stream).GetSheetAt(0);
            }
        }

        /// <summary>
        /// The data rows (from row 5) whose key (column B) is one of these tests' rows.
        /// </summary>
        private static List<IRow> OwnRows(ISheet sheet)
        {
            List<IRow> rows = new List<IRow>();
            // Index 4 is sheet row 5, where the data rows start.
            for (int r = 4; r <= sheet.LastRowNum; r++)
            {
                int key;
                IRow row = sheet.GetRow(r);
                // The range filter drops rows that came from other data already in the master
                // tables.
                if (row != null && int.TryParse(Text(row, 2), out key) && key >= 9000 && key <= 9999)
                {
                    rows.Add(row);
                }
            }
            return rows;
        }

        /// <summary>
        /// The text of a cell, column numbered from 1 as the reports number them.
        /// </summary>
        private static string Text(IRow row, int column)
        {
            // A missing row or cell reads as an empty string instead of throwing.
            ICell cell = row == null ? null : row.GetCell(column - 1);
            return cell == null ? string.Empty : cell.ToString();
        }
    }
}
