/*
 * Runs the per-row input checks on one spreadsheet entry record, kgiData, and records the results
 * on that same record. The checks read flags the record already carries (the INCLUD_NOT_* and
 * FORMAT_ERROR booleans) together with the raw field values. Each finding is added as a formatted
 * line to the record's ERROR_MESSAGE builder, and most findings also set ERROR_KYOUGISHA_VAILDITY.
 * The warning check sets WRNING_KYOUGISHA instead. Nothing here clears earlier messages, so
 * calling several of these methods on one record adds all their lines to the same builder; the
 * ForTeam variants cover the team-only fields.
 */
using System;
using System.Collections;
using System.Text;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// データ 生成クラス
    /// </summary>
    internal partial class DataGenerator : DataGenerator_Base
    {
        #region [ 入力値チェック ]

        /// <summary>
        /// 入力値の形式チェックを行います（名称などの文字列中身のチェック(半角英数字であるか等)）。
        /// </summary>
        /// <param name="intParamTargetRowNo">EXCEL行番号</param>
        /// <param name="kgiData">比較対象の入力データ</param>
        private void ConfirmVaildity_Format(int intParamTargetRowNo, ref Excel_EntryInf kgiData)
        {
            // temp is reused, first as a message template and its formatted text, later as the
            // date string handed to DateTime.TryParse.
            string temp = string.Empty;

            #region 【日付系のチェック】

            // Each check below stands alone, so one row can collect several message lines. This
            // method reads the already-computed boolean flags and does not itself scan NUMBER's
            // characters.
            if (kgiData.IS_NUMBER_INCLUD_NOT_HANKAKUEISU)
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_INCLUDE_NOT_HANKAKUEISU, CS_ENTRYINF_TITLE_NUMBER, kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.SANKA_KYOUGIMEI, kgiData.SHOZOKUMEI));
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;
            }
            if (kgiData.SEINEN_INCLUD_NOT_INTEGER)
            {
                // The individual-entry message is always formatted first. For a team it is then
                // replaced by the team template, which puts TEAMMEI in the slot where KYOUGISHAMEI
                // would go.
                temp = CS_MSG_ERROR_INCLUDE_NOT_INTEGER_0;
                temp = string.Format(temp, "生年", kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.SHOZOKUMEI);
                if (kgiData.IS_TEAM)
                {
                    temp = CS_MSG_ERROR_INCLUDE_NOT_INTEGER_FOR_TEAM_0;
                    temp = string.Format(temp, "生年", kgiData.SEQ, kgiData.NUMBER, kgiData.TEAMMEI, kgiData.SHOZOKUMEI);
                }
                kgiData.ERROR_MESSAGE.AppendLine(temp);
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;
            }
            // The month-day field follows the same pattern as the birth year above. Only the label
            // "月日" and the flag that is read are different.
            if (kgiData.GAPPI_INCLUD_NOT_INTEGER)
            {
                temp = CS_MSG_ERROR_INCLUDE_NOT_INTEGER_0;
                temp = string.Format(temp, "月日", kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.SHOZOKUMEI);
                if (kgiData.IS_TEAM)
                {
                    temp = CS_MSG_ERROR_INCLUDE_NOT_INTEGER_FOR_TEAM_0;
                    temp = string.Format(temp, "月日", kgiData.SEQ, kgiData.NUMBER, kgiData.TEAMMEI, kgiData.SHOZOKUMEI);
                }
                kgiData.ERROR_MESSAGE.AppendLine(temp);
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;
            }
            if (kgiData.IS_KYOUGISHAMEI_E_INCLUD_NOT_HANKAKUEISU)
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_INCLUDE_NOT_HANKAKUEISU, "競技者名―ローマ字表記", kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.SANKA_KYOUGIMEI, kgiData.SHOZOKUMEI));
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;
            }
            if (kgiData.IS_KYOUGISHA_COUNTRY_INCLUD_NOT_HANKAKUEISU)
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_INCLUDE_NOT_HANKAKUEISU, "競技者名―国籍", kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.SANKA_KYOUGIMEI, kgiData.SHOZOKUMEI));
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;
            }
            if (kgiData.IS_SHOZOKUMEI_E_INCLUD_NOT_HANKAKUEISU)
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_INCLUDE_NOT_HANKAKUEISU, "所属名英語表記", kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.SANKA_KYOUGIMEI, kgiData.SHOZOKUMEI));
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;
            }
            // The four-digit rule runs only for a non-empty year made of digits, so a year with
            // non-digits gets one message, not two. For example, "198" is reported here, while ""
            // and "2001" are not.
            if (kgiData.SEINEN.Length > 0 && !kgiData.SEINEN_INCLUD_NOT_INTEGER && kgiData.SEINEN.Length != 4)
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_SEINEN_LEN_4, "生年", kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.SANKA_KYOUGIMEI, kgiData.SEINEN));
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;
            }
            // The calendar check runs only when GAPPI is non-empty and made of digits. A GAPPI
            // that contains non-digits was already reported by the GAPPI_INCLUD_NOT_INTEGER
            // branch.
            if (kgiData.GAPPI.Length > 0 && !kgiData.GAPPI_INCLUD_NOT_INTEGER)
            {

                int iGappi = 0;
                int intMonth = 0;
                string M;
                string D;
                string Gappi;
                int year = 0;
                string strYear;
                DateTime parsedDate;

                // Left-padding to four characters turns a three-digit entry such as "401" into
                // "0401", giving M = "04" and D = "01". A longer value is not padded, and only its
                // first four characters are read: "12345" gives M = "12" and D = "34". Its excess
                // length is reported by ConfirmVaildity_Length.
                Gappi = kgiData.GAPPI.PadLeft(4, '0');
                M = Gappi.Substring(0, 2);
                D = Gappi.Substring(2, 2);

                // This condition and the next both parse the month part M, into iGappi and
                // intMonth. The day part D is validated only through the date parse further down.
                if (!int.TryParse(M, out iGappi))
                {

                    kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_INPUT_GAPPI, kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.SANKA_KYOUGIMEI, kgiData.GAPPI));
                    kgiData.ERROR_KYOUGISHA_VAILDITY = true;
                }

                else if (!int.TryParse(M, out intMonth))
                {
                    kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_INPUT_GAPPI, kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.SANKA_KYOUGIMEI, kgiData.GAPPI));
                    kgiData.ERROR_KYOUGISHA_VAILDITY = true;
                }
                else if (iGappi > 0 && intMonth > 0)
                {

                    // This block is reached only when the month is above zero. A month part of
                    // "00", as in "0015", skips the date check and adds no message here.
                    year = 0;
                    strYear = kgiData.SEINEN;

                    // The year used for the calendar test is SEINEN when it parses as a
                    // four-character non-zero integer. Otherwise it is 2008. For example, SEINEN
                    // "" or "98" falls back to 2008, and SEINEN "1999" is used as is.
                    if (!int.TryParse(strYear, out year))
                    {
                        strYear = "2008"; //うるう年の年で設定
                    }
                    else if (strYear.Length != 4 || year == 0)
                    {
                        strYear = "2008"; //うるう年の年で設定
                    }

                    // This builds year/month/day text, so DateTime.TryParse rejects days that do
                    // not exist in that month. For example, "0230" becomes "2008/02/30" and fails.
                    // "0229" with SEINEN "2007" fails, but the same "0229" passes with a blank
                    // SEINEN because 2008 is used. The parse follows the current culture's date
                    // rules.
                    temp = strYear + "/" + M + "/" + D;
                    if (!DateTime.TryParse(temp, out parsedDate))
                    {
                        kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_INPUT_GAPPI, kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.SANKA_KYOUGIMEI, kgiData.GAPPI));
                        kgiData.ERROR_KYOUGISHA_VAILDITY = true;
                    }

                }
                
            }

            #endregion

            #region 【種目系のチェック】
            // A negative result from ToFormatDBKiroku is treated as a failed conversion of
            // SANKAKYOUGI_KIROKU_BASE. A null result compares false, so it adds no message.
            decimal? kiroku_base = ToFormatDBKiroku(kgiData, false);
            if ((kiroku_base < 0) && (kiroku_base != null))
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_KIROKU_HENKAN, kgiData.SEQ.ToString(), kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.SANKA_KYOUGIMEI, kgiData.SHOZOKUMEI, kgiData.SANKAKYOUGI_KIROKU_BASE));
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;
            }

            // temp is cleared before it is reused as the template for the group and lane messages.
            temp = string.Empty;
            // The group, lane and OP checks below only append a message. They do not set
            // ERROR_KYOUGISHA_VAILDITY. The group and lane text is left-padded to widths 3 and 4
            // so the values line up in the message output.
            if (kgiData.SANKAKYOUGI_KUMINO_INCLUD_NOT_INTEGER)
            {
                temp = CS_MSG_ERROR_INCLUDE_NOT_INTEGER;
                if (kgiData.IS_TEAM) { temp = CS_MSG_ERROR_INCLUDE_NOT_INTEGER_FOR_TEAM; }
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(temp, "組", kgiData.SEQ.ToString(), kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.SHOZOKUMEI, kgiData.SANKA_KYOUGIMEI, kgiData.SANKAKYOUGI_ROUNDMEI, kgiData.SANKAKYOUGI_SUBNO.ToString(), kgiData.SANKAKYOUGI_KUMINO_BASE.PadLeft(3, ' '), kgiData.SANKAKYOUGI_LANENO_BASE.PadLeft(4, ' ')));
            }
            // This is the same as the group check, applied to the lane value. Both messages share
            // one template, which holds the same ten arguments with only the label changed.
            if (kgiData.SANKAKYOUGI_LANENO_INCLUD_NOT_INTEGER)
            {
                temp = CS_MSG_ERROR_INCLUDE_NOT_INTEGER;
                if (kgiData.IS_TEAM) { temp = CS_MSG_ERROR_INCLUDE_NOT_INTEGER_FOR_TEAM; }
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(temp, "レーン", kgiData.SEQ.ToString(), kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.SHOZOKUMEI, kgiData.SANKA_KYOUGIMEI, kgiData.SANKAKYOUGI_ROUNDMEI, kgiData.SANKAKYOUGI_SUBNO.ToString(), kgiData.SANKAKYOUGI_KUMINO_BASE.PadLeft(3, ' '), kgiData.SANKAKYOUGI_LANENO_BASE.PadLeft(4, ' ')));
            }
            // The OP flag message uses its own template. It takes the same argument list as the
            // group and lane messages.
            if (kgiData.IS_SANKAKYOUGI_OPENFLAG_FORMAT_ERROR)
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_FORMAT_OPENFLAG_BANHENINF, "OP", kgiData.SEQ.ToString(), kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.SHOZOKUMEI, kgiData.SANKA_KYOUGIMEI, kgiData.SANKAKYOUGI_ROUNDMEI, kgiData.SANKAKYOUGI_SUBNO.ToString(), kgiData.SANKAKYOUGI_KUMINO_BASE.PadLeft(3, ' '), kgiData.SANKAKYOUGI_LANENO_BASE.PadLeft(4, ' ')));
            }

            #endregion
        }

        /// <summary>
        /// 入力値の形式チェックを行います（名称などの文字列中身のチェック(半角英数字であるか等)）。
        /// チーム向け
        /// </summary>
        /// <param name="intParamTargetRowNo">EXCEL行番号</param>
        /// <param name="kgiData">比較対象の入力データ</param>
        private void ConfirmVaildity_FormatForTeam(int intParamTargetRowNo, ref Excel_EntryInf kgiData)
        {
            #region 【名称系のチェック】

            // Only the team-specific English name and nationality are checked here. The
            // individual-member checks stay in ConfirmVaildity_Format, and this template carries
            // both KYOUGISHAMEI and TEAMMEI.
            if (kgiData.IS_TEAMMEI_E_INCLUD_NOT_HANKAKUEISU)
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_INCLUDE_NOT_HANKAKUEISU_FOR_TEAM, "チーム名英語表記", kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.TEAMMEI, kgiData.SANKA_KYOUGIMEI, kgiData.SHOZOKUMEI));
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;
            }
            if (kgiData.IS_TEAM_COUNTRY_INCLUD_NOT_HANKAKUEISU)
            {
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_ERROR_INCLUDE_NOT_HANKAKUEISU_FOR_TEAM, "チーム―国籍", kgiData.SEQ, kgiData.NUMBER, kgiData.KYOUGISHAMEI, kgiData.TEAMMEI, kgiData.SANKA_KYOUGIMEI, kgiData.SHOZOKUMEI));
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;
            }

            #endregion
        }

        /// <summary>
        /// 入力値の形式チェックを行います（桁数）。
        /// </summary>
        /// <param name="intParamTargetRowNo">EXCEL行番号</param>
        /// <param name="kgiData">比較対象の入力データ</param>
        private void ConfirmVaildity_Length(int intParamTargetRowNo, ref Excel_EntryInf kgiData)
        {
            // bytecount holds the measured size of the field being checked. hantei holds that
            // field's limit, read from htLength.
            int bytecount = 0;
            int hantei = 0;
            string errStr = string.Empty;
            StringBuilder sb = new StringBuilder();

            // キー＝項目名、値＝最大長
            Hashtable htLength = new Hashtable();  // 文字列判定用ハッシュデータ
            // The "int" entry derives a digit limit from int.MaxValue: 2147483647 has 10 digits,
            // so 9 is stored. The NUMBER2 check lowers this by one more.
            htLength.Add("int", int.MaxValue.ToString().Length - 1);
            htLength.Add("NUMBER1", 8);
            htLength.Add("KYOUGISHAMEI", 64);
            htLength.Add("KYOUGISHAMEI_KANA", 64);
            htLength.Add("GAKUNEN", 16);
            htLength.Add("SEINEN", 4);
            htLength.Add("GAPPI", 4);
            htLength.Add("KOJIN_SHOZOKUCHIMEI", 64);
            htLength.Add("JAAFID", 16);
            htLength.Add("KYOUGISHAMEI_E", 64);
            htLength.Add("COUNTRY", 6);
            htLength.Add("SHOZOKUMEI", 64);
            htLength.Add("SHOZOKUMEI_KANA", 64);
            htLength.Add("SHOZOKUMEI_RYAKU", 64);
            htLength.Add("SHOZOKUMEI_E", 64);
            htLength.Add("SHOZOKU_SHOZOKUCHIMEI", 64);

            // ナンバー
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.NUMBER1);
            // Limits are read back from htLength by key through Convert.ToInt32, since Hashtable
            // stores boxed objects. A missing key gives null, which converts to 0.
            hantei = Convert.ToInt32(htLength["NUMBER1"]);
            // GetErrorMessage_Len returns an empty string when the field fits, so only non-empty
            // results are collected. The fourth argument is the limit text shown in the message,
            // such as "8byte". Byte counts use the CS_ENCODE_TYPE encoding, so in a multibyte
            // encoding a full-width character can count as more than one byte toward the limit.
            errStr = GetErrorMessage_Len(bytecount, hantei, CS_ENTRYINF_TITLE_NUMBER, Convert.ToInt32(htLength["NUMBER1"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // 競技者氏名
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.KYOUGISHAMEI);
            hantei = Convert.ToInt32(htLength["KYOUGISHAMEI"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "競技者氏名", Convert.ToInt32(htLength["KYOUGISHAMEI"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // 競技者フリガナ
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.KYOUGISHAMEI_KANA);
            hantei = Convert.ToInt32(htLength["KYOUGISHAMEI_KANA"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "競技者フリガナ", Convert.ToInt32(htLength["KYOUGISHAMEI_KANA"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // 学年／年齢
            bytecount = kgiData.GAKUNEN.Length;
            // GAKUNEN is measured by GAKUNEN.Length, which counts characters rather than bytes.
            // Its limit of 16 is therefore in characters, and the label says "文字".
            hantei = Convert.ToInt32(htLength["GAKUNEN"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "学年／年齢", Convert.ToInt32(htLength["GAKUNEN"]) + "文字", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // 生年
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.SEINEN);
            // SEINEN is limited to 4 bytes, in line with the four-digit year rule in
            // ConfirmVaildity_Format.
            hantei = Convert.ToInt32(htLength["SEINEN"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "生年", Convert.ToInt32(htLength["SEINEN"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // 月日
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.GAPPI);
            hantei = Convert.ToInt32(htLength["GAPPI"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "月日", Convert.ToInt32(htLength["GAPPI"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // JAAF ID
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.JAAFID);
            hantei = Convert.ToInt32(htLength["JAAFID"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "JAAF ID", Convert.ToInt32(htLength["JAAFID"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // 競技者―登録地区
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.KOJIN_SHOZOKUCHIMEI);
            hantei = Convert.ToInt32(htLength["KOJIN_SHOZOKUCHIMEI"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "競技者―登録地区", Convert.ToInt32(htLength["KOJIN_SHOZOKUCHIMEI"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // 競技者―ローマ字表記
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.KYOUGISHAMEI_E);
            hantei = Convert.ToInt32(htLength["KYOUGISHAMEI_E"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "競技者―ローマ字表記", Convert.ToInt32(htLength["KYOUGISHAMEI_E"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // 競技者―国籍
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.KYOUGISHA_COUNTRY);
            // The individual nationality field KYOUGISHA_COUNTRY is checked against the shared
            // "COUNTRY" key. Its limit is 6 bytes.
            hantei = Convert.ToInt32(htLength["COUNTRY"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "競技者―国籍", Convert.ToInt32(htLength["COUNTRY"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // 所属名
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.SHOZOKUMEI);
            hantei = Convert.ToInt32(htLength["SHOZOKUMEI"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "所属名", Convert.ToInt32(htLength["SHOZOKUMEI"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // 所属名フリガナ
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.SHOZOKUMEI_KANA);
            hantei = Convert.ToInt32(htLength["SHOZOKUMEI_KANA"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "所属名フリガナ", Convert.ToInt32(htLength["SHOZOKUMEI_KANA"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // 所属名略称
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.SHOZOKUMEI_RYAKU);
            hantei = Convert.ToInt32(htLength["SHOZOKUMEI_RYAKU"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "所属名略称", Convert.ToInt32(htLength["SHOZOKUMEI_RYAKU"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // 所属名英語表記
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.SHOZOKUMEI_E);
            hantei = Convert.ToInt32(htLength["SHOZOKUMEI_E"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "所属名英語表記", Convert.ToInt32(htLength["SHOZOKUMEI_E"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // 所属―登録地区
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.SHOZOKU_SHOZOKUCHIMEI);
            hantei = Convert.ToInt32(htLength["SHOZOKU_SHOZOKUCHIMEI"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "所属―登録地区", Convert.ToInt32(htLength["SHOZOKU_SHOZOKUCHIMEI"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // ナンバー
            bytecount = kgiData.NUMBER2.ToString().Length;    // 番号の桁数（半角）
            // hantei is 9 here, and 8 is passed as the limit. NUMBER2's text of up to 8 characters
            // passes: 12345678 is accepted and 123456789 is reported.
            hantei = Convert.ToInt32(htLength["int"]);          // int型最大値計算( ハッシュ値int )
            errStr = GetErrorMessage_Len(bytecount, hantei - 1, CS_ENTRYINF_TITLE_NUMBER, (hantei - 1) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // 最後にまとめてメッセージを出す
            if (sb.Length > 0)
            {
                // Each collected line already ends in a newline from sb.AppendLine, so Append is
                // enough here. The error flag is set once, only when at least one field exceeded
                // its limit.
                string err = sb.ToString();
                kgiData.ERROR_MESSAGE.Append(err.ToString());
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;
            }
        }

        /// <summary>
        /// 入力値の形式チェックを行います（桁数）。
        /// チーム向け
        /// </summary>
        /// <param name="intParamTargetRowNo">EXCEL行番号</param>
        /// <param name="kgiData">比較対象の入力データ</param>
        private void ConfirmVaildity_LengthForTeam(int intParamTargetRowNo, ref Excel_EntryInf kgiData)
        {
            // This mirrors ConfirmVaildity_Length for the team fields. Its messages are collected
            // the same way and written out together at the end.
            int bytecount = 0;
            int hantei = 0;
            string errStr = string.Empty;
            StringBuilder sb = new StringBuilder();

            // キー＝項目名、値＝最大長
            Hashtable htLength = new Hashtable();  // 文字列判定用ハッシュデータ
            htLength.Add("int", int.MaxValue.ToString().Length - 1);
            htLength.Add("TEAMMEI", 64);
            htLength.Add("TEAMMEI_RYAKU", 64);
            htLength.Add("TEAMMEI_KANA", 64);
            htLength.Add("TEAMMEI_E", 64);
            htLength.Add("TEAM_COUNTRY", 6);

            // The team name and its variants each have a 64-byte limit in the CS_ENCODE_TYPE
            // encoding.
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.TEAMMEI);
            hantei = Convert.ToInt32(htLength["TEAMMEI"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "チーム名", Convert.ToInt32(htLength["TEAMMEI"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.TEAMMEI_RYAKU);
            hantei = Convert.ToInt32(htLength["TEAMMEI_RYAKU"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "チーム名略称", Convert.ToInt32(htLength["TEAMMEI_RYAKU"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.TEAMMEI_KANA);
            hantei = Convert.ToInt32(htLength["TEAMMEI_KANA"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "チーム名フリガナ", Convert.ToInt32(htLength["TEAMMEI_KANA"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.TEAMMEI_E);
            hantei = Convert.ToInt32(htLength["TEAMMEI_E"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "チーム名英語表記", Convert.ToInt32(htLength["TEAMMEI_E"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // The team nationality shares the 6-byte limit used for the individual nationality
            // field.
            bytecount = Encoding.GetEncoding(CS_ENCODE_TYPE).GetByteCount(kgiData.TEAM_COUNTRY);
            hantei = Convert.ToInt32(htLength["TEAM_COUNTRY"]);
            errStr = GetErrorMessage_Len(bytecount, hantei, "チーム―国籍", Convert.ToInt32(htLength["TEAM_COUNTRY"]) + "byte", kgiData);
            if (errStr.Length > 0) { sb.AppendLine(errStr); }

            // 最後にまとめてメッセージを出す
            if (sb.Length > 0)
            {
                // The team results are appended in one step, and the error flag is set only when
                // at least one team field was too long.
                string err = sb.ToString();
                kgiData.ERROR_MESSAGE.Append(err.ToString());
                kgiData.ERROR_KYOUGISHA_VAILDITY = true;
            }
        }

        /// <summary>
        /// 入力値に関する警告などのチェックを行います。
        /// </summary>
        /// <param name="intParamTargetRowNo">EXCEL行番号</param>
        /// <param name="kgiData">比較対象の入力データ</param>
        private void ConfirmValidity_Warn(int intParamTargetRowNo, ref Excel_EntryInf kgiData)
        {
            // The warning applies only to event categories that IsBanhenTourokuShumoku rejects for
            // the current m_SystemControlKB. Accepted categories return at once with no message.
            if (IsBanhenTourokuShumoku(this.m_SystemControlKB, kgiData.SANKA_KYOUGI_SHUMOKUKB))
            {
                return;
            }
            else
            {
                // For the other categories, a warning is raised only when IsInputBanhenInf reports
                // that the row carries this input.
                if (!IsInputBanhenInf(kgiData))
                {
                    return;
                }

                // The warning message shows the spreadsheet row number intParamTargetRowNo, where
                // the error messages show SEQ.
                kgiData.ERROR_MESSAGE.AppendLine(string.Format(CS_MSG_WARNING_SHUMOKUKB,
                                                                    intParamTargetRowNo.ToString(),
                                                                    kgiData.NUMBER,
                                                                    kgiData.KYOUGISHAMEI,
                                                                    kgiData.SANKA_KYOUGIMEI));
                // Only the warning flag is set here. ERROR_KYOUGISHA_VAILDITY is left as it was,
                // so the warning does not mark the row as an error.
                kgiData.WRNING_KYOUGISHA = true;

            }
        }
        #endregion
    }
}
