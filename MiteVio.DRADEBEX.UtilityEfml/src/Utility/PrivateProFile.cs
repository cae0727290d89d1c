/*
 * Keeps print settings as static strings shared by the whole process. ReadProFile loads the Print
 * section of a given INI file and UpdateProFile replaces one value by key name. Both finish with
 * SetDefaultValue, which overwrites any value outside its allowed set with a fixed default, while
 * the header position and size values are stored as read and never checked. GetProFileValue and
 * the internal properties read the values back, ReadTempletePath sets the common template path,
 * and ReadProfileByKyogikai separately fills the comment and lane settings from MissionSettings.
 * Until these run, every field except the template path holds null.
 */
using System;

using static MiteVio.DRADEBEX.CoreGadgets.PrimaryGears;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;

namespace MiteVio.DRADEBEX.UtilityEfml.Utility
{
    /// <summary>
    /// Efml INIファイル情報より独自のINI内容保持する静的クラス
    /// </summary>
    /// <remarks>
    /// 2011/12/19
    /// </remarks>
    public class PrivateProFile
    {
        /// <summary>
        /// 所属(Syozoku)の設定値
        /// </summary>
        private static string ValuePrintSyozoku;
        /// <summary>
        /// 学年(Gakunen)の設定値
        /// </summary>
        private static string ValuePrintGakunen;
        /// <summary>
        /// トラック種目レーン表の列数設定値
        /// </summary>
        private static string ValuePrintRetusuTrack;
        /// <summary>
        /// リレー種目レーン表の列数設定値
        /// </summary>
        private static string ValuePrintRetusuRelay;
        /// <summary>
        /// リレー特殊リザルトの表示設定値
        /// </summary>
        private static string ValuePrintRelayTokusyuResult;
        /// <summary>
        /// 現住地(大会主催情報)の印刷対象値
        /// </summary>
        private static string ValuePrintTaikai;
        /// <summary>
        /// 現住地(ラウンド情報)の印刷対象値
        /// </summary>
        private static string ValuePrintRound;
        /// <summary>
        /// 現住地(種目競技時間情報)の印刷対象値
        /// </summary>
        private static string ValuePrintTime;
        /// <summary>
        /// 現住地(競技者情報)の印刷対象値
        /// </summary>
        private static string ValuePrintReferee;
        /// <summary>
        /// フィールド競技リスト(上位８人)印刷対象値(跳躍系)
        /// </summary>
        private static string ValuePrintTop8Distance;
        /// <summary>
        /// フィールド競技リスト(上位８人)印刷対象値(投てき系)
        /// </summary>
        private static string ValuePrintTop8Throw;
        /// <summary>
        /// フィールド成績票用印刷対象値(跳躍系)
        /// </summary>
        private static string ValuePrintTop8DistanceResult;
        /// <summary>
        /// フィールド成績票用印刷対象値(投てき系)
        /// </summary>
        private static string ValuePrintTop8ThrowResult;
        /// <summary>
        /// フィールド招集所(決勝)用の印刷対象値(跳躍系)
        /// </summary>
        private static string ValuePrintRecTop8Distance;
        /// <summary>
        /// フィールド招集所(決勝)用の印刷対象値(投てき系)
        /// </summary>
        private static string ValuePrintRecTop8Throw;
        /// <summary>
        /// 各ラウンド進出記録の条件選択の印刷対象値
        /// </summary>
        private static string ValuePrintKiatu;
        /// <summary>
        /// 派遣台帳最終リスト印刷時出力対象値 or　進出者リワード確認リスト印刷対象値
        /// </summary>
        private static string ValuePrintShikakuKiroku;
        /// <summary>
        /// 設定値"RelayTeamSyozoku"で印刷する所属地の値
        /// </summary>
        private static string ValuePrintTeamSyozokuchi;
        /// <summary>
        /// 設定値"RelaySyozoku"で印刷する所属の値
        /// </summary>
        private static string ValuePrintRelaySyozoku;
        /// <summary>
        /// 設定値"LapHyo"でラップ表に所属を印刷の有無
        /// </summary>
        private static string ValuePrintLapHyo;
        /// <summary>
        /// 設定値"ﾌｨ-ﾙﾄﾞ総合リスト（決勝)で３回目のジャンプが実施されたかを考慮する値
        /// </summary>
        private static string ValuePrintFinalRound3JumpComp;
        /// <summary>
        /// 設定値"ﾌｨ-ﾙﾄﾞ総合リスト（決勝)で３回目の投てきが実施されたかを考慮する値
        /// </summary>
        private static string ValuePrintFinalRound3ThrowComp;
        /// <summary>
        /// 印刷共通ﾃﾝﾌﾟﾚｰﾄパス
        /// </summary>
        private static string ValuePrintCommonTemplate = string.Empty;
        /// <summary>
        /// 設定値"PosX"で印刷する大会名、印刷月日、ページ数の左側の起点情報
        /// </summary>
        private static string ValuePrintHeaderPosX;
        /// <summary>
        /// 設定値"PosY"で印刷する大会名、印刷月日、ページ数の上側の起点情報
        /// </summary>
        private static string ValuePrintHeaderPosY;
        /// <summary>
        /// 設定値"Width"で印刷する大会名、印刷月日、ページ数の指定横幅
        /// </summary>
        private static string ValuePrintHeaderWidth;
        /// <summary>
        /// 設定値"Height"で印刷する大会名、印刷月日、ページ数の指定縦幅
        /// </summary>
        private static string ValuePrintHeaderHeight;
        /// <summary>
        /// 設定値"SyozokuKana"で印刷する所属カナ表記の対象値
        /// </summary>
        private static string ValuePrintSyozokuKana;
        /// <summary>
        /// 設定値"RelaySyozokuKana"で印刷する所属カナ表記の対象値
        /// </summary>
        private static string ValuePrintRelaySyozokuKana;
        /// <summary>
        /// 設定値"FieldKyougishaMeiKana"で印刷する競技者名のカナ表記判定対象値
        /// </summary>
        private static string ValuePrintFieldKyougishaMeiKana;
        /// <summary>
        /// 欠場の時のコメント保持値
        /// </summary>
        private static string ValueComment_DNS;
        /// <summary>
        /// 記録無しコメント保持値
        /// </summary>
        private static string ValueComment_NM;
        /// <summary>
        /// 記録無しコメント保持値
        /// </summary>
        private static string mCommentDNF;
        /// <summary>
        /// 失格のコメント保持値
        /// </summary>
        private static string mCommentDSQ;
        /// <summary>
        /// 指定レーン列印刷有無値
        /// </summary>
        private static string ValueStart_LANE;
        /// <summary>
        /// 印刷指定列数値
        /// </summary>
        private static string ValueLane_Num;


