/*
 * Builds the header block of roll-call Excel sheets and turns competitor records into display text
 * for them. Each step fills a parameter object from the inherited tournament, competition,
 * sub-event, round and group values, runs one query, writes the result through ExcelExClass and
 * passes event and round data on to XmlCov. The IniCov flags decide which header parts
 * Output_Header3 writes. m_KonseiFlag and m_KonseiLastSyumokuFLG are state shared across calls:
 * the first must be set before a header is built, and GetKonseiLastSyumoku must run before
 * KirokuDisplay is used for mixed events.
 */
using Excel = Microsoft.Office.Interop.Excel;
namespace MiteVio.DRADEBEX.UtilityEfml.RollCall
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Common;
    using Common.Xls;
    using Common.Xml;
    using CoreGadgets.DataAccess;
    using CoreGadgets.DataAccess.QueryEvaluators;
    using MiteVio.DRADEBEX.ClientUtilities;
    using MiteVio.DRADEBEX.UtilityEfml.Utility;
    using ProgramOrganization = MiteVio.DRADEBEX.CoreGadgets.DataAccess.ProgramOrganization;

    /// <summary>
    /// 招集用Excelの出力処理共通クラス
    /// </summary>
    internal class BaseExecute : BaseInfo
    {
        #region フィールド変数

        /// <summary>
        /// XMLテーブル変換クラスの実態
        /// </summary>
        protected XmlCovert XmlCov;

        /// <summary>
        /// INI情報変換クラスの実態
        /// </summary>
        protected IniConvert IniCov;

        /// <summary>
        /// Output_Kyogimei declares a local variable with the same name as mAthleticEvents, so that
        /// method reads its own new instance and not this field.
        /// </summary>
        protected Common.Xml.Attendance mAttendance;
        protected Common.Xml.AthleticEvents mAthleticEvents;

        /// <summary>
        /// 混成競技フラグ
        /// </summary>
        protected bool m_KonseiFlag;

        /// <summary>
        /// 競技名
        /// </summary>
        protected string m_KyougiMei;

        /// <summary>
        /// 種目区分
        /// </summary>
        protected int m_ShumokuKbn;

        /// <summary>
        /// 記録区分
        /// </summary>
        protected int m_KirokuKbn;

        /// <summary>
        /// 大会詳細ボックス寸法
        /// </summary>
        protected TAIKAI_SHOUSAI m_TaikaiBox;

        /// <summary>
        /// 混成最終種目FLG
        /// </summary>
        protected bool m_KonseiLastSyumokuFLG;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// 初期値
        /// </summary>
        internal BaseExecute()
        {
            // Every header method calls XmlCov, and Output_Header3 reads the IniCov visibility
            // flags, so both converters are created before anything else runs.
            XmlCov = new XmlCovert();
            IniCov = new IniConvert();
            this.m_KonseiFlag = false;
            // If any of the four settings fails to convert, the catch resets all four, so the box
            // never mixes configured values with defaults; AfterRow is 9 on both paths.
            try
            {
                this.m_TaikaiBox.PosX = Convert.ToSingle(PrivateProFile.PrintHeaderPosX);
                this.m_TaikaiBox.PosY = Convert.ToSingle(PrivateProFile.PrintHeaderPosY);
                this.m_TaikaiBox.Width = Convert.ToInt32(PrivateProFile.PrintHeaderWidth);
                this.m_TaikaiBox.Height = Convert.ToInt32(PrivateProFile.PrintHeaderHeight);
                this.m_TaikaiBox.AfterRow = 9;

            }
            catch (Exception)
            {
                // Default comment-box placement: position 60,15 with size 392 by 100, the same
                // units that AddCommentBox receives in Output_Header3.
                this.m_TaikaiBox.PosX = 60F;
                this.m_TaikaiBox.PosY = 15F;
                this.m_TaikaiBox.Width = 392;
                this.m_TaikaiBox.Height = 100;
                this.m_TaikaiBox.AfterRow = 9;
            }
        }
        #endregion

        /// <summary>
        /// ヘッダー部を出力する。
        /// </summary>
        /// <param name="RightEndCol">表の右端位置</param>
        /// <param name="ExcelFile">Excelクラス</param>
        /// <returns>次行数</returns>
        internal int OutputHeader(int RightEndCol, ExcelExClass ExcelFile)
        {
            // Row trace: the name goes on row 1, the +2 moves to row 3, Output_Sinpan writes rows
            // 3 and 4 and returns 4, the line is drawn on row 4, rows 2 to 5 get height 11, and
            // the method returns 6 as the first free row.
            try
            {
                int intPSyumokuKbn;
                int intPKirokuKbn;

                int ExcelRow = 1; // 行を１行目から始める

                //競技名を出力するメソッドを実行
                ExcelRow = Output_Kyogimei(ExcelRow, ExcelFile, out intPSyumokuKbn, out intPKirokuKbn);

                // Leaves row 2 empty between the event name and the first referee line.
                ExcelRow = ExcelRow + 2;

                //審判関連を出力するメソッドを実行
                ExcelRow = Output_Sinpan(intPSyumokuKbn, RightEndCol, ExcelRow, ExcelFile);

                //隙間を１セル空けて線を引く
                ExcelFile.Line(ExcelRow, 1, ExcelRow, RightEndCol);

                // The loop runs one row past the line row, so the gap row below the line also gets
                // the compact height of 11.
                ExcelWriteFormat exlFormat = new ExcelWriteFormat();
                for (int i = 2; i <= ExcelRow + 1; i++)
                {
                    ExcelFile.SetRowHeight(i, 1, 11, exlFormat);
                }
                return ExcelRow + 2;
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        #region ヘッダー出力メソッド
        /// <summary>
        /// ヘッダー３部を出力する。
        /// </summary>
        /// <param name="intParamRightEndCol">表の右端位置</param>
        /// <param name="exlParamExcelFile">Excelクラス</param>
        /// <returns>次行数</returns>
        protected int Output_Header3(int intParamRightEndCol, ExcelExClass exlParamExcelFile)
        {
            // 変数を定義（初期値）
            int outintSyumokuKbn = 0;
            // Despite their names, intShinpanDefaultColumn, intRoundDefaultColumn,
            // intKyogiMaxColumn and intBottomLimit are all passed as row numbers to Write2 and
            // Line. By default the referee lines sit on rows 2 and 3, the schedule ends on row 7
            // and the separator is drawn on row 7.
            int outintKirokuKbn = 0;
            int intFontSizeKyogi = 16;
            int intFontSizeOhter = 8;

            int intShinpanDefaultColumn = 2;
            int intRoundDefaultColumn = 4;

            int intKyogiMaxColumn = 7;
            int intBottomLimit = 7;

            int intRekidaiColumn = 0;

            string strTaikaiShousai = string.Empty;
            string strShinpanChou = string.Empty;
            string strKirokuShunin = string.Empty;
            string strShinpanChou_Konsei = string.Empty;
            string strShinpanChou_Shoushuujo = string.Empty;

            List<string> lstRtnNetteiRoundList = null;
            List<string> lstRtnStrRekidai = null;

            ExcelWriteFormat exlFormat = new ExcelWriteFormat();
            ExcelWriteFormat exlRowHeightFomat = new ExcelWriteFormat();

            try
            {
                #region フッター
                // The print-time footer is added only when the ini setting asks for it, and it
                // does not affect the row layout.
                if (this.IniCov.Visible_PrintTime)
                {
                    // フッター右端に時刻を表示
                    exlParamExcelFile.PageRightFooder();
                }
                #endregion

                // 競技名を取得
                m_KyougiMei = GetKyougiInf(out outintSyumokuKbn, out outintKirokuKbn);

                // 競技名表示書式設定
                exlFormat.SetFontSize = intFontSizeKyogi;
                exlFormat.SetFontBold = true;
                exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                // 競技名を設定
                exlParamExcelFile.Write2(1, 1, PrintStamp(m_KyougiMei), exlFormat);

                // XMLクラス設定
                this.XmlCov.SetParam(outintKirokuKbn, outintSyumokuKbn);

                // ラウンド情報取得
                SQL_SELa732 q = this.GetRoundInf();

                // XMLクラスにラウンド情報設定する
                this.XmlCov.SetRoundData(q.ResultSet.Tables[0]);

                // 大会情報取得（大会詳細取得）
                GetTaikaiInf(outintSyumokuKbn, out strTaikaiShousai, out strShinpanChou, out strKirokuShunin,
                             out strShinpanChou_Konsei, out strShinpanChou_Shoushuujo);

                #region 選択リストに係る大会詳細コメントボックスの表示
                // The tournament-detail text is placed as a floating comment box at the
                // m_TaikaiBox position and size, in a 9-point font, independent of the cell rows.
                if (this.IniCov.Visible_TaikaiSyosai)
                {
                    exlParamExcelFile.AddCommentBox(strTaikaiShousai, m_TaikaiBox.PosX, m_TaikaiBox.PosY, m_TaikaiBox.Width, m_TaikaiBox.Height, "ＭＳ 明朝", 9);
                }
                #endregion

                #region 審判関連の表示
                // Both referee lines are right aligned in the rightmost table column at 8 points,
                // on rows 2 and 3.
                if (this.IniCov.Visible_PrintReferee)
                {
                    exlFormat.Clear();
                    exlFormat.SetFontSize = intFontSizeOhter;
                    exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                    // 混成競技で審判長の入力がある場合は審判長を出力
                    if (this.m_KonseiFlag && !string.IsNullOrEmpty(strShinpanChou_Konsei))
                    {
                        exlParamExcelFile.Write2(intShinpanDefaultColumn, intParamRightEndCol, "審 判 長：" + strShinpanChou_Konsei, exlFormat);
                    }
                    else
                    {
                        // 混成競技でない場合
                        // 混成競技で審判長の入力がない場合
                        exlParamExcelFile.Write2(intShinpanDefaultColumn, intParamRightEndCol, "招 集 所：" + strShinpanChou_Shoushuujo, exlFormat);
                    }
                    intShinpanDefaultColumn++;

                    exlParamExcelFile.Write2(intShinpanDefaultColumn, intParamRightEndCol, "記録主任：" + strKirokuShunin, exlFormat);
                }
                #endregion

                #region ラウンド表示
                // Schedule lines go bottom-aligned in the right column so that short lists end on
                // row 7. The status returned by GetKyougiNitteiInf is not checked, so this relies
                // on the out list being non-null.
                if (this.IniCov.Visible_PrintRound)
                {
                    exlFormat.Clear();
                    exlFormat.SetFontSize = intFontSizeOhter;
                    exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                    // ラウンド情報を取得
                    this.GetKyougiNitteiInf(out lstRtnNetteiRoundList);

                    // 競技日程のケツを，最大３段にする
                    if (lstRtnNetteiRoundList.Count < 3)
                    {
                        if (lstRtnNetteiRoundList.Count < 2)
                        {
                            intRoundDefaultColumn += 2;
                        }
                        else
                        {
                            intRoundDefaultColumn += 1;
                        }
                    }

                    // ラウンド情報を出力
                    for (int j = 0; j < lstRtnNetteiRoundList.Count; j++)
                    {
                        intRoundDefaultColumn += 1;
                        exlParamExcelFile.Write2(intRoundDefaultColumn, intParamRightEndCol, lstRtnNetteiRoundList[j].ToString(), exlFormat);
                    }
                }
                #endregion

                // 書き込み行数の決定
                if (intRoundDefaultColumn > 7)
                {
                    intBottomLimit = intRoundDefaultColumn;
                    intKyogiMaxColumn = intRoundDefaultColumn;
                }

                #region 歴代情報を出力
                // 歴代情報を取得
                if (this.GetRekidaiInfByShumokuKirokuKbn(outintSyumokuKbn, outintKirokuKbn, out lstRtnStrRekidai) == true)
                {
                    exlFormat.Clear();
                    exlFormat.SetFontSize = intFontSizeOhter;
                    exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                    intRekidaiColumn = lstRtnStrRekidai.Count;

                    // At most the first six history entries are shown. With the default bottom of
                    // 7 they fill rows 2 to 7, beside the right-column referee and schedule lines.
                    if (lstRtnStrRekidai.Count > 6)
                    {
                        intRekidaiColumn = 6;
                    }

                    // Entries are written bottom-up, so the last kept entry lands on
                    // intBottomLimit and the first entry on the highest row. For example, 3
                    // entries with a bottom of 7 put entries 1, 2 and 3 on rows 5, 6 and 7.
                    for (int j = intRekidaiColumn; 0 < j; j--)
                    {
                        exlParamExcelFile.Write2(intBottomLimit, 1, lstRtnStrRekidai[j - 1].ToString(), exlFormat);
                        intBottomLimit--;
                    }
                }
                #endregion

                // 【線を引く】
                exlParamExcelFile.Line(intKyogiMaxColumn, 1, intKyogiMaxColumn, intParamRightEndCol);

                // １行目のセルの高さを拡張
                exlParamExcelFile.SetRowHeight(1, 1, 20, exlRowHeightFomat);
                // 隙間を，セル１つ分だけ空けておく
                for (int i = 2; i <= intKyogiMaxColumn; i++)
                {
                    exlParamExcelFile.SetRowHeight(i, 1, 11, exlRowHeightFomat);
                }
            }
            finally
            {
                exlFormat = null;
                exlRowHeightFomat = null;
            }
            // Returns the first row below the separator, 8 with the default layout.
            return intKyogiMaxColumn + 1;
        }

        /// <summary>
        /// 競技名の出力
        /// </summary>
        /// <param name="ExcelRow"></param>
        /// <param name="ExcelFile"></param>
        /// <param name="SyumokuKbn"></param>
        /// <param name="KirokuKbn"></param>
        /// <returns></returns>
        private int Output_Kyogimei(int ExcelRow, ExcelExClass ExcelFile, out int SyumokuKbn, out int KirokuKbn)
        {
            try
            {
                // Looks up the event name with the mixed-event class code as a query parameter;
                // the result rows are indexed from 0 without a count check.
                SQL_SELa503Parameters p_obj = new SQL_SELa503Parameters();
                p_obj.TAIKAINO = this.ValueTAIKAINO;
                p_obj.KYOGINO = this.ValueKYOGINO;
                p_obj.SYUMOKUNO_SUB = this.ValueSubNo;
                Common.Xml.AthleticEvents mAthleticEvents = new Common.Xml.AthleticEvents();
                int SyumokuKubun = mAthleticEvents.GetCode("Mixed");

                p_obj.SYUMOKUKUBUN_KON = SyumokuKubun;
                SQL_SELa503 r_obj = PrintForRollCall.ExecuteSQL_SELa503(p_obj);

                ExcelWriteFormat exlFormat = new ExcelWriteFormat();
                exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                exlFormat.SetFontSize = 16;
                exlFormat.SetFontBold = true;

                // The out classes come from the first row and are also given to XmlCov before the
                // SELa508 round data is passed to it.
                SyumokuKbn = r_obj.Items[0].SYUMOKUKUBUN;
                KirokuKbn = r_obj.Items[0].KIROKUKUBUN;

                ExcelFile.Write2(ExcelRow, 1, this.PrintStamp(r_obj.Items[0].KYOGIMEI), exlFormat);

                this.XmlCov.SetParam(KirokuKbn, SyumokuKbn);

                //＜＜パフォーマンス向上対応（H19.05.19）：チューニング対象１４＞＞   
                SQL_SELa508Parameters q_p_obj = new SQL_SELa508Parameters();
                q_p_obj.TAIKAINO = ValueTAIKAINO;
                q_p_obj.KYOGINO = ValueKYOGINO;
                q_p_obj.SUBNO = ValueSubNo;
                SQL_SELa508 q_r_obj = PrintForRollCall.ExecuteSQL_SELa508(q_p_obj);
                this.XmlCov.SetRoundData(q_r_obj.ResultSet.Tables[0]);

                // Returns the row it was given, because the name does not advance the row;
                // OutputHeader adds the gap itself.
                return ExcelRow;
            }
            catch (Exception e)
            {
                throw (e);
            }
        }

        /// <summary>
        /// 審判関連の出力
        /// </summary>
        /// <returns></returns>
        private int Output_Sinpan(int SyumokuKbn, int RightEndCol, int ExcelRow, ExcelExClass ExcelFile)
        {
            try
            {
                //審判関連の情報を出力
                SQL_SELa504Parameters p_obj = new SQL_SELa504Parameters();
                p_obj.TAIKAINO = this.ValueTAIKAINO;
                ExcelWriteFormat exlFormat = new ExcelWriteFormat();
                exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                SQL_SELa504 r_obj = PrintForRollCall.ExecuteSQL_SELa504(p_obj);
                DataRow result = r_obj.ResultSet.Tables[0].Rows[0];
                XmlCov.Sinpan(SyumokuKbn, result);

                string SINPAN_SHOSHUUJO;
                string KIROKUSYUNIN;

                SINPAN_SHOSHUUJO = r_obj.Items[0].SINPAN_SYOSYUJO;
                KIROKUSYUNIN = r_obj.Items[0].KIROKU_SYUNIN;
                // The post-increment writes the call-room line on the given row and the
                // chief-recorder line on the next row. The returned value is the row of that
                // second line, not the row after it.
                ExcelFile.Write3(ExcelRow++, RightEndCol, "招 集 所：" + SINPAN_SHOSHUUJO, exlFormat, 8);
                ExcelFile.Write3(ExcelRow, RightEndCol, "記録主任：" + KIROKUSYUNIN, exlFormat, 8);

                return ExcelRow;
            }
            catch (Exception e)
            {
                throw (e);
            }
        }
        #endregion

    
        /// <summary>
        /// 記録表示文字列を取得
        /// </summary>
        /// <param name="intParamKyogisyaNo">競技者NO</param>
        /// <param name="intParamLeanNo">レーン</param>
        /// <param name="blnParamRoundByYosen">予選フラグ</param>
        /// <param name="intParamSyumokuKbn">種目区分</param>
        /// <param name="intParamKirokuKbn">記録区分</param>
        /// <returns>記録表示文字列</returns>
        protected string KirokuDisplay(int intParamKyogisyaNo, int intParamLeanNo, bool blnParamRoundByYosen, int intParamSyumokuKbn, int intParamKirokuKbn)
        {
            // Picks the record source. With the preliminary flag set, mixed events show the total
            // points on the final sub-event and the sub-event record otherwise, and other events
            // show the qualifying record. Without the flag, the previous result for the lane in
            // the current round and group is shown.
            if (blnParamRoundByYosen)
            {
                if (CommonFunctions.IsMixed(intParamSyumokuKbn))
                {
                    string strKirokuKansan = string.Empty;

                    // m_KonseiLastSyumokuFLG is only as current as the last GetKonseiLastSyumoku
                    // call.
                    if (m_KonseiLastSyumokuFLG)
                    {//混成の場合＊＊＊＊
                        strKirokuKansan = KirokuDisplayMixedSyukeiTokuten(intParamKyogisyaNo);
                    }
                    else
                    {
                        strKirokuKansan = KirokuDisplayKonseiUchiwakeKiroku(intParamKyogisyaNo);
                    }

                    return strKirokuKansan;
                }
                else
                {
                    return KirokuDisplaySikaku(intParamKyogisyaNo, intParamSyumokuKbn, intParamKirokuKbn);
                }
            }
            else
            {
                return KirokuDisplayZenkai(intParamLeanNo, intParamSyumokuKbn, intParamKirokuKbn);
            }
        }

        /// <summary>
        /// 混成の内訳記録を取得
        /// </summary>
        /// <param name="intParamKyogisyaNo">競技者NO</param>
        /// <returns>記録表示文字列</returns>
        private string KirokuDisplayKonseiUchiwakeKiroku(int intParamKyogisyaNo)
        {
            // Walks the competitor's mixed-event rows. The first row whose SYUMOKUNO matches the
            // current sub-event decides the result, and the loop then stops.
            string outsrtKiroku = string.Empty;

            SQL_SELb801Parameters p_obj = new SQL_SELb801Parameters();
            p_obj.TAIKAINO = this.ValueTAIKAINO;
            p_obj.KYOGISYANO = intParamKyogisyaNo;
            p_obj.KYOGINO = this.ValueKYOGINO;

            SQL_SELb801 r_obj = CompetitionManagement.ExecuteSQL_SELb801(p_obj);
            foreach (SQL_SELb801Unit i in r_obj)
            {
                if (this.ValueSubNo == i.SYUMOKUNO)
                {
                    // A stored record of zero or less gives an empty string for the matching row,
                    // without any formatting.
                    if (0 >= i.KIROKU)
                    {
                        break;
                    }
                    // 記録区分値取得
                    Common.Xml.RecordingUnits q = new RecordingUnits();
                    // Unlike the other paths, the row's own record class, event class and flag are
                    // used for formatting, so each sub-event keeps its own units.
                    outsrtKiroku = q.ConvertDisplay(i.KIROKUKUBUN, i.KIROKU, i.SYUMOKUKUBUN, i.KIROKUFLG);
                    break;
                }
            }
            return outsrtKiroku;
        }

        /// <summary>
        /// 混成の場合の得点取得
        /// </summary>
        /// <param name="intParamKyogisyaNo">競技者NO</param>
        /// <returns>得点文字列</returns>
        private string KirokuDisplayMixedSyukeiTokuten(int intParamKyogisyaNo)
        {
            // Every positive TOKUTEN overwrites the previous one, so the last positive row wins.
            // For rows 0, 5200 and 5350 the result is "5350"; with no positive row it is empty.
            string outstrKiroku = string.Empty;

            SQL_SELb815Parameters p_obj = new SQL_SELb815Parameters();
            p_obj.TAIKAINO = ValueTAIKAINO;
            p_obj.KYOGINO = ValueKYOGINO;
            p_obj.KYOGISYANO = intParamKyogisyaNo;
           
            SQL_SELb815 r_obj = ProgramOrganization.ExecuteSQL_SELb815(p_obj);
            foreach (SQL_SELb815Unit item in r_obj)
            {
                if (0 < item.TOKUTEN)
                {
                    outstrKiroku = item.TOKUTEN.ToString();
                }
            }

            return outstrKiroku;
        }
            
        /// <summary>
        /// 資格記録の取得
        /// </summary>
        /// <param name="intParamKyogisyaNo">競技者NO</param>
        /// <param name="intParamSyumokuKbn">種目区分</param>
        /// <param name="intParamKirokuKbn">記録区分</param>
        /// <returns>競技結果を返す</returns>
        private string KirokuDisplaySikaku(int intParamKyogisyaNo, int intParamSyumokuKbn, int intParamKirokuKbn)
        {
            // The qualifying record comes from the first SELa502 row for this competitor, and an
            // empty result gives an empty string.
            string outstrKiroku = string.Empty;

            SQL_SELa502Parameters p_obj = new SQL_SELa502Parameters();
            p_obj.TAIKAINO = ValueTAIKAINO;
            p_obj.KYOGINO = ValueKYOGINO;
            p_obj.KYOGISYANO = intParamKyogisyaNo;
            SQL_SELa502 r_obj = PrintForRollCall.ExecuteSQL_SELa502(p_obj);

            if (r_obj.Items.Length <= 0)
            { // データ無しの場合は空文字を返す
                return string.Empty;
            }
            decimal dcdParamKiroku = r_obj.Items[0].KIROKU;
            int intParamKirokuFugo = r_obj.Items[0].KIROKUFLG;

            // 記録を表示形式に変換する
            Common.Xml.RecordingUnits q = new RecordingUnits();
            // The stored value and flag come from the row, while the record and event classes come
            // from the caller.
            outstrKiroku = q.ConvertDisplay(intParamKirokuKbn, dcdParamKiroku, intParamSyumokuKbn, intParamKirokuFugo);

            return outstrKiroku;
        }

        /// <summary>
        /// 前回結果出力(競技種目明細 フォーマットクラス)
        /// </summary>
        /// <param name="intParamLeanNo">レーン</param>
        /// <param name="intParamSyumokuKbn">種目区分</param>
        /// <param name="intParamKirokuKbn">記録区分</param>
        /// <returns>競技結果を返す</returns>
        private string KirokuDisplayZenkai(int intParamLeanNo, int intParamSyumokuKbn, int intParamKirokuKbn)
        {
            // The previous-round result is found by lane within the current round and group, not
            // by competitor number.
            SQL_SELa501Parameters p_obj = new SQL_SELa501Parameters();
            p_obj.TAIKAINO = ValueTAIKAINO;
            p_obj.KYOGINO = ValueKYOGINO;
            p_obj.SUBNO = ValueSubNo;
            p_obj.ROUNDNO = ValueRoundNO;
            p_obj.KUMINO = ValueKumiNo;
            p_obj.LANE = intParamLeanNo; // サルベンバグ管理対応（N.900）
            SQL_SELa501 r_obj = PrintForRollCall.ExecuteSQL_SELa501(p_obj);

            if (r_obj.Items.Length <= 0)
            { // データ無しの場合は空文字を返す
                return string.Empty;
            }

            decimal dcdRtnValue = r_obj.Items[0].KIROKU;
            // The record flag is read from EXTEND2 as text and parsed with MyParse.TO_Int before
            // formatting.
            int intRtnFugo = MyParse.TO_Int(r_obj.Items[0].EXTEND2);

            // 記録を表示形式に変換する
            Common.Xml.RecordingUnits q = new Common.Xml.RecordingUnits();
            return q.ConvertDisplay(intParamKirokuKbn, dcdRtnValue, intParamSyumokuKbn, intRtnFugo);
          
        }

        /// <summary>
        /// 組名を出力する
        /// </summary>
        /// <param name="intParamExcelRow">出力行（次行数を返す）</param>
        /// <param name="exlParamExcelFile">Excelクラス</param>
        protected void OutputKumi(ref int intParamExcelRow, ExcelExClass exlParamExcelFile)
        {
            // The group name is written at 11 points, bold and left aligned, on the given row.
            ExcelWriteFormat exlFormat = new ExcelWriteFormat();
            exlFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            exlFormat.SetFontSize = 11;
            exlFormat.SetFontBold = true;

            bool blnKumiMeiFlg = false;
            string strKumiMei = CommonFunctions.GetKumiMeiToFormat(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO, ValueKumiNo, out blnKumiMeiFlg);

            // 組数に応じて組名を出力
            if (this.XmlCov.RoundKumiCnt(ValueRoundNO))
            {
                exlParamExcelFile.Write2(intParamExcelRow, 1, strKumiMei, exlFormat);
            }

            // シート名用の組名を設定
            m_KumiMeiForSheetMei = CommonFunctions.GetKumiMeiToSheetMeiFormat(ValueKumiNo, strKumiMei, blnKumiMeiFlg);

            exlParamExcelFile.SetRowHeight(intParamExcelRow, 1, 15, exlFormat);
            intParamExcelRow = intParamExcelRow + 1;
        }

        #region Output_Header3 サブメソッド

        /// <summary>
        /// 競技日程情報を取得する
        /// </summary>
        /// <param name="outlstParamRoundList">ラウンド情報の格納リスト</param>
        /// <returns>取得可否ステータス</returns>
        private bool GetKyougiNitteiInf(out List<string> outlstParamRoundList)
        {
            // SELa304 returns the competition schedule, and CommonSQL.NetteiList turns its first
            // table into display lines and returns its own status.
            SQL_SELa304Parameters p_obj = new SQL_SELa304Parameters();
            p_obj.TAIKAINO = this.ValueTAIKAINO;
            p_obj.KYOGINO = this.ValueKYOGINO;
            p_obj.SUBNO = ValueSubNo;

            SQL_SELa304 r_obj = PrintForResultRegistration.ExecuteSQL_SELa304(p_obj);
            CommonSQL SQLClass = new CommonSQL();
            return SQLClass.NetteiList(r_obj.ResultSet.Tables[0], out outlstParamRoundList);
        }

        /// <summary>
        /// ラウンド情報を取得
        /// </summary>
        /// <returns>クエリ評価クラス</returns>
        private SQL_SELa732 GetRoundInf()
        {
            // Only the parameter object is cleared in the finally block; any exception from the
            // query passes through, so callers never see a null result from a failed query.
            SQL_SELa732 r_obj = null;
            SQL_SELa732Parameters p_obj = new SQL_SELa732Parameters();

            try
            {
                p_obj.TAIKAINO = this.ValueTAIKAINO;
                p_obj.KYOGINO = this.ValueKYOGINO;
                p_obj.SUBNO = ValueSubNo;

                r_obj = PrintForPrinting.ExecuteSQL_SELa732(p_obj);
            }
            finally
            {
                p_obj = null;
            }

            return r_obj;
        }

        /// <summary>
        /// 歴代情報を取得する
        /// </summary>
        /// <param name="intParamShumokuKbn">種目区分</param>
        /// <param name="intParamKirokuKbn">記録区分</param>
        /// <param name="outlstPatamRekidaiInf">歴代情報の格納リスト</param>
        /// <returns>取得可否ステータス</returns>
        private bool GetRekidaiInfByShumokuKirokuKbn(int intParamShumokuKbn, int intParamKirokuKbn, out List<string> outlstPatamRekidaiInf)
        {
            // This list is replaced, because RekidaiList must assign its out argument. The success
            // flag returned here controls whether Output_Header3 writes any history lines.
            outlstPatamRekidaiInf = new List<string>();

            SQL_SELa303 r_Obj = this.GetRekidaiInfByTaikaiKougiNoSubNo(this.ValueTAIKAINO, this.ValueKYOGINO, this.ValueSubNo);

            CommonSQL SQLClass = new CommonSQL();
            return SQLClass.RekidaiList(intParamShumokuKbn, intParamKirokuKbn, r_Obj.ResultSet.Tables[0], out outlstPatamRekidaiInf);
        }

        /// <summary>
        /// 大会、競技NO、サブNOから歴代検索する
        /// </summary>
        /// <param name="intParamTAIKAINO">大会NO</param>
        /// <param name="intParamKYOGINO">競技NO</param>
        /// <param name="intParamSUBNO">サブNO</param>
        /// <returns>クエリ評価クラス</returns>
        private SQL_SELa303 GetRekidaiInfByTaikaiKougiNoSubNo(int intParamTAIKAINO, int intParamKYOGINO, int intParamSUBNO)
        {
            // History is looked up by competition number, which may be replaced first. The SELab01
            // query counts combined entries for this competition, and only a count of exactly 1
            // makes SEL1504 supply the KYOGINO to use.
            int intTmpKyogiNo = intParamKYOGINO;

            SQL_SELab01 r_obj_SELab01 = null;
            SQL_SEL1504 r_obj_SEL1504 = null;
            SQL_SELa303 r_obj_SELa303 = null;

            SQL_SELab01Parameters p_obj_SELab01 = new SQL_SELab01Parameters();
            SQL_SEL1504Parameters p_obj_SEL1504 = new SQL_SEL1504Parameters();
            SQL_SELa303Parameters p_obj_SELa303 = new SQL_SELa303Parameters();

            try
            {
                p_obj_SELab01.TAIKAINO = intParamTAIKAINO;        
                p_obj_SELab01.GATTAINO = intParamKYOGINO;
                r_obj_SELab01 = PrintCommon.ExecuteSQL_SELab01(p_obj_SELab01);

                // Worked case: count 1 with SEL1504 returning 12 sends 12 to SELa303. A count of 0
                // or 2 keeps the number that was passed in.
                if (r_obj_SELab01[0].COUNT == 1)
                {
                    p_obj_SEL1504.TAIKAINO = intParamTAIKAINO;
                    p_obj_SEL1504.GATTAINO = intParamKYOGINO;     
                    r_obj_SEL1504 = CombineEvents.ExecuteSQL_SEL1504(p_obj_SEL1504);
                    intTmpKyogiNo = r_obj_SEL1504[0].KYOGINO;
                }
                p_obj_SELa303.TAIKAINO        = intParamTAIKAINO;       
                p_obj_SELa303.KYOGINO         = intTmpKyogiNo;          
                p_obj_SELa303.SABUNO          = intParamSUBNO;          
                r_obj_SELa303 = PrintForResultRegistration.ExecuteSQL_SELa303(p_obj_SELa303);
            }
            finally
            {
                p_obj_SELab01 = null;
                p_obj_SEL1504 = null;
                p_obj_SELa303 = null;
            }
            return r_obj_SELa303;
        }

        /// <summary>
        /// 競技情報取得
        /// </summary>
        /// <param name="intParamOutSyumokuKbn">種目区分</param>
        /// <param name="intParamOutKirokuKbn">記録区分</param>
        /// <returns>競技情報</returns>
        private string GetKyougiInf(out int intParamOutSyumokuKbn,out int intParamOutKirokuKbn)
        {
            // The mixed-event class code is sent as SYUMOKUKUBUN_KON so the query can tell mixed
            // events apart.
            int intPSyumokuKbnKon = 0;
            string outstrKyougiMei = string.Empty;
            Common.Xml.AthleticEvents q = new AthleticEvents();

            try
            {
                // 種目区分を取得（混成種目の区分）
                intPSyumokuKbnKon = q.GetCode("Mixed");

                // データベースから競技名を選択
                SQL_SELa301Parameters p_obj = new SQL_SELa301Parameters();
                p_obj.TAIKAINO = this.ValueTAIKAINO;
                p_obj.KYOGINO = this.ValueKYOGINO;
                p_obj.SYUMOKUNO_SUB = this.ValueSubNo;
                p_obj.SYUMOKUKUBUN_KON = intPSyumokuKbnKon;
                SQL_SELa301 r_obj = PrintForResultRegistration.ExecuteSQL_SELa301(p_obj);

                // With a row found, the name, both out classes, the two class fields and the
                // XmlCov parameters are all set from that row, and then the SELa308 round data is
                // loaded.
                if (r_obj.Items.GetLength(0) > 0)
                {
                    outstrKyougiMei = r_obj.Items[0].KYOGIMEI;
                    intParamOutSyumokuKbn = r_obj.Items[0].SYUMOKUKUBUN;
                    intParamOutKirokuKbn = r_obj.Items[0].KIROKUKUBUN;

                    m_ShumokuKbn = r_obj.Items[0].SYUMOKUKUBUN;
                    m_KirokuKbn = r_obj.Items[0].KIROKUKUBUN;

                    this.XmlCov.SetParam(intParamOutKirokuKbn, intParamOutSyumokuKbn);

                    SQL_SELa308Parameters q_p_obj = new SQL_SELa308Parameters();
                    q_p_obj.TAIKAINO = this.ValueTAIKAINO;
                    q_p_obj.KYOGINO = this.ValueKYOGINO;
                    q_p_obj.SUBNO = this.ValueSubNo;

                    SQL_SELa308 q_r_obj = PrintForResultRegistration.ExecuteSQL_SELa308(q_p_obj);
                    this.XmlCov.SetRoundData(q_r_obj.ResultSet.Tables[0]);
                }
                else
                {
                    // Without a row, int.MinValue marks both classes as unknown and XmlCov is left
                    // unchanged.
                    outstrKyougiMei = string.Empty;
                    intParamOutSyumokuKbn = int.MinValue;
                    intParamOutKirokuKbn = int.MinValue;
                }

                return outstrKyougiMei;
            }
            finally
            {
                q = null;
            }
        }

        /// <summary>
        /// 大会情報を取得する
        /// </summary>
        /// <param name="intParamShumokuKbn">種目区分</param>
        /// <param name="outstrTaikaiShousai">大会詳細格納用</param>
        /// <param name="outstrShinpanChou">審判長格納用</param>
        /// <param name="outstrKirokuShunin">記録主任格納用</param>
        /// <param name="outstrShinpanChou_Konsei">審判長（混成競技）格納用</param>
        /// <param name="outstrShinpanChou_Shoushuujo">招集所格納用</param>
        private void GetTaikaiInf(int intParamShumokuKbn, out string outstrTaikaiShousai, out string outstrShinpanChou, out string outstrKirokuShunin, out string outstrShinpanChou_Konsei, out string outstrShinpanChou_Shoushuujo)
        {
            // Gathers all header texts for the tournament in one query; every out value is
            // assigned on success, and nothing is assigned when it throws.
            SQL_SELa302Parameters p_obj = new SQL_SELa302Parameters();
            SQL_SELa302 r_obj = null;
            AthleticEvents q = new AthleticEvents();

            try
            {
                p_obj.TAIKAINO = this.ValueTAIKAINO;
                r_obj = PrintForResultRegistration.ExecuteSQL_SELa302(p_obj);

                if (r_obj.Items.GetLength(0) <= 0)
                {
                    // A tournament with no row is fatal. The message carries the tournament
                    // number, and Source names the lookup for error reports.
                    throw new Exception("大会情報の取得に失敗しました。\n大会NO：" + this.ValueTAIKAINO.ToString())
                        { Source = "MiteVio.DRADEBEX.UtilityEfml.ResultRegistration.BaseExecute.SQL_TAIKAI()" };
                }

                outstrTaikaiShousai = this.GetOriginalSyousai(r_obj.Items[0].SYOSAI);
                // The chief referee for the event class and the mixed-event chief referee both
                // come from the same first row, via XmlCov.Sinpan with different class codes.
                outstrShinpanChou = this.XmlCov.Sinpan(intParamShumokuKbn, r_obj.ResultSet.Tables[0].Rows[0]);
                outstrKirokuShunin = r_obj.Items[0].KIROKU_SYUNIN;

                // 混成競技用
                outstrShinpanChou_Konsei = string.Empty;
                // The mixed-event chief referee is looked up only when m_KonseiFlag is set;
                // otherwise it stays empty, so Output_Header3 falls back to the call-room line.
                if (this.m_KonseiFlag)
                {
                    outstrShinpanChou_Konsei = this.XmlCov.Sinpan(q.GetCode("Mixed"), r_obj.ResultSet.Tables[0].Rows[0]);
                }

                // 招集所
                outstrShinpanChou_Shoushuujo = r_obj.Items[0].SINPAN_SYOSYUJO;
            }
            finally
            {
                p_obj = null;
                q = null;
            }
        }

        #endregion

        #region 混成競技　最終種目確認

        /// <summary>
        /// 混成競技の最終種目かを判定する
        /// </summary>
        protected void GetKonseiLastSyumoku()
        {
            // The flag is reset to false on every call, so a stale true from an earlier
            // competition cannot carry over. It becomes true only when the first row's KONSEINO
            // equals the current sub-event.
            SQL_SEL0306Parameters p_obj = new SQL_SEL0306Parameters();

            p_obj.TAIKAINO = ValueTAIKAINO;
            p_obj.KYOGINO = ValueKYOGINO;

            SQL_SEL0306 r_obj = ProgramOrganization.ExecuteSQL_SEL0306(p_obj);

            this.m_KonseiLastSyumokuFLG = false;

            if (r_obj.Items.Length > 0 && r_obj.Items[0].KONSEINO == this.ValueSubNo)
            {
                this.m_KonseiLastSyumokuFLG = true;
            }
        }

        #endregion

        #region 構造体

        /// <summary>
        /// A value type held in a field, which is why the constructor can assign m_TaikaiBox
        /// members directly. Positions are floats and sizes are ints, matching the AddCommentBox
        /// arguments.
        /// </summary>
        protected struct TAIKAI_SHOUSAI
        {
            public float PosY;
            public float PosX;
            public int Width;
            public int Height;
            public int AfterRow;

        }
        #endregion
    }
}
