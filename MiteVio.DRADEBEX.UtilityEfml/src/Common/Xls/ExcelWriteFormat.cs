/*
 * Collects optional cell formatting through write-only setters and applies it to an Excel interop
 * Range. Each setting is a nullable field where null means not set, and FormatCell touches only
 * the range properties whose field has a value. Anything not set keeps the cell's existing
 * formatting. Settings stay in place across FormatCell calls, so one instance can format many
 * ranges, and Clear is needed before reusing it for a different look.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xls
{
    /// <summary>
    /// セルの表示書式 (横位置・縦位置・フォント・書式・文字の向き・折り返し)。
    /// 設定した項目だけを FormatCell でセルに適用する。Clear で未設定に戻す。
    /// </summary>
    internal class ExcelWriteFormat
    {
        #region フィールド
        /// <summary>
        /// A null field means FormatCell leaves the matching range property alone; a value is
        /// always written, even false.
        /// </summary>
        private Excel.XlHAlign? ValueYokoIchi;
        private Excel.XlVAlign? ValueTateIchi;
        private double? ValueFontSize;
        private bool? ValueFontBold;
        private bool? ValueFontItalic;
        private ExcelBaseClass.CellFormat? ValueCellFormat;
        private bool? ValueMojiHoukou;
        private bool? ValueTextOrikaeshi;
        #endregion

        #region プロパティ
        /// <summary>
        /// 文字列の横揃え
        /// </summary>
        internal Excel.XlHAlign SetYokoIchi
        {
            set { ValueYokoIchi = value; }
        }

        /// <summary>
        /// 文字列の縦揃え
        /// </summary>
        internal Excel.XlVAlign SetTateIchi
        {
            set { ValueTateIchi = value; }
        }

        /// <summary>
        /// フォントサイズ
        /// </summary>
        internal double SetFontSize
        {
            set { ValueFontSize = value; }
        }

        /// <summary>
        /// 太字
        /// </summary>
        internal bool SetFontBold
        {
            set { ValueFontBold = value; }
        }

        /// <summary>
        /// 斜体
        /// </summary>
        internal bool SetFontItalic
        {
            set { ValueFontItalic = value; }
        }

        /// <summary>
        /// セルの書式 (Default = 標準、Text = 文字列、Normal = 変更しない)
        /// </summary>
        internal ExcelBaseClass.CellFormat SetCellFormat
        {
            set { ValueCellFormat = value; }
        }

        /// <summary>
        /// 文字の向き (true = 縦書き、false = 横書き)
        /// </summary>
        internal bool MojiHoukou
        {
            set { ValueMojiHoukou = value; }
        }

        /// <summary>
        /// 折り返して全体を表示する
        /// </summary>
        internal bool TextOrikaeshi
        {
            set { ValueTextOrikaeshi = value; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 設定をすべて未設定に戻す
        /// </summary>
        internal void Clear()
        {
            // With all eight fields back to null, FormatCell changes nothing until new values are
            // set.
            ValueYokoIchi = null;
            ValueTateIchi = null;
            ValueFontSize = null;
            ValueFontBold = null;
            ValueFontItalic = null;
            ValueCellFormat = null;
            ValueMojiHoukou = null;
            ValueTextOrikaeshi = null;
        }

        /// <summary>
        /// 設定した書式をセル (範囲) に適用する
        /// </summary>
        /// <param name="range">対象のセル</param>
        internal void FormatCell(Excel.Range range)
        {
            if (ValueMojiHoukou.HasValue)
            {
                // false writes orientation 0, the horizontal default, so it actively resets a
                // vertical cell, whereas an unset field leaves the orientation as it was.
                range.Orientation = ValueMojiHoukou.Value ? (int)Excel.XlOrientation.xlVertical : 0;
            }
            if (ValueCellFormat.HasValue)
            {
                switch (ValueCellFormat.Value)
                {
                    case ExcelBaseClass.CellFormat.Default:
                        range.NumberFormat = @"G/標準";
                        break;
                    case ExcelBaseClass.CellFormat.Text:
                        // "@" is Excel's text format, so values entered into the cell stay as text
                        // rather than being converted; for example "007" stays "007".
                        range.NumberFormat = "@";
                        break;
                    // Normal writes nothing, which has the same effect as never setting the cell
                    // format.
                    case ExcelBaseClass.CellFormat.Normal:
                        break;
                }
            }
            if (ValueFontBold.HasValue)
            {
                range.Font.Bold = ValueFontBold.Value;
            }
            if (ValueFontItalic.HasValue)
            {
                range.Font.Italic = ValueFontItalic.Value;
            }
            if (ValueFontSize.HasValue)
            {
                range.Font.Size = ValueFontSize.Value;
            }
            if (ValueYokoIchi.HasValue)
            {
                range.HorizontalAlignment = ValueYokoIchi.Value;
            }
            if (ValueTateIchi.HasValue)
            {
                range.VerticalAlignment = ValueTateIchi.Value;
            }
            if (ValueTextOrikaeshi.HasValue)
            {
                range.WrapText = ValueTextOrikaeshi.Value;
            }
        }
        #endregion
    }
}
