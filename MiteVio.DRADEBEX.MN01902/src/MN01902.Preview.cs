/*
 * Builds a preview of display-board content in the rich text box richDenko. It can then send that
 * content to the board, or run the clear path, choosing the sender by the board number in Denko.
 * MakePreview works in stages. It sets the active row and column limits, loads layout data when
 * SYUBETUNO is non-zero, and derives HEADCNT, RECCNT, MULTILINE and the underline settings. It
 * then calls the builder for the display type and moves the source grid's current row on, so the
 * next call shows the next page. BeginEditMainView and EndEditMainView wrap both preview and send:
 * a copy of the content is shown in front while richDenko is rewritten. RECCNT, MULTILINE, ULFlag,
 * ULLine and ULColor are set by MakePreview and read later by the row-advance and send methods.
 */
namespace MiteVio.DRADEBEX.MN01902 {
    using MiteVio.DRADEBEX.MN01902.Properties;
    using MiteVio.DRADEBEX.ClientUtilities;
    using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
    using MiteVio.DRADEBEX.CoreGadgets;
    using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
    using MiteVio.DRADEBEX.CoreGadgets.Utilities;    
    using MiteVio.DRADEBEX.UM00100;
    using static MiteVio.DRADEBEX.ClientUtilities.InformationBoardInterlocker.InformationBoardText;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Text;
    using System.Windows.Forms;
    
    public partial class MN01902 : Form, IPage {

        //****************************************************************************************************
        //* 配置位置を現在の表示へ反映
        //****************************************************************************************************
        private void SyncHorizontalAlignment(System.Windows.Forms.HorizontalAlignment horizontalAlignment) {
            // Leaves exactly one of TextLeft, TextCenter and TextRight checked, the one matching
            // the alignment. Each toggle's Checked is written only when it differs from the wanted
            // state.
            if (horizontalAlignment == HorizontalAlignment.Left) {
                if (!TextLeft.Checked) {
                    TextLeft.Checked = true;
                }

                if (TextCenter.Checked) {
                    TextCenter.Checked = false;
                }

                if (TextRight.Checked) {
                    TextRight.Checked = false;
                }
            } else if (horizontalAlignment == HorizontalAlignment.Center) {
                if (TextLeft.Checked) {
                    TextLeft.Checked = false;
                }

                if (!TextCenter.Checked) {
                    TextCenter.Checked = true;
                }

                if (TextRight.Checked) {
                    TextRight.Checked = false;
                }
            }

            // This is a separate if rather than else-if, but the three alignment values exclude
            // each other, so at most one branch runs.
            if (horizontalAlignment == HorizontalAlignment.Right) {
                if (TextLeft.Checked) {
                    TextLeft.Checked = false;
                }

                if (TextCenter.Checked) {
                    TextCenter.Checked = false;
                }

                if (!TextRight.Checked) {
                    TextRight.Checked = true;
                }
            }
        }

        //****************************************************************************************************
        //* フォントプロパティを現在の表示へ反映
        //****************************************************************************************************
        private void SyncFontProperty(Font font) {
            // A null font leaves every control as it was.
            if (font != null) {
                //==================================================
                // フォントサイズ
                //==================================================
                foreach (object size in FontSizeComboBox.Items) {
                    // The size is truncated before comparing: a 10.5 pt font matches an item that
                    // converts to 10. Each item must convert to an int. If no item matches, the
                    // current selection is kept.
                    if ((int)font.Size == Convert.ToInt32(size)) {
                        FontSizeComboBox.SelectedItem = size;
                        break;
                    }
                }

                //==================================================
                // 太字
                //==================================================
                TextBold.Checked = font.Bold;

                //==================================================
                // 斜体
                //==================================================
                TextItalic.Checked = font.Italic;

                //==================================================
                // 下線
                //==================================================
                btnUL.Checked = font.Underline;

                //==================================================
                // フォント種類
                //==================================================
                foreach (object name in FontFamilyComboBox.Items) {
                    // Only an item equal to the family name string is selected. With no match the
                    // family selection stays unchanged.
                    if (name.Equals(font.FontFamily.Name)) {
                        FontFamilyComboBox.SelectedItem = name;
                        break;
                    }
                }
            }
        }

