/*
 * Builds comma-separated press text for one round of results and registers it as a press file.
 * ExecutePress picks a builder by press type. Each builder filters and sorts the entries in
 * m_List, then writes one line per athlete, or one line per attempt in the individual press. The
 * shared helpers format the record, wind and comment columns, and GetPressFileName supplies the
 * file name before PressRegister hands over the text. Nothing is produced unless
 * PrimaryGears.IsUnderObservationForPressWriting is set. AfterRegistPress and Best8Press reorder
 * m_List itself, so later code sees the new order. Defining TRACE here keeps the Trace.WriteLine
 * calls compiled.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.ClientUtilities.SharedDataSchema;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage;
using MiteVio.DRADEBEX.CoreGadgets.PageBuilder;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using System.Text;

namespace MiteVio.DRADEBEX.CM02300
{
    /// <summary>
    /// 確定前結果リストページ
    /// </summary>
    public partial class CM02300 : UserControl, IPage, IHostFunctionClient
    {
        /// <summary>
        /// プレスを個別に実行します。
        /// </summary>
        /// <param name="type">プレスタイプ</param>
        /// <param name="kyogisyano">競技者番号</param>
        private void ExecutePress(PressType type, int kyogisyano)
        {
            // The gate is checked first, so when press writing is off, no file-name query runs and
            // nothing is registered.
            if (!PrimaryGears.IsUnderObservationForPressWriting)
            {
                return;
            }
            // Twelve digits: two each for year, month, day, hour, minute and second. Both files of
            // a BeforeRegist press receive this same string, so their names carry the same stamp.
            string dateStr = DateTime.Now.ToString("yyMMddHHmmss");

            switch (type)
            {
                case PressType.BeforeRegist:
                    // Before-registration presses are made only for SUBNO 0. The group press is
                    // registered before the individual press.
                    if (m_Data.SUBNO == 0)
                    {
                        BeforeRegistKumiPress(dateStr);
                        BeforeRegistKojinPress(kyogisyano,dateStr);
                    }
                    break;
                // Unlike the other two cases, the after-registration press is built for any SUBNO.
                case PressType.AfterRegist:
                    AfterRegistPress(dateStr);
                    break;
                case PressType.Best8:
                    // The best-8 start list is likewise limited to SUBNO 0.
                    if (m_Data.SUBNO == 0)
                    {
                        Best8Press(dateStr);
                    }
                    break;
            }
        }

        /// <summary>
        /// プレスファイルを登録します。
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="body">ファイル本文</param>
        private void PressRegister(string fileName, string body)
        {
            // The file name from GetPressFileName is passed as the target path unchanged. The body
            // text travels as OptionalData with an immediate request.
            ExtraImageRecorder.Register(new ExtraImageData() { DataType = MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.DataType.Press, RequestType = MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.RequestType.Immediate, TargetFilePath = fileName, OptionalData = body });
        }

        /// <summary>
        /// 確定前結果リスト用組プレスを作成します。
        /// </summary>
        /// <param name="dateStr">システム日付</param>
        private void BeforeRegistKumiPress(string dateStr)
        {
            #region 【プレスデータ作成（組）】

            // currentCache becomes the file body, one CRLF-terminated line per athlete.
            StringBuilder currentCache = new StringBuilder();
            StringBuilder allCache = new StringBuilder();

            // "C" and "P" are the first and second format codes placed in the file name.
            string fileName = GetPressFileName("C", "P", dateStr);

            //C-P
            List<CM02300DataUnit> list = m_List.FindAll(
                delegate(CM02300DataUnit x)
                {
                    // An athlete is kept if the record is nonzero, which includes the negative
                    // marker codes -1, -2 and -3, or if IsEndSigi accepts their attempt list.
                    return x.KIROKU != 0 || IsEndSigi(x.SIGILIST);
                }
                );

            list.Sort(
                delegate(CM02300DataUnit x, CM02300DataUnit y)
                {
                    int num = 0;
                    // Rank 0 means unranked and is mapped to int.MaxValue so it sorts last. For
                    // example, ranks 2, 0 and 1 come out as 1, 2, then the unranked entry. Ties on
                    // rank, such as two unranked entries, fall through to lane order.
                    int xjyuni = (x.JYUNI == 0 ? int.MaxValue : x.JYUNI);
                    int yjyuni = (y.JYUNI == 0 ? int.MaxValue : y.JYUNI);
                    num = xjyuni - yjyuni;
                    if (num != 0) { return num; }            //順位でソート
                    return x.LANE - y.LANE;                  //レーン順でソート
                }
            );

            //デバッグログ
            allCache.AppendLine("▼▼▼" + m_Data.KYOGIMEI + "確定前結果リスト（C-P）プレス開始▼▼▼");
            allCache.AppendLine("FileName:" + fileName);
            Trace.WriteLine("▼▼▼" + m_Data.KYOGIMEI + "確定前結果リスト（C-P）プレス開始▼▼▼");

            // Mixed events format records with SUBKIROKUKUBUN instead of the event's own record
            // division.
            int kirokukubun = m_Data.KIROKUKUBUN;
            if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
            {
                kirokukubun = m_Data.SUBKIROKUKUBUN;
            }

            foreach (CM02300DataUnit item in list)
            {
                // Each line has seven columns: athlete number, lane, rank (blank when 0), record,
                // wind, an always-empty sixth column, then the comment.
                StringBuilder sb = new StringBuilder();
                sb.Append(item.KYOGISYANO);
                sb.Append(",");
                sb.Append(item.LANE);
                sb.Append(",");
                sb.Append(item.JYUNI == 0 ? string.Empty : item.JYUNI.ToString());
                sb.Append(",");
                sb.Append(MakeKirokuStringForPress(item.KIROKU, kirokukubun));
                sb.Append(",");
                sb.Append(MakeKazeString(item.KAZE));
                sb.Append(",");
                sb.Append(string.Empty);
                sb.Append(",");

                string comment = string.Empty;
                // An absent athlete's comment is m_CommentStr. If an abbreviated comment exists,
                // it is appended after a comma.
                if (item.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    if (item.COMMENTRYAKU.Length > 0)
                    {
                        comment = MakeString(new string[]{ m_CommentStr, ",", item.COMMENTRYAKU });
                    }
                    else
                    {
                        comment = m_CommentStr;
                    }
                }
                else
                {
                    comment = MakeCommentString(item);
                }
                // RemakeCommentString pads each comma-separated piece to three characters before
                // the commas are stripped. This turns the comment into fixed-width slots with no
                // commas to break the CSV columns. For example, "a,bc" becomes "a  ,bc " and then
                // "a  bc ".
                comment = RemakeCommentString(comment);
                comment = comment.Replace(",", string.Empty);
                sb.Append(comment);

                Trace.WriteLine(sb.ToString());
                currentCache.AppendLine(sb.ToString());
            }

            Trace.WriteLine("▲▲▲プレス終了▲▲▲");
            allCache.Append(currentCache.ToString());
            allCache.AppendLine("▲▲▲プレス終了▲▲▲");
            // Only currentCache is written to the file; the marker lines go to the trace output
            // only.
            PressRegister(fileName, currentCache.ToString());
            #endregion
        }

        /// <summary>
        /// 確定前結果リスト用個人プレスを作成します。
        /// </summary>
        /// <param name="kyogisyano">競技者番号</param>
        /// <param name="dateStr">システム日付</param>
        private void BeforeRegistKojinPress(int kyogisyano, string dateStr)
        {
            #region 【プレスデータ作成（個人）】

            StringBuilder currentCache = new StringBuilder();
            StringBuilder allCache = new StringBuilder();

            string fileName = GetPressFileName("I", "P", dateStr);

            //I-P
            CM02300DataUnit find = m_List.Find(
                delegate(CM02300DataUnit x)
                {
                    // kyogisyano must match an entry in m_List. Find returns null when nothing
                    // matches, and the lines below read fields of the result.
                    return kyogisyano == x.KYOGISYANO;
                }
            );

            //デバッグログ
            allCache.AppendLine("▼▼▼" + m_Data.KYOGIMEI + "確定前結果リスト個人（I-P）プレス開始▼▼▼");
            allCache.AppendLine("FileName:" + fileName);
            Trace.WriteLine("▼▼▼" + m_Data.KYOGIMEI + "確定前結果リスト個人（I-P）プレス開始▼▼▼");

            // The comment is worked out once here and repeated on every attempt line.
            string comment = string.Empty;
            if (find.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
            {
                if (find.COMMENTRYAKU.Length > 0)
                {
                    comment = MakeString(new string[] { m_CommentStr, ",", find.COMMENTRYAKU });;
                }
                else
                {
                    comment = m_CommentStr;
                }
            }
            else
            {
                comment = MakeCommentString(find);
            }
            comment = RemakeCommentString(comment);
            comment = comment.Replace(",", string.Empty);

            int kirokukubun = m_Data.KIROKUKUBUN;
            if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
            {
                kirokukubun = m_Data.SUBKIROKUKUBUN;
            }

            // One line per attempt. The second column holds the attempt number instead of the
            // lane, and the athlete's overall rank repeats on each line. An empty attempt list
            // still registers a file, with an empty body.
            foreach (CM02300DataUnitSub sigi in find.SIGILIST)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(find.KYOGISYANO);
                sb.Append(",");
                sb.Append(sigi.SIGINO);
                sb.Append(",");
                sb.Append(find.JYUNI == 0 ? string.Empty : find.JYUNI.ToString());
                sb.Append(",");
                sb.Append(MakeKirokuStringForPress(sigi.KIROKU, kirokukubun));
                sb.Append(",");
                sb.Append(MakeKazeString(sigi.KAZE));
                sb.Append(",");
                sb.Append(string.Empty);
                sb.Append(",");
                sb.Append(comment);
                Trace.WriteLine(sb.ToString());
                currentCache.AppendLine(sb.ToString());
            }

            Trace.WriteLine("▲▲▲プレス終了▲▲▲");
            allCache.Append(currentCache.ToString());
            allCache.AppendLine("▲▲▲プレス終了▲▲▲");
            PressRegister(fileName, currentCache.ToString());
            #endregion
        }

        /// <summary>
        /// 確定後結果リストプレスを作成します。
        /// </summary>
        /// <param name="dateStr">システム日付</param>
        private void AfterRegistPress(string dateStr)
        {
            #region 【プレスデータ作成】

            StringBuilder currentCache = new StringBuilder();
            StringBuilder allCache = new StringBuilder();

            // Format codes "C" and "R" mark the after-registration result list.
            string fileName = GetPressFileName("C", "R", dateStr);

            //データ全てに対して処理
            m_List.Sort(
                delegate(CM02300DataUnit x, CM02300DataUnit y)
                {
                    int num = 0;

                    // Absent athletes are mapped to int.MaxValue so they come last. Other
                    // attendance codes sort ascending by code value, then by rank with 0 last,
                    // then by lane.
                    int xsyukkecode = (x.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code ? int.MaxValue : x.SYUKKETU);
                    int ysyukkecode = (y.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code ? int.MaxValue : y.SYUKKETU);
                    num = xsyukkecode - ysyukkecode;
                    if (num != 0) { return num; }            //出欠コードでソート

                    int xjyuni = (x.JYUNI == 0 ? int.MaxValue : x.JYUNI);
                    int yjyuni = (y.JYUNI == 0 ? int.MaxValue : y.JYUNI);
                    num = xjyuni - yjyuni;
                    if (num != 0) { return num; }            //順位でソート
                    return x.LANE - y.LANE;                  //レーン順でソート
                }
            );

            //デバッグログ
            Trace.WriteLine("▼▼▼" + m_Data.KYOGIMEI + "確定後結果リスト（C-R）プレス開始▼▼▼");
            allCache.AppendLine("▼▼▼" + m_Data.KYOGIMEI + "確定後結果リスト（C-R）プレス開始▼▼▼");
            allCache.AppendLine("FileName:" + fileName);

            int kirokukubun = m_Data.KIROKUKUBUN;
            if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
            {
                kirokukubun = m_Data.SUBKIROKUKUBUN;
            }

            foreach (CM02300DataUnit item in m_List)
            {
                // The points column is filled only in Mixed events, and only when the record or
                // points are positive. Negative record markers with 0 points leave it blank.
                string tokuten = string.Empty;
                if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                {
                    if (item.KIROKU > 0 || item.TOKUTEN > 0)
                    {
                        tokuten = item.TOKUTEN.ToString();
                    }
                }

                StringBuilder sb = new StringBuilder();
                sb.Append(item.KYOGISYANO);
                sb.Append(",");
                sb.Append(item.LANE);
                sb.Append(",");
                sb.Append(item.JYUNI == 0 ? string.Empty : item.JYUNI.ToString());
                sb.Append(",");
                sb.Append(MakeKirokuStringForPress(item.KIROKU, kirokukubun));
                sb.Append(",");
                sb.Append(MakeKazeString(item.KAZE));
                sb.Append(",");
                sb.Append(tokuten);
                sb.Append(",");

                string comment = string.Empty;
                if (item.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    if (item.COMMENTRYAKU.Length > 0)
                    {
                        comment = MakeString(new string[]{ m_CommentStr, ",", item.COMMENTRYAKU });
                    }
                    else
                    {
                        comment = m_CommentStr;
                    }
                }
                else
                {
                    comment = MakeCommentString(item);
                }

                // For the RankedByOrder advancing type, that code's Title is put in front of the
                // comment, separated by a space, before padding.
                if (item.PLUS == GenericCodeMap.GroupOf("AdvancingType")["RankedByOrder"].Code)
                {
                    comment = string.Join(" ", new string[]{GenericCodeMap.GroupOf("AdvancingType")["RankedByOrder"].Title,
                        comment});
                }

                comment = RemakeCommentString(comment);
                comment = comment.Replace(",", string.Empty);
                sb.Append(comment);

                Trace.WriteLine(sb.ToString());
                currentCache.AppendLine(sb.ToString());
            }

            Trace.WriteLine("▲▲▲プレス終了▲▲▲");
            allCache.Append(currentCache.ToString());
            allCache.AppendLine("▲▲▲プレス終了▲▲▲");
            PressRegister(fileName, currentCache.ToString());
            #endregion
        }

        /// <summary>
        /// ベスト８選出後スタートリストプレスを作成します。
        /// </summary>
        /// <param name="dateStr">システム日付</param>
        private void Best8Press(string dateStr)
        {
            #region 【プレスデータ作成】

            StringBuilder currentCache = new StringBuilder();
            StringBuilder allCache = new StringBuilder();

            // Format codes "B" and "S" mark the best-8 start list.
            string fileName = GetPressFileName("B", "S", dateStr);

            //このソートは重要
            m_List.Sort(
                delegate(CM02300DataUnit x, CM02300DataUnit y)
                {
                    // List.Sort is not stable, so entries that share a lane number have no
                    // guaranteed relative order.
                    return x.LANE - y.LANE;                  //レーン順でソート
                }
            );

            //デバッグログ
            Trace.WriteLine("▼▼▼" + m_Data.KYOGIMEI + "ベスト8選出後スタートリスト（B-S）プレス開始▼▼▼");
            allCache.AppendLine("▼▼▼" + m_Data.KYOGIMEI + "ベスト8選出後スタートリスト（B-S）プレス開始▼▼▼");
            allCache.AppendLine("FileName:" + fileName);

            int kirokukubun = m_Data.KIROKUKUBUN;
            if (m_Data.SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
            {
                kirokukubun = m_Data.SUBKIROKUKUBUN;
            }

            // No filter is applied: every entry in m_List is written, in lane order.
            foreach (CM02300DataUnit item in m_List)
            {   //全て書き出し
                StringBuilder sb = new StringBuilder();
                sb.Append(item.KYOGISYANO);
                sb.Append(",");
                sb.Append(item.LANE);
                sb.Append(",");
                sb.Append(item.JYUNI == 0 ? string.Empty : item.JYUNI.ToString());
                sb.Append(",");
                sb.Append(MakeKirokuStringForPress(item.KIROKU, kirokukubun));
                sb.Append(",");
                sb.Append(MakeKazeString(item.KAZE));
                sb.Append(",");
                sb.Append(string.Empty);
                sb.Append(",");

                string comment = string.Empty;
                if (item.SYUKKETU == GenericCodeMap.GroupOf("Attendance")["Absence"].Code)
                {
                    if (item.COMMENTRYAKU.Length > 0)
                    {
                        comment = MakeString(new string[]{ m_CommentStr, ",", item.COMMENTRYAKU });
                    }
                    else
                    {
                        comment = m_CommentStr;
                    }
                }
                else
                {
                    comment = MakeCommentString(item);
                }
                comment = RemakeCommentString(comment);
                comment = comment.Replace(",", string.Empty);
                sb.Append(comment);

                Trace.WriteLine(sb.ToString());
                currentCache.AppendLine(sb.ToString());
            }

            Trace.WriteLine("▲▲▲プレス終了▲▲▲");
            allCache.Append(currentCache.ToString());
            allCache.AppendLine("▲▲▲プレス終了▲▲▲");
            PressRegister(fileName, currentCache.ToString());
            #endregion
        }

        /// <summary>
        /// ファイル名を取得します。
        /// </summary>
        /// <param name="code1">フォーマットコード1</param>
        /// <param name="code2">フォーマットコード2</param>
        /// <param name="dateStr">システム日付</param>
        /// <returns>プレスファイル名</returns>
        private string GetPressFileName(string code1, string code2, string dateStr)
        {
            // Only the first row of the query result is read, for event number, type number and
            // gender number, so the query must return at least one row.
            SQL_SEL1601Parameters selpara1601 = new SQL_SEL1601Parameters();
            selpara1601.TAIKAINO = m_Taikaino;
            selpara1601.KYOGINO = m_Data.KYOGINO;
            SQL_SEL1601 SEL1601 = Press.ExecuteSQL_SEL1601(selpara1601);

            //文字列作成
            string syumokuno = SEL1601[0].SYUMOKUNO.ToString();
            syumokuno = syumokuno.PadLeft(6, '0');
            string subno = m_Data.SUBNO.ToString();
            subno = subno.PadLeft(2, '0');
            syumokuno += subno;

            string syubetu = SEL1601[0].SYUBETUNO.ToString();
            syubetu = syubetu.PadLeft(5, '0');
            syubetu += SEL1601[0].SEIBETUNO.ToString();

            // All three preliminary rounds share digit 1. Quarterfinal, semifinal, final and timed
            // race map to 2 to 5, and any other round code yields 0.
            string rounds = string.Empty;
            if (m_Data.ROUNDNO == GenericCodeMap.GroupOf("RoundCode")["FirstPreliminary"].Code)
            {//予選１
                rounds = "1";
            }
            else if (m_Data.ROUNDNO == GenericCodeMap.GroupOf("RoundCode")["SecondPreliminary"].Code)
            {//予選２
                rounds = "1";
            }
            else if (m_Data.ROUNDNO == GenericCodeMap.GroupOf("RoundCode")["ThirdPreliminary"].Code)
            {//予選３
                rounds = "1";
            }
            else if (m_Data.ROUNDNO == GenericCodeMap.GroupOf("RoundCode")["Quarterfinal"].Code)
            {//準々決勝
                rounds = "2";
            }
            else if (m_Data.ROUNDNO == GenericCodeMap.GroupOf("RoundCode")["Semifinal"].Code)
            {//準決勝
                rounds = "3";
            }
            else if (m_Data.ROUNDNO == GenericCodeMap.GroupOf("RoundCode")["Final"].Code)
            {//決勝
                rounds = "4";
            }
            else if (m_Data.ROUNDNO == GenericCodeMap.GroupOf("RoundCode")["TimeRace"].Code)
            {//計時
                rounds = "5";
            }
            else { rounds = "0"; }   //<=エラー

            string kumino = m_Data.KUMINO.ToString();
            // For a final, the group number is replaced by "00" when the query's COUNT column is
            // exactly 1.
            if (m_Data.ROUNDNO == GenericCodeMap.GroupOf("RoundCode")["Final"].Code)
            {
                SQL_SEL1602Parameters selpara1602 = new SQL_SEL1602Parameters();
                selpara1602.TAIKAINO = m_Taikaino;
                selpara1602.KYOGINO = m_Data.KYOGINO;
                selpara1602.SUBNO = m_Data.SUBNO;
                selpara1602.ROUNDNO = m_Data.ROUNDNO;
                SQL_SEL1602 SEL1602 = Press.ExecuteSQL_SEL1602(selpara1602);
                if (SEL1602[0].COUNT == 1)
                {
                    kumino = "00";
                }
            }
            // Single-digit groups gain a leading zero. Values of 100 or more keep their full width
            // and lengthen the name.
            kumino = kumino.PadLeft(2, '0');

            return String.Format("{0}{1}{2}{3}{4}{5}{6}"
                                , code1, syumokuno, syubetu, code2, rounds, kumino, dateStr);
        }

        /// <summary>
        /// 風文字列を作成します。
        /// </summary>
        /// <param name="kaze">風</param>
        /// <returns>風文字列</returns>
        private string MakeKazeString(string kaze)
        {
            // A null or empty wind value gives an empty column.
            if (string.IsNullOrEmpty(kaze))
            {
                return string.Empty;
            }

            // Convert.ToDecimal throws on text that is not a number. The parsed value only decides
            // the sign; the digits are taken from the original text.
            decimal clistkaze = Convert.ToDecimal(kaze);
            // The decimal point is removed, then the sign, and the digits are padded to three and
            // prefixed with the sign. For example, "+1.2" becomes "12", then "012", then "+012",
            // and "-0.5" becomes "-005".
            kaze = kaze.Replace(".", string.Empty);
            if (clistkaze > 0)
            {      //順風
                kaze = kaze.Replace("+", string.Empty);
                kaze = kaze.PadLeft(3, '0');
                kaze = "+" + kaze;
            }
            else if (clistkaze < 0)
            {  //逆風
                kaze = kaze.Replace("-", string.Empty);
                kaze = kaze.PadLeft(3, '0');
                kaze = "-" + kaze;
            }
            else
            {                 //無風
                // Zero wind carries no sign, so "0.0" becomes "000".
                kaze = kaze.PadLeft(3, '0');
            }
            return kaze;
        }

        /// <summary>
        /// 記録文字列を作成します。
        /// </summary>
        /// <param name="kiroku">記録</param>
        /// <param name="kirokukubun">記録区分</param>
        /// <returns>プレス用記録文字列</returns>
        private string MakeKirokuStringForPress(decimal kiroku, int kirokukubun)
        {
            // Zero and the special codes are checked before conversion: -3 becomes "r", -1 becomes
            // "*" and -2 becomes "-". Any other negative value falls through to an empty string.
            if (kiroku == 0)
            {
                return string.Empty;
            }
            if (kiroku == -3)
            {
                return "r";
            }
            if (kiroku == -1)
            {
                return "*";
            }
            if (kiroku == -2)
            {
                return "-";
            }
            if (kiroku > 0)
            {
                // Only the first two parts from RecordConverter are padded, the first to three
                // characters and the second to two; any further parts are joined unchanged. For
                // example, parts "9" and "5" give "00905". The converter must return at least two
                // parts.
                string[] pressrecord = RecordConverter.ConvertToStringArray(kirokukubun,0, kiroku);
                pressrecord[0] = pressrecord[0].PadLeft(3, '0');
                pressrecord[1] = pressrecord[1].PadLeft(2, '0');
                return string.Join(string.Empty, pressrecord);
            }
            return string.Empty;
        }

        /// <summary>
        /// プレスのコメント文字列を補正します。
        /// </summary>
        /// <param name="comment">コメント</param>
        /// <returns>プレス用コメント文字列</returns>
        private string RemakeCommentString(string comment)
        {
            // Pieces shorter than three characters are right-padded with spaces; longer pieces
            // stay as they are. An empty comment splits into one empty piece, so it comes back as
            // three spaces.
            string[] data = comment.Split(new char[] {','});
            for (int i = 0; i < data.Length; i++)
            {
                data[i] =data[i].PadRight(3,' ');
            }
            return string.Join(",", data);
        }

        /// <summary>
        /// 使用されているリソースに対してクリーンアップを実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true を指定し、それ以外で false を指定します。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit Dispose call.
            // The base class is disposed in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
