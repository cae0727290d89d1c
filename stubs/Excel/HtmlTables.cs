// Stand-in for Microsoft Excel built on NPOI: this program's own code, not Microsoft's.
// xlHtml で保存するときの HTML: 表示しているシートごとに、セルの表示文字列の表を 1 つ。

using System.Collections.Generic;
using System.Globalization;
using System.Text;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// ブックを HTML の表にする (印刷範囲、なければ使っている範囲。隠した行・列は除き、結合は rowspan/colspan)
    /// </summary>
    internal static class HtmlTables
    {
        /// <summary>
        /// Excel saves an HTML page that keeps fonts, colours and column widths, and puts each
        /// sheet of a book with several sheets into its own page in a supporting folder. This stub
        /// instead writes a single page that holds only the displayed text of each visible sheet,
        /// as plain bordered tables with no formatting.
        /// </summary>
        internal static string Build(Workbook book)
        {
            DataFormatter formatter = new DataFormatter(CultureInfo.CurrentCulture);
            formatter.UseCachedValuesForFormulaCells = true;

            StringBuilder html = new StringBuilder();
            html.AppendLine("<!DOCTYPE html>");
            html.AppendLine("<html>");
            html.AppendLine("<head>");
            html.AppendLine("<meta charset=\"utf-8\">");
            html.AppendLine("<title>" + Encode(book.Name) + "</title>");
            html.AppendLine("</head>");
            html.AppendLine("<body>");
            for (int i = 0; i < book.Npoi.NumberOfSheets; i++)
            {
                if (!book.Npoi.IsSheetHidden(i))
                {
                    AppendTable(html, book.Wrap(book.Npoi.GetSheetAt(i)), formatter);
                }
            }
            html.AppendLine("</body>");
            html.AppendLine("</html>");
            return html.ToString();
        }

        /// <summary>
        /// HTML の特別な文字だけを書き換える (日本語はそのまま UTF-8 で書く)
        /// </summary>
        private static string Encode(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        private static void AppendTable(StringBuilder html, Worksheet ws, DataFormatter formatter)
        {
            html.AppendLine("<table border=\"1\">");
            html.AppendLine("<caption>" + Encode(ws.Name) + "</caption>");
            int[] area = Pagination.PrintedArea(ws);
            if (area != null)
            {
                List<int> rows = new List<int>();
                for (int r = area[0]; r <= area[2]; r++)
                {
                    if (ws.RowHeightPoints(r) > 0)
                    {
                        rows.Add(r);
                    }
                }
                List<int> columns = new List<int>();
                for (int c = area[1]; c <= area[3]; c++)
                {
                    if (!ws.Sheet.IsColumnHidden(c - 1))
                    {
                        columns.Add(c);
                    }
                }
                List<CellRangeAddress> merged = ws.Sheet.MergedRegions;
                foreach (int r in rows)
                {
                    html.Append("<tr>");
                    foreach (int c in columns)
                    {
                        CellRangeAddress region = merged.Find(m => m.IsInRange(r - 1, c - 1));
                        string span = string.Empty;
                        if (region != null)
                        {
                            // Only the first shown cell of a merged area writes a cell, spanning the shown rows and columns.
                            int firstRow = rows.Find(x => x - 1 >= region.FirstRow && x - 1 <= region.LastRow);
                            int firstColumn = columns.Find(x => x - 1 >= region.FirstColumn && x - 1 <= region.LastColumn);
                            if (r != firstRow || c != firstColumn)
                            {
                                continue;
                            }
                            int rowSpan = rows.FindAll(x => x - 1 >= region.FirstRow && x - 1 <= region.LastRow).Count;
                            int columnSpan = columns.FindAll(x => x - 1 >= region.FirstColumn && x - 1 <= region.LastColumn).Count;
                            span = (rowSpan > 1 ? " rowspan=\"" + rowSpan + "\"" : string.Empty)
                                   + (columnSpan > 1 ? " colspan=\"" + columnSpan + "\"" : string.Empty);
                        }
                        ICell cell = ws.GetCell(r, c, false);
                        string text = cell == null ? string.Empty : formatter.FormatCellValue(cell);
                        html.Append("<td" + span + ">" + Encode(text).Replace("\n", "<br>") + "</td>");
                    }
                    html.AppendLine("</tr>");
                }
            }
            html.AppendLine("</table>");
        }
    }
}
