/*
 * Builds the text frames for an electric display board from either a RichTextBox or plain lines
 * plus per-character palette indices, and hands the frame list to BoardTransmitter. The
 * RichTextBox path reads each character's colour by selecting it in turn and maps it through
 * InformationBoardText.ToPaletteIndex. It then calls the line-based ScreenFrames. That method
 * emits frames for every board row from 1 to DenkoRow, padding or cutting each row to DenkoCol
 * Shift_JIS bytes. Clear passes no lines and no colours, so only blank text frames are produced.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities.Transmission;
using MiteVio.DRADEBEX.UM00100;

namespace MiteVio.DRADEBEX.ClientUtilities.InformationBoardInterlocker
{
    /// <summary>
    /// 電光掲示盤の画面を電文にして送る。行 (1 から DenkoRow) ごとに電文を作る:
    /// 文字 "行番号2桁 + 文字 (Shift_JIS で DenkoCol バイトに詰める)"、
    /// 色 "行番号2桁 + TAB + 色 (パレットの番号を 1 桁の 32 進で、文字のバイトごと)"、
    /// 下線 (下線ありのとき) "行番号2桁 + '_' + 色"。消去は空白の行の文字の電文だけ。
    /// </summary>
    public static class InformationBoard
    {
        /// <summary>
        /// There are 32 digits, one per palette index, so the 17 Palette entries all have a digit.
        /// </summary>
        private const string ColourDigits = "0123456789ABCDEFGHIJKLMNOPQRSTUV";

        /// <summary>
        /// リッチテキストの文字と色を掲示盤へ送る (下線: ulFlag が 0 以外なら ulLine 行に ulColor の色)
        /// </summary>
        public static void Send(TDenko denko, RichTextBox rich, int ulFlag, int ulLine, int ulColor)
        {
            BoardTransmitter.Send(denko, ScreenFrames(denko, rich, ulFlag, ulLine, ulColor));
        }

        /// <summary>
        /// 掲示盤を消す (全部の行を空白にする)
        /// </summary>
        public static void Clear(TDenko denko)
        {
            // The colours array is null, so ScreenFrames adds no colour frames, only blank text
            // rows.
            BoardTransmitter.Send(denko, ScreenFrames(denko, new string[0], null, 0, 0, 0));
        }

        /// <summary>
        /// リッチテキストの画面の電文
        /// </summary>
        public static List<string> ScreenFrames(TDenko denko, RichTextBox rich, int ulFlag, int ulLine, int ulColor)
        {
            string text = rich.Text;
            string[] lines = text.Split('\n');
            int[][] colours = new int[lines.Length][];
            int start = 0;
            for (int row = 0; row < lines.Length; row++)
            {
                colours[row] = new int[lines[row].Length];
                for (int i = 0; i < lines[row].Length; i++)
                {
                    // Each character is selected in turn to read its SelectionColor, so the box's
                    // selection changes during the scan.
                    rich.Select(start + i, 1);
                    colours[row][i] = InformationBoardText.ToPaletteIndex(rich.SelectionColor);
                }
                // The +1 counts the '\n' that Split removed, keeping start aligned with offsets in
                // rich.Text.
                start += lines[row].Length + 1;
            }
            // The selection is collapsed to the start once every colour is read.
            rich.Select(0, 0);
            return ScreenFrames(denko, lines, colours, ulFlag, ulLine, ulColor);
        }

        /// <summary>
        /// 行の文字 (と文字ごとの色、なければ null) の画面の電文
        /// </summary>
        public static List<string> ScreenFrames(TDenko denko, string[] lines, int[][] colours, int ulFlag, int ulLine, int ulColor)
        {
            Encoding encoding = Encoding.GetEncoding("shift_jis");
            List<string> frames = new List<string>();
            for (int row = 0; row < denko.DenkoRow; row++)
            {
                string number = (row + 1).ToString("00");
                StringBuilder line = new StringBuilder();
                StringBuilder colour = new StringBuilder();
                int bytes = 0;
                string source = row < lines.Length ? lines[row].TrimEnd('\r') : string.Empty;
                for (int i = 0; i < source.Length; i++)
                {
                    // The width of each character is measured alone: 1 for half-width characters,
                    // 2 for double-byte Shift_JIS characters. A character that would pass DenkoCol
                    // is left out along with everything after it.
                    int width = encoding.GetByteCount(source.Substring(i, 1));
                    if (bytes + width > denko.DenkoCol)
                    {
                        break;
                    }
                    line.Append(source[i]);
                    int index = colours != null && row < colours.Length && i < colours[row].Length ? colours[row][i] : 0;
                    // The colour digit is repeated once per byte, so the colour string stays
                    // byte-aligned with the text. With DenkoCol 4, "A" in white followed by "漢" in
                    // blue fills 3 bytes, giving colour "155" before padding.
                    colour.Append(ColourDigits[index], width);
                    bytes += width;
                }
                // Padding fills the row to DenkoCol bytes. In that example, one space and one '0'
                // are added, giving "01A漢 " and "01\t1550".
                line.Append(' ', denko.DenkoCol - bytes);
                colour.Append('0', denko.DenkoCol - bytes);
                frames.Add(number + line);
                if (colours != null)
                {
                    frames.Add(number + "\t" + colour);
                }
                if (ulFlag != 0 && row + 1 == ulLine)
                {
                    // ulColor indexes ColourDigits directly, so it must be between 0 and 31.
                    frames.Add(number + "_" + ColourDigits[ulColor]);
                }
            }
            return frames;
        }
    }
}
