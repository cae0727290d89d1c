/*
 * Shared builders for the display tabs: a read-only grid with single full-row selection built from
 * name/header pairs, a caption label, and text formatting for numbers and HHmm times.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MiteVio.DRADEBEX.MN01900
{
    /// <summary>
    /// 電光掲示盤表示のタブ (MN01901, MN01902, MN01905-MN01907) の一覧と見出しの作り方
    /// </summary>
    internal static class TabGrids
    {
        /// <summary>
        /// 読み取り専用で行を選ぶ一覧。列は (名前, 見出し) の組、見出しが null の列は隠す。改行のある値は複数行で出す
        /// </summary>
        public static DataGridView Create(string name, Rectangle bounds, params string[] columns)
        {
            DataGridView grid = new DataGridView
            {
                Name = name,
                Bounds = bounds,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize
            };
            // Wrapping plus AllCells row sizing lets values joined with a newline show as two
            // lines.
            grid.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            // Columns come in pairs, and a trailing unpaired name is ignored. A null header hides
            // the column but keeps it addressable by name, with its header text falling back to
            // the name.
            for (int i = 0; i + 1 < columns.Length; i += 2)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn { Name = columns[i], HeaderText = columns[i + 1] ?? columns[i], SortMode = DataGridViewColumnSortMode.NotSortable };
                column.Visible = columns[i + 1] != null;
                grid.Columns.Add(column);
            }
            return grid;
        }

        /// <summary>
        /// 一覧の見出しのラベル
        /// </summary>
        public static Label Caption(string text, int x, int y)
        {
            return new Label { Text = text, Location = new Point(x, y), AutoSize = true };
        }

        /// <summary>
        /// 数値の表示 (値がなければ空)
        /// </summary>
        public static string Number(decimal value)
        {
            // decimal.MinValue marks no value. Other values show up to two decimals without
            // trailing zeros, so 12.50 shows as 12.5 and 3 as 3.
            return value == decimal.MinValue ? string.Empty : value.ToString("0.##");
        }

        /// <summary>
        /// 時刻 HHmm を HH:mm にする
        /// </summary>
        public static string Time(string value)
        {
            // Only four-character strings are split, so 0930 becomes 09:30. Other text passes
            // through unchanged, and null becomes empty.
            return value != null && value.Length == 4 ? value.Substring(0, 2) + ":" + value.Substring(2) : value ?? string.Empty;
        }
    }
}
