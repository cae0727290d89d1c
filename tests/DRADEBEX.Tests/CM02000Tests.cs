/*
 * Drives the CM02000 advancers page on a database seeded for meet 380 and checks its grid, labels,
 * host messages, the rows it saves and the sheets it writes. The constructor seeds a two-heat
 * round, points the settings at a temporary copy that names the meet and installs TestHost.
 * Dispose undoes these after closing the page. Each test calls Open, which builds the shared data
 * as CM01700 does and raises Opened. Private handlers are then called through Call and private
 * controls read through Field, so renaming those members breaks the tests only at run time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Npgsql;
using NPOI.HSSF.UserModel;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.UtilityEfml;
using Xunit;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// CM02000 (advancers) opened as CM01700 opens it, with a host that answers its messages and
    /// opens CM01900. Meet 380 (made the current meet): the 100m round 1 in two heats (1 by place
    /// and 1 by time go on: 山田 and 佐藤 won their heats), MeetData's long jump (7m00 qualifies) and
    /// relay finals as the rounds looked at. Comment master rows 38001-38099.
    /// </summary>
    public class CM02000Tests : IDisposable
    {
        private const int Meet = 380;
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the settings path in
        /// use before the profile under dir is read; Dispose reads that file back.
        /// </summary>
        private readonly string settingsPath = PrimaryGears.MissionSettings.FilePath;
        /// <summary>
        /// A fresh Guid per test instance keeps each test's Mission.ini apart; Dispose deletes the
        /// folder with its contents.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dradebex-cm02000-" + Guid.NewGuid().ToString("N"));
        private readonly TestHost host = new TestHost();
        /// <summary>
        /// Stays null until Open, so Dispose closes and disposes the page only in tests that opened
        /// it.
        /// </summary>
        private CM02000.CM02000 page;

        public CM02000Tests()
        {
            MeetData.Make(Meet);
            Db.Execute("insert into TBL_ROUND (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, ROUNDMEI, KUMISUU, HIDUKE, KAISI, TYAKUDORI, PLUS, KYOGIFLG) values (@p0, 1, 0, 1, '予選', 2, '20261010', '1000', 1, 1, 1)", Meet);
            Db.Execute("insert into TBL_KUMI (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, KAISI, KYOGIFLG) values (@p0, 1, 0, 1, 1, '1000', 1), (@p0, 1, 0, 1, 2, '1010', 1)", Meet);
            Db.Execute("insert into TBL_LANE (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KYOGISYANO, SYUKKETU) values"
                + " (@p0, 1, 0, 1, 1, 4, 1, 1), (@p0, 1, 0, 1, 1, 5, 2, 1), (@p0, 1, 0, 1, 2, 4, 3, 1), (@p0, 1, 0, 1, 2, 5, 4, 1)", Meet);
            // Heat winners are 10.52 and 10.61, taking the two places by place. Of the rest, 10.70
            // beats 10.75 for the one place by time. RANK starts at 0 everywhere, which the
            // confirming tests later check is filled in.
            Db.Execute("insert into TBL_RESULT (TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO, LANE, KIROKU, JYUNI, RANK, PLUS, RCOMMENT, EXTEND1) values"
                + " (@p0, 1, 0, 1, 1, 4, 10.52, 1, 0, 1, '', '+1.2'), (@p0, 1, 0, 1, 1, 5, 10.70, 2, 0, 0, '', '+1.2'),"
                + " (@p0, 1, 0, 1, 2, 4, 10.61, 1, 0, 1, '', '-0.5'), (@p0, 1, 0, 1, 2, 5, 10.75, 2, 0, 0, '', '-0.5')", Meet);
            // The sheets list the comments of the master.
            Db.Execute("insert into TBL_COMMENT_MASTER (COMMENTNO, COMMENTRYAKU, COMMENTMEI, BUNRUI, UTIWAKE, PRINTNO) values (38001, 'DNS', '欠場', '2', 0, 38001) on conflict do nothing");
            Directory.CreateDirectory(this.dir);
            string path = Path.Combine(this.dir, "Mission.ini");
            // The original settings file is left untouched: its text plus a [Competition] section
            // naming the meet goes into the temporary copy, and that copy is what gets read.
            File.WriteAllText(path, File.ReadAllText(this.settingsPath) + "\n[Competition]\nNumber=" + Meet + "\n", Encoding.UTF8);
            PrimaryGears.MissionSettings.ReadProfile(path);
            // From here on the page's messages, dialogs and going back reach TestHost instead of a
            // window.
            PrimaryGears.Host = this.host;
        }

        public void Dispose()
        {
            if (this.page != null)
            {
                // The Closed event is sent before Dispose so the page's own closing handling runs
                // while its controls still exist.
                this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Closed, "CM01700", PrimaryGears.GetSharedData("CM02000")));
                this.page.Dispose();
            }
            PrimaryGears.Host = null;
            // Removes the comment master rows inserted in the constructor. Because that insert
            // uses on conflict do nothing, a row left from an earlier run does not break the next
            // one.
            Db.Execute("delete from TBL_COMMENT_MASTER where COMMENTNO between 38001 and 38099");
            PrimaryGears.MissionSettings.ReadProfile(this.settingsPath);
            Directory.Delete(this.dir, true);
        }

        [Fact]
        public void TrackRoundProposesTheBestTimesAfterTheHeatWinners()
        {
            this.Open(1, 1);

            // Each entry is mark, ranking and name. Expected labels follow from the seed: one
            // place per heat over two heats gives 2/2, the one place by time gives 1/1, and the
            // round's TYAKUDORI and PLUS give 1+1.
            Assert.Equal(new[] { "Q 1 山田 太郎", "Q 2 佐藤 三郎", "q 3 鈴木 次郎", " 4 田中 四郎" }, this.Rows());
            Assert.Equal("2/2", this.Field<Label>("viewTyakudori").Text);
            Assert.Equal("1/1", this.Field<Label>("viewPlus").Text);
            Assert.Equal("1+1", this.Field<TextBox>("viewTyakudoriPlus").Text);
            Assert.Empty(this.host.Messages);
        }

        [Fact]
        public void FieldRoundRanksTiesByTheNextBestAttempt()
        {
            // 佐藤 (lane 4) equals 田中's 6m98 and has the better second attempt.
            Db.Execute("update TBL_RESULT set PLUS = 1 where TAIKAINO = @p0 and KYOGINO = 2 and KIROKU >= 700", Meet);
            // Marks of 700 or more were flagged as advancing, matching TUKAKIROKU 700 set below.
            Db.Execute("update TBL_RESULT set KIROKU = 698 where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 4", Meet);
            // Attempts after the first are set so that lane 4's next best attempt is 698 and the
            // rest 690. With equal best marks, the page must order the tie on these.
            Db.Execute("update TBL_RESSIGI set KIROKU = case SIGINO when 2 then 698 else 690 end where TAIKAINO = @p0 and KYOGINO = 2 and LANE = 4 and SIGINO > 1", Meet);
            Db.Execute("update TBL_ROUND set TUKAKIROKU = 700 where TAIKAINO = @p0 and KYOGINO = 2", Meet);

            // On a field round the qualifying standard, shown as 7m00, replaces the
            // place-plus-time figure, and both 698 marks still get q.
            this.Open(2, 6);

            Assert.Equal(new[] { "Q 1 鈴木 次郎", "Q 2 山田 太郎", "q 3 佐藤 三郎", "q 4 田中 四郎" }, this.Rows());
            Assert.Equal("7m00", this.Field<TextBox>("viewTyakudoriPlus").Text);
            Assert.Empty(this.host.Messages);
        }

        [Fact]
        public void EmptyRoundGoesBackWithItsMessage()
        {
            // Removing every lane of round 1 leaves the page nothing to list, so it shows its
            // message and asks the host to go back once.
            Db.Execute("delete from TBL_LANE where TAIKAINO = @p0 and ROUNDNO = 1", Meet);

            this.Open(1, 1);

            Assert.Equal(new[] { "進出者編集対象者が0人です" }, this.host.Messages);
            Assert.Equal(1, this.host.Backs);
        }

        [Fact]
        public void MarksAreSetAndRemovedOnTheSelectedAthlete()
        {
            this.Open(1, 1);

            // Select is called again before each action, so no step relies on where the previous
            // one left the selection. Enter marks the fourth athlete q, Delete clears the third,
            // and relief then gives the third qR.
            this.Select(3);
            this.Call("CM02000_KeyDown", this.page, new KeyEventArgs(Keys.Return));
            this.Select(2);
            this.Call("CM02000_KeyDown", this.page, new KeyEventArgs(Keys.Delete));
            this.Select(2);
            this.Call("OnClickButtonRelief", null, EventArgs.Empty);
            Assert.Equal(new[] { "Q 1 山田 太郎", "Q 2 佐藤 三郎", "qR 3 鈴木 次郎", "q 4 田中 四郎" }, this.Rows());

            // A Q athlete is refused relief or the jury's decision.
            this.Select(0);
            // Tries the jury's decision on the first row, which already holds Q, so the row must
            // stay unchanged and only the refusal message appear.
            this.Call("buttonJuryOfAppeal_Click", null, EventArgs.Empty);
            Assert.Equal("Q 1 山田 太郎", this.Rows()[0]);
            Assert.Equal(new[] { "既にこの競技者は次ラウンドへの進出対象になっています" }, this.host.Messages);
            this.Select(2);
            this.Call("CM02000_KeyDown", this.page, new KeyEventArgs(Keys.Delete));
            this.Select(2);
            this.Call("buttonJuryOfAppeal_Click", null, EventArgs.Empty);
            // After Delete, the jury's decision gives qJ. That athlete is counted in
            // viewJuryOfAppeal, while viewPlus stays 1/1 from the fourth athlete's q.
            Assert.Equal("qJ 3 鈴木 次郎", this.Rows()[2]);
            Assert.Equal("1/1", this.Field<Label>("viewPlus").Text);
            Assert.Equal("1", this.Field<Label>("viewJuryOfAppeal").Text);
        }

        [Fact]
        public void MarksAreShownAtTheChosenPrecision()
        {
            this.Open(1, 1);

            // With precision index 0 the first row's 10.52 is shown as 10.6, so the tenth is taken
            // upward rather than to the nearest, with the wind on a second line.
            this.Field<ComboBox>("comboBoxKiroku").SelectedIndex = 0;

            Assert.Equal("10.6\n+1.2", this.Grid.Rows[0].Cells[8].Value);
        }

        [Fact]
        public void AdvancersOnlyHidesTheOthers()
        {
            this.Open(1, 1);

            this.Field<RadioButton>("radioButtonPlus").Checked = true;

            Assert.Equal(new[] { "Q 1 山田 太郎", "Q 2 佐藤 三郎", "q 3 鈴木 次郎" }, this.Rows());
        }

        [Fact]
        public void TimesTiedForTheLastPlaceBothGoOnWithAWarningAndAnUntiedOneIsFlagged()
        {
            // Heat 2's second place now equals heat 1's second at 10.70. Both tie for the single
            // place by time, so both get q at ranking 3 and the page warns that too many advance.
            Db.Execute("update TBL_RESULT set KIROKU = 10.70 where TAIKAINO = @p0 and KYOGINO = 1 and ROUNDNO = 1 and KUMINO = 2 and LANE = 5", Meet);

            this.Open(1, 1);

            Assert.Equal(new[] { "Q 1 山田 太郎", "Q 2 佐藤 三郎", "q 3 鈴木 次郎", "q 3 田中 四郎" }, this.Rows());
            Assert.Equal(new[] { "進出者数が超過しています" }, this.host.Messages);

            // Taken off by hand, 鈴木 is flagged as tied with 田中, also when only advancers are shown.
            this.Select(2);
            // Deleting the third row's mark leaves the fourth as the only q. Column 9 then flags
            // the third as tied, and the flag disappears from the advancers-only view.
            this.Call("OnClickButtonDelete", null, EventArgs.Empty);
            Assert.Equal("同記録", this.Grid.Rows[2].Cells[9].Value);
            this.Field<RadioButton>("radioButtonPlus").Checked = true;
            Assert.Equal(new[] { "Q 1 山田 太郎", "Q 2 佐藤 三郎", "q 3 田中 四郎" }, this.Rows());
            Assert.DoesNotContain(this.Grid.Rows.Cast<DataGridViewRow>(), r => "同記録".Equals(r.Cells[9].Value));
        }

        [Fact]
        public void HeatWinnerTiedWithAnotherIsWarnedAndConfirmingCanBeCancelled()
        {
            // Heat 2's winner now equals heat 1's second at 10.70 with the same wind. With PLUS 0
            // the round has no places by time, so the tie is warned on opening and again on
            // confirming.
            Db.Execute("update TBL_RESULT set KIROKU = 10.70, EXTEND1 = '+1.2' where TAIKAINO = @p0 and KYOGINO = 1 and ROUNDNO = 1 and KUMINO = 2 and LANE = 4", Meet);
            Db.Execute("update TBL_ROUND set PLUS = 0 where TAIKAINO = @p0 and KYOGINO = 1 and ROUNDNO = 1", Meet);

            this.Open(1, 1);
            // Every later message is answered Cancel, so confirming stops before CM01900 opens and
            // before any RANK is saved.
            this.host.Answer = DialogResult.Cancel;
            this.Call("OnClickButtonFixation", null, EventArgs.Empty);

            Assert.Equal(new[] { "同記録の競技者がいます", "同記録の競技者がいます\r\n確定してよろしいですか？" }, this.host.Messages);
            Assert.Equal(DialogResult.None, this.page.DialogResult);
            Assert.Empty(this.host.Dialogs);
            Assert.Equal(0L, Scalar("select count(*) from TBL_RESULT where TAIKAINO = @p0 and RANK > 0 and ROUNDNO = 1"));
        }

        [Theory]
        [InlineData(1, 1, "鈴木 次郎", "q", "1,4,1,1|1,5,3,2|2,4,2,1|2,5,4,0")]
        [InlineData(4, 6, "東京陸協", "", "1,1,1,1|1,2,2,0")]
        public void ConfirmingSavesTheAdvancersFilesTheirSheetAndHandsThemBack(int kyogino, int roundno, string advancer, string mark, string saved)
        {
            // In event 4's final this makes lane 1 the one advancer, so the second data row
            // expects PLUS 1 for lane 1 and 0 for lane 2.
            Db.Execute("update TBL_RESULT set PLUS = 1 where TAIKAINO = @p0 and KYOGINO = 4 and LANE = 1", Meet);
            // CM01900 will be confirmed with 改訂 checked, which is why the stored sheet must
            // contain ［改訂］.
            this.host.Revision = true;
            this.Open(kyogino, roundno);

            this.Call("OnClickButtonFixation", null, EventArgs.Empty);

            Assert.Equal(DialogResult.OK, this.page.DialogResult);
            Assert.Equal(new[] { "CM01900" }, this.host.Dialogs);
            // Each saved row reads heat,lane,RANK,PLUS. In the first case winners keep PLUS 1, the
            // by-time advancer gets 2, and the last gets 0 with overall ranking 4.
            Assert.Equal(saved, string.Join("|", Select("select KUMINO, LANE, RANK, PLUS from TBL_RESULT where TAIKAINO = @p0 and KYOGINO = @p1 and ROUNDNO = @p2 order by KUMINO, LANE", kyogino, roundno)));
            // The sheet filed on confirming is stored as .xls bytes in TBL_PRINT under REQUESTTYPE
            // 1 and read back through HSSF.
            byte[] sheet = (byte[])Scalar("select DATA from TBL_PRINT where TAIKAINO = @p0 and KYOGINO = @p1 and ROUNDNO = @p2 and REQUESTTYPE = 1", kyogino, roundno);
            string text = UtilityEfmlTests.Text(new HSSFWorkbook(new MemoryStream(sheet)));
            Assert.Contains("［改訂］", text);
            Assert.Contains(advancer, text);
            // 通過 shows the advancer's mark from the shipped advance-comment master (COMMENTNO = PLUS); a final shows none.
            string[] cells = text.Split('\n').First(l => l.Contains(advancer)).TrimEnd('\r').Split('\t');
            // The advancer's line is split on tabs and searched for a Q or q cell; a final has
            // none, so the expected mark there is empty.
            Assert.Equal(mark, cells.FirstOrDefault(c => c == "Q" || c == "q") ?? string.Empty);
            CM01700AndCM02000Data back = (CM01700AndCM02000Data)PrimaryGears.GetSharedData("CM01700").Volatilly["DATA"];
            // The data handed back to CM01700 lists only athletes whose PLUS is not 0: three in
            // the first case and one in the final.
            Assert.Equal(saved.Split('|').Count(s => !s.EndsWith(",0")), back.LIST.Count);
        }

        [Fact]
        public void ExcelShowsTheSheetOfAllAthletes()
        {
            // CM01900 will be confirmed with 再印刷 checked, so the sheet carries ［再印刷］.
            this.host.Reprint = true;
            this.Open(1, 1);

            // The Excel button's output is captured as a sheet for the ExcelVisible print flag,
            // and its whole workbook is searched as text.
            NPOI.SS.UserModel.ISheet sheet = UtilityEfmlTests.Written(BaseInfo.prFlgItem.ExcelVisible, () => this.Call("OnClickButtonExcel", null, EventArgs.Empty));

            string text = UtilityEfmlTests.Text(sheet.Workbook);
            Assert.Contains("［再印刷］", text);
            Assert.Contains("田中 四郎", text);
        }

        [Fact]
        public void ExcelAtOneThousandthListsTheAthletesWithTheirMarksAsTheyAre()
        {
            // At precision index 2 the changed mark must appear with all three decimals, 10.753,
            // unrounded.
            Db.Execute("update TBL_RESULT set KIROKU = 10.753 where TAIKAINO = @p0 and KYOGINO = 1 and ROUNDNO = 1 and KUMINO = 2 and LANE = 5", Meet);
            this.Open(1, 1);
            this.Field<ComboBox>("comboBoxKiroku").SelectedIndex = 2;

            NPOI.SS.UserModel.ISheet sheet = UtilityEfmlTests.Written(BaseInfo.prFlgItem.ExcelVisible, () => this.Call("OnClickButtonExcel", null, EventArgs.Empty));

            string text = UtilityEfmlTests.Text(sheet.Workbook);
            Assert.Contains("田中 四郎", text);
            Assert.Contains("10.753", text);
        }

        /// <summary>
        /// Opens CM02000 on the round as CM01700 does: the round's lanes, results and athletes in
        /// CM01700AndCM02000Data under "DATA".
        /// </summary>
        private void Open(int kyogino, int roundno)
        {
            // The round row and the event row feed the header fields of the shared data, as
            // CM01700 fills them.
            SQL_SELa204 round = PrintForProgramOrganization.ExecuteSQL_SELa204(new SQL_SELa204Parameters { TAIKAINO = Meet, KYOGINO = kyogino, SUBNO = 0, ROUNDNO = roundno });
            SQL_SELa703 kyogi = PrintForPrinting.ExecuteSQL_SELa703(new SQL_SELa703Parameters { TAIKAINO = Meet, KYOGINO = kyogino, SYUMOKUKUBUN_KON = 8 });
            // Math.Max turns negative counts or standards from the round row into 0. ROUNDNO is
            // always 6 here, while PREROUNDNO carries the round being looked at.
            CM01700AndCM02000Data data = new CM01700AndCM02000Data
            {
                KYOGIKAIMEI = "テスト記録会", KYOGIMEI = kyogi[0].KYOGIMEI, ROUNDMEI = round[0].ROUNDMEI, SYUMOKUKUBUN = kyogi[0].SYUMOKUKUBUN,
                KIROKUKUBUN = kyogi[0].KIROKUKUBUN, KUMISU = round[0].KUMISUU, TYAKUDORI = Math.Max(0, round[0].TYAKUDORI), PLUS = Math.Max(0, round[0].PLUS),
                TUKAKIROKU = Math.Max(0, round[0].TUKAKIROKU), KYOGINO = kyogino, PREROUNDNO = roundno, ROUNDNO = 6, LIST = new List<CM01700DataUnitEX>(),
            };
            SQL_SELa708 lanes = PrintForPrinting.ExecuteSQL_SELa708(new SQL_SELa708Parameters { TAIKAINO = Meet, KYOGINO = kyogino });
            // SELa708 returns lanes of every round of the event, so DataTable.Select keeps only
            // the asked round.
            foreach (DataRow row in lanes.ResultSet.Tables[0].Select("ROUNDNO = " + roundno))
            {
                // Each column is cast to its exact type, so a null or differently typed column
                // throws here; the lane's TUUKA fills PLUS.
                data.LIST.Add(new CM01700DataUnitEX
                {
                    KYOGISYANO = (int)row["KYOGISYANO"], KUMI = (int)row["KUMINO"], LANE = (int)row["LANE"], KIROKU = (decimal)row["KIROKU"],
                    PLUS = (int)row["TUUKA"], SYUKKETU = (int)row["SYUKKETU"], JYUNI = (int)row["JYUNI"], KAZE = row["KAZE"].ToString(), COMMENT = row["RCOMMENT"].ToString(),
                    NUMBER1 = row["NUMBER1"].ToString(), NUMBER2 = (int)row["NUMBER2"], KYOGISYAMEI = row["KYOGISYAMEI"].ToString(),
                    KYOGISYAKANA = row["KYOGISYAKANA"].ToString(), SYOZOKUMEI = row["SYOZOKUMEI"].ToString(),
                });
            }
            SharedData shared = PrimaryGears.GetSharedData("CM02000");
            shared.Volatilly.SetValue("DATA", data);
            this.page = new CM02000.CM02000();
            // The page reads its list from the shared data under DATA, which must be set before
            // this event.
            this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Opened, "CM01700", shared));
        }

        private DataGridView Grid
        {
            get { return this.Field<DataGridView>("dataGridView"); }
        }

        /// <summary>
        /// Each row shown: mark, ranking and name.
        /// </summary>
        private string[] Rows()
        {
            // The name cell may hold several lines, and only the last one is kept. A row thus
            // reads, for example, "q 3 " and the name, with an empty mark giving a leading space.
            return this.Grid.Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells[0].Value + " " + r.Cells[1].Value + " " + r.Cells[3].Value.ToString().Split('\n').Last()).ToArray();
        }

        private void Select(int row)
        {
            this.Grid.ClearSelection();
            this.Grid.Rows[row].Selected = true;
        }

        private void Call(string method, params object[] args)
        {
            // GetMethod returns null for a renamed method, which gives a NullReferenceException.
            // Exceptions thrown by the handler arrive wrapped in TargetInvocationException.
            typeof(CM02000.CM02000).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this.page, args);
        }

        private T Field<T>(string name)
        {
            // The cast throws if the field's control is not of type T; a missing field gives a
            // NullReferenceException.
            return (T)typeof(CM02000.CM02000).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this.page);
        }

        private static object Scalar(string sql, params object[] values)
        {
            // SingleOrDefault gives null when no row matches and throws on more than one. count(*)
            // comes back as a long, hence 0L in the asserts.
            return Select(sql, values).SingleOrDefault();
        }

        /// <summary>
        /// The rows of a query on this meet (@p0), their columns joined by commas (one column: its value).
        /// </summary>
        private static object[] Select(string sql, params object[] values)
        {
            List<object> rows = new List<object>();
            using (NpgsqlConnection connection = new NpgsqlConnection(DataAccessClient.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                connection.Open();
                // @p0 is always the meet, and the remaining values bind to @p1, @p2 and so on in
                // the order given.
                command.Parameters.AddWithValue("p0", Meet);
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("p" + (i + 1), values[i]);
                }
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A single column is kept as its own value, such as a byte array for DATA.
                        // Several columns are joined with commas, as in 1,4,1,1.
                        rows.Add(reader.FieldCount == 1 ? reader.GetValue(0) : string.Join(",", Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue)));
                    }
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// The program's window as far as CM02000 uses it: messages are kept and answered, going
        /// back is counted, and CM01900 is opened and confirmed with the stamps asked for.
        /// </summary>
        private class TestHost : IPageHost
        {
            public readonly List<string> Messages = new List<string>();
            public readonly List<string> Dialogs = new List<string>();
            /// <summary>
            /// Every message is answered with this value, OK unless a test sets another.
            /// </summary>
            public DialogResult Answer = DialogResult.OK;
            public bool Reprint;
            public bool Revision;
            public int Backs;

            /// <summary>
            /// CM01900 is opened on the shared data of the asked page. Its two check boxes, found
            /// by caption, are set, and OK is pressed through its private handler. OK is returned
            /// whatever CM01900 did.
            /// </summary>
            public DialogResult ShowDialog(string pageId)
            {
                this.Dialogs.Add(pageId);
                using (CM01900.CM01900 options = new CM01900.CM01900())
                {
                    options.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Opened, "CM02000", PrimaryGears.GetSharedData(pageId)));
                    // First throws if no check box carries this caption, so a renamed caption
                    // fails every test that confirms.
                    options.Controls.OfType<CheckBox>().First(c => c.Text == "再印刷").Checked = this.Reprint;
                    options.Controls.OfType<CheckBox>().First(c => c.Text == "改訂").Checked = this.Revision;
                    typeof(CM01900.CM01900).GetMethod("OnClickButtonOk", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(options, new object[] { null, EventArgs.Empty });
                }
                return DialogResult.OK;
            }

            public void ShowPage(string pageId)
            {
            }

            public void BackToPrevious()
            {
                // Only the count of requests to go back is kept; no page is actually left.
                this.Backs++;
            }

            public DialogResult ShowMessage(string messageId, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                // The text is kept in the order shown, so the tests can compare the whole sequence
                // of messages.
                this.Messages.Add(message);
                return this.Answer;
            }
        }
    }
}
