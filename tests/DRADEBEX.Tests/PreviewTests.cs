/*
 * Tests the preview dialog that the scoreboard console opens through its PREVIEW function, reusing
 * the page, board listener and helpers of the other part of ScoreboardTests. Preview installs a
 * stub page host only for that call, so the stub receives the dialog request, builds the dialog
 * and hands it the page's shared data. The test then shows the dialog and reads or edits its rich
 * text box. Start presses the dialog's start button while a timer closes each modal message box
 * and records its caption and text; Screen and Frames then read what reached the board. Open has
 * to run before Preview, because Preview calls a function of the opened page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.UM00100;
using Xunit;
using Preview = MiteVio.DRADEBEX.MN01902.MN01902;

namespace MiteVio.DRADEBEX.Tests
{
    /// <summary>
    /// MN01902 (the preview dialog) as MN01900 opens it for ﾌﾟﾚﾋﾞｭｰ: the host creates the dialog and tells it the shared data
    /// MN01900 filled; 開始 sends its screen to the board of the settings (listened to as in ScoreboardTests).
    /// </summary>
    public partial class ScoreboardTests
    {
        [Fact]
        public void PreviewOfATrackResultShowsItsLayoutAndTurnsTheResultsOnAPage()
        {
            // With two detail rows per page in layout 1 of type 2 on board 3, the four results of
            // the final take two previews. The first preview shows results one and two and a blank
            // third detail row, and moves the grid's current row to index 2 so the next preview
            // starts there.
            Db.Execute("update TBL_LAYOUTNAME set RECCNT = 2 where DENKONO = 3 and SYUBETUNO = 2 and LAYOUTNO = 1");
            this.Open(1, 6, 1);
            using (Preview dialog = this.Preview())
            {
                string[] lines = this.Box(dialog).Lines;
                Assert.Equal(8, lines.Length);
                Assert.Equal("男子100m 決勝 GR  10.50", lines[0].TrimEnd());
                Assert.Equal(new[] { " 1 山田    10.52 +1.2", " 2 鈴木    10.61 +1.2", "" }, lines.Skip(2).Take(3).Select(l => l.TrimEnd()).ToArray());
                Assert.Equal(2, this.page.MN01903.ResultDGV.CurrentRow.Index);
            }
            // The second preview starts at the third result, and the current row wraps back to
            // index 0.
            using (Preview dialog = this.Preview())
            {
                Assert.Equal(" 3 佐藤    10.75 +1.2", this.Box(dialog).Lines[2].TrimEnd());
                Assert.Equal(0, this.page.MN01903.ResultDGV.CurrentRow.Index);
            }
        }

        [Fact]
        public void EachTabPreviewsTheScreenOfItsDisplayType()
        {
            this.Open(1, 6, 1);
            // These are the opening lines expected in each tab's preview, by tab index. Null marks
            // the event information tab, whose several views are checked after this loop.
            string[][] expected =
            {
                new[] { "ようこそ", "大会へ" },
                new[] { "2026/10/10 12:00", "天気 曇 気温21℃" },
                null,
                new[] { "男子400m", " 1 鈴木    54.80" },
                new[] { "男子八種競", " 1 山田    5620" },
                new[] { "男女総合", " 1 東京陸協  32" },
                new[] { "2026/10/10", "09:00 男子100m" },
            };
            for (int tab = 0; tab < expected.Length; tab++)
            {
                if (expected[tab] == null)
                {
                    continue;
                }
                this.page.tabControl1.SelectedIndex = tab;
                using (Preview dialog = this.Preview())
                {
                    Assert.Equal(expected[tab], this.Box(dialog).Lines.Take(expected[tab].Length).Select(l => l.TrimEnd()).ToArray());
                }
            }

            // The views of event information that read other grids: laps (checked rows), relay order, plus.
            Layout(3, 1, "プラス", 1, 7, 0, "1,1,101,10,0,", "2,1,309,2,1,", "2,4,304,6,0,");
            string[][] views =
            {
                new[] { "6", "radioButton7", "男子1500m", "400m  101  1:02.00", "1200m 103  3:09.00" },
                new[] { "4", "radioButton6", "男子4×100", " 1  101 山田", " 2  103 佐藤" },
                new[] { "1", "radioButton3", "男子100m", " 2 田中" },
            };
            foreach (string[] view in views)
            {
                // The open page is told it is closed, as the host would do, before another heat is
                // opened in its place.
                this.page.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Closed, string.Empty, new SharedData()));
                // Event 1 uses round 5, the two-heat semi-final from Extras, which has plus
                // qualifiers; the other events use round 6.
                this.Open(int.Parse(view[0]), view[0] == "1" ? 5 : 6, 1);
                this.Radio(this.page.MN01903, view[1]);
                // Every lap row but the second is checked, so the lap view previews the first and
                // third laps.
                foreach (DataGridViewRow lap in this.page.MN01903.ResultLapDGV.Rows)
                {
                    lap.Cells[0].Value = lap.Index != 1;
                }
                using (Preview dialog = this.Preview())
                {
                    // Only the first view.Length - 2 lines are compared, because the first two
                    // entries are the event and the button.
                    Assert.Equal(view.Skip(2).ToArray(), this.Box(dialog).Lines.Take(view.Length - 2).Select(l => l.TrimEnd()).ToArray());
                }
            }
        }

        [Fact]
        public void StartSendsThePreviewToTheBoardAndClosesTheDialog()
        {
            this.Open(1, 6, 1);
            using (Preview dialog = this.Preview())
            {
                // An empty list means no message box appeared. The board screen then matches the
                // box line for line once trailing blanks are cut, and an underline frame for row
                // 02 is among the frames.
                Assert.Empty(this.Start(dialog));
                Assert.Equal(this.Box(dialog).Lines.Select(l => l.TrimEnd()).ToArray(), this.Screen());
                Assert.Equal(" 4 田中    10.98 +1.2", this.Screen()[5]);
                Assert.Contains("02_A", this.Frames());
                Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
            }
        }

        [Fact]
        public void RestyledLineReachesTheBoardInItsColour()
        {
            this.Open(1, 6, 1);
            using (Preview dialog = this.Preview())
            {
                RichTextBox box = this.Box(dialog);
                // The caret on the third line: a colour goes to the whole line; with line selection (DenkoRowSelect 1) so does
                // a style of the buttons.
                box.Select(box.GetFirstCharIndexFromLine(2) + 3, 0);
                this.Control<ToolStripDropDownButton>(dialog, "TextForegroundButton").DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "赤").PerformClick();
                // Row selection is turned on only after the colour change, so the underline that
                // follows also spreads over the whole line.
                this.Field<TDenko>(dialog, "Denko").DenkoRowSelect = 1;
                box.Select(box.GetFirstCharIndexFromLine(2) + 3, 0);
                this.Control<ToolStripButton>(dialog, "btnUL").PerformClick();
                // Character 20 of the third line is well past the caret, so its underline shows
                // the style covered the whole line; the fourth line stays without it.
                box.Select(box.GetFirstCharIndexFromLine(2) + 20, 1);
                Assert.True(box.SelectionFont.Underline);
                box.Select(box.GetFirstCharIndexFromLine(3) + 1, 1);
                Assert.False(box.SelectionFont.Underline);

                Assert.Empty(this.Start(dialog));
                // Board row 03 holds the third box line. After the colour change, all 32 of its
                // colour digits are 2, while row 04 keeps 1 in every column; the text of row 03 is
                // unchanged.
                Assert.Contains("03\t" + new string('2', 32), this.Frames());
                Assert.Contains("04\t" + new string('1', 32), this.Frames());
                Assert.Equal(" 1 山田    10.52 +1.2", this.Screen()[2]);
            }
        }

        [Fact]
        public void ScreensTooWideOrTooLongForTheVgaBoardAreRefused()
        {
            this.Open(1, 6, 1);
            using (Preview dialog = this.Preview())
            {
                // The dialog is given board 99, whose limits, as the messages below show, are 32
                // half-width columns and 8 rows.
                this.Field<TDenko>(dialog, "Denko").DenkoNo = 99;
                RichTextBox box = this.Box(dialog);
                // The first line has 17 full-width characters, which are 34 bytes in Shift_JIS,
                // two more than allowed, so the send is refused with the column message.
                box.Text = "全角の文字の行は１文字が２バイト。\n" + "男子100m";
                Assert.Equal(new[] { "入力桁数エラー|入力している文字の桁数が設定値を超えています。\r\n\r\n現在の設定では半角32文字まで入力できます。" }, this.Start(dialog));
                box.Text = string.Join("\n", Enumerable.Repeat("行", 9));
                Assert.Equal(new[] { "入力行数エラー|行数が設定値を超えています。\r\n\r\n現在の設定では8行まで入力できます。" }, this.Start(dialog));
                // The pause gives any frame from a refused send time to arrive before the check
                // that none did.
                System.Threading.Thread.Sleep(300);
                Assert.Empty(this.Frames());
                // After each refusal the start button is enabled again.
                Assert.True(this.Control<Button>(dialog, "button1").Enabled);

                // 16 full-width characters are 32 bytes: sent
                box.Text = "全角の文字の行は１文字が２バイト\n" + "男子100m";
                Assert.Empty(this.Start(dialog));
                Assert.Equal("全角の文字の行は１文字が２バイト", this.Screen()[0]);
            }
        }

        [Fact]
        public void FullWidthTextTakesTwoColumnsOfTheBoard()
        {
            // Columns and widths are half-width columns: a full-width character takes two, a cut in one leaves a blank, and
            // the items after a full-width name keep their columns and colours; the preview's rows fit the VGA board.
            Layout(2, 3, "結果A", 1, 7, 0, "1,1,101,7,0,", "1,9,102,3,0,", "1,13,203,5,1,", "2,1,309,2,1,", "2,4,304,10,0,", "2,22,307,6,1,", "2,29,308,4,1,");
            // Item 307, the detail row's record, gets colour 2 so its columns can be found in the
            // colour frame.
            Db.Execute("update TBL_LAYOUT set KOMOKU_COLOR = 2 where DENKONO = 3 and SYUBETUNO = 2 and LAYOUTNO = 3 and KOMOKUNO = 307");
            this.Open(1, 6, 1);
            MN01900.MN01900.previewButtonParameters.SetLayoutName("結果A");
            this.Call("SEND");
            // The event name is 8 columns wide, so it is cut after "100" to fit 7. The round
            // name's two full-width characters need 4 columns, so only the first fits in 3,
            // leaving a blank. In the detail row, the 6-wide record starts at column 22 with one
            // blank before its five characters.
            string[] rows = { "男子100 決  10.50", " 1 山田 太郎          10.52 +1.2" };
            Assert.Equal(rows, this.Screen().Take(2).ToArray());
            string colours = this.Frames().First(f => f.StartsWith("02\t")).Substring(3);
            // Index 21 is column 22. Six digits of 2 cover exactly the record's width, so the
            // full-width name did not shift it.
            Assert.Equal(21, colours.IndexOf("222222"));
            Assert.Equal(6, colours.Count(d => d == '2'));

            using (Preview dialog = this.Preview())
            {
                this.Field<TDenko>(dialog, "Denko").DenkoNo = 99;
                Assert.Empty(this.Start(dialog));
                // On board 99 the preview sends the same two rows unchanged.
                Assert.Equal(rows, this.Screen().Take(2).ToArray());
            }
        }

        [Fact]
        public void ShortScreensOfBoards2And15ArePadded()
        {
            this.Open(1, 6, 1);
            foreach (int board in new[] { 2, 15 })
            {
                using (Preview dialog = this.Preview())
                {
                    this.Field<TDenko>(dialog, "Denko").DenkoNo = board;
                    this.Box(dialog).Text = "1\n2\n3";
                    Assert.Empty(this.Start(dialog));
                    // The box is padded to 6 lines on board 2 and to 7 on board 15, while the
                    // board receives all 8 rows, the last five blank.
                    Assert.Equal(board == 2 ? 6 : 7, this.Box(dialog).Lines.Length);
                    Assert.Equal(new[] { "1", "2", "3", "", "", "", "", "" }, this.Screen());
                }
            }
        }

        /// <summary>
        /// ﾌﾟﾚﾋﾞｭｰ of MN01900 with a host that opens the dialog as the program's host does (the page told first, then shown)
        /// </summary>
        private Preview Preview()
        {
            // The host is set only around the PREVIEW call and cleared in finally, so later code
            // never reaches this stub, even when the call throws.
            PreviewHost host = new PreviewHost();
            PrimaryGears.Host = host;
            try
            {
                this.Call("PREVIEW");
            }
            finally
            {
                PrimaryGears.Host = null;
            }
            Assert.NotNull(host.Dialog);
            host.Dialog.Show();
            // Pumps the messages queued by showing the dialog before the test reads or edits its
            // controls.
            Application.DoEvents();
            return host.Dialog;
        }

        private RichTextBox Box(Preview dialog)
        {
            // richDenko holds the editable screen, one box line per board row.
            return this.Control<RichTextBox>(dialog, "richDenko");
        }

        private T Field<T>(object target, string name)
        {
            return (T)this.Field(target, name);
        }

        /// <summary>
        /// 開始, answering the message boxes it shows: their captions and texts
        /// </summary>
        private List<string> Start(Preview dialog)
        {
            // The click handler shows message boxes modally, and their message loop still
            // dispatches this WinForms timer's ticks. Each tick closes the open modal forms, so
            // the handler goes on instead of waiting.
            List<string> messages = new List<string>();
            Timer closer = new Timer { Interval = 300 };
            closer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // The box text comes from a non-public msgbox_text field; a form without that
                    // field is recorded as its caption and an empty text after the bar.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    messages.Add(form.Text + "|" + (text == null ? string.Empty : text.GetValue(form)));
                    form.Close();
                }
            };
            closer.Start();
            try
            {
                this.Invoke(dialog, "button1_Click", this.Control<Button>(dialog, "button1"), EventArgs.Empty);
            }
            finally
            {
                // The timer is stopped and disposed even when the handler throws, so it cannot
                // close forms later in the test.
                closer.Stop();
                closer.Dispose();
            }
            return messages;
        }

        /// <summary>
        /// ShowDialog builds the dialog and tells it Opened from MN01900 with the shared data of
        /// its page id, but neither shows it nor waits; it returns None. ShowMessage answers OK,
        /// and the other members do nothing.
        /// </summary>
        private class PreviewHost : IPageHost
        {
            public Preview Dialog { get; private set; }

            public DialogResult ShowDialog(string pageId)
            {
                Assert.Equal("MN01902", pageId);
                this.Dialog = new Preview();
                this.Dialog.OnPageChanged(new PageChangedEventArgs(PageHostEvent.Opened, "MN01900", PrimaryGears.GetSharedData(pageId)));
                return DialogResult.None;
            }

            public void ShowPage(string pageId)
            {
            }

            public void BackToPrevious()
            {
            }

            public DialogResult ShowMessage(string messageId, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                return DialogResult.OK;
            }
        }
    }
}
