// Stand-in for Microsoft Excel built on NPOI: this program's own code, not Microsoft's.
// A1 形式のアドレス ("A1", "$A$1:$C$5", "5:8", "A:C") の読み書き。

using System;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// A1 形式のアドレス (行と列の番号は 1 から)
    /// </summary>
    internal static class A1Address
    {
        /// <summary>
        /// アドレスを { 行1, 列1, 行2, 列2 } にする ("Sheet1!" の前置きは読み飛ばし、カンマ区切りは最初の範囲)
        /// </summary>
        internal static int[] Parse(string address)
        {
            string text = address.Substring(address.LastIndexOf('!') + 1).Replace("$", string.Empty).Trim();
            int comma = text.IndexOf(',');
            if (comma >= 0)
            {
                text = text.Substring(0, comma);
            }
            string[] parts = text.Split(':');
            if (parts.Length > 2)
            {
                throw new FormatException("Not an A1 address: " + address);
            }
            int[] from = Part(parts[0], address);
            int[] to = parts.Length == 2 ? Part(parts[1], address) : from;

            int r1 = from[0];
            int c1 = from[1];
            int r2 = to[0];
            int c2 = to[1];
            if (r1 == 0 && r2 == 0)
            {
                r1 = 1;
                r2 = Worksheet.MaxRows;
            }
            if (c1 == 0 && c2 == 0)
            {
                c1 = 1;
                c2 = Worksheet.MaxColumns;
            }
            if (r1 == 0 || r2 == 0 || c1 == 0 || c2 == 0)
            {
                throw new FormatException("Not an A1 address: " + address);
            }
            return new int[] { Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2) };
        }

        /// <summary>
        /// 範囲のアドレス (行全体は "$5:$8"、列全体は "$A:$C")
        /// </summary>
        internal static string Format(int r1, int c1, int r2, int c2, bool rowAbsolute, bool columnAbsolute)
        {
            string rowMark = rowAbsolute ? "$" : string.Empty;
            string columnMark = columnAbsolute ? "$" : string.Empty;
            bool wholeRows = c1 == 1 && c2 == Worksheet.MaxColumns;
            bool wholeColumns = r1 == 1 && r2 == Worksheet.MaxRows;
            if (wholeRows)
            {
                return rowMark + r1 + ":" + rowMark + r2;
            }
            if (wholeColumns)
            {
                return columnMark + ColumnName(c1) + ":" + columnMark + ColumnName(c2);
            }
            string first = columnMark + ColumnName(c1) + rowMark + r1;
            return r1 == r2 && c1 == c2 ? first : first + ":" + columnMark + ColumnName(c2) + rowMark + r2;
        }

        internal static string ColumnName(int column)
        {
            StringBuilder name = new StringBuilder();
            for (int c = column; c > 0; c = (c - 1) / 26)
            {
                name.Insert(0, (char)('A' + (c - 1) % 26));
            }
            return name.ToString();
        }

        /// <summary>
        /// "B12" → { 12, 2 }、"12" → { 12, 0 }、"B" → { 0, 2 }
        /// </summary>
        private static int[] Part(string part, string address)
        {
            string text = part.Trim().ToUpperInvariant();
            int i = 0;
            int column = 0;
            while (i < text.Length && text[i] >= 'A' && text[i] <= 'Z')
            {
                column = column * 26 + (text[i] - 'A' + 1);
                i++;
            }
            int row = 0;
            if (i < text.Length && !int.TryParse(text.Substring(i), out row))
            {
                throw new FormatException("Not an A1 address: " + address);
            }
            if (text.Length == 0 || row < 0 || row > Worksheet.MaxRows || column > Worksheet.MaxColumns)
            {
                throw new FormatException("Not an A1 address: " + address);
            }
            return new int[] { row, column };
        }
    }
}
