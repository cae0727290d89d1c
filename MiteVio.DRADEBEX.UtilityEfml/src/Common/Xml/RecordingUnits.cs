/*
 * Turns a stored numeric record into display text for its recording unit, and tells callers which
 * sort direction that unit uses. Construction calls the inherited GetXmlList with the group title.
 * Each conversion then looks up the unit code's row in GroupTable, reads the ID in its TBID
 * column, and picks a formatter for that ID: plain seconds, two hour-minute-second styles,
 * centimetre-based metres, or a score. The shorter ConvertDisplay overloads fill in defaults and
 * delegate to the four-argument one, which first folds unknown measurement codes into Manual.
 * ConvertDisplay2 keeps the measurement code as given and pads one-digit seconds after a nonzero
 * minute. Time and score fractions are always rounded up, and the private CarryTime pushes a
 * rounded-up 60 into the next unit.
 */
using System;
using System.Xml;
using System.Data;

using MiteVio.DRADEBEX.CoreGadgets.CodeMap;

/// <summary>
/// MiteVio.DRADEBEX.UtilityEfml.Common.Xml名前空間
/// </summary>
namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xml
{
    /// <summary>
    /// RecordingUnits：記録単位略称（共通）クラス
    /// </summary>
    internal class RecordingUnits : XmlGroup
    {
        #region 内部定数

        // グループ名
        private const string GroupTitle = "RecordingUnits";

        /// <summary>
        /// 秒クラスのID
        /// </summary>
        internal const string ID_Seconds = "Seconds";
        /// <summary>
        /// 時分秒１のクラスID
        /// </summary>
        internal const string ID_Time = "Time";
        /// <summary>
        /// メートルクラスのID
        /// </summary>
        internal const string ID_Meters = "Meters";
        /// <summary>
        /// 得点クラスのID
        /// </summary>
        internal const string ID_Score = "Score";
        /// <summary>
        /// 時分秒２のクラスID
        /// </summary>
        internal const string ID_StrictTime = "StrictTime";

        #endregion

        #region コンストラクタ
        /// <summary>
        /// RecordingUnits:コンストラクタ
        /// </summary>
        internal RecordingUnits()
        {
            // Loading runs once per instance, inside the constructor. Any exception from
            // GetXmlList is thrown again from the catch below, so the object is not created; the
            // other catch blocks in this class pass failures to the caller the same way.
            try
            {
                GetXmlList(GroupTitle);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 記録表示内容変換メソッド

        /// <summary>
        /// 記録単位略称より記録単位別の記録表示内容に変換する
        /// </summary>
        /// <param name="Code">記録単位略称</param>
        /// <param name="Kiroku">記録</param>
        /// <returns>記録表示内容</returns>
        internal string ConvertDisplay(int Code, decimal Kiroku)
        {
            // Defaults both the event type and the measurement code to 1. Whatever code 1 stands
            // for, the four-argument overload replaces a measurement code that is neither the Auto
            // nor the Manual code with Manual. The formatters therefore only ever see one of those
            // two codes.
            try
            {
                return ConvertDisplay(Code, Kiroku, 1, 1);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 記録単位略称より記録単位別の記録表示内容に変換する
        /// </summary>
        /// <param name="Code">記録単位略称</param>
        /// <param name="Kiroku">記録</param>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <returns>記録表示内容</returns>
        internal string ConvertDisplay(int Code, decimal Kiroku, int SyumokuKbn)
        {
            // The caller's event type matters only for the Time unit, where GetRecTime uses it to
            // choose Track or Load formatting. The measurement code defaults to 1 and is folded
            // into Auto or Manual in the same way.
            try
            {   
                return ConvertDisplay(Code, Kiroku, SyumokuKbn, 1);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        
        /// <summary>
        /// 記録単位略称より記録単位別の記録表示内容に変換する
        /// </summary>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <param name="KirokuKbn">記録単位略称</param>
        /// <param name="Kiroku">記録</param>
        /// <returns>記録表示内容</returns>
        internal string ConvertDisplay(int SyumokuKbn, int KirokuKbn, decimal Kiroku)
        {
            // The event type comes first and the unit code second, the reverse of the
            // four-argument overload, so the call below swaps them back. With the measurement code
            // fixed to Manual, Seconds render in tenths rounded up: for example 10.12 becomes
            // 101.2, then 102, then "10.2".
            try
            {
                // 測定区分は現状は手動しかありえないのでマニュアル測定として扱う
                MeasurementDivision cMD = new MeasurementDivision();
                int Code = cMD.GetCode("Manual");
                return ConvertDisplay(KirokuKbn, Kiroku, SyumokuKbn, Code);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        
        /// <summary>
        /// 記録単位略称より記録単位別の記録表示内容に変換する
        /// </summary>
        /// <param name="KirokuKbn">記録単位略称</param>
        /// <param name="Kiroku">記録</param>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <param name="SokuteiKbn">測定区分</param>
        /// <returns>記録表示内容</returns>
        internal string ConvertDisplay(int KirokuKbn, decimal Kiroku, int SyumokuKbn, int SokuteiKbn)
        {
            // Returns an empty string in these cases: the sentinel values decimal.MinValue and
            // decimal.MaxValue, a zero record, a unit code with no row, a row whose ID cell is
            // DBNull or null, and an ID matching none of the five constants. Otherwise the ID read
            // from the row selects the formatter, which builds the result in strKiroku.
            try
            {
                if (Kiroku == decimal.MinValue | Kiroku == 0)
                {
                    return string.Empty;
                }
                if (Kiroku == decimal.MaxValue)
                {
                    return string.Empty;
                }

                // 汎用コードテーブルより該当する汎用コードのデータを取得 
                DataRow[] rowTmp = GroupTable.Select("Code = " + KirokuKbn);
                // The integer code is appended as a literal into the DataTable filter expression.
                // If several rows match, only the first one is read.
                if (rowTmp.Length == 0)
                {
                    return string.Empty;
                }
                // TBID names the column whose value is compared against the ID_ constants. An
                // empty cell of either kind ends the conversion with an empty string.
                if (rowTmp[0][TBID] == DBNull.Value)
                {
                    return string.Empty;
                }
                if (rowTmp[0][TBID] == null)
                {
                    return string.Empty;
                }

                // The switch below compares this text exactly and case-sensitively with the ID
                // constants, e.g. "Meters".
                string strTmp = rowTmp[0][TBID].ToString();
                string strKiroku = string.Empty;

                // 測定区分を設定
                MeasurementDivision cMD = new MeasurementDivision();
                // After this step SokuteiKbn holds either the Auto or the Manual code.
                // ConvertDisplay2 has no such step.
                if (SokuteiKbn != cMD.GetCode("Auto") && SokuteiKbn != cMD.GetCode("Manual"))
                {
                    SokuteiKbn = cMD.GetCode("Manual");
                }

                switch (strTmp)
                {
                    #region 秒記録

                    // Seconds are rounded up, never to the nearest value. Auto keeps hundredths:
                    // 10.121 becomes 1012.1, then 1013, then "10.13". Manual keeps tenths: 10.01
                    // becomes 100.1, then 101, then "10.1". No minute split is made, so 75.5 stays
                    // "75.5".
                    case ID_Seconds:
                        switch (cMD.GetId(SokuteiKbn))
                        {
                            case "Auto":
                                Kiroku = Math.Ceiling(Kiroku * 100) / 100;
                                strKiroku = Kiroku.ToString("0.00");
                                break;
                            case "Manual":
                                Kiroku = Math.Ceiling(Kiroku * 10) / 10;
                                strKiroku = Kiroku.ToString("0.0");
                                break;
                            default:
                                strKiroku = Kiroku.ToString();
                                break;
                        }
                        break;

                    #endregion

                    #region 時分秒２記録（00:00:00.00）

                    case ID_StrictTime:
                        // Splits the total seconds into whole hours, whole minutes within the
                        // remaining hour, and leftover seconds with their fraction. For example,
                        // 3725.123 gives 1, 2 and 5.123.
                        decimal curHou = Math.Floor(decimal.Divide(Kiroku, 3600));
                        decimal curHun = Math.Floor(decimal.Divide((decimal.Remainder(Kiroku, 3600)), 60));
                        decimal curByouDecimal = decimal.Remainder(Kiroku, 60);

                        AthleticEvents cAE = new AthleticEvents();
                        string curByouString = string.Empty;

                        // Rounds up with the same precision as the Seconds unit. The "00.00" and
                        // "00.0" formats always give two integer digits, so 5.123 under Auto
                        // becomes "05.13".
                        switch (cMD.GetId(SokuteiKbn))
                        {
                            case "Auto":
                                curByouDecimal = Math.Ceiling(curByouDecimal * 100) / 100;
                                curByouString = curByouDecimal.ToString("00.00");
                                break;
                            case "Manual":
                                curByouDecimal = Math.Ceiling(curByouDecimal * 10) / 10;
                                curByouString = curByouDecimal.ToString("00.0");
                                break;
                            default:
                                curByouString = curByouDecimal.ToString();
                                break;
                        }

                        // 秒が６０秒以上だったとき
                        if (curByouDecimal >= 60)
                        {
                            // The seconds before rounding are a remainder below 60, so rounding up
                            // can reach exactly 60 at most; for example 59.991 under Auto becomes
                            // 60.00. This branch turns that into one more minute and zero seconds,
                            // then rebuilds the string, which had already been formatted from 60.
                            curHun++;
                            curByouDecimal = 0;
                            switch (cMD.GetId(SokuteiKbn))
                            {
                                case "Auto":
                                    curByouString = curByouDecimal.ToString("00.00");
                                    break;
                                case "Manual":
                                    curByouString = curByouDecimal.ToString("00.0");
                                    break;
                                default:
                                    curByouString = curByouDecimal.ToString();
                                    break;
                            }
                        }

                        // 分が６０分以上だったとき
                        if (curHun >= 60)
                        {
                            // Minutes can reach 60 only from 59 plus a carried minute, so
                            // resetting them to 0 after adding an hour keeps the value. For
                            // example, 3599.999 under Auto gives 0 h, 59 min and 60.00 s, which
                            // becomes "1:00:00.00".
                            curHou++;
                            curHun = 0;
                        }

                        // Hours are unpadded and minutes always have two digits, so 65.4 under
                        // Manual gives "0:01:05.4" before trimming.
                        strKiroku = curHou.ToString("0") + ":" + curHun.ToString("00") + ":" + curByouString;

                        // 先頭の０を削る
                        while (true)
                        {
                            // Removes leading '0' and ':' characters one at a time. It stops when
                            // another character appears, or when the text starts with "0.", which
                            // keeps one zero before the decimal point. Examples: "0:01:05.4"
                            // becomes "1:05.4", "0:00:05.4" becomes "5.4", and "0:00:00.5" becomes
                            // "0.5". The empty check ends the loop if every character has been
                            // removed.
                            if (string.IsNullOrEmpty(strKiroku))
                            {
                                break;
                            }
                            if (strKiroku.StartsWith("0."))
                            {
                                break;
                            }
                            if (!strKiroku.StartsWith("0") && !strKiroku.StartsWith(":"))
                            {
                                break;
                            }
                            strKiroku = strKiroku.Substring(1);
                        }
                        
                        break;
                    #endregion

                    #region 時分秒１（00:00:00）

                    // Uses the same hour, minute and second split as StrictTime. The variables
                    // declared in that case share the switch block's scope, so they are assigned
                    // again here rather than redeclared.
                    case ID_Time:
                        curHou = Math.Floor(decimal.Divide(Kiroku, 3600));
                        curHun = Math.Floor(decimal.Divide((decimal.Remainder(Kiroku, 3600)), 60));
                        curByouDecimal = decimal.Remainder(Kiroku, 60);

                        cAE = new AthleticEvents();
                        switch (cAE.GetRecTime(SyumokuKbn))
                        {
                            case AthleticEvents.RecTime.Track:
                                // Track events round up as StrictTime does, but CarryTime runs
                                // before formatting, so a rounded 60 never reaches the string. For
                                // example, 119.999 under Auto gives 1 min and 60.00 s, which
                                // becomes "2:00.00".
                                switch (cMD.GetId(SokuteiKbn))
                                {
                                    case "Auto":
                                        curByouDecimal = Math.Ceiling(curByouDecimal * 100) / 100;
                                        CarryTime(ref curHou, ref curHun, ref curByouDecimal);
                                        curByouString = curByouDecimal.ToString("00.00");
                                        break;
                                    case "Manual":
                                        curByouDecimal = Math.Ceiling(curByouDecimal * 10) / 10;
                                        CarryTime(ref curHou, ref curHun, ref curByouDecimal);
                                        curByouString = curByouDecimal.ToString("00.0");
                                        break;
                                    default:
                                        curByouString = curByouDecimal.ToString();
                                        break;
                                }
                                break;
                            case AthleticEvents.RecTime.Load:
                                // Load events round any fraction up to the next whole second, e.g.
                                // 125.2 becomes 2:06. Both the Load and Track branches carry 60
                                // seconds into the minutes.
                                if (Math.Ceiling(curByouDecimal) - curByouDecimal > 0)
                                {
                                    curByouDecimal = Math.Ceiling(curByouDecimal);
                                }

                                // After the ceiling the seconds are whole, so the "00" format
                                // shows no fraction. For example, 179.5 gives 2 min and 59.5 s,
                                // which rounds to 60 and is carried to "3:00".
                                CarryTime(ref curHou, ref curHun, ref curByouDecimal);
                                curByouString = curByouDecimal.ToString("00");
                                break;
                            // Event types that GetRecTime reports as neither Track nor Load print
                            // the raw seconds with no rounding, carry or padding. For example,
                            // 65.25 becomes "0:01:5.25" and is trimmed to "1:5.25".
                            default:
                                curByouString = curByouDecimal.ToString();
                                break;
                        }

                        strKiroku = curHou.ToString("0") + ":" + curHun.ToString("00") + ":" + curByouString;

                        // 先頭の０を削る
                        while (true)
                        {
                            // Trims the same way as in the StrictTime case, so "0:02:06" becomes
                            // "2:06".
                            if (string.IsNullOrEmpty(strKiroku))
                            {
                                break;
                            }
                            if (strKiroku.StartsWith("0."))
                            {
                                break;
                            }
                            if (!strKiroku.StartsWith("0") && !strKiroku.StartsWith(":"))
                            {
                                break;
                            }
                            strKiroku = strKiroku.Substring(1);
                        }

                        break;

                    #endregion

                    #region メートル記録（000m00：５回目の記録表示変更）

                    case ID_Meters:
                        if (Kiroku == 0)
                        {
                            return string.Empty;
                        }

                        Int32 Mark = decimal.ToInt32(Kiroku);

                        // 記録が０のとき
                        if (Mark == 0)
                        {
                            // decimal.ToInt32 truncates toward zero, so a record between 0 and 1,
                            // such as 0.5, becomes 0 and yields an empty string here. A record
                            // outside the Int32 range makes ToInt32 throw an OverflowException,
                            // which the catch passes on.
                            return strKiroku = string.Empty;
                        }

                        // The whole number is read as centimetres. DivRem takes the last two
                        // digits as centimetres, and the rest, divided by 100, gives metres. For
                        // example, 1234 gives cm 34 and meter (1234 − 34) / 100 = 12, shown as
                        // "12m34"; 705 gives "7m05".
                        Int32 cm;
                        Math.DivRem(Mark, 100, out cm);
                        Int32 meter = Mark - cm;
                        meter = meter / 100;

                        strKiroku = meter.ToString("0") + "m" + cm.ToString("00");
                        break;

                    #endregion

                    #region 得点記録

                    case ID_Score:
                        // Scores are rounded up to a whole number, so 512.01 shows as "513".
                        decimal fTen = Math.Ceiling(Kiroku);
                        strKiroku = fTen.ToString("0");
                        break;

                    #endregion

                    // An ID matching none of the five constants gives an empty string rather than
                    // a fallback format.
                    default:
                        return string.Empty;
                }

                // return結果
                return strKiroku;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        
        /// <summary>
        /// 記録単位別のに変換する(個人使用。クロス記録を分と秒に分ける)
        /// </summary>
        /// <param name="KirokuKbn">記録単位略称</param>
        /// <param name="Kiroku">記録</param>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <param name="SokuteiKbn">測定区分</param>
        /// <returns>記録表示内容</returns>
        internal string ConvertDisplay2(int KirokuKbn, decimal Kiroku, int SyumokuKbn, int SokuteiKbn)
        {
            // Uses the same sentinel checks, row lookup and formatters as the four-argument
            // ConvertDisplay, with two differences. The measurement code is used as given, so a
            // code for which GetId returns neither "Auto" nor "Manual" reaches the default
            // branches that print the raw decimal. In addition, the StrictTime case pads the
            // seconds when a minute is shown.
            try
            {
                if (Kiroku == decimal.MinValue | Kiroku == 0)
                {
                    return string.Empty;
                }
                if (Kiroku == decimal.MaxValue)
                {
                    return string.Empty;
                }

                // 汎用コードテーブルより該当する汎用コードのデータを取得 
                DataRow[] rowTmp = GroupTable.Select("Code = " + KirokuKbn);
                if (rowTmp.Length == 0)
                {
                    return string.Empty;
                }
                if (rowTmp[0][TBID] == DBNull.Value)
                {
                    return string.Empty;
                }
                if (rowTmp[0][TBID] == null)
                {
                    return string.Empty;
                }

                string strTmp = rowTmp[0][TBID].ToString();
                string strKiroku = string.Empty;

                // 測定区分を設定
                MeasurementDivision cMD = new MeasurementDivision();
                switch (strTmp)
                {
                    #region 秒記録

                    case ID_Seconds:
                        switch (cMD.GetId(SokuteiKbn))
                        {
                            case "Auto":
                                Kiroku = Math.Ceiling(Kiroku * 100) / 100;
                                strKiroku = Kiroku.ToString("0.00");
                                break;
                            case "Manual":
                                Kiroku = Math.Ceiling(Kiroku * 10) / 10;
                                strKiroku = Kiroku.ToString("0.0");
                                break;
                            default:
                                // In this branch the record is printed unrounded, so 10.125 stays
                                // "10.125".
                                strKiroku = Kiroku.ToString();
                                break;
                        }
                        break;

                    #endregion

                    #region 時分秒２記録（00:00:00.00）

                    case ID_StrictTime:
                        decimal curHou = Math.Floor(decimal.Divide(Kiroku, 3600));
                        decimal curHun = Math.Floor(decimal.Divide((decimal.Remainder(Kiroku, 3600)), 60));
                        decimal curByouDecimal = decimal.Remainder(Kiroku, 60);

                        AthleticEvents cAE = new AthleticEvents();
                        string curByouString = string.Empty;

                        switch (cMD.GetId(SokuteiKbn))
                        {
                            case "Auto":
                                curByouDecimal = Math.Ceiling(curByouDecimal * 100) / 100;
                                curByouString = curByouDecimal.ToString("00.00");
                                break;
                            case "Manual":
                                curByouDecimal = Math.Ceiling(curByouDecimal * 10) / 10;
                                curByouString = curByouDecimal.ToString("00.0");
                                break;
                            default:
                                curByouString = curByouDecimal.ToString();
                                break;
                        }

                        // 秒が６０秒以上だったとき
                        if (curByouDecimal >= 60)
                        {
                            curHun++;
                            curByouDecimal = 0;
                            switch (cMD.GetId(SokuteiKbn))
                            {
                                case "Auto":
                                    curByouString = curByouDecimal.ToString("00.00");
                                    break;
                                case "Manual":
                                    curByouString = curByouDecimal.ToString("00.0");
                                    break;
                                default:
                                    curByouString = curByouDecimal.ToString();
                                    break;
                            }
                        }

                        // 分が６０分以上だったとき
                        if (curHun >= 60)
                        {
                            curHou++;
                            curHun = 0;
                        }
                        // The "00.00" and "00.0" strings already have two integer digits, so this
                        // padding changes only a raw default-branch string such as "5.123". With a
                        // nonzero minute, 65.123 becomes "1:05.123" rather than "1:5.123". Only
                        // the minutes are tested, so 3605.1 still gives "1:00:5.1".
                        if (!string.IsNullOrEmpty(curByouString) && curByouString.Contains("."))
                        {
                            // The part before the point is the whole seconds, and its length
                            // decides whether a zero is prefixed.
                            string[] strSekouDiv = curByouString.Split('.');
                            if (curHun > 0 && strSekouDiv[0].Length == 1)
                            {
                                curByouString = "0" + curByouString;
                            }
                        }

                        strKiroku = curHou.ToString("0") + ":" + curHun.ToString("00") + ":" + curByouString;

                        // 先頭の０を削る
                        while (true)
                        {
                            if (string.IsNullOrEmpty(strKiroku))
                            {
                                break;
                            }
                            if (strKiroku.StartsWith("0."))
                            {
                                break;
                            }
                            if (!strKiroku.StartsWith("0") && !strKiroku.StartsWith(":"))
                            {
                                break;
                            }
                            strKiroku = strKiroku.Substring(1);
                        }

                        break;

                    #endregion

                    #region 時分秒１（00:00:00）

                    // Works the same way as the Time case of ConvertDisplay: Track rounds and
                    // carries, Load rounds up to whole seconds and carries, and other event types
                    // print raw seconds. No padding step follows here, so raw seconds stay
                    // unpadded.
                    case ID_Time:
                        curHou = Math.Floor(decimal.Divide(Kiroku, 3600));
                        curHun = Math.Floor(decimal.Divide((decimal.Remainder(Kiroku, 3600)), 60));
                        curByouDecimal = decimal.Remainder(Kiroku, 60);

                        cAE = new AthleticEvents();
                        switch (cAE.GetRecTime(SyumokuKbn))
                        {
                            case AthleticEvents.RecTime.Track:
                                switch (cMD.GetId(SokuteiKbn))
                                {
                                    case "Auto":
                                        curByouDecimal = Math.Ceiling(curByouDecimal * 100) / 100;
                                        CarryTime(ref curHou, ref curHun, ref curByouDecimal);
                                        curByouString = curByouDecimal.ToString("00.00");
                                        break;
                                    case "Manual":
                                        curByouDecimal = Math.Ceiling(curByouDecimal * 10) / 10;
                                        CarryTime(ref curHou, ref curHun, ref curByouDecimal);
                                        curByouString = curByouDecimal.ToString("00.0");
                                        break;
                                    default:
                                        curByouString = curByouDecimal.ToString();
                                        break;
                                }
                                break;
                            case AthleticEvents.RecTime.Load:
                                if (Math.Ceiling(curByouDecimal) - curByouDecimal > 0)
                                {
                                    curByouDecimal = Math.Ceiling(curByouDecimal);
                                }

                                CarryTime(ref curHou, ref curHun, ref curByouDecimal);
                                curByouString = curByouDecimal.ToString("00");
                                break;
                            default:
                                curByouString = curByouDecimal.ToString();
                                break;
                        }

                        strKiroku = curHou.ToString("0") + ":" + curHun.ToString("00") + ":" + curByouString;

                        // 先頭の０を削る
                        while (true)
                        {
                            if (string.IsNullOrEmpty(strKiroku))
                            {
                                break;
                            }
                            if (strKiroku.StartsWith("0."))
                            {
                                break;
                            }
                            if (!strKiroku.StartsWith("0") && !strKiroku.StartsWith(":"))
                            {
                                break;
                            }
                            strKiroku = strKiroku.Substring(1);
                        }

                        break;

                    #endregion

                    #region メートル記録（000m00：５回目の記録表示変更）

                    case ID_Meters:
                        if (Kiroku == 0)
                        {
                            return string.Empty;
                        }

                        Int32 Mark = decimal.ToInt32(Kiroku);

                        // 記録が０のとき
                        if (Mark == 0)
                        {
                            return strKiroku = string.Empty;
                        }

                        Int32 cm;
                        // Uses the same centimetre split as in ConvertDisplay, so 1234 gives
                        // "12m34".
                        Math.DivRem(Mark, 100, out cm);
                        Int32 meter = Mark - cm;
                        meter = meter / 100;

                        strKiroku = meter.ToString("0") + "m" + cm.ToString("00");
                        break;

                    #endregion

                    #region 得点記録

                    case ID_Score:
                        decimal fTen = Math.Ceiling(Kiroku);
                        strKiroku = fTen.ToString("0");
                        break;

                    #endregion

                    default:
                        return string.Empty;
                }

                // return結果
                return strKiroku;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 記録単位略称から記録の順序for Recordを返す
        /// </summary>
        /// <param name="KirokuKbn">記録単位区分</param>
        internal bool SortOrder(int KirokuKbn)
        {
            // Returns true for ascending and false for descending. The code is first checked
            // against the code map group named by GroupName, and only then is GetId called. An
            // undefined code, and a defined code whose ID matches none of the five constants, both
            // fall through to false. The three time units therefore list the smallest value first,
            // while Meters and Score list the largest first.
            try
            {
                if (GenericCodeMap.GroupOf(GroupName).IsDefined(KirokuKbn))
                {
                    switch (GetId(KirokuKbn))
                    {
                        case ID_Meters:
                        case ID_Score:
                            // 降順
                            return false;
                        case ID_Seconds:
                        case ID_Time:
                        case ID_StrictTime:
                            // 昇順
                            return true;
                    }
                }
                // 降順
                return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// ソート順に従う記録列名を返す
        /// </summary>
        /// <param name="KirokuKbn">記録単位区分</param>
        /// <param name="KirokuField">記録列名</param>
        internal string SortOrder(int KirokuKbn, string KirokuField)
        {
            // Turns the bool overload into a sort clause in the form DataView.Sort accepts. For
            // example, with the column "Rec" a Meters code gives "Rec DESC" and a Seconds code
            // gives just "Rec".
            try
            {
                if (SortOrder(KirokuKbn))
                {
                    return KirokuField;
                }
                else
                {
                    return KirokuField + " DESC";
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        // 秒・分の繰り上げ
        private static void CarryTime(ref decimal curHou, ref decimal curHun, ref decimal curByouDecimal)
        {
            // Carries at most one step per unit, and sets the lower unit to zero rather than
            // subtracting 60. That keeps the value because callers pass seconds taken as a
            // remainder below 60 and then rounded up, so seconds can reach 60 but never exceed it.
            // Seconds are carried first, so a minute pushed to 60 moves into the hours in the same
            // call: 0 h 59 min 60 s becomes 1 h 0 min 0 s.
            if (curByouDecimal >= 60)
            {
                curHun++;
                curByouDecimal = 0;
            }
            if (curHun >= 60)
            {
                curHou++;
                curHun = 0;
            }
        }
    }
}
