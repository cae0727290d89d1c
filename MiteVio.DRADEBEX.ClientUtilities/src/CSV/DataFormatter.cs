/*
 * Converts CSV text lines for each DataKind into dictionaries keyed by column name, and regroups
 * numbered trailing columns. A static table gives every listed kind a title and an ordered list of
 * column names. Parse looks that list up, splits the line with SplitLine, and keys the fixed cells
 * by those names. When repeating names are given, it keys the remaining cells as a name plus a
 * 1-based group number. GroupingDataByPrefix reverses that numbering: it collects keys sharing a
 * prefix and a trailing number into one dictionary per number, in numeric order. Writers take the
 * header row from the same definition's Format.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace MiteVio.DRADEBEX.ClientUtilities.CSV
{
    /// <summary>
    /// CSV のデータ定義 (表題と、列名の並び)
    /// </summary>
    internal class DataDefinition
    {
        internal DataDefinition(string title, params string[] names)
        {
            this.Title = title;
            this.Names = names;
        }

        /// <summary>
        /// 表題 (お知らせに使う)
        /// </summary>
        internal string Title { get; private set; }

        /// <summary>
        /// 列名の並び
        /// </summary>
        internal string[] Names { get; private set; }

        /// <summary>
        /// 見出し行 (列名をカンマでつないだもの)
        /// </summary>
        internal string Format
        {
            // The names are joined with bare commas and no quoting. None of the names in the table
            // contains a comma, so the header splits back into the same number of columns.
            get { return string.Join(",", this.Names); }
        }
    }

    /// <summary>
    /// CSV の行と、列名をキーにした値の集合とを変換する。
    /// 列の並びは出力するクエリの列の並びと同じ。
    /// </summary>
    internal static class DataFormatter
    {
        /// <summary>
        /// The greedy first group must end on a non-digit, so every trailing digit lands in group
        /// 2. For example, "ラップNO12" gives "ラップNO" and "12", and "TOP8試技順3" gives "TOP8試技順" and
        /// "3".
        /// </summary>
        private static readonly Regex IndexedName = new Regex(@"^(.*\D)(\d+)$");

        /// <summary>
        /// The table is only read through GetDataDefinitionOf. AthleticEventMaster and
        /// AthleticAndMixedEventMaster carry identical titles and column lists in separate
        /// instances, so a change to one does not reach the other.
        /// </summary>
        private static readonly Dictionary<DataKind, DataDefinition> definitions = new Dictionary<DataKind, DataDefinition>
        {
            { DataKind.AthleticEventMaster, new DataDefinition("種目マスタ",
                "種目コード", "種目名", "種目名カナ", "混成可否フラグ", "混成種目数", "記録区分", "種目区分", "出力順", "備考") },
            { DataKind.AthleticAndMixedEventMaster, new DataDefinition("種目マスタ",
                "種目コード", "種目名", "種目名カナ", "混成可否フラグ", "混成種目数", "記録区分", "種目区分", "出力順", "備考") },
            { DataKind.MixedEventMaster, new DataDefinition("混成種目マスタ", "種目コード", "種目名") },
            { DataKind.Category, new DataDefinition("種別マスタ", "種別コード", "種別名", "種別名カナ", "出力順") },
            { DataKind.Comment, new DataDefinition("コメントマスタ", "コメントコード", "略称", "分類", "内訳", "コメント意味", "出力順") },
            { DataKind.BelongingGround, new DataDefinition("所属地マスタ", "所属地コード", "所属地名", "所属地名カナ", "出力順") },
            { DataKind.LapOnLapMaster, new DataDefinition("ラップマスタ",
                "ラップコード", "ラップ名", "ラップ名カナ", "区分FLG", "出力順", "備考") },
            { DataKind.SectionOnLapMaster, new DataDefinition("中継所マスタ",
                "中継所コード", "中継所名", "中継所名カナ", "区分FLG", "出力順", "備考") },
            { DataKind.GatewayOnLapMaster, new DataDefinition("関門マスタ",
                "関門コード", "関門名", "関門名カナ", "区分FLG", "出力順", "備考") },
            { DataKind.AthleticEvent, new DataDefinition("競技",
                "競技コード", "種目コード", "種別コード", "性別コード", "競技名", "競技名カナ", "競技名正式名称",
                "標準記録A", "標準記録B", "記録FLGA", "記録FLGB") },
            { DataKind.Belonging, new DataDefinition("所属",
                "所属コード", "所属地コード", "所属名", "所属名カナ", "所属名略称", "所属名正式名称") },
            { DataKind.SuccessiveRecord, new DataDefinition("歴代記録",
                "歴代記録コード", "競技コード", "サブNO", "記録", "競技者名(チーム名)", "所属", "記録日付", "測定区分",
                "個人所属地名", "コメントコード") },
            { DataKind.SuccessiveLapRecord, new DataDefinition("歴代記録(ラップ)",
                "歴代記録コード", "ラップコード", "ID", "記録", "測定区分") },
            { DataKind.SuccessiveMixedRecord, new DataDefinition("歴代記録(混成)",
                "歴代記録コード", "混成種目コード", "ID", "記録", "測定区分") },
            { DataKind.Athletes, new DataDefinition("競技者",
                "競技者NO", "所属コード1", "所属コード2", "ナンバー", "ナンバー2", "競技者名", "競技者名カナ", "競技者名略称",
                "性別", "学年", "生年", "月日", "個人所属地名", "陸連コード") },
            { DataKind.Team, new DataDefinition("チーム",
                "チームNO", "チーム名", "チーム名カナ", "チーム名略称", "チーム名正式名称", "所属コード", "ID", "競技者NO",
                "参加競技-競技コード", "参加競技-オープン参加FLG", "参加競技-自己記録", "参加競技-記録FLG") },
            { DataKind.Round, new DataDefinition("ラウンド",
                "競技コード", "サブNO", "ラウンドNO", "ラウンド名", "組数", "組の人数", "競技日付", "競技開始時間", "競技招集時間",
                "着取", "α", "競技場所", "通過記録", "組分FLG", "開始レーン", "レーン数") },
            { DataKind.Group, new DataDefinition("組",
                "競技コード", "サブNO", "ラウンドNO", "組NO", "競技開始時間", "競技招集時間", "競技場所", "スタート時刻") },
            { DataKind.Lane, new DataDefinition("レーン",
                "競技コード", "サブNO", "ラウンドNO", "組NO", "レーン", "出欠", "競技者コード") },
            { DataKind.Order, new DataDefinition("オーダー",
                "競技コード", "サブNO", "ラウンドNO", "組NO", "レーン", "走順", "競技者コード") },
            { DataKind.Result, new DataDefinition("成績",
                "競技コード", "サブNO", "ラウンドNO", "組NO", "レーン", "競技者NO", "ナンバー", "競技者名",
                "記録", "順位", "ランク", "通過", "コメント", "参考記録", "風", "TOP8試技順3", "得点", "得点手入力", "TOP8試技順5") },
        };

        /// <summary>
        /// データの種類の定義を返す。
        /// </summary>
        internal static DataDefinition GetDataDefinitionOf(DataKind kind)
        {
            DataDefinition definition;
            // A kind with no entry throws, so callers never get a null definition back.
            if (!definitions.TryGetValue(kind, out definition))
            {
                throw new ArgumentException("CSV のデータ定義がありません: " + kind);
            }
            return definition;
        }

        /// <summary>
        /// 1行を列名をキーにした値の集合にする。列の数が定義と違えば空の集合を返す。
        /// </summary>
        internal static Dictionary<string, string> Parse(DataKind kind, string line)
        {
            // With no repeating names, the line must have exactly the defined number of cells, or
            // the result is empty.
            return Parse(kind, line, new string[0]);
        }

        /// <summary>
        /// 1行を列名をキーにした値の集合にする。定義の列の後ろは repeatingNames の繰り返しで、
        /// 列名に 1 からの番号を付ける (例: ラップNO1, ラップID1, ラップNO2, ...)。
        /// 列の数が足りなければ空の集合を返す。
        /// </summary>
        internal static Dictionary<string, string> Parse(DataKind kind, string line, params string[] repeatingNames)
        {
            string[] names = GetDataDefinitionOf(kind).Names;
            string[] cells = SplitLine(line);
            Dictionary<string, string> values = new Dictionary<string, string>();
            // An empty dictionary is the only failure signal. With 4 defined names, 3 cells is
            // always rejected, and 5 cells is rejected unless repeating names are given.
            if (cells.Length < names.Length || (repeatingNames.Length == 0 && cells.Length > names.Length))
            {
                return values;
            }
            for (int i = 0; i < names.Length; i++)
            {
                // Each cell is trimmed after unquoting, so spaces at the ends of a quoted value
                // are dropped as well.
                values.Add(names[i], cells[i].Trim());
            }
            for (int i = names.Length; i < cells.Length; i++)
            {
                int offset = i - names.Length;
                // With 4 defined names, repeating names {A, B} and 7 cells, offsets 0, 1 and 2
                // become A1, B1 and A2.
                values.Add(repeatingNames[offset % repeatingNames.Length] + (offset / repeatingNames.Length + 1), cells[i].Trim());
            }
            // The last group of a line cut short gets its missing columns as empty values.
            int rest = (cells.Length - names.Length) % Math.Max(repeatingNames.Length, 1);
            if (rest > 0)
            {
                // In the 7-cell example, the 3 extra cells leave rest = 1 and group = 3 / 2 + 1 =
                // 2. The loop then adds B2 with an empty value, so every group has all of its
                // names.
                int group = (cells.Length - names.Length) / repeatingNames.Length + 1;
                for (int j = rest; j < repeatingNames.Length; j++)
                {
                    values.Add(repeatingNames[j] + group, string.Empty);
                }
            }
            return values;
        }

        /// <summary>
        /// 行をカンマで区切る。引用符で囲んだ値 (中のカンマ、"" は引用符) はひとつの値。
        /// </summary>
        private static string[] SplitLine(string line)
        {
            // A line with no quote at all is split directly, so commas always separate cells
            // there.
            if (line.IndexOf('"') < 0)
            {
                return line.Split(',');
            }
            List<string> cells = new List<string>();
            StringBuilder cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                // Inside a quoted part, a doubled quote becomes one literal quote, and the index
                // skips the second one. For example, 1,"a,b","c""d" splits into 1, a,b and c"d.
                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    cell.Append('"');
                    i++;
                }
                else if (c == '"')
                {
                    // Every other quote toggles the quoted state wherever it appears, including
                    // mid-cell, and is not copied into the value.
                    quoted = !quoted;
                }
                else if (c == ',' && !quoted)
                {
                    cells.Add(cell.ToString());
                    cell.Length = 0;
                }
                else
                {
                    cell.Append(c);
                }
            }
            // The text after the last comma is always added, so an empty line yields one empty
            // cell and a trailing comma yields an empty last cell.
            cells.Add(cell.ToString());
            return cells.ToArray();
        }

        /// <summary>
        /// 番号付きの列 (prefix で始まり番号で終わる列名) を番号ごとにまとめ、番号を除いた列名をキーにした集合を番号順に返す。
        /// </summary>
        internal static IEnumerable<Dictionary<string, string>> GroupingDataByPrefix(Dictionary<string, string> values, string prefix)
        {
            // A null predicate keeps every group.
            return GroupingDataByPrefix(values, prefix, null);
        }

        /// <summary>
        /// 番号付きの列を番号ごとにまとめる。skip が true を返す組は除く。
        /// </summary>
        internal static IEnumerable<Dictionary<string, string>> GroupingDataByPrefix(Dictionary<string, string> values, string prefix,
            Predicate<Dictionary<string, string>> skip)
        {
            // The sorted integer keys put group 2 before group 10, which ordering by the key
            // strings would not.
            SortedDictionary<int, Dictionary<string, string>> groups = new SortedDictionary<int, Dictionary<string, string>>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                Match match = IndexedName.Match(pair.Key);
                // The key must both start with the prefix and end in digits after a non-digit.
                // Fixed columns such as "所属コード1" only take part if they match the prefix too.
                if (!pair.Key.StartsWith(prefix) || !match.Success)
                {
                    continue;
                }
                int index = int.Parse(match.Groups[2].Value);
                Dictionary<string, string> group;
                if (!groups.TryGetValue(index, out group))
                {
                    group = new Dictionary<string, string>();
                    groups.Add(index, group);
                }
                group[match.Groups[1].Value] = pair.Value;
            }
            // The groups are collected into a list before returning, so the predicate runs once
            // per group at this point rather than on each enumeration.
            List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
            foreach (Dictionary<string, string> group in groups.Values)
            {
                if (skip == null || !skip(group))
                {
                    result.Add(group);
                }
            }
            return result;
        }
    }
}
