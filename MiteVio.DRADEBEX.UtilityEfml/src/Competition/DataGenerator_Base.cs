/*
 * Shared helpers for building program and entry data from imported rows. They split an entry
 * number into a text prefix and a trailing number, map sex labels and event kinds to CodeMap
 * codes, read lane defaults from MissionSettings, and classify event category codes. Most
 * predicates take a category and a sub number. When the category equals the Mixed code they test
 * the sub number instead, so a component of a combined event is classed like the standalone event.
 * The class has no fields, so every method depends only on its arguments, CodeMap and settings.
 * GetNumber1 and GetNumber2 cut the same string at the same point and return opposite sides.
 */
using System;
using System.Text;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using static MiteVio.DRADEBEX.CoreGadgets.PrimaryGears;
using System.Text.RegularExpressions;
using CodeMap = MiteVio.DRADEBEX.CoreGadgets.CodeMap;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    class DataGenerator_Base
    {
        /// <summary>
        /// 番組システムコントロール競技区分(通常)
        /// </summary>
        internal const int CS_SYSTEM_CONTROL_KB_TSUJOU = 0;

        /// <summary>
        /// 番組システムコントロール競技区分(混成)
        /// </summary>
        internal const int CS_SYSTEM_CONTROL_KB_KONSEI = 1;

        /// <summary>
        /// 取り込み対象行の開始Index
        /// </summary>
        internal const int CS_ENTRYINF_ROWINDEX_START = 6;

        #region <取得系メソッド>

        /// <summary>
        /// 1番めの出場が取得できる部分までの文字列を返却する。
        /// </summary>
        /// <param name="strParamNumber">取得対象番号</param>
        /// <returns>取得番号</returns>
        internal string GetNumber1(string strParamNumber)
        {
            int intParamValue = 0;
            string strReturn = string.Empty;

            // A string that parses as an int as a whole has no prefix, so the result stays empty.
            // Leading or trailing spaces and a sign still count as parsing.
            if (!Int32.TryParse(strParamNumber, out intParamValue))
            {
                // マルチバイトチェック
                bool blMultiByteChk = IsMultiByte(strParamNumber);
                // Strings holding characters that take two bytes in code page 932, such as
                // full-width letters, also give an empty prefix.
                if (blMultiByteChk == false)
                {
                    // For example "A" is returned whole, while GetNumber2 gives 0 for it.
                    if (strParamNumber.Length == 1)
                    {
                        // 文字数が１の場合
                        strReturn = strParamNumber;
                    }
                    else
                    {
                        int iIdx = -1;

                        // 数字以外のIndex
                        for (int j = 0; j < strParamNumber.Length; j++)
                        {
                            // IsNumber accepts only ASCII digits, so spaces, signs and punctuation
                            // all count as non-digits. For example, "A 12" ends its prefix at the
                            // space.
                            bool blNumberChk = IsNumber(strParamNumber[j].ToString());
                            if (blNumberChk == false)
                            {
                                // The loop never stops early, so iIdx ends at the last non-digit,
                                // not the first.
                                iIdx = j;
                            }
                        }

                        // 数字以外の文字が見つかった場合、最大Indexより後ろは切り捨てる
                        if (0 <= iIdx)
                        {
                            // The cut falls just after the last non-digit. "A12" gives "A", "AB-3"
                            // gives "AB-" and "12A" gives "12A". An all-digit string too long for
                            // int finds no non-digit and gives empty.
                            strReturn = strParamNumber.Substring(0, iIdx + 1);
                        }
                    }
                }
            }

            return strReturn;
        }

        /// <summary>
        /// 数字の部分を返却する。
        /// </summary>
        /// <param name="strParamNumber">文字列</param>
        /// <returns>数値</returns>
        internal int GetNumber2(string strParamNumber)
        {
            int intParamReuturn = 0;
            string strConversionTarget = string.Empty;

            // Empty input returns 0.
            if (!strParamNumber.Equals(String.Empty))
            {
                // A whole-string integer is returned as is, for example "12" gives 12.
                if (Int32.TryParse(strParamNumber, out intParamReuturn))
                {
                    // 数値型に変更
                    intParamReuturn = ToInt32(strParamNumber);
                }
                else
                {
                    // マルチバイトチェック
                    if (strParamNumber.Length == 1 || IsMultiByte(strParamNumber))
                    {
                        // 文字列なので、0にする
                    }
                    else
                    {
                        // 数値以外の最大インデックス値取得
                        int iIdx = -1;
                        string strWork = string.Empty;

                        for (int j = 0; j < strParamNumber.Length; j++)
                        {
                            // 数値以外のIndex
                            if (IsNumber(strParamNumber[j].ToString()) == false)
                            {
                                // The same last-non-digit scan as GetNumber1, so both methods cut
                                // at the same position.
                                iIdx = j;
                            }
                        }

                        // 数値以外の文字が見つかった場合、その後ろを数値部分とする
                        if (iIdx >= 0)
                        {
                            // Takes the digits after the last non-digit. "A12" gives 12 and "AB-3"
                            // gives 3, while "12A" leaves nothing after the cut and gives 0.
                            strWork = strParamNumber.Substring(iIdx + 1);
                        }

                        // A trailing digit run too long for int makes ToInt32 throw
                        // OverflowException.
                        if (!string.IsNullOrEmpty(strWork))
                        {
                            // 最後の数値を設定
                            intParamReuturn = ToInt32(strWork);
                        }
                    }
                }
            }

            return intParamReuturn;
        }

        /// <summary>
        /// 性別区分を返却する。
        /// </summary>
        /// <param name="strSeibetsu">チーム区分文字列</param>
        /// <returns>性別区分</returns>
        internal int GetSeibetsuKB(string strSeibetsu)
        {
            // Only exact matches on "男", "女" and "混合" are recognised. Surrounding spaces or other
            // spellings fall through to -1.
            if (strSeibetsu.Equals("男"))
            {
                return CodeMap.GenericCodeMap.GroupOf("Sexes").GetValue("Male").Code;
            }
            else if (strSeibetsu.Equals("女"))
            {
                return CodeMap.GenericCodeMap.GroupOf("Sexes").GetValue("Female").Code;
            }
            else if( strSeibetsu.Equals("混合"))
            {
                return CodeMap.GenericCodeMap.GroupOf("Sexes").GetValue("Mixed").Code;
            }

            return -1;
        }

        /// <summary>
        /// レーン番号(開始番号)を決定する
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <param name="intParamSubNo">難易度区分</param>
        /// <returns>レーン番号(開始番号)</returns>
        internal int GetStartLane_Fixed(int intParamShumokuKB, int intParamSubNo)
        {
            int iResult = 0;

            // The start lane comes from the Program/Start setting only when IsShhumokuKB_Track
            // accepts the event, mixed components included. Every other event gets 0.
            if (IsShhumokuKB_Track(intParamShumokuKB, intParamSubNo))
            {
                // トラック競技の場合
                iResult = Convert.ToInt32(MissionSettings.GetValue("Program", "Start"));
            }
            return iResult;
        }

        /// <summary>
        /// レーン数を決定する
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <param name="intParamSubNo">難易度区分</param>
        /// <returns>レーン数</returns>
        internal int GetLaneSu_Fixed(int intParamShumokuKB, int intParamSubNo)
        {
            int iResult = 0;

            // The lane count comes from Program/Num under the same rule, and every other event
            // gets 0.
            if (IsShhumokuKB_Track(intParamShumokuKB, intParamSubNo))
            {
                // トラック競技の場合
                iResult = Convert.ToInt32(MissionSettings.GetValue("Program", "Num"));
            }
            return iResult;
        }

        /// <summary>
        /// 競技場所区分を決定する
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <param name="intParamSubNo">難易度区分</param>
        /// <returns>競技場所区分</returns>
        internal int GetKyougibashoCode_Default(int intParamShumokuKB, int intParamSubNo)
        {
            int intReturn = 0;

            // Jump is tested before throwing. Anything that is neither, road events included, gets
            // the Track place code.
            if (IsShhumokuKB_Jump(intParamShumokuKB, intParamSubNo))
            {
                // 跳躍競技の場合
                intReturn = CodeMap.GenericCodeMap.GroupOf("EventPlaces")["Main"].Code;
            }
            else if (IsShhumokuKB_Throwing(intParamShumokuKB, intParamSubNo))
            {
                // 投てき競技の場合
                intReturn = CodeMap.GenericCodeMap.GroupOf("EventPlaces")["Azone"].Code;
            }
            else
            {
                // それ以外の競技(トラック、リレー)の場合
                intReturn = CodeMap.GenericCodeMap.GroupOf("EventPlaces")["Track"].Code;
            }

            return intReturn;
        }

        #endregion 

        #region <判定系メソッド>

        /// <summary>
        /// トラック競技かどうかを判定する
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <param name="intParamSubNo">難易度区分</param>
        /// <returns>判定結果</returns>
        internal bool IsShhumokuKB_Track(int intParamShumokuKB, int intParamSubNo)
        {
            bool blReturn = false;

            // The category itself is tested unless it equals the Mixed code. For example, a Mixed
            // category whose sub number is a track event counts as track.
            int iChkSubNo = intParamShumokuKB;

            if (intParamShumokuKB.Equals(CodeMap.AthleticEventMap.GetValue("Mixed").Code))
            {
                // 混成競技の場合
                iChkSubNo = intParamSubNo;
            }

            // Membership is read from the Track category of AthleticEventMap, so it follows the
            // map rather than a fixed list. The loop stops at the first match.
            foreach (AthleticEventValue av in CodeMap.AthleticEventMap.GetValuesOfCategory("Track"))
            {
                if (iChkSubNo.Equals(av.Code))
                {
                    blReturn = true;
                    break;
                }
            }

            return blReturn;
        }

        /// <summary>
        /// トラック競技(短距離)かどうかを判定する
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <param name="intParamSubNo">難易度区分</param>
        /// <returns>判定結果</returns>
        internal bool IsShhumokuKB_Track_Short(int intParamShumokuKB, int intParamSubNo)
        {
            bool blReturn = false;

            int iCheckSubNo = intParamShumokuKB;

            if (intParamShumokuKB.Equals(CodeMap.AthleticEventMap.GetValue("Mixed").Code))
            {
                // 混成競技の場合
                iCheckSubNo = intParamSubNo;
            }

            // Short track means TrackInWindy or TrackInWindless, after the same Mixed
            // substitution.
            if (iCheckSubNo.Equals(CodeMap.AthleticEventMap.GetValue("TrackInWindy").Code) || iCheckSubNo.Equals(CodeMap.AthleticEventMap.GetValue("TrackInWindless").Code))
            {
                blReturn = true;
            }

            return blReturn;
        }

        /// <summary>
        /// トラック競技(リレー)かどうかを判定する
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <returns>判定結果</returns>
        internal bool IsShhumokuKB_Track_Relay(int intParamShumokuKB)
        {
            bool blReturn = false;

            // There is no Mixed substitution here. Only the category itself is compared with
            // Relay.
            if (intParamShumokuKB.Equals(CodeMap.AthleticEventMap.GetValue("Relay").Code))
            {
                blReturn = true;
            }

            return blReturn;
        }

        /// <summary>
        /// トラック競技(中長距離)かどうかを判定する
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <param name="intParamSubNo">難易度区分</param>
        /// <returns>判定結果</returns>
        internal bool IsShhumokuKB_Track_MiddleLong(int intParamShumokuKB, int intParamSubNo)
        {
            bool blReturn = false;

            int iCheckSubNo = intParamShumokuKB;

            if (intParamShumokuKB.Equals(CodeMap.AthleticEventMap.GetValue("Mixed").Code))
            {
                // 混成競技の場合
                iCheckSubNo = intParamSubNo;
            }

            // Middle and long distance covers TrackWithLap and TrackLapSeparate. The next two
            // methods each test one of them.
            if (iCheckSubNo.Equals(CodeMap.AthleticEventMap.GetValue("TrackWithLap").Code) || iCheckSubNo.Equals(CodeMap.AthleticEventMap.GetValue("TrackLapSeparate").Code))
            {
                blReturn = true;
            }

            return blReturn;
        }

        /// <summary>
        /// トラック競技(中長距離(周回あり))かどうかを判定する
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <param name="intParamSubNo">難易度区分</param>
        /// <returns>判定結果</returns>
        internal bool IsShhumokuKB_Track_MiddleLong_Lap(int intParamShumokuKB, int intParamSubNo)
        {
            bool blReturn = false;

            int iCheckSubNo = intParamShumokuKB;

            if (intParamShumokuKB.Equals(CodeMap.AthleticEventMap.GetValue("Mixed").Code))
            {
                // 混成競技の場合
                iCheckSubNo = intParamSubNo;
            }

            // Only TrackWithLap counts here.
            if (iCheckSubNo.Equals(CodeMap.AthleticEventMap.GetValue("TrackWithLap").Code))
            {
                blReturn = true;
            }

            return blReturn;
        }

        /// <summary>
        /// トラック競技(中長距離(周回なし))かどうかを判定する
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <param name="intParamSubNo">難易度区分</param>
        /// <returns>判定結果</returns>
        internal bool IsShhumokuKB_Track_MiddleLong_Separate(int intParamShumokuKB, int intParamSubNo)
        {
            bool blReturn = false;

            int iCheckSubNo = intParamShumokuKB;

            if (intParamShumokuKB.Equals(CodeMap.AthleticEventMap.GetValue("Mixed").Code))
            {
                // 混成競技の場合
                iCheckSubNo = intParamSubNo;
            }

            // Only TrackLapSeparate counts here.
            if (iCheckSubNo.Equals(CodeMap.AthleticEventMap.GetValue("TrackLapSeparate").Code))
            {
                blReturn = true;
            }

            return blReturn;
        }

        /// <summary>
        /// リレー競技かどうかを判定する
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <returns>判定結果</returns>
        internal bool IsShhumokuKB_Relay(int intParamShumokuKB)
        {
            bool blReturn = false;

            // Besides Relay this also accepts LongRelayRace, which IsShhumokuKB_Track_Relay does
            // not. The category is compared directly, with no Mixed substitution.
            if (intParamShumokuKB.Equals(CodeMap.AthleticEventMap.GetValue("LongRelayRace").Code)
                || intParamShumokuKB.Equals(CodeMap.AthleticEventMap.GetValue("Relay").Code))
            {
                blReturn = true;
            }
            return blReturn;
        }

        /// <summary>
        /// フィールド競技かどうかを判定する
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <param name="intParamSubNo">難易度区分</param>
        /// <returns>判定結果</returns>
        internal bool IsShhumokuKB_Field(int intParamShumokuKB, int intParamSubNo)
        {
            bool blReturn = false;

            int iChkSubNo = intParamShumokuKB;

            if (intParamShumokuKB.Equals(CodeMap.AthleticEventMap.GetValue("Mixed").Code))
            {
                // 混成競技の場合
                iChkSubNo = intParamSubNo;
            }

            // Field is the union of the two jump codes and the throwing code tested separately
            // below.
            if (iChkSubNo.Equals(CodeMap.AthleticEventMap.GetValue("JumpOfHeight").Code)
                 || iChkSubNo.Equals(CodeMap.AthleticEventMap.GetValue("JumpOfLength").Code)
                 || iChkSubNo.Equals(CodeMap.AthleticEventMap.GetValue("Throwing").Code))
            {
                blReturn = true;
            }

            return blReturn;
        }

        /// <summary>
        /// 跳躍種目かどうかを判定する
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <param name="intParamSubNo">難易度区分</param>
        /// <returns>判定結果</returns>
        internal bool IsShhumokuKB_Jump(int intParamShumokuKB, int intParamSubNo)
        {
            bool blReturn = false;

            int iChkSubNo = intParamShumokuKB;

            if (intParamShumokuKB.Equals(CodeMap.AthleticEventMap.GetValue("Mixed").Code))
            {
                // 混成競技の場合
                iChkSubNo = intParamSubNo;
            }

            // JumpOfHeight or JumpOfLength. A Mixed category is judged by its sub number.
            if (iChkSubNo.Equals(CodeMap.AthleticEventMap.GetValue("JumpOfHeight").Code)
                 || iChkSubNo.Equals(CodeMap.AthleticEventMap.GetValue("JumpOfLength").Code))
            {
                blReturn = true;
            }

            return blReturn;
        }

        /// <summary>
        /// 投てき種目かどうかを判定する
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <param name="intParamSubNo">難易度区分</param>
        /// <returns>判定結果</returns>
        internal bool IsShhumokuKB_Throwing(int intParamShumokuKB, int intParamSubNo)
        {
            bool blReturn = false;

            int iChkSubNo = intParamShumokuKB;

            if (intParamShumokuKB.Equals(CodeMap.AthleticEventMap.GetValue("Mixed").Code))
            {
                // 混成競技の場合
                iChkSubNo = intParamSubNo;
            }

            // Throwing alone. A Mixed category is judged by its sub number.
            if (iChkSubNo.Equals(CodeMap.AthleticEventMap.GetValue("Throwing").Code))
            {
                blReturn = true;
            }

            return blReturn;
        }

        /// <summary>
        /// 混成競技かどうかを判定する
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <returns>判定結果</returns>
        internal bool IsShhumokuKB_Mixed(int intParamShumokuKB)
        {
            bool blReturn = false;

            // Compares the category directly, so the sub number plays no part.
            if (intParamShumokuKB.Equals(CodeMap.AthleticEventMap.GetValue("Mixed").Code))
            {
                blReturn = true;
            }

            return blReturn;
        }

        /// <summary>
        /// 駅伝(若しくはロードレース)かどうかを判定する
        /// </summary>
        /// <param name="intParamShumokuKB">競技区分</param>
        /// <returns>判定結果</returns>
        internal bool IsShhumokuKB_EkidenRoadlace(int intParamShumokuKB)
        {
            bool blReturn = false;

            // These are the same three codes that IsBanhenTourokuShumoku excludes in every mode.
            if (intParamShumokuKB.Equals(CodeMap.AthleticEventMap.GetValue("RoadRace").Code)
                || intParamShumokuKB.Equals(CodeMap.AthleticEventMap.GetValue("WalkingRace").Code)
                 || intParamShumokuKB.Equals(CodeMap.AthleticEventMap.GetValue("LongRelayRace").Code))
            {
                blReturn = true;
            }
            return blReturn;
        }

        /// <summary>
        /// 番組登録対象種目でかどうかを判定する
        /// </summary>
        /// <param name="intParamMode">0:通常番組編成取込み</param>
        /// <param name="intParamShumokuNo">競技区分</param>
        /// <returns>判定結果</returns>
        internal bool IsBanhenTourokuShumoku(int intParamMode, int intParamShumokuNo)
        {
            bool blReturn = false;

            // Mixed is excluded only in normal mode 0. In mode 1, or with any other mode value,
            // Mixed falls through to the later branches and is accepted.
            if (intParamMode.Equals(DataGenerator_Base.CS_SYSTEM_CONTROL_KB_TSUJOU)
                 && intParamShumokuNo.Equals(CodeMap.AthleticEventMap.GetValue("Mixed").Code))
            {
                // 通常編成取込みの場合は混成競技を対象外とする
                blReturn = false;
            }
            else if (intParamShumokuNo.Equals(CodeMap.AthleticEventMap.GetValue("RoadRace").Code)
                || intParamShumokuNo.Equals(CodeMap.AthleticEventMap.GetValue("WalkingRace").Code)
                 || intParamShumokuNo.Equals(CodeMap.AthleticEventMap.GetValue("LongRelayRace").Code))
            {
                // ロード(駅伝)、ウォーキング、ロングリレーは常に対象外
                blReturn = false;
            }
            else
            {
                // Every other category is accepted, including codes missing from the map.
                blReturn = true;
            }
            return blReturn;
        }

        #endregion

        #region <判定系メソッド>

        /// <summary>
        /// チーム競技者情報が登録対象であるかを判定する
        /// </summary>
        /// <param name="intShunmokuKB">種目区分</param>
        /// <param name="strKyougishaMei">競技者名</param>
        /// <param name="strTeamMei">チーム名</param>
        /// <returns>判定結果</returns>
        internal bool IsTeamKyougisha(int intShunmokuKB, string strKyougishaMei, string strTeamMei)
        {
            bool blReturn = false;

            // A row counts as the team itself when the category passes IsShhumokuKB_Relay, both
            // names are non-empty and the athlete name equals the team name. The comparison is
            // exact and case-sensitive.
            if (IsShhumokuKB_Relay(intShunmokuKB)
                 && !strKyougishaMei.Equals(string.Empty)
                 && !strTeamMei.Equals(string.Empty)
                 && strTeamMei.Equals(strKyougishaMei))
            {
                blReturn = true;
            }

            return blReturn;
        }

        /// <summary>
        /// チーム競技者情報が登録対象であるかを判定する,通常チームを対象とする
        /// </summary>
        /// <param name="intShunmokuKB">種目区分</param>
        /// <param name="strKyougishaMei">競技者名</param>
        /// <param name="strTeamMei">チーム名</param>
        /// <returns>判定結果</returns>
        internal bool IsDetailInTeamInf(int intShunmokuKB, string strKyougishaMei, string strTeamMei)
        {
            bool blReturn = false;

            // Same first checks with the opposite name test, so for identical inputs at most one
            // of this method and IsTeamKyougisha returns true.
            if (IsShhumokuKB_Relay(intShunmokuKB)
                 && !strKyougishaMei.Equals(string.Empty)
                 && !strTeamMei.Equals(string.Empty)
                 && !strTeamMei.Equals(strKyougishaMei))
            {
                blReturn = true;
            }

            return blReturn;
        }
        #endregion

        #region <文字列操作系メソッド>

        /// <summary>
        /// マルチバイト判定
        /// </summary>
        /// <param name="strParamSource">マルチバイト判定を行う文字列</param>
        /// <returns>判定結果(true:マルチバイト false:半角)</returns>
        internal bool IsMultiByte(string strParamSource)
        {
            bool blReturn = false;

            // Code page 932 stores ASCII and half-width katakana in one byte and most other
            // characters in two. Any two-byte character therefore makes the byte count exceed the
            // character count; for example "Ａ1" gives 3 bytes for 2 characters, while half-width
            // katakana alone gives false.
            byte[] blByteConversionSource = Encoding.GetEncoding(932).GetBytes(strParamSource);

            if (blByteConversionSource.Length != strParamSource.Length)
            {
                blReturn = true;
            }

            return blReturn;
        }
        
        /// <summary>
        /// 文字列からint型へ変換するメソッド
        /// </summary>
        /// <param name="source">変換対象の文字列</param>
        /// <returns>int型に変換された値</returns>
        internal int ToInt32(string source)
        {
            // Null or empty gives 0. Other non-numeric text throws FormatException, and text
            // beyond the int range throws OverflowException.
            return (string.IsNullOrEmpty(source) ? 0 : Convert.ToInt32(source));
        }

        /// <summary>
        /// Object型からstring型へ変換するメソッド
        /// </summary>
        /// <param name="objParamValue">変換対象のObject型</param>
        /// <returns>string型に変換された値</returns>
        internal string ToStr(Object objParamValue)
        {
            String strParamReturnVal = String.Empty;
            // Null gives an empty string rather than null, and DBNull.Value also converts to an
            // empty string through its ToString.
            if (objParamValue != null)
            {
                strParamReturnVal = objParamValue.ToString();
            }
            return strParamReturnVal;
        }

        /// <summary>
        /// 英数文字チェック
        /// </summary>
        /// <param name="strParamSource">対象文字</param>
        /// <returns>結果</returns>
        internal bool IsValidHankakuEisu_Regex(string strParamSource)
        {
            bool blReturn = false;
            // The class matches any character other than space and the printable ASCII range '!'
            // to '~', which already holds the digits and letters. The result is true when such a
            // character is present: "ABC" gives false, "ＡBC" gives true and "" gives false.
            Regex regConversionChk = new Regex(@"[^0-9a-zA-Z!-~ ]");
            Match matchConversionChk = regConversionChk.Match(strParamSource);
            if (matchConversionChk.Success)
            {
                blReturn = true;
            }
            return blReturn;
        }

        /// <summary>
        /// 数値かを判定
        /// </summary>
        /// <param name="value">チェック対象文字列</param>
        /// <returns>判定結果</returns>
        internal bool IsNumber(string value)
        {
            // The whole string must consist of ASCII digits 0–9. An empty string gives false, and
            // full-width digits do not match.
            Regex reg = new Regex(@"^[0-9]+$");

            Match m = reg.Match(value);

            return m.Success;
        }

        #endregion

    }
}
