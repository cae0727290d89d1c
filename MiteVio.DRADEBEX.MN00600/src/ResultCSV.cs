/*
 * Writes the quick-result CSV. OutputCSV queries SEL0c17 for the round, or for one group in
 * TimeTable mode, and returns early when no rows come back. Otherwise it opens a new file in the
 * configured folder or appends to prevFile, then writes one row per competitor with the record
 * text, the comment names from SEL060a and quoted cells. Callers chain calls by passing back the
 * returned path, and only a call without prevFile writes the header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;

using DBParam = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.MN00600
{
    /// <summary>
    /// 結果速報 CSV: 選んだ組 (カレンダー別) またはラウンドの全組 (競技別) の成績を、設定 [CSV] ResultFolder のフォルダの
    /// CSV ファイル (Shift-JIS、1行目は見出し) に書く。1つのファイルに続けて書くときは、前の呼び出しが返したファイル名を渡す。
    /// </summary>
    public static class ResultCSV
    {
        /// <summary>
        /// 出力の単位
        /// </summary>
        public enum ResultCSVType
        {
            /// <summary>カレンダー別: 組ごと。ファイルは 日時.csv</summary>
            TimeTable,
            /// <summary>競技別: ラウンドの全組。ファイルは 日時_競技NO_サブNO.csv</summary>
            AthleticEvent,
        }

        private static readonly string[] Header = { "競技名", "ラウンド", "組", "順位", "レーン", "ナンバー", "氏名", "所属", "記録", "風", "コメント" };

        /// <summary>
        /// 新しいファイルに書き始める。書いた行があれば isOutput を true にし、ファイルのパスを返す (なければ空)。
        /// </summary>
        public static string OutputCSV(ResultCSVType type, ResultCSVParameter parameter, string fileName, ref bool isOutput)
        {
            // An empty prevFile means a new file, so when the query finds no rows the return value
            // is that empty string.
            return OutputCSV(type, parameter, fileName, string.Empty, ref isOutput);
        }

        /// <summary>
        /// 前の呼び出しが返したファイル (prevFile) に続けて書く (空なら新しいファイル)。書いた行があれば isOutput を true にし、
        /// 書いたファイルのパスを返す (なければ prevFile)。
        /// </summary>
        public static string OutputCSV(ResultCSVType type, ResultCSVParameter parameter, string fileName, string prevFile, ref bool isOutput)
        {
            // KUMINO is sent as int.MinValue in AthleticEvent mode, which covers the whole round
            // as that enum value describes; absence is passed as the Attendance "Absence" code.
            DBParam.SQL_SEL0c17 results = Printing.ExecuteSQL_SEL0c17(new DBParam.SQL_SEL0c17Parameters
            {
                TAIKAINO = parameter.TAIKAINO,
                KYOGINO = parameter.KYOGINO,
                SUBNO = parameter.SUBNO,
                ROUNDNO = parameter.ROUNDNO,
                KUMINO = type == ResultCSVType.TimeTable ? parameter.KUMINO : int.MinValue,
                SYUKKETU = GenericCodeMap.GroupOf("Attendance")["Absence"].Code
            });
            // With no rows nothing is written, isOutput keeps its value and prevFile is returned,
            // so a chain carries on with the last file that got data.
            if (results.Items.Length == 0)
            {
                return prevFile;
            }

            string path = prevFile;
            // Only a new file resolves the folder and the name: fileName "run" with event 5, sub 0
            // gives "run.csv" for TimeTable and "run_5_0.csv" for AthleticEvent.
            if (string.IsNullOrEmpty(path))
            {
                // Path.Combine keeps a rooted second part, so an absolute ResultFolder setting
                // overrides the base directory.
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PrimaryGears.MissionSettings["CSV"]["ResultFolder"].Value);
                path = Path.Combine(folder, type == ResultCSVType.TimeTable
                    ? fileName + ".csv"
                    : string.Format("{0}_{1}_{2}.csv", fileName, parameter.KYOGINO, parameter.SUBNO));
                Directory.CreateDirectory(folder);
            }

            // Maps comment numbers to short names; a repeated number keeps the last row.
            Dictionary<int, string> comments = new Dictionary<int, string>();
            foreach (DBParam.SQL_SEL060aUnit comment in ResultRegistration.ExecuteSQL_SEL060a())
            {
                comments[comment.COMMENTNO] = comment.COMMENTRYAKU;
            }
            string category = AthleticEventMap.GetValue(parameter.SYUMOKUKUBUN).Category.Id;
            // Jump and throwing events get FIELDCOMMENT in place of an empty record.
            bool field = category == "Jump" || category == "Throwing";

            // The header is written only for a new file, so an appended file keeps the header from
            // its first call.
            bool append = !string.IsNullOrEmpty(prevFile);
            using (StreamWriter writer = new StreamWriter(path, append, Encoding.GetEncoding("shift-jis")))
            {
                if (!append)
                {
                    writer.WriteLine(string.Join(",", Header));
                }
                foreach (DBParam.SQL_SEL0c17Unit unit in results)
                {
                    // A record of 0 or less counts as no record and starts out empty.
                    string record = unit.KIROKU > 0 ? RecordConverter.ConvertToString(parameter.KIROKUKUBUN, unit.KIROKUFLG, unit.KIROKU) : string.Empty;
                    // Absence overrides any record and also takes precedence over the field
                    // comment.
                    if (unit.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                    {
                        record = parameter.ABSENCECOMMENT;
                    }
                    else if (field && record.Length == 0)
                    {
                        record = parameter.FIELDCOMMENT;
                    }
                    List<string> names = new List<string>();
                    // RCOMMENT is a comma list of comment numbers: "1,,3" gives two entries. A
                    // number missing from the table, or text that is not a number, is written as
                    // it is, and the entries are joined with spaces.
                    foreach (string no in (unit.RCOMMENT ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        int commentNo;
                        string name;
                        names.Add(int.TryParse(no, out commentNo) && comments.TryGetValue(commentNo, out name) ? name : no);
                    }
                    // A rank of 0 or less is left blank. The number cell joins the NUMBER1 text
                    // with NUMBER2 unless NUMBER2 is int.MinValue, so "A" and 12 give "A12".
                    string[] cells =
                    {
                        parameter.KYOGIMEI, parameter.ROUNDMEI, unit.KUMINO.ToString(), unit.JYUNI > 0 ? unit.JYUNI.ToString() : string.Empty,
                        unit.LANE.ToString(), (unit.NUMBER1 ?? string.Empty) + (unit.NUMBER2 == int.MinValue ? string.Empty : unit.NUMBER2.ToString()),
                        unit.KYOGISYAMEI, unit.SYOZOKUMEI, record, unit.EXTEND1, string.Join(" ", names.ToArray())
                    };
                    writer.WriteLine(string.Join(",", Array.ConvertAll(cells, Quote)));
                }
            }
            // Only ever set to true, so a caller chaining calls sees true if any call wrote rows.
            isOutput = true;
            return path;
        }

        /// <summary>
        /// カンマや引用符を含む値を引用符で囲む (NULL は空)
        /// </summary>
        private static string Quote(string value)
        {
            value = value ?? string.Empty;
            // Values containing a comma or a quote are wrapped and their quotes doubled: a"b
            // becomes "a""b".
            return value.IndexOf(',') < 0 && value.IndexOf('"') < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }

    /// <summary>
    /// 結果速報 CSV に書く組・ラウンドと、その競技の名称・種目区分・記録区分、欠場と記録なし (フィールド) の記録欄の文字
    /// </summary>
    public class ResultCSVParameter
    {
        public int TAIKAINO { get; set; }
        public int KYOGINO { get; set; }
        public int SUBNO { get; set; }
        public int ROUNDNO { get; set; }
        /// <summary>組 (カレンダー別だけ)</summary>
        public int KUMINO { get; set; }
        public int SYUMOKUKUBUN { get; set; }
        public int KIROKUKUBUN { get; set; }
        public string KYOGIMEI { get; set; }
        public string ROUNDMEI { get; set; }
        /// <summary>欠場の記録欄 (設定 [Absence] Comment)</summary>
        public string ABSENCECOMMENT { get; set; }
        /// <summary>フィールド競技の記録なしの記録欄 (設定 [Field] Comment)</summary>
        public string FIELDCOMMENT { get; set; }
    }
}
