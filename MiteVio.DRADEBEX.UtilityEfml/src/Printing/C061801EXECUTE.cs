/*
 * Builds an Excel ranking sheet from a template. EXECUTE loads rows through SQLRanking and hands
 * them to ExecuteAll. ExecuteAll writes the header block, then the column header row, then one
 * detail row per entry, and adds a legend footer when any entry is shown as Comment_DNS.
 * KirokuSort adds an ordering flag and a RANKING column to the shared table and sorts the view,
 * and Display turns each row's values into the strings that are printed. m_RecordingUnits and
 * m_AthleticEvents exist only for the length of EXECUTE, so KirokuSort and OutputMeisai must run
 * inside it. C061802EXECUTE reuses KirokuSort and Display with a different query, and after each
 * entry writes one line of names taken from a second query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using Excel = Microsoft.Office.Interop.Excel;


namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// Writes the sheet across columns 1 to 23 and uses odd columns only. Header cells and detail
    /// cells use the same column numbers, so a column moved in OutputHeader must also move in
    /// OutputMeisai.
    /// </summary>
    internal class C061801EXECUTE : BaseExecute
    {
        #region 定数定義

        /// <summary>
        /// Text placed before PrivateProFile.Comment_DNS in the left footer legend.
        /// </summary>
        protected const string CS_STR_COMMENT_HANREI = "凡例 ";
        /// <summary>
        /// Text placed after Comment_DNS in the same legend, giving prefix + Comment_DNS + suffix.
        /// </summary>
        protected const string CS_STR_COMMENT_DNS = "：欠場";

        #endregion

        #region メンバ変数定義

        //罫線処理用の右端列
        private int m_RightEndColumnIndex;

        //記録単位情報
        protected RecordingUnits m_RecordingUnits;

        //競技種目情報
        protected AthleticEvents m_AthleticEvents;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal C061801EXECUTE()
        {
            this.ProgramCyohyo = false;
        }

        #region クラスメソッド定義

        /// <summary>
        /// EXECUTE
        /// </summary>
        internal void EXECUTE()
        {
            // Both helpers are created before any other step runs. KirokuSort calls
            // m_RecordingUnits.GetId and OutputMeisai calls m_AthleticEvents.GetKazeVisible, and
            // both would hit null outside this method.
            m_RecordingUnits = new RecordingUnits();
            m_AthleticEvents = new AthleticEvents();

            DataView dtvRanking = SQLRanking();
            // 23 is the last header column, the wind column. Both the header rule and SetPrintArea
            // read this value, so it must be set before ExecuteAll.
            m_RightEndColumnIndex = 23;
            ExecuteAll(dtvRanking);
            // These resets run only when ExecuteAll returns normally. If it throws, the fields
            // keep their objects.
            m_RecordingUnits = null;
            m_AthleticEvents = null;
        }

        /// <summary>
        /// 印刷処理
        /// </summary>
        /// <param name="dtvParamRankingInf"></param>
        private void ExecuteAll(DataView dtvParamRankingInf)
        {
            ExcelExClass exlPrintOut = null;
            try
            {
                // Template and output share one file name. ValueOutputFlg and the two path helpers
                // come from BaseExecute.
                exlPrintOut = new ExcelExClass(ValueOutputFlg, this.GetTempletePath("\\Printing\\061801ランキングリスト（トラック　フィールド　ロード　競歩）.xls"), GetOutPath("\\Printing\\061801ランキングリスト（トラック　フィールド　ロード　競歩）.xls"));
                exlPrintOut.Open();
                // Every write that follows goes to the first sheet of the template.
                exlPrintOut.SheetsSelect(1);
                //ヘッダ部の出力
                int intStart = Output_Header3(m_RightEndColumnIndex, exlPrintOut);

                //スタートを決めて出力し、一増やすといい。
                int intEnd = intStart + 1;
                // Output_Header3 returns the last row of the header block, and the column headers
                // go one row below it. For example, if it returns 5, the column headers are on row
                // 6 and intEnd becomes 7.
                this.OutputHeader(intEnd, exlPrintOut);
                intEnd += 1;

                // intStart now marks the first detail row. intStart - 1 is therefore the column
                // header row that is passed to SetPrintArea.
                intStart = intEnd;
                //明細部の出力
                if (OutputMeisai(KirokuSort(dtvParamRankingInf, "NUMBER1,NUMBER2"), exlPrintOut, ref intEnd))
                {
                    //抜け事由を付記
                    exlPrintOut.PageLeftFooder(CS_STR_COMMENT_HANREI + PrivateProFile.Comment_DNS + CS_STR_COMMENT_DNS);
                }

                //印刷する範囲を設定
                exlPrintOut.SetPrintArea(1, intStart - 1, intStart, 1, intEnd - 1, this.m_RightEndColumnIndex);
                //印刷する行を設定
                exlPrintOut.SetPrintLine(intEnd);

                // Only runs once every detail row has been written, so intEnd already points one
                // row past the last written row.
                exlPrintOut.EndJob(ValueCyohyoID);

                exlPrintOut = null;
            }
            catch (Exception ex)
            {
                // Disposes the Excel wrapper only when it was created, then rethrows so the caller
                // sees the failure.
                if (exlPrintOut != null)
                {
                    exlPrintOut.Dispose();
                }
                exlPrintOut = null;
                throw ex;
            }
        }

        /// <summary>
        /// データ出力カラム名称
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputHeader(int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Rows are centred vertically, and this format is also used for the row height call.
            ExcelWriteFormat exfTate = new ExcelWriteFormat();
            exfTate.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

            // The column header row gets a fixed height of 15 points.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15d, exfTate);
            exlParamExcelFile.Write4(intParamRowIndex, 1, "ﾗﾝｷﾝｸﾞ", Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 3, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 5, "氏名", Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 7, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
            // Columns 9 and 11 are labelled only when the matching IniCov flag is on. OutputMeisai
            // checks the same flags, so labels and data appear together.
            if (IniCov.Visible_Syozokuchi)
            {
                exlParamExcelFile.Write4(intParamRowIndex, 9, "所属地", Excel.XlHAlign.xlHAlignLeft);
            }
            if (IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write4(intParamRowIndex, 11, "所属", Excel.XlHAlign.xlHAlignLeft);
            }
            exlParamExcelFile.Write4(intParamRowIndex, 13, "ﾗｳﾝﾄﾞ", Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 15, "組", Excel.XlHAlign.xlHAlignRight);
            // The heading for column 17, where the LANE value is printed, comes from XmlCov
            // instead of a fixed string.
            exlParamExcelFile.Write4(intParamRowIndex, 17, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 19, "順位", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 21, "記録", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 23, "風", Excel.XlHAlign.xlHAlignRight);
            // Draws the rule under the header from column 1 to the right edge set in EXECUTE.
            exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, m_RightEndColumnIndex);
        }

        /// <summary>
        /// 明細部の出力
        /// </summary>
        /// <param name="dtvParamRankingInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamRowIndex"></param>
        /// <returns>Boolean</returns>
        private bool OutputMeisai(DataView dtvParamRankingInf,
                                                    ExcelExClass exlParamExcelFile, ref int intParamRowIndex)
        {
            // Becomes true once any printed row shows Comment_DNS. ExecuteAll uses it to decide
            // whether to add the footer legend.
            bool blnReturn = false;

            DataRow dtrMeisai;
            ExcelWriteFormat exfTate = new ExcelWriteFormat();

            // Walks the view in the order KirokuSort set. i counts view positions, including rows
            // that are skipped below.
            for (int i = 0; i < dtvParamRankingInf.Count; i++)
            {
                decimal decKiroku = 0;
                string strKiroku;
                int flagKiroku = 0;

                dtrMeisai = dtvParamRankingInf[i].Row;

                // Rows whose LANE converts to int.MinValue are skipped and use no sheet row. The
                // row index is not advanced for them.
                if (MyParse.TO_Int(dtrMeisai["LANE"]) == int.MinValue)
                {
                    continue;
                }

                decKiroku = MyParse.TO_Decimal(dtrMeisai["KIROKU"]);
                flagKiroku = MyParse.TO_Int(dtrMeisai["KIROKUFLG"]);

                // When ValueKirokuTani is 1, KirokuSort has left KIROKU unconverted even for track
                // events. The value is then formatted by EventRecord with KirokuKbn and 3, and a
                // zero Value gives an empty string.
                if (ValueKirokuTani == 1)
                {
                    // decimal.MaxValue and decimal.MinValue are the markers KirokuSort writes for
                    // zero or missing values. Both print as blank.
                    if (decKiroku == decimal.MaxValue || decKiroku == decimal.MinValue)
                    {
                        strKiroku = string.Empty;
                    }
                    else
                    {
                        var er = new CoreGadgets.MissionAssistant.EventRecord(decKiroku);
                        if (er.Value == 0)
                        {
                            strKiroku = string.Empty;
                        }
                        else
                        {
                            strKiroku = er.ToString(KirokuKbn, 3);
                        }
                    }

                }
                else
                {

                    // Formats first and only then replaces the text with blank for the sentinel
                    // values. Write_Kiroku therefore still receives the sentinel.
                    strKiroku = XmlCov.Write_Kiroku(KirokuKbn, SyumokuKbn, decKiroku, flagKiroku);

                    if (decKiroku == decimal.MaxValue || decKiroku == decimal.MinValue)
                    {
                        strKiroku = string.Empty;
                    }
                }

                // The ranking text starts empty, and Display fills it only for rows that keep a
                // real value.
                string strRankingScreen = string.Empty;
                string strJyuni = MyParse.TO_Char(dtrMeisai["JYUNI"]);
                string strKaze = MyParse.TO_Char(dtrMeisai["KAZE"]);

                //結果再設定
                this.Display(MyParse.TO_Int(dtrMeisai["RANKING"]), ref strRankingScreen, ref strJyuni, ref strKiroku, ref strKaze);

                // Any KIROKU text equal to Comment_DNS counts, whether Display set it or the
                // formatting produced it.
                if (PrivateProFile.Comment_DNS.CompareTo(strKiroku) == 0)
                {
                    blnReturn = true;
                }

                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15d, exfTate);
                exlParamExcelFile.Write(intParamRowIndex, 1, strRankingScreen);
                // Column 3 combines NUMBER1 and NUMBER2 through the base helper
                // Write_KyogisyaNumber. These are the same two columns passed to KirokuSort as
                // tiebreakers.
                exlParamExcelFile.Write(intParamRowIndex, 3, Write_KyogisyaNumber(MyParse.TO_Char(dtrMeisai["NUMBER1"]), MyParse.TO_Int(dtrMeisai["NUMBER2"])));
                // The name cell is built from KYOGISYAMEI, GAKUNEN and SEINEN by
                // IniCov.Write_Shimei, then shrunk to fit by TextFit.
                exlParamExcelFile.Write(intParamRowIndex, 5, IniCov.Write_Shimei(MyParse.TO_Char(dtrMeisai["KYOGISYAMEI"]), MyParse.TO_Char(dtrMeisai["GAKUNEN"]), MyParse.TO_Char(dtrMeisai["SEINEN"])));
                exlParamExcelFile.TextFit(intParamRowIndex, 5);
                exlParamExcelFile.Write(intParamRowIndex, 7, MyParse.TO_Char(dtrMeisai["KYOGISYAKANA"]));
                exlParamExcelFile.TextFit(intParamRowIndex, 7);
                if (IniCov.Visible_Syozokuchi)
                {
                    exlParamExcelFile.Write(intParamRowIndex, 9, MyParse.TO_Char(dtrMeisai["KOJINSYOZOKUTIMEI"]));
                    exlParamExcelFile.TextFit(intParamRowIndex, 9);
                }
                if (IniCov.Visible_Syozoku)
                {
                    exlParamExcelFile.Write(intParamRowIndex, 11, MyParse.TO_Char(dtrMeisai["SYOZOKUMEI"]));
                    exlParamExcelFile.TextFit(intParamRowIndex, 11);
                }
                exlParamExcelFile.Write(intParamRowIndex, 13, MyParse.TO_Char(dtrMeisai["ROUNDMEI"]));
                exlParamExcelFile.TextFit(intParamRowIndex, 13);
                bool isRobust = false;
                // The KUMI label is built from the event keys plus this row's ROUNDNO and KUMINO.
                string strKumi = CommonFunctions.GetKumiMeiToFormat(ValueTAIKAINO, ValueKYOGINO, ValueSubNo,
                                                                    MyParse.TO_Int(dtrMeisai["ROUNDNO"]),
                                                                    MyParse.TO_Int(dtrMeisai["KUMINO"]), out isRobust);
                exlParamExcelFile.Write(intParamRowIndex, 15, strKumi);
                exlParamExcelFile.TextFit(intParamRowIndex, 15);
                exlParamExcelFile.Write(intParamRowIndex, 17, MyParse.TO_Char(dtrMeisai["LANE"]));
                exlParamExcelFile.Write(intParamRowIndex, 19, strJyuni);
                exlParamExcelFile.Write(intParamRowIndex, 21, strKiroku);
                exlParamExcelFile.TextFit(intParamRowIndex, 21);
                // The wind value is written only for event kinds where GetKazeVisible is true.
                // Column 23 is still labelled in the header either way.
                if (m_AthleticEvents.GetKazeVisible(SyumokuKbn))
                {
                    exlParamExcelFile.Write(intParamRowIndex, 23, strKaze);
                }

                //罫線の引き方変更
                if (i > 0 && (i % 5) == 0)
                {
                    //２頁以上に亘る場合改頁
                    exlParamExcelFile.AddPageBreakPoint(intParamRowIndex);
                    // Runs for i = 5, 10, 15 and so on. It sets a break point at the current row
                    // and draws a Line3 rule under the previous row, across columns 1 to 23. For
                    // example, with details starting on row 7 and nothing skipped, i = 5 falls on
                    // row 12, so the break is at 12 and the rule is on row 11.
                    exlParamExcelFile.Line3(intParamRowIndex - 1, 1, intParamRowIndex - 1, 23);
                }

                // Leaves the index one row past the last written row. ExecuteAll relies on this
                // for SetPrintArea and SetPrintLine.
                intParamRowIndex += 1;
            }

            return blnReturn;
        }

        /// <summary>
        /// 結果をランキング、記録、風に再設定
        /// <para> ランキングがint.MaxValueの場合欠場扱い</para>
        /// <para> 記録が空欄の場合、順位・ランキング・風を空欄</para>
        /// <para> 記録が入っていて順位が空欄の場合、順位OP</para>
        /// </summary>
        /// <param name="intParamRanking"></param>
        /// <param name="strParamRankingDisp"></param>
        /// <param name="strParamJyuniDisp"></param>
        /// <param name="strParamKirokuDisp"></param>
        /// <param name="strParamFuuryokuDisp"></param>
        protected void Display(int intParamRanking, ref string strParamRankingDisp, ref string strParamJyuniDisp, ref string strParamKirokuDisp, ref string strParamFuuryokuDisp)
        {
            // RANKING is int.MaxValue only for rows that KirokuSort found absent. For these rows
            // only the Comment_DNS text is kept.
            if (intParamRanking == int.MaxValue)
            {
                strParamRankingDisp = string.Empty;
                strParamJyuniDisp = string.Empty;
                strParamKirokuDisp = PrivateProFile.Comment_DNS;
                strParamFuuryokuDisp = string.Empty;
            }
            else if (strParamKirokuDisp == string.Empty)
            {
                strParamJyuniDisp = string.Empty;
                strParamFuuryokuDisp = string.Empty;
                strParamRankingDisp = string.Empty;
            }
            else if (strParamJyuniDisp == "0")
            {
                // A JYUNI of "0" clears ranking and JYUNI but keeps KIROKU and wind. The step
                // below then turns the empty JYUNI into "OP".
                strParamJyuniDisp = string.Empty;
                strParamRankingDisp = string.Empty;
            }
            else
            {
                // Only this branch prints the number, so a row shows a ranking only when it has
                // KIROKU text and a JYUNI other than "0".
                strParamRankingDisp = intParamRanking.ToString();
            }

            if (intParamRanking != int.MaxValue)
            {
                // Runs after the branch above. For example, RANKING 4, KIROKU "10.52" and JYUNI
                // "0" give ranking "" and JYUNI "OP". The same row with an empty JYUNI keeps
                // ranking "4" and gets "OP".
                if ((!string.IsNullOrEmpty(strParamKirokuDisp)) && (string.IsNullOrEmpty(strParamJyuniDisp)))
                {
                    strParamJyuniDisp = "OP";
                }                    
            }
        }

        /// <summary>
        /// 記録でソート
        /// </summary>
        /// <param name="dtvParamRankingInf"></param>
        /// <param name="strParamSort"></param>
        /// <returns></returns>
        protected DataView KirokuSort(DataView dtvParamRankingInf, string strParamSort)
        {
            // Used only for the Absence code, which marks a row to receive RANKING int.MaxValue.
            Attendance Attendance = new Attendance();
            decimal decKiroku = 0.000m;

            // Adds the column to the view's underlying table, not to a copy. UMU is removed again
            // at the end, but RANKING stays, so the same table cannot be passed a second time.
            dtvParamRankingInf.Table.Columns.Add("UMU", typeof(Int32));
            // The branch is chosen from the id of KirokuKbn. For an id outside these five cases,
            // no row changes, UMU stays DBNull and the view keeps its current order for ranking.
            switch (m_RecordingUnits.GetId(KirokuKbn))
            {
                case "Seconds":
                case "Time":
                case "StrictTime":
                    //競走の場合
                    for (int i = 0; i < dtvParamRankingInf.Count; i++)
                    {
                        decKiroku = MyParse.TO_Decimal(dtvParamRankingInf[i]["KIROKU"]);

                        // A zero or missing value becomes decimal.MaxValue in both columns. The
                        // ascending sort below then puts these rows last within their UMU group.
                        if (decKiroku == 0.000m || decKiroku == decimal.MinValue)
                        {
                            dtvParamRankingInf[i]["KIROKU"] = decimal.MaxValue;
                            dtvParamRankingInf[i]["RAWKIROKU"] = decimal.MaxValue;
                        }
                        else if (CommonFunctions.IsTrack(SyumokuKbn))
                        {
                            // Track events look up one row per entry, keyed on that entry's
                            // TAIKAINO, KYOGINO, SUBNO, ROUNDNO, KUMINO and LANE.
                            CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa737 sql_SELa737 = new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa737(new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa737Parameters());
                            sql_SELa737.Parameters.TAIKAINO = MyParse.TO_Int(dtvParamRankingInf[i]["TAIKAINO"]);
                            sql_SELa737.Parameters.KYOGINO = MyParse.TO_Int(dtvParamRankingInf[i]["KYOGINO"]);
                            sql_SELa737.Parameters.SUBNO = MyParse.TO_Int(dtvParamRankingInf[i]["SUBNO"]);
                            sql_SELa737.Parameters.ROUNDNO = MyParse.TO_Int(dtvParamRankingInf[i]["ROUNDNO"]);
                            sql_SELa737.Parameters.KUMINO = MyParse.TO_Int(dtvParamRankingInf[i]["KUMINO"]);
                            sql_SELa737.Parameters.LANE = MyParse.TO_Int(dtvParamRankingInf[i]["LANE"]);
                            CoreGadgets.DataAccess.DataAccessClient.Evaluate(sql_SELa737);
                            // When the lookup returns no rows or an empty EXTEND2, the method code
                            // is 0. Otherwise EXTEND2 is parsed with Convert.ToInt32, which throws
                            // on non-numeric text.
                            int kirokuHouhouKb = sql_SELa737.Items.Length == 0 || string.IsNullOrEmpty(sql_SELa737[0].EXTEND2) ? 0 : Convert.ToInt32(sql_SELa737[0].EXTEND2);

                            // Negative values are clamped to 0 before conversion. The converted
                            // value is used only for display and plays no part in sorting or
                            // ranking.
                            decKiroku = ConvertToRecordForRanking(KirokuKbn, kirokuHouhouKb, decKiroku < 0 ? 0 : decKiroku);
                            // RAWKIROKU keeps the value from before conversion. The timed sort and
                            // the track ranking both compare this raw value.
                            dtvParamRankingInf[i]["RAWKIROKU"] = dtvParamRankingInf[i]["KIROKU"];

                            // The converted value is written back only when ValueKirokuTani is not
                            // 1. In the other mode, OutputMeisai formats the raw value through
                            // EventRecord.
                            if (ValueKirokuTani != 1)
                            {
                                dtvParamRankingInf[i]["KIROKU"] = decKiroku;
                            }
                        }
                        else
                        {
                            // Timed events that are not track copy KIROKU unchanged, so RAWKIROKU
                            // and KIROKU are equal for them.
                            dtvParamRankingInf[i]["RAWKIROKU"] = dtvParamRankingInf[i]["KIROKU"];
                        }
                        int jyuni = MyParse.TO_Int(dtvParamRankingInf[i]["JYUNI"]);

                        // A positive JYUNI gives UMU 0, and anything else, including a failed
                        // conversion, gives 1. Rows with a positive JYUNI therefore sort ahead of
                        // all others.
                        if (jyuni > 0)
                        {
                            dtvParamRankingInf[i]["UMU"] = 0;
                        }
                        else
                        {
                            dtvParamRankingInf[i]["UMU"] = 1;
                        }

                    }
                    // Timed events sort by UMU, then by the raw value ascending, so smaller values
                    // rank higher.
                    dtvParamRankingInf.Sort = "UMU,RAWKIROKU";
                    break;
                case "Meters":
                case "Score":
                    //記録競技
                    for (int i = 0; i < dtvParamRankingInf.Count; i++)
                    {
                        decKiroku = MyParse.TO_Decimal(dtvParamRankingInf[i]["KIROKU"]);
                        if (decKiroku == 0.000m || decKiroku == decimal.MinValue)
                        {
                            // A zero or missing value becomes decimal.MinValue, which puts the row
                            // last under the descending sort below. RAWKIROKU is not filled in
                            // this branch and stays DBNull.
                            dtvParamRankingInf[i]["KIROKU"] = decimal.MinValue;
                        }

                        int jyuni = MyParse.TO_Int(dtvParamRankingInf[i]["JYUNI"]);

                        if (jyuni > 0)
                        {
                            dtvParamRankingInf[i]["UMU"] = 0;
                        }
                        else
                        {
                            dtvParamRankingInf[i]["UMU"] = 1;
                        }

                    }

                    // Meters and Score sort by UMU, then by KIROKU descending, so larger values
                    // rank higher.
                    dtvParamRankingInf.Sort = "UMU,KIROKU DESC";

                    break;
            }

            //ランキング
            dtvParamRankingInf.Table.Columns.Add("RANKING", typeof(Int32));

            // Holds the previous value seen, starting at 0. If the first row has value 0, it still
            // gets rank 1 because intRanking starts at 1.
            decKiroku = 0;       //チェック用記録
            int intRanking = 1;   //表示用順位
            int intCount = 1;     //順位チェック用件数

            // Track events rank by RAWKIROKU, since KIROKU may hold the converted value. Other
            // events rank by KIROKU.
            if (CommonFunctions.IsTrack(SyumokuKbn))
            {
                for (int i = 0; i < dtvParamRankingInf.Count; i++)
                {
                    if (MyParse.TO_Int(dtvParamRankingInf[i]["SYUKKETU"]) == Attendance.GetCode("Absence"))
                    {
                        // Absent rows get int.MaxValue and do not advance intCount, so they leave
                        // no gap in the ranks of the rows that follow.
                        dtvParamRankingInf[i]["RANKING"] = int.MaxValue;
                    }
                    else
                    {
                        //記録がチェック用記録と異なる場合
                        if (decKiroku != MyParse.TO_Decimal(dtvParamRankingInf[i]["RAWKIROKU"]))
                        {
                            decKiroku = MyParse.TO_Decimal(dtvParamRankingInf[i]["RAWKIROKU"]);
                            // Competition ranking: equal consecutive values share a rank, and the
                            // next different value takes its position count. For example, 10.1,
                            // 10.1, 10.3 give 1, 1, 3.
                            intRanking = intCount;
                        }

                        // Ranks run on across the UMU groups, so rows with UMU 1 are numbered
                        // after every row with UMU 0.
                        dtvParamRankingInf[i]["RANKING"] = intRanking;

                        intCount += 1;
                    }
                }
            }
            else
            {
                for (int i = 0; i < dtvParamRankingInf.Count; i++)
                {
                    if (MyParse.TO_Int(dtvParamRankingInf[i]["SYUKKETU"]) == Attendance.GetCode("Absence"))
                    {
                        dtvParamRankingInf[i]["RANKING"] = int.MaxValue;
                    }
                    else
                    {
                        //記録がチェック用記録と異なる場合
                        if (decKiroku != MyParse.TO_Decimal(dtvParamRankingInf[i]["KIROKU"]))
                        {
                            // Same ranking walk as the track branch, reading KIROKU instead of
                            // RAWKIROKU.
                            decKiroku = MyParse.TO_Decimal(dtvParamRankingInf[i]["KIROKU"]);
                            intRanking = intCount;
                        }

                        dtvParamRankingInf[i]["RANKING"] = intRanking;

                        intCount += 1;
                    }
                }
            }

            // For Meters and Score every RAWKIROKU is DBNull, so the order falls through to
            // RANKING. Absent rows, at int.MaxValue, then come last, and the caller's columns
            // break remaining ties.
            dtvParamRankingInf.Sort = "UMU,RAWKIROKU,RANKING," + strParamSort;
            dtvParamRankingInf.Table.Columns.Remove("UMU");
            return dtvParamRankingInf;
        }

        /// <summary>
        /// 指定された競技種別および記録集計方法区分に対して、記録を換算されたものへ変換する
        /// </summary>
        /// <param name="intParamKirokuKB">記録区分</param>
        /// <param name="intParamKirokuHouhouKB">記録集計方法区分</param>
        /// <param name="dcmParamKiroku">変換前の記録</param>
        /// <returns></returns>
        private decimal ConvertToRecordForRanking(int intParamKirokuKB, int intParamKirokuHouhouKB, decimal dcmParamKiroku)
        {
            // Converts to a string array and back to decimal through RecordConverter, using the
            // category and method code.
            var strKirokus = CoreGadgets.MissionAssistant.RecordConverter.ConvertToStringArray(intParamKirokuKB, intParamKirokuHouhouKB, dcmParamKiroku);
            if (strKirokus == null || strKirokus.Length == 0)
            {
                // An empty or null array gives 0. When ValueKirokuTani is not 1, KirokuSort then
                // writes that 0 into KIROKU.
                return 0;
            }

            return CoreGadgets.MissionAssistant.RecordConverter.ConvertToDecimal(intParamKirokuKB, intParamKirokuHouhouKB, strKirokus);
        }

        /// <summary>
        /// 該当データの取得
        /// </summary>
        /// <returns></returns>
        protected DataView SQLRanking()
        {
            //SQL作成
            var params1 = new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa71fParameters();
            // The query is keyed on the current TAIKAINO, KYOGINO and SubNo held by BaseExecute.
            params1.TAIKAINO = ValueTAIKAINO;
            params1.KYOGINO = ValueKYOGINO;
            params1.SUBNO = ValueSubNo;

            var SQL_SELa71f = CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa71f(params1);
            // RAWKIROKU is added empty here and only filled for timed rows by KirokuSort; for
            // other events it stays DBNull.
            SQL_SELa71f.ResultSet.Tables[0].Columns.Add("RAWKIROKU", typeof(decimal));
            // The view wraps the query's own table, so the columns that KirokuSort adds go onto
            // this result table. ValueRowFilter0 limits which rows are ranked and printed.
            var dtvRanking = new DataView(SQL_SELa71f.ResultSet.Tables[0])
                             {
                                 RowFilter = ValueRowFilter0
                             };

            return dtvRanking;
        }

        #endregion
    }


    /// <summary>
    /// 061802ランキングリスト（リレー駅伝）
    /// </summary>
    internal class C061802EXECUTE : C061801EXECUTE
    {
        #region メンバ定義
        //罫線処理用の右端列
        private int m_RightEndColumnIndex2;
        #endregion

        /// <summary>
        /// EXECUTE
        /// </summary>
        internal void EXECUTE()
        {
            // Only m_RecordingUnits is needed here. KirokuSort uses it, and this class's
            // OutputMeisai never checks wind visibility.
            m_RecordingUnits = new RecordingUnits();

            //SQL１の作成
            DataView wkDTRanking = SQLRanking();

            //SQL２の作成
            DataView wkDTOrder = SQLOrder();
            // 21 is the last header column, since this layout has no wind column.
            m_RightEndColumnIndex2 = 21;
            // Calls the two-view ExecuteAll overload of this class. The SQLRanking call above
            // binds to this class's new method, because the hiding is resolved at compile time
            // from where the call is made.
            ExecuteAll(wkDTRanking, wkDTOrder);
            m_RecordingUnits = null;
        }

        
        /// <summary>
        /// 印刷処理
        /// </summary>
        /// <param name="dtvParamRankingInf"></param>
        /// <param name="dtvParamOrderInf"></param>
        private void ExecuteAll(DataView dtvParamRankingInf, DataView dtvParamOrderInf)
        {
            ExcelExClass exlPrintOut = null;
            try
            {
                //帳票出力用のエクセル出力処理クラスの初期化
                exlPrintOut = new ExcelExClass(ValueOutputFlg, this.GetTempletePath("\\Printing\\061802ランキングリスト（リレー駅伝）.xls"), GetOutPath("\\Printing\\061802ランキングリスト（リレー駅伝）.xls"));
                exlPrintOut.Open();

                exlPrintOut.SheetsSelect(1);

                //ヘッダ部の出力
                int intStart = Output_Header3(m_RightEndColumnIndex2, exlPrintOut);

                //スタートを決めて出力し、一増やすといい。
                int intEnd = intStart + 1;
                // Binds to this class's private OutputHeader. It writes the team name heading and
                // leaves out the wind column.
                this.OutputHeader(intEnd, exlPrintOut);

                intEnd += 1;

                //開始点を初期化
                intStart = intEnd;

                //明細部の出力
                if (this.OutputMeisai(this.KirokuSort(dtvParamRankingInf, "KYOGISYANO"), dtvParamOrderInf, exlPrintOut, ref intEnd))
                {
                    //抜け事由を付記
                    exlPrintOut.PageLeftFooder(CS_STR_COMMENT_HANREI + PrivateProFile.Comment_DNS + CS_STR_COMMENT_DNS);
                }

                //印刷する範囲を設定
                exlPrintOut.SetPrintArea(1, intStart - 1, intStart, 1, intEnd - 1, this.m_RightEndColumnIndex2);
                //印刷する行を設定
                exlPrintOut.SetPrintLine(intEnd);

                // Runs only after the detail loop, so intEnd is already past the last spacer row.
                exlPrintOut.EndJob(ValueCyohyoID);

                exlPrintOut = null;
            }
            catch (Exception ex)
            {
                // Disposes the wrapper if it was created, then rethrows.
                if (exlPrintOut != null)
                {
                    exlPrintOut.Dispose();
                }
                exlPrintOut = null;
                throw ex;
            }

        }
        /// <summary>
        /// データ出力カラム名称
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputHeader(int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat exfTate = new ExcelWriteFormat();
            exfTate.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15d, exfTate);

            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15d, exfTate);
            exlParamExcelFile.Write4(intParamRowIndex, 1, "ﾗﾝｷﾝｸﾞ", Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 3, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 5, "ﾁｰﾑ名", Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 7, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
            if (IniCov.Visible_Syozokuchi)
            {
                exlParamExcelFile.Write4(intParamRowIndex, 9, "所属地", Excel.XlHAlign.xlHAlignLeft);
            }
            if (IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write4(intParamRowIndex, 11, "所属", Excel.XlHAlign.xlHAlignLeft);
            }
            exlParamExcelFile.Write4(intParamRowIndex, 13, "ﾗｳﾝﾄﾞ", Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 15, "組", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 17, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 19, "順位", Excel.XlHAlign.xlHAlignRight);
            // The header stops at column 21, where the value is printed. This matches
            // m_RightEndColumnIndex2.
            exlParamExcelFile.Write4(intParamRowIndex, 21, "記録", Excel.XlHAlign.xlHAlignRight);

            //罫線
            exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, m_RightEndColumnIndex2);
        }

        /// <summary>
        /// 明細部の出力
        /// </summary>
        /// <param name="dtvParamRankingInf"></param>
        /// <param name="dtvParamOrderInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamRowIndex"></param>
        /// <returns>Boolean</returns>
        private bool OutputMeisai(DataView dtvParamRankingInf,
                                                    DataView dtvParamOrderInf,
                                                    ExcelExClass exlParamExcelFile, ref int intParamRowIndex)
        {
            bool blnReturn = false;

            DataRow dtrMeisai;
            ExcelWriteFormat exfTate = new ExcelWriteFormat();

            for (int i = 0; i < dtvParamRankingInf.Count; i++)
            {
                decimal decKiroku = 0;
                string strKiroku;
                int flagKiroku = 0;

                dtrMeisai = dtvParamRankingInf[i].Row;

                // Rows whose LANE converts to int.MinValue are skipped, and neither their names
                // row nor their spacer row is written.
                if (MyParse.TO_Int(dtrMeisai["LANE"]) == int.MinValue)
                {
                    continue;
                }

                decKiroku = MyParse.TO_Decimal(dtrMeisai["KIROKU"]);
                flagKiroku = MyParse.TO_Int(dtrMeisai["KIROKUFLG"]);

                // Formats the value exactly as the base OutputMeisai does: EventRecord when
                // ValueKirokuTani is 1, otherwise Write_Kiroku, with sentinels blanked.
                if (ValueKirokuTani == 1)
                {

                    if (decKiroku == decimal.MaxValue || decKiroku == decimal.MinValue)
                    {
                        strKiroku = string.Empty;
                    }
                    else
                    {
                        var er = new CoreGadgets.MissionAssistant.EventRecord(decKiroku);

                        if (er.Value == 0)
                        {
                            strKiroku = string.Empty;
                        }
                        else
                        {
                            strKiroku = er.ToString(KirokuKbn, 3);
                        }
                    }
                }
                else
                {
                    strKiroku = XmlCov.Write_Kiroku(KirokuKbn, SyumokuKbn, decKiroku, flagKiroku);

                    if (decKiroku == decimal.MaxValue || decKiroku == decimal.MinValue)
                    {
                        strKiroku = string.Empty;
                    }
                }

                string strRankingScreen = string.Empty;
                string strJyuni = MyParse.TO_Char(dtrMeisai["JYUNI"]);
                string strKaze = MyParse.TO_Char(dtrMeisai["KAZE"]);
                // The shared Display rules apply. Wind is cleared in some branches but never
                // printed in this layout.
                this.Display(MyParse.TO_Int(dtrMeisai["RANKING"]), ref strRankingScreen, ref strJyuni, ref strKiroku, ref strKaze);

                if (PrivateProFile.Comment_DNS.CompareTo(strKiroku) == 0)
                {
                    blnReturn = true;
                }

                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15d, exfTate);
                exlParamExcelFile.Write(intParamRowIndex, 1, strRankingScreen);
                // Column 3 shows KYOGISYANO directly, unlike the NUMBER1/NUMBER2 pair used by the
                // base class.
                exlParamExcelFile.Write(intParamRowIndex, 3, MyParse.TO_Char(dtrMeisai["KYOGISYANO"]));
                exlParamExcelFile.Write(intParamRowIndex, 5, MyParse.TO_Char(dtrMeisai["KYOGISYAMEI"]));
                exlParamExcelFile.TextFit(intParamRowIndex, 5);

                exlParamExcelFile.Write(intParamRowIndex, 7, MyParse.TO_Char(dtrMeisai["KYOGISYAKANA"]));
                exlParamExcelFile.TextFit(intParamRowIndex, 7);

                if (IniCov.Visible_Syozokuchi)
                {
                    exlParamExcelFile.Write(intParamRowIndex, 9, MyParse.TO_Char(dtrMeisai["KOJINSYOZOKUTIMEI"]));
                    exlParamExcelFile.TextFit(intParamRowIndex, 9);
                }
                if (IniCov.Visible_Syozoku)
                {
                    exlParamExcelFile.Write(intParamRowIndex, 11, MyParse.TO_Char(dtrMeisai["SYOZOKUMEI"]));
                    exlParamExcelFile.TextFit(intParamRowIndex, 11);
                }
                exlParamExcelFile.Write(intParamRowIndex, 13, MyParse.TO_Char(dtrMeisai["ROUNDMEI"]));
                exlParamExcelFile.TextFit(intParamRowIndex, 13);
                bool wkFlag = false;
                string wkkumi = CommonFunctions.GetKumiMeiToFormat(ValueTAIKAINO, ValueKYOGINO, ValueSubNo,
                                                                   MyParse.TO_Int(dtrMeisai["ROUNDNO"]),
                                                                   MyParse.TO_Int(dtrMeisai["KUMINO"]), out wkFlag);
                exlParamExcelFile.Write(intParamRowIndex, 15, wkkumi);
                exlParamExcelFile.TextFit(intParamRowIndex, 15);
                exlParamExcelFile.Write(intParamRowIndex, 17, MyParse.TO_Char(dtrMeisai["LANE"]));
                exlParamExcelFile.Write(intParamRowIndex, 19, strJyuni);
                exlParamExcelFile.Write(intParamRowIndex, 21, strKiroku);

                // The entry row is done. OutputOrder then writes at most one names row and moves
                // the index past it.
                intParamRowIndex += 1;

                OutputOrder(dtrMeisai, dtvParamOrderInf, exlParamExcelFile, ref intParamRowIndex);

                //競技情報の間に４ポイントの空行を出す
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 4.0, exfTate);
                intParamRowIndex += 1;

                //罫線の引き方変更
                if (i > 0 && (i % 5) == 0)
                {
                    //２頁以上に亘る場合改頁
                    exlParamExcelFile.AddPageBreakPoint(intParamRowIndex - 3);
                    // The offsets assume an entry row r, a names row r+1 and a spacer row r+2,
                    // leaving the index at r+3. The break then lands on r and the rule on r-1, the
                    // previous entry's spacer. If an entry has no names row, both positions move
                    // one row earlier.
                    exlParamExcelFile.Line3(intParamRowIndex - 4, 1, intParamRowIndex - 4, 21);
                }
            }

            return blnReturn;
        }

        /// <summary>
        /// 明細部オーダー情報の出力
        /// </summary>
        /// <param name="dtrParamRankingInf"></param>
        /// <param name="dtvParamOrderInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamRowIndex"></param>
        /// <returns></returns>
        private void OutputOrder(DataRow dtrParamRankingInf, DataView dtvParamOrderInf,
                                 ExcelExClass exlParamExcelFile, ref int intParamRowIndex)
        {

            ExcelWriteFormat exfTate = new ExcelWriteFormat();
            // The names row uses top alignment and a 9-point font, unlike the detail rows.
            exfTate.SetTateIchi = Excel.XlVAlign.xlVAlignTop;
            exfTate.SetFontSize = 9;

            // Sets a 12-point height even when no names follow. The caller's spacer then
            // overwrites it on that same row.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 12d, exfTate);

            // Re-filters the shared order view on every call, matching this entry's ROUNDNO,
            // KUMINO and LANE. The view therefore keeps the filter of the last entry printed.
            dtvParamOrderInf.RowFilter = "ROUNDNO = " + MyParse.TO_Char(dtrParamRankingInf["ROUNDNO"])
                                             + " AND KUMINO = " + MyParse.TO_Char(dtrParamRankingInf["KUMINO"])
                                             + " AND LANE = " + MyParse.TO_Char(dtrParamRankingInf["LANE"]);
            // SOUJUN sets the order in which the names are joined.
            dtvParamOrderInf.Sort = "SOUJUN";

            if (dtvParamOrderInf.Count > 0)
            {
                // The joined text starts with a full-width space, and each later name is preceded
                // by a comma and a full-width space.
                string strMeisai = "　";
                for (int i = 0; i < dtvParamOrderInf.Count; i++)
                {
                    if (i > 0)
                    {
                        strMeisai += ",　";
                    }
                    // Each name is built with the same IniCov.Write_Shimei call used for
                    // individual entries.
                    strMeisai += IniCov.Write_Shimei(MyParse.TO_Char(dtvParamOrderInf[i]["KYOGISYAMEI"]), MyParse.TO_Char(dtvParamOrderInf[i]["GAKUNEN"]), MyParse.TO_Char(dtvParamOrderInf[i]["SEINEN"]));
                }
                if (strMeisai != string.Empty)
                {
                    // Writes all names into a single cell at column 5 and advances one row.
                    exlParamExcelFile.Write2(intParamRowIndex, 5, strMeisai, exfTate);
                    intParamRowIndex += 1;
                }
            }

        }

        /// <summary>
        /// 該当データの取得
        /// </summary>
        /// <returns></returns>
        protected new DataView SQLRanking()
        {
            //SQL作成
            var parms1 = new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa720Parameters();
            parms1.TAIKAINO = ValueTAIKAINO;
            parms1.KYOGINO = ValueKYOGINO;
            parms1.SUBNO = ValueSubNo;

            // Uses a different query from the base class but the same keys and the same empty
            // RAWKIROKU column, so KirokuSort works unchanged.
            var sql_SELa720 = CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa720(parms1);
            // Timed rows get RAWKIROKU filled later by KirokuSort. For other events it stays
            // DBNull.
            sql_SELa720.ResultSet.Tables[0].Columns.Add("RAWKIROKU", typeof(decimal));
            // ValueRowFilter0 is applied just as in the base query.
            var dtvRanking = new DataView(sql_SELa720.ResultSet.Tables[0])
                             {
                                 RowFilter = ValueRowFilter0,
                             };

            return dtvRanking;
        }

        /// <summary>
        /// 該当データの取得
        /// </summary>
        /// <returns></returns>
        protected DataView SQLOrder()
        {
            //SQL作成
            var parms1 = new CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa721Parameters();
            parms1.TAIKAINO = ValueTAIKAINO;
            parms1.KYOGINO = ValueKYOGINO;
            parms1.SUBNO = ValueSubNo;

            // The order rows are read once for the event. OutputOrder narrows them per entry
            // through RowFilter, so no filter is set here.
            var dt721 = CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa721(parms1);
            var dtvOrder = new DataView(dt721.ResultSet.Tables[0]);

            return dtvOrder;
        }
    }
}
