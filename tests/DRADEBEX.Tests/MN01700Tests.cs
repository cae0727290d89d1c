/*
 * Drives the MN01700 page against a real database. The constructor points the settings at a
 * temporary copy naming the test meet, rebuilds that meet through MeetData and adds a women's
 * final. Each test opens the page in a form, ticks rows and clicks buttons by calling private
 * handlers through reflection, then reads the grids and the tables back. Dialogs go through
 * TestHost, which fills CM06700 with the test's User action and records message and page ids in
 * order. Dispose closes the page and reloads the original settings file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using Npgsql;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// MN01700 (競技合体編集) on meet 410, the settings' meet for these tests: MeetData's finals (all
    /// heats allocated) and a women's 100m final (event 7, athletes 5 and 6). The page runs in a form
    /// under a test host that answers CM06700 as a user would and keeps the message ids.
    /// </summary>
    public class MN01700Tests : IDisposable
    {
        private const int Meet = 410;
        /// <summary>
        /// Field initializers run before the constructor rereads the settings, so this still holds
        /// the original file's path for Dispose to restore.
        /// </summary>
        private readonly string settingsPath = PrimaryGears.MissionSettings.FilePath;
        /// <summary>
        /// A fresh folder per test instance, so parallel or repeated runs never share a settings
        /// copy; Dispose deletes the whole folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dradebex-mn01700tests-" + Guid.NewGuid().ToString("N"));
        private readonly TestHost host = new TestHost();
        private readonly Form form = new Form { Size = new System.Drawing.Size(1100, 700) };
        /// <summary>
        /// Stays null until Open runs; Dispose checks it so a test that fails before opening the
        /// page does not send a Closed event.
        /// </summary>
        private MN01700.MN01700 page;

        public MN01700Tests()
        {
            Directory.CreateDirectory(this.dir);
            string path = Path.Combine(this.dir, "Mission.ini");
            // The copy is the original text plus a [Competition] section with Number=410. The
            // leading newline keeps the new section header on its own line even when the original
            // file lacks a trailing newline.
            File.WriteAllText(path, File.ReadAllText(this.settingsPath) + "\n[Competition]\nNumber=" + Meet + "\n", Encoding.UTF8);
            PrimaryGears.MissionSettings.ReadProfile(path);
            // A WinForms synchronization context is installed only when the test thread has none,
            // so an existing context is left in place.
            if (SynchronizationContext.Current == null)
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            }
            // The page reaches dialogs, pages and messages through PrimaryGears.Host, so the test
            // host must be in place before Open.
            PrimaryGears.Host = this.host;

            // Make deletes every meet-410 row first, so each test starts from the same six men's
            // finals whatever earlier tests left behind.
            MeetData.Make(Meet);
            // MeetData creates rounds with KUMIWAKEFLG 2. The ticking test shows that a round left
            // at 2 is greyed and refused, so every round is set to 3 here.
            Db.Execute("update TBL_ROUND set KUMIWAKEFLG = 3 where TAIKAINO = @p0", Meet);
            // Athletes 5 and 6 are inserted with affiliations and bibs before Final runs. Final's
            // own insert for them then does nothing on conflict, so these fuller rows are kept.
            Db.Execute("insert into TBL_KYOGISYA (TAIKAINO, KYOGISYANO, SYOZOKUNO1, NUMBER2, KYOGISYAMEI, SEIBETU, KYOGISYAFLG) values (@p0, 5, 1, 105, '高橋 花子', 2, 0), (@p0, 6, 2, 106, '伊藤 桜', 2, 0)", Meet);
            // Event 7 shares SYUMOKUNO 8101 with the men's 100m (event 1) but has SEIBETUNO 2. Its
            // athletes 5 and 6 take lanes 1 and 2 with 11.95 and 12.20.
            this.Final(7, 8101, 2, "女子100m", new[] { 5, 6 }, new[] { 11.95m, 12.20m });
        }

        public void Dispose()
        {
            if (this.page != null)
            {
                // Sends the page its Closed event before the form that contains it is disposed.
                this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Closed, string.Empty, null));
            }
            this.form.Dispose();
            PrimaryGears.Host = null;
            // Reloading the original file undoes the Competition section appended by the
            // constructor for any later test class.
            PrimaryGears.MissionSettings.ReadProfile(this.settingsPath);
            Directory.Delete(this.dir, true);
        }

        [Fact]
        public void MergeMakesOneEventWithBothFinalsAthletesInLanesAndTheirResults()
        {
            this.Open();
            // Before the merge, the left grid lists all seven events, with event 7 added last.
            Assert.Equal(new[] { "男子100m", "男子走幅跳", "男子走高跳", "男子4×100mR", "男子砲丸投", "男子1500m", "女子100m" }, this.Names("dataGridLeft"));
            this.Tick("女子100m");
            this.Tick("男子100m");
            // When CM06700 opens, the user types the name and start time and sets start lane 2.
            this.host.User = d => { Enter(d, "textKyogimei", "男女100m"); Enter(d, "textKaisi", "1530"); Field<NumericUpDown>(d, "numericStartLane").Value = 2; };

            this.Click("OnClickButtonUnion");

            // Both sources leave the left grid. The merged event appears top right, and its
            // sources appear bottom right.
            Assert.Equal(new[] { "男子走幅跳", "男子走高跳", "男子4×100mR", "男子砲丸投", "男子1500m" }, this.Names("dataGridLeft"));
            Assert.Equal(new[] { "男女100m" }, this.Names("dataGridRightTop"));
            Assert.Equal(new[] { "男子100m", "女子100m" }, this.Names("dataGridRightBottom"));
            // Each row reads KYOGINO|GATTAIFLG|source rows. The merged event takes the next
            // number, 8, with GATTAIFLG 2. Sources 1 and 7 get GATTAIFLG 1, and each has one
            // TBL_GATTAI row under GATTAINO 8.
            Assert.Equal(new[] { "8|2|0", "1|1|1", "7|1|1" }, Rows("select KYOGINO, GATTAIFLG, (select count(*) from TBL_GATTAI G where G.TAIKAINO = K.TAIKAINO and G.KYOGINO = K.KYOGINO and G.GATTAINO = 8)"
                + " from TBL_KYOGI K where TAIKAINO = @p0 and GATTAIFLG > 0 order by GATTAIFLG desc, KYOGINO"));
            // The merged final keeps the shared SYUMOKUNO 8101 and the typed name, time and start
            // lane. LANESUU is 6, for 4 men plus 2 women in lanes 2 to 7.
            Assert.Equal(new[] { "男女100m|8101|決勝|1530|2|6" }, Rows("select K.KYOGIMEI, K.SYUMOKUNO, R.ROUNDMEI, R.KAISI, R.KAISILANE, R.LANESUU from TBL_KYOGI K"
                + " join TBL_ROUND R on R.TAIKAINO = K.TAIKAINO and R.KYOGINO = K.KYOGINO and R.SUBNO = 0 and R.ROUNDNO = 6 where K.TAIKAINO = @p0 and K.KYOGINO = 8"));
            // Men first (SEIBETUNO 1), from lane 2, with their entries, order and results.
            Assert.Equal(new[] { "2|1|10.5200|1|+1.2|1", "3|2|10.6100|2|+1.2|1", "4|3|10.7500|3|+1.2|1", "5|4|10.9800|4|+1.2|1", "6|5|11.9500|1||1", "7|6|12.2000|2||1" },
                Rows("select L.LANE, L.KYOGISYANO, R.KIROKU, R.JYUNI, R.EXTEND1, (select count(*) from TBL_KYOGISYA_SANKAKYOGI S where S.TAIKAINO = L.TAIKAINO and S.KYOGINO = 8 and S.KYOGISYANO = L.KYOGISYANO)"
                    + " from TBL_LANE L join TBL_RESULT R on R.TAIKAINO = L.TAIKAINO and R.KYOGINO = L.KYOGINO and R.KUMINO = L.KUMINO and R.LANE = L.LANE"
                    + " join TBL_ORDER O on O.TAIKAINO = L.TAIKAINO and O.KYOGINO = L.KYOGINO and O.LANE = L.LANE and O.KYOGISYANO = L.KYOGISYANO"
                    + " where L.TAIKAINO = @p0 and L.KYOGINO = 8 order by L.LANE"));
            // The finished sources make the merged heat one under discussion, with roll call begun.
            Assert.Equal(new[] { "7|6" }, Rows("select KYOGIFLG, ROLLCALLFLG from TBL_KUMI where TAIKAINO = @p0 and KYOGINO = 8"));
            // index.html lies under the Html output folder from the settings, resolved against the
            // test binaries' directory. After the merge it shows the merged name instead of the
            // women's final.
            string index = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PrimaryGears.MissionSettings["Html"]["OutputFolder"].Value, "Html", "index.html"));
            Assert.Contains("男女100m", index);
            Assert.DoesNotContain("女子100m", index);
        }

        [Fact]
        public void ReleasePutsTheMergedMarksBackAndDeletesTheMergedEvent()
        {
            this.Open();
            // No start lane is set here, so the merged heat is expected to place the men in lanes
            // 1 to 4 and the women in lanes 5 and 6.
            this.Merge("男子100m", "女子100m");
            // The women's merged lanes are edited here (lane 5 time to 11.93, lane 6 SYUKKETU to
            // 2), so the release must copy current values back rather than restore the originals.
            Db.Execute("update TBL_RESULT set KIROKU = 11.93 where TAIKAINO = @p0 and KYOGINO = 8 and LANE = 5", Meet);
            Db.Execute("update TBL_LANE set SYUKKETU = 2 where TAIKAINO = @p0 and KYOGINO = 8 and LANE = 6", Meet);

            this.Click("OnClickButtonRelease");

            Assert.Empty(this.Names("dataGridRightTop"));
            Assert.Empty(this.Names("dataGridRightBottom"));
            Assert.Contains("女子100m", this.Names("dataGridLeft"));
            // Each row reads LANE|KIROKU|SYUKKETU. Merged lane 5 returns to women's lane 1 with
            // 11.93, and merged lane 6 returns to lane 2 with SYUKKETU 2.
            Assert.Equal(new[] { "1|11.9300|1", "2|12.2000|2" }, Rows("select R.LANE, R.KIROKU, L.SYUKKETU from TBL_RESULT R join TBL_LANE L on L.TAIKAINO = R.TAIKAINO and L.KYOGINO = R.KYOGINO and L.KUMINO = R.KUMINO and L.LANE = R.LANE"
                + " where R.TAIKAINO = @p0 and R.KYOGINO = 7 order by R.LANE"));
            // The men's event keeps its own 10.52 in lane 1, untouched by the merge and release.
            Assert.Equal(new[] { "10.5200" }, Rows("select KIROKU from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = 1 and LANE = 1"));
            // No event is left flagged as a source or a merged event.
            Assert.Equal(new[] { "0" }, Rows("select count(*) from TBL_KYOGI where TAIKAINO = @p0 and GATTAIFLG <> 0"));
            // Every per-event table must lose all of event 8, not just TBL_KYOGI.
            foreach (string table in new[] { "TBL_KYOGI", "TBL_ROUND", "TBL_KUMI", "TBL_LANE", "TBL_ORDER", "TBL_RESULT", "TBL_KYOGISYA_SANKAKYOGI" })
            {
                Assert.Equal(new[] { "0" }, Rows("select count(*) from " + table + " where TAIKAINO = @p0 and KYOGINO = 8"));
            }
            // The merge links are gone for the whole meet, not only for GATTAINO 8.
            Assert.Equal(new[] { "0" }, Rows("select count(*) from TBL_GATTAI where TAIKAINO = @p0"));
        }

        [Fact]
        public void EditShowsTheMergedEventAndSavesItsNamesTimesAndPlace()
        {
            this.Open();
            this.Merge("男子100m", "女子100m");
            // These locals are filled inside the dialog callback, because the dialog's state
            // exists only while TestHost holds it open.
            int mode = -1;
            string shown = null;
            this.host.User = d =>
            {
                // The page passes its mode to CM06700 through the "CM06700" shared data. Editing
                // an existing merge is expected to be mode 1.
                mode = ((MN01700AndCM06700Data)PrimaryGears.GetSharedData("CM06700").Volatilly["DATA"]).MODE;
                shown = Field<TextBox>(d, "textKyogimei").Text;
                // The start lane cannot be changed when an existing merged event is edited.
                Assert.False(Field<NumericUpDown>(d, "numericStartLane").Enabled);
                Enter(d, "textKyogimei", "オープン100m");
                Enter(d, "textKaisi", "1600");
                Enter(d, "textSyosyu", "1530");
                // Index 3 is expected to be saved as BASYO 3.
                Field<ComboBox>(d, "comboBasyo").SelectedIndex = 3;
            };

            // Edit is reached through the page's host function table rather than a button handler.
            this.page.HostFunctions.Call(this.page.HostFunctions["EDIT"]);

            Assert.Equal(1, mode);
            // The dialog opens pre-filled with the name Merge gave the event.
            Assert.Equal("合体競技", shown);
            Assert.Equal(new[] { "オープン100m" }, this.Names("dataGridRightTop"));
            // Each row reads name|round name|round start|round call|place|heat start|heat call.
            // Start and call times must reach both the round and its single heat.
            Assert.Equal(new[] { "オープン100m|決勝|1600|1530|3|1600|1530" }, Rows("select K.KYOGIMEI, R.ROUNDMEI, R.KAISI, R.SYOSYU, R.BASYO, U.KAISI, U.SYOSYU from TBL_KYOGI K"
                + " join TBL_ROUND R on R.TAIKAINO = K.TAIKAINO and R.KYOGINO = K.KYOGINO join TBL_KUMI U on U.TAIKAINO = K.TAIKAINO and U.KYOGINO = K.KYOGINO"
                + " where K.TAIKAINO = @p0 and K.KYOGINO = 8"));
        }

        [Fact]
        public void TickingRefusesUngroupedHostedAndOtherKindsOfEvents()
        {
            // Event 6's round goes back to KUMIWAKEFLG 2, which makes the 1500m untickable.
            Db.Execute("update TBL_ROUND set KUMIWAKEFLG = 2 where TAIKAINO = @p0 and KYOGINO = 6", Meet);
            // Another HOST on event 5's round makes the shot put untickable.
            Db.Execute("update TBL_ROUND set HOST = 'other' where TAIKAINO = @p0 and KYOGINO = 5", Meet);
            this.Open();

            // The 100m is ticked first, so the three later ticks are checked against it.
            this.Tick("男子100m");
            this.Tick("男子1500m");
            this.Tick("男子砲丸投");
            this.Tick("男子走幅跳");

            // Only the 100m stays ticked, and of the three refused ticks exactly one message,
            // MSG08, reaches the host.
            Assert.Equal(new[] { "男子100m" }, this.Ticked());
            Assert.Equal(new[] { "MN01700_MSG08" }, this.host.Messages);
            // A second click on a ticked row unticks it.
            this.Tick("男子100m");
            Assert.Empty(this.Ticked());
            // The rows that can't be ticked are grey, each on its own.
            Assert.Equal(new[] { "男子1500m" }, this.Grey());
            // Grey is worked out again on reload. Restoring the constructor's flag 3 on event 6
            // clears it.
            Db.Execute("update TBL_ROUND set KUMIWAKEFLG = 3 where TAIKAINO = @p0 and KYOGINO = 6", Meet);
            this.Reload();
            Assert.Empty(this.Grey());
        }

        [Fact]
        public void MergeRefusesNoTickASingleHeatBusyEventsAndTooManyLanes()
        {
            this.Open();
            // Nothing is ticked, and host.User is still null, so any dialog would be cancelled.
            // The five refused clicks are expected to add MSG02 to MSG06 in turn.
            this.Click("OnClickButtonUnion");
            this.Tick("女子100m");
            // A single ticked event cannot be merged on its own here.
            this.Click("OnClickButtonUnion");
            this.Tick("男子100m");
            // Another HOST on a ticked event's round blocks the merge even though the tick was
            // allowed.
            Db.Execute("update TBL_ROUND set HOST = 'other' where TAIKAINO = @p0 and KYOGINO = 1", Meet);
            this.Click("OnClickButtonUnion");
            // HOST is cleared, so the next refusal comes from the lap row alone.
            Db.Execute("update TBL_ROUND set HOST = null where TAIKAINO = @p0 and KYOGINO = 1", Meet);
            // A lap row with another HOST2 in event 7's final heat marks that heat as in use
            // elsewhere.
            Db.Execute("insert into TBL_RESULT_LAP (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LAPNO, HOST2) values (@p0, 7, 0, 6, 1, 1, 'other')", Meet);
            this.Click("OnClickButtonUnion");
            // The lap row is removed so that only the lane count is left to refuse.
            Db.Execute("delete from TBL_RESULT_LAP where TAIKAINO = @p0", Meet);
            // 4 + 6 lanes are over the limit of 9; 4 + 5 are not.
            this.Final(9, 8101, 2, "女子100mB", new[] { 7, 8, 9, 10, 11, 12 }, new[] { 12m, 12.1m, 12.2m, 12.3m, 12.4m, 12.5m });
            // The test relies on Reload clearing earlier ticks, because ticking the men's 100m
            // again would otherwise untick it.
            this.Reload();
            this.Tick("男子100m");
            this.Tick("女子100mB");
            // Only the name is typed; the start lane is left as the dialog gives it.
            this.host.User = d => Enter(d, "textKyogimei", "合同");
            this.Click("OnClickButtonUnion");

            Assert.Equal(new[] { "MN01700_MSG02", "MN01700_MSG03", "MN01700_MSG04", "MN01700_MSG05", "MN01700_MSG06" }, this.host.Messages);
            // No refused click created a merged event.
            Assert.Empty(this.Names("dataGridRightTop"));
            // Removing one lane of event 9 leaves 4 + 5 = 9 lanes. That is within the limit, so
            // the same click now merges.
            Db.Execute("delete from TBL_LANE where TAIKAINO = @p0 and KYOGINO = 9 and LANE = 6", Meet);
            this.Click("OnClickButtonUnion");
            Assert.Equal(new[] { "合同" }, this.Names("dataGridRightTop"));
        }

        [Fact]
        public void HighJumpsMergeOnTheUnionOfTheirHeightsUnlessTheirJumpOffsDiffer()
        {
            // Men's high jump (3): heights 180-190; women's (8): 170-180. Attempt marks in EXTEND1.
            this.Final(8, 8103, 2, "女子走高跳", new[] { 5, 6 }, new[] { 180m, 175m });
            // MeetData's generic attempts are removed so that only the heights written below
            // exist.
            Db.Execute("delete from TBL_RESSIGI where TAIKAINO = @p0", Meet);
            // Lane 1 cleared 180, 185 and 190, and lane 2 cleared 180 and 185. The women's lanes
            // use 170 to 180.
            this.Heights(3, 1, new[] { 180m, 185m, 190m });
            this.Heights(3, 2, new[] { 180m, 185m });
            this.Heights(8, 1, new[] { 170m, 175m, 180m });
            this.Heights(8, 2, new[] { 170m, 175m });
            // Both have a jump-off 1 at different heights: refused.
            Db.Execute("update TBL_RESULT set EXTEND1 = '1' where TAIKAINO = @p0 and KYOGINO in (3, 8) and LANE = 1", Meet);
            Db.Execute("insert into TBL_RESSIGI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SIGINO, KIROKU, EXTEND1, EXTEND2) values"
                + " (@p0, 3, 0, 6, 1, 1, 9, 192, '1', '1'), (@p0, 8, 0, 6, 1, 1, 9, 182, '1', '1')", Meet);
            this.Open();
            this.Tick("男子走高跳");
            this.Tick("女子走高跳");
            this.host.User = d => Enter(d, "textKyogimei", "男女走高跳");
            this.Click("OnClickButtonUnion");
            // MSG07 is the only message: the differing jump-offs are refused.
            Assert.Equal(new[] { "MN01700_MSG07" }, this.host.Messages);
            Assert.Empty(this.Names("dataGridRightTop"));

            // Both jump-offs are now at 192, so the heights can be joined.
            Db.Execute("update TBL_RESSIGI set KIROKU = 192 where TAIKAINO = @p0 and KYOGINO = 8 and EXTEND2 = '1'", Meet);
            this.Click("OnClickButtonUnion");

            // The merged event is numbered 9, because event 8 now exists. The men take lanes 1 to
            // 4 and the women lanes 5 and 6.
            Assert.Equal(new[] { "男女走高跳" }, this.Names("dataGridRightTop"));
            // 佐藤 (men's lane 1) on lane 1: the five heights renumbered, his own clearances kept, then his jump-off;
            // 伊藤 (women's lane 2) on lane 6: her clearances at 170 and 175, the other heights empty.
            Assert.Equal(new[] { "1|170.0000|", "2|175.0000|", "3|180.0000|o", "4|185.0000|o", "5|190.0000|o", "6|192.0000|1" },
                Rows("select SIGINO, KIROKU, coalesce(EXTEND2, EXTEND1) from TBL_RESSIGI where TAIKAINO = @p0 and KYOGINO = 9 and LANE = 1 order by SIGINO"));
            // Lane 6 has no sixth row, because the jump-off rows were written only for lane 1 of
            // each source.
            Assert.Equal(new[] { "1|170.0000|o", "2|175.0000|o", "3|180.0000|", "4|185.0000|", "5|190.0000|" },
                Rows("select SIGINO, KIROKU, coalesce(EXTEND2, EXTEND1) from TBL_RESSIGI where TAIKAINO = @p0 and KYOGINO = 9 and LANE = 6 order by SIGINO"));
        }

        [Fact]
        public void OneEventsHeatsMergeIntoOneHeatCountedByItsTeamCompetition()
        {
            // The long jump (2) in two heats, counted by team competition 1.
            Db.Execute("update TBL_LANE set KUMINO = 2 where TAIKAINO = @p0 and KYOGINO = 2 and LANE > 2", Meet);
            Db.Execute("update TBL_RESULT set KUMINO = 2 where TAIKAINO = @p0 and KYOGINO = 2 and LANE > 2", Meet);
            Db.Execute("update TBL_RESSIGI set KUMINO = 2 where TAIKAINO = @p0 and KYOGINO = 2 and LANE > 2", Meet);
            Db.Execute("update TBL_ORDER set KUMINO = 2 where TAIKAINO = @p0 and KYOGINO = 2 and LANE > 2", Meet);
            // The round now reports two heats, and the next insert gives heat 2 its own TBL_KUMI
            // row.
            Db.Execute("update TBL_ROUND set KUMISUU = 2 where TAIKAINO = @p0 and KYOGINO = 2", Meet);
            Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KYOGIFLG, ROLLCALLFLG) values (@p0, 2, 0, 6, 2, 1, 1)", Meet);
            // Team competition 1 counts event 2, so the merge must also enter the merged event
            // there.
            Db.Execute("insert into TBL_TAIKOU_KYOGI (TAIKAINO, TAIKOSENNO, KYOGINO) values (@p0, 1, 2)", Meet);
            this.Open();

            // Only one event is ticked. Its two heats are what gets merged.
            this.Merge("男子走幅跳");

            // The confirmation came as a modal CombinConfirmMessageBox, which Click's timer closed
            // and recorded by type name, not through ShowMessage.
            Assert.Equal(new[] { "CombinConfirmMessageBox" }, this.host.Messages);
            Assert.Equal(new[] { "男子走幅跳" }, this.Names("dataGridRightBottom"));
            // One link row is kept per source heat: event 2, heats 1 and 2.
            Assert.Equal(new[] { "2|1", "2|2" }, Rows("select KYOGINO, KUMINO from TBL_GATTAI where TAIKAINO = @p0 and GATTAINO = 8 order by KUMINO"));
            // The team competition keeps event 2 and now also counts merged event 8.
            Assert.Equal(new[] { "1|2", "1|8" }, Rows("select TAIKOSENNO, KYOGINO from TBL_TAIKOU_KYOGI where TAIKAINO = @p0 order by KYOGINO"));
            // Each row reads LANE|KYOGISYANO|attempts. The long jump's athletes 2, 1, 4 and 3 keep
            // their lane order across both heats, and each keeps MeetData's three attempts.
            Assert.Equal(new[] { "1|2|3", "2|1|3", "3|4|3", "4|3|3" },
                Rows("select L.LANE, L.KYOGISYANO, (select count(*) from TBL_RESSIGI S where S.TAIKAINO = L.TAIKAINO and S.KYOGINO = L.KYOGINO and S.LANE = L.LANE)"
                    + " from TBL_LANE L where L.TAIKAINO = @p0 and L.KYOGINO = 8 order by L.LANE"));
        }

        private void Open()
        {
            // A new page is made per Open, and Dispose closes only the last one.
            this.page = new MN01700.MN01700 { Dock = DockStyle.Fill };
            this.form.Controls.Add(this.page);
            this.form.Show();
            // The Opened event with no shared data is what makes the page load its grids.
            this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Opened, string.Empty, null));
            // Queued window messages run before the test reads the grids.
            Application.DoEvents();
        }

        private void Reload()
        {
            // Reload goes through the same host function table that Edit uses.
            this.page.HostFunctions.Call(this.page.HostFunctions["RELOAD"]);
            Application.DoEvents();
        }

        private void Merge(params string[] events)
        {
            foreach (string name in events)
            {
                this.Tick(name);
            }
            // The dialog only needs a name, so the other fields keep what CM06700 shows.
            this.host.User = d => Enter(d, "textKyogimei", "合体競技");
            this.Click("OnClickButtonUnion");
            // Cleared so that any later dialog is cancelled unless a test sets a new user.
            this.host.User = null;
        }

        private void Tick(string name)
        {
            DataGridView grid = this.Grid("dataGridLeft");
            // The name is matched in cell 1, because cell 0 holds the tick. First throws if no row
            // has that name.
            int row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == name).Index;
            // Column 0 is the tick column, so this acts like a click on the tick cell of that row.
            this.Call("dataGridLeft_CellClick", grid, new DataGridViewCellEventArgs(0, row));
        }

        private string[] Ticked()
        {
            // A row counts as ticked when its tick cell converts to 1.
            return this.Grid("dataGridLeft").Rows.Cast<DataGridViewRow>().Where(r => Convert.ToInt32(r.Cells[0].Value) == 1).Select(r => (string)r.Cells[1].Value).ToArray();
        }

        private string[] Grey()
        {
            // Rows the page refuses are shown in the system grey text colour.
            return this.Grid("dataGridLeft").Rows.Cast<DataGridViewRow>().Where(r => r.DefaultCellStyle.ForeColor == System.Drawing.SystemColors.GrayText).Select(r => (string)r.Cells[1].Value).ToArray();
        }

        private string[] Names(string grid)
        {
            // The left grid's names are in column 1, after the tick. The right-hand grids have
            // them in column 0.
            return this.Grid(grid).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0 + (grid == "dataGridLeft" ? 1 : 0)].Value).ToArray();
        }

        /// <summary>
        /// A button click; a message box or dialog it opens is closed after a moment.
        /// </summary>
        private void Click(string handler)
        {
            // A WinForms timer fires only while a message loop runs. During the handler that loop
            // is a modal dialog's own, so the 300 ms tick closes whatever the click opened.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 300 };
            closer.Tick += (sender, e) =>
            {
                // The forms are copied to a list first, because closing one changes
                // Application.OpenForms during the loop.
                foreach (Form modal in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // Modal forms are recorded by type name alongside the host's message ids, so
                    // tests can assert on both in one order.
                    this.host.Messages.Add(modal.GetType().Name);
                    modal.Close();
                }
            };
            closer.Start();
            // The timer is stopped and disposed even when the handler throws, so it cannot close
            // dialogs in a later step.
            try
            {
                this.Call(handler, null, EventArgs.Empty);
            }
            finally
            {
                closer.Stop();
                closer.Dispose();
            }
            // Work the handler queued runs before the test reads the results.
            Application.DoEvents();
        }

        private void Call(string method, params object[] args)
        {
            // Handlers are private instance methods found by name. A throw inside one reaches the
            // test wrapped in TargetInvocationException.
            typeof(MN01700.MN01700).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.page, args);
        }

        private DataGridView Grid(string name)
        {
            // The grids are read from the page's private fields by name, so a renamed field makes
            // this return null and the cast fail.
            return (DataGridView)typeof(MN01700.MN01700).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this.page);
        }

        private static T Field<T>(CM06700.CM06700 dialog, string field)
        {
            // The dialog's controls are private fields, read the same way as the page's grids.
            return (T)typeof(CM06700.CM06700).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
        }

        private static void Enter(CM06700.CM06700 dialog, string field, string text)
        {
            Field<TextBox>(dialog, field).Text = text;
        }

        /// <summary>
        /// A final (round 6, heat 1) of event kyogino: competitors in lanes 1.. with their entry, order and result.
        /// </summary>
        private void Final(int kyogino, int syumokuno, int seibetuno, string name, int[] competitors, decimal[] marks)
        {
            // @p4 binds the one name to KYOGIMEI, KYOGIKANA and KYOGISEISIKI. SYUBETUNO 81 is the
            // master that MeetData inserts.
            Db.Execute("insert into TBL_KYOGI (TAIKAINO, KYOGINO, SYUMOKUNO, SYUBETUNO, SEIBETUNO, KYOGIMEI, KYOGIKANA, KYOGISEISIKI, GATTAIFLG) values (@p0, @p1, @p2, 81, @p3, @p4, @p4, @p4, 0)",
                Meet, kyogino, syumokuno, seibetuno, name);
            // The round and heat start at "1700", and the round uses KUMIWAKEFLG 3 like the
            // constructor's update, so new finals can be ticked.
            Db.Execute("insert into TBL_ROUND (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, KUMISUU, HIDUKE, KAISI, KUMIWAKEFLG, ROLLCALLFLG, KYOGIFLG) values (@p0, @p1, 0, 6, '決勝', 1, '20261010', '1700', 3, 1, 1)", Meet, kyogino);
            Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI, ROLLCALLFLG, KYOGIFLG) values (@p0, @p1, 0, 6, 1, '1700', 1, 1)", Meet, kyogino);
            for (int i = 0; i < competitors.Length; i++)
            {
                // Athletes that already exist are left as they are. New ones get SEIBETU 2 and the
                // name 'no' followed by their number.
                Db.Execute("insert into TBL_KYOGISYA (TAIKAINO, KYOGISYANO, KYOGISYAMEI, SEIBETU, KYOGISYAFLG) values (@p0, @p1, 'no' || @p1, 2, 0) on conflict do nothing", Meet, competitors[i]);
                Db.Execute("insert into TBL_KYOGISYA_SANKAKYOGI (TAIKAINO, KYOGINO, KYOGISYANO, KIROKUFLG, OPENFLG) values (@p0, @p1, @p2, 2, 0)", Meet, kyogino, competitors[i]);
                Db.Execute("insert into TBL_LANE (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU) values (@p0, @p1, 0, 6, 1, @p2, @p3, 1)", Meet, kyogino, i + 1, competitors[i]);
                Db.Execute("insert into TBL_ORDER (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SOUJUN, KYOGISYANO) values (@p0, @p1, 0, 6, 1, @p2, 1, @p3)", Meet, kyogino, i + 1, competitors[i]);
                // JYUNI is the lane number, so marks must be passed in place order.
                Db.Execute("insert into TBL_RESULT (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KIROKU, JYUNI) values (@p0, @p1, 0, 6, 1, @p2, @p3, @p2)", Meet, kyogino, i + 1, marks[i]);
            }
        }

        /// <summary>
        /// High-jump attempts of a lane: one row per height, cleared ("o").
        /// </summary>
        private void Heights(int kyogino, int lane, decimal[] heights)
        {
            for (int i = 0; i < heights.Length; i++)
            {
                // SIGINO counts from 1 in the given order, so heights should be passed lowest
                // first.
                Db.Execute("insert into TBL_RESSIGI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, SIGINO, KIROKU, EXTEND1) values (@p0, @p1, 0, 6, 1, @p2, @p3, @p4, 'o')",
                    Meet, kyogino, lane, i + 1, heights[i]);
            }
        }

        private static string[] Rows(string sql)
        {
            List<string> rows = new List<string>();
            using (NpgsqlConnection connection = new NpgsqlConnection(CoreGadgets.DataAccess.DataAccessClient.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                // Every query is expected to use @p0 for the meet, and no other parameter is
                // bound.
                command.Parameters.AddWithValue("p0", Meet);
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Convert.ToString turns a database null into an empty string. That is why
                        // expected rows show gaps such as "6|5|11.9500|1||1".
                        rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i)))));
                    }
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// The host: opens CM06700 and lets the test's user fill it (no user: cancel); keeps message ids.
        /// </summary>
        private sealed class TestHost : IPageHost
        {
            /// <summary>
            /// Message ids, page ids, "BackToPrevious" and the type names recorded by Click all go
            /// into this list in call order.
            /// </summary>
            public readonly List<string> Messages = new List<string>();

            /// <summary>
            /// Runs inside ShowDialog after the dialog has received its Opened event, so it sees
            /// the page's shared data.
            /// </summary>
            public Action<CM06700.CM06700> User;

            public DialogResult ShowDialog(string pageId)
            {
                using (CM06700.CM06700 dialog = new CM06700.CM06700())
                {
                    // The dialog gets "MN01700" as its caller and the shared data stored under the
                    // requested page id, as the page left it.
                    dialog.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Opened, "MN01700", PrimaryGears.GetSharedData(pageId)));
                    if (this.User == null)
                    {
                        return DialogResult.Cancel;
                    }
                    this.User(dialog);
                    // The OK handler is called directly instead of showing the dialog. Its
                    // validation and saving run, and the result is whatever DialogResult that
                    // handler set.
                    typeof(CM06700.CM06700).GetMethod("OnClickOk", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
                    return dialog.DialogResult;
                }
            }

            public void ShowPage(string pageId)
            {
                // Pages are recorded but never opened.
                this.Messages.Add(pageId);
            }

            public void BackToPrevious()
            {
                this.Messages.Add("BackToPrevious");
            }

            public DialogResult ShowMessage(string messageId, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                this.Messages.Add(messageId);
                // Every message is answered OK, so confirmations go ahead without any wait.
                return DialogResult.OK;
            }
        }
    }
}
