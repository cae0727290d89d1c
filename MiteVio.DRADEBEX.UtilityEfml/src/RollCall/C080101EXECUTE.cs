/*
 * Creates the 080101 competitor start list workbook for one heat. Execute sorts the competitors,
 * writes the header and a heat caption taken from the first competitor row, and lets OutputKumi
 * add its block. It then writes the column headings and one row per lane or per competitor through
 * OutputRow. OutputRow collects each BIKO comment into m_HanreiCommnetList, which Execute reads
 * afterwards to build the legend footer, so every row must be written before the legend step. The
 * print area, sheet name and EndJob follow, and the workbook is disposed in every case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ResultSort = MiteVio.DRADEBEX.UtilityEfml.Common.ResultSort;
using Xml = MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using ExcelEx = MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass;
using ExcelWriteFormat = MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.RollCall
{

    /// <summary>
    /// 080101
    /// 競技者スタートリスト
    /// </summary>
    internal class C080101EXECUTE : BaseExecute
    {
        /// <summary>
        /// 結果を表示する最終列
        /// </summary>
        private const Int32 COLUMN_END_INDEX = 16;

        /// <summary>
        /// ファイル作成
        /// </summary>
        internal void Execute()
        {
            Boolean blnUseDefaultData = false;
            Boolean blnRecordsRemained = false;
            Boolean blnRoundByYosen = false;
            Int32 intResultPrintTopRowIndex = 0;
            Int32 intRoundCodeByYosen = 0;

            Int32 intSyumokuKbn_Kyogisya = Int32.MinValue;
            Int32 intKirokuKbn_Kyogisya = Int32.MinValue;
            Decimal dmlTukaKiroku = 0;
            Int32 intLaneOfRecord = 0;
            Int32 intStartLane = 0;
            Int32 intLaneCount = 0;
            Int32 intIndex = Int32.MinValue;
            Int32 intRowIndex = Int32.MinValue;
            String strKumiMei = String.Empty;
            String strKiroku = String.Empty;
            String strHanteiMeiShoryaku = String.Empty;

            DataRow stcDR_Kyogisya_First = null;
            DataRow stcDR_Kyogisya = null;
            DataView stcDV_Kyogisya = null;
            ResultSort objResultSort = null;
            Xml.RecordingUnits stcKirokuDisp = null;
            ExcelWriteFormat objExcelWriteFormat = null;

            // Both helpers are created on each run and used by OutputRow and the lane logic. They
            // are set back to null only after a successful run.
            mAttendance = new Xml.Attendance();
            mAthleticEvents = new Xml.AthleticEvents();

            // The Excel object is created before the try block, so the finally block can dispose
            // it on success and on failure alike.
            ExcelEx mExcelFile = new ExcelEx(ValueOutputFlg, GetTempletePath(@"\RollCall\080101競技者スタートリスト.xls"),
                                      GetOutPath(@"\RollCall\080101競技者スタートリスト.xls"));
            try
            {
                mExcelFile.Open();

                // 競技者ソート
                objResultSort = new ResultSort(this.ValueSortID);
                stcDV_Kyogisya = objResultSort.RollCallKyogisya(this.ValueDataSet.Tables[0]);

                objExcelWriteFormat = new ExcelWriteFormat();
                objExcelWriteFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;    // 結果欄のみ使用する

                // The combined-event flag is reset first and recomputed only when ValueSubNo is
                // nonzero. It later chooses the heading of column 13.
                m_KonseiLastSyumokuFLG = false;
                if (this.ValueSubNo != 0)
                {
                    this.GetKonseiLastSyumoku();
                }
                intIndex = Output_Header3(COLUMN_END_INDEX, mExcelFile);
                // The row returned by the header is kept as the anchor for the print area at the
                // end.
                intResultPrintTopRowIndex = intIndex;   
                if (0 < stcDV_Kyogisya.Count)
                {
                    // The heat caption uses only the first sorted row. Its KUMISUU, TYAKUDORI and
                    // PLUS values and its formatted TUKAKIROKU feed RoundTitle, together with the
                    // last-round check.
                    stcDR_Kyogisya_First = stcDV_Kyogisya[0].Row;
                    intSyumokuKbn_Kyogisya = MyParse.TO_Int(stcDR_Kyogisya_First["SYUMOKUKUBUN"]);
                    intKirokuKbn_Kyogisya = MyParse.TO_Int(stcDR_Kyogisya_First["KIROKUKUBUN"]);
                    strKumiMei = MyParse.TO_Char(stcDR_Kyogisya_First["ROUNDMEI"]);
                    intLaneCount = MyParse.TO_Int(stcDR_Kyogisya_First["KUMISUU"]);
                    intStartLane = MyParse.TO_Int(stcDR_Kyogisya_First["TYAKUDORI"]);
                    intLaneOfRecord = MyParse.TO_Int(stcDR_Kyogisya_First["PLUS"]);
                    dmlTukaKiroku = MyParse.TO_Decimal(stcDR_Kyogisya_First["TUKAKIROKU"]);

                    intIndex += 2;
                    // For the Mixed report type no caption is written, but the row height is still
                    // set.
                    if (mAthleticEvents.GetChyohyoTYPE(intSyumokuKbn_Kyogisya) != Common.Xml.AthleticEvents.ChyohyoTYPE.Mixed)
                    {
                        stcKirokuDisp = new Common.Xml.RecordingUnits();
                        // 記録表示
                        strKiroku = stcKirokuDisp.ConvertDisplay(intSyumokuKbn_Kyogisya, 
                                                                 intKirokuKbn_Kyogisya,
                                                                 dmlTukaKiroku);

                        // ヒート名
                        strHanteiMeiShoryaku = RoundTitle(strKumiMei, 
                                                          intLaneCount,
                                                          intStartLane,
                                                          intLaneOfRecord,
                                                          strKiroku, 
                                                          XmlCov.LastRoundCheck(ValueRoundNO));
                        mExcelFile.Write(intIndex, 1, strHanteiMeiShoryaku, 12, true);
                    }
                    mExcelFile.SetRowHeight(intIndex, 1, 15, objExcelWriteFormat);
                }
                intIndex += 2;
                // OutputKumi takes the row by ref, and the column headings are written at the row
                // it leaves behind.
                OutputKumi(ref intIndex, mExcelFile);

                #region 決勝/予選
                intRoundCodeByYosen = XmlCov.RoundCodeByFirstYosen;
                //  決勝JYUNIへ出力
                if (this.ValueRoundNO == intRoundCodeByYosen)
                {
                    blnRoundByYosen = true;
                }
                #endregion 決勝/予選

                mExcelFile.SetRowHeight(intIndex, 1, 15, objExcelWriteFormat);
                mExcelFile.Write4(intIndex, 1, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignCenter);
                mExcelFile.Write4(intIndex, 3, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignCenter);
                mExcelFile.Write4(intIndex, 5, "氏名", Excel.XlHAlign.xlHAlignLeft);
                mExcelFile.Write4(intIndex, 7, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
                if (base.IniCov.Visible_Syozokuchi)
                {
                    mExcelFile.Write4(intIndex, 9, "所属地", Excel.XlHAlign.xlHAlignLeft);
                }
                if (base.IniCov.Visible_Syozoku)
                {
                    mExcelFile.Write4(intIndex, 11, "所属", Excel.XlHAlign.xlHAlignLeft);
                }
                // Column 13 is headed 総合得点 for the last event of a combined event; otherwise it
                // gets the previous-record title for this round.
                if (m_KonseiLastSyumokuFLG == true)
                {
                    mExcelFile.Write4(intIndex, 13, "総合得点", Excel.XlHAlign.xlHAlignRight);
                }
                else
                {
                    mExcelFile.Write4(intIndex, 13, XmlCov.BeforeKirokuTitle(this.ValueRoundNO), Excel.XlHAlign.xlHAlignRight);
                }
                mExcelFile.Write4(intIndex, 15, "確認", Excel.XlHAlign.xlHAlignCenter);
                mExcelFile.Write4(intIndex, COLUMN_END_INDEX, "備考", Excel.XlHAlign.xlHAlignCenter);
                mExcelFile.Line(intIndex, 1, intIndex, COLUMN_END_INDEX);

                intIndex += 1;
                // エントリーリスト作成
                blnUseDefaultData = false;
                // Blank lined rows are drawn when there are no competitors, or when the first
                // sorted row has no lane (LANE of 0 or less).
                if (stcDV_Kyogisya.Count <= 0)
                {
                    blnUseDefaultData = true;
                }
                else if (MyParse.TO_Int(stcDV_Kyogisya[0]["LANE"]) <= 0)   // レーンが空白の場合もあらかじめ作成する
                {
                    blnUseDefaultData = true;
                }
                if (blnUseDefaultData == true)
                {
                    for (Int32 i = 1; i <= XmlCov.KoteiRow; i++)
                    {
                        // Each placeholder row gets a rule from column 3 (16 - 13) to column 16,
                        // with XmlCov.KoteiRow rows in all.
                        mExcelFile.Line(intIndex, COLUMN_END_INDEX - 13, intIndex, COLUMN_END_INDEX);
                        intIndex += 1;
                    }
                }
                else
                {
                    // The round's start lane and lane count replace the values read from the first
                    // row, which were used only for the caption.
                    XmlCov.RoundChkLane(this.ValueRoundNO,
                                        out intStartLane,
                                        out intLaneCount);
                    switch (mAthleticEvents.GetLaneType(intSyumokuKbn_Kyogisya))
                    {
                        case Xml.AthleticEvents.LANETYPE.KOTEI:
                            // Rows whose lane is below the start lane are skipped. Matching then
                            // expects the remaining rows in ascending lane order, because a row is
                            // taken only when its lane equals the lane being printed.
                            intRowIndex = 0;
                            for (; intRowIndex < stcDV_Kyogisya.Count; intRowIndex++)
                            {
                                stcDR_Kyogisya = stcDV_Kyogisya[intRowIndex].Row;
                                intLaneOfRecord = MyParse.TO_Int(stcDR_Kyogisya["LANE"]);
                                if (intStartLane <= intLaneOfRecord)
                                {
                                    break;
                                }
                            }
                            // Example: start lane 1 with count 8 prints lanes 1 to 8. With rows in
                            // lanes 2 and 5, those two lanes go through OutputRow and the others
                            // show only the lane number.
                            for (Int32 i = intStartLane; i < intLaneCount + intStartLane; i++)
                            {
                                blnRecordsRemained = true;

                                if (intRowIndex < stcDV_Kyogisya.Count)
                                {
                                    stcDR_Kyogisya = stcDV_Kyogisya[intRowIndex].Row;
                                    intLaneOfRecord = MyParse.TO_Int(stcDR_Kyogisya["LANE"]);
                                    if (intLaneOfRecord == i)
                                    {
                                        OutputRow(intSyumokuKbn_Kyogisya, intKirokuKbn_Kyogisya, intIndex, stcDR_Kyogisya, blnRoundByYosen, mExcelFile);
                                        blnRecordsRemained = false;
                                        intRowIndex++;
                                    }
                                }
                                if (blnRecordsRemained == true)
                                {
                                    objExcelWriteFormat = new ExcelWriteFormat();
                                    mExcelFile.SetRowHeight(intIndex, 1, 15, objExcelWriteFormat);
                                    mExcelFile.Write(intIndex, 1, i.ToString());
                                }

                                intIndex += 1;
                            }
                            break;

                        case Xml.AthleticEvents.LANETYPE.HENDOU:
                            // Variable-lane events print every competitor in sorted order, with no
                            // empty lane slots.
                            for (Int32 i = 0; i < stcDV_Kyogisya.Count; i++)
                            {
                                stcDR_Kyogisya = stcDV_Kyogisya[i].Row;

                                OutputRow(intSyumokuKbn_Kyogisya, intKirokuKbn_Kyogisya, intIndex, stcDR_Kyogisya, blnRoundByYosen, mExcelFile);
                                intIndex += 1;
                            }
                            break;

                        // Any other lane type writes no competitor rows.
                        default:
                            break;
                    }
                }
                string strHanreiComment = string.Empty;
                // Legends follow the order of ValueBikoSortStr and appear only for comments that
                // OutputRow actually recorded. The first legend carries the "&07凡例" prefix, and
                // later ones are appended after a full-width space.
                string[] bikoSortArr = this.ValueBikoSortStr.Split(',');
                foreach(string tempColName in bikoSortArr)
                {
                    if(tempColName.Equals(CS_YELLOW_CARD_COMMENT_DISP) && m_HanreiCommnetList.Contains(tempColName))
                    {
                        if (string.IsNullOrEmpty(strHanreiComment))
                        {
                            strHanreiComment = "&07凡例　(YC)：警告累積1回";
                        }
                        else
                        {
                            strHanreiComment += "　(YC)：警告累積1回";
                        }
                    }
                    if (tempColName.Equals(CS_LANE_SHINGGAI_COMMENT_DISP) && m_HanreiCommnetList.Contains(tempColName))
                    {
                        if (string.IsNullOrEmpty(strHanreiComment))
                        {
                            strHanreiComment = "&07凡例　(L)：以前のラウンドでレーン侵害1回目";
                        }
                        else
                        {
                            strHanreiComment += "　(L)：以前のラウンドでレーン侵害1回目";
                        }
                    }
                }

                if (!string.IsNullOrEmpty(strHanreiComment))
                {
                    mExcelFile.PageLeftFooder(strHanreiComment);
                }
                // Stepping back leaves the last row written, which becomes the bottom of the print
                // area.
                intIndex -= 1;
                // The other two row arguments are taken from the header's returned row plus 5 and
                // plus 2.
                mExcelFile.SetPrintArea(1, intResultPrintTopRowIndex + 5, intResultPrintTopRowIndex + 2, 1, intIndex, COLUMN_END_INDEX);
                mExcelFile.SetSheetMei("{0}", m_KumiMeiForSheetMei);
                mExcelFile.EndJob(base.ValueCyohyoID, base.ValueTAIKAINO, base.ValueKYOGINO, base.ValueSubNo, base.ValueRoundNO, base.ValueKumiNo);

                mAttendance = null;
                mAthleticEvents = null;
            }
            finally
            {
                // Disposal runs after a successful EndJob as well as after a failure.
                mExcelFile.Dispose();
                mExcelFile = null;
            }
        }

        /// <summary>
        /// デ－タ行転送
        /// </summary>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <param name="KirokuKbn">記録区分</param>
        /// <param name="ExcelRow">Excel行IN</param>
        /// <param name="MainRow">Main行IN</param>
        /// <param name="RoundByYosen">決勝
        ///                                予選フラグ</param>
        /// <param name="ExcelFile">コモエグゼＸＬIN</param>
        protected void OutputRow(Int32 SyumokuKbn, Int32 KirokuKbn, Int32 ExcelRow, DataRow MainRow, Boolean RoundByYosen, ExcelEx ExcelFile)
        {
            try
            {
                // A new ExcelWriteFormat is created for each row instead of reusing the one
                // Execute set up with centred vertical alignment.
                ExcelWriteFormat objExcelWriteFormat = new ExcelWriteFormat();
                ExcelFile.SetRowHeight(ExcelRow, 1, 15, objExcelWriteFormat);
                ExcelFile.Write2(ExcelRow, 1, MyParse.TO_Char(MainRow["LANE"]),objExcelWriteFormat);
                // The number cell combines NUMBER1 and NUMBER2 through Write_KyogisyaNumber.
                ExcelFile.Write2(ExcelRow, 3,
                    this.Write_KyogisyaNumber(MyParse.TO_Char(MainRow["NUMBER1"]), MyParse.TO_Int(MainRow["NUMBER2"])),
                    objExcelWriteFormat);               
                ExcelFile.Write2(ExcelRow, 5, IniCov.Write_Shimei(MyParse.TO_Char(MainRow["KYOGISYAMEI"]), MyParse.TO_Char(MainRow["GAKUNEN"]), MyParse.TO_Char(MainRow["SEINEN"])),
                                objExcelWriteFormat);
                ExcelFile.TextFit(ExcelRow, 5);
                ExcelFile.Write2(ExcelRow, 7, MyParse.TO_Char(MainRow["KYOGISYAKANA"]), objExcelWriteFormat);
                ExcelFile.TextFit(ExcelRow, 7);
                if (base.IniCov.Visible_Syozokuchi)
                {
                    ExcelFile.Write2(ExcelRow, 9, MyParse.TO_Char(MainRow["SYOZOKUTIMEI"]), objExcelWriteFormat);
                    ExcelFile.TextFit(ExcelRow, 9);
                }
                if (base.IniCov.Visible_Syozoku)
                {
                    String strSyozoku = MyParse.TO_Char(MainRow["SYOZOKUMEI"]);
                    // When the kana option is on and SYOZOKUKANA is present, the kana is appended
                    // in parentheses, so "A" and "B" give "A(B)". An empty kana adds nothing.
                    if (base.IniCov.Visible_SyozokuKana)
                    {
                        String strSyozokuKana = String.Empty;
                        if (!MyParse.TO_Char(MainRow["SYOZOKUKANA"]).Equals(String.Empty))
                        {
                            strSyozokuKana = String.Format("({0})", MyParse.TO_Char(MainRow["SYOZOKUKANA"]));
                        }
                        strSyozoku += strSyozokuKana;
                    }
                    ExcelFile.Write2(ExcelRow, 11, strSyozoku, objExcelWriteFormat);
                    ExcelFile.TextFit(ExcelRow, 11);
                }
                // Column 13 shows KirokuDisplay's result for this competitor and lane. It uses the
                // preliminary-round flag and the event and record classes that Execute took from
                // the first sorted row.
                ExcelFile.Write2(ExcelRow, 13, this.KirokuDisplay(MyParse.TO_Int(MainRow["KYOGISYANO"]),
                                                    MyParse.TO_Int(MainRow["LANE"]),
                                                    RoundByYosen,
                                                    SyumokuKbn,
                                                    KirokuKbn), objExcelWriteFormat);
                ExcelFile.TextFit(ExcelRow, 13);
                // The attendance title is looked up from the SYUKKETU code through mAttendance, so
                // Execute must have created it before OutputRow runs.
                ExcelFile.Write2(ExcelRow, 15, mAttendance.TitleSelect(MyParse.TO_Int(MainRow["SYUKKETU"])),objExcelWriteFormat);
                String strComment = MyParse.TO_Char(MainRow["BIKO"]);
                if (!String.IsNullOrEmpty(strComment))
                {
                    // Each distinct comma-separated token is recorded once for the legend, while
                    // the full BIKO text is written unchanged to column 16. A row with an empty
                    // BIKO writes nothing there.
                    String[] commentArr = strComment.Split(',');
                    foreach(String tempComment in commentArr)
                    {
                        if (!this.m_HanreiCommnetList.Contains(tempComment))
                        {
                            this.m_HanreiCommnetList.Add(tempComment);
                        }
                    }
                    ExcelFile.Write4(ExcelRow, COLUMN_END_INDEX, strComment, Excel.XlHAlign.xlHAlignCenter);
                    ExcelFile.TextFit(ExcelRow, COLUMN_END_INDEX);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 凡例に表示するコメントのリスト
        /// </summary>
        List<String> m_HanreiCommnetList = new List<String>();
    }
}
