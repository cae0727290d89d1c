/*
 * Prints a jump-event program list to Excel, one sheet per round and group (kumi). It lays each
 * sheet out either for a combined youth event, with two trials before the record column, or for a
 * standard event with three. EXECUTE loads the sorted competitor rows, the comment sort list and
 * the trial rows, and decides the layout mode from the event master remark. It then picks a
 * workbook strategy from PrintingFormFLG: one workbook per round, one workbook for the whole
 * event, or sheets appended to a shared results file. Every strategy shares one row counter passed
 * by ref, and each per-group call consumes the rows of one round and group and advances it, so the
 * outer loops end when the view is exhausted. On each sheet, competitor cells are collected in a
 * buffer and written in one block, while header cells and OP marks go straight to the sheet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using KyogiInfDataAccess = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using PrintingForPrinting = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting;
using ExcelBase = MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass;
using ExcelWriteFormat = MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat;
using PrivateProFile = MiteVio.DRADEBEX.UtilityEfml.Utility.PrivateProFile;
using ResultSort = MiteVio.DRADEBEX.UtilityEfml.Common.ResultSort;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    internal class C060606EXECUTE : BaseExecute
    {
        /// <summary>
        /// Sheet row where the buffered data block starts. OutputKonsei subtracts it to turn a
        /// sheet row into a buffer row, and AllWrite starts the buffer at A13 to match.
        /// OutputMikumiwake also uses it as its loop bound, which gives twelve numbered slots.
        /// </summary>
        private const int DATA_OUTPUT_START_ROW_INDEX = 13;
        /// <summary>
        /// Buffer height. A buffer row r lands on sheet row 13 + r, so every written cell must stay
        /// below index 400, that is, at or above sheet row 412. A competitor pair past that raises
        /// IndexOutOfRangeException.
        /// </summary>
        private const int DATA_ROW_MAX_INDEX = 400;
        /// <summary>
        /// Four buffer columns map to sheet columns A to D: lane, bib number, name with comments,
        /// and region or affiliation.
        /// </summary>
        private const int DATA_COLUMN_MAX_INDEX = 4;

        protected Common.Xml.RecordingUnits RecordingUnits;
        /// <summary>
        /// Workbook being built by the active strategy. Each strategy creates it, sets it back to
        /// null after EndJob, and disposes it when an exception escapes.
        /// </summary>
        private Common.Xls.ExcelExClass m_ExcelFile = null;
        /// <summary>
        /// Last sheet column of the print area. It is set to 16, which is the comment column of the
        /// standard layout.
        /// </summary>
        protected int ExcelRightEndCol;

        /// <summary>
        /// Set from the event master remark before any sheet is built. It decides which template
        /// block is kept, which header columns are written and which column receives the OP mark.
        /// </summary>
        private bool m_blnIsShougakuseiCombineKyougi;
        /// <summary>
        /// Third field of the remark. A value of "1" sets it, and that alone is enough to switch on
        /// the combined layout.
        /// </summary>
        private bool m_blnFSSankouKiroku;
        /// <summary>
        /// Text cells of the current group, filled by OutputKonsei. mObjData receives the same
        /// cells as objects because AllWrite takes object[,]. Both arrays are reallocated per
        /// group, so no cell from an earlier group is written again.
        /// </summary>
        private string[,] mStrData;
        private object[,] mObjData;

        /// <summary>
        /// Raw BIKOU value of the event master. It is split on ';' into the two following fields
        /// and the flag above.
        /// </summary>
        private string m_strShumokuMaster_Bikou = string.Empty;
        private string m_strShumokuMaster_Bikou_Kagenchi = string.Empty;
        private string m_strShumokuMaster_Bikou_Sankaten = string.Empty;

        /// <summary>
        /// Comment codes attached to printed competitors, kept without duplicates. ExecuteKUMI
        /// checks it to decide whether the yellow-card legend goes into the page footer.
        /// </summary>
        private System.Collections.Generic.List<string> m_HanreiCommnetList = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Selects the output strategy in EXECUTE. It has to be set before EXECUTE runs; any value
        /// other than Calendar, Competition or AllProgramResult produces no workbook.
        /// </summary>
        internal BaseInfo.PrintingForm OutputForm { set { PrintingFormFLG = value; } }

        internal C060606EXECUTE()
        {
            KonseiFLG = true;
        }

        /// <summary>
        /// 印刷処理を実行します。
        /// </summary>
        internal void EXECUTE()
        {
            RecordingUnits = new Common.Xml.RecordingUnits();

            //データ設定
            DataView dtvJumpKyougishaInf = SQLJump();
            // The sort list is read later by ExecuteKUMI when it builds the footer legend.
            this.m_BikoCommentSortList = GetBikoCommentSortList();

            //　施技単位情報取得
            DataView dtvSigiInf = this.SQLSigi();

            // With no competitor rows, no layout mode is computed and no workbook is opened.
            if (dtvJumpKyougishaInf.Count > 0)
            {
                //小学生併合競技かの判定
                SetShougakuseiCombinedMode();

                // Shared by ref across all calls below. The per-group loops cut at the first
                // change of ROUNDNO or KUMINO, so the sort in SQLJump must keep each round and
                // group contiguous. A group that is split in the view is printed on more than one
                // sheet.
                int intShoriKensuu = 0;
                switch (this.PrintingFormFLG)
                {
                    // Each ExecuteRound call consumes one round and closes its own workbook.
                    // Example: rows in rounds 1, 1, 2 give two calls; the first one leaves the
                    // counter at 2.
                    case BaseInfo.PrintingForm.Calendar:
                        while (intShoriKensuu < dtvJumpKyougishaInf.Count)
                        {
                            ExecuteRound(dtvJumpKyougishaInf, ref intShoriKensuu, dtvSigiInf);
                        }
                        break;
                    case BaseInfo.PrintingForm.Competition:
                        ExecuteAll(dtvJumpKyougishaInf, dtvSigiInf);
                        break;
                    case BaseInfo.PrintingForm.AllProgramResult:
                        ExecuteAllProgramResult(dtvJumpKyougishaInf, dtvSigiInf);
                        break;
                }

                m_ExcelFile = null;
            }

            RecordingUnits = null;
        }

        /// <summary>
        /// 帳票一括出力を実行します
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="dtvParamShigiInf"></param>
        private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf, DataView dtvParamShigiInf)
        {
            try
            {
                // The same path serves as both template and output, so the group sheets are added
                // to the existing shared results file.
                var strExcelFileFullpath = System.IO.Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);

                m_ExcelFile = new Common.Xls.ExcelExClass(ValueOutputFlg, strExcelFileFullpath, strExcelFileFullpath);

                ///プリンタの状態を初期化
                m_ExcelFile.Open();
                //出力済み件数を初期化
                int intShoriKensuu = 0;
                while (intShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    // Each call appends one group sheet and moves the counter past that group's
                    // rows.
                    ExecuteKUMI_forAllOutput(dtvParamKyougishaInf, ref intShoriKensuu, m_ExcelFile, dtvParamShigiInf);
                }

                if (ValueAllProgramResultOutputLast == true)
                {
                    // Sheets are deleted from the highest index down, so removing one sheet never
                    // shifts the index of a sheet still waiting to be removed.
                    for (int i = 28; i > 0; i--)
                    {
                        m_ExcelFile.DeleteSheet(i);
                    }
                }

                m_ExcelFile.AllSheetPrintOn();
                ///処理終了時の設定
                m_ExcelFile.EndJob(ValueCyohyoID);
                m_ExcelFile = null;
            }
            catch (Exception ex)
            {
                // Disposes the partly built workbook before the exception is passed on to the
                // caller.
                if (m_ExcelFile != null)
                {
                    m_ExcelFile.Dispose();
                }

                m_ExcelFile = null;
                throw ex;
            }
        }

        /// <summary>
        /// ブロック一括（全印刷）
        /// </summary>
        private void ExecuteAll(DataView dtvParamKyougishaInf, DataView dtvParamShigiInf)
        {
            try
            {
                string strExcelPath = string.Empty;
                int intSyumokuKbn, KirokuKbn;
                string strSheetname;


                // A named output file is built only for visible-Excel output with a save path.
                // Otherwise strExcelPath stays empty and is passed to ExcelExClass as the output
                // path.
                if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible && string.IsNullOrEmpty(ValueExcelOutputSavePath) == false)
                {
                    strSheetname = SQL_Kyogimei(out intSyumokuKbn, out KirokuKbn);
                    // The file name comes from GetFileNameForKyougiPrint. SheetMeiCheck adjusts
                    // it, and the program-list suffix and .xls extension are then added.
                    strSheetname = GetFileNameForKyougiPrint();
                    SheetMeiCheck(ref strSheetname);
                    strSheetname += "_プログラムリスト.xls";
                    strExcelPath = System.IO.Path.Combine(ValueExcelOutputSavePath, strSheetname);
                }

                // Sheet 1 of this template is the page copied for every group. It is deleted once
                // all groups are written.
                m_ExcelFile = new Common.Xls.ExcelExClass(ValueOutputFlg, GetTempletePath(@"\Printing\060606プログラムリスト（混成跳躍長さ）.xls"), strExcelPath);

                //プリンタの状態を初期化
                m_ExcelFile.Open();
                //出力済み件数を初期化
                int intShoriKensuu = 0;
                while (intShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    ExecuteKUMI(dtvParamKyougishaInf, ref intShoriKensuu, m_ExcelFile, dtvParamShigiInf);
                }
                // Removes the template sheet so that only the generated group sheets are printed.
                m_ExcelFile.DeleteSheet(1);
                m_ExcelFile.AllSheetPrintOn();
                ///処理終了時の設定
                m_ExcelFile.EndJob(ValueCyohyoID);
                m_ExcelFile = null;
            }
            catch (Exception ex)
            {
                if (m_ExcelFile != null)
                {
                    m_ExcelFile.Dispose();
                    m_ExcelFile = null;
                }
                throw ex;
            }
        }

        /// <summary>
        /// ラウンド単位別
        /// </summary>
        private void ExecuteRound(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, DataView dtvParamShigiInf)
        {
            int mlngRound;
            try
            {
                var excelTemplateFilePath = GetTempletePath(@"\Printing\060606プログラムリスト（混成跳躍長さ）.xls");
                var excelOutputFilePath = GetOutPath(@"\Printing\060606プログラムリスト（混成跳躍長さ）.xls");

                m_ExcelFile = new Common.Xls.ExcelExClass(ValueOutputFlg, excelTemplateFilePath, excelOutputFilePath);
                m_ExcelFile.Open();

                // The round of the current row marks where this workbook stops. The first row of a
                // later round ends the loop and is left for the next ExecuteRound call.
                mlngRound = MyParse.TO_Int(dtvParamKyougishaInf[intParamShoriKensuu].Row["ROUNDNO"]);
                while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    int mlngRound2 = MyParse.TO_Int(dtvParamKyougishaInf[intParamShoriKensuu].Row["ROUNDNO"]);
                    if (mlngRound2 != mlngRound)
                    {
                        break;
                    }
                    ExecuteKUMI(dtvParamKyougishaInf, ref intParamShoriKensuu, m_ExcelFile, dtvParamShigiInf);
                }

                m_ExcelFile.DeleteSheet(1);
                m_ExcelFile.AllSheetPrintOn();
                m_ExcelFile.EndJob(ValueCyohyoID);
                m_ExcelFile = null;
            }
            catch (Exception ex)
            {
                if (m_ExcelFile != null)
                {
                    m_ExcelFile.Dispose();
                    m_ExcelFile = null;
                }
                throw ex;
            }
        }

        /// <summary>
        /// 指定した組み合わせのブック作成を印刷するユーティリティプログラム
        /// </summary>
        private void ExecuteKUMI_forAllOutput(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, Common.Xls.ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            DataRow dtrRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            int intRoundNo = MyParse.TO_Int(dtrRow["ROUNDNO"]);
            string strRoundMei = MyParse.TO_Char(dtrRow["ROUNDMEI"]);
            int intKumiNo = MyParse.TO_Int(dtrRow["KUMINO"]);
            // The group sheet is copied from sheet 24 of the shared file, not from sheet 1 of the
            // program-list template used by ExecuteKUMI.
            int intNewSheetNo = 0;

            ///シートコピー
            intNewSheetNo = exlParamExcelFile.SheetCopy(24);

            exlParamExcelFile.SheetsSelect(intNewSheetNo);//シートを切る

            // The template holds two alternative row blocks. Combined mode deletes rows 12 to 412,
            // so the lower block moves up; other events delete rows 413 to 813 and keep the upper
            // block.
            if (m_blnIsShougakuseiCombineKyougi == true)
            {
                ///ラウンド数・グルーピング行から混成欠場選手行まで
                exlParamExcelFile.RowsDelete(12, 412);
            }
            else
            {
                ///記録行から混成欠場選手行まで
                exlParamExcelFile.RowsDelete(413, 813);
            }

            //ブック2ページ目
            ExcelRightEndCol = 16;
            // Output_Header3 returns the row to continue from. Two spacer rows, 15 and 6 high,
            // follow before the group is written.
            int intExcelRowIndex = Output_Header3(ExcelRightEndCol, exlParamExcelFile);
            //ブック3ページ目
            int intExcelRowIndex_Disp = intExcelRowIndex + 1;
            ExcelWriteFormat exwFormat = new ExcelWriteFormat();
            exlParamExcelFile.SetRowHeight(intExcelRowIndex_Disp, 1, 15, exwFormat);
            intExcelRowIndex_Disp = intExcelRowIndex_Disp + 1;
            exlParamExcelFile.SetRowHeight(intExcelRowIndex_Disp, 1, 6, exwFormat);
            // Moves intParamShoriKensuu past this group's rows and leaves intExcelRowIndex_Disp
            // one past the last written row.
            OutputROUNDKUMI(ref intParamShoriKensuu, dtvParamKyougishaInf, exlParamExcelFile, ref intExcelRowIndex_Disp, dtvParamShigiInf);
            //---シート名を作成
            int intSyumokuKbn, KirokuKbn;
            // The sheet name joins event number, sub number, group number and the name returned by
            // SQL_Kyogimei with underscores. Example: event 3, sub 1, group 2 gives "3_1_2_"
            // followed by that name.
            string strKyougiNMRoundNo = SQL_Kyogimei(out intSyumokuKbn, out KirokuKbn);
            string strKumiNo = intKumiNo.ToString();
            exlParamExcelFile.SetSheetMei(ValueKYOGINO.ToString() + "_" + ValueSubNo.ToString() + "_" + strKumiNo + "_" + strKyougiNMRoundNo);

            // Example: if Output_Header3 returned 10, this gives 15, and rows 14 to 15 become the
            // first range passed to SetPrintArea.
            intExcelRowIndex = intExcelRowIndex + 5;

            // Steps back to the last written row. The rows after it, up to 420, are then deleted
            // to trim the unused template rows.
            intExcelRowIndex_Disp--;
            exlParamExcelFile.SetPrintArea(1, intExcelRowIndex - 1, intExcelRowIndex, 1, intExcelRowIndex_Disp, ExcelRightEndCol);
            exlParamExcelFile.SetPageBreakLine(SyumokuKbn, this.ValueSubNo, intExcelRowIndex, intExcelRowIndex_Disp);
            // A zero row index makes the trim start at the data start row instead.
            if (intExcelRowIndex_Disp == 0)
            {
                exlParamExcelFile.RowsDelete(DATA_OUTPUT_START_ROW_INDEX, 420);
            }
            else
            {
                exlParamExcelFile.RowsDelete(intExcelRowIndex_Disp + 1, 420);
            }
        }

        /// <summary>
        /// 指定した組み合わせのブック作成を印刷するユーティリティプログラム
        /// </summary>
        private void ExecuteKUMI(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, Common.Xls.ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            // Builds one group sheet starting at the current row. It follows the same steps as
            // ExecuteKUMI_forAllOutput, but copies template sheet 1, names the sheet according to
            // the form and can add the yellow-card legend to the footer.
            DataRow dtrRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            int intRoundNo = MyParse.TO_Int(dtrRow["ROUNDNO"]);
            string strRoundMei = MyParse.TO_Char(dtrRow["ROUNDMEI"]);
            int intKumiNo = MyParse.TO_Int(dtrRow["KUMINO"]);
            int intNewSheetNo;

            //シートコピー
            intNewSheetNo = exlParamExcelFile.SheetCopy(1);
            ExcelRightEndCol = 16;
            exlParamExcelFile.SheetsSelect(intNewSheetNo); //シートを切る

            // Same block choice as in ExecuteKUMI_forAllOutput: combined mode keeps the lower
            // block, other events keep the upper one.
            if (m_blnIsShougakuseiCombineKyougi == true)
            {
                ///ラウンド数・グルーピング行から混成欠場選手行まで
                exlParamExcelFile.RowsDelete(12, 412);
            }
            else
            {
                ///記録行から混成欠場選手行まで
                exlParamExcelFile.RowsDelete(413, 813);
            }

            //ブック2ページ目
            int intExcelRowIndex = Output_Header3(ExcelRightEndCol, exlParamExcelFile);
            //ブック3ページ目
            int intExcelRowIndex_Disp = intExcelRowIndex + 1;
            ExcelWriteFormat exwFormat = new ExcelWriteFormat();
            exlParamExcelFile.SetRowHeight(intExcelRowIndex_Disp, 1, 15, exwFormat);
            intExcelRowIndex_Disp = intExcelRowIndex_Disp + 1;
            exlParamExcelFile.SetRowHeight(intExcelRowIndex_Disp, 1, 6, exwFormat);
            // Fills the group title, the column header and the competitor rows, and advances the
            // shared counter.
            this.OutputROUNDKUMI(ref intParamShoriKensuu, dtvParamKyougishaInf, exlParamExcelFile, ref intExcelRowIndex_Disp, dtvParamShigiInf);

            // Calendar workbooks hold one round each, so a sheet is named by its group name alone.
            // Competition workbooks hold every round, so "R" and the round number come first.
            // Example: round 2 gives "R2_" followed by the group name. AllProgramResult never
            // reaches this method.
            switch (this.PrintingFormFLG)
            {
                case BaseInfo.PrintingForm.Calendar:
                    exlParamExcelFile.SetSheetMei("{0}", this.m_KumiMeiForSheetMei);
                    break;
                case BaseInfo.PrintingForm.Competition:
                    exlParamExcelFile.SetSheetMei("R{0}_{1}", intRoundNo.ToString(), m_KumiMeiForSheetMei);
                    break;

            }

            // Footer legend text; it stays empty unless a matching comment was printed.
            string commentWithRangeOfApplicability = string.Empty;

            // 出力した選手に付いたコメントの凡例をフッターに出力する
            foreach (string comment in m_BikoCommentSortList)
            {
                // Only the yellow-card comment gets a legend entry, and only when a printed
                // competitor carried it. The first match starts the footer text; any later match
                // is appended after a full-width space.
                if (comment.Equals(CS_YELLOW_CARD_COMMENT_DISP) && this.m_HanreiCommnetList.Contains(comment))
                {
                    if (string.IsNullOrEmpty(commentWithRangeOfApplicability))
                    {
                        commentWithRangeOfApplicability = "&07凡例　(YC)：警告累積1回";
                    }
                    else
                    {
                        commentWithRangeOfApplicability += "　(YC)：警告累積1回";
                    }
                }
            }
            if (!string.IsNullOrEmpty(commentWithRangeOfApplicability))
            {
                exlParamExcelFile.PageLeftFooder(commentWithRangeOfApplicability);
            }

            // Same header range as in ExecuteKUMI_forAllOutput. A header return of 10 gives rows
            // 14 to 15.
            intExcelRowIndex = intExcelRowIndex + 5;

            intExcelRowIndex_Disp--;
            exlParamExcelFile.SetPrintArea(1, intExcelRowIndex - 1, intExcelRowIndex, 1, intExcelRowIndex_Disp, ExcelRightEndCol);
            exlParamExcelFile.SetPageBreakLine(SyumokuKbn, this.ValueSubNo, intExcelRowIndex, intExcelRowIndex_Disp);
            if (intExcelRowIndex_Disp == 0)
            {
                exlParamExcelFile.RowsDelete(DATA_OUTPUT_START_ROW_INDEX, 420);
            }
            else
            {
                exlParamExcelFile.RowsDelete(intExcelRowIndex_Disp + 1, 420);
            }
        }

        /// <summary>
        /// 出力部位情報を管理しつつデータ取得・帳票出力を行います。
        /// </summary>
        /// <param name="intParamShoriKensuu"></param>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="dtvParamShigiInf"></param>
        /// <returns></returns>
        private string OutputROUNDKUMI(ref int intParamShoriKensuu, DataView dtvParamKyougishaInf, Common.Xls.ExcelExClass exlParamExcelFile, ref int intParamExcelRowIndex, DataView dtvParamShigiInf)
        {
            // Round and group come from the first unconsumed row. Every following row with the
            // same pair belongs to this sheet.
            DataRow dtrRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            int intRoundNo = MyParse.TO_Int(dtrRow["ROUNDNO"]);
            string strRoundMei = MyParse.TO_Char(dtrRow["ROUNDMEI"]);
            int intKumiNo = MyParse.TO_Int(dtrRow["KUMINO"]);
            int intRoundNo_LoopForCheck;
            int intKumiNo_LoopForCheck;

            // Row order on the sheet: one row for the group title, one for the column header, then
            // two rows per competitor.
            intParamExcelRowIndex = intParamExcelRowIndex + 1;

            //競技ブックの１行目の整形を行う
            this.OutputKumi2(intRoundNo, intKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
            intParamExcelRowIndex = intParamExcelRowIndex + 1;
            //種目の結合選手のヘッダの作成を行う
            OutputKonseiHeader(intRoundNo, intParamExcelRowIndex, exlParamExcelFile);
            intParamExcelRowIndex = intParamExcelRowIndex + 1;
            // A lane that parses to int.MinValue marks a group without lane assignment. A blank
            // grid of twelve numbered slots is written, 24 rows (12 × 2) are skipped, and only
            // this one row is consumed.
            if (MyParse.TO_Int(dtrRow["LANE"]) == int.MinValue)
            {
                OutputMikumiwake(intParamExcelRowIndex, exlParamExcelFile);
                intParamExcelRowIndex = intParamExcelRowIndex + 24;
                intParamShoriKensuu = intParamShoriKensuu + 1;
            }
            else
            {
                // Fresh buffers per group, so cells from an earlier group cannot reach this sheet.
                mStrData = new string[DATA_ROW_MAX_INDEX, DATA_COLUMN_MAX_INDEX];
                mObjData = new object[DATA_ROW_MAX_INDEX, DATA_COLUMN_MAX_INDEX];
                while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    dtrRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
                    intRoundNo_LoopForCheck = MyParse.TO_Int(dtrRow["ROUNDNO"]);
                    intKumiNo_LoopForCheck = MyParse.TO_Int(dtrRow["KUMINO"]);
                    // Stops at the first row from another round or group and leaves it for the
                    // next sheet.
                    if (intRoundNo != intRoundNo_LoopForCheck || intKumiNo != intKumiNo_LoopForCheck)
                    {
                        break;
                    }
                    // The first row always matches itself, so the counter advances at least once
                    // and the callers' loops always make progress. Each competitor uses two rows.
                    OutputKonsei(dtrRow, intParamExcelRowIndex, exlParamExcelFile, dtvParamShigiInf);
                    intParamExcelRowIndex = intParamExcelRowIndex + 2;
                    intParamShoriKensuu = intParamShoriKensuu + 1;
                }
                // Copies the whole buffer, including unfilled cells, so the block written below
                // always covers 400 × 4 cells.
                for (int intRowIndex_Disp = 0; intRowIndex_Disp < DATA_ROW_MAX_INDEX; intRowIndex_Disp++)
                {
                    for (int intColumnIndex_Disp = 0; intColumnIndex_Disp < DATA_COLUMN_MAX_INDEX; intColumnIndex_Disp++)
                    {
                        mObjData[intRowIndex_Disp, intColumnIndex_Disp] = mStrData[intRowIndex_Disp, intColumnIndex_Disp];
                    }
                }
                // Buffer row r is written to sheet row 13 + r in columns A to D.
                exlParamExcelFile.AllWrite("A13", DATA_ROW_MAX_INDEX, DATA_COLUMN_MAX_INDEX, mObjData);
            }
            return string.Empty;
        }

        /// <summary>
        /// 出場者にチェックを行った後、指定した組に出場する選手を出力します。
        /// </summary>
        protected void OutputTuka(DataRow dtrParamKyougishaInfRow, int intParamRowIndex, int intParamColumnIndex, Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // Writes the round title built by RoundTitle with the TUKAKIROKU value, left-aligned
            // in bold 12-point text.
            ExcelWriteFormat exwFormat = new ExcelWriteFormat();
            exwFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            exwFormat.SetFontSize = 12;
            exwFormat.SetFontBold = true;
            string strRoundMei;
            string strTUKA;
            strRoundMei = MyParse.TO_Char(dtrParamKyougishaInfRow["ROUNDMEI"]);
            strTUKA = MyParse.TO_Char(dtrParamKyougishaInfRow["TUKAKIROKU"]);
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, RoundTitle(strRoundMei, 0, 0, 0, strTUKA, true), exwFormat);
        }

        /// <summary>
        /// 結合ブックの部品を選手の情報を挿入するための縦サイズの設定を行う
        /// </summary>
        private void OutputKonseiHeader(int intParamRoundNo, int intParamExcelRowIndex, Common.Xls.ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat exwFormat = new ExcelWriteFormat();
            exwFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            // The header row is 21 high and its labels sit every second column from 5. The
            // combined layout lists two trials, then record, points, rank and comment in columns 9
            // to 15. The standard layout puts a third trial at 9, which moves those to 11, 13, 15
            // and 16.
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, exwFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "試順", exwFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "ﾅﾝﾊﾞｰ", exwFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "氏名", exwFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "所属", exwFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "1回目", exwFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 7, "2回目", exwFormat);

            if (m_blnIsShougakuseiCombineKyougi)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 9, "記録", exwFormat);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 11, "得点", exwFormat);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 13, "順位", exwFormat);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 15, "ｺﾒﾝﾄ", exwFormat);
            }
            else
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 9, "3回目", exwFormat);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 11, "記録", exwFormat);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 13, "得点", exwFormat);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 15, "順位", exwFormat);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 16, "ｺﾒﾝﾄ", exwFormat);
            }
        }

        /// <summary>
        /// 結合ブックの部品を「未定」としてセットを行います
        /// </summary>
        private void OutputMikumiwake(int intParamExcelRowIndex, Common.Xls.ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat exwFormat1 = new ExcelWriteFormat();
            exwFormat1.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            exwFormat1.SetFontSize = 8;
            ExcelWriteFormat exwFormat2 = new ExcelWriteFormat();
            exwFormat2.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            exwFormat2.SetFontSize = 8;
            ExcelWriteFormat exwFormat3 = new ExcelWriteFormat();
            exwFormat3.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            exwFormat3.SetFontSize = 8;
            //---データ部(NO列)---
            int intNo;
            // Runs for slot numbers 1 to 12 and writes each one right-aligned in column 1 on the
            // second row of its pair. The 24-row skip in OutputROUNDKUMI matches this. The row
            // parameter is a copy, so advancing it here does not move the caller.
            for (intNo = 1; intNo < DATA_OUTPUT_START_ROW_INDEX; intNo++)
            {
                //---NO列---
                //---Excel縦座標---
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, intNo.ToString(), exwFormat2);
                //---Excel縦座標---
                intParamExcelRowIndex = intParamExcelRowIndex + 2;
            }
        }

        /// <summary>
        /// 結合ブックの部品を結合種目の選手にセットを行います
        /// </summary>
        private void OutputKonsei(DataRow dtrParamKyougishaInfRow, int intParamExcelRowIndex, Common.Xls.ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            // Turns the sheet row into a buffer row. Example: sheet row 15 gives 2, so the upper
            // row is buffer row 2 (sheet row 15) and the lower row is buffer row 3 (sheet row 16).
            int intRowIndex = intParamExcelRowIndex - DATA_OUTPUT_START_ROW_INDEX;
            //---データ部(レーン番号)---
            //---レーン
            mStrData[intRowIndex + 1, 0] = MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInfRow["LANE"]));
            //---データ部(ゼッケン)---
            //---ゼッケン
            mStrData[intRowIndex + 1, 1] = Write_KyogisyaNumber(MyParse.TO_Char(dtrParamKyougishaInfRow["NUMBER1"]), MyParse.TO_Int(dtrParamKyougishaInfRow["NUMBER2"]));


            //カナ氏名の出力
            if (PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1"))
            {
                // Written only when the print setting for kana names is exactly "1".
                mStrData[intRowIndex, 2] = MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAKANA"]);
            }

            string mojiretsu = IniCov.Write_Shimei(MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAMEI"]),
                MyParse.TO_Char(dtrParamKyougishaInfRow["GAKUNEN"]), MyParse.TO_Char(dtrParamKyougishaInfRow["SEINEN"]));

            // Comments for this competitor come back comma-separated. Each new code is added to
            // the legend list, and the whole string follows the name after a full-width space.
            string strComment = this.GetBikoStrting(ValueKYOGINO, MyParse.TO_Int(dtrParamKyougishaInfRow["SUBNO"]), MyParse.TO_Int(dtrParamKyougishaInfRow["ROUNDNO"]),
                string.Empty, MyParse.TO_Char(dtrParamKyougishaInfRow["EXTEND8"]));
            if (!string.IsNullOrEmpty(strComment))
            {
                var items = strComment.Split(',');
                foreach (var comment in items)
                {
                    if (!this.m_HanreiCommnetList.Contains(comment))
                    {
                        this.m_HanreiCommnetList.Add(comment);
                    }
                }
                mojiretsu += "　" + strComment;
            }

            mStrData[intRowIndex + 1, 2] = mojiretsu;

            if (IniCov.Visible_Syozokuchi == true)
            {
                mStrData[intRowIndex, 3] = MyParse.TO_Char(dtrParamKyougishaInfRow["KOJINSYOZOKUTIMEI"]);
            }
            if (IniCov.Visible_Syozoku == true)
            {
                mStrData[intRowIndex + 1, 3] = MyParse.TO_Char(dtrParamKyougishaInfRow["SYOZOKUMEI"]);
            }
            //op表示表示あり(成年)
            ExcelWriteFormat exwFormat = new ExcelWriteFormat();
            exwFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            int intOPFLG;
            // OP goes straight to the sheet rather than the buffer. It is placed in the rank
            // column of the active header: column 13 in the combined layout, column 15 otherwise.
            intOPFLG = Convert.ToInt32(dtrParamKyougishaInfRow["OPENFLG"]);
            if (intOPFLG == 1)
            {
                //---Excel列---
                if (this.m_blnIsShougakuseiCombineKyougi)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 13, "OP", exwFormat);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 15, "OP", exwFormat);
                }
            }
            intParamExcelRowIndex = intParamExcelRowIndex + 2;
        }

        /// <summary>
        /// 小学生併せ競技のチェック 
        /// </summary>
        private void SetShougakuseiCombinedMode()
        {
            // Refreshed on each EXECUTE run that finds rows, before any sheet is built.
            m_blnIsShougakuseiCombineKyougi = IsShougakuseiCombinedKyougi();
        }

        /// <summary>
        /// 小学生混成種目かどうかを判定します。
        /// </summary>
        private bool IsShougakuseiCombinedKyougi()
        {
            // Combined when either remark part is non-empty or the flag is set. Examples: "x;;0"
            // is combined through its first part, ";;1" through the flag, and ";;0" is not
            // combined.
            bool flg = false;
            // Reloads the remark fields before testing them. When the master query returns no row,
            // the fields keep whatever values they held before.
            GetShumokuMasterInf();
            if (!m_strShumokuMaster_Bikou_Kagenchi.Equals(string.Empty) || !m_strShumokuMaster_Bikou_Sankaten.Equals(string.Empty) || m_blnFSSankouKiroku == true)
            {
                flg = true;
            }
            return flg;
        }

        /// <summary>
        /// 種目の備考情報取得処理
        /// </summary>
        private void GetShumokuMasterInf()
        {
            KyogiInfDataAccess.SQL_SELb724Parameters queryParameters;
            KyogiInfDataAccess.SQL_SELb724 queryEvaluator;
            queryParameters = new KyogiInfDataAccess.SQL_SELb724Parameters();
            queryParameters.TAIKAINO = ValueTAIKAINO;
            queryParameters.KYOGINO = ValueKYOGINO;
            queryEvaluator = MiteVio.DRADEBEX.CoreGadgets.DataAccess.ResultRegistration.ExecuteSQL_SELb724(queryParameters);

            if (queryEvaluator.ResultSet.Tables[0].Rows.Count > 0)
            {
                // A DBNull BIKOU yields an empty string here, which leads to the non-combined
                // layout.
                m_strShumokuMaster_Bikou = queryEvaluator.ResultSet.Tables[0].Rows[0]["BIKOU"].ToString();
                string[] bikouAry;
                // Reset before parsing, so a remark without ';' leaves both parts empty and the
                // flag false, even though the raw remark is kept.
                this.m_strShumokuMaster_Bikou_Kagenchi = string.Empty;
                this.m_strShumokuMaster_Bikou_Sankaten = string.Empty;
                this.m_blnFSSankouKiroku = false; // ここで初期化
                if (this.m_strShumokuMaster_Bikou.Contains(";"))
                {
                    bikouAry = this.m_strShumokuMaster_Bikou.Split(';');
                    this.m_strShumokuMaster_Bikou_Kagenchi = bikouAry[0];
                    if (bikouAry.Length > 1) this.m_strShumokuMaster_Bikou_Sankaten = bikouAry[1];

                    // Only "0" or "1" in the third part changes the flag. Any other value leaves
                    // it false from the reset above.
                    if (bikouAry.Length > 2)
                    {
                        switch (bikouAry[2])
                        {
                            case "0":
                                this.m_blnFSSankouKiroku = false;
                                break;
                            case "1":
                                this.m_blnFSSankouKiroku = true;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// DAコンポーネントを利用して，該当するデータを取得する。(SQL_SELa716をコール)。 
        /// </summary>
        protected DataView SQLJump()
        {
            //戻り値の初期化
            DataView mResultSortView = null;
            //競技名称情報
            SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);

            // The SQL_Kyogimei call above has to come first, because it fills SyumokuKbn. The sort
            // below uses that value, and so does SetPageBreakLine later on.
            KyogiInfDataAccess.SQL_SELa716Parameters queryParameters;
            KyogiInfDataAccess.SQL_SELa716 queryEvaluator;

            //パラメータ設定 
            queryParameters = new KyogiInfDataAccess.SQL_SELa716Parameters();
            queryParameters.TAIKAINO = ValueTAIKAINO;
            queryParameters.KYOGINO = ValueKYOGINO;
            queryParameters.SUBNO = ValueSubNo;

            queryEvaluator = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa716(queryParameters);

            // Sorted by ValueSortID and the event kind, then narrowed by ValueRowFilter0.
            ResultSort resultSort = new ResultSort(ValueSortID);
            mResultSortView = resultSort.PrintProgramListSort(SyumokuKbn, queryEvaluator.ResultSet.Tables[0]);
            mResultSortView.RowFilter = ValueRowFilter0;

            return mResultSortView;
        }

        /// <summary>
        /// 試技情報取得処理
        /// </summary>
        protected DataView SQLSigi()
        {
            // Loads the trial rows for the same meet, event and sub number, in table order with no
            // sort or filter.
            KyogiInfDataAccess.SQL_SELa70eParameters queryParameters;
            KyogiInfDataAccess.SQL_SELa70e queryEvaluator;

            queryParameters = new KyogiInfDataAccess.SQL_SELa70eParameters();
            queryParameters.TAIKAINO = ValueTAIKAINO;
            queryParameters.KYOGINO = ValueKYOGINO;
            queryParameters.SUBNO = ValueSubNo;
            queryEvaluator = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa70e(queryParameters);

            DataView mdtvKyogisyaInf = new DataView(queryEvaluator.ResultSet.Tables[0]);

            return mdtvKyogisyaInf;
        }
    }

}
