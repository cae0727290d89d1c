/*
 * Exports and imports a competition's program organization as four CSV files that share one base
 * name and carry the suffixes _ROUND, _KUMI, _LANE and _ORDER. Export runs one
 * competition-filtered query per file and passes the first result table to a shared writer. Import
 * works out the four paths from whichever file was picked, asks the user to confirm, and checks
 * that every file exists and that the competition is registered. It then loads the lookup lists
 * and, inside one transaction scope, deletes the competition's existing rows and reads the files
 * in round, group, lane, order sequence. It commits only if every reader reports success.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using RecordAdapter = MiteVio.DRADEBEX.UtilityEfml.Competition.RecordAdapterForPrint;


namespace MiteVio.DRADEBEX.ClientUtilities.CSV
{
	/// <summary>
	/// 番組編成情報の入出力を管理する静的クラスです。継承はできません。
	/// </summary>
	public static class ProgramOrganization
	{
		#region internalメソッド

		/// <summary>
		/// 番組編成情報をファイルを出力します。
		/// </summary>
		/// <param name="data">処理情報</param> 
		internal static void OutputProgramData(ContextData data)
		{
			// Only the first selected path is used. The base path keeps its directory and drops
			// the extension, so "C:\data\meet.csv" gives the root "C:\data\meet".
			string path = data.Paths[0];
			int no = data.CompetitionNo;
			string root = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));
			// These four suffixes must match the ones InputProgramData rebuilds, or a file
			// exported here would not be found on import. For the example root they give
			// "C:\data\meet_ROUND.csv" and so on.
			string pathRound = root + "_ROUND.csv";
			string pathKumi = root + "_KUMI.csv";
			string pathLane = root + "_LANE.csv";
			string pathOrder = root + "_ORDER.csv";

			// 大会ラウンド情報を出力。
			OutputRound(DataKind.Round, pathRound, no);

			// 大会組別情報を出力。
			OutputGroup(DataKind.Group, pathKumi, no);

			// 大会レーン別情報を出力。
			OutputLane(DataKind.Lane, pathLane, no);

			// 大会走順別情報を出力。
			OutputOrder(DataKind.Order, pathOrder, no);

			// ファイルを出力したことをお知らせします。
			PrimaryGears.ShowInformation("",
				string.Format("以下のファイルを出力しました。\r\n\r\n  {0}\r\n  {1}\r\n  {2}\r\n  {3}",
				Path.GetFileName(pathRound), Path.GetFileName(pathKumi), Path.GetFileName(pathLane), Path.GetFileName(pathOrder)));
		}

		/// <summary>
		/// 番組編成情報（ラウンド）をファイルに出力します。
		/// </summary>
		/// <param name="kind">情報の種類</param> 
		/// <param name="outputPath">出力先のパス</param>
		/// <param name="competitionNo">競技会NO</param>
		private static void OutputRound(DataKind kind, string outputPath, int competitionNo)
		{
			// Each Output method repeats one pattern: build the query, set the competition number,
			// evaluate it, and write only Tables[0] of the result set in the format chosen by
			// kind.
			SQL_SELf119 target = new SQL_SELf119(new SQL_SELf119Parameters());
			target.Parameters.TAIKAINO = competitionNo;
			DataAccessClient.Evaluate(target);
			Utility.OutputAsSimpleStyle(kind, outputPath, target.ResultSet.Tables[0]);
		}

		/// <summary>
		/// 番組編成情報（組別）をファイルに出力します。
		/// </summary>
		/// <param name="kind">情報の種類</param> 
		/// <param name="outputPath">出力先のパス</param>
		/// <param name="competitionNo">競技会NO</param>
		private static void OutputGroup(DataKind kind, string outputPath, int competitionNo)
		{
			SQL_SELf11a target = new SQL_SELf11a(new SQL_SELf11aParameters());
			target.Parameters.TAIKAINO = competitionNo;
			DataAccessClient.Evaluate(target);
			Utility.OutputAsSimpleStyle(kind, outputPath, target.ResultSet.Tables[0]);
		}

		/// <summary>
		/// 番組編成情報（レーン別）をファイルに出力します。
		/// </summary>
		/// <param name="kind">情報の種類</param> 
		/// <param name="outputPath">出力先のパス</param>
		/// <param name="competitionNo">競技会NO</param>
		private static void OutputLane(DataKind kind, string outputPath, int competitionNo)
		{
			SQL_SELf11c target = new SQL_SELf11c(new SQL_SELf11cParameters());
			target.Parameters.TAIKAINO = competitionNo;
			DataAccessClient.Evaluate(target);
			Utility.OutputAsSimpleStyle(kind, outputPath, target.ResultSet.Tables[0]);
		}

		/// <summary>
		/// 番組編成情報（走順別）をファイルに出力します。
		/// </summary>
		/// <param name="kind">情報の種類</param> 
		/// <param name="outputPath">出力先のパス</param>
		/// <param name="competitionNo">競技会NO</param>
		private static void OutputOrder(DataKind kind, string outputPath, int competitionNo)
		{
			SQL_SELf11b target = new SQL_SELf11b(new SQL_SELf11bParameters());
			target.Parameters.TAIKAINO = competitionNo;
			DataAccessClient.Evaluate(target);
			Utility.OutputAsSimpleStyle(kind, outputPath, target.ResultSet.Tables[0]);
		}


		/// <summary>
		/// 番組編成情報をファイルから入力します。
		/// </summary>
		/// <param name="data">処理情報</param> 
		internal static void InputProgramData(ContextData data)
		{
			// Any of the four files, or a plain base-named file, can be selected, because the base
			// name is rebuilt from it.
			string pathSelected = data.Paths[0];
			int no = data.CompetitionNo;

			// ディレクトリとROUNDやKUMI等を除いた基底の名前を取得。
			string fileName = Path.GetFileNameWithoutExtension(data.Paths[0]);
			// Each suffix is removed wherever it appears in the name, not only at the end.
			// "meet_LANE" becomes "meet", from which all four paths are formed.
			fileName = fileName.Replace("_ROUND", string.Empty).Replace("_KUMI", string.Empty).Replace("_LANE", string.Empty).Replace("_ORDER", string.Empty);
			string root = Path.Combine(Path.GetDirectoryName(data.Paths[0]), fileName);
			string pathRound = root + "_ROUND.csv";
			string pathKumi = root + "_KUMI.csv";
			string pathLane = root + "_LANE.csv";
			string pathOrder = root + "_ORDER.csv";

			// 実行前に行うように一応の注意。
			DialogResult result = PrimaryGears.ShowQuestion("",
				string.Format("ここでの入力に必要なファイルは以下の通りです。\r\n\r\n  {0}\r\n  {1}\r\n  {2}\r\n  {3}\r\n\r\n処理を続行しますか？",
				Path.GetFileName(pathRound), Path.GetFileName(pathKumi), Path.GetFileName(pathLane), Path.GetFileName(pathOrder)),
				MessageBoxButtons.YesNo);
			// The dialog offers only Yes and No. No leaves before any file or database work.
			if (result == DialogResult.No)
			{
				return;
			}

			// 指定したファイルをすべて含んでいるかどうか調べる。
			string all = string.Empty;
			// Every missing file is collected, not just the first, so one notice can name them
			// all.
			if (!File.Exists(pathRound))
			{
				all += Path.GetFileName(pathRound) + "\r\n";
			}
			if (!File.Exists(pathKumi))
			{
				all += Path.GetFileName(pathKumi) + "\r\n";
			}
			if (!File.Exists(pathLane))
			{
				all += Path.GetFileName(pathLane) + "\r\n";
			}
			if (!File.Exists(pathOrder))
			{
				all += Path.GetFileName(pathOrder) + "\r\n";
			}

			// ——いずれかのファイルが存在しないときは処理をしません。
			if (string.IsNullOrEmpty(all) == false)
			{
				// Returning here comes before AssertCompetition and before any deletion, so a
				// missing file leaves the stored data untouched.
				CSVDataAccess.ReportNotice(string.Format("指定した場所に、以下のファイルが存在しないか、ファイル名が異なっています。\r\n{0}ファイルを確認してください。\r\n現在、番組編成に関連する全ての情報を入力していません。", all));
				return;
			}

			// 大会の存在を確認。
			AssertCompetition(no);

			// 指定フォルダに存在する情報を入力。
			SQL_SELf101 athleticEventMaster = new SQL_SELf101();
			// The lookup lists are read before the transaction scope opens. SQL_SELf101 takes no
			// competition number, while SQL_SELf109 and SQL_SELf113 are filtered by it. All three
			// are shared by the row validation in the readers.
			DataAccessClient.Evaluate(athleticEventMaster);
			SQL_SELf109 athleticEvent = new SQL_SELf109(new SQL_SELf109Parameters());
			athleticEvent.Parameters.TAIKAINO = no;
			DataAccessClient.Evaluate(athleticEvent);
			SQL_SELf113 athletes = new SQL_SELf113(new SQL_SELf113Parameters());
			athletes.Parameters.TAIKAINO = no;
			DataAccessClient.Evaluate(athletes);

			// DBMSに格納されている情報を一旦全部削除。
			using (TransactionScopeHolder holder = TransactionHelper.Scope)
			{
				try
				{
					// The existing rows for this competition are deleted in this fixed order
					// before any file is read, all inside the same scope as the inserts that
					// follow.
					DataAccessClient.Evaluate(new SQL_DELf104(new SQL_DELf104Parameters()) { Parameters = { TAIKAINO = no } });
					DataAccessClient.Evaluate(new SQL_DELf105(new SQL_DELf105Parameters()) { Parameters = { TAIKAINO = no } });
					DataAccessClient.Evaluate(new SQL_DELf103(new SQL_DELf103Parameters()) { Parameters = { TAIKAINO = no } });
					DataAccessClient.Evaluate(new SQL_DELf102(new SQL_DELf102Parameters()) { Parameters = { TAIKAINO = no } });
				}
				catch (Exception ex)
				{
					// The notice reports the failure and the exception is rethrown, so no input is
					// attempted and the scope is left through its using block without calling
					// Commit.
					CSVDataAccess.ReportNotice("既存データの削除中にエラーが発生しました。\r\n{0}", ex.Message);
					throw;
				}

				// The && chain short-circuits. If one reader returns false, the later files are
				// not read at all, so a bad ROUND file leaves KUMI, LANE and ORDER unprocessed in
				// that run.
				bool completed =
					InputRound(DataKind.Round, pathRound, no, athleticEventMaster, athleticEvent) == true &&
					InputGroup(DataKind.Group, pathKumi, no, athleticEventMaster, athleticEvent) == true &&
					InputLane(DataKind.Lane, pathLane, no, athleticEventMaster, athleticEvent, athletes) == true &&
					InputOrder(DataKind.Order, pathOrder, no, athleticEventMaster, athleticEvent, athletes) == true;

				if (completed == true)
				{
					// Commit is called only when all four readers succeeded. On any failure the
					// method simply leaves the scope without calling it.
					DataAccessClient.Commit();
				}
			}
		}

		/// <summary>
		/// 番組編成情報（ラウンド）をファイルから入力します。
		/// </summary>
		/// <param name="kind">情報の種類</param> 
		/// <param name="inputPath">入力元のパス</param>
		/// <param name="competitionNo">競技会NO</param>
		/// <param name="athleticEventMaster">CODEマスタエラー用</param>
		/// <param name="athleticEvent">参加競技エラー用</param>
		/// <returns>入力された場合は true。それ以外は false。</returns>
		private static bool InputRound(DataKind kind, string inputPath, int competitionNo, SQL_SELf101 athleticEventMaster, SQL_SELf109 athleticEvent)
		{
			// Stays true only if no row fails parsing, validation, conversion or insertion. Bad
			// rows are reported and skipped, so reading continues and every error in the file is
			// reported in one pass.
			bool completed = true;

			// The file is read as Shift-JIS and opened read-only with shared read access.
			using (StreamReader reader = new StreamReader(File.Open(inputPath, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding("shift-jis")))
			{
				// The progress total is set to the file's byte length. Each reader resets it for
				// its own file.
				CSVDataAccess.TotalProgress = (int)reader.BaseStream.Length;

				// コーディング規約をおくにしろ、ここではタイトル行を無視する。
				reader.ReadLine();

				// これから解析するファイルで使用している各種の変換コード情報の最新化。
				RecordAdapter.ReloadMasterData();

				// rowCount starts at 1 for the first line after the title and is incremented even
				// for skipped lines, because continue still runs the loop increment.
				for (int rowCount = 1; reader.EndOfStream == false; rowCount += 1)
				{
					string target = reader.ReadLine();

					// 空行やコメント行を無視する。
					if (string.IsNullOrEmpty(target) == true || target.StartsWith("#") == true)
					{
						continue;
					}
					else
					{
						// Progress advances by the UTF-8 byte count of the line's text.
						CSVDataAccess.ReportProgressRolling(Encoding.UTF8.GetByteCount(target));
					}

					// フォーマットチェック。
					var values = DataFormatter.Parse(kind, target);
					// An empty result from DataFormatter.Parse is treated as a format error for
					// the row.
					if (values.Count == 0)
					{
						CSVDataAccess.ReportNotice("{0}： {1}行目はフォーマットが正しくありません。", DataFormatter.GetDataDefinitionOf(kind).Title, (rowCount + 1));
						completed = false;
						continue;
					}

					// 時間形式の正当性を確認。
					string start = values["競技開始時間"];
					string assembly = values["競技招集時間"];
					// Both times are normalized in place through ref, and the padded values are
					// the ones stored in KAISI and SYOSYU. If the start time fails, the ||
					// short-circuits and the assembly time is not checked.
					if (AdjustTime(ref start) == false || AdjustTime(ref assembly) == false)
					{
						CSVDataAccess.ReportNotice("{0}： {1}行目に誤った日時の値が存在します。", DataFormatter.GetDataDefinitionOf(kind).Title, (rowCount + 1));
						completed = false;
						continue;
					}

					// 入力フェイズの競技コード値と、登録されているマスタ値を比較し、不正なものは捌く。
					bool valid = Array.Exists(athleticEvent.Items, unit => Utility.EqualValues(unit.KYOGINO, values["競技コード"]))
						&& (
							Utility.ConvertToInt32(values["サブNO"]) == 0 ||
							Array.Exists(athleticEventMaster.Items, unit => Utility.EqualValues(unit.SYUMOKUNO, values["サブNO"]))
						);
					// A row is valid only if its event code appears among this competition's
					// events. Its sub number must either be 0, meaning no sub event, or match a
					// SYUMOKUNO in the master list.
					if (valid == false)
					{
						CSVDataAccess.ReportNotice("{0}： {1}行目の競技コード、あるいはサブNOはマスタに存在しません。", DataFormatter.GetDataDefinitionOf(kind).Title, (rowCount + 1));
						completed = false;
						continue;
					}

					// 通過記録を数値に変換。変換できない行は読み飛ばす。
					decimal? passingRecord;
					try
					{
						// An empty passing record is stored as 0, not as null.
						if (string.IsNullOrEmpty(values["通過記録"]) == true)
						{
							passingRecord = new decimal(0);
						}
						else
						{
							// A non-empty value is converted according to the row's event code,
							// using the master data reloaded before the loop. A conversion
							// exception skips the row.
							passingRecord = RecordAdapter.ConvertToDecimal(values["通過記録"], CodeCategory.EventCode, values["競技コード"]);
						}
					}
					catch (Exception ex)
					{
						CSVDataAccess.ReportNotice("{0}： {1}行目。{2}", DataFormatter.GetDataDefinitionOf(kind).Title, (rowCount + 1), ex.Message);
						completed = false;
						continue;
					}

					// データベースに登録する情報を紐付け。
					try
					{
						// Roll-call state, event state, host and the other flag fields are not
						// read from the file; they are set to the "Default" codes from
						// GenericCodeMap or to an empty string. Integer columns go through
						// Utility.ConvertToInt32.
						DataAccessClient.Evaluate
						(
							new SQL_INSf111(new SQL_INSf111Parameters())
							{
								Parameters =
								{
									TAIKAINO = competitionNo,
									KYOGINO = Utility.ConvertToInt32(values["競技コード"]),
									SUBNO = Utility.ConvertToInt32(values["サブNO"]),
									ROUNDNO = Utility.ConvertToInt32(values["ラウンドNO"]),
									ROUNDMEI = values["ラウンド名"],
									KUMISUU = Utility.ConvertToInt32(values["組数"]),
									KUMINONINZUU = Utility.ConvertToInt32(values["組の人数"]),
									HIDUKE = values["競技日付"],
									KAISI = start,
									SYOSYU = assembly,
									TYAKUDORI = Utility.ConvertToInt32(values["着取"]),
									PLUS = Utility.ConvertToInt32(values["α"]),
									BASYO = values["競技場所"],
									TUKAKIROKU = passingRecord,
									KUMIWAKEFLG = Utility.ConvertToInt32(values["組分FLG"]),
									ROLLCALLFLG = GenericCodeMap.GroupOf("RollCallState").GetValue("Default").Code,
									KYOGIFLG = GenericCodeMap.GroupOf("EventState").GetValue("Default").Code,
									HOST = string.Empty,
									KAISILANE = values["開始レーン"],
									LANESUU = Utility.ConvertToInt32(values["レーン数"])
								}
							}
						);
					}
					catch (Exception ex)
					{
						// A failed insert marks the file as failed, but the loop moves on to the
						// next row.
						CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}", DataFormatter.GetDataDefinitionOf(kind).Title, (rowCount + 1), ex.Message);
						completed = false;
					}
				}
			}
			// An empty file, or one with only a title line, reads no rows and returns true.
			return completed;
		}

		/// <summary>
		/// 番組編成情報（組別）をファイルから入力します。
		/// </summary>
		/// <param name="kind">情報の種類</param> 
		/// <param name="inputPath">入力元のパス</param>
		/// <param name="competitionNo">競技会NO</param>
		/// <param name="athleticEventMaster">CODEマスタエラー用</param>
		/// <param name="athleticEvent">参加競技エラー用</param>
		/// <returns>入力された場合は true。それ以外は false。</returns>
		private static bool InputGroup(DataKind kind, string inputPath, int competitionNo, SQL_SELf101 athleticEventMaster, SQL_SELf109 athleticEvent)
		{
			// The group reader follows the same flow as InputRound, but it has no passing-record
			// conversion and it does not reload the record master data.
			bool completed = true;

			using (StreamReader reader = new StreamReader(File.Open(inputPath, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding("shift-jis")))
			{
				CSVDataAccess.TotalProgress = (int)reader.BaseStream.Length;

				// コーディング規約をおくにしろ、ここではタイトル行を無視する。
				reader.ReadLine();

				for (int rowCount = 1; reader.EndOfStream == false; rowCount += 1)
				{
					string target = reader.ReadLine();

					// 空行やコメント行を無視する。
					if (string.IsNullOrEmpty(target) == true || target.StartsWith("#") == true)
					{
						continue;
					}
					else
					{
						CSVDataAccess.ReportProgressRolling(Encoding.UTF8.GetByteCount(target));
					}

					// フォーマットチェック。
					var values = DataFormatter.Parse(kind, target);
					if (values.Count == 0)
					{
						CSVDataAccess.ReportNotice("{0}： {1}行目はフォーマットが正しくありません。", DataFormatter.GetDataDefinitionOf(kind).Title, (rowCount + 1));
						completed = false;
						continue;
					}

					// 時間形式の正当性を確認。
					string start = values["競技開始時間"];
					string assembly = values["競技招集時間"];
					// Start and assembly times use the same four-digit rule as rounds, checked
					// through AdjustTime.
					if (AdjustTime(ref start) == false || AdjustTime(ref assembly) == false)
					{
						CSVDataAccess.ReportNotice("{0}： {1}行目に誤った日時の値が存在します。", DataFormatter.GetDataDefinitionOf(kind).Title, (rowCount + 1));
						completed = false;
						continue;
					}

					// 入力フェイズの競技コード値と、登録されているマスタ値を比較し、不正なものは捌く。
					bool valid = Array.Exists(athleticEvent.Items, unit => Utility.EqualValues(unit.KYOGINO, values["競技コード"]))
						&& (
							Utility.ConvertToInt32(values["サブNO"]) == 0 ||
							Array.Exists(athleticEventMaster.Items, unit => Utility.EqualValues(unit.SYUMOKUNO, values["サブNO"]))
						);
					if (valid == false)
					{
						CSVDataAccess.ReportNotice("{0}： {1}行目の競技コード、あるいはサブNOはマスタに存在しません。", DataFormatter.GetDataDefinitionOf(kind).Title, (rowCount + 1));
						completed = false;
						continue;
					}

					// データベースに登録する情報を紐付け。
					try
					{
						// STARTTIME is converted to a decimal. LAPFLG and KINOUFLG, along with the
						// roll-call and event flags, come from the "Default" codes rather than
						// from the file.
						DataAccessClient.Evaluate
						(
							new SQL_INSf112(new SQL_INSf112Parameters())
							{
								Parameters =
								{
									TAIKAINO = competitionNo,
									KYOGINO = Utility.ConvertToInt32(values["競技コード"]),
									SUBNO = Utility.ConvertToInt32(values["サブNO"]),
									ROUNDNO = Utility.ConvertToInt32(values["ラウンドNO"]),
									KUMINO = Utility.ConvertToInt32(values["組NO"]),
									KAISI = start,
									SYOSYU = assembly,
									BASYO = values["競技場所"],
									ROLLCALLFLG = GenericCodeMap.GroupOf("RollCallState").GetValue("Default").Code,
									KYOGIFLG = GenericCodeMap.GroupOf("EventState").GetValue("Default").Code,
									HOST = string.Empty,
									STARTTIME = Utility.ConvertToDecimal(values["スタート時刻"]),
									LAPFLG = GenericCodeMap.GroupOf("LapState").GetValue("Default").Code,
									KINOUFLG = GenericCodeMap.GroupOf("FunctionUseCode").GetValue("Default").Code
								}
							}
						);
					}
					catch (Exception ex)
					{
						CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}", DataFormatter.GetDataDefinitionOf(kind).Title, (rowCount + 1), ex.Message);
						completed = false;
					}
				}
			}
			return completed;
		}

		/// <summary>
		/// 番組編成情報（レーン別）をファイルから入力します。
		/// </summary>
		/// <param name="kind">情報の種類</param> 
		/// <param name="inputPath">入力元のパス</param>
		/// <param name="competitionNo">競技会NO</param>
		/// <param name="athleticEventMaster">CODEマスタエラー用</param>
		/// <param name="athleticEvent">参加競技エラー用</param>
		/// <param name="athletes">参加選手エラー用</param>
		/// <returns>入力された場合は true。それ以外は false。</returns>
		private static bool InputLane(DataKind kind, string inputPath, int competitionNo, SQL_SELf101 athleticEventMaster, SQL_SELf109 athleticEvent, SQL_SELf113 athletes)
		{
			// The lane reader has no time columns, so the only checks before the insert are the
			// format check and the master check.
			bool completed = true;

			using (StreamReader reader = new StreamReader(File.Open(inputPath, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding("shift-jis")))
			{
				CSVDataAccess.TotalProgress = (int)reader.BaseStream.Length;

				// コーディング規約をおくにしろ、ここではタイトル行を無視する。
				reader.ReadLine();

				for (int rowCount = 1; reader.EndOfStream == false; rowCount += 1)
				{
					string target = reader.ReadLine();

					// 空行やコメント行を無視する。
					if (string.IsNullOrEmpty(target) == true || target.StartsWith("#") == true)
					{
						continue;
					}
					else
					{
						CSVDataAccess.ReportProgressRolling(Encoding.UTF8.GetByteCount(target));
					}

					// フォーマットチェック。
					var values = DataFormatter.Parse(kind, target);
					if (values.Count == 0)
					{
						CSVDataAccess.ReportNotice("{0}： {1}行目はフォーマットが正しくありません。", DataFormatter.GetDataDefinitionOf(kind).Title, (rowCount + 1));
						completed = false;
						continue;
					}

					// 入力フェイズの競技コード値と、登録されているマスタ値を比較し、不正なものは捌く。
					bool valid = Array.Exists(athleticEvent.Items, unit => Utility.EqualValues(unit.KYOGINO, values["競技コード"]))
						&& (
							Utility.ConvertToInt32(values["サブNO"]) == 0 ||
							Array.Exists(athleticEventMaster.Items, unit => Utility.EqualValues(unit.SYUMOKUNO, values["サブNO"]))
						) &&
						Array.Exists(athletes.Items, unit => Utility.EqualValues(unit.KYOGISYANO, values["競技者コード"]));
					// Besides the event code and sub number, the athlete code must match a
					// KYOGISYANO among this competition's athletes. A failure in any of the three
					// gives the same notice.
					if (valid == false)
					{
						CSVDataAccess.ReportNotice("{0}： {1}行目の競技コード、競技者コード、あるいはサブNOはマスタに存在しません。", DataFormatter.GetDataDefinitionOf(kind).Title, (rowCount + 1));
						completed = false;
						continue;
					}

					// データベースに登録する情報を紐付け。
					try
					{
						// The lane, attendance and athlete values are stored as integers converted
						// from the row's text.
						DataAccessClient.Evaluate
						(
							new SQL_INSf114(new SQL_INSf114Parameters())
							{
								Parameters =
								{
									TAIKAINO = competitionNo,
									KYOGINO = Utility.ConvertToInt32(values["競技コード"]),
									SUBNO = Utility.ConvertToInt32(values["サブNO"]),
									ROUNDNO = Utility.ConvertToInt32(values["ラウンドNO"]),
									KUMINO = Utility.ConvertToInt32(values["組NO"]),
									LANE = Utility.ConvertToInt32(values["レーン"]),
									SYUKKETU = Utility.ConvertToInt32(values["出欠"]),
									KYOGISYANO = Utility.ConvertToInt32(values["競技者コード"])
								}
							}
						);
					}
					catch (Exception ex)
					{
						CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}", DataFormatter.GetDataDefinitionOf(kind).Title, (rowCount + 1), ex.Message);
						completed = false;
					}
				}
			}
			return completed;
		}

		/// <summary>
		/// 番組編成情報（走順別）をファイルから入力します。
		/// </summary>
		/// <param name="kind">情報の種類</param> 
		/// <param name="inputPath">入力元のパス</param>
		/// <param name="competitionNo">競技会NO</param>
		/// <param name="athleticEventMaster">CODEマスタエラー用</param>
		/// <param name="athleticEvent">参加競技エラー用</param>
		/// <param name="athletes">参加選手エラー用</param>
		/// <returns>入力された場合は true。それ以外は false。</returns>
		private static bool InputOrder(DataKind kind, string inputPath, int competitionNo, SQL_SELf101 athleticEventMaster, SQL_SELf109 athleticEvent, SQL_SELf113 athletes)
		{
			// The order reader mirrors InputLane, including the athlete check, but it stores a
			// running order (SOUJUN) instead of attendance.
			bool completed = true;

			using (StreamReader reader = new StreamReader(File.Open(inputPath, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding("shift-jis")))
			{
				CSVDataAccess.TotalProgress = (int)reader.BaseStream.Length;

				// コーディング規約をおくにしろ、ここではタイトル行を無視する。
				reader.ReadLine();

				for (int rowCount = 1; reader.EndOfStream == false; rowCount += 1)
				{
					string target = reader.ReadLine();

					// 空行やコメント行を無視する。
					if (string.IsNullOrEmpty(target) == true || target.StartsWith("#") == true)
					{
						continue;
					}
					else
					{
						CSVDataAccess.ReportProgressRolling(Encoding.UTF8.GetByteCount(target));
					}

					// フォーマットチェック。
					var values = DataFormatter.Parse(kind, target);
					if (values.Count == 0)
					{
						CSVDataAccess.ReportNotice("{0}： {1}行目はフォーマットが正しくありません。", DataFormatter.GetDataDefinitionOf(kind).Title, (rowCount + 1));
						completed = false;
						continue;
					}

					// 入力フェイズの競技コード値と、登録されているマスタ値を比較し、不正なものは捌く。
					bool valid = Array.Exists(athleticEvent.Items, unit => Utility.EqualValues(unit.KYOGINO, values["競技コード"]))
						&& (
							Utility.ConvertToInt32(values["サブNO"]) == 0 ||
							Array.Exists(athleticEventMaster.Items, unit => Utility.EqualValues(unit.SYUMOKUNO, values["サブNO"]))
						) &&
						Array.Exists(athletes.Items, unit => Utility.EqualValues(unit.KYOGISYANO, values["競技者コード"]));
					// The same three-part master check as for lanes applies here.
					if (valid == false)
					{
						CSVDataAccess.ReportNotice("{0}： {1}行目の競技コード、競技者コード、あるいはサブNOはマスタに存在しません。", DataFormatter.GetDataDefinitionOf(kind).Title, (rowCount + 1));
						completed = false;
						continue;
					}

					// データベースに登録する情報を紐付け。
					try
					{
						// Rows go to a different insert query than lane rows. Each carries the
						// lane, the running order and the athlete code.
						DataAccessClient.Evaluate
						(
							new SQL_INSf113(new SQL_INSf113Parameters())
							{
								Parameters =
								{
									TAIKAINO = competitionNo,
									KYOGINO = Utility.ConvertToInt32(values["競技コード"]),
									SUBNO = Utility.ConvertToInt32(values["サブNO"]),
									ROUNDNO = Utility.ConvertToInt32(values["ラウンドNO"]),
									KUMINO = Utility.ConvertToInt32(values["組NO"]),
									LANE = Utility.ConvertToInt32(values["レーン"]),
									SOUJUN = Utility.ConvertToInt32(values["走順"]),
									KYOGISYANO = Utility.ConvertToInt32(values["競技者コード"])
								}
							}
						);
					}
					catch (Exception ex)
					{
						CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}", DataFormatter.GetDataDefinitionOf(kind).Title, (rowCount + 1), ex.Message);
						completed = false;
					}
				}
			}
			return completed;
		}


		/// <summary>
		/// 競技会の存在を確認。
		/// </summary>
		/// <param name="competitionNo">競技会番号</param>
		private static void AssertCompetition(int competitionNo)
		{
			// Called before any deletion, so an unknown competition number throws and leaves the
			// stored data unchanged.
			SQL_SELf10f target = new SQL_SELf10f(new SQL_SELf10fParameters());
			target.Parameters.TAIKAINO = competitionNo;
			DataAccessClient.Evaluate(target);
			if (target.Items.Length == 0)
			{
				// A plain Exception is thrown to the caller of InputProgramData; it is not caught
				// in this class.
				throw new Exception(string.Format("指定された競技会No【{0}】の競技会情報は存在しません。", competitionNo));
			}
		}

		/// <summary>
		/// 00～23:59のうちの書式を見て誤りがあるか調べます。
		/// </summary>
		/// <param name="value">文字列の数値</param> 
		/// <returns>問題なし。true。それ以外。false。</returns>
		private static bool AdjustTime(ref string value)
		{
			// More than four characters is rejected outright, so "09:30" fails because of its
			// colon-induced length.
			if (value.Length > 4)
			{
				return false;
			}
			if (value.Length < 4)
			{
				// Shorter values are zero-padded on the left. "930" becomes "0930", "5" becomes
				// "0005" (00:05), and an empty string becomes "0000". The padded value goes back
				// to the caller through ref.
				value = value.PadLeft(4, '0');
			}

			DateTime date;
			// The "HHmm" pattern accepts hours 00 to 23 and minutes 00 to 59. For example, "2400"
			// and "1260" fail, and "2359" passes. A null provider means the current culture is
			// used.
			return DateTime.TryParseExact(value, "HHmm", null, System.Globalization.DateTimeStyles.None, out date);
		}
		#endregion
	}
}
