/*
 * Builds the combined-event jump (distance) result list in Excel from two views: competitor rows
 * from SQLJump and attempt rows from SQLSigi, keyed by ROUNDNO, KUMINO, LANE and SIGINO. EXECUTE
 * first decides from the event master's BIKOU whether the youth combined layout applies, then
 * hands off by print form to ExecuteAll, ExecuteRound or ExecuteAllProgramResult. Each of these
 * opens one workbook in m_exlExcelFile and loops a per-group method over the competitor view. A
 * running index is passed by ref, and OutputROUNDKUMI moves it on until ROUNDNO or KUMINO changes.
 * Competitor cells go into the mStrData buffer, where buffer column n is Excel column n+1 and
 * buffer row 0 is Excel row 13, and the buffer is written in one block per group.
 */
#region Using Directives

using Excel = Microsoft.Office.Interop.Excel;

using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.Utilities;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

#endregion

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    using ResultRegistration = MiteVio.DRADEBEX.CoreGadgets.DataAccess.ResultRegistration;

    /// <summary>
    /// リザルト用リザルトリスト作成（混成跳躍 長さ）クラス
    /// </summary>
    internal class C061406EXECUTE :
    C061203EXECUTE
    {
        /// <summary>
        /// The workbook in use by the current main method. It is set to null after EndJob, or
        /// disposed and then nulled when an exception escapes, so each main method starts from a
        /// new instance.
        /// </summary>
        private ExcelExClass m_exlExcelFile;
        private string m_strShumokuMaster_Bikou = string.Empty;        // 種目マスタの備考
        /// <summary>
        /// The first and second ';'-separated parts of the BIKOU. A non-empty value in either one
        /// turns on the youth combined layout.
        /// </summary>
        private string m_strShumokuMaster_Bikou_Kagenchi = string.Empty;
        private string m_strShumokuMaster_Bikou_Sankaten = string.Empty;
        /// <summary>
        /// Read once per EXECUTE. A result comment containing any of these three settings gets a
        /// score of "0" when TOKUTEN is empty.
        /// </summary>
        private string m_strComment;
        private string m_strComment2;
        private string m_strComment3;
        /// <summary>
        /// Decided once in EXECUTE, before any sheet is drawn. It chooses which template block is
        /// deleted, the header labels, the cell merges and the columns for record, score and
        /// comment.
        /// </summary>
        private bool m_blnIsShougakuseiCombineKyougi;
        /// <summary>
        /// The third ';'-separated part of the BIKOU. It is true only when that part is exactly
        /// "1".
        /// </summary>
        private bool m_blnFSSankouKiroku;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal C061406EXECUTE()
        {
            KonseiFLG = true;
        }

        /// <summary>
        /// リザルトリスト作成（混成跳躍 長さ）処理
        /// </summary>
        internal void EXECUTE()
        {
            // Xml記録単位取得用
            RecordingUnits = new RecordingUnits();

            // コメントマスタ取得
            m_strComment = PrimaryGears.MissionSettings["Field"]["Comment"].Value;
            m_strComment2 = PrimaryGears.MissionSettings["DontFinish"]["Comment"].Value;
            m_strComment3 = PrimaryGears.MissionSettings["Disqualification"]["Comment"].Value;

            // WHERE切り替え
            DataView DtvData = SQLJump();
            // The attempt view is refiltered per competitor inside OutputKonsei, so the same
            // instance serves every group.
            DataView DtvShigiData = SQLSigi();
            // With no competitor rows, no workbook is opened and nothing is written, but
            // RecordingUnits is still released below.
            if (DtvData.Count > 0)
            {
                // This must run before any drawing, because the template block, the labels, the
                // merges and the column positions all read the mode flag.
                SetShougakuseiCombinedMode();
                // Running index into DtvData. The called methods advance it through ref.
                int intShoriKensuu = 0;

                switch (PrintingFormFLG)
                {
                    case PrintingForm.Competition:   //競技別
                        ExecuteAll(DtvData, DtvShigiData);
                        break;
                    case PrintingForm.Calendar:      //日程別
                        // Each ExecuteRound call uses up one run of equal ROUNDNO values and makes
                        // one workbook. For example, ROUNDNO values 1, 1, 2 give two workbooks,
                        // and the second one starts at index 2.
                        while (intShoriKensuu < DtvData.Count)
                        {
                            ExecuteRound(DtvData, ref intShoriKensuu, DtvShigiData);
                        }
                        break;
                    case PrintingForm.AllProgramResult: //得点一覧予選本戦型(種目別)
                        ExecuteAllProgramResult(DtvData, DtvShigiData);
                        break;
                    // Any other print form writes nothing.
                    default:
                        break;
                }
                m_exlExcelFile = null;
            }

            // リソースの解放
            RecordingUnits = null;
        }

        /// <summary>
        /// 種目別メイン処理
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者情報テーブル</param>
        /// <param name="dtvParamShigiInf">指記情報テーブル</param>
        private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf, DataView dtvParamShigiInf)
        {
            try
            {
                //リザルトリスト帳票用シート判別		
                ValueAllResultListSeetIndex = AllResultListSeetIndex.C061406;

                // The template path and the output path are the same file, so the workbook is read
                // from and handed back to one location.
                string strInPathFile = System.IO.Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);
                m_exlExcelFile = new ExcelExClass(ValueOutputFlg, strInPathFile, strInPathFile);

                m_exlExcelFile.Open();
                int intShoriKengen = 0;
                // Each call draws one ROUNDNO/KUMINO group on a copy of sheet 27. It must move
                // intShoriKengen forward, or this loop would never end.
                while (intShoriKengen < dtvParamKyougishaInf.Count)
                {
                    ExecuteKUMI_forAllOutput(dtvParamKyougishaInf, ref intShoriKengen, m_exlExcelFile, dtvParamShigiInf);
                }

                // Only when this run is flagged as the last output to the file are the sheets at
                // indexes 35 down to 1 removed, counting down one at a time.
                if (ValueAllProgramResultOutputLast == true)
                {
                    for (int intRemaining = 35; intRemaining > 0; intRemaining--)
                    {
                        m_exlExcelFile.DeleteSheet(intRemaining);
                    }
                }

                // Printing is turned on for every sheet before EndJob finishes the workbook for
                // report ValueCyohyoID.
                m_exlExcelFile.AllSheetPrintOn();
                m_exlExcelFile.EndJob(ValueCyohyoID);
                m_exlExcelFile = null;
            }
            catch (Exception ex)
            {
                // On failure, the partly built workbook is disposed and the field is cleared
                // before the exception goes back up to EXECUTE.
                if (m_exlExcelFile != null)
                {
                    m_exlExcelFile.Dispose();
                }
                m_exlExcelFile = null;
                throw ex;
            }
        }

        /// <summary>
        /// 競技会別メイン処理
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者情報テーブル</param>
        /// <param name="dtvParamShigiInf">指記情報テーブル</param>
        private void ExecuteAll(DataView dtvParamKyougishaInf, DataView dtvParamShigiInf)
        {
            try
            {
                //出力するファイル名
                string strOutPath = string.Empty;


                int intKYOGINO;  //競技実施番号
                int intCyumokuCD;//競技中項目ｺｰﾄﾞ
                string strFileName;
                // The output path depends on the output mode. For visible Excel it is built from
                // the event file name, and only when ValueExcelOutputSavePath is set. For Html it
                // is ValueHtmlOutputPath. Otherwise it stays empty.
                if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)
                {
                    if (!string.IsNullOrEmpty(ValueExcelOutputSavePath)) // Excel出力はhtmlとパスが違う
                    {
                        //データ取得
                        string strSql = SQL_Kyogimei(out intKYOGINO, out intCyumokuCD);
                        // The out values come from SQL_Kyogimei, while the file name comes from
                        // GetFileNameForKyougiPrint.
                        strFileName = this.GetFileNameForKyougiPrint();

                        // SheetMeiCheck takes the name by ref and may rewrite it before the
                        // "_リザルトリスト.xls" suffix is added. For example, a name X ends up as
                        // X_リザルトリスト.xls.
                        SheetMeiCheck(ref strFileName);

                        // Excelのファイル名付加
                        strFileName = strFileName + "_リザルトリスト.xls";

                        // 保存先を作成
                        strOutPath = System.IO.Path.Combine(ValueExcelOutputSavePath, strFileName);
                    }
                }
                else if (ValueOutputFlg == prFlgItem.Html)
                {
                    //Html
                    strOutPath = this.ValueHtmlOutputPath;
                }


                // ExcelExClassのインスタンス
                string strExcelFileName = "061406リザルトリスト（混成跳躍長さ）.xls";

                // Sheet 1 of this template is the page copied for each group, and it is deleted
                // once the loop is done.
                m_exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\" + strExcelFileName), strOutPath);

                // オープン
                m_exlExcelFile.Open();
                int intShoriKengen = 0;
                while (intShoriKengen < dtvParamKyougishaInf.Count)
                {
                    // Each call copies sheet 1, fills one group and moves intShoriKengen past that
                    // group's rows.
                    ExecuteKUMI(dtvParamKyougishaInf, ref intShoriKengen, m_exlExcelFile, dtvParamShigiInf);
                }

                // Removes template sheet 1 after every group has been copied from it.
                m_exlExcelFile.DeleteSheet(1);
                m_exlExcelFile.AllSheetPrintOn();
                m_exlExcelFile.EndJob(this.ValueCyohyoID);
                m_exlExcelFile = null;
            }
            catch (Exception ex)
            {
                if (m_exlExcelFile != null)
                {
                    m_exlExcelFile.Dispose();
                }
                m_exlExcelFile = null;
                throw ex;
            }
        }

        /// <summary>
        /// 日程別メイン処理
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者情報テーブル</param>
        /// <param name="intParamShoriKensuu">処理件数</param>
        /// <param name="dtvParamShigiInf">指記情報テーブル</param>
        private void ExecuteRound(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, DataView dtvParamShigiInf)
        {
            try
            {
                // ExcelExClassのインスタンス
                string strExcelFileName = "061406リザルトリスト（混成跳躍長さ）.xls";

                // A new workbook is made for each round, with the output path built from the same
                // template name every time.
                m_exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\" + strExcelFileName), GetOutPath("\\Printing\\" + strExcelFileName));

                // オープン
                m_exlExcelFile.Open();

                // The ROUNDNO of the first unprocessed row fixes the round for this workbook. The
                // loop stops at the first row with a different ROUNDNO and leaves the index there,
                // so the next call from EXECUTE starts at that row. The rows must therefore be
                // grouped by ROUNDNO.
                int intROUNDNO = MyParse.TO_Int(dtvParamKyougishaInf[intParamShoriKensuu].Row["ROUNDNO"]);
                while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    int intROUNDNO2 = MyParse.TO_Int(dtvParamKyougishaInf[intParamShoriKensuu].Row["ROUNDNO"]);
                    if (intROUNDNO != intROUNDNO2)
                    {
                        // ループを抜ける
                        break;
                    }
                    ExecuteKUMI(dtvParamKyougishaInf, ref intParamShoriKensuu, m_exlExcelFile, dtvParamShigiInf);
                }

                m_exlExcelFile.DeleteSheet(1);
                m_exlExcelFile.AllSheetPrintOn();
                m_exlExcelFile.EndJob(this.ValueCyohyoID);
                m_exlExcelFile = null;
            }
            catch (Exception ex)
            {
                // Same cleanup as the other main methods: the workbook is disposed and the field
                // cleared before rethrowing.
                if (m_exlExcelFile != null)
                {
                    m_exlExcelFile.Dispose();
                }
                m_exlExcelFile = null;
                throw ex;
            }
        }

        /// <summary>
        /// 種目別本戦組番毎処理
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intParamShoriKensuu"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="dtvParamShigiInf"></param>
        private void ExecuteKUMI_forAllOutput(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            // Row at the current index; this is the group's first competitor.
            DataRow dtrKyougishaInfRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            int intROUNDNO = MyParse.TO_Int(dtrKyougishaInfRow["ROUNDNO"]);
            string strROUNDMEI = MyParse.TO_Char(dtrKyougishaInfRow["ROUNDMEI"]);
            int intKUMINO = MyParse.TO_Int(dtrKyougishaInfRow["KUMINO"]);

            //ヘッダ記述
            int intLastSheetIndex = exlParamExcelFile.SheetCopy(27);
            exlParamExcelFile.SheetsSelect(intLastSheetIndex);
            // The right-most column of the list, matching the 16 columns drawn by
            // OutputKonseiHeader. It is set before Output_Header3, which receives it.
            this.ExcelRightEndCol = 16;
            // スポーツ少年団を考慮
            if (m_blnIsShougakuseiCombineKyougi == true)
            {
                // The copied sheet holds two stacked 401-row layouts. Youth mode deletes rows
                // 12–412 and keeps the other block; normal mode deletes rows 413–813.
                exlParamExcelFile.RowsDelete(12, 412);
            }
            else
            {
                exlParamExcelFile.RowsDelete(413, 813);
            }
            // Output_Header3 returns the row the body is counted from. From there intRoundEndRow
            // moves down one row per step: a header row 15 high, a spacer row 6 high, then the
            // group title, the column labels and the data rows inside OutputROUNDKUMI.
            int intExcelRowIndex = Output_Header3(ExcelRightEndCol, exlParamExcelFile);
            int intRoundEndRow = intExcelRowIndex;

            // 印刷設定
            intRoundEndRow = intRoundEndRow + 1; //Header行

            ExcelWriteFormat ewfAddRow = new ExcelWriteFormat();
            // ヘッダー行を特定の高さに
            exlParamExcelFile.SetRowHeight(intRoundEndRow, 1, 15, ewfAddRow);
            intRoundEndRow = intRoundEndRow + 1; //空白行

            // 行の高さを特定の高さに
            exlParamExcelFile.SetRowHeight(intRoundEndRow, 1, 6, ewfAddRow);

            // Advances both the data index and intRoundEndRow. Afterwards, intRoundEndRow is the
            // row just below the last competitor pair, or below the blank grid.
            OutputROUNDKUMI(ref intParamShoriKensuu, dtvParamKyougishaInf, exlParamExcelFile, ref intRoundEndRow, dtvParamShigiInf);

            int intKYOGINO;  //競技実施番号
            int intCyumokuCD;//競技中項目ｺｰﾄﾞ
            //データ取得
            string strSql = SQL_Kyogimei(out intKYOGINO, out intCyumokuCD);

            // 種目「競技会名」を保持する
            string strKyogiKai = intKUMINO.ToString();

            //競技会名をシート名に設定する
            exlParamExcelFile.SetSheetMei(ValueKYOGINO.ToString() + "_" + this.ValueSubNo.ToString() + "_" + strKyogiKai + "_" + strSql, new string[] { });
            String strFooder = this.CommentCov.FooterText();
            // A footer equal to the bare label "凡例 " is treated as empty, and the footer is
            // cleared. Otherwise "&07" is put in front, which is the Excel footer code for 7-point
            // text.
            if (strFooder.CompareTo("凡例 ") != 0)
            {
                String strTemp = "&07" + this.CommentCov.FooterText();
                exlParamExcelFile.PageLeftFooder(strTemp);
            }
            else
            {
                exlParamExcelFile.PageLeftFooder(string.Empty);
            }
            // Emptied after each sheet's footer is set, so the next group starts with an empty
            // legend list.
            CommentCov.ListClear();

            //印刷範囲の終点台を取得
            int intExcelRow = intExcelRowIndex + 5;
            // Steps back from the row after the last pair to the last written row. For example,
            // pairs on rows 14–15, 16–17 and 18–19 leave the index at 20, so the print area ends
            // at row 19.
            intRoundEndRow -= 1;
            exlParamExcelFile.SetPrintArea(1, intExcelRow - 1, intExcelRow, 1, intRoundEndRow, this.ExcelRightEndCol);
            // Page breaks are set over the same row range as the print area, using SyumokuKbn and
            // ValueSubNo.
            exlParamExcelFile.SetPageBreakLine(SyumokuKbn, ValueSubNo, intExcelRow, intRoundEndRow);

            //残りの行を削除する
            if (intRoundEndRow == 0)
            {
                // Unused rows up to 420 are deleted below the list. When the end row is 0, the
                // deletion starts at row 13 instead.
                exlParamExcelFile.RowsDelete(13, 420);
            }
            else
            {
                exlParamExcelFile.RowsDelete(intRoundEndRow + 1, 420);
            }

            return;
        }

        /// <summary>
        /// 競技会別本戦組番毎処理
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intParamShoriKensuu"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="dtvParamShigiInf"></param>
        private void ExecuteKUMI(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            DataRow dtrKyougishaInfRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            int intROUNDNO = MyParse.TO_Int(dtrKyougishaInfRow["ROUNDNO"]);
            string strROUNDMEI = MyParse.TO_Char(dtrKyougishaInfRow["ROUNDMEI"]);
            int intKUMINO = MyParse.TO_Int(dtrKyougishaInfRow["KUMINO"]);

            //ヘッダ記述
            int intLastSheetIndex = exlParamExcelFile.SheetCopy(1);
            // Same layout steps as ExecuteKUMI_forAllOutput, except that template sheet 1 is
            // copied and the sheet is named by print form.
            this.ExcelRightEndCol = 16;
            exlParamExcelFile.SheetsSelect(intLastSheetIndex);

            // スポーツ少年団を考慮
            if (m_blnIsShougakuseiCombineKyougi == true)
            {
                // Keeps one of the two stacked layouts, exactly as the all-program path does.
                exlParamExcelFile.RowsDelete(12, 412);
            }
            else
            {
                exlParamExcelFile.RowsDelete(413, 813);
            }

            int intExcelRowIndex = Output_Header3(ExcelRightEndCol, exlParamExcelFile);
            int intRoundEndRow = intExcelRowIndex;

            //印刷設定
            intRoundEndRow = intRoundEndRow + 1; //Header行
            ExcelWriteFormat ewfAddRow = new ExcelWriteFormat();
            // ヘッダー行を特定の高さに
            exlParamExcelFile.SetRowHeight(intRoundEndRow, 1, 15, ewfAddRow);
            intRoundEndRow = intRoundEndRow + 1; //空白行
            // 行の高さを特定の高さに
            exlParamExcelFile.SetRowHeight(intRoundEndRow, 1, 6, ewfAddRow);
            // Fills the group title, the labels and every row of this ROUNDNO/KUMINO group, and
            // moves both the data index and intRoundEndRow on.
            OutputROUNDKUMI(ref intParamShoriKensuu, dtvParamKyougishaInf, exlParamExcelFile, ref intRoundEndRow, dtvParamShigiInf);

            // Competition sheets are named R<round>_<group name> and Calendar sheets by group name
            // only. For example, round 2 with group name A gives R2_A. Any other print form leaves
            // the copied sheet's name as it was.
            switch (PrintingFormFLG)
            {
                case PrintingForm.Competition:
                    exlParamExcelFile.SetSheetMei("R{0}_{1}", new string[2] { intROUNDNO.ToString(), m_KumiMeiForSheetMei });
                    break;
                case PrintingForm.Calendar:
                    exlParamExcelFile.SetSheetMei("{0}", new string[1] { m_KumiMeiForSheetMei });
                    break;
            }

            String strFooder = this.CommentCov.FooterText();
            // Same footer rule as above: the bare legend label clears the footer, and anything
            // else is printed at 7 points.
            if (strFooder.CompareTo("凡例 ") != 0)
            {
                String strTemp = "&07" + this.CommentCov.FooterText();
                exlParamExcelFile.PageLeftFooder(strTemp);
            }
            else
            {
                exlParamExcelFile.PageLeftFooder(string.Empty);
            }
            CommentCov.ListClear();

            //印刷範囲の終点台を取得
            int intExcelRow = intExcelRowIndex + 5;
            // Moves back to the last written row before setting the print area and page breaks.
            intRoundEndRow -= 1;
            exlParamExcelFile.SetPrintArea(1, intExcelRow - 1, intExcelRow, 1, intRoundEndRow, this.ExcelRightEndCol);
            exlParamExcelFile.SetPageBreakLine(SyumokuKbn, ValueSubNo, intExcelRow, intRoundEndRow);

            //残りの行を削除する
            if (intRoundEndRow == 0)
            {
                exlParamExcelFile.RowsDelete(13, 420);
            }
            else
            {
                exlParamExcelFile.RowsDelete(intRoundEndRow + 1, 420);
            }

            return;
        }

        /// <summary>
        /// 組番毎処理
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intParamShoriKensuu"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="dtvParamShigiInf"></param>
        /// <returns></returns>
        private string OutputROUNDKUMI(ref int intParamShoriKensuu, DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamExcelRowIndex, DataView dtvParamShigiInf)
        {
            // Round and group of each row being checked against the group's first row.
            int intLoopCountROUNDNO;
            int intLoopCountKUMINO;
            // 元テーブル
            DataRow dtrKyougishaInfRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            int intROUNDNO = MyParse.TO_Int(dtrKyougishaInfRow["ROUNDNO"]);
            string strROUNDMEI = MyParse.TO_Char(dtrKyougishaInfRow["ROUNDMEI"]);
            int intKUMINO = MyParse.TO_Int(dtrKyougishaInfRow["KUMINO"]);

            //ソート
            ResultSort rsoSort = new ResultSort(ValueSortID);
            // The sort runs once per group, before its title, labels and rows are written.
            rsoSort.PrintKyogiFlgCheck(ref dtvParamKyougishaInf, intParamShoriKensuu, SyumokuKbn);

            // Three rows are laid out in order: the group title on the next row, the column labels
            // below it, then the first data row.
            intParamExcelRowIndex = intParamExcelRowIndex + 1;
            this.OutputKumi2(intROUNDNO, intKUMINO, intParamExcelRowIndex, 1, exlParamExcelFile);

            intParamExcelRowIndex = intParamExcelRowIndex + 1;
            this.OutputKonseiHeader(intROUNDNO, intParamExcelRowIndex, exlParamExcelFile);

            intParamExcelRowIndex = intParamExcelRowIndex + 1;
            // A LANE that converts to int.MinValue marks an unassigned group. A blank 12-pair grid
            // is drawn, the row index jumps 24 rows (12 × 2), and only this one data row is used
            // up.
            if (MyParse.TO_Int(dtrKyougishaInfRow["LANE"]) == int.MinValue)
            {
                //未組み分け
                OutputMikumiwake(intParamExcelRowIndex, exlParamExcelFile);
                intParamExcelRowIndex = intParamExcelRowIndex + 24;
                intParamShoriKensuu += 1;
            }
            else
            {
                // New buffers for each group, DATA_ROW_MAX_INDEX rows by 19 columns. Buffer row 0
                // is Excel row 13, and column index n is Excel column n+1.
                mStrData = new string[DATA_ROW_MAX_INDEX, 19];
                mObjData = new object[DATA_ROW_MAX_INDEX, 19];

                // Rows are used up while both ROUNDNO and KUMINO match the group's first row, so
                // each group's rows must be next to each other in the view.
                while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    dtrKyougishaInfRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
                    intLoopCountROUNDNO = MyParse.TO_Int(dtrKyougishaInfRow["ROUNDNO"]);
                    intLoopCountKUMINO = MyParse.TO_Int(dtrKyougishaInfRow["KUMINO"]);

                    if ((intROUNDNO != intLoopCountROUNDNO) ||
                         (intKUMINO != intLoopCountKUMINO))
                    {
                        break;
                    }

                    //競技者情報
                    OutputKonsei(dtrKyougishaInfRow, intParamExcelRowIndex, exlParamExcelFile, dtvParamShigiInf);

                    // Each competitor takes two Excel rows, so the next one starts two rows lower.
                    intParamExcelRowIndex = intParamExcelRowIndex + 2;
                    intParamShoriKensuu += 1;
                }

                // The strings are copied into the object array that AllWrite takes. Cells that
                // were never set stay null.
                for (int intRows = 0; intRows < DATA_ROW_MAX_INDEX; intRows++)
                {
                    for (int intCol = 0; intCol < 19; intCol++)
                    {
                        mObjData[intRows, intCol] = mStrData[intRows, intCol];
                    }
                }
                // The whole buffer is written in one call starting at A13, which matches the
                // minus-13 offset used in OutputKonsei.
                exlParamExcelFile.AllWrite("A13", DATA_ROW_MAX_INDEX, 19, mObjData);
            }

            // Always returns an empty string; both callers ignore the value.
            return string.Empty;
        }

        /// <summary>
        /// ヘッダー出力処理
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputKonseiHeader(int intParamRoundNo, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            //項目名
            ExcelWriteFormat ewfRangeHeight = new ExcelWriteFormat();
            // The label row is 21 high. Labels are centred, except name and affiliation, which are
            // left-aligned.
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, ewfRangeHeight);

            ExcelWriteFormat ewfBorder = new ExcelWriteFormat();
            ewfBorder.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

            ExcelWriteFormat ewfMeishi = new ExcelWriteFormat();
            ewfMeishi.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            // For English results, each Japanese label goes through ToEnglishString. Only the
            // English rank label is shrunk to fit with TextFit.
            if (this.IsEnglishResult() == true)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, this.ToEnglishString("順位"), ewfBorder);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 1);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 2, this.ToEnglishString("試順"), ewfBorder);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, this.ToEnglishString("ﾅﾝﾊﾞｰ"), ewfBorder);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, this.ToEnglishString("氏名"), ewfMeishi);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 5, this.ToEnglishString("所属"), ewfMeishi);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6, this.ToEnglishString("1回目"), ewfBorder);
            }
            else
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", ewfBorder);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", ewfBorder);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", ewfBorder);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "氏名", ewfMeishi);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "所属", ewfMeishi);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", ewfBorder);
            }
            // The second attempt always sits in column 8, whatever the mode.
            if (this.IsEnglishResult() == true)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 8, this.ToEnglishString("2回目"), ewfBorder);
            }
            else
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 8, "2回目", ewfBorder);
            }
            // Youth mode has no third attempt and puts record, score and comment in columns 10, 12
            // and 14. Normal mode puts the third attempt in 10 and moves record, score and comment
            // to 12, 14 and 16.
            if (m_blnIsShougakuseiCombineKyougi == true)
            {
                if (this.IsEnglishResult() == true)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 10, this.ToEnglishString("記録"), ewfBorder);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 12, this.ToEnglishString("得点"), ewfBorder);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 14, this.ToEnglishString("ｺﾒﾝﾄ"), ewfBorder);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "記録", ewfBorder);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "得点", ewfBorder);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 14, "ｺﾒﾝﾄ", ewfBorder);
                }
            }
            else
            {
                if (this.IsEnglishResult() == true)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 10, this.ToEnglishString("3回目"), ewfBorder);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 12, this.ToEnglishString("記録"), ewfBorder);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 14, this.ToEnglishString("得点"), ewfBorder);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 16, this.ToEnglishString("ｺﾒﾝﾄ"), ewfBorder);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "3回目", ewfBorder);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "記録", ewfBorder);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 14, "得点", ewfBorder);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 16, "ｺﾒﾝﾄ", ewfBorder);
                }
            }
            //セルの結合
            for (int col = 6; col < 16; col++)
            {
                // Cells are merged in pairs from column 6: 6–7, 8–9, 10–11, 12–13, then 14–16 in
                // youth mode or 14–15 otherwise. After that, col passes 15 and the loop ends, so
                // in normal mode column 16 stays a single cell.
                if (m_blnIsShougakuseiCombineKyougi == true && col.Equals(14))
                {
                    // スポーツ少年団の記録コメント
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, col, intParamExcelRowIndex, col + 2);
                    col = col + 2;
                }
                else
                {
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, col, intParamExcelRowIndex, col + 1);
                    col = col + 1;
                }
            }

            // Draws the frame and vertical lines across columns 1–16 of the label row.
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 16, ExcelBaseClass.MyLinePosition.FreamAndVertical);
        }

        /// <summary>
        /// 未組合せ出力処理
        /// </summary>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputMikumiwake(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            //12行分の空のコントロール作成
            for (int intCounter = 1; intCounter < 13; intCounter++)
            {
                // Each of the twelve blank slots is two rows high, merged on both rows the same
                // way as the label row. Its number goes in column 2 of the lower row at font size
                // 8, and it is framed. Together the slots cover the 24 rows skipped in
                // OutputROUNDKUMI.
                for (int col = 6; col < 16; col++)
                {
                    // スポーツ少年団を考慮
                    if (m_blnIsShougakuseiCombineKyougi == true && col.Equals(14))
                    {
                        exlParamExcelFile.MergeCells(intParamExcelRowIndex, col, intParamExcelRowIndex, col + 2);
                        exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, col, intParamExcelRowIndex + 1, col + 2);
                        col = col + 2;
                    }
                    else
                    {
                        exlParamExcelFile.MergeCells(intParamExcelRowIndex, col, intParamExcelRowIndex, col + 1);
                        exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, col, intParamExcelRowIndex + 1, col + 1);
                        col = col + 1;
                    }
                }

                ExcelWriteFormat ewfFontSize = new ExcelWriteFormat();
                ewfFontSize.SetFontSize = 8;
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, intCounter.ToString(), ewfFontSize);
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex + 1, 16, ExcelBaseClass.MyLinePosition.FreamAndVertical);
                // Moves to the next two-row slot.
                intParamExcelRowIndex += 2;
            }
        }

        /// <summary>
        /// 競技者情報を編集
        /// </summary>
        /// <param name="dtrKyougishaInfRow">競技者情報テーブル</param>
        /// <param name="intParamExcelRowIndex">エクセル行番号</param>
        /// <param name="exlParamExcelFile">エクセルファイル管理ｸﾗｽ</param>
        /// <param name="dtvParamShigiInf">指記情報テーブル</param>
        private void OutputKonsei(DataRow dtrKyougishaInfRow, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            // Turns the Excel row into a buffer row; since the buffer starts at row 13, a
            // competitor on rows 16–17 fills buffer rows 3 and 4. The upper row takes kana,
            // affiliation region and record. The lower row takes rank, lane, number, name,
            // affiliation, wind, score and comment.
            int intAnzenRow = intParamExcelRowIndex - 13;
            //指記情報取得			
            int intROUNDNO = MyParse.TO_Int(dtrKyougishaInfRow["ROUNDNO"]);
            int intKUMINO = MyParse.TO_Int(dtrKyougishaInfRow["KUMINO"]);
            int intLANE = MyParse.TO_Int(dtrKyougishaInfRow["LANE"]);

            // The shared attempt view is refiltered to this competitor's ROUNDNO, KUMINO and LANE.
            // The filter stays in place after the method returns.
            dtvParamShigiInf.RowFilter = null;
            dtvParamShigiInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND LANE = {2}", intROUNDNO, intKUMINO, intLANE);

            bool blnEmpty;
            // blnEmpty from the rank conversion is passed on to CovRyaku when the comment is
            // converted.
            mStrData[intAnzenRow + 1, 0] = XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrKyougishaInfRow["JYUNI"]), out blnEmpty);
            mStrData[intAnzenRow + 1, 1] = MyParse.TO_Char(MyParse.TO_Int(dtrKyougishaInfRow["LANE"]));
            mStrData[intAnzenRow + 1, 2] = Write_KyogisyaNumber(MyParse.TO_Char(dtrKyougishaInfRow["NUMBER1"]), MyParse.TO_Int(dtrKyougishaInfRow["NUMBER2"]));
            // Kana goes above the name only when the private profile setting
            // PrintFieldKyougishaMeiKana is "1".
            if (PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1") == true)
            {
                mStrData[intAnzenRow, 3] = MyParse.TO_Char(dtrKyougishaInfRow["KYOGISYAKANA"]);
            }
            mStrData[intAnzenRow + 1, 3] = IniCov.Write_Shimei(MyParse.TO_Char(dtrKyougishaInfRow["KYOGISYAMEI"]), MyParse.TO_Char(dtrKyougishaInfRow["GAKUNEN"]), MyParse.TO_Char(dtrKyougishaInfRow["SEINEN"]));

            //所属のオプションを考慮する
            if (this.IniCov.Visible_Syozokuchi == true)
            {
                mStrData[intAnzenRow, 4] = MyParse.TO_Char(dtrKyougishaInfRow["KOJINSYOZOKUTIMEI"]);
            }
            // The affiliation region and the affiliation name are each shown only when their own
            // IniCov option is on.
            if (this.IniCov.Visible_Syozoku == true)
            {
                mStrData[intAnzenRow + 1, 4] = MyParse.TO_Char(dtrKyougishaInfRow["SYOZOKUMEI"]);
            }

            //指記ｺﾒﾝﾄ
            for (int intShigiKensuu = 0; intShigiKensuu < dtvParamShigiInf.Count; intShigiKensuu++)
            {
                // 元テーブル
                DataRow dtrShigiRow = dtvParamShigiInf[intShigiKensuu].Row;
                //出力位置
                int intCol;
                // SIGINO 1, 2 and 3 map to Excel columns 6, 8 and 10. The first row with any other
                // SIGINO ends the loop, so no rows after it in the view are written.
                bool blnBreack = false;
                //指記NOを記録列に変換する
                switch (MyParse.TO_Int(dtrShigiRow["SIGINO"]))
                {
                    case 1:
                        intCol = 6;
                        break;
                    case 2:
                        intCol = 8;
                        break;
                    case 3:
                        intCol = 10;
                        break;
                    default:
                        blnBreack = true;
                        intCol = 0;
                        break;
                }

                if (blnBreack == true)
                {
                    break;
                }

                // OutputSigi gets the Excel row and column directly, not a buffer position.
                OutputSigi(SyumokuKbn, KirokuKbn, RecordingUnits, dtrShigiRow, intParamExcelRowIndex, intCol, exlParamExcelFile);
            }
            //結果ｺﾒﾝﾄ
            if (m_blnIsShougakuseiCombineKyougi == true)
            {
                // スポーツ少年団を考慮
                decimal decKIROKU = MyParse.TO_Decimal(dtrKyougishaInfRow["KIROKU"]);
                // Youth mode puts the record in buffer column 9 (Excel column 10), the wind below
                // it, the score in column 11 and the comment in column 13, matching the header
                // labels.
                String strKIROKU = RecordingUnits.ConvertDisplay(SyumokuKbn, KirokuKbn, decKIROKU);
                //記録
                mStrData[intAnzenRow, 9] = strKIROKU;
                //風
                mStrData[intAnzenRow + 1, 9] = MyParse.TO_Char(dtrKyougishaInfRow["EXTEND1"]);
                //得点
                mStrData[intAnzenRow + 1, 11] = MyParse.TO_Char(dtrKyougishaInfRow["TOKUTEN"]);
                //コメント
                string strCOMMENT;
                bool blnSeinen = true;
                // スポーツ少年団を考慮
                strCOMMENT = CommentCov.CovRyaku(MyParse.TO_Char(dtrKyougishaInfRow["RCOMMENT"]), blnEmpty, blnSeinen);
                string strTokuten = MyParse.TO_Char(dtrKyougishaInfRow["TOKUTEN"]);
                // If the comment contains any of the three configured comments and TOKUTEN is
                // empty, the score cell shows "0". A non-empty TOKUTEN is kept as written above.
                if ((strCOMMENT.Contains(m_strComment)) ||
                     (strCOMMENT.Contains(m_strComment2)) ||
                     (strCOMMENT.Contains(m_strComment3)))
                {
                    if (string.IsNullOrEmpty(strTokuten) == true)
                    {
                        mStrData[intAnzenRow + 1, 11] = "0"; // 得点
                    }
                }
                mStrData[intAnzenRow + 1, 13] = strCOMMENT;

            }
            else
            {
                decimal decKIROKU = MyParse.TO_Decimal(dtrKyougishaInfRow["KIROKU"]);
                // Normal mode moves each cell two columns to the right: record at buffer column
                // 11, score at 13 and comment at 15 (Excel columns 12, 14 and 16). The zero-score
                // rule is the same, with its two checks made in the other order.
                String strKIROKU = RecordingUnits.ConvertDisplay(SyumokuKbn, KirokuKbn, decKIROKU);
                //記録
                mStrData[intAnzenRow, 11] = strKIROKU;
                //風
                mStrData[intAnzenRow + 1, 11] = MyParse.TO_Char(dtrKyougishaInfRow["EXTEND1"]);
                //得点
                mStrData[intAnzenRow + 1, 13] = MyParse.TO_Char(dtrKyougishaInfRow["TOKUTEN"]);
                //コメント
                string strCOMMENT;
                bool blnSeinen = true;
                strCOMMENT = CommentCov.CovRyaku(MyParse.TO_Char(dtrKyougishaInfRow["RCOMMENT"]), blnEmpty, blnSeinen);
                string strTokuten = MyParse.TO_Char(dtrKyougishaInfRow["TOKUTEN"]);
                if (string.IsNullOrEmpty(strTokuten) == true)
                {
                    if ((strCOMMENT.Contains(m_strComment)) ||
                         (strCOMMENT.Contains(m_strComment2)) ||
                         (strCOMMENT.Contains(m_strComment3)))
                    {
                        mStrData[intAnzenRow + 1, 13] = "0"; // 得点
                    }
                }
                mStrData[intAnzenRow + 1, 15] = strCOMMENT;
            }
        }

        #region スポーツ少年団チェック

        /// <summary>
        /// スポーツ少年団チェック
        /// </summary>
        private void SetShougakuseiCombinedMode()
        {
            // Stored once, so every later drawing step in the run sees the same mode.
            this.m_blnIsShougakuseiCombineKyougi = IsShougakuseiCombinedKyougi();
        }

        /// <summary>
        /// スポーツ少年団の判定。
        /// 種目マスタの備考の「kagenchi」「sankaten」「参考記録」のいずれかに入力がある場合、
        /// スポーツ少年団モードに切り替える
        /// </summary>
        /// <returns>スポーツ少年団の判定</returns>
        private bool IsShougakuseiCombinedKyougi()
        {
            bool blnFlag = false;

            // Refreshes the three BIKOU-derived fields first. For example, a BIKOU of ";5" leaves
            // the first part empty and the second part "5", which turns youth mode on.
            GetShumokuMasterInf();

            // 種目マスタのKAGENCHI SANKATEN の各項目、参考記録のいずれかに入力があるかチェック
            if (this.m_strShumokuMaster_Bikou_Kagenchi.Equals(string.Empty) == false || m_strShumokuMaster_Bikou_Sankaten.Equals(string.Empty) == false ||
                    m_blnFSSankouKiroku == true)
            {
                blnFlag = true;
            }
            return blnFlag;
        }

        /// <summary>
        /// 種目マスタのBIKOUの参考記録備考にあたる「１」「０」チェック
        /// BIKOUの３項目目
        /// </summary>
        private void GetShumokuMasterInf()
        {
            //データ取得
            SQL_SELb724Parameters paramb724 = new SQL_SELb724Parameters();
            paramb724.TAIKAINO = ValueTAIKAINO;
            paramb724.KYOGINO = ValueKYOGINO;
            // Looks up the master by ValueTAIKAINO and ValueKYOGINO and reads only the first row's
            // BIKOU. When no row is found, the fields keep their previous values.
            SQL_SELb724 ResultSet = ResultRegistration.ExecuteSQL_SELb724(paramb724);
            if (ResultSet.ResultSet.Tables[0].Rows.Count > 0)
            {
                //備考取得
                this.m_strShumokuMaster_Bikou = ResultSet.ResultSet.Tables[0].Rows[0]["BIKOU"].ToString();
                // All three parts are reset before parsing, so nothing is left over from an
                // earlier BIKOU.
                this.m_strShumokuMaster_Bikou_Kagenchi = string.Empty;
                this.m_strShumokuMaster_Bikou_Sankaten = string.Empty;
                this.m_blnFSSankouKiroku = false;
                // A BIKOU without ';' sets none of the parts, so even a non-empty value leaves the
                // mode off.
                if (this.m_strShumokuMaster_Bikou.Contains(";") == true)
                {
                    string[] array = this.m_strShumokuMaster_Bikou.Split(';');
                    //高原地レース
                    this.m_strShumokuMaster_Bikou_Kagenchi = array[0];
                    //参加点
                    if (array.Length > 1)
                    {
                        this.m_strShumokuMaster_Bikou_Sankaten = array[1];
                    }
                    // 参考記録
                    if (array.Length > 2)
                    {
                        string strCheck = array[2];
                        if (strCheck.Length > 0)
                        {
                            // A third part that is not empty, "0" or "1" leaves the flag false and
                            // returns. For example, "a;b;1" sets the flag true, while "a;b;x" and
                            // "a;b;" leave it false.
                            if (strCheck != "0" && strCheck != "1")
                            {
                                this.m_blnFSSankouKiroku = false;
                                return;
                            }

                            //参考記録
                            bool blnCheck = false;
                            if (strCheck.Equals("1") == true)
                            {
                                //備考で、１の場合はon
                                blnCheck = true;
                            }
                            m_blnFSSankouKiroku = blnCheck;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
