/*
 * Builds an Excel result list for one group of a jump event from a template. Execute opens the
 * workbook, writes the inherited header and then the ranked athlete rows, and finishes with the
 * print area, page breaks, footer and EndJob. The body draws on two tables: ValueDataSet.Tables[0]
 * holds one row per athlete and is sorted by ResultSort, and Tables[1] holds attempt rows, which
 * are filtered by LANE for each athlete. Each athlete takes two sheet rows: the upper row carries
 * kana, attempt marks, order numbers and the best mark, and the lower row carries rank, lane,
 * number, name, affiliation, wind and comment. CyohyoLayoutSelect sets mCyohyoLayoutORD from a
 * profile value, and SetColumnHidden reads that flag to decide how the ORD columns and the spare
 * column 18 are switched.
 */
using System;
using System.Data;
using System.Linq;
using Microsoft.VisualBasic;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using Excel = Microsoft.Office.Interop.Excel;
using Xls = MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using Xml = MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// --------------------------------------------------
    /// <summary>
    /// リザルトリスト（跳躍長さ上位選出）出力クラス
    /// </summary>
    /// <returns></returns>
    /// <remarks></remarks>
    /// --------------------------------------------------
    internal class C090305EXECUTE:C090302EXECUTE
    {
        #region "定数宣言"
        /// <summary>
        /// 右端列
        /// </summary>
        /// <remarks></remarks>
        const int CS_RIGHT_END_CLM = 19;
        /// <summary>
        /// 2本目試技記録・試技順
        /// </summary>
        /// <remarks></remarks>
        const int CS_CLM_2SHIGI_SHIGIJUN = 7;
        /// <summary>
        /// 3本目試技記録・試技順
        /// </summary>
        /// <remarks></remarks>
        const int CS_CLM_3SHIGI_SHIGIJUN = 9;
        /// <summary>
        /// 4本目試技記録・試技順
        /// </summary>
        /// <remarks></remarks>
        const int CS_CLM_4SHIGI_SHIGIJUN = 11;
        /// <summary>
        /// 5本目試技記録・試技順
        /// </summary>
        const int CS_CLM_5SHIGI_SHIGIJUN = 13;
        /// <summary>
        /// 6本目試技記録・試技順
        /// </summary>
        /// <remarks></remarks>
        const int CS_CLM_6SHIGI_SHIGIJUN = 15;

        /// <summary>
        /// ORD空白列
        /// </summary>
        /// <remarks></remarks>
        const int CS_CLM_BLANK = 18;

        #endregion
        #region "メンバ変数"
        /// <summary>
        /// 帳票レイアウト（True:ORD, False：／）
        /// </summary>
        /// <remarks></remarks>
        bool mCyohyoLayoutORD;
        #endregion

        #region "Main Sub"

        /// --------------------------------------------------
        /// <summary>
        /// 出力処理
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        /// --------------------------------------------------
        internal void Execute()
        {
            // Declared outside the try so the catch block can dispose the workbook if any step
            // after construction throws.
            Xls.ExcelExClass exlExcelFile = null;
            try
            {
                // The .xls template is the default; the .xlsx file of the same name replaces it
                // when PrimaryGears.OfficeVersionXlsx is true.
                string strExcelTemplete = @"\ResultRegistration\090305リザルトリスト（跳躍長さ上位選出）.xls";
                if (CoreGadgets.PrimaryGears.OfficeVersionXlsx)
                {
                    strExcelTemplete = @"\ResultRegistration\090305リザルトリスト（跳躍長さ上位選出）.xlsx";
                }
                // Both the template path and the output path come from the one relative name
                // chosen above, so switching the extension affects both.
                exlExcelFile = new Xls.ExcelExClass(ValueOutputFlg, GetTempletePath(strExcelTemplete), GetOutPath(strExcelTemplete));

                int intRowIndex;
                int intExcelEndIndex;

                // The workbook must be opened before any write, border or column call below.
                exlExcelFile.Open();

                // Must run before SetColumnHidden, which reads the mCyohyoLayoutORD flag that this
                // call sets.
                CyohyoLayoutSelect();

                // Output_Header3 is inherited; it receives 19 as the right edge and returns the
                // header row index h that everything below is placed from.
                intRowIndex = Output_Header3(CS_RIGHT_END_CLM, exlExcelFile);
                SetColumnHidden(exlExcelFile);
                // The list starts one row below the header and returns the row just after the last
                // athlete's lower row.
                intExcelEndIndex = Output_MainList(intRowIndex + 1, exlExcelFile);

                //印刷範囲の設定
                intRowIndex = intRowIndex + 4;
                // With header row h, Output_MainList writes the round name at h+1, the group at
                // h+3 and the column titles at h+4, so intRowIndex now points at the title row
                // when at least one athlete exists. Subtracting 1 turns the returned next-free row
                // into the last row written. For example, titles at 10 and three athletes fill
                // rows 11 to 16, the list returns 17, and 16 is kept.
                intExcelEndIndex = intExcelEndIndex - 1;

                // The print area spans columns 1 to 19 down to the last written row; the title row
                // and the first athlete row are passed as the other row arguments.
                exlExcelFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, intExcelEndIndex, CS_RIGHT_END_CLM);
                // Page breaks are set over the athlete rows only, from the first one below the
                // titles to the last written row, using the event kind and ValueSubNo.
                exlExcelFile.SetPageBreakLine(mSyumokuKbn, ValueSubNo, intRowIndex + 1, intExcelEndIndex);
                exlExcelFile.PageLeftFooder("&09" + CommentCov.FooterText());
                // EndJob receives the report id and the competition, event, sub, round and group
                // numbers. The reference is cleared afterwards, so the catch block has nothing
                // left to dispose.
                exlExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO, ValueKumiNo);
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                // Only the failure path disposes the workbook; on success, EndJob is the last call
                // made on it.
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                }
                exlExcelFile = null;
                // After cleanup, the exception is passed on to the caller of Execute.
                throw ex;
            }
        }
        #endregion

        #region "出力処理"
        /// --------------------------------------------------
        /// <summary>
        /// 一覧出力処理
        /// </summary>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        /// --------------------------------------------------
        private int Output_MainList(int intParamExcelRowIndex, Xls.ExcelExClass exlParamExcelFile)
        {
            // Returns the row just below the last athlete pair, which Execute reduces by 1 for the
            // print-area end. With no athletes, no round or group lines are written, and the
            // titles land directly on the starting row.
            try
            {
                //ヘッダ用
                Xls.ExcelWriteFormat excelWriteHeader = new Xls.ExcelWriteFormat();
                excelWriteHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                Xls.ExcelWriteFormat excelWriteHeader2 = new Xls.ExcelWriteFormat();
                excelWriteHeader2.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                excelWriteHeader2.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

                //氏名、所属用
                Xls.ExcelWriteFormat excelWriteName = new Xls.ExcelWriteFormat();
                excelWriteName.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                //通常のデータ用
                Xls.ExcelWriteFormat excelSetSrc = new Xls.ExcelWriteFormat();
                excelSetSrc.SetFontSize = 8;

                //通常のタグ用
                Xls.ExcelWriteFormat excelSetTug = new Xls.ExcelWriteFormat();
                excelSetTug.SetFontSize = 7;

                // The sort is driven by ValueSortID; JyuniAfterSort also receives the event kind
                // and ValueSortFlg.
                ResultSort cls_ResultSort = new ResultSort(ValueSortID);

                DataView Drow_Jyuni = cls_ResultSort.JyuniAfterSort(mSyumokuKbn, ValueDataSet.Tables[0], ValueSortFlg);
                // The attempt table is held as a view so its RowFilter can be replaced for each
                // athlete in the loop below.
                DataView Drow_Sigi = cls_ResultSort.SigiViewCov(ValueDataSet.Tables[1]);
                DataRow drResultRow;
                DataRow drSigiRow;

                int intKumiNo;

                // The round name and group number are read from the first sorted row only. The
                // sheet name is set from m_KumiMeiForSheetMei right after OutputKumi runs.
                if (0 < Drow_Jyuni.Count)
                {
                    drResultRow = Drow_Jyuni[0].Row;

                    OutputRound(MyParse.TO_Char(drResultRow["ROUNDMEI"]), intParamExcelRowIndex, 1, exlParamExcelFile);
                    // The round name takes two rows and the group takes one, so the titles end up
                    // three rows below the starting row.
                    intParamExcelRowIndex = intParamExcelRowIndex + 2;

                    intKumiNo = MyParse.TO_Int(drResultRow["KUMINO"]);
                    OutputKumi(intKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);

                    exlParamExcelFile.SetSheetMei("{0}", new String[] { m_KumiMeiForSheetMei });

                    intParamExcelRowIndex = intParamExcelRowIndex + 1;
                }

                // Top borders on the title row skip the ORD columns 7, 9, 11, 13 and 15, while
                // columns 1 to 6, the attempt columns 8 to 14 and columns 16 to 19 get one.
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 6, Xls.ExcelBaseClass.MyLinePosition.Top);
                exlParamExcelFile.Line(intParamExcelRowIndex, 8, intParamExcelRowIndex, 8, Xls.ExcelBaseClass.MyLinePosition.Top);
                exlParamExcelFile.Line(intParamExcelRowIndex, 10, intParamExcelRowIndex, 10, Xls.ExcelBaseClass.MyLinePosition.Top);
                exlParamExcelFile.Line(intParamExcelRowIndex, 12, intParamExcelRowIndex, 12, Xls.ExcelBaseClass.MyLinePosition.Top);
                exlParamExcelFile.Line(intParamExcelRowIndex, 14, intParamExcelRowIndex, 14, Xls.ExcelBaseClass.MyLinePosition.Top);
                exlParamExcelFile.Line(intParamExcelRowIndex, 16, intParamExcelRowIndex, CS_RIGHT_END_CLM, Xls.ExcelBaseClass.MyLinePosition.Top);

                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 1, Xls.ExcelBaseClass.MyLinePosition.Left);
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, CS_RIGHT_END_CLM, Xls.ExcelBaseClass.MyLinePosition.Right);
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, CS_RIGHT_END_CLM, Xls.ExcelBaseClass.MyLinePosition.Vertical);
                // The body frame covers two rows per athlete; with titles at row 10 and three
                // athletes, it spans rows 11 to 16.
                exlParamExcelFile.Line(intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 1 + 2 * Drow_Jyuni.Count - 1, CS_RIGHT_END_CLM, Xls.ExcelBaseClass.MyLinePosition.FreamAndVertical);

                // SetColumnTitle increments only its own copy of the index, so this increment is
                // what moves past the title row.
                SetColumnTitle(intParamExcelRowIndex, exlParamExcelFile);
                intParamExcelRowIndex++;

                int intLane;
                bool blnTrRecord;
                decimal decSigiKiroku;
                string strSigiKiroku;
                int intSigiKB;
                int intKirokuKB;

                Xml.RecordingUnits cls_RecordingUnits = new Xml.RecordingUnits();

                //各選手ごと
                for (int intJyuniCounter = 0; intJyuniCounter < Drow_Jyuni.Count; intJyuniCounter++)
                {
                    drResultRow = Drow_Jyuni[intJyuniCounter].Row;

                    // The lane number is printed under the 試順 title and also serves as the key for
                    // this athlete's attempt rows.
                    intLane = MyParse.TO_Int(drResultRow["LANE"]);

                    // JyuniDisplayCov also sets blnTrRecord, which decides whether attempts are
                    // printed and is passed to the comment conversion.
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(drResultRow["JYUNI"]), out blnTrRecord), excelSetSrc);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, intLane.ToString(), excelSetSrc);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 3, MyParse.TO_Char(drResultRow["NUMBER"]), excelSetSrc);

                    #region "氏名"
                    // Kana goes on the upper row only when the profile value is exactly "1". The
                    // name built by Write_Shimei from KYOGISYAMEI, GAKUNEN and SEINEN always goes
                    // on the lower row.
                    if (PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1"))
                    {
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 4, MyParse.TO_Char(drResultRow["KYOGISYAKANA"]), excelSetTug);
                    }
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 4, IniCov.Write_Shimei(MyParse.TO_Char(drResultRow["KYOGISYAMEI"]), MyParse.TO_Char(drResultRow["GAKUNEN"]), MyParse.TO_Char(drResultRow["SEINEN"])), excelSetSrc);
                    #endregion

                    #region "所属"
                    // The SYOZOKUTIMEI field goes on the upper row and the affiliation name on the
                    // lower row, each behind its own visibility switch.
                    if (IniCov.Visible_Syozokuchi)
                    {
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 5, MyParse.TO_Char(drResultRow["SYOZOKUTIMEI"]), excelSetTug);
                    }
                    if (IniCov.Visible_Syozoku)
                    {
                        string strSyozokuMei = MyParse.TO_Char(drResultRow["SYOZOKUMEI"]);
                        // With kana display on, column 5 is widened to 18 for every athlete, even
                        // when the kana is empty. A nonempty kana is appended in parentheses, so
                        // name A with kana B prints as A(B).
                        if (IniCov.Visible_SyozokuKana)
                        {
                            string strSyozokuKana = MyParse.TO_Char(drResultRow["SYOZOKUKANA"]);
                            if (!strSyozokuKana.Equals(string.Empty))
                            {
                                strSyozokuKana = MyParse.TO_Char(drResultRow["SYOZOKUKANA"]);
                                strSyozokuMei = string.Format("{0}({1})", strSyozokuMei, strSyozokuKana);
                            }
                            exlParamExcelFile.ColumnWidthChange(5, 18);
                        }
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, strSyozokuMei, excelSetSrc);
                    }
                    #endregion

                    intSigiKB = MyParse.TO_Int(drResultRow["SYUMOKUKUBUN"]);
                    intKirokuKB = MyParse.TO_Int(drResultRow["KIROKUKUBUN"]);

                    #region "試技記録"
                    // Attempts are printed only for athletes whose rank conversion set
                    // blnTrRecord.
                    if (blnTrRecord)
                    {
                        // The one view is refiltered per athlete. The k-th matching attempt row,
                        // counted from 0 in the view's order, writes its mark in column 6+2k and
                        // an order number in column 7+2k, so the first attempt uses columns 6 and
                        // 7 and the sixth uses 16 and 17.
                        Drow_Sigi.RowFilter = ("LANE = " + intLane);

                        for (int sigiCounter = 0; sigiCounter < Drow_Sigi.Count; sigiCounter++)
                        {
                            drSigiRow = Drow_Sigi[sigiCounter].Row;
                            decSigiKiroku = MyParse.TO_Decimal(drSigiRow["SIGIKIROKU"]);

                            //試技記録印刷
                            OutputSigi(intSigiKB, intKirokuKB, cls_RecordingUnits, drSigiRow, intParamExcelRowIndex, 6 + sigiCounter * 2, exlParamExcelFile);

                            // For the sixth attempt, column 17 matches no case in
                            // OutputTopSensyutuSigiJyn, so no order is written there; column 17
                            // then receives the best mark below.
                            OutputTopSensyutuSigiJyn(drResultRow, intParamExcelRowIndex, 7 + sigiCounter * 2, exlParamExcelFile);
                        }
                    }
                    #endregion

                    #region "記録"
                    // The best mark is converted with the same unit object and the athlete's event
                    // and record kinds; it goes on the upper row of column 17, with wind on the
                    // lower row.
                    decSigiKiroku = MyParse.TO_Decimal(drResultRow["KIROKU"]);
                    strSigiKiroku = cls_RecordingUnits.ConvertDisplay(intSigiKB, intKirokuKB, decSigiKiroku);

                    exlParamExcelFile.Write2(intParamExcelRowIndex, 17, strSigiKiroku, excelSetSrc);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 17, MyParse.TO_Char(drResultRow["KAZE"]), excelSetSrc);
                    #endregion

                    // The abbreviation flag passed to CovRyaku is always true here; the converted
                    // comment goes in column 19 on the lower row and is then fitted to the cell.
                    bool mblnRyaku = true;
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, CS_RIGHT_END_CLM, CommentCov.CovRyaku(MyParse.TO_Char(drResultRow["COMMENT"]), blnTrRecord, mblnRyaku), excelSetSrc);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, CS_RIGHT_END_CLM);
                    // Draws a line under each athlete's lower row, across columns 1 to 19.
                    exlParamExcelFile.Line(intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 1, CS_RIGHT_END_CLM);

                    // Moves past both rows of this athlete, so after the loop the index is the
                    // first unused row.
                    intParamExcelRowIndex = intParamExcelRowIndex + 2;
                }

                return intParamExcelRowIndex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region "ユーティリティ・メソッド"
        /// --------------------------------------------------
        /// <summary>
        /// 項目タイトル設定
        /// </summary>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        /// --------------------------------------------------
        private void SetColumnTitle(int intParamExcelRowIndex, Xls.ExcelExClass exlParamExcelFile)
        {
            // Writes all titles on one row and sets its height to 21; column 18 gets no title. The
            // ORD titles at 7 and 9 use literals, while those at 11, 13 and 15 use the constants
            // with the same values, so changing a constant moves only some titles. The increment
            // at the end affects only the local copy.
            try
            {
                //ヘッダ用
                Xls.ExcelWriteFormat excelWriteHeader = new Xls.ExcelWriteFormat();
                excelWriteHeader.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                Xls.ExcelWriteFormat excelWriteHeader2 = new Xls.ExcelWriteFormat();
                excelWriteHeader2.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                excelWriteHeader2.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

                //氏名用
                Xls.ExcelWriteFormat excelWriteName = new Xls.ExcelWriteFormat();
                excelWriteName.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", excelWriteHeader);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", excelWriteHeader);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", excelWriteHeader);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "氏名", excelWriteName);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "所属", excelWriteName);

                exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", excelWriteHeader);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 7, "ORD", excelWriteHeader2);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 8, "2回目", excelWriteHeader);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 9, "ORD", excelWriteHeader2);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "3回目", excelWriteHeader);
                exlParamExcelFile.Write2(intParamExcelRowIndex, CS_CLM_4SHIGI_SHIGIJUN, "ORD", excelWriteHeader2);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "4回目", excelWriteHeader);
                exlParamExcelFile.Write2(intParamExcelRowIndex, CS_CLM_5SHIGI_SHIGIJUN, "ORD", excelWriteHeader2);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 14, "5回目", excelWriteHeader);
                exlParamExcelFile.Write2(intParamExcelRowIndex, CS_CLM_6SHIGI_SHIGIJUN, "ORD", excelWriteHeader2);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 16, "6回目", excelWriteHeader);

                exlParamExcelFile.Write2(intParamExcelRowIndex, 17, "記録", excelWriteHeader);
                exlParamExcelFile.Write2(intParamExcelRowIndex, CS_RIGHT_END_CLM, "ｺﾒﾝﾄ", excelWriteHeader);
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, CS_RIGHT_END_CLM);

                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, excelWriteHeader);
                intParamExcelRowIndex++;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// --------------------------------------------------
        /// <summary>
        /// 列の表示設定
        /// </summary>
        /// <param name="exlParamExcelFile"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        /// --------------------------------------------------
        private void SetColumnHidden(Xls.ExcelExClass exlParamExcelFile)
        {
            // Every column this method touches is first called with false, and true is then passed
            // only for the columns chosen below, so the outcome is decided by this call alone.
            try
            {
                //2本目
                exlParamExcelFile.Hidden(false, false, CS_CLM_2SHIGI_SHIGIJUN);
                //3本目
                exlParamExcelFile.Hidden(false, false, CS_CLM_3SHIGI_SHIGIJUN);
                //4本目
                exlParamExcelFile.Hidden(false, false, CS_CLM_4SHIGI_SHIGIJUN);
                //5本目
                exlParamExcelFile.Hidden(false, false, CS_CLM_5SHIGI_SHIGIJUN);
                //6本目
                exlParamExcelFile.Hidden(false, false, CS_CLM_6SHIGI_SHIGIJUN);
                //ブランク
                exlParamExcelFile.Hidden(false, false, CS_CLM_BLANK);

                // In the ORD layout, each entry of ValueTopSensyutuShigiList from 0 to 4 selects
                // ORD column 7, 9, 11, 13 or 15; for example, the list {1, 3} selects 9 and 13.
                // Other values are counted but select no column.
                if (mCyohyoLayoutORD)
                {
                    if (0 < ValueTopSensyutuShigiList.Count)
                    {
                        int intCnt = 0;
                        foreach (int intTmpShigiCount0Org in ValueTopSensyutuShigiList)
                        {
                            int intTmpShigiCountOrg = intTmpShigiCount0Org;
                            bool visible = true;
                            switch (intTmpShigiCountOrg)
                            {
                                case 0:
                                    exlParamExcelFile.Hidden(visible, false, CS_CLM_2SHIGI_SHIGIJUN);
                                    break;
                                case 1:
                                    exlParamExcelFile.Hidden(visible, false, CS_CLM_3SHIGI_SHIGIJUN);
                                    break;
                                case 2:
                                    exlParamExcelFile.Hidden(visible, false, CS_CLM_4SHIGI_SHIGIJUN);
                                    break;
                                case 3:
                                    exlParamExcelFile.Hidden(visible, false, CS_CLM_5SHIGI_SHIGIJUN);
                                    break;
                                case 4:
                                    exlParamExcelFile.Hidden(visible, false, CS_CLM_6SHIGI_SHIGIJUN);
                                    break;
                            }
                            intCnt++;
                        }
                        // Because an empty list never reaches here, column 18 gets true only when
                        // the list has exactly one entry: with {2} it gets true, and with {1, 3}
                        // it stays false.
                        if (intCnt < 2)
                        {
                            //空欄
                            exlParamExcelFile.Hidden(true, false, CS_CLM_BLANK);
                        }
                    }
                }
                else
                {
                    //空欄
                    exlParamExcelFile.Hidden(true, false, CS_CLM_BLANK);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// --------------------------------------------------
        /// <summary>
        /// 試技記録印刷
        /// </summary>
        /// <param name="intParamShumokuKB"></param>
        /// <param name="intParamKirokuKB"></param>
        /// <param name="rduParamRecordingUnits"></param>
        /// <param name="dtrParamShigiRow"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <remarks></remarks>
        private void OutputSigi(int intParamShumokuKB, int intParamKirokuKB, Xml.RecordingUnits rduParamRecordingUnits, DataRow dtrParamShigiRow, int intParamRowIndex, int intParamColumnIndex, Xls.ExcelExClass exlParamExcelFile)
        {
            // Writes the converted mark at the given row and the SIGIKAZE wind one row below, in
            // the same column, but only when the inherited Output_Sigi returns true for the raw
            // mark; otherwise this method writes nothing.
            Xls.ExcelWriteFormat excelSetSrc = new Xls.ExcelWriteFormat();
            excelSetSrc.SetFontSize = 8;

            decimal decSigiKiroku = MyParse.TO_Decimal(dtrParamShigiRow["SIGIKIROKU"]);

            if (Output_Sigi(decSigiKiroku, intParamRowIndex, intParamColumnIndex, exlParamExcelFile))
            {
                string strSigiKiroku = rduParamRecordingUnits.ConvertDisplay(intParamShumokuKB, intParamKirokuKB, decSigiKiroku);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strSigiKiroku, excelSetSrc);
                exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex, MyParse.TO_Char(dtrParamShigiRow["SIGIKAZE"]), excelSetSrc);
            }
        }

        /// --------------------------------------------------
        /// <summary>
        /// 上位選出の試技順印刷
        /// </summary>
        /// <param name="drParamResultRow"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <remarks></remarks>
        private void OutputTopSensyutuSigiJyn(DataRow drParamResultRow, int intParamRowIndex, int intParamColumnIndex, Xls.ExcelExClass exlParamExcelFile)
        {
            // Maps an ORD column to the order field of the following attempt, from 7 to
            // 2SHIGI_SHIGIJUN up to 15 to 6SHIGI_SHIGIJUN. Any other column leaves the order at 0.
            Xls.ExcelWriteFormat excelSetSrc = new Xls.ExcelWriteFormat();
            excelSetSrc.SetFontSize = 8;

            int intSingijun = 0;

            switch (intParamColumnIndex)
            {
                case CS_CLM_2SHIGI_SHIGIJUN:
                    intSingijun = MyParse.TO_Int(drParamResultRow["2SHIGI_SHIGIJUN"]);
                    break;
                case CS_CLM_3SHIGI_SHIGIJUN:
                    intSingijun = MyParse.TO_Int(drParamResultRow["3SHIGI_SHIGIJUN"]);
                    break;
                case CS_CLM_4SHIGI_SHIGIJUN:
                    intSingijun = MyParse.TO_Int(drParamResultRow["4SHIGI_SHIGIJUN"]);
                    break;
                case CS_CLM_5SHIGI_SHIGIJUN:
                    intSingijun = MyParse.TO_Int(drParamResultRow["5SHIGI_SHIGIJUN"]);
                    break;
                case CS_CLM_6SHIGI_SHIGIJUN:
                    intSingijun = MyParse.TO_Int(drParamResultRow["6SHIGI_SHIGIJUN"]);
                    break;
            }

            // Only a positive order is written, so a zero or negative value leaves the cell empty.
            if (0 < intSingijun)
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, intSingijun.ToString(), excelSetSrc);
            }
        }

        /// --------------------------------------------------
        /// <summary>
        /// 帳票用レイアウト選択
        /// </summary>
        /// <remarks></remarks>
        private void CyohyoLayoutSelect()
        {
            // Profile value "0" selects the layout without ORD, and "1" to "3" select the ORD
            // layout. Any other value leaves the flag unchanged, which means false unless it was
            // set earlier on this instance.
            try
            {
                switch (PrivateProFile.PrintTop8DistanceResult)
                {
                    case "0":
                        mCyohyoLayoutORD = false;
                        break;
                    case "1":
                    case "2":
                    case "3":
                        mCyohyoLayoutORD = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
