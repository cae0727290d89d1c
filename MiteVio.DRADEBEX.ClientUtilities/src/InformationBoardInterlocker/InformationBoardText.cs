/*
 * Static helpers for laying out display-board screens, with columns counted as Shift_JIS bytes. A
 * half-width character takes one column and a double-byte character takes two. StrLeft, StrRight
 * and ReplaceRichText cut and overwrite text by those columns, padding with spaces where a
 * double-byte character would be split. The RichEdit position helpers convert row and column
 * positions into character offsets in a RichTextBox's '\n'-separated text. The palette and font
 * helpers translate layout numbers into colours and fonts. The remaining methods fill layout item
 * names from round data, grids, the settings file and a round-count query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.UM00100;

namespace MiteVio.DRADEBEX.ClientUtilities.InformationBoardInterlocker
{
    /// <summary>
    /// 電光掲示盤の画面 (行の文字と、リッチテキストの色・フォント) を作るときの共通の処理。
    /// 送信 (MN01900 の CSousin) とプレビュー (MN01902) が使う。行と桁は 1 から。
    /// </summary>
    public static class InformationBoardText
    {
        /// <summary>
        /// 掲示盤の色 (レイアウトの色の番号の順): 黒 白 赤 赤紫 桃 青 水色 紺 緑 黄緑 黄 オリーブ 茶 橙 紫 薄紫 透明
        /// </summary>
        public static readonly Color[] Palette =
        {
            Color.Black, Color.White, Color.Red, Color.FromArgb(222, 49, 99), Color.Pink, Color.Blue, Color.SkyBlue, Color.Navy,
            Color.Green, Color.LightGreen, Color.Yellow, Color.Olive, Color.Brown, Color.Orange, Color.Purple, Color.Lavender,
            Color.Transparent
        };

        /// <summary>
        /// 書式の %% (最初の1つ) を値に置き換える。値が "$$" なら書式のまま、書式が空か %% がなければ値のまま
        /// </summary>
        public static string FormatStr(string format, string value)
        {
            // For example, format "第%%組" with value "2" gives "第2組". Only the first "%%" is
            // replaced, and "$$" keeps the format untouched.
            if (value == "$$")
            {
                return format;
            }
            int pos = format.IndexOf("%%");
            if (pos < 0)
            {
                return value;
            }
            return format.Substring(0, pos) + value + format.Substring(pos + 2);
        }

        /// <summary>
        /// 文字列の桁数 (半角の桁。Shift_JIS で 2 バイトの文字は 2 桁)。掲示盤の桁 (DenkoCol) とレイアウトの桁と幅はこの桁
        /// </summary>
        private static int Columns(string value)
        {
            // This Shift_JIS byte count is the column unit used by every width in this class.
            return Encoding.GetEncoding("shift_jis").GetByteCount(value);
        }

        /// <summary>
        /// 左から length 桁に収まる文字の数
        /// </summary>
        private static int CharsWithin(string value, int length)
        {
            int count = 0;
            // The count grows one character at a time while the prefix still fits, so a
            // double-byte character that would pass the limit is left out.
            while (count < value.Length && Columns(value.Substring(0, count + 1)) <= length)
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// 左から length 桁 (短ければそのまま。全角の文字の半分で切れる桁は空白)
        /// </summary>
        public static string StrLeft(string value, int length)
        {
            string left = value.Substring(0, CharsWithin(value, length));
            // For example, "あいう" at length 3 keeps only "あ" (2 columns) and pads one space, giving
            // exactly 3 columns. A string that already fits is returned unpadded, even if it is
            // shorter.
            return left == value ? value : left.PadRight(left.Length + length - Columns(left));
        }

        /// <summary>
        /// 右から length 桁 (短ければそのまま。全角の文字の半分で切れる桁は空白)
        /// </summary>
        public static string StrRight(string value, int length)
        {
            int start = value.Length;
            // The loop walks left from the end while the suffix still fits in length columns.
            while (start > 0 && Columns(value.Substring(start - 1)) <= length)
            {
                start--;
            }
            string right = value.Substring(start);
            return right == value ? value : right.PadLeft(right.Length + length - Columns(right));
        }

        /// <summary>
        /// 行 row の桁 col から文字を上書きする (行の桁数は変えない。はみ出す分と範囲の外の行は書かない)
        /// </summary>
        public static void ReplaceRichText(ref string[] lines, int row, int col, string text)
        {
            // Rows outside the array, and columns past the line's width, leave the lines
            // unchanged.
            if (row < 1 || row > lines.Length || col < 1 || col > Columns(lines[row - 1]))
            {
                return;
            }
            string line = lines[row - 1];
            string written = StrLeft(text, Columns(line) - col + 1);
            // For example, line "ABCDE", col 2, text "xy" gives left "A", written "xy", and the
            // right 2 columns "DE", producing "AxyDE". The total width stays the same.
            lines[row - 1] = StrLeft(line, col - 1) + written + StrRight(line, Columns(line) - col + 1 - Columns(written));
        }

        /// <summary>
        /// 行末の CR (と前後の CR) を除く
        /// </summary>
        public static string RemoveCR(string value)
        {
            // Every CR is removed, not just one at the end.
            return value.Replace("\r", string.Empty);
        }

        /// <summary>
        /// リッチテキストの各行の先頭の文字の位置
        /// </summary>
        public static ArrayList GetRichEditAllRowPos(RichTextBox rich)
        {
            ArrayList positions = new ArrayList();
            int start = 0;
            foreach (string line in rich.Text.Split('\n'))
            {
                // Each entry is the offset of a row's first character, and each row is followed by
                // one '\n'. Text "ab\ncd" gives 0 and 3.
                positions.Add(start);
                start += line.Length + 1;
            }
            return positions;
        }

        /// <summary>
        /// 行 row 全体の位置 (posX) と長さ (posY)
        /// </summary>
        public static void GetRichEditRowPos(ArrayList rowPositions, int row, ref int posX, ref int posY)
        {
            posX = (int)rowPositions[row - 1];
            // For row 1 of "ab\ncd", posX is 0 and posY is 3 - 1 - 0 = 2.
            posY = row < rowPositions.Count ? (int)rowPositions[row] - 1 - posX : 0;
        }

        /// <summary>
        /// 行 row の桁 col から幅 width 桁の文字の位置 (posX) と長さ (posY)。行の終わりで切る
        /// </summary>
        public static void GetRichEditStrPos(RichTextBox rich, ArrayList rowPositions, int row, int col, int width, ref int posX, ref int posY)
        {
            if (row < 1 || row > rowPositions.Count)
            {
                // An out-of-range row yields an empty span at the end of the text.
                posX = rich.TextLength;
                posY = 0;
                return;
            }
            int start = (int)rowPositions[row - 1];
            int end = row < rowPositions.Count ? (int)rowPositions[row] - 1 : rich.TextLength;
            string line = rich.Text.Substring(start, end - start);
            // col - 1 columns are skipped to find the start. A double-byte character that
            // straddles that column boundary is treated as lying past it.
            posX = start + CharsWithin(line, col - 1);
            // The length is counted in characters within width columns from posX, so the span
            // stops at the row's end.
            posY = CharsWithin(line.Substring(posX - start), width);
        }

        /// <summary>
        /// 色の番号 (Palette) の色。範囲の外は黒
        /// </summary>
        public static Color ToColor(int colour)
        {
            // Indices outside 0 to 16 fall back to black, index 0.
            return colour >= 0 && colour < Palette.Length ? Palette[colour] : Palette[0];
        }

        /// <summary>
        /// 色のパレットの番号 (パレットにない色は 0)
        /// </summary>
        public static int ToPaletteIndex(Color colour)
        {
            for (int i = 0; i < Palette.Length; i++)
            {
                // Colours are compared by ARGB value, and the first match wins. Any colour not in
                // the palette maps to 0, black.
                if (Palette[i].ToArgb() == colour.ToArgb())
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// 項目のフォント (名前が空なら MS UI Gothic、大きさが 0 以下なら 12)
        /// </summary>
        public static Font GetLayoutFont(float size, int style, string name)
        {
            // The style is cast straight to FontStyle flags, so bold is 1, italic 2, and they
            // combine.
            return new Font(string.IsNullOrEmpty(name) ? "MS UI Gothic" : name, size > 0 ? size : 12f, (FontStyle)style);
        }

        /// <summary>
        /// 項目名を書式に当てはめ、幅ちょうどに c で詰める (KOMOKU_ALIGN 0 は左寄せで左を残し、ほかは右寄せで右を残す)
        /// </summary>
        public static string GetKoumokumei(char c, TLayout p)
        {
            string stKoumokumei = FormatStr(p.KOMOKU_FMT, p.KOMOKUMEI);
            if (p.KOMOKU_ALIGN == 0)
            {
                // Padding counts characters, so "あい" at width 6 becomes "あい    " (8 columns) and
                // is then cut to "あい  ". Right alignment pads on the left and keeps the rightmost
                // columns instead.
                stKoumokumei = StrLeft(stKoumokumei.PadRight(p.KOMOKU_WIDTH, c), p.KOMOKU_WIDTH);
            }
            else
            {
                stKoumokumei = StrRight(stKoumokumei.PadLeft(p.KOMOKU_WIDTH, c), p.KOMOKU_WIDTH);
            }
            return stKoumokumei;
        }

        /// <summary>
        /// ラウンドの半角カナ名 (設定 [RoundTitleKana] の、競技のラウンド数のキーの、ラウンド順の名前。キーがなければ T)。
        /// 取れなければ空
        /// </summary>
        public static string GetRoundKanaName(int TAIKAINO, int KYOGINO, int SUBNO, int ROUNDNO)
        {
            string ret = string.Empty;
            try
            {
                SQL_SEL1129 sel1129 = new SQL_SEL1129(new SQL_SEL1129Parameters());
                sel1129.Parameters.TAIKAINO = TAIKAINO;
                sel1129.Parameters.KYOGINO = KYOGINO;
                sel1129.Parameters.SUBNO = SUBNO;
                DataAccessClient.Evaluate(sel1129);

                // COUNT is taken as the competition's number of rounds; with no row, or a COUNT of
                // 0, the result stays empty.
                if (sel1129.Items.Length > 0 && sel1129[0].COUNT > 0)
                {
                    string key = sel1129[0].COUNT.ToString();
                    PrivateProfileValueMap section = PrimaryGears.MissionSettings.GetSection("RoundTitleKana");
                    if (section.ContainsKey(key))
                    {
                        if (sel1129[0].COUNT < ROUNDNO)
                        {
                            // The value for the count key is a comma list. A round number beyond
                            // the count is shifted by 6 - COUNT: for COUNT 4 and ROUNDNO 5, the
                            // index is 5 - 2 - 1 = 2.
                            ret = section.GetValue(key).Value.Split(',')[ROUNDNO - (6 - sel1129[0].COUNT) - 1];
                        }
                        else
                        {
                            ret = section.GetValue(key).Value.Split(',')[ROUNDNO - 1];
                        }
                    }
                    else
                    {
                        // The "T" entry is used whenever the setting has no key for this round
                        // count.
                        ret = section.GetValue("T").Value;
                    }
                }
            }
            catch (Exception exp)
            {
                // Any failure, including an index outside the list, is logged and yields an empty
                // name.
                LogSender.SendTraceLog(TraceType.Error, "ラウンドカナ名取得時にエラーが発生しました。\r\n" + exp.Message);
            }
            return ret;
        }

        /// <summary>
        /// 歴代記録の一覧 (rekidaiGrids のどれか) なら、設定 [DenkoDispSetup] RekidaiComment に並ぶコメント略称 (SYUBETU の列) の行だけをその順に並べた一覧を返す。
        /// ほかの一覧と、該当する行がないときは元の一覧
        /// </summary>
        public static DataGridView UpdateRekidaiIniSetting(DataGridView tblOrgRekidai, params DataGridView[] rekidaiGrids)
        {
            DataGridView wkDtgrid = new DataGridView();
            try
            {
                // The grid is matched by reference against the listed grids.
                if (Array.IndexOf(rekidaiGrids, tblOrgRekidai) >= 0)
                {
                    string[] syubetu = PrimaryGears.MissionSettings.GetValue("DenkoDispSetup", "RekidaiComment").Split(',');
                    // Turning off the new-row placeholder keeps Rows.Count equal to the number of
                    // copied rows, which the check below relies on.
                    wkDtgrid.AllowUserToAddRows = false;
                    foreach (DataGridViewColumn col in tblOrgRekidai.Columns)
                    {
                        wkDtgrid.Columns.Add((DataGridViewColumn)col.Clone());
                    }
                    foreach (string code in syubetu)
                    {
                        foreach (DataGridViewRow rk in tblOrgRekidai.Rows)
                        {
                            // Only the first row whose SYUBETU text equals the code is copied, so
                            // the setting's order decides the output order.
                            if (code == Convert.ToString(rk.Cells["SYUBETU"].Value))
                            {
                                int add = wkDtgrid.Rows.Add();
                                for (int j = 0; j < rk.Cells.Count; j++)
                                {
                                    wkDtgrid.Rows[add].Cells[j].Value = rk.Cells[j].Value;
                                }
                                break;
                            }
                        }
                    }
                    // When no code matched, the original grid is returned.
                    if (wkDtgrid.Rows.Count > 0)
                    {
                        return wkDtgrid;
                    }
                }
                return tblOrgRekidai;
            }
            catch (Exception exp)
            {
                // A missing SYUBETU column or a settings failure also falls back to the original
                // grid.
                LogSender.SendTraceLog(TraceType.Error, "歴代記録のINIファイルからの取得でエラーが発生しました。\r\n" + exp.Message);
                return tblOrgRekidai;
            }
        }

        /// <summary>
        /// 競技一覧 (種別 17) の見出しの値: 日付、種目 (1 トラック、2 フィールド、ほかは空)、性別 (1 男子、2 女子、ほかは空)
        /// </summary>
        public static string[] TimeTableValues(DateTime day, int syumoku, int seibetu)
        {
            // The switch values match the comment above: 1 and 2 map to names, and any other value
            // gives an empty string.
            return new[]
            {
                day.ToString("yyyy/MM/dd"),
                syumoku == 1 ? "トラック" : syumoku == 2 ? "フィールド" : string.Empty,
                seibetu == 1 ? "男子" : seibetu == 2 ? "女子" : string.Empty
            };
        }

        /// <summary>
        /// レイアウトの見出しの1行の項目に表示する値を項目名 (KOMOKUMEI) に入れる。値のない項目は項目名のまま。
        /// 競技 (1xx): 101 競技名 (混成は内訳の種目名も)、102 ラウンド名、103 組、104 着取+α、106 通過記録 (数値。記録の形にする)。
        /// 混成 (4xx)・対抗戦 (7xx)・コンディション (9xx)・タイムレース集計 (12xx): 一覧 headerGrid の現在の行の列 (xx01 が列 0)。
        /// 競技一覧 (10xx): timeTableValues (1001 が 0 番目: 日付、種目、性別)
        /// </summary>
        public static void SetHeaderValues(TtblLayout layout, ViewRoundData round, string selectedGroup, DataGridView headerGrid, string[] timeTableValues)
        {
            for (int i = 0; i < layout.Count; i++)
            {
                TLayout item = layout.Get(i);
                // KOMOKUNO 104 gives range 1 and index 3, and 1203 gives range 12 and index 2.
                int range = item.KOMOKUNO / 100;
                int index = item.KOMOKUNO % 100 - 1;
                string value = null;
                if (range == 1 && round != null)
                {
                    string[] values =
                    {
                        round.KYOGIMEI + (round.IsMixedEvent ? " " + round.SUBMEI : string.Empty),
                        round.ROUNDMEI,
                        selectedGroup,
                        round.TYAKUDORI != 0 || round.PLUS != 0 ? round.TYAKUDORI + "+" + round.PLUS : string.Empty,
                        null,
                        round.TUKAKIROKU > 0 ? round.TUKAKIROKU.ToString() : string.Empty
                    };
                    // Index 4 (item 105) is null, so that item keeps its name.
                    value = index >= 0 && index < values.Length ? values[index] : null;
                }
                else if ((range == 4 || range == 7 || range == 9 || range == 12) && headerGrid != null && headerGrid.CurrentRow != null)
                {
                    // A column number past the grid's column count leaves the name unchanged.
                    value = index >= 0 && index < headerGrid.ColumnCount ? Convert.ToString(headerGrid.CurrentRow.Cells[index].Value) : null;
                }
                else if (range == 10 && timeTableValues != null)
                {
                    // Item 1001 reads index 0 (the date), 1002 the event type, and 1003 the sex.
                    value = index >= 0 && index < timeTableValues.Length ? timeTableValues[index] : null;
                }
                if (value != null)
                {
                    // A null value means no value for this item, so KOMOKUMEI is kept. An empty
                    // string still replaces it.
                    item.KOMOKUMEI = value;
                }
            }
        }
    }
}
