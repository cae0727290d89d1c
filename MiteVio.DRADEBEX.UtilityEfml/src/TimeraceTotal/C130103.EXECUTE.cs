/*
 * Builds an Excel result list for a time-race total from a workbook template, filling a page
 * header, a ranked list of competitors and, when several events are totalled, a separate sheet of
 * those events. Execute drives everything in a fixed order: it creates the helper objects, loads
 * the totalled events into m_SyukeikyogiInfoList, picks template sheet 1 or 2 from that list's
 * size, then calls the header and list writers that share m_RightEndColumnIndex, m_SyumokuKbn and
 * the helpers. The header writer must run before the list writers, because it sets m_SyumokuKbn
 * and XmlCov's parameters. Afterwards the unused template sheets are deleted and the job is handed
 * to EndJob.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets;

namespace MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal
{
    internal class C130103EXECUTE : BaseInfo
    {
        /// <summary>
        /// One totalled event as read by SQL_AnyTimeRaceSyukeiKyogiInfo; ID is the number printed
        /// beside each competitor in the multi-event list and again in the event list sheet, which
        /// ties the two sheets together.
        /// </summary>
        protected class SYUKEI_KYOGI_INFO
        {
            public int ID { get; set; }
            public int KYOGINO { get; set; }
            public int SUBNO { get; set; }
            public int ROUNDNO { get; set; }
            public string KYOGIMEI { get; set; }
            public string KYOGIMEI_E { get; set; }
            public int SYUMOKUKUBUN { get; set; }
            public int KIROKUKUBUN { get; set; }
        }

        #region 定数
        /// <summary>
        /// Template sheet positions: sheet 1 is the single-event layout, sheet 2 the multi-event
        /// layout and sheet 3 the event list used with sheet 2.
        /// </summary>
        protected const int CS_SHEET_INDEX_1 = 1;
        protected const int CS_SHEET_INDEX_2 = 2;
        protected const int CS_SHEET_INDEX_3 = 3;
        #endregion
        #region メンバ変数

        protected string m_SyukeiMei = string.Empty;

        /// <summary>
        /// IniCov, XmlCov, CommentCov and mAthleticEvents are created at the start of Execute and
        /// set to null when it ends, so the printing and SQL methods only work while Execute is
        /// running.
        /// </summary>
        protected IniConvert IniCov;

        protected XmlCovert XmlCov;

        protected CommentCollection CommentCov;


        protected AthleticEvents mAthleticEvents;
        /// <summary>
        /// Set by AnyTimeraceTotal_Output_PageHeader from the first result row and read later by
        /// the title header and main list to decide whether the wind column is printed.
        /// </summary>
        protected int m_SyumokuKbn;

        /// <summary>
        /// Filled once per Execute by SQL_AnyTimeRaceSyukeiKyogiInfo; a count above 1 switches
        /// every writer to the multi-event layout.
        /// </summary>
        protected List<SYUKEI_KYOGI_INFO> m_SyukeikyogiInfoList = new List<SYUKEI_KYOGI_INFO>();

        /// <summary>
        /// Rightmost column used for right-aligned header text and ruled lines; Execute changes it
        /// to 25 for the multi-event sheet and to 5 for the event list sheet, so each writer uses
        /// whatever value was current when it was called.
        /// </summary>
        protected int m_RightEndColumnIndex = 23;

        #endregion

        #region    実効メソッド

        //        ＜＜ 130103.EXECUTE ＞＞
        internal void Execute()
        {
            ExcelExClass excelFile = null;

            try
            {
                IniCov = new IniConvert();

                XmlCov = new XmlCovert();

                mAthleticEvents = new AthleticEvents();

                // The first table of this query supplies the comment abbreviations and footer
                // legend that CommentCov uses when writing the comment column and the page footer.
                var data = PrintForTimeraceTotal.ExecuteSQL_SELa905();
                CommentCov = new CommentCollection();
                CommentCov.GetCommentTable(data.ResultSet.Tables[0]);

                #region 帳票作成関連

                string sOriginalPath = "\\TimeraceTotal\\130103リザルトリスト(任意タイムレースその他).xls";
                // When the platform setting says the newer Office format is in use, the .xlsx copy
                // of the same template is opened instead of the .xls one.
                if (CoreGadgets.PrimaryGears.OfficeVersionXlsx)
                    sOriginalPath = "\\TimeraceTotal\\130103リザルトリスト(任意タイムレースその他).xlsx";

                excelFile = new ExcelExClass(base.ValueOutputFlg, GetTempletePath(sOriginalPath), GetOutPath(sOriginalPath));

                excelFile.Open();

                // 集計対象競技取得
                this.SQL_AnyTimeRaceSyukeiKyogiInfo();

                // *** 決勝（予選開催時） ***
                //シート１を選択する。
                int iSheetIndex = CS_SHEET_INDEX_1;
                // With more than one totalled event, the wider sheet 2 is used, which has an extra
                // ID column; that pushes the last column from 23 to 25.
                if (1 < m_SyukeikyogiInfoList.Count)
                {
                    //シート２を選択する。
                    iSheetIndex = CS_SHEET_INDEX_2;
                    m_RightEndColumnIndex = 25;
                }
                excelFile.SheetsSelect(iSheetIndex);
                // Returns the last header row, for example 5, which the print area code below
                // relies on.
                int intRowIndex = this.AnyTimeraceTotal_Output_PageHeader(excelFile);
                //*** リザルト表示開始 ***
                int intTextFitRowID = this.AnyTimeraceTotal_Output_MainList(intRowIndex, excelFile);

                // The left footer is written only when the legend text from CommentCov differs
                // from the bare legend literal.
                if (this.CommentCov.FooterText() != "凡例 ")
                {
                    excelFile.PageLeftFooder(CommentCov.FooterText());
                }

                //最後のコメント行には、罫線は引かない。
                intTextFitRowID -= 1;

                // This offset reproduces the column-heading row reached in
                // AnyTimeraceTotal_Output_MainList: the header returns 5, MainList adds 2 for the
                // title (row 7) and the title header adds 2 more (row 9), so 5 + 4 = 9 is passed
                // as the heading row and 10 as the row after it.
                intRowIndex += 4;
                excelFile.SetPrintArea(CS_SHEET_INDEX_1, intRowIndex, intRowIndex + 1, 1, intTextFitRowID, m_RightEndColumnIndex);
                excelFile.SetPrintLine(intRowIndex);

                // *** 集計対象競技（予選開催時） ***
                if (1 < m_SyukeikyogiInfoList.Count)
                {
                    // The event list goes on sheet 3, whose layout is only five columns wide, so
                    // m_RightEndColumnIndex must be narrowed before the header is written there
                    // again.
                    excelFile.SheetsSelect(CS_SHEET_INDEX_3);
                    m_RightEndColumnIndex = 5;
                    this.AnyTimeraceTotal_Output_PageHeader(excelFile);
                    //ページヘッダの次の行から競技名をデータで出力
                    intRowIndex = 7;
                    // The event list starts at row 7, which is two rows below the fixed five-row
                    // header used for several events.
                    intTextFitRowID = this.AnyTimeraceTotal_Output_KyogiList(intRowIndex, excelFile);
                }

                if (1 < m_SyukeikyogiInfoList.Count)
                {
                    // In the multi-event case the single-event sheet 1 is removed, so template
                    // sheets 2 and 3 become the first and second sheets.
                    excelFile.DeleteSheet(CS_SHEET_INDEX_1);
                }
                else
                {
                    // In the single-event case index 2 is deleted twice: after the first deletion
                    // the former sheet 3 moves into position 2, so the second call removes it and
                    // only sheet 1 remains.
                    excelFile.DeleteSheet(CS_SHEET_INDEX_2);
                    excelFile.DeleteSheet(CS_SHEET_INDEX_2);
                }

                excelFile.SheetsSelect(CS_SHEET_INDEX_1);

                excelFile.AllSheetPrintOn();

                // Finishes the workbook under the report ID; the helper references are then
                // released on success in the same way as in the catch block.
                excelFile.EndJob(ValueCyohyoID);

                excelFile = null;
                XmlCov = null;
                CommentCov = null;
                IniCov = null;
                mAthleticEvents = null;
                #endregion
            }
            catch (Exception e)
            {
                // On failure, the workbook object is disposed and every helper is released before
                // the exception is thrown again to the caller.
                if (excelFile != null)
                {
                    excelFile.Dispose();
                }
                excelFile = null;
                XmlCov = null;
                CommentCov = null;
                IniCov = null;
                mAthleticEvents = null;
                throw e;
            }
        }
        #endregion	//＜＜Execute＞＞


        #region	印刷関連	-----

        /// <summary>
        /// Writes the page header on the current sheet and returns its last row. The left side
        /// holds the title at row 1 and, for a single event, the lines from SQL_REKIDAI; the right
        /// side holds referee lines and round lines from SQL_NETTEI. Both sides are bottom-aligned
        /// on the taller side. Example: referee printed (right starts at 4), 3 record lines (left 2
        /// + 3 = 5) and 1 round line (right 4 + 1 = 5) give a last row of 5, with the record lines
        /// written to rows 3 to 5 and the round line written to row 5.
        /// </summary>
        protected int AnyTimeraceTotal_Output_PageHeader(ExcelExClass exlParamExcelFile)
        {
            int intRowIndex = 1;
            int intLeftColumnIndex = 1;
            int intLeftRikiRowIndex = 2;
            int intRightRirkiRowIndex = 2;
            int intMaxRowIndex = 0;

            if (this.IniCov.Visible_PrintTime)
            {
                exlParamExcelFile.PageRightFooder();
            }

            //　競技会名の出力
            exlParamExcelFile.Write4(intRowIndex, intLeftColumnIndex, PrintStamp(ValueAnyTimeRaceTotalSyukeiMei), Excel.XlHAlign.xlHAlignLeft);

            //競技会記録情報の取得
            DataView DV = new DataView(ValueDataSet.Tables[0]);
            // The result table must hold at least one row, since row 0 is read here; its codes set
            // the column codes used by the later list writers and by XmlCov.
            int intAD_SyumokuKB = MyParse.TO_Int(DV[0]["SYUMOKUKUBUN"]);
            this.m_SyumokuKbn = intAD_SyumokuKB;
            int intAD_KirokuKB = MyParse.TO_Int(DV[0]["KIROKUKUBUN"]);

            //XmlConvert用、パラメータセット
            this.XmlCov.SetParam(intAD_KirokuKB, intAD_SyumokuKB);

            // XmlCov has already been given the first row's code; only the SQL_KYOGIKAI and
            // SQL_REKIDAI lookups below use the Mixed code when the mixed flag is set.
            if (ValueAnyTimeRaceTotalMixedFlg)
            {
                intAD_SyumokuKB = ((CoreGadgets.CodeMap.GenericCodeValue)CoreGadgets.CodeMap.AthleticEventMap.GetValue("Mixed")).Code;
            }

            string strAD_TaikaiShosai = string.Empty;
            string strAD_Shinpancho = string.Empty;
            string strAD_Kiroku_Syunin = string.Empty;
            string strAD_Shinpancho_Konsei = string.Empty;
            this.SQL_KYOGIKAI(intAD_SyumokuKB, out strAD_TaikaiShosai, out strAD_Shinpancho, out strAD_Kiroku_Syunin, out strAD_Shinpancho_Konsei);

            //審判長
            if (this.IniCov.Visible_PrintReferee)
            {
                // Referee text is right-aligned in the current rightmost column, so on the event
                // list sheet it lands in column 5. The two referee lines fill rows 2 and 3, so the
                // right side's next free row becomes 4.
                exlParamExcelFile.Write(intRightRirkiRowIndex, this.m_RightEndColumnIndex, "審 判 長：" + strAD_Shinpancho, 8, false, Excel.XlHAlign.xlHAlignRight);
                if (ValueAnyTimeRaceTotalMixedFlg)
                {
                    exlParamExcelFile.Write(intRightRirkiRowIndex + 1, this.m_RightEndColumnIndex, "記録主任：" + strAD_Shinpancho_Konsei, 8, false, Excel.XlHAlign.xlHAlignRight);
                }
                else
                {
                    exlParamExcelFile.Write(intRightRirkiRowIndex + 1, this.m_RightEndColumnIndex, "記録主任：" + strAD_Kiroku_Syunin, 8, false, Excel.XlHAlign.xlHAlignRight);
                }

                intRightRirkiRowIndex = 4;
            }

            // 記録台リストのOUTPUT
            List<string> lstRekidaiInfo = null;
            List<string> lstRoundInfo;

            // The single-event branch reads index 0 of m_SyukeikyogiInfoList, so at least one
            // totalled event must have been loaded.
            if (m_SyukeikyogiInfoList.Count <= 1)
            {
                // The record lookup is skipped entirely for mixed totals because of the
                // short-circuit; the left row counter grows only when SQL_REKIDAI returns true.
                if (!ValueAnyTimeRaceTotalMixedFlg && this.SQL_REKIDAI(this.m_SyukeikyogiInfoList[0].KYOGINO, this.m_SyukeikyogiInfoList[0].SUBNO, intAD_SyumokuKB, intAD_KirokuKB, out lstRekidaiInfo))
                    intLeftRikiRowIndex += lstRekidaiInfo.Count;

                //ラウンド取得
                lstRoundInfo = null;
                if (this.IniCov.Visible_PrintRound)
                {
                    this.SQL_NETTEI(this.m_SyukeikyogiInfoList[0].KYOGINO, this.m_SyukeikyogiInfoList[0].SUBNO, out lstRoundInfo);
                    intRightRirkiRowIndex += lstRoundInfo.Count;
                }

                //ヘッダーの出力行判定２
                if (intLeftRikiRowIndex > intRightRirkiRowIndex)
                    intMaxRowIndex = intLeftRikiRowIndex;
                else if (intLeftRikiRowIndex < intRightRirkiRowIndex)
                    intMaxRowIndex = intRightRirkiRowIndex;
                else
                    intMaxRowIndex = intLeftRikiRowIndex;


                // 記録台リストのOUTPUT
                if (lstRekidaiInfo != null)
                {
                    // Starting at the last row minus the line count and incrementing before each
                    // write places the lines so that the last one falls on the last header row;
                    // for example, last row 5 with 3 lines gives rows 3, 4 and 5.
                    intRowIndex = intMaxRowIndex - lstRekidaiInfo.Count;
                    for (int i = 0; i < lstRekidaiInfo.Count; i++)
                    {
                        intRowIndex += 1;
                        exlParamExcelFile.Write(intRowIndex, intLeftColumnIndex, lstRekidaiInfo[i].ToString(), 8, false, Excel.XlHAlign.xlHAlignLeft);
                    }
                }



                // ラウンドリストのOUTPUT
                if (this.IniCov.Visible_PrintRound)
                {
                    intRowIndex = intMaxRowIndex - lstRoundInfo.Count;
                    for (int i = 0; i < lstRoundInfo.Count; i++)
                    {
                        intRowIndex += 1;
                        exlParamExcelFile.Write(intRowIndex, this.m_RightEndColumnIndex, lstRoundInfo[i].ToString(), 8, false, Excel.XlHAlign.xlHAlignRight);
                    }
                }

            }
            // 集計競技が複数存在する場合は、ヘッダーは５行確保する。
            else
            {
                // Several events print no record or round lines, so the header is a fixed five
                // rows and the bottom line goes under row 5.
                intMaxRowIndex = 5;
            }


            //ページヘッダーの最終行に印刷ライン
            intRowIndex = intMaxRowIndex;
            exlParamExcelFile.Line(intRowIndex, intLeftColumnIndex, intRowIndex, m_RightEndColumnIndex, ExcelExClass.MyLinePosition.Bottom);

            // ヘッダーの高さは最小（ページ分割でエラーになるため）
            ExcelWriteFormat fm1 = new ExcelWriteFormat();
            // Every row from 2 through one row below the header is set to height 11, including the
            // blank row that separates the header from the list.
            for (int irow = 2; irow <= intRowIndex + 1; irow++)
            {
                exlParamExcelFile.SetRowHeight(irow, 1, 11d, fm1);
            }

            return intRowIndex;
        }

        /// <summary>
        /// Writes the list title at the given row, then advances the row by 2 and writes the column
        /// headings there, passing the heading row back through the ref parameter. Columns are
        /// odd-numbered: 1 to 17 carry the competitor data in both layouts, and the group, lane and
        /// rank columns sit at 19 to 23, or at 21 to 25 after the ID column 19 when there are
        /// several events.
        /// </summary>
        private void AnyTimeraceTotal_Output_ListTitleHeader(ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat fm1 = new ExcelWriteFormat();
            fm1.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            fm1.SetFontSize = 12;
            fm1.SetFontBold = true;

            if (this.m_SyukeikyogiInfoList.Count <= 1)
            {
                if (this.IsEnglishResult()) //英語対応
                {
                    int intKamiteNaibuKaisuu = 0;
                    string TimeRaceStr = ToEnglishString("タイムレース集計");
                    // DataTable.Select accepts the aggregate in its filter, so this returns every
                    // row whose SYUKEIMAEKUMI equals the column's maximum.
                    DataRow[] DRow = ValueDataSet.Tables[0].Select("SYUKEIMAEKUMI = MAX(SYUKEIMAEKUMI)");
                    if (DRow.Length > 0)
                    {
                        // The maximum group value, for example 3, is then fed into the format
                        // string below as {0}; when no row matches, the summary string is
                        // formatted with 0 instead.
                        intKamiteNaibuKaisuu = Convert.ToInt32(DRow[0]["SYUKEIMAEKUMI"]);
                        TimeRaceStr = ToEnglishString("タイムレース");
                    }
                    string strTimeRace = string.Format(TimeRaceStr, intKamiteNaibuKaisuu);
                    exlParamExcelFile.Write2(intParamRowIndex, 1, strTimeRace, fm1);

                }
                else
                {
                    exlParamExcelFile.Write2(intParamRowIndex, 1, "タイムレース決勝", fm1);
                }
            }
            else
            {
                if (this.IsEnglishResult()) //英語対応
                {
                    exlParamExcelFile.Write2(intParamRowIndex, 1, "Time Race Summary", fm1);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamRowIndex, 1, "タイムレース", fm1);

                }
            }
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15d, fm1);

            intParamRowIndex += 2;
            ExcelWriteFormat fm2 = new ExcelWriteFormat();
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15d, fm2);


            if (this.m_SyukeikyogiInfoList.Count <= 1)
            {
                if (this.IsEnglishResult()) //英語対応
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 1, ToEnglishString("順位"), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.TextFit(intParamRowIndex, 1);
                    exlParamExcelFile.Write4(intParamRowIndex, 3, ToEnglishString("ﾅﾝﾊﾞｰ"), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 5, ToEnglishString("氏名"), Excel.XlHAlign.xlHAlignLeft);

                    // PrintSyozoku decides which affiliation headings appear: "3" writes its
                    // heading in column 9, "2" writes one in column 11, and any other value writes
                    // one in column 9. The main list uses the same setting to fill column 9 only
                    // when it is not "2" and column 11 only when it is not "3".
                    if (PrivateProFile.PrintSyozoku == "3")
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 9, ToEnglishString("国籍"), Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.TextFit(intParamRowIndex, 9);
                    }
                    else if (PrivateProFile.PrintSyozoku == "2")
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 11, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);

                    }
                    else
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 9, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);

                    }

                    exlParamExcelFile.Write4(intParamRowIndex, 13, ToEnglishString("記録"), Excel.XlHAlign.xlHAlignRight);

                    if (this.mAthleticEvents.GetKazeVisible(m_SyumokuKbn))
                        exlParamExcelFile.Write4(intParamRowIndex, 15, ToEnglishString("風力"), Excel.XlHAlign.xlHAlignRight);


                    exlParamExcelFile.Write4(intParamRowIndex, 17, ToEnglishString("ｺﾒﾝﾄ"), Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex, 17);

                    // In English the group, lane and rank headings are combined into one bracketed
                    // label, merged across columns 19 to 23, in place of three separate headings.
                    string TextString = "(" + ToEnglishString("組（トラック）") + "  " + ToEnglishString(XmlCov.LeanTitle()) + "  " + ToEnglishString("順位") + ")";

                    exlParamExcelFile.Write4(intParamRowIndex, 19, string.Empty, Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, 19, intParamRowIndex, 23, TextString);

                }
                else
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 1, "順位", Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 3, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 5, "氏名", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 7, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
                    // The Japanese headings follow the same PrintSyozoku rule as the data rows:
                    // column 9 is hidden for "2" and column 11 is hidden for "3", so both appear
                    // for any other value.
                    if (PrivateProFile.PrintSyozoku != "2")
                        exlParamExcelFile.Write4(intParamRowIndex, 9, "所属地", Excel.XlHAlign.xlHAlignLeft);
                    if (PrivateProFile.PrintSyozoku != "3")
                        exlParamExcelFile.Write4(intParamRowIndex, 11, "所属", Excel.XlHAlign.xlHAlignLeft);

                    exlParamExcelFile.Write4(intParamRowIndex, 13, "記録", Excel.XlHAlign.xlHAlignRight);
                    if (this.mAthleticEvents.GetKazeVisible(m_SyumokuKbn))
                        exlParamExcelFile.Write4(intParamRowIndex, 15, "風", Excel.XlHAlign.xlHAlignRight);

                    exlParamExcelFile.Write4(intParamRowIndex, 17, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 19, "組", Excel.XlHAlign.xlHAlignRight);

                    exlParamExcelFile.Write4(intParamRowIndex, 21, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 23, "着順", Excel.XlHAlign.xlHAlignRight);
                }
            }
            else
            {
                if (this.IsEnglishResult()) //英語対応
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 1, ToEnglishString("順位"), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.TextFit(intParamRowIndex, 1);
                    exlParamExcelFile.Write4(intParamRowIndex, 3, ToEnglishString("ﾅﾝﾊﾞｰ"), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 5, ToEnglishString("氏名"), Excel.XlHAlign.xlHAlignLeft);
                    if (PrivateProFile.PrintSyozoku == "3")
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 9, ToEnglishString("国籍"), Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.TextFit(intParamRowIndex, 9);
                    }
                    else if (PrivateProFile.PrintSyozoku == "2")
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 11, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);

                    }
                    else
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 9, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);

                    }

                    exlParamExcelFile.Write4(intParamRowIndex, 13, ToEnglishString("記録"), Excel.XlHAlign.xlHAlignRight);
                    if (this.mAthleticEvents.GetKazeVisible(m_SyumokuKbn))
                        exlParamExcelFile.Write4(intParamRowIndex, 15, ToEnglishString("風力"), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 17, ToEnglishString("ｺﾒﾝﾄ"), Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex, 17);
                    // The multi-event layout adds column 19 for the totalled event ID, which
                    // shifts the merged group, lane and rank label to columns 21 to 25.
                    exlParamExcelFile.Write4(intParamRowIndex, 19, "※", Excel.XlHAlign.xlHAlignLeft);

                    string TextString = "(" + ToEnglishString("組（トラック）") + "  " + ToEnglishString(XmlCov.LeanTitle()) + "  " + ToEnglishString("順位") + ")";

                    exlParamExcelFile.Write4(intParamRowIndex, 21, string.Empty, Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, 21, intParamRowIndex, 25, TextString);
                }
                else
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 1, "順位", Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 3, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 5, "氏名", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 7, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
                    if (PrivateProFile.PrintSyozoku != "2")
                        exlParamExcelFile.Write4(intParamRowIndex, 9, "所属地", Excel.XlHAlign.xlHAlignLeft);
                    if (PrivateProFile.PrintSyozoku != "3")
                        exlParamExcelFile.Write4(intParamRowIndex, 11, "所属", Excel.XlHAlign.xlHAlignLeft);

                    exlParamExcelFile.Write4(intParamRowIndex, 13, "記録", Excel.XlHAlign.xlHAlignRight);
                    if (this.mAthleticEvents.GetKazeVisible(m_SyumokuKbn))
                        exlParamExcelFile.Write4(intParamRowIndex, 15, "風", Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 17, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 19, "※", Excel.XlHAlign.xlHAlignLeft);

                    exlParamExcelFile.Write4(intParamRowIndex, 21, "組", Excel.XlHAlign.xlHAlignRight);

                    exlParamExcelFile.Write4(intParamRowIndex, 23, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);

                    exlParamExcelFile.Write4(intParamRowIndex, 25, "着順", Excel.XlHAlign.xlHAlignRight);
                }
            }

            // The bottom border runs to the current rightmost column, which Execute has already
            // set to 23 or 25 to match the layout.
            exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, m_RightEndColumnIndex, ExcelExClass.MyLinePosition.Bottom);
        }


        /// <summary>
        /// Writes one row per result row, starting two rows below the header plus the title-header
        /// rows, and returns the row after the last record. Execute subtracts 1 from the return
        /// value to get the last data row for the print area. The result table is read in its
        /// stored order; rank display and comment abbreviation come from XmlCov and CommentCov.
        /// </summary>
        private int AnyTimeraceTotal_Output_MainList(int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat fm1 = new ExcelWriteFormat();
            RecordingUnits XmlCov_KirokuCov = new RecordingUnits();
            bool Ret;

            //*** リザルト情報の取得 ***
            //DB_DATAの件数分取得 論理的に0件が戻ることはない
            DataView DV = new DataView(ValueDataSet.Tables[0]);
            int intDataCount = DV.Count;

            #region リザルトOUTPUT
            //１行の改行
            intParamRowIndex += 2;

            // After this call the row index points at the column-heading row, so the extra
            // increment moves the first record to the row after it.
            AnyTimeraceTotal_Output_ListTitleHeader(ref intParamRowIndex, exlParamExcelFile);
            intParamRowIndex += 1;

            for (int intCountRow = 0; intCountRow < intDataCount; intCountRow++)
            {
                //１レコード（１人分）の印刷を行います
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15d, fm1);

                //順位
                exlParamExcelFile.Write4(intParamRowIndex, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(DV[intCountRow]["JYUNI"]), out Ret), Excel.XlHAlign.xlHAlignRight);
                // The Ret value produced while formatting this rank is passed to
                // CommentCov.CovRyaku for the same record, so the rank must be written before the
                // comment; the later SYUKEIMAEJYUNI conversion overwrites Ret only after the
                // comment has been written.
                exlParamExcelFile.TextFit(intParamRowIndex, 1);

                //選手No
                exlParamExcelFile.Write4(intParamRowIndex, 3, Write_KyogisyaNumber(MyParse.TO_Char(DV[intCountRow]["NUMBER1"]), MyParse.TO_Int(DV[intCountRow]["NUMBER2"])), Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.TextFit(intParamRowIndex, 3);

                // The displayed name is built by IniCov from the name, GAKUNEN and SEINEN columns.
                string Write_KyogisyaMeiBuff = IniCov.Write_Shimei(MyParse.TO_Char(DV[intCountRow]["KYOGISYAMEI"]), MyParse.TO_Char(DV[intCountRow]["GAKUNEN"]), MyParse.TO_Char(DV[intCountRow]["SEINEN"]));

                //選手名
                exlParamExcelFile.Write4(intParamRowIndex, 5, Write_KyogisyaMeiBuff, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.TextFit(intParamRowIndex, 5);

                //選手名カナ
                exlParamExcelFile.Write4(intParamRowIndex, 7, MyParse.TO_Char(DV[intCountRow]["KYOGISYAKANA"]), Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.TextFit(intParamRowIndex, 7);
                //＜出力単位印刷設定＞
                //所属地・所属
                if (PrivateProFile.PrintSyozoku != "2")
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 9, MyParse.TO_Char(DV[intCountRow]["SYOZOKUTIMEI"]), Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex, 9);
                }

                if (PrivateProFile.PrintSyozoku != "3")
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 11, MyParse.TO_Char(DV[intCountRow]["SYOZOKUMEI"]), Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex, 11);
                }

                exlParamExcelFile.Write4(intParamRowIndex, 13, MyParse.TO_Char(DV[intCountRow].Row["KIROKU"]), Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.TextFit(intParamRowIndex, 13);

                if (this.mAthleticEvents.GetKazeVisible(this.m_SyumokuKbn))
                    exlParamExcelFile.Write4(intParamRowIndex, 15, MyParse.TO_Char(DV[intCountRow]["KAZE"]), Excel.XlHAlign.xlHAlignRight);


                //コメント
                exlParamExcelFile.Write4(intParamRowIndex, 17, CommentCov.CovRyaku(MyParse.TO_Char(DV[intCountRow]["COMMENT"]), Ret), Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.TextFit(intParamRowIndex, 17);

                // With one event, the columns before the total go straight into 19, 21 and 23;
                // with several, column 19 holds the ID of the matching totalled event and those
                // values shift to 21, 23 and 25.
                if (this.m_SyukeikyogiInfoList.Count <= 1)
	  {
        //予選組
        exlParamExcelFile.Write4(intParamRowIndex, 19, MyParse.TO_Char(DV[intCountRow]["SYUKEIMAEKUMI"]), Excel.XlHAlign.xlHAlignRight);
        //予選レーン
        exlParamExcelFile.Write4(intParamRowIndex, 21, MyParse.TO_Char(DV[intCountRow]["SYUKEIMAELANE"]), Excel.XlHAlign.xlHAlignRight);
        //予選順位----
        exlParamExcelFile.Write4(intParamRowIndex, 23, XmlCov.JyuniDisplayCov(MyParse.TO_Int(DV[intCountRow]["SYUKEIMAEJYUNI"]), out Ret), Excel.XlHAlign.xlHAlignRight);
    }
    // 集計競技が複数存在するケース
    else
    {
        string strID = string.Empty;
        int kyogiNo = MyParse.TO_Int(DV[intCountRow]["KYOGINO"]);
        int subNo = MyParse.TO_Int(DV[intCountRow]["SUBNO"]);
        
        // The totalled event is matched on both KYOGINO and SUBNO; when none matches, iIndex is -1
        // and an empty ID is written.
        int iIndex = this.m_SyukeikyogiInfoList.FindIndex(delegate(SYUKEI_KYOGI_INFO searchInfo)
        {
            if ((searchInfo.KYOGINO == kyogiNo) && (searchInfo.SUBNO == subNo))
                return true;
            return false;
        });

        if (0 <= iIndex)
            strID = this.m_SyukeikyogiInfoList[iIndex].ID.ToString();



        //集計対象競技ID
        exlParamExcelFile.Write4(intParamRowIndex, 19, strID, Excel.XlHAlign.xlHAlignRight);
        //予選組
        exlParamExcelFile.Write4(intParamRowIndex, 21, MyParse.TO_Char(DV[intCountRow]["SYUKEIMAEKUMI"]), Excel.XlHAlign.xlHAlignRight);
        //予選レーン
        exlParamExcelFile.Write4(intParamRowIndex, 23, MyParse.TO_Char(DV[intCountRow]["SYUKEIMAELANE"]), Excel.XlHAlign.xlHAlignRight);
        //予選順位----
        exlParamExcelFile.Write4(intParamRowIndex, 25, XmlCov.JyuniDisplayCov(MyParse.TO_Int(DV[intCountRow]["SYUKEIMAEJYUNI"]), out Ret), Excel.XlHAlign.xlHAlignRight);
    }
                //５行毎に罫線を引く。
                if (0 < intCountRow && (intCountRow % 5) == 0)
                {
                    // On every fifth record after the first (counts 5, 10 and so on) a page break
                    // point is added at the current row and a line is drawn under the row before
                    // it. With data starting at row 10, the break is at row 15 and the line is
                    // under row 14, closing each group of five.
                    exlParamExcelFile.AddPageBreakPoint(intParamRowIndex);
                    exlParamExcelFile.Line3(intParamRowIndex - 1, 1, intParamRowIndex - 1, m_RightEndColumnIndex);
                }
                intParamRowIndex += 1;

            }
            #endregion	//リザルトOUTPUT

            return intParamRowIndex;
        }


        /// <summary>
        /// Writes the event list sheet starting at the given row: a title, a heading row two rows
        /// below it, then one block per totalled event holding its ID, name and last round entry,
        /// followed by its record lines when the total is not mixed. Each block is closed by a line
        /// under its last row, and the row after the final block is returned. Example: starting at
        /// 7, the title goes in row 7, the headings in row 9 and the first event in row 10.
        /// </summary>
        protected int AnyTimeraceTotal_Output_KyogiList(int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat fm1 = new ExcelWriteFormat();

            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15d, fm1);

            if (this.IsEnglishResult()) //英語対応
            {
                exlParamExcelFile.Write(intParamRowIndex, 1, "※Event List", 12, true, Excel.XlHAlign.xlHAlignLeft);
                intParamRowIndex += 2;

                exlParamExcelFile.Line(intParamRowIndex - 1, 1, intParamRowIndex - 1, m_RightEndColumnIndex, ExcelExClass.MyLinePosition.Bottom);
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15d, fm1);

                exlParamExcelFile.Write4(intParamRowIndex, 1, "ID", Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write4(intParamRowIndex, 3, "Event", Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write4(intParamRowIndex, 5, "Date", Excel.XlHAlign.xlHAlignLeft);
            }
            else
            {
                exlParamExcelFile.Write(intParamRowIndex, 1, "※集計対象競技", 12, true, Excel.XlHAlign.xlHAlignLeft);
                intParamRowIndex += 2;

                exlParamExcelFile.Line(intParamRowIndex - 1, 1, intParamRowIndex - 1, m_RightEndColumnIndex, ExcelExClass.MyLinePosition.Bottom);
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15d, fm1);

                exlParamExcelFile.Write4(intParamRowIndex, 1, "ID", Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write4(intParamRowIndex, 3, "競技名", Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write4(intParamRowIndex, 5, "競技日程", Excel.XlHAlign.xlHAlignLeft);
            }

            intParamRowIndex += 1;

            exlParamExcelFile.Line(intParamRowIndex - 1, 1, intParamRowIndex - 1, m_RightEndColumnIndex, ExcelExClass.MyLinePosition.Bottom);

            // 集計対象競技の出力
            foreach (SYUKEI_KYOGI_INFO info in this.m_SyukeikyogiInfoList)
            {
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15d, fm1);
                exlParamExcelFile.Write4(intParamRowIndex, 1, MyParse.TO_Char(info.ID), Excel.XlHAlign.xlHAlignRight);
                if (this.IsEnglishResult()) //英語対応
                {
                    // The English or Japanese name is chosen per event; for Mixed events both
                    // names already include the sub name added when the list was loaded.
                    exlParamExcelFile.Write4(intParamRowIndex, 3, MyParse.TO_Char(info.KYOGIMEI_E), Excel.XlHAlign.xlHAlignLeft);
                }
                else
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 3, MyParse.TO_Char(info.KYOGIMEI), Excel.XlHAlign.xlHAlignLeft);
                }

                List<string> lstRoundInfo = null;
                this.SQL_NETTEI(info.KYOGINO, info.SUBNO, out lstRoundInfo);
                if (0 < lstRoundInfo.Count)
                {
                    // Only the last entry of the round list is printed in the date column; nothing
                    // is written there when the list is empty.
                    exlParamExcelFile.Write4(intParamRowIndex, 5, lstRoundInfo[lstRoundInfo.Count - 1].ToString(), Excel.XlHAlign.xlHAlignLeft);
                }
                intParamRowIndex++;

                if (!this.ValueAnyTimeRaceTotalMixedFlg)
                {
                    // 記録台情報取得
                    List<string> lstRekidaiInfo = null;
                    this.SQL_REKIDAI(info.KYOGINO, info.SUBNO, info.SYUMOKUKUBUN, info.KIROKUKUBUN, out lstRekidaiInfo);
                    for (int i = 0; i < lstRekidaiInfo.Count; i++)
                    {
                        // Record lines are indented under the event name with an ideographic space
                        // (U+3000) and written in 8-point text, each taking its own row.
                        exlParamExcelFile.Write(intParamRowIndex, 3, "\u3000" + lstRekidaiInfo[i].ToString(), 8, false, Excel.XlHAlign.xlHAlignLeft);
                        intParamRowIndex++;
                    }
                }

                exlParamExcelFile.Line3(intParamRowIndex - 1, 1, intParamRowIndex - 1, m_RightEndColumnIndex);
            }

            exlParamExcelFile.Line(intParamRowIndex - 1, 1, intParamRowIndex - 1, m_RightEndColumnIndex, ExcelExClass.MyLinePosition.Bottom);

            return intParamRowIndex;
        }
        #endregion	//印刷関連 -----


        #region　SQL

        /// <summary>
        /// Loads the totalled events for the current ValueTAIKAINO and
        /// ValueAnyTimeRaceTotalSyukeiNo and appends one SYUKEI_KYOGI_INFO per returned unit, in
        /// the order returned. The list is added to and never cleared here, so it relies on being
        /// called once per Execute.
        /// </summary>
        protected void SQL_AnyTimeRaceSyukeiKyogiInfo()
        {
            SQL_SEL0e10Parameters param = new SQL_SEL0e10Parameters();

            param.TAIKAINO = ValueTAIKAINO;
            param.SYUKEINO = ValueAnyTimeRaceTotalSyukeiNo;

            var ABC = CoreGadgets.DataAccess.TimeraceTotal.ExecuteSQL_SEL0e10(param);

            SYUKEI_KYOGI_INFO info;
            foreach (SQL_SEL0e10Unit item in ABC)
            {
                info = new SYUKEI_KYOGI_INFO();

                info.ID = item.ID;
                info.KYOGINO = item.KYOGINO;
                info.SUBNO = item.SUBNO;
                info.ROUNDNO = item.ROUNDNO;

                // For a Mixed event the sub name is appended to each name after a space, and the
                // sub event's codes replace the parent's codes, so later record lookups for that
                // entry use the sub event's codes.
                if (item.SYUMOKUKUBUN == ((CoreGadgets.CodeMap.GenericCodeValue)CoreGadgets.CodeMap.AthleticEventMap.GetValue("Mixed")).Code)
                {
                    info.KYOGIMEI = item.KYOGIMEI + " " + item.SUBMEI;
                    info.KYOGIMEI_E = item.KYOGIMEI_E + " " + item.SUBMEI_E;
                    info.SYUMOKUKUBUN = item.SUBSYUMOKUKUBUN;
                    info.KIROKUKUBUN = item.SUBKIROKUKUBUN;
                }
                else
                {
                    info.KYOGIMEI = item.KYOGIMEI;
                    info.KYOGIMEI_E = item.KYOGIMEI_E;
                    info.SYUMOKUKUBUN = item.SYUMOKUKUBUN;
                    info.KIROKUKUBUN = item.KIROKUKUBUN;
                }
                m_SyukeikyogiInfoList.Add(info);
            }
        }

        /// <summary>
        /// Reads the meet row for ValueTAIKAINO and throws when none exists. Otherwise it sets the
        /// referee text for the given code, the record text from the first item, and a second
        /// referee text for the Mixed code. The first out value is always returned as an empty
        /// string.
        /// </summary>
        protected void SQL_KYOGIKAI(int intParamShumokuKB, out string strParamTaikaiShousai, out string strParamShinpanChou, out string strParamKirokuShunin, out string strParamShinpanChou_Konsei)
        {
            SQL_SELa902Parameters param = new SQL_SELa902Parameters();

            param.TAIKAINO = ValueTAIKAINO;

            var data = PrintForTimeraceTotal.ExecuteSQL_SELa902(param);

            if (data.Items.GetLength(0) <= 0)
            {
                throw new Exception("大会情報の取得に失敗しました。\n大会NO:" + ValueTAIKAINO.ToString()) { Source = "MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal.C130103EXECUTE.SQL_TAIKAI(      int SyumokuKbn, out string TaikaiSyosai, out string SinpanCyo, out string KirokuSyunin, out string SinpanCyo2)"};
            }
            else
            {
                strParamTaikaiShousai = string.Empty;
                strParamShinpanChou = XmlCov.Sinpan(intParamShumokuKB, data.ResultSet.Tables[0].Rows[0]);
                strParamKirokuShunin = data.Items[0].KIROKU_SYUNIN;
                AthleticEvents ae = new AthleticEvents();
                // The Mixed code is taken from a fresh AthleticEvents instance, so this value is
                // filled whether or not the current total is mixed; the header prints it only when
                // the mixed flag is set.
                strParamShinpanChou_Konsei = XmlCov.Sinpan(ae.GetCode("Mixed"), data.ResultSet.Tables[0].Rows[0]);
            }
        }

        /// <summary>
        /// Queries the record data for one event and lets CommonSQL.RekidaiList format it into
        /// printable lines. The list created first is replaced through RekidaiList's out parameter,
        /// and its boolean return is handed back; the page header adds the lines to its row count
        /// only when that boolean is true.
        /// </summary>
        protected bool SQL_REKIDAI(int intParamKyogiNo, int intParamSubNo, int intParamShumokuKB, int intParamKirokuKB, out List<string> lstParamRekidaiKirokuInf)
        {
            lstParamRekidaiKirokuInf = new List<string>();

            SQL_SELa903Parameters param = new SQL_SELa903Parameters();

            param.TAIKAINO = ValueTAIKAINO;
            param.KYOGINO = intParamKyogiNo;
            param.SABUNO = intParamSubNo;

            var data = PrintForTimeraceTotal.ExecuteSQL_SELa903(param);

            CommonSQL cs = new CommonSQL();
            return cs.RekidaiList(intParamShumokuKB, intParamKirokuKB, data.ResultSet.Tables[0], out lstParamRekidaiKirokuInf);
        }

        /// <summary>
        /// Queries the round and schedule data for one event and returns CommonSQL.NetteiList's
        /// result. Callers ignore the boolean and use the list directly: the header prints every
        /// entry, and the event list prints only the last one.
        /// </summary>
        protected bool SQL_NETTEI(int intParamKyogiNo, int intParamSubNo, out List<string> lstParamRoundInf)
        {
            SQL_SELa904Parameters param = new SQL_SELa904Parameters();

            param.TAIKAINO = ValueTAIKAINO;
            param.KYOGINO = intParamKyogiNo;
            param.SUBNO = intParamSubNo;

            var data = PrintForTimeraceTotal.ExecuteSQL_SELa904(param);

            CommonSQL cs = new CommonSQL();
            return cs.NetteiList(data.ResultSet.Tables[0], out lstParamRoundInf);
        }
        #endregion	//SQL

    }
}
