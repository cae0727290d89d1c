using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.ClientUtilities.CSV
{
    /// <summary>
    /// CSV の記録データ (文字列) と、競技大会標準型の記録データ (decimal) の相互変換。
    /// 記録の形式 (記録区分) は、競技・混成の内訳種目・歴代記録ごとの引当情報から決める。
    /// (UtilityEfml の RecordAdapterForPrint と同じ変換)
    /// </summary>
    internal static class RecordAdapter
    {
        /// <summary>
        /// 記録方法の指定がないときの記録方法コード (記録の桁数のまま)
        /// </summary>
        private const int DefaultRecordingMethod = 4;

        private static readonly string[] officialTargets =
        {
            "KIROKU",
            "KIROKUA",
            "KIROKUB",
            "TUKAKIROKU",
        };

        /// <summary>
        /// 引当情報。null の間は、変換の前に現在の競技会から読み込む。
        /// </summary>
        private static EventData[] eventDataList;

        private delegate void DataEntryChecker(int index, string value);

        /// <summary>
        /// 列名が記録の列か
        /// </summary>
        internal static bool IsConvertingTarget(string columnName)
        {
            return Array.Exists(officialTargets, (name) => string.Compare(name, columnName, true) == 0);
        }

        /// <summary>
        /// 引当情報を現在の競技会から再読込する
        /// </summary>
        internal static void ReloadMasterData()
        {
            ReloadMasterData(CompetitionBundler.Current.Number);
        }

        /// <summary>
        /// 引当情報を指定の競技会から再読込する
        /// </summary>
        internal static void ReloadMasterData(int taikaino)
        {
            try
            {
                SQL_SELf12f evaluator = new SQL_SELf12f(new SQL_SELf12fParameters());
                evaluator.Parameters.TAIKAINO = taikaino;
                DataAccessClient.Evaluate(evaluator);
                eventDataList = Array.ConvertAll(evaluator.Items, (unit) => new EventData(unit));
            }
            catch (Exception exception)
            {
                LogSender.SendTraceLog(TraceType.Error, exception.Message);
            }
        }

        /// <summary>
        /// 種目マスタから引当情報を作る (種目コードで引き当てる変換のため)
        /// </summary>
        internal static void ImportAthleticEventMaster(SQL_SELf101 source)
        {
            eventDataList = Array.ConvertAll(source.Items, (unit) => new EventData(unit));
        }

        /// <summary>
        /// 記録データ (文字列) を記録 (decimal) にする。空、または引当がなければ null。形式が違えば例外。
        /// </summary>
        internal static decimal? ConvertToDecimal(string record, CodeCategory category, int code, int recordingMethod)
        {
            if (string.IsNullOrEmpty(record))
            {
                return null;
            }
            if (eventDataList == null)
            {
                ReloadMasterData();
            }
            EventData eventData = FindEventData(code, category);
            if (eventData == null)
            {
                return null;
            }

            // 全角英数などを半角英数に統一
            record = record.Normalize(NormalizationForm.FormKC);

            string[] tokens;
            GenericCodeGroup groupOfUnits = GenericCodeMap.GroupOf("RecordingUnits");
            int recordingUnit = eventData.RecordingUnit;
            if (recordingUnit == groupOfUnits.GetValue("Seconds").Code)
            {
                tokens = AnalyzeRecordStringAsStrictTime(record);
                recordingUnit = groupOfUnits.GetValue("StrictTime").Code;
            }
            else if (recordingUnit == groupOfUnits.GetValue("Time").Code)
            {
                tokens = AnalyzeRecordStringAsTime(record);
            }
            else if (recordingUnit == groupOfUnits.GetValue("StrictTime").Code)
            {
                tokens = AnalyzeRecordStringAsStrictTime(record);
            }
            else if (recordingUnit == groupOfUnits.GetValue("Meters").Code)
            {
                tokens = AnalyzeRecordStringAsRange(record);
            }
            else if (recordingUnit == groupOfUnits.GetValue("Score").Code)
            {
                tokens = new string[] { record };
            }
            else
            {
                throw new Exception("競技種目のデータが整合していません。");
            }
            return RecordConverter.ConvertToDecimal(recordingUnit, recordingMethod, tokens);
        }

        internal static decimal? ConvertToDecimal(string record, CodeCategory category, string code, string recordingMethod)
        {
            return ConvertToDecimal(record, category, Utility.ConvertToInt32(code), Utility.ConvertToInt32(recordingMethod));
        }

        internal static decimal? ConvertToDecimal(string record, CodeCategory category, int code)
        {
            return ConvertToDecimal(record, category, code, DefaultRecordingMethod);
        }

        internal static decimal? ConvertToDecimal(string record, CodeCategory category, string code)
        {
            return ConvertToDecimal(record, category, Utility.ConvertToInt32(code), DefaultRecordingMethod);
        }

        /// <summary>
        /// 記録 (decimal) を記録データ (文字列) にする。記録が null なら空文字列、引当がなければ null。
        /// </summary>
        internal static string ConvertToString(decimal? record, CodeCategory category, int code, int recordingMethod)
        {
            if (record == null)
            {
                return string.Empty;
            }
            if (eventDataList == null)
            {
                ReloadMasterData();
            }
            EventData eventData = FindEventData(code, category);
            if (eventData == null)
            {
                return null;
            }
            return RecordConverter.ConvertToString(eventData.RecordingUnit, recordingMethod, (decimal)record);
        }

        internal static string ConvertToString(decimal? record, CodeCategory category, int code)
        {
            return ConvertToString(record, category, code, DefaultRecordingMethod);
        }

        /// <summary>
        /// 行の記録の列を記録データ (文字列) にする。引当のキーは行の列から決める:
        /// 歴代記録のラップ (REKIDAINO, LAPNO) は歴代記録、歴代記録の混成 (REKIDAINO, SYUMOKUNO) は混成の内訳種目、
        /// 歴代記録 (SABUNO が 0 以外) は混成の内訳種目、それ以外は競技 (KYOGINO)。
        /// 記録方法は測定区分 (SOKUTEI) の列があればそれ。記録がない (NULL、0) ときは空文字列、引き当てられないときは値のまま。
        /// </summary>
        internal static string ConvertToString(DataRow row, string columnName)
        {
            object value = row[columnName];
            if (value is DBNull || Convert.ToDecimal(value) == 0)
            {
                return string.Empty;
            }
            DataColumnCollection columns = row.Table.Columns;
            CodeCategory category = CodeCategory.EventCode;
            object code = columns.Contains("KYOGINO") ? row["KYOGINO"] : DBNull.Value;
            if (columns.Contains("REKIDAINO") && columns.Contains("LAPNO"))
            {
                category = CodeCategory.LegacyCode;
                code = row["REKIDAINO"];
            }
            else if (columns.Contains("REKIDAINO") && columns.Contains("SYUMOKUNO"))
            {
                category = CodeCategory.MixedEventCode;
                code = row["SYUMOKUNO"];
            }
            else if (columns.Contains("SABUNO") && !(row["SABUNO"] is DBNull) && Convert.ToInt32(row["SABUNO"]) != 0)
            {
                category = CodeCategory.MixedEventCode;
                code = row["SABUNO"];
            }
            int recordingMethod = columns.Contains("SOKUTEI") && !(row["SOKUTEI"] is DBNull)
                ? Convert.ToInt32(row["SOKUTEI"]) : DefaultRecordingMethod;
            string text = code is DBNull ? null : ConvertToString(Convert.ToDecimal(value), category, Convert.ToInt32(code), recordingMethod);
            return text ?? Utility.ReviseValue(value);
        }

        private static EventData FindEventData(int code, CodeCategory category)
        {
            EventData eventData = null;
            switch (category)
            {
                case CodeCategory.EventCode:
                    eventData = Array.Find(eventDataList, (element) => element.EventCode == code);
                    break;
                case CodeCategory.MixedEventCode:
                    eventData = Array.Find(eventDataList, (element) => element.AthleticEventCode == code && element.IsMixedEvent);
                    break;
                case CodeCategory.AthleticEventCode:
                    eventData = Array.Find(eventDataList, (element) => element.AthleticEventCode == code);
                    break;
                case CodeCategory.LegacyCode:
                    eventData = Array.Find(eventDataList, (element) => element.LegacyCode == code);
                    break;
            }
            if (eventData == null)
            {
                LogSender.SendTraceLog(TraceType.Error, "マスタに該当する競技種目データが存在しないため、記録区分を引き当てることができません。");
            }
            return eventData;
        }

        #region <記録変換関連のメソッド>

        /// <summary>
        /// 記録データを "hh:mm:ss" の要素の配列にする
        /// </summary>
        private static string[] AnalyzeRecordStringAsTime(string record)
        {
            return AnalyzeRecordString(CheckLimitOfTimeEntry, 3, record, "0", null, null, '.', ':');
        }

        /// <summary>
        /// 記録データを "hh:mm:ss.SSS" の要素の配列にする
        /// </summary>
        private static string[] AnalyzeRecordStringAsStrictTime(string record)
        {
            return AnalyzeRecordString(CheckLimitOfTimeEntry, 4, record, "0", "000", '.', '.', ':');
        }

        /// <summary>
        /// 記録データを "ddd.cc" (m と cm) の要素の配列にする
        /// </summary>
        private static string[] AnalyzeRecordStringAsRange(string record)
        {
            return AnalyzeRecordString(CheckEmptyEntry, 2, record, "0", "00", null, '.', 'm');
        }

        /// <summary>
        /// セパレータ区切りの記録データを要素の配列にする。足りない上位の要素は leftSuggestion、
        /// 小数の要素がなければ rightSuggestion で埋める。
        /// </summary>
        private static string[] AnalyzeRecordString(DataEntryChecker checkEntry, int elementCount,
            string record, string leftSuggestion, string rightSuggestion, char? decimalPointMark, params char[] separators)
        {
            List<char> points = new List<char>(separators);
            string strCommas;
            string strAfterComma;
            int value;

            if (decimalPointMark != null)
            {
                points.Add((char)decimalPointMark);
            }
            else if (!string.IsNullOrEmpty(rightSuggestion))
            {
                char ch = Array.Find(separators, (separator) => record.Contains(separator.ToString()));
                decimalPointMark = ch != '\0' && !char.IsWhiteSpace(ch) ? ch : separators[0];
            }

            if (record.Split(points.ToArray()).Length > elementCount)
            {
                throw new Exception(string.Format("入力された記録要素数が多すぎます。この競技記録の形式は最大でも{0}個の要素で構成されなければなりません。", elementCount));
            }

            if (decimalPointMark != null)
            {
                int decimalPointPos = record.LastIndexOf((char)decimalPointMark);
                if (decimalPointPos == -1 || decimalPointPos == record.Length - 1)
                {
                    strCommas = record.TrimEnd((char)decimalPointMark);
                    strAfterComma = rightSuggestion;
                }
                else
                {
                    strCommas = record.Substring(0, decimalPointPos);
                    strAfterComma = record.Substring(decimalPointPos + 1);
                    if (strAfterComma.Length > rightSuggestion.Length)
                    {
                        throw new Exception(string.Format("入力された記録における小数点以下の桁数が{0}桁を超えています。", rightSuggestion.Length));
                    }
                }
                elementCount--;
            }
            else
            {
                strCommas = record;
                strAfterComma = null;
            }

            // 負の値の場合は小数点以下の要素として扱う
            if (int.TryParse(strCommas, out value) && value < 0)
            {
                strAfterComma = strCommas;
                strCommas = "0";
            }

            string[] separatedRecord = SplitString(strCommas, separators, false);
            if (checkEntry != null)
            {
                for (int i = 0; i < separatedRecord.Length; i++)
                {
                    checkEntry(i, separatedRecord[i]);
                }
            }
            if (Array.Exists(separatedRecord, (token) => !string.IsNullOrEmpty(token) && !int.TryParse(token, out value)))
            {
                throw new Exception(string.Format("入力された記録に含まれるセパレータに規定以外のものが使用されています。セパレータは '{0}' でなければなりません。", string.Join("' または '", Array.ConvertAll(separators, (separator) => separator.ToString()))));
            }
            separatedRecord = SplitString(strCommas, separators, true);

            List<string> generatedRecords = new List<string>();
            for (int index = 0; index < Math.Abs(elementCount - separatedRecord.Length); index++)
            {
                generatedRecords.Add(leftSuggestion);
            }
            generatedRecords.AddRange(separatedRecord);
            if (!string.IsNullOrEmpty(strAfterComma))
            {
                generatedRecords.Add(strAfterComma);
            }
            return generatedRecords.ToArray();
        }

        private static string[] SplitString(string value, char[] separators, bool removeEmptyEntries)
        {
            string[] result = value.Split(separators, removeEmptyEntries ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = result[i].Trim();
            }
            return result;
        }

        /// <summary>
        /// 先頭以外の要素は空でないこと
        /// </summary>
        private static void CheckEmptyEntry(int index, string value)
        {
            if (index > 0 && string.IsNullOrEmpty(value))
            {
                throw new Exception("入力された記録の要素に空要素が存在します。\r\n例えば、hh:mm:ssフォーマットにおいて、mmが記述されていない、あるいは空白文字であることなどが考えられます。");
            }
        }

        /// <summary>
        /// 先頭以外の時分秒の要素は 0 以上 59 以下であること
        /// </summary>
        private static void CheckLimitOfTimeEntry(int index, string value)
        {
            CheckEmptyEntry(index, value);
            if (index > 0)
            {
                int minSecFraction = Convert.ToInt32(value);
                if (minSecFraction < 0 || minSecFraction >= 60)
                {
                    throw new Exception("入力された時間の要素は0～59の値を指定して下さい。");
                }
            }
        }

        #endregion

        /// <summary>
        /// 記録の形式の引当情報 1 件
        /// </summary>
        private class EventData
        {
            internal EventData(SQL_SELf101Unit source)
            {
                this.AthleticEventCode = source.SYUMOKUNO;
                this.RecordingUnit = source.KIROKUKUBUN;
                this.IsMixedEvent = source.KONSEIFLG == 1;
            }

            internal EventData(SQL_SELf12fUnit source)
            {
                this.AthleticEventCode = source.SYUMOKUNO;
                this.RecordingUnit = source.KIROKUKUBUN;
                this.IsMixedEvent = source.KONSEIFLG == 1;
                this.EventCode = source.KYOGINO;
                this.LegacyCode = source.REKIDAINO;
            }

            internal int AthleticEventCode { get; private set; }

            internal int RecordingUnit { get; private set; }

            internal bool IsMixedEvent { get; private set; }

            internal int EventCode { get; private set; }

            internal int LegacyCode { get; private set; }
        }
    }
}
