// Stand-in for Microsoft Excel built on NPOI: this program's own code, not Microsoft's.
// ワークシート、ページ設定、改ページ。

using System;
using System.Collections.Generic;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// ワークシート (NPOI の ISheet を包む。行と列の番号は 1 から)
    /// </summary>
    public class Worksheet
    {
        /// <summary>
        /// The size is fixed at the .xls limits, so Cells, Rows and Columns always span 65536 rows
        /// and 256 columns. Excel 2007 and later give a workbook in the current format 1048576 rows
        /// and 16384 columns.
        /// </summary>
        internal const int MaxRows = 65536;
        internal const int MaxColumns = 256;

        internal Worksheet(Workbook book, ISheet sheet)
        {
            this.Book = book;
            this.Sheet = sheet;
            this.PageSetup = new PageSetup(this);
            this.HPageBreaks = new HPageBreaks(this);
            this.VPageBreaks = new VPageBreaks(this);
            this.Shapes = new Shapes(this);
        }

        public string Name
        {
            get { return this.Sheet.SheetName; }
            set { this.Book.Npoi.SetSheetName(this.Index, value); }
        }

        /// <summary>
        /// シートの表示・非表示 (最後の表示シートは隠せない。作業中のシートを隠すと、ほかの表示シートが作業中になる)
        /// </summary>
        public XlSheetVisibility Visible
        {
            get
            {
                return this.Book.Npoi.IsSheetHidden(this.Index) ? XlSheetVisibility.xlSheetHidden : XlSheetVisibility.xlSheetVisible;
            }
            set
            {
                int index = this.Index;
                switch (value)
                {
                    case XlSheetVisibility.xlSheetVisible:
                        this.Book.Npoi.SetSheetHidden(index, SheetState.Visible);
                        break;
                    case XlSheetVisibility.xlSheetHidden:
                        if (this.Visible == XlSheetVisibility.xlSheetHidden)
                        {
                            return;
                        }
                        if (this.VisibleSheetCount() == 1)
                        {
                            throw new InvalidOperationException("The last visible sheet (" + this.Name + ") can't be hidden.");
                        }
                        this.Book.Npoi.SetSheetHidden(index, SheetState.Hidden);
                        if (this.Book.Npoi.ActiveSheetIndex == index)
                        {
                            this.ActivateVisibleNear(index);
                        }
                        break;
                    // xlSheetVeryHidden lands here and throws, and the getter never returns it.
                    // Excel supports very hidden sheets.
                    default:
                        throw new ArgumentOutOfRangeException("value", value, "Unknown sheet visibility.");
                }
            }
        }

        /// <summary>
        /// シート全体のセル (Cells[行, 列] で 1 つのセル)
        /// </summary>
        public Range Cells
        {
            get { return new Range(this, 1, 1, MaxRows, MaxColumns, Range.Kind.Cells); }
        }

        /// <summary>
        /// すべての行 (Rows[行, Missing] で 1 行)
        /// </summary>
        public Range Rows
        {
            get { return new Range(this, 1, 1, MaxRows, MaxColumns, Range.Kind.Rows); }
        }

        /// <summary>
        /// すべての列 (Columns[列, Missing] で 1 列)
        /// </summary>
        public Range Columns
        {
            get { return new Range(this, 1, 1, MaxRows, MaxColumns, Range.Kind.Columns); }
        }

        /// <summary>
        /// 2 つのセル (Range または "A1", "A1:C3", "5:8" のようなアドレス) を囲む範囲
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            int[] box = this.BoxOf(Cell1);
            if (!StandInFiles.IsMissing(Cell2))
            {
                int[] other = this.BoxOf(Cell2);
                box = new int[]
                {
                    Math.Min(box[0], other[0]), Math.Min(box[1], other[1]),
                    Math.Max(box[2], other[2]), Math.Max(box[3], other[3])
                };
            }
            return new Range(this, box[0], box[1], box[2], box[3], Range.Kind.Cells);
        }

        public PageSetup PageSetup { get; private set; }

        public HPageBreaks HPageBreaks { get; private set; }

        public VPageBreaks VPageBreaks { get; private set; }

        public Shapes Shapes { get; private set; }

        /// <summary>
        /// シートを削除する (最後の表示シートは削除できない)
        /// </summary>
        public void Delete()
        {
            if (this.Visible == XlSheetVisibility.xlSheetVisible && this.VisibleSheetCount() == 1)
            {
                throw new InvalidOperationException("The last visible sheet (" + this.Name + ") can't be deleted.");
            }
            int index = this.Index;
            this.Book.Npoi.RemoveSheetAt(index);
            this.Book.Forget(this.Sheet);
            this.ActivateVisibleNear(Math.Min(index, this.Book.Npoi.NumberOfSheets - 1));
        }

        /// <summary>
        /// シートの写しを Before の前か After の後ろに作り、作業中のシートにする
        /// </summary>
        public void Copy(object Before, object After)
        {
            int position;
            if (After is Worksheet)
            {
                position = ((Worksheet)After).Index + 1;
            }
            else if (Before is Worksheet)
            {
                position = ((Worksheet)Before).Index;
            }
            else
            {
                throw new NotSupportedException("Copying a sheet into a new workbook is not part of the Excel stand-in.");
            }
            ISheet copy = this.Book.Npoi.CloneSheet(this.Index);
            this.Book.Npoi.SetSheetOrder(copy.SheetName, position);
            this.Book.Activate(this.Book.Wrap(copy));
        }

        /// <summary>
        /// 作業中のシートにする
        /// </summary>
        public void Select(object Replace)
        {
            // Replace is ignored, so the selection always becomes this sheet alone. In Excel,
            // Replace False adds the sheet to the current selection instead.
            this.Book.Activate(this);
        }

        /// <summary>
        /// 印刷の代わり: このシートだけのブックを印刷フォルダーに .xls で書き出し、そのパスをログに書く
        /// </summary>
        public void PrintOut(object From, object To, object Copies, object Preview, object ActivePrinter,
                             object PrintToFile, object Collate, object PrToFileName)
        {
            HSSFWorkbook copy = this.Book.Snapshot();
            int keep = this.Index;
            for (int i = copy.NumberOfSheets - 1; i >= 0; i--)
            {
                if (i != keep)
                {
                    copy.RemoveSheetAt(i);
                }
            }
            copy.SetSheetHidden(0, SheetState.Visible);
            copy.GetSheetAt(0).IsSelected = true;
            copy.SetActiveSheet(0);

            string path = StandInFiles.NewFilePath(StandInFiles.PrintFolder, this.Book.TemplateName + "_" + this.Name);
            using (System.IO.FileStream stream = System.IO.File.Create(path))
            {
                copy.Write(stream, false);
            }
            StandInFiles.Log("Excel (stand-in): sheet " + this.Name + " printed to " + path);
        }

        internal Workbook Book { get; private set; }

        internal ISheet Sheet { get; private set; }

        internal int Index
        {
            get { return this.Book.Npoi.GetSheetIndex(this.Sheet); }
        }

        /// <summary>
        /// 最後の行 (1 から。行がなければ 0)
        /// </summary>
        internal int LastRow
        {
            get { return this.Sheet.PhysicalNumberOfRows == 0 ? 0 : this.Sheet.LastRowNum + 1; }
        }

        /// <summary>
        /// いずれかの行にセルがある最後の列 (1 から。なければ 0)
        /// </summary>
        internal int LastColumn
        {
            get
            {
                int last = 0;
                for (int r = this.Sheet.FirstRowNum; r <= this.Sheet.LastRowNum; r++)
                {
                    IRow row = this.Sheet.GetRow(r);
                    if (row != null && row.LastCellNum > last)
                    {
                        last = row.LastCellNum;
                    }
                }
                return last;
            }
        }

        /// <summary>
        /// セル (create が true なら、なければ行か列の書式で作る)
        /// </summary>
        internal ICell GetCell(int row, int column, bool create)
        {
            IRow sheetRow = this.Sheet.GetRow(row - 1);
            if (sheetRow == null)
            {
                if (!create)
                {
                    return null;
                }
                sheetRow = this.Sheet.CreateRow(row - 1);
            }
            ICell cell = sheetRow.GetCell(column - 1);
            if (cell == null && create)
            {
                ICellStyle style = sheetRow.IsFormatted ? sheetRow.RowStyle : this.Sheet.GetColumnStyle(column - 1);
                cell = sheetRow.CreateCell(column - 1);
                if (style != null)
                {
                    cell.CellStyle = style;
                }
            }
            return cell;
        }

        /// <summary>
        /// セルに効いている書式 (セルがなければ行、列、既定の順)
        /// </summary>
        internal ICellStyle EffectiveStyle(int row, int column)
        {
            ICell cell = this.GetCell(row, column, false);
            if (cell != null)
            {
                return cell.CellStyle;
            }
            IRow sheetRow = this.Sheet.GetRow(row - 1);
            if (sheetRow != null && sheetRow.IsFormatted)
            {
                return sheetRow.RowStyle;
            }
            return this.Sheet.GetColumnStyle(column - 1) ?? this.Book.Styles.Default;
        }

        /// <summary>
        /// 行の高さ (ポイント。隠した行は 0)
        /// </summary>
        internal double RowHeightPoints(int row)
        {
            IRow sheetRow = this.Sheet.GetRow(row - 1);
            if (sheetRow == null)
            {
                return this.Sheet.DefaultRowHeightInPoints;
            }
            return sheetRow.ZeroHeight ? 0 : sheetRow.HeightInPoints;
        }

        /// <summary>
        /// 列の幅 (ポイント。隠した列は 0)。幅の単位 (1/256 文字) を数字幅 7 ピクセルで換算する
        /// </summary>
        internal double ColumnWidthPoints(int column)
        {
            if (this.Sheet.IsColumnHidden(column - 1))
            {
                return 0;
            }
            double units = this.Sheet.GetColumnWidth(column - 1);
            return Math.Truncate((units + 18) / 256.0 * 7) * 0.75;
        }

        /// <summary>
        /// Range.Activate で選んだセル (AddOLEObject の置き場所)
        /// </summary>
        internal Range ActiveCell { get; set; }

        private int[] BoxOf(object cell)
        {
            Range range = cell as Range;
            if (range != null)
            {
                if (range.Worksheet != this)
                {
                    throw new ArgumentException("The range belongs to another sheet.");
                }
                return new int[] { range.R1, range.C1, range.R2, range.C2 };
            }
            if (cell is string)
            {
                return A1Address.Parse((string)cell);
            }
            throw new ArgumentException("A cell must be a Range or an A1 address.");
        }

        private int VisibleSheetCount()
        {
            int count = 0;
            for (int i = 0; i < this.Book.Npoi.NumberOfSheets; i++)
            {
                if (!this.Book.Npoi.IsSheetHidden(i))
                {
                    count++;
                }
            }
            return count;
        }

        private void ActivateVisibleNear(int index)
        {
            int count = this.Book.Npoi.NumberOfSheets;
            for (int step = 0; step < count; step++)
            {
                foreach (int i in new int[] { index + step, index - step })
                {
                    if (i >= 0 && i < count && !this.Book.Npoi.IsSheetHidden(i))
                    {
                        this.Book.Activate(this.Book.Wrap(this.Book.Npoi.GetSheetAt(i)));
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// ページ設定 (印刷範囲、印刷タイトル行、ヘッダー・フッター)
    /// </summary>
    public class PageSetup
    {
        private readonly Worksheet worksheet;

        internal PageSetup(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>
        /// 印刷範囲 ("$A$1:$H$40" の形)
        /// </summary>
        public string PrintArea
        {
            get
            {
                string area = this.worksheet.Book.Npoi.GetPrintArea(this.worksheet.Index);
                return area == null ? string.Empty : area.Substring(area.LastIndexOf('!') + 1);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.worksheet.Book.Npoi.RemovePrintArea(this.worksheet.Index);
                }
                else
                {
                    this.worksheet.Book.Npoi.SetPrintArea(this.worksheet.Index, value.Substring(value.LastIndexOf('!') + 1));
                }
            }
        }

        /// <summary>
        /// 各ページの上に繰り返す行 ("$1:$3" の形)
        /// </summary>
        public string PrintTitleRows
        {
            get
            {
                CellRangeAddress rows = this.worksheet.Sheet.RepeatingRows;
                return rows == null ? string.Empty : "$" + (rows.FirstRow + 1) + ":$" + (rows.LastRow + 1);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.worksheet.Sheet.RepeatingRows = null;
                    return;
                }
                int[] box = A1Address.Parse(value);
                this.worksheet.Sheet.RepeatingRows = new CellRangeAddress(box[0] - 1, box[2] - 1, -1, -1);
            }
        }

        public string LeftHeader
        {
            get { return this.worksheet.Sheet.Header.Left; }
            set { this.worksheet.Sheet.Header.Left = value; }
        }

        public string LeftFooter
        {
            get { return this.worksheet.Sheet.Footer.Left; }
            set { this.worksheet.Sheet.Footer.Left = value; }
        }

        public string RightFooter
        {
            get { return this.worksheet.Sheet.Footer.Right; }
            set { this.worksheet.Sheet.Footer.Right = value; }
        }
    }

    /// <summary>
    /// 横の改ページ (手動の改ページを足す)
    /// </summary>
    public class HPageBreaks
    {
        private readonly Worksheet worksheet;

        internal HPageBreaks(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>
        /// Before の範囲の上に改ページを入れる
        /// </summary>
        public void Add(object Before)
        {
            // Nothing is returned here, unlike Excel, which returns the new HPageBreak.
            Range range = (Range)Before;
            if (range.R1 > 1)
            {
                this.worksheet.Sheet.SetRowBreak(range.R1 - 1);
            }
        }
    }

    /// <summary>
    /// 縦の改ページ (手動と自動の両方。左から順)
    /// </summary>
    public class VPageBreaks
    {
        private readonly Worksheet worksheet;

        internal VPageBreaks(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        public int Count
        {
            get { return Pagination.ColumnPageStarts(this.worksheet).Count; }
        }

        /// <summary>
        /// 番号 (1 から) の改ページ
        /// </summary>
        public VPageBreak this[int Index]
        {
            get
            {
                List<int> starts = Pagination.ColumnPageStarts(this.worksheet);
                int column = starts[Index - 1];
                return new VPageBreak(new Range(this.worksheet, 1, column, Worksheet.MaxRows, column, Range.Kind.Columns));
            }
        }
    }

    /// <summary>
    /// 縦の改ページ 1 つ (Location はその右側の列)
    /// </summary>
    public class VPageBreak
    {
        internal VPageBreak(Range location)
        {
            this.Location = location;
        }

        public Range Location { get; private set; }
    }
}