        //****************************************************************************************************
        //* プレビュー作成
        //****************************************************************************************************
        void MakePreview() {
            // 表示位置をメインビューに反映するために一時的にバッファを作る
            this.BeginEditMainView();

            // 掲示内容クリア
            richDenko.Clear();

            // 電光掲示号機設定
            if (Denko.DenkoNo == 8) {
                // 電光掲示板8号機の場合、全角半角を切り替える
                if (SYUBETUNO == 16 || (SYUBETUNO == 0 && CBZenHan_ItemIndex == 1)) {
                    // Board 8 has separate full-width and half-width geometries. Full-width is
                    // used for SYUBETUNO 16, or for plain preview (SYUBETUNO 0) when
                    // CBZenHan_ItemIndex is 1. The copied DenkoRow then limits RECCNT below.
                    Denko.DenkoRow = Denko.DenkoZenRow;
                    Denko.DenkoCol = Denko.DenkoZenCol;
                    Denko.DenkoCharset = Denko.DenkoZenCharset;
                } else {
                    Denko.DenkoRow = Denko.DenkoHanRow;
                    Denko.DenkoCol = Denko.DenkoHanCol;
                    Denko.DenkoCharset = Denko.DenkoHanCharset;
                }
            }
            // A non-zero SYUBETUNO means the preview is driven by a stored layout chosen by board,
            // type and layout number.
            if (SYUBETUNO != 0) {
                // レイアウト情報を取得する
                tblLayout.Clear();
                // The three keys are assigned after Clear and before GetLayout is called.
                tblLayout.DENKONO = Denko.DenkoNo;
                tblLayout.SYUBETUNO = SYUBETUNO;
                tblLayout.LAYOUTNO = LAYOUTNO;
                tblLayout.GetLayout();

                // レイアウト名情報を取得する
                tblLayoutName.GetLayoutName();

                for (int i = 0; i < tblLayout.Count; i++) {
                    TLayout tbl = tblLayout.Get(i);

                    // 明細明細項目判定
                    int komokuNo = tbl.KOMOKUNO;

                    // Item numbers in these five hundred-blocks are treated as detail items.
                    // LastMeisaiRowCount keeps the largest KOMOKU_ROW seen. It is not reset in
                    // this method, so its value can only grow across calls.
                    if ((300 <= komokuNo && komokuNo <= 399) ||
                        (600 <= komokuNo && komokuNo <= 699) ||
                        (800 <= komokuNo && komokuNo <= 899) ||
                        (1100 <= komokuNo && komokuNo <= 1199) ||
                        (1400 <= komokuNo && komokuNo <= 1499)) {
                        //競技明細の場合
                        if (LastMeisaiRowCount < tbl.KOMOKU_ROW) {
                            LastMeisaiRowCount = tbl.KOMOKU_ROW;
                        }
                    }

                }

                // レイアウト名情報を取得する
                tblLayoutName.DENKONO = Denko.DenkoNo;
                // DENKONO is set before this second GetLayoutName call. The loop below then
                // searches its results.
                tblLayoutName.GetLayoutName();

                for (int i = 0; i < tblLayoutName.Items.Count; i++) {
                    TLayoutName data = tblLayoutName.Get(i);
                    // Only the first entry matching both SYUBETUNO and LAYOUTNO is used. With no
                    // match, HEADCNT, RECCNT and the underline fields keep their previous values.
                    if ((data.SYUBETUNO == SYUBETUNO) && (data.LAYOUTNO == LAYOUTNO)) {
                        // 種別番号とレイアウト番号で判断
                        HEADCNT = data.HEADCNT;
                        // Records are capped at the rows left after the header. With DenkoRow 8
                        // and HEADCNT 2, a stored RECCNT of 10 becomes 6, while a stored 4 stays
                        // 4.
                        RECCNT = (data.RECCNT > Denko.DenkoRow - HEADCNT ? Denko.DenkoRow - HEADCNT : data.RECCNT);
                        MULTILINE = data.MULTILINE;
                        ULFlag = data.ULFLG;
                        // The underline row index equals the header count, so with HEADCNT 2 the
                        // line falls under the two header rows.
                        ULLine = HEADCNT;
                        ULColor = data.ULCOLOR;
                        richDenko.BackColor = ToColor(data.BGCOLOR);
                        break;
                    }
                }
            } else {
                // プレビュー用
                HEADCNT = 0;
                // Plain preview has no header, so every board row counts as a record.
                RECCNT = Denko.DenkoRow;
                MULTILINE = 0;
            }

            // For board 16, RECCNT becomes a count of multi-row records by integer division. For
            // example, 6 rows with LastMeisaiRowCount 2 gives 3, and 7 rows also gives 3.
            // LastMeisaiRowCount must be non-zero here.
            if (Denko.DenkoNo == 16) {
                //表形式ドラムの場合
                RECCNT = RECCNT / LastMeisaiRowCount;

            }

            // 元の矢印クリアしなくてはいけない
            switch (SYUBETUNO) {
            // Type 0 copies the parent editor's whole content and background. It turns the
            // underline off, so Send gets zero for ULFlag, ULLine and ULColor.
            case 0:
                ParentDenko.SelectAll();
                richDenko.SelectedRtf = ReadableRtf(ParentDenko.SelectedRtf);
                richDenko.BackColor = ParentDenko.BackColor;
                ULFlag = 0;
                ULLine = 0;
                ULColor = 0;
                break;
            // All these types use the competition builder. The result grid is then paged forward
            // by RECCNT visible rows, so the next preview starts after the rows just shown.
            case 1: // 競技、正式
            case 2: // 競技、速報
            case 5: // 競技成績順、正式
            case 6: // 競技成績順、速報
            case 7: // ラウンド一覧、正式
            case 8: // ラウンド一覧、速報
            case 9: // 種目一覧、正式
            case 10: // 種目一覧、速報
            case 11: // 募集情報
            case 12: // 障がい情報
            case 19: // 競技、正式
            case 21: // 競技、速報
            case 24: // 競技成績順、正式
            case 27: // 競技成績順、速報
            case 28: // ラウンド一覧、正式
            case 31: // ラウンド一覧、速報
            case 32: // 種目一覧、正式
            case 33: // 種目一覧、速報
            case 35: // 募集情報
            case 36: // 障がい情報
                // 競技プレビュー
                MakeKyogiPreview();
                this.ReplaceCurrentRow(this.tblKyougiResult);
                break;
            case 20: // 競技、得点
                // When a location is selected in SelectedRound, the checkpoint/section builder is
                // used and its grid is paged. Otherwise the competition result grid is paged.
                if (SelectedRound.IsSelectedLocale) {
                    // 観門
                    this.MakeKanmonKukanResultPreview();
                    this.ReplaceCurrentRow(this.tblKanmonResult);
                }
                else {
                    // 競技
                    MakeKyogiPreview();
                    this.ReplaceCurrentRow(this.tblKyougiResult);
                }
                break;
            case 23: // 競技成績順、正式
                if (SelectedRound.IsSelectedLocale) {
                    // 区間
                    this.MakeKanmonKukanResultPreview();
                    this.ReplaceCurrentRow(this.tblKukanResult);
                }
                else {
                    // 競技
                    MakeKyogiPreview();
                    this.ReplaceCurrentRow(this.tblKyougiResult);
                }
                break;
            // Types 22 and 25 always use the checkpoint/section builder. They differ only in which
            // grid is paged.
            case 22: // 通過順位、正式
                // 観門
                this.MakeKanmonKukanResultPreview();
                this.ReplaceCurrentRow(this.tblKanmonResult);
                break;
            case 25: // 区間順位、正式
                // 区間
                this.MakeKanmonKukanResultPreview();
                this.ReplaceCurrentRow(this.tblKukanResult);
                break;
            case 3: // 競技+1、正式
            case 29:// 競技+1、速報
                // 競技+ラウンド
                MakeKyogiPlusPreview();
                this.ReplaceCurrentRow(this.tblKyougiPlus);
                break;
            // Start-order types page the order grid. When that grid wraps,
            // ReplaceCurrentRowOfOrder also moves the result grid to its next row.
            case 4: // 競技出場順、正式
                // 競技
                MakeKyogiPreview();
                this.ReplaceCurrentRowOfOrder(this.tblKyougiOrder, this.tblKyougiResult);
                break;
            case 26: // 競技出場順、正式
            case 30: // 競技出場順、速報
                // 競技
                MakeKyogiPreview();
                this.ReplaceCurrentRowOfOrder(this.tblKyougiOrder, this.tblKyougiResult);
                break;
            case 13: // 構成一覧、正式
                // 競技+ラウンド
                MakeKonseiPreview();
                this.ReplaceCurrentRow(this.tblKonsei);
                break;
            case 14: // 太鼓・ドラム
            case 15:
                // 太鼓
                MakeTaikoPreview();
                this.ReplaceCurrentRow(this.tblTaiko);
                break;
            // Type 16 pages no grid, so repeated previews show the same content. A SYUBETUNO not
            // listed here leaves richDenko empty.
            case 16: // 種別条件
                // 競技大会情報
                MakeConditionPreview();
                break;
            case 17: // 時間割
                // 種目、日、時刻
                MakeTimeTablePreview();
                this.ReplaceCurrentRow(this.tblTimeTable);
                break;
            case 18: // 時刻競技一覧、正式
                // 種目、日、時刻
                MakeTimeRacePreview();
                this.ReplaceCurrentRow(tblTimeRace);
                break;
            }

            // Ｑ＆Ａ決まり事 3-3. プレビューは左上に設定する
            richDenko.Select(0, 0);
            SetVScroll(ref richDenko, 0);
            SetHScroll(ref richDenko, 0);

            // バッファを終了し、メインビューを前面に持ってくる
            this.EndEditMainView();
        }

