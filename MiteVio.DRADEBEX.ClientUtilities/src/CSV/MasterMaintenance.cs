/*
 * Copies master tables between the database and Shift-JIS CSV files, in both directions. Export
 * methods run a query and write a header line, then one line per record; event rows get their lap
 * pairs or combined-event pairs appended from a further query per event. Import methods skip the
 * header, blank lines and '#' lines, validate each row, try an insert and fall back to an update
 * when it throws, report per-line notices, and commit once at the end of each file. The event
 * import collects the codes it wrote into a list, and the combined-event import only accepts rows
 * whose event code is in that list, so the event file must be imported first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

namespace MiteVio.DRADEBEX.ClientUtilities.CSV
{
    /// <summary>
    /// マスタメンテナンスに対する操作を提供します。
    /// このクラスは、封印クラスです。
    /// </summary>
    static class MasterMaintenance
    {
		#region <<< TEXT >>>

		#region "output" system

		/// <summary>
		/// 全種目マスタ情報を出力します。
		/// </summary>
		/// <param name="data">出力に必要な情報群を指定します。</param>
		internal static void OutputAthleticAndMixedEventMaster(ContextData data)
        {
            // 種目マスタのパス取得と、パス文字列を操作
            // パスの指定は、SYUMOKU、KONSEIのいずれかで入力をしてきてしまうので
            // パスからSYUMOKU、KONSEIと分ける
            string athleticEventMasterPath = data.Paths[0];

            // Only the file name without its extension is kept, so a chosen path such as
            // "dir\master.csv" gives "dir\master" here.
            string innerDirectory = Path.GetFileNameWithoutExtension(athleticEventMasterPath);
            // With the example above, this gives "dir\master", and the two output files become
            // "dir\master_SYUMOKU.csv" and "dir\master_KONSEI.csv".
            string outputPath = Path.Combine(Path.GetDirectoryName(athleticEventMasterPath), innerDirectory);

            // The fixed suffixes here match the ones that InputAthleticAndMixedEventMaster strips
            // and re-adds, so that method finds both exported files from either one of them.
            string athleticPath = outputPath + "_SYUMOKU.csv";
            // The combined-event file sits beside the event file, with the same stem and a
            // different suffix.
            string mixedPath = outputPath + "_KONSEI.csv";

            // 全種目マスタをとる
            SQL_SELf101 athleticEventMaster = new SQL_SELf101();
            // The query runs once, and both writers below reuse its result, so both files are
            // built from the same snapshot of the event master.
            DataAccessClient.Evaluate(athleticEventMaster);

            // 種目マスタを出力する
            // データ件数のとり方が違う為この方法にしました
            OutputAthleticEventMaster_Multiple(athleticEventMaster, data, athleticPath);
            // If the first writer throws, this line is never reached and no combined-event file is
            // produced.
            OutputMixedEventMaster_Multiple(athleticEventMaster, data, mixedPath);

            // 処理が終了するとその旨を通知する
            PrimaryGears.ShowInformation("", String.Format("以下のファイルを出力しました。\r\n\r\n  {0}\r\n  {1}", Path.GetFileName(athleticPath), Path.GetFileName(mixedPath)));
        }

        /// <summary>
        /// 全種目マスタ情報を出力します。
        /// </summary>
        /// <param name="athleticEventMaster">出力するデータを格納した SQL_SELf101 クラスを指定します。</param>
        /// <param name="data">出力に必要な情報群を指定します。</param>
        /// <param name="outputPath">書き込むファイルのパスを指定します。</param>
        private static void OutputAthleticEventMaster_Multiple(SQL_SELf101 athleticEventMaster, ContextData data, string outputPath)
        {
            // 進捗度を位置づけます。
            CSVDataAccess.TotalProgress = athleticEventMaster.ResultSet.Tables[0].Rows.Count;

            // csv ファイルを作ります。
            using (StreamWriter writer = new StreamWriter(File.Open(outputPath, FileMode.Create, FileAccess.Write), Encoding.GetEncoding("shift-jis")))
            {
                // 全データを書き込む。
                writer.WriteLine(DataFormatter.GetDataDefinitionOf(DataKind.AthleticEventMaster).Format + ",ラップNO1,ラップID1,ラップNO2,ラップID2,ラップNO3,ラップID3,ラップNO4,ラップID4,ラップNO5,ラップID5,ラップNO6,ラップID6,ラップNO7,ラップID7,ラップNO8,ラップID8,ラップNO9,ラップID9,ラップNO10,ラップID10,ラップNO11,ラップID11,ラップNO12,ラップID12,ラップNO13,ラップID13,ラップNO14,ラップID14,ラップNO15,ラップID15,ラップNO16,ラップID16,ラップNO17,ラップID17,ラップNO18,ラップID18,ラップNO19,ラップID19,ラップNO20,ラップID20");

                // Iterating the raw DataRows writes every column of the result in table column
                // order, without picking named fields. For each row, one lap query is run and one
                // CSV line is written.
                foreach (DataRow masterResult in athleticEventMaster.ResultSet.Tables[0].Rows)
                {
                    // 1 を進捗度に報告します。
                    CSVDataAccess.ReportProgress(1);

                    // 種目毎のラップ情報をとる
                    SQL_SELf102 lap = new SQL_SELf102(new SQL_SELf102Parameters());
                    // The lap query is keyed by this row's event number, so an export of N events
                    // issues N lap queries in addition to the master query.
                    lap.Parameters.SYUMOKUNO = Convert.ToInt32(masterResult["SYUMOKUNO"]);
                    // The lap query is evaluated inside the loop, so each row waits for its own
                    // database round trip before its line is written.
                    DataAccessClient.Evaluate(lap);

                    // 初めに種目マスタの 1 行を書く
                    StringBuilder record = new StringBuilder(string.Join(",", Utility.ExtractColumnDataOfRow(masterResult, masterResult.Table.Columns)));

                    // 次に、ラップ情報を追加する
                    foreach (SQL_SELf102Unit lapResult in lap)
                    {
                        // Each lap row adds one ",NO,ID" pair in the order the query returns them.
                        // For example, laps (1, 10) and (2, 11) give a tail of ",1,10,2,11". An
                        // event with no laps gets only its master columns.
                        record.AppendFormat(",{0},{1}", Utility.ReviseValue(lapResult.LAPNO), Utility.ReviseValue(lapResult.ID));
                    }

                    // 最後に書く
                    writer.WriteLine(record.ToString());
                }
            }
        }

        /// <summary>
        /// Writes the combined-event CSV from the already evaluated event master. For each event,
        /// this method runs one combined-event query and writes a line only when that query returns
        /// at least one row.
        /// </summary>
        private static void OutputMixedEventMaster_Multiple(SQL_SELf101 athleticEventMaster, ContextData data, string outputPath)
        {
            // csv ファイルを作ります
            using (StreamWriter writer = new StreamWriter(File.Open(outputPath, FileMode.Create, FileAccess.Write), Encoding.GetEncoding("shift-jis")))
            {
                writer.WriteLine(DataFormatter.GetDataDefinitionOf(DataKind.MixedEventMaster).Format + ",混成種目NO1,混成種目ID1,混成種目NO2,混成種目ID2,混成種目NO3,混成種目ID3,混成種目NO4,混成種目ID4,混成種目NO5,混成種目ID5,混成種目NO6,混成種目ID6,混成種目NO7,混成種目ID7,混成種目NO8,混成種目ID8,混成種目NO9,混成種目ID9,混成種目NO10,混成種目ID10,混成種目NO11,混成種目ID11,混成種目NO12,混成種目ID12,混成種目NO13,混成種目ID13,混成種目NO14,混成種目ID14,混成種目NO15,混成種目ID15,混成種目NO16,混成種目ID16,混成種目NO17,混成種目ID17,混成種目NO18,混成種目ID18,混成種目NO19,混成種目ID19,混成種目NO20,混成種目ID20");

                // Enumerating the query object yields typed units rather than DataRows, so only
                // the event number and name are read, not every column.
                foreach (SQL_SELf101Unit masterResult in athleticEventMaster)
                {
                    // A fresh query object is built per event, so parameters and results from the
                    // previous event cannot carry over.
                    SQL_SELf103 konsei = new SQL_SELf103(new SQL_SELf103Parameters());
                    konsei.Parameters.SYUMOKUNO = masterResult.SYUMOKUNO;
                    DataAccessClient.Evaluate(konsei);
                    // Events without combined components are left out entirely, so the file lists
                    // only combined events and its line count can be smaller than the event count.
                    if (konsei.Items.Length > 0)
                    {
                        // Each line starts with just two columns, the event number and name, which
                        // the combined-event header's leading fields are expected to hold.
                        StringBuilder record = new StringBuilder(string.Format("{0},{1}", Utility.ReviseValue(masterResult.SYUMOKUNO), Utility.ReviseValue(masterResult.SYUMOKUMEI)));

                        foreach (SQL_SELf103Unit konseiResult in konsei)
                        {
                            // Component pairs are appended in query order. For example, components
                            // (3, 1) and (7, 2) give ",3,1,7,2" after the name.
                            record.AppendFormat(",{0},{1}", Utility.ReviseValue(konseiResult.KONSEINO), Utility.ReviseValue(konseiResult.ID));
                        }

                        // The line is written only inside the non-empty branch, so no partial or
                        // bare line is ever emitted.
                        writer.WriteLine(record.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 全種目マスタ情報を出力します。
        /// </summary>
        /// <param name="data">出力に必要な情報群を指定します。</param>
        internal static void OutputAthleticEventMaster(ContextData data)
		{
            // 二つのファイルのパスを取得します。
            string athleticEventMasterPath = data.Paths[0];
            // The second path is optional: when it is null or empty, only the event file is
            // written (see the check before OutputMixedEventMaster). This method reads both
            // entries, so Paths must contain at least two elements.
            string mixedEventMasterPath = data.Paths[1];

            // 全種目マスタをとる
            SQL_SELf101 athleticEventMaster = new SQL_SELf101();
            // This single result feeds both the event file written below and, later, the
            // combined-event file.
            DataAccessClient.Evaluate(athleticEventMaster);

            // 進捗度を位置づけます。
            CSVDataAccess.TotalProgress = athleticEventMaster.ResultSet.Tables[0].Rows.Count;

			// csv ファイルを作ります。
			using (StreamWriter writer = new StreamWriter(File.Open(athleticEventMasterPath, FileMode.Create, FileAccess.Write), Encoding.GetEncoding("shift-jis")))
			{
				// 全データを書き込む。
				writer.WriteLine(DataFormatter.GetDataDefinitionOf(DataKind.AthleticEventMaster).Format + ",ラップNO1,ラップID1,ラップNO2,ラップID2,ラップNO3,ラップID3,ラップNO4,ラップID4,ラップNO5,ラップID5,ラップNO6,ラップID6,ラップNO7,ラップID7,ラップNO8,ラップID8,ラップNO9,ラップID9,ラップNO10,ラップID10,ラップNO11,ラップID11,ラップNO12,ラップID12,ラップNO13,ラップID13,ラップNO14,ラップID14,ラップNO15,ラップID15,ラップNO16,ラップID16,ラップNO17,ラップID17,ラップNO18,ラップID18,ラップNO19,ラップID19,ラップNO20,ラップID20");

                // ラップ再読み込みのための新しい SQL_SELf102 クラス。
                SQL_SELf102 lap;

                // This loop writes the same per-event layout as
                // OutputAthleticEventMaster_Multiple: every master column, followed by that
                // event's lap pairs.
                foreach (DataRow masterResult in athleticEventMaster.ResultSet.Tables[0].Rows)
                {
                    // 1 を進捗度に報告します。
                    CSVDataAccess.ReportProgress(1);

                    // 種目毎のラップ情報をとる
                    lap = new SQL_SELf102(new SQL_SELf102Parameters());
                    // The event number is read by column name from the raw row and converted to
                    // int for the lap query parameter.
                    lap.Parameters.SYUMOKUNO = Convert.ToInt32(masterResult["SYUMOKUNO"]);
                    // One lap query runs per event row. The lap object is reassigned on each pass,
                    // so no results from the previous event remain.
                    DataAccessClient.Evaluate(lap);

					// 初めに種目マスタの 1 行を書く
					StringBuilder record = new StringBuilder(string.Join(",", Utility.ExtractColumnDataOfRow(masterResult, masterResult.Table.Columns)));

					// 次に、ラップ情報を追加する
					foreach (SQL_SELf102Unit lapResult in lap)
					{
						// Each lap adds one ",NO,ID" pair; an event with no laps produces a line
						// with only its master columns.
						record.AppendFormat(",{0},{1}", Utility.ReviseValue(lapResult.LAPNO), Utility.ReviseValue(lapResult.ID));
					}

					// 最後に書く
					writer.WriteLine(record.ToString());
				}
			}

            // 混成の情報もとらなければならない時
            if (!string.IsNullOrEmpty(mixedEventMasterPath))
            {
                // The event file has already been closed by the using block above, so the
                // combined-event file is written afterwards as a separate file.
                OutputMixedEventMaster(athleticEventMaster, mixedEventMasterPath);
            }
		}

        /// <summary>
        /// 混成種目マスタ情報を出力します。
        /// </summary>
        private static void OutputMixedEventMaster(SQL_SELf101 athleticEventMaster, string mixedEventMasterPath)
        {
            // csv ファイルを作ります
            using (StreamWriter writer = new StreamWriter(File.Open(mixedEventMasterPath, FileMode.Create, FileAccess.Write), Encoding.GetEncoding("shift-jis")))
			{
                // The header is the combined-event data definition's format followed by repeated
                // component NO/ID column names.
                writer.WriteLine(DataFormatter.GetDataDefinitionOf(DataKind.MixedEventMaster).Format + ",混成種目NO1,混成種目ID1,混成種目NO2,混成種目ID2,混成種目NO3,混成種目ID3,混成種目NO4,混成種目ID4,混成種目NO5,混成種目ID5,混成種目NO6,混成種目ID6,混成種目NO7,混成種目ID7,混成種目NO8,混成種目ID8,混成種目NO9,混成種目ID9,混成種目NO10,混成種目ID10,混成種目NO11,混成種目ID11,混成種目NO12,混成種目ID12,混成種目NO13,混成種目ID13,混成種目NO14,混成種目ID14,混成種目NO15,混成種目ID15,混成種目NO16,混成種目ID16,混成種目NO17,混成種目ID17,混成種目NO18,混成種目ID18,混成種目NO19,混成種目ID19,混成種目NO20,混成種目ID20");

                // 混成の種目とってこれるかいな
                SQL_SELf103 konsei;

                // The combined-event query is run once per event, using the results already loaded
                // by the caller.
                foreach (SQL_SELf101Unit masterResult in athleticEventMaster)
                {
                    // A new query object is created per event, so earlier parameters and items are
                    // never reused.
                    konsei = new SQL_SELf103(new SQL_SELf103Parameters());
                    konsei.Parameters.SYUMOKUNO = masterResult.SYUMOKUNO;
                    // After evaluation, Items holds this event's component rows; the length check
                    // below depends on it.
                    DataAccessClient.Evaluate(konsei);
                    // An event with no components is skipped, so only combined events appear in
                    // the file.
                    if (konsei.Items.Length > 0)
                    {
                        // 初めに種目マスタの 1 行を書く
                        StringBuilder record = new StringBuilder(string.Format("{0},{1}", Utility.ReviseValue(masterResult.SYUMOKUNO), Utility.ReviseValue(masterResult.SYUMOKUMEI)));

                        // 次に、混成情報を追加する
                        foreach (SQL_SELf103Unit konseiResult in konsei)
                        {
                            // Pairs are appended in query order. For example, components (5, 1)
                            // and (9, 2) give ",5,1,9,2".
                            record.AppendFormat(",{0},{1}", Utility.ReviseValue(konseiResult.KONSEINO), Utility.ReviseValue(konseiResult.ID));
                        }

                        // 最後に書く
                        writer.WriteLine(record.ToString());
                    }
                }
			}
		}

        /// <summary>
        /// 種別マスタ情報を出力します。
        /// </summary>
        /// <param name="data">出力に必要な情報群を指定します。</param>
        internal static void OutputCategory(ContextData data)
		{
			// The whole category master is loaded in one query, without parameters.
			SQL_SELf104 result = new SQL_SELf104();
			DataAccessClient.Evaluate(result);

			// The table is handed unchanged to the shared simple-style writer, together with the
			// data kind and the first path.
			Utility.OutputAsSimpleStyle(data.Kind, data.Paths[0], result.ResultSet.Tables[0]);
		}

		/// <summary>
		/// コメントマスタ情報を出力します。
		/// </summary>
		/// <param name="data">出力に必要な情報群を指定します。</param>
		internal static void OutputComment(ContextData data)
		{
			// The comment master is exported the same way as the category master: one query, then
			// the simple-style writer.
			SQL_SELf105 result = new SQL_SELf105();
			DataAccessClient.Evaluate(result);

			// Only the first path is used; the data kind passed along selects the definition the
			// shared writer uses.
			Utility.OutputAsSimpleStyle(data.Kind, data.Paths[0], result.ResultSet.Tables[0]);
		}

		/// <summary>
		/// メンバー所属地マスタ情報を出力します。
		/// </summary>
		/// <param name="data">出力に必要な情報群を指定します。</param>
		internal static void OutputBelongingGround(ContextData data)
		{
			// The affiliation master is loaded in full, with no filtering.
			SQL_SELf106 result = new SQL_SELf106();
			DataAccessClient.Evaluate(result);

			// This is the same simple-style output path as the other single-table masters.
			Utility.OutputAsSimpleStyle(data.Kind, data.Paths[0], result.ResultSet.Tables[0]);
		}

		/// <summary>
		/// ラップマスタ情報を出力します。
		/// </summary>
		/// <param name="data">出力に必要な情報群を指定します。</param>
		internal static void OutputLapMaster(LapMasterData data)
		{
			// The lap master query takes a parameter, unlike the other single-table exports.
			SQL_SELf11f result = new SQL_SELf11f(new SQL_SELf11fParameters());
			// The flag is set from the chosen code value, so only rows of that one kind end up in
			// the file.
			result.Parameters.KUBUNFLG = data.CodeValue.Code;
			// Evaluating fills ResultSet with the filtered rows; the output step below reads its
			// first table.
			DataAccessClient.Evaluate(result);

			// Each kind's export is written to the single path given in the data.
			Utility.OutputAsSimpleStyle(data.Kind, data.Paths[0], result.ResultSet.Tables[0]);
		}

		#endregion

		#region "input" system

		/// <summary>
		/// 全種目マスタ情報を入力します。
		/// </summary>
		/// <param name="data">入力に必要な情報群を指定します。</param>
		internal static void InputAthleticAndMixedEventMaster(ContextData data)
		{
            string pathname = data.Paths[0];

            // ファイルのパスから SYUMOKU、KONSEI を取り除く
            string fileName = Path.GetFileNameWithoutExtension(data.Paths[0]);
            // Both suffixes are removed wherever they occur, so either exported file leads to the
            // same stem. For example, "master_KONSEI" becomes "master", and "master_SYUMOKU" also
            // becomes "master".
            fileName = fileName.Replace("_SYUMOKU", String.Empty).Replace("_KONSEI", String.Empty);

            // 種目マスタ、混成種目マスタのファイルパスを定義する
            string tempfile = Path.Combine(Path.GetDirectoryName(data.Paths[0]), fileName);
            // The event file path is rebuilt from the stem. With the example above, this is
            // "dir\master_SYUMOKU.csv".
            string athleticEventMasterPath = tempfile + "_SYUMOKU.csv";
            // The combined-event file path is "dir\master_KONSEI.csv" in the same example.
            string mixedEventMasterPath = tempfile + "_KONSEI.csv";

            // 前提となるファイルが無い時、ユーザに警告をする
            DialogResult question = PrimaryGears.ShowQuestion("", string.Format("ここでの入力に必要なファイルは以下の通りです。\r\n\r\n  {0}\r\n  {1}\r\n\r\n処理を続行しますか？", Path.GetFileName(athleticEventMasterPath), Path.GetFileName(mixedEventMasterPath)), MessageBoxButtons.YesNo);
            // Only an explicit No ends the import here, before any file is checked; any other
            // answer continues.
            if (question == DialogResult.No)
            {
                // Returning here leaves the database untouched, because no transaction has been
                // opened yet.
                return;
            }

			// Both files are checked before either is read, so a missing file stops the import
			// before any row is written.
			if (!File.Exists(athleticEventMasterPath))
			{
				// The notice tells the user that neither master has been imported.
				CSVDataAccess.ReportNotice(string.Format("指定した場所に、{0} が存在しないか、ファイル名が異なっています。\r\nファイルを確認してください。\r\n現在、種目マスタ、混成種目マスタ共に入力していません。", Path.GetFileName(athleticEventMasterPath)));
                // This returns before the combined-event file is checked, so only the first
                // missing file is reported.
                return;
			}

			// This check is reached only when the event file exists.
			if (!File.Exists(mixedEventMasterPath))
			{
                // This is the same notice as for the event file, naming the combined-event file
                // instead.
                CSVDataAccess.ReportNotice(string.Format("指定した場所に、{0} が存在しないか、ファイル名が異なっています。\r\nファイルを確認してください。\r\n現在、種目マスタ、混成種目マスタ共に入力していません。", Path.GetFileName(mixedEventMasterPath)));
                // Returning here means the event file is not imported either, even though it
                // exists.
                return;
			}

            // 種目マスタに登録されているデータを記録しておく集合
            List<int> athleticEventNos = new List<int>();

            // This call fills the list with the event codes that were inserted or updated. The
            // combined-event import on the next line uses it as its filter, so the order of the
            // two calls matters.
            InputAthleticEventMaster_Multiple(ref athleticEventNos, data, athleticEventMasterPath);
            // This call runs in its own transaction, after the event import has committed, so
            // combined-event rows are validated against event rows that are already saved.
            InputMixedEventMaster_Multiple(athleticEventNos, data, mixedEventMasterPath);
		}

        /// <summary>
        /// 種目マスタ情報を入力します。
        /// </summary>
        /// <param name="athleticEventNos">種目マスタに記録された種目IDを保存するリストを指定します。</param>
        /// <param name="data">入力に必要な情報群を指定します。</param>
        /// <param name="inputPath">読み込むファイルのパスを入力します。</param>
        private static void InputAthleticEventMaster_Multiple(ref List<int> athleticEventNos, ContextData data, string inputPath)
        {
            // The file is opened read-only and other readers are allowed, while writers are not.
            // It is decoded as Shift-JIS, the same encoding the export methods write.
            using (StreamReader reader = new StreamReader(File.Open(inputPath, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding("shift-jis")))
            {
                // All writes for this file happen inside the scope. They become permanent only at
                // the Commit call after the loop.
                using (TransactionScopeHolder scope = TransactionHelper.Scope)
                {
                    // ファイルの最後まで調べます。
                    CSVDataAccess.TotalProgress = (int)reader.BaseStream.Length;
                    // The header line is discarded. The counter starts at 1, so the first data
                    // line has lines = 1, and notices report lines + 1, which is its file line
                    // number (2).
                    reader.ReadLine();
                    // The counter also advances on skipped blank and '#' lines, so the numbers in
                    // notices stay aligned with the file.
                    for (int lines = 1; !reader.EndOfStream; lines++)
                    {
                        // One physical line is one record; a quoted field spanning several lines
                        // is not joined here.
                        string data_concern = reader.ReadLine();
                        // Blank lines and lines starting with '#' are ignored and report no
                        // progress.
                        if (!String.IsNullOrEmpty(data_concern) && !data_concern.StartsWith("#"))
                        {
                            // Progress is reported only for lines that are actually processed.
                            CSVDataAccess.ReportProgress(Encoding.UTF8.GetByteCount(data_concern));

                            // The two extra names identify the repeating lap columns, so the
                            // trailing NO/ID pairs are parsed along with the fixed fields.
                            Dictionary<string, string> values = DataFormatter.Parse(DataKind.AthleticEventMaster, data_concern, "ラップNO", "ラップID");

                            // This value is assigned only inside the try block below; every
                            // failure path leaves the loop with continue, so it is always set when
                            // it is used.
                            AthleticEventValue retrievedValue;

                            // 種目区分が在るかを比較
                            // 措置として、Convert で変換できない値が来た時の処理も入れている
                            try
                            {
                                // Any exception, whether from a non-numeric value or an unknown
                                // category, sends the row to the catch block. The row is then
                                // skipped, including its laps.
                                retrievedValue = AthleticEventMap.GetValue(Utility.ConvertToInt32(values["種目区分"]));
                            }
                            catch
                            {
                                // The notice uses the title of the data kind passed in, and the
                                // file line number.
                                CSVDataAccess.ReportNotice("{0}： {1}行目の種目区分の値が不正です。", DataFormatter.GetDataDefinitionOf(data.Kind).Title, lines + 1);
                                continue;
                            }

                            // The recording category must be one of the codes allowed for this
                            // event category. For example, if the category allows codes 1 and 2, a
                            // value of 3 skips the row.
                            if (!Array.Exists(retrievedValue.RecordingUnits, codeValue => codeValue.Code == Utility.ConvertToInt32(values["記録区分"])))
                            {
                                // A rejected row writes nothing and is not added to the code list,
                                // so its combined-event rows are ignored later.
                                CSVDataAccess.ReportNotice("{0}： {1}行目の記録区分の値が不正です。", DataFormatter.GetDataDefinitionOf(data.Kind).Title, lines + 1);
                                continue;
                            }

                            // 種目コード、種別、名前を用いて、未登録の種目か判断する。
                            // フォーマットの関係上、必ず行ごとに一個のみ値が入る。
                            // UPDATE, INSERT を行うのは、DBにデータがない時は SELECT に引っかからないから。
                            try
                            {
                                // An insert is tried first. Any exception, whether from a
                                // duplicate key or another cause, falls through to the update
                                // below.
                                DataAccessClient.Evaluate(
                                    new SQL_INSf101(new SQL_INSf101Parameters())
                                                    {
                                                        Parameters =
                                                        {
                                                            SYUMOKUNO = Utility.ConvertToInt32(values["種目コード"]),
                                                            SYUMOKUMEI = values["種目名"],
                                                            SYUMOKUKANA = values["種目名カナ"],
                                                            KONSEIFLG = Utility.ConvertToInt32(values["混成可否フラグ"]),
                                                            KONSEISYUMOKUSUU = Utility.ConvertToInt32(values["混成種目数"]),
                                                            KIROKUKUBUN = Utility.ConvertToInt32(values["記録区分"]),
                                                            SYUMOKUKUBUN = Utility.ConvertToInt32(values["種目区分"]),
                                                            PRINTNO = Utility.ConvertToInt32(values["出力順"]),
                                                            BIKOU = values["備考"]
                                                        }
                                                    }
                                    );

                                // INSERT が成功したなら、種目コードをリストに登録する
                                athleticEventNos.Add(Utility.ConvertToInt32(values["種目コード"]));
                            }
                            catch
                            {
                                // SQLERROR が出ないときとは、つまり
                                // 既に記録されているので新規登録失敗と見なして、更新する。
                                try
                                {
                                    // The update uses the same values as the insert. If it also
                                    // fails, a notice is reported, and the lap import for this row
                                    // still runs afterwards.
                                    DataAccessClient.Evaluate(
                                        new SQL_UPDf101(new SQL_UPDf101Parameters())
                                        {
                                            Parameters =
                                            {
                                                SYUMOKUNO = Utility.ConvertToInt32(values["種目コード"]),
                                                SYUMOKUMEI = values["種目名"],
                                                SYUMOKUKANA = values["種目名カナ"],
                                                KONSEIFLG = Utility.ConvertToInt32(values["混成可否フラグ"]),
                                                KONSEISYUMOKUSUU = Utility.ConvertToInt32(values["混成種目数"]),
                                                KIROKUKUBUN = Utility.ConvertToInt32(values["記録区分"]),
                                                SYUMOKUKUBUN = Utility.ConvertToInt32(values["種目区分"]),
                                                PRINTNO = Utility.ConvertToInt32(values["出力順"]),
                                                BIKOU = values["備考"]
                                            }
                                        }
                                        );

                                    // Codes are added after either a successful insert or a
                                    // successful update, so the list holds every event that this
                                    // file wrote.
                                    athleticEventNos.Add(Utility.ConvertToInt32(values["種目コード"]));
                                }
                                catch (Exception ex)
                                {
                                    // エラー情報を返します
                                    CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}", DataFormatter.GetDataDefinitionOf(DataKind.AthleticEventMaster).Title, lines + 1, ex.Message);
                                }
                            }

                            // ラップマスタの挿入を実行する。
                            InputLap(lines, values);
                        }
                    }

                    // One commit covers the whole file. The rows that produced notices have no
                    // effect on it, because each failed statement was caught.
                    DataAccessClient.Commit();
                }
            }
        }

        /// <summary>
        /// Imports the combined-event file, using only rows whose event code is in the list. Each
        /// group of component columns in a row becomes one insert, or an update when the insert
        /// throws. This method does not set or report progress.
        /// </summary>
        private static void InputMixedEventMaster_Multiple(List<int> athleticEventNos, ContextData data, string inputPath)
        {
            // The file is opened as Shift-JIS and read-only, like the event file.
            using (StreamReader reader = new StreamReader(File.Open(inputPath, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding("shift-jis")))
            {
                // The combined-event writes form their own transaction, separate from the event
                // import's transaction.
                using (TransactionScopeHolder scope = TransactionHelper.Scope)
                {
                    // ファイルの最後まで調べます。
                    reader.ReadLine();

                    // Notices report lines + 1, the file line number, because the header was
                    // consumed before the loop.
                    for (int lines = 1; !reader.EndOfStream; lines++)
                    { 
                        // One physical line is one combined-event record.
                        string data_concern = reader.ReadLine();
                        // Blank lines and '#' lines are skipped, but they still advance the
                        // counter.
                        if (!String.IsNullOrEmpty(data_concern) && !data_concern.StartsWith("#"))
                        {
                            // The two names mark the repeating component code and ID columns for
                            // the parser.
                            Dictionary<string, string> values = DataFormatter.Parse(DataKind.MixedEventMaster, data_concern, "混成種目コード", "混成種目ID");

                            // 混成なのに、種目マスタに入っていないかを照合する
                            if (athleticEventNos.Contains(Utility.ConvertToInt32(values["種目コード"])))
                            {
                                // 混成種目に記録されているだけの種目情報を、
                                // コード番号毎に読みます。
                                IEnumerable<Dictionary<string, string>> konseis = DataFormatter.GroupingDataByPrefix(values, "混成種目");

                                // Each group holds one component's "混成種目コード" and "混成種目ID" entries.
                                // Components are written one by one, so one bad pair does not stop
                                // the others on the same line.
                                foreach (var konsei in konseis)
                                {
                                    // 混成種目情報ミッションスタート
                                    try
                                    {
                                        // An insert is tried first for the event, component and ID
                                        // triple.
                                        DataAccessClient.Evaluate(
                                            new SQL_INSf107(new SQL_INSf107Parameters())
                                            {
                                                Parameters =
                                                {
                                                    SYUMOKUNO = Utility.ConvertToInt32(values["種目コード"]),
                                                    KONSEINO = Utility.ConvertToInt32(konsei["混成種目コード"]),
                                                    ID = Utility.ConvertToInt32(konsei["混成種目ID"])
                                                }
                                            }
                                            );
                                    }
                                    catch
                                    {
                                        // Any failure of the insert leads to an update with the
                                        // same values.
                                        try
                                        {
                                            // If the update also throws, the catch block below
                                            // reports the line and moves on.
                                            DataAccessClient.Evaluate(
                                                new SQL_UPDf110(new SQL_UPDf110Parameters())
                                                {
                                                    Parameters =
                                                    {
                                                        SYUMOKUNO = Utility.ConvertToInt32(values["種目コード"]),
                                                        KONSEINO = Utility.ConvertToInt32(konsei["混成種目コード"]),
                                                        ID = Utility.ConvertToInt32(konsei["混成種目ID"])
                                                    }
                                                }
                                                );
                                        }
                                        catch (Exception ex)
                                        {
                                            // エラー情報を返します
                                            CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}", DataFormatter.GetDataDefinitionOf(DataKind.MixedEventMaster).Title, lines + 1, ex.Message);
                                            // This moves on to the next component group of the
                                            // same line.
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // All component inserts and updates from this file are committed together
                    // here.
                    DataAccessClient.Commit();
                }
            }
        }

        /// <summary>
		/// 種目マスタ情報を入力します。
		/// </summary>
		/// <param name="data">入力に必要な情報群を指定します。</param>
		internal static void InputAthleticEventMaster(ContextData data)
		{
            // 種目マスタのパス取得
            // 種目マスタに登録されているデータを記録しておく集合
            string athleticEventMasterPath = data.Paths[0];
            // This list collects the codes written by this import; the combined-event import reads
            // it afterwards.
            List<int> athleticEventNos = new List<int>();

            // The second path is optional: when it is null or empty, only the event file is
            // imported.
            string mixedEventMasterPath = data.Paths[1];

			// Unlike InputAthleticAndMixedEventMaster, no existence check is made first. Opening
			// with FileMode.Open throws if the file is missing.
			using (StreamReader reader = new StreamReader(File.Open(athleticEventMasterPath, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding("shift-jis")))
			{
				// Event and lap writes for this file share one transaction.
				using (TransactionScopeHolder scope = TransactionHelper.Scope)
				{
					// ファイルの最後まで調べます。
					CSVDataAccess.TotalProgress = (int)reader.BaseStream.Length;
					// The header line is skipped, which is why notices add 1 to the counter.
					reader.ReadLine();
					// The counter follows file lines, including ignored ones, so reported numbers
					// match the file.
					for (int lines = 1; !reader.EndOfStream; lines++)
					{
						// Each line is parsed on its own.
						string data_concern = reader.ReadLine();
						// Blank lines and '#' lines are ignored.
						if (!String.IsNullOrEmpty(data_concern) && !data_concern.StartsWith("#"))
						{
							// Progress grows by each processed line's byte count, against the
							// file-size total set above.
							CSVDataAccess.ReportProgress(Encoding.UTF8.GetByteCount(data_concern));

							// The lap NO/ID prefixes let the parser pick up the repeating lap
							// columns at the end of the line.
							Dictionary<string, string> values = DataFormatter.Parse(DataKind.AthleticEventMaster, data_concern, "ラップNO", "ラップID");

							// This is always assigned before use, because every failure path
							// continues the loop.
							AthleticEventValue retrievedValue;

							// 種目区分が在るかを比較
                            // 措置として、Convert で変換できない値が来た時の処理も入れている
                            try
                            {
                                // A value that fails conversion or lookup throws, and the row is
                                // skipped.
                                retrievedValue = AthleticEventMap.GetValue(Utility.ConvertToInt32(values["種目区分"]));
                            }
                            catch
                            {
                                // The notice gives the file line number and the title of this
                                // context's data kind.
                                CSVDataAccess.ReportNotice("{0}： {1}行目の種目区分の値が不正です。", DataFormatter.GetDataDefinitionOf(data.Kind).Title, lines + 1);
                                continue;
                            }

							// The recording category must be among the category's allowed
							// recording units; otherwise the whole row, laps included, is skipped.
							if (!Array.Exists(retrievedValue.RecordingUnits, codeValue => codeValue.Code == Utility.ConvertToInt32(values["記録区分"])))
							{
								// A skipped row is not added to the code list.
								CSVDataAccess.ReportNotice("{0}： {1}行目の記録区分の値が不正です。", DataFormatter.GetDataDefinitionOf(data.Kind).Title, lines + 1);
								continue;
							}

							// 種目コード、種別、名前を用いて、未登録の種目か判断する。
							// フォーマットの関係上、必ず行ごとに一個のみ値が入る。
							// UPDATE, INSERT を行うのは、DBにデータがない時は SELECT に引っかからないから。
							try
							{
								// An insert is tried first; any exception leads to the update
								// branch.
								DataAccessClient.Evaluate(
									new SQL_INSf101(new SQL_INSf101Parameters())
									{
										Parameters =
										{
											SYUMOKUNO = Utility.ConvertToInt32(values["種目コード"]),
											SYUMOKUMEI = values["種目名"],
											SYUMOKUKANA = values["種目名カナ"],
                                            KONSEIFLG = Utility.ConvertToInt32(values["混成可否フラグ"]),
                                            KONSEISYUMOKUSUU = Utility.ConvertToInt32(values["混成種目数"]),
											KIROKUKUBUN = Utility.ConvertToInt32(values["記録区分"]),
											SYUMOKUKUBUN = Utility.ConvertToInt32(values["種目区分"]),
											PRINTNO = Utility.ConvertToInt32(values["出力順"]),
											BIKOU = values["備考"]
										}
									}
									);

                                // INSERT が成功したなら、種目コードをリストに登録する
                                athleticEventNos.Add(Utility.ConvertToInt32(values["種目コード"]));
							}
							catch
							{
								// SQLERROR が出ないときとは、つまり
								// 既に記録されているので新規登録失敗と見なして、更新する。
								try
								{
									// This update runs when the insert failed. If it fails too, a
									// notice is reported, and the lap import still runs for this
									// row.
									DataAccessClient.Evaluate(
										new SQL_UPDf101(new SQL_UPDf101Parameters())
										{
											Parameters =
											{
												SYUMOKUNO = Utility.ConvertToInt32(values["種目コード"]),
												SYUMOKUMEI = values["種目名"],
												SYUMOKUKANA = values["種目名カナ"],
                                                KONSEIFLG = Utility.ConvertToInt32(values["混成可否フラグ"]),
                                                KONSEISYUMOKUSUU = Utility.ConvertToInt32(values["混成種目数"]),
												KIROKUKUBUN = Utility.ConvertToInt32(values["記録区分"]),
												SYUMOKUKUBUN = Utility.ConvertToInt32(values["種目区分"]),
												PRINTNO = Utility.ConvertToInt32(values["出力順"]),
												BIKOU = values["備考"]
											}
										}
										);

                                    // The code is recorded after a successful update as well, so
                                    // existing events also accept combined-event rows.
                                    athleticEventNos.Add(Utility.ConvertToInt32(values["種目コード"]));
								}
								catch (Exception ex)
								{
									// エラー情報を返します
									CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}", DataFormatter.GetDataDefinitionOf(DataKind.AthleticEventMaster).Title, lines + 1, ex.Message);
								}
							}

							// ラップマスタの挿入を実行する。
							InputLap(lines, values);
						}
					}

					// The event and lap changes are committed before any combined-event row is
					// read.
					DataAccessClient.Commit();
				}
			}

            // When no combined-event path was given, the import ends after the event file.
            if (!String.IsNullOrEmpty(mixedEventMasterPath))
            {
                // The list passed here holds only codes that were inserted or updated successfully
                // above.
                InputMixedEvent(mixedEventMasterPath, athleticEventNos);
            }
        }

        /// <summary>
        /// ラップマスタ情報を入力します。
        /// </summary>
        /// <param name="lines">行数を指定します。(お知らせのため)。</param>
        /// <param name="values">データの集合を指定します。</param>
		private static void InputLap(int lines, Dictionary<string, string> values)
		{
            // マスタに登録してある全ラップを読み取る。
			SQL_SELf107 masterLaps = new SQL_SELf107();
            // The lap master is loaded each time this method is called, which is once per event
            // row, so lap numbers are checked against its current contents.
            DataAccessClient.Evaluate(masterLaps);

            // 記録されていないラップを、読みます。
            IEnumerable<Dictionary<string, string>> laps = DataFormatter.GroupingDataByPrefix(values, "ラップ", resultMap => String.IsNullOrEmpty(resultMap["ラップNO"]));

            // 各ラップを読んで、任意の種目コードのラップ情報に登録する。
            foreach (var lapDataMap in laps)
            {
                // Each lap number must equal the LAPNO of some master lap. An unknown number skips
                // only that pair and reports the row's file line number.
                if (!Array.Exists<SQL_SELf107Unit>(masterLaps.Items, unit => Utility.EqualValues<int>(unit.LAPNO, lapDataMap["ラップNO"])))
                {
                    // This notice is always titled with the event master definition.
                    CSVDataAccess.ReportNotice("{0}： {1}行目のラップNOはマスタに存在しません。", DataFormatter.GetDataDefinitionOf(DataKind.AthleticEventMaster).Title, lines + 1);
                    // Moves on to the next lap pair of the same row.
                    continue;
                }

                // INSERT のエラーが発生したとき => DB 上にデータがある(ラップが同じものが群居)
                try
                {
                    // The event code comes from the row, and the lap number and ID come from this
                    // pair. An insert is tried first.
                    DataAccessClient.Evaluate(
                        new SQL_INSf106(new SQL_INSf106Parameters())
                        {
                            Parameters = 
                            {
                                SYUMOKUNO = Utility.ConvertToInt32(values["種目コード"]),
                                LAPNO = Utility.ConvertToInt32(lapDataMap["ラップNO"]),
                                ID = Utility.ConvertToInt32(lapDataMap["ラップID"]),
                            }
                        }
                        );
                }
                catch
                {
                    // INSERT である必要はありませんので、UPDATE をして
                    // ラップ情報をそろばんはじきます。
                    try
                    {
                        // When the insert throws, the same triple is written as an update.
                        DataAccessClient.Evaluate(
                            new SQL_UPDf106(new SQL_UPDf106Parameters())
                            {
                                Parameters =
                                {
                                    SYUMOKUNO = Utility.ConvertToInt32(values["種目コード"]),
                                    LAPNO = Utility.ConvertToInt32(lapDataMap["ラップNO"]),
                                    ID = Utility.ConvertToInt32(lapDataMap["ラップID"]),
                                }
                            }
                            );
                    }
                    catch (Exception ex)
                    {
                        // エラー情報を返します
                        CSVDataAccess.ReportNotice("{0}： {1}行目のラップ情報が不正です。{2}", DataFormatter.GetDataDefinitionOf(DataKind.AthleticEventMaster).Title, lines + 1, ex.Message);
                        // After reporting, processing continues with the row's next lap pair.
                        continue;
                    }
                }
            }
		}

        /// <summary>
        /// 混成種目マスタ情報を入力します。
        /// </summary>
        /// <param name="inputPath">混成種目情報を記録しているファイルの場所を指定します。</param>
        /// <param name="athleticEventNos">種目マスタ情報に記録された種目IDを指定します。</param>
        private static void InputMixedEvent(string inputPath, IList<int> athleticEventNos)
        {
            // Imports the combined-event file named by the optional second path. It follows the
            // same steps as InputMixedEventMaster_Multiple: the row filter uses the given codes,
            // and each component group is inserted, or updated on failure.
            using (StreamReader reader = new StreamReader(File.Open(inputPath, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding("shift-jis")))
            {
                // These writes use their own transaction, opened after the event import has
                // committed.
                using (TransactionScopeHolder scope = TransactionHelper.Scope)
                {
                    // ファイルの最後まで調べます。
                    reader.ReadLine();

                    // The first data line gets lines = 1, and notices add 1 to show the file line
                    // number.
                    for ( int lines = 1; !reader.EndOfStream; lines++ )
                    {
                        // The local name here is a line of text, not the context data used
                        // elsewhere.
                        string data = reader.ReadLine();
                        // Blank lines and '#' lines are skipped and write nothing.
                        if (!String.IsNullOrEmpty(data) && !data.StartsWith("#"))
                        {
                            // The component prefixes tell the parser which columns repeat.
                            Dictionary<string, string> values = DataFormatter.Parse(DataKind.MixedEventMaster, data, "混成種目コード", "混成種目ID");

                            // 混成なのに、種目マスタに入っていないかを照合する
                            if (athleticEventNos.Contains(Utility.ConvertToInt32(values["種目コード"])))
                            {
                                // 混成種目に記録されているだけの種目情報を、
                                // コード番号毎に読みます。
                                IEnumerable<Dictionary<string, string>> konseis = DataFormatter.GroupingDataByPrefix(values, "混成種目");

                                // Each group is one component. Groups are written independently,
                                // so a failing pair does not affect the others.
                                foreach (var konsei in konseis)
                                {
                                    // 混成種目情報ミッションスタート
                                    try
                                    {
                                        // Insert first; any exception leads to an update with the
                                        // same values.
                                        DataAccessClient.Evaluate(
                                            new SQL_INSf107(new SQL_INSf107Parameters())
                                            {
                                                Parameters =
                                                {
                                                    SYUMOKUNO = Utility.ConvertToInt32(values["種目コード"]),
                                                    KONSEINO = Utility.ConvertToInt32(konsei["混成種目コード"]),
                                                    ID = Utility.ConvertToInt32(konsei["混成種目ID"])
                                                }
                                            }
                                            );
                                    }
                                    catch
                                    {
                                        // This fallback runs for any insert failure, not just for
                                        // an existing row.
                                        try
                                        {
                                            // The update uses the event code from the line and the
                                            // component code and ID from this group.
                                            DataAccessClient.Evaluate(
                                                new SQL_UPDf110(new SQL_UPDf110Parameters())
                                                {
                                                    Parameters =
                                                    {
                                                        SYUMOKUNO = Utility.ConvertToInt32(values["種目コード"]),
                                                        KONSEINO = Utility.ConvertToInt32(konsei["混成種目コード"]),
                                                        ID = Utility.ConvertToInt32(konsei["混成種目ID"])
                                                    }
                                                }
                                                );
                                        }
                                        catch (Exception ex)
                                        {
                                            // エラー情報を返します
                                            CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}", DataFormatter.GetDataDefinitionOf(DataKind.MixedEventMaster).Title, lines + 1, ex.Message);
                                            // Moves on to the next component group of the same
                                            // line.
                                            continue;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // All combined-event rows from this file are committed together.
                    DataAccessClient.Commit();
                }
            }
        }

		/// <summary>
		/// 種別マスタ情報を入力します。
		/// </summary>
		/// <param name="data">入力に必要な情報群を指定します。</param>
		internal static void InputCategory(ContextData data)
		{
			// The kind selects the CSV definition used for parsing and for notice titles.
			DataKind kind = data.Kind;
			// Only the first path is used for this import.
			string inputPath = data.Paths[0];

			// The file is read-only and shared for reading, and decoded as Shift-JIS.
			using (StreamReader reader = new StreamReader(File.Open(inputPath, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding("shift-jis")))
			{
				// Every category row from the file is written in this one transaction.
				using (TransactionScopeHolder scope = TransactionHelper.Scope)
				{
					// ファイルの最後まで調べます。
					CSVDataAccess.TotalProgress = (int)reader.BaseStream.Length;
					// The header line is skipped before the loop.
					reader.ReadLine();
					// The counter advances for every line read, so notices point at real file
					// lines.
					for (int lines = 1; !reader.EndOfStream; lines++)
					{
						// Each line holds one category record.
						string data_concern = reader.ReadLine();
						// Blank lines and '#' lines are ignored.
						if (!String.IsNullOrEmpty(data_concern) && !data_concern.StartsWith("#"))
						{
							// Progress is reported only for lines that are processed.
							CSVDataAccess.ReportProgress(Encoding.UTF8.GetByteCount(data_concern));

							// No repeating-column prefixes are passed, because this master has
							// only fixed columns.
							Dictionary<string, string> values = DataFormatter.Parse(kind, data_concern);

							// An empty result is treated as a format error; the line is reported
							// and skipped.
							if (values.Count == 0)
							{
								// The notice gives the file line number, which is the counter plus
								// 1.
								CSVDataAccess.ReportNotice("{0}： {1}行目はフォーマットが正しくありません。", DataFormatter.GetDataDefinitionOf(kind).Title, lines + 1);
								// A line that fails to parse writes nothing.
								continue;
							}

							// 種別コード、種目を用いて、未登録の種目か判断する。
							// フォーマットの関係上、必ず行ごとに一個のみ値が入る。
							// UPDATE, INSERT を行うのは、DBにデータがない時は SELECT に引っかからないから。
							try
							{
								// An insert is tried first with the category code, names and
								// output order.
								DataAccessClient.Evaluate(
									new SQL_INSf102(new SQL_INSf102Parameters())
									{
										Parameters =
										{
											SYUBETUNO = Utility.ConvertToInt32(values["種別コード"]),
											SYUBETUMEI = values["種別名"],
											SYUBETUKANA = values["種別名カナ"],
											PRINTNO = Utility.ConvertToInt32(values["出力順"])
										}
									}
									);
							}
							catch
							{
								// SQLERROR が出ないときとは、つまり
								// 既に記録されているので新規登録失敗と見なして、更新する。
								try
								{
									// When the insert throws for any reason, the same values are
									// applied as an update.
									DataAccessClient.Evaluate(
										new SQL_UPDf102(new SQL_UPDf102Parameters())
										{
											Parameters =
											{
												SYUBETUNO = Utility.ConvertToInt32(values["種別コード"]),
												SYUBETUMEI = values["種別名"],
												SYUBETUKANA = values["種別名カナ"],
												PRINTNO = Utility.ConvertToInt32(values["出力順"])
											}
										}
										);
								}
								catch (Exception ex)
								{
									// エラー情報を返します
									CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}", DataFormatter.GetDataDefinitionOf(kind).Title, lines + 1, ex.Message);
									// After reporting, the loop moves on to the next line.
									continue;
								}
							}
						}
					}

					// All category changes are committed together.
					DataAccessClient.Commit();
				}
			}
		}

		/// <summary>
		/// コメントマスタ情報を入力します。
		/// </summary>
		/// <param name="data">入力に必要な情報群を指定します。</param>
		internal static void InputComment(ContextData data)
		{
			// The kind decides the parse definition and the notice titles.
			DataKind kind = data.Kind;
			// Only the first path is read.
			string inputPath = data.Paths[0];

			// The file is opened as Shift-JIS, read-only, and shared for reading.
			using (StreamReader reader = new StreamReader(File.Open(inputPath, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding("shift-jis")))
			{
				// All comment rows share this transaction.
				using (TransactionScopeHolder scope = TransactionHelper.Scope)
				{
					// ファイルの最後まで調べます。
					CSVDataAccess.TotalProgress = (int)reader.BaseStream.Length;
					// The header line is skipped.
					reader.ReadLine();
					// The counter follows file lines, including skipped ones.
					for (int lines = 1; !reader.EndOfStream; lines++)
					{
						// Each line is one comment record.
						string data_concern = reader.ReadLine();
						// Blank lines and '#' lines are ignored.
						if (!String.IsNullOrEmpty(data_concern) && !data_concern.StartsWith("#"))
						{
							// Progress is reported for each processed line.
							CSVDataAccess.ReportProgress(Encoding.UTF8.GetByteCount(data_concern));

							// The comment master has only fixed columns, so no prefixes are
							// passed.
							Dictionary<string, string> values = DataFormatter.Parse(kind, data_concern);

							// An empty parse result rejects the line.
							if (values.Count == 0)
							{
								// Reports the format error with the file line number.
								CSVDataAccess.ReportNotice("{0}： {1}行目はフォーマットが正しくありません。", DataFormatter.GetDataDefinitionOf(kind).Title, lines + 1);
								// Nothing is written for a line that fails to parse.
								continue;
							}

							// が分類に収まりきっていない時のエラー処理
							if (!GenericCodeMap.GroupOf("ClassificationComment").IsDefined(Utility.ConvertToInt32(values["分類"])))
							{
								// The classification is converted to an int and must be defined in
								// the "ClassificationComment" code group; otherwise the line is
								// skipped.
								CSVDataAccess.ReportNotice("{0}： {1}行目の分類は正しくありません。", DataFormatter.GetDataDefinitionOf(kind).Title, lines + 1);
								// An undefined classification writes nothing for this line.
								continue;
							}

							// コメントコード、コメント意味を用いて、未登録の種目か判断する。
							// フォーマットの関係上、必ず行ごとに一個のみ値が入る。
							// UPDATE, INSERT を行うのは、DBにデータがない時は SELECT に引っかからないから。
							try
							{
								// The classification is sent as the original text, while the check
								// above used its converted number.
								DataAccessClient.Evaluate(
									new SQL_INSf103(new SQL_INSf103Parameters())
									{
										Parameters =
										{
											COMMENTNO = Utility.ConvertToInt32(values["コメントコード"]),
											COMMENTRYAKU = values["略称"],
											BUNRUI = values["分類"],
											UTIWAKE = Utility.ConvertToInt32(values["内訳"]),
											COMMENTMEI = values["コメント意味"],
											PRINTNO = Utility.ConvertToInt32(values["出力順"])
										}
									}
									);
							}
							catch
							{
								// SQLERROR が出ないときとは、つまり
								// 既に記録されているので新規登録失敗と見なして、更新する。
								try
								{
									// This is the update fallback for any failed insert, using
									// identical values.
									DataAccessClient.Evaluate(
										new SQL_UPDf103(new SQL_UPDf103Parameters())
										{
											Parameters =
											{
												COMMENTNO = Utility.ConvertToInt32(values["コメントコード"]),
												COMMENTRYAKU = values["略称"],
												BUNRUI = values["分類"],
												UTIWAKE = Utility.ConvertToInt32(values["内訳"]),
												COMMENTMEI = values["コメント意味"],
												PRINTNO = Utility.ConvertToInt32(values["出力順"])
											}
										}
										);
								}
								catch (Exception ex)
								{
									// エラー情報を返します
									CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}", DataFormatter.GetDataDefinitionOf(kind).Title, lines + 1, ex.Message);
									// After reporting, processing continues with the next line.
									continue;
								}
							}
						}
					}

					// All comment changes are committed together.
					DataAccessClient.Commit();
				}
			}
		}

		/// <summary>
		/// メンバー所属地マスタ情報を入力します。
		/// </summary>
		/// <param name="data">入力に必要な情報群を指定します。</param>
		internal static void InputBelongingGround(ContextData data)
		{
			// The kind chooses the parse definition and the notice titles.
			DataKind kind = data.Kind;
			// Only the first path is used.
			string inputPath = data.Paths[0];

			// The file is opened as Shift-JIS and read-only.
			using (StreamReader reader = new StreamReader(File.Open(inputPath, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding("shift-jis")))
			{
				// All affiliation rows share one transaction.
				using (TransactionScopeHolder scope = TransactionHelper.Scope)
				{
					// ファイルの最後まで調べます。
					CSVDataAccess.TotalProgress = (int)reader.BaseStream.Length;
					// The header line is skipped.
					reader.ReadLine();
					// The counter includes ignored lines, so notices match the file.
					for (int lines = 1; !reader.EndOfStream; lines++)
					{
						// Each line is one affiliation record.
						string data_concern = reader.ReadLine();
						// Blank lines and '#' lines are skipped.
						if (!String.IsNullOrEmpty(data_concern) && !data_concern.StartsWith("#"))
						{
							// Progress is reported for each processed line.
							CSVDataAccess.ReportProgress(Encoding.UTF8.GetByteCount(data_concern));

							// This master has fixed columns only.
							Dictionary<string, string> values = DataFormatter.Parse(kind, data_concern);

							// An empty parse result means the line did not match the format.
							if (values.Count == 0)
							{
								// Reports the line with its file line number.
								CSVDataAccess.ReportNotice("{0}： {1}行目はフォーマットが正しくありません。", DataFormatter.GetDataDefinitionOf(kind).Title, lines + 1);
								// Nothing is written for a line that fails to parse.
								continue;
							}

							// 所属地コード、名前を用いて、未登録の種目か判断する。
							// フォーマットの関係上、必ず行ごとに一個のみ値が入る。
							// UPDATE, INSERT を行うのは、DBにデータがない時は SELECT に引っかからないから。
							try
							{
								// An insert is tried first with the code, names and output order.
								DataAccessClient.Evaluate(
									new SQL_INSf104(new SQL_INSf104Parameters())
									{
										Parameters =
										{
											SYOZOKUTINO = Utility.ConvertToInt32(values["所属地コード"]),
											SYOZOKUTIMEI = values["所属地名"],
											SYOZOKUTIKANA = values["所属地名カナ"],
											PRINTNO = Utility.ConvertToInt32(values["出力順"])
										}
									}
									);
							}
							catch
							{
								// SQLERROR が出ないときとは、つまり
								// 既に記録されているので新規登録失敗と見なして、更新する。
								try
								{
									// Any insert failure leads to an update with the same values.
									DataAccessClient.Evaluate(
										new SQL_UPDf104(new SQL_UPDf104Parameters())
										{
											Parameters =
											{
												SYOZOKUTINO = Utility.ConvertToInt32(values["所属地コード"]),
												SYOZOKUTIMEI = values["所属地名"],
												SYOZOKUTIKANA = values["所属地名カナ"],
												PRINTNO = Utility.ConvertToInt32(values["出力順"])
											}
										}
										);
								}
								catch (Exception ex)
								{
									// エラー情報を返します
									CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}", DataFormatter.GetDataDefinitionOf(kind).Title, lines + 1, ex.Message);
									// After reporting, the loop continues with the next line.
									continue;
								}
							}
						}
					}

					// All affiliation changes are committed together.
					DataAccessClient.Commit();
				}
			}
		}

		/// <summary>
		/// ラップマスタ情報を入力します。
		/// </summary>
		/// <param name="data">入力に必要な情報群を指定します。</param>
		internal static void InputLapMaster(LapMasterData data)
		{
			// The kind selects which column names hold the code, name and kana for this file.
			DataKind kind = data.Kind;

			// These stay null unless the kind matches one of the three branches below; indexing
			// the values dictionary with a null key throws, and the catch blocks below report that
			// on every line.
			string lapNo = null;
			string lapName = null;
			string lapNameKana = null;
			// Laps, relay points and gates share one table and one pair of insert/update
			// statements; only the CSV column names differ between them.
			if (kind == DataKind.LapOnLapMaster)
			{
				lapNo = "ラップコード";
				lapName = "ラップ名";
				lapNameKana = "ラップ名カナ";
			}
			else if (kind == DataKind.SectionOnLapMaster)
			{
				lapNo = "中継所コード";
				lapName = "中継所名";
				lapNameKana = "中継所名カナ";
			}
			else if (kind == DataKind.GatewayOnLapMaster)
			{
				lapNo = "関門コード";
				lapName = "関門名";
				lapNameKana = "関門名カナ";
			}

			// Only the first path is read.
			string inputPath = data.Paths[0];
			// The code value supplies the expected flag and the title used in mismatch notices.
			GenericCodeValue codeValue = data.CodeValue;

			// The file is opened as Shift-JIS and read-only.
			using (StreamReader reader = new StreamReader(File.Open(inputPath, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding("shift-jis")))
			{
				// All rows of this file are written in one transaction.
				using (TransactionScopeHolder scope = TransactionHelper.Scope)
				{
					// ファイルの最後まで調べます。
					CSVDataAccess.TotalProgress = (int)reader.BaseStream.Length;
					// The header line is skipped.
					reader.ReadLine();
					// The counter includes skipped lines, so notices give file line numbers.
					for (int lines = 1; !reader.EndOfStream; lines++)
					{
						// Each line is one record of the chosen kind.
						string data_concern = reader.ReadLine();
						// Blank lines and '#' lines are ignored.
						if (!String.IsNullOrEmpty(data_concern) && !data_concern.StartsWith("#"))
						{
							// Progress is reported for each processed line.
							CSVDataAccess.ReportProgress(Encoding.UTF8.GetByteCount(data_concern));

							// The kind's definition decides which column names appear in the
							// values.
							Dictionary<string, string> values = DataFormatter.Parse(kind, data_concern);

							// An empty result rejects the line as badly formatted.
							if (values.Count == 0)
							{
								// Reports the format error with the file line number.
								CSVDataAccess.ReportNotice("{0}： {1}行目はフォーマットが正しくありません。", DataFormatter.GetDataDefinitionOf(kind).Title, lines + 1);
								// Nothing is written for a line that fails to parse.
								continue;
							}

							// A row's flag must equal the chosen code. For example, if the code is
							// 2, a row with flag 1 is reported and skipped, so a file that mixes
							// kinds imports only the matching rows.
							if (Utility.ConvertToInt32(values["区分FLG"]) != codeValue.Code)
							{
								// The notice names the expected kind through the code value's
								// title.
								CSVDataAccess.ReportNotice("{0}： {1}行目は{2}のデータではありません。", DataFormatter.GetDataDefinitionOf(kind).Title, lines + 1, codeValue.Title);
								// A mismatched row writes nothing.
								continue;
							}

							// コードを用いて、未登録のデータか判断する。
							// フォーマットの関係上、必ず行ごとに一個のみ値が入る。
							// UPDATE, INSERT を行うのは、DBにデータがない時は SELECT に引っかからないから。
							try
							{
								// The code, name and kana are read through the kind-specific
								// column names chosen above.
								DataAccessClient.Evaluate(
									new SQL_INSf105(new SQL_INSf105Parameters())
									{
										Parameters =
										{
											LAPNO = Utility.ConvertToInt32(values[lapNo]),
											LAPMEI = values[lapName],
											LAPKANA = values[lapNameKana],
											KUBUNFLG = Utility.ConvertToInt32(values["区分FLG"]),
											PRINTNO = Utility.ConvertToInt32(values["出力順"]),
											BIKOU = values["備考"]
										}
									}
									);
							}
							catch
							{
								// SQLERROR が出ないときとは、つまり
								// 既に記録されているので新規登録失敗と見なして、更新する。
								try
								{
									// Any insert failure leads to an update with identical values.
									DataAccessClient.Evaluate(
										new SQL_UPDf105(new SQL_UPDf105Parameters())
										{
											Parameters =
											{
												LAPNO = Utility.ConvertToInt32(values[lapNo]),
												LAPMEI = values[lapName],
												LAPKANA = values[lapNameKana],
												KUBUNFLG = Utility.ConvertToInt32(values["区分FLG"]),
												PRINTNO = Utility.ConvertToInt32(values["出力順"]),
												BIKOU = values["備考"]
											}
										}
										);
								}
								catch (Exception ex)
								{
									// エラー情報を返します
									CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}", DataFormatter.GetDataDefinitionOf(kind).Title, lines + 1, ex.Message);
									// After reporting, processing moves on to the next line.
									continue;
								}
							}
						}
					}

					// All rows of this kind are committed together.
					DataAccessClient.Commit();
				}
			}
		}

		#endregion

		#endregion
	}
}
