/*
 * Tests the scoreboard console page on meet 1, seeded by MeetData.Make and Extras, with a loopback
 * TCP listener on port 54332 standing in for the board. The constructor seeds the data and starts
 * a background thread that reads each connection to its end, decodes it as Shift_JIS and stores
 * the STX…ETX frames in a shared, locked list. Each test opens a page with Open and triggers its
 * functions through Call or a reflected Invoke, both of which clear the frames first. Frames,
 * Screen and Screens then read what arrived, waiting up to five seconds for whole 8-row screens.
 * Dispose closes the page, the form and the listener.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.MN01900;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// MN01900 (scoreboard console) on the current meet of the settings (meet 1: MeetData plus a time race, conditions,
    /// combined and team totals, laps and board-3 layouts), opened as the host opens it, with the board of the settings
    /// (TCP 127.0.0.1:54332) listened to by the test.
    /// </summary>
    public partial class ScoreboardTests : IDisposable
    {
        /// <summary>
        /// Every seed row and heat query here uses this meet number.
        /// </summary>
        private const int Meet = 1;
        /// <summary>
        /// The board's bytes are decoded as Shift_JIS, in which a full-width character takes two
        /// bytes.
        /// </summary>
        private static readonly Encoding ShiftJis = Encoding.GetEncoding("shift_jis");
        private readonly Form form = new Form { Size = new System.Drawing.Size(1100, 750) };
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 54332);
        /// <summary>
        /// Receive's thread appends to this list and the test thread clears and copies it, so every
        /// access locks on the list itself.
        /// </summary>
        private readonly List<string> frames = new List<string>();
        /// <summary>
        /// Holds the page opened last by Open; Dispose tells it that it is closed.
        /// </summary>
        private MN01900.MN01900 page;

        public ScoreboardTests()
        {
            // Installs a WindowsFormsSynchronizationContext when the thread has none, so work
            // posted through SynchronizationContext.Current comes back to this thread and runs
            // when the test pumps messages.
            if (SynchronizationContext.Current == null)
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            }
            MeetData.Make(Meet);
            Extras();
            // ReuseAddress is set before Start so the port can be bound again right after the
            // previous test's listener stopped.
            this.listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            this.listener.Start();
            // A background thread, so a Receive still blocked in accept does not keep the process
            // alive.
            new Thread(this.Receive) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (this.page != null)
            {
                this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Closed, string.Empty, new SharedData()));
            }
            this.form.Dispose();
            this.listener.Stop();
            // Removes the comment rows that Extras and the record test add; their inserts skip
            // rows that already exist.
            Db.Execute("delete from TBL_COMMENT_MASTER where COMMENTNO between 8101 and 8103");
        }

        [Fact]
        public void TrackFinalIsSentInTheLayoutChosenForItsType()
        {
            // Event 1, round 6, heat 1 is the final.
            this.Open(1, 6, 1);
            // Results in the result view: type 2, whose two layouts are offered, nothing else.
            Assert.Equal(new[] { "結果", "結果2" }, MN01900.MN01900.previewButtonParameters.Names);
            // With no layout chosen, SEND uses 結果, the first one offered: two header rows and six
            // result rows fill the 8 rows.
            this.Call("SEND");
            string[] rows = this.Screen();
            Assert.Equal(8, rows.Length);
            Assert.Equal("男子100m 決勝 GR  10.50", rows[0]);
            Assert.Equal(" 1 山田    10.52 +1.2", rows[2]);
            Assert.Equal(" 4 田中    10.98 +1.2", rows[5]);
            Assert.Contains("02_A", this.Frames());

            // 結果2 has no header rows, so row 0 already holds the first result's number and name.
            MN01900.MN01900.previewButtonParameters.SetLayoutName("結果2");
            this.Call("SEND");
            Assert.Equal("101 山田", this.Screen()[0]);

            // The layout chosen for a type comes back when the type is shown again.
            this.page.tabControl1.SelectedIndex = 1;
            Assert.Equal(new[] { "コンディション" }, MN01900.MN01900.previewButtonParameters.Names);
            Assert.Null(MN01900.MN01900.previewButtonParameters.Value);
            this.page.tabControl1.SelectedIndex = 2;
            // Back on event information, SEND uses 結果2 again without a new choice.
            this.Call("SEND");
            Assert.Equal("101 山田", this.Screen()[0]);
        }

        [Fact]
        public void EachTabSendsItsRowsInItsDisplayType()
        {
            this.Open(1, 6, 1);
            // These are the opening rows each tab sends, by tab index; only the first row of the
            // free layout is checked here.
            string[][] expected =
            {
                new[] { "ようこそ" },
                new[] { "2026/10/10 12:00", "天気 曇 気温21℃" },
                null,
                new[] { "男子400m", " 1 鈴木    54.80" },
                new[] { "男子八種競", " 1 山田    5620" },
                new[] { "男女総合", " 1 東京陸協  32" },
                new[] { "2026/10/10", "09:00 男子100m" },
            };
            for (int tab = 0; tab < expected.Length; tab++)
            {
                // Index 2 is the event information tab, which the other tests cover.
                if (expected[tab] == null)
                {
                    continue;
                }
                this.page.tabControl1.SelectedIndex = tab;
                this.Call("SEND");
                string[] rows = this.Screen();
                Assert.Equal(expected[tab], rows.Take(expected[tab].Length).ToArray());
            }
        }

        [Fact]
        public void ClearBlanksEveryRowOfTheBoard()
        {
            this.Open(1, 6, 1);
            // DELETE sends eight text frames, one blank row per board row, and no colour or
            // underline frame.
            this.Call("DELETE");
            string[] rows = this.Screen();
            Assert.Equal(8, rows.Length);
            Assert.All(rows, r => Assert.Equal(string.Empty, r));
            Assert.Equal(8, this.Frames().Count);
        }

        [Fact]
        public void FunctionKeysInTheResultGridReachThePage()
        {
            this.Open(1, 6, 1);
            // The grid's key handler is called directly: F5 blanks the board as DELETE does, and
            // F1 sends the screen as SEND does.
            this.Invoke(this.page.MN01903, "ResultDGV_KeyDown", this.page.MN01903.ResultDGV, new KeyEventArgs(Keys.F5));
            Assert.All(this.Screen(), r => Assert.Equal(string.Empty, r));
            this.Invoke(this.page.MN01903, "ResultDGV_KeyDown", this.page.MN01903.ResultDGV, new KeyEventArgs(Keys.F1));
            Assert.Equal("男子100m 決勝 GR  10.50", this.Screen()[0]);
        }

        [Fact]
        public void LiveResultSendsOnlyTheRowsWithAMarkFromTheDialog()
        {
            // Lane 2 of the final loses its record and place.
            Db.Execute("update TBL_RESULT set KIROKU = null, JYUNI = null where TAIKAINO = @p0 and KYOGINO = 1 and LANE = 2", Meet);
            this.Open(1, 6, 1);
            using (MN01908 dialog = new MN01908(this.page, 0, 0))
            {
                dialog.Start();
                dialog.Stop();
            }
            // The lane without a record is left out, and the other three results fill rows 2 to 4
            // in place order.
            string[] rows = this.Screen();
            Assert.Equal(" 1 山田    10.52 +1.2", rows[2]);
            Assert.Equal(" 3 佐藤    10.75 +1.2", rows[3]);
            Assert.Equal(" 4 田中    10.98 +1.2", rows[4]);
        }

        [Fact]
        public void AutoSendingSendsTheTabUntilStopped()
        {
            this.Open(1, 6, 1);
            // With 1 and 2, Start followed by SendOnce produces two screens, which Screens(2)
            // waits for as sixteen text frames.
            using (MN01908 dialog = new MN01908(this.page, 1, 2))
            {
                dialog.Start();
                dialog.SendOnce();
                dialog.Stop();
            }
            Assert.Equal(2, this.Screens(2).Count);
            Assert.Equal("男子100m 決勝 GR  10.50", this.Screens(2)[1][0]);
        }

        [Fact]
        public void ReloadAndTheTimerShowTheDatabaseAgain()
        {
            this.Open(1, 6, 1);
            // The page re-reads the database every 30 seconds. The test calls OnPolling directly
            // instead of waiting.
            Assert.Equal(30000, ((System.Windows.Forms.Timer)this.Field(this.page, "pollingTimer")).Interval);
            Db.Execute("update TBL_RESULT set KIROKU = 10.40 where TAIKAINO = @p0 and KYOGINO = 1 and LANE = 1", Meet);
            this.Invoke(this.page, "OnPolling", null, EventArgs.Empty);
            // The record cell holds the record and the wind on two lines.
            Assert.Equal("10.40\n+1.2", this.page.MN01903.ResultDGV.Rows[0].Cells["kiroku"].Value);

            this.page.tabControl1.SelectedIndex = 1;
            Db.Execute("delete from TBL_ORDER where TAIKAINO = @p0 and KYOGINO = 4", Meet);
            Db.Execute("insert into TBL_ORDER (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SOUJUN, KYOGISYANO) values (@p0, 4, 0, 6, 1, 1, 1, 1), (@p0, 4, 0, 6, 1, 1, 2, 3), (@p0, 4, 0, 6, 1, 2, 1, 2), (@p0, 4, 0, 6, 1, 2, 2, 4)", Meet);
            // A third condition reading is added; after RELOAD it becomes the grid's third row and
            // its current row.
            Db.Execute("insert into TBL_CONDITION (TAIKAINO, HIDUKE, JIKOKU, TENKI, KION) values (@p0, '2026/10/10', '15:00:00', '雨', 17)", Meet);
            this.Call("RELOAD");
            DataGridView conditions = this.Grid(this.page, "ConditionDGV");
            Assert.Equal(3, conditions.Rows.Count);
            Assert.Equal("雨", conditions.CurrentRow.Cells["TENKI"].Value);
        }

        [Fact]
        public void ViewsOfATrackHeatListItsLanesInStartAndResultOrder()
        {
            // Places 1 to 4 of the final become 4 to 1, so place order and lane order differ.
            Db.Execute("update TBL_RESULT set JYUNI = 5 - JYUNI where TAIKAINO = @p0 and KYOGINO = 1", Meet);
            this.Open(1, 6, 1);
            MN01903 tab = this.page.MN01903;
            Assert.Equal("確定", this.Label(tab, "ViewStatus"));
            Assert.Equal(new[] { "4", "3", "2", "1" }, Column(tab.ResultDGV, "lane"));
            Assert.Equal(2, this.TypeNo());

            // The start view lists the lanes by number and sends type 1, while the result view
            // lists them in place order and sends type 2.
            this.Radio(tab, "radioButton1");
            Assert.Equal(new[] { "1", "2", "3", "4" }, Column(tab.ResultDGV, "lane"));
            Assert.Equal(1, this.TypeNo());
        }

        [Fact]
        public void StatusTellsTheStateOfTheHeat()
        {
            this.Open(1, 6, 1);
            // Each case is applied on top of the ones before, so their order matters; for example,
            // KINOUFLG 2 from the first case stays for the later ones.
            string[][] cases =
            {
                new[] { "KYOGIFLG = 9, KINOUFLG = 2, HOST = 'PC1'", "入力中" },
                new[] { "KYOGIFLG = 7, HOST = null", "審議中" },
                new[] { "KYOGIFLG = 0, ROLLCALLFLG = 1", "RC済" },
                new[] { "ROLLCALLFLG = 0", "未組分" },
            };
            foreach (string[] c in cases)
            {
                Db.Execute("update TBL_KUMI set " + c[0] + " where TAIKAINO = @p0 and KYOGINO = 1", Meet);
                this.Invoke(this.page, "OnPolling", null, EventArgs.Empty);
                Assert.Equal(c[1], this.Label(this.page.MN01903, "ViewStatus"));
            }
            // Once the round's KUMIWAKEFLG is 3, the status label is empty whatever the heat flags
            // are.
            Db.Execute("update TBL_ROUND set KUMIWAKEFLG = 3 where TAIKAINO = @p0 and KYOGINO = 1", Meet);
            this.Invoke(this.page, "OnPolling", null, EventArgs.Empty);
            Assert.Equal(string.Empty, this.Label(this.page.MN01903, "ViewStatus"));
        }

        [Fact]
        public void PlusViewListsTheQualifiersByRecordOrByHeat()
        {
            // Round 5 is the semi-final from Extras: 2 heats, 1 through by place and 2 by time,
            // shown as 2-1+2.
            this.Open(1, 5, 1);
            MN01903 tab = this.page.MN01903;
            Assert.Equal("2-1+2", this.Label(tab, "ViewTyakudori"));
            this.Radio(tab, "radioButton3");
            Assert.Equal(3, this.TypeNo());
            // The qualifiers by time are athletes 2 and 4, each second in their heat. By record,
            // 10.80 comes before 10.90; by heat and place, heat 1 comes first.
            Assert.Equal(new[] { "104", "102" }, Column(tab.PlusDGV, "PlusNumber"));
            this.Control<ComboBox>(tab, "SortCMB").SelectedItem = "組＋順位順";
            Assert.Equal(new[] { "102", "104" }, Column(tab.PlusDGV, "PlusNumber"));
        }

        [Fact]
        public void HeatPagingStaysWithinTheHeatsOfTheRound()
        {
            // Event 7 is the two-heat time race from Extras, and each page shows one heat of two
            // lanes.
            this.Open(7, 7, 1);
            MN01903 tab = this.page.MN01903;
            Assert.Equal(new[] { "101", "102" }, Column(tab.ResultDGV, "number"));
            this.Invoke(tab, "OnGridNormalNextPage", null, EventArgs.Empty);
            Assert.Equal(2, tab.PageNo);
            Assert.Equal(new[] { "103", "104" }, Column(tab.ResultDGV, "number"));
            this.Invoke(tab, "OnGridNormalNextPage", null, EventArgs.Empty);
            // Paging past the last heat keeps page 2 and leaves the next button disabled.
            Assert.Equal(2, tab.PageNo);
            Assert.False(this.Control<Button>(tab, "buttonNextClass").Enabled);
            this.Invoke(tab, "OnGridNormalPreviousPage", null, EventArgs.Empty);
            Assert.Equal(1, tab.PageNo);
            Assert.False(this.Control<Button>(tab, "buttonPreviousClass").Enabled);
        }

        [Fact]
        public void RelayRunnersFollowTheTeamOfTheCurrentRowAndTheOrderViewIsSent()
        {
            this.Open(4, 6, 1);
            MN01903 tab = this.page.MN01903;
            Assert.Equal(28, this.TypeNo());
            // The order grid follows the team in the current row and shows that team's two runners
            // from TBL_ORDER.
            tab.ResultDGV.CurrentCell = tab.ResultDGV[1, 1];
            Assert.Equal(new[] { "ｽｽﾞｷ ｼﾞﾛｳ\n鈴木 次郎", "ﾀﾅｶ ｼﾛｳ\n田中 四郎" }, Column(tab.OrderDGV, "o_name"));

            // The order view starts again at the first team; the runners of the team chosen are sent.
            this.Radio(tab, "radioButton6");
            Assert.Equal(30, this.TypeNo());
            tab.ResultDGV.CurrentCell = tab.ResultDGV[1, 1];
            this.Call("SEND");
            // The order layout sends leg, number and name, with the chosen team's runners in leg
            // order.
            Assert.Equal(new[] { "男子4×100", " 1  102 鈴木", " 2  104 田中" }, this.Screen().Take(3).ToArray());
        }

        [Fact]
        public void LapViewListsTheLapsAndSendsTheCheckedOnes()
        {
            this.Open(6, 6, 1);
            MN01903 tab = this.page.MN01903;
            this.Radio(tab, "radioButton7");
            Assert.Equal(19, this.TypeNo());
            Assert.Equal(new[] { "400m", "800m", "1200m" }, Column(tab.ResultLapDGV, "lapName"));
            // Only the first and third laps are checked.
            tab.ResultLapDGV.Rows[0].Cells[0].Value = true;
            tab.ResultLapDGV.Rows[2].Cells[0].Value = true;
            this.Call("SEND");
            string[] rows = this.Screen();
            // Lap records 62 and 189 show as 1:02.00 and 3:09.00. The unchecked lap is not sent,
            // so row 3 stays blank.
            Assert.Equal("400m  101  1:02.00", rows[1]);
            Assert.Equal("1200m 103  3:09.00", rows[2]);
            Assert.Equal(string.Empty, rows[3]);
        }

        [Fact]
        public void TopEightAndPlayOffViewsKeepOnlyTheirAthletes()
        {
            // Lanes 1 and 3 of event 2 get EXTEND2 '1', and the view of radioButton2 keeps just
            // those two rows and sends type 33.
            Db.Execute("update TBL_RESULT set EXTEND2 = '1' where TAIKAINO = @p0 and KYOGINO = 2 and LANE in (1, 3)", Meet);
            this.Open(2, 6, 1);
            MN01903 tab = this.page.MN01903;
            this.Radio(tab, "radioButton2");
            Assert.Equal(2, tab.ResultDGV.Rows.Count);
            Assert.Equal(33, this.TypeNo());

            // Lane 4 of event 3 gets EXTEND1 '1,-1', and the view of radioButton5 then lists only
            // that athlete and sends type 10.
            Db.Execute("update TBL_RESULT set EXTEND1 = '1,-1' where TAIKAINO = @p0 and KYOGINO = 3 and LANE = 4", Meet);
            this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Closed, string.Empty, new SharedData()));
            this.Open(3, 6, 1);
            this.Radio(this.page.MN01903, "radioButton5");
            // The name cell holds the reading and the name on two lines; only the second line is
            // compared.
            Assert.Equal(new[] { "鈴木 次郎" }, Column(this.page.MN01903.ResultDGV, "kyogisyamei").Select(n => n.Split('\n')[1]).ToArray());
            Assert.Equal(10, this.TypeNo());
        }

        [Fact]
        public void TimeRaceTotalsListTheEventsWithTheirStateAndTheRanking()
        {
            // Adds event 9 with one heat whose KYOGIFLG is 9, so the events grid shows it as 未確定
            // beside event 7's 集計済.
            Db.Execute("insert into TBL_ROUND (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, KUMISUU, KYOGIFLG) values (@p0, 9, 0, 7, 'タイムレース', 1, 1)", Meet);
            Db.Execute("insert into TBL_KYOGI (TAIKAINO, KYOGINO, SYUMOKUNO, KYOGIMEI) values (@p0, 9, 8101, '女子100m')", Meet);
            Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KYOGIFLG) values (@p0, 9, 0, 7, 1, 9)", Meet);
            this.Open(1, 6, 1);
            this.page.tabControl1.SelectedIndex = 3;
            DataGridView events = this.Tab<MN01904>("MN01904").KyogiDGV;
            Assert.Equal(new[] { "男子400m", "女子100m" }, Column(events, "kyogi_name"));
            Assert.Equal(new[] { "集計済", "未確定" }, Column(events, "status"));
            DataGridView totals = this.Tab<MN01904>("MN01904").TimeRaceDGV;
            // The totals follow TBL_TIMERACE from Extras: places 1 to 4 go to athletes 2, 1, 4 and
            // 3, from heats 1, 1, 2 and 2.
            Assert.Equal(new[] { "1", "2", "3", "4" }, Column(totals, "jyuni"));
            Assert.Equal(new[] { "102", "101", "104", "103" }, Column(totals, "resultn"));
            Assert.Equal(new[] { "1", "1", "2", "2" }, Column(totals, "kumi"));
            Assert.Equal("54.80", Column(totals, "kiroku")[0]);
            Assert.Equal(18, this.TypeNo());

            // A reload keeps one handler on the rows' cell change.
            this.Tab<MN01904>("MN01904").ReloadDisp();
            this.Tab<MN01904>("MN01904").ReloadDisp();
            Assert.Equal(1, Handlers(totals, "CurrentCellChanged"));
        }

        [Fact]
        public void TimeRacePrecisionShowsHundredthsOrThousandths()
        {
            Db.Execute("update TBL_TIMERACE set KIROKU = 54.805 where TAIKAINO = @p0 and SENSYUNO = 2", Meet);
            this.Open(1, 6, 1);
            this.page.tabControl1.SelectedIndex = 3;
            ComboBox precision = this.Control<ComboBox>(this.Tab<MN01904>("MN01904"), "cmbKiroku");
            // At the default precision, 54.805 shows as 54.81. At index 1, three decimals are
            // kept, so 55.12 becomes 55.120.
            Assert.Equal("54.81", Column(this.Tab<MN01904>("MN01904").TimeRaceDGV, "kiroku")[0]);
            precision.SelectedIndex = 1;
            Assert.Equal(new[] { "54.805", "55.120" }, Column(this.Tab<MN01904>("MN01904").TimeRaceDGV, "kiroku").Take(2).ToArray());
        }

        [Fact]
        public void PrintScreenPrintsOnTheDefaultPrinter()
        {
            // The test expects the default printer to put a new file into the PDF folder under the
            // user profile, so it counts the files there first.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            int before = Directory.Exists(folder) ? Directory.GetFiles(folder).Length : 0;
            this.Open(1, 6, 1);
            this.page.tabControl1.SelectedIndex = 3;
            // The runner runs the tests with no entry assembly, which the program has (its exe): an exe of the program's
            // folder, run here, becomes the entry assembly that the screen image is written beside.
            TextWriter output = Console.Out;
            TextWriter error = Console.Error;
            // The exe's console output is silenced while it runs, then the previous writers are
            // restored.
            Console.SetOut(TextWriter.Null);
            Console.SetError(TextWriter.Null);
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintReport.exe"), new string[0]);
            Console.SetOut(output);
            Console.SetError(error);
            this.Invoke(this.Tab<MN01904>("MN01904"), "btnPrintScreen_Click", null, EventArgs.Empty);
            Assert.True(WaitFor(() => Directory.Exists(folder) && Directory.GetFiles(folder).Length > before), "no PDF printed into " + folder);
            // The screen image written beside the entry assembly must be gone once printing is
            // done.
            Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PelremexPrintScreen.png")), "the screen image is left");
        }

        [Fact]
        public void NewTabsShowTheMeetsRows()
        {
            this.Open(1, 6, 1);
            Assert.Equal(new[] { "ようこそ", "大会へ" }, this.Tab<MN01901>("MN01901").richTextFreeLayout.Lines);
            Assert.Equal(new[] { "晴", "曇" }, Column(this.Grid(this.page, "ConditionDGV"), "TENKI"));
            Assert.Equal(new[] { "1", "2" }, Column(this.Tab<MN01905>("MN01905").KyogisyaDGV, "JYUNI"));
            Assert.Equal("ﾔﾏﾀﾞ ﾀﾛｳ\n山田 太郎", Column(this.Tab<MN01905>("MN01905").KyogisyaDGV, "NAME")[0]);
            Assert.Equal(new[] { "東京陸協", "大阪TC" }, Column(this.Tab<MN01906>("MN01906").TaikoDGV, "SYOZOKUMEI"));
            // TOKUTEN holds the points and SANKATOKUTEN on two lines, 32 and 4 from
            // TBL_TAIKOU_SYUKEI.
            Assert.Equal("32\n4", Column(this.Tab<MN01906>("MN01906").TaikoDGV, "TOKUTEN")[0]);
            Assert.Equal(new[] { "男子100m", "男子100m", "男子100m", "男子走幅跳", "男子走高跳", "男子4×100mR", "男子400m", "男子400m", "男子砲丸投", "男子1500m" },
                Column(this.Tab<MN01907>("MN01907").TimeTableDGV, "KYOGIMEI"));
            // The third entry of the time table's second combo box narrows the list to three of
            // its events.
            this.Tab<MN01907>("MN01907").Controls.OfType<ComboBox>().ElementAt(1).SelectedIndex = 2;
            Assert.Equal(new[] { "男子走幅跳", "男子走高跳", "男子砲丸投" }, Column(this.Tab<MN01907>("MN01907").TimeTableDGV, "KYOGIMEI"));
        }

        [Fact]
        public void WithoutARoundTheTabsOpenAndNothingIsSentFromEventInformation()
        {
            // Zero puts no DATA into the shared data, so no heat is shown and the type is -1.
            this.Open(0, 0, 0);
            Assert.Equal("－", this.Label(this.page.MN01903, "ViewEventName"));
            Assert.Equal(-1, this.TypeNo());
            Assert.Empty(MN01900.MN01900.previewButtonParameters.Names);
            this.Call("SEND");
            // Waits half a second so any frame that had been sent would have arrived.
            Thread.Sleep(500);
            Assert.Empty(this.Frames());
        }

        [Fact]
        public void RecordRowsHoldTheRecordsOfTheListedCommentsInTheSettingsOrder()
        {
            // Besides GR 10.50 from Extras, the 100m gets NR 10.00 (PRINTNO 2) and AR 9.91
            // (PRINTNO 3).
            Db.Execute("insert into TBL_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, PRINTNO) values (8102, 'NR', 2), (8103, 'AR', 3) on conflict do nothing");
            Db.Execute("insert into TBL_REKIDAI (TAIKAINO, REKIDAINO, KYOGINO, SABUNO, KIROKU, SENSYUMEI, HIDUKE, SOKUTEI, COMMENTNO) values"
                + " (@p0, 2, 1, 0, 10.00, '日本 記録', '2009/10/10', 2, 8102), (@p0, 3, 1, 0, 9.91, 'ｱｼﾞｱ 記録', '2015/10/10', 2, 8103)", Meet);
            this.Open(1, 6, 1);
            string settings = PrimaryGears.MissionSettings.FilePath;
            string path = Path.Combine(Path.GetTempPath(), "dradebex-rekidai-" + Guid.NewGuid().ToString("N") + ".ini");
            try
            {
                // Layout 結果: two header rows, each with a record's comment (201) and mark (203); the list is in the comments' PRINTNO order.
                foreach (string[] c in new[] { new[] { "AR,XX,GR", "男子100m 決勝 AR   9.91", "GR  10.50" }, new[] { "XX", "男子100m 決勝 GR  10.50", "NR  10.00" } })
                {
                    // The settings are copied with a DenkoDispSetup section whose RekidaiComment
                    // lists comment codes, and are then read from the copy.
                    File.WriteAllText(path, File.ReadAllText(settings) + "\n[DenkoDispSetup]\nRekidaiComment=" + c[0] + "\n", Encoding.UTF8);
                    PrimaryGears.MissionSettings.ReadProfile(path);
                    this.Call("SEND");
                    string[] rows = this.Screen();
                    // With "AR,XX,GR" the header rows hold AR and then GR, skipping XX, which
                    // matches no comment. With "XX" alone they hold GR and NR, PRINTNO 1 and 2.
                    // Row 1 is trimmed because it is compared without its padding.
                    Assert.Equal(new[] { c[1], c[2] }, new[] { rows[0], rows[1].Trim() });
                }
            }
            finally
            {
                // The original settings are read again and the copy is deleted, even when an
                // assertion fails.
                PrimaryGears.MissionSettings.ReadProfile(settings);
                File.Delete(path);
            }
        }

        /// <summary>
        /// Opens MN01900 as the host does, with the heat (0: none) in its shared data.
        /// </summary>
        private void Open(int kyogino, int roundno, int kumino)
        {
            SharedData shared = new SharedData();
            if (kyogino > 0)
            {
                // First throws when the meet has no such heat, so tests may only name existing
                // heats.
                SQL_SEL111dUnit heat = Display.ExecuteSQL_SEL111d(new SQL_SEL111dParameters { TAIKAINO = Meet })
                    .First(h => h.KYOGINO == kyogino && h.ROUNDNO == roundno && h.KUMINO == kumino);
                shared.Volatilly.SetValue("DATA", new ViewRoundData
                {
                    TAIKAINO = Meet, KYOGINO = kyogino, SUBNO = 0, ROUNDNO = roundno, KUMINO = kumino, KUMISUU = heat.KUMISUU,
                    TYAKUDORI = heat.TYAKUDORI, PLUS = heat.PLUS, KYOGIMEI = heat.KYOGIMEI, ROUNDMEI = heat.ROUNDMEI,
                    SYUMOKUKUBUN = heat.SYUMOKUKUBUN, KIROKUKUBUN = heat.KIROKUKUBUN, SUBSYUMOKUKUBUN = heat.SUBSYUMOKUKUBUN, SUBKIROKUKUBUN = heat.SUBKIROKUKUBUN,
                });
            }
            // previewButtonParameters is static and keeps a layout chosen by an earlier page or
            // test; clearing it makes SEND start from the first layout offered.
            MN01900.MN01900.previewButtonParameters.SetLayoutName(null);
            this.page = new MN01900.MN01900();
            this.form.Controls.Clear();
            this.form.Controls.Add(this.page);
            this.form.Show();
            // Opened is raised after the page sits on a shown form, and DoEvents then lets the
            // messages it queued run.
            this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Opened, string.Empty, shared));
            Application.DoEvents();
        }

        private void Call(string id)
        {
            lock (this.frames)
            {
                // Frames are cleared before the function runs, so Frames and Screen see only what
                // this call sends.
                this.frames.Clear();
            }
            this.page.HostFunctions.Call(this.page.HostFunctions[id]);
        }

        /// <summary>
        /// The display type the page sends for its current tab and view
        /// </summary>
        private int TypeNo()
        {
            // GetSyubetsuNO is non-public, so it is reached through reflection.
            return (int)typeof(MN01900.MN01900).GetMethod("GetSyubetsuNO", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.page, null);
        }

        private void Radio(MN01903 tab, string name)
        {
            this.Control<RadioButton>(tab, name).Checked = true;
            // Lets the view change that Checked triggers finish before the test reads the grids.
            Application.DoEvents();
        }

        private void Invoke(object target, string method, object sender, EventArgs e)
        {
            lock (this.frames)
            {
                this.frames.Clear();
            }
            // GetMethod returns null for an unknown name, so a misspelt handler fails with a
            // NullReferenceException.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, new[] { sender, e });
        }

        private object Field(object target, string name)
        {
            // Reads an instance field of any visibility; an unknown name fails with a
            // NullReferenceException.
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        private T Tab<T>(string name)
        {
            return (T)this.Field(this.page, name);
        }

        private T Control<T>(object target, string name)
        {
            return (T)this.Field(target, name);
        }

        private string Label(object target, string name)
        {
            return this.Control<Label>(target, name).Text;
        }

        private DataGridView Grid(MN01900.MN01900 target, string name)
        {
            // Searches all nested controls and takes the first one with the name; it throws if
            // there is none.
            return (DataGridView)target.Controls.Find(name, true).First();
        }

        private static string[] Column(DataGridView grid, string column)
        {
            // Convert.ToString turns a null cell into an empty string.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        private static int Handlers(Control control, string eventName)
        {
            // DataGridView keeps CurrentCellChanged handlers in Component.Events under a
            // non-public static key; the count is the length of the delegate's invocation list, or
            // 0 when none is attached.
            object key = typeof(DataGridView).GetField("CurrentCellChangedEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            System.ComponentModel.EventHandlerList list = (System.ComponentModel.EventHandlerList)typeof(System.ComponentModel.Component)
                .GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control, null);
            Delegate handler = list[key];
            return handler == null ? 0 : handler.GetInvocationList().Length;
        }

        /// <summary>
        /// The frames received since the last call, as text ("NN" + row; colours "NN\t...", underline "NN_c")
        /// </summary>
        private List<string> Frames()
        {
            lock (this.frames)
            {
                // Returns a copy made under the lock, so callers can enumerate it while Receive
                // keeps appending.
                return new List<string>(this.frames);
            }
        }

        /// <summary>
        /// The rows of the last board screen received (text frames, row numbers and trailing blanks cut)
        /// </summary>
        private string[] Screen()
        {
            // If no full screen arrives within five seconds, the list is empty and Last throws.
            return this.Screens(1).Last();
        }

        private List<string[]> Screens(int count)
        {
            // Waits for count × 8 text frames, for example 16 for two screens.
            WaitFor(() => this.TextFrames().Count >= count * 8);
            List<string> rows = this.TextFrames();
            List<string[]> screens = new List<string[]>();
            // Frames are cut into screens of eight in arrival order, and a trailing group of fewer
            // than eight is dropped.
            for (int i = 0; i + 8 <= rows.Count; i += 8)
            {
                // Substring(2) drops the two-digit row number, so frame "03abc  " becomes "abc".
                screens.Add(rows.Skip(i).Take(8).Select(r => r.Substring(2).TrimEnd()).ToArray());
            }
            return screens;
        }

        private List<string> TextFrames()
        {
            // Colour frames have a tab and underline frames an underscore right after the row
            // number; all other frames count as text.
            return this.Frames().Where(f => f.Length < 3 || (f[2] != '\t' && f[2] != '_')).ToList();
        }

        private static bool WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Polls every 20 ms for up to 5 seconds, pumping messages meanwhile, and returns the
            // condition's final value, which is false on timeout.
            while (!condition() && watch.ElapsedMilliseconds < 5000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condition();
        }

        private void Receive()
        {
            try
            {
                while (true)
                {
                    // Reads each connection until the sender closes it, so a connection's frames
                    // appear together only after it ends.
                    using (TcpClient client = this.listener.AcceptTcpClient())
                    {
                        MemoryStream all = new MemoryStream();
                        byte[] data = new byte[4096];
                        int read;
                        while ((read = client.GetStream().Read(data, 0, data.Length)) > 0)
                        {
                            all.Write(data, 0, read);
                        }
                        string text = ShiftJis.GetString(all.ToArray());
                        lock (this.frames)
                        {
                            // Splits on ETX and keeps the parts that start with STX, minus the
                            // STX: "\x0201A\x03\x0202\t1\x03" gives "01A" and "02\t1".
                            this.frames.AddRange(text.Split('\x03').Where(f => f.StartsWith("\x02")).Select(f => f.Substring(1)));
                        }
                    }
                }
            }
            catch (Exception)
            {
                // the listener was stopped
            }
        }

        /// <summary>
        /// Meet 1 beyond MeetData: 男子400m time race (7) of two heats with its totals, 男子八種競技 (8) totals, a team total,
        /// laps of the 1500m, conditions, a record of the 100m, a free layout and layouts of board 3 for the types tried.
        /// </summary>
        private static void Extras()
        {
            // Master rows are shared across meets, so existing ones are kept.
            Db.Execute("insert into TBL_SYUMOKU_MASTER (SYUMOKUNO, SYUMOKUMEI, KIROKUKUBUN, SYUMOKUKUBUN) values (8107, '400m', 1, 2), (8108, '八種競技', 4, 8) on conflict do nothing");
            Db.Execute("insert into TBL_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, PRINTNO) values (8101, 'GR', 1) on conflict do nothing");
            Db.Execute("insert into TBL_LAP_MASTER (LAPNO, LAPMEI, KUBUNFLG) values (8101, '400m', 1), (8102, '800m', 1), (8103, '1200m', 1) on conflict do nothing");
            Db.Execute("insert into TBL_KYOGI (TAIKAINO, KYOGINO, SYUMOKUNO, SEIBETUNO, KYOGIMEI, GATTAIFLG) values (@p0, 7, 8107, 1, '男子400m', 0), (@p0, 8, 8108, 1, '男子八種競技', 0)", Meet);
            // Round 7 of event 7 has 2 heats and no places or plus qualifiers to go through.
            Db.Execute("insert into TBL_ROUND (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, KUMISUU, HIDUKE, KAISI, TYAKUDORI, PLUS, KUMIWAKEFLG, KYOGIFLG) values (@p0, 7, 0, 7, 'タイムレース', 2, '20261010', '1400', 0, 0, 3, 1)", Meet);
            for (int kumi = 1; kumi <= 2; kumi++)
            {
                Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI, KYOGIFLG) values (@p0, 7, 0, 7, @p1, '1400', 1)", Meet, kumi);
                for (int lane = 1; lane <= 2; lane++)
                {
                    // no runs 1 to 4 across the heats; the record 54 + no × 0.3 gives 54.3 for
                    // athlete 1 up to 55.2 for athlete 4, and the place equals the lane.
                    int no = (kumi - 1) * 2 + lane;
                    Db.Execute("insert into TBL_LANE (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU) values (@p0, 7, 0, 7, @p1, @p2, @p3, 1)", Meet, kumi, lane, no);
                    Db.Execute("insert into TBL_RESULT (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KIROKU, JYUNI) values (@p0, 7, 0, 7, @p1, @p2, @p3, @p2)", Meet, kumi, lane, 54m + no * 0.3m);
                }
            }
            // 男子100m semi-final: two heats, the first of each through by place (Q), the second by time (q).
            Db.Execute("insert into TBL_ROUND (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, KUMISUU, HIDUKE, KAISI, TYAKUDORI, PLUS, KUMIWAKEFLG, KYOGIFLG) values (@p0, 1, 0, 5, '準決勝', 2, '20261010', '0900', 1, 2, 3, 1)", Meet);
            for (int no = 1; no <= 4; no++)
            {
                // (no + 1) / 2 gives heats 1, 1, 2 and 2, so each heat is inserted twice, and the
                // second insert is skipped.
                int kumi = (no + 1) / 2;
                Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI, KYOGIFLG) values (@p0, 1, 0, 5, @p1, '0900', 1) on conflict do nothing", Meet, kumi);
                Db.Execute("insert into TBL_LANE (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU) values (@p0, 1, 0, 5, @p1, @p2, @p2, 1)", Meet, kumi, no);
                // Lane and athlete both equal no; the place and PLUS are 2 - no % 2, that is 1, 2,
                // 1, 2.
                Db.Execute("insert into TBL_RESULT (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KIROKU, JYUNI, PLUS) values (@p0, 1, 0, 5, @p1, @p2, @p3, @p4, @p4)",
                    Meet, kumi, no, new[] { 10.60m, 10.90m, 10.70m, 10.80m }[no - 1], 2 - no % 2);
            }
            Db.Execute("insert into TBL_TIMERACE (TAIKAINO, SYUKEINO, KYOGINO, SENSYUNO, SUBNO, ROUNDNO, KUMINO, LANE, JYUNI, KIROKU, RCOMMENT) values"
                + " (@p0, 0, 7, 2, 0, 7, 1, 2, 1, 54.80, ''), (@p0, 0, 7, 1, 0, 7, 1, 1, 2, 55.12, ''), (@p0, 0, 7, 4, 0, 7, 2, 2, 3, 56.03, ''), (@p0, 0, 7, 3, 0, 7, 2, 1, 4, 57.40, '')", Meet);
            Db.Execute("insert into TBL_KONSEI_SYUKEI (TAIKAINO, KYOGINO, KYOGISYANO, JYUNI, TOKUTEN, RCOMMENT) values (@p0, 8, 1, 1, 5620, ''), (@p0, 8, 3, 2, 5312, '')", Meet);
            Db.Execute("insert into TBL_KYOGISYA_SANKAKYOGI (TAIKAINO, KYOGINO, KYOGISYANO, OPENFLG) values (@p0, 8, 1, 0), (@p0, 8, 3, 0)", Meet);
            Db.Execute("insert into TBL_TAIKOU (TAIKAINO, TAIKOSENNO, SYUKEIMEI) values (@p0, 1, '男女総合')", Meet);
            Db.Execute("insert into TBL_TAIKOU_SYUKEI (TAIKAINO, TAIKOSENNO, SYOZOKUNO, JYUNI, TOKUTEN, BONUS, SANKATOKUTEN) values (@p0, 1, 1, 1, 32, 0, 4), (@p0, 1, 2, 2, 25, 0, 4)", Meet);
            // The 1500m laps record 62, 126 and 189.
            Db.Execute("insert into TBL_RESULT_LAP (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LAPNO, ID, NUMBER, KIROKU, KYOGIFLG2) values"
                + " (@p0, 6, 0, 6, 1, 8101, 1, '101', 62, 2), (@p0, 6, 0, 6, 1, 8102, 2, '103', 126, 2), (@p0, 6, 0, 6, 1, 8103, 3, '103', 189, 2)", Meet);
            // Lane 1 gets runners 1 and 3, and lane 2 runners 2 and 4.
            Db.Execute("delete from TBL_ORDER where TAIKAINO = @p0 and KYOGINO = 4", Meet);
            Db.Execute("insert into TBL_ORDER (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SOUJUN, KYOGISYANO) values (@p0, 4, 0, 6, 1, 1, 1, 1), (@p0, 4, 0, 6, 1, 1, 2, 3), (@p0, 4, 0, 6, 1, 2, 1, 2), (@p0, 4, 0, 6, 1, 2, 2, 4)", Meet);
            Db.Execute("insert into TBL_CONDITION (TAIKAINO, HIDUKE, JIKOKU, TENKI, KION, SITUDO) values (@p0, '2026/10/10', '09:00:00', '晴', 18.5, 60), (@p0, '2026/10/10', '12:00:00', '曇', 21, 55)", Meet);
            Db.Execute("insert into TBL_REKIDAI (TAIKAINO, REKIDAINO, KYOGINO, SABUNO, KIROKU, SENSYUMEI, HIDUKE, SOKUTEI, COMMENTNO) values (@p0, 1, 1, 0, 10.50, '大会 記録', '2019/10/10', 2, 8101)", Meet);

            // Board 3 layouts are cleared so the Layout inserts below do not clash with existing
            // rows.
            Db.Execute("delete from TBL_LAYOUTNAME where DENKONO = 3");
            Db.Execute("delete from TBL_LAYOUT where DENKONO = 3");
            Db.Execute("delete from TBL_FREELAYOUT where DENKONO = 3");
            // In an E'' string, \n becomes a newline, so the free layout has two lines.
            Db.Execute("insert into TBL_FREELAYOUT (DENKONO, LAYOUTNO, LAYOUTMEI, BGCOLOR, BODY_) values (3, 1, 'お知らせ', 0, E'ようこそ\\n大会へ')");
            // type, layout, name, header rows, detail rows, underline
            Layout(2, 1, "結果", 2, 6, 1, "1,1,101,8,0,", "1,10,102,4,0,", "1,15,201,3,0,", "1,19,203,5,1,",
                "3,1,309,2,1,", "3,4,304,6,0,", "3,12,307,5,1,", "3,18,308,4,1,");
            Layout(2, 2, "結果2", 0, 8, 0, "1,1,303,3,0,", "1,5,304,6,0,");
            Layout(16, 1, "コンディション", 2, 0, 0, "1,1,901,10,0,", "1,12,902,5,0,", "2,1,903,7,0,天気 %%", "2,9,904,8,0,気温%%℃");
            Layout(18, 1, "タイムレース", 1, 7, 0, "1,1,1201,10,0,", "2,1,1401,2,1,", "2,4,1403,6,0,", "2,12,1406,5,1,");
            Layout(13, 1, "混成", 1, 7, 0, "1,1,401,10,0,", "2,1,601,2,1,", "2,4,603,6,0,", "2,12,606,4,1,");
            Layout(14, 1, "対抗戦", 1, 7, 0, "1,1,701,10,0,", "2,1,801,2,1,", "2,4,804,8,0,", "2,13,802,3,1,");
            Layout(17, 1, "競技一覧", 1, 7, 0, "1,1,1001,10,0,", "2,1,1101,5,0,", "2,7,1104,10,0,");
            Layout(19, 1, "ラップ", 1, 7, 0, "1,1,101,10,0,", "2,1,318,5,0,", "2,7,320,4,0,", "2,12,321,7,1,");
            Layout(30, 1, "オーダー", 1, 7, 0, "1,1,101,10,0,", "2,1,314,2,1,", "2,4,303,4,1,", "2,9,304,6,0,");
        }

        /// <summary>
        /// A layout of board 3; each item "row,col,no,width,align,format"
        /// </summary>
        private static void Layout(int type, int no, string name, int head, int records, int underline, params string[] items)
        {
            // ULCOLOR 10, BGCOLOR 0 and MULTILINE 0 are fixed; HEADCNT and RECCNT come from the
            // arguments.
            Db.Execute("insert into TBL_LAYOUTNAME (DENKONO, SYUBETUNO, LAYOUTNO, LAYOUTMEI, BGCOLOR, ULFLG, ULCOLOR, HEADCNT, RECCNT, MULTILINE) values (3, @p0, @p1, @p2, 0, @p3, 10, @p4, @p5, 0)",
                type, no, name, underline, head, records);
            foreach (string item in items)
            {
                // A trailing comma leaves an empty sixth part, so such items get an empty format.
                string[] f = item.Split(',');
                // Every item gets KOMOKU_FLG 1 and KOMOKU_COLOR 1; a test that needs another
                // colour updates the row afterwards.
                Db.Execute("insert into TBL_LAYOUT (DENKONO, SYUBETUNO, LAYOUTNO, KOMOKU_ROW, KOMOKU_COL, KOMOKUNO, KOMOKUMEI, KOMOKU_WIDTH, KOMOKU_ALIGN, KOMOKU_FMT, KOMOKU_FLG, KOMOKU_COLOR)"
                    + " values (3, @p0, @p1, @p2, @p3, @p4, '', @p5, @p6, @p7, 1, 1)", type, no, int.Parse(f[0]), int.Parse(f[1]), int.Parse(f[2]), int.Parse(f[3]), int.Parse(f[4]), f[5]);
            }
        }
    }
}
