/*
 * Builds a jump-distance result list in Excel from the event data set. Execute chooses a template
 * and list width from the top-8 print setting and opens an ExcelExClass. It writes the header
 * through Output_Header3, fills the body with one of two list writers, then sets the print area,
 * page breaks and footer before EndJob. Table 0 of ValueDataSet gives one sorted row per athlete,
 * and table 1 gives attempt rows matched to an athlete by LANE; every athlete fills two sheet
 * rows. The two bool fields are set by Execute and then read by Output_MainList, so Execute must
 * set them before that writer runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    /// リザルトリスト
    /// 跳躍の場合のリザルトリスト
    /// </summary>
    class C090302EXECUTE : BaseExecute
    {
        /// <summary>
        /// True while the best-of-3 column pair (3回ﾍﾞｽﾄ and its top-8 order) is in the layout.
        /// Execute resets it to true and clears it only for Nashi. When it is false,
        /// Output_MainList shifts every later column two to the left.
        /// </summary>
        bool m_blnExistsBast3 = true;
        /// <summary>
        /// True while the best-of-5 column pair is in the layout. Execute resets it to true and
        /// clears it for Best3Kaime and Nashi. When it is false, the 6回目, 記録 and comment columns
        /// move two further left.
        /// </summary>
        bool m_blnExistsBast5 = true;
        /// <summary>
        /// 処理を実行する
        /// </summary>
        internal void Execute()
        {
            // Declared outside the try so the catch block can dispose the workbook wrapper if a
            // later step fails.
            ExcelExClass exlOut = null;

            try
            {
                string strSheetPath;
                // Right-end column of the header block. It is passed to Output_Header3 and is also
                // the lower bound for the print-area width.
                int intR_End = 16;
                int intR_ListEnd;
                // Both flags are reset on every run, so a previous run with a narrower setting
                // cannot leave columns removed.
                m_blnExistsBast3 = true;
                m_blnExistsBast5 = true;

                #region トップ８指定有無
                // Must run before the switch, because it refreshes ValueTop8 from the print
                // setting. It leaves ValueTop8 unchanged for "3" or any unlisted value.
                CyohyoTop8Select();
                // Each setting picks a template and the list's right-end column, which is also
                // where Output_MainList puts the comment. The column is 18 with both best pairs,
                // 16 without the best-of-5 pair and 14 with neither, since each missing pair
                // removes two columns.
                switch (ValueTop8)
                {
                    case Ini_Top8.Best5Kaime:
                        strSheetPath = @"\ResultRegistration\090303リザルトリスト（跳躍長さ５回目トップ８）.xls";
                        intR_ListEnd = 18;
                        break;
                    case Ini_Top8.Best3Kaime:
                        m_blnExistsBast5 = false;
                        strSheetPath = @"\ResultRegistration\090302リザルトリスト（跳躍長さ３回目トップ８）.xls";
                        intR_ListEnd = 16;
                        break;
                    case Ini_Top8.Nashi:
                        m_blnExistsBast3 = false;
                        m_blnExistsBast5 = false;
                        strSheetPath = @"\ResultRegistration\090304リザルトリスト（跳躍長さトップ８無）.xls";
                        intR_ListEnd = 14;
                        break;
                    // For a ValueTop8 outside the three named settings, both flags stay true and
                    // the width is 18, as in the full layout.
                    default:
                        strSheetPath = string.Empty;
                        intR_ListEnd = 18;
                        break;
                } 
                #endregion

                // When this setting is "1", the three-attempt template and a width of 16 replace
                // whatever the top-8 switch chose. The flags keep their values, but the writer
                // picked below for this case never reads them.
                if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
                {
                    strSheetPath = @"\ResultRegistration\090302リザルトリスト（跳躍長さ３回目トップ８）.xls";
                    intR_ListEnd = 16;
                }

                // Template and output paths are both derived from the same relative sheet path.
                exlOut = new ExcelExClass(ValueOutputFlg, GetTempletePath(strSheetPath), GetOutPath(strSheetPath));
                exlOut.Open();

                #region ヘッダーの出力
                // The header writer returns the row index after which the body is placed.
                int intExcelRowIndex = Output_Header3(intR_End, exlOut);
                #endregion

                #region 本体の出力
                int intRowIndex;
                // The same setting that forced the three-attempt template also selects the writer
                // with a fixed sixteen-column grid.
                if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
                {
                    intRowIndex = Output_MainList_forFinalRound3JumpComp(intExcelRowIndex + 1, intR_ListEnd, exlOut);
                }
                else
                {
                    intRowIndex = Output_MainList(intExcelRowIndex + 1, intR_ListEnd, exlOut);
                }
                #endregion

                #region フッター情報の出力
                #region 印刷位置の設定
                // With at least one athlete, the body puts the round name at header+1, the group
                // at header+3 and the column headings at header+4. After this step the index
                // therefore names the column-heading row, and the next row is the first athlete
                // row.
                intExcelRowIndex += 4;
                // Both writers return the row after the last athlete's lower row, so stepping back
                // one gives the last filled row. For example, a final athlete on rows 30–31
                // returns 32, and the print area ends at 31.
                intRowIndex--;
                // The print area runs from column 1 to the wider of the header (intR_End) and the list,
                // with the row after the header as its first body row.
                exlOut.SetPrintArea(1, intExcelRowIndex, (intExcelRowIndex + 1), 1, intRowIndex, Math.Max(intR_End, intR_ListEnd));
                // Page breaks are laid out over the same body rows as the print area, from the
                // first athlete row to the last filled row.
                exlOut.SetPageBreakLine(mSyumokuKbn, ValueSubNo, intExcelRowIndex + 1, intRowIndex);
                #endregion

                // In Excel footer codes, a leading &09 sets the following text to 9-point size.
                exlOut.PageLeftFooder("&09" + CommentCov.FooterText());
                // EndJob receives the identifying Value* fields of this report. The reference is
                // cleared only after it returns.
                exlOut.EndJob
                    (ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO
                    , ValueSubNo, ValueRoundNO, ValueKumiNo);
                #endregion

                exlOut = null;
            }
            catch (System.Exception e)
            {
                // Releases the workbook only if construction got that far, then rethrows so the
                // caller still sees the failure.
                if (exlOut != null)
                    exlOut.Dispose();
                exlOut = null;

                throw e;
            }
        }

        /// <summary>
        /// Writes the body for the final-round three-attempt print: round title, group line, one
        /// heading row, then two rows per athlete in a fixed sixteen-column grid. Attempts 1–3 sit
        /// in merged pairs at columns 6–7, 8–9 and 10–11, the mark at 12–13 and the comment at 16.
        /// It returns the row just below the last athlete's lower row.
        /// </summary>
        private int Output_MainList_forFinalRound3JumpComp
            (int intParamExcelRowIndex, int intParamRightEndColumnIndex,
            ExcelExClass exlParamExcelFile)
        {
            // The left-aligned format is for the name and affiliation headings; the centred one is
            // used for the other headings and row heights.
            ExcelWriteFormat exfLeftReserved = new ExcelWriteFormat();
            exfLeftReserved.SetYokoIchi
                = Excel.XlHAlign.xlHAlignLeft;
            ExcelWriteFormat exfRightReserved = new ExcelWriteFormat();
            exfRightReserved.SetYokoIchi
                = Excel.XlHAlign.xlHAlignCenter;

            bool bolSaikiroku;
            RecordingUnits rduRecordingUnits = new RecordingUnits();
            System.Data.DataView dtvRow, dtvSigi;
            // Athlete rows are ranked by ResultSort using ValueSortID and ValueSortFlg. The
            // attempt table is wrapped in a view that is filtered per lane later.
            ResultSort srtJyuni = new ResultSort(ValueSortID);
            dtvRow = srtJyuni.JyuniAfterSort(mSyumokuKbn, ValueDataSet.Tables[0],
                ValueSortFlg);
            dtvSigi = srtJyuni.SigiViewCov(ValueDataSet.Tables[1]);

            DataRow drg;
            int intKumiNo;
            #region 節名の表示
            // The round and group lines are written only when there is at least one athlete. On an
            // empty list the headings go straight to the starting row.
            if (0 < dtvRow.Count)
            {
                drg = dtvRow[0].Row;
                OutputRound(MyParse.TO_Char(drg["ROUNDMEI"])
                    , intParamExcelRowIndex, 1, exlParamExcelFile);
                // The round name takes two rows and the group line one, so the headings land three
                // rows below the start.
                intParamExcelRowIndex += 2;

                intKumiNo = MyParse.TO_Int(drg["KUMINO"]);
                OutputKumi(intKumiNo, intParamExcelRowIndex
                    , 1, exlParamExcelFile);
                // The group row is set to 15 points high in this layout only.
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15d, exfRightReserved);

                // The sheet is renamed from m_KumiMeiForSheetMei through the single {0}
                // placeholder.
                exlParamExcelFile.SetSheetMei("{0}"
                    , new string[] { m_KumiMeiForSheetMei });

                intParamExcelRowIndex++;
            }
            #endregion

            // The frame and vertical lines span the heading row plus two rows per athlete. With
            // headings at row 20 and 3 athletes, the box runs from row 20 to row 26.
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex + 1 + ((dtvRow.Count) * 2) - 1, 16, ExcelExClass.MyLinePosition.FreamAndVertical);

            #region 項目欄
            exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", exfRightReserved);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", exfRightReserved);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", exfRightReserved);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "氏名", exfLeftReserved);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "所属", exfLeftReserved);

            // Each attempt heading and the mark heading cover two columns, which are merged just
            // below so the data lines up under them.
            exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", exfRightReserved);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 8, "2回目", exfRightReserved);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "3回目", exfRightReserved);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "記録", exfRightReserved);

            exlParamExcelFile.Write2(intParamExcelRowIndex, 16, "ｺﾒﾝﾄ", exfRightReserved);
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 16);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 8, intParamExcelRowIndex, 9);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);

            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21d, exfRightReserved);

            intParamExcelRowIndex++;
            #endregion

            // Each pass fills rows R (upper) and R+1 (lower) for one athlete, then moves R on by
            // two.
            for (int i = 0; i < dtvRow.Count; i++)
            {
                drg = dtvRow[i].Row;

                // The lane also keys this athlete's attempt rows in the second table.
                int intLane = MyParse.TO_Int(drg["LANE"]);

                //【順位】
                exlParamExcelFile.Write(intParamExcelRowIndex + 1, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(drg["JYUNI"]), out bolSaikiroku)
                    , 8, false, Excel.XlHAlign.xlHAlignRight);

                //【レーン】
                exlParamExcelFile.Write(intParamExcelRowIndex + 1, 2, intLane.ToString(), 8, false, Excel.XlHAlign.xlHAlignRight);
                //【ナンバー】
                exlParamExcelFile.Write(intParamExcelRowIndex + 1, 3, MyParse.TO_Char(drg["NUMBER"])
                    , 8, false, Excel.XlHAlign.xlHAlignRight);

                #region 【氏名】
                // The kana reading goes on the upper row only when the setting is "1"; the
                // displayed name is written on the lower row every time.
                if (PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1"))
                {
                    exlParamExcelFile.Write(intParamExcelRowIndex, 4, MyParse.TO_Char(drg["KYOGISYAKANA"]), 7, false);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 4);
                }
                exlParamExcelFile.Write(intParamExcelRowIndex + 1, 4
                    , IniCov.Write_Shimei(
                        MyParse.TO_Char(drg["KYOGISYAMEI"])
                        , MyParse.TO_Char(drg["GAKUNEN"])
                        , MyParse.TO_Char(drg["SEINEN"])), 8, false);
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 4);
                #endregion

                #region 【所属（所属地名）】
                // Region and affiliation name are each shown only when their IniCov switch is on,
                // region above and name below.
                if (IniCov.Visible_Syozokuchi)
                {
                    exlParamExcelFile.Write(intParamExcelRowIndex, 5
                        , MyParse.TO_Char(drg["SYOZOKUTIMEI"]), 7, false);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 5);
                }
                #endregion
                #region 【所属（所属名）】
                if (IniCov.Visible_Syozoku)
                {
                    exlParamExcelFile.Write(intParamExcelRowIndex + 1, 5, MyParse.TO_Char(drg["SYOZOKUMEI"])
                        , 8, false);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 5);
                }
                #endregion

                #region 【記録情報】
                int intShumokuKB = MyParse.TO_Int(drg["SYUMOKUKUBUN"]);
                int intKirokuKB = MyParse.TO_Int(drg["KIROKUKUBUN"]);
                if (bolSaikiroku)
                {
                    #region 記録情報（順２）
                    // Reassigning RowFilter replaces the previous athlete's filter, so the view
                    // holds only the attempt rows whose LANE matches this athlete.
                    dtvSigi.RowFilter = "LANE = " + intLane.ToString();
                    #region 記録情報（順位4, 5用）
                    // These are the start columns of the attempt pairs, taken in the order the
                    // filtered view returns the attempts.
                    List<int> itpRow = new List<int>();
                    itpRow.Add(6);
                    itpRow.Add(8);
                    itpRow.Add(10);
                    #endregion
                    // At most three attempts are printed; any further rows for the lane are
                    // ignored in this layout.
                    for (int j = 0; j < dtvSigi.Count && j < 3; j++)
                    {
                        DataRow dtrSigi = dtvSigi[j].Row;
                        OutputSigi(intShumokuKB, intKirokuKB, rduRecordingUnits, dtrSigi
                            , intParamExcelRowIndex, itpRow[j], exlParamExcelFile);

                    }
                    #endregion
                    // The final mark and its wind are written only when KIROKU is above zero; zero
                    // or a negative value leaves the mark cells empty.
                    decimal dcmKiroku = MyParse.TO_Decimal(drg["KIROKU"]);
                    if (new decimal(0) < dcmKiroku)
                    {
                        string strKiroku;
                        strKiroku = rduRecordingUnits.ConvertDisplay(intShumokuKB, intKirokuKB, dcmKiroku);
                        exlParamExcelFile.Write(intParamExcelRowIndex, 12, strKiroku, 8
                            , false, Excel.XlHAlign.xlHAlignCenter);
                        exlParamExcelFile.Write(intParamExcelRowIndex + 1, 12, MyParse.TO_Char(drg["KAZE"])
                            , 8, false, Excel.XlHAlign.xlHAlignCenter);
                    }
                }
                #endregion
                #region 罫線
                // Merging is done for every athlete, including those whose attempts were skipped,
                // so the grid stays uniform.
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 6, intParamExcelRowIndex + 1, 7);

                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 8, intParamExcelRowIndex, 9);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 8, intParamExcelRowIndex + 1, 9);

                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 10, intParamExcelRowIndex + 1, 11);

                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 12, intParamExcelRowIndex + 1, 13);

                #endregion
                #region 【コメント】
                // The comment goes on the lower row, and the line under that row closes off the
                // athlete's two-row block.
                exlParamExcelFile.Write(intParamExcelRowIndex + 1, 16
                    , CommentCov.CovRyaku(MyParse.TO_Char(drg["COMMENT"]), bolSaikiroku, true)
                    , 8, false, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 16);
                exlParamExcelFile.Line(intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 1, 16);
                #endregion

                intParamExcelRowIndex += 2;
            }

            return intParamExcelRowIndex;
        }
        /// <param name="intParamExcelRowIndex">行位置</param>
        /// <param name="intParamRightEndColumnIndex">終了位置</param>
        /// <param name="exlParamExcelFile">エクセル</param>
        private int Output_MainList(int intParamExcelRowIndex, int intParamRightEndColumnIndex
            , ExcelExClass exlParamExcelFile)
        {
            // Writes the six-attempt body: round and group lines, a heading row, then two rows per
            // athlete. Every column is a fixed base number minus the running offset intC. intC
            // starts at 1 and grows by two for each best pair that is switched off, so one set of
            // base numbers serves all three layouts.
            try
            {
                // The heading formats set only alignment. The data and comment formats set only
                // font size, 8 for lower-row data and 7 for the upper-row kana and region.
                ExcelWriteFormat exf_doc9LeftReserved = new ExcelWriteFormat();
                exf_doc9LeftReserved.SetYokoIchi
                    = Excel.XlHAlign.xlHAlignLeft;
                ExcelWriteFormat exf_doc9CenterReserved = new ExcelWriteFormat();
                exf_doc9CenterReserved.SetYokoIchi
                    = Excel.XlHAlign.xlHAlignCenter;
                ExcelWriteFormat exf_doc9Data = new ExcelWriteFormat();
                exf_doc9Data.SetFontSize = 8;
                ExcelWriteFormat exf_doc9Comment = new ExcelWriteFormat();
                exf_doc9Comment.SetFontSize = 7;

                bool bolSaikiroku;
                RecordingUnits rduRecordingUnits = new RecordingUnits();
                System.Data.DataView dtvRow, dtvSigi;
                ResultSort srtJyuni = new ResultSort(ValueSortID);
                dtvRow = srtJyuni.JyuniAfterSort(mSyumokuKbn, ValueDataSet.Tables[0],
                    ValueSortFlg);
                dtvSigi = srtJyuni.SigiViewCov(ValueDataSet.Tables[1]);

                DataRow drg;
                int intKumiNo;
                #region 節名の出力
                // Round and group lines are skipped for an empty list, in which case the heading
                // row is written at the starting row.
                if (0 < dtvRow.Count)
                {
                    drg = dtvRow[0].Row;
                    OutputRound(MyParse.TO_Char(drg["ROUNDMEI"])
                        , intParamExcelRowIndex, 1, exlParamExcelFile);
                    intParamExcelRowIndex += 2;

                    intKumiNo = MyParse.TO_Int(drg["KUMINO"]);
                    OutputKumi(intKumiNo, intParamExcelRowIndex
                        , 1, exlParamExcelFile);
                    exlParamExcelFile.SetSheetMei("{0}"
                        , new string[] { m_KumiMeiForSheetMei });

                    intParamExcelRowIndex++;
                }
                #endregion

                // The frame is one heading row plus two rows per athlete tall. Its width is the
                // right end Execute chose (18, 16 or 14), which for the named settings equals the
                // comment column computed below.
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex + 1 + ((dtvRow.Count) * 2) - 1, intParamRightEndColumnIndex, ExcelExClass.MyLinePosition.FreamAndVertical);

                // Running column offset; each column below is a base number minus intC.
                int intC = 1;

                #region 項目欄
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", exf_doc9CenterReserved);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", exf_doc9CenterReserved);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", exf_doc9CenterReserved);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "氏名", exf_doc9LeftReserved);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "所属", exf_doc9LeftReserved);

                // Attempts 1–3 land in columns 6, 7 and 8 in every layout.
                exlParamExcelFile.Write2(intParamExcelRowIndex, 7 - intC, "1回目", exf_doc9CenterReserved);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 8 - intC, "2回目", exf_doc9CenterReserved);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 9 - intC, "3回目", exf_doc9CenterReserved);

                // With the best-of-3 pair, its headings go in columns 9 and 10. Without it, intC
                // becomes 3 and later headings slide left by two.
                if (m_blnExistsBast3)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 10 - intC, "3回\r\nﾍﾞｽﾄ", exf_doc9CenterReserved);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 11 - intC, "ﾄｯﾌﾟ8\r\n試順", exf_doc9CenterReserved);
                }
                else
                {
                    intC += 2;
                }

                // Attempts 4–5 go in columns 11–12 with the best-of-3 pair and 9–10 without it.
                exlParamExcelFile.Write2(intParamExcelRowIndex, 12 - intC, "4回目", exf_doc9CenterReserved);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 13 - intC, "5回目", exf_doc9CenterReserved);

                // The best-of-5 pair takes the two columns after attempt 5; dropping it adds
                // another two to intC.
                if (m_blnExistsBast5)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 14 - intC, "5回\r\nﾍﾞｽﾄ", exf_doc9CenterReserved);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 15 - intC, "ﾄｯﾌﾟ8\r\n試順", exf_doc9CenterReserved);
                }
                else
                {
                    intC += 2;
                }

                // Worked positions for attempt 6, mark and comment: with both pairs (intC 1) they
                // fall at 15, 16 and 18; with best-of-3 only (intC 3) at 13, 14 and 16; with
                // neither (intC 5) at 11, 12 and 14. The column between the mark and the comment
                // gets no heading.
                exlParamExcelFile.Write2(intParamExcelRowIndex, 16 - intC, "6回目", exf_doc9CenterReserved);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 17 - intC, "記録", exf_doc9CenterReserved);

                exlParamExcelFile.Write2(intParamExcelRowIndex, 19 - intC, "ｺﾒﾝﾄ", exf_doc9CenterReserved);
                // The bottom border of the heading row reaches only as far as the comment column.
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 19 - intC);
                // The heading row is set to 21 points high; the best and top-8 headings contain a
                // line break.
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21d, exf_doc9CenterReserved);

                intParamExcelRowIndex++;
                #endregion

                for (int i = 0; i < dtvRow.Count; i++)
                {
                    // intC is reset for each athlete because the previous athlete's pass may have
                    // left it shifted.
                    intC = 1;
                    drg = dtvRow[i].Row;

                    int intLane = MyParse.TO_Int(drg["LANE"]);

                    #region 【順位】
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1
                    , XmlCov.JyuniDisplayCov(MyParse.TO_Int(drg["JYUNI"]), out bolSaikiroku)
                    , exf_doc9Data);
                    #endregion
                    #region 【レーン】
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, intLane.ToString(), exf_doc9Data);
                    #endregion
                    #region 【ナンバー】
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 3, MyParse.TO_Char(drg["NUMBER"])
                        , exf_doc9Data);
                    #endregion

                    #region 【氏名】
                    // The kana reading is written on the upper row in the 7-point format, only
                    // when the setting is "1".
                    if (PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1"))
                    {
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 4
                            , MyParse.TO_Char(drg["KYOGISYAKANA"]), exf_doc9Comment);
                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 4);
                    }
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 4
                        , IniCov.Write_Shimei(
                            MyParse.TO_Char(drg["KYOGISYAMEI"])
                            , MyParse.TO_Char(drg["GAKUNEN"])
                            , MyParse.TO_Char(drg["SEINEN"])), exf_doc9Data);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 4);
                    #endregion
                    #region 【所属（所属地名）】
                    if (IniCov.Visible_Syozokuchi)
                    {
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 5
                            , MyParse.TO_Char(drg["SYOZOKUTIMEI"]), exf_doc9Comment);
                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 5);
                    }
                    #endregion
                    #region 【所属（所属名）】
                    if (IniCov.Visible_Syozoku)
                    {
                        //設定値.所属名ｶﾅ表示がtrue、かつ所属名ｶﾅがnullの場合
                        //  所属名(空白)
                        //設定値.所属名ｶﾅ表示がtrue、かつ所属名ｶﾅがnull以外の場合
                        //  所属名(所属名ｶﾅ)
                        //設定値.所属名ｶﾅ表示がfalseの場合
                        //所属名

                        string strSyozokumei = MyParse.TO_Char(drg["SYOZOKUMEI"]);
                        // Column 5 is widened to 18 whenever the kana switch is on, once per
                        // athlete written, even when that athlete's kana is empty.
                        if (IniCov.Visible_SyozokuKana)
                        {
                            string strSyozokuKana = MyParse.TO_Char(drg["SYOZOKUKANA"]);
                            if (strSyozokuKana.Equals(string.Empty) == false)
                            {
                                strSyozokuKana = MyParse.TO_Char(drg["SYOZOKUKANA"]);
                                strSyozokumei = string.Format("{0}({1})", strSyozokumei, strSyozokuKana);
                            }
                            exlParamExcelFile.ColumnWidthChange(5, 18);
                        }
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, strSyozokumei
                            , exf_doc9Data);
                        exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 5);
                    }
                    #endregion

                    #region 【記録情報】
                    int intShumokuKB = MyParse.TO_Int(drg["SYUMOKUKUBUN"]);
                    int intKirokuKB = MyParse.TO_Int(drg["KIROKUKUBUN"]);

                    // Attempts, best marks, top-8 order and the final mark are written only when
                    // bolSaikiroku is set. Otherwise only intC is adjusted, so the comment still
                    // lands under its heading.
                    if (bolSaikiroku)
                    {
                        #region 記録情報（順２）
                        // This per-athlete filter is replaced on each pass and keeps only attempts
                        // with this athlete's lane.
                        dtvSigi.RowFilter = "LANE = " + intLane.ToString();
                        #region 記録情報（順位4, 5用）
                        // Base columns for attempts 1–6 before subtracting intC. 7, 8 and 9 give
                        // 6, 7 and 8; 12 and 13 give 11–12 or 9–10; 16 gives 15, 13 or 11,
                        // matching the headings.
                        List<int> itpRow = new List<int>();
                        itpRow.Add(7);
                        itpRow.Add(8);
                        itpRow.Add(9);
                        itpRow.Add(12);
                        itpRow.Add(13);
                        itpRow.Add(16);
                        #endregion
                        // Attempts are written in three slices so intC can grow between them: the
                        // first three, then the fourth and fifth after the best-of-3 pair, then
                        // the rest after the best-of-5 pair.
                        for (int j = 0; j < dtvSigi.Count && j < 3; j++)
                        {
                            #region 記録編集
                            DataRow dtrSigi = dtvSigi[j].Row;
                            OutputSigi(intShumokuKB, intKirokuKB, rduRecordingUnits, dtrSigi
                                , intParamExcelRowIndex, itpRow[j] - intC, exlParamExcelFile);
                            #endregion
                        }
                        #region 【ベスト】
                        if (m_blnExistsBast3)
                        {
                            // The best-of-3 mark and its wind go under the 3回ﾍﾞｽﾄ heading, printed
                            // only when the stored value is above zero.
                            decimal dcmKiroku3 = MyParse.TO_Decimal(drg["BESTKIROKU3"]);
                            if (new decimal(0) < dcmKiroku3)
                            {
                                string strKiroku;
                                strKiroku = rduRecordingUnits.ConvertDisplay(intShumokuKB, intKirokuKB, dcmKiroku3);
                                exlParamExcelFile.Write2(intParamExcelRowIndex, 10 - intC, strKiroku, exf_doc9Data);
                                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 10 - intC, MyParse.TO_Char(drg["BESTKAZE3"])
                                    , exf_doc9Data);
                            }
                            #region 条件判断
                            // The top-8 order goes on the upper row only, and only when it is
                            // positive; zero leaves the cell blank.
                            int intTop8Siajun = MyParse.TO_Int(drg["TOP8SIGIJUN3"]);
                            if (0 < intTop8Siajun)
                            {
                                exlParamExcelFile.Write2(intParamExcelRowIndex, 11 - intC, MyParse.TO_Char(intTop8Siajun), exf_doc9Data);
                            }
                            #endregion
                        }
                        else
                        {
                            // Without the pair, the offset grows here, between attempts 3 and 4,
                            // just as it does in the headings.
                            intC += 2;
                        }
                        #endregion
                        for (int j = 3; j < dtvSigi.Count && j < 5; j++)
                        {
                            #region 記録編集
                            DataRow dtrSigi = dtvSigi[j].Row;
                            OutputSigi(intShumokuKB, intKirokuKB, rduRecordingUnits, dtrSigi
                                , intParamExcelRowIndex, itpRow[j] - intC, exlParamExcelFile);
                            #endregion
                        }

                        #region 【ベスト】
                        // Same pattern for the best-of-5 pair, using BESTKIROKU5, BESTKAZE5 and
                        // TOP8SIGIJUN5 in the two columns after attempt 5.
                        if (m_blnExistsBast5)
                        {
                            decimal dcmKiroku5 = MyParse.TO_Decimal(drg["BESTKIROKU5"]);
                            if (new decimal(0) < dcmKiroku5)
                            {
                                string strKiroku;
                                strKiroku = rduRecordingUnits.ConvertDisplay(intShumokuKB, intKirokuKB, dcmKiroku5);
                                exlParamExcelFile.Write2(intParamExcelRowIndex, 14 - intC, strKiroku, exf_doc9Data);
                                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 14 - intC, MyParse.TO_Char(drg["BESTKAZE5"])
                                    , exf_doc9Data);
                            }
                            #region 条件判断
                            int intTop8Siajun = MyParse.TO_Int(drg["TOP8SIGIJUN5"]);
                            if (0 < intTop8Siajun)
                            {
                                exlParamExcelFile.Write2(intParamExcelRowIndex, 15 - intC, MyParse.TO_Char(intTop8Siajun), exf_doc9Data);
                            }
                            #endregion
                        }
                        else
                        {
                            intC += 2;
                        }
                        #endregion
                        // Remaining attempts take their column from the sixth entry of the list
                        // onward.
                        for (int j = 5; j < dtvSigi.Count; j++)
                        {
                            #region 記録編集
                            DataRow dtrSigi = dtvSigi[j].Row;
                            OutputSigi(intShumokuKB, intKirokuKB, rduRecordingUnits, dtrSigi
                                , intParamExcelRowIndex, itpRow[j] - intC, exlParamExcelFile);
                            #endregion
                        }
                        // The final mark goes under the 記録 heading at 17-intC, with KAZE on the
                        // lower row; it is written only when above zero.
                        decimal dcmKiroku = MyParse.TO_Decimal(drg["KIROKU"]);
                        if (new decimal(0) < dcmKiroku)
                        {
                            string strKiroku;
                            strKiroku = rduRecordingUnits.ConvertDisplay(intShumokuKB, intKirokuKB, dcmKiroku);
                            exlParamExcelFile.Write2(intParamExcelRowIndex, 17 - intC, strKiroku, exf_doc9Data);
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 17 - intC, MyParse.TO_Char(drg["KAZE"])
                                , exf_doc9Data);
                        }
                        #endregion
                    }
                    else
                    {
                        // For an athlete whose attempts are not printed, the offset comes straight
                        // from the top-8 setting. Best5Kaime keeps 1, Best3Kaime makes 3, and
                        // Nashi or any other value makes 5, giving comment columns 18, 16 and 14.
                        switch (ValueTop8)
                        {
                            case Ini_Top8.Best5Kaime:
                                break;
                            case Ini_Top8.Best3Kaime:
                                intC += 2;
                                break;
                            case Ini_Top8.Nashi:
                            default:
                                intC += 4;
                                break;
                        }
                    }
                    #endregion
                    #region 【コメント】
                    bool bolNO_Control = true; //コメントなしで印刷する（コメントENABLE値の設定に関わらず）
                    // The comment uses the same 19-intC column as its heading, on the lower row.
                    // The line beneath closes the athlete's block up to that column.
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 19 - intC
                        , CommentCov.CovRyaku(MyParse.TO_Char(drg["COMMENT"]), bolSaikiroku, bolNO_Control)
                        , exf_doc9Data);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 19 - intC);
                    exlParamExcelFile.Line(intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 1, 19 - intC);
                    #endregion
                    intParamExcelRowIndex += 2;
                }

                return intParamExcelRowIndex;
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Writes one attempt for an athlete. Output_Sigi first handles the special values itself.
        /// Only when it returns true does this method write the distance converted by
        /// RecordingUnits on the upper row and SIGIKAZE on the lower row of the same column.
        /// </summary>
        private void OutputSigi
            (int intParamShumokuKB, int intParamKirokuKB
            , RecordingUnits rduParamRecordingUnits
            , DataRow dtrShigiRow
            , int intParamTargetRowIndex, int intParamTargetColumnIndex
            , ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat exf_doc9Data = new ExcelWriteFormat();
            exf_doc9Data.SetFontSize = 8;

            decimal decKiroku = MyParse.TO_Decimal(dtrShigiRow["SIGIKIROKU"]);
            if (Output_Sigi(decKiroku
                , intParamTargetRowIndex, intParamTargetColumnIndex, exlParamExcelFile))
            {
                string strKiroku = rduParamRecordingUnits.ConvertDisplay(intParamShumokuKB, intParamKirokuKB
                    , decKiroku);
                exlParamExcelFile.Write2(intParamTargetRowIndex, intParamTargetColumnIndex
                    , strKiroku, exf_doc9Data);
                exlParamExcelFile.Write2(intParamTargetRowIndex + 1, intParamTargetColumnIndex
                    , MyParse.TO_Char(dtrShigiRow["SIGIKAZE"])
                    , exf_doc9Data);
            }
        }
        /// <summary>
        /// Maps the PrintTop8DistanceResult setting to ValueTop8: "0" gives Nashi, "1" Best3Kaime,
        /// "2" Best5Kaime. "3" and any unlisted value leave ValueTop8 as it already was.
        /// </summary>
        private void CyohyoTop8Select()
        {
            try
            {
                switch (PrivateProFile.PrintTop8DistanceResult)
                {
                    case "3":
                        break;
                    case "0":
                        ValueTop8 = Ini_Top8.Nashi;
                        break;
                    case "1":
                        ValueTop8 = Ini_Top8.Best3Kaime;
                        break;
                    case "2":
                        ValueTop8 = Ini_Top8.Best5Kaime;
                        break;
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        #region 記録補正
        #region 記録編集（データ）
        /// <returns>データ出力の場合はtrue、それ以外の場合はfalse</returns>
        protected bool Output_Sigi(decimal dcmParamKiroku, int intParamRowIndex, int intParamColumnIndex
            , ExcelExClass exlParamExcelFile)
        {
            // Returns true for any value not listed below, leaving its formatting to the caller.
            // For -1, -2, -3 and -4 it writes ×, －, r or 〇 centred and returns false. For zero or
            // the decimal built from three all-ones words (decimal.MaxValue) it writes nothing and
            // returns false.
            ExcelWriteFormat exf_CenterReserved = new ExcelWriteFormat();
            exf_CenterReserved.SetYokoIchi
                = Excel.XlHAlign.xlHAlignCenter;

            // Symbols are written on the upper row only. Because the caller adds wind only on a
            // true result, the lower row stays empty in these cases.
            if (dcmParamKiroku == new decimal(-1))
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "×", exf_CenterReserved);
            else if (dcmParamKiroku == new decimal(-2))
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "－", exf_CenterReserved);
            else if (dcmParamKiroku == new decimal(-3))
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "r", exf_CenterReserved);
            else if (dcmParamKiroku == new decimal(-4))
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "〇", exf_CenterReserved);
            else if (dcmParamKiroku == new decimal(0)
                || dcmParamKiroku == new decimal(-1, -1, -1, false, 0))
            {
            }
            else
            {
                // Only this branch lets OutputSigi print a converted distance and its wind.
                return true;
            }

            return false;
        }
        #endregion

        #endregion //記録補正
    }
}
