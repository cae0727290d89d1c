// Stand-in for Microsoft Excel built on NPOI: this program's own code, not Microsoft's.
// 行・列・セルの挿入と削除 (後ろのセルを本当にずらす)、範囲のコピー。結合セルと手動の改ページも一緒にずらす。

using System;
using System.Collections.Generic;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// セルを動かす操作 (行・列の番号は 1 から)
    /// </summary>
    internal static class CellMover
    {
        /// <summary>
        /// row の位置に count 行を挿入する。新しい行は上の行と同じ書式・高さになる
        /// </summary>
        internal static void InsertRows(Worksheet ws, int row, int count)
        {
            ISheet sheet = ws.Sheet;
            int last = ws.LastRow;
            if (last >= row)
            {
                // Rows pushed below the last sheet row are dropped without notice. Excel refuses
                // an insert that would push non-empty cells off the end of the worksheet.
                MoveRows(ws, row, last, count);
            }
            Func<CellRangeAddress, CellRangeAddress> map = m => m.LastRow < row - 1 ? m : Shifted(m, row - 1, count, true);
            RemapMerged(sheet, map);
            RemapPrintRanges(ws, true, map);
            RemapBreaks(sheet, true, b => b >= row - 1 ? b + count : b);

            IRow above = row > 1 ? sheet.GetRow(row - 2) : null;
            if (above == null)
            {
                return;
            }
            for (int r = row; r < row + count && r <= Worksheet.MaxRows; r++)
            {
                IRow inserted = sheet.GetRow(r - 1) ?? sheet.CreateRow(r - 1);
                if (HasOwnHeight(above))
                {
                    inserted.Height = above.Height;
                }
                if (above.IsFormatted)
                {
                    inserted.RowStyle = above.RowStyle;
                }
                foreach (ICell cell in above.Cells)
                {
                    (inserted.GetCell(cell.ColumnIndex) ?? inserted.CreateCell(cell.ColumnIndex)).CellStyle = cell.CellStyle;
                }
            }
        }

        /// <summary>
        /// first..last 行を削除して下の行を詰める
        /// </summary>
        internal static void DeleteRows(Worksheet ws, int first, int last)
        {
            ISheet sheet = ws.Sheet;
            int count = last - first + 1;
            int lastRow = ws.LastRow;
            for (int r = first; r <= last; r++)
            {
                IRow row = sheet.GetRow(r - 1);
                if (row != null)
                {
                    sheet.RemoveRow(row);
                }
            }
            if (lastRow > last)
            {
                MoveRows(ws, last + 1, lastRow, -count);
            }
            Func<CellRangeAddress, CellRangeAddress> map = m => Deleted(m, first - 1, last - 1, true);
            RemapMerged(sheet, map);
            RemapPrintRanges(ws, true, map);
            RemapBreaks(sheet, true, b => b < first - 1 ? b : (b > last - 1 ? b - count : -1));
        }

        /// <summary>
        /// column の位置に count 列を挿入する。新しい列は左の列と同じ書式・幅になる
        /// </summary>
        internal static void InsertColumns(Worksheet ws, int column, int count)
        {
            ISheet sheet = ws.Sheet;
            int lastColumn = ws.LastColumn;
            if (lastColumn >= column)
            {
                MoveCells(ws, 1, ws.LastRow, column, lastColumn, 0, count);
            }
            List<ColumnCopy> columns = TakeColumns(sheet, column, Worksheet.MaxColumns);
            foreach (ColumnCopy copy in columns)
            {
                copy.Put(sheet, copy.Column + count, null);
            }
            ColumnCopy left = column > 1 ? ColumnCopy.Take(sheet, column - 1) : BlankColumn(sheet);
            for (int c = column; c < column + count && c <= Worksheet.MaxColumns; c++)
            {
                left.Put(sheet, c, null);
                foreach (IRow row in Rows(sheet))
                {
                    ICell cell = column > 1 ? row.GetCell(column - 2) : null;
                    if (cell != null)
                    {
                        (row.GetCell(c - 1) ?? row.CreateCell(c - 1)).CellStyle = cell.CellStyle;
                    }
                }
            }
            Func<CellRangeAddress, CellRangeAddress> map = m => m.LastColumn < column - 1 ? m : Shifted(m, column - 1, count, false);
            RemapMerged(sheet, map);
            RemapPrintRanges(ws, false, map);
            RemapBreaks(sheet, false, b => b >= column - 1 ? b + count : b);
        }

        /// <summary>
        /// first..last 列を削除して右の列を詰める
        /// </summary>
        internal static void DeleteColumns(Worksheet ws, int first, int last)
        {
            ISheet sheet = ws.Sheet;
            int count = last - first + 1;
            int lastColumn = ws.LastColumn;
            RemoveCells(ws, 1, first, ws.LastRow, last);
            if (lastColumn > last)
            {
                MoveCells(ws, 1, ws.LastRow, last + 1, lastColumn, 0, -count);
            }
            List<ColumnCopy> columns = TakeColumns(sheet, last + 1, Worksheet.MaxColumns);
            ColumnCopy blank = BlankColumn(sheet);
            for (int c = Worksheet.MaxColumns - count + 1; c <= Worksheet.MaxColumns; c++)
            {
                blank.Put(sheet, c, null);
            }
            foreach (ColumnCopy copy in columns)
            {
                copy.Put(sheet, copy.Column - count, null);
            }
            Func<CellRangeAddress, CellRangeAddress> map = m => Deleted(m, first - 1, last - 1, false);
            RemapMerged(sheet, map);
            RemapPrintRanges(ws, false, map);
            RemapBreaks(sheet, false, b => b < first - 1 ? b : (b > last - 1 ? b - count : -1));
        }

        /// <summary>
        /// r1..r2 × c1..c2 の場所を空けるため、下 (down) か右にセルをずらす
        /// </summary>
        internal static void InsertCells(Worksheet ws, int r1, int c1, int r2, int c2, bool down)
        {
            if (down)
            {
                int count = r2 - r1 + 1;
                MoveCells(ws, r1, Math.Max(r1, ws.LastRow), c1, c2, count, 0);
                RemapMerged(ws.Sheet, m => m.FirstColumn >= c1 - 1 && m.LastColumn <= c2 - 1 && m.FirstRow >= r1 - 1 ? Shifted(m, r1 - 1, count, true) : m);
            }
            else
            {
                int count = c2 - c1 + 1;
                MoveCells(ws, r1, r2, c1, Math.Max(c1, ws.LastColumn), 0, count);
                RemapMerged(ws.Sheet, m => m.FirstRow >= r1 - 1 && m.LastRow <= r2 - 1 && m.FirstColumn >= c1 - 1 ? Shifted(m, c1 - 1, count, false) : m);
            }
        }

        /// <summary>
        /// r1..r2 × c1..c2 のセルを削除して、下のセルを上へ (up) か右のセルを左へ詰める
        /// </summary>
        internal static void DeleteCells(Worksheet ws, int r1, int c1, int r2, int c2, bool up)
        {
            // Merged areas that only partly overlap the deleted cells are unmerged here. Excel
            // refuses to change part of a merged cell.
            RemoveMerged(ws, r1, c1, r2, c2);
            RemoveCells(ws, r1, c1, r2, c2);
            if (up)
            {
                int count = r2 - r1 + 1;
                MoveCells(ws, r2 + 1, Math.Max(r2 + 1, ws.LastRow), c1, c2, -count, 0);
                RemapMerged(ws.Sheet, m => m.FirstColumn >= c1 - 1 && m.LastColumn <= c2 - 1 && m.FirstRow > r2 - 1 ? Shifted(m, r2, -count, true) : m);
            }
            else
            {
                int count = c2 - c1 + 1;
                MoveCells(ws, r1, r2, c2 + 1, Math.Max(c2 + 1, ws.LastColumn), 0, -count);
                RemapMerged(ws.Sheet, m => m.FirstRow >= r1 - 1 && m.LastRow <= r2 - 1 && m.FirstColumn > c2 - 1 ? Shifted(m, c2, -count, false) : m);
            }
        }

        /// <summary>
        /// source の値・書式・結合 (行全体なら行の高さ、列全体なら列の幅も) を destination の (row, column) からに写す。
        /// 別のブックからなら書式もこのブックに写す
        /// </summary>
        internal static void Copy(Range source, Worksheet destination, int row, int column)
        {
            Worksheet from = source.Worksheet;
            int r2 = Math.Min(source.R2, Math.Max(from.LastRow, source.R1));
            int c2 = Math.Min(source.C2, Math.Max(from.LastColumn, source.C1));
            int rowOffset = row - source.R1;
            int columnOffset = column - source.C1;
            IWorkbook sourceBook = from.Book.Npoi;

            List<CellCopy> cells = new List<CellCopy>();
            foreach (ICell cell in new Range(from, source.R1, source.C1, r2, c2, Range.Kind.Cells).ExistingCells())
            {
                // Only value, formula, style, merges and row or column size are carried over. A
                // normal Excel paste also brings cell comments and data validation.
                cells.Add(CellCopy.Take(cell));
            }
            List<CellRangeAddress> merged = from.Sheet.MergedRegions.FindAll(
                m => m.FirstRow >= source.R1 - 1 && m.LastRow <= r2 - 1 && m.FirstColumn >= source.C1 - 1 && m.LastColumn <= c2 - 1);
            List<RowCopy> rows = new List<RowCopy>();
            if (source.IsRowAxis)
            {
                for (int r = source.R1; r <= r2; r++)
                {
                    IRow sourceRow = from.Sheet.GetRow(r - 1);
                    if (sourceRow != null)
                    {
                        rows.Add(RowCopy.Take(sourceRow));
                    }
                }
            }
            List<ColumnCopy> columns = source.IsColumnAxis ? TakeColumns(from.Sheet, source.C1, c2) : new List<ColumnCopy>();

            // Pasting replaces everything in the destination, whole rows (columns) when whole rows (columns) are copied.
            int clearR1 = source.IsColumnAxis ? 1 : row;
            int clearR2 = source.IsColumnAxis ? Worksheet.MaxRows : Math.Min(Worksheet.MaxRows, row + r2 - source.R1);
            int clearC1 = source.IsRowAxis ? 1 : column;
            int clearC2 = source.IsRowAxis ? Worksheet.MaxColumns : Math.Min(Worksheet.MaxColumns, column + c2 - source.C1);
            RemoveMerged(destination, clearR1, clearC1, clearR2, clearC2);
            RemoveCells(destination, clearR1, clearC1, clearR2, clearC2);

            foreach (RowCopy copy in rows)
            {
                IRow target = Row(destination.Sheet, copy.Row + rowOffset);
                if (target != null)
                {
                    copy.PutProperties(target, destination.Book.Styles, sourceBook);
                }
            }
            foreach (ColumnCopy copy in columns)
            {
                copy.Put(destination.Sheet, copy.Column + columnOffset, style => destination.Book.Styles.Import(style, sourceBook));
            }
            foreach (CellCopy copy in cells)
            {
                // Formulas are pasted with their text unchanged, so relative references are not
                // shifted by the paste offset as Excel would shift them.
                copy.Put(destination, copy.Row + rowOffset, copy.Column + columnOffset, sourceBook);
            }
            foreach (CellRangeAddress m in merged)
            {
                if (m.LastRow + rowOffset < Worksheet.MaxRows && m.LastColumn + columnOffset < Worksheet.MaxColumns)
                {
                    destination.Sheet.AddMergedRegionUnsafe(new CellRangeAddress(m.FirstRow + rowOffset, m.LastRow + rowOffset,
                                                                                 m.FirstColumn + columnOffset, m.LastColumn + columnOffset));
                }
            }
        }

        /// <summary>
        /// r1..r2 × c1..c2 に掛かる結合をすべて解く
        /// </summary>
        internal static void RemoveMerged(Worksheet ws, int r1, int c1, int r2, int c2)
        {
            RemapMerged(ws.Sheet, m => m.LastRow < r1 - 1 || m.FirstRow > r2 - 1 || m.LastColumn < c1 - 1 || m.FirstColumn > c2 - 1 ? m : null);
        }

        /// <summary>
        /// Moved formulas keep their text, and formulas elsewhere that point at moved cells are not
        /// rewritten. Excel adjusts such references whenever rows, columns or cells are inserted or
        /// deleted.
        /// </summary>
        private static void MoveRows(Worksheet ws, int first, int last, int delta)
        {
            ISheet sheet = ws.Sheet;
            List<RowCopy> rows = new List<RowCopy>();
            for (int r = first; r <= last; r++)
            {
                IRow row = sheet.GetRow(r - 1);
                if (row != null)
                {
                    rows.Add(RowCopy.Take(row));
                    sheet.RemoveRow(row);
                }
            }
            foreach (RowCopy copy in rows)
            {
                IRow target = Row(sheet, copy.Row + delta);
                if (target == null)
                {
                    continue;
                }
                copy.PutProperties(target, ws.Book.Styles, ws.Book.Npoi);
                foreach (CellCopy cell in copy.Cells)
                {
                    cell.Put(ws, copy.Row + delta, cell.Column, ws.Book.Npoi);
                }
            }
        }

        private static void MoveCells(Worksheet ws, int r1, int r2, int c1, int c2, int rowDelta, int columnDelta)
        {
            List<CellCopy> cells = new List<CellCopy>();
            foreach (ICell cell in new Range(ws, r1, c1, r2, c2, Range.Kind.Cells).ExistingCells())
            {
                cells.Add(CellCopy.Take(cell));
                cell.Row.RemoveCell(cell);
            }
            foreach (CellCopy copy in cells)
            {
                int r = copy.Row + rowDelta;
                int c = copy.Column + columnDelta;
                // Cells that would land outside the sheet are discarded, where Excel would refuse
                // the shift instead.
                if (r >= 1 && r <= Worksheet.MaxRows && c >= 1 && c <= Worksheet.MaxColumns)
                {
                    copy.Put(ws, r, c, ws.Book.Npoi);
                }
            }
        }

        private static void RemoveCells(Worksheet ws, int r1, int c1, int r2, int c2)
        {
            if (r2 < r1 || c2 < c1)
            {
                return;
            }
            foreach (ICell cell in new Range(ws, r1, c1, r2, c2, Range.Kind.Cells).ExistingCells())
            {
                cell.Row.RemoveCell(cell);
            }
        }

        private static IRow Row(ISheet sheet, int row)
        {
            if (row < 1 || row > Worksheet.MaxRows)
            {
                return null;
            }
            return sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1);
        }

        private static IEnumerable<IRow> Rows(ISheet sheet)
        {
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row != null)
                {
                    yield return row;
                }
            }
        }

        /// <summary>
        /// 行が既定と違う高さか (NPOI の HSSFRow は HasCustomHeight を実装していない)
        /// </summary>
        private static bool HasOwnHeight(IRow row)
        {
            return row.Height != row.Sheet.DefaultRowHeight;
        }

        private static ColumnCopy BlankColumn(ISheet sheet)
        {
            return new ColumnCopy(0, sheet.DefaultColumnWidth * 256, false, null);
        }

        private static List<ColumnCopy> TakeColumns(ISheet sheet, int first, int last)
        {
            List<ColumnCopy> columns = new List<ColumnCopy>();
            for (int c = first; c <= last; c++)
            {
                columns.Add(ColumnCopy.Take(sheet, c));
            }
            return columns;
        }

        /// <summary>
        /// 0 から数えて at 以降を count だけずらす (at をまたぐ結合は広げる / 狭める)
        /// </summary>
        private static CellRangeAddress Shifted(CellRangeAddress m, int at, int count, bool rows)
        {
            int first = rows ? m.FirstRow : m.FirstColumn;
            int last = rows ? m.LastRow : m.LastColumn;
            int max = (rows ? Worksheet.MaxRows : Worksheet.MaxColumns) - 1;
            if (first >= at)
            {
                first += count;
            }
            last = Math.Min(max, last + count);
            if (first > max || last < first)
            {
                return null;
            }
            return rows
                ? new CellRangeAddress(first, last, m.FirstColumn, m.LastColumn)
                : new CellRangeAddress(m.FirstRow, m.LastRow, first, last);
        }

        /// <summary>
        /// 0 から数えて from..to を削除したあとの結合 (すべて削除されたら null)
        /// </summary>
        private static CellRangeAddress Deleted(CellRangeAddress m, int from, int to, bool rows)
        {
            int count = to - from + 1;
            int first = rows ? m.FirstRow : m.FirstColumn;
            int last = rows ? m.LastRow : m.LastColumn;
            if (last < from)
            {
                return m;
            }
            int newFirst = first < from ? first : (first > to ? first - count : from);
            int newLast = last > to ? last - count : from - 1;
            if (newLast < newFirst)
            {
                return null;
            }
            return rows
                ? new CellRangeAddress(newFirst, newLast, m.FirstColumn, m.LastColumn)
                : new CellRangeAddress(m.FirstRow, m.LastRow, newFirst, newLast);
        }

        /// <summary>
        /// 結合を map で置き換える (null は解除。1 セルだけになった結合も解除)
        /// </summary>
        private static void RemapMerged(ISheet sheet, Func<CellRangeAddress, CellRangeAddress> map)
        {
            List<CellRangeAddress> added = new List<CellRangeAddress>();
            for (int i = sheet.NumMergedRegions - 1; i >= 0; i--)
            {
                CellRangeAddress region = sheet.GetMergedRegion(i);
                CellRangeAddress mapped = map(region);
                if (mapped == region)
                {
                    continue;
                }
                sheet.RemoveMergedRegion(i);
                if (mapped != null && mapped.NumberOfCells > 1)
                {
                    added.Add(mapped);
                }
            }
            foreach (CellRangeAddress region in added)
            {
                sheet.AddMergedRegionUnsafe(region);
            }
        }

        /// <summary>
        /// 印刷範囲 (行の操作では印刷タイトル行も) を、行・列の挿入・削除に合わせて map で置き換える
        /// </summary>
        private static void RemapPrintRanges(Worksheet ws, bool rows, Func<CellRangeAddress, CellRangeAddress> map)
        {
            // Only the print area and the print title rows follow the move. Excel also updates
            // every other defined name, conditional format and validation range that refers to the
            // moved cells.
            IWorkbook book = ws.Book.Npoi;
            int index = ws.Index;
            string area = book.GetPrintArea(index);
            if (!string.IsNullOrEmpty(area))
            {
                List<string> parts = new List<string>();
                foreach (string part in area.Split(','))
                {
                    int[] box = A1Address.Parse(part);
                    CellRangeAddress mapped = map(new CellRangeAddress(box[0] - 1, box[2] - 1, box[1] - 1, box[3] - 1));
                    if (mapped != null)
                    {
                        parts.Add(A1Address.Format(mapped.FirstRow + 1, mapped.FirstColumn + 1, mapped.LastRow + 1, mapped.LastColumn + 1, true, true));
                    }
                }
                if (parts.Count == 0)
                {
                    book.RemovePrintArea(index);
                }
                else
                {
                    book.SetPrintArea(index, string.Join(",", parts));
                }
            }
            if (rows && ws.Sheet.RepeatingRows != null)
            {
                ws.Sheet.RepeatingRows = map(ws.Sheet.RepeatingRows);
            }
        }

        /// <summary>
        /// 手動の改ページ (その後ろの最初の行・列の 0 からの番号) を map で置き換える (負なら削除)
        /// </summary>
        private static void RemapBreaks(ISheet sheet, bool rows, Func<int, int> map)
        {
            int[] breaks = rows ? sheet.RowBreaks : sheet.ColumnBreaks;
            int max = (rows ? Worksheet.MaxRows : Worksheet.MaxColumns) - 1;
            foreach (int b in breaks)
            {
                if (rows)
                {
                    sheet.RemoveRowBreak(b);
                }
                else
                {
                    sheet.RemoveColumnBreak(b);
                }
            }
            foreach (int b in breaks)
            {
                int mapped = map(b);
                if (mapped > 0 && mapped <= max)
                {
                    if (rows)
                    {
                        sheet.SetRowBreak(mapped);
                    }
                    else
                    {
                        sheet.SetColumnBreak(mapped);
                    }
                }
            }
        }

        /// <summary>
        /// セル 1 つの写し (値と書式)
        /// </summary>
        private sealed class CellCopy
        {
            private CellType type;
            private double number;
            private string text;
            private IRichTextString rich;
            private bool flag;
            private byte error;
            private string formula;
            private ICellStyle style;

            internal int Row { get; private set; }

            internal int Column { get; private set; }

            internal static CellCopy Take(ICell cell)
            {
                // Only the value and style are taken, so a cell comment or hyperlink does not go
                // to the new address. Excel moves it along with the cell.
                CellCopy copy = new CellCopy { Row = cell.RowIndex + 1, Column = cell.ColumnIndex + 1, type = cell.CellType, style = cell.CellStyle };
                switch (cell.CellType)
                {
                    case CellType.Numeric: copy.number = cell.NumericCellValue; break;
                    case CellType.String: copy.rich = cell.RichStringCellValue; copy.text = cell.StringCellValue; break;
                    case CellType.Boolean: copy.flag = cell.BooleanCellValue; break;
                    case CellType.Error: copy.error = cell.ErrorCellValue; break;
                    case CellType.Formula: copy.formula = cell.CellFormula; break;
                }
                return copy;
            }

            internal void Put(Worksheet ws, int row, int column, IWorkbook sourceBook)
            {
                IRow target = ws.Sheet.GetRow(row - 1) ?? ws.Sheet.CreateRow(row - 1);
                ICell cell = target.GetCell(column - 1) ?? target.CreateCell(column - 1);
                cell.CellStyle = ws.Book.Styles.Import(this.style, sourceBook);
                switch (this.type)
                {
                    case CellType.Numeric: cell.SetCellValue(this.number); break;
                    case CellType.String:
                        // Text from another workbook loses its character formatting runs, because
                        // their font indexes belong to the source workbook's font table. Excel
                        // keeps that formatting when pasting between workbooks.
                        if (sourceBook == ws.Book.Npoi && this.rich.NumFormattingRuns > 0)
                        {
                            cell.SetCellValue(this.rich);
                        }
                        else
                        {
                            cell.SetCellValue(this.text);
                        }
                        break;
                    case CellType.Boolean: cell.SetCellValue(this.flag); break;
                    case CellType.Error: cell.SetCellErrorValue(this.error); break;
                    case CellType.Formula: cell.SetCellFormula(this.formula); break;
                    default: cell.SetBlank(); break;
                }
            }
        }

        /// <summary>
        /// 行の写し (高さ、非表示、行の書式、セル)
        /// </summary>
        private sealed class RowCopy
        {
            private short height;
            private bool customHeight;
            private bool hidden;
            private ICellStyle style;

            internal int Row { get; private set; }

            internal List<CellCopy> Cells { get; private set; }

            internal static RowCopy Take(IRow row)
            {
                RowCopy copy = new RowCopy
                {
                    Row = row.RowNum + 1,
                    height = row.Height,
                    customHeight = HasOwnHeight(row),
                    hidden = row.ZeroHeight,
                    style = row.IsFormatted ? row.RowStyle : null,
                    Cells = new List<CellCopy>()
                };
                foreach (ICell cell in row.Cells)
                {
                    copy.Cells.Add(CellCopy.Take(cell));
                }
                return copy;
            }

            internal void PutProperties(IRow row, StyleCache styles, IWorkbook sourceBook)
            {
                if (this.customHeight)
                {
                    row.Height = this.height;
                }
                row.ZeroHeight = this.hidden;
                if (this.style != null)
                {
                    row.RowStyle = styles.Import(this.style, sourceBook);
                }
            }
        }

        /// <summary>
        /// 列の写し (幅、非表示、列の書式)
        /// </summary>
        private sealed class ColumnCopy
        {
            private readonly double width;
            private readonly bool hidden;
            private readonly ICellStyle style;

            internal ColumnCopy(int column, double width, bool hidden, ICellStyle style)
            {
                this.Column = column;
                this.width = width;
                this.hidden = hidden;
                this.style = style;
            }

            internal int Column { get; private set; }

            internal static ColumnCopy Take(ISheet sheet, int column)
            {
                return new ColumnCopy(column, sheet.GetColumnWidth(column - 1), sheet.IsColumnHidden(column - 1), sheet.GetColumnStyle(column - 1));
            }

            internal void Put(ISheet sheet, int column, Func<ICellStyle, ICellStyle> import)
            {
                if (column < 1 || column > Worksheet.MaxColumns)
                {
                    return;
                }
                sheet.SetColumnWidth(column - 1, this.width);
                sheet.SetColumnHidden(column - 1, this.hidden);
                // No column format is the default cell format (15) in HSSF.
                ICellStyle columnStyle = this.style == null ? sheet.Workbook.GetCellStyleAt(15)
                                                            : (import == null ? this.style : import(this.style));
                sheet.SetDefaultColumnStyle(column - 1, columnStyle);
            }
        }
    }
}
