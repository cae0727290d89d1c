/*
 * Builds a relay timed-race result list in Excel from a template workbook, filling team rows from
 * the first table of ValueDataSet and member rows from the second. Execute drives the whole job:
 * it picks the .xls or .xlsx template, opens it, and writes the page header and main list. It then
 * sets up printing, optionally fills a per-event sheet, deletes the sheets the layout does not
 * need and hands the file to EndJob. How many entries m_SyukeikyogiInfoList holds decides the
 * layout throughout: one or none gives a 25-column sheet, more than one gives a 27-column sheet
 * plus a summary sheet. m_RightEndColumnIndex is set by Execute before the list methods read it
 * for their border lines.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.TimeraceTotal
{
    using MiteVio.DRADEBEX.UtilityEfml.Common;
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
    using System;
    using System.Data;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
    using Excel = Microsoft.Office.Interop.Excel;
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
    using MiteVio.DRADEBEX.UtilityEfml.Utility;

    /// <summary>
    /// Relies on inherited state (IniCov, XmlCov, CommentCov, mAthleticEvents, ValueDataSet,
    /// m_SyukeikyogiInfoList, m_RightEndColumnIndex). Execute assigns these before the private
    /// output methods use them, so the output methods must not be called on their own.
    /// </summary>
    internal class C130104EXECUTE : C130103EXECUTE
    {
        /// <summary>
        /// 実行
        /// </summary>
        internal void Execute()
        {
            // Declared outside the try so the catch block can dispose a workbook that was opened
            // before the failure.
            ExcelExClass mExcelFile = null;

            const string XLS_FILE = @"\TimeraceTotal\130104リザルトリスト(任意タイムレースリレー).xls"; //モードによって違うとこ！
            const string XLSX_FILE = @"\TimeraceTotal\130104リザルトリスト(任意タイムレースリレー).xlsx"; //モードによって違うとこ！
            // The .xls name is the default and is replaced only when the platform reports xlsx
            // support. The chosen name is then used for both the template path and the output
            // path.
            string strTemplateFileName = XLS_FILE;
            if (CoreGadgets.PrimaryGears.OfficeVersionXlsx)
            {
                strTemplateFileName = XLSX_FILE;
            }
            try
            {
                // New helper instances are created on every run, and both exit paths set them back
                // to null, so nothing carries over from a previous report.
                this.IniCov = new IniConvert();
                this.XmlCov = new XmlCovert();
                this.mAthleticEvents = new AthleticEvents();

                SQL_SELa905 sqlAOBa905 = PrintForTimeraceTotal.ExecuteSQL_SELa905();

                //commentクラスにも保持する
                this.CommentCov = new CommentCollection();
                // The comment table from the first result table of the query is loaded here. Later
                // calls to CovRyaku and FooterText depend on it, so this must happen before any
                // list output.
                this.CommentCov.GetCommentTable(sqlAOBa905.ResultSet.Tables[0]);

                // ValueOutputFlg, the template path and the output path are passed together. Open
                // must follow before anything is written to the workbook.
                mExcelFile = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath(strTemplateFileName), this.GetOutPath(strTemplateFileName));

                //EXCELファイルを開く
                mExcelFile.Open();

                // Must run before the next lines, because the sheet choice and column count below
                // branch on m_SyukeikyogiInfoList.Count.
                this.SQL_AnyTimeRaceSyukeiKyogiInfo();

                int sheetIndex = 1;                 //シート番号
                this.m_RightEndColumnIndex = 25;    //最終カラム
                // With more than one entry, the second sheet is used and two extra columns appear:
                // a "※" event-ID column at 21 pushes the heat, lane and rank columns from 21–25 to
                // 23–27.
                if (1 < this.m_SyukeikyogiInfoList.Count) { sheetIndex = 2; this.m_RightEndColumnIndex = 27; }// 見本の関係1/2ページシート反転する
                mExcelFile.SheetsSelect(sheetIndex);
                // The returned row is the starting point for the main list. The main list skips
                // two rows from it for the title and two more for the column labels.
                int intRowIndex = this.AnyTimeraceTotal_Output_PageHeader(mExcelFile);
                int intLastRow = this.AnyTimeraceTotal_Output_MainList(intRowIndex, mExcelFile);

                // The legend footer is written only when the comment table adds something beyond
                // the bare label "凡例 " (with its trailing space).
                if (CommentCov.FooterText() != "凡例 ")
                {
                    mExcelFile.PageLeftFooder(CommentCov.FooterText());
                }

                // MainList returns the first row after the last team block, so one is subtracted
                // to get the last row that was actually written.
                intLastRow--;//Index調整

                // Matches the row arithmetic in MainList. If the header returns 5, the title goes
                // on row 7 and the column labels on row 9, which equals 5 + 4, and data starts on
                // row 10. This offset must change if the gaps in MainList or ListTitleHeader
                // change.
                intRowIndex += 4; //ページ繰り返し開始行 
                // The print area runs from column 1 to the last used column. The column-label row
                // and the row after it are passed as the repeating rows.
                mExcelFile.SetPrintArea(1, intRowIndex, (intRowIndex + 1), 1, intLastRow, m_RightEndColumnIndex);

                DataView dvPage = new DataView(this.ValueDataSet.Tables[0]);
                // This reads the first result row, so page breaks are set only when the result
                // table has rows.
                if (0 < dvPage.Count)
                {
                    // Page breaks follow SYUMOKUKUBUN as found in the first result row only. The
                    // breakpoints were already recorded per team block by MainList.
                    mExcelFile.SetPageBreakLine(MyParse.TO_Int(dvPage[0]["SYUMOKUKUBUN"]), 0, (intRowIndex + 1), intLastRow);
                }

                mExcelFile.SetPrintLine(intRowIndex);

                if (1 < this.m_SyukeikyogiInfoList.Count)
                {
                    //集計競技順にヘッダー作成
                    mExcelFile.SheetsSelect(3);
                    // On the summary sheet this field holds a starting column of 5 rather than a
                    // right edge. It is set before the header call, which runs on the newly
                    // selected sheet.
                    this.m_RightEndColumnIndex = 5;    //開始カラム

                    this.AnyTimeraceTotal_Output_PageHeader(mExcelFile);

                    intLastRow = 7;
                    // The per-event list on the summary sheet starts at row 7.
                    intLastRow = this.AnyTimeraceTotal_Output_KyogiList(intLastRow, mExcelFile);

                }

                if (1 < this.m_SyukeikyogiInfoList.Count)
                {
                    // In the multi-event layout the single-event sheet 1 is removed, so the former
                    // sheets 2 and 3 become sheets 1 and 2.
                    mExcelFile.DeleteSheet(1);
                }
                else
                { 
                    //全員集計競技用ページは不要
                    mExcelFile.DeleteSheet(2);
                    // Excel renumbers sheets after a deletion, so the second DeleteSheet(2)
                    // removes what was originally sheet 3. Both multi-event sheets are gone and
                    // only sheet 1 remains.
                    mExcelFile.DeleteSheet(2);
                }

                // After the deletions, index 1 is the main list in either layout, so the workbook
                // is left with that sheet active before printing is enabled.
                mExcelFile.SheetsSelect(1);
                mExcelFile.AllSheetPrintOn();

                //終了処理
                mExcelFile.EndJob(this.ValueCyohyoID);

                // Cleared only after EndJob. The catch path below disposes the workbook explicitly
                // instead.
                mExcelFile = null;
                this.XmlCov = null;
                this.CommentCov = null;
                this.IniCov = null;
                this.mAthleticEvents = null;
            }
            catch (Exception e)
            {
                // EXCEL,DBのクローズ処理を追加する
                if (mExcelFile != null)
                {
                    // Dispose is called only on failure. On success, EndJob is the last call made
                    // on the workbook before the reference is dropped.
                    mExcelFile.Dispose();
                }

                mExcelFile = null;
                this.XmlCov = null;
                this.CommentCov = null;
                this.IniCov = null;
                this.mAthleticEvents = null;
                throw e;
            }
        }
   
        /// <summary>
        /// Writes the list title on the given row, moves down two rows and writes the column labels
        /// with a bottom border. Because the row index is passed by ref, the caller continues from
        /// the column-label row. The columns used are odd numbers from 1 to 25, or to 27 in the
        /// multi-event layout.
        /// </summary>
        private void AnyTimeraceTotal_Output_ListTitleHeader(ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat ewfFormat = new ExcelWriteFormat();
            ewfFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            ewfFormat.SetFontSize = 12.0;
            ewfFormat.SetFontBold = true;

            // More than one summary entry means the multi-event title.
            if (1 < m_SyukeikyogiInfoList.Count)
            {
                if (IsEnglishResult())
                {
                    exlParamExcelFile.Write2(intParamRowIndex, 1, "Time Race Summary", ewfFormat);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamRowIndex, 1, "タイムレース", ewfFormat);
                }
            }
            else
            {
                if (IsEnglishResult())
                {
                    int intMAEKUMI = 0;
                    string sIMAEKUMI = ToEnglishString("タイムレース集計");
                    string strTitle;
                    // The row with the highest SYUKEIMAEKUMI supplies the number that is formatted
                    // into the translated title. With no rows, the "タイムレース集計" text is formatted
                    // with 0 instead.
                    System.Data.DataRow[] top1 = ValueDataSet.Tables[0].Select("SYUKEIMAEKUMI = MAX(SYUKEIMAEKUMI)");
                    if (0 < top1.Length)
                    {
                        intMAEKUMI = Convert.ToInt32(top1[0]["SYUKEIMAEKUMI"]);
                        sIMAEKUMI = ToEnglishString("タイムレース");
                    }
                    strTitle = string.Format(sIMAEKUMI, intMAEKUMI);
                    exlParamExcelFile.Write2(intParamRowIndex, 1, strTitle, ewfFormat);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamRowIndex, 1, "タイムレース決勝", ewfFormat);
                }
            }

            // The row height is set with the bold 12-point format so the title row matches its
            // font. A separate default format is used for the label row below.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15.0, ewfFormat);

            // Leaves one blank row between the title and the column labels. Execute's +4 offset
            // depends on this gap.
            intParamRowIndex += 2;

            ExcelWriteFormat ewfListFormat = new ExcelWriteFormat();

            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15.0, ewfListFormat);

            if (m_SyukeikyogiInfoList.Count <= 1)
            {
                if (IsEnglishResult())
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 1, ToEnglishString("順位"), Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex, 1);
                    exlParamExcelFile.Write4(intParamRowIndex, 3, ToEnglishString("ﾁｰﾑ"), Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 5, ToEnglishString("ｵｰﾀﾞｰ"), Excel.XlHAlign.xlHAlignCenter);
                    exlParamExcelFile.TextFit(intParamRowIndex, 5);
                    exlParamExcelFile.Write4(intParamRowIndex, 7, ToEnglishString("ﾅﾝﾊﾞｰ"), Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 9, ToEnglishString("氏名"), Excel.XlHAlign.xlHAlignLeft);

                    // PrintSyozoku chooses where the English affiliation label goes: "3" puts a
                    // nationality label at column 13, "2" puts the affiliation label at column 15,
                    // and any other value puts it at column 13.
                    if (PrivateProFile.PrintSyozoku == "3") //国籍
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 13, ToEnglishString("国籍"), Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.TextFit(intParamRowIndex, 13);
                    }
                    else if (PrivateProFile.PrintSyozoku == "2") //出身（学校）
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 15, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);
                    }
                    else
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 13, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);
                    }

                    exlParamExcelFile.Write4(intParamRowIndex, 17, ToEnglishString("記録"), Excel.XlHAlign.xlHAlignRight);

                    exlParamExcelFile.Write4(intParamRowIndex, 19, ToEnglishString("ｺﾒﾝﾄ"), Excel.XlHAlign.xlHAlignLeft);
                    // The heat, lane and rank labels are combined into one parenthesised text,
                    // which is merged across columns 21–25 instead of being written one per
                    // column.
                    string sTitle = "(" + ToEnglishString("組（トラック）") + "  " + ToEnglishString(this.XmlCov.LeanTitle()) + "  " + ToEnglishString("順位") + ")";
                    exlParamExcelFile.Write4(intParamRowIndex, 21, "", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, 21, intParamRowIndex, 25, sTitle);
                }
                else
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 1, "順位", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 3, "ﾁｰﾑ名", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 5, "ｵｰﾀﾞｰ", Excel.XlHAlign.xlHAlignCenter);
                    exlParamExcelFile.Write4(intParamRowIndex, 7, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 9, "氏名", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 11, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);

                    //++出身 2016/03/23 ---------
                    if (PrivateProFile.PrintSyozoku != "2") //出身（学校）
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 13, "所属地", Excel.XlHAlign.xlHAlignLeft);
                    }
                    if (PrivateProFile.PrintSyozoku != "3") // 国籍
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 15, "所属", Excel.XlHAlign.xlHAlignLeft);
                    }
                    //---------- 出身 2016/03/23 --
                    exlParamExcelFile.Write4(intParamRowIndex, 17, "記録", Excel.XlHAlign.xlHAlignRight);

                    exlParamExcelFile.Write4(intParamRowIndex, 19, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 21, "組", Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 23, this.XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 25, "着順", Excel.XlHAlign.xlHAlignRight);
                }
            }
            else
            {
                if (IsEnglishResult())
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 1, ToEnglishString("順位"), Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamRowIndex, 1);
                    exlParamExcelFile.Write4(intParamRowIndex, 3, ToEnglishString("ﾁｰﾑ"), Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 5, ToEnglishString("ｵｰﾀﾞｰ"), Excel.XlHAlign.xlHAlignCenter);
                    exlParamExcelFile.TextFit(intParamRowIndex, 5);
                    exlParamExcelFile.Write4(intParamRowIndex, 7, ToEnglishString("ﾅﾝﾊﾞｰ"), Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 9, ToEnglishString("氏名"), Excel.XlHAlign.xlHAlignLeft);

                    if (PrivateProFile.PrintSyozoku == "3") //国籍
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 13, ToEnglishString("国籍"), Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.TextFit(intParamRowIndex, 13);
                    }
                    else if (PrivateProFile.PrintSyozoku == "2") //出身（学校）
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 15, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);
                    }
                    else
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 13, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);
                    }

                    exlParamExcelFile.Write4(intParamRowIndex, 17, ToEnglishString("記録"), Excel.XlHAlign.xlHAlignRight);

                    exlParamExcelFile.Write4(intParamRowIndex, 19, ToEnglishString("ｺﾒﾝﾄ"), Excel.XlHAlign.xlHAlignLeft);
                    // "※" labels column 21, where MainList writes the event ID looked up for each
                    // team.
                    exlParamExcelFile.Write4(intParamRowIndex, 21, "※", Excel.XlHAlign.xlHAlignLeft);
                    string sTitle = "(" + ToEnglishString("組（トラック）") + "  " + ToEnglishString(this.XmlCov.LeanTitle()) + "  " + ToEnglishString("順位") + ")";
                    exlParamExcelFile.Write4(intParamRowIndex, 23, "", Excel.XlHAlign.xlHAlignLeft);
                    // Same combined label as the single layout, but merged over 23–27 because the
                    // extra column shifts it right.
                    exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, 23, intParamRowIndex, 27, sTitle);
                }
                else
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 1, "順位", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 3, "ﾁｰﾑ名", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 5, "ｵｰﾀﾞｰ", Excel.XlHAlign.xlHAlignCenter);
                    exlParamExcelFile.Write4(intParamRowIndex, 7, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 9, "氏名", Excel.XlHAlign.xlHAlignLeft);

                    exlParamExcelFile.Write4(intParamRowIndex, 11, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);

                    //++出身 2016/03/23 ---------
                    if (PrivateProFile.PrintSyozoku != "2") //出身（学校）
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 13, "所属地", Excel.XlHAlign.xlHAlignLeft);
                    }
                    if (PrivateProFile.PrintSyozoku != "3") // 国籍
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 15, "所属", Excel.XlHAlign.xlHAlignLeft);
                    }
                    //---------- 出身 2016/03/23 --

                    exlParamExcelFile.Write4(intParamRowIndex, 17, "記録", Excel.XlHAlign.xlHAlignRight);

                    exlParamExcelFile.Write4(intParamRowIndex, 19, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);

                    exlParamExcelFile.Write4(intParamRowIndex, 21, "※", Excel.XlHAlign.xlHAlignRight);

                    exlParamExcelFile.Write4(intParamRowIndex, 23, "組", Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 25, this.XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 27, "着順", Excel.XlHAlign.xlHAlignRight);
                }
            }

            // The bottom border runs to m_RightEndColumnIndex, so Execute must have set 25 or 27
            // before this call.
            exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, this.m_RightEndColumnIndex, ExcelBaseClass.MyLinePosition.Bottom);
        }
        
        //-------------------------------------
        // ２競技会スコア以上のリスト
        //-------------------------------------
        private int AnyTimeraceTotal_Output_MainList(int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            bool noWriteFlag;
            ExcelWriteFormat ewfFormat = new ExcelWriteFormat();
            RecordingUnits clsRecordingUnits = new RecordingUnits();

            // dataView01 holds team rows in their stored order. dataView02 is re-filtered for each
            // team by KYOGISYANO.
            DataView dataView01 = new DataView(this.ValueDataSet.Tables[0]);
            DataView dataView02 = new DataView(this.ValueDataSet.Tables[1]);

            int intRowCount = dataView01.Count;

            // Skips two rows below the page header before the list title.
            intParamRowIndex += 2;
            
            this.AnyTimeraceTotal_Output_ListTitleHeader(ref intParamRowIndex, exlParamExcelFile);
            // Moves past the column-label row, so the first team starts on the row after it.
            intParamRowIndex++;

            for (int intCov = 0; intCov < intRowCount; intCov++)
            {
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15.0, ewfFormat);

                // noWriteFlag from the rank conversion is passed to CovRyaku on the comment
                // column. The second JyuniDisplayCov call later overwrites it after the comment
                // has been written.
                exlParamExcelFile.Write4(intParamRowIndex, 1, this.XmlCov.JyuniDisplayCov(MyParse.TO_Int(dataView01[intCov]["JYUNI"]), out noWriteFlag), Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.TextFit(intParamRowIndex, 1);
                exlParamExcelFile.Write4(intParamRowIndex, 3, MyParse.TO_Char(dataView01[intCov]["KYOGISYAMEI"]), Excel.XlHAlign.xlHAlignLeft);
                // The team kana goes one row below the team name, so every block needs at least
                // two rows. The switch below makes sure of this.
                exlParamExcelFile.Write4(intParamRowIndex + 1, 3, MyParse.TO_Char(dataView01[intCov]["KYOGISYAKANA"]), Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write4(intParamRowIndex, 17, MyParse.TO_Char(dataView01[intCov].Row["KIROKU"]), Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write4(intParamRowIndex, 19, this.CommentCov.CovRyaku(MyParse.TO_Char(dataView01[intCov]["COMMENT"]), noWriteFlag), Excel.XlHAlign.xlHAlignLeft);

                if (m_SyukeikyogiInfoList.Count <= 1)
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 21, MyParse.TO_Char(dataView01[intCov]["SYUKEIMAEKUMI"]), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 23, MyParse.TO_Char(dataView01[intCov]["SYUKEIMAELANE"]), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 25, this.XmlCov.JyuniDisplayCov(MyParse.TO_Int(dataView01[intCov]["SYUKEIMAEJYUNI"]), out noWriteFlag), Excel.XlHAlign.xlHAlignRight);
                }
                else
                {
                    string intKyogisyaId = string.Empty;
                    int kyogiNo = MyParse.TO_Int(dataView01[intCov]["KYOGINO"]);
                    int subNo = MyParse.TO_Int(dataView01[intCov]["SUBNO"]);
                    // Finds the summary entry that matches both KYOGINO and SUBNO. When none
                    // matches, the index is -1 and the "※" column is left blank.
                    int serchIndex = m_SyukeikyogiInfoList.FindIndex(delegate(SYUKEI_KYOGI_INFO searchInfo)
                    {
                        if ((searchInfo.KYOGINO == kyogiNo) &&
                            (searchInfo.SUBNO == subNo))
                        {
                            return true;
                        }
                        return false;
                    });

                    if (0 <= serchIndex)
                    {
                        int id = m_SyukeikyogiInfoList[serchIndex].ID;
                        intKyogisyaId = id.ToString();
                    }
                    exlParamExcelFile.Write4(intParamRowIndex, 21, intKyogisyaId, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 23, MyParse.TO_Char(dataView01[intCov]["SYUKEIMAEKUMI"]), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 25, MyParse.TO_Char(dataView01[intCov]["SYUKEIMAELANE"]), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 27, this.XmlCov.JyuniDisplayCov(MyParse.TO_Int(dataView01[intCov]["SYUKEIMAEJYUNI"]), out noWriteFlag), Excel.XlHAlign.xlHAlignRight);
                }

                // Clearing the filter first makes sure the new filter replaces the previous team's
                // filter instead of combining with it.
                dataView02.RowFilter = null;
                dataView02.RowFilter = "KYOGISYANO = " + MyParse.TO_Char(dataView01[intCov]["KYOGISYANO"]);
                // The member loop starts on the team's own row, so member 1 shares a row with the
                // team name and member 2 shares one with the team kana. Each member advances the
                // row by one.
                for (int intTeamCov = 0; intTeamCov < dataView02.Count; intTeamCov++)
                {
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15.0, ewfFormat);
                    exlParamExcelFile.Write4(intParamRowIndex, 5, MyParse.TO_Char(dataView02[intTeamCov]["SOUJUN"]), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamRowIndex, 7, this.Write_KyogisyaNumber(MyParse.TO_Char(dataView02[intTeamCov]["NUMBER1"]), MyParse.TO_Int(dataView02[intTeamCov]["NUMBER2"])), Excel.XlHAlign.xlHAlignRight);

                    string strKyogisyamei = this.IniCov.Write_Shimei(MyParse.TO_Char(dataView02[intTeamCov]["KYOGISYAMEI"]), MyParse.TO_Char(dataView02[intTeamCov]["GAKUNEN"]), MyParse.TO_Char(dataView02[intTeamCov]["SEINEN"]));
                    exlParamExcelFile.Write4(intParamRowIndex, 9, strKyogisyamei, Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 11, MyParse.TO_Char(dataView02[intTeamCov]["KYOGISYAKANA"]), Excel.XlHAlign.xlHAlignLeft);

                    //++出身 2016/03/23 ---------
                    if (PrivateProFile.PrintSyozoku != "2") //出身（学校）
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 13, MyParse.TO_Char(dataView02[intTeamCov]["SYOZOKUTIMEI"]), Excel.XlHAlign.xlHAlignLeft);
                    }
                    if (PrivateProFile.PrintSyozoku != "3") // 国籍
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, 15, MyParse.TO_Char(dataView02[intTeamCov]["SYOZOKUMEI"]), Excel.XlHAlign.xlHAlignLeft);
                    }
                    //---------- 出身 2016/03/23 --
                
                    intParamRowIndex++;
                }

                // Pads short blocks. A team with no members gets four blank rows. A team with one
                // member gets one extra row so the kana row is not overwritten by the next team.
                // Two or more members already cover the kana row.
                switch (dataView02.Count)
                {
                    case 0:
                        // With no members, the row index has not moved, so the team row and the
                        // three rows below it get heights. For example, a team at row 10 fills
                        // rows 10–13 and the next team starts at 14.
                        for (int intCov02 = 0; intCov02 < 4; intCov02++)
                        {
                            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15.0, ewfFormat);
                            intParamRowIndex++;
                        }
                        break;

                    case 1:
                        intParamRowIndex++;
                        break;
                }

                // Draws the line on the block's last row. For a four-member team starting at row
                // 10, the index is now 14 and the line goes on row 13.
                exlParamExcelFile.Line(intParamRowIndex - 1, 1, intParamRowIndex - 1, this.m_RightEndColumnIndex);

                // A breakpoint is recorded at the first row of the next block, so Execute's page
                // breaks never split a team.
                exlParamExcelFile.AddPageBreakPoint(intParamRowIndex);
            }

            // Returns the row after the last block, which is why Execute subtracts one before
            // setting the print area.
            return intParamRowIndex;
        }
    }
}