        /// <summary>
        /// Moves the grid's current cell to the first visible row after the page just shown,
        /// keeping the same column. A page is RECCNT visible rows, doubled when MULTILINE is
        /// positive. For example, current row 0, RECCNT 3, MULTILINE 0 and all rows visible:
        /// counting stops at j 2, so the new row is 3. With 5 rows and current row 3, the count
        /// runs off the end at j 2, which gives 6, and that wraps to 0.
        /// </summary>
        private void ReplaceCurrentRow(DataGridView grid) {
            int i = grid.CurrentRow.Index;
            int cnt = 0;
            int j;
            for (j = 0; grid.CurrentRow.Index + j < grid.Rows.Count; j++) {
                if (grid.Rows[grid.CurrentRow.Index + j].Visible) {
                    cnt++;
                    // The loop breaks on the row that fills the page, so j points at the last row
                    // shown. Hence the +1 below.
                    if (cnt >= RECCNT * (MULTILINE > 0 ? 2 : 1)) {
                        break;
                    }
                }
            }
            i = grid.CurrentRow.Index + j + 1;
            if (i >= grid.Rows.Count) {
                i = 0;
            }
            // This scan skips hidden rows, wrapping from the end back to row 0. Its bound of
            // Rows.Count + 1 passes keeps it from running forever when no row is visible.
            for (int p = 0; p <= grid.Rows.Count; p++) {
                if (i >= grid.Rows.Count) {
                    i = 0;
                } else {
                    if (grid.Rows[i].Visible) {
                        break;
                    }
                    i++;
                }
            }
            grid.CurrentCell = grid.Rows[i].Cells[grid.CurrentCell.ColumnIndex];
        }

