/*
 * Drives the CM02300 field-event page against its database for meet 420. Each fact seeds or
 * changes rows, opens a heat through Open, calls the page's private click handlers and host
 * functions by reflection, then reads the stored rows back through Rows and the grid cells through
 * Grid. Open puts the example's data into the page's shared data and raises Opened. Any dialog the
 * page asks for goes through TestHost, which builds the real form and lets the fact's delegate in
 * Answers fill it and press its buttons. The constructor installs the host and a settings file,
 * and Dispose undoes both.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using NPOI.HSSF.UserModel;
using Npgsql;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// CM02300 (投てき・長さの跳躍) on meet 420, the settings' meet for these tests: MeetData's long jump (event 2) and
    /// shot put (event 5) finals, opened as the example (CM02300Example) opens them. The page runs in a form under a test
    /// host that opens the real dialogs (CM02700, CM02400, ...) and answers them as a user would.
    /// </summary>
    public class CM02300Tests : IDisposable
    {
        private const int Meet = 420;
        /// <summary>
        /// Grid cells hold two lines joined by this separator, such as a mark over its wind ("7m45"
        /// + NewLine + "+0.5") or a kana name over the kanji name.
        /// </summary>
        private static readonly string NewLine = Environment.NewLine;
        /// <summary>
        /// Read when the field is initialized, before the constructor's Settings call loads the
        /// temporary profile, so Dispose can load the original again.
        /// </summary>
        private readonly string settingsPath = PrimaryGears.MissionSettings.FilePath;
        /// <summary>
        /// A directory unique to each instance, holding the written Mission.ini and the socat link
        /// names; Dispose deletes it recursively.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dradebex-cm02300tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Installed as PrimaryGears.Host in the constructor, so the dialogs, messages and
        /// navigation the page asks for land here.
        /// </summary>
        private readonly TestHost host = new TestHost();
        private readonly Form form = new Form { Size = new System.Drawing.Size(1100, 700) };
        /// <summary>
        /// Every socat started by Line, killed and waited for in Dispose.
        /// </summary>
        private readonly List<Process> socats = new List<Process>();
        /// <summary>
        /// Null until Open. It is set back to null after an explicit close so that Dispose does not
        /// raise Closed a second time.
        /// </summary>
        private CM02300.CM02300 page;

        /// <summary>
        /// Order matters: the profile is loaded and the host installed before any page exists, and
        /// the seed rows are in place before a fact opens a heat.
        /// </summary>
        public CM02300Tests()
        {
            Directory.CreateDirectory(this.dir);
            // With no device text, the profile leaves every device type blank except the main
            // board, which gets type MS132.
            this.Settings(string.Empty);
            // Posts made to the context then run on this thread when Open and Click pump messages
            // with Application.DoEvents.
            if (SynchronizationContext.Current == null)
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            }
            PrimaryGears.Host = this.host;
            // The facts rely on event 2's four lanes having best marks of 7m45, 7m12, 6m98 and
            // 6m50 in lanes 1 to 4, in that order of place.
            MeetData.Make(Meet);
            // Comment ids 9401 to 9422 are removed by range in Dispose. "on conflict do nothing"
            // lets the insert pass when rows with these ids already exist. 9404 (DQ) is picked in
            // the comment dialog, and 9421/9422 are the record and record-tie comments.
            Db.Execute("insert into TBL_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, COMMENTMEI, BUNRUI, PRINTNO) values"
                + " (9401, 'DNS', '欠場420', '0', 91), (9402, 'NM', '記録なし420', '0', 92), (9403, 'DNF', '途中棄権420', '0', 93), (9404, 'DQ', '失格420', '0', 94),"
                + " (9421, 'GR', '大会新', '1', 21), (9422, '=GR', '大会タイ', '1', 22) on conflict do nothing");
            // Press files are kept by their names (the meet is in the name, not in the row).
            Db.Execute("delete from TBL_PRINT where FILEMEI like '_00810_00000811%'");
            // Meet record for event 2: 748 (7m48) with comment 9421. A 7m50 beats it (GR) and a
            // 7m48 ties it (=GR).
            Db.Execute("insert into TBL_REKIDAI (TAIKAINO, REKIDAINO, KYOGINO, SABUNO, KIROKU, SENSYUMEI, HIDUKE, SOKUTEI, COMMENTNO) values (@p0, 1, 2, 0, 748, '記録 保持', '20200101', 0, 9421)", Meet);
        }

        /// <summary>
        /// The page is closed first, so it releases its heat; the first fact shows that Closed
        /// resets KINOUFLG and HOST.
        /// </summary>
        public void Dispose()
        {
            if (this.page != null)
            {
                this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Closed, string.Empty, PrimaryGears.GetSharedData("CM02300")));
            }
            this.form.Dispose();
            foreach (Process socat in this.socats)
            {
                // Each socat is killed and then awaited, so the process has ended before the
                // directory holding its link names is deleted.
                socat.Kill();
                socat.WaitForExit();
            }
            PrimaryGears.Host = null;
            // Reloads the profile captured at construction, leaving the shared settings as they
            // were before this instance.
            PrimaryGears.MissionSettings.ReadProfile(this.settingsPath);
            // Only the comment ids seeded above are removed; the meet's other rows stay as the
            // facts left them.
            Db.Execute("delete from TBL_COMMENT_MASTER where COMMENTNO between 9401 and 9422");
            Directory.Delete(this.dir, true);
        }

        [Fact]
        public void OpeningAHeatLocksItAndShowsItsAttemptsAndLeavingUnlocksIt()
        {
            // Opening raises Opened, and that is what marks the heat row with function flag 2 and
            // this machine's name.
            this.Open(2);

            Assert.Equal(new[] { "2|" + Environment.MachineName }, Rows("select KINOUFLG, HOST from TBL_KUMI where TAIKAINO = @p0 and KYOGINO = 2"));
            DataGridView grid = this.Grid;
            // Cell 1 holds the lane as text, and the rows come in lane order.
            Assert.Equal(new[] { "1", "2", "3", "4" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
            // Cells 2, 3, 5, 6 and 7 hold the number, the two-line name and attempts 1 to 3. "×"
            // marks a failed attempt, which still shows its wind.
            Assert.Equal(new object[] { "102", "ｽｽﾞｷ ｼﾞﾛｳ" + NewLine + "鈴木 次郎", "×" + NewLine + "+0.5", "7m45" + NewLine + "+0.5", "7m35" + NewLine + "+0.5" },
                new[] { 2, 3, 5, 6, 7 }.Select(c => grid.Rows[0].Cells[c].Value));
            // The final shows all six attempt columns; the combined-event heat below hides attempt
            // 4 onward.
            Assert.True(grid.Columns["colSigi6"].Visible);

            // Closing by hand, with page set to null, keeps Dispose from raising Closed again.
            this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Closed, string.Empty, PrimaryGears.GetSharedData("CM02300")));
            this.page = null;

            Assert.Equal(new[] { "0|" }, Rows("select KINOUFLG, HOST from TBL_KUMI where TAIKAINO = @p0 and KYOGINO = 2"));
        }

        [Fact]
        public void AnAttemptMeasuredInTheDialogIsSavedRankedCommentedAndTheNextAttemptSelected()
        {
            this.Open(2);
            // Attempt 4 of lane 4, whose best so far (6m50) places it last.
            this.Select(4, 4);
            // The measure dialog receives 7 m, 50 cm and wind 1. These are stored as 750 and
            // "+1.0", so the wind keeps its sign and one decimal.
            this.host.Answers["CM02700"] = d => Measure(d, "7", "50", "1");

            this.Click("OnClickButtonEditKiroku");

            Assert.Equal(new[] { "4|750.0000|+1.0" }, Rows("select SIGINO, KIROKU, EXTEND1 from TBL_RESSIGI where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 4 and SIGINO = 4"));
            // 7m50 beats the meet record (7m48): first place with the record's comment; the others move down.
            Assert.Equal(new[] { "1|745.0000|2|", "2|712.0000|3|", "3|698.0000|4|", "4|750.0000|1|9421" },
                Rows("select LANE, KIROKU, JYUNI, RCOMMENT from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 2 order by LANE"));
            // After the edit, KYOGIFLG holds 7, the same value the DISCUSSION host function stores
            // in the deliberation fact.
            Assert.Equal(new[] { "7" }, Rows("select KYOGIFLG from TBL_KUMI where TAIKAINO = @p0 and KYOGINO = 2"));
            // Cell 16 is the comment column and shows the record comment's short name.
            Assert.Equal("GR", this.Grid.Rows[3].Cells[16].Value);
            // The heat's and the athlete's provisional press files.
            Assert.Equal(new[] { "C", "I" }, Rows("select substr(FILEMEI, 1, 1) from TBL_PRINT where FILEMEI like '_00810200000811P400%' order by TOUROKU, FILEMEI"));
            // The next attempt is the current cell, so the next edit takes its column: attempt 5 of lane 1.
            Assert.Equal("colSigi5", this.Grid.CurrentCell.OwningColumn.Name);
            // Row 0 is lane 1. After lane 4's fourth attempt, the selection wraps to the first
            // row's fifth attempt.
            Assert.Equal(0, this.Grid.CurrentCell.RowIndex);
        }

        [Fact]
        public void AFailedAttemptHasNoWindAndLeavesTheBestMark()
        {
            this.Open(2);
            // Lane 1 is the leader with 7m45 from attempt 2; this edits its attempt 4.
            this.Select(1, 4);
            // Closing without a mark, as a failure, stores KIROKU -1 and an empty wind. A deleted
            // attempt, by contrast, stores 0.
            this.host.Answers["CM02700"] = d => Answer(d, "CloseWithoutMark", "Failure");

            this.Click("OnClickButtonEditKiroku");

            Assert.Equal(new[] { "-1.0000|" }, Rows("select KIROKU, EXTEND1 from TBL_RESSIGI where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 1 and SIGINO = 4"));
            // A failure leaves the best mark, its place and its wind unchanged.
            Assert.Equal(new[] { "745.0000|1|+0.5" }, Rows("select KIROKU, JYUNI, EXTEND1 from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 1"));
            // Cell 9 shows attempt 4 here as the failure sign over an empty wind line.
            Assert.Equal("×" + NewLine, this.Grid.Rows[0].Cells[9].Value);
        }

        [Fact]
        public void DeletingTheBestAttemptBringsBackTheNextBest()
        {
            this.Open(2);
            // Attempt 2 holds lane 1's best, 7m45.
            this.Select(1, 2);

            this.Click("OnClickButtonDeleteKiroku");

            // The deleted attempt is kept as a row with mark 0 and an empty wind, not removed.
            Assert.Equal(new[] { "0.0000|" }, Rows("select KIROKU, EXTEND1 from TBL_RESSIGI where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 1 and SIGINO = 2"));
            // The best falls to attempt 3's 7m35 with that attempt's wind (+0.5). Lane 1 still
            // leads, since 7m35 beats 7m12.
            Assert.Equal(new[] { "735.0000|1|+0.5" }, Rows("select KIROKU, JYUNI, EXTEND1 from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 1"));
            // The cell keeps only the line separator: an empty mark over an empty wind.
            Assert.Equal(NewLine, this.Grid.Rows[0].Cells[6].Value);
        }

        [Fact]
        public void AFailedDeletionIsReportedAndTheRowShowsTheStoredAttempts()
        {
            // Set before opening, so the page reads attempt 3 with no wind.
            Db.Execute("update TBL_RESSIGI set EXTEND1 = '' where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 1 and SIGINO = 3", Meet);
            this.Open(2);
            this.Select(1, 2);

            this.Click("OnClickButtonDeleteKiroku");

            // Attempt 3 has no wind, so the deletion stops: nothing is stored, the user is told and the row is as stored.
            Assert.Equal(new[] { "745.0000|+0.5" }, Rows("select KIROKU, EXTEND1 from TBL_RESSIGI where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 1 and SIGINO = 2"));
            // The message id recorded by TestHost.ShowMessage shows that the user was told.
            Assert.Contains("CM02300_MSG00", this.host.Messages);
            Assert.Equal("7m45" + NewLine + "+0.5", this.Grid.Rows[0].Cells[6].Value);
        }

        [Fact]
        public void AnOpenEntryWithAWindAssistedBestGetsNoRecordCommentForItsLegalMark()
        {
            // Marks athlete 3's entry in event 2 as open, and the RCOMMENT check below reads lane
            // 4.
            Db.Execute("update TBL_KYOGISYA_SANKAKYOGI set OPENFLG = 1 where TAIKAINO = @p0 and KYOGINO = 2 and KYOGISYANO = 3", Meet);
            // Attempt 3 of lane 4 becomes a legal 7m50 with wind +1.0, which on its own would beat
            // the 7m48 record.
            Db.Execute("update TBL_RESSIGI set KIROKU = 750, EXTEND1 = '+1.0' where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 4 and SIGINO = 3", Meet);
            this.Open(2);
            this.Select(4, 4);
            // A wind of +2.5 is over the 2.0 m/s limit for jumps. The 7m60 becomes the best mark,
            // but the legal best stays 7m50.
            this.host.Answers["CM02700"] = d => Measure(d, "7", "60", "2.5");

            this.Click("OnClickButtonEditKiroku");

            // The legal 7m50 beats the meet record (7m48), but an open entry is not judged.
            Assert.Equal(new[] { "760.0000|" }, Rows("select KIROKU, RCOMMENT from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 4"));
        }

        [Fact]
        public void AnAthleteWithoutMarksGoesAbsentAndBackButOneWithMarksStays()
        {
            // A fifth athlete with number 105 and no marks, placed in lane 5 as present (SYUKKETU
            // 1).
            Db.Execute("insert into TBL_KYOGISYA (TAIKAINO, KYOGISYANO, SYOZOKUNO1, NUMBER1, NUMBER2, KYOGISYAMEI, KYOGISYAKANA, SEINEN, KYOGISYAFLG) values (@p0, 5, 1, '', 105, '高橋 五郎', 'ﾀｶﾊｼ ｺﾞﾛｳ', '2002', 0)", Meet);
            Db.Execute("insert into TBL_LANE (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU) values (@p0, 2, 0, 6, 1, 5, 5, 1)", Meet);
            this.Open(2);
            this.Select(5, 1);

            // The first press turns the athlete without marks absent (2). Cells 16 and 17 then
            // show the DNS comment and the absent sign.
            this.Click("OnClickButtonRollCall");

            Assert.Equal(new[] { "2" }, Rows("select SYUKKETU from TBL_LANE where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 5"));
            Assert.Equal(new object[] { "DNS", "欠" }, new[] { 16, 17 }.Select(c => this.Grid.Rows[4].Cells[c].Value));
            // A second press brings SYUKKETU back to 1, so the button toggles between the two
            // values.
            this.Click("OnClickButtonRollCall");
            Assert.Equal(new[] { "1" }, Rows("select SYUKKETU from TBL_LANE where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 5"));

            this.Select(1, 1);
            // Cleared so that the Contains below can only be met by the press on lane 1.
            this.host.Messages.Clear();
            // Lane 1 has marks, so it stays present and the page reports it instead.
            this.Click("OnClickButtonRollCall");
            Assert.Equal(new[] { "1" }, Rows("select SYUKKETU from TBL_LANE where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 1"));
            Assert.Contains("CM02300_MSG00", this.host.Messages);
        }

        [Fact]
        public void CommentAndPlaceChosenInTheirDialogsAreSaved()
        {
            this.Open(2);
            // Lane 2 holds second place, which the place dialog checks on opening.
            this.Select(2, 1);
            this.host.Answers["CM02400"] = d =>
            {
                CheckedListBox list = Field<CheckedListBox>(d, "listComment");
                // The list items read as the short name, two spaces, then the name, as stored in
                // the seeded comment master row 9404.
                list.SetItemChecked(list.Items.Cast<string>().ToList().IndexOf("DQ  失格420"), true);
                return Answer(d, "OnClickButtonOk", null, EventArgs.Empty);
            };
            this.host.Answers["CM02500"] = d =>
            {
                // The place dialog opens on the row's current place (2); the fact changes it to 3.
                Assert.Equal(2, Field<NumericUpDown>(d, "numericJyuni").Value);
                Field<NumericUpDown>(d, "numericJyuni").Value = 3;
                return Answer(d, "OnClickButtonOk", null, EventArgs.Empty);
            };

            this.Click("OnClickButtonInputComment");
            this.Click("OnClickButtonEditJyuni");

            Assert.Equal(new[] { "9404|3" }, Rows("select RCOMMENT, JYUNI from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 2"));
            // Cell 14 holds the place and cell 16 the comment's short name.
            Assert.Equal(new object[] { "3", "DQ" }, new[] { 14, 16 }.Select(c => this.Grid.Rows[1].Cells[c].Value));
            Assert.Equal(new[] { "7" }, Rows("select KYOGIFLG from TBL_KUMI where TAIKAINO = @p0 and KYOGINO = 2"));
        }

        [Fact]
        public void CombinedEventPointsFollowTheMarkAndAHigherMarkReplacesPointsSetByHand()
        {
            // A combined-event discipline (KONSEIFLG 1), with one final heat of two lanes in event
            // 8 under SUBNO 8102.
            Db.Execute("insert into TBL_SYUMOKU_MASTER (SYUMOKUNO, SYUMOKUMEI, SYUMOKUKANA, KONSEIFLG, KIROKUKUBUN, SYUMOKUKUBUN, PRINTNO) values (8120, '十種競技', 'ｼﾞｭｯｼｭ', 1, 4, 8, 20) on conflict do nothing");
            Db.Execute("insert into TBL_KYOGI (TAIKAINO, KYOGINO, SYUMOKUNO, SYUBETUNO, SEIBETUNO, KYOGIMEI, GATTAIFLG) values (@p0, 8, 8120, 81, 1, '男子十種競技', 0)", Meet);
            Db.Execute("insert into TBL_ROUND (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, KUMISUU) values (@p0, 8, 8102, 6, '決勝', 1)", Meet);
            Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO) values (@p0, 8, 8102, 6, 1)", Meet);
            Db.Execute("insert into TBL_LANE (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU) values (@p0, 8, 8102, 6, 1, 1, 1, 1), (@p0, 8, 8102, 6, 1, 2, 2, 1)", Meet);
            this.Open(8, 8102);
            // The combined heat shows a points column and hides attempt 4 onward.
            Assert.True(this.Grid.Columns["colTokuten"].Visible);
            Assert.False(this.Grid.Columns["colSigi4"].Visible);

            this.Select(1, 1);
            this.host.Answers["CM02700"] = d => Measure(d, "7", "45", "0.8");
            this.Click("OnClickButtonEditKiroku");
            // 走幅跳 (men): 0.14354 × (745 − 220)^1.4 = 922
            Assert.Equal(new[] { "745.0000|922|0" }, Rows("select KIROKU, EXTEND3, EXTEND4 from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 8 and LANE = 1"));

            // Column 15 of lane 1 is the points cell. Select takes column indexes above 6 as is.
            this.Select(1, 15);
            this.host.Answers["CM01000"] = d => { Field<NumericUpDown>(d, "numericKiroku").Value = 900; return Answer(d, "OnClickButtonOk", null, EventArgs.Empty); };
            this.Click("OnClickButtonEditPoint");
            // Points set by hand are stored with EXTEND4 = 1.
            Assert.Equal(new[] { "900|1" }, Rows("select EXTEND3, EXTEND4 from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 8 and LANE = 1"));

            this.Select(1, 2);
            this.host.Answers["CM02700"] = d => Measure(d, "7", "50", "0.8");
            // A better mark recomputes the points: 0.14354 × (750 − 220)^1.4 ≈ 935.3, kept as 935.
            // This replaces the 900 set by hand, and EXTEND4 returns to 0.
            this.Click("OnClickButtonEditKiroku");
            Assert.Equal(new[] { "750.0000|935|0" }, Rows("select KIROKU, EXTEND3, EXTEND4 from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 8 and LANE = 1"));
        }

        [Fact]
        public void TopEightAfterTheThirdAndFifthAttemptsGetTheirOrderAndTheirViewAndCanBeReleased()
        {
            this.Open(2);
            // The top-eight confirmation dialog is accepted unchanged.
            this.host.Answers["CM02800"] = d => Answer(d, "OnClickButtonOk", null, EventArgs.Empty);

            this.Click("OnClickButtonTop8_3Election");

            // The lowest placed goes first.
            Assert.Equal(new[] { "1|4", "2|3", "3|2", "4|1" }, Rows("select LANE, EXTEND2 from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 2 order by LANE"));
            // The view switches to mode 1, and the grid is listed in the new order.
            Assert.Equal(1, Field<ComboBox>(this.page, "comboBoxViewMode").SelectedIndex);
            Assert.Equal(new[] { "1|103", "2|104", "3|101", "4|102" }, this.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + "|" + r.Cells[2].Value));
            Assert.Equal(new[] { "B" }, Rows("select substr(FILEMEI, 1, 1) from TBL_PRINT where FILEMEI like 'B00810200000811S400%'"));

            this.Click("OnClickButtonTop8_5Election");
            // The fifth-attempt selection gives the same order in EXTEND5, since the places are
            // unchanged.
            Assert.Equal(new[] { "1|4", "2|3", "3|2", "4|1" }, Rows("select LANE, EXTEND5 from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 2 order by LANE"));

            // Releasing both clears EXTEND2 and EXTEND5 to 0, and the view returns to mode 0 in
            // lane order.
            this.Click("OnClickButtonTop8_5Release");
            this.Click("OnClickButtonTop8_3Release");
            Assert.Equal(new[] { "0|0" }, Rows("select distinct EXTEND2, EXTEND5 from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 2"));
            Assert.Equal(0, Field<ComboBox>(this.page, "comboBoxViewMode").SelectedIndex);
            Assert.Equal(new[] { "1", "2", "3", "4" }, this.Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
        }

        [Fact]
        public void RecordsButtonShowsTheEventsRecords()
        {
            this.Open(2);
            // Filled by the dialog's answer before it cancels, so the rows can be checked after
            // the dialog is disposed.
            List<object[]> records = new List<object[]>();
            this.host.Answers["CM02600"] = d =>
            {
                // Columns 1 to 3 of each records row: comment name, mark and holder.
                records.AddRange(Field<DataGridView>(d, "gridRecords").Rows.Cast<DataGridViewRow>().Select(r => new[] { 1, 2, 3 }.Select(c => r.Cells[c].Value).ToArray()));
                return DialogResult.Cancel;
            };

            this.Click("OnClickButtonRekidai");

            // Single also proves that event 2 has exactly one record, the one seeded in the
            // constructor.
            Assert.Equal(new object[] { "大会新", "7m48", "記録 保持" }, records.Single());
        }

        [Fact]
        public void ScoreboardButtonsSendTheSelectedAttemptToTheBoards()
        {
            // A loopback listener on a free port receives the VGA board's frames, and a background
            // thread collects them into vgaFrames.
            int vgaPort = DeviceTests.FreePort();
            TcpListener vga = new TcpListener(IPAddress.Loopback, vgaPort);
            vga.Start();
            List<string> vgaFrames = new List<string>();
            new Thread(() => DeviceTests.ReceiveAll(vga, vgaFrames)) { IsBackground = true }.Start();
            // The distance meter and the sub board each get a socat line. The main board is the
            // VGA type, sending to the listener above, and the wind device is left blank.
            this.Settings("[JumpDistance]\nType=DistanceMeter\nComPort=" + this.Line("Jump") + "\n[FieldWind]\nType=\nComPort=\n"
                + "[ScoreBoard]\nType=VGA\nComPort=\nFDenkoSvr=127.0.0.1:" + vgaPort + "\nNumberDisp=0\nWaitTime=0\n[SubScoreBoard]\nType=NMS803\nComPort=" + this.Line("Sub") + "\n");
            // Each FarEnd reads the device side of a socat pair, where the page's writes to the
            // program side arrive.
            DeviceTests.FarEnd board = new DeviceTests.FarEnd("Jump", Path.Combine(this.dir, "Jump.device"));
            DeviceTests.FarEnd sub = new DeviceTests.FarEnd("Sub", Path.Combine(this.dir, "Sub.device"));
            this.Open(2);
            // Attempt 2 of lane 1, the 7m45 with wind +0.5.
            this.Select(1, 2);

            foreach (string button in new[] { "buttonF1", "buttonF4", "buttonF5", "buttonF6" })
            {
                // Each function key goes through the one shared handler, which is passed the
                // button as its sender.
                this.Click("OnClickButtonFunction", Field<Button>(this.page, button), EventArgs.Empty);
            }

            // The board shares the meter's line: number 102, attempt 2, 7m45.
            Assert.Equal(new[] { "<D2 102     >", "<D2 102 745O>", "<T>", "<B>" }, board.Frames(4));
            // One CSV line with the heat's and the attempt's fields, terminated by CRLF, as the
            // VGA frame carries it.
            string csv = "男子走幅跳,,決勝,1,,0m00,2,102,鈴木 次郎,ｽｽﾞｷ ｼﾞﾛｳ,大阪TC,,1,2,○,7m45,,1,,\r\n";
            // Gives the receiving thread time to read the frames before they are checked.
            Thread.Sleep(500);
            // The list is locked because the receiving thread may still be adding to it.
            lock (vgaFrames)
            {
                // The frame is "<11", then the CSV's Shift_JIS byte count plus 2 as four digits,
                // then the CSV and ">".
                Assert.Contains("<11" + (Encoding.GetEncoding("shift_jis").GetByteCount(csv) + 2).ToString("0000") + csv + ">", vgaFrames);
                Assert.Contains("<920000>", vgaFrames);
                Assert.Contains("<910000>", vgaFrames);
            }
            // The sub board gets the attempt's mark with its wind.
            Assert.Contains(sub.Frames(4), f => f.Contains("○ 7m45+0.5"));
            vga.Stop();
        }

        [Fact]
        public void ConfirmingFilesTheResultListWritesThePressFileAndThePageAndCompletesTheHeat()
        {
            this.Open(2);
            // The confirmation dialog's OK handler runs, and OK is returned whatever result it
            // set.
            this.host.Answers["CM01900"] = d => { Answer(d, "OnClickButtonOk", null, EventArgs.Empty); return DialogResult.OK; };

            // DETERMINE is the host function behind confirming the heat.
            this.page.HostFunctions.Call(this.page.HostFunctions["DETERMINE"]);

            // Confirming sets KYOGIFLG to 1 and files an .xls result list for the heat in
            // TBL_PRINT.
            Assert.Equal(new[] { "1" }, Rows("select KYOGIFLG from TBL_KUMI where TAIKAINO = @p0 and KYOGINO = 2"));
            Assert.Equal(new[] { "True" }, Rows("select count(*) > 0 from TBL_PRINT where TAIKAINO = @p0 and KYOGINO = 2 and ROUNDNO = 6 and KUMINO = 1 and FILEMEI like '%.xls'"));
            // The press file is stored as Shift_JIS bytes and read back as text. Single requires
            // exactly one such file.
            string press = Rows("select convert_from(DATA, 'SJIS') from TBL_PRINT where FILEMEI like 'C00810200000811R400%'").Single();
            // The press file lists one line per athlete in place order, with the mark as five
            // digits (745 becomes "00745").
            Assert.Equal(new[] { "2,1,1,00745,,,   ", "1,2,2,00712,,,   ", "4,3,3,00698,,,   ", "3,4,4,00650,,,   " },
                press.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
            // The page is written under the profile's HTML output folder, named after the event,
            // the round and the heat.
            string html = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PrimaryGears.MissionSettings["Html"]["OutputFolder"].Value, "Html", "男子走幅跳_決勝_1組.html"));
            Assert.Contains("<td>1</td><td>102</td><td>鈴木 次郎</td><td>大阪TC</td><td>7m45</td><td></td>", html);
            Assert.Contains("BackToPrevious", this.host.Messages);
        }

        [Fact]
        public void ConfirmingAHeatWithTheRecordTieCommentFilesItsResultListAndCompletesTheHeat()
        {
            this.Open(2);
            this.Select(4, 4);
            // A 7m48 ties the seeded record, so the result gets the =GR comment.
            this.host.Answers["CM02700"] = d => Measure(d, "7", "48", "1");
            this.Click("OnClickButtonEditKiroku");
            this.host.Answers["CM01900"] = d => { Answer(d, "OnClickButtonOk", null, EventArgs.Empty); return DialogResult.OK; };

            this.page.HostFunctions.Call(this.page.HostFunctions["DETERMINE"]);

            // 7m48 ties the meet record: its comment "=GR" is the comment cell's text, not a formula.
            Assert.Equal(new[] { "1" }, Rows("select KYOGIFLG from TBL_KUMI where TAIKAINO = @p0 and KYOGINO = 2"));
            // The stored workbook is read back with NPOI from its base64 text, and its cell texts
            // are checked for the tie comment.
            string sheet = Rows("select encode(DATA, 'base64') from TBL_PRINT where TAIKAINO = @p0 and KYOGINO = 2 and ROUNDNO = 6 and KUMINO = 1 and FILEMEI like '%.xls'").Single();
            Assert.Contains("\t=GR", UtilityEfmlTests.Text(new HSSFWorkbook(new MemoryStream(Convert.FromBase64String(sheet)))));
        }

        [Fact]
        public void DeliberationPutsTheHeatUnderDiscussionAndGoesBack()
        {
            // Event 5, the shot put final.
            this.Open(5);

            this.page.HostFunctions.Call(this.page.HostFunctions["DISCUSSION"]);

            Assert.Equal(new[] { "7" }, Rows("select KYOGIFLG from TBL_KUMI where TAIKAINO = @p0 and KYOGINO = 5"));
            Assert.Contains("BackToPrevious", this.host.Messages);
        }

        [Fact]
        public void CsvOutAndInKeepTheMarks()
        {
            this.Open(5);
            // Writes the heat's marks to CSV before the database is overwritten.
            this.page.HostFunctions.Call(this.page.HostFunctions["OUTCSV"]);
            // Every attempt and result is set to 1000 with no wind and no place, so only the
            // import can restore them.
            Db.Execute("update TBL_RESSIGI set KIROKU = 1000, EXTEND1 = '' where TAIKAINO = @p0 and KYOGINO = 5", Meet);
            Db.Execute("update TBL_RESULT set KIROKU = 1000, JYUNI = 0 where TAIKAINO = @p0 and KYOGINO = 5", Meet);

            this.page.HostFunctions.Call(this.page.HostFunctions["INCSV"]);

            // The import restores the marks and recomputes the places: 15m20, 14m85, 13m02, 12m40
            // take places 1 to 4.
            Assert.Equal(new[] { "1|1520.0000|1", "2|1485.0000|2", "3|1302.0000|3", "4|1240.0000|4" }, Rows("select LANE, KIROKU, JYUNI from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 5 order by LANE"));
            // A failed attempt (-1) is restored as a failure, not as an empty one.
            Assert.Equal(new[] { "-1.0000", "1520.0000", "1510.0000" }, Rows("select KIROKU from TBL_RESSIGI where TAIKAINO = @p0 and KYOGINO = 5 and LANE = 1 order by SIGINO"));
            // Cell 13 holds the best mark, 15m20.
            Assert.Equal(new object[] { "×", "15m20", "15m10", "15m20" }, new[] { 5, 6, 7, 13 }.Select(c => this.Grid.Rows[0].Cells[c].Value));
        }

        [Fact]
        public void ResultListsArePrintedAndOpenedForJumpsAndThrows()
        {
            // Set before either page opens, so both printing and the Excel output are answered.
            this.host.Answers["CM01900"] = d => { Answer(d, "OnClickButtonOk", null, EventArgs.Empty); return DialogResult.OK; };
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print"));
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Output"));
            // The files already present, so the check below sees only names written by this fact.
            string[] before = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print")).Concat(Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Output"))).ToArray();
            this.Open(2);
            this.page.HostFunctions.Call(this.page.HostFunctions["PRINT"]);
            // The first page is closed before the second opens, releasing its heat.
            this.Close();
            this.Open(5);
            this.page.HostFunctions.Call(this.page.HostFunctions["EXCEL"]);

            string[] written = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print")).Concat(Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Output")))
                .Except(before).Select(Path.GetFileName).ToArray();
            Assert.Contains(written, f => f.StartsWith("090302リザルトリスト"));
            // The shot put's list may carry any one of three prefixes.
            Assert.Contains(written, f => f.StartsWith("090402リザルトリスト") || f.StartsWith("090403リザルトリスト") || f.StartsWith("090404リザルトリスト"));
        }

        [Fact]
        public void AnEmptyPreliminaryHeatGetsAFullPlaceholderRowForItsResultList()
        {
            // A preliminary round with two heats and a qualifying mark of 720. No heat or lane
            // rows are seeded for it.
            Db.Execute("insert into TBL_ROUND (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, KUMISUU, TUKAKIROKU) values (@p0, 2, 0, 1, '予選', 2, 720)", Meet);
            // Opens heat 2 of round 1, which has no athletes.
            this.Open(2, 0, 1, 2);

            // Calls the private builder directly and reads the first table of its result.
            DataTable table = ((DataSet)this.Invoke("CreateDataSetTyoyakuPreliminary")).Tables[0];

            Assert.Equal(1, table.Rows.Count);
            // The single row carries an empty wind and the round's qualifying mark, so the list
            // still prints with its headings.
            Assert.Equal(new object[] { string.Empty, "6", "3", "720.0000" }, new[] { "KAZE", "SYUMOKUKUBUN", "KIROKUKUBUN", "TUKAKIROKU" }.Select(c => table.Rows[0][c]));
        }

        [Fact]
        public void QualifyingMarkReachedExactlyQualifiesAndStaysWhenAnotherAttemptIsDeleted()
        {
            // A preliminary round whose qualifying mark, 745, equals the mark lane 1 already has.
            Db.Execute("insert into TBL_ROUND (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, KUMISUU, TUKAKIROKU) values (@p0, 2, 0, 1, '予選', 1, 745)", Meet);
            Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO) values (@p0, 2, 0, 1, 1)", Meet);
            Db.Execute("insert into TBL_LANE (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU) values (@p0, 2, 0, 1, 1, 1, 1, 1), (@p0, 2, 0, 1, 1, 2, 2, 1)", Meet);
            // Lane 1's 745 is already marked as qualified (PLUS 1).
            Db.Execute("insert into TBL_RESULT (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KIROKU, JYUNI, PLUS, RCOMMENT, EXTEND1) values (@p0, 2, 0, 1, 1, 1, 745, 1, 1, '', '+0.3')", Meet);
            Db.Execute("insert into TBL_RESSIGI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SIGINO, KIROKU, EXTEND1) values (@p0, 2, 0, 1, 1, 1, 1, 745, '+0.3'), (@p0, 2, 0, 1, 1, 1, 2, 700, '+0.1')", Meet);
            this.Open(2, 0, 1);

            this.Select(1, 2);
            // Attempt 2's 700 is deleted, but the 745 from attempt 1 stays the best, so
            // qualification holds.
            this.Click("OnClickButtonDeleteKiroku");
            this.Select(2, 1);
            this.host.Answers["CM02700"] = d => Measure(d, "7", "45", "-0.4");
            // Lane 2 reaches the mark exactly with 745; an equal mark qualifies as well.
            this.Click("OnClickButtonEditKiroku");

            Assert.Equal(new[] { "1|745.0000|1", "2|745.0000|1" }, Rows("select LANE, KIROKU, PLUS from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 2 and ROUNDNO = 1 order by LANE"));
        }

        [Fact]
        public void EqualBestMarksTieOnlyWhenTheOtherAttemptsAreEqualToo()
        {
            // Lane 2 becomes 745 and 735 on attempts 2 and 3, the same best and second-best as
            // lane 1.
            Db.Execute("update TBL_RESSIGI set KIROKU = 745 where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 2 and SIGINO = 2", Meet);
            Db.Execute("update TBL_RESSIGI set KIROKU = 735 where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 2 and SIGINO = 3", Meet);
            Db.Execute("update TBL_RESULT set KIROKU = 745 where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 2", Meet);
            this.Open(2);
            this.Select(3, 4);
            // A pass on lane 3 is only there to make the page rank the heat again.
            this.host.Answers["CM02700"] = d => Answer(d, "CloseWithoutMark", "Pass");

            this.Click("OnClickButtonEditKiroku");

            // Lanes 1 and 2 share place 1, and lane 3 takes place 3, not 2.
            Assert.Equal(new[] { "1|1", "2|1", "3|3", "4|4" }, Rows("select LANE, JYUNI from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 2 order by LANE"));
            // Cell 17 marks both tied rows and is empty for the next row.
            Assert.Equal(new object[] { "同順位", "同順位", string.Empty }, new[] { 0, 1, 2 }.Select(r => this.Grid.Rows[r].Cells[17].Value));

            this.Select(2, 3);
            // Lane 2's attempt 3 drops to 7m30. Its second-best is now below lane 1's 7m35, so the
            // tie breaks and lane 2 becomes 2nd.
            this.host.Answers["CM02700"] = d => Measure(d, "7", "30", "0.2");
            this.Click("OnClickButtonEditKiroku");

            Assert.Equal(new[] { "1|1", "2|2" }, Rows("select LANE, JYUNI from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 2 and LANE <= 2 order by LANE"));
        }

        /// <summary>
        /// Copies the original profile and appends this meet's number, the device sections, and a
        /// fact's own device text last. The copy is saved as UTF-8 and loaded.
        /// </summary>
        private void Settings(string devices)
        {
            string path = Path.Combine(this.dir, "Mission.ini");
            File.WriteAllText(path, File.ReadAllText(this.settingsPath) + "\n[Competition]\nNumber=" + Meet + "\n"
                + "[JumpDistance]\nType=\nComPort=\n[ThrowingDistance]\nType=\nComPort=\n[FieldWind]\nType=\nComPort=\n"
                + "[ScoreBoard]\nType=MS132\nComPort=\nNumberDisp=0\nWaitTime=0\n[SubScoreBoard]\nType=\nComPort=\n" + devices, Encoding.UTF8);
            PrimaryGears.MissionSettings.ReadProfile(path);
        }

        /// <summary>
        /// Opens the heat as the example does: its shared data read from the database, the page in a window.
        /// </summary>
        private void Open(int kyogino, int subno = 0, int roundno = 6, int kumino = 1)
        {
            // Reads the heat the way the example program does and puts it in the page's shared
            // data before Opened is raised.
            MN00900AndSomeData data = CM02300Example.Program.Read(Meet, kyogino, subno, roundno, kumino);
            SharedData shared = PrimaryGears.GetSharedData("CM02300");
            shared.Volatilly.SetValue("DATA", data);
            this.page = new CM02300.CM02300 { Dock = DockStyle.Fill };
            this.form.Controls.Add(this.page);
            // The form is shown before Opened is raised, so the page opens inside a visible
            // window.
            this.form.Show();
            this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Opened, string.Empty, shared));
            // Pumps pending messages, so work queued while opening has run before the fact reads
            // the grid.
            Application.DoEvents();
        }

        /// <summary>
        /// Closes the page and disposes it, so a later Open adds a fresh one to the form.
        /// </summary>
        private void Close()
        {
            this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Closed, string.Empty, PrimaryGears.GetSharedData("CM02300")));
            this.form.Controls.Remove(this.page);
            this.page.Dispose();
            this.page = null;
        }

        private DataGridView Grid
        {
            // The page's main grid, read from its private field.
            get { return Field<DataGridView>(this.page, "dataGridMain"); }
        }

        /// <summary>
        /// Makes the attempt (or, from column 13 on, the column) of the lane's row the current cell, as a click does.
        /// </summary>
        private void Select(int lane, int attemptOrColumn)
        {
            // The row is found by the lane text in cell 1; Single throws if no row, or more than
            // one, has that lane.
            DataGridViewRow row = this.Grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == lane.ToString());
            // Values of 6 or less name an attempt column (colSigi1 to colSigi6). Larger values are
            // used as column indexes.
            this.Grid.CurrentCell = attemptOrColumn > 6 ? row.Cells[attemptOrColumn] : row.Cells["colSigi" + attemptOrColumn];
        }

        private void Click(string handler, params object[] args)
        {
            // With no arguments, the handler gets a null sender and EventArgs.Empty, as a button
            // click passes them. Messages are then pumped.
            this.Invoke(handler, args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
            Application.DoEvents();
        }

        private object Invoke(string method, params object[] args)
        {
            // Looks up a private instance method of the page. Any exception the handler throws
            // comes back wrapped in a TargetInvocationException.
            return typeof(CM02300.CM02300).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.page, args);
        }

        private string Line(string name)
        {
            string program = Path.Combine(this.dir, name);
            // socat links two raw pseudo-terminals. The page opens the plain path, and FarEnd
            // opens the ".device" path.
            Process socat = Process.Start(new ProcessStartInfo("socat", "pty,link=" + program + ",raw,echo=0 pty,link=" + program + ".device,raw,echo=0") { UseShellExecute = false });
            this.socats.Add(socat);
            Stopwatch watch = Stopwatch.StartNew();
            while (!File.Exists(program) || !File.Exists(program + ".device"))
            {
                // Waits up to five seconds for both links to appear before failing.
                Assert.True(watch.ElapsedMilliseconds < 5000, "no socat line");
                Thread.Sleep(20);
            }
            return program;
        }

        private static DialogResult Measure(Form dialog, string meters, string centimeters, string wind)
        {
            // Fills the measure dialog's meters, centimeters and wind boxes, then presses OK.
            Field<TextBox>(dialog, "textBoxMeters").Text = meters;
            Field<TextBox>(dialog, "textBoxCentimeters").Text = centimeters;
            Field<TextBox>(dialog, "textBoxWind").Text = wind;
            return Answer(dialog, "OnClickButtonOk", null, EventArgs.Empty);
        }

        private static DialogResult Answer(Form dialog, string handler, params object[] args)
        {
            // Runs a private handler of the dialog and returns whatever DialogResult the handler
            // left set.
            dialog.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, args);
            return dialog.DialogResult;
        }

        private static T Field<T>(object target, string name)
        {
            // Walks up the base types, because reflection does not return private fields declared
            // on a base class. It throws if no type declares the field.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
            }
            throw new ArgumentException(name);
        }

        /// <summary>
        /// The rows of a query on the meet (@p0), each as its values joined by "|".
        /// </summary>
        private static string[] Rows(string sql)
        {
            List<string> rows = new List<string>();
            // Opens its own connection per query with the page's connection string.
            using (NpgsqlConnection connection = new NpgsqlConnection(CoreGadgets.DataAccess.DataAccessClient.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("p0", Meet);
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Convert.ToString turns a null column into an empty string, so
                        // "745.0000|" means a null or empty second column. Numeric columns keep
                        // their scale.
                        rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i)))));
                    }
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// The host: opens the dialog pages the page asks for and lets the test's answer fill them (no answer: cancel);
        /// keeps the message ids and the pages navigated to.
        /// </summary>
        private sealed class TestHost : IPageHost
        {
            /// <summary>
            /// Message ids, navigated page ids and "BackToPrevious", in the order the page asks for
            /// them.
            /// </summary>
            public readonly List<string> Messages = new List<string>();

            /// <summary>
            /// The fact's answer per dialog page id. It fills the dialog and returns the result the
            /// page receives.
            /// </summary>
            public readonly Dictionary<string, Func<Form, DialogResult>> Answers = new Dictionary<string, Func<Form, DialogResult>>();

            public DialogResult ShowDialog(string pageId)
            {
                // Finds the dialog class by page id in the page's assembly or CM01900's; First
                // throws if neither has it.
                Type type = new[] { typeof(CM02300.CM02300).Assembly, typeof(CM01900.CM01900).Assembly }
                    .Select(a => a.GetType("MiteVio.DRADEBEX." + pageId + "." + pageId)).First(t => t != null);
                using (Form dialog = (Form)Activator.CreateInstance(type))
                {
                    SharedData shared = PrimaryGears.GetSharedData(pageId);
                    ((IPage)dialog).OnPageChanged(new PageChangedEventArgs(PageHostEvent.Opened, "CM02300", shared));
                    Func<Form, DialogResult> answer;
                    // Without an answer the dialog is cancelled.
                    DialogResult result = this.Answers.TryGetValue(pageId, out answer) ? answer(dialog) : DialogResult.Cancel;
                    ((IPage)dialog).OnPageChanged(new PageChangedEventArgs(PageHostEvent.Closed, "CM02300", shared));
                    return result;
                }
            }

            /// <summary>
            /// Records the page id without opening it.
            /// </summary>
            public void ShowPage(string pageId)
            {
                this.Messages.Add(pageId);
            }

            public void BackToPrevious()
            {
                this.Messages.Add("BackToPrevious");
            }

            /// <summary>
            /// Records the id and returns OK for every message, so any question the page asks is
            /// answered yes.
            /// </summary>
            public DialogResult ShowMessage(string messageId, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                this.Messages.Add(messageId);
                return DialogResult.OK;
            }
        }
    }
}
