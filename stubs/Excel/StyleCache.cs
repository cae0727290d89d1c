// Stand-in for Microsoft Excel built on NPOI: this program's own code, not Microsoft's.
// セルの書式とフォントの使い回し。.xls は書式が 4000 までなので、同じ内容の書式は 1 つにする。

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// ブックの書式を、内容が同じなら同じ書式にして作る
    /// </summary>
    internal sealed class StyleCache
    {
        // HSSF の既定のセル書式の番号
        private const short DefaultCellStyle = 15;

        private readonly HSSFWorkbook book;
        private readonly Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
        private readonly Dictionary<string, ICellStyle> imported = new Dictionary<string, ICellStyle>();

        internal StyleCache(HSSFWorkbook book)
        {
            this.book = book;
        }

        internal ICellStyle Default
        {
            get { return this.book.GetCellStyleAt(DefaultCellStyle); }
        }

        /// <summary>
        /// from を change で変えた書式 (変わらなければ from のまま)
        /// </summary>
        internal ICellStyle Derive(ICellStyle from, Action<StyleSpec> change)
        {
            StyleSpec spec = StyleSpec.Of(from);
            string fromKey = spec.Key;
            change(spec);
            string key = spec.Key;
            if (key == fromKey)
            {
                return from;
            }
            ICellStyle style;
            if (!this.styles.TryGetValue(key, out style))
            {
                style = this.book.CreateCellStyle();
                style.CloneStyleFrom(from);
                spec.WriteTo(style, this.book);
                this.styles.Add(key, style);
            }
            return style;
        }

        /// <summary>
        /// from を change で変えたフォント (同じ内容のフォントがあればそれ)
        /// </summary>
        internal IFont DeriveFont(IFont from, Action<FontSpec> change)
        {
            FontSpec spec = FontSpec.Of(from);
            change(spec);
            IFont font = this.book.FindFont(spec.Bold, spec.Color, spec.Height, spec.Name, spec.Italic, spec.Strikeout,
                                            spec.TypeOffset, spec.Underline);
            if (font == null)
            {
                font = this.book.CreateFont();
                spec.WriteTo(font);
            }
            return font;
        }

        /// <summary>
        /// ほかのブックの書式を、このブックの書式にする
        /// </summary>
        internal ICellStyle Import(ICellStyle source, IWorkbook sourceBook)
        {
            if (sourceBook == this.book)
            {
                return source;
            }
            string key = RuntimeHelpers.GetHashCode(sourceBook) + ":" + source.Index;
            ICellStyle style;
            if (!this.imported.TryGetValue(key, out style))
            {
                style = this.book.CreateCellStyle();
                style.CloneStyleFrom(source);
                this.imported.Add(key, style);
            }
            return style;
        }
    }

    /// <summary>
    /// セル書式の中身 (比べるためと、新しい書式に書くため)
    /// </summary>
    internal sealed class StyleSpec
    {
        public HorizontalAlignment Alignment;
        public VerticalAlignment VerticalAlignment;
        public bool WrapText;
        public bool ShrinkToFit;
        public short Rotation;
        public short Indention;
        public short DataFormat;
        public short FontIndex;
        public BorderStyle BorderLeft;
        public BorderStyle BorderRight;
        public BorderStyle BorderTop;
        public BorderStyle BorderBottom;
        public short LeftBorderColor;
        public short RightBorderColor;
        public short TopBorderColor;
        public short BottomBorderColor;
        public BorderDiagonal BorderDiagonal;
        public BorderStyle BorderDiagonalLineStyle;
        public short BorderDiagonalColor;
        public FillPattern FillPattern;
        public short FillForegroundColor;
        public short FillBackgroundColor;
        public bool IsLocked;
        public bool IsHidden;

        internal static StyleSpec Of(ICellStyle style)
        {
            return new StyleSpec
            {
                Alignment = style.Alignment,
                VerticalAlignment = style.VerticalAlignment,
                WrapText = style.WrapText,
                ShrinkToFit = style.ShrinkToFit,
                Rotation = style.Rotation,
                Indention = style.Indention,
                DataFormat = style.DataFormat,
                FontIndex = style.FontIndex,
                BorderLeft = style.BorderLeft,
                BorderRight = style.BorderRight,
                BorderTop = style.BorderTop,
                BorderBottom = style.BorderBottom,
                LeftBorderColor = style.LeftBorderColor,
                RightBorderColor = style.RightBorderColor,
                TopBorderColor = style.TopBorderColor,
                BottomBorderColor = style.BottomBorderColor,
                BorderDiagonal = style.BorderDiagonal,
                BorderDiagonalLineStyle = style.BorderDiagonalLineStyle,
                BorderDiagonalColor = style.BorderDiagonalColor,
                FillPattern = style.FillPattern,
                FillForegroundColor = style.FillForegroundColor,
                FillBackgroundColor = style.FillBackgroundColor,
                IsLocked = style.IsLocked,
                IsHidden = style.IsHidden
            };
        }

        internal string Key
        {
            get
            {
                return string.Join("|", new object[]
                {
                    this.Alignment, this.VerticalAlignment, this.WrapText, this.ShrinkToFit, this.Rotation, this.Indention,
                    this.DataFormat, this.FontIndex, this.BorderLeft, this.BorderRight, this.BorderTop, this.BorderBottom,
                    this.LeftBorderColor, this.RightBorderColor, this.TopBorderColor, this.BottomBorderColor,
                    this.BorderDiagonal, this.BorderDiagonalLineStyle, this.BorderDiagonalColor,
                    this.FillPattern, this.FillForegroundColor, this.FillBackgroundColor, this.IsLocked, this.IsHidden
                });
            }
        }

        internal void WriteTo(ICellStyle style, IWorkbook book)
        {
            style.Alignment = this.Alignment;
            style.VerticalAlignment = this.VerticalAlignment;
            style.WrapText = this.WrapText;
            style.ShrinkToFit = this.ShrinkToFit;
            style.Rotation = this.Rotation;
            style.Indention = this.Indention;
            style.DataFormat = this.DataFormat;
            style.SetFont(book.GetFontAt(this.FontIndex));
            style.BorderLeft = this.BorderLeft;
            style.BorderRight = this.BorderRight;
            style.BorderTop = this.BorderTop;
            style.BorderBottom = this.BorderBottom;
            style.LeftBorderColor = this.LeftBorderColor;
            style.RightBorderColor = this.RightBorderColor;
            style.TopBorderColor = this.TopBorderColor;
            style.BottomBorderColor = this.BottomBorderColor;
            style.BorderDiagonal = this.BorderDiagonal;
            style.BorderDiagonalLineStyle = this.BorderDiagonalLineStyle;
            style.BorderDiagonalColor = this.BorderDiagonalColor;
            style.FillPattern = this.FillPattern;
            style.FillForegroundColor = this.FillForegroundColor;
            style.FillBackgroundColor = this.FillBackgroundColor;
            style.IsLocked = this.IsLocked;
            style.IsHidden = this.IsHidden;
        }
    }

    /// <summary>
    /// フォントの中身
    /// </summary>
    internal sealed class FontSpec
    {
        public bool Bold;
        public short Color;
        public short Height;
        public string Name;
        public bool Italic;
        public bool Strikeout;
        public FontSuperScript TypeOffset;
        public FontUnderlineType Underline;
        public short Charset;

        internal static FontSpec Of(IFont font)
        {
            return new FontSpec
            {
                Bold = font.IsBold,
                Color = font.Color,
                Height = (short)font.FontHeight,
                Name = font.FontName,
                Italic = font.IsItalic,
                Strikeout = font.IsStrikeout,
                TypeOffset = font.TypeOffset,
                Underline = font.Underline,
                Charset = font.Charset
            };
        }

        internal void WriteTo(IFont font)
        {
            font.IsBold = this.Bold;
            font.Color = this.Color;
            font.FontHeight = this.Height;
            font.FontName = this.Name;
            font.IsItalic = this.Italic;
            font.IsStrikeout = this.Strikeout;
            font.TypeOffset = this.TypeOffset;
            font.Underline = this.Underline;
            font.Charset = this.Charset;
        }
    }
}
