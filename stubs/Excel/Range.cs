// Stand-in for Microsoft Excel built on NPOI: this program's own code, not Microsoft's.
// セル範囲: 値、書式、結合、行の高さ・列の幅、挿入・削除・コピー、改ページ。

using System;
using System.Collections.Generic;
using System.Globalization;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// シート上の矩形の範囲 (行 R1..R2、列 C1..C2。番号は 1 から)。
    /// 行全体・列全体の範囲では、書式は行・列の書式と既にあるセルに付け、値は範囲のセルに書く。
    /// </summary>
    public class Range
    {
        private const int PageBreakNone = -4142;
        private const int OrientationUpward = -4171;
        private const int OrientationDownward = -4170;
        private const int OrientationHorizontal = -4128;
        private const int ShiftUp = -4162;
        private const int ShiftToLeft = -4159;

        private readonly Worksheet worksheet;
        private readonly object detachedValue;

        /// <summary>
        /// 添字 [行, 列] の意味 (セル / 行の並び / 列の並び)
        /// </summary>
        internal enum Kind
        {
            Cells,
            Rows,
            Columns
        }

        internal Range(Worksheet worksheet, int r1, int c1, int r2, int c2, Kind kind)
        {
            if (r1 < 1 || c1 < 1 || r2 > Worksheet.MaxRows || c2 > Worksheet.MaxColumns || r1 > r2 || c1 > c2)
            {
                throw new ArgumentOutOfRangeException("range", "The range R" + r1 + "C" + c1 + ":R" + r2 + "C" + c2 + " is outside the sheet.");
            }
            this.worksheet = worksheet;
            this.R1 = r1;
            this.C1 = c1;
            this.R2 = r2;
            this.C2 = c2;
            this.RangeKind = kind;
        }

        private Range(object value)
        {
            this.detachedValue = value;
        }

        /// <summary>
        /// sheet.Cells[行, 列] = "文字列" の書き方のため: 文字列は値だけを持つ範囲になり、代入先の Value に入る
        /// </summary>
        public static implicit operator Range(string value)
        {
            return new Range(value);
        }

        /// <summary>
        /// 範囲の中の 1 セル (Rows では 1 行、Columns では 1 列)。代入は、そのセルの Value に値を入れる
        /// </summary>
        public Range this[object RowIndex, object ColumnIndex]
        {
            get
            {
                return this.At(RowIndex, ColumnIndex);
            }
            set
            {
                this.At(RowIndex, ColumnIndex).Value = value == null ? null : value.Value;
            }
        }

        /// <summary>
        /// 値 (1 セルならその値、複数セルなら 1 から始まる 2 次元配列)。書くとき文字列は Excel と同じく、
        /// 書式が文字列 (@) でなければ数値・TRUE/FALSE・= で始まる式に変わる (' で始まるか、式として読めなければ文字列のまま)
        /// </summary>
        public object Value
        {
            get { return this.worksheet == null ? this.detachedValue : this.ReadValue(true); }
            set { this.WriteValue(value); }
        }

        /// <summary>
        /// Value と同じ (ただし日付は数値で返す)
        /// </summary>
        public object Value2
        {
            get { return this.worksheet == null ? this.detachedValue : this.ReadValue(false); }
            set { this.WriteValue(value); }
        }

        public Font Font
        {
            get { return new Font(this); }
        }

        public Interior Interior
        {
            get { return new Interior(this); }
        }

        public Borders Borders
        {
            get { return new Borders(this); }
        }

        /// <summary>
        /// 範囲の外周に罫線を引く
        /// </summary>
        public void BorderAround(XlLineStyle LineStyle, XlBorderWeight Weight, XlColorIndex ColorIndex, object Color)
        {
            // The Color argument is ignored in this stub, while Excel uses it to set the border
            // colour. Only the ColorIndex and the style made from LineStyle and Weight reach the
            // four edges.
            BorderStyle style = Border.ToNpoi(LineStyle, Weight);
            foreach (XlBordersIndex edge in new XlBordersIndex[] { XlBordersIndex.xlEdgeTop, XlBordersIndex.xlEdgeBottom,
                                                                   XlBordersIndex.xlEdgeLeft, XlBordersIndex.xlEdgeRight })
            {
                Border border = this.Borders[edge];
                border.ColorIndex = (int)ColorIndex;
                border.Apply(style);
            }
        }

        /// <summary>
        /// セル結合 (結合すると左上以外の値は消える)
        /// </summary>
        public bool MergeCells
        {
            get
            {
                // Only the top-left cell is tested, so a partly merged range reads true or false
                // by that one cell. Excel gives null for a range that is only partly merged.
                foreach (CellRangeAddress region in this.Sheet.Sheet.MergedRegions)
                {
                    if (region.IsInRange(this.R1 - 1, this.C1 - 1))
                    {
                        return true;
                    }
                }
                return false;
            }
            set
            {
                CellMover.RemoveMerged(this.Sheet, this.R1, this.C1, this.R2, this.C2);
                if (!value || (this.R1 == this.R2 && this.C1 == this.C2))
                {
                    return;
                }
                foreach (ICell cell in this.ExistingCells())
                {
                    if (cell.RowIndex != this.R1 - 1 || cell.ColumnIndex != this.C1 - 1)
                    {
                        cell.SetBlank();
                    }
                }
                this.Sheet.Sheet.AddMergedRegion(new CellRangeAddress(this.R1 - 1, this.R2 - 1, this.C1 - 1, this.C2 - 1));
            }
        }

        public XlHAlign HorizontalAlignment
        {
            get
            {
                // Only the first cell's style is read, while Excel gives null when the cells of
                // the range differ. Justify, fill and center-across-selection alignments all read
                // as general here.
                switch (this.FirstStyle.Alignment)
                {
                    case NPOI.SS.UserModel.HorizontalAlignment.Left: return XlHAlign.xlHAlignLeft;
                    case NPOI.SS.UserModel.HorizontalAlignment.Center: return XlHAlign.xlHAlignCenter;
                    case NPOI.SS.UserModel.HorizontalAlignment.Right: return XlHAlign.xlHAlignRight;
                    case NPOI.SS.UserModel.HorizontalAlignment.Distributed: return XlHAlign.xlHAlignDistributed;
                    default: return XlHAlign.xlHAlignGeneral;
                }
            }
            set
            {
                NPOI.SS.UserModel.HorizontalAlignment alignment;
                switch (value)
                {
                    case XlHAlign.xlHAlignLeft: alignment = NPOI.SS.UserModel.HorizontalAlignment.Left; break;
                    case XlHAlign.xlHAlignCenter: alignment = NPOI.SS.UserModel.HorizontalAlignment.Center; break;
                    case XlHAlign.xlHAlignRight: alignment = NPOI.SS.UserModel.HorizontalAlignment.Right; break;
                    case XlHAlign.xlHAlignDistributed: alignment = NPOI.SS.UserModel.HorizontalAlignment.Distributed; break;
                    case XlHAlign.xlHAlignGeneral: alignment = NPOI.SS.UserModel.HorizontalAlignment.General; break;
                    // Any other value throws here, including the justify and fill settings that
                    // Excel accepts.
                    default: throw new ArgumentOutOfRangeException("value", value, "Unknown horizontal alignment.");
                }
                this.ApplyStyle(s => s.Alignment = alignment);
            }
        }

        public XlVAlign VerticalAlignment
        {
            get
            {
                switch (this.FirstStyle.VerticalAlignment)
                {
                    case NPOI.SS.UserModel.VerticalAlignment.Top: return XlVAlign.xlVAlignTop;
                    case NPOI.SS.UserModel.VerticalAlignment.Center: return XlVAlign.xlVAlignCenter;
                    // Only the first cell's style is read, while Excel gives null for mixed cells.
                    // Justify and distributed vertical alignment read as bottom here.
                    default: return XlVAlign.xlVAlignBottom;
                }
            }
            set
            {
                NPOI.SS.UserModel.VerticalAlignment alignment;
                switch (value)
                {
                    case XlVAlign.xlVAlignTop: alignment = NPOI.SS.UserModel.VerticalAlignment.Top; break;
                    case XlVAlign.xlVAlignCenter: alignment = NPOI.SS.UserModel.VerticalAlignment.Center; break;
                    case XlVAlign.xlVAlignBottom: alignment = NPOI.SS.UserModel.VerticalAlignment.Bottom; break;
                    // Any other value throws here, including the justify and distributed settings
                    // that Excel accepts.
                    default: throw new ArgumentOutOfRangeException("value", value, "Unknown vertical alignment.");
                }
                this.ApplyStyle(s => s.VerticalAlignment = alignment);
            }
        }

        public bool ShrinkToFit
        {
            get { return this.FirstStyle.ShrinkToFit; }
            set { this.ApplyStyle(s => s.ShrinkToFit = value); }
        }

        public bool WrapText
        {
            get { return this.FirstStyle.WrapText; }
            set { this.ApplyStyle(s => s.WrapText = value); }
        }

        /// <summary>
        /// 文字の向き (-90..90 度、または XlOrientation.xlVertical の縦書き)
        /// </summary>
        public int Orientation
        {
            get
            {
                short rotation = this.FirstStyle.Rotation;
                return rotation == 0xFF ? (int)XlOrientation.xlVertical : rotation;
            }
            set
            {
                short rotation;
                switch (value)
                {
                    case (int)XlOrientation.xlVertical: rotation = 0xFF; break;
                    case OrientationUpward: rotation = 90; break;
                    case OrientationDownward: rotation = -90; break;
                    case OrientationHorizontal: rotation = 0; break;
                    default:
                        if (value < -90 || value > 90)
                        {
                            throw new ArgumentOutOfRangeException("value", value, "Orientation is -90..90 degrees or xlVertical.");
                        }
                        rotation = (short)value;
                        break;
                }
                this.ApplyStyle(s => s.Rotation = rotation);
            }
        }

        /// <summary>
        /// 表示形式 ("G/標準" は標準)
        /// </summary>
        public string NumberFormat
        {
            get
            {
                return this.FirstStyle.GetDataFormatString();
            }
            set
            {
                short format = value == "G/標準" || value == "General"
                    ? (short)0
                    : this.Sheet.Book.Npoi.CreateDataFormat().GetFormat(value);
                this.ApplyStyle(s => s.DataFormat = format);
            }
        }

        /// <summary>
        /// 行の高さ (ポイント)
        /// </summary>
        public double RowHeight
        {
            get
            {
                // Only the first row's height is given, while Excel returns null when the rows of
                // the range have different heights.
                return this.Sheet.RowHeightPoints(this.R1);
            }
            set
            {
                if (this.WholeColumns)
                {
                    this.Sheet.Sheet.DefaultRowHeightInPoints = (float)value;
                    foreach (IRow row in this.ExistingRows())
                    {
                        row.HeightInPoints = (float)value;
                    }
                    return;
                }
                for (int r = this.R1; r <= this.R2; r++)
                {
                    IRow row = this.Sheet.Sheet.GetRow(r - 1) ?? this.Sheet.Sheet.CreateRow(r - 1);
                    row.HeightInPoints = (float)value;
                }
            }
        }

        /// <summary>
        /// 列の幅 (標準フォントの数字の文字数)
        /// </summary>
        public double ColumnWidth
        {
            get
            {
                // Only the first column's width is given, while Excel returns null when the widths
                // in the range differ.
                return Math.Max(0, (this.Sheet.Sheet.GetColumnWidth(this.C1 - 1) / 256.0 * 7 - 5) / 7);
            }
            set
            {
                double units = Math.Min(255 * 256, Math.Truncate((value * 7 + 5) / 7 * 256));
                for (int c = this.C1; c <= this.C2; c++)
                {
                    this.Sheet.Sheet.SetColumnWidth(c - 1, units);
                }
            }
        }

        /// <summary>
        /// 行全体・列全体の非表示
        /// </summary>
        public bool Hidden
        {
            get
            {
                if (this.IsRowAxis)
                {
                    IRow row = this.Sheet.Sheet.GetRow(this.R1 - 1);
                    return row != null && row.ZeroHeight;
                }
                if (this.IsColumnAxis)
                {
                    return this.Sheet.Sheet.IsColumnHidden(this.C1 - 1);
                }
                throw new InvalidOperationException("Hidden needs entire rows or entire columns.");
            }
            set
            {
                if (this.IsRowAxis)
                {
                    for (int r = this.R1; r <= this.R2; r++)
                    {
                        IRow row = this.Sheet.Sheet.GetRow(r - 1) ?? this.Sheet.Sheet.CreateRow(r - 1);
                        row.ZeroHeight = value;
                    }
                }
                else if (this.IsColumnAxis)
                {
                    for (int c = this.C1; c <= this.C2; c++)
                    {
                        this.Sheet.Sheet.SetColumnHidden(c - 1, value);
                    }
                }
                else
                {
                    throw new InvalidOperationException("Hidden needs entire rows or entire columns.");
                }
            }
        }

        /// <summary>
        /// 範囲の幅 (ポイント)
        /// </summary>
        public double Width
        {
            get { return this.SumWidths(this.C1, this.C2); }
        }

        /// <summary>
        /// 範囲の高さ (ポイント)
        /// </summary>
        public double Height
        {
            get { return this.SumHeights(this.R1, this.R2); }
        }

        /// <summary>
        /// シートの左端から範囲の左端まで (ポイント)
        /// </summary>
        public double Left
        {
            get { return this.SumWidths(1, this.C1 - 1); }
        }

        /// <summary>
        /// シートの上端から範囲の上端まで (ポイント)
        /// </summary>
        public double Top
        {
            get { return this.SumHeights(1, this.R1 - 1); }
        }

        public int Row
        {
            get { return this.R1; }
        }

        public int Column
        {
            get { return this.C1; }
        }

        public Range EntireRow
        {
            get { return new Range(this.Sheet, this.R1, 1, this.R2, Worksheet.MaxColumns, Kind.Rows); }
        }

        public Range EntireColumn
        {
            get { return new Range(this.Sheet, 1, this.C1, Worksheet.MaxRows, this.C2, Kind.Columns); }
        }

        /// <summary>
        /// 行の高さ、または列の幅を中身に合わせる (NPOI の AutoSizeRow / AutoSizeColumn)
        /// </summary>
        public void AutoFit()
        {
            if (this.IsRowAxis)
            {
                foreach (IRow row in this.ExistingRows())
                {
                    this.Sheet.Sheet.AutoSizeRow(row.RowNum);
                }
            }
            else if (this.IsColumnAxis)
            {
                int last = Math.Min(this.C2, this.Sheet.LastColumn);
                for (int c = this.C1; c <= last; c++)
                {
                    this.Sheet.Sheet.AutoSizeColumn(c - 1);
                }
            }
            else
            {
                throw new InvalidOperationException("AutoFit needs entire rows or entire columns.");
            }
        }

        /// <summary>
        /// 左上を同じにして大きさを変えた範囲
        /// </summary>
        public Range get_Resize(object RowSize, object ColumnSize)
        {
            int rows = StandInFiles.IsMissing(RowSize) ? this.R2 - this.R1 + 1 : Convert.ToInt32(RowSize);
            int columns = StandInFiles.IsMissing(ColumnSize) ? this.C2 - this.C1 + 1 : Convert.ToInt32(ColumnSize);
            return new Range(this.Sheet, this.R1, this.C1, this.R1 + rows - 1, this.C1 + columns - 1, Kind.Cells);
        }

        /// <summary>
        /// Ctrl+↓ と同じ: 続いて値のあるセルの端、または次に値のあるセル (なければシートの最後の行)
        /// </summary>
        public Range get_End(XlDirection Direction)
        {
            // Excel also moves up, left and right; this stub throws for every direction but
            // xlDown.
            if (Direction != XlDirection.xlDown)
            {
                throw new ArgumentOutOfRangeException("Direction", Direction, "Only xlDown is part of the Excel stand-in.");
            }
            int column = this.C1;
            int last = this.Sheet.LastRow;
            int r = this.R1;
            if (r < Worksheet.MaxRows && this.HasValue(r, column) && this.HasValue(r + 1, column))
            {
                while (r < Worksheet.MaxRows && this.HasValue(r + 1, column))
                {
                    r++;
                }
            }
            else
            {
                r++;
                while (r <= last && !this.HasValue(r, column))
                {
                    r++;
                }
                if (r > last)
                {
                    r = Worksheet.MaxRows;
                }
            }
            return new Range(this.Sheet, r, column, r, column, Kind.Cells);
        }

        /// <summary>
        /// A1 形式のアドレス (既定は絶対参照 "$A$1:$C$5")
        /// </summary>
        public string get_Address(object RowAbsolute, object ColumnAbsolute, XlReferenceStyle ReferenceStyle,
                                  object External, object RelativeTo)
        {
            bool rowAbsolute = StandInFiles.IsMissing(RowAbsolute) || Convert.ToBoolean(RowAbsolute);
            bool columnAbsolute = StandInFiles.IsMissing(ColumnAbsolute) || Convert.ToBoolean(ColumnAbsolute);
            // ReferenceStyle and RelativeTo are ignored, so the result is always in A1 form. Excel
            // gives an R1C1 address when xlR1C1 is asked for.
            string address = A1Address.Format(this.R1, this.C1, this.R2, this.C2, rowAbsolute, columnAbsolute);
            if (!StandInFiles.IsMissing(External) && Convert.ToBoolean(External))
            {
                address = "[" + this.Sheet.Book.Name + ".xls]" + this.Sheet.Name + "!" + address;
            }
            return address;
        }

        /// <summary>
        /// 空の行・列・セルを挿入して既存のセルをずらす。Copy (貼り付け先なし) の後なら、コピーしたセルを挿入する。
        /// 行全体・列全体は Shift によらず下・右へずらす
        /// </summary>
        public void Insert(object Shift)
        {
            Application application = this.Sheet.Book.Application;
            Range copied = application.Clipboard;
            application.Clipboard = null;
            int rows = copied == null ? this.R2 - this.R1 + 1 : copied.R2 - copied.R1 + 1;
            int columns = copied == null ? this.C2 - this.C1 + 1 : copied.C2 - copied.C1 + 1;

            bool down;
            if (this.IsRowAxis)
            {
                CellMover.InsertRows(this.Sheet, this.R1, rows);
                down = true;
            }
            else if (this.IsColumnAxis)
            {
                CellMover.InsertColumns(this.Sheet, this.C1, columns);
                down = false;
            }
            else
            {
                down = StandInFiles.IsMissing(Shift)
                    ? this.C2 - this.C1 >= this.R2 - this.R1
                    : Convert.ToInt32(Shift) == (int)XlInsertShiftDirection.xlShiftDown;
                if (!down && !StandInFiles.IsMissing(Shift) && Convert.ToInt32(Shift) != (int)XlInsertShiftDirection.xlShiftToRight)
                {
                    throw new ArgumentOutOfRangeException("Shift", Shift, "Insert shifts down or to the right.");
                }
                CellMover.InsertCells(this.Sheet, this.R1, this.C1, down ? this.R1 + rows - 1 : this.R2,
                                      down ? this.C2 : this.C1 + columns - 1, down);
            }

            if (copied != null)
            {
                // The copied cells moved too if they were at or after the insertion on this sheet.
                Range source = copied;
                if (copied.Sheet == this.Sheet)
                {
                    bool movedDown = down && copied.R1 >= this.R1 && copied.C1 >= this.C1 && copied.C2 <= (this.IsRowAxis ? Worksheet.MaxColumns : this.C2);
                    bool movedRight = !down && copied.C1 >= this.C1 && copied.R1 >= this.R1 && copied.R2 <= (this.IsColumnAxis ? Worksheet.MaxRows : this.R2);
                    if (movedDown)
                    {
                        source = new Range(this.Sheet, copied.R1 + rows, copied.C1, Math.Min(Worksheet.MaxRows, copied.R2 + rows), copied.C2, copied.RangeKind);
                    }
                    else if (movedRight)
                    {
                        source = new Range(this.Sheet, copied.R1, copied.C1 + columns, copied.R2, Math.Min(Worksheet.MaxColumns, copied.C2 + columns), copied.RangeKind);
                    }
                }
                CellMover.Copy(source, this.Sheet, this.R1, this.C1);
            }
        }

        /// <summary>
        /// 行・列・セルを削除して後ろのセルを詰める (行全体・列全体は Shift によらず上・左へ)
        /// </summary>
        public void Delete(object Shift)
        {
            if (this.IsRowAxis)
            {
                CellMover.DeleteRows(this.Sheet, this.R1, this.R2);
            }
            else if (this.IsColumnAxis)
            {
                CellMover.DeleteColumns(this.Sheet, this.C1, this.C2);
            }
            else
            {
                bool up = StandInFiles.IsMissing(Shift) ? this.C2 - this.C1 >= this.R2 - this.R1 : Convert.ToInt32(Shift) == ShiftUp;
                if (!up && !StandInFiles.IsMissing(Shift) && Convert.ToInt32(Shift) != ShiftToLeft)
                {
                    throw new ArgumentOutOfRangeException("Shift", Shift, "Delete shifts up or to the left.");
                }
                CellMover.DeleteCells(this.Sheet, this.R1, this.C1, this.R2, this.C2, up);
            }
        }

        /// <summary>
        /// Destination (の左上) に値・書式・結合をコピーする。Destination がなければ、次の Insert のために覚えておく
        /// </summary>
        public void Copy(object Destination)
        {
            if (StandInFiles.IsMissing(Destination))
            {
                this.Sheet.Book.Application.Clipboard = this;
                return;
            }
            Range destination = (Range)Destination;
            CellMover.Copy(this, destination.Sheet, destination.R1, destination.C1);
        }

        /// <summary>
        /// シートを作業中にして、このセルを選ぶ
        /// </summary>
        public void Activate()
        {
            this.Sheet.Book.Activate(this.Sheet);
            this.Sheet.ActiveCell = this;
            this.Sheet.Sheet.ActiveCell = new CellAddress(this.R1 - 1, this.C1 - 1);
        }

        /// <summary>
        /// 範囲の上 (列の範囲なら左) の改ページ: Constants.xlManual (手動)、Constants.xlAutomatic (自動)、
        /// それ以外は改ページなし (-4142)。自動の改ページは用紙・余白・倍率・行の高さから計算する
        /// </summary>
        public int PageBreak
        {
            get
            {
                if (this.IsColumnAxis)
                {
                    if (this.Sheet.Sheet.IsColumnBroken(this.C1 - 1))
                    {
                        return (int)Constants.xlManual;
                    }
                    return Pagination.ColumnPageStarts(this.Sheet).Contains(this.C1) ? (int)Constants.xlAutomatic : PageBreakNone;
                }
                if (this.Sheet.Sheet.IsRowBroken(this.R1 - 1))
                {
                    return (int)Constants.xlManual;
                }
                return Pagination.RowPageStarts(this.Sheet).Contains(this.R1) ? (int)Constants.xlAutomatic : PageBreakNone;
            }
            set
            {
                bool manual = value == (int)Constants.xlManual;
                if (this.IsColumnAxis)
                {
                    if (manual && this.C1 > 1)
                    {
                        this.Sheet.Sheet.SetColumnBreak(this.C1 - 1);
                    }
                    else if (!manual)
                    {
                        this.Sheet.Sheet.RemoveColumnBreak(this.C1 - 1);
                    }
                    return;
                }
                if (manual && this.R1 > 1)
                {
                    this.Sheet.Sheet.SetRowBreak(this.R1 - 1);
                }
                else if (!manual)
                {
                    this.Sheet.Sheet.RemoveRowBreak(this.R1 - 1);
                }
            }
        }

        internal Worksheet Worksheet
        {
            get { return this.worksheet; }
        }

        internal int R1 { get; private set; }

        internal int C1 { get; private set; }

        internal int R2 { get; private set; }

        internal int C2 { get; private set; }

        internal Kind RangeKind { get; private set; }

        /// <summary>
        /// すべての列にわたる (行全体の) 範囲か
        /// </summary>
        internal bool WholeRows
        {
            get { return this.C1 == 1 && this.C2 == Worksheet.MaxColumns; }
        }

        /// <summary>
        /// すべての行にわたる (列全体の) 範囲か
        /// </summary>
        internal bool WholeColumns
        {
            get { return this.R1 == 1 && this.R2 == Worksheet.MaxRows; }
        }

        /// <summary>
        /// 行単位の操作 (Rows、EntireRow、または行全体の範囲)
        /// </summary>
        internal bool IsRowAxis
        {
            get { return this.RangeKind == Kind.Rows || (this.RangeKind == Kind.Cells && this.WholeRows && !this.WholeColumns); }
        }

        /// <summary>
        /// 列単位の操作 (Columns、EntireColumn、または列全体の範囲)
        /// </summary>
        internal bool IsColumnAxis
        {
            get { return this.RangeKind == Kind.Columns || (this.RangeKind == Kind.Cells && this.WholeColumns && !this.WholeRows); }
        }

        internal ICellStyle FirstStyle
        {
            get { return this.Sheet.EffectiveStyle(this.R1, this.C1); }
        }

        /// <summary>
        /// 範囲のすべてのセル (行全体・列全体は行・列の書式も) の書式を変える。
        /// existingOnly なら既にあるセルだけ (隣のセルの罫線を合わせるとき)
        /// </summary>
        internal void ApplyStyle(Action<StyleSpec> change, bool existingOnly = false)
        {
            StyleCache styles = this.Sheet.Book.Styles;
            Dictionary<short, ICellStyle> done = new Dictionary<short, ICellStyle>();
            Func<ICellStyle, ICellStyle> derive = from =>
            {
                ICellStyle to;
                if (!done.TryGetValue(from.Index, out to))
                {
                    to = styles.Derive(from, change);
                    done.Add(from.Index, to);
                }
                return to;
            };

            ISheet sheet = this.Sheet.Sheet;
            if (!existingOnly && this.WholeColumns)
            {
                for (int c = this.C1; c <= this.C2; c++)
                {
                    sheet.SetDefaultColumnStyle(c - 1, derive(sheet.GetColumnStyle(c - 1) ?? styles.Default));
                }
                foreach (IRow row in this.ExistingRows())
                {
                    if (row.IsFormatted && this.WholeRows)
                    {
                        row.RowStyle = derive(row.RowStyle);
                    }
                }
            }
            else if (!existingOnly && this.WholeRows)
            {
                for (int r = this.R1; r <= this.R2; r++)
                {
                    IRow row = sheet.GetRow(r - 1) ?? sheet.CreateRow(r - 1);
                    row.RowStyle = derive(row.IsFormatted ? row.RowStyle : styles.Default);
                }
            }

            if (existingOnly || this.WholeColumns || this.WholeRows)
            {
                foreach (ICell cell in this.ExistingCells())
                {
                    cell.CellStyle = derive(cell.CellStyle);
                }
                return;
            }
            for (int r = this.R1; r <= this.R2; r++)
            {
                for (int c = this.C1; c <= this.C2; c++)
                {
                    ICell cell = this.Sheet.GetCell(r, c, true);
                    cell.CellStyle = derive(cell.CellStyle);
                }
            }
        }

        /// <summary>
        /// 範囲の中に既にある行
        /// </summary>
        internal IEnumerable<IRow> ExistingRows()
        {
            ISheet sheet = this.Sheet.Sheet;
            int last = Math.Min(this.R2 - 1, sheet.LastRowNum);
            for (int r = Math.Max(this.R1 - 1, sheet.FirstRowNum); r <= last; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row != null)
                {
                    yield return row;
                }
            }
        }

        /// <summary>
        /// 範囲の中に既にあるセル
        /// </summary>
        internal IEnumerable<ICell> ExistingCells()
        {
            foreach (IRow row in new List<IRow>(this.ExistingRows()))
            {
                foreach (ICell cell in new List<ICell>(row.Cells))
                {
                    if (cell.ColumnIndex >= this.C1 - 1 && cell.ColumnIndex <= this.C2 - 1)
                    {
                        yield return cell;
                    }
                }
            }
        }

        private Worksheet Sheet
        {
            get
            {
                if (this.worksheet == null)
                {
                    throw new InvalidOperationException("This is a value assigned to a cell, not a range of a sheet.");
                }
                return this.worksheet;
            }
        }

        private Range At(object rowIndex, object columnIndex)
        {
            int first = Convert.ToInt32(rowIndex);
            switch (this.RangeKind)
            {
                case Kind.Rows:
                    int row = this.R1 + first - 1;
                    return new Range(this.Sheet, row, this.C1, row, this.C2, this.WholeRows ? Kind.Rows : Kind.Cells);
                case Kind.Columns:
                    int column = this.C1 + first - 1;
                    return new Range(this.Sheet, this.R1, column, this.R2, column, this.WholeColumns ? Kind.Columns : Kind.Cells);
                default:
                    int r;
                    int c;
                    if (StandInFiles.IsMissing(columnIndex))
                    {
                        // A single index counts the cells row by row.
                        int width = this.C2 - this.C1 + 1;
                        r = this.R1 + (first - 1) / width;
                        c = this.C1 + (first - 1) % width;
                    }
                    else
                    {
                        r = this.R1 + first - 1;
                        c = this.C1 + Convert.ToInt32(columnIndex) - 1;
                    }
                    return new Range(this.Sheet, r, c, r, c, Kind.Cells);
            }
        }

        private object ReadValue(bool dates)
        {
            if (this.R1 == this.R2 && this.C1 == this.C2)
            {
                return CellValue(this.Sheet.GetCell(this.R1, this.C1, false), dates);
            }
            int rows = this.R2 - this.R1 + 1;
            int columns = this.C2 - this.C1 + 1;
            Array values = Array.CreateInstance(typeof(object), new int[] { rows, columns }, new int[] { 1, 1 });
            foreach (ICell cell in this.ExistingCells())
            {
                values.SetValue(CellValue(cell, dates), cell.RowIndex - this.R1 + 2, cell.ColumnIndex - this.C1 + 2);
            }
            return values;
        }

        private static object CellValue(ICell cell, bool dates)
        {
            if (cell == null)
            {
                return null;
            }
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    if (dates && DateUtil.IsCellDateFormatted(cell))
                    {
                        return DateUtil.GetJavaDate(cell.NumericCellValue, cell.Sheet.Workbook.IsDate1904());
                    }
                    return cell.NumericCellValue;
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                case CellType.Error:
                    // Excel hands errors over as CVErr values: 0x800A0000 + 2000 + the error code.
                    return unchecked((int)0x800A0000) + 2000 + cell.ErrorCellValue;
                default:
                    return null;
            }
        }

        private void WriteValue(object value)
        {
            Array array = value as Array;
            // Only a two-dimensional array is spread over the cells. Excel writes a
            // one-dimensional array as one row, but here it falls through to WriteCell as a single
            // value.
            if (array != null && array.Rank == 2)
            {
                int rows = array.GetLength(0);
                int columns = array.GetLength(1);
                for (int r = this.R1; r <= this.R2; r++)
                {
                    for (int c = this.C1; c <= this.C2; c++)
                    {
                        int i = r - this.R1;
                        int j = c - this.C1;
                        if (i < rows && j < columns)
                        {
                            this.WriteCell(r, c, array.GetValue(array.GetLowerBound(0) + i, array.GetLowerBound(1) + j));
                        }
                        else
                        {
                            this.Sheet.GetCell(r, c, true).SetCellErrorValue(FormulaError.NA.Code);
                        }
                    }
                }
                return;
            }

            List<CellRangeAddress> merged = this.Sheet.Sheet.MergedRegions;
            for (int r = this.R1; r <= this.R2; r++)
            {
                for (int c = this.C1; c <= this.C2; c++)
                {
                    // Inside a merged area only the top-left cell holds the value.
                    CellRangeAddress region = merged.Find(m => m.IsInRange(r - 1, c - 1));
                    if (region == null || (region.FirstRow == r - 1 && region.FirstColumn == c - 1))
                    {
                        this.WriteCell(r, c, value);
                    }
                }
            }
        }

        private void WriteCell(int row, int column, object value)
        {
            string text = value as string;
            if (value == null || value is DBNull || (text != null && text.Length == 0))
            {
                ICell old = this.Sheet.GetCell(row, column, false);
                if (old != null)
                {
                    old.SetBlank();
                }
                return;
            }

            ICell cell = this.Sheet.GetCell(row, column, true);
            if (text != null)
            {
                double number;
                if (cell.CellStyle.GetDataFormatString() == "@")
                {
                    cell.SetCellValue(text);
                }
                else if (text[0] == '\'')
                {
                    cell.SetCellValue(text.Substring(1));
                }
                else if (text[0] == '=' && text.Length > 1)
                {
                    try
                    {
                        cell.SetCellFormula(text.Substring(1));
                    }
                    catch (NPOI.SS.Formula.FormulaParseException)
                    {
                        // A formula that NPOI cannot parse is stored as plain text here, while
                        // Excel rejects such a formula with an error.
                        cell.SetCellValue(text);
                    }
                }
                else if (IsNumber(text, out number))
                {
                    cell.SetCellValue(number);
                }
                else if (string.Equals(text, "TRUE", StringComparison.OrdinalIgnoreCase)
                         || string.Equals(text, "FALSE", StringComparison.OrdinalIgnoreCase))
                {
                    cell.SetCellValue(string.Equals(text, "TRUE", StringComparison.OrdinalIgnoreCase));
                }
                else
                {
                    cell.SetCellValue(text);
                }
            }
            else if (value is bool)
            {
                cell.SetCellValue((bool)value);
            }
            else if (value is DateTime)
            {
                cell.SetCellValue((DateTime)value);
            }
            else if (value is IConvertible && !(value is char))
            {
                cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            }
            else
            {
                cell.SetCellValue(value.ToString());
            }
        }

        private static bool IsNumber(string text, out double number)
        {
            number = 0;
            bool digits = false;
            foreach (char ch in text)
            {
                if (ch >= '0' && ch <= '9')
                {
                    digits = true;
                }
            }
            return digits
                   && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                   && !double.IsInfinity(number);
        }

        private bool HasValue(int row, int column)
        {
            ICell cell = this.Sheet.GetCell(row, column, false);
            return cell != null && cell.CellType != CellType.Blank;
        }

        private double SumWidths(int first, int last)
        {
            double sum = 0;
            for (int c = first; c <= last; c++)
            {
                sum += this.Sheet.ColumnWidthPoints(c);
            }
            return sum;
        }

        private double SumHeights(int first, int last)
        {
            double sum = 0;
            for (int r = first; r <= last; r++)
            {
                sum += this.Sheet.RowHeightPoints(r);
            }
            return sum;
        }
    }
}
