/*
 * Tests the MN00600 printing page on a small generated meet. The constructor builds the meet, adds
 * a profile section that makes meet 600 current and installs a WinForms synchronization context.
 * Each test opens the page as the host does, picks a tab, selects grid rows and calls host
 * functions, then checks the files left behind: workbooks in the folders named under ExcelStandIn,
 * CSV files in the results CSV folder, and HTML and workbook files in the folder chosen through
 * the folder dialog. Modal dialogs are answered by a WinForms timer from Drive, which keeps
 * ticking inside their message loops. Dispose closes the page, restores the original profile and
 * deletes the master rows the road race test inserts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.MN00600;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using NPOI.HSSF.UserModel;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// MN00600 (printing page) on the small meet of MeetData (meet 600, all six finals on 2026-10-10),
    /// made the current meet through the settings (master rows 60001-60099). Each test opens the page as the host does, picks a
    /// tab, selects rows and calls its host functions; the reports go through the Excel stand-in.
    /// </summary>
    public class MN00600Tests : IDisposable
    {
        /// <summary>
        /// Used both for the generated data and for the profile's Competition Number, so the page
        /// reads the same meet the data was made for.
        /// </summary>
        private const int Meet = 600;
        private static readonly Encoding ShiftJis = Encoding.GetEncoding("shift_jis");
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dradebex-mn00600-" + Guid.NewGuid().ToString("N"));
        private readonly string settingsPath;
        private MN00600.MN00600 page;

        public MN00600Tests()
        {
            MeetData.Make(Meet);
            Directory.CreateDirectory(this.dir);
            this.settingsPath = PrimaryGears.MissionSettings.FilePath;
            string path = Path.Combine(this.dir, "Mission.ini");
            // The Competition section follows the base profile after a newline; its Number selects
            // the meet.
            File.WriteAllText(path, File.ReadAllText(this.settingsPath) + "\n[Competition]\nNumber=" + Meet + "\n", Encoding.UTF8);
            PrimaryGears.MissionSettings.ReadProfile(path);
            if (SynchronizationContext.Current == null)
            {
                // Lets code that posts through SynchronizationContext.Current run on this thread's
                // message loop.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            }
        }

        public void Dispose()
        {
            if (this.page != null)
            {
                this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Closed, string.Empty, null));
                this.page.Dispose();
            }
            PrimaryGears.MissionSettings.ReadProfile(this.settingsPath);
            // Tests insert master rows only in 60001-60099, so deleting this range removes what
            // they added and nothing else.
            Db.Execute("delete from TBL_SYUMOKU_MASTER where SYUMOKUNO between 60001 and 60099");
            Db.Execute("delete from TBL_SYUMOKU_LAP where SYUMOKUNO between 60001 and 60099");
            Db.Execute("delete from TBL_LAP_MASTER where LAPNO between 60001 and 60099");
            Directory.Delete(this.dir, true);
        }

        [Fact]
        public void TimetableShowsTheDaysHeatsInTimeOrderAndFilters()
        {
            // Tab 0 is the timetable.
            this.Open(0);
            DataGridView grid = this.Control<DataGridView>("dataGridCal");

            Assert.Equal(new[] { "男子100m", "男子走幅跳", "男子走高跳", "男子4×100mR", "男子砲丸投", "男子1500m" }, this.Shown(grid, "Kyogimei"));
            // Cells 1 to 10 of the first row; cell 0 is not checked here.
            Assert.Equal(new object[] { "11：00", "09：30", "メイン", "男子100m", "決勝", 1, "-", "点呼済", "確定", "一部済" },
                Enumerable.Range(1, 10).Select(c => grid.Rows[0].Cells[c].Value).ToArray());

            // The filters hide rows rather than remove them, which is why Shown reads only the
            // visible rows.
            this.Control<RadioButton>("radioButtonCJump").Checked = true;
            Assert.Equal(new[] { "男子走幅跳", "男子走高跳" }, this.Shown(grid, "Kyogimei"));
            this.Control<RadioButton>("radioButtonCAll").Checked = true;
            // The record sheet is only for jumps and throws; women's events are hidden by the sex filter.
            this.Control<ComboBox>("comboBoxCChyohyo").SelectedIndex = 3;
            Assert.Equal(new[] { "男子走幅跳", "男子走高跳", "男子砲丸投" }, this.Shown(grid, "Kyogimei"));
            // With sex item 2 selected, no row stays visible.
            this.Control<ComboBox>("comboBoxCSexes").SelectedIndex = 2;
            Assert.Empty(this.Shown(grid, "Kyogimei"));

            // The auto refresh shows a heat added meanwhile.
            Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI) values (@p0, 1, 0, 6, 2, '1105')", Meet);
            // timer_Tick is called directly instead of waiting for the timer. Rows.Count includes
            // hidden rows, so the filters still set above don't affect the count of 7.
            this.Call("timer_Tick", this, EventArgs.Empty);
            Assert.Equal(7, grid.Rows.Count);
            Assert.Equal(2, grid.Rows[1].Cells["Kumisuu"].Value);
        }

        [Fact]
        public void RoadRaceShowsItsOverallRowAndThenOneRowPerLap()
        {
            Db.Execute("insert into TBL_SYUMOKU_MASTER (SYUMOKUNO, SYUMOKUMEI, KONSEIFLG, KIROKUKUBUN, SYUMOKUKUBUN, PRINTNO) values (60001, 'ハーフマラソン', 0, 2, 10, 60001)");
            Db.Execute("insert into TBL_LAP_MASTER (LAPNO, LAPMEI, KUBUNFLG, PRINTNO) values (60001, '5km', 1, 1), (60002, '10km', 1, 2)");
            // The 10km link row is inserted first with ID 2, yet the grid is expected to list 5km
            // before 10km.
            Db.Execute("insert into TBL_SYUMOKU_LAP (SYUMOKUNO, LAPNO, ID) values (60001, 60002, 2), (60001, 60001, 1)");
            Db.Execute("insert into TBL_KYOGI (TAIKAINO, KYOGINO, SYUMOKUNO, SEIBETUNO, KYOGIMEI) values (@p0, 7, 60001, 1, '男子ハーフ')", Meet);
            Db.Execute("insert into TBL_ROUND (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, HIDUKE) values (@p0, 7, 0, 6, '決勝', '20261010')", Meet);
            // A '0800' start places the road race first: its overall row gets Code 1, its lap rows
            // follow, and the next event's row gets Code 2.
            Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI, KYOGIFLG) values (@p0, 7, 0, 6, 1, '0800', 6)", Meet);
            // Only the 5km lap gets a result row; the assertions expect that lap row's status to
            // differ from the overall row's.
            Db.Execute("insert into TBL_RESULT_LAP (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LAPNO, ID, KYOGIFLG, KYOGIFLG2) values (@p0, 7, 0, 6, 1, 60001, 1, 0, 1)", Meet);

            this.Open(0);

            DataGridView grid = this.Control<DataGridView>("dataGridCal");
            Assert.Equal(new object[] { 1, "男子ハーフ 総合", "未確定" }, new[] { "Code", "Kyogimei", "Kyogikekka" }.Select(c => grid.Rows[0].Cells[c].Value).ToArray());
            // Lap rows have an empty Code, and their names are indented by two spaces under the
            // overall row.
            Assert.Equal(new object[] { "", "  5km", "確定" }, new[] { "Code", "Kyogimei", "Kyogikekka" }.Select(c => grid.Rows[1].Cells[c].Value).ToArray());
            Assert.Equal("  10km", grid.Rows[2].Cells["Kyogimei"].Value);
            Assert.Equal(2, grid.Rows[3].Cells["Code"].Value);
            this.Control<RadioButton>("radioButtonCRoad").Checked = true;
            // The road filter leaves the overall row and its two lap rows.
            Assert.Equal(3, this.Shown(grid, "Kyogimei").Length);
        }

        [Fact]
        public void TimetablePrintOfTwoRowsGivesTheirProgrammesAndResults()
        {
            this.Open(0);
            this.Select("dataGridCal", 0, 1);
            // Item 0 gives programmes, which EXCEL writes into OutputFolder; item 1 gives results,
            // which PRINT writes into PrintFolder.
            this.Control<ComboBox>("comboBoxCChyohyo").SelectedIndex = 0;

            string[] programmes = Written("OutputFolder", () => this.Function("EXCEL"));

            // One workbook per selected timetable row.
            Assert.Equal(2, programmes.Length);
            Assert.Contains(programmes, f => f.StartsWith("060101") && f.Contains("山田 太郎"));
            Assert.Contains(programmes, f => f.StartsWith("0604") && f.Contains("鈴木 次郎"));

            this.Control<ComboBox>("comboBoxCChyohyo").SelectedIndex = 1;
            string[] results = Written("PrintFolder", () => this.Function("PRINT"));

            Assert.Equal(2, results.Length);
            Assert.Contains(results, f => f.StartsWith("060901") && f.Contains("10.52"));
            Assert.Contains(results, f => f.StartsWith("0612") && f.Contains("7m45"));
        }

        [Fact]
        public void EventTabPrintsTheTickedRoundsAndSavesThemInTheExcelFolder()
        {
            this.Open(1);
            DataGridView grid = this.Control<DataGridView>("dataGridKyogi");
            Assert.Equal(6, grid.Rows.Count);
            Assert.Equal("決勝(全済)", grid.Rows[0].Cells[3].Value);
            // Row 5 is the last event, which the assertions below expect to have a single round
            // with one tick box.
            this.Select("dataGridKyogi", 5);
            // The selection handler is called directly, so the tick boxes reflect row 5 before
            // they are read.
            this.Call("dataGridKyogi_SelectionChanged", this, EventArgs.Empty);
            CheckBox round = this.Control<CheckBox>("checkBox1");
            Assert.True(round.Visible && round.Checked);
            Assert.Equal("決勝", round.Text);
            Assert.False(this.Control<CheckBox>("checkBox2").Visible);

            this.Control<ComboBox>("comboBoxKChyohyo").SelectedIndex = 1;
            string[] shown = Written("OutputFolder", () => this.Function("EXCEL"));

            Assert.Contains("1500m", Assert.Single(shown));
            // A relative ExcelDir is resolved against the current directory and gets the meet's
            // folder under it; the saved file is deleted so it doesn't linger.
            string saved = Path.Combine(Path.GetFullPath(PrimaryGears.PrintSettings["Print"]["ExcelDir"].Value), "テスト記録会");
            File.Delete(Assert.Single(Directory.GetFiles(saved), f => f.EndsWith("男子1500m_リザルトリスト.xls")));

            // A folder set as an absolute path gets the meet's folder too.
            string printSettings = PrimaryGears.PrintSettings.FilePath;
            string absolute = Path.Combine(this.dir, "PRINT.ini");
            // An appended [Print] section sets an absolute ExcelDir inside the test folder.
            File.WriteAllText(absolute, File.ReadAllText(printSettings) + "\n[Print]\nExcelDir=" + Path.Combine(this.dir, "Excel") + "\n", Encoding.UTF8);
            PrimaryGears.PrintSettings.ReadProfile(absolute);
            try
            {
                Written("OutputFolder", () => this.Function("EXCEL"));
            }
            finally
            {
                // The print profile is restored in finally so a failed export doesn't leave the
                // next tests on the temporary file.
                PrimaryGears.PrintSettings.ReadProfile(printSettings);
            }
            Assert.Single(Directory.GetFiles(Path.Combine(this.dir, "Excel", "テスト記録会")));

            // No ticked round: a message, and nothing is printed.
            round.Checked = false;
            // With the only round unticked, the page shows a message, which this timer-less call
            // leaves to the page, and no workbook is written.
            Assert.Empty(Written("PrintFolder", () => this.Function("PRINT")));
        }

        [Fact]
        public void AffiliationTabListsAffiliationsAndRegionsAndPrintsTheirRecords()
        {
            // Tab 2 lists affiliations.
            this.Open(2);
            DataGridView grid = this.Control<DataGridView>("dataGridSyozoku");
            Assert.Equal(2, grid.Rows.Count);
            // 東京陸協: athletes 1 and 3 (men) and team 11.
            Assert.Equal(new object[] { 1, "東京陸協", "ﾄｳｷｮｳﾘｯｷｮｳ", "東京陸上競技協会", "東京", "東京", 2, 0, 2, 0, 0, 1 },
                Enumerable.Range(0, 12).Select(c => grid.Rows[0].Cells[c].Value).ToArray());
            // Row 1 is selected alone, so EXCEL writes exactly one workbook.
            this.Select("dataGridSyozoku", 1);

            string[] records = Written("OutputFolder", () => this.Function("EXCEL"));
            Assert.Contains("鈴木 次郎", Assert.Single(records));

            // Item 1 switches the list to regions; RELOAD fills the region grid for the new kind.
            this.Control<ComboBox>("cmbSyozokuKind").SelectedIndex = 1;
            this.Function("RELOAD");
            DataGridView regions = this.Control<DataGridView>("dataGridKojinSyozokuti");
            Assert.Equal(new object[] { 81, "東京", "ﾄｳｷｮｳ", 2, 0, 2, 0, 0, 1 }, Enumerable.Range(0, 9).Select(c => regions.Rows[0].Cells[c].Value).ToArray());
            this.Select("dataGridKojinSyozokuti", 0);
            Assert.Contains("山田 太郎", Assert.Single(Written("PrintFolder", () => this.Function("PRINT"))));
        }

        [Fact]
        public void QuickResultsCsvHasTheRowsOfTheSelectedHeatsAndRounds()
        {
            // Lane 4 of the 100m was absent; the long jumper in lane 4 has no valid mark.
            Db.Execute("update TBL_LANE set SYUKKETU = 2 where TAIKAINO = @p0 and KYOGINO = 1 and LANE = 4", Meet);
            Db.Execute("delete from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 1 and LANE = 4", Meet);
            // A mark of 0 with no rank is the case the CSV is expected to show as NM.
            Db.Execute("update TBL_RESULT set KIROKU = 0, JYUNI = null where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 4", Meet);
            this.Open(0);
            this.Select("dataGridCal", 0, 1);

            // Two selected timetable rows still give a single CSV file.
            string[] lines = Assert.Single(WrittenCsv(() => this.Function("RESULTCSV")));

            Assert.Equal("競技名,ラウンド,組,順位,レーン,ナンバー,氏名,所属,記録,風,コメント", lines[0]);
            Assert.Equal("男子100m,決勝,1,1,1,101,山田 太郎,東京陸協,10.52,+1.2,", lines[1]);
            // The absent lane keeps its row but has an empty rank and DNS as its mark.
            Assert.Equal("男子100m,決勝,1,,4,104,田中 四郎,大阪TC,DNS,,", lines[4]);
            Assert.Equal("男子走幅跳,決勝,1,1,1,102,鈴木 次郎,大阪TC,7m45,,", lines[5]);
            Assert.Equal("男子走幅跳,決勝,1,,4,103,佐藤 三郎,東京陸協,NM,,", lines[8]);
            // 9 lines are the header plus four rows for each of the two events.
            Assert.Equal(9, lines.Length);

            // The event tab writes one file per event, all heats of its ticked rounds.
            this.Control<TabControl>("tabControl1").SelectedIndex = 1;
            // Rows 2 and 4 of the event tab; the handler is called so their tick boxes are set
            // before the export.
            this.Select("dataGridKyogi", 2, 4);
            this.Call("dataGridKyogi_SelectionChanged", this, EventArgs.Empty);
            string[][] files = WrittenCsv(() => this.Function("RESULTCSV"));
            // Each file is the header plus four rows.
            Assert.Equal(new[] { 5, 5 }, files.Select(f => f.Length).ToArray());
            Assert.Contains(files, f => f[1] == "男子走高跳,決勝,1,1,1,103,佐藤 三郎,東京陸協,2m10,,");
        }

        [Fact]
        public void QuickResultsCsvOfSeveralEventsHasEveryRoundOfEachAndOfOneEventItsTickedRounds()
        {
            // The 100m gets a 予選 (ROUNDNO 1) like its final, so it has two rounds and the 1500m one.
            foreach (string table in new[] { "TBL_ROUND", "TBL_KUMI", "TBL_LANE", "TBL_RESULT" })
            {
                // For each of the four tables, event 1's rows are copied into a temp table,
                // renumbered to round 1 and inserted back, so round, heats, lanes and results all
                // exist for a second round.
                Db.Execute("create temp table T as select * from " + table + " where TAIKAINO = @p0 and KYOGINO = 1; update T set ROUNDNO = 1;"
                    + " insert into " + table + " select * from T", Meet);
            }
            Db.Execute("update TBL_ROUND set ROUNDMEI = '予選' where TAIKAINO = @p0 and KYOGINO = 1 and ROUNDNO = 1", Meet);
            this.Open(1);

            // Either event's rounds on the tick boxes: each file has every round of its event.
            foreach (int[] rows in new[] { new[] { 0, 5 }, new[] { 5, 0 } })
            {
                // The same two rows are selected in both orders; WrittenCsv sorts files by name,
                // and the assertions expect the 100m file first both times.
                this.Select("dataGridKyogi", rows);
                this.Call("dataGridKyogi_SelectionChanged", this, EventArgs.Empty);
                string[][] files = WrittenCsv(() => this.Function("RESULTCSV"));
                // 9 is the header plus four 予選 rows and four 決勝 rows; 5 is the header plus the
                // 1500m's four rows.
                Assert.Equal(new[] { 9, 5 }, files.Select(f => f.Length).ToArray());
                // The 予選 rows are expected before the 決勝 rows.
                Assert.Equal(new[] { "予選", "予選", "予選", "予選", "決勝", "決勝", "決勝", "決勝" }, files[0].Skip(1).Select(l => l.Split(',')[1]).ToArray());
            }

            // The 100m alone with only 決勝 ticked: its file holds the 決勝 alone.
            this.Select("dataGridKyogi", 0);
            this.Call("dataGridKyogi_SelectionChanged", this, EventArgs.Empty);
            // Unticking checkBox1 removes the 予選 rows, so for this event the first tick box is the
            // 予選 round.
            this.Control<CheckBox>("checkBox1").Checked = false;
            string[] lines = Assert.Single(WrittenCsv(() => this.Function("RESULTCSV")));
            Assert.Equal("男子100m,決勝,1,1,1,101,山田 太郎,東京陸協,10.52,+1.2,", lines[1]);
            Assert.Equal(5, lines.Length);
        }

        [Fact]
        public void BulkOutputWritesEveryEventsResultsIntoTheFileOfItsCategoryAndCanBePausedAndResumed()
        {
            this.Open(0);
            bool paused = false;
            // Each tick does one thing: it presses Suspend the first time Suspend is enabled,
            // presses Start whenever Start is enabled (which resumes after the pause), and presses
            // Exit once the completion comment appears.
            using (this.Answer(monitor =>
            {
                if (!paused && Field<Button>(monitor, "btnSuspend").Enabled)
                {
                    paused = true;
                    Field<Button>(monitor, "btnSuspend").PerformClick();
                }
                else if (Field<Button>(monitor, "btnStart").Enabled)
                {
                    Field<Button>(monitor, "btnStart").PerformClick();
                }
                else if (Field<Label>(monitor, "lblComment").Text == "出力処理が完了しました。")
                {
                    Field<Button>(monitor, "btnExit").PerformClick();
                }
            }))
            {
                // ALLRESULT returns after its dialogs close; the using then disposes the timer.
                this.Function("ALLRESULT");
            }

            Assert.True(paused);
            // The folder dialog is answered with the test folder, so the output lands in the
            // meet's folder under it; one category gives one workbook.
            string file = Assert.Single(Directory.GetFiles(Path.Combine(this.dir, "テスト記録会")));
            Assert.EndsWith("_一般_リザルトリスト.xls", file);
            string text = Text(file);
            // Every athlete of the generated meet is expected somewhere in the single workbook.
            foreach (string name in MeetData.Athletes)
            {
                Assert.Contains(name, text);
            }
            Assert.Contains("1500m", text);
        }

        [Fact]
        public void HtmlOutputWritesEveryEventsResultsIntoTheHtmlAndExcelFolders()
        {
            this.Open(1);
            string comment = null;
            using (this.Answer(monitor =>
            {
                // The step waits until Close is enabled, keeps the comment shown at that moment,
                // and then closes the dialog.
                if (Field<Button>(monitor, "btnClose").Enabled)
                {
                    comment = Field<Label>(monitor, "lblComment").Text;
                    Field<Button>(monitor, "btnClose").PerformClick();
                }
            }))
            {
                this.Function("HTML");
            }

            Assert.Equal("HTML の出力が完了しました。", comment);
            Assert.Contains("山田 太郎", File.ReadAllText(Path.Combine(this.dir, "Html", "1_0_リザルトリスト.html")));
            // One HTML file per event of the six-event meet.
            Assert.Equal(6, Directory.GetFiles(Path.Combine(this.dir, "Html"), "*.html").Length);
            Assert.Contains("鈴木 次郎", Text(Path.Combine(this.dir, "Excel", "2_0_リザルトリスト.xls")));
        }

        [Fact]
        public void IniReloadReadsThePrintSettingsAgain()
        {
            this.Open(0);
            string original = File.ReadAllText(PrimaryGears.PrintSettingsPath);
            try
            {
                // Only the exact text "RetusuTrack=1" is replaced; if the file writes it
                // differently, nothing changes.
                File.WriteAllText(PrimaryGears.PrintSettingsPath, original.Replace("RetusuTrack=1", "RetusuTrack=3"));
                // Every modal dialog is closed on each tick, so READINI doesn't wait for a user.
                using (Drive(() => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close())))
                {
                    this.Function("READINI");
                }

                // The new value is expected in both settings holders.
                Assert.Equal("3", PrivateProFile.PrintRetusuTrack);
                Assert.Equal("3", PrimaryGears.PrintSettings["Print"]["RetusuTrack"].Value);
            }
            finally
            {
                // The original file is written back and both holders reread it, even when an
                // assertion fails.
                File.WriteAllText(PrimaryGears.PrintSettingsPath, original);
                PrimaryGears.PrintSettings.Reload();
                PrivateProFile.ReadProFile(PrimaryGears.PrintSettingsPath);
            }
        }

        [Fact]
        public void PrintTypeFollowsTheTabAndItsList()
        {
            this.Open(0);
            ComboBox calendar = this.Control<ComboBox>("comboBoxCChyohyo");
            // Timetable report items 0 to 3 map to print types 1, 2, 3 and 5.
            Assert.Equal(new[] { 1, 2, 3, 5 }, Enumerable.Range(0, 4).Select(i => { calendar.SelectedIndex = i; return (int)this.Call("GetPrintType"); }).ToArray());
            this.Control<TabControl>("tabControl1").SelectedIndex = 1;
            ComboBox events = this.Control<ComboBox>("comboBoxKChyohyo");
            // Event report items 0 to 2 map to 1, 2 and 4, and the affiliation tab gives 0.
            Assert.Equal(new[] { 1, 2, 4 }, Enumerable.Range(0, 3).Select(i => { events.SelectedIndex = i; return (int)this.Call("GetPrintType"); }).ToArray());
            this.Control<TabControl>("tabControl1").SelectedIndex = 2;
            Assert.Equal(0, (int)this.Call("GetPrintType"));
        }

        /// <summary>
        /// Opens the page as the host does and shows the tab (0 calendar, 1 events, 2 affiliations).
        /// </summary>
        private void Open(int tab)
        {
            this.page = new MN00600.MN00600();
            // Reading Handle creates the window handle before Opened, for code that marshals to
            // the UI thread.
            IntPtr handle = this.page.Handle;
            this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Opened, string.Empty, null));
            this.Control<TabControl>("tabControl1").SelectedIndex = tab;
        }

        private void Function(string id)
        {
            // Calls the function through the host function table as the host would.
            this.page.HostFunctions.Call(this.page.HostFunctions[id]);
        }

        private void Select(string gridName, params int[] rows)
        {
            DataGridView grid = this.Control<DataGridView>(gridName);
            // The selection is cleared first, so only the listed rows stay selected.
            grid.ClearSelection();
            foreach (int row in rows)
            {
                grid.Rows[row].Selected = true;
            }
        }

        private string[] Shown(DataGridView grid, string column)
        {
            // Hidden rows are skipped; a cell holding a value that isn't a string makes the cast
            // throw.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => (string)r.Cells[column].Value).ToArray();
        }

        private T Control<T>(string name)
        {
            return Field<T>(this.page, name);
        }

        private object Call(string method, params object[] args)
        {
            // Only non-public instance methods are found; a public name returns null and fails on
            // Invoke.
            return typeof(MN00600.MN00600).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.page, args);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// Answers the dialogs the page opens: the bulk output's settings (result lists, a file per category),
        /// the folder dialog (the test's folder), and the progress dialog (the step presses its buttons).
        /// </summary>
        private IDisposable Answer(Action<Form> monitorStep)
        {
            return Drive(() =>
            {
                // The last modal form in OpenForms is taken as the dialog to answer.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (form is AllProgramResultOutputSettei)
                {
                    // Result lists with one file per category, then the dialog's AcceptButton is
                    // pressed.
                    Field<RadioButton>(form, "rdoResult").Checked = true;
                    Field<RadioButton>(form, "rdoSyubetu").Checked = true;
                    ((Button)form.AcceptButton).PerformClick();
                }
                else if (form is AllProgramResultOutputStateMonitor || form is HtmlOutputStateMonitor)
                {
                    monitorStep(form);
                }
                else if (form != null)
                {
                    // Any other modal form is answered as a folder browser: its private owner
                    // field gives the FolderBrowserDialog, whose path is set to the test folder
                    // before OK is pressed.
                    FolderBrowserDialog folder = (FolderBrowserDialog)form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    folder.SelectedPath = this.dir;
                    form.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
            });
        }

        /// <summary>
        /// Runs the step every 100 ms on the UI thread (while a modal dialog runs, to press its buttons) until disposed.
        /// </summary>
        private static IDisposable Drive(Action step)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            // The step runs on the UI thread through the message loop, including inside a modal
            // dialog's loop.
            timer.Tick += (sender, e) => step();
            timer.Start();
            // Disposing the returned timer stops the ticks.
            return timer;
        }

        /// <summary>
        /// The workbooks the run writes into the Excel stand-in's folder ("OutputFolder" shown, "PrintFolder" printed),
        /// each as its file name, a new line and its text; the files are removed.
        /// </summary>
        private static string[] Written(string key, Action run)
        {
            // Backslashes in the configured folder are turned into slashes so a Windows-style
            // relative path still resolves under the base directory.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PrimaryGears.PrintSettings["ExcelStandIn"][key].Value.Replace('\\', '/'));
            // Files already there are remembered, so only files written by the run are reported,
            // and only those are deleted.
            string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
            run();
            string[] written = Directory.Exists(folder) ? Directory.GetFiles(folder).Except(before).ToArray() : new string[0];
            // Each entry is the file name, a newline and every cell of the workbook, so a test can
            // match both the name and the content.
            string[] texts = written.Select(f => Path.GetFileName(f) + "\n" + Text(f)).ToArray();
            foreach (string file in written)
            {
                File.Delete(file);
            }
            return texts;
        }

        /// <summary>
        /// The lines of each CSV file the run writes into the results CSV folder; the files are removed.
        /// </summary>
        private static string[][] WrittenCsv(Action run)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PrimaryGears.MissionSettings["CSV"]["ResultFolder"].Value);
            // The folder is created first so GetFiles works even before the page has written
            // anything.
            Directory.CreateDirectory(folder);
            string[] before = Directory.GetFiles(folder);
            run();
            string[] written = Directory.GetFiles(folder).Except(before).OrderBy(f => f).ToArray();
            // The CSV files are read as Shift_JIS.
            string[][] lines = written.Select(f => File.ReadAllLines(f, ShiftJis)).ToArray();
            foreach (string file in written)
            {
                File.Delete(file);
            }
            return lines;
        }

        /// <summary>
        /// Every cell of every sheet of the workbook.
        /// </summary>
        private static string Text(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                // The file is opened as an .xls workbook through NPOI's HSSF classes.
                return UtilityEfmlTests.Text(new HSSFWorkbook(stream));
            }
        }
    }
}
