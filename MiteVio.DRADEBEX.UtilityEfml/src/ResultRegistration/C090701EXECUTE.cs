/*
 * Produces the 090701 relay section passing list workbook. The constructor sets the sort ID, turns
 * on the passing-list flag and loads the comment master into m_CommentView once. Execute opens the
 * template and lets Output_Header write the tournament header, plus either a section-result title
 * with the section record or a passing-time title. Output_MainList then writes the column headings
 * and one row per team sorted by rank, with passing times, moved-up times and filtered comments.
 * Each step's returned row feeds the next, and the last data row bounds the print area.
 */
using System;
using System.Data;
using Xml = MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using D = System.Diagnostics.Debug;
using ResultSort = MiteVio.DRADEBEX.UtilityEfml.Common.ResultSort;
using Excel = Microsoft.Office.Interop.Excel;
namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    class C090701EXECUTE : BaseExecute
    {
        /// <summary>
        /// The sort ID chosen here is what ResultSort uses in Output_MainList.
        /// </summary>
        internal C090701EXECUTE()
        {
            this.ValueSortID = SortID.C090701;

            this.TukaListFLG = true;

            // SQL_Comment has to run before any list is written: GetCommentBunruiByPK reads
            // m_CommentView and returns 0 while it is null, which drops every comment.
            SQL_Comment();
        }

        internal virtual void Execute()
        {
            Common.Xls.ExcelExClass objExlFile = null;
            try
            {
                objExlFile = new Common.Xls.ExcelExClass(this.ValueOutputFlg, GetTempletePath(@"\ResultRegistration\090701リザルトリスト（駅伝区間通過リスト）.xls"),
                                      GetOutPath(@"\ResultRegistration\090701リザルトリスト（駅伝区間通過リスト）.xls"));

                objExlFile.Open();

                // Column 19 is the rightmost column. It equals the comment column computed in
                // Output_MainList (1 plus seven steps of 2 gives 15, plus 4 gives 19) and serves
                // as the right edge for the header and the print area.
                Int32 C050101_FIRST_COLUM_MR = 19;

                Int32 intRow = Output_Header(C050101_FIRST_COLUM_MR, objExlFile);

                // The list starts one row below the row returned by the header. Its return value
                // is the last row written, which becomes the bottom of the print area.
                Int32 intFooderTopRowIndex = Output_MainList(intRow + 1, objExlFile);

                objExlFile.AutoFitRow();

                objExlFile.SetPrintArea(1, intRow, intRow + 1, 1, intFooderTopRowIndex, C050101_FIRST_COLUM_MR);
                // The left footer text comes from CommentCov and is set before EndJob finishes the
                // file.
                objExlFile.PageLeftFooder(CommentCov.FooterText());
                objExlFile.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO, ValueKumiNo, ValueLapID);
                objExlFile = null;
            }
            catch (Exception ex)
            {
                if (objExlFile != null)
                {
                    objExlFile.Dispose();
                }
                objExlFile = null;
                throw ex;
            }
        }

        /// <summary>
        /// 区間記録検索
        /// </summary>
        /// <param name="SyumokuKbn">種目区分</param>
        /// <param name="KirokuKbn">記録区分</param>
        /// <param name="SensyuMei">選手名OUT</param>
        /// <param name="Kiroku">記録OUT</param>
        protected void SQL_RekidaiKukan(Int32 SyumokuKbn, Int32 KirokuKbn, out String SensyuMei, out String Kiroku)
        {
            Xml.RecordingUnits objRecordingUnits = null;
            MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa303 r = null;
            try
            {
                objRecordingUnits = new Xml.RecordingUnits();

                // The record is looked up by tournament, competition and ValueLapNo. SyumokuKbn
                // and KirokuKbn only shape how the time is displayed.
                r = SQL_Rekidai(this.ValueTAIKAINO, this.ValueKYOGINO, this.ValueLapNo);
                // Only the first returned item is used. With no items both outputs are empty
                // strings, which Output_Header treats as no section record, so it skips the record
                // line.
                if (0 < r.Items.Length)
                {
                    SensyuMei = r.Items[0].SENSYUMEI;
                    // The argument order differs from the other ConvertDisplay call in this class:
                    // record class first, then the raw KIROKU, the event class and the item's
                    // SOKUTEI value.
                    Kiroku = objRecordingUnits.ConvertDisplay(KirokuKbn, r.Items[0].KIROKU, SyumokuKbn, r.Items[0].SOKUTEI);
                }
                else
                {
                    SensyuMei = String.Empty;
                    Kiroku = String.Empty;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Holds the comment master rows loaded by SQL_Comment. Lookups go through its Table with
        /// Select, so any sort or filter on the view itself does not affect them.
        /// </summary>
        protected DataView m_CommentView;

        private void SQL_Comment()
        {
            // On a reload, the rows of the previously loaded table are cleared before the view is
            // replaced by the default view of the new result's first table.
            if (m_CommentView != null)
            {
                m_CommentView.Table.Clear();
            }
            MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELf105 cmmntobj = MiteVio.DRADEBEX.CoreGadgets.DataAccess.Core.ExecuteSQL_SELf105();
            m_CommentView = cmmntobj.ResultSet.Tables[0].DefaultView;
        }

        protected Int32 Output_Header(Int32 intParamRightEndCol, Common.Xls.ExcelExClass exlParamExcelFile)
        {
            Int32 lapNo = Int32.MinValue;
            Int32 intCurrentRowIndex = 0;
            Int32 intTitleStartRowIndex = 0;
            Int32 intRecordStartRowIndex = 0;

            String strTitle1 = String.Empty;
            String strTitle2 = String.Empty;
            String strTitle3 = String.Empty;
            String strKukanTitle = String.Empty;
            String strKukanKiroku = String.Empty;
            String strKukanSensyu = String.Empty;

            // Excelファイルに挿入する 行 の値を設定するため、下記変数で退避する
            base.mTaikaiBox.AfterRow = 11;

            // The row returned by the base header is what this method returns; the title rows
            // chosen below do not change it.
            intCurrentRowIndex = base.Output_Header(intParamRightEndCol, exlParamExcelFile);
            // With the tournament detail block shown, the title goes to row 9 and the record line
            // to row 11. Without it both move up six rows, to 3 and 5.
            intRecordStartRowIndex = IniCov.Visible_TaikaiSyosai ? 11 : 5;
            intTitleStartRowIndex = IniCov.Visible_TaikaiSyosai ? 9 : 3;

        
            // SQL_Lap supplies the passing-point title used in the else branch and the lap number
            // used for the section caption.
            SQL_Lap(out strTitle1, out strTitle2, out strTitle3, out lapNo);

            if (KukanListFLG)
            {
                // For lapNo 3 the caption is "第3区", and the title becomes "区間成績(第3区)" in a size-12
                // bold cell.
                strKukanTitle = "第" + MyParse.TO_Char(lapNo) + "区";
                exlParamExcelFile.Write(intTitleStartRowIndex, 1, "区間成績(" + strKukanTitle + ")", 12, true, Excel.XlHAlign.xlHAlignLeft);
                SQL_RekidaiKukan(this.mSyumokuKbn, this.mKirokuKbn, out strKukanSensyu, out strKukanKiroku);
                // The section-record line is written only when a record holder name was found.
                if (strKukanSensyu != String.Empty)
                    exlParamExcelFile.Write(intRecordStartRowIndex, 1, strKukanTitle + "　　　区間記録　　　" + strKukanKiroku + "　　　" + strKukanSensyu, 10, false, Excel.XlHAlign.xlHAlignLeft);
            }
            else
            {
                // Without the section-list flag, the title shows the first lap title as a
                // passing-time heading.
                exlParamExcelFile.Write(intTitleStartRowIndex, 1, "通過タイム(" + strTitle1 + ")", 12, true, Excel.XlHAlign.xlHAlignLeft);
            }

            return intCurrentRowIndex;
        }

        private Int32 Output_MainList(Int32 intParamExcelRow, Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // Columns advance in steps of 2 from column 1: STATUS 1, TEAMNO 3, TEAM 5, KYOGISYA 7,
            // KANA 9, TIMEI 11, SYOZOKU 13, KUKANSOKU_FIRST 15 (with 繰上時刻 at 17), and
            // COMMENT_FIRST at 15 + 4 = 19.
            const Int32 C050101_FIRST_COLUMN = 1;
            const Int32 C050101_CLM_STATUS = 1;
            const Int32 C050101_CLM_TEAMNO = C050101_CLM_STATUS + 2;
            const Int32 C050101_CLM_TEAM = C050101_CLM_TEAMNO + 2;
            const Int32 C050101_CLM_KYOGISYA = C050101_CLM_TEAM + 2;
            const Int32 C050101_CLM_KANA = C050101_CLM_KYOGISYA + 2;
            const Int32 C050101_CLM_TIMEI = C050101_CLM_KANA + 2;
            const Int32 C050101_CLM_SYOZOKU = C050101_CLM_TIMEI + 2;

            const Int32 C050101_CLM_KUKANSOKU_FIRST = C050101_CLM_SYOZOKU + 2;

            const Int32 C050101_CLM_COMMENT_FIRST = C050101_CLM_KUKANSOKU_FIRST + 4;

            Boolean flgRecordRemains = false;
            Int32 intSyumokuKbn = Int32.MinValue;
            Int32 intKirokuKbn = Int32.MinValue;
            String strMainCommentPrint = String.Empty;

            DataRow stcDR_Row = null;
            Xml.RecordingUnits objRecordingUnits = null;
            ResultSort objResultSort = null;

            //見出し
            exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_STATUS, "順位", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_TEAMNO, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_TEAM, "ﾁｰﾑ", Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_KYOGISYA, IniCov.Write_ShimeiTitle(), Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_KANA, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
            // The 所属地 and 所属 headings follow the same IniCov switches as the data cells below, so
            // a hidden column stays blank in both.
            if (base.IniCov.Visible_Syozokuchi)
            {
                exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_TIMEI, "所属地", Excel.XlHAlign.xlHAlignLeft);
            }
            if (base.IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_SYOZOKU, "所属", Excel.XlHAlign.xlHAlignLeft);
            }
            exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_KUKANSOKU_FIRST, "通過ﾀｲﾑ", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_KUKANSOKU_FIRST + 2, "繰上時刻", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_COMMENT_FIRST, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);

            //罫線
            exlParamExcelFile.Line(intParamExcelRow, C050101_FIRST_COLUMN, intParamExcelRow, C050101_CLM_COMMENT_FIRST);

            // The data rows start directly below the heading row.
            intParamExcelRow += 1;
            #region "データ作成"
            objRecordingUnits = new Common.Xml.RecordingUnits();

            objResultSort = new ResultSort(this.ValueSortID);
            // Rows are ordered once by JyuniAfterSort, using the event class, the first table of
            // ValueDataSet and ValueSortFlg.
            DataView dv = objResultSort.JyuniAfterSort(this.mSyumokuKbn,
                                       this.ValueDataSet.Tables[0],
                                       this.ValueSortFlg);
            //本表データ
            if (0 < dv.Count)
            {
                for (Int32 i = 0; i < dv.Count; i++)
                {
                    // JyuniDisplayCov below both formats the rank and sets flgRecordRemains. That
                    // flag decides, for this row, whether times are written and how comments are
                    // abbreviated.
                    stcDR_Row = dv[i].Row;
                    //順位
                    exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_STATUS, XmlCov.JyuniDisplayCov(MyParse.TO_Int(stcDR_Row["JYUNI"]),
                                                             out flgRecordRemains), Excel.XlHAlign.xlHAlignRight);
                    //ﾅﾝﾊﾞｰ
                    exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_TEAMNO, MyParse.TO_Char(stcDR_Row["TEAMNO"]), Excel.XlHAlign.xlHAlignRight);
                    //ﾁｰﾑ
                    exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_TEAM, MyParse.TO_Char(stcDR_Row["TEAMMEI"]), Excel.XlHAlign.xlHAlignLeft);
                    //氏名
                    exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_KYOGISYA,
                        IniCov.Write_Shimei(MyParse.TO_Char(stcDR_Row["KYOGISYAMEI"]), MyParse.TO_Char(stcDR_Row["GAKUNEN"]), MyParse.TO_Char(stcDR_Row["SEINEN"]))
                        , Excel.XlHAlign.xlHAlignLeft);
                    //ふりがな
                    exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_KANA, MyParse.TO_Char(stcDR_Row["KYOGISYAKANA"]), Excel.XlHAlign.xlHAlignLeft);
                    if (base.IniCov.Visible_Syozokuchi)
                    {
                        //所属地
                        exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_TIMEI, MyParse.TO_Char(stcDR_Row["SYOZOKUTIMEI"]), Excel.XlHAlign.xlHAlignLeft);
                    }
                    if (base.IniCov.Visible_Syozoku)
                    {
                        //所属名
                        exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_SYOZOKU, MyParse.TO_Char(stcDR_Row["SYOZOKUMEI"]), Excel.XlHAlign.xlHAlignLeft);
                    }

                    // The event and record classes are read from each row, so every team's times
                    // are formatted with its own row's classes.
                    intSyumokuKbn = MyParse.TO_Int(stcDR_Row["SYUMOKUKUBUN"]);
                    intKirokuKbn = MyParse.TO_Int(stcDR_Row["KIROKUKUBUN"]);
                    //ラップ記録
                    if (flgRecordRemains)
                    {
                        // The passing time (TUKATIME) and the moved-up time (KURIAGEKIROKU) are
                        // written only when the rank flag is set; otherwise columns 15 and 17 stay
                        // empty.
                        exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_KUKANSOKU_FIRST,
                            objRecordingUnits.ConvertDisplay(intSyumokuKbn, intKirokuKbn, MyParse.TO_Decimal(stcDR_Row["TUKATIME"]))
                            , Excel.XlHAlign.xlHAlignRight);
                        exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_KUKANSOKU_FIRST + 2,
                                                 objRecordingUnits.ConvertDisplay(intSyumokuKbn, intKirokuKbn, MyParse.TO_Decimal(stcDR_Row["KURIAGEKIROKU"]))
                                                 , Excel.XlHAlign.xlHAlignRight);
                    }
                    //コメント
                    strMainCommentPrint = GetCommentWithoutRekidaiKiroku(flgRecordRemains, MyParse.TO_Char(stcDR_Row["COMMENT"]));
                    exlParamExcelFile.Write4(intParamExcelRow, C050101_CLM_COMMENT_FIRST, strMainCommentPrint, Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamExcelRow, C050101_CLM_COMMENT_FIRST);

                    intParamExcelRow += 1;
                }
                // Stepping back makes the return value the last data row. With no rows there is no
                // step back, so the row just after the headings is returned.
                intParamExcelRow -= 1;
            }

            #endregion

            return intParamExcelRow;
        }

        private Int32 GetCommentBunruiByPK(Int32 intParamCommNo)
        {
            Int32 intBunrui = 0;
            // Returns 0 when the view is missing or empty, when the number is not positive, when
            // no row has that COMMENTNO, or when its BUNRUI is DBNull. Otherwise it returns the
            // BUNRUI of the first matching row.
            if (m_CommentView != null && m_CommentView.Table.Rows.Count > 0 && intParamCommNo > 0)
            {
                // The filter text is built as, for example, "COMMENTNO=12".
                DataRow[] drCommentRows = m_CommentView.Table.Select("COMMENTNO=" + intParamCommNo.ToString());
                if (drCommentRows.Length > 0 && drCommentRows[0]["BUNRUI"] != System.DBNull.Value)
                {
                    intBunrui = Convert.ToInt32(drCommentRows[0]["BUNRUI"]);
                }
            }
            return intBunrui;
        }

        private String GetCommentWithoutRekidaiKiroku(Boolean blnParamJyuniFLG, String strParamComments)
        {
            Int32 intBunrui = Int32.MinValue;
            String strPrintComments = String.Empty;
            String strCovComment = String.Empty;
            String strCommentNo = String.Empty;
            String[] arrComments;

            // Each comma-separated entry is abbreviated by CovRyaku using the rank flag. Entries
            // that become empty, or whose result carries no comment number, are dropped.
            arrComments = strParamComments.Split(',');
            foreach (String strOrgCommnet in arrComments)
            {
                strCovComment = CommentCov.CovRyaku(strOrgCommnet, blnParamJyuniFLG);
                if (!String.IsNullOrEmpty(strCovComment))
                {
                    strCommentNo = CommentCov.GetCommentNo(strCovComment);
                    if (!String.IsNullOrEmpty(strCommentNo))
                    {
                        intBunrui = this.GetCommentBunruiByPK(Convert.ToInt32(strCommentNo));
                        // Only classes greater than 1 are kept, so class 0 (not found) and class 1
                        // are filtered out. For example, entries with classes 1 and 3 yield only
                        // the second, and two kept entries are joined as "x,y".
                        if (intBunrui > 0 && !intBunrui.Equals(1))
                        {
                            if (strPrintComments.Length > 0)
                            {
                                strPrintComments += ",";
                            }
                            strPrintComments += strCovComment;
                        }
                    }
                }
            }
            return strPrintComments;
        }
    }
}
