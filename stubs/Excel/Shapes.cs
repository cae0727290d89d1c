// Stand-in for Microsoft Excel built on NPOI: this program's own code, not Microsoft's.
// 図形: 文字の入った四角形は NPOI のテキストボックスにする。ブックの埋め込み (AddOLEObject) は、
// 埋め込むブックの作業中のシートのセル (値・書式・結合・行の高さ) を、その場所に写す形にする。

using System;
using System.IO;
using NPOI.HSSF.Record;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// シートの図形
    /// </summary>
    public class Shapes
    {
        /// <summary>
        /// Builds shapes on the NPOI sheet. A rectangle becomes an HSSF textbox anchored to cells.
        /// An embedded workbook becomes a copy of that workbook's active-sheet cells, so unlike
        /// Excel no OLE object is created, and the target cells and row heights are overwritten.
        /// </summary>
        private readonly Worksheet worksheet;

        internal Shapes(Worksheet worksheet)
        {
            this.worksheet = worksheet;
        }

        /// <summary>
        /// 四角形を置く (位置と大きさはポイント)。文字は TextFrame で入れる
        /// </summary>
        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
        {
            // Excel accepts every auto shape type, but this stub throws for anything other than a
            // rectangle.
            if (Type != MsoAutoShapeType.msoShapeRectangle)
            {
                throw new ArgumentOutOfRangeException("Type", Type, "Only rectangles are part of the Excel stand-in.");
            }
            ISheet sheet = this.worksheet.Sheet;
            HSSFPatriarch patriarch = (HSSFPatriarch)(sheet.DrawingPatriarch ?? sheet.CreateDrawingPatriarch());
            int column1;
            int dx1;
            int row1;
            int dy1;
            int column2;
            int dx2;
            int row2;
            int dy2;
            this.Locate(Left, false, out column1, out dx1);
            this.Locate(Top, true, out row1, out dy1);
            this.Locate(Left + Width, false, out column2, out dx2);
            this.Locate(Top + Height, true, out row2, out dy2);
            HSSFClientAnchor anchor = new HSSFClientAnchor(dx1, dy1, dx2, dy2, column1, row1, column2, row2);
            HSSFTextbox box = (HSSFTextbox)patriarch.CreateTextbox(anchor);
            return new Shape(this.worksheet, box, anchor);
        }

        /// <summary>
        /// ブックのファイルを埋め込む代わりに、そのブックの作業中のシートのセルを、作業中のセル (Left/Top があれば
        /// その位置のセル) から写す。そのファイルをこのプロセスで開いていれば、今の内容を使う
        /// </summary>
        public Shape AddOLEObject(object ClassType, object Filename, object Link, object DisplayAsIcon, object IconFileName,
                                  object IconIndex, object IconLabel, object Left, object Top, object Width, object Height)
        {
            // ClassType, Link, DisplayAsIcon, the icon arguments, Width and Height are ignored
            // here, while Excel uses them for the OLE object it creates.
            string path = Path.GetFullPath(StandInFiles.LocalPath(Convert.ToString(Filename)));
            Workbook book = Workbook.FindOpen(path);
            if (book == null)
            {
                HSSFWorkbook npoi;
                using (FileStream stream = File.OpenRead(path))
                {
                    npoi = new HSSFWorkbook(stream);
                }
                book = new Workbook(this.worksheet.Book.Application, npoi, Path.GetFileNameWithoutExtension(path), path, true);
            }
            Worksheet source = book.ActiveSheet;

            int row;
            int column;
            if (!StandInFiles.IsMissing(Left) && !StandInFiles.IsMissing(Top))
            {
                int offset;
                this.Locate(Convert.ToDouble(Left), false, out column, out offset);
                this.Locate(Convert.ToDouble(Top), true, out row, out offset);
                row++;
                column++;
            }
            else
            {
                Range active = this.worksheet.ActiveCell;
                row = active == null ? 1 : active.R1;
                column = active == null ? 1 : active.C1;
            }

            int rows = Math.Max(1, source.LastRow);
            int columns = Math.Max(1, source.LastColumn);
            CellMover.Copy(new Range(source, 1, 1, rows, columns, Range.Kind.Cells), this.worksheet, row, column);
            for (int r = 1; r <= rows && row + r - 1 <= Worksheet.MaxRows; r++)
            {
                IRow target = this.worksheet.Sheet.GetRow(row + r - 2) ?? this.worksheet.Sheet.CreateRow(row + r - 2);
                target.HeightInPoints = (float)source.RowHeightPoints(r);
            }
            Range block = new Range(this.worksheet, row, column, Math.Min(Worksheet.MaxRows, row + rows - 1),
                                    Math.Min(Worksheet.MaxColumns, column + columns - 1), Range.Kind.Cells);
            return new Shape(this.worksheet, block);
        }

        /// <summary>
        /// シートの左上からの距離 (ポイント) を、セル (0 から) とその中の位置 (列は 1/1024、行は 1/256) にする
        /// </summary>
        private void Locate(double position, bool rows, out int index, out int offset)
        {
            int max = rows ? Worksheet.MaxRows : Worksheet.MaxColumns;
            int i = 1;
            double size = rows ? this.worksheet.RowHeightPoints(i) : this.worksheet.ColumnWidthPoints(i);
            while (position >= size && i < max)
            {
                position -= size;
                i++;
                size = rows ? this.worksheet.RowHeightPoints(i) : this.worksheet.ColumnWidthPoints(i);
            }
            index = i - 1;
            int scale = rows ? 255 : 1023;
            offset = size > 0 ? Math.Min(scale, (int)(position / size * scale)) : 0;
        }
    }

    /// <summary>
    /// 図形 1 つ (テキストボックス、または写したブックのセルの範囲)
    /// </summary>
    public class Shape
    {
        private readonly Worksheet worksheet;
        private readonly HSSFTextbox box;
        private readonly HSSFClientAnchor anchor;
        private readonly Range block;
        private XlPlacement placement = XlPlacement.xlFreeFloating;
        private bool lineVisible = true;
        private bool fillVisible = true;
        private IFont font;
        private string text = string.Empty;

        internal Shape(Worksheet worksheet, HSSFTextbox box, HSSFClientAnchor anchor)
        {
            this.worksheet = worksheet;
            this.box = box;
            this.anchor = anchor;
        }

        internal Shape(Worksheet worksheet, Range block)
        {
            this.worksheet = worksheet;
            this.block = block;
            this.lineVisible = false;
        }

        /// <summary>
        /// セルとの関係 (テキストボックスでは NPOI のアンカーの種類。写したセルでは値を持つだけ)
        /// </summary>
        public XlPlacement Placement
        {
            get
            {
                return this.placement;
            }
            set
            {
                // On a copied-cell shape the value is only stored, whereas Excel moves or sizes
                // the object along with its cells.
                this.placement = value;
                if (this.anchor != null)
                {
                    switch ((int)value)
                    {
                        case 1: this.anchor.AnchorType = AnchorType.MoveAndResize; break;
                        case 2: this.anchor.AnchorType = AnchorType.MoveDontResize; break;
                        default: this.anchor.AnchorType = AnchorType.DontMoveAndResize; break;
                    }
                }
            }
        }

        /// <summary>
        /// 枠線 (写したセルでは、その範囲の外周の細線)
        /// </summary>
        public LineFormat Line
        {
            get { return new LineFormat(this); }
        }

        /// <summary>
        /// 塗りつぶし (写したセルでは値を持つだけ)
        /// </summary>
        public FillFormat Fill
        {
            get { return new FillFormat(this); }
        }

        public TextFrame TextFrame
        {
            get
            {
                if (this.box == null)
                {
                    throw new InvalidOperationException("An embedded workbook has no text frame.");
                }
                return new TextFrame(this);
            }
        }

        internal Workbook Book
        {
            get { return this.worksheet.Book; }
        }

        internal HSSFTextbox Box
        {
            get { return this.box; }
        }

        internal string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                this.text = value ?? string.Empty;
                this.Render();
            }
        }

        internal IFont CurrentFont
        {
            get { return this.font ?? this.Book.Npoi.GetFontAt(0); }
        }

        internal void ChangeFont(Action<FontSpec> change)
        {
            this.font = this.Book.Styles.DeriveFont(this.CurrentFont, change);
            this.Render();
        }

        internal bool LineVisible
        {
            get
            {
                return this.lineVisible;
            }
            set
            {
                this.lineVisible = value;
                if (this.box != null)
                {
                    this.box.LineStyle = value ? LineStyle.Solid : LineStyle.None;
                }
                else
                {
                    this.block.BorderAround(value ? XlLineStyle.xlContinuous : XlLineStyle.xlLineStyleNone, XlBorderWeight.xlThin,
                                            XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                }
            }
        }

        internal bool FillVisible
        {
            get
            {
                return this.fillVisible;
            }
            set
            {
                this.fillVisible = value;
                if (this.box != null)
                {
                    this.box.IsNoFill = !value;
                }
            }
        }

        private void Render()
        {
            HSSFRichTextString rich = new HSSFRichTextString(this.text);
            if (this.font != null && this.text.Length > 0)
            {
                rich.ApplyFont(this.font);
            }
            this.box.String = rich;
        }
    }

    /// <summary>
    /// テキストボックスの文字と配置
    /// </summary>
    public class TextFrame
    {
        private readonly Shape shape;

        internal TextFrame(Shape shape)
        {
            this.shape = shape;
        }

        /// <summary>
        /// 文字 (Start と Length を省略した、全体だけ)
        /// </summary>
        public Characters Characters(object Start, object Length)
        {
            // Excel returns part of the text when Start or Length is given, but this stub throws
            // instead.
            if (!StandInFiles.IsMissing(Start) || !StandInFiles.IsMissing(Length))
            {
                throw new NotSupportedException("Only the whole text of a shape is part of the Excel stand-in.");
            }
            return new Characters(this.shape);
        }

        public XlHAlign HorizontalAlignment
        {
            get
            {
                switch (this.shape.Box.HorizontalAlignment)
                {
                    case HorizontalTextAlignment.Center: return XlHAlign.xlHAlignCenter;
                    case HorizontalTextAlignment.Right: return XlHAlign.xlHAlignRight;
                    case HorizontalTextAlignment.Justify: return XlHAlign.xlHAlignDistributed;
                    default: return XlHAlign.xlHAlignLeft;
                }
            }
            set
            {
                switch (value)
                {
                    case XlHAlign.xlHAlignCenter: this.shape.Box.HorizontalAlignment = HorizontalTextAlignment.Center; break;
                    case XlHAlign.xlHAlignRight: this.shape.Box.HorizontalAlignment = HorizontalTextAlignment.Right; break;
                    case XlHAlign.xlHAlignDistributed: this.shape.Box.HorizontalAlignment = HorizontalTextAlignment.Justify; break;
                    // Values such as xlHAlignJustify, which Excel keeps, fall back to left here.
                    default: this.shape.Box.HorizontalAlignment = HorizontalTextAlignment.Left; break;
                }
            }
        }

        public XlVAlign VerticalAlignment
        {
            get
            {
                switch (this.shape.Box.VerticalAlignment)
                {
                    case VerticalTextAlignment.Center: return XlVAlign.xlVAlignCenter;
                    case VerticalTextAlignment.Bottom: return XlVAlign.xlVAlignBottom;
                    default: return XlVAlign.xlVAlignTop;
                }
            }
            set
            {
                switch (value)
                {
                    case XlVAlign.xlVAlignCenter: this.shape.Box.VerticalAlignment = VerticalTextAlignment.Center; break;
                    case XlVAlign.xlVAlignBottom: this.shape.Box.VerticalAlignment = VerticalTextAlignment.Bottom; break;
                    default: this.shape.Box.VerticalAlignment = VerticalTextAlignment.Top; break;
                }
            }
        }
    }

    /// <summary>
    /// テキストボックスの文字とそのフォント
    /// </summary>
    public class Characters
    {
        private readonly Shape shape;

        internal Characters(Shape shape)
        {
            this.shape = shape;
        }

        public string Text
        {
            get { return this.shape.Text; }
            set { this.shape.Text = value; }
        }

        public Font Font
        {
            get { return new Font(this.shape); }
        }
    }

    /// <summary>
    /// 図形の枠線
    /// </summary>
    public class LineFormat
    {
        private readonly Shape shape;

        internal LineFormat(Shape shape)
        {
            this.shape = shape;
        }

        public MsoTriState Visible
        {
            get { return this.shape.LineVisible ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
            set { this.shape.LineVisible = value != MsoTriState.msoFalse; }
        }
    }

    /// <summary>
    /// 図形の塗りつぶし
    /// </summary>
    public class FillFormat
    {
        private readonly Shape shape;

        internal FillFormat(Shape shape)
        {
            this.shape = shape;
        }

        public MsoTriState Visible
        {
            get { return this.shape.FillVisible ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
            set { this.shape.FillVisible = value != MsoTriState.msoFalse; }
        }
    }

    /// <summary>
    /// グラフ (ExcelExClass が変数として宣言するだけで、作られることはない)
    /// </summary>
    public sealed class Chart
    {
        /// <summary>
        /// Excel's Chart has members and is made by the application, but this class has none and
        /// cannot be created.
        /// </summary>
        private Chart()
        {
        }
    }

    /// <summary>
    /// グラフの入れ物 (宣言だけ)
    /// </summary>
    public sealed class ChartObject
    {
        private ChartObject()
        {
        }
    }

    /// <summary>
    /// グラフの系列 (宣言だけ)
    /// </summary>
    public sealed class Series
    {
        private Series()
        {
        }
    }
}
