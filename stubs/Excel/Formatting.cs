// Stand-in for Microsoft Excel built on NPOI: this program's own code, not Microsoft's.
// フォント、塗りつぶし、罫線。どれもセルの書式 (NPOI の ICellStyle) を書き換える。

using System;
using System.Collections.Generic;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// フォント (セル範囲、または図形の文字)
    /// </summary>
    public class Font
    {
        private readonly Range range;
        private readonly Shape shape;

        internal Font(Range range)
        {
            this.range = range;
        }

        internal Font(Shape shape)
        {
            this.shape = shape;
        }

        /// <summary>
        /// 大きさ (ポイント)
        /// </summary>
        public double Size
        {
            get { return this.Current.FontHeightInPoints; }
            set { this.Change(f => f.Height = (short)Math.Round(value * 20)); }
        }

        public bool Bold
        {
            get { return this.Current.IsBold; }
            set { this.Change(f => f.Bold = value); }
        }

        public bool Italic
        {
            get { return this.Current.IsItalic; }
            set { this.Change(f => f.Italic = value); }
        }

        public string Name
        {
            get { return this.Current.FontName; }
            set { this.Change(f => f.Name = value); }
        }

        /// <summary>
        /// 色 (RGB 値 = 赤 + 緑 * 256 + 青 * 65536)。ブックのパレットの近い色になる
        /// </summary>
        public double Color
        {
            get
            {
                HSSFColor color = this.Palette.GetColor(this.Current.Color) ?? new HSSFColor.Black();
                byte[] rgb = color.RGB;
                return rgb[0] + rgb[1] * 256 + rgb[2] * 65536;
            }
            set
            {
                // The value becomes the nearest palette entry, so reading Color back gives that
                // entry's RGB value, which can differ from what was set; Excel returns the exact
                // colour it was given.
                long rgb = (long)value;
                short index = this.Palette.FindSimilarColor((byte)(rgb & 0xFF), (byte)((rgb >> 8) & 0xFF), (byte)((rgb >> 16) & 0xFF)).Indexed;
                this.Change(f => f.Color = index);
            }
        }

        private HSSFWorkbook Book
        {
            get { return this.range != null ? this.range.Worksheet.Book.Npoi : this.shape.Book.Npoi; }
        }

        private HSSFPalette Palette
        {
            get { return this.Book.GetCustomPalette(); }
        }

        private IFont Current
        {
            // Only the first cell's font is read here. For a range whose cells differ, this gives
            // that cell's size, boldness, italics, name or colour, whereas Excel returns null for
            // a property that is mixed across the range.
            get { return this.range != null ? this.range.FirstStyle.GetFont(this.Book) : this.shape.CurrentFont; }
        }

        private void Change(Action<FontSpec> change)
        {
            if (this.range == null)
            {
                this.shape.ChangeFont(change);
                return;
            }
            StyleCache styles = this.range.Worksheet.Book.Styles;
            HSSFWorkbook book = this.Book;
            this.range.ApplyStyle(s => s.FontIndex = styles.DeriveFont(book.GetFontAt(s.FontIndex), change).Index);
        }
    }

    /// <summary>
    /// 塗りつぶし
    /// </summary>
    public class Interior
    {
        private const int ColorIndexNone = -4142;
        private const short AutomaticColor = 64;
        private readonly Range range;

        internal Interior(Range range)
        {
            this.range = range;
        }

        /// <summary>
        /// 色番号 (1..56。xlColorIndexNone と xlColorIndexAutomatic は塗りつぶしなし)
        /// </summary>
        public int ColorIndex
        {
            get
            {
                ICellStyle style = this.range.FirstStyle;
                // Only the first cell's fill is read. A range with mixed fills gives that cell's
                // index here, where Excel returns null.
                return style.FillPattern == FillPattern.NoFill ? ColorIndexNone : style.FillForegroundColor - 7;
            }
            set
            {
                if (value == ColorIndexNone || value == (int)XlColorIndex.xlColorIndexAutomatic)
                {
                    this.range.ApplyStyle(s =>
                    {
                        s.FillPattern = FillPattern.NoFill;
                        s.FillForegroundColor = AutomaticColor;
                    });
                    return;
                }
                if (value < 1 || value > 56)
                {
                    throw new ArgumentOutOfRangeException("value", value, "ColorIndex is 1..56.");
                }
                this.range.ApplyStyle(s =>
                {
                    s.FillPattern = FillPattern.SolidForeground;
                    s.FillForegroundColor = (short)(value + 7);
                    s.FillBackgroundColor = AutomaticColor;
                });
            }
        }
    }

    /// <summary>
    /// 範囲の罫線の一覧
    /// </summary>
    public class Borders
    {
        private readonly Range range;

        internal Borders(Range range)
        {
            this.range = range;
        }

        public Border this[XlBordersIndex Index]
        {
            get { return new Border(this.range, Index); }
        }
    }

    /// <summary>
    /// 罫線 1 本 (外周の 1 辺、または内側の縦・横)。隣り合う 2 つのセルの辺は 1 本の線として、両方を同じにする
    /// </summary>
    public class Border
    {
        private const short AutomaticColor = 64;
        private readonly Range range;
        private readonly XlBordersIndex index;

        internal Border(Range range, XlBordersIndex index)
        {
            this.range = range;
            this.index = index;
        }

        public XlLineStyle LineStyle
        {
            // Like the other border getters here, this reads only the first cell of the first
            // affected edge. A range whose edges differ gives that cell's style instead of the
            // null Excel returns for mixed borders.
            get { return StyleOf(this.Current); }
            set { this.Apply(ToNpoi(value, WeightOf(this.Current))); }
        }

        /// <summary>
        /// 太さ (線がない辺に太さだけを付けると、実線になる)
        /// </summary>
        public XlBorderWeight Weight
        {
            get
            {
                return WeightOf(this.Current);
            }
            set
            {
                XlLineStyle style = StyleOf(this.Current);
                this.Apply(ToNpoi(style == XlLineStyle.xlLineStyleNone ? XlLineStyle.xlContinuous : style, value));
            }
        }

        /// <summary>
        /// 色番号 (1..56。0 以下と xlColorIndexAutomatic は自動)
        /// </summary>
        public int ColorIndex
        {
            get
            {
                List<Side> sides = this.Targets();
                short color = sides.Count == 0 ? AutomaticColor : sides[0].Color(sides[0].Box.FirstStyle);
                return color == AutomaticColor ? (int)XlColorIndex.xlColorIndexAutomatic : color - 7;
            }
            set
            {
                // Values above 56 also fall back to automatic here, with no error, whereas Excel
                // raises an error when ColorIndex is set outside its range.
                short color = value <= 0 || value > 56 ? AutomaticColor : (short)(value + 7);
                foreach (Side side in this.Targets())
                {
                    side.Box.ApplyStyle(s => side.SetColor(s, color), side.ExistingOnly);
                }
            }
        }

        /// <summary>
        /// Excel の線の種類と太さを NPOI の罫線にする
        /// </summary>
        internal static BorderStyle ToNpoi(XlLineStyle style, XlBorderWeight weight)
        {
            bool heavy = weight == XlBorderWeight.xlMedium || weight == XlBorderWeight.xlThick;
            switch (style)
            {
                case XlLineStyle.xlLineStyleNone:
                    return BorderStyle.None;
                case XlLineStyle.xlContinuous:
                    switch (weight)
                    {
                        case XlBorderWeight.xlHairline: return BorderStyle.Hair;
                        case XlBorderWeight.xlMedium: return BorderStyle.Medium;
                        case XlBorderWeight.xlThick: return BorderStyle.Thick;
                        default: return BorderStyle.Thin;
                    }
                case XlLineStyle.xlDash:
                    return heavy ? BorderStyle.MediumDashed : BorderStyle.Dashed;
                case XlLineStyle.xlDashDot:
                    return heavy ? BorderStyle.MediumDashDot : BorderStyle.DashDot;
                case XlLineStyle.xlDashDotDot:
                    return heavy ? BorderStyle.MediumDashDotDot : BorderStyle.DashDotDot;
                case XlLineStyle.xlDot:
                    return weight == XlBorderWeight.xlHairline ? BorderStyle.Hair : BorderStyle.Dotted;
                case XlLineStyle.xlDouble:
                    return BorderStyle.Double;
                case XlLineStyle.xlSlantDashDot:
                    return BorderStyle.SlantedDashDot;
                default:
                    throw new ArgumentOutOfRangeException("style", style, "Unknown line style.");
            }
        }

        /// <summary>
        /// 辺の線を変える (隣のセルの向かい側の辺も同じにする)
        /// </summary>
        internal void Apply(BorderStyle style)
        {
            foreach (Side side in this.Targets())
            {
                side.Box.ApplyStyle(s => side.SetStyle(s, style), side.ExistingOnly);
            }
        }

        private BorderStyle Current
        {
            get
            {
                List<Side> sides = this.Targets();
                return sides.Count == 0 ? BorderStyle.None : sides[0].Style(sides[0].Box.FirstStyle);
            }
        }

        private static XlLineStyle StyleOf(BorderStyle style)
        {
            switch (style)
            {
                case BorderStyle.None: return XlLineStyle.xlLineStyleNone;
                case BorderStyle.Dashed:
                case BorderStyle.MediumDashed: return XlLineStyle.xlDash;
                case BorderStyle.DashDot:
                case BorderStyle.MediumDashDot: return XlLineStyle.xlDashDot;
                case BorderStyle.DashDotDot:
                case BorderStyle.MediumDashDotDot: return XlLineStyle.xlDashDotDot;
                case BorderStyle.Dotted: return XlLineStyle.xlDot;
                case BorderStyle.Double: return XlLineStyle.xlDouble;
                case BorderStyle.SlantedDashDot: return XlLineStyle.xlSlantDashDot;
                default: return XlLineStyle.xlContinuous;
            }
        }

        private static XlBorderWeight WeightOf(BorderStyle style)
        {
            switch (style)
            {
                case BorderStyle.Hair: return XlBorderWeight.xlHairline;
                case BorderStyle.Medium:
                case BorderStyle.MediumDashed:
                case BorderStyle.MediumDashDot:
                case BorderStyle.MediumDashDotDot:
                case BorderStyle.SlantedDashDot: return XlBorderWeight.xlMedium;
                case BorderStyle.Thick:
                case BorderStyle.Double: return XlBorderWeight.xlThick;
                default: return XlBorderWeight.xlThin;
            }
        }

        /// <summary>
        /// この罫線が変えるセルの辺: 範囲の中の辺と、範囲の外で接する既にあるセルの向かい側の辺
        /// </summary>
        private List<Side> Targets()
        {
            Range r = this.range;
            Worksheet sheet = r.Worksheet;
            List<Side> sides = new List<Side>();
            switch (this.index)
            {
                case XlBordersIndex.xlEdgeTop:
                    sides.Add(new Side(Part(sheet, r.R1, r.C1, r.R1, r.C2, r), Edge.Top, false));
                    AddNeighbor(sides, sheet, r.R1 - 1, r.C1, r.R1 - 1, r.C2, r, Edge.Bottom);
                    break;
                case XlBordersIndex.xlEdgeBottom:
                    sides.Add(new Side(Part(sheet, r.R2, r.C1, r.R2, r.C2, r), Edge.Bottom, false));
                    AddNeighbor(sides, sheet, r.R2 + 1, r.C1, r.R2 + 1, r.C2, r, Edge.Top);
                    break;
                case XlBordersIndex.xlEdgeLeft:
                    sides.Add(new Side(Part(sheet, r.R1, r.C1, r.R2, r.C1, r), Edge.Left, false));
                    AddNeighbor(sides, sheet, r.R1, r.C1 - 1, r.R2, r.C1 - 1, r, Edge.Right);
                    break;
                case XlBordersIndex.xlEdgeRight:
                    sides.Add(new Side(Part(sheet, r.R1, r.C2, r.R2, r.C2, r), Edge.Right, false));
                    AddNeighbor(sides, sheet, r.R1, r.C2 + 1, r.R2, r.C2 + 1, r, Edge.Left);
                    break;
                case XlBordersIndex.xlInsideHorizontal:
                    if (r.R1 < r.R2)
                    {
                        sides.Add(new Side(Part(sheet, r.R1, r.C1, r.R2 - 1, r.C2, r), Edge.Bottom, false));
                        sides.Add(new Side(Part(sheet, r.R1 + 1, r.C1, r.R2, r.C2, r), Edge.Top, false));
                    }
                    break;
                case XlBordersIndex.xlInsideVertical:
                    if (r.C1 < r.C2)
                    {
                        sides.Add(new Side(Part(sheet, r.R1, r.C1, r.R2, r.C2 - 1, r), Edge.Right, false));
                        sides.Add(new Side(Part(sheet, r.R1, r.C1 + 1, r.R2, r.C2, r), Edge.Left, false));
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException("index", this.index, "Unknown border.");
            }
            // A one-row (one-column) range has no inside line: it reads as "no line" and changes nothing.
            return sides;
        }

        private static Range Part(Worksheet sheet, int r1, int c1, int r2, int c2, Range whole)
        {
            return new Range(sheet, r1, c1, r2, c2, whole.RangeKind);
        }

        private static void AddNeighbor(List<Side> sides, Worksheet sheet, int r1, int c1, int r2, int c2, Range whole, Edge edge)
        {
            if (r1 >= 1 && c1 >= 1 && r2 <= Worksheet.MaxRows && c2 <= Worksheet.MaxColumns)
            {
                sides.Add(new Side(Part(sheet, r1, c1, r2, c2, whole), edge, true));
            }
        }

        private enum Edge
        {
            Top,
            Bottom,
            Left,
            Right
        }

        /// <summary>
        /// セルの範囲とその辺
        /// </summary>
        private sealed class Side
        {
            internal Side(Range box, Edge edge, bool existingOnly)
            {
                this.Box = box;
                this.Edge = edge;
                this.ExistingOnly = existingOnly;
            }

            internal Range Box { get; private set; }

            internal Edge Edge { get; private set; }

            internal bool ExistingOnly { get; private set; }

            internal BorderStyle Style(ICellStyle style)
            {
                switch (this.Edge)
                {
                    case Edge.Top: return style.BorderTop;
                    case Edge.Bottom: return style.BorderBottom;
                    case Edge.Left: return style.BorderLeft;
                    default: return style.BorderRight;
                }
            }

            internal short Color(ICellStyle style)
            {
                switch (this.Edge)
                {
                    case Edge.Top: return style.TopBorderColor;
                    case Edge.Bottom: return style.BottomBorderColor;
                    case Edge.Left: return style.LeftBorderColor;
                    default: return style.RightBorderColor;
                }
            }

            internal void SetStyle(StyleSpec spec, BorderStyle style)
            {
                switch (this.Edge)
                {
                    case Edge.Top: spec.BorderTop = style; break;
                    case Edge.Bottom: spec.BorderBottom = style; break;
                    case Edge.Left: spec.BorderLeft = style; break;
                    default: spec.BorderRight = style; break;
                }
            }

            internal void SetColor(StyleSpec spec, short color)
            {
                switch (this.Edge)
                {
                    case Edge.Top: spec.TopBorderColor = color; break;
                    case Edge.Bottom: spec.BottomBorderColor = color; break;
                    case Edge.Left: spec.LeftBorderColor = color; break;
                    default: spec.RightBorderColor = color; break;
                }
            }
        }
    }
}
