/*
 * Exports and imports a competition's master data as Shift-JIS CSV files: athletic events,
 * belongings, successive records with their lap and mixed-event companion files, athletes with
 * their entry events, and teams. Each export runs one query keyed by the competition number. It
 * writes the data definition's header line, then one comma-joined line per row, turning ":" into
 * "." in record cells. Each import that goes ahead first checks that the competition exists and
 * loads its lookup masters once. It then skips the header, blank lines and "#" lines, and checks
 * every other line, reporting most problems through CSVDataAccess.ReportNotice and moving on.
 * Valid lines are stored by trying an insert and falling back to an update, and the team import
 * first groups every line into teams, then writes each team in its own transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using CodeMap = MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using RecordAdapter = MiteVio.DRADEBEX.UtilityEfml.Competition.RecordAdapterForPrint;

namespace MiteVio.DRADEBEX.ClientUtilities.CSV {

	/// <summary>
	/// Static entry points take a ContextData carrying the data kind, the competition number and
	/// the chosen paths; only Paths[0] is ever read. The private helpers receive paths and numbers
	/// already derived by the public methods.
	/// </summary>
	internal static class CompetitionManagement {
		#region constants

		#region 「競技（標準記録）CSV出力処理」列数
		/// <summary>
		/// Zero-based positions, in the extracted cell array of an event export row, of the A and B
		/// standard-record cells; they are used as indexes, not counts. For example, a row whose
		/// cell 7 holds "10:30.00" is written out as "10.30.00".
		/// </summary>
		private const int CS_KYOUGI_CSV_HYOUJYUN_KIROKU_KB_A = 7;
		private const int CS_KYOUGI_CSV_HYOUJYUN_KIROKU_KB_B = 8;
		#endregion
		#region 「歴代記録CSV出力処理」列数
		/// <summary>
		/// Index of the record cell in each main successive-record export row. It and the lap and
		/// mixed constants below share the value 3 but belong to three different queries, so each
		/// can change on its own.
		/// </summary>
		private const int CS_REKIDAI_CSV_KIROKU_KB = 3;
		#endregion
		#region 「歴代記録（ラップタイム）CSV出力処理」列数
		private const int CS_REKIDAI_RAP_CSV_KIROKU_KB = 3;
		#endregion
		#region 「歴代記録（混成競技）CSV出力処理」列数
		private const int CS_REKIDAI_KONSEI_CSV_KIROKU_KB = 3;
		#endregion
		#region 「チームCSV出力処理」列数
		/// <summary>
		/// Index of the personal-record cell in each team export row.
		/// </summary>
		private const int CS_TEAM_CSV_JIKO_KIROKU_KB = 10;
		#endregion

		#endregion constants

		#region enumerations

		/// <summary>
		/// Outcome of looking up a number in the athlete list returned by SQL_SELf113: no row, a
		/// row whose KYOGISYAFLG is 1 (a team), or a matching row with any other flag (an
		/// individual athlete). The athlete import rejects numbers already used by teams, and the
		/// team import rejects numbers already used by athletes.
		/// </summary>
		private enum AthleteDataMatchingResult {
			NotFound,
			DataAsTeam,
			DataAsAthlete,
		}

		#endregion

		#region output methods

		/// <summary>
		/// Writes the competition's athletic events to Paths[0]. The progress total is set to the
		/// row count and one step is reported per row, so progress reaches its total exactly when
		/// the last row is written.
		/// </summary>
		internal static void OutputAthleticEvent(ContextData ctdParamOutputData) {
			DataKind enmDataKind = ctdParamOutputData.Kind;
			string strOutputPath = ctdParamOutputData.Paths[0];
			int intTaikaiNo = ctdParamOutputData.CompetitionNo;
			SQL_SELf109 slfAthleticEventInfo = new SQL_SELf109(new SQL_SELf109Parameters());
			//引数取込
			slfAthleticEventInfo.Parameters.TAIKAINO = intTaikaiNo;
			DataAccessClient.Evaluate(slfAthleticEventInfo);
			DataTable dtbAthleticEventInfo = slfAthleticEventInfo.ResultSet.Tables[0];
			CSVDataAccess.TotalProgress = dtbAthleticEventInfo.Rows.Count;
			// FileMode.Create truncates any existing file at the path. The writer encodes in
			// Shift-JIS, the same encoding the import methods use when they read files back.
			using (StreamWriter swrCsvFile =
				new StreamWriter(
					File.Open(strOutputPath, FileMode.Create, FileAccess.Write),
					Encoding.GetEncoding("shift-jis")
				)) {
				// The header text comes from the data definition of the requested kind, so the
				// column order of the query result has to match that definition for the file to
				// re-import.
				swrCsvFile.WriteLine(DataFormatter.GetDataDefinitionOf(enmDataKind).Format);
				RecordAdapter.ReloadMasterData();
				foreach (DataRow dtrRow in dtbAthleticEventInfo.Rows) {
					CSVDataAccess.ReportProgress();
					// Every column of the row becomes one string. Only the A and B standard
					// records at indexes 7 and 8 are then rewritten in place; all other cells go
					// out unchanged.
					string[] aryCellValues = Utility.ExtractColumnDataOfRow(dtrRow, dtrRow.Table.Columns);

					// Blank cells are left alone. Every colon is replaced, not only the first, so
					// "1:02:35" becomes "1.02.35".
					if (!string.IsNullOrEmpty(aryCellValues[CS_KYOUGI_CSV_HYOUJYUN_KIROKU_KB_A])) {
						aryCellValues[CS_KYOUGI_CSV_HYOUJYUN_KIROKU_KB_A] = aryCellValues[CS_KYOUGI_CSV_HYOUJYUN_KIROKU_KB_A].Replace(":", ".");
					}

					if (!string.IsNullOrEmpty(aryCellValues[CS_KYOUGI_CSV_HYOUJYUN_KIROKU_KB_B])) {
						aryCellValues[CS_KYOUGI_CSV_HYOUJYUN_KIROKU_KB_B] = aryCellValues[CS_KYOUGI_CSV_HYOUJYUN_KIROKU_KB_B].Replace(":", ".");
					}

					// Cells are joined with commas as they are, so each line has exactly as many
					// cells as the query has columns.
					swrCsvFile.WriteLine(string.Join(",", aryCellValues));
				}
			}
		}

		/// <summary>
		/// Exports the competition's belongings by passing the single result table to the shared
		/// simple-style writer, with no per-cell rewriting and no progress handling here.
		/// </summary>
		internal static void OutputBelonging(ContextData ctdParamOutputData) {
            SQL_SELf10a slfBelongingInfo = new SQL_SELf10a(new SQL_SELf10aParameters());
			//引数取込
            slfBelongingInfo.Parameters.TAIKAINO = ctdParamOutputData.CompetitionNo;
            DataAccessClient.Evaluate(slfBelongingInfo);
			Utility.OutputAsSimpleStyle(ctdParamOutputData.Kind, ctdParamOutputData.Paths[0], slfBelongingInfo.ResultSet.Tables[0]);
		}

		/// <summary>
		/// Exports three sibling files named after the chosen path with its extension dropped. For
		/// example, "C:\out\meet.csv" gives "C:\out\meet_REKIDAI.csv",
		/// "C:\out\meet_REKIDAI_LAP.csv" and "C:\out\meet_REKIDAI_KONSEI.csv". The main file is
		/// written here and the other two by the private helpers, after which an information
		/// message lists the three file names. InputSuccessiveRecord strips these suffixes again,
		/// so it can find all three files from whichever one is picked.
		/// </summary>
		internal static void OutputSuccessiveRecord(ContextData ctdParamOutputData) {
			int intTaikaiNo = ctdParamOutputData.CompetitionNo;
			string strOutputPath = ctdParamOutputData.Paths[0];
			string strCsvFileName = Path.Combine(Path.GetDirectoryName(strOutputPath), Path.GetFileNameWithoutExtension(strOutputPath));
			string strSuccessiveRecordPath = strCsvFileName + "_REKIDAI.csv";
			string strSuccessiveLapRecordPath = strCsvFileName + "_REKIDAI_LAP.csv";
			string strSuccessiveMixedRecordPath = strCsvFileName + "_REKIDAI_KONSEI.csv";
			SQL_SELf10b slfSuccessiveRecordInfo = new SQL_SELf10b(new SQL_SELf10bParameters());
			//引数取込
			slfSuccessiveRecordInfo.Parameters.TAIKAINO = intTaikaiNo;
			DataAccessClient.Evaluate(slfSuccessiveRecordInfo);
			DataTable dtbSuccessiveRecordInfo = slfSuccessiveRecordInfo.ResultSet.Tables[0];
			// This progress total covers only the main file's rows; each helper later resets it to
			// its own row count.
			CSVDataAccess.TotalProgress = dtbSuccessiveRecordInfo.Rows.Count;
			using (StreamWriter swrCsvFile =
				new StreamWriter(
					File.Open(strSuccessiveRecordPath, FileMode.Create, FileAccess.Write),
					Encoding.GetEncoding("shift-jis")
				)) {
				swrCsvFile.WriteLine(DataFormatter.GetDataDefinitionOf(DataKind.SuccessiveRecord).Format);
				RecordAdapter.ReloadMasterData();
				foreach (DataRow dtrRow in dtbSuccessiveRecordInfo.Rows) {
					CSVDataAccess.ReportProgress();
					string[] aryCellValues = Utility.ExtractColumnDataOfRow(dtrRow, dtrRow.Table.Columns);

					// Only the record cell at index 3 is rewritten, for example "2:10:05" becomes
					// "2.10.05".
					if (!string.IsNullOrEmpty(aryCellValues[CS_REKIDAI_CSV_KIROKU_KB])) {
						aryCellValues[CS_REKIDAI_CSV_KIROKU_KB] = aryCellValues[CS_REKIDAI_CSV_KIROKU_KB].Replace(":", ".");
					}

					swrCsvFile.WriteLine(string.Join(",", aryCellValues));
				}
			}
			//歴代記録(ラップタイム)ファイル出力
			if (!string.IsNullOrEmpty(strSuccessiveLapRecordPath)) {
				// The lap file is written only after the main file's writer has been disposed at
				// the end of its using block, and the mixed file follows the lap file.
				OutputSuccessiveLapRecord(strSuccessiveLapRecordPath, intTaikaiNo);
			}
			//歴代記録(混成競技)ファイル出力
			if (!string.IsNullOrEmpty(strSuccessiveMixedRecordPath)) {
				OutputSuccessiveMixedRecord(strSuccessiveMixedRecordPath, intTaikaiNo);
			}
			// メッセージ表示
			PrimaryGears.ShowInformation(string.Empty,
				string.Format("以下のファイルを出力しました。\r\n\r\n  {0}\r\n  {1}\r\n  {2}",
				Path.GetFileName(strSuccessiveRecordPath),
				Path.GetFileName(strSuccessiveLapRecordPath),
				Path.GetFileName(strSuccessiveMixedRecordPath)));
		}

		/// <summary>
		/// Writes the lap-time file for the competition's successive records in the same shape as
		/// the main file. It writes the SuccessiveLapRecord header, then one line per row with the
		/// record cell at index 3 changed from ":" to ".". The output path arrives already derived
		/// from the user's chosen path.
		/// </summary>
		private static void OutputSuccessiveLapRecord(string strParamOutputPath, int intParamTaikaiNo) {
			SQL_SELf10c slfSuccessiveRecordInfo = new SQL_SELf10c(new SQL_SELf10cParameters());
			//引数取込
			slfSuccessiveRecordInfo.Parameters.TAIKAINO = intParamTaikaiNo;
			DataAccessClient.Evaluate(slfSuccessiveRecordInfo);
			DataTable dtbSuccessiveRecordInfo = slfSuccessiveRecordInfo.ResultSet.Tables[0];
			CSVDataAccess.TotalProgress = dtbSuccessiveRecordInfo.Rows.Count;
			using (StreamWriter swrCsvFile =
				new StreamWriter(
					File.Open(strParamOutputPath, FileMode.Create, FileAccess.Write),
					Encoding.GetEncoding("shift-jis")
				)) {
				swrCsvFile.WriteLine(DataFormatter.GetDataDefinitionOf(DataKind.SuccessiveLapRecord).Format);
				RecordAdapter.ReloadMasterData();
				foreach (DataRow dtrRow in dtbSuccessiveRecordInfo.Rows) {
					CSVDataAccess.ReportProgress();
					string[] aryCellValues = Utility.ExtractColumnDataOfRow(dtrRow, dtrRow.Table.Columns);

					if (!string.IsNullOrEmpty(aryCellValues[CS_REKIDAI_RAP_CSV_KIROKU_KB])) {
						aryCellValues[CS_REKIDAI_RAP_CSV_KIROKU_KB] = aryCellValues[CS_REKIDAI_RAP_CSV_KIROKU_KB].Replace(":", ".");
					}

					swrCsvFile.WriteLine(string.Join(",", aryCellValues));
				}
			}
		}

		/// <summary>
		/// Writes the mixed-event successive-record file. It mirrors the lap helper, but uses its
		/// own query, the SuccessiveMixedRecord header and the index constant for mixed records,
		/// which is also 3.
		/// </summary>
		private static void OutputSuccessiveMixedRecord(string strParamOutputPath, int intParamTaikaiNo) {
			SQL_SELf128 slfSuccessiveRecordInfo = new SQL_SELf128(new SQL_SELf128Parameters());
			//引数取込
			slfSuccessiveRecordInfo.Parameters.TAIKAINO = intParamTaikaiNo;
			DataAccessClient.Evaluate(slfSuccessiveRecordInfo);
			DataTable dtbSuccessiveRecordInfo = slfSuccessiveRecordInfo.ResultSet.Tables[0];
			CSVDataAccess.TotalProgress = dtbSuccessiveRecordInfo.Rows.Count;
			using (StreamWriter swrCsvFile =
				new StreamWriter(
					File.Open(strParamOutputPath, FileMode.Create, FileAccess.Write),
					Encoding.GetEncoding("shift-jis")
				)) {
				swrCsvFile.WriteLine(DataFormatter.GetDataDefinitionOf(DataKind.SuccessiveMixedRecord).Format);
				RecordAdapter.ReloadMasterData();
				foreach (DataRow dtrRow in dtbSuccessiveRecordInfo.Rows) {
					CSVDataAccess.ReportProgress();
					string[] aryCellValues = Utility.ExtractColumnDataOfRow(dtrRow, dtrRow.Table.Columns);

					if (!string.IsNullOrEmpty(aryCellValues[CS_REKIDAI_KONSEI_CSV_KIROKU_KB])) {
						aryCellValues[CS_REKIDAI_KONSEI_CSV_KIROKU_KB] = aryCellValues[CS_REKIDAI_KONSEI_CSV_KIROKU_KB].Replace(":", ".");
					}
					swrCsvFile.WriteLine(string.Join(",", aryCellValues));
				}
			}
		}

		/// <summary>
		/// Writes one line per athlete: the athlete's own columns followed by four cells for each
		/// entry event the per-athlete query returns. The header names five entry groups, which is
		/// 20 cells. An athlete with two entries therefore gets 8 entry cells on its line, and the
		/// line length follows the number of entries actually found.
		/// </summary>
		internal static void OutputAthletes(ContextData ctdParamOutputData) {
			int intTaikaiNo = ctdParamOutputData.CompetitionNo;
			string strOutputPath = ctdParamOutputData.Paths[0];
			SQL_SELf10d slfAthleteInfo = new SQL_SELf10d(new SQL_SELf10dParameters());
			//引数取込
			slfAthleteInfo.Parameters.TAIKAINO = intTaikaiNo;
			// KYOGISYAFLG is passed as 0, the same value InputAthletes stores for individual
			// athletes; InputTeam stores 1 for teams.
			slfAthleteInfo.Parameters.KYOGISYAFLG = 0;
			DataAccessClient.Evaluate(slfAthleteInfo);
			CSVDataAccess.TotalProgress = slfAthleteInfo.ResultSet.Tables[0].Rows.Count;
			using (StreamWriter swrCsvFile =
				new StreamWriter(
					File.Open(strOutputPath, FileMode.Create, FileAccess.Write),
					Encoding.GetEncoding("shift-jis")
				)) {
				swrCsvFile.WriteLine(DataFormatter.GetDataDefinitionOf(DataKind.Athletes).Format +
					",参加競技-競技コード1,参加競技-自己記録1,参加競技-オープン参加FLG1,参加競技-記録FLG1" +
					",参加競技-競技コード2,参加競技-自己記録2,参加競技-オープン参加FLG2,参加競技-記録FLG2" +
					",参加競技-競技コード3,参加競技-自己記録3,参加競技-オープン参加FLG3,参加競技-記録FLG3" +
					",参加競技-競技コード4,参加競技-自己記録4,参加競技-オープン参加FLG4,参加競技-記録FLG4" +
					",参加競技-競技コード5,参加競技-自己記録5,参加競技-オープン参加FLG5,参加競技-記録FLG5"
				);
				// A second query runs for every athlete row, so N athletes cause N + 1 queries in
				// total.
				foreach (DataRow dtr2 in slfAthleteInfo.ResultSet.Tables[0].Rows) {
					CSVDataAccess.ReportProgress();
					SQL_SELf10e slfEntryEventInfo = new SQL_SELf10e(new SQL_SELf10eParameters());
					//引数取込
					slfEntryEventInfo.Parameters.TAIKAINO = intTaikaiNo;
					slfEntryEventInfo.Parameters.KYOGISYANO = Convert.ToInt32(dtr2["KYOGISYANO"]);
					DataAccessClient.Evaluate(slfEntryEventInfo);
					StringBuilder stbCsvFileLineText = new StringBuilder(
						string.Join(",", Utility.ExtractColumnDataOfRow(dtr2, dtr2.Table.Columns)));
					// Entry cells follow the order of the query's rows. Each group holds four
					// cells: the event number; the personal record converted to display text for
					// that event, with colons then turned into dots; the open flag; and the record
					// flag. The number and both flags pass through ReviseValue.
					foreach (SQL_SELf10eUnit targetUnit in slfEntryEventInfo) {
						stbCsvFileLineText.AppendFormat(",{0},{1},{2},{3}",
							Utility.ReviseValue(targetUnit.KYOGINO),
							RecordAdapter.ConvertToString(targetUnit.KIROKU, CodeCategory.EventCode, targetUnit.KYOGINO).Replace(":", "."),
							Utility.ReviseValue(targetUnit.OPENFLG),
							Utility.ReviseValue(targetUnit.KIROKUFLG));
					}
					swrCsvFile.WriteLine(stbCsvFileLineText.ToString());
				}
			}
		}

		/// <summary>
		/// Exports team rows, but for each team only the rows that carry the first event number
		/// seen for that team. intTeamNoForCheck starts at -1, so the first row starts a new team
		/// unless its team number is -1. The same counter indexes both the typed Items and the
		/// DataTable rows, which relies on both holding the same rows in the same order.
		/// </summary>
		internal static void OutputTeam(ContextData ctdParamOutputData) {
			DataKind enmDataKind = ctdParamOutputData.Kind;
			int intTeamNoForCheck = -1;
			int intKyougiNo = -1;
			int intTaikaiNo = ctdParamOutputData.CompetitionNo;
			string strOutputPath = ctdParamOutputData.Paths[0];
			SQL_SELf111 slfTeamInfo = new SQL_SELf111(new SQL_SELf111Parameters());
			//引数取込
			slfTeamInfo.Parameters.TAIKAINO = intTaikaiNo;
			DataAccessClient.Evaluate(slfTeamInfo);
			DataTable dtbAthleticEventInfo = slfTeamInfo.ResultSet.Tables[0];
			CSVDataAccess.TotalProgress = dtbAthleticEventInfo.Rows.Count;
			using (StreamWriter swrCsvFile =
				new StreamWriter(
					File.Open(strOutputPath, FileMode.Create, FileAccess.Write),
					Encoding.GetEncoding("shift-jis")
				)) {
				swrCsvFile.WriteLine(DataFormatter.GetDataDefinitionOf(enmDataKind).Format);
				for (int intCounter = 0; intCounter < slfTeamInfo.Items.Length; intCounter++) {
					CSVDataAccess.ReportProgress();
					// A team change is detected only by comparing with the previous row, so rows
					// have to arrive grouped by team. Trace for (T1,E5), (T1,E5), (T1,E7),
					// (T2,E3): rows 1, 2 and 4 are written, and row 3 is skipped because E7 is not
					// T1's first event.
					if (slfTeamInfo[intCounter].TEAMNO != intTeamNoForCheck) {
						intTeamNoForCheck = slfTeamInfo[intCounter].TEAMNO;
						intKyougiNo = slfTeamInfo[intCounter].KYOGINO;
					}
					if (slfTeamInfo[intCounter].KYOGINO == intKyougiNo) {
						string[] aryCellValues = Utility.ExtractColumnDataOfRow(dtbAthleticEventInfo.Rows[intCounter], dtbAthleticEventInfo.Columns);
						// The personal-record cell at index 10 gets the same ":" to "." rewrite as
						// the other exports.
						if (!string.IsNullOrEmpty(aryCellValues[CS_TEAM_CSV_JIKO_KIROKU_KB])) {
							aryCellValues[CS_TEAM_CSV_JIKO_KIROKU_KB] = aryCellValues[CS_TEAM_CSV_JIKO_KIROKU_KB].Replace(":", ".");
						}
						swrCsvFile.WriteLine(string.Join(",", aryCellValues));
					}
				}
			}
		}

		#endregion output methods

		#region input methods

		/// <summary>
		/// Imports athletic events from Paths[0] into the competition, one insert-or-update per
		/// valid line, all inside one transaction scope opened before the loop. Each line is
		/// checked in order: definition parse, sex code, event and class codes against the masters,
		/// then conversion of standard records A and B. The first check that fails reports a notice
		/// and skips the line.
		/// </summary>
		internal static void InputAthleticEvent(ContextData ctdParamInsTargetData) {
			DataKind enmDataKind = ctdParamInsTargetData.Kind;
			int intTaikaiNo = ctdParamInsTargetData.CompetitionNo;
			string strInputPath = ctdParamInsTargetData.Paths[0];
			//競技会存在チェック処理
			AssertCompetition(intTaikaiNo);
			//種目単位情報取得処理
			SQL_SELf101 slfAthleticEvent = new SQL_SELf101();
			// Both masters are loaded once before the file is opened, and every line is checked
			// against these in-memory lists rather than querying again.
			DataAccessClient.Evaluate(slfAthleticEvent);
			//種別単位情報取得処理
			SQL_SELf104 slfAthleticEventClass = new SQL_SELf104();
			DataAccessClient.Evaluate(slfAthleticEventClass);
			using (StreamReader srfCsvFile =
				new StreamReader(
				File.Open(strInputPath, FileMode.Open, FileAccess.Read, FileShare.Read),
					Encoding.GetEncoding("shift-jis")
				)) {
				// The progress total is the file size in bytes, and each processed line reports
				// its own byte count. The header, blank lines and "#" lines report nothing, so
				// progress can finish below the total.
				CSVDataAccess.TotalProgress = (int)srfCsvFile.BaseStream.Length;
				// The header line is discarded without its content being checked.
				srfCsvFile.ReadLine();  //１行目はとばす
				// The event master just loaded is handed to RecordAdapter before the loop, ahead
				// of the ConvertToDecimal calls that take an event code.
				RecordAdapter.ImportAthleticEventMaster(slfAthleticEvent);
				int intLineIndex = 1;
				using (TransactionScopeHolder trsScope = TransactionHelper.Scope) {
					for (; !srfCsvFile.EndOfStream; intLineIndex++) {
						string strCsvFileLineText = srfCsvFile.ReadLine();
						if (!string.IsNullOrEmpty(strCsvFileLineText)) {
							if (!strCsvFileLineText.StartsWith("#")) {
								CSVDataAccess.ReportProgress(Encoding.UTF8.GetByteCount(strCsvFileLineText));

								Dictionary<string, string> dcyCellValues = DataFormatter.Parse(enmDataKind, strCsvFileLineText);
								
								// An empty dictionary means the line did not fit the definition's
								// format. Once a line parses, its sex code must be defined in the
								// "Sexes" code group, or the line is skipped with the next notice.
								if (dcyCellValues.Count == 0) {
									CSVDataAccess.ReportNotice("{0}： {1}行目はフォーマットが正しくありません。",
										DataFormatter.GetDataDefinitionOf(enmDataKind).Title, intLineIndex + 1);
									continue;
								}
								// 必須チェック
								if (!GenericCodeMap.GroupOf("Sexes").IsDefined(Utility.ConvertToInt32(dcyCellValues["性別コード"]))) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の性別コードが不正です。指定可能な値は「1：男子 2：女子 3：混合」です。",
										DataFormatter.GetDataDefinitionOf(enmDataKind).Title, intLineIndex + 1);
									continue;
								}
								// Both the event code and the class code must be found. The &=
								// combines the two lookups so a found class code cannot make a
								// missing event code pass, and both Array.Exists calls run either
								// way.
								bool blnIsInExisting = Array.Exists(slfAthleticEvent.Items, delegate(SQL_SELf101Unit unit) { return Utility.EqualValues(unit.SYUMOKUNO, dcyCellValues["種目コード"]); });
								blnIsInExisting &= Array.Exists(slfAthleticEventClass.Items, delegate(SQL_SELf104Unit unit) { return Utility.EqualValues(unit.SYUBETUNO, dcyCellValues["種別コード"]); });
								if (!blnIsInExisting) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の種目コード、あるいは種別コードはマスタに存在しません。",
										DataFormatter.GetDataDefinitionOf(enmDataKind).Title, intLineIndex + 1);
									continue;
								}

								decimal? decParamHyoujunKirokuA;
								decimal? decParamHyoujunKirokuB;

								// Both standard records are converted using the line's event code
								// before anything is written. Any exception from either conversion
								// is reported with its message, and the line is skipped.
								try {
									decParamHyoujunKirokuA = RecordAdapter.ConvertToDecimal(dcyCellValues["標準記録A"], CodeCategory.AthleticEventCode, dcyCellValues["種目コード"]);
									decParamHyoujunKirokuB = RecordAdapter.ConvertToDecimal(dcyCellValues["標準記録B"], CodeCategory.AthleticEventCode, dcyCellValues["種目コード"]);
								} catch (Exception ex) {
									CSVDataAccess.ReportNotice("{0}： {1}行目。{2}",
										DataFormatter.GetDataDefinitionOf(enmDataKind).Title, intLineIndex + 1, ex.Message);
									continue;
								}

								// 行単位登録処理
								try {
									// An insert is tried first. Any exception from it, whatever
									// the cause, leads to an update with the same values, and a
									// notice is shown only when the update fails too.
									DataAccessClient.Evaluate(new SQL_INSf108(new SQL_INSf108Parameters { 
                                        TAIKAINO = intTaikaiNo,
                                        KYOGINO = Utility.ConvertToInt32(dcyCellValues["競技コード"]),
                                        SYUMOKUNO = Utility.ConvertToInt32(dcyCellValues["種目コード"]),
                                        SYUBETUNO = Utility.ConvertToInt32(dcyCellValues["種別コード"]),
                                        SEIBETUNO = Utility.ConvertToInt32(dcyCellValues["性別コード"]),
                                        KYOGIMEI = dcyCellValues["競技名"],
                                        KYOGIKANA = dcyCellValues["競技名カナ"],
                                        KYOGISEISIKI = dcyCellValues["競技名正式名称"],
                                        KIROKUA = decParamHyoujunKirokuA,
                                        KIROKUB = decParamHyoujunKirokuB,
                                        KIROKUFLGA = Utility.ConvertToInt32(dcyCellValues["記録FLGA"]),
                                        KIROKUFLGB = Utility.ConvertToInt32(dcyCellValues["記録FLGB"]),
                                        GATTAIFLG = 0
                                    }));
								} catch {
									// When both statements fail, the notice shows the update's
									// error message; the insert's exception is discarded.
									try {
										DataAccessClient.Evaluate(new SQL_UPDf107(new SQL_UPDf107Parameters { TAIKAINO = intTaikaiNo,
                                            KYOGINO = Utility.ConvertToInt32(dcyCellValues["競技コード"]),
                                            SYUMOKUNO = Utility.ConvertToInt32(dcyCellValues["種目コード"]),
                                            SYUBETUNO = Utility.ConvertToInt32(dcyCellValues["種別コード"]),
                                            SEIBETUNO = Utility.ConvertToInt32(dcyCellValues["性別コード"]),
                                            KYOGIMEI = dcyCellValues["競技名"],
                                            KYOGIKANA = dcyCellValues["競技名カナ"],
                                            KYOGISEISIKI = dcyCellValues["競技名正式名称"],
                                            KIROKUA = decParamHyoujunKirokuA,
                                            KIROKUB = decParamHyoujunKirokuB,
                                            KIROKUFLGA = Utility.ConvertToInt32(dcyCellValues["記録FLGA"]),
                                            KIROKUFLGB = Utility.ConvertToInt32(dcyCellValues["記録FLGB"]),
                                            GATTAIFLG = 0
                                        }));
									} catch (Exception ex) {
										CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}",
											DataFormatter.GetDataDefinitionOf(enmDataKind).Title, intLineIndex + 1, ex.Message);
									}
								}
							}
						}
					}
					// Commit is called once, after the last line, still inside the scope opened
					// before the loop; an exception escaping the loop never reaches it.
					DataAccessClient.Commit();
				}
			}
		}

		/// <summary>
		/// Imports belongings the same way as events: one transaction scope for the whole file,
		/// each line validated and then inserted or updated. The only master check is that the
		/// belonging-place code exists in the list loaded once by SQL_SELf106.
		/// </summary>
		internal static void InputBelonging(ContextData ctdParamInsTargetData) {
			DataKind enmDataKind = ctdParamInsTargetData.Kind;
			int intTaikaiNo = ctdParamInsTargetData.CompetitionNo;
			string strInputPath = ctdParamInsTargetData.Paths[0];
			//競技会存在チェック処理
			AssertCompetition(intTaikaiNo);
			//所属地単位情報取得処理
			SQL_SELf106 slfBelongingPlaceInfo = new SQL_SELf106();
			DataAccessClient.Evaluate(slfBelongingPlaceInfo);
			using (StreamReader srfCsvFile =
				new StreamReader(
					File.Open(strInputPath, FileMode.Open, FileAccess.Read, FileShare.Read),
					Encoding.GetEncoding("shift-jis")
				)) {
				CSVDataAccess.TotalProgress = (int)srfCsvFile.BaseStream.Length;
				srfCsvFile.ReadLine();  //１行目はとばす
				int intLineIndex = 1;
				using (TransactionScopeHolder trsScope = TransactionHelper.Scope) {
					for (; !srfCsvFile.EndOfStream; intLineIndex++) {
						string strCsvFileLineText = srfCsvFile.ReadLine();
						if (!string.IsNullOrEmpty(strCsvFileLineText)) {
							if (!strCsvFileLineText.StartsWith("#")) {
								CSVDataAccess.ReportProgress(Encoding.UTF8.GetByteCount(strCsvFileLineText));

								Dictionary<string, string> dcyCellValues = DataFormatter.Parse(enmDataKind, strCsvFileLineText);

								if (dcyCellValues.Count == 0) {
									CSVDataAccess.ReportNotice("{0}： {1}行目はフォーマットが正しくありません。",
										DataFormatter.GetDataDefinitionOf(enmDataKind).Title, intLineIndex + 1);
									continue;
								}
								// 必須チェック
								if (!Array.Exists(slfBelongingPlaceInfo.Items, delegate(SQL_SELf106Unit unit) { return Utility.EqualValues(unit.SYOZOKUTINO, dcyCellValues["所属地コード"]); })) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の所属地コードはマスタに存在しません。",
										DataFormatter.GetDataDefinitionOf(enmDataKind).Title, intLineIndex + 1);
									continue;
								}
								// 行単位登録処理
								try {
									// This uses the same insert-then-update fallback as the event
									// import. Both statements receive every column of the line
									// together with the competition number.
									DataAccessClient.Evaluate(
										new SQL_INSf109(new SQL_INSf109Parameters { TAIKAINO = intTaikaiNo,
											SYOZOKUNO = Utility.ConvertToInt32(dcyCellValues["所属コード"]),
											SYOZOKUTINO = Utility.ConvertToInt32(dcyCellValues["所属地コード"]),
											SYOZOKUMEI = dcyCellValues["所属名"],
											SYOZOKUKANA = dcyCellValues["所属名カナ"],
											SYOZOKURYAKU = dcyCellValues["所属名略称"],
											SYOZOKUSEISIKI = dcyCellValues["所属名正式名称"]
										}));
								} catch {
									try {
										DataAccessClient.Evaluate(
											new SQL_UPDf108(new SQL_UPDf108Parameters { TAIKAINO = intTaikaiNo,
												SYOZOKUNO = Utility.ConvertToInt32(dcyCellValues["所属コード"]),
												SYOZOKUTINO = Utility.ConvertToInt32(dcyCellValues["所属地コード"]),
												SYOZOKUMEI = dcyCellValues["所属名"],
												SYOZOKUKANA = dcyCellValues["所属名カナ"],
												SYOZOKURYAKU = dcyCellValues["所属名略称"],
												SYOZOKUSEISIKI = dcyCellValues["所属名正式名称"]
											}));
									} catch (Exception ex) {
										CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}",
											DataFormatter.GetDataDefinitionOf(enmDataKind).Title, intLineIndex + 1, ex.Message);
									}
								}
							}
						}
					}
					// One Commit for the whole file, after the loop.
					DataAccessClient.Commit();
				}
			}
		}

		/// <summary>
		/// Imports the three successive-record files together, from whichever one of them the user
		/// picked. The main file is imported and committed first, and the record numbers it stored
		/// are collected along the way. The lap file and then the mixed file are imported next,
		/// each in its own transaction scope, and any row there whose record number is not in that
		/// list is skipped. Nothing is imported unless the user confirms and all three files exist.
		/// </summary>
		internal static void InputSuccessiveRecord(ContextData ctdParamInsTargetData) {
			int intTaikaiNo = ctdParamInsTargetData.CompetitionNo;
			string strInputPath = ctdParamInsTargetData.Paths[0];
			// Suffixes are removed longest first. "meet_REKIDAI_LAP" loses "_REKIDAI_LAP" to
			// become "meet", and the later replacements change nothing. If "_REKIDAI" were removed
			// first, it would leave "meet_LAP", and every derived path would be wrong.
			string strCsvFileName = Path.GetFileNameWithoutExtension(ctdParamInsTargetData.Paths[0])
				.Replace("_REKIDAI_LAP", string.Empty).Replace("_REKIDAI_KONSEI", string.Empty).Replace("_REKIDAI", string.Empty);
			string strCsvFilePath = Path.Combine(Path.GetDirectoryName(ctdParamInsTargetData.Paths[0]), strCsvFileName);
			string strSuccessiveRecordPath = strCsvFilePath + "_REKIDAI.csv";
			string strSuccessiveLapRecordPath = strCsvFilePath + "_REKIDAI_LAP.csv";
			string strSuccessiveMixedRecordPath = strCsvFilePath + "_REKIDAI_KONSEI.csv";
			// インポート開始確認
			DialogResult confirmResult = DialogResult.Yes;
			confirmResult = PrimaryGears.ShowQuestion(string.Empty,
			string.Format("ここでの入力に必要なファイルは以下の通りです。\r\n\r\n  {0}\r\n  {1}\r\n  {2}\r\n\r\n処理を続行しますか？",
						Path.GetFileName(strSuccessiveRecordPath),
						Path.GetFileName(strSuccessiveLapRecordPath),
						Path.GetFileName(strSuccessiveMixedRecordPath)), MessageBoxButtons.YesNo);
			// The dialog offers Yes and No; only No stops here.
			if (confirmResult == DialogResult.No) {
				return;
			}
			#region 未入力チェック

			// Missing files are collected into one newline-separated list, so a single notice
			// names all of them. If any file is missing, the method returns before the competition
			// check and before any file is read.
			string strErrorFileNames = string.Empty;
			// 歴代記録ファイル入力
			if (!File.Exists(strSuccessiveRecordPath)) {
				strErrorFileNames = Path.GetFileName(strSuccessiveRecordPath) + "\r\n";
			}
			// 歴代記録(ラップタイム)ファイル入力
			if (!File.Exists(strSuccessiveLapRecordPath)) {
				strErrorFileNames = strErrorFileNames + Path.GetFileName(strSuccessiveLapRecordPath) + "\r\n";
			}
			// 歴代記録(混成競技)ファイル入力
			if (!File.Exists(strSuccessiveMixedRecordPath)) {
				strErrorFileNames = strErrorFileNames + Path.GetFileName(strSuccessiveMixedRecordPath) + "\r\n";
			}
			if (!string.IsNullOrEmpty(strErrorFileNames)) {
				CSVDataAccess.ReportNotice(string.Format(
					"指定した場所に、以下のファイルが存在しないか、ファイル名が異なっています。\r\n" +
					"{0}ファイルを確認してください。\r\n" +
					"現在、歴代記録に関連する全ての情報を入力していません", strErrorFileNames));
				return;
			}
			// 歴代記録ファイル入力
			DataKind enmDataKindOne = DataKind.SuccessiveRecord;
			//競技会存在チェック処理
			AssertCompetition(intTaikaiNo);
			//競技存在チェック処理
			SQL_SELf109 slfAthleticEvent = new SQL_SELf109(new SQL_SELf109Parameters());
			// This competition's event list (SQL_SELf109) and the comment master (SQL_SELf105) are
			// loaded once and used to validate every line of the main file.
			slfAthleticEvent.Parameters.TAIKAINO = intTaikaiNo;
			DataAccessClient.Evaluate(slfAthleticEvent);
			//歴代記録関連付け存在チェック処理
			SQL_SELf105 slfComment = new SQL_SELf105();
			DataAccessClient.Evaluate(slfComment);
			#endregion 未入力チェック
			// Record numbers inserted or updated from the main file. A number appears once for
			// each line that stored it, so it can appear more than once. The list decides which
			// lap and mixed rows are imported.
			List<int> lstSuccessiveRecordNos = new List<int>();
			#region 歴代記録ファイル

			using (StreamReader srfCsvFileOne =
				new StreamReader(
					File.Open(strSuccessiveRecordPath, FileMode.Open, FileAccess.Read, FileShare.Read),
					Encoding.GetEncoding("shift-jis")
				)) {
				CSVDataAccess.TotalProgress = (int)srfCsvFileOne.BaseStream.Length;
				srfCsvFileOne.ReadLine();  //１行目はとばす
				RecordAdapter.ReloadMasterData();
				int intLineIndex = 1;
				using (TransactionScopeHolder trsScope = TransactionHelper.Scope) {
					for (; !srfCsvFileOne.EndOfStream; intLineIndex++) {
						string strCsvFileLineText = srfCsvFileOne.ReadLine();
						if (!string.IsNullOrEmpty(strCsvFileLineText)) {
							if (!strCsvFileLineText.StartsWith("#")) {
								CSVDataAccess.ReportProgress(Encoding.UTF8.GetByteCount(strCsvFileLineText));

								Dictionary<string, string> dcyCellValues = DataFormatter.Parse(enmDataKindOne, strCsvFileLineText);

								if (dcyCellValues.Count == 0) {
									CSVDataAccess.ReportNotice("{0}： {1}行目はフォーマットが正しくありません。",
										DataFormatter.GetDataDefinitionOf(enmDataKindOne).Title, intLineIndex + 1);
									continue;
								}
								// 必須チェック
								int intParamSokuteiKbn = Utility.ConvertToInt32(dcyCellValues["測定区分"]);
								// A measurement division of 0 is accepted even when the code group
								// does not define it; any other value must be defined in
								// "MeasurementDivision".
								if (!GenericCodeMap.GroupOf("MeasurementDivision").IsDefined(intParamSokuteiKbn) && intParamSokuteiKbn != 0) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の測定区分は正しくありません。",
										DataFormatter.GetDataDefinitionOf(enmDataKindOne).Title, intLineIndex + 1);
									continue;
								}
								// The event code must be one of this competition's events and the
								// comment code must be in the comment master; if either is
								// missing, the line is skipped with one shared message.
								bool blnIsInExisting = Array.Exists(slfAthleticEvent.Items, delegate(SQL_SELf109Unit unit) { return Utility.EqualValues(unit.KYOGINO, dcyCellValues["競技コード"]); });
								blnIsInExisting &= Array.Exists(slfComment.Items, delegate(SQL_SELf105Unit unit) { return Utility.EqualValues(unit.COMMENTNO, dcyCellValues["コメントコード"]); });
								if (!blnIsInExisting) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の競技コード、あるいはコメントコードはマスタに存在しません。",
										DataFormatter.GetDataDefinitionOf(enmDataKindOne).Title, intLineIndex + 1);
									continue;
								}

								decimal? decParamKiroku;

								try {
									// The event's details are queried for every line to choose the
									// conversion. With SYUMOKUKUBUN 8 and a nonzero サブNO, the
									// record is converted as a mixed-event value keyed by the sub
									// number; otherwise it is converted as an event value keyed by
									// the event code. Items[0] throws when the query returns no
									// row, and the catch below reports that like a conversion
									// error.
									SQL_SELa70a slfMixAthleticInfo = new SQL_SELa70a(new SQL_SELa70aParameters());
									slfMixAthleticInfo.Parameters.TAIKAINO = intTaikaiNo;
									slfMixAthleticInfo.Parameters.KYOGINO = Utility.ConvertToInt32(dcyCellValues["競技コード"]);
									DataAccessClient.Evaluate(slfMixAthleticInfo);
									SQL_SELa70aUnit athleticEventInfoUnit = slfMixAthleticInfo.Items[0];
									// 混成競技の場合
									if (athleticEventInfoUnit.SYUMOKUKUBUN == 8 && Utility.ConvertToInt32(dcyCellValues["サブNO"]) != 0) {
										decParamKiroku = RecordAdapter.ConvertToDecimal(dcyCellValues["記録"], CodeCategory.MixedEventCode, dcyCellValues["サブNO"], dcyCellValues["測定区分"]);
									} else {
										decParamKiroku = RecordAdapter.ConvertToDecimal(dcyCellValues["記録"], CodeCategory.EventCode, dcyCellValues["競技コード"], dcyCellValues["測定区分"]);
									}
								} catch (Exception ex) {
									CSVDataAccess.ReportNotice("{0}： {1}行目。{2}",
										DataFormatter.GetDataDefinitionOf(enmDataKindOne).Title, intLineIndex + 1, ex.Message);
									continue;
								}

								// 行単位登録処理
								try {
									// Insert first, then update on failure. The record number is
									// added to the list only after one of the two statements
									// succeeds, so a line that fails both never lets its lap or
									// mixed rows through.
									DataAccessClient.Evaluate(
										new SQL_INSf10a(new SQL_INSf10aParameters { TAIKAINO = intTaikaiNo,
											REKIDAINO = Utility.ConvertToInt32(dcyCellValues["歴代記録コード"]),
											KYOGINO = Utility.ConvertToInt32(dcyCellValues["競技コード"]),
											SABUNO = Utility.ConvertToInt32(dcyCellValues["サブNO"]),
											KIROKU = decParamKiroku,
											SENSYUMEI = dcyCellValues["競技者名(チーム名)"],
											SYOZOKUMEI = dcyCellValues["所属"],
											HIDUKE = dcyCellValues["記録日付"],
											SOKUTEI = Utility.ConvertToInt32(dcyCellValues["測定区分"]),
											KOJINSYOZOKUTIMEI = dcyCellValues["個人所属地名"],
											COMMENTNO = Utility.ConvertToInt32(dcyCellValues["コメントコード"])
										}));
									lstSuccessiveRecordNos.Add(Utility.ConvertToInt32(dcyCellValues["歴代記録コード"]));
								} catch {
									try {
										DataAccessClient.Evaluate(
											new SQL_UPDf109(new SQL_UPDf109Parameters { TAIKAINO = intTaikaiNo,
												REKIDAINO = Utility.ConvertToInt32(dcyCellValues["歴代記録コード"]),
												KYOGINO = Utility.ConvertToInt32(dcyCellValues["競技コード"]),
												SABUNO = Utility.ConvertToInt32(dcyCellValues["サブNO"]),
												KIROKU = decParamKiroku,
												SENSYUMEI = dcyCellValues["競技者名(チーム名)"],
												SYOZOKUMEI = dcyCellValues["所属"],
												HIDUKE = dcyCellValues["記録日付"],
												SOKUTEI = Utility.ConvertToInt32(dcyCellValues["測定区分"]),
												KOJINSYOZOKUTIMEI = dcyCellValues["個人所属地名"],
												COMMENTNO = Utility.ConvertToInt32(dcyCellValues["コメントコード"])
											}));
										lstSuccessiveRecordNos.Add(Utility.ConvertToInt32(dcyCellValues["歴代記録コード"]));
									} catch (Exception ex) {
										CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}",
											DataFormatter.GetDataDefinitionOf(enmDataKindOne).Title, intLineIndex + 1, ex.Message);
									}
								}
							}
						}
					}
					DataAccessClient.Commit();
				}
			}
			#endregion 歴代記録ファイル
			// マスタ情報再読込
			RecordAdapter.ReloadMasterData();
			//歴代記録(ラップタイム)ファイル入力
			if (!string.IsNullOrEmpty(strSuccessiveLapRecordPath)) {
				// Called only after the main file's Commit, and after RecordAdapter's master data
				// has been reloaded.
				InputSuccessiveLapRecord(strSuccessiveLapRecordPath, lstSuccessiveRecordNos, intTaikaiNo);
			}
			//歴代記録(混成競技)ファイル入力
			if (!string.IsNullOrEmpty(strSuccessiveMixedRecordPath)) {
				InputSuccessiveMixedRecord(strSuccessiveMixedRecordPath, lstSuccessiveRecordNos, intTaikaiNo);
			}
		}

		/// <summary>
		/// Imports lap-time rows that belong to records stored from the main file. It sets no
		/// progress total, reports no progress and does not check the competition again. Each line
		/// is checked in order: format, measurement division (0 allowed), lap code in the lap
		/// master, then whether its record number is in the list passed in.
		/// </summary>
		private static void InputSuccessiveLapRecord(string strParamInputPath, List<int> lstParamSuccessiveRecordNos, int intParamTaikaiNo) {
			DataKind enmDataKindOne = DataKind.SuccessiveLapRecord;
			//ラップ情報存在チェック処理
			SQL_SELf107 slfLapRecord = new SQL_SELf107();
			DataAccessClient.Evaluate(slfLapRecord);
			using (StreamReader srfCsvFileOne =
				new StreamReader(
					File.Open(strParamInputPath, FileMode.Open, FileAccess.Read, FileShare.Read),
					Encoding.GetEncoding("shift-jis")
				)) {
				srfCsvFileOne.ReadLine();  //１行目はとばす
				int intLineIndex = 1;
				using (TransactionScopeHolder trsScope = TransactionHelper.Scope) {
					for (; !srfCsvFileOne.EndOfStream; intLineIndex++) {
						string strCsvFileLineText = srfCsvFileOne.ReadLine();
						if (!string.IsNullOrEmpty(strCsvFileLineText)) {
							if (!strCsvFileLineText.StartsWith("#")) {
								Dictionary<string, string> dcyCellValues = DataFormatter.Parse(enmDataKindOne, strCsvFileLineText);

								if (dcyCellValues.Count == 0) {
									CSVDataAccess.ReportNotice("{0}： {1}行目はフォーマットが正しくありません。",
										DataFormatter.GetDataDefinitionOf(enmDataKindOne).Title, intLineIndex + 1);
									continue;
								}
								// 必須チェック
								int intParamSokuteiKbn = Utility.ConvertToInt32(dcyCellValues["測定区分"]);
								if (!GenericCodeMap.GroupOf("MeasurementDivision").IsDefined(intParamSokuteiKbn) && intParamSokuteiKbn != 0) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の測定区分は正しくありません。",
										DataFormatter.GetDataDefinitionOf(enmDataKindOne).Title, intLineIndex + 1);
									continue;
								}
								// Only the lap code is looked up in the lap master. The record
								// number is checked against the list next, and a row that fails
								// that check is skipped without a notice.
								bool blnIsInExisting = Array.Exists(slfLapRecord.Items, delegate(SQL_SELf107Unit unit) { return Utility.EqualValues(unit.LAPNO, dcyCellValues["ラップコード"]); });
								if (!blnIsInExisting) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の歴代記録コード、あるいはラップコードはマスタに存在しません。",
										DataFormatter.GetDataDefinitionOf(enmDataKindOne).Title, intLineIndex + 1);
									continue;
								}
								if (!lstParamSuccessiveRecordNos.Contains(Utility.ConvertToInt32(dcyCellValues["歴代記録コード"]))) {
									// 歴代記録ファイル内に登録されていない歴代記録ﾗｯﾌﾟ情報は登録更新しない
									continue;
								}

								decimal? decParamKiroku;

								try {
									// The record is converted by record number, in the LegacyCode
									// category, together with the measurement division; the lap
									// code plays no part in the conversion.
									decParamKiroku = RecordAdapter.ConvertToDecimal(dcyCellValues["記録"], CodeCategory.LegacyCode, dcyCellValues["歴代記録コード"], dcyCellValues["測定区分"]);
								} catch (Exception ex) {
									CSVDataAccess.ReportNotice("{0}： {1}行目。{2}",
										DataFormatter.GetDataDefinitionOf(enmDataKindOne).Title, intLineIndex + 1, ex.Message);
									continue;
								}

								// 行単位登録処理
								try {
									// Both the insert and the fallback update receive the
									// competition number, record number, lap code, ID, converted
									// record and measurement division.
									DataAccessClient.Evaluate(
										new SQL_INSf10b(new SQL_INSf10bParameters { TAIKAINO = intParamTaikaiNo,
											REKIDAINO = Utility.ConvertToInt32(dcyCellValues["歴代記録コード"]),
											LAPNO = Utility.ConvertToInt32(dcyCellValues["ラップコード"]),
											ID = Utility.ConvertToInt32(dcyCellValues["ID"]),
											KIROKU = decParamKiroku,
											SOKUTEI = Utility.ConvertToInt32(dcyCellValues["測定区分"])
										}));
								} catch {
									try {
										DataAccessClient.Evaluate(
											new SQL_UPDf10a(new SQL_UPDf10aParameters { TAIKAINO = intParamTaikaiNo,
												REKIDAINO = Utility.ConvertToInt32(dcyCellValues["歴代記録コード"]),
												LAPNO = Utility.ConvertToInt32(dcyCellValues["ラップコード"]),
												ID = Utility.ConvertToInt32(dcyCellValues["ID"]),
												KIROKU = decParamKiroku,
												SOKUTEI = Utility.ConvertToInt32(dcyCellValues["測定区分"])
											}));
									} catch (Exception ex) {
										CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}",
											DataFormatter.GetDataDefinitionOf(enmDataKindOne).Title, intLineIndex + 1, ex.Message);
									}
								}
							}
						}
					}
					DataAccessClient.Commit();
				}
			}
		}

		/// <summary>
		/// Imports mixed-event component records that belong to records stored from the main file.
		/// It runs the same sequence of checks as the lap import, except that the mixed-event code
		/// is looked up in the event master (SQL_SELf101) and the record is converted by that
		/// mixed-event code.
		/// </summary>
		private static void InputSuccessiveMixedRecord(string strParamInputPath, List<int> lstParamSuccessiveRecordNos, int intParamTaikaiNo) {
			DataKind enmDataKindOne = DataKind.SuccessiveMixedRecord;
			//混成種目情報存在チェック処理
			SQL_SELf101 slfGrowthEventMaintenance = new SQL_SELf101();
			DataAccessClient.Evaluate(slfGrowthEventMaintenance);
			using (StreamReader srfCsvFileOne =
				new StreamReader(
					File.Open(strParamInputPath, FileMode.Open, FileAccess.Read, FileShare.Read),
					Encoding.GetEncoding("shift-jis")
				)) {
				srfCsvFileOne.ReadLine();  //１行目はとばす
				int intLineIndex = 1;
				using (TransactionScopeHolder trsScope = TransactionHelper.Scope) {
					for (; !srfCsvFileOne.EndOfStream; intLineIndex++) {
						string strCsvFileLineText = srfCsvFileOne.ReadLine();
						if (!string.IsNullOrEmpty(strCsvFileLineText)) {
							if (!strCsvFileLineText.StartsWith("#")) {
								Dictionary<string, string> dcyCellValues = DataFormatter.Parse(enmDataKindOne, strCsvFileLineText);

								if (dcyCellValues.Count == 0) {
									CSVDataAccess.ReportNotice("{0}： {1}行目はフォーマットが正しくありません。",
										DataFormatter.GetDataDefinitionOf(enmDataKindOne).Title, intLineIndex + 1);
									continue;
								}
								// 必須チェック
								int intParamSokuteiKbn = Utility.ConvertToInt32(dcyCellValues["測定区分"]);
								if (!GenericCodeMap.GroupOf("MeasurementDivision").IsDefined(intParamSokuteiKbn) && intParamSokuteiKbn != 0) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の測定区分は正しくありません。",
										DataFormatter.GetDataDefinitionOf(enmDataKindOne).Title, intLineIndex + 1);
									continue;
								}
								// 混成種目
								bool blnIsInExisting = Array.Exists(slfGrowthEventMaintenance.Items, delegate(SQL_SELf101Unit unit) { return Utility.EqualValues(unit.SYUMOKUNO, dcyCellValues["混成種目コード"]); });
								if (!blnIsInExisting) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の歴代記録コード、あるいは種目コードはマスタに存在しません。",
										DataFormatter.GetDataDefinitionOf(enmDataKindOne).Title, intLineIndex + 1);
									continue;
								}
								// As with laps, a row whose record number was not stored from the
								// main file is skipped without a notice.
								if (!lstParamSuccessiveRecordNos.Contains(Utility.ConvertToInt32(dcyCellValues["歴代記録コード"]))) {
									// 歴代記録ファイル内に登録されていない歴代記録混成情報は登録更新しない
									continue;
								}

								decimal? decParamKiroku;

								try {
									// The conversion uses the MixedEventCode category with the
									// mixed-event code and the measurement division; any exception
									// from it skips the line with its message.
									decParamKiroku = RecordAdapter.ConvertToDecimal(dcyCellValues["記録"], CodeCategory.MixedEventCode, dcyCellValues["混成種目コード"], dcyCellValues["測定区分"]);
								} catch (Exception ex) {
									CSVDataAccess.ReportNotice("{0}： {1}行目。{2}",
										DataFormatter.GetDataDefinitionOf(enmDataKindOne).Title, intLineIndex + 1, ex.Message);
									continue;
								}

								// 行単位登録処理
								try {
									DataAccessClient.Evaluate(
										new SQL_INSf119(new SQL_INSf119Parameters { TAIKAINO = intParamTaikaiNo,
											REKIDAINO = Utility.ConvertToInt32(dcyCellValues["歴代記録コード"]),
											SYUMOKUNO = Utility.ConvertToInt32(dcyCellValues["混成種目コード"]),
											ID = Utility.ConvertToInt32(dcyCellValues["ID"]),
											KIROKU = decParamKiroku,
											SOKUTEI = Utility.ConvertToInt32(dcyCellValues["測定区分"])
										}));
								} catch {
									try {
										DataAccessClient.Evaluate(
											new SQL_UPDf115(new SQL_UPDf115Parameters { TAIKAINO = intParamTaikaiNo,
												REKIDAINO = Utility.ConvertToInt32(dcyCellValues["歴代記録コード"]),
												SYUMOKUNO = Utility.ConvertToInt32(dcyCellValues["混成種目コード"]),
												ID = Utility.ConvertToInt32(dcyCellValues["ID"]),
												KIROKU = decParamKiroku,
												SOKUTEI = Utility.ConvertToInt32(dcyCellValues["測定区分"])
											}));
									} catch (Exception ex) {
										CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}",
											DataFormatter.GetDataDefinitionOf(enmDataKindOne).Title, intLineIndex + 1, ex.Message);
									}
								}
							}
						}
					}
					DataAccessClient.Commit();
				}
			}
		}

		/// <summary>
		/// Imports athletes and, after each athlete, that athlete's entry events. The event list,
		/// the belongings and the existing athlete and team list are each loaded once for the
		/// competition. Every line goes through a fixed chain of checks, and the first failure
		/// reports a notice and skips the whole line, athlete and entries alike. An exception
		/// thrown by SetDefaultValueKirokuFlag is not caught in the loop, so it leaves the method
		/// before Commit is called.
		/// </summary>
		internal static void InputAthletes(ContextData ctdParamInsTargetData) {
			string strErrorValueColName = string.Empty;
			string strOpenSankaFlgColName = string.Empty;
			string strKirokuFlgColName = string.Empty;
			string strCsvFileLineText = string.Empty;
			int intTaikaiNo = ctdParamInsTargetData.CompetitionNo;
			string strInputPath = ctdParamInsTargetData.Paths[0];
			//競技会存在チェック処理
			AssertCompetition(intTaikaiNo);
			
			//参加情報マスタ取得
			SQL_SELf109 slfEntryEvent = new SQL_SELf109(new SQL_SELf109Parameters());
			//引数取込
			slfEntryEvent.Parameters.TAIKAINO = intTaikaiNo;
			DataAccessClient.Evaluate(slfEntryEvent);

			//所属地マスタ取得
			SQL_SELf10a slfBelongingPlaceInfo = new SQL_SELf10a(new SQL_SELf10aParameters());
			//引数取込
			slfBelongingPlaceInfo.Parameters.TAIKAINO = intTaikaiNo;
			DataAccessClient.Evaluate(slfBelongingPlaceInfo);

			//所属単位情報取得処理
			SQL_SELf113 slfBelonging = new SQL_SELf113(new SQL_SELf113Parameters());
			//引数取込
			slfBelonging.Parameters.TAIKAINO = intTaikaiNo;
			DataAccessClient.Evaluate(slfBelonging);

			using (StreamReader srfCsvFile =
				new StreamReader(
					File.Open(strInputPath, FileMode.Open, FileAccess.Read, FileShare.Read),
					Encoding.GetEncoding("shift-jis")
				)) {
				CSVDataAccess.TotalProgress = (int)srfCsvFile.BaseStream.Length;
				srfCsvFile.ReadLine();  //１行目はとばす
				int intLineIndex = 1;
				using (TransactionScopeHolder trsScope = TransactionHelper.Scope) {
					for (; !srfCsvFile.EndOfStream; intLineIndex++) {
						// The three column-name holders are cleared for each line so that names
						// from the previous line cannot appear in this line's notices.
						strKirokuFlgColName = string.Empty;
						strErrorValueColName = string.Empty;
						strOpenSankaFlgColName = string.Empty;
						strCsvFileLineText = srfCsvFile.ReadLine();
						if (!string.IsNullOrEmpty(strCsvFileLineText)) {
							if (!strCsvFileLineText.StartsWith("#")) {
								CSVDataAccess.ReportProgress(Encoding.UTF8.GetByteCount(strCsvFileLineText));

								// The entry prefixes are passed to the parser. The helpers below
								// look the entry cells up as a prefix followed by a number, for
								// example "参加競技-競技コード3", and touch only the keys that exist.
								Dictionary<string, string> dcyCellValues = DataFormatter.Parse(DataKind.Athletes, strCsvFileLineText,
										new string[] {
											"参加競技-競技コード",
											"参加競技-自己記録",
											"参加競技-オープン参加FLG",
											"参加競技-記録FLG"
									});

								// A number already stored as a team is rejected here. A number
								// already stored as an athlete passes on to the insert-or-update
								// below.
								if (MatchAthletes(slfBelonging, Utility.ConvertToInt32(dcyCellValues["競技者NO"])) == AthleteDataMatchingResult.DataAsTeam) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の「競技者NO」は、既に競技者ではなくチームとして登録されています。",
										DataFormatter.GetDataDefinitionOf(DataKind.Athletes).Title, intLineIndex + 1);
									continue;
								}

								// ＮＵＬＬ可複数列数値チェック(「競技コード１～５」)・・・IsNumericKyougiNo
								if (!IsNumericKyougiNo(dcyCellValues, true, out strErrorValueColName)) {
									// Reached when any numbered entry code is neither blank nor an
									// integer. The column text lists every such code, for example
									// "参加競技-競技コード2、参加競技-競技コード4".
									CSVDataAccess.ReportNotice("{0}： {1}行目の「" + strErrorValueColName + "」は半角数字を指定してください。",
									DataFormatter.GetDataDefinitionOf(ctdParamInsTargetData.Kind).Title, intLineIndex + 1);

									continue;
								}

								//参加情報「競技NO」ＮＵＬＬ or 未登録：” ” or １～
								if (!IsValidKyougiNo(slfEntryEvent, dcyCellValues, out strErrorValueColName)) {
									// Reached when a numeric entry code is not one of this
									// competition's events; blank codes never get this far.
									CSVDataAccess.ReportNotice("{0}： {1}行目の「" + strErrorValueColName + "」は未登録のコード値が使用されています。",
										DataFormatter.GetDataDefinitionOf(DataKind.Athletes).Title, intLineIndex + 1);

									continue;
								}

								// Blank open flags next to a numeric event code are set to "0"
								// before validation, so a blank flag cannot fail the 0 to 1 range
								// check.
								strErrorValueColName = string.Empty;
								//参加情報「オープン参加FLG」未指定補正・・・SetDefaultValueOpenSankaFlag
								SetDefaultValueOpenSankaFlag(intTaikaiNo, Convert.ToInt32(dcyCellValues["競技者NO"]), dcyCellValues);

								//参加情報「オープン参加FLG」＝ ０未登録：” ” or ０～１
								if (!IsValidOpenSankaFlag(dcyCellValues, out strErrorValueColName)) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の「" + strErrorValueColName + "」に、無効な値が入力されています。指定可能な値は「0：通常 1：オープン」です。",
										DataFormatter.GetDataDefinitionOf(DataKind.Athletes).Title, intLineIndex + 1);

									continue;
								}

								// Blank record flags next to a numeric event code are filled from
								// the event's category before validation: "2" for track events and
								// "0" for all others. The defaulting runs one query for each flag
								// it fills.
								strErrorValueColName = string.Empty;
								//参加情報「記録FLG」未指定補正・・・SetDefaultValueKirokuFlag
								SetDefaultValueKirokuFlag(intTaikaiNo, Convert.ToInt32(dcyCellValues["競技者NO"]), dcyCellValues);
								
								//参加情報「記録FLG」＝ ０未登録：” ” or ０～１
								if (!IsValidKirokuFlag(dcyCellValues, out strErrorValueColName)) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の「" + strErrorValueColName + "」に、無効な値が入力されています。指定可能な値は「0：記録無し 1：手動 2：電気」です。",
										DataFormatter.GetDataDefinitionOf(DataKind.Athletes).Title, intLineIndex + 1);

									continue;
								}

								// The sex code must first parse as an integer and then be defined
								// in the "Sexes" group; the first test only gives clearer wording
								// for non-numeric text. ConvertToInt32Data is just a scratch out
								// target for the TryParse calls.
								int ConvertToInt32Data = -1;

								// 必須チェック
								if (!int.TryParse(dcyCellValues["性別"].ToString(), out ConvertToInt32Data)) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の「性別コード」は半角数字を指定してください。",
										DataFormatter.GetDataDefinitionOf(ctdParamInsTargetData.Kind).Title, intLineIndex + 1);
									continue;
								}

								if (!GenericCodeMap.GroupOf("Sexes").IsDefined(Utility.ConvertToInt32(dcyCellValues["性別"]))) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の「性別コード」が不正です。指定可能な値は「1：男子 2：女子」です。",
										DataFormatter.GetDataDefinitionOf(ctdParamInsTargetData.Kind).Title, intLineIndex + 1);
									continue;
								}

								// 月日処理のチェック
								string strParamGappi = dcyCellValues["月日"];
								// AdjustDate normalizes 月日 into strParamGappi, and that value, not
								// the raw cell, is what gets stored. For example, "315" with 生年
								// "1990" becomes "0315".
								if (!AdjustDate(dcyCellValues["生年"], ref strParamGappi)) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の「月日」に誤った日時の値が存在します。",
										DataFormatter.GetDataDefinitionOf(ctdParamInsTargetData.Kind).Title, intLineIndex + 1);
									continue;
								}

								// ナンバー.は半角英数字でなければならない。全角SJIS文字のバイト数が一致しない場合は、全角の文字が含まれるのでエラー
								if (dcyCellValues["ナンバー"].Length != Encoding.GetEncoding("shift-jis").GetByteCount(dcyCellValues["ナンバー"])) {
									// Reached when the character count differs from the Shift-JIS
									// byte count. "A12" is 3 characters and 3 bytes and passes;
									// "Ａ12" is 3 characters but 4 bytes and fails. Half-width
									// katakana take one byte each in Shift-JIS, so they pass this
									// test.
									CSVDataAccess.ReportNotice("{0}： {1}行目の「ナンバー」は半角英数字でなければなりません。",
										DataFormatter.GetDataDefinitionOf(ctdParamInsTargetData.Kind).Title, intLineIndex + 1);
									continue;
								}

								// ナンバー2は半角数字を指定していない場合
								if (!dcyCellValues["ナンバー2"].ToString().Equals(string.Empty) && !int.TryParse(dcyCellValues["ナンバー2"].ToString(), out ConvertToInt32Data)) {
									// ナンバー2, 所属コード1 and 所属コード2 may each be blank for their numeric
									// tests. 所属コード1 must then still be found among this
									// competition's belongings, while 所属コード2 is looked up only
									// when it is filled in.
									CSVDataAccess.ReportNotice("{0}： {1}行目の「ナンバー２」は半角数字を指定してください。",
										DataFormatter.GetDataDefinitionOf(ctdParamInsTargetData.Kind).Title, intLineIndex + 1);
									continue;
								}

								// 所属コード1は半角数字を指定していない場合
								if( !dcyCellValues["所属コード1"].ToString().Equals(string.Empty) &&
									!int.TryParse(dcyCellValues["所属コード1"].ToString(), out ConvertToInt32Data)) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の「所属コード1」は半角数字を指定してください。",
										DataFormatter.GetDataDefinitionOf(ctdParamInsTargetData.Kind).Title, intLineIndex + 1);
									continue;
								}

								//所属コード1・・・所属コードは未登録の場合
								if (!Array.Exists(slfBelongingPlaceInfo.Items, delegate(SQL_SELf10aUnit unit) { return Utility.EqualValues(unit.SYOZOKUNO, dcyCellValues["所属コード1"]); })) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の「所属コード1」は未登録のコード値が使用されています。",
										DataFormatter.GetDataDefinitionOf(DataKind.Athletes).Title, intLineIndex + 1);

									continue;
								}

								// 所属コード２は半角数字を指定していない場合
								if (!dcyCellValues["所属コード2"].ToString().Equals(string.Empty) && !int.TryParse(dcyCellValues["所属コード2"].ToString(), out ConvertToInt32Data)) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の「所属コード2」は半角数字を指定してください。",
										DataFormatter.GetDataDefinitionOf(ctdParamInsTargetData.Kind).Title, intLineIndex + 1);
									continue;
								}

								//未登録の場合
								if (!string.IsNullOrEmpty(dcyCellValues["所属コード2"]) && !Array.Exists(slfBelongingPlaceInfo.Items, delegate(SQL_SELf10aUnit unit) { return Utility.EqualValues(unit.SYOZOKUNO, dcyCellValues["所属コード2"]); })) {
									CSVDataAccess.ReportNotice("{0}： {1}行目の「所属コード2」は未登録のコード値が使用されています。",
										DataFormatter.GetDataDefinitionOf(DataKind.Athletes).Title, intLineIndex + 1);

									continue;
								}

								// 行単位登録処理
								try {
									// The athlete row always gets KYOGISYAFLG 0. 所属コード2 goes
									// through the nullable conversion, while ナンバー2 uses the plain
									// integer conversion.
									DataAccessClient.Evaluate(
										new SQL_INSf10c(new SQL_INSf10cParameters { TAIKAINO = intTaikaiNo,
											KYOGISYANO = Utility.ConvertToInt32(dcyCellValues["競技者NO"]),
											SYOZOKUNO1 = Utility.ConvertToInt32(dcyCellValues["所属コード1"]),
											SYOZOKUNO2 = Utility.ConvertToNullableInt32(dcyCellValues["所属コード2"]),
											NUMBER1 = dcyCellValues["ナンバー"],
											NUMBER2 = Utility.ConvertToInt32(dcyCellValues["ナンバー2"]),
											KYOGISYAMEI = dcyCellValues["競技者名"],
											KYOGISYAKANA = dcyCellValues["競技者名カナ"],
											KYOGISYARYAKU = dcyCellValues["競技者名略称"],
											SEIBETU = Utility.ConvertToInt32(dcyCellValues["性別"]),
											GAKUNEN = dcyCellValues["学年"],
											SEINEN = dcyCellValues["生年"],
											GAPPI = strParamGappi,
											KOJINSYOZOKUTIMEI = dcyCellValues["個人所属地名"],
											RIKUREN = dcyCellValues["陸連コード"],
											KYOGISYAFLG = 0
										}));
								} catch {
									try {
										DataAccessClient.Evaluate(
											new SQL_UPDf10b(new SQL_UPDf10bParameters { TAIKAINO = intTaikaiNo,
											    KYOGISYANO = Utility.ConvertToInt32(dcyCellValues["競技者NO"]),
											    SYOZOKUNO1 = Utility.ConvertToInt32(dcyCellValues["所属コード1"]),
											    SYOZOKUNO2 = Utility.ConvertToNullableInt32(dcyCellValues["所属コード2"]),
											    NUMBER1 = dcyCellValues["ナンバー"],
											    NUMBER2 = Utility.ConvertToInt32(dcyCellValues["ナンバー2"]),
											    KYOGISYAMEI = dcyCellValues["競技者名"],
											    KYOGISYAKANA = dcyCellValues["競技者名カナ"],
											    KYOGISYARYAKU = dcyCellValues["競技者名略称"],
											    SEIBETU = Utility.ConvertToInt32(dcyCellValues["性別"]),
											    GAKUNEN = dcyCellValues["学年"],
											    SEINEN = dcyCellValues["生年"],
											    GAPPI = strParamGappi,
											    KOJINSYOZOKUTIMEI = dcyCellValues["個人所属地名"],
											    RIKUREN = dcyCellValues["陸連コード"],
											    KYOGISYAFLG = 0
											}));
									} catch (Exception ex) {
										CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}",
											DataFormatter.GetDataDefinitionOf(DataKind.Athletes).Title, intLineIndex + 1, ex.Message);
									}
								}
								// Entry events are stored after the athlete's insert-or-update
								// whether or not that succeeded, inside the same transaction
								// scope.
								InputEntryEvent(intTaikaiNo, intLineIndex, dcyCellValues);
							}
						}
					}

					// One Commit for all athletes and entries in the file.
					DataAccessClient.Commit();
				}
			}
		}

		/// <summary>
		/// Imports teams in two passes. The first pass reads and validates every line and adds each
		/// valid line, with its line index, to a team in an AthleteTeamMap. The second pass writes
		/// each team in its own scope. It deletes the team's old data, then inserts or updates its
		/// athlete-master row flagged as a team. After that it stores the team's entry event, adds
		/// its members and commits. A failure inside a team is reported using team[0].MagicNo and
		/// skips only that team.
		/// </summary>
		internal static void InputTeam(ContextData ctdParamInsTargetData) {
			DataKind enmDataKind = ctdParamInsTargetData.Kind;
			bool isExist = false;
			int intTaikaiNo = ctdParamInsTargetData.CompetitionNo;
			string strInputPath = ctdParamInsTargetData.Paths[0];
			string strCheckForKirokuFlg = string.Empty;
			//競技会存在チェック処理
			AssertCompetition(intTaikaiNo);
			//所属単位情報取得処理
			SQL_SELf113 slfBelonging = new SQL_SELf113(new SQL_SELf113Parameters());
			//引数取込
			slfBelonging.Parameters.TAIKAINO = intTaikaiNo;
			DataAccessClient.Evaluate(slfBelonging);

			//参加競技取得
			SQL_SELf109 slfAthleticEvent = new SQL_SELf109(new SQL_SELf109Parameters());
			//引数取込
			slfAthleticEvent.Parameters.TAIKAINO = intTaikaiNo;
			DataAccessClient.Evaluate(slfAthleticEvent);

			using (StreamReader srfCsvFile =
				new StreamReader(
					File.Open(strInputPath, FileMode.Open, FileAccess.Read, FileShare.Read),
					Encoding.GetEncoding("shift-jis")
				)) {
				CSVDataAccess.TotalProgress = (int)srfCsvFile.BaseStream.Length;
				srfCsvFile.ReadLine();  //１行目はとばす
				RecordAdapter.ReloadMasterData();
				// Collects the validated lines into teams; AddTeamDefinition receives the parsed
				// cells and the line index.
				AthleteTeamMap athleteTeamMap = new AthleteTeamMap();
				// swrCsvFileLineText holds the SQL_SEL0261 result for this competition. Its rows
				// supply SYOZOKUNO and SYOZOKUTIMEI for the 所属コード lookup below.
				SQL_SEL0261 swrCsvFileLineText = new SQL_SEL0261(new SQL_SEL0261Parameters());
				swrCsvFileLineText.Parameters.TAIKAINO = intTaikaiNo;
				DataAccessClient.Evaluate(swrCsvFileLineText);
				int intLineIndex = 1;
				// No transaction scope is open during this pass. It only reads and validates, and
				// nothing is written to the database until the second loop.
				for (; !srfCsvFile.EndOfStream; intLineIndex++) {
					string strCsvFileLineText = srfCsvFile.ReadLine();
					if (!string.IsNullOrEmpty(strCsvFileLineText)) {
						if (!strCsvFileLineText.StartsWith("#")) {
							CSVDataAccess.ReportProgress(Encoding.UTF8.GetByteCount(strCsvFileLineText));

							Dictionary<string, string> dcyCellValues = DataFormatter.Parse(enmDataKind, strCsvFileLineText);

							if (dcyCellValues.Count == 0) {
								CSVDataAccess.ReportNotice("{0}： {1}行目はフォーマットが正しくありません。",
									DataFormatter.GetDataDefinitionOf(enmDataKind).Title, intLineIndex + 1);
								continue;
							}
							// A blank 競技者NO passes as long as the SQL_SELf113 list has at least
							// one row; a filled one must match an existing KYOGISYANO.
							if (!Array.Exists(slfBelonging.Items, delegate(SQL_SELf113Unit self113UnitData) {
								return string.IsNullOrEmpty(dcyCellValues["競技者NO"]) || Utility.EqualValues(self113UnitData.KYOGISYANO, dcyCellValues["競技者NO"]); })) {
								CSVDataAccess.ReportNotice("{0}： {1}行目の「競技者NO」は未登録のコード値が使用されています。",
									DataFormatter.GetDataDefinitionOf(enmDataKind).Title, intLineIndex + 1);

								continue;
							}

							// 所属コード may be blank for this numeric test, but the lookup that
							// follows still needs a match. That lookup compares the cell text with
							// SYOZOKUNO.ToString(), so "012" does not match 12.
							if (!IsNumeric(dcyCellValues["所属コード"].ToString(),true)) {
								CSVDataAccess.ReportNotice("{0}： {1}行目の「所属コード」は半角数字を指定してください。",
									DataFormatter.GetDataDefinitionOf(ctdParamInsTargetData.Kind).Title, intLineIndex + 1);

								continue;
							}


							//所属地マスタ取得
							isExist = false;
							// On a match, the place name is added to the cell map under "個人所属地"
							// and travels with the rest of the cells into the team definition.
							foreach (SQL_SEL0261Unit sql0261unit in swrCsvFileLineText.Items) {
								if (dcyCellValues["所属コード"] == sql0261unit.SYOZOKUNO.ToString()) {
									dcyCellValues.Add("個人所属地", sql0261unit.SYOZOKUTIMEI);
									isExist = true;
									break;
								}
							}

							if (!isExist) {
								CSVDataAccess.ReportNotice("{0}： {1}行目の「所属コード」は未登録のコード値が使用されています。",
														DataFormatter.GetDataDefinitionOf(enmDataKind).Title, intLineIndex + 1);

								continue;
							}

							// The entry event code is required here: blank text fails, unlike in
							// the athlete import.
							if (!IsNumeric(dcyCellValues["参加競技-競技コード"].ToString(),false)) {
								CSVDataAccess.ReportNotice("{0}： {1}行目の「参加競技-競技コード」は半角数字を指定してください。",
									DataFormatter.GetDataDefinitionOf(ctdParamInsTargetData.Kind).Title, intLineIndex + 1);

								continue;
							}

							if (!Array.Exists(slfAthleticEvent.Items, delegate(SQL_SELf109Unit unit) { return Utility.EqualValues(unit.KYOGINO, dcyCellValues["参加競技-競技コード"]); })) {
								CSVDataAccess.ReportNotice("{0}： {1}行目の「参加競技-競技コード」は未登録のコード値が使用されています。",
									DataFormatter.GetDataDefinitionOf(ctdParamInsTargetData.Kind).Title, intLineIndex + 1);

								continue;
							}
							// A blank record flag gets the same 0 or 2 default from the event's
							// category as for athletes. A missing event throws, and that exception
							// leaves this pass uncaught.
							strCheckForKirokuFlg = string.Empty;
							SetDefaultValueKirokuFlagForTeam(intTaikaiNo, dcyCellValues);
							//参加情報「記録FLG」＝ ０未登録：” ” or ０～１
							if (!IsValidKirokuFlagForTeam(dcyCellValues, out strCheckForKirokuFlg)) {
								CSVDataAccess.ReportNotice("{0}： {1}行目の「" + strCheckForKirokuFlg + "」に、無効な値が入力されています。指定可能な値は「0：記録無し 1：手動 2：電気」です。",
									DataFormatter.GetDataDefinitionOf(DataKind.Athletes).Title, intLineIndex + 1);

								continue;
							}
							athleteTeamMap.AddTeamDefinition(dcyCellValues, intLineIndex);
						}
					}
				}
				// Progress restarts for the write pass and is now counted in teams rather than
				// bytes.
				CSVDataAccess.TotalProgress = athleteTeamMap.Count;
				CSVDataAccess.ReportProgressValue(0);
				foreach (AthleteTeam team in athleteTeamMap) {
					CSVDataAccess.ReportProgress();
					// Each team gets its own transaction scope and its own Commit call.
					using (TransactionScopeHolder trsScope = TransactionHelper.Scope) {
						//参加競技マスタ作成
						try {
							// チーム情報削除
							DataAccessClient.Evaluate(new SQL_DEL0205(new SQL_DEL0205Parameters {
								TEAMNO = team.TeamNo,
								TAIKAINO = intTaikaiNo
							}));
							// Existing team data for the number has just been deleted. The number
							// is then classified against the list loaded before the file was read:
							// an existing team row is updated, a number used by an athlete throws,
							// and an unknown number is inserted.
							AthleteDataMatchingResult dataMatchingResult = MatchAthletes(slfBelonging, team.TeamNo);
							if (dataMatchingResult == AthleteDataMatchingResult.DataAsTeam) {
								//競技者マスタ更新
								DataAccessClient.Evaluate(new SQL_UPDf10b(new SQL_UPDf10bParameters { TAIKAINO = intTaikaiNo,
									KYOGISYANO = team.TeamNo,
									SYOZOKUNO1 = team.Belonging1st,
									SYOZOKUNO2 = null,
									NUMBER1 = string.Empty,
									NUMBER2 = null,
									KYOGISYAMEI = team.Name,
									KYOGISYAKANA = team.NameRuby,
									KYOGISYARYAKU = team.ShortName,
									KYOGISYASEISIKI = team.OfficialName,
									SEIBETU = null,
									GAKUNEN = string.Empty,
									SEINEN = string.Empty,
									GAPPI = string.Empty,
									KOJINSYOZOKUTIMEI = team.IndividualBelongingGround,
									RIKUREN = string.Empty,
									KYOGISYAFLG = 1
								}));
							} else {
								//競技者マスタ登録
								SQL_INSf10c sql10c = new SQL_INSf10c(new SQL_INSf10cParameters());
								sql10c.Parameters.TAIKAINO = intTaikaiNo;
								// This throw lands in the outer catch, so the team is reported and
								// Commit is not called for it.
								if (dataMatchingResult == AthleteDataMatchingResult.DataAsAthlete) {
									throw new Exception(string.Format("競技者NO【{0}】は、既にチームではなく競技者として登録されています。",team.TeamNo));
								}
								sql10c.Parameters.KYOGISYANO = team.TeamNo;
								sql10c.Parameters.SYOZOKUNO1 = team.Belonging1st;
								sql10c.Parameters.SYOZOKUNO2 = null;
								sql10c.Parameters.NUMBER1 = string.Empty;
								sql10c.Parameters.NUMBER2 = null;
								sql10c.Parameters.KYOGISYAMEI = team.Name;
								sql10c.Parameters.KYOGISYAKANA = team.NameRuby;
								sql10c.Parameters.KYOGISYARYAKU = team.ShortName;
								sql10c.Parameters.KYOGISYASEISIKI = team.OfficialName;
								sql10c.Parameters.SEIBETU = null;
								sql10c.Parameters.GAKUNEN = string.Empty;
								sql10c.Parameters.SEINEN = string.Empty;
								sql10c.Parameters.GAPPI = string.Empty;
								sql10c.Parameters.KOJINSYOZOKUTIMEI = team.IndividualBelongingGround;
								sql10c.Parameters.RIKUREN = string.Empty;
								sql10c.Parameters.KYOGISYAFLG = 1;
								DataAccessClient.Evaluate(sql10c);
							}
							// A missing entry event, or a failed update of it, throws here and
							// skips the rest of this team, members included.
							InputEntryEventForTeam(intTaikaiNo, team);
							// Members without an athlete number are skipped. A failed member
							// insert is reported at that member's MagicNo + 1 and does not stop
							// the other members or the commit.
							foreach (Athlete member in team) {
								if (!member.AthleteNo.HasValue)
									continue;
								try {
									DataAccessClient.Evaluate(new SQL_INSf110(new SQL_INSf110Parameters {
										TAIKAINO = intTaikaiNo,
										TEAMNO = team.TeamNo,
										ID = member.Id.Value,
										KYOGISYANO = member.AthleteNo.Value
									}));
								} catch (Exception ex) {
									CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}",
										DataFormatter.GetDataDefinitionOf(enmDataKind).Title, member.MagicNo + 1, ex.Message);
								}
							}
							DataAccessClient.Commit();
						} catch (Exception ex) {
							CSVDataAccess.ReportNotice("{0}： {1}行目が不正です。{2}",
								DataFormatter.GetDataDefinitionOf(enmDataKind).Title, team[0].MagicNo + 1, ex.Message);
						}
					}
				}
			}
		}

		/// <summary>
		/// Stores the entry events of one athlete line. The event list is queried again on every
		/// call, which means once per athlete line. Each entry group is checked against that list,
		/// then its record is converted and its open flag capped, and finally it is inserted or,
		/// failing that, updated. Problems are reported per entry, and the remaining entries still
		/// go ahead.
		/// </summary>
		private static void InputEntryEvent(int intParamTaikaiNo, int intParamLineIndex, Dictionary<string, string> dcyParamCellValues) {
			SQL_SELf109 slfAthleticEvent = new SQL_SELf109(new SQL_SELf109Parameters());
			slfAthleticEvent.Parameters.TAIKAINO = intParamTaikaiNo;
			DataAccessClient.Evaluate(slfAthleticEvent);
			// 参加競技情報１～５
			IEnumerable<Dictionary<string, string>> aryEntryEvents = DataFormatter.GroupingDataByPrefix(dcyParamCellValues, "参加競技",
				delegate(Dictionary<string, string> value) { return string.IsNullOrEmpty(value["参加競技-競技コード"]); });
			// マスタ情報再読込
			RecordAdapter.ReloadMasterData();
			// The groups come from GroupingDataByPrefix, which receives a predicate that is true
			// for a group whose event code is blank.
			foreach (Dictionary<string, string> dcyEntryMap in aryEntryEvents) {
				if (!Array.Exists(slfAthleticEvent.Items, delegate(SQL_SELf109Unit unit) { return Utility.EqualValues(unit.KYOGINO, dcyEntryMap["参加競技-競技コード"]); })) {
					CSVDataAccess.ReportNotice("{0}： {1}行目の参加競技の競技NOはマスタに存在しません。",
						DataFormatter.GetDataDefinitionOf(DataKind.Athletes).Title, intParamLineIndex + 1);
					continue;
				}

				decimal? decParamKiroku;
				try {
					decParamKiroku = RecordAdapter.ConvertToDecimal(dcyEntryMap["参加競技-自己記録"], CodeCategory.EventCode, dcyEntryMap["参加競技-競技コード"]);
					// A record that converts to null is stored as 0.
					if (decParamKiroku == null) {
						decParamKiroku = 0;
					}
				} catch (Exception ex) {
					CSVDataAccess.ReportNotice("{0}： {1}行目。{2}",
						DataFormatter.GetDataDefinitionOf(DataKind.Athletes).Title, intParamLineIndex + 1, ex.Message);
					continue;
				}

				// Only values above 1 are replaced: "3" becomes 0 with a notice. Values below 0
				// are not changed here.
				int intOpenFlg = Utility.ConvertToInt32(dcyEntryMap["参加競技-オープン参加FLG"]);
				//オープン参加FLGは最大０～１
				if (1 < intOpenFlg) {
					intOpenFlg = 0;
					CSVDataAccess.ReportNotice("{0}： {1}行目のオープン参加FLG に 2以上の値が記述されています。0に置き換えて登録しました。",
						DataFormatter.GetDataDefinitionOf(DataKind.Athletes).Title, intParamLineIndex + 1);
				}

				// 行単位登録処理
				try {
					// Both statements receive the record flag converted to an integer;
					// InputAthletes defaulted and validated it earlier.
					DataAccessClient.Evaluate(
						new SQL_INSf10d(new SQL_INSf10dParameters {
							TAIKAINO = intParamTaikaiNo,
							KYOGINO = Utility.ConvertToInt32(dcyEntryMap["参加競技-競技コード"]),
							KYOGISYANO = Utility.ConvertToInt32(dcyParamCellValues["競技者NO"]),
							KIROKU = decParamKiroku,
							OPENFLG = intOpenFlg,
							KIROKUFLG = Utility.ConvertToInt32(dcyEntryMap["参加競技-記録FLG"])
						}));
				} catch {
					try {
						DataAccessClient.Evaluate(
							new SQL_UPDf10c(new SQL_UPDf10cParameters {
								TAIKAINO = intParamTaikaiNo,
								KYOGINO = Utility.ConvertToInt32(dcyEntryMap["参加競技-競技コード"]),
								KYOGISYANO = Utility.ConvertToInt32(dcyParamCellValues["競技者NO"]),
								KIROKU = decParamKiroku,
								OPENFLG = intOpenFlg,
								KIROKUFLG = Utility.ConvertToInt32(dcyEntryMap["参加競技-記録FLG"])
							}));
					} catch (Exception ex) {
						CSVDataAccess.ReportNotice("{0}： {1}行目の参加競技情報が不正です。{2}",
							DataFormatter.GetDataDefinitionOf(DataKind.Athletes).Title, intParamLineIndex + 1, ex.Message);
					}
				}
			}
		}

		/// <summary>
		/// Stores a team's single entry event, and does nothing when the team has no event number.
		/// Unlike the athlete version, it throws instead of reporting, so InputTeam's catch skips
		/// the whole team when the event is missing or the fallback update fails.
		/// </summary>
		private static void InputEntryEventForTeam(int intParamTaikaiNo, AthleteTeam ahtParamObj) {
			if (ahtParamObj.EventNo == null)
				return;
			SQL_SELf109 slfAthleticEvent = new SQL_SELf109(new SQL_SELf109Parameters());
			slfAthleticEvent.Parameters.TAIKAINO = intParamTaikaiNo;
			DataAccessClient.Evaluate(slfAthleticEvent);
			// EventNo is non-null after the early return, so this is a plain match on KYOGINO
			// within this competition's events.
			if (!Array.Exists(slfAthleticEvent.Items, 
				delegate(SQL_SELf109Unit unit) { return unit.KYOGINO == ahtParamObj.EventNo && ahtParamObj.EventNo != null; }))
			{
				throw new Exception("参加競技の競技NOがマスタに存在しません。");
			}
						
			try {
				DataAccessClient.Evaluate(
					new SQL_INSf10d(new SQL_INSf10dParameters {
						TAIKAINO = intParamTaikaiNo,
						KYOGINO = ahtParamObj.EventNo.Value,
						KYOGISYANO = ahtParamObj.TeamNo,
						KIROKU = ahtParamObj.Record,
						OPENFLG = ahtParamObj.OpenEntryCode,
						KIROKUFLG = ahtParamObj.RecordCode
					}));
			} catch {
				try {
					SQL_UPDf10c sql10 = new SQL_UPDf10c(new SQL_UPDf10cParameters());
					sql10.Parameters.TAIKAINO = intParamTaikaiNo;
					sql10.Parameters.KYOGINO = ahtParamObj.EventNo.Value;
					sql10.Parameters.KYOGISYANO = ahtParamObj.TeamNo;
					sql10.Parameters.KIROKU = ahtParamObj.Record;
					sql10.Parameters.OPENFLG = ahtParamObj.OpenEntryCode;
                    // The update converts the record flag to a nullable decimal and keeps null as
                    // null, while the insert passes RecordCode directly.
                    sql10.Parameters.KIROKUFLG = ahtParamObj.RecordCode == null ? null as decimal? : (decimal)ahtParamObj.RecordCode;
					DataAccessClient.Evaluate(sql10);
				} catch (Exception ex) {
					throw new Exception("参加競技情報が不正です。" + ex.Message);
				}
			}
		}

		/// <summary>
		/// Linear search over the SQL_SELf113 rows; the first row with the number decides the
		/// result. For example, a row with KYOGISYANO 501 and KYOGISYAFLG 1 gives DataAsTeam for
		/// 501, a flag of 0 or any other value gives DataAsAthlete, and no row gives NotFound.
		/// </summary>
		private static AthleteDataMatchingResult MatchAthletes(SQL_SELf113 self113ParamData, int intParamKyougishaNo) {
			AthleteDataMatchingResult matchingResult = AthleteDataMatchingResult.NotFound;
			foreach (SQL_SELf113Unit targetUnit in self113ParamData) {
				if (targetUnit.KYOGISYANO == intParamKyougishaNo) {
					matchingResult =  targetUnit.KYOGISYAFLG == 1 ? AthleteDataMatchingResult.DataAsTeam : AthleteDataMatchingResult.DataAsAthlete;
					break;
				}
			}
			return matchingResult;
		}
		#endregion input methods

		#region private methods

		/// <summary>
		/// Throws when SQL_SELf10f returns no row for the competition number. Every import calls it
		/// before opening its input file, so an unknown competition stops the import with this
		/// message.
		/// </summary>
		private static void AssertCompetition(int intParamTaikaiNo) {
			//競技会存在チェック処理
			SQL_SELf10f slfCompetition = new SQL_SELf10f(new SQL_SELf10fParameters());
			slfCompetition.Parameters.TAIKAINO = intParamTaikaiNo;
			DataAccessClient.Evaluate(slfCompetition);
			if (slfCompetition.Items.Length == 0) {
				throw new Exception(string.Format("指定された競技会No【{0}】の競技会情報は存在しません。", intParamTaikaiNo));
			}
		}

		/// <summary>
		/// 時間の書式整形
		/// </summary>
		/// <param name="strParamTargetValue">処理对象</param>
		/// <returns>[true/false]処理結果</returns>
		private static bool AdjustTime(ref string strParamTargetValue) {
			// Values longer than four characters fail. Shorter values are zero-padded on the left
			// and written back through the ref parameter even if the parse then fails. "930"
			// becomes "0930" and passes as 09:30, while "2460" fails because minutes cannot be 60.
			if (strParamTargetValue.Length > 4) {
				return false;
			}
			if (strParamTargetValue.Length < 4) {
				strParamTargetValue = strParamTargetValue.PadLeft(4, '0');
			}
			DateTime dtAdjustTime;
			return DateTime.TryParseExact(strParamTargetValue, "HHmm", null, System.Globalization.DateTimeStyles.None, out dtAdjustTime);
		}

		/// <summary>
		/// 生年月日の指定が正しいか
		/// </summary>
		/// <param name="strParamYear">生年</param>
		/// <param name="strParamSeinenGappi">生年月日</param>
		/// <returns>[true/false]処理結果</returns>
		private static bool AdjustDate(string strParamYear, ref string strParamSeinenGappi) {
			bool blnIsNormalDate = false;
			int intNum = 0;
			string strBuff = string.Empty;
			string strMonth = string.Empty;
			string strDay = string.Empty;
			try {
				// Blank or zero 月日 becomes "0000". Non-numeric text makes Convert.ToInt32 throw,
				// and the catch below turns that into false.
				if (strParamSeinenGappi == string.Empty || Convert.ToInt32(strParamSeinenGappi) == 0) {
					strParamSeinenGappi = "0000";
				}
				// Four digits split as MMdd; three digits are left-padded first, so "315" gives
				// month "03" and day "15". Any other length returns false.
				if (strParamSeinenGappi.Length == 4) {
					strMonth = strParamSeinenGappi.Substring(0, 2);
					strDay = strParamSeinenGappi.Substring(2, 2);
				} else if (strParamSeinenGappi.Length == 3) {
					strMonth = strParamSeinenGappi.PadLeft(4, '0').Substring(0, 2);
					strDay = strParamSeinenGappi.PadLeft(4, '0').Substring(2, 2);
				} else {
					return false;
				}
				blnIsNormalDate = true;
				strBuff = string.Empty;
				if (strMonth == string.Empty) {
					strMonth = "00";
				}
				if (strDay == string.Empty) {
					strDay = "00";
				}

				DateTime dtBuff;

				// The year must be blank or an integer, and both the month and the day must be
				// integers.
				if (
						(strParamYear == string.Empty || int.TryParse(strParamYear, out intNum))
					&&
						(int.TryParse(strMonth, out intNum) && int.TryParse(strDay, out intNum))
				) {
					// With a year, a filled month and day must form a real date, so year "1990"
					// with "0229" fails because 1990 is not a leap year. A month alone passes if
					// it is 12 or less, a day alone if it is 31 or less, and "0000" passes
					// untouched.
					if (strParamYear != string.Empty) {
						if (Convert.ToInt32(strMonth) != 0 && Convert.ToInt32(strDay) != 0) {
							strBuff = strParamYear.PadLeft(4, '0') + strMonth.PadLeft(2, '0') + strDay.PadLeft(2, '0');
							blnIsNormalDate = DateTime.TryParseExact(strBuff, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out dtBuff);
						} else if (Convert.ToInt32(strMonth) != 0 && Convert.ToInt32(strDay) == 0) {
							if (Convert.ToInt32(strMonth) > 12) {
								blnIsNormalDate = false;
							}
						} else if (Convert.ToInt32(strMonth) == 0 && Convert.ToInt32(strDay) != 0) {
							if (Convert.ToInt32(strDay) > 31) {
								blnIsNormalDate = false;
							}
						}
					} else {
						// Without a year, a full date is checked in 2008, a leap year, so "0229"
						// is accepted and "0230" is rejected.
						if (Convert.ToInt32(strMonth) != 0 && Convert.ToInt32(strDay) != 0) {
							strBuff = "2008" + strMonth.PadLeft(2, '0') + strDay.PadLeft(2, '0');
							blnIsNormalDate = DateTime.TryParseExact(strBuff, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out dtBuff);
						} else if (Convert.ToInt32(strMonth) != 0 && Convert.ToInt32(strDay) == 0) {
							if (Convert.ToInt32(strMonth) > 12) {
								blnIsNormalDate = false;
							}
						} else if (Convert.ToInt32(strMonth) == 0 && Convert.ToInt32(strDay) != 0) {
							if (Convert.ToInt32(strDay) > 31) {
								blnIsNormalDate = false;
							}
						}
					}
				} else {
					blnIsNormalDate = false;
				}
				if (!blnIsNormalDate) {
					return false;
				}
				// The result is month then day, four characters in every case that reaches here,
				// for example "0315".
				strParamSeinenGappi = strMonth + strDay;
				return true;
			} catch (Exception) {
				return false;
			}
		}

		/// <summary>
		/// 未指定の場合は０を設定
		/// </summary>
		private static void SetDefaultValueKirokuFlag(int intParamTaikaiNo, int intParamKyougishaNo, Dictionary<string, string> dcyParamCellValues) {
			// For each entry number whose event code parses and whose record flag is blank, the
			// event is looked up with SQL_SELf152. The flag is set to "0", or to "2" when the
			// event's category is Track. The index runs from 1 up to the number of map entries,
			// and only indexes whose code key exists are touched.
			int intChkKyogiNo = -1;
			string strKyogiNoColName = "参加競技-競技コード";
			string strKirokuFlgColName = "参加競技-記録FLG";
			for (int i = 1; i < dcyParamCellValues.Count + 1; i++) {
				if (dcyParamCellValues.ContainsKey(strKyogiNoColName + i.ToString())) {
					intChkKyogiNo = -1;
					if (int.TryParse(dcyParamCellValues[strKyogiNoColName + i.ToString()].ToString(), out intChkKyogiNo)
						&& dcyParamCellValues[strKirokuFlgColName + i.ToString()].ToString().Equals(string.Empty)
					) {
						SQL_SELf152 slfShumoku = new SQL_SELf152(new SQL_SELf152Parameters());
						slfShumoku.Parameters.TAIKAINO = intParamTaikaiNo;
						slfShumoku.Parameters.KYOGINO = Convert.ToInt32(dcyParamCellValues[strKyogiNoColName + i.ToString()]);
						DataAccessClient.Evaluate(slfShumoku);
						if (slfShumoku.ResultSet.Tables[0].Rows.Count <= 0) {
							// Nothing in InputAthletes catches this exception.
							throw new Exception("競技者№＝" + intParamKyougishaNo.ToString() + "の参加競技№＝" + intChkKyogiNo.ToString() + "に該当する種目マスタが見つかりません。");
						}
						//初期値：　０
						dcyParamCellValues[strKirokuFlgColName + i.ToString()] = "0";
						if (IsShhumokuKB_Track(Convert.ToInt32(slfShumoku.ResultSet.Tables[0].Rows[0]["SYUMOKUKUBUN"].ToString()))) {
							//トラック競技の場合・・・初期値：　２
							dcyParamCellValues[strKirokuFlgColName + i.ToString()] = "2";
						}
					}
				}
			}
		}

		/// <summary>
		/// Team version for a single entry group with no number suffix. It returns early when the
		/// code key is missing, the code is not an integer or the flag is already filled; otherwise
		/// it runs the same SQL_SELf152 lookup and applies the same 0 or 2 default.
		/// </summary>
		private static void SetDefaultValueKirokuFlagForTeam(int intParamTaikaiNo, Dictionary<string, string> dcyParamCellValues) {
			int intChkKyogiNo = -1;
			string strKyogiNoColName = "参加競技-競技コード";
			string strKirokuFlgColName = "参加競技-記録FLG";
			if (!dcyParamCellValues.ContainsKey(strKyogiNoColName)) {
				return;
			}
			if (!int.TryParse(dcyParamCellValues[strKyogiNoColName].ToString(), out intChkKyogiNo)) {
				return;
			}
			if (!dcyParamCellValues[strKirokuFlgColName].ToString().Equals(string.Empty)) {
				return;
			}

			SQL_SELf152 slfShumoku = new SQL_SELf152(new SQL_SELf152Parameters());
			slfShumoku.Parameters.TAIKAINO = intParamTaikaiNo;
			slfShumoku.Parameters.KYOGINO = Convert.ToInt32(dcyParamCellValues[strKyogiNoColName]);
			DataAccessClient.Evaluate(slfShumoku);
			if (slfShumoku.ResultSet.Tables[0].Rows.Count <= 0) {
				throw new Exception("参加競技№＝" + intChkKyogiNo.ToString() + "に該当する種目マスタが見つかりません。");
			}
			//初期値：　０
			dcyParamCellValues[strKirokuFlgColName] = "0";
			if (IsShhumokuKB_Track(Convert.ToInt32(slfShumoku.ResultSet.Tables[0].Rows[0]["SYUMOKUKUBUN"].ToString()))) {
				//トラック競技の場合・・・初期値：　２
				dcyParamCellValues[strKirokuFlgColName] = "2";
			}
		}

		/// <summary>
		/// 未指定の場合は０を設定
		/// </summary>
		private static void SetDefaultValueOpenSankaFlag(int intParamTaikaiNo, int intParamKyougishaNo, Dictionary<string, string> dcyParamCellValues) {
			// Sets a blank open flag to "0" only when the paired event code parses, and runs no
			// query.
			int intChkKyogiNo = -1;
			string strKyogiNoColName = "参加競技-競技コード";
			string strOpenSankaFlgColName = "参加競技-オープン参加FLG";
			for (int i = 1; i < dcyParamCellValues.Count + 1; i++) {
				if (dcyParamCellValues.ContainsKey(strKyogiNoColName + i.ToString())) {
					intChkKyogiNo = -1;
					if (int.TryParse(dcyParamCellValues[strKyogiNoColName + i.ToString()].ToString(), out intChkKyogiNo)
						&& dcyParamCellValues[strOpenSankaFlgColName + i.ToString()].ToString().Equals(string.Empty)
					) {
						dcyParamCellValues[strOpenSankaFlgColName + i.ToString()] = "0";
					}
				}
			}
		}

		/// <summary>
		/// Blank text returns blnIsEmptyTrue; otherwise int.TryParse decides, so "12" passes while
		/// "1.5" and "12a" fail.
		/// </summary>
		private static bool IsNumeric(string strParamKyougiNo, bool blnIsEmptyTrue) {

			bool blnRes = true;
			int intConvertData = -1;

			if (strParamKyougiNo.Equals(string.Empty)) {
				blnRes = blnIsEmptyTrue;
			} else {
				if (!int.TryParse(strParamKyougiNo, out intConvertData)) {
					blnRes = false;
				}
			}
			return blnRes;
		}


		/// <summary>
		/// 競技コード1～5の全てを対象に半角数字チェックを行う
		/// </summary>
		private static bool IsNumericKyougiNo(Dictionary<string, string> dcyParamCellValues, bool blnIsEmptyTrue, out string strParamFalseColumName) {

			bool blnRes = true;
			string strKyougiNoColName = string.Empty;
			strParamFalseColumName = string.Empty;
			// Every numbered event code is checked rather than stopping at the first failure, so
			// the out name lists all failing columns joined with "、".
			for (int i = 1; i < dcyParamCellValues.Count + 1; i++) {
				strKyougiNoColName = "参加競技-競技コード" + i.ToString();
				// 項目存在チェック
				if (dcyParamCellValues.ContainsKey(strKyougiNoColName)) {
					if (!IsNumeric(dcyParamCellValues[strKyougiNoColName].ToString(), blnIsEmptyTrue)) {
						if (strParamFalseColumName.Length > 0) {
							strParamFalseColumName = strParamFalseColumName + "、";
						}
						strParamFalseColumName = strParamFalseColumName + strKyougiNoColName;
						blnRes = false;
					}
				}
			}

			return blnRes;
		}

		/// <summary>
		/// Blank or non-numeric codes are ignored here. Each numeric code must match a KYOGINO in
		/// the given list, and the names of failing columns are joined with "、".
		/// </summary>
		private static bool IsValidKyougiNo(SQL_SELf109 self109Data, Dictionary<string, string> dcyParamCellValues, out string strParamFalseColumName) {
			bool blnRes = true;
			int intChkKyogiNo = -1;
			string strKyougiNoColName = string.Empty;
			strParamFalseColumName = string.Empty;
			for (int i = 1; i < dcyParamCellValues.Count + 1; i++) {
				strKyougiNoColName = "参加競技-競技コード" + i.ToString();
				// 項目存在チェック
				if (dcyParamCellValues.ContainsKey(strKyougiNoColName)) {
					intChkKyogiNo = -1;
					if (int.TryParse(dcyParamCellValues[strKyougiNoColName].ToString(), out intChkKyogiNo)) {
						if (!Array.Exists(self109Data.Items, delegate(SQL_SELf109Unit unit) { return Utility.EqualValues(unit.KYOGINO, dcyParamCellValues[strKyougiNoColName]); })) {
							if (strParamFalseColumName.Length > 0) {
								strParamFalseColumName = strParamFalseColumName + "、";
							}
							strParamFalseColumName = strParamFalseColumName + strKyougiNoColName;
							blnRes = false;
						}
					}
				}
			}
			return blnRes;
		}

		/// <summary>
		/// 参加競技-記録FLGの値はマスタの記録FLGに定義された値である必要がある
		/// </summary>
		private static bool IsValidKirokuFlag(Dictionary<string, string> aryParamCellValues, out string strParamFalseColumName) {
			bool blnRes = true;
			int intChkKyogiNo = -1;
			string strConvertSrcData = string.Empty;
			string strKirokuFlgColName = string.Empty;
			strParamFalseColumName = string.Empty;
			// Blank flags pass. A flag fails when it is not an integer or lies outside 0 to 2, as
			// with "3" or "-1".
			for (int i = 1; i < aryParamCellValues.Count + 1; i++) {
				strKirokuFlgColName = "参加競技-記録FLG" + i.ToString();
				// 項目存在チェック
				if (aryParamCellValues.ContainsKey(strKirokuFlgColName)) {
					strConvertSrcData = aryParamCellValues[strKirokuFlgColName].ToString();
					intChkKyogiNo = -1;
					if (!strConvertSrcData.Equals(string.Empty)) {
						if (!int.TryParse(strConvertSrcData, out intChkKyogiNo)) {
							if (strParamFalseColumName.Length > 0) {
								strParamFalseColumName = strParamFalseColumName + "、";
							}
							strParamFalseColumName = strParamFalseColumName + strKirokuFlgColName;
							blnRes = false;
						} else {
							if ((intChkKyogiNo < 0) || 2 < intChkKyogiNo) {
								if (strParamFalseColumName.Length > 0) {
									strParamFalseColumName = strParamFalseColumName + "、";
								}
								strParamFalseColumName = strParamFalseColumName + strKirokuFlgColName;
								blnRes = false;
							}
						}
					}
				}
			}
			return blnRes;
		}

		/// <summary>
		/// チームの場合記録フラグはマスタに定義された値である必要がある
		/// </summary>
		private static bool IsValidKirokuFlagForTeam(Dictionary<string, string> aryParamCellValues, out string strParamFalseColumName) {
			bool blnRes = true;
			int intChkKyogiNo = -1;
			string strConvertSrcData = string.Empty;
			string strKirokuFlgColName = string.Empty;
			strParamFalseColumName = string.Empty;
			do {
				strKirokuFlgColName = "参加競技-記録FLG";
			} while (!aryParamCellValues.ContainsKey(strKirokuFlgColName));

			// Reads the single "参加競技-記録FLG" cell and applies the same rule as the athlete version:
			// blank passes, otherwise it must be an integer from 0 to 2.
			strConvertSrcData = aryParamCellValues[strKirokuFlgColName].ToString();
			intChkKyogiNo = -1;
			if (!strConvertSrcData.Equals(string.Empty)) {
				if (!int.TryParse(strConvertSrcData, out intChkKyogiNo)) {
					if (strParamFalseColumName.Length > 0) {
						strParamFalseColumName = strParamFalseColumName + "、";
					}
					strParamFalseColumName = strParamFalseColumName + strKirokuFlgColName;
					blnRes = false;
				} else {
					if ((intChkKyogiNo < 0) || 2 < intChkKyogiNo) {
						if (strParamFalseColumName.Length > 0) {
							strParamFalseColumName = strParamFalseColumName + "、";
						}
						strParamFalseColumName = strParamFalseColumName + strKirokuFlgColName;
						blnRes = false;
					}
				}
			}
			
			return blnRes;
		}

		/// <summary>
		/// 参加競技-オープン参加FLGの値は未登録またが０～１
		/// </summary>
		private static bool IsValidOpenSankaFlag(Dictionary<string, string> aryParamCellValues, out string strParamFalseColumName) {
			bool blnRes = true;
			int intChkKyogiNo = -1;
			string strConvertSrcData = string.Empty;
			string strOpenSankaFlgColName = string.Empty;
			strParamFalseColumName = string.Empty;
			// Same pattern as the record-flag check, but the allowed range is 0 to 1, so "2"
			// fails.
			for (int i = 1; i < aryParamCellValues.Count + 1; i++) {
				strOpenSankaFlgColName = "参加競技-オープン参加FLG" + i.ToString();
				// 項目存在チェック
				if (aryParamCellValues.ContainsKey(strOpenSankaFlgColName)) {
					strConvertSrcData = aryParamCellValues[strOpenSankaFlgColName].ToString();
					intChkKyogiNo = -1;
					if (!strConvertSrcData.Equals(string.Empty)) {
						if (!int.TryParse(strConvertSrcData, out intChkKyogiNo)) {
							if (strParamFalseColumName.Length > 0) {
								strParamFalseColumName = strParamFalseColumName + "、";
							}
							strParamFalseColumName = strParamFalseColumName + strOpenSankaFlgColName;
							blnRes = false;
						} else {
							if ((intChkKyogiNo < 0) || 1 < intChkKyogiNo) {
								if (strParamFalseColumName.Length > 0) {
									strParamFalseColumName = strParamFalseColumName + "、";
								}
								strParamFalseColumName = strParamFalseColumName + strOpenSankaFlgColName;
								blnRes = false;
							}
						}
					}
				}
			}
			return blnRes;
		}


		/// <summary>トラック種目か判断する</summary>
		/// <param name="intParamShumokuKB">種目区分</param>
		private static bool IsShhumokuKB_Track(int intParamShumokuKB) {
			bool blnRes = false;
			// Looks the category value up in CodeMap.AthleticEventMap and compares its category Id
			// with "Track"; any other Id gives false.
			if (CodeMap.AthleticEventMap.GetValue(intParamShumokuKB).Category.Id.Equals("Track")) {
				blnRes = true;
			}
			return blnRes;
		}

		#endregion private methods
	}
}
