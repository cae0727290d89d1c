// Stand-in for Microsoft Excel built on NPOI: this program's own code, not Microsoft's.
// 改ページの位置。Excel はプリンターに合わせて自動の改ページを入れるので、その代わりに用紙・向き・余白・
// 倍率 (またはページに合わせる指定)・印刷タイトル・行の高さと列の幅から、ページの始まる行と列を計算する。

using System;
using System.Collections.Generic;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// 印刷範囲 (なければ使っている範囲) のページの始まり (手動と自動の改ページ)
    /// </summary>
    internal static class Pagination
    {
        /// <summary>
        /// 上に改ページがある行 (1 から。上から順)
        /// </summary>
        internal static List<int> RowPageStarts(Worksheet ws)
        {
            return PageStarts(ws, true);
        }

        /// <summary>
        /// 左に改ページがある列 (1 から。左から順)
        /// </summary>
        internal static List<int> ColumnPageStarts(Worksheet ws)
        {
            return PageStarts(ws, false);
        }

        /// <summary>
        /// 印刷範囲 (なければ使っている範囲。何もなければ null)
        /// </summary>
        internal static int[] PrintedArea(Worksheet ws)
        {
            string area = ws.Book.Npoi.GetPrintArea(ws.Index);
            if (!string.IsNullOrEmpty(area))
            {
                return A1Address.Parse(area);
            }
            int lastRow = ws.LastRow;
            int lastColumn = ws.LastColumn;
            return lastRow == 0 || lastColumn == 0 ? null : new int[] { ws.Sheet.FirstRowNum + 1, 1, lastRow, lastColumn };
        }

        private static List<int> PageStarts(Worksheet ws, bool rows)
        {
            List<int> starts = new List<int>();
            int[] area = PrintedArea(ws);
            if (area == null)
            {
                return starts;
            }

            ISheet sheet = ws.Sheet;
            IPrintSetup setup = sheet.PrintSetup;
            // Paper sizes missing from this short table count as A4, and the printable area is
            // just the paper minus the margins. Excel instead takes page metrics from the printer
            // driver, so its automatic breaks can fall on rows or columns other than the ones
            // computed here.
            double[] paper = PaperPoints(setup.PaperSize);
            double paperWidth = setup.Landscape ? paper[1] : paper[0];
            double paperHeight = setup.Landscape ? paper[0] : paper[1];
            double printableWidth = paperWidth - (sheet.GetMargin(MarginType.LeftMargin) + sheet.GetMargin(MarginType.RightMargin)) * 72;
            double printableHeight = paperHeight - (sheet.GetMargin(MarginType.TopMargin) + sheet.GetMargin(MarginType.BottomMargin)) * 72;
            double scale = Scale(ws, area, printableWidth, printableHeight) / 100.0;
            double limit = (rows ? printableHeight : printableWidth) / scale;

            int first = rows ? area[0] : area[1];
            int last = rows ? area[2] : area[3];
            CellRangeAddress titles = rows ? sheet.RepeatingRows : sheet.RepeatingColumns;
            double titleSize = 0;
            int titleLast = 0;
            if (titles != null)
            {
                int titleFirst = (rows ? titles.FirstRow : titles.FirstColumn) + 1;
                titleLast = (rows ? titles.LastRow : titles.LastColumn) + 1;
                titleSize = Sum(ws, rows, titleFirst, titleLast);
            }

            double used = 0;
            int pageStart = first;
            for (int i = first; i <= last; i++)
            {
                double size = rows ? ws.RowHeightPoints(i) : ws.ColumnWidthPoints(i);
                bool manual = i > first && (rows ? sheet.IsRowBroken(i - 1) : sheet.IsColumnBroken(i - 1));
                if (manual || (i > pageStart && used + size > limit))
                {
                    starts.Add(i);
                    pageStart = i;
                    // Printed titles repeat at the top (left) of every page that starts after them.
                    used = i > titleLast ? titleSize : 0;
                }
                used += size;
            }
            return starts;
        }

        /// <summary>
        /// 印刷の倍率 (%)。ページに合わせる指定なら、指定のページ数に収まる倍率 (100 まで、10 以上)
        /// </summary>
        private static double Scale(Worksheet ws, int[] area, double printableWidth, double printableHeight)
        {
            IPrintSetup setup = ws.Sheet.PrintSetup;
            if (!ws.Sheet.FitToPage)
            {
                return setup.Scale > 0 ? setup.Scale : 100;
            }
            double scale = 100;
            double width = Sum(ws, false, area[1], area[3]);
            double height = Sum(ws, true, area[0], area[2]);
            if (setup.FitWidth > 0 && width > 0)
            {
                scale = Math.Min(scale, printableWidth * setup.FitWidth / width * 100);
            }
            if (setup.FitHeight > 0 && height > 0)
            {
                scale = Math.Min(scale, printableHeight * setup.FitHeight / height * 100);
            }
            return Math.Max(10, Math.Floor(scale));
        }

        private static double Sum(Worksheet ws, bool rows, int first, int last)
        {
            double sum = 0;
            for (int i = first; i <= last; i++)
            {
                sum += rows ? ws.RowHeightPoints(i) : ws.ColumnWidthPoints(i);
            }
            return sum;
        }

        /// <summary>
        /// 用紙の幅と高さ (ポイント、縦置き)。分からない用紙は A4
        /// </summary>
        private static double[] PaperPoints(short paperSize)
        {
            switch (paperSize)
            {
                case 1: return new double[] { 612, 792 };     // Letter
                case 5: return new double[] { 612, 1008 };    // Legal
                case 8: return new double[] { 842, 1191 };    // A3
                case 11: return new double[] { 420, 595 };    // A5
                case 12: return new double[] { 729, 1032 };   // B4 (JIS)
                case 13: return new double[] { 516, 729 };    // B5 (JIS)
                default: return new double[] { 595, 842 };    // A4
            }
        }
    }
}
