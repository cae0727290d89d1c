/*
 * Converts values between DataTable cells and CSV text for the CSV import and export code. On
 * output, OutputAsSimpleStyle writes the definition's header and then one line per row. It gets
 * each line from ExtractColumnDataOfRow, which sends record columns to RecordAdapter and
 * everything else through ReviseValue. It also drives the shared CSVDataAccess progress counters.
 * On input, the conversion helpers turn trimmed cell text into numbers, with empty text mapped to
 * 0 or null.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using RecordAdapter = MiteVio.DRADEBEX.UtilityEfml.Competition.RecordAdapterForPrint;

namespace MiteVio.DRADEBEX.ClientUtilities.CSV
{
    /// <summary>
    /// CSV の入出力で使う値の変換
    /// </summary>
    internal static class Utility
    {
        /// <summary>
        /// 行の各列の値を CSV に書く文字列にする。記録の列 (KIROKU など) は競技の記録の形式にする。
        /// </summary>
        internal static string[] ExtractColumnDataOfRow(DataRow row, DataColumnCollection columns)
        {
            string[] values = new string[columns.Count];
            for (int i = 0; i < columns.Count; i++)
            {
                // Columns that RecordAdapter recognises are formatted from the whole row by column
                // name; all others use only the cell value.
                values[i] = RecordAdapter.IsConvertingTarget(columns[i].ColumnName)
                    ? RecordAdapter.ConvertToString(row, columns[i].ColumnName)
                    : ReviseValue(row[columns[i]]);
            }
            return values;
        }

        /// <summary>
        /// 値を CSV に書く文字列にする。値がない (NULL、MinValue) ときは空文字列。
        /// </summary>
        internal static string ReviseValue(object value)
        {
            // int.MinValue and decimal.MinValue act as "no value" markers in the data, so they are
            // written as empty cells just like NULL.
            if (value == null || value is DBNull
                || (value is int && (int)value == int.MinValue)
                || (value is decimal && (decimal)value == decimal.MinValue))
            {
                return string.Empty;
            }
            if (value is decimal)
            {
                // The custom format drops trailing zeros and uses '.' in every culture: 12.500m
                // gives "12.5", and 3.000m gives "3".
                return ((decimal)value).ToString("0.############", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 表を、見出し行 (データ定義の列名) とデータ行の CSV ファイルに書く (Shift-JIS)。
        /// </summary>
        internal static void OutputAsSimpleStyle(DataKind kind, string path, DataTable table)
        {
            // TotalProgress is set before the loop so that each ReportProgress call below can be
            // measured against the row count.
            CSVDataAccess.TotalProgress = table.Rows.Count;
            // FileMode.Create overwrites any existing file at the path. The text is encoded as
            // Shift-JIS.
            using (StreamWriter writer = new StreamWriter(File.Open(path, FileMode.Create, FileAccess.Write), Encoding.GetEncoding("shift-jis")))
            {
                writer.WriteLine(DataFormatter.GetDataDefinitionOf(kind).Format);
                foreach (DataRow row in table.Rows)
                {
                    CSVDataAccess.ReportProgress();
                    writer.WriteLine(string.Join(",", ExtractColumnDataOfRow(row, table.Columns)));
                }
            }
        }

        /// <summary>
        /// 数値の文字列を int にする。空は 0。数値でなければ例外。
        /// </summary>
        internal static int ConvertToInt32(string value)
        {
            // Only null or "" gives 0. Text of spaces trims to "" and Convert.ToInt32 then throws
            // FormatException.
            return string.IsNullOrEmpty(value) ? 0 : Convert.ToInt32(value.Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 数値の文字列を int? にする。空は null。数値でなければ例外。
        /// </summary>
        internal static int? ConvertToNullableInt32(string value)
        {
            return string.IsNullOrEmpty(value) ? (int?)null : ConvertToInt32(value);
        }

        /// <summary>
        /// 数値の文字列を decimal? にする。空は null。数値でなければ例外。
        /// </summary>
        internal static decimal? ConvertToDecimal(string value)
        {
            return string.IsNullOrEmpty(value) ? (decimal?)null : Convert.ToDecimal(value.Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 文字列が値と同じ値を表すか (数値でない文字列や空は false)。
        /// </summary>
        internal static bool EqualValues<T>(T value, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            try
            {
                // The text is converted to T with the invariant culture and then compared, so
                // EqualValues(5, " 5 ") is true while EqualValues(5, "5.0") is false.
                return value.Equals((T)Convert.ChangeType(text.Trim(), typeof(T), CultureInfo.InvariantCulture));
            }
            catch (FormatException)
            {
                // Text that cannot be parsed, or that is out of range for T, counts as not equal
                // instead of throwing.
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
        }
    }
}
