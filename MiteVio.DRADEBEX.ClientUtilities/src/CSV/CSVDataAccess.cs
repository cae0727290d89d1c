/*
 * Exports and imports one heat's results as CSV, and keeps a progress counter and notice list that
 * are static and shared by every caller. OutputResult queries the lane results, attempts and event
 * kind, then writes a header and one row per lane with that lane's attempts appended. InputResult
 * reads the file at the same path and validates each row against the heat and its lanes. Valid
 * rows are inserted or updated and their attempts replaced, all inside one transaction committed
 * at the end. Rejected rows become notices shown together afterwards. MarkToString and
 * MarkToDecimal convert marks each way, passing zero and negative codes through as plain numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using RecordAdapter = MiteVio.DRADEBEX.UtilityEfml.Competition.RecordAdapterForPrint;

namespace MiteVio.DRADEBEX.ClientUtilities.CSV
{
    /// <summary>
    /// CSV の入出力: 組の結果の CSV 出力・入力と、入出力の進捗度とお知らせ。
    /// 組の結果の CSV は設定 [CSV] ResultFolder のフォルダの RESULT_大会_競技_サブ_ラウンド_組.csv
    /// (Shift-JIS、1行目は見出し、レーンごとに1行。試技はその行の後ろに 試技NO・試技記録・試技風・試技ジャンプオフ・試技備考 の繰り返し)。
    /// </summary>
    public static class CSVDataAccess
    {
        /// <summary>
        /// 見出しに書く試技の数 (行にはあるだけ書く)
        /// </summary>
        private const int AttemptColumns = 6;

        /// <summary>
        /// Each name gets a number appended for the header. The same names are passed to
        /// DataFormatter.Parse and used as keys within each attempt group.
        /// </summary>
        private static readonly string[] AttemptNames = { "試技NO", "試技記録", "試技風", "試技ジャンプオフ", "試技備考" };

        /// <summary>
        /// Static and cumulative. Only InputResult clears it; AthleteTeamMap also adds to it
        /// through ReportNotice.
        /// </summary>
        private static readonly List<string> notices = new List<string>();

        /// <summary>
        /// Shared by all callers. The TotalProgress setter resets progress, so the total must be
        /// set before any reporting.
        /// </summary>
        private static int totalProgress;
        private static int progress;

        /// <summary>
        /// 進捗度の全体量 (行数、またはファイルのバイト数)。設定すると進捗度は 0 に戻る。
        /// </summary>
        public static int TotalProgress
        {
            get
            {
                return totalProgress;
            }
            set
            {
                totalProgress = value;
                progress = 0;
            }
        }

        /// <summary>
        /// 進捗度を 1 進める
        /// </summary>
        public static void ReportProgress()
        {
            ReportProgress(1);
        }

        /// <summary>
        /// 進捗度を進める (全体量を超えない)
        /// </summary>
        public static void ReportProgress(int value)
        {
            // Clamped at the total: with a total of 10 and progress 9, adding 3 gives 10.
            progress = Math.Min(progress + value, totalProgress);
        }

        /// <summary>
        /// 進捗度を進め、全体量を超えたら先頭から数え直す
        /// </summary>
        public static void ReportProgressRolling(int value)
        {
            // Wraps over the range 0 to the total: with a total of 10 and progress 9, adding 3
            // gives 12 % 11 = 1. A total of 0 or less keeps progress at 0.
            progress = totalProgress <= 0 ? 0 : (progress + value) % (totalProgress + 1);
        }

        /// <summary>
        /// 進捗度を指定の値にする
        /// </summary>
        public static void ReportProgressValue(int value)
        {
            progress = Math.Min(value, totalProgress);
        }

        /// <summary>
        /// お知らせ (読み飛ばした行など) を記録する
        /// </summary>
        public static void ReportNotice(string message)
        {
            // Each notice is logged as a warning trace and kept for ShowNotices.
            LogSender.SendTraceLog(TraceType.Warning, message);
            notices.Add(message);
        }

        /// <summary>
        /// お知らせを書式から作って記録する
        /// </summary>
        public static void ReportNotice(string format, params object[] args)
        {
            ReportNotice(string.Format(format, args));
        }

        /// <summary>
        /// 組の結果の CSV ファイルのパス
        /// </summary>
        public static string GetResultPath(int taikaino, int kyogino, int subno, int roundno, int kumino)
        {
            // The ResultFolder setting is combined with the application base directory;
            // Path.Combine returns the setting unchanged if it is an absolute path.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PrimaryGears.MissionSettings["CSV"]["ResultFolder"].Value);
            // For example, 1, 2, 0, 3, 4 gives RESULT_1_2_0_3_4.csv.
            return Path.Combine(folder, string.Format("RESULT_{0}_{1}_{2}_{3}_{4}.csv", taikaino, kyogino, subno, roundno, kumino));
        }

        /// <summary>
        /// 組の結果 (レーンごとの結果と試技) を CSV ファイルに出力します。
        /// </summary>
        public static void OutputResult(int taikaino, int kyogino, int subno, int roundno, int kumino)
        {
            string path = GetResultPath(taikaino, kyogino, subno, roundno, kumino);

            SQL_SELf14e results = DataAccessClient.Evaluate(new SQL_SELf14e(new SQL_SELf14eParameters
            {
                TAIKAINO = taikaino, KYOGINO = kyogino, SUBNO = subno, ROUNDNO = roundno, KUMINO = kumino
            }));
            SQL_SELf14f attempts = DataAccessClient.Evaluate(new SQL_SELf14f(new SQL_SELf14fParameters
            {
                TAIKAINO = taikaino, KYOGINO = kyogino, SUBNO = subno, ROUNDNO = roundno, KUMINO = kumino
            }));
            SQL_SELf152 athleticEvent = DataAccessClient.Evaluate(new SQL_SELf152(new SQL_SELf152Parameters { TAIKAINO = taikaino, KYOGINO = kyogino }));
            // int.MinValue stands for "no event row found", which makes GetMarkCategory fall back
            // to EventCode.
            int syumokukubun = athleticEvent.Items.Length == 0 ? int.MinValue : athleticEvent[0].SYUMOKUKUBUN;
            CodeCategory category = GetMarkCategory(syumokukubun, subno);
            // The record format is looked up by subno for a mixed-event sub-event and by kyogino
            // otherwise.
            int code = category == CodeCategory.MixedEventCode ? subno : kyogino;
            // Master data is reloaded for this meet so that the mark conversions below use its
            // formats.
            RecordAdapter.ReloadMasterData(taikaino);

            // The header is the Result definition's Format, followed by ",試技NO1,試技記録1,…" up to
            // group 6.
            StringBuilder header = new StringBuilder(DataFormatter.GetDataDefinitionOf(DataKind.Result).Format);
            for (int i = 1; i <= AttemptColumns; i++)
            {
                foreach (string name in AttemptNames)
                {
                    header.Append(",").Append(name).Append(i);
                }
            }

            // Creates the folder if it is missing, so writing does not fail for a new setting.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Progress moves one step per lane row.
            TotalProgress = results.Items.Length;
            // FileMode.Create overwrites any existing file for the heat.
            using (StreamWriter writer = new StreamWriter(File.Open(path, FileMode.Create, FileAccess.Write), Encoding.GetEncoding("shift-jis")))
            {
                writer.WriteLine(header.ToString());
                foreach (SQL_SELf14eUnit unit in results)
                {
                    ReportProgress();
                    List<object> cells = new List<object>
                    {
                        unit.KYOGINO, unit.SUBNO, unit.ROUNDNO, unit.KUMINO, unit.LANE, unit.KYOGISYANO, unit.NUMBER1, unit.KYOGISYAMEI,
                        MarkToString(unit.KIROKU, category, code), unit.JYUNI, unit.RANK, unit.PLUS, unit.RCOMMENT, unit.SANKOKIROKU,
                        unit.EXTEND1, unit.EXTEND2, unit.EXTEND3, unit.EXTEND4, unit.EXTEND5
                    };
                    // All attempts are scanned for each lane, and matching attempts are appended
                    // in query order, five cells each.
                    foreach (SQL_SELf14fUnit attempt in attempts)
                    {
                        if (attempt.LANE == unit.LANE)
                        {
                            cells.AddRange(new object[]
                            {
                                attempt.SIGINO, MarkToString(attempt.KIROKU, category, code), attempt.EXTEND1, attempt.EXTEND2, attempt.EXTEND3
                            });
                        }
                    }
                    // Each cell is formatted by Utility.ReviseValue, then quoted only if it
                    // contains a comma or a double quote.
                    writer.WriteLine(string.Join(",", cells.ConvertAll(cell => Quote(Utility.ReviseValue(cell))).ToArray()));
                }
            }

            PrimaryGears.ShowInformation("", string.Format("以下のファイルを出力しました。\r\n\r\n  {0}", path));
        }

        /// <summary>
        /// 組の結果 (レーンごとの結果と試技) を CSV ファイルから入力します。
        /// 行の組とレーンの競技者が指定の組と合う行だけを登録し、レーンの試技はファイルの試技に置き換えます。
        /// </summary>
        public static void InputResult(int taikaino, int kyogino, int subno, int roundno, int kumino, int syumokukubun)
        {
            // Clears notices left over from an earlier import so that only this file's notices are
            // shown.
            notices.Clear();
            string path = GetResultPath(taikaino, kyogino, subno, roundno, kumino);
            string title = DataFormatter.GetDataDefinitionOf(DataKind.Result).Title;
            // A missing file is reported and the method returns before any database access.
            if (!File.Exists(path))
            {
                ReportNotice("指定した場所に、{0} が存在しないか、ファイル名が異なっています。\r\nファイルを確認してください。", path);
                ShowNotices();
                return;
            }

            CodeCategory category = GetMarkCategory(syumokukubun, subno);
            // A string here because RecordAdapter.ConvertToDecimal takes the code as text.
            string code = (category == CodeCategory.MixedEventCode ? subno : kyogino).ToString();
            // The heat's existing lanes; each CSV row must match one of them by lane and athlete
            // number.
            SQL_SEL0636 lanes = DataAccessClient.Evaluate(new SQL_SEL0636(new SQL_SEL0636Parameters
            {
                TAIKAINO = taikaino, KYOGINO = kyogino, SUBNO = subno, ROUNDNO = roundno, KUMINO = kumino
            }));
            RecordAdapter.ReloadMasterData(taikaino);

            using (StreamReader reader = new StreamReader(File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding("shift-jis")))
            {
                // All writes of this import share one scope. Per-row failures are caught so the
                // loop goes on, and Commit runs only once the whole file has been read.
                using (TransactionScopeHolder scope = TransactionHelper.Scope)
                {
                    // The total is the file's byte length. Progress adds the UTF-8 byte count of
                    // each data line, without line breaks, so it only approximates position;
                    // ReportProgress keeps it at or below the total.
                    TotalProgress = (int)reader.BaseStream.Length;
                    // １行目はとばす
                    reader.ReadLine();
                    // lines counts data lines from 1 after the header, so lines + 1 is the line
                    // number in the file, header included. Blank and comment lines still advance
                    // it.
                    for (int lines = 1; !reader.EndOfStream; lines++)
                    {
                        string text = reader.ReadLine();
                        // Blank lines and lines starting with # are skipped without notice and
                        // without advancing progress.
                        if (string.IsNullOrEmpty(text) || text.StartsWith("#"))
                        {
                            continue;
                        }
                        ReportProgress(Encoding.UTF8.GetByteCount(text));

                        Dictionary<string, string> values = DataFormatter.Parse(DataKind.Result, text, AttemptNames);
                        // An empty dictionary from Parse means the line did not fit the Result
                        // format; it is reported and skipped.
                        if (values.Count == 0)
                        {
                            ReportNotice("{0}： {1}行目はフォーマットが正しくありません。", title, lines + 1);
                            continue;
                        }

                        SQL_INSf11aParameters result;
                        List<SQL_INSf11bParameters> sigis = new List<SQL_INSf11bParameters>();
                        try
                        {
                            // Rows for a different event, sub, round or heat are reported and
                            // skipped.
                            if (!Utility.EqualValues(kyogino, values["競技コード"]) || !Utility.EqualValues(subno, values["サブNO"])
                                || !Utility.EqualValues(roundno, values["ラウンドNO"]) || !Utility.EqualValues(kumino, values["組NO"]))
                            {
                                ReportNotice("{0}： {1}行目は指定された組のデータではありません。", title, lines + 1);
                                continue;
                            }
                            int lane = Utility.ConvertToInt32(values["レーン"]);
                            // Both the lane and the athlete number must match the same existing
                            // lane row.
                            if (!Array.Exists(lanes.Items, unit => unit.LANE == lane && Utility.EqualValues(unit.KYOGISYANO, values["競技者NO"])))
                            {
                                ReportNotice("{0}： {1}行目のレーンと競技者NOは組のレーンにありません。", title, lines + 1);
                                continue;
                            }
                            // The CSV columns 風, TOP8試技順3, 得点, 得点手入力 and TOP8試技順5 map to EXTEND1
                            // to EXTEND5 in that order.
                            result = new SQL_INSf11aParameters
                            {
                                TAIKAINO = taikaino, KYOGINO = kyogino, SUBNO = subno, ROUNDNO = roundno, KUMINO = kumino, LANE = lane,
                                KIROKU = MarkToDecimal(values["記録"], category, code),
                                JYUNI = Utility.ConvertToNullableInt32(values["順位"]),
                                RANK = Utility.ConvertToNullableInt32(values["ランク"]),
                                PLUS = Utility.ConvertToNullableInt32(values["通過"]),
                                RCOMMENT = values["コメント"],
                                SANKOKIROKU = values["参考記録"],
                                EXTEND1 = values["風"],
                                EXTEND2 = values["TOP8試技順3"],
                                EXTEND3 = values["得点"],
                                EXTEND4 = values["得点手入力"],
                                EXTEND5 = values["TOP8試技順5"]
                            };
                            // Attempt columns are grouped by their numeric suffix; the lambda is
                            // true for a group whose 試技NO is blank.
                            foreach (Dictionary<string, string> sigi in DataFormatter.GroupingDataByPrefix(values, "試技", group => string.IsNullOrEmpty(group["試技NO"])))
                            {
                                sigis.Add(new SQL_INSf11bParameters
                                {
                                    TAIKAINO = taikaino, KYOGINO = kyogino, SUBNO = subno, ROUNDNO = roundno, KUMINO = kumino, LANE = lane,
                                    SIGINO = Utility.ConvertToInt32(sigi["試技NO"]),
                                    KIROKU = MarkToDecimal(sigi["試技記録"], category, code),
                                    EXTEND1 = sigi["試技風"],
                                    EXTEND2 = sigi["試技ジャンプオフ"],
                                    EXTEND3 = sigi["試技備考"]
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                            ReportNotice("{0}： {1}行目。{2}", title, lines + 1, ex.Message);
                            continue;
                        }

                        try
                        {
                            // An insert is tried first. If it fails for any reason, the same
                            // values are sent as an update of that lane.
                            DataAccessClient.Evaluate(new SQL_INSf11a(result));
                        }
                        catch
                        {
                            try
                            {
                                DataAccessClient.Evaluate(new SQL_UPDf116(new SQL_UPDf116Parameters
                                {
                                    TAIKAINO = result.TAIKAINO, KYOGINO = result.KYOGINO, SUBNO = result.SUBNO, ROUNDNO = result.ROUNDNO,
                                    KUMINO = result.KUMINO, LANE = result.LANE, KIROKU = result.KIROKU, JYUNI = result.JYUNI, RANK = result.RANK,
                                    PLUS = result.PLUS, RCOMMENT = result.RCOMMENT, SANKOKIROKU = result.SANKOKIROKU, EXTEND1 = result.EXTEND1,
                                    EXTEND2 = result.EXTEND2, EXTEND3 = result.EXTEND3, EXTEND4 = result.EXTEND4, EXTEND5 = result.EXTEND5
                                }));
                            }
                            catch (Exception ex)
                            {
                                // If the update also fails, the row is reported and its attempts
                                // are left untouched.
                                ReportNotice("{0}： {1}行目が不正です。{2}", title, lines + 1, ex.Message);
                                continue;
                            }
                        }

                        try
                        {
                            // All of the lane's attempts are deleted and then re-inserted from the
                            // file, so a row with no attempt groups leaves the lane with none. If
                            // one insert fails, the changes already made stay in the transaction
                            // and are committed with the rest.
                            DataAccessClient.Evaluate(new SQL_DELf106(new SQL_DELf106Parameters
                            {
                                TAIKAINO = taikaino, KYOGINO = kyogino, SUBNO = subno, ROUNDNO = roundno, KUMINO = kumino, LANE = result.LANE
                            }));
                            foreach (SQL_INSf11bParameters sigi in sigis)
                            {
                                DataAccessClient.Evaluate(new SQL_INSf11b(sigi));
                            }
                        }
                        catch (Exception ex)
                        {
                            ReportNotice("{0}： {1}行目の試技が不正です。{2}", title, lines + 1, ex.Message);
                        }
                    }

                    // Commits every row that got through; rejected rows added nothing.
                    DataAccessClient.Commit();
                }
            }
            ShowNotices();
        }

        /// <summary>
        /// 記録の形式を引き当てるキーの区分: 混成の内訳種目 (サブNO) の組は内訳種目、それ以外は競技
        /// </summary>
        private static CodeCategory GetMarkCategory(int syumokukubun, int subno)
        {
            // Uses MixedEventCode only for a known mixed event with a nonzero subno; anything else
            // uses EventCode.
            return syumokukubun != int.MinValue && CommonFunctions.IsMixed(syumokukubun) && subno != 0
                ? CodeCategory.MixedEventCode : CodeCategory.EventCode;
        }

        /// <summary>
        /// 記録を CSV の文字列にする。0 以下 (記録なし、試技の失敗・パス・棄権のコード) は数値のまま。
        /// </summary>
        private static string MarkToString(decimal mark, CodeCategory category, int code)
        {
            // Zero, negative codes and decimal.MinValue are written as numbers and never formatted
            // as a time or distance.
            if (mark == decimal.MinValue || mark <= 0)
            {
                return Utility.ReviseValue(mark);
            }
            string text = RecordAdapter.ConvertToString(mark, category, code);
            // If the converter returns null, the raw number is written. Colons become dots, so
            // "1:23.45" is written as "1.23.45".
            return text == null ? Utility.ReviseValue(mark) : text.Replace(":", ".");
        }

        /// <summary>
        /// CSV の記録の文字列を記録にする (MarkToString の逆)
        /// </summary>
        private static decimal? MarkToDecimal(string text, CodeCategory category, string code)
        {
            decimal value;
            // Parsing uses the invariant culture. Numeric text of 0 or less, such as "-1", comes
            // back as that number, which mirrors MarkToString.
            if (decimal.TryParse(text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out value) && value <= 0)
            {
                return value;
            }
            // Positive or non-numeric text goes to the record converter; its exceptions reach
            // InputResult's per-row catch.
            return RecordAdapter.ConvertToDecimal(text, category, code);
        }

        /// <summary>
        /// カンマや引用符を含む値を引用符で囲む
        /// </summary>
        private static string Quote(string value)
        {
            // Values with a comma or quote are wrapped in quotes with inner quotes doubled, so a"b
            // becomes "a""b"; other values are left as they are.
            return value.IndexOf(',') < 0 && value.IndexOf('"') < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// 入力のお知らせがあれば表示する
        /// </summary>
        private static void ShowNotices()
        {
            // Nothing is shown when there are no notices; otherwise all of them appear in one
            // warning, one per line.
            if (notices.Count > 0)
            {
                PrimaryGears.ShowWarning("", string.Join("\r\n", notices.ToArray()));
            }
        }
    }
}
