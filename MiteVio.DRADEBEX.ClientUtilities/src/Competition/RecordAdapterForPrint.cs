/*
 * Converts athletic records between the text form that is typed or printed and the nullable
 * decimal form that RecordConverter works with. The event's recording unit decides which parse and
 * format rules apply. A static cache of event master entries is filled by one of three loaders and
 * shared by every conversion, and the conversion methods load it for the current competition while
 * it is still null. Text input is narrowed to half-width, split into a fixed number of elements by
 * AnalyzeRecordString with checks on each element, padded with default values and passed on.
 * Malformed text raises exceptions, while an event code missing from the cache gives null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.VisualBasic;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using CodeCategoryForPrint = MiteVio.DRADEBEX.ClientUtilities.CSV.CodeCategory;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// このクラスは、印刷内部で使用するDecimal型とString型の記録データの相互変換機能を提供します。
    /// </summary>
    public static class RecordAdapterForPrint
	{
		/// <summary>
		/// Shared by all callers and null until the first load. Each loader replaces the whole
		/// array rather than adding to it, so entries loaded for an earlier competition are gone
		/// after a reload.
		/// </summary>
		private static EventDataUnitForPrint[] eventDataList;

		/// <summary>
		/// Column names whose values hold official records. IsConvertingTarget compares against
		/// them ignoring case.
		/// </summary>
		private static readonly string[] officialTargets =
		{
			"KIROKU",
			"KIROKUA",
			"KIROKUB",
			"TUKAKIROKU",
		};

		/// <summary>
		/// Checks one split element by its position and rejects it by throwing. The index is the
		/// position in the split text before padding, so index 0 is the leftmost typed element,
		/// whichever slot it ends up in.
		/// </summary>
		private delegate void DataEntryChecker(int index, string value);

		/// <summary>
		/// 指定された列名が公認記録対象の列名であるかどうかを判定します。
		/// </summary>
		/// <param name="columnName">検査対象の列名</param>
		/// <returns>公認記録を示す列名であれば true、それ以外であれば false</returns>
		public static bool IsConvertingTarget(string columnName)
		{
			// string.Compare with ignoreCase true makes "kiroku" match. A null name compares
			// unequal to every entry and yields false.
			return Array.Exists(officialTargets, (name) => string.Compare(name, columnName, true) == 0);
		}

        /// <summary>
        /// 競技マスター情報を再読込します
        /// </summary>
        /// <param name="taikaino">大会NO (省略時は現在の競技会)</param>
        public static void ReloadMasterData(int? taikaino = null)
        {
            SQL_SELf12f evaluator;

            // A failure in the query or in building the units is logged and not rethrown. Because
            // eventDataList is assigned last, a failed reload leaves the previous array, or null,
            // in place.
            try
            {
                // 競技マスター情報を探しだす
                evaluator = new SQL_SELf12f(new SQL_SELf12fParameters());
                // With no argument the number of the current competition is used.
                evaluator.Parameters.TAIKAINO = taikaino ?? CompetitionBundler.Current.Number;
                DataAccessClient.Evaluate(evaluator);

                List<EventDataUnitForPrint> eventDataVector = new List<EventDataUnitForPrint>();
                // One cache entry per returned row, in query order. FindEventData takes the first
                // match, so this order decides between duplicate codes.
                Array.ForEach(evaluator.Items, (unit) => eventDataVector.Add(new EventDataUnitForPrint(unit)));

                eventDataList = eventDataVector.ToArray();
            }
            catch (Exception exception)
            {
                LogSender.SendTraceLog(TraceType.Error, exception.Message);
            }
        }

        /// <summary>
        /// 競技マスター情報を指定された競技情報から再読込します
        /// </summary>
        /// <param name="untParamKyougiInf">競技情報</param>
        public static void ReloadMasterData(SQL_SELb759Unit[] untParamKyougiInf)
        {
            try
            {
                List<EventDataUnitForPrint> eventDataVector = new List<EventDataUnitForPrint>();
                // Same build as the other overload, but from rows the caller already holds, with
                // no database query.
                Array.ForEach(untParamKyougiInf, (unit) => eventDataVector.Add(new EventDataUnitForPrint(unit)));

                eventDataList = eventDataVector.ToArray();
            }
            catch (Exception exception)
            {
                LogSender.SendTraceLog(TraceType.Error, exception.Message);
            }
        }

        /// <summary>
        /// マスタファイルから競技情報を取り出し、記録変換時の引当情報を作成します。
        /// </summary>
        /// <param name="source">再生成の元となるマスターレコード要素</param>
        public static void ImportAthleticEventMaster(SQL_SELf101 source)
		{
            List<EventDataUnitForPrint> eventDataVector = new List<EventDataUnitForPrint>();
            // There is no catch here, unlike ReloadMasterData, so a failure reaches the caller and
            // the cache keeps its old value.
            Array.ForEach(source.Items, (unit) => eventDataVector.Add(new EventDataUnitForPrint(unit)));

            eventDataList = eventDataVector.ToArray();
        }

		/// <summary>
		/// 指定された記録データ、および引当キーから競技大会標準型記録データ(decimal型)を作成します。
		/// </summary>
		/// <param name="record">記録データ</param>
		/// <param name="category">引当キー区分</param>
		/// <param name="code">引当キー</param>
		/// <param name="recordingMethod">記録方法コード</param>
		/// <returns>競技大会標準型記録データ</returns>
		public static decimal? ConvertToDecimal(string record, CodeCategoryForPrint category, int code, int recordingMethod)
		{
			string[] tokens;

			// Empty input means no record and returns null before any master lookup.
			if (string.IsNullOrEmpty(record))
			{
				return null;
			}

			// Lazy load for the current competition. If that load fails, the failure is only
			// logged.
			if (eventDataList == null)
			{
				ReloadMasterData();
			}

			EventDataUnitForPrint eventData = FindEventData(code, category);
			// An unknown code is logged by FindEventData and gives null rather than an exception.
			if (eventData == null)
			{
				return null;
			}

			// 全角英数などを半角英数に統一
			record = Strings.StrConv(record, VbStrConv.Narrow, 0);

			tokens = null;

			// 単位の引当を行う
			GenericCodeGroup groupOfUnits = GenericCodeMap.GroupOf("RecordingUnits");

			// Units are compared with codes read from the RecordingUnits group, so the chosen
			// branch follows master data, not fixed numbers.
			int recordingUnit = eventData.RecordingUnit;

			// Seconds records use the strict-time parser. The unit is then rewritten to
			// StrictTime, so RecordConverter gets the unit code that matches the four elements.
			if (recordingUnit == groupOfUnits.GetValue("Seconds").Code)
			{
				tokens = AnalyzeRecordStringAsStrictTime(record);
				// 変換のため調整
				recordingUnit = groupOfUnits.GetValue("StrictTime").Code;
			}
			else if (recordingUnit == groupOfUnits.GetValue("Time").Code)
			{
				// Time splits on '.' and ':' into exactly three elements, with no separate
				// fraction. For example, "1:03.56" gives ["1","03","56"] and "58:59" gives
				// ["0","58","59"].
				tokens = AnalyzeRecordStringAsTime(record);
			}
			else if (recordingUnit == groupOfUnits.GetValue("StrictTime").Code)
			{
				// StrictTime gives hours, minutes, seconds and a fraction. For example, "1:03.56"
				// gives ["0","1","03","56"] and "14" gives ["0","0","14","000"].
				tokens = AnalyzeRecordStringAsStrictTime(record);
			}
			else if (recordingUnit == groupOfUnits.GetValue("Meters").Code)
			{
				// Meters gives metres and centimetres. "7.25" and "7m25" both give ["7","25"], and
				// "7" gives ["7","00"].
				tokens = AnalyzeRecordStringAsRange(record);
			}
			else if (recordingUnit == groupOfUnits.GetValue("Score").Code)
			{
				// Score passes the whole narrowed string as one element.
				tokens = AnalyzeRecordStringAsScore(record);
			}
			else
			{
				// A unit not listed above stops the conversion with an exception instead of a
				// null.
				throw new Exception("競技種目のデータが整合していません。");
			}

			return RecordConverter.ConvertToDecimal(recordingUnit, recordingMethod, tokens);
		}

		/// <summary>
		/// 指定された競技大会標準型記録データ(decimal型)、および引当キーから記録データを作成します。
		/// </summary>
		/// <param name="record">成形対象の記録データ</param>
		/// <param name="category">引当キー区分</param>
		/// <param name="code">引当キー</param>
		/// <param name="recordingMethod">記録方法コード</param>
		/// <returns>競技大会標準型記録データ(decimal型)</returns>
		public static decimal? ConvertToDecimal(string record, CodeCategoryForPrint category, string code, string recordingMethod)
		{
			// Null or empty code strings become 0, and non-numeric ones throw FormatException.
			return ConvertToDecimal(record, category, ConvertToInt32(code), ConvertToInt32(recordingMethod));
		}

		/// <summary>
		/// 指定された記録データ、および引当キーから競技大会標準型記録データ(decimal型)を作成します。
		/// </summary>
		/// <param name="record">記録データ</param>
		/// <param name="category">引当キー区分</param>
		/// <param name="code">引当キー</param>
		/// <returns>競技大会標準型記録データ</returns>
		public static decimal? ConvertToDecimal(string record, CodeCategoryForPrint category, int code)
		{
                // Recording method code 4 is the default for every shortened overload and for the
                // DataRow overload.
                return ConvertToDecimal(record, category, code, 4);
		}

		/// <summary>
		/// 指定された記録データ、および引当キーから競技大会標準型記録データ(decimal型)を作成します。
		/// </summary>
		/// <param name="record">記録データ</param>
		/// <param name="category">引当キー区分</param>
		/// <param name="code">引当キー</param>
		/// <returns>競技大会標準型記録データ</returns>
		public static decimal? ConvertToDecimal(string record, CodeCategoryForPrint category, string code)
		{
                // Passes "4", which the string overload turns back into 4.
                return ConvertToDecimal(record, category, code, 4.ToString());
		}

		/// <summary>
		/// 指定された競技大会標準型記録データ(decimal型)、および引当キーから記録データ(文字列型)を作成します。
		/// </summary>
		/// <param name="record">成形対象の記録データ</param>
		/// <param name="category">引当キー区分</param>
		/// <param name="code">引当キー</param>
		/// <param name="recordingMethod">記録方法コード</param>
		/// <returns>記録データ</returns>
		public static string ConvertToString(decimal? record, CodeCategoryForPrint category, int code, int recordingMethod)
		{
			// A null decimal formats as an empty string, while an unknown event below gives null,
			// so callers can tell the two cases apart.
			if (record == null)
			{
				return string.Empty;
			}

			if (eventDataList == null)
			{
				ReloadMasterData();
			}

			EventDataUnitForPrint eventData = FindEventData(code, category);

			if (eventData == null)
			{
				return null;
			}

			// The stored unit is passed unchanged. The Seconds-to-StrictTime rewrite done when
			// parsing is not applied here.
			return RecordConverter.ConvertToString(eventData.RecordingUnit, recordingMethod, (decimal)record);
		}

		/// <summary>
		/// 指定された競技大会標準型記録データ(decimal型)、および引当キーから記録データ(文字列型)を作成します。
		/// </summary>
		/// <param name="record">成形対象の記録データ</param>
		/// <param name="category">引当キー区分</param>
		/// <param name="code">引当キー</param>
		/// <returns>記録データ</returns>
		public static string ConvertToString(decimal? record, CodeCategoryForPrint category, int code)
		{
			return ConvertToString(record, category, code, 4);
		}

		/// <summary>
		/// 行の記録の列から記録データ(文字列型)を作成します。引当キーは行の列から決めます:
		/// 歴代記録のラップ (REKIDAINO, LAPNO) は歴代記録、歴代記録の混成 (REKIDAINO, SYUMOKUNO) と SABUNO が 0 以外の行は混成の内訳種目、それ以外は競技 (KYOGINO)。
		/// 記録方法コードは測定区分 (SOKUTEI) の列があればその値です。
		/// </summary>
		/// <param name="row">記録の列を含む行</param>
		/// <param name="columnName">記録の列名</param>
		/// <returns>記録データ。記録がない (NULL、0) ときは空文字列、引き当てられないときは値のまま</returns>
		public static string ConvertToString(DataRow row, string columnName)
		{
			object value = row[columnName];
			// Zero counts as no record, the same as DBNull.
			if (value is DBNull || Convert.ToDecimal(value) == 0)
			{
				return string.Empty;
			}
			DataColumnCollection columns = row.Table.Columns;
			CodeCategoryForPrint category = CodeCategoryForPrint.EventCode;
			// The default key is the event number. In a table without KYOGINO it starts as DBNull,
			// which later sends the value to ReviseValue unformatted.
			object code = columns.Contains("KYOGINO") ? row["KYOGINO"] : DBNull.Value;
			// Order matters here. A table with REKIDAINO, LAPNO and SYUMOKUNO takes this branch,
			// and any table with one of the two REKIDAINO pairs never looks at SABUNO.
			if (columns.Contains("REKIDAINO") && columns.Contains("LAPNO"))
			{
				category = CodeCategoryForPrint.LegacyCode;
				code = row["REKIDAINO"];
			}
			else if (columns.Contains("REKIDAINO") && columns.Contains("SYUMOKUNO"))
			{
				category = CodeCategoryForPrint.MixedEventCode;
				code = row["SYUMOKUNO"];
			}
			else if (columns.Contains("SABUNO") && !(row["SABUNO"] is DBNull) && Convert.ToInt32(row["SABUNO"]) != 0)
			{
				// A nonzero SABUNO replaces the event key. FindEventData then matches it only
				// against mixed entries.
				category = CodeCategoryForPrint.MixedEventCode;
				code = row["SABUNO"];
			}
			// A missing or NULL SOKUTEI falls back to the default method 4.
			int recordingMethod = columns.Contains("SOKUTEI") && !(row["SOKUTEI"] is DBNull) ? Convert.ToInt32(row["SOKUTEI"]) : 4;
			string text = code is DBNull ? null : ConvertToString(Convert.ToDecimal(value), category, Convert.ToInt32(code), recordingMethod);
			// Both a NULL key and an unmatched event end here, so the raw value is revised instead
			// of being dropped.
			return text ?? ClientUtilities.CSV.Utility.ReviseValue(value);
		}

		private static EventDataUnitForPrint FindEventData(int code, CodeCategoryForPrint category)
		{
			EventDataUnitForPrint eventData = null;

			switch (category)
			{
				case CodeCategoryForPrint.EventCode:
					// Array.Find returns the first match, so with duplicate codes the earliest
					// loaded entry wins.
					eventData = Array.Find(eventDataList, (element) => element.EventCode == code);
					break;
				case CodeCategoryForPrint.MixedEventCode:
					// Needs both a matching athletic event code and IsMixedEvent. The same code on
					// a non-mixed entry is skipped.
					eventData = Array.Find(eventDataList, (element) => element.AthleticEventCode == code && element.IsMixedEvent);
					break;
				case CodeCategoryForPrint.AthleticEventCode:
					// A plain athletic event code matches mixed and non-mixed entries alike.
					eventData = Array.Find(eventDataList, (element) => element.AthleticEventCode == code);
					break;
				case CodeCategoryForPrint.LegacyCode:
					eventData = Array.Find(eventDataList, (element) => element.LegacyCode == code);
					break;
                // Any other category leaves eventData null and goes down the logged not-found
                // path.
                default:
                    break;
			}

			if (eventData == null)
			{
				// Every miss is logged here, so callers return null without logging again.
				LogSender.SendTraceLog(TraceType.Error, "マスタに該当する競技種目データが存在しないため、記録区分を引き当てることができません。");
				return null;
			}

			return eventData;
		}

		#region <記録変換関連のメソッド>

		/// <summary>
		/// 文字列型の記録データを解析し、"ss.SS"、もしくは"mm:ss.SS"という変換基準形式の時間データ(string型配列s[])を作成します。
		/// 変換された各文字列要素は秒分で相対的位置が決まります(上記の例で言うと "mm:ss.SS" の場合のs[0]には"mm"、s[1]には"ss"、s[2]には"SS"が入っています)。
		/// </summary>
		/// <param name="record">記録データ(例 "1:03.56", "58:59", "14")</param>
		/// <returns>配列化された記録データ(変換基準形式)</returns>
		private static string[] AnalyzeRecordStringAsShortTime(string record)
		{
			return AnalyzeRecordString(CheckLimitOfTimeEntry, 2, record, "0", "000", '.', '.');
		}

		/// <summary>
		/// 文字列型の記録データを解析し、"hh:mm:ss.SS"という変換基準形式の時間データ(string型配列s[])を作成します。
		/// 変換された各文字列要素は時分秒で相対的位置が決まります(上記の例で言うと"hh:mm:ss.SS"の場合のs[0]には"hh"、s[1]には"mm"、s[2]には"ss"、s[3]には"SS"が入っています)。
		/// </summary>
		/// <param name="record">記録データ</param>
		/// <returns>配列化された記録データ(変換基準形式)</returns>
		private static string[] AnalyzeRecordStringAsTime(string record)
		{
			return AnalyzeRecordString(CheckLimitOfTimeEntry, 3, record, "0", null, null, '.', ':');
		}

		/// <summary>
		/// 文字列型の記録データを解析し、"hh:mm:ss.SSS"という変換基準形式の時間データ(string型配列s[])を作成します。
		/// 変換された各文字列要素は時分秒で相対的位置が決まります(上記の例で言うと"hh:mm:ss.SSS"の場合のs[0]には"hh"、s[1]には"mm"、s[2]には"ss"、s[3]には"SSS"が入っています)。
		/// </summary>
		/// <param name="record">記録データ</param>
		/// <returns>配列化された記録データ(変換基準形式)</returns>
		private static string[] AnalyzeRecordStringAsStrictTime(string record)
		{
			return AnalyzeRecordString(CheckLimitOfTimeEntry, 4, record, "0", "000", '.', '.', ':');
		}

		/// <summary>
		/// 文字列型の記録データを解析し、"ddd.ccm"という変換基準形式の位置表示データ(string型配列s[])を作成します。
		/// 変換された各文字列要素は米cmで相対的位置が決まります(上記の例で言うと"ddd.ccm"の場合のs[0]には"ddd"、s[1]には"cc"が入っています)。
		/// </summary>
		/// <param name="record">記録データ</param>
		/// <returns>配列化された記録データ(変換基準形式)</returns>
		private static string[] AnalyzeRecordStringAsRange(string record)
		{
			return AnalyzeRecordString(CheckEmptyEntry, 2, record, "0", "00", null, '.', 'm');
		}

		/// <summary>
		/// 文字列型の記録データを解析し、"dddd"という変換基準形式の計測データ(string型配列s[])を作成します。
		/// </summary>
		/// <param name="record">記録データ</param>
		/// <returns>配列化された記録データ(変換基準形式)</returns>
		private static string[] AnalyzeRecordStringAsScore(string record)
		{
			return new string[] { record };
		}

		/// <summary>
		/// 変換の際に引数で渡されたカンマ区切り文字列を、デフォルトの記録変換基準形式にして戻り値として返します。
		/// </summary>
		/// <param name="checkEntry">正しい記録書式かどうかを判定するデリゲート</param>
		/// <param name="elementCount">記録に含まれている要素数</param>
		/// <param name="record">カンマ区切りの記録データ</param>
		/// <param name="leftSuggestion">小数点以外の記録要素に指定がない場合のデフォルトの値</param>
		/// <param name="rightSuggestion">小数以下の記録要素に入っている指定がない場合のデフォルトの値</param>
		/// <param name="decimalPointMark">小数点記号</param>
		/// <param name="separators">セパレータに指定可能な特殊記号のリスト</param>
		/// <returns>配列化された記録データ(変換基準形式)</returns>
		private static string[] AnalyzeRecordString(DataEntryChecker checkEntry, int elementCount,
			string record, string leftSuggestion, string rightSuggestion, char? decimalPointMark, params char[] separators)
		{
			List<char> points;
			char ch;
			string strCommas, strAfterComma;
			int i, decimalPointPos, value;
			string[] separatedRecord;
			List<string> generatedRecords;
			int index;

			// Fewer than two elements, or no separators, returns an empty array without reading
			// the record.
			if (elementCount <= 1 || separators.Length == 0)
			{
				return new string[0];
			}

			// points holds every character the first count check splits on. An explicit decimal
			// mark is added to it.
			points = new List<char>(separators);

			if (decimalPointMark != null)
			{
				points.Add((char)decimalPointMark);
			}
			else if (!string.IsNullOrEmpty(rightSuggestion))
			{
				char[] chars = separators;
				// When the mark is guessed, the first separator present in the record wins, in
				// separator order. For Meters, "7.25" picks '.' and "7m25" picks 'm'. Array.Find
				// returns '\0' when no separator is present.
				ch = Array.Find(chars, (separator) => record.Contains(separator.ToString()));

				// 半角・全角スペース、またはタブ以外であるならセットする
				if (ch != '\0' && !char.IsWhiteSpace(ch))
				{
					decimalPointMark = ch;
				}
				else
				{
					// なにもつかっていないのなら、配列の一番先頭を登録しておく。
					decimalPointMark = separators[0];
				}
			}

			// Rough count over the whole record, fraction included. For example, StrictTime
			// "1:2:3:4.5" splits into five pieces against four and throws.
			if (record.Split(points.ToArray()).Length > elementCount)
			{
				throw new Exception(string.Format("入力された記録要素数が多すぎます。この競技記録の形式は最大でも{0}個の要素で構成されなければなりません。", elementCount));
			}

			if (decimalPointMark != null)
			{
				decimalPointPos = record.LastIndexOf((char)decimalPointMark);

				// "14" and "14." both take the default fraction; StrictTime, for example, gets
				// "000".
				if (decimalPointPos == -1 || decimalPointPos == record.Length - 1)
				{
					// 小数点区切り文字が無い場合、もしくは末尾に小数点があった場合は、補完要素を使用する
					strCommas = record.TrimEnd((char)decimalPointMark);
					strAfterComma = rightSuggestion;
				}
				else
				{
					// 小数点区切り文字があり、最後ではない場合、小数点区切り文字で記録を分割する
					strCommas = record.Substring(0, decimalPointPos);
					strAfterComma = record.Substring(decimalPointPos + 1);

					// A fraction longer than the default throws. StrictTime allows three digits
					// and Meters two, so "7.255" fails.
					if (strAfterComma.Length > rightSuggestion.Length)
					{
						throw new Exception(string.Format("入力された記録における小数点以下の桁数が{0}桁を超えています。", rightSuggestion.Length));
					}
				}

				// The fraction takes one element slot, leaving the rest for the part left of the
				// mark.
				elementCount--;
			}
			else
			{
				// Without a decimal mark, as in Time, the fraction digits are split like any other
				// element.
				strCommas = record;
				strAfterComma = null;
			}

			// A negative integer left part such as "-5" moves to the fraction slot, so StrictTime
			// gives ["0","0","0","-5"].
			if (int.TryParse(strCommas, out value) && value < 0)
			{
				// 負の値の場合は小数点以下の要素として扱う
				strAfterComma = strCommas;
				strCommas = "0";
			}

			// This first split keeps empty pieces, so CheckEntries sees gaps. In "1::05" the empty
			// middle piece throws.
			separatedRecord = SplitString(strCommas, separators, false);

			CheckEntries(separatedRecord, checkEntry);

			// セパレータが正しい文字かどしているか調べる
			if (Array.Exists(separatedRecord, (token) => !string.IsNullOrEmpty(token) && !int.TryParse(token, out i)))
			{
				throw new Exception(string.Format("入力された記録に含まれるセパレータに規定以外のものが使用されています。セパレータは '{0}' でなければなりません。", string.Join("' または '", Array.ConvertAll(separators, (separator) => separator.ToString()))));
			}

			// This second split drops empty pieces. A leading separator, as in ":05", is therefore
			// ignored and the value is padded like "05".
			separatedRecord = SplitString(strCommas, separators, true);

			if (separatedRecord.Length > elementCount)
			{
				throw new Exception(string.Format("入力された記録要素数が多すぎます。この競技記録の形式は最大でも{0}個の要素で構成されなければなりません。", elementCount));
			}

			// 不足している記録要素を補完値で埋める。
			generatedRecords = new List<string>();
			// Padding on the left keeps elements aligned to the right. For example, StrictTime
			// "3:05" gives ["0","3","05","000"].
			for (index = 0; index < Math.Abs(elementCount - separatedRecord.Length); index++)
			{
				generatedRecords.Add(leftSuggestion);
			}
			generatedRecords.AddRange(separatedRecord);

			// 小数点以下の要素があれば追加する。
			if (!string.IsNullOrEmpty(strAfterComma))
			{
				// Time leaves this null, so its result never has a fraction element.
				generatedRecords.Add(strAfterComma);
			}

			return generatedRecords.ToArray();
		}

		/// <summary>
		/// 特殊文字が含まれた文字列を、特殊文字の文字列を取り除きながら分割します。
		/// </summary>
		/// <param name="value">記録データ</param>
		/// <param name="separators">セパレータに指定可能な特殊記号のリスト</param>
		/// <param name="removeEmptyEntries">空要素を除外する(true)、除外しない(false)</param>
		/// <returns>分割された記録データ</returns>
		private static string[] SplitString(string value, char[] separators, bool removeEmptyEntries)
		{
			string[] result = value.Split(separators,
				removeEmptyEntries ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);

			for (int i = 0; i < result.Length; i++)
			{
				// Trimming lets "1 : 03" parse. A piece of only spaces becomes empty and is then
				// caught as an empty element.
				result[i] = result[i].Trim();
			}

			return result;
		}

		/// <summary>
		/// 指定された検査対象値が正しい書式であるかどうか、検査対象位置と専用の検査デリゲートによって検査します。
		/// </summary>
		/// <param name="values">記録データ要素の配列</param>
		/// <param name="checkEntry">要素が正しい書式であるかどうかを判定するデリゲート</param>
		private static void CheckEntries(string[] values, DataEntryChecker checkEntry)
		{
			// A null checker skips validation altogether.
			if (checkEntry != null)
			{
				for (int i = 0; i < values.Length; i++)
				{
					checkEntry(i, values[i]);
				}
			}
		}

		/// <summary>
		/// 記録の要素が空ではないことを確認します。
		/// </summary>
		/// <param name="index">配列インデックス値</param>
		/// <param name="value">設定文字列値</param>
		private static void CheckEmptyEntry(int index, string value)
		{
			// The leftmost piece may be empty, which is what lets a leading separator through.
			if (index > 0 && string.IsNullOrEmpty(value))
			{
				throw new Exception("入力された記録の要素に空要素が存在します。\r\n例えば、hh:mm:ssフォーマットにおいて、mmが記述されていない、あるいは空白文字であることなどが考えられます。");
			}
		}

		/// <summary>
		/// 記録の時分秒の要素が0以上59以下の値であることを確認します。
		/// </summary>
		/// <param name="index">配列インデックス値</param>
		/// <param name="value">設定文字列値</param>
		private static void CheckLimitOfTimeEntry(int index, string value)
		{
			CheckEmptyEntry(index, value);

			// Only pieces after the first are limited to 0–59, so the leading piece can exceed 59.
			// For example, StrictTime "75:10" gives ["0","75","10","000"].
			if (index > 0)
			{
				// A non-numeric piece throws FormatException here, before the separator check
				// runs.
				int minSecFraction = Convert.ToInt32(value);

				if (minSecFraction < 0 || minSecFraction >= 60)
				{
					throw new Exception("入力された時間の要素は0～59の値を指定して下さい。");
				}
			}
		}

		/// <summary>
		/// 文字列が数値だと変換できる場合はint型値を取得します。
		/// </summary>
		/// <param name="source">変換元</param>
		/// <returns>int型数値</returns>
		private static int ConvertToInt32(string source)
		{
			// Null or empty becomes 0, and anything non-numeric throws.
			return (string.IsNullOrEmpty(source) ? 0 : Convert.ToInt32(source));
		}

		#endregion
	}
}
