/*
 * Writes the ekiden section-results list to Excel from a template, one row per runner. Execute
 * opens the workbook and lets the base class write the page header across 17 columns. It then
 * fills the detail area, sets the print area and footer, and finishes with EndJob, which also
 * receives ValueLapID. Output_MainList writes a column-header row, sorts Tables[0] by rank using
 * the sort ID set in the constructor, and prints team, runner and section time in odd columns 1 to
 * 17.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    using System;
    using System.Data;
    using Excel = Microsoft.Office.Interop.Excel;
    using MiteVio.DRADEBEX.UtilityEfml.Common;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

    /// <summary>
    /// リザルトリスト(駅伝区間成績)
    /// </summary>
    internal class C090703EXECUTE : C090701EXECUTE
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal C090703EXECUTE()
            : base()
        {
            try
            {
                // Set here, before Execute, so that the ResultSort in Output_MainList picks up
                // this list's sort ID; KukanListFLG is set alongside it.
                this.ValueSortID = BaseInfo.SortID.C090703;
                this.KukanListFLG = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// エクセル作成
        /// </summary>
        internal override void Execute()
        {
            // Declared outside the try so a partly built workbook can be disposed in the catch
            // block.
            ExcelExClass exlExcelFile = null;

            try
            {
                exlExcelFile = new ExcelExClass(
                   this.ValueOutputFlg,
                   this.GetTempletePath(@"\ResultRegistration\090703リザルトリスト(駅伝区間成績).xls"),
                   this.GetOutPath(@"\ResultRegistration\090703リザルトリスト(駅伝区間成績).xls"));

                exlExcelFile.Open();

                //ヘッダ出力
                int intExcelRow = Output_Header(17, exlExcelFile);

                //明細部
                int intMainRowCount = Output_MainList(intExcelRow + 1, exlExcelFile);

                //印刷領域設定
                exlExcelFile.SetPrintArea(1, intExcelRow, intExcelRow + 1, 1, intMainRowCount, 17);

                //部署機関名称を左フッダに設定
                exlExcelFile.PageLeftFooder(this.CommentCov.FooterText());

                //帳票（毎回）など
                exlExcelFile.EndJob(this.ValueCyohyoID, this.ValueTAIKAINO, this.ValueKYOGINO, this.ValueSubNo, this.ValueRoundNO, this.ValueKumiNo, this.ValueLapID);

                // After EndJob the local reference is dropped; Dispose runs only on the failure
                // path below.
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                // If the constructor threw, the variable is still null and there is nothing to
                // dispose.
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                }
                exlExcelFile = null;

                throw ex;
            }
        }

        /// <summary>
        /// 明細部出力
        /// </summary>
        /// <param name="intParamExcelRow">Excel行</param>
        /// <param name="exlParamExcelFile">リザルトリスト(駅伝区間成績)ファイル名</param>
        /// <returns>行</returns>
        private int Output_MainList(int intParamExcelRow, ExcelExClass exlParamExcelFile)
        {
            bool blnCommentEnableFLG;
            // Declared before the try so the finally block can clear the converter on every exit.
            RecordingUnits rduRecordingUnits = null;
            ResultSort clsResultSort = null;
            DataView dvwDataView = null;
            DataRow dtrSelectRow = null;
            int intSyumokuKB = 0; // 種目区分
            int intKirokuKB = 0; // 記録区分
            try
            {
                rduRecordingUnits = new RecordingUnits();

                //列ヘッダ
                exlParamExcelFile.Write4(intParamExcelRow, 1, "順位", Excel.XlHAlign.xlHAlignRight);

                // Headings and data use only odd columns 1 to 17; this method writes nothing to
                // the even columns between them.
                exlParamExcelFile.Write4(intParamExcelRow, 3, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);

                exlParamExcelFile.Write4(intParamExcelRow, 5, "ﾁｰﾑ", Excel.XlHAlign.xlHAlignLeft);

                exlParamExcelFile.Write4(intParamExcelRow, 7, this.IniCov.Write_ShimeiTitle(), Excel.XlHAlign.xlHAlignLeft);

                exlParamExcelFile.Write4(intParamExcelRow, 9, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);

                // The area and affiliation headings appear only when the matching setting is on.
                // The detail loop checks the same settings, so headings and data stay in step.
                if (this.IniCov.Visible_Syozokuchi)
                {
                    exlParamExcelFile.Write4(intParamExcelRow, 11, "所属地", Excel.XlHAlign.xlHAlignLeft);
                }
                if (this.IniCov.Visible_Syozoku)
                {
                    exlParamExcelFile.Write4(intParamExcelRow, 13, "所属", Excel.XlHAlign.xlHAlignLeft);
                }
                exlParamExcelFile.Write4(intParamExcelRow, 15, "区間記録", Excel.XlHAlign.xlHAlignRight);

                exlParamExcelFile.Write4(intParamExcelRow, 17, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);

                //罫線
                exlParamExcelFile.Line(intParamExcelRow, 1, intParamExcelRow, 17);

                // Data starts on the row below the column header.
                intParamExcelRow++;

                //順位決定テーブル読込み
                clsResultSort = new ResultSort(this.ValueSortID);

                // The sort rule is the C090703 ID set in the constructor.
                dvwDataView = clsResultSort.JyuniAfterSort(this.mSyumokuKbn, this.ValueDataSet.Tables[0], this.ValueSortFlg);

                // With no runners the loop and the final step-back are skipped, so the returned
                // row is the empty row just below the header.
                if (0 < dvwDataView.Count)
                {
                    for (int intViewRowIndex = 0; intViewRowIndex < dvwDataView.Count; intViewRowIndex++)
                    {
                        dtrSelectRow = dvwDataView[intViewRowIndex].Row;

                        //順位
                        exlParamExcelFile.Write4(intParamExcelRow, 1, this.XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrSelectRow["JYUNI"]), out blnCommentEnableFLG), Excel.XlHAlign.xlHAlignRight);

                        //ﾅﾝﾊﾞｰ
                        exlParamExcelFile.Write4(intParamExcelRow, 3, MyParse.TO_Char(dtrSelectRow["TEAMNO"]), Excel.XlHAlign.xlHAlignRight);

                        //チーム名
                        exlParamExcelFile.Write4(intParamExcelRow, 5, MyParse.TO_Char(dtrSelectRow["TEAMMEI"]), Excel.XlHAlign.xlHAlignLeft);

                        //氏名
                        exlParamExcelFile.Write4(intParamExcelRow, 7, this.IniCov.Write_Shimei(MyParse.TO_Char(dtrSelectRow["KYOGISYAMEI"]), MyParse.TO_Char(dtrSelectRow["GAKUNEN"]), MyParse.TO_Char(dtrSelectRow["SEINEN"])), Excel.XlHAlign.xlHAlignLeft);

                        //氏名カナ
                        exlParamExcelFile.Write4(intParamExcelRow, 9, MyParse.TO_Char(dtrSelectRow["KYOGISYAKANA"]), Excel.XlHAlign.xlHAlignLeft);
                        //所属地名称
                        if (this.IniCov.Visible_Syozokuchi)
                        {
                            //所属地名称
                            exlParamExcelFile.Write4(intParamExcelRow, 11, MyParse.TO_Char(dtrSelectRow["SYOZOKUTIMEI"]), Excel.XlHAlign.xlHAlignLeft);
                        }

                        if (this.IniCov.Visible_Syozoku)
                        {
                            //所属名称
                            exlParamExcelFile.Write4(intParamExcelRow, 13, MyParse.TO_Char(dtrSelectRow["SYOZOKUMEI"]), Excel.XlHAlign.xlHAlignLeft);
                        }

                        // 種目区分
                        intSyumokuKB = MyParse.TO_Int(dtrSelectRow["SYUMOKUKUBUN"]);

                        // 記録区分
                        intKirokuKB = MyParse.TO_Int(dtrSelectRow["KIROKUKUBUN"]);

                        // 記録返還処理
                        if (blnCommentEnableFLG)
                        {
                            // The section time is printed only when the rank display allows it.
                            // The comment is written either way, with the same flag passed to
                            // CovRyaku.
                            exlParamExcelFile.Write4(intParamExcelRow, 15, rduRecordingUnits.ConvertDisplay(intSyumokuKB, intKirokuKB, MyParse.TO_Decimal(dtrSelectRow["KUKANTIME"])), Excel.XlHAlign.xlHAlignRight);
                        }

                        // ｺﾒﾝﾄ
                        exlParamExcelFile.Write4(intParamExcelRow, 17, this.CommentCov.CovRyaku(MyParse.TO_Char(dtrSelectRow["COMMENT"]), blnCommentEnableFLG), Excel.XlHAlign.xlHAlignLeft);

                        //テキスト調整
                        exlParamExcelFile.TextFit(intParamExcelRow, 17);

                        intParamExcelRow++;
                    }
                    // Undo the last increment so the caller gets the last written row. Example:
                    // header at row 8 and three runners on rows 9–11 return 11, which Execute uses
                    // as the end of the print area.
                    intParamExcelRow--;
                }

                return intParamExcelRow;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on both the success and the failure path.
                rduRecordingUnits = null;
            }
        }
    }
}