        /// <summary>
        /// Pages the order grid exactly as ReplaceCurrentRow does. It also keeps Maingrid in step
        /// each time the order grid comes back to its first row.
        /// </summary>
        private void ReplaceCurrentRowOfOrder(DataGridView grid, DataGridView Maingrid) {
            int i = grid.CurrentRow.Index;
            int cnt = 0;
            int j;
            for (j = 0; grid.CurrentRow.Index + j < grid.Rows.Count; j++) {
                if (grid.Rows[grid.CurrentRow.Index + j].Visible) {
                    cnt++;
                    if (cnt >= RECCNT * (MULTILINE > 0 ? 2 : 1)) {
                        break;
                    }
                }
            }
            i = grid.CurrentRow.Index + j + 1;
            if (i >= grid.Rows.Count) {
                i = 0;
            }
            for (int p = 0; p <= grid.Rows.Count; p++) {
                if (i >= grid.Rows.Count) {
                    i = 0;
                } else {
                    if (grid.Rows[i].Visible) {
                        break;
                    }
                    i++;
                }
            }
            grid.CurrentCell = grid.Rows[i].Cells[grid.CurrentCell.ColumnIndex];
            // A wrap to row 0 moves Maingrid to its next row, or back to row 0 if the current row
            // is the last. With 4 rows, index 3 gives 4 < 5, so it goes to row 0; index 2 gives 4
            // < 4 false, so it goes to row 3.
            if (grid.CurrentRow.Index == 0) {
                if (Maingrid.Rows.Count < Maingrid.CurrentRow.Index + 2) {
                    Maingrid.CurrentCell = Maingrid.Rows[0].Cells[Maingrid.CurrentCell.ColumnIndex];
                    return;
                } else {
                    Maingrid.CurrentCell = Maingrid.Rows[Maingrid.CurrentRow.Index + 1].Cells[Maingrid.CurrentCell.ColumnIndex];
                }
            }
        }