        /// <summary>
        /// INIファイル読みこみ処理
        /// </summary>
        /// <param name="CyohyoIniPath">INIファイルパス</param>
        public static void ReadProFile(string CyohyoIniPath)
        {
            // objProFile is declared outside the try so the catch can clear it before rethrowing.
            PrivateProfile objProFile = null;
            try
            {
                objProFile = new PrivateProfile();
                // ReadProfile loads the file at CyohyoIniPath, and every GetValue below reads the
                // Print section of what it loaded.
                objProFile.ReadProfile(CyohyoIniPath);
                // Each field receives whatever GetValue returns, unchecked until SetDefaultValue
                // runs at the end of the block.
                ValuePrintSyozoku = objProFile.GetValue("Print", "Syozoku");
                ValuePrintGakunen = objProFile.GetValue("Print", "Gakunen");
                ValuePrintRetusuTrack = objProFile.GetValue("Print", "RetusuTrack");
                ValuePrintRetusuRelay = objProFile.GetValue("Print", "RetusuRelay");
                ValuePrintRelayTokusyuResult = objProFile.GetValue("Print", "RelayTokusyuResult");
                ValuePrintTaikai = objProFile.GetValue("Print", "Taikai");
                ValuePrintRound = objProFile.GetValue("Print", "Round");
                ValuePrintTime = objProFile.GetValue("Print", "Time");
                ValuePrintReferee = objProFile.GetValue("Print", "Referee");
                ValuePrintTop8Distance = objProFile.GetValue("Print", "Top8Distance");
                ValuePrintTop8Throw = objProFile.GetValue("Print", "Top8Throw");
                ValuePrintTop8DistanceResult = objProFile.GetValue("Print", "Top8DistanceResult");
                ValuePrintTop8ThrowResult = objProFile.GetValue("Print", "Top8ThrowResult");
                ValuePrintRecTop8Distance = objProFile.GetValue("Print", "RecTop8Distance");
                ValuePrintRecTop8Throw = objProFile.GetValue("Print", "RecTop8Throw");
                ValuePrintKiatu = objProFile.GetValue("Print", "Kiatu");
                ValuePrintShikakuKiroku = objProFile.GetValue("Print", "ShikakuKiroku");
                // The key "RelayTeamSyozoku" is stored in ValuePrintTeamSyozokuchi, whose name
                // differs from the key; UpdateProFile and GetProFileValue use the same pairing.
                ValuePrintTeamSyozokuchi = objProFile.GetValue("Print", "RelayTeamSyozoku");
                ValuePrintRelaySyozoku = objProFile.GetValue("Print", "RelaySyozoku");
                ValuePrintLapHyo = objProFile.GetValue("Print", "LapHyo");
                ValuePrintFinalRound3JumpComp = objProFile.GetValue("Print", "FinalRound3JumpComp");
                ValuePrintFinalRound3ThrowComp = objProFile.GetValue("Print", "FinalRound3ThrowComp");
                // PosX, PosY, Width and Height are read here, but SetDefaultValue does not examine
                // them, so the text from the file is kept as is.
                ValuePrintHeaderPosX = objProFile.GetValue("Print", "PosX");
                ValuePrintHeaderPosY = objProFile.GetValue("Print", "PosY");
                ValuePrintHeaderWidth = objProFile.GetValue("Print", "Width");
                ValuePrintHeaderHeight = objProFile.GetValue("Print", "Height");
                ValuePrintSyozokuKana = objProFile.GetValue("Print", "SyozokuKana");
                ValuePrintRelaySyozokuKana = objProFile.GetValue("Print", "RelaySyozokuKana");
                ValuePrintFieldKyougishaMeiKana = objProFile.GetValue("Print", "FieldKyougishaMeiKana");
                objProFile = null;
                // Normalisation runs only after every key is read, so no getter sees a value
                // outside its allowed set; with Syozoku set to "9" in the file, PrintSyozoku
                // returns "3".
                SetDefaultValue();
            }
            catch (Exception ex)
            {
                // On failure the exception is rethrown, fields assigned before the failing step
                // keep their new contents, and SetDefaultValue is not run.
                objProFile = null;
                throw ex;
            }
        }
        /// <summary>
        /// INIファイル情報更新処理
        /// </summary>
        /// <param name="Name">キー情報</param>
        /// <param name="value">設定値</param>
        /// <returns>true-更新処理成功/false-更新処理失敗</returns>
        public static bool UpdateProFile(string Name, string value)
        {
            // returnVal starts false, so both an unknown key and an exception report false.
            bool returnVal = false;
            try
            {
                // Name is compared case-sensitively against the key names ReadProFile uses; names
                // without a case here, such as PosX, PosY, Width and Height, take the default
                // branch.
                switch (Name)
                {
                    case "Syozoku":
                        ValuePrintSyozoku = value;
                        break;
                    case "Gakunen":
                        ValuePrintGakunen = value;
                        break;
                    case "RetusuTrack":
                        ValuePrintRetusuTrack = value;
                        break;
                    case "RetusuRelay":
                        ValuePrintRetusuRelay = value;
                        break;
                    case "RelayTokusyuResult":
                        ValuePrintRelayTokusyuResult = value;
                        break;
                    case "Taikai":
                        ValuePrintTaikai = value;
                        break;
                    case "Round":
                        ValuePrintRound = value;
                        break;
                    case "Time":
                        ValuePrintTime = value;
                        break;
                    case "Referee":
                        ValuePrintReferee = value;
                        break;
                    case "Top8Distance":
                        ValuePrintTop8Distance = value;
                        break;
                    case "Top8Throw":
                        ValuePrintTop8Throw = value;
                        break;
                    case "Top8DistanceResult":
                        ValuePrintTop8DistanceResult = value;
                        break;
                    case "Top8ThrowResult":
                        ValuePrintTop8ThrowResult = value;
                        break;
                    case "RecTop8Distance":
                        ValuePrintRecTop8Distance = value;
                        break;
                    case "RecTop8Throw":
                        ValuePrintRecTop8Throw = value;
                        break;
                    case "ShikakuKiroku":
                        ValuePrintShikakuKiroku = value;
                        break;
                    case "RelayTeamSyozoku":
                        ValuePrintTeamSyozokuchi = value;
                        break;
                    case "RelaySyozoku":
                        ValuePrintRelaySyozoku = value;
                        break;
                    case "LapHyo":
                        ValuePrintLapHyo = value;
                        break;
                    case "FinalRound3JumpComp":
                        ValuePrintFinalRound3JumpComp = value;
                        break;
                    case "FinalRound3ThrowComp":
                        ValuePrintFinalRound3ThrowComp = value;
                        break;
                    case "SyozokuKana":
                        ValuePrintSyozokuKana = value;
                        break;
                    case "RelaySyozokuKana":
                        ValuePrintRelaySyozokuKana = value;
                        break;
                    case "FieldKyougishaMeiKana":
                        ValuePrintFieldKyougishaMeiKana = value;
                        break;
                    default:
                        // An unknown key returns false at once, before SetDefaultValue, so no
                        // stored value changes.
                        return returnVal;
                }
                // The new value goes through the same check as a file value, so an out-of-range
                // value is replaced by the default and the call still returns true;
                // UpdateProFile("Gakunen", "7") stores "2".
                SetDefaultValue();
                returnVal = true;
            }
            catch
            {
                // Any exception, including one from SetDefaultValue, becomes a false result
                // instead of reaching the caller, and the value assigned before the failure stays
                // in place.
                returnVal = false;
            }

            return returnVal;
        }
        /// <summary>
        /// キー情報から印刷設定値取得処理
        /// </summary>
        /// <param name="Name">キー情報</param>
        /// <returns>設定値</returns>
        public static string GetProFileValue(string Name)
        {
            // A name with no case returns string.Empty. A matching name returns the stored field,
            // which is null if ReadProFile has not run and the key was never updated.
            string returnVal = string.Empty;
            // The accepted names match those UpdateProFile handles, so a value set by key can be
            // read back with the same key.
            switch (Name)
            {
                case "Syozoku":
                    returnVal = ValuePrintSyozoku;
                    break;
                case "Gakunen":
                    returnVal = ValuePrintGakunen;
                    break;
                case "RetusuTrack":
                    returnVal = ValuePrintRetusuTrack;
                    break;
                case "RetusuRelay":
                    returnVal = ValuePrintRetusuRelay;
                    break;
                case "RelayTokusyuResult":
                    returnVal = ValuePrintRelayTokusyuResult;
                    break;
                case "Taikai":
                    returnVal = ValuePrintTaikai;
                    break;
                case "Round":
                    returnVal = ValuePrintRound;
                    break;
                case "Time":
                    returnVal = ValuePrintTime;
                    break;
                case "Referee":
                    returnVal = ValuePrintReferee;
                    break;
                case "Top8Distance":
                    returnVal = ValuePrintTop8Distance;
                    break;
                case "Top8Throw":
                    returnVal = ValuePrintTop8Throw;
                    break;
                case "Top8DistanceResult":
                    returnVal = ValuePrintTop8DistanceResult;
                    break;
                case "Top8ThrowResult":
                    returnVal = ValuePrintTop8ThrowResult;
                    break;
                case "RecTop8Distance":
                    returnVal = ValuePrintRecTop8Distance;
                    break;
                case "RecTop8Throw":
                    returnVal = ValuePrintRecTop8Throw;
                    break;
                case "ShikakuKiroku":
                    returnVal = ValuePrintShikakuKiroku;
                    break;
                // "RelayTeamSyozoku" reads ValuePrintTeamSyozokuchi here as well.
                case "RelayTeamSyozoku":
                    returnVal = ValuePrintTeamSyozokuchi;
                    break;
                case "RelaySyozoku":
                    returnVal = ValuePrintRelaySyozoku;
                    break;
                case "LapHyo":
                    returnVal = ValuePrintLapHyo;
                    break;
                case "FinalRound3JumpComp":
                    returnVal = ValuePrintFinalRound3JumpComp;
                    break;
                case "FinalRound3ThrowComp":
                    returnVal = ValuePrintFinalRound3ThrowComp;
                    break;
                case "SyozokuKana":
                    returnVal = ValuePrintSyozokuKana;
                    break;
                case "RelaySyozokuKana":
                    returnVal = ValuePrintRelaySyozokuKana;
                    break;
                case "FieldKyougishaMeiKana":
                    returnVal = ValuePrintFieldKyougishaMeiKana;
                    break;
            }

            return returnVal;
        }
        /// <summary>
        /// 印刷の初期値設定値セット処理
        /// </summary>
        private static void SetDefaultValue()
        {
            // Each setting is checked on its own: a value in its listed set is kept, and anything
            // else is overwritten with that setting's default, including an empty string and null,
            // which matches no string case label. The checks work on the fields, so they repeat
            // after every ReadProFile and every successful UpdateProFile.
            try
            {
                // "Syozoku"の印刷データが決められた設定値なら
                switch (ValuePrintSyozoku)
                {
                    // Syozoku accepts "1" to "3"; anything else, such as "0" or "1" with a
                    // trailing space, becomes "3".
                    case "1":
                    case "2":
                    case "3":
                        break;
                    default:
                        ValuePrintSyozoku = "3";
                        break;
                }
                // "Gakuen"の印刷データが決められた設定値なら
                switch (ValuePrintGakunen)
                {
                    // Gakunen accepts "0" to "3" and defaults to "2", so "4" becomes "2".
                    case "0":
                    case "1":
                    case "2":
                    case "3":
                        break;
                    default:
                        ValuePrintGakunen = "2";
                        break;
                }
                // "RetusuTrack"の印刷データが決められた設定値なら
                switch (ValuePrintRetusuTrack)
                {
                    // RetusuTrack accepts "1" to "4" and defaults to "1", so both "0" and "5"
                    // become "1".
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                        break;
                    default:
                        ValuePrintRetusuTrack = "1";
                        break;
                }
                // "RetusuRelay"の印刷データが決められた設定値なら
                switch (ValuePrintRetusuRelay)
                {
                    // RetusuRelay has the same range and default as RetusuTrack: "1" to "4",
                    // otherwise "1".
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                        break;
                    default:
                        ValuePrintRetusuRelay = "1";
                        break;
                }
                // "RelayTokusyuResult"の印刷データが決められた設定値なら
                switch (ValuePrintRelayTokusyuResult)
                {
                    // RelayTokusyuResult accepts "0" or "1" and defaults to "0".
                    case "0":
                    case "1":
                        break;
                    default:
                        ValuePrintRelayTokusyuResult = "0";
                        break;
                }
                // "Taikai"の印刷データが決められた設定値なら
                switch (ValuePrintTaikai)
                {
                    // Taikai accepts "0" or "1" and defaults to "0", unlike Round, Time and
                    // Referee, which default to "1".
                    case "0":
                    case "1":
                        break;
                    default:
                        ValuePrintTaikai = "0";
                        break;
                }
                // "Round"の印刷データが決められた設定値なら
                switch (ValuePrintRound)
                {
                    // Round accepts "0" or "1" and defaults to "1", so an empty value becomes "1".
                    case "0":
                    case "1":
                        break;
                    default:
                        ValuePrintRound = "1";
                        break;
                }
                // "Time"の印刷データが決められた設定値なら
                switch (ValuePrintTime)
                {
                    // Time accepts "0" or "1"; any other value becomes "1".
                    case "0":
                    case "1":
                        break;
                    default:
                        ValuePrintTime = "1";
                        break;
                }
                // "Referee"の印刷データが決められた設定値なら
                switch (ValuePrintReferee)
                {
                    // Referee accepts "0" or "1"; any other value becomes "1".
                    case "0":
                    case "1":
                        break;
                    default:
                        ValuePrintReferee = "1";
                        break;
                }
                // "Top8Distance"の印刷データが決められた設定値なら
                switch (ValuePrintTop8Distance)
                {
                    // Top8Distance accepts "0" to "2" and defaults to "1", so "3", which
                    // Top8DistanceResult accepts, becomes "1" here.
                    case "0":
                    case "1":
                    case "2":
                        break;
                    default:
                        ValuePrintTop8Distance = "1";
                        break;
                }
                // "Top8Throw"の印刷データが決められた設定値なら
                switch (ValuePrintTop8Throw)
                {
                    // Top8Throw follows the same rule as Top8Distance: "0" to "2", otherwise "1".
                    case "0":
                    case "1":
                    case "2":
                        break;
                    default:
                        ValuePrintTop8Throw = "1";
                        break;
                }
                // "Top8DistanceResult"の印刷データが決められた設定値なら
                switch (ValuePrintTop8DistanceResult)
                {
                    // Top8DistanceResult accepts "0" to "3" and defaults to "1", so "4" becomes
                    // "1".
                    case "0":
                    case "1":
                    case "2":
                    case "3":
                        break;
                    default:
                        ValuePrintTop8DistanceResult = "1";
                        break;
                }
                // "Top8ThrowResult"の印刷データが決められた設定値なら
                switch (ValuePrintTop8ThrowResult)
                {
                    // Top8ThrowResult follows the same rule as Top8DistanceResult: "0" to "3",
                    // otherwise "1".
                    case "0":
                    case "1":
                    case "2":
                    case "3":
                        break;
                    default:
                        ValuePrintTop8ThrowResult = "1";
                        break;
                }
                // "RecTop8Distance"の印刷データが決められた設定値なら
                switch (ValuePrintRecTop8Distance)
                {
                    // RecTop8Distance accepts only "1" or "2", so "0" is replaced with "1".
                    case "1":
                    case "2":
                        break;
                    default:
                        ValuePrintRecTop8Distance = "1";
                        break;
                }
                // "RecTop8Throw"の印刷データが決められた設定値なら
                switch (ValuePrintRecTop8Throw)
                {
                    // RecTop8Throw accepts only "1" or "2" and defaults to "1".
                    case "1":
                    case "2":
                        break;
                    default:
                        ValuePrintRecTop8Throw = "1";
                        break;
                }
                // "Kiatu"の印刷データが決められた設定値なら
                switch (ValuePrintKiatu)
                {
                    // Kiatu is set only by ReadProFile; it accepts "0" or "1" and defaults to "1".
                    case "0":
                    case "1":
                        break;
                    default:
                        ValuePrintKiatu = "1";
                        break;
                }
                // "ShikakuKiroku"の印刷データが決められた設定値なら
                switch (ValuePrintShikakuKiroku)
                {
                    // ShikakuKiroku accepts "0" or "1" and defaults to "1".
                    case "0":
                    case "1":
                        break;
                    default:
                        ValuePrintShikakuKiroku = "1";
                        break;
                }
                // "RelayTeamSyozoku"の印刷データが決められた設定値なら
                switch (ValuePrintTeamSyozokuchi)
                {
                    // The RelayTeamSyozoku value accepts "0" or "1" and defaults to "0".
                    case "0":
                    case "1":
                        break;
                    default:
                        ValuePrintTeamSyozokuchi = "0";
                        break;
                }
                // "RelaySyozoku"の印刷データが決められた設定値なら
                switch (ValuePrintRelaySyozoku)
                {
                    // RelaySyozoku follows the Syozoku rule: "1" to "3", otherwise "3".
                    case "1":
                    case "2":
                    case "3":
                        break;
                    default:
                        ValuePrintRelaySyozoku = "3";
                        break;
                }
                // "LapHyo"の印刷データが決められた設定値なら
                switch (ValuePrintLapHyo)
                {
                    // LapHyo accepts "0" or "1" and defaults to "1".
                    case "0":
                    case "1":
                        break;
                    default:
                        ValuePrintLapHyo = "1";
                        break;
                }
                // "FinalRound3JumpComp"の印刷データが決められた設定値なら
                switch (ValuePrintFinalRound3JumpComp)
                {
                    // FinalRound3JumpComp accepts "0" or "1" and defaults to "0".
                    case "0":
                    case "1":
                        break;
                    default:
                        ValuePrintFinalRound3JumpComp = "0";
                        break;
                }
                // "FinalRound3ThrowComp"の印刷データが決められた設定値なら
                switch (ValuePrintFinalRound3ThrowComp)
                {
                    // FinalRound3ThrowComp accepts "0" or "1" and defaults to "0".
                    case "0":
                    case "1":
                        break;
                    default:
                        ValuePrintFinalRound3ThrowComp = "0";
                        break;
                }
                // "SyozokuKana"の印刷データが決められた設定値なら
                switch (ValuePrintSyozokuKana)
                {
                    // SyozokuKana keeps only "1", and every other value becomes "3", so after this
                    // step the field holds "1" or "3"; "2" becomes "3", and a stored "3" is
                    // rewritten to "3" on every pass.
                    case "1":
                        break;
                    default:
                        ValuePrintSyozokuKana = "3";
                        break;
                }
                // "RelaySyozokuKana"の印刷データが決められた設定値なら
                switch (ValuePrintRelaySyozokuKana)
                {
                    // RelaySyozokuKana uses the same rule, leaving "1" or "3".
                    case "1":
                        break;
                    default:
                        ValuePrintRelaySyozokuKana = "3";
                        break;
                }
                // "FieldKyougishaMeiKana"の印刷データが決められた設定値なら
                switch (ValuePrintFieldKyougishaMeiKana)
                {
                    // FieldKyougishaMeiKana accepts "0" or "1" and defaults to "1".
                    case "0":
                    case "1":
                        break;
                    default:
                        ValuePrintFieldKyougishaMeiKana = "1";
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions go back to the caller: ReadProFile rethrows them, while UpdateProFile
                // turns them into false.
                throw ex;
            }
        }
        #region プロパティ
        /// <summary>
        /// 印刷共通テンプレートパス
        /// </summary>
        public static String ReadTempletePath
        {
            set
            {
                // ReadTempletePath is write-only; PrintCommonTemplate reads the same field, which
                // starts as string.Empty rather than null.
                ValuePrintCommonTemplate = value;
            }
        }
        /// <summary>
        /// 印刷共通ﾃﾝﾌﾟﾚｰﾄパス
        /// </summary>
        internal static String PrintCommonTemplate
        {
            get { return ValuePrintCommonTemplate; }
        }
        /// <summary>
        /// 設定値"Syozoku"で印刷する所属の値
        /// </summary>
        internal static string PrintSyozoku
        {
            // The getters return the stored field directly, and after normalisation each checked
            // value is one of the strings listed in SetDefaultValue.
            get { return ValuePrintSyozoku; }
        }
        /// <summary>
        /// 設定値"Gakunen"で印刷する学年の値
        /// </summary>
        internal static string PrintGakunen
        {
            get { return ValuePrintGakunen; }
        }
        /// <summary>
        /// トラック種目レーン表の列数設定値
        /// </summary>
        internal static string PrintRetusuTrack
        {
            get { return ValuePrintRetusuTrack; }
        }
        /// <summary>
        /// リレー種目レーン表の列数設定値
        /// </summary>
        internal static string PrintRetusuRelay
        {
            get { return ValuePrintRetusuRelay; }
        }
        /// <summary>
        /// リレー特殊リザルトの表示設定値
        /// </summary>
        internal static string PrintRelayTokusyuResult
        {
            get { return ValuePrintRelayTokusyuResult; }
        }
        /// <summary>
        /// 現住地(大会主催情報)の印刷対象値
        /// </summary>
        internal static string PrintTaikai
        {
            get { return ValuePrintTaikai; }
        }
        /// <summary>
        /// 現住地(ラウンド情報)の印刷対象値
        /// </summary>
        internal static string PrintRound
        {
            get { return ValuePrintRound; }
        }
        /// <summary>
        /// 現住地(種目競技時間情報)の印刷対象値
        /// </summary>
        internal static string PrintTime
        {
            get { return ValuePrintTime; }
        }
        /// <summary>
        /// 現住地(競技者情報)の印刷対象値
        /// </summary>
        internal static string PrintReferee
        {
            get { return ValuePrintReferee; }
        }
        /// <summary>
        /// フィールド競技リスト(上位８人)印刷対象値(跳躍系)
        /// </summary>
        internal static string PrintTop8Distance
        {
            get { return ValuePrintTop8Distance; }
        }
        /// <summary>
        /// フィールド競技リスト(上位８人)印刷対象値(投てき系)
        /// </summary>
        internal static string PrintTop8Throw
        {
            get { return ValuePrintTop8Throw; }
        }
        /// <summary>
        /// フィールド成績票用印刷対象値(跳躍系)
        /// </summary>
        internal static string PrintTop8DistanceResult
        {
            get { return ValuePrintTop8DistanceResult; }
        }
        /// <summary>
        /// フィールド成績票用印刷対象値(投てき系)
        /// </summary>
        internal static string PrintTop8ThrowResult
        {
            get { return ValuePrintTop8ThrowResult; }
        }
        /// <summary>
        /// フィールド招集所(決勝)用の印刷対象値(跳躍系)
        /// </summary>
        internal static string PrintRecTop8Distance
        {
            get { return ValuePrintRecTop8Distance; }
        }
        /// <summary>
        /// フィールド招集所(決勝)用の印刷対象値(投てき系)
        /// </summary>
        internal static string PrintRecTop8Throw
        {
            get { return ValuePrintRecTop8Throw; }
        }
        /// <summary>
        /// 各ラウンド進出記録の条件選択の印刷対象値
        /// </summary>
        internal static string PrintKiatu
        {
            // PrintKiatu is read only through this property, since GetProFileValue has no case for
            // Kiatu.
            get { return ValuePrintKiatu; }
        }
        /// <summary>
        /// 派遣台帳最終リスト印刷時出力対象値
        /// </summary>
        internal static string PrintShikakuKiroku
        {
            get { return ValuePrintShikakuKiroku; }
        }
        /// <summary>
        /// 設定値"RelayTeamSyozoku"で印刷する所属地の値
        /// </summary>
        internal static string PrintTeamSyozokuchi
        {
            // PrintTeamSyozokuchi returns the value stored under the key "RelayTeamSyozoku".
            get { return ValuePrintTeamSyozokuchi; }
        }
        /// <summary>
        /// 設定値"RelaySyozoku"で印刷する所属の値
        /// </summary>
        internal static string PrintRelaySyozoku
        {
            get { return ValuePrintRelaySyozoku; }
        }
        /// <summary>
        /// 設定値"LapHyo"でラップ表に所属を印刷の有無
        /// </summary>
        internal static string PrintLapHyo
        {
            get { return ValuePrintLapHyo; }
        }
        /// <summary>
        /// 設定値"ﾌｨ-ﾙﾄﾞ総合リスト（決勝)で３回目のジャンプが実施されたかを考慮する値
        /// </summary>
        internal static string PrintFinalRound3JumpComp
        {
            get { return ValuePrintFinalRound3JumpComp; }
        }
        /// <summary>
        /// 設定値"ﾌｨ-ﾙﾄﾞ総合リスト（決勝)で３回目の投てきが実施されたかを考慮する値
        /// </summary>
        internal static string PrintFinalRound3ThrowComp
        {
            get { return ValuePrintFinalRound3ThrowComp; }
        }
        /// <summary>
        /// 設定値"PosX"で印刷する大会名、印刷月日、ページ数の左側の起点情報
        /// </summary>
        internal static string PrintHeaderPosX
        {
            // The header position and size getters return the raw text from the INI file, or null
            // before ReadProFile, with no range check applied.
            get { return ValuePrintHeaderPosX; }
        }
        /// <summary>
        /// 設定値"PosY"で印刷する大会名、印刷月日、ページ数の上側の起点情報
        /// </summary>
        internal static string PrintHeaderPosY
        {
            get { return ValuePrintHeaderPosY; }
        }
        /// <summary>
        /// 設定値"Width"で印刷する大会名、印刷月日、ページ数の指定横幅
        /// </summary>
        internal static string PrintHeaderWidth
        {
            get { return ValuePrintHeaderWidth; }
        }
        /// <summary>
        /// 設定値"Height"で印刷する大会名、印刷月日、ページ数の指定縦幅
        /// </summary>
        internal static string PrintHeaderHeight
        {
            get { return ValuePrintHeaderHeight; }
        }
        /// <summary>
        /// 設定値"SyozokuKana"で印刷する所属カナ表記の対象値
        /// </summary>
        internal static string PrintSyozokuKana
        {
            get { return ValuePrintSyozokuKana; }
        }
        /// <summary>
        /// 設定値"RelaySyozokuKana"で印刷する所属カナ表記の対象値
        /// </summary>
        internal static string PrintRelaySyozokuKana
        {
            get { return ValuePrintRelaySyozokuKana; }
        }
        /// <summary>
        /// 設定値"FieldKyougishaMeiKana"で印刷する競技者名のカナ表記判定対象値
        /// </summary>
        internal static string PrintFieldKyougishaMeiKana
        {
            get { return ValuePrintFieldKyougishaMeiKana; }
        }
        /// <summary>
        /// 欠場時のコメント保持値
        /// </summary>
        internal static string Comment_DNS
        {
            // The comment and lane getters return null until ReadProfileByKyogikai has run,
            // because ReadProFile does not set them.
            get { return ValueComment_DNS; }
        }
        /// <summary>
        /// 記録無しコメント保持値
        /// </summary>
        internal static string Comment_NM
        {
            get { return ValueComment_NM; }
        }
        /// <summary>
        /// 記録無しコメント保持値
        /// </summary>
        internal static string Comment_DNF
        {
            // Comment_DNF and Comment_DSQ read the m-prefixed fields filled from the DontFinish
            // and Disqualification sections.
            get { return mCommentDNF; }
        }
        /// <summary>
        /// 失格のコメント保持値
        /// </summary>
        internal static string Comment_DSQ
        {
            get { return mCommentDSQ; }
        }
        /// <summary>
        /// 指定レーン列印刷有無値
        /// </summary>
        internal static string Start_LANE
        {
            // Start_LANE and Lane_Num both come from the Program section, under the keys Start and
            // Num, and stay as strings.
            get { return ValueStart_LANE; }
        }
        /// <summary>
        /// 印刷指定列数値
        /// </summary>
        internal static string Lane_Num
        {
            get { return ValueLane_Num; }
        }
        #endregion プロパティ

        /// <summary>
        /// 各競技会モジュールINIファイル情報から共通項目を保持する処理
        /// </summary>
        internal static void ReadProfileByKyogikai()
        {
            try
            {
                // These values come from MissionSettings rather than the file passed to
                // ReadProFile, and no defaults are applied, so each one holds whatever
                // MissionSettings.GetValue returns.
                ValueComment_DNS = MissionSettings.GetValue("Absence", "Comment");
                ValueComment_NM = MissionSettings.GetValue("Field", "Comment");
                ValueStart_LANE = MissionSettings.GetValue("Program", "Start");
                ValueLane_Num = MissionSettings.GetValue("Program", "Num");
                // The DNF and DSQ comments are read from their own sections under the key Comment,
                // as are the Absence and Field comments above.
                mCommentDNF = MissionSettings.GetValue("DontFinish", "Comment");
                mCommentDSQ = MissionSettings.GetValue("Disqualification", "Comment");
            }
            catch (System.Exception ex)
            {
                // A failure is rethrown, and values assigned before it keep their new contents.
                throw ex;
            }
        }
    }
}
