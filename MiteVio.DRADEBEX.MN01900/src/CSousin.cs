/*
 * Builds a text preview in the richDenko control from the layout list tblLayout and the screen's
 * grids. MakeLayoutExample first writes every enabled layout item into a block of space-padded
 * lines. The hundreds range of the item number decides whether an item is handled as single-line,
 * header or detail. For detail items, SYUBETUNO picks the source grid and columns and MULTILINE
 * decides how many records share a display row, and some items look up names or records through
 * DataAccessClient. The lines then go into the control, and a second walk over the layout colours
 * each span and sets its font.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.InformationBoardInterlocker;
using static MiteVio.DRADEBEX.ClientUtilities.InformationBoardInterlocker.InformationBoardText;
using MiteVio.DRADEBEX.UM00100;

namespace MiteVio.DRADEBEX.MN01900
{
    // Class definition
    public partial class CSousin
    {

        // 新しい動的表示板へ対応したレイアウトサンプルを作成する処理

        //=============================================================================
        private void MakeLayoutExample(ref DataGridView dataGrid1, ref DataGridView dataGrid2)
        {
            // Builds the preview text for the display in two passes. The first pass fills a fixed
            // grid of DenkoRow lines, each DenkoCol half-width columns wide, from the layout items and the
            // grids. The second pass selects each field's span in richDenko and applies its colour
            // and font. Layout rows are 1-based. Rows 1..HEADCNT are header rows and rows
            // HEADCNT+1..HEADCNT+RECCNT are detail rows.
            char c = ' ';
            int i = 0;
            // j is the source row index. Header items start it at 0 and detail items at the grid's
            // current row. Each layout item restarts it, so every item reads the same records and
            // their fields land on the same display rows.
            int j = 0;
            string str = null;
            // The range of this number alone decides the handling. 100s, 400s, 700s, 900s, 1000s
            // and 1200s are single-line items; 200s, 500s and 1300s are header items; 300s, 600s,
            // 800s, 1100s and 1400s are detail items. A number in none of these ranges, such as 0
            // or 1500, gets neither text nor styling.
            int intMeisakomoku = 0;
            // k is the 1-based display row being filled. The loops step it back with --k when a
            // source row is hidden, so the same display row is tried again with the next source
            // row instead of being left blank.
            int k = 0;
            // The new instance is only a starting value: tblLayout.Get(i) replaces it before any
            // field is read, in both passes.
            TLayout tbl = new TLayout();

            // データグリッドビュー１のデータをテーブルに入れる。

            DataGridView DaTable = UpdateRekidaiIniSetting(dataGrid1);

            // 黒板データを作成
            richDenko.SelectAll();
            // The previous preview's text is given the control's base font and then removed, so
            // every call builds its preview in an empty control.
            richDenko.SelectionFont = richDenko.Font;
            richDenko.Clear();

            // listLine holds one string per display row, index 0 for the top row. Every field is
            // written into these strings through ReplaceRichText, and nothing is appended to
            // richDenko until all layout items have been placed.
            var listLine = new string[Denko.DenkoRow];

            for (i = 0; i < Denko.DenkoRow; ++i)
            {
                listLine[i] = "";
                // With DenkoCol 40 each entry becomes 40 spaces, so every row has its full width
                // before any field is written into it. Rows that no layout item reaches stay as
                // these spaces and show as blank rows in the preview.
                listLine[i] = listLine[i].PadRight(Denko.DenkoCol, c);
            }

            //-----------------------------------------------------------
            // 一行開始（内容編集）
            //-----------------------------------------------------------
            for (i = 0; i <= tblLayout.Count - 1; ++i)
            {
                // tbl is the entry for this item. Its KOMOKU_ROW, KOMOKU_COL, KOMOKU_WIDTH,
                // KOMOKU_ALIGN and KOMOKU_FMT decide where and how text is written. Code below may
                // clear its KOMOKU_FMT, and tbl keeps that change for the rest of this item's
                // rows.
                tbl = tblLayout.Get(i);

                // 項目名を取得

                intMeisakomoku = tbl.KOMOKUNO;

                // intOutCnt counts the records written during one pass of a detail row, and
                // intOutCntMax is how many records one pass takes. Both are declared inside the
                // item loop, so each layout item starts with fresh counters.
                int intOutCnt = 0;
                int intOutCntMax = 0;
                // intBlock and intBlockRow are used only by MULTILINE_SOUGO_X2. intBlockRow is the
                // next detail row to fill, and intBlock turns to 1 once RECCNT rows are filled.
                // Declared here, they restart at 0 for every layout item, so each item fills its
                // two halves the same way.
                int intBlock = 0;
                int intBlockRow = 0;

                // 情報を取得
                if (tbl.KOMOKU_FLG != 0)
                {
                    // The single | before the last range gives the same truth value as || because
                    // both sides are plain comparisons without side effects; it only evaluates
                    // both sides. The same holds for each & inside the ranges.
                    if ((intMeisakomoku >= 100 & intMeisakomoku <= 199) ||
                        (intMeisakomoku >= 400 & intMeisakomoku <= 499) ||
                        (intMeisakomoku >= 700 & intMeisakomoku <= 799) ||
                        (intMeisakomoku >= 900 & intMeisakomoku <= 999) ||
                        (intMeisakomoku >= 1000 & intMeisakomoku <= 1099) | (intMeisakomoku >= 1200 & intMeisakomoku <= 1299))
                    {
                        // Item 106 is the only single-line item whose stored name is rewritten.
                        // When KOMOKUMEI parses as a decimal, it is replaced by
                        // RecordConverter.ConvertToString using the selected round's KIROKUKUBUN.
                        // Text that does not parse is left as it is.
                        if (intMeisakomoku == 106 && decimal.TryParse(tbl.KOMOKUMEI.ToString(), out decimal decWk))
                        {
                            tbl.KOMOKUMEI = RecordConverter.ConvertToString(SelectedRound.KIROKUKUBUN, 0, decWk);
                        }

                        // 二次元配列リストに保存
                        str = GetKoumokumei(c, tbl);

                        // A single-line item is written only when its row lies within the header
                        // rows. An entry with KOMOKU_ROW 0 or a row beyond HEADCNT produces no
                        // text, and the second pass makes the same check, so it gets no styling
                        // either.
                        if (tbl.KOMOKU_ROW > 0 && tbl.KOMOKU_ROW <= HEADCNT)
                            ReplaceRichText(ref listLine, tbl.KOMOKU_ROW, tbl.KOMOKU_COL, str);
                    }

                    // A header item fills one header row per visible DaTable row, always at the
                    // same column. With HEADCNT 3 and three visible rows, rows 1 to 3 receive the
                    // values of those three rows.
                    if ((intMeisakomoku >= 200 & intMeisakomoku <= 299) ||
                        (intMeisakomoku >= 500 & intMeisakomoku <= 599) |
                        (intMeisakomoku >= 1300 & intMeisakomoku <= 1399))
                    {
                        // ヘッダの記述なので見出し
                        str = GetKoumokumei(c, tbl);

                        // 縦列に記述する
                        j = 0;

                        // The loop bound is HEADCNT, but --k for hidden rows keeps k on the same
                        // display row. The loop therefore ends only when HEADCNT display rows are
                        // filled or the grid has run out of rows.
                        for (k = 1; k <= HEADCNT; ++k)
                        {
                            // When the grid has fewer rows than the header, the remaining header
                            // rows are skipped. j is not advanced on this path, so every later k
                            // skips too, and those rows keep their spaces.
                            if (j >= DaTable.RowCount) continue;

                            // 表示していない行はスキップする
                            if (!DaTable.Rows[j].Visible)
                            {
                                // --k here, together with j++ below, moves on to the next source
                                // row while keeping the display row. With rows 0 and 2 visible and
                                // row 1 hidden, display rows 1 and 2 show source rows 0 and 2.
                                --k;
                            }
                            else
                            {
                                // Each type family has three item numbers that take a cell value,
                                // from columns 0, 1 and 2 in order. For any other item number in
                                // the header range, or for a type outside these families, str is
                                // not reassigned. It then holds the heading text on the first
                                // written row and the previous row's fitted text after that.
                                if (SYUBETUNO == 18)
                                {
                                    switch (intMeisakomoku)
                                    {
                                        case 1301:
                                            str = DaTable[0, j].Value.ToString();
                                            break;
                                        case 1302:
                                            str = DaTable[1, j].Value.ToString();
                                            break;
                                        case 1303:
                                            str = DaTable[2, j].Value.ToString();
                                            break;
                                    }
                                }
                                else if ((SYUBETUNO >= 1 && SYUBETUNO <= 12)
                                    || (SYUBETUNO >= 20 && SYUBETUNO <= 33)
                                    || SYUBETUNO == 35
                                    || SYUBETUNO == 36)
                                {
                                    switch (intMeisakomoku)
                                    {
                                        case 201:
                                            str = DaTable[0, j].Value.ToString();
                                            break;
                                        case 202:
                                            str = DaTable[1, j].Value.ToString();
                                            break;
                                        case 203:
                                            str = DaTable[2, j].Value.ToString();
                                            break;
                                    }
                                }
                                else if (SYUBETUNO == 13)
                                {
                                    switch (intMeisakomoku)
                                    {
                                        case 501:
                                            str = DaTable[0, j].Value.ToString();
                                            break;
                                        case 502:
                                            str = DaTable[1, j].Value.ToString();
                                            break;
                                        case 503:
                                            str = DaTable[2, j].Value.ToString();
                                            break;
                                    }
                                }

                                // フォーマットに当てはめる
                                str = FormatStr(tbl.KOMOKU_FMT, str);

                                // KOMOKU_ALIGN 0 means left alignment; any other value is handled
                                // as right alignment.
                                if (tbl.KOMOKU_ALIGN == 0)
                                {
                                    // 0:左寄せ
                                    str = str.PadRight(tbl.KOMOKU_WIDTH, c);
                                    // Padding and then cutting gives exactly KOMOKU_WIDTH
                                    // half-width columns. Longer text is cut from the right.
                                    str = StrLeft(str, tbl.KOMOKU_WIDTH);
                                }
                                else
                                {
                                    // 右揃え
                                    str = str.PadLeft(tbl.KOMOKU_WIDTH, c);
                                    // Right alignment keeps the rightmost KOMOKU_WIDTH columns,
                                    // so longer text loses its start.
                                    str = StrRight(str, tbl.KOMOKU_WIDTH);
                                }

                                //半角ｶﾝﾏが最後に付くので除く
                                if (str.EndsWith(","))
                                {
                                    // 末尾文字列を削除
                                    str = str.Remove(str.Length - 1);
                                }

                                // The comma check runs after the width fit, so only right-aligned
                                // text can still end in a comma. With width 4 and text "12,",
                                // PadLeft gives " 12," and the removal gives " 12", one column
                                // shorter than KOMOKU_WIDTH.
                                ReplaceRichText(ref listLine, k, tbl.KOMOKU_COL, str);
                            }

                            // j advances for hidden and written rows alike, because each pass of
                            // the loop uses up one source row. Only the out-of-range branch above
                            // leaves j unchanged.
                            j++;
                        }


                    }

                    // A detail item fills display rows HEADCNT+1 to HEADCNT+RECCNT with
                    // consecutive records. The source grid and the column read for each item
                    // number depend on SYUBETUNO.
                    if ((intMeisakomoku >= 300 & intMeisakomoku <= 399) ||
                        (intMeisakomoku >= 600 & intMeisakomoku <= 699) ||
                        (intMeisakomoku >= 800 & intMeisakomoku <= 899) ||
                        (intMeisakomoku >= 1100 & intMeisakomoku <= 1199) |
                        (intMeisakomoku >= 1400 & intMeisakomoku <= 1499))
                    {
                        //明細の記述なので該当レコードを取得する。
                        str = tbl.KOMOKUMEI;

                        // nDataGrid2Count is the row count of whichever source is chosen below. It
                        // bounds j, so no row past the end of that source is read.
                        int nDataGrid2Count = 0;

                        // The same set of types is repeated in the visibility check below, and
                        // both lists must change together. The row count and start row come from
                        // the grid whose rows are then tested for visibility.
                        if (SYUBETUNO == 18
                            || (SYUBETUNO >= 1 && SYUBETUNO <= 3)
                            || (SYUBETUNO >= 5 && SYUBETUNO <= 13)
                            || (SYUBETUNO >= 20 && SYUBETUNO <= 25)
                            || (SYUBETUNO >= 27 && SYUBETUNO <= 29)
                            || (SYUBETUNO >= 31 && SYUBETUNO <= 33)
                            || SYUBETUNO == 35
                            || SYUBETUNO == 36)
                        {
                            nDataGrid2Count = dataGrid2.RowCount;
                            // CurrentCellAddress.Y is the grid's current row, so the preview
                            // starts there. With the current cell on row 5, the first detail row
                            // shows row 5 and the next shows row 6.
                            j = dataGrid2.CurrentCellAddress.Y;
                        }
                        else if (SYUBETUNO == 4
                            || SYUBETUNO == 26
                            || SYUBETUNO == 30)
                        {
                            // Types 4, 26 and 30 take their rows from tblKyougiOrder instead,
                            // again starting at its current row.
                            nDataGrid2Count = tblKyougiOrder.RowCount;
                            j = tblKyougiOrder.CurrentCellAddress.Y;
                        }
                        else if (SYUBETUNO == 19)
                        {
                            //明細作成件数
                            nDataGrid2Count = tblKyougiLap.Tables[0].Rows.Count;
                            //明細開始行
                            j = 0;
                            //作成件数がレコード件数よりも小さい場合はレコード件数を作成件数とする
                            if (nDataGrid2Count < RECCNT)
                            {
                                // Type 19 always starts at lap row 0. When there are fewer laps
                                // than RECCNT, it lowers the RECCNT field itself, and the lower
                                // value also holds for the styling pass and after this call
                                // returns. With 3 laps and RECCNT 8, both passes handle only 3
                                // detail rows.
                                RECCNT = nDataGrid2Count;
                            }
                        }
                        else
                        {
                            // Any type not named above, including 14, 15 and 17, takes its detail
                            // row count and start row from DaTable.
                            nDataGrid2Count = DaTable.RowCount;
                            j = DaTable.CurrentCellAddress.Y;
                        }

                        // CurrentCellAddress.Y is -1 when the grid has no current cell. Clamping
                        // it to 0 starts the preview at the first row instead of indexing row -1.
                        if (j < 0) j = 0;

                        //明細
                        for (k = HEADCNT + 1; k <= (HEADCNT + RECCNT); ++k)
                        {
                            //対象行数分のループを行います。
                            intOutCntMax = 0;
                            // intOutCntMax is how many records one pass of a display row takes: 1
                            // for MULTILINE_NONE, 2 for the two-way modes and 3 for the three-way
                            // modes. A MULTILINE value that matches no case leaves it at 0, so the
                            // inner loop never runs and the item writes no detail text.
                            switch (MULTILINE)
                            {
                                case (int)MultiLineConst.MULTILINE_NONE:
                                    intOutCntMax = 1;
                                    break;
                                case (int)MultiLineConst.MULTILINE_SOUGO_X2:
                                case (int)MultiLineConst.MULTILINE_KUMITOKUTEN_X2:
                                    intOutCntMax = 2;
                                    break;
                                case (int)MultiLineConst.MULTILINE_SOUGO_X3:
                                case (int)MultiLineConst.MULTILINE_KUMITOKUTEN_X3:
                                    intOutCntMax = 3;
                                    break;
                            }
                            // ++j sits in the for iterator, so it also runs on every continue. A
                            // skipped record is still used up, and each pass of k moves j forward
                            // by exactly intOutCntMax rows.
                            for (intOutCnt = 0; intOutCnt < intOutCntMax; ++intOutCnt, ++j)
                            {
                                // Once j reaches the source row count nothing more is written, so
                                // a short source leaves the remaining detail rows as spaces.
                                if (j < nDataGrid2Count)
                                {
                                    // 見出しが表示されていない場合は読み飛ばす

                                    if (SYUBETUNO == 18
                                        || (SYUBETUNO >= 1 && SYUBETUNO <= 3)
                                        || (SYUBETUNO >= 5 && SYUBETUNO <= 13)
                                        || (SYUBETUNO >= 20 && SYUBETUNO <= 25)
                                        || (SYUBETUNO >= 27 && SYUBETUNO <= 29)
                                        || (SYUBETUNO >= 31 && SYUBETUNO <= 33)
                                        || SYUBETUNO == 35
                                        || SYUBETUNO == 36)
                                    {
                                        // 非表示行はスキップする
                                        if (!dataGrid2.Rows[j].Visible)
                                        {
                                            // With one record per display row, a hidden record
                                            // steps k back so the display row is reused for the
                                            // next record. In the multi-line modes k is not
                                            // stepped back, so a hidden record uses up one of the
                                            // row's intOutCntMax slots.
                                            if (intOutCntMax == 1)
                                            {
                                                --k;
                                            }
                                            continue;
                                        }
                                    }
                                    else if (SYUBETUNO == 4
                                        || SYUBETUNO == 26
                                        || SYUBETUNO == 30)
                                    {
                                        // 非表示行はスキップする
                                        if (!tblKyougiOrder.Rows[j].Visible)
                                        {
                                            if (intOutCntMax == 1)
                                            {
                                                --k;
                                            }
                                            continue;
                                        }
                                    }
                                    else if (SYUBETUNO != 19)
                                    {
                                        // 非表示行はスキップする
                                        if (!DaTable.Rows[j].Visible)
                                        {
                                            if (intOutCntMax == 1)
                                            {
                                                --k;
                                            }
                                            continue;
                                        }
                                    }
                                    // 該当レコードのカラムを探して代入する。
                                    if (SYUBETUNO == 17)
                                    { //リレー
                                        // Type 17 takes every field from DaTable row j, mostly one
                                        // fixed column per item number. Item numbers without a
                                        // case keep str as it stands, which on the first record is
                                        // the entry's KOMOKUMEI.
                                        switch (intMeisakomoku)
                                        {
                                            case 1101: //級別
                                                // Full-width colons become ASCII colons, so "1：02"
                                                // is shown as "1:02".
                                                str = DaTable[1, j].Value.ToString().Replace("：", ":");
                                                break;

                                            case 1102: //記録
                                                str = DaTable[2, j].Value.ToString().Replace("：", ":");
                                                if (str != null)
                                                {
                                                    str = str.Replace("：", ":");
                                                }
                                                break;

                                            case 1103: //組（各組記録用）
                                                str = DaTable[3, j].Value.ToString();
                                                break;

                                            case 1104: //競技名（競技記号含む）
                                                // Unless KYOGIMEI_KIGU_FLG is set, everything from
                                                // the first "(" onward is cut off, so "Relay(A)"
                                                // becomes "Relay". Text with no "(" is kept whole.
                                                str = DaTable[4, j].Value.ToString();
                                                //競技棄権でなく記号の記入が無しに出力
                                                if (!KYOGIMEI_KIGU_FLG && !String.IsNullOrEmpty(str))
                                                {
                                                    //競技記号(競技者名がカッコで始まったら)
                                                    int CheckKyogiKigo = str.IndexOf("(");
                                                    if (CheckKyogiKigo >= 0)
                                                    {
                                                        //競技記号削除
                                                        str = str.Remove(CheckKyogiKigo);
                                                    }
                                                }
                                                break;

                                            case 1109://競技名カナ
                                                try
                                                {
                                                    // The event number for this lookup comes from
                                                    // tblTimeTable, not DaTable, so j is also used as a
                                                    // row index into that grid. Any exception from the
                                                    // queries or from Convert.ToInt32 on a cell is
                                                    // caught below.
                                                    var data = new SQL_SEL1124(new SQL_SEL1124Parameters());
                                                    data.Parameters.TAIKAINO = CompetitionBundler.Current.Number;
                                                    data.Parameters.KYOGINO = Convert.ToInt32(tblTimeTable[11, j].Value);

                                                    DataAccessClient.Evaluate(data);

                                                    string MixedName = string.Empty;
                                                    //ミックスなのか判定
                                                    if (Convert.ToInt32(DaTable[18, j].Value) == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                                                    {
                                                        // A record counts as mixed when DaTable column 18
                                                        // equals the "Mixed" code from AthleticEventMap. For
                                                        // a mixed record, a second lookup by the number in
                                                        // column 16 supplies SYUMOKUKANA with a leading
                                                        // space. The field is KYOGIKANA followed by that
                                                        // text, so "X" and " Y" give "X Y"; when the first
                                                        // lookup returns no row, the field is empty.
                                                        var data1 = new SQL_SEL112e(new SQL_SEL112eParameters());
                                                        data1.Parameters.SYUMOKUNO = Convert.ToInt32(DaTable[16, j].Value);
                                                        DataAccessClient.Evaluate(data1);
                                                        MixedName = data1.Items.Length > 0 ? " " + data1[0].SYUMOKUKANA : string.Empty;
                                                    }
                                                    //フルキロとミックスで挟んで表示する
                                                    str = data.Items.Length > 0 ? data[0].KYOGIKANA + (!string.IsNullOrEmpty(MixedName) ? MixedName : string.Empty) : string.Empty;

                                                }
                                                catch (Exception ex)
                                                {
                                                    // A failure is only logged. str is left as it was,
                                                    // so the field shows its previous content and the
                                                    // preview is still built.
                                                    LogSender.SendTraceLog(TraceType.Error, "競技名カナ取得時にエラーが発生しました。\r\n" + ex.Message);
                                                }
                                                break;

                                            case 1105: //所属名
                                                str = DaTable[5, j].Value.ToString();
                                                break;

                                            case 1110:
                                                var DaCell11 = Convert.ToInt32(DaTable[11, j].Value); //競技番号
                                                var DaCell15 = Convert.ToInt32(DaTable[15, j].Value); //大会番号
                                                var DaCell16 = Convert.ToInt32(DaTable[16, j].Value); //サブno番号
                                                var DaCell17 = Convert.ToInt32(DaTable[17, j].Value); //ラウンド番号
                                                // The arguments are passed in the order column 15,
                                                // 11, 16, 17, not in column order, because
                                                // GetRoundKanaName takes them positionally.
                                                str = GetRoundKanaName(DaCell15, DaCell11, DaCell16, DaCell17);
                                                break;

                                            case 1106: //競争等記録
                                                str = DaTable[6, j].Value.ToString();
                                                break;

                                            case 1108://FINAL順位データ
                                                str = DaTable[7, j].Value.ToString();

                                                //着時計単位フラグが0以外で空欄でない場合、＋の前に着を付けて表示する
                                                if (TYAKUDORI_TANI_FLG && !String.IsNullOrEmpty(str) && 1 < str.Length)
                                                {
                                                    // Every "+" gets 着 inserted before it, so "3+0.12"
                                                    // becomes "3着+0.12". A one-character value is left
                                                    // alone even when it is "+".
                                                    str = str.Replace("+", "着+");
                                                }
                                                break;
                                        }
                                    }
                                    else if (SYUBETUNO == 18)
                                    {
                                        // Each case that uses this array replaces it with the
                                        // result of Split, so its initial size does not limit how
                                        // many lines a cell may hold.
                                        string[] aryRecord = new string[2];

                                        switch (intMeisakomoku)
                                        {
                                            case 1401:
                                                str = dataGrid2[0, j].Value.ToString();
                                                break;

                                            case 1402:
                                                str = dataGrid2[1, j].Value.ToString();
                                                break;

                                            case 1403: //競技者と所属とを改行で分割した配列の１の情報

                                                str = dataGrid2[2, j].Value.ToString();
                                                // Column 2 holds two lines separated by '\n'; 1403
                                                // takes the second and 1413 the first. Element 1
                                                // exists only when the cell contains a '\n', so 1403
                                                // needs both lines to be present.
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[1]);
                                                break;

                                            case 1404: //競技者と所属とを改行で分割した配列の０の情報

                                                str = dataGrid2[3, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;

                                            case 1405: //競技者と所属とを改行で分割した配列の１の情報

                                                str = dataGrid2[3, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[1]);
                                                break;

                                            case 1406: //記録結果
                                                str = dataGrid2[4, j].Value.ToString();
                                                if (str.Contains("\r\n"))
                                                {
                                                    // Splitting on both '\r' and '\n' turns each CRLF
                                                    // into two separators with an empty entry between
                                                    // them. "10.52\r\n+1.2" gives "10.52", "" and
                                                    // "+1.2", which is why 1406 takes element 0 and 1407
                                                    // takes element 2.
                                                    aryRecord = str.Split(new char[] { '\r', '\n' });
                                                    str = RemoveCR(aryRecord[0]);
                                                }

                                                break;

                                            case 1407: //風力表示
                                                str = dataGrid2[4, j].Value.ToString();
                                                if (str.Contains("\r\n"))
                                                {
                                                    aryRecord = str.Split(new char[] { '\r', '\n' });
                                                    str = RemoveCR(aryRecord[2]);
                                                    if (string.IsNullOrEmpty(str))
                                                    {
                                                        // With no wind value, KOMOKU_FMT is cleared so
                                                        // FormatStr gets an empty format. tbl keeps this
                                                        // change, so later rows of this item are also
                                                        // formatted without it, even when they have a wind
                                                        // value.
                                                        tbl.KOMOKU_FMT = string.Empty;
                                                    }
                                                }
                                                else
                                                {
                                                    str = "";
                                                    tbl.KOMOKU_FMT = string.Empty;
                                                }

                                                break;

                                            case 1408: //競技備考
                                                // When column 5 is null, str is not reassigned and
                                                // keeps its current content.
                                                if (dataGrid2[5, j].Value != null)
                                                {
                                                    str = dataGrid2[5, j].Value.ToString();
                                                }

                                                break;

                                            case 1409: //組の名前
                                                str = dataGrid2[6, j].Value.ToString();
                                                break;

                                            case 1410: //抽選番号
                                            case 1411:
                                                str = dataGrid2[8, j].Value.ToString();
                                                break;

                                            case 1412:
                                                str = dataGrid2[7, j].Value.ToString();
                                                break;

                                            case 1413: //競技者
                                                str = dataGrid2[2, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;

                                            case 1414: //予備項目2
                                                str = "";
                                                break;

                                            case 1415: //予備項目3
                                                str = "";
                                                break;
                                        }
                                    }
                                    else if ((SYUBETUNO == 14) || (SYUBETUNO == 15))
                                    {
                                        // 得点掲示版

                                        string[] aryRecord = new string[2];

                                        // Types 14 and 15 reset str before the switch. A null
                                        // cell, item 805 or an item number without a case
                                        // therefore shows as blank instead of carrying an earlier
                                        // value.
                                        str = "";
                                        switch (intMeisakomoku)
                                        {
                                            case 801:
                                                if (DaTable[0, j].Value == null) { break; }
                                                //順位
                                                str = DaTable[0, j].Value.ToString();
                                                break;
                                            case 802:
                                                if (DaTable[1, j].Value == null) { break; }
                                                //得点１
                                                str = DaTable[1, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;

                                            case 803:
                                                if (DaTable[1, j].Value == null) { break; }
                                                //得点２
                                                str = DaTable[1, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                // Items 802 and 803 split column 1 into its first
                                                // and second lines, so "12\n30" gives 12 for 802 and
                                                // 30 for 803.
                                                str = RemoveCR(aryRecord[1]);
                                                break;

                                            case 804:
                                                if (DaTable[2, j].Value == null) { break; }
                                                //チーム名称
                                                str = DaTable[2, j].Value.ToString();
                                                break;

                                            case 805:  //予備項目
                                                str = "";
                                                break;
                                            case 806:
                                                if (DaTable[3, j].Value == null) { break; }
                                                //所属名称
                                                str = DaTable[3, j].Value.ToString();
                                                break;
                                            case 1110:
                                                // For these types the round comes from
                                                // SelectedRound, so every detail row shows the same
                                                // round name.
                                                str = GetRoundKanaName(SelectedRound.TAIKAINO, SelectedRound.KYOGINO, SelectedRound.SUBNO, SelectedRound.ROUNDNO);
                                                break;

                                            case 807:
                                                //所属名カナ
                                                try
                                                {
                                                    var data = new SQL_SEL1127(new SQL_SEL1127Parameters());

                                                    data.Parameters.TAIKAINO = CompetitionBundler.Current.Number;

                                                    // int.MinValue in column 6 marks a missing value; in
                                                    // that case no lookup runs and str stays empty.
                                                    // Otherwise the lookup key is the number in column
                                                    // 5, not column 6.
                                                    if (Convert.ToInt32(DaTable[6, j].Value) != int.MinValue)
                                                    {
                                                        data.Parameters.SYOZOKUNO = Convert.ToInt32(DaTable[5, j].Value);
                                                        DataAccessClient.Evaluate(data);
                                                        str = data.Items.Length > 0 ? data[0].SYOZOKUKANA : string.Empty;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogSender.SendTraceLog(TraceType.Error, "所属名カナ取得時にエラーが発生しました。\r\n" + ex.Message);
                                                }
                                                break;
                                            case 808:
                                                //所属地名カナ
                                                try
                                                {
                                                    var data = new SQL_SEL1128(new SQL_SEL1128Parameters());
                                                    var iSyozokuno = Convert.ToInt32(DaTable[6, j].Value);
                                                    // Column 6 is used when it holds a value, and
                                                    // int.MinValue there falls back to column 5.
                                                    data.Parameters.SYOZOKUTINO = iSyozokuno != int.MinValue ? iSyozokuno : Convert.ToInt32(DaTable[5, j].Value);

                                                    DataAccessClient.Evaluate(data);
                                                    str = data.Items.Length > 0 ? data[0].SYOZOKUTIKANA : string.Empty;
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogSender.SendTraceLog(TraceType.Error, "所属地名カナ取得時にエラーが発生しました。\r\n" + ex.Message);
                                                }
                                                break;
                                        }
                                    }
                                    else if (SYUBETUNO == 22 || (SYUBETUNO == 20 && SelectedRound.IsSelectedLocale))
                                    {
                                        // Type 22, and type 20 on a round with IsSelectedLocale,
                                        // take their detail fields from dataGrid2 with the column
                                        // map below. The array entries are set to empty first, but
                                        // each case that uses the array replaces it with Split's
                                        // result.
                                        string[] aryRecord = new string[3];

                                        for (int x = 0; x < aryRecord.Length; x++)
                                        {
                                            aryRecord[x] = "";
                                        }
                                        str = "";

                                        // In live-result mode a record whose column 4 is empty is
                                        // skipped with continue. k is not stepped back, so that
                                        // display row or slot stays blank for this item instead of
                                        // taking the next record.
                                        if (SYUBETUNO == 22 && LIVE_RESULT_FLG == true)
                                        {
                                            //記録室モード時は記録が未入力の行はスキップする
                                            str = dataGrid2[4, j].Value.ToString();
                                            if (string.IsNullOrEmpty(str))
                                            {
                                                continue;
                                            }

                                            //最下行を更新
                                            if (liveResultSendRowIndex < j)
                                            {
                                                // liveResultSendRowIndex only rises here. After the
                                                // call it holds the largest row index that passed
                                                // the check in this call or any earlier one, since
                                                // it is never lowered in this method.
                                                liveResultSendRowIndex = j;
                                            }
                                        }

                                        switch (intMeisakomoku)
                                        {
                                            // These cases assign nothing. str is empty from the
                                            // reset above, except for type 22 in live-result mode,
                                            // where it still holds the column 4 text read by the
                                            // check.
                                            case 302:
                                            case 307:
                                            case 308:
                                            case 309:
                                            case 310:
                                            case 312:
                                            case 313:
                                            case 314:
                                                //値無し
                                                break;

                                            case 301: //クラス名称
                                                str = dataGrid2[8, j].Value.ToString();
                                                break;

                                            case 303: //選手番号
                                                str = dataGrid2[1, j].Value.ToString();
                                                break;

                                            case 304: //競技者

                                                str = dataGrid2[2, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[1]);
                                                break;

                                            case 305: //記録１値

                                                str = dataGrid2[9, j].Value.ToString();
                                                break;

                                            case 306://記録２値

                                                str = dataGrid2[10, j].Value.ToString();
                                                break;

                                            case 311:  //備考

                                                // For type 22 in live-result mode, column 6 is shown
                                                // only when LIVE_RESULT_COMMENT_FLG is set. In every
                                                // other case column 6 is shown.
                                                if (SYUBETUNO == 22 && LIVE_RESULT_FLG)//リザルト配信フラグ有ならコメント出力条件ご確認
                                                {
                                                    if (LIVE_RESULT_COMMENT_FLG)
                                                    {
                                                        str = dataGrid2[6, j].Value.ToString();
                                                    }
                                                    else
                                                    {
                                                        //コメント出力なし
                                                        str = string.Empty;
                                                    }
                                                }
                                                else
                                                {
                                                    str = dataGrid2[6, j].Value.ToString();
                                                }
                                                break;

                                            case 315:  //所属名称

                                                str = dataGrid2[2, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;
                                            case 316:
                                                //所属名カナ
                                                try
                                                {
                                                    var data = new SQL_SEL1125(new SQL_SEL1125Parameters());
                                                    data.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
                                                    // The athlete number for the lookup is column 0 of
                                                    // the same row, converted with Convert.ToInt32
                                                    // inside the try.
                                                    data.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, j].Value);

                                                    DataAccessClient.Evaluate(data);
                                                    str = data.Items.Length > 0 ? data[0].SYOZOKUKANA : string.Empty;
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogSender.SendTraceLog(TraceType.Error, "所属名カナ取得時にエラーが発生しました。\r\n" + ex.Message);
                                                }

                                                break;
                                            case 317:
                                                //所属地名カナ
                                                try
                                                {
                                                    var data = new SQL_SEL1126(new SQL_SEL1126Parameters());
                                                    data.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
                                                    data.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, j].Value);

                                                    DataAccessClient.Evaluate(data);
                                                    str = data.Items.Length > 0 ? data[0].SYOZOKUTIKANA : string.Empty;
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogSender.SendTraceLog(TraceType.Error, "所属地名取得時にエラーが発生しました。\r\n" + ex.Message);
                                                }
                                                break;
                                            case 322:
                                                //記録順位・記号
                                                str = dataGrid2[4, j].Value.ToString();
                                                break;

                                            case 323:
                                                //記録１順位・記号
                                                str = dataGrid2[3, j].Value.ToString();
                                                break;

                                            case 324:
                                                //記録２順位・記号
                                                str = dataGrid2[5, j].Value.ToString();
                                                break;
                                        }

                                    }
                                    else if (SYUBETUNO == 25 || (SYUBETUNO == 23 && SelectedRound.IsSelectedLocale))
                                    {
                                        string[] aryRecord = new string[3];

                                        for (int x = 0; x < aryRecord.Length; x++)
                                        {
                                            aryRecord[x] = "";
                                        }
                                        str = "";

                                        // Type 25, and type 23 with IsSelectedLocale, use their
                                        // own column map, and their live-result check tests column
                                        // 6 instead of column 4.
                                        if (SYUBETUNO == 25 && LIVE_RESULT_FLG == true)
                                        {
                                            //記録室モード時は記録が未入力の行はスキップする
                                            str = dataGrid2[6, j].Value.ToString();
                                            if (string.IsNullOrEmpty(str))
                                            {
                                                // As in the type 22 branch, the skipped record
                                                // leaves its display row or slot blank, because k is
                                                // not stepped back.
                                                continue;
                                            }

                                            //最下行を更新
                                            if (liveResultSendRowIndex < j)
                                            {
                                                liveResultSendRowIndex = j;
                                            }
                                        }

                                        // The same item numbers read different columns here than
                                        // in the type 22 branch: for example, 301 reads column 11,
                                        // 303 reads column 0 and 305 reads column 12. Items 325
                                        // and 326 split column 1 into its second and first lines.
                                        switch (intMeisakomoku)
                                        {
                                            case 301:
                                                str = dataGrid2[11, j].Value.ToString();
                                                break;

                                            case 303:
                                                str = dataGrid2[0, j].Value.ToString();
                                                break;

                                            case 325:
                                                str = dataGrid2[1, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[1]);
                                                break;

                                            case 304:
                                                str = dataGrid2[2, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[1]);
                                                break;

                                            case 305:
                                                str = dataGrid2[12, j].Value.ToString();
                                                break;

                                            case 306:
                                                str = dataGrid2[13, j].Value.ToString();
                                                break;

                                            case 311:  //備考
                                                if (SYUBETUNO == 25 && LIVE_RESULT_FLG)
                                                {
                                                    if (LIVE_RESULT_COMMENT_FLG)
                                                    {
                                                        str = dataGrid2[9, j].Value.ToString();
                                                    }
                                                    else
                                                    {
                                                        //コメント出力なし
                                                        str = string.Empty;
                                                    }
                                                }
                                                else
                                                {
                                                    str = dataGrid2[9, j].Value.ToString();
                                                }
                                                break;

                                            case 326:
                                                str = dataGrid2[1, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;

                                            case 315:
                                                str = dataGrid2[2, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;

                                            case 316:
                                                //所属名カナ
                                                try
                                                {
                                                    var data = new SQL_SEL1125(new SQL_SEL1125Parameters());
                                                    data.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
                                                    data.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, j].Value);

                                                    DataAccessClient.Evaluate(data);
                                                    str = data.Items.Length > 0 ? data[0].SYOZOKUKANA : string.Empty;
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogSender.SendTraceLog(TraceType.Error, "所属名カナ取得時にエラーが発生しました。\r\n" + ex.Message);
                                                }
                                                break;

                                            case 317:
                                                //所属地名カナ
                                                try
                                                {
                                                    var data = new SQL_SEL1126(new SQL_SEL1126Parameters());
                                                    data.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
                                                    data.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, j].Value);

                                                    DataAccessClient.Evaluate(data);
                                                    str = data.Items.Length > 0 ? data[0].SYOZOKUTIKANA : string.Empty;
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogSender.SendTraceLog(TraceType.Error, "所属地名取得時にエラーが発生しました。\r\n" + ex.Message);
                                                }
                                                break;

                                            case 322:
                                                str = dataGrid2[6, j].Value.ToString();
                                                break;

                                            case 323:
                                                str = dataGrid2[5, j].Value.ToString();
                                                break;

                                            case 327:
                                                str = dataGrid2[4, j].Value.ToString();
                                                break;

                                            case 328:
                                                str = dataGrid2[3, j].Value.ToString();
                                                break;

                                            case 329:
                                                str = dataGrid2[7, j].Value.ToString();
                                                break;
                                        }
                                    }
                                    else if (SYUBETUNO == 20 || SYUBETUNO == 23)
                                    {
                                        string[] aryRecord = new string[3];

                                        for (int x = 0; x < aryRecord.Length; x++)
                                        {
                                            aryRecord[x] = "";
                                        }
                                        str = "";

                                        // Types 20 and 23 reach this map only without
                                        // IsSelectedLocale, because the branches above take them
                                        // otherwise. str is reset first, so an item number without
                                        // a case, such as 308, gives a blank field.
                                        switch (intMeisakomoku)
                                        {
                                            case 301: //順位
                                                str = dataGrid2[1, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;
                                            case 302:
                                                str = dataGrid2[1, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                // Column 1 may hold one or two lines. "3\n5" gives
                                                // "5", and a single line "3" falls back to that line
                                                // instead of indexing a missing element 1.
                                                str = aryRecord.Length > 1 ? RemoveCR(aryRecord[1]) : RemoveCR(aryRecord[0]);
                                                break;
                                            case 303:
                                                str = dataGrid2[2, j].Value.ToString();
                                                break;

                                            case 304:
                                                str = dataGrid2[3, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[1]);
                                                break;

                                            case 305:
                                                str = dataGrid2[4, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;

                                            case 306:
                                                str = dataGrid2[4, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[1]);
                                                break;

                                            case 307:
                                                str = dataGrid2[5, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;

                                            case 309:
                                                if (SYUBETUNO == 3)
                                                {
                                                    str = dataGrid2[7, j].Value.ToString();
                                                }
                                                else
                                                {
                                                    str = dataGrid2[6, j].Value.ToString();
                                                }
                                                break;

                                            case 310:
                                                str = dataGrid2[7, j].Value.ToString();
                                                break;

                                            case 311:  //備考
                                                str = dataGrid2[8, j].Value.ToString();
                                                break;

                                            case 312: //記録順位・記号
                                                str = dataGrid2[9, j].Value.ToString();
                                                break;

                                            case 313:
                                                if (SYUBETUNO == 3)
                                                {
                                                    str = dataGrid2[6, j].Value.ToString();
                                                }
                                                else
                                                {
                                                    str = string.Empty;
                                                }
                                                break;

                                            case 314:  //所属名称
                                                str = dataGrid2[3, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[1]);
                                                break;

                                            case 315:
                                                str = dataGrid2[3, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;

                                            case 316:
                                                //所属名カナ
                                                try
                                                {
                                                    var data = new SQL_SEL1125(new SQL_SEL1125Parameters());
                                                    data.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
                                                    // Unlike the type 22 and type 25 branches, this
                                                    // branch takes the athlete number for both lookups
                                                    // from column 10.
                                                    data.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[10, j].Value);

                                                    DataAccessClient.Evaluate(data);
                                                    str = data.Items.Length > 0 ? data[0].SYOZOKUKANA : string.Empty;
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogSender.SendTraceLog(TraceType.Error, "所属名カナ取得時にエラーが発生しました。\r\n" + ex.Message);
                                                }
                                                break;

                                            case 317:
                                                //所属地名カナ
                                                try
                                                {
                                                    var data = new SQL_SEL1126(new SQL_SEL1126Parameters());
                                                    data.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
                                                    data.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[10, j].Value);

                                                    DataAccessClient.Evaluate(data);
                                                    str = data.Items.Length > 0 ? data[0].SYOZOKUTIKANA : string.Empty;
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogSender.SendTraceLog(TraceType.Error, "所属地名取得時にエラーが発生しました。\r\n" + ex.Message);
                                                }
                                                break;
                                        }
                                    }
                                    else if (SYUBETUNO == 19
                                        || (SYUBETUNO >= 1 && SYUBETUNO <= 3)
                                        || (SYUBETUNO >= 5 && SYUBETUNO <= 12)
                                        || SYUBETUNO == 21
                                        || SYUBETUNO == 24
                                        || (SYUBETUNO >= 27 && SYUBETUNO <= 29)
                                        || (SYUBETUNO >= 31 && SYUBETUNO <= 33)
                                        || SYUBETUNO == 35
                                        || SYUBETUNO == 36)
                                    {
                                        string[] aryRecord = new string[3];

                                        for (int x = 0; x < aryRecord.Length; x++)
                                        {
                                            aryRecord[x] = "";
                                        }

                                        str = "";

                                        // For this large group of types, the live-result check
                                        // tests the first line of column 5. An empty first line
                                        // skips the record as in the branches above, and a
                                        // non-empty one raises liveResultSendRowIndex.
                                        if (LIVE_RESULT_FLG == true)
                                        {
                                            //記録室モード時は記録が未入力の行はスキップする
                                            str = dataGrid2[5, j].Value.ToString();
                                            aryRecord = str.Split('\n');
                                            str = RemoveCR(aryRecord[0]);
                                            if (string.IsNullOrEmpty(str))
                                            {
                                                continue;
                                            }

                                            //最下行を更新
                                            if (liveResultSendRowIndex < j)
                                            {
                                                liveResultSendRowIndex = j;
                                            }
                                        }

                                        switch (intMeisakomoku)
                                        {
                                            case 301: //順位
                                                str = dataGrid2[1, j].Value.ToString();

                                                var aryData = str.Split('\n');
                                                str = RemoveCR(aryData[0]);
                                                break;
                                            case 302: //レース順
                                                str = dataGrid2[1, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = aryRecord.Length > 1 ? RemoveCR(aryRecord[1]) : RemoveCR(aryRecord[0]);
                                                break;
                                            case 303: //（リレー時）選手名
                                                str = dataGrid2[2, j].Value.ToString();
                                                break;

                                            case 304: //チーム

                                                str = dataGrid2[3, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[1]);
                                                break;

                                            case 305: //記録室入力記録所属/県名

                                                str = dataGrid2[4, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;
                                            case 306://記録室入力記録国名/ブロック名

                                                str = dataGrid2[4, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[1]);
                                                break;

                                            case 307://記録室入力記録

                                                // 「速報記録文」を使用する
                                                str = dataGrid2[5, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);

                                                // The recalculation runs only in live-result mode
                                                // with LIVE_RESULT_KIROKU_TANI_FLG set, only for
                                                // types 2, 6, 21, 24 and 28, and only when the
                                                // record text is not empty.
                                                if (LIVE_RESULT_FLG && LIVE_RESULT_KIROKU_TANI_FLG
                                                    && (SYUBETUNO == 2 || SYUBETUNO == 6 || SYUBETUNO == 28
                                                     || SYUBETUNO == 21 || SYUBETUNO == 24) && !string.IsNullOrEmpty(str))
                                                {
                                                    //記録室単位再計算モード
                                                    string sMaeLane = string.Empty, sAfterLane = string.Empty, varAns;
                                                    // The first line of column 5 is compared with the
                                                    // same field in the previous row when j > 0 and in
                                                    // the next row when one exists. A missing or empty
                                                    // neighbour leaves sMaeLane or sAfterLane as an
                                                    // empty string, which never equals a non-empty
                                                    // record.
                                                    if (j == 0)
                                                    {
                                                        //次の行が存在する場合
                                                        if (j < dataGrid2.Rows.Count - 1)
                                                        {
                                                            //次のレース記録を取得
                                                            varAns = dataGrid2[5, j + 1].Value.ToString();
                                                            aryRecord = varAns.Split('\n');
                                                            varAns = RemoveCR(aryRecord[0]);

                                                            if (!string.IsNullOrEmpty(varAns))
                                                            {
                                                                sAfterLane = varAns;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        //前の行の記録をチェック
                                                        varAns = dataGrid2[5, j - 1].Value.ToString();
                                                        aryRecord = varAns.Split('\n');
                                                        varAns = RemoveCR(aryRecord[0]);

                                                        if (!string.IsNullOrEmpty(varAns))
                                                        {
                                                            sMaeLane = varAns;
                                                        }

                                                        //次の行が存在する場合
                                                        if (j < dataGrid2.Rows.Count - 1)
                                                        {
                                                            //次のレース記録を取得
                                                            varAns = dataGrid2[5, j + 1].Value.ToString();
                                                            aryRecord = varAns.Split('\n');
                                                            varAns = RemoveCR(aryRecord[0]);
                                                            if (!string.IsNullOrEmpty(varAns))
                                                            {
                                                                sAfterLane = varAns;
                                                            }
                                                        }
                                                    }

                                                    //前後の行と記録が同じでない場合は何もしない
                                                    if (sMaeLane.CompareTo(str) != 0 && sAfterLane.CompareTo(str) != 0) break;
                                                    // The record text is kept unless a neighbour shows
                                                    // exactly the same text, such as "10.52" in rows 3
                                                    // and 4. Even then it is rewritten only when
                                                    // LIVE_RESULT_KIROKU_TANI_CHG_FLG is set. Each break
                                                    // leaves the switch with str unchanged.
                                                    if (!LIVE_RESULT_KIROKU_TANI_CHG_FLG) break;

                                                    //記録変更モードの場合は、記録を取得
                                                    decimal decRecVal = 0;
                                                    // Column 1 of the row is read as the lane number.
                                                    // Together with SelectedRound's keys it selects the
                                                    // stored record for this lane, and the query has no
                                                    // try/catch, so a failure here ends the method with
                                                    // an exception.
                                                    var lngLane = Convert.ToInt32(dataGrid2[1, j].Value);
                                                    var SQLData = new SQL_SEL1134(new SQL_SEL1134Parameters());
                                                    SQLData.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
                                                    SQLData.Parameters.KYOGINO = SelectedRound.KYOGINO;
                                                    SQLData.Parameters.SUBNO = SelectedRound.SUBNO;
                                                    SQLData.Parameters.ROUNDNO = SelectedRound.ROUNDNO;
                                                    SQLData.Parameters.KUMINO = SelectedRound.KUMINO;
                                                    SQLData.Parameters.LANE = lngLane;

                                                    DataAccessClient.Evaluate(SQLData);
                                                    // If no row comes back, or the stored KIROKU is 0,
                                                    // decRecVal stays 0 and the text from the grid is
                                                    // kept.
                                                    if (0 < SQLData.Items.Length)
                                                    {
                                                        decRecVal = SQLData[0].KIROKU;
                                                    }

                                                    //有効な記録なら記録フォーマットに合わせて記録文を作成
                                                    if (decRecVal != 0)
                                                    {
                                                        // A non-zero stored record replaces the displayed
                                                        // text with RecordConverter.ConvertToString(5, 3,
                                                        // decRecVal) applied to that value.
                                                        str = RecordConverter.ConvertToString(5, 3, decRecVal);
                                                    }

                                                }
                                                break;

                                            case 308://風(計測しない場合ブランク)

                                                str = string.Empty;
                                                // Wind is read only for rounds with
                                                // IsWindHavingEvent, as the second line of column 5;
                                                // a one-line cell gives an empty value. An empty
                                                // value clears KOMOKU_FMT for this and all later
                                                // rows of the item, as in type 18.
                                                if (SelectedRound.IsWindHavingEvent)
                                                {
                                                    str = dataGrid2[5, j].Value.ToString();
                                                    aryRecord = str.Split('\n');
                                                    str = aryRecord.Length > 1 ? aryRecord[1] : string.Empty;
                                                }
                                                if (str == string.Empty)
                                                {
                                                    //ブランクならフォーマットを表示しない
                                                    tbl.KOMOKU_FMT = string.Empty;
                                                }
                                                break;

                                            case 309: //所属名称カナ
                                                if (SYUBETUNO == 3 || SYUBETUNO == 29)
                                                {
                                                    // Types 3 and 29 keep this field in column 7 and
                                                    // every other type in column 6. Item 313 uses the
                                                    // same pair of types to decide whether to read
                                                    // column 6.
                                                    str = dataGrid2[7, j].Value.ToString();
                                                }
                                                else
                                                {
                                                    str = dataGrid2[6, j].Value.ToString();
                                                }

                                                break;

                                            case 310: //選手チーム名称

                                                str = dataGrid2[7, j].Value.ToString();
                                                break;

                                            case 311:  //備考

                                                // In live-result mode the comment flag alone
                                                // decides: column 8 is shown when
                                                // LIVE_RESULT_COMMENT_FLG is set, and an empty field
                                                // otherwise.
                                                if (LIVE_RESULT_FLG == true)
                                                {
                                                    //配信値が有効な場合は、判定に従ってコメントを出力する
                                                    if (LIVE_RESULT_COMMENT_FLG == true)
                                                    {
                                                        //備考
                                                        str = dataGrid2[8, j].Value.ToString();
                                                    }
                                                    else
                                                    {
                                                        //コメント出力なし
                                                        str = string.Empty;
                                                    }
                                                }
                                                else
                                                {
                                                    // Outside live-result mode, types 1, 5, 7, 11, 27,
                                                    // 31 and 35 show column 6 in place of column 8 when
                                                    // column 6 is exactly "OP". Column 8 "" with column
                                                    // 6 "OP" gives "OP", while a column 8 value
                                                    // containing "DNS" is always kept.
                                                    if (SYUBETUNO == 1
                                                        || SYUBETUNO == 5
                                                        || SYUBETUNO == 7
                                                        || SYUBETUNO == 11
                                                        || SYUBETUNO == 27
                                                        || SYUBETUNO == 31
                                                        || SYUBETUNO == 35)
                                                    {
                                                        str = dataGrid2[8, j].Value.ToString();
                                                        if (str.Contains("DNS")) { }
                                                        else
                                                        {
                                                            var sComment = dataGrid2[6, j].Value.ToString();
                                                            if (sComment.CompareTo("OP") != 0) { }
                                                            else { str = sComment; }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        str = dataGrid2[8, j].Value.ToString();
                                                    }
                                                }
                                                break;

                                            case 312: //記録順位・記号

                                                str = dataGrid2[9, j].Value.ToString();
                                                break;

                                            case 313:

                                                // Column 6 is shown only for types 3 and 29; every
                                                // other type gets an empty field.
                                                if (SYUBETUNO == 3 || SYUBETUNO == 29)
                                                {
                                                    str = dataGrid2[6, j].Value.ToString();
                                                }
                                                else
                                                {
                                                    str = string.Empty;
                                                }


                                                break;

                                            case 314:  //所属名称

                                                str = dataGrid2[3, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[1]);
                                                break;

                                            case 315:

                                                str = dataGrid2[3, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;

                                            case 316:
                                                try
                                                {
                                                    //所属名カナ
                                                    var data = new SQL_SEL1125(new SQL_SEL1125Parameters());
                                                    data.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
                                                    data.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[10, j].Value);

                                                    DataAccessClient.Evaluate(data);
                                                    str = data.Items.Length > 0 ? data[0].SYOZOKUKANA : string.Empty;
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogSender.SendTraceLog(TraceType.Error, "所属名カナ取得時にエラーが発生しました。\r\n" + ex.Message);
                                                }

                                                break;
                                            case 317:
                                                try
                                                {
                                                    //所属地名カナ
                                                    var data = new SQL_SEL1126(new SQL_SEL1126Parameters());
                                                    data.Parameters.TAIKAINO = SelectedRound.TAIKAINO;
                                                    data.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[10, j].Value);

                                                    DataAccessClient.Evaluate(data);
                                                    str = data.Items.Length > 0 ? data[0].SYOZOKUTIKANA : string.Empty;
                                                }
                                                catch (Exception ex)
                                                {
                                                    LogSender.SendTraceLog(TraceType.Error, "所属地名取得時にエラーが発生しました。\r\n" + ex.Message);
                                                }
                                                break;

                                            case 318: //ラップタイム名称
                                                // Items 318 to 321 read lap rows from
                                                // tblKyougiLap.Tables[0] by j. For type 19,
                                                // nDataGrid2Count is the lap count, so the bound on
                                                // j keeps the index within the lap rows.
                                                str = tblKyougiLap.Tables[0].Rows[j]["LapName"].ToString();
                                                break;
                                            case 319: //ラップタイム名称カナ
                                                // This lookup is not wrapped in try/catch, so a
                                                // failing query or a LapNo that Convert.ToInt32
                                                // cannot convert ends the method with an exception.
                                                var SQLDataLAP = new SQL_SEL112a(new SQL_SEL112aParameters());
                                                SQLDataLAP.Parameters.LAPNO = Convert.ToInt32(tblKyougiLap.Tables[0].Rows[j]["LapNo"]);

                                                DataAccessClient.Evaluate(SQLDataLAP);
                                                str = SQLDataLAP.Items.Length > 0 ? SQLDataLAP[0].LAPKANA : string.Empty;
                                                break;
                                            case 320: //選手番号
                                                str = tblKyougiLap.Tables[0].Rows[j]["Number"].ToString();
                                                break;
                                            case 321: //ラップ記録
                                                str = tblKyougiLap.Tables[0].Rows[j]["Record"].ToString();
                                                break;
                                        }

                                    }
                                    else if ((SYUBETUNO == 4) || (SYUBETUNO == 26) || (SYUBETUNO == 30))
                                    {
                                        // 水泳のオーダー項目となる項目を一つの行にする
                                        string[] aryRecord = new string[3];

                                        for (int x = 0; x < aryRecord.Length; x++)
                                        {
                                            aryRecord[x] = "";
                                        }

                                        str = "";
                                        switch (intMeisakomoku)
                                        {
                                            case 303: //選手番号
                                                // Types 4, 26 and 30 read tblKyougiOrder, the same
                                                // grid used for the row count and the visibility
                                                // check. Item 314 comes from column 0, and 304 and
                                                // 315 split column 2 into its second and first
                                                // lines.
                                                str = tblKyougiOrder[1, j].Value.ToString();
                                                break;

                                            case 304: //競技者

                                                str = tblKyougiOrder[2, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[1]);
                                                break;

                                            case 314://所属名称カナ
                                                str = tblKyougiOrder[0, j].Value.ToString();
                                                break;

                                            case 315: //所属名称
                                                str = tblKyougiOrder[2, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;
                                        }


                                    }
                                    else if (SYUBETUNO == 13)
                                    {
                                        var aryRecord = new string[3];

                                        for (int x = 0; x < aryRecord.Length; x++)
                                            aryRecord[x] = "";

                                        str = "";

                                        // Type 13 reads dataGrid2, and most items take one line of
                                        // a two-line cell. For example, 604 and 605 take the first
                                        // and second lines of column 4.
                                        switch (intMeisakomoku)
                                        {
                                            case 601://記録レーン

                                                str = dataGrid2[1, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;

                                            case 602:
                                                str = dataGrid2[2, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;

                                            case 603:
                                                str = dataGrid2[3, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[1]);
                                                break;

                                            case 604:
                                                str = dataGrid2[4, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;

                                            case 605:
                                                str = dataGrid2[4, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[1]);
                                                break;
                                            case 606:
                                                str = dataGrid2[5, j].Value.ToString();
                                                break;

                                            case 607:
                                                str = dataGrid2[6, j].Value.ToString();
                                                break;

                                            case 608:
                                                str = dataGrid2[3, j].Value.ToString();
                                                aryRecord = str.Split('\n');
                                                str = RemoveCR(aryRecord[0]);
                                                break;
                                            case 609:
                                                //--選手制御マスタから該当のデータを取得
                                                var data = new SQL_SEL112c(new SQL_SEL112cParameters());
                                                // Items 609 and 610 run the same SQL_SEL112c lookup
                                                // by the athlete number in column 0, once per item
                                                // and record, and differ only in the field they
                                                // show. Neither is wrapped in try/catch, so a
                                                // failure ends the method.
                                                data.Parameters.TAIKAINO = CompetitionBundler.Current.Number;
                                                data.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, j].Value);
                                                //-- データ接続
                                                DataAccessClient.Evaluate(data);
                                                str = data.Items.Length > 0 ? data[0].SYOZOKUKANA : string.Empty;
                                                break;
                                            case 610:
                                                //--選手制御マスタから該当のデータを取得
                                                var data2 = new SQL_SEL112c(new SQL_SEL112cParameters());
                                                data2.Parameters.TAIKAINO = CompetitionBundler.Current.Number;
                                                data2.Parameters.KYOGISYANO = Convert.ToInt32(dataGrid2[0, j].Value);
                                                //-- データ接続
                                                DataAccessClient.Evaluate(data2);
                                                str = data2.Items.Length > 0 ? data2[0].SYOZOKUTIKANA : string.Empty;
                                                break;
                                        }

                                    }

                                    // Every branch above ends here, so formatting, width fitting
                                    // and comma removal work as they do for header items.
                                    str = FormatStr(tbl.KOMOKU_FMT, str);

                                    if (tbl.KOMOKU_ALIGN == 0)
                                    {
                                        str = str.PadRight(tbl.KOMOKU_WIDTH, c);
                                        str = StrLeft(str, tbl.KOMOKU_WIDTH);
                                    }
                                    else
                                    {
                                        str = str.PadLeft(tbl.KOMOKU_WIDTH, c);
                                        str = StrRight(str, tbl.KOMOKU_WIDTH);
                                    }

                                    // As for header items, the check runs after the width fit, so
                                    // a right-aligned value ending in "," is written one column
                                    // short.
                                    if (str.EndsWith(","))
                                    {
                                        // 末尾文字列を削除
                                        str = str.Remove(str.Length - 1);
                                    }

                                    // iTmp is the display row for this record. It differs from k
                                    // only through the adjustment below.
                                    int iTmp = k;
                                    //明細行が2行以上設定されかつ拡張入力対応の場合は列ずれないように表示場所を再調整
                                    if (this.Denko.DenkoNo == 16 && LastMeisaiRowCount > 1)
                                    {
                                        // When display 16 uses more than one row per record, each
                                        // record takes LastMeisaiRowCount rows and KOMOKU_ROW
                                        // picks the row within that block. With HEADCNT 2,
                                        // LastMeisaiRowCount 2 and KOMOKU_ROW 2, k 3 gives 3 + 0*1
                                        // + 1 = 4 and k 4 gives 4 + 1*1 + 1 = 6.
                                        iTmp += (iTmp - HEADCNT - 1) * (LastMeisaiRowCount - 1) + (tbl.KOMOKU_ROW - 1);
                                    }

                                    int OFFSET = 0;
                                    //明細の複数行対応
                                    switch (MULTILINE)
                                    {
                                        case (int)MultiLineConst.MULTILINE_NONE:
                                            //従来通り１行に収める
                                            if (intOutCnt == 0)
                                            {
                                                // With one record per pass the first slot is the
                                                // only one, so the record goes to row iTmp at the
                                                // item's column.
                                                ReplaceRichText(ref listLine, iTmp, tbl.KOMOKU_COL, str);
                                            }
                                            break;
                                        case (int)MultiLineConst.MULTILINE_SOUGO_X2:
                                            //２行に記述
                                            if (intBlockRow >= RECCNT)
                                            {
                                                // After RECCNT records, intBlockRow wraps to 0 and
                                                // intBlock becomes 1, which sends the next records
                                                // to the right half. With HEADCNT 1, RECCNT 4 and
                                                // DenkoCol 40, records 1 to 4 fill rows 2 to 5 at
                                                // KOMOKU_COL and records 5 to 8 fill rows 2 to 5 at
                                                // KOMOKU_COL + 20.
                                                intBlockRow = 0;
                                                ++intBlock;
                                            }
                                            if (intBlock == 1)
                                            {
                                                //１ブロック目なら２列目以降に表示
                                                OFFSET = Convert.ToInt32(Denko.DenkoCol / 2);
                                            }
                                            // This mode places records by intBlockRow alone and
                                            // ignores iTmp and k. It fills the left column from
                                            // top to bottom before the right one, and a hidden
                                            // record does not advance intBlockRow.
                                            ReplaceRichText(ref listLine, (HEADCNT + intBlockRow + 1), tbl.KOMOKU_COL + OFFSET, str);
                                            //明細格納用Listのインクリメント
                                            intBlockRow++;

                                            break;
                                        case (int)MultiLineConst.MULTILINE_KUMITOKUTEN_X2:
                                            //組と得点の記入センタリング2行対応
                                            OFFSET = Convert.ToInt32(Denko.DenkoCol / 2);
                                            // Here the two records of one pass share row iTmp: the
                                            // first at KOMOKU_COL, the second half a row further
                                            // right, for example KOMOKU_COL + 20 when DenkoCol is
                                            // 40.
                                            if (intOutCnt == 0)
                                            {
                                                ReplaceRichText(ref listLine, iTmp, tbl.KOMOKU_COL, str);
                                            }
                                            if (intOutCnt == 1)
                                            {
                                                ReplaceRichText(ref listLine, iTmp, tbl.KOMOKU_COL + OFFSET, str);
                                            }
                                            break;
                                        case (int)MultiLineConst.MULTILINE_SOUGO_X3:
                                        case (int)MultiLineConst.MULTILINE_KUMITOKUTEN_X3:
                                            //３行に記述
                                            OFFSET = Convert.ToInt32(Denko.DenkoCol / 3);
                                            // The three records of one pass share row iTmp, at
                                            // KOMOKU_COL, KOMOKU_COL + DenkoCol/3 and twice that
                                            // offset. With DenkoCol 40, 40/3 gives 13, so the
                                            // records start at columns +0, +13 and +26.
                                            if (intOutCnt == 0)
                                            {
                                                ReplaceRichText(ref listLine, iTmp, tbl.KOMOKU_COL, str);
                                            }
                                            if (intOutCnt == 1)
                                            {
                                                ReplaceRichText(ref listLine, iTmp, tbl.KOMOKU_COL + OFFSET, str);
                                            }
                                            if (intOutCnt == 2)
                                            {
                                                ReplaceRichText(ref listLine, iTmp, tbl.KOMOKU_COL + OFFSET * 2, str);
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The multi-row adjustment for display 16 applies to this call only.
            // LastMeisaiRowCount must be set again before a later call for records to span several
            // rows.
            LastMeisaiRowCount = 1;

            // デンコー行数分ループ
            for (i = 0; i < Denko.DenkoRow; ++i)
            {
                // The lines are appended in order with "\n" between them and none after the last.
                // The control therefore holds exactly DenkoRow lines, and the row positions read
                // next match the listLine indexes.
                richDenko.AppendText(listLine[i]);

                if (i < Denko.DenkoRow - 1)
                {
                    richDenko.AppendText("\n");
                }
            }

            // 各行の位置を取得
            ArrayList aryRowPos = GetRichEditAllRowPos(richDenko);
            // RichTextBox.Select takes a start index and a length, so posX receives the start of a
            // span and posY its length.
            int posX = 0;
            int posY = 0;

            // The styling pass repeats the item-number ranges of the text pass. Both lists must
            // change together, or text would be placed without styling, or styling applied where
            // no text was written.
            for (i = 0; i < tblLayout.Count; i++)
            {
                tbl = tblLayout.Get(i); //レイアウト設定

                if (tbl.KOMOKU_FLG != 0)
                {
                    //　項目番号取得
                    intMeisakomoku = tbl.KOMOKUNO;

                    // 項目番号毎に保存 （１行項目）
                    if (((intMeisakomoku >= 100 & intMeisakomoku <= 199) ||
                        (intMeisakomoku >= 400 & intMeisakomoku <= 499) ||
                        (intMeisakomoku >= 700 & intMeisakomoku <= 799) ||
                        (intMeisakomoku >= 900 & intMeisakomoku <= 999) ||
                        (intMeisakomoku >= 1000 & intMeisakomoku <= 1099) | (intMeisakomoku >= 1200 & intMeisakomoku <= 1299)))
                    {
                        // This is the same header-row check as in the text pass, so entries
                        // outside the header rows are not styled.
                        if (tbl.KOMOKU_ROW > 0 && tbl.KOMOKU_ROW <= HEADCNT)
                        {
                            // For single-line and header items, DenkoRowSelect 1 styles the whole
                            // display row. Any other value styles only KOMOKU_WIDTH columns
                            // starting at KOMOKU_COL.
                            if (Denko.DenkoRowSelect == 1)
                            {
                                GetRichEditRowPos(aryRowPos, tbl.KOMOKU_ROW, ref posX, ref posY);
                            }
                            else
                            {
                                GetRichEditStrPos(richDenko, aryRowPos, tbl.KOMOKU_ROW, tbl.KOMOKU_COL, tbl.KOMOKU_WIDTH, ref posX, ref posY);
                            }

                            // A span styled later overwrites the colour and font of an earlier
                            // span where they overlap, so the order of tblLayout decides which
                            // item's style shows.
                            richDenko.Select(posX, posY);

                            richDenko.SelectionColor = ToColor(tbl.KOMOKU_COLOR);
                            richDenko.SelectionFont = GetLayoutFont(tbl.KOMOKU_FONTSIZE, tbl.KOMOKU_FONTSTYLE, tbl.KOMOKU_FONT);
                        }
                    }

                    //  ヘッダ　
                    if ((intMeisakomoku >= 200 & intMeisakomoku <= 299) || (intMeisakomoku >= 500 & intMeisakomoku <= 599) | (intMeisakomoku >= 1300 & intMeisakomoku <= 1399))
                    {
                        // A header item styles every header row from 1 to HEADCNT, whether or not
                        // a value was written there, for example when the grid had fewer rows.
                        for (k = 1; k <= HEADCNT; k++)
                        {
                            if (Denko.DenkoRowSelect == 1)
                            {
                                GetRichEditRowPos(aryRowPos, k, ref posX, ref posY);
                            }
                            else
                            {
                                GetRichEditStrPos(richDenko, aryRowPos, k, tbl.KOMOKU_COL, tbl.KOMOKU_WIDTH, ref posX, ref posY);
                            }

                            richDenko.Select(posX, posY);

                            richDenko.SelectionColor = ToColor(tbl.KOMOKU_COLOR);
                            richDenko.SelectionFont = GetLayoutFont(tbl.KOMOKU_FONTSIZE, tbl.KOMOKU_FONTSTYLE, tbl.KOMOKU_FONT);

                        }
                    }

                    // 明細
                    if ((intMeisakomoku >= 300 & intMeisakomoku <= 399) ||
                        (intMeisakomoku >= 600 & intMeisakomoku <= 699) ||
                        (intMeisakomoku >= 800 & intMeisakomoku <= 899) ||
                        (intMeisakomoku >= 1100 & intMeisakomoku <= 1199) | (intMeisakomoku >= 1400 & intMeisakomoku <= 1499))
                    {
                        //登録されているフォントを取得し必要な記述を行う
                        int OFFSET = 0;
                        // Detail spans are always located with GetRichEditStrPos, so
                        // DenkoRowSelect does not apply to them. The row range uses RECCNT as it
                        // stands now, including any lowering for type 19.
                        switch (MULTILINE)
                        {
                            case (int)MultiLineConst.MULTILINE_NONE:
                                //従来通り１行に記述
                                for (k = HEADCNT + 1; k <= (HEADCNT + RECCNT); k++)
                                {
                                    // Each detail row is styled at the item's column, including
                                    // rows left blank because the source ran out of records.
                                    GetRichEditStrPos(richDenko, aryRowPos, k, tbl.KOMOKU_COL, tbl.KOMOKU_WIDTH, ref posX, ref posY);
                                    richDenko.Select(posX, posY);

                                    richDenko.SelectionColor = ToColor(tbl.KOMOKU_COLOR);
                                    richDenko.SelectionFont = GetLayoutFont(tbl.KOMOKU_FONTSIZE, tbl.KOMOKU_FONTSTYLE, tbl.KOMOKU_FONT);
                                }
                                break;
                            case (int)MultiLineConst.MULTILINE_SOUGO_X2:
                            case (int)MultiLineConst.MULTILINE_KUMITOKUTEN_X2:
                                //２行に記述
                                OFFSET = Denko.DenkoCol / 2;
                                // The two-way modes style two column sets, the left at KOMOKU_COL
                                // and the right at KOMOKU_COL + DenkoCol/2. These are the
                                // positions where either two-way mode writes its text.
                                for (k = HEADCNT + 1; k <= (HEADCNT + RECCNT); k++)
                                {
                                    GetRichEditStrPos(richDenko, aryRowPos, k, tbl.KOMOKU_COL, tbl.KOMOKU_WIDTH, ref posX, ref posY);
                                    richDenko.Select(posX, posY);

                                    richDenko.SelectionColor = ToColor(tbl.KOMOKU_COLOR);
                                    richDenko.SelectionFont = GetLayoutFont(tbl.KOMOKU_FONTSIZE, tbl.KOMOKU_FONTSTYLE, tbl.KOMOKU_FONT);
                                }
                                for (k = HEADCNT + 1; k <= (HEADCNT + RECCNT); k++)
                                {
                                    GetRichEditStrPos(richDenko, aryRowPos, k, tbl.KOMOKU_COL + OFFSET, tbl.KOMOKU_WIDTH, ref posX, ref posY);
                                    richDenko.Select(posX, posY);

                                    richDenko.SelectionColor = ToColor(tbl.KOMOKU_COLOR);
                                    richDenko.SelectionFont = GetLayoutFont(tbl.KOMOKU_FONTSIZE, tbl.KOMOKU_FONTSTYLE, tbl.KOMOKU_FONT);
                                }
                                break;
                            case (int)MultiLineConst.MULTILINE_SOUGO_X3:
                            case (int)MultiLineConst.MULTILINE_KUMITOKUTEN_X3:
                                //３行に記述
                                OFFSET = Convert.ToInt32(Denko.DenkoCol / 3);
                                // The three-way modes style three column sets at offsets 0,
                                // DenkoCol/3 and twice that, the same positions the text pass
                                // used.
                                for (k = HEADCNT + 1; k <= (HEADCNT + RECCNT); k++)
                                {
                                    GetRichEditStrPos(richDenko, aryRowPos, k, tbl.KOMOKU_COL, tbl.KOMOKU_WIDTH, ref posX, ref posY);
                                    richDenko.Select(posX, posY);

                                    richDenko.SelectionColor = ToColor(tbl.KOMOKU_COLOR);
                                    richDenko.SelectionFont = GetLayoutFont(tbl.KOMOKU_FONTSIZE, tbl.KOMOKU_FONTSTYLE, tbl.KOMOKU_FONT);
                                }
                                for (k = HEADCNT + 1; k <= (HEADCNT + RECCNT); k++)
                                {
                                    GetRichEditStrPos(richDenko, aryRowPos, k, tbl.KOMOKU_COL + OFFSET, tbl.KOMOKU_WIDTH, ref posX, ref posY);
                                    richDenko.Select(posX, posY);

                                    richDenko.SelectionColor = ToColor(tbl.KOMOKU_COLOR);
                                    richDenko.SelectionFont = GetLayoutFont(tbl.KOMOKU_FONTSIZE, tbl.KOMOKU_FONTSTYLE, tbl.KOMOKU_FONT);
                                }
                                for (k = HEADCNT + 1; k <= (HEADCNT + RECCNT); k++)
                                {
                                    GetRichEditStrPos(richDenko, aryRowPos, k, tbl.KOMOKU_COL + OFFSET * 2, tbl.KOMOKU_WIDTH, ref posX, ref posY);
                                    richDenko.Select(posX, posY);

                                    richDenko.SelectionColor = ToColor(tbl.KOMOKU_COLOR);
                                    richDenko.SelectionFont = GetLayoutFont(tbl.KOMOKU_FONTSIZE, tbl.KOMOKU_FONTSTYLE, tbl.KOMOKU_FONT);
                                }
                                break;
                        }
                    }

                }
            }

        }
    }
}