        //****************************************************************************************************
        //* 開始ボタンクリック
        //****************************************************************************************************
        private void button1_Click(object sender, EventArgs e) {
            // 送信開始前行数相違チェック
            string[] lines = richDenko.Lines;
            // The line count is used both for the board-99 row check and for the padding for
            // boards 2 and 15.
            int rowCount = lines.Length;

            // 送信開始前桁数チェック
            Encoding encode = Encoding.GetEncoding("Shift_JIS");
            int maxLength = 0;
            int bufLength;
            foreach (string line in lines) {
                // Width is measured in Shift_JIS bytes, so a full-width character counts as 2 and
                // a half-width one as 1. For example, "ＡB" measures 3. maxLength ends as the
                // widest line.
                bufLength = encode.GetByteCount(line);
                if (maxLength < bufLength) {
                    maxLength = bufLength;
                }
            }

            //電光掲示号機「99」の場合
            if ((Denko.DenkoNo == 99) && (rowCount > Denko.DenkoRow)) {
                MessageBox.Show("行数が設定値を超えています。" +
                    "\r\n\r\n現在の設定では" + Denko.VgaRow + "行まで入力できます。",
                    "入力行数エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if ((Denko.DenkoNo == 99) && (maxLength > Denko.DenkoCol)) {
                MessageBox.Show("入力している文字の桁数が設定値を超えています。" +
                    "\r\n\r\n現在の設定では半角" + Denko.VgaCol + "文字まで入力できます。",
                    "入力桁数エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //電光掲示号機「2」「15」の場合、最小行数を6行・7行にする
            if (Denko.DenkoNo == 2 && rowCount < 6) {
                // Boards 2 and 15 get blank lines of 32 spaces until there are 6 or 7 lines. For
                // example, 4 lines on board 2 gain 2 padding lines.
                while (rowCount < 6) {
                    richDenko.Text += "\r\n" + "                                ";
                    rowCount++;
                }
            } else if (Denko.DenkoNo == 15 && rowCount < 7) {
                while (rowCount < 7) {
                    richDenko.Text += "\r\n" + "                                ";
                    rowCount++;
                }
            }

            //==================================================
            // 送信実行
            //==================================================
            button1.Enabled = false;
            BeginEditMainView();

            Send();

            EndEditMainView();
            button1.Enabled = true;

            // Setting DialogResult closes the form when it was shown with ShowDialog.
            DialogResult = DialogResult.Cancel;
        }

        //****************************************************************************************************
        //* 送信
        //****************************************************************************************************
        private void Send() {
            // Picks the sender by board number. Boards with the same protocol share one sender.
            // The underline settings from MakePreview are passed only to the senders for boards 2,
            // 15, 10, 13, 14 and the default path.
            int denkoNo = Denko.DenkoNo;

            switch (denkoNo) {
            case 1:   // 速報型掲示板
            case 5:
            case 6:
            case 7:
                SendDenko1(richDenko);
                break;
            case 2:   // 順位速報掲示板
            case 15:  // D-コム２
                SendDenko2(richDenko, ULFlag, ULLine, ULColor);
                break;
            case 8:   // 電光掲示板8号機
                SendDenko4(richDenko);
                break;
            case 9:   // 順位速報掲示板（s-type standard）
                SendDenko5(richDenko);
                break;
            case 10:  // 新表示盤追尾型
                SendDenko6(richDenko, ULFlag, ULLine, ULColor);
                break;
            case 11:  // D-コム５
            case 12:  // D-コム５（新校正）
                SendDenko7(richDenko);
                break;
            case 16:  // 表形式ドラム
                SendDenko16(richDenko);
                break;
            case 17:  // ＢＲ表示盤
                SendDenko17(richDenko);
                break;
            case 18:  // ＢＭ表示盤
                SendDenko18(richDenko);
                break;
            case 13:  // D-COM4
            case 14:  // 太鼓
                SendDenko8(richDenko, ULFlag, ULLine, ULColor);
                break;
            default:  // 上記以外（順位速報型掲示板のデフォルト送信）
                // IPリストを元に送信を行う
                foreach (string[] IpInfo in Denko.DenkoIpList) {
                    Denko.DenkoSockServer = IpInfo[0];
                    Denko.DenkoSockPortFree = Convert.ToInt32(IpInfo[1]);

                    // Board 100 uses its own sender. Every other board on the default path uses
                    // SendDenko3.
                    if (Denko.DenkoNo == 100) {
                        SendDenko100(this.richDenko, this.ULFlag, this.ULLine, this.ULColor);
                    } else {
                        SendDenko3(richDenko, ULFlag, ULLine, ULColor);
                    }
                }

                // After the loop, the first list entry is restored as the active server and port,
                // so later uses of Denko see the first address rather than the last.
                if (Denko.DenkoIpList.Count > 0) {
                    Denko.DenkoSockServer = Denko.DenkoIpList[0][0];
                    Denko.DenkoSockPortFree = Convert.ToInt32(Denko.DenkoIpList[0][1]);
                }
                break;
            }
        }

        //****************************************************************************************************
        // 消灯
        //****************************************************************************************************
        private void Clear() {
            // Uses the same board-number dispatch as Send, but calls each sender's parameterless
            // overload. Board 15 has no case here, so it takes the default path to SendDenko3.
            int denkoNo = Denko.DenkoNo;

            switch (denkoNo) {
            case 1:   // 速報型掲示板
            case 5:
            case 6:
            case 7:
                SendDenko1();
                break;
            case 2:   // 順位速報掲示板
                SendDenko2();
                break;
            case 3:   // 順位速報掲示板（デフォルト）
            case 4:   // 順位速報掲示板（補欠）
                if (Denko.DenkoNo == 100) {
                    SendDenko100();
                } else {
                    SendDenko3();
                }
                break;
            case 8:   // 電光掲示板8号機
                SendDenko4();
                break;
            case 9:   // 順位速報掲示板（s-type standard）
                SendDenko5();
                break;
            case 10:  // 新表示盤追尾型
                SendDenko6();
                break;
            case 11:  // D-コム５
            case 12:  // D-コム５（新校正）
                SendDenko7();
                break;
            case 16:  // 表形式ドラム
                SendDenko16();
                break;
            case 17:  // ＢＲ表示盤
                SendDenko17();
                break;
            case 18:  // ＢＭ表示盤
                SendDenko18();
                break;
            case 13:  // D-COM4
            case 14:  // 太鼓
                SendDenko8();
                break;
            default:  // 現行順位速報掲示板（デフォルト）
                if (Denko.DenkoNo == 100) {
                    SendDenko100();
                } else {
                    SendDenko3();
                }
                break;
            }
        }

        //****************************************************************************************************
        //* 次に表示する掲示内容の編集のため、メインビューを裏へ
        //****************************************************************************************************
        private void BeginEditMainView() {
            // Copies richDenko's font, colors, language option, size and RTF into richDenkoBuffer.
            // It then brings the buffer to the front. Calling Update repaints at once, so the copy
            // is on screen before richDenko is cleared and rebuilt.
            richDenkoBuffer.Clear();
            richDenkoBuffer.Font = richDenko.Font;
            richDenkoBuffer.BackColor = richDenko.BackColor;
            richDenkoBuffer.ForeColor = richDenko.ForeColor;
            richDenkoBuffer.LanguageOption = richDenko.LanguageOption;
            richDenkoBuffer.Width = richDenko.Width;
            richDenkoBuffer.Height = richDenko.Height;
            // The RTF is assigned after Font and colors, so formatting carried in the RTF applies
            // over those defaults.
            richDenkoBuffer.Rtf = ReadableRtf(richDenko.Rtf);
            richDenkoBuffer.BringToFront();
            this.Update();
        }

        //****************************************************************************************************
        //* 編集が終わったので、メインビューを表へ
        //****************************************************************************************************
        private void EndEditMainView() {
            // Only brings richDenko back to the front and repaints. The buffer keeps its content
            // until the next BeginEditMainView clears it.
            richDenko.BringToFront();
            this.Update();
        }

        //****************************************************************************************************
        //* テーブル情報をデバック出力
        //****************************************************************************************************
        private void DebugOutputTableLayout() {
            // Collects the table-level fields of tblLayout and every item's fields into one text
            // block. It sends that block as a single Debug trace entry.
            StringBuilder SB = new StringBuilder();

            SB.AppendLine(string.Format("DENKONO   = {0}", tblLayout.DENKONO));
            SB.AppendLine(string.Format("LAYOUTMEI = {0}", tblLayout.LAYOUTMEI));
            SB.AppendLine(string.Format("LAYOUTNO  = {0}", tblLayout.LAYOUTNO));
            SB.AppendLine(string.Format("BGCOLOR   = {0}", tblLayout.BGCOLOR));
            SB.AppendLine(string.Format("Count     = {0}", tblLayout.Count));
            SB.AppendLine(string.Format("FGCOLOR   = {0}", tblLayout.FGCOLOR));
            SB.AppendLine(string.Format("HEADCNT   = {0}", tblLayout.HEADCNT));
            SB.AppendLine(string.Format("MULTILINE = {0}", tblLayout.MULTILINE));
            SB.AppendLine(string.Format("RECCNT    = {0}", tblLayout.RECCNT));
            SB.AppendLine(string.Format("SYUBETUNO = {0}", tblLayout.SYUBETUNO));
            SB.AppendLine(string.Format("ULCOLOR   = {0}", tblLayout.ULCOLOR));
            SB.AppendLine(string.Format("ULFLG     = {0}", tblLayout.ULFLG));
            SB.AppendLine(string.Empty);

            int cnt = tblLayout.Count;
            
            for( int i = 0; i < cnt; i++ ) {
                TLayout t = tblLayout.Get(i);
                
                SB.AppendLine("------------------------------");
                // The number printed here is the loop index, not KOMOKUNO, which is printed
                // separately below.
                SB.AppendLine(string.Format(" ■項目番号 = {0}", i));
                SB.AppendLine("------------------------------");
                SB.AppendLine(string.Format("KOMOKUMEI        = {0}", t.KOMOKUMEI));
                SB.AppendLine(string.Format("KOMOKUNO         = {0}", t.KOMOKUNO));
                SB.AppendLine(string.Format("KOMOKU_ALIGN     = {0}", t.KOMOKU_ALIGN));
                SB.AppendLine(string.Format("KOMOKU_COL       = {0}", t.KOMOKU_COL));
                SB.AppendLine(string.Format("KOMOKU_COLOR     = {0}", t.KOMOKU_COLOR));
                SB.AppendLine(string.Format("KOMOKU_FLG       = {0}", t.KOMOKU_FLG));
                SB.AppendLine(string.Format("KOMOKU_FMT       = {0}", t.KOMOKU_FMT));
                SB.AppendLine(string.Format("KOMOKU_FONT      = {0}", t.KOMOKU_FONT));
                SB.AppendLine(string.Format("KOMOKU_FONTSIZE  = {0}", t.KOMOKU_FONTSIZE));
                SB.AppendLine(string.Format("KOMOKU_FONTSTYLE = {0}", t.KOMOKU_FONTSTYLE));
                SB.AppendLine(string.Format("KOMOKU_ROW       = {0}", t.KOMOKU_ROW));
                SB.AppendLine(string.Format("KOMOKU_WIDTH     = {0}", t.KOMOKU_WIDTH));
                SB.AppendLine(string.Empty);
            }

            LogSender.SendTraceLog(TraceType.Debug, SB.ToString());
        }
    }

    /// <summary>
    /// Value type holding a name, a color and an image together.
    /// </summary>
    internal struct COLTOIMG {
        public string nam;
        public Color col;
        public Image img;

        /// <summary>
        /// Sets all three fields from the arguments in the same order.
        /// </summary>
        public COLTOIMG(string s, Color c, Image i) {
            nam = s;
            col = c;
            img = i;
        }
    }
}
