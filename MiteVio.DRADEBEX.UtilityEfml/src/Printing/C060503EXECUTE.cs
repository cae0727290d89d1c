/*
 * Builds a program-list workbook from the competitor rows of one event (SQLJump) and its attempt
 * rows (SQLSigi), with up to six numbered attempt columns per competitor. Each round-and-group
 * gets a copy of a template sheet, which is filled with a title block, a column header, two sheet
 * rows per competitor and a border frame, and then given a sheet name, footer, print area and page
 * breaks. EXECUTE picks one of three drivers by PrintingFormFLG: one workbook per round, one
 * workbook for the whole event, or appending to a shared combined workbook. Every driver moves one
 * row counter, passed by reference, through ExecuteKUMI (or ExecuteKUMI_forAllOutput) and
 * OutputROUNDKUMI, and each call uses up one round/group. OutputSelect must run before any layout
 * step, because it sets ProcessSelect and ValueTop8; ExcelColumnChange turns these into the
 * Best3Col/Best5Col offsets that the header and row writers use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using Excel = Microsoft.Office.Interop.Excel;
using MyLinePosition = MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLinePosition;
using PriP = MiteVio.DRADEBEX.UtilityEfml.Utility.PrivateProFile;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /************************************************************************/
    /*   
    '   処理概要　：　プログラムリスト処理
    '   　　　　　　
    '
    */
    /************************************************************************/
    internal class C060503EXECUTE : BaseExecute
    {
        #region 【 定義部 】
        /// <summary>
        /// Created at the start of EXECUTE and cleared at its end. OutputTuka and OutputKIROKU call
        /// ConvertDisplay on it to turn a decimal record into display text, so they rely on running
        /// inside EXECUTE.
        /// </summary>
        protected Common.Xml.RecordingUnits RecordingUnits;
        /// <summary>
        /// Workbook being written at the moment. Each driver creates and opens it and passes it on
        /// as a parameter. After EndJob the driver clears it; if anything throws, the driver
        /// disposes it and clears it.
        /// </summary>
        private Common.Xls.ExcelExClass m_ExcelFile;
        /// <summary>
        /// Rightmost column of the print area. It is reset to 16 for each group and raised by 2 in
        /// the five-attempt top-8 layout, giving 18, the column where that layout's ｺﾒﾝﾄ heading
        /// lands.
        /// </summary>
        protected int ExcelRightEndCol;
        /// <summary>
        /// Number of columns taken off later positions when the 3-attempt best pair (Best3Col) or
        /// the 5-attempt best pair (Best5Col) is not shown. With Nashi both are set (2 and 4), so
        /// 4回目 moves from 11 to 9 and ｺﾒﾝﾄ from 18 to 14.
        /// </summary>
        protected int Best3Col;
        protected int Best5Col;
        /// <summary>
        /// 1 for any round other than the final. For the final, CyohyoTop8Select sets it to 2, 3 or
        /// 4 for ValueTop8 Best3Kaime, Best5Kaime or Nashi. Sheet choice, header layout, frame
        /// width and the OP column all branch on it.
        /// </summary>
        protected int ProcessSelect;
        /// <summary>
        /// Distinct annotation names seen in the competitor rows written so far. The code here only
        /// adds to it, so it spans every group this instance writes. ExecuteKUMI checks it to
        /// decide whether the footer gets the legend.
        /// </summary>
        private List<string> m_HanreiCommnetList = new List<string>();
        #endregion
        #region 【 プロパティの指定 】
        /// <summary>
        /// Write-only. It stores into PrintingFormFLG, which EXECUTE switches on to pick a driver
        /// and ExecuteKUMI uses to pick the sheet-name pattern, so it has to be set before EXECUTE
        /// runs.
        /// </summary>
        internal BaseInfo.PrintingForm OutputForm
        {
            set
            {
                PrintingFormFLG = value;
            }
        }
        #endregion
        #region 【 プログラムリスト出力処理のメインルーチン  】
        /********************************************************************/
        /*   プログラムリスト出力処理のメインルーチン
        '   
        '   引数　:　なし　
        '   
        '   戻り値　:　
     */
        /********************************************************************/
        internal void EXECUTE()
        {
            // Must exist before any row is written, because the record columns are converted
            // through it.
            RecordingUnits = new Common.Xml.RecordingUnits();
            // SQLJump also fills SyumokuKbn and KirokuKbn through SQL_Kyogimei's out parameters.
            // Record conversion and SetPageBreakLine read those later, so this query must come
            // before any output.
            DataView dtvKyougishaInf = SQLJump();
            //88b プログラム 注釈コメント表示機能
            m_BikoCommentSortList = GetBikoCommentSortList();

            // Attempt rows are passed down to every row writer unchanged; the code here neither
            // filters nor sorts them.
            DataView dtvShigi = SQLSigi();
            // When the filtered competitor view is empty, no workbook is opened and nothing is
            // produced.
            if (dtvKyougishaInf.Count > 0)
            {
                // Excel出力処理
                int intShoriKensuu = 0;
                // PrintingForm values other than these three match no case, and the method ends
                // without output.
                switch (PrintingFormFLG)
                {
                    case BaseInfo.PrintingForm.Calendar:                      
                        // Each ExecuteRound call uses up every consecutive row with the same
                        // ROUNDNO and leaves the counter on the next round's first row, so this
                        // loop makes one workbook per round. A round that is not contiguous in the
                        // sorted view would be split over several workbooks.
                        while (intShoriKensuu < dtvKyougishaInf.Count)
                        {
                            // ラウンド別出力で出力間隔が入力されていた場合はスリープ
                            if (intShoriKensuu != 0 && ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                            {
                                // Pauses 3000 ms between workbooks when only printing. The first
                                // round is not delayed because the counter is still 0 then.
                                Thread.Sleep(3000);
                            }
                            // ラウンドの処理
                            ExecuteRound(dtvKyougishaInf, ref intShoriKensuu, dtvShigi);
                        }
                        break;
                    case BaseInfo.PrintingForm.Competition:
                        ExecuteAll(dtvKyougishaInf, dtvShigi);
                        break;
                    case BaseInfo.PrintingForm.AllProgramResult:
                        ExecuteAllProgramResult(dtvKyougishaInf, dtvShigi);
                        break;
                }
                // The drivers have already finished or disposed the workbook; this only drops the
                // field reference.
                m_ExcelFile = null;
            }
            // Releases the converter. Calling the row writers after this point would find
            // RecordingUnits null.
            RecordingUnits = null;
        }
        #endregion

        #region 【 publicメソッド 】

        #endregion


        #region 【 privateメソッド 】
        #region 【 印刷処理制御 】
        /// <summary>
        /// 競技情報一括出力用
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="dtvParamShigiInf"></param>
        private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf
                                                 , DataView dtvParamShigiInf)
        {
            // Writes every group into one existing combined workbook instead of a fresh template
            // copy. Whether the template sheets are removed depends on
            // ValueAllProgramResultOutputLast.
            try
            {
                // The same combined file path is passed as both template path and output path, so
                // the groups from this run are appended to whatever that file already holds.
                string strFilePath = Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);
                // ただしTaget側は不要。
                m_ExcelFile = new Common.Xls.ExcelExClass(ValueOutputFlg, strFilePath, strFilePath);
                // The workbook must be open before any SheetCopy call.
                m_ExcelFile.Open();
                int intShoriKensuu = 0;
                // Each call uses up at least one row (one group), so the loop ends once the
                // counter reaches Count.
                while (intShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    ExecuteKUMI_forAllOutput(dtvParamKyougishaInf, ref intShoriKensuu, m_ExcelFile, dtvParamShigiInf);
                }
                // Template removal only happens on the run flagged as last; on other runs sheet
                // indexes 1–28 stay in the file.
                if (ValueAllProgramResultOutputLast == true)
                {
                    // 最後に不要なシートつぶす
                    for (int i = 28; i > 0; i--)
                    {
                        // Deletes from the highest index down. If DeleteSheet removes by position,
                        // going downward keeps the lower indexes still to be deleted pointing at
                        // the same sheets.
                        m_ExcelFile.DeleteSheet(i);
                    }
                }
                // Print settings and EndJob come only after every group sheet is filled; the field
                // is cleared only after EndJob succeeds.
                m_ExcelFile.AllSheetPrintOn();
                m_ExcelFile.EndJob(ValueCyohyoID);
                m_ExcelFile = null;
            }
            catch (Exception e)
            {
                // On any failure the half-built workbook is disposed and the field cleared before
                // the exception is rethrown, so a later driver does not pick up a leftover
                // workbook.
                if (m_ExcelFile != null) 
                { 
                    m_ExcelFile.Dispose(); 

                    m_ExcelFile = null; 
                }
                throw e;
            }
        }


        /// <summary>
        /// 競技単位出力
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        private void ExecuteAll(DataView dtvParamKyougishaInf 
                                 , DataView dtvParamShigiInf)
        {            
            // Builds one workbook holding every round and group of the event, from the template
            // that ExecuteKUMI copies sheets 1–4 out of.
            try
            {
                // Stays empty unless the branch below builds a name, and in that case an empty
                // output path is what ExcelExClass receives.
                string strFilePath = string.Empty;
                // A named output file is built only when Excel is shown and a save folder is
                // configured.
                if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible 
                    && string.IsNullOrEmpty(ValueExcelOutputSavePath) == false)
                {
                    // MEI を取得するためだけにSQLを呼び出す                    
                    int intGetKINTEIkbn;
                    int intGetKYOUSHUkbn;
                    // The two out values go to local variables here; the sheet/file name comes
                    // from the calls that follow.
                    string strExcelName = SQL_Kyogimei(out intGetKINTEIkbn, out intGetKYOUSHUkbn);
                    // MeiからExcel名称を取得して渡す
                    strExcelName = GetFileNameForKyougiPrint();
                    // SheetMeiCheck can rewrite the name by reference before the suffix is added.
                    // For example, a checked name X becomes X_プログラムリスト.xls inside
                    // ValueExcelOutputSavePath.
                    SheetMeiCheck(ref strExcelName);
                    strExcelName += "_プログラムリスト.xls";

                    strFilePath = Path.Combine(ValueExcelOutputSavePath, strExcelName);
                }
                // Template sheets 1–4 live in this file; each group copies one of them.
                m_ExcelFile = new Common.Xls.ExcelExClass(ValueOutputFlg, this.GetTempletePath(@"\Printing\060500プログラムリスト（投てき）.xls"), strFilePath);
                m_ExcelFile.Open();
                int intShoriKensuu = 0;
                // One sheet per round/group. ExecuteKUMI advances the counter through
                // OutputROUNDKUMI.
                while (intShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    ExecuteKUMI(dtvParamKyougishaInf, ref intShoriKensuu, m_ExcelFile, dtvParamShigiInf);
                }
                // 最後に不要なシートつぶす
                for (int i = 4; i > 0; i--)
                {
                    // Removes indexes 4 down to 1, the sheets that ExecuteKUMI copies from, once
                    // every copy has been made. Deleting them earlier would break the later
                    // SheetCopy calls.
                    m_ExcelFile.DeleteSheet(i);
                }
                m_ExcelFile.AllSheetPrintOn();
                // Ends the job under ValueCyohyoID; the field is cleared only after this returns.
                m_ExcelFile.EndJob(ValueCyohyoID);
                m_ExcelFile = null;
            }
            catch (Exception e)
            {
                // Same cleanup as the other drivers: dispose, clear, rethrow.
                if (m_ExcelFile != null) 
                {
                    m_ExcelFile.Dispose();

                    m_ExcelFile = null; 
                }
                throw e;
            }
        }

        /// <summary>
        /// Writes one workbook holding every group of the round at the counter, and returns with
        /// the counter on the first row of the next round. EXECUTE calls it repeatedly and relies
        /// on it to move forward.
        /// </summary>
        private void ExecuteRound(DataView dtvParamKyougishaInf
                                   , ref int intParamShoriKensuu
                                   , DataView dtvParamShigiInf)
        {
            try
            {            
                // A new workbook per round. Template and output path come from the same relative
                // name, through GetTempletePath and GetOutPath.
                m_ExcelFile = new Common.Xls.ExcelExClass(ValueOutputFlg, this.GetTempletePath(@"\Printing\060500プログラムリスト（投てき）.xls"), this.GetOutPath(@"\Printing\060500プログラムリスト（投てき）.xls"));
                m_ExcelFile.Open();
                // The round number is captured once, so the loop below can stop where the round
                // changes.
                int intRoundNo = MyParse.TO_Int(dtvParamKyougishaInf[intParamShoriKensuu].Row["ROUNDNO"]);
                while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    int intTempRoundNo = MyParse.TO_Int(dtvParamKyougishaInf[intParamShoriKensuu].Row["ROUNDNO"]);
                    // Leaves the counter on the first row of the next round, so EXECUTE's loop
                    // starts the next workbook there.
                    if (intTempRoundNo != intRoundNo) { break; }
                    ExecuteKUMI(dtvParamKyougishaInf, ref intParamShoriKensuu, m_ExcelFile, dtvParamShigiInf);
                }
                // 隠しシートを削除
                for (int i = 4; i > 0; i--)
                {
                    // Same template cleanup as ExecuteAll, indexes 4 down to 1, after all copies
                    // are made.
                    m_ExcelFile.DeleteSheet(i);
                }
                m_ExcelFile.AllSheetPrintOn();
                m_ExcelFile.EndJob(ValueCyohyoID);
                // Cleared so that the next round's call starts from a fresh workbook reference.
                m_ExcelFile = null;
            }
            catch (Exception e)
            {
                if (m_ExcelFile != null)
                {
                    m_ExcelFile.Dispose();

                    m_ExcelFile = null;
                }
                throw e;
            }
        }

        /// <summary>
        /// 印刷対象の組情報の取得、印刷処理を呼び出す
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intParamShoriKensuu"></param>
        /// <param name="exlParamExcelFile"></param>
        private void ExecuteKUMI_forAllOutput(DataView dtvParamKyougishaInf
                                              , ref int intParamShoriKensuu
                                              , Common.Xls.ExcelExClass exlParamExcelFile
                                              , DataView dtvParamShigiInf)
        {
            // ラウンド番号
            DataRow dtrKyougishaInfRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            // Reads the row at the counter without moving it; OutputROUNDKUMI is what moves the
            // counter through the group.
            int intRoundNo = MyParse.TO_Int(dtrKyougishaInfRow["ROUNDNO"]);
            // ラウンド名
            // この帳票には不要のはず
            string strRoundMei = MyParse.TO_Char(dtrKyougishaInfRow["ROUNDMEI"]);
            // 組行
            // この帳票には不要のはず
            int intKumiNo = MyParse.TO_Int(dtrKyougishaInfRow["KUMINO"]);

            // 予選か決勝かを判断
            OutputSelect(intRoundNo);

            // 初期設定
            int intExcelSheetNo = 0;
            // Set below to the number of rows OutputROUNDKUMI writes before the first competitor.
            int intAddRows = 0;

            // In the combined output the right edge starts at 16 and there are five trailing rows. The
            // template sheets used are 15–18 instead of 1–4.
            ExcelRightEndCol = 16;
            // Five is the number of row increments OutputROUNDKUMI makes before its first
            // competitor row in both branches (title, spacer, group line, header, then one more),
            // so header row + 5 lands on the first data row.
            intAddRows = 5;

            // シートの選択
            if (ProcessSelect == 1)
            {
                // 予選
                intExcelSheetNo = exlParamExcelFile.SheetCopy(15);
            }
            else
            {
                // 決勝
                ExcelColumnChange();
                // ExcelColumnChange has to follow OutputSelect, because it reads the ValueTop8
                // that CyohyoTop8Select set for a final.
                if (ProcessSelect == 2)
                {
                    // 3回トップ8
                    intExcelSheetNo = exlParamExcelFile.SheetCopy(16);
                }
                else if (ProcessSelect == 3)
                {
                    // 5回トップ8
                    intExcelSheetNo = exlParamExcelFile.SheetCopy(17);
                    // Only when the 3-throw flag is not "1" does the five-attempt layout widen to
                    // 18 columns; with "1" it keeps 16.
                    if (PriP.PrintFinalRound3ThrowComp.CompareTo("1") != 0)
                    {
                        ExcelRightEndCol += 2;
                    }
                }
                else
                {
                    // トップ8行わず
                    intExcelSheetNo = exlParamExcelFile.SheetCopy(18);
                }
            }
            // Selects the new copy, so the header and all row writes below go to it.
            exlParamExcelFile.SheetsSelect(intExcelSheetNo);

            // ヘッダーを出力して行位置を取る
            int intExcelRowIndex = Output_Header3(ExcelRightEndCol, exlParamExcelFile);
            // Starts at the header's returned row. OutputROUNDKUMI moves it, by reference, to one
            // past the last competitor row.
            int intExcelRowIndex_CellsEnd = intExcelRowIndex;


            // ラウンド・組部出力
            OutputROUNDKUMI(
                            ref intParamShoriKensuu
                            , dtvParamKyougishaInf
                            , exlParamExcelFile
                            , ref intExcelRowIndex_CellsEnd
                            , dtvParamShigiInf);
            // Out values for SQL_Kyogimei; the returned name is what the sheet name uses.
            int intGetKINTEIkbn;
            int intGetKYOUSHUkbn;
            string strMeiKensaku = SQL_Kyogimei(out intGetKINTEIkbn, out intGetKYOUSHUkbn);

            // シート名の変更
            string strRound = intRoundNo.ToString();
            string strKumi = intKumiNo.ToString();
            // For example, KYOGINO 5, round 2, group 3 and name X give the sheet name "5_R2_3_X".
            exlParamExcelFile.SetSheetMei(ValueKYOGINO.ToString() + "_R" + strRound + "_" + strKumi + "_" + strMeiKensaku);


            // Steps back from one past the last competitor row to the last row actually written.
            intExcelRowIndex_CellsEnd--;
            // 組送り行数を足して、重ならないようにする
            intExcelRowIndex += intAddRows;

            // Passes column 1, the header row (first data row − 1), the first data row, column 1,
            // the last data row and the right edge, with the same arithmetic as ExecuteKUMI.
            exlParamExcelFile.SetPrintArea(1, intExcelRowIndex - 1, intExcelRowIndex, 1, intExcelRowIndex_CellsEnd, ExcelRightEndCol);
            // Page breaks are set over the data rows only, keyed by SyumokuKbn and ValueSubNo.
            exlParamExcelFile.SetPageBreakLine(SyumokuKbn, ValueSubNo, intExcelRowIndex, intExcelRowIndex_CellsEnd);
        }

        /*******************************************************************/
        /*     組出力処理
        '   
        '   引数　: なし
        '   
        '   戻り値　: なし
    */
        /********************************************************************/
        private void ExecuteKUMI(DataView dtvParamKyougishaInf
                                 , ref int intParamShoriKensuu
                                 , Common.Xls.ExcelExClass exlParamExcelFile
                                 , DataView dtvParamShigiInf)
        {
            // ラウンド番号
            DataRow dtrKyougishaInfRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            // Reads the row at the counter without advancing it; the group is consumed inside
            // OutputROUNDKUMI.
            int intRoundNo = MyParse.TO_Int(dtrKyougishaInfRow["ROUNDNO"]);
            // ラウンド名
            // この帳票には不要のはず
            string strRoundMei = MyParse.TO_Char(dtrKyougishaInfRow["ROUNDMEI"]);
            // 組行
            // この帳票には不要のはず
            int intKumiNo = MyParse.TO_Int(dtrKyougishaInfRow["KUMINO"]);

            // 予選か決勝かを判断
            OutputSelect(intRoundNo);
            // 初期設定
            int intExcelSheetNo = 0;
            // Both branches below set it to 5, matching the row increments OutputROUNDKUMI makes
            // before its first competitor row.
            int intAddRows = 0;
            // In the preliminary path ExcelColumnChange is not called, so Best3Col/Best5Col keep
            // whatever they last held. OutputYosen and OutputYosenHeader use fixed columns and do
            // not read them.
            if (ProcessSelect == 1)
            {
                // 予選
                intExcelSheetNo = exlParamExcelFile.SheetCopy(1);
                // A preliminary sheet is always 16 columns wide.
                ExcelRightEndCol = 16;
                exlParamExcelFile.SheetsSelect(intExcelSheetNo);

                intAddRows = 5;
            }
            else
            {
                // 決勝
                ExcelRightEndCol = 16;

                // When the 3-throw flag is "1", template sheet 4 is used whatever ProcessSelect
                // is, and the right edge stays 16.
                if (PriP.PrintFinalRound3ThrowComp.CompareTo("1") == 0)
                {
                    intExcelSheetNo = exlParamExcelFile.SheetCopy(4);
                }
                else if (ProcessSelect == 2)
                {
                    // 決勝_3回トップ8
                    intExcelSheetNo = exlParamExcelFile.SheetCopy(2);
                }
                else if (ProcessSelect == 3)
                {
                    // 決勝_5回トップ8
                    intExcelSheetNo = exlParamExcelFile.SheetCopy(3);
                    // Five-attempt top-8 layout: 16 + 2 = 18, matching the ｺﾒﾝﾄ column that
                    // OutputKessyouHeader writes at 18 − Best5Col with Best5Col 0.
                    ExcelRightEndCol += 2;
                }
                else
                {
                    // 決勝_トップ8行わず
                    intExcelSheetNo = exlParamExcelFile.SheetCopy(4);
                }
                exlParamExcelFile.SheetsSelect(intExcelSheetNo);
                // Runs after OutputSelect, so ValueTop8 is current. It resets Best3Col/Best5Col
                // before the header and rows read them.
                ExcelColumnChange();

                intAddRows = 5;
            }

            // ヘッダーを出力して行位置を取る
            int intExcelRowIndex = Output_Header3(ExcelRightEndCol, exlParamExcelFile);
            // OutputROUNDKUMI moves this by reference to one past the last competitor row;
            // intExcelRowIndex keeps the header position.
            int intExcelRowIndex_CellsEnd = intExcelRowIndex;


            // ラウンド・組部出力
            OutputROUNDKUMI(
                            ref intParamShoriKensuu
                            , dtvParamKyougishaInf
                            , exlParamExcelFile
                            , ref intExcelRowIndex_CellsEnd
                            , dtvParamShigiInf);

            // シート名の変更
            switch (PrintingFormFLG)
            {
                // The sheet name is set after the group is written, using m_KumiMeiForSheetMei.
                // For example, Competition output for round 2 gives "R2_" followed by that value.
                // Other PrintingForm values leave the copied sheet's name unchanged.
                case BaseInfo.PrintingForm.Calendar:
                    exlParamExcelFile.SetSheetMei("{0}", m_KumiMeiForSheetMei);
                    break;
                case BaseInfo.PrintingForm.Competition:
                    exlParamExcelFile.SetSheetMei("R{0}_{1}", intRoundNo.ToString(), m_KumiMeiForSheetMei);
                    break;
            }

            //88b プログラム 注釈コメント表示機能
            string strHanreiTempLate = string.Empty;
            // Walks the configured comment order. Only the yellow-card entry adds legend text, and
            // only if some competitor written so far carried it.
            foreach (string strCommnetName in m_BikoCommentSortList)
            {
                // 順序指定対象がイエローカード警告防止コメント
                if (strCommnetName.Equals(CS_YELLOW_CARD_COMMENT_DISP))
                {
                    // m_HanreiCommnetList holds names from every group written by this instance,
                    // so once the comment has appeared, every later sheet's footer also gets the
                    // legend.
                    if (m_HanreiCommnetList.Contains(strCommnetName))
                    {
                        if (string.IsNullOrEmpty(strHanreiTempLate))
                        {
                            // The first legend segment carries the "&07" prefix (an Excel
                            // header/footer font-size code) and the 凡例 label. Later matches append
                            // only the item after a full-width space, so a name listed twice in
                            // the order list appears twice.
                            strHanreiTempLate = @"&07凡例　(YC)：警告累積1回";
                        }
                        else
                        {
                            strHanreiTempLate += @"　(YC)：警告累積1回";
                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(strHanreiTempLate) == false)
            {
                // The footer is written only when at least one legend item matched; otherwise the
                // template's footer stays as it is.
                exlParamExcelFile.PageLeftFooder(strHanreiTempLate);
            }
            // Worked example: header row r = 3 and n = 4 competitors. OutputROUNDKUMI leaves
            // CellsEnd at r + 5 + 2n = 16; after this step it is 15, the last row written, and
            // intExcelRowIndex becomes 8, the first data row.
            intExcelRowIndex_CellsEnd--;
            // 組送り行数を足して、重ならないようにする
            intExcelRowIndex += intAddRows;

            // With the numbers above, the call gets column 1, header row 7, first data row 8,
            // column 1, last row 15 and ExcelRightEndCol.
            exlParamExcelFile.SetPrintArea(1, intExcelRowIndex - 1, intExcelRowIndex, 1, intExcelRowIndex_CellsEnd, ExcelRightEndCol);
            // Page breaks are keyed by SyumokuKbn and ValueSubNo and limited to the competitor
            // rows of this group.
            exlParamExcelFile.SetPageBreakLine(SyumokuKbn, ValueSubNo, intExcelRowIndex, intExcelRowIndex_CellsEnd);
        }
        #endregion

        #region 【 印刷処理 】
        /*******************************************************************/
        /*     ラウンド組出力処理
        '   
        '   引数　: なし
        '   
        '   戻り値　: なし
    */
        /********************************************************************/
        private string OutputROUNDKUMI(ref int intParamShoriKensuu
                                       , DataView dtvParamKyougishaInf
                                       , Common.Xls.ExcelExClass exlParamExcelFile
                                       , ref int intParamExcelRowIndex
                                       , DataView dtvParamShigiInf)
        {
            // Writes one round/group from the row at the counter: a title line, a spacer, a group
            // line and a column header, then two sheet rows per competitor until ROUNDNO or KUMINO
            // changes, then a frame. It moves both the counter and the sheet row forward by
            // reference, and always returns an empty string.
            int intRoundNoCurrent;
            int intKumiNoCurrent;
            // Round and group of the first row define the group; the loop below stops when either
            // differs.
            DataRow dtrKyougishaInfRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            int intRoundNo = MyParse.TO_Int(dtrKyougishaInfRow["ROUNDNO"]);
            string strRoundMei = MyParse.TO_Char(dtrKyougishaInfRow["ROUNDMEI"]);
            int intKumiNo = MyParse.TO_Int(dtrKyougishaInfRow["KUMINO"]);

            // ラウンドタイトル・組設定
            Common.Xls.ExcelWriteFormat cfmMethod = new Common.Xls.ExcelWriteFormat();
            // Left-aligned, 12-point bold format for the title line of both branches.
            Common.Xls.ExcelWriteFormat cfmRoundMei = new Common.Xls.ExcelWriteFormat();
            cfmRoundMei.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            cfmRoundMei.SetFontSize = 12;
            cfmRoundMei.SetFontBold = true;


            // 予選
            if (ProcessSelect == 1)
            {
                // 通過記録設定
                intParamExcelRowIndex = intParamExcelRowIndex + 1;
                // Preliminary title line: the round title with the qualifying mark, built in
                // OutputTuka.
                OutputTuka(dtrKyougishaInfRow, intParamExcelRowIndex, 1, exlParamExcelFile);
                // Row height 15 for the title line.
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, cfmRoundMei);
                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                // １行空行
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 6, cfmMethod);
                // A 6-point-high spacer row separates the title from the group line.
                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                // ラウンドと組み設定
                OutputKumi2(intRoundNo, intKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                // ヘッダー設定
                OutputYosenHeader(intRoundNo, intParamExcelRowIndex, exlParamExcelFile);
                // Fifth increment: the index now points at the first competitor row, which is what
                // the callers' intAddRows = 5 assumes.
                intParamExcelRowIndex = intParamExcelRowIndex + 1;
            }
            else
            {
                // 決勝

                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                // In the final branch the row used for the LANE check below is replaced by the
                // last row of the whole view, not the row at the counter.
                int intParamKaInf = dtvParamKyougishaInf.Count - 1;
                dtrKyougishaInfRow = dtvParamKyougishaInf[intParamKaInf].Row;

                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, cfmRoundMei);
                // The final's title line is just the round name from the first row of the group.
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, strRoundMei, cfmRoundMei);

                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                // 1行空行
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 6, cfmMethod);
                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                // ラウンドと組み設定
                OutputKumi2(intRoundNo, intKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                // ヘッダー設定
                OutputKessyouHeader(intRoundNo, intParamExcelRowIndex, exlParamExcelFile);
                // Fifth increment in the final branch as well, so both branches leave the index on
                // the first competitor row.
                intParamExcelRowIndex = intParamExcelRowIndex + 1;
            }
            // When LANE parses to int.MinValue on the row selected above, the group is treated as
            // not yet assigned and gets a blank grid instead of competitor rows.
            if (MyParse.TO_Int(dtrKyougishaInfRow["LANE"]) == int.MinValue)
            {
                OutputMikumiwake(intParamExcelRowIndex, exlParamExcelFile);
                // OutputMikumiwake draws 12 entries of 2 rows each, so 12 × 2 = 24 rows are
                // skipped to land past the blank grid.
                intParamExcelRowIndex += 24;
                // Moves past only one row, so each blank-grid group uses up exactly one view row,
                // and the callers' loops still progress.
                intParamShoriKensuu = intParamShoriKensuu + 1;
                // Returns before the frame below; the blank grid draws its own lines.
                return string.Empty;
            }

            // First competitor row, kept as the top of the frame drawn after the loop.
            int intLineNo = intParamExcelRowIndex;
            // 競技者情報データの読み込み
            while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
            {
                dtrKyougishaInfRow = (dtvParamKyougishaInf[intParamShoriKensuu].Row);
                intRoundNoCurrent = MyParse.TO_Int(dtrKyougishaInfRow["ROUNDNO"]);
                intKumiNoCurrent = MyParse.TO_Int(dtrKyougishaInfRow["KUMINO"]);
                // The first pass always matches, because it reads the same row as the top of the
                // method, so at least one row is consumed on every call.
                if (intRoundNo != intRoundNoCurrent || intKumiNo != intKumiNoCurrent) break;

                // The row layout follows ProcessSelect as set by OutputSelect for the first row's
                // round, not by each row's own round.
                if (ProcessSelect == 1)
                {
                    // 予選
                    OutputYosen(dtrKyougishaInfRow, intParamExcelRowIndex, exlParamExcelFile, dtvParamShigiInf);
                }
                else
                {
                    // 決勝
                    OutputKessyou(dtrKyougishaInfRow, intParamExcelRowIndex, exlParamExcelFile, dtvParamShigiInf);
                }
                intParamShoriKensuu = intParamShoriKensuu + 1;
                // Each competitor uses two sheet rows: the upper row for kana and region, the
                // lower row for the main data.
                intParamExcelRowIndex = intParamExcelRowIndex + 2;
            }



            // 組の枠を書く
            int intMaxCol = 17;
            // The frame width changes only when the 3-throw flag is "0". Then the five-attempt
            // layout reaches 18 columns and the no-top-8 layout 14, matching where
            // OutputKessyouHeader puts ｺﾒﾝﾄ.
            if (PriP.PrintFinalRound3ThrowComp.CompareTo("0") == 0)
            {
                // 2回トップ 8 の場合はベスト3回分の列がない     1回トップ
                if (ProcessSelect == 3)
                {
                    intMaxCol = 19;
                }
                if (ProcessSelect == 4)
                {
                    intMaxCol = 15;
                }
            }
            // Left border on column 1 from the first to the last competitor row (the index is one
            // past the last row, hence −1).
            exlParamExcelFile.Line(intLineNo, 1, intParamExcelRowIndex - 1, 1, MyLinePosition.Left);
            for (int i = 1; i < intMaxCol; i++)
            {
                // A right border on every column from 1 to intMaxCol − 1 gives the vertical grid
                // between cells.
                exlParamExcelFile.Line(intLineNo, i, intParamExcelRowIndex - 1, i, MyLinePosition.Right);
            }

            // Both exits return an empty string; the callers ignore the result.
            return string.Empty;
        }

        /// <summary>
        /// 通過記録出力
        /// </summary>
        /// <param name="dtrKyougishaInfRow"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        protected void OutputTuka(DataRow dtrKyougishaInfRow
                                   , int intParamRowIndex
                                   , int intParamColumnIndex
                                   , Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // Same bold, 12-point left-aligned format as the caller's title row.
            Common.Xls.ExcelWriteFormat cfmStyle = new Common.Xls.ExcelWriteFormat();
            cfmStyle.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            cfmStyle.SetFontSize = 12;
            cfmStyle.SetFontBold = true;


            string strRoundMei = MyParse.TO_Char(dtrKyougishaInfRow["ROUNDMEI"]);
            // TUKAKIROKU is converted with SyumokuKbn/KirokuKbn to display text and passed to
            // RoundTitle as its fifth argument. The last argument is the last-round check for
            // ValueRoundNO, not for this row's round.
            decimal dcmKirokuTuka = MyParse.TO_Decimal(dtrKyougishaInfRow["TUKAKIROKU"]);
            // 次ラウンドが最終ラウンドであったら〈最終〉表記となる
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, this.RoundTitle(strRoundMei, 0, 0, 0, MyParse.TO_Char(RecordingUnits.ConvertDisplay(SyumokuKbn, KirokuKbn, dcmKirokuTuka)), XmlCov.LastRoundCheck(ValueRoundNO)), cfmStyle);
        }

        /// <summary>
        /// 決勝ヘッダー
        /// </summary>
        /// <param name="intParamRoundNo"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputKessyouHeader(int intParamRoundNo
                                      , int intParamExcelRowIndex
                                      , Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // Writes the final's column header on one row. Positions depend on the 3-throw flag
            // and on Best3Col/Best5Col, so ExcelColumnChange must already have run for this group.
            Common.Xls.ExcelWriteFormat cfmKetu = new Common.Xls.ExcelWriteFormat();
            Common.Xls.ExcelWriteFormat cfmStyle = new Common.Xls.ExcelWriteFormat();
            cfmKetu.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

            cfmStyle.TextOrikaeshi = false;

            Common.Xls.ExcelWriteFormat cfmJustified = new Common.Xls.ExcelWriteFormat();
            cfmJustified.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            // Header row height 21, enough for the two-line captions that contain "\r\n".
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, cfmKetu);

            exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "試順", cfmKetu);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "ﾅﾝﾊﾞｰ", cfmKetu);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "氏名", cfmJustified);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "所属", cfmJustified);

            // Column 5 gets a caption only when PrintShikakuKiroku is 1: 資格記録 for the first
            // preliminary round code, 前記録 for any other round. The row writers follow the same
            // rule in OutputKIROKU.
            int intPrintShikakuKiroku = MyParse.TO_Int(PriP.PrintShikakuKiroku);
            if (intPrintShikakuKiroku == 1)
            {
                if (intParamRoundNo == XmlCov.RoundCodeByFirstYosen)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "資格\r\n記録", cfmKetu);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "前記録", cfmKetu);
                }

            }
            exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", cfmKetu);

            // Defaults for the six-attempt layout: 1回目, 2回目 and 3回目 in single columns 6, 7 and 8.
            int ix = 7;
            int intBestCol1 = 8;
            // In 3-throw mode each attempt takes a merged pair (6–7, 8–9, 10–11), the same
            // positions OutputYosenHeader uses.
            if (PriP.PrintFinalRound3ThrowComp.CompareTo("1") == 0)
            {
                ix = 8;
                intBestCol1 = 10;
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, ix, intParamExcelRowIndex, ix + 1);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, intBestCol1, intParamExcelRowIndex, intBestCol1 + 1);
            }
            exlParamExcelFile.Write2(intParamExcelRowIndex, ix, "2回目", cfmKetu);
            exlParamExcelFile.Write2(intParamExcelRowIndex, intBestCol1, "3回目", cfmKetu);

            if (PriP.PrintFinalRound3ThrowComp.CompareTo("1") == 0)
            {
                // 3-throw layout: 記録 merged over 12–13, 順位 at 14, ｺﾒﾝﾄ at 16; the frame spans
                // columns 1–16.
                int intKirokuCol = 12;
                exlParamExcelFile.Write2(intParamExcelRowIndex, intKirokuCol, "記録", cfmKetu);
                int intSyuzyunolCol = 14;
                exlParamExcelFile.Write2(intParamExcelRowIndex, intSyuzyunolCol, "順位", cfmKetu);
                int intCommentCol = 16;
                exlParamExcelFile.Write2(intParamExcelRowIndex, intCommentCol, "ｺﾒﾝﾄ", cfmKetu);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, intKirokuCol, intParamExcelRowIndex, intKirokuCol + 1);
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, intCommentCol, MyLinePosition.FreamAndVertical);
            }
            else
            {
                // Best3Col is 2 only for the no-top-8 layout, where the 3-best and top-8 order
                // columns (9, 10) are left out.
                if (Best3Col != 2)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 9, "3回\r\nﾍﾞｽﾄ", cfmKetu);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "ﾄｯﾌﾟ8\r\n試順", cfmKetu);
                }
                // Worked positions: Best3Kaime (0, 2) puts 4回目 at 11, 5回目 at 12 and 6回目 to ｺﾒﾝﾄ at
                // 13–16; Best5Kaime (0, 0) adds 5-best and order at 13–14 and puts ｺﾒﾝﾄ at 18;
                // Nashi (2, 4) gives 4回目 at 9 and ｺﾒﾝﾄ at 14.
                exlParamExcelFile.Write2(intParamExcelRowIndex, 11 - Best3Col, "4回目", cfmKetu);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 12 - Best3Col, "5回目", cfmKetu);

                // The 5-best and top-8 order pair is shown only when Best5Col is 0, that is the
                // five-attempt top-8 layout.
                if (Best5Col != 2 && Best5Col != 4)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 13 - Best3Col, "5回\r\nﾍﾞｽﾄ", cfmKetu);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 14 - Best3Col, "ﾄｯﾌﾟ8\r\n試順", cfmKetu);
                }
                // 3回ベストか5回ベストが空欄なら引く
                exlParamExcelFile.Write2(intParamExcelRowIndex, 15 - Best5Col, "6回目", cfmKetu);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 16 - Best5Col, "記録", cfmKetu);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 17 - Best5Col, "順位", cfmKetu);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 18 - Best5Col, "ｺﾒﾝﾄ", cfmKetu);
                // The header grid runs to the ｺﾒﾝﾄ column of the chosen layout: 16, 18 or 14.
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 18 - Best5Col, MyLinePosition.All);
            }

        }
        /// <summary>
        /// 予選ヘッダー
        /// </summary>
        /// <param name="intParamRoundNo"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputYosenHeader(int intParamRoundNo
                                     , int intParamExcelRowIndex
                                     , Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // Writes the preliminary header with fixed positions, the same as the final's 3-throw
            // layout, so both fit the 16-column template and frame.
            Common.Xls.ExcelWriteFormat cfmKetu = new Common.Xls.ExcelWriteFormat();
            cfmKetu.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

            Common.Xls.ExcelWriteFormat cfmStyle = new Common.Xls.ExcelWriteFormat();
            cfmStyle.TextOrikaeshi = false;
            cfmStyle.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            Common.Xls.ExcelWriteFormat cfmJustified = new Common.Xls.ExcelWriteFormat();
            cfmJustified.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            // Row height 21, matching the final header.
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, cfmKetu);


            exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "試順", cfmKetu);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "ﾅﾝﾊﾞｰ", cfmKetu);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "氏名", cfmJustified);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "所属", cfmJustified);

            // Column 5 caption follows the PrintShikakuKiroku rule; here 前記録 uses the left-aligned
            // style, not the centered one.
            int intPrintShikakuKiroku = MyParse.TO_Int(PriP.PrintShikakuKiroku);
            if (intPrintShikakuKiroku == 1)
            {
                if (intParamRoundNo == XmlCov.RoundCodeByFirstYosen)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "資格\r\n記録", cfmKetu);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "前記録", cfmStyle);
                }
            }
            // Attempts take merged pairs 6–7, 8–9 and 10–11, 記録 takes 12–13, with 順位 at 14 and
            // ｺﾒﾝﾄ at 16.
            int intBestCol1 = 6;
            int intBestCol2 = 8;
            int intBestCol3 = 10;
            int intKirokuCol = 12;
            int intSyuzyunolCol = 14;
            int intCommentCol = 16;

            exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", cfmKetu);
            exlParamExcelFile.Write2(intParamExcelRowIndex, intBestCol2, "2回目", cfmKetu);
            exlParamExcelFile.Write2(intParamExcelRowIndex, intBestCol3, "3回目", cfmKetu);
            exlParamExcelFile.Write2(intParamExcelRowIndex, intKirokuCol, "記録", cfmKetu);
            exlParamExcelFile.Write2(intParamExcelRowIndex, intSyuzyunolCol, "順位", cfmKetu);
            exlParamExcelFile.Write2(intParamExcelRowIndex, intCommentCol, "ｺﾒﾝﾄ", cfmKetu);

            // Merges on the header row; OutputYosen makes the same merges on each competitor row
            // so the cells line up.
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, intBestCol1, intParamExcelRowIndex, intBestCol1 + 1);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, intBestCol2, intParamExcelRowIndex, intBestCol2 + 1);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, intBestCol3, intParamExcelRowIndex, intBestCol3 + 1);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, intKirokuCol, intParamExcelRowIndex, intKirokuCol + 1);

            // Grid lines from column 1 to the ｺﾒﾝﾄ column, 16.
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, intCommentCol, MyLinePosition.All);
        }

        /// <summary>  
        ///  未組分けだった時の帳票出力
        /// </summary>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputMikumiwake(int intParamExcelRowIndex
                                     , Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // For a preliminary group these fields are set to 4 and 6. ExcelColumnChange resets
            // both to 0 before a final reads them, so these values do not carry into final
            // layouts.
            if (ProcessSelect == 1)
            {
                Best3Col = 4;
            }
            if (ProcessSelect == 1)
            {
                Best5Col = 6;
            }
            Common.Xls.ExcelWriteFormat cfmStyle = new Common.Xls.ExcelWriteFormat();
            cfmStyle.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            cfmStyle.SetFontSize = 8;
            Common.Xls.ExcelWriteFormat cfmStyle2 = new Common.Xls.ExcelWriteFormat();
            cfmStyle2.SetFontSize = 8;

            // 未組分け分の罫線を引く.スプレッドシートの行数
            for (int i = 1; i < 13; i++)
            {
                // && binds tighter than ||, so the first branch runs for every preliminary group
                // and for a final in 3-throw mode; only other finals take the else branch.
                if (ProcessSelect != 1 && PriP.PrintFinalRound3ThrowComp.CompareTo("1") == 0 || ProcessSelect == 1)
                {
                    // Each entry is two rows high (row and row + 1) and framed across 16 columns.
                    // The entry number 1–12 goes in the lower row.
                    exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex + 1, 16, MyLinePosition.FreamAndVertical);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, i.ToString(), cfmStyle2);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, "m", cfmStyle);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 6, "m", cfmStyle);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 8, "m", cfmStyle);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 10, "m", cfmStyle);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 12, "m", cfmStyle);
                    for (int j = 6; j < 14; j++)
                    {
                        // The counter goes 6, 8, 10, 12 (the loop step plus the extra increment),
                        // merging pairs 6–7, 8–9, 10–11 and 12–13 on both rows, like the
                        // preliminary header.
                        exlParamExcelFile.MergeCells(intParamExcelRowIndex, j, intParamExcelRowIndex, j + 1);
                        exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, j, intParamExcelRowIndex + 1, j + 1);
                        // The extra step makes each pass move by two columns.
                        j = j + 1;
                    }

                }
                else
                {
                    // Frame width 18 − Best5Col ends on the ｺﾒﾝﾄ column of the current final
                    // layout: 16, 18 or 14.
                    exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex + 1, 18 - Best5Col, MyLinePosition.FreamAndVertical);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, i.ToString(), cfmStyle2);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, "m", cfmStyle);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 6, "m", cfmStyle);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 7, "m", cfmStyle);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 8, "m", cfmStyle);
                    // The else branch is entered only when ProcessSelect is not 1, so the final
                    // layout below is what runs.
                    if (ProcessSelect == 1)
                    {
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 15 - Best5Col, "m", cfmStyle);
                    }
                    else
                    {
                        // Same column arithmetic as OutputKessyou: the 3-best cell at 9 is skipped
                        // when Best3Col is 2, and later cells move left by Best3Col/Best5Col.
                        if (Best3Col != 2)
                        {
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 9, "m", cfmStyle);
                        }
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 11 - Best3Col, "m", cfmStyle);
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 12 - Best3Col, "m", cfmStyle);
                        if (Best5Col != 2 && Best5Col != 4)
                        {
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 13, "m", cfmStyle);
                        }
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 15 - Best5Col, "m", cfmStyle);
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 16 - Best5Col, "m", cfmStyle);
                    }
                }
                // Two sheet rows per entry. Twelve entries total 24 rows, the amount
                // OutputROUNDKUMI adds after this call.
                intParamExcelRowIndex += 2;
            }
        }

        /// <summary>
        /// 予選出力
        /// </summary>
        /// <param name="dtrParamKyougishaInfRow"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputYosen(DataRow dtrParamKyougishaInfRow
                                  , int intParamExcelRowIndex
                                  , Common.Xls.ExcelExClass exlParamExcelFile
                                  , DataView dtvParamShigiInf)
        {

            // Draws the horizontal line for this competitor's two-row block across the 16
            // preliminary columns.
            exlParamExcelFile.Line(intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 2, 16, MyLinePosition.Horizontal);


            Common.Xls.ExcelWriteFormat cfmStyle = new Common.Xls.ExcelWriteFormat();
            cfmStyle.SetFontSize = 8;
            Common.Xls.ExcelWriteFormat cfmStyle2 = new Common.Xls.ExcelWriteFormat();
            cfmStyle2.SetFontSize = 7;
            Common.Xls.ExcelWriteFormat cfmStyle23 = new Common.Xls.ExcelWriteFormat();

            // Both rows of the block are 10.5 high.
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 10.5, cfmStyle23);
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex + 1, 1, 10.5, cfmStyle23);

            // レーン表示
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInfRow["LANE"])), cfmStyle);
            // 番号の表示
            // 番号1
            string strNumber1 = MyParse.TO_Char(dtrParamKyougishaInfRow["NUMBER1"]);
            // 番号2
            int intNumber2 = MyParse.TO_Int(dtrParamKyougishaInfRow["NUMBER2"]);
            // Column 2 shows the competitor number built from NUMBER1 and NUMBER2 by
            // Write_KyogisyaNumber.
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, Write_KyogisyaNumber(strNumber1, intNumber2), cfmStyle);
            // 競技者名・学年・生年・棄権表示  
            string strDisplayText = IniCov.Write_Shimei(
                        MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAMEI"])
                        , MyParse.TO_Char(dtrParamKyougishaInfRow["GAKUNEN"])
                        , MyParse.TO_Char(dtrParamKyougishaInfRow["SEINEN"])
                        );

            //88b プログラム 注釈コメント表示機能
            string strHanrei = GetBikoStrting(ValueKYOGINO
                                                    , MyParse.TO_Int(dtrParamKyougishaInfRow["SUBNO"])
                                                    , MyParse.TO_Int(dtrParamKyougishaInfRow["ROUNDNO"])
                                                    , string.Empty
                                                    , MyParse.TO_Char(dtrParamKyougishaInfRow["EXTEND8"])
                                                    );
            // Annotation text can hold several comma-separated names. Each distinct name is
            // recorded for the footer legend, and the whole text is appended to the name after a
            // full-width space.
            if (string.IsNullOrEmpty(strHanrei) == false)
            {
                string[] strCommentArray = strHanrei.Split(',');
                foreach (string strTempComment in strCommentArray)
                {
                    // Contains keeps the list free of duplicates, so a name repeated across
                    // competitors is stored once.
                    if (m_HanreiCommnetList.Contains(strTempComment) == false)
                    {
                        m_HanreiCommnetList.Add(strTempComment);
                    }
                }
                strDisplayText += "　" + strHanrei;
            }
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 3, strDisplayText, cfmStyle);
            // The name goes in the lower row, column 3. TextFit runs after each write so the
            // longer, annotated text is what gets fitted.
            exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 3);
            // よみがな表示
            if (PriP.PrintFieldKyougishaMeiKana.Equals("1"))
            {
                // Kana goes in the upper row, in the smaller 7-point style, only when
                // PrintFieldKyougishaMeiKana is "1".
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAKANA"]), cfmStyle2);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 3);
            }

            // 所属地域表示
            if (IniCov.Visible_Syozokuchi == true)
            {
                // The upper row of column 4 holds the region and the lower row the affiliation,
                // each shown only when its IniCov switch is on.
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, MyParse.TO_Char(dtrParamKyougishaInfRow["KOJINSYOZOKUTIMEI"]), cfmStyle2);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 4);
            }
            // 所属名表示
            if (IniCov.Visible_Syozoku == true)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 4, MyParse.TO_Char(dtrParamKyougishaInfRow["SYOZOKUMEI"]), cfmStyle);
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 4);
            }


            int intRoundNo = MyParse.TO_Int(dtrParamKyougishaInfRow["ROUNDNO"]);
            int intPrintShikakuKiroku = MyParse.TO_Int(PriP.PrintShikakuKiroku);
            // Column 5 gets the qualifying or previous record only when PrintShikakuKiroku is 1,
            // the same switch as the header caption.
            if (intPrintShikakuKiroku == 1)
            {
                // 記録出力
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, OutputKIROKU(dtrParamKyougishaInfRow, intRoundNo), cfmStyle);
            }

            // 記録の表示
            int intKirokuColumn = 6;
            int intKirokuColumn2 = 8;
            int intKirokuColumn3 = 10;
            int intKirokuColumn5 = 12;
            int intOpenFlg = MyParse.TO_Int(dtrParamKyougishaInfRow["OPENFLG"]);
            

            // Writes the "m" unit mark in each attempt cell and in the record cell (6, 8, 10, 12).
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, intKirokuColumn, "m", cfmStyle);
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, intKirokuColumn2, "m", cfmStyle);
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, intKirokuColumn3, "m", cfmStyle);
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, intKirokuColumn5, "m", cfmStyle);

            // OPENFLG 1 puts "OP" in column 14, the 順位 column of this layout.
            if (intOpenFlg == 1)
            {
                exlParamExcelFile.Write4(intParamExcelRowIndex + 1, 14, "OP", Excel.XlHAlign.xlHAlignCenter);
            }
            // Merges the same column pairs as OutputYosenHeader on both rows of the block, so the
            // cells sit under their captions.
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 6, intParamExcelRowIndex + 1, 7);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, intKirokuColumn2, intParamExcelRowIndex, intKirokuColumn2 + 1);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, intKirokuColumn2, intParamExcelRowIndex + 1, intKirokuColumn2 + 1);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, intKirokuColumn3, intParamExcelRowIndex, intKirokuColumn3 + 1);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, intKirokuColumn3, intParamExcelRowIndex + 1, intKirokuColumn3 + 1);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, intKirokuColumn5, intParamExcelRowIndex, intKirokuColumn5 + 1);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, intKirokuColumn5, intParamExcelRowIndex + 1, intKirokuColumn5 + 1);
        }

        /// <summary>
        /// 決勝出力
        /// </summary>
        /// <param name="dtrParamKyougishaInfRow"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputKessyou(DataRow dtrParamKyougishaInfRow
                                  , int intParamExcelRowIndex
                                  , Common.Xls.ExcelExClass exlParamExcelFile
                                  , DataView dtvParamShigiInf)
        {
            // Line width follows the layout: 16 columns in 3-throw mode, otherwise 18 − Best5Col,
            // matching the header's ｺﾒﾝﾄ column.
            if (PriP.PrintFinalRound3ThrowComp.CompareTo("1") == 0)
            {
                exlParamExcelFile.Line(intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 2, 16, MyLinePosition.Horizontal);
            }
            else
            {
                exlParamExcelFile.Line(intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 2, 18 - Best5Col, MyLinePosition.Horizontal);
            }

            Common.Xls.ExcelWriteFormat cfmStyle = new Common.Xls.ExcelWriteFormat();
            cfmStyle.SetFontSize = 8;
            Common.Xls.ExcelWriteFormat cfmStyle2 = new Common.Xls.ExcelWriteFormat();
            cfmStyle2.SetFontSize = 7;
            Common.Xls.ExcelWriteFormat cfmStyle23 = new Common.Xls.ExcelWriteFormat();


            // Same two-row block as OutputYosen: upper row for kana and region, lower row for the
            // main data.
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 10.5, cfmStyle23);
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex + 1, 1, 10.5, cfmStyle23);

            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInfRow["LANE"])), cfmStyle);
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, Write_KyogisyaNumber(MyParse.TO_Char(dtrParamKyougishaInfRow["NUMBER1"])
                                         , MyParse.TO_Int(dtrParamKyougishaInfRow["NUMBER2"])), cfmStyle);
            string strDisplayText = IniCov.Write_Shimei(
                         MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAMEI"])
                        , MyParse.TO_Char(dtrParamKyougishaInfRow["GAKUNEN"])
                        , MyParse.TO_Char(dtrParamKyougishaInfRow["SEINEN"])
                        );
            //88b プログラム 注釈コメント表示機能
            string strHanrei = GetBikoStrting(ValueKYOGINO
                                                    , MyParse.TO_Int(dtrParamKyougishaInfRow["SUBNO"])
                                                    , MyParse.TO_Int(dtrParamKyougishaInfRow["ROUNDNO"])
                                                    , string.Empty
                                                    , MyParse.TO_Char(dtrParamKyougishaInfRow["EXTEND8"])
                                                    );
            // Annotations are handled exactly as in OutputYosen: split on commas, recorded once
            // each for the legend, and appended after a full-width space.
            if (string.IsNullOrEmpty(strHanrei) == false)
            {
                string[] strCommentArray = strHanrei.Split(',');
                foreach (string strTempComment in strCommentArray)
                {
                    if (m_HanreiCommnetList.Contains(strTempComment) == false)
                    {
                        m_HanreiCommnetList.Add(strTempComment);
                    }
                }
                strDisplayText += "　" + strHanrei;
            }
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 3, strDisplayText, cfmStyle);
            exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 3);
            if (PriP.PrintFieldKyougishaMeiKana.Equals("1"))
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAKANA"]), cfmStyle2);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 3);
            }

            if (IniCov.Visible_Syozokuchi == true)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, MyParse.TO_Char(dtrParamKyougishaInfRow["KOJINSYOZOKUTIMEI"]), cfmStyle2);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 4);
            }
            if (IniCov.Visible_Syozoku == true)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 4, MyParse.TO_Char(dtrParamKyougishaInfRow["SYOZOKUMEI"]), cfmStyle);
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 4);
            }
            // Column 5 follows the same PrintShikakuKiroku rule as the header.
            int intRoundNo = MyParse.TO_Int(dtrParamKyougishaInfRow["ROUNDNO"]);
            int intPrintShikakuKiroku = MyParse.TO_Int(PriP.PrintShikakuKiroku);
            if (intPrintShikakuKiroku == 1)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, OutputKIROKU(dtrParamKyougishaInfRow, intRoundNo), cfmStyle);
            }

            // Centering is switched on only here, so the lane, number, name and affiliation
            // written above keep the default alignment while the "m" cells are centered.
            cfmStyle.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 6, "m", cfmStyle);
            // Defaults put 2回目 and 3回目 in single columns 7 and 8; 3-throw mode moves them to
            // merged pairs 8–9 and 10–11.
            int intKirokuColumn2 = 7;
            int intKirokuColumn3 = 8;
            int intOpenFlg = MyParse.TO_Int(dtrParamKyougishaInfRow["OPENFLG"]);
            if (PriP.PrintFinalRound3ThrowComp.Equals("1"))
            {
                intKirokuColumn2 = 8;
                intKirokuColumn3 = 10;
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 6, intParamExcelRowIndex + 1, 7);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, intKirokuColumn2, intParamExcelRowIndex, intKirokuColumn2 + 1);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, intKirokuColumn2, intParamExcelRowIndex + 1, intKirokuColumn2 + 1);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, intKirokuColumn3, intParamExcelRowIndex, intKirokuColumn3 + 1);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, intKirokuColumn3, intParamExcelRowIndex + 1, intKirokuColumn3 + 1);
            }
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, intKirokuColumn2, "m", cfmStyle);
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, intKirokuColumn3, "m", cfmStyle);

            // In 3-throw mode the record cell is the merged pair 12–13, as in the header.
            if (PriP.PrintFinalRound3ThrowComp.CompareTo("1") == 0)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 12, "m", cfmStyle);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 12, intParamExcelRowIndex + 1, 13);
            }
            else
            {
                // Worked positions for Best3Kaime (0, 2): marks at 9, 11, 12, then 13 and 14. For
                // Best5Kaime (0, 0): 9, 11, 12, 13, 15 and 16. For Nashi (2, 4): 9, 10, 11 and 12.
                // Each matches the header's attempt and record columns.
                if (Best3Col != 2)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 9, "m", cfmStyle);
                }
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 11 - Best3Col, "m", cfmStyle);
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 12 - Best3Col, "m", cfmStyle);

                if (Best5Col != 2 && Best5Col != 4)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 13 - Best3Col, "m", cfmStyle);
                }
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 15 - Best5Col, "m", cfmStyle);
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 16 - Best5Col, "m", cfmStyle);
            }
            // "OP" always goes in the 順位 column: 14 in 3-throw mode; otherwise 15, 17 or 13 for
            // ProcessSelect 2, 3 or 4.
            if (PriP.PrintFinalRound3ThrowComp.CompareTo("1") == 0)
            {
                if (intOpenFlg == 1)
                {
                    exlParamExcelFile.Write4(intParamExcelRowIndex + 1, 14, "OP", Excel.XlHAlign.xlHAlignCenter);

                }
            }
            else
            {
                if (intOpenFlg == 1)
                {
                    // Each column equals the header's 順位 position 17 − Best5Col for that layout.
                    if (ProcessSelect == 2)
                    {
                        exlParamExcelFile.Write4(intParamExcelRowIndex + 1, 15, "OP", Excel.XlHAlign.xlHAlignCenter);
                    }
                    else if (ProcessSelect == 3)
                    {
                        exlParamExcelFile.Write4(intParamExcelRowIndex + 1, 17, "OP", Excel.XlHAlign.xlHAlignCenter);
                    }
                    else if (ProcessSelect == 4)
                    {
                        exlParamExcelFile.Write4(intParamExcelRowIndex + 1, 13, "OP", Excel.XlHAlign.xlHAlignCenter);
                    }
                }
            }
        }
        /// <summary>
        /// 記録値設定
        /// </summary>
        /// <param name="intParamRoundNo_First"></param>
        protected void OutputSelect(int intParamRoundNo_First)
        {
            // Compares the group's round with the code RoundCode returns for "Final". Any other
            // round is treated as a preliminary, and a final has its top-8 option read.
            Common.Xml.RoundCode roundCode = new Common.Xml.RoundCode();
            int intFinalRoundNo = roundCode.GetCode("Final");

            if (intParamRoundNo_First != intFinalRoundNo)
            {
                ProcessSelect = 1;
            }
            else
            {
                // 決勝ラウンドの場合，上位8名の処理区分を確認
                CyohyoTop8Select();
            }
        }

        /// <summary>
        /// トップ8名
        /// </summary>
        protected void CyohyoTop8Select()
        {
            // PrintTop8Throw "0", "1" and "2" map to Nashi, Best3Kaime and Best5Kaime
            // (ProcessSelect 4, 2, 3). Any other value changes neither field, so both keep their
            // previous values.
            switch (PriP.PrintTop8Throw)
            {
                case "0":
                    ValueTop8 = BaseInfo.Ini_Top8.Nashi;
                    ProcessSelect = 4;
                    break;
                case "1":
                    ValueTop8 = BaseInfo.Ini_Top8.Best3Kaime;
                    ProcessSelect = 2;
                    break;
                case "2":
                    ValueTop8 = BaseInfo.Ini_Top8.Best5Kaime;
                    ProcessSelect = 3;
                    break;
            }
        }

        /// <summary>
        /// 帳票に出力されるカラム数の変更
        /// </summary>
        protected void ExcelColumnChange()
        {
            // Both offsets are zeroed first, so values left by an earlier group (for example 4 and
            // 6 from OutputMikumiwake) cannot leak into this layout.
            Best3Col = 0;
            Best5Col = 0;

            // Best5Kaime and TopSensyutu keep 0/0, the full layout. Best3Kaime drops only the
            // 5-best pair (Best5Col 2). Nashi drops both pairs (2 and 4).
            switch (ValueTop8)
            {
                case BaseInfo.Ini_Top8.Best3Kaime:
                    Best3Col = 0;
                    Best5Col = 2;
                    break;
                case BaseInfo.Ini_Top8.Nashi:
                    Best3Col = 2;
                    Best5Col = 4;
                    break;
                case BaseInfo.Ini_Top8.Best5Kaime:
                case BaseInfo.Ini_Top8.TopSensyutu:
                    break;
            }
        }

        /// <summary>
        /// 決勝なら最高記録、予選なら資格記録
        /// </summary>
        /// <param name="dtrParamKyougishaInfRow"></param>
        /// <param name="intParamRoundNo"></param>
        /// <returns></returns>
        protected string OutputKIROKU(DataRow dtrParamKyougishaInfRow
                                       , int intParamRoundNo)
        {
            decimal dcmKiroku;
            string strKiroku;
            // 予選ならば資格記録、それ以外は最高記録
            if (intParamRoundNo == XmlCov.RoundCodeByFirstYosen)
            {
                // 資格記録・参加競技記録の取得
                dcmKiroku = MyParse.TO_Decimal(dtrParamKyougishaInfRow["SANKAKYOGI_KIROKU"]);
                // For the first preliminary round the entry record SANKAKYOGI_KIROKU is converted
                // with the event's SyumokuKbn/KirokuKbn.
                strKiroku = RecordingUnits.ConvertDisplay(SyumokuKbn, KirokuKbn, dcmKiroku);
            }
            else
            {
                // For any other round the text comes from GetKirokuBf for this row.
                strKiroku = GetKirokuBf(dtrParamKyougishaInfRow);
            }
            return strKiroku;
        }
        #endregion

        #region 【 Executeプロパティ「競技会」 】
        /********************************************************************/
        /*   競技会情報の取得
        '   
        '   引数　:　なし
        '   
        '   戻り値　:　なし
        */
        /********************************************************************/
        protected DataView SQLJump()
        {

            // Fills SyumokuKbn/KirokuKbn, then returns the competitor rows of
            // ValueTAIKAINO/ValueKYOGINO/ValueSubNo. They are sorted by ResultSort for ValueSortID
            // and filtered with ValueRowFilter0, so the order of groups in the output follows this
            // sort.
            DataView dtvKYOGIKAI = null;

            // MEI を取得するためだけにSQLを呼び出す
            SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);
            
            // プログラムリストと成績一覧表は競技会のSortIDを参照する
            if (IsEnglishResult())
            {
                // When IsEnglishResult is true the rows come from the b732 query, otherwise from
                // a716. Both take the same three keys and get the same sorting and filter.
                SQL_SELb732Parameters theParameters = new SQL_SELb732Parameters();
                theParameters.TAIKAINO = ValueTAIKAINO;
                theParameters.KYOGINO = ValueKYOGINO;
                theParameters.SUBNO = ValueSubNo;
                SQL_SELb732 theSQL = CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELb732(theParameters);

                UtilityEfml.Common.ResultSort theSort = new UtilityEfml.Common.ResultSort(ValueSortID);
                dtvKYOGIKAI = theSort.PrintProgramListSort(SyumokuKbn, theSQL.ResultSet.Tables[0]);
                // The filter is applied after sorting; only the rows left visible are counted and
                // written by EXECUTE.
                dtvKYOGIKAI.RowFilter = ValueRowFilter0;
            }
            else
            {
                SQL_SELa716Parameters theParameters = new SQL_SELa716Parameters();
                theParameters.TAIKAINO = ValueTAIKAINO;
                theParameters.KYOGINO = ValueKYOGINO;
                theParameters.SUBNO = ValueSubNo;
                SQL_SELa716 theSQL = CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa716(theParameters);

                UtilityEfml.Common.ResultSort theSort = new UtilityEfml.Common.ResultSort(ValueSortID);
                dtvKYOGIKAI = theSort.PrintProgramListSort(SyumokuKbn, theSQL.ResultSet.Tables[0]);
                dtvKYOGIKAI.RowFilter = ValueRowFilter0;
            }
            return dtvKYOGIKAI;
        }

        /********************************************************************/
        /*   試技情報の取得
        '   
        '   引数　:　なし
        '   
        '   戻り値　:　なし
        */
        /********************************************************************/
        protected DataView SQLSigi()
        {
            SQL_SELa70eParameters theParameters = new SQL_SELa70eParameters();
            theParameters.TAIKAINO = ValueTAIKAINO;
            theParameters.KYOGINO = ValueKYOGINO;
            theParameters.SUBNO = ValueSubNo;
            SQL_SELa70e theSQL = CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa70e(theParameters);

            // Attempt rows wrapped in a DataView with no sort or filter.
            DataView dtvShigi = new DataView(theSQL.ResultSet.Tables[0]);
            return dtvShigi;
        }
         #endregion      

        #region SQL_SELa717空砲2重実行            
        /// <summary>
        /// ３回ベストＳＱＬ
        /// </summary>
        /// <param name="dtrParamKyougishaInf">DataRow</param>
        /// <param name="dcmParamKiroku">out decimal</param>
        /// <param name="strParamKaze">out string</param>
        protected void SQLBest3(DataRow dtrParamKyougishaInf
                                 , out decimal dcmParamKiroku
                                 , out string strParamKaze)
        {
            // Starts at −1, so with no non-negative KIROKU the result stays −1 with an empty wind
            // string.
            dcmParamKiroku = -1;
            strParamKaze = string.Empty;

            SQL_SELa717Parameters theParameters = new SQL_SELa717Parameters();
            theParameters.TAIKAINO = MyParse.TO_Int(dtrParamKyougishaInf["TAIKAINO"]);
            theParameters.KYOGINO = MyParse.TO_Int(dtrParamKyougishaInf["KYOGINO"]);
            theParameters.SUBNO = MyParse.TO_Int(dtrParamKyougishaInf["SUBNO"]);
            theParameters.ROUNDNO = MyParse.TO_Int(dtrParamKyougishaInf["ROUNDNO"]);
            theParameters.KUMINO = MyParse.TO_Int(dtrParamKyougishaInf["KUMINO"]);
            theParameters.LANE = MyParse.TO_Int(dtrParamKyougishaInf["LANE"]);
            SQL_SELa717 theSQL = CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa717(theParameters);

            // Keeps the largest non-negative KIROKU and its EXTEND1. The comparison is strict, so
            // on a tie the first row wins. Example rows 12.5, −3 and 14.0 give 14.0.
            foreach (SQL_SELa717Unit row in theSQL)
            {
                // ["KIROKU"] > dcmParamKiroku と同等の訳
                if (!(row.KIROKU < 0) && dcmParamKiroku < row.KIROKU)
                {
                    dcmParamKiroku = row.KIROKU;
                    strParamKaze = row.EXTEND1;
                }
            }
        }

        /// <summary>
        /// ５回ベストＳＱＬ
        /// </summary>
        /// <param name="dtrParamKyougishaInf">DataRow</param>
        /// <param name="dcmParamKiroku">out decimal</param>
        /// <param name="strParamKaze">out string</param>
        protected void SQLBest5(DataRow dtrParamKyougishaInf
                                   , out decimal dcmParamKiroku
                                   , out string strParamKaze)
        {
            // Same selection as SQLBest3, over the rows returned by the a718 query for the same
            // six keys.
            dcmParamKiroku = -1;
            strParamKaze = string.Empty;

            SQL_SELa718Parameters theParameters = new SQL_SELa718Parameters();
            theParameters.TAIKAINO = MyParse.TO_Int(dtrParamKyougishaInf["TAIKAINO"]);
            theParameters.KYOGINO = MyParse.TO_Int(dtrParamKyougishaInf["KYOGINO"]);
            theParameters.SUBNO = MyParse.TO_Int(dtrParamKyougishaInf["SUBNO"]);
            theParameters.ROUNDNO = MyParse.TO_Int(dtrParamKyougishaInf["ROUNDNO"]);
            theParameters.KUMINO = MyParse.TO_Int(dtrParamKyougishaInf["KUMINO"]);
            theParameters.LANE = MyParse.TO_Int(dtrParamKyougishaInf["LANE"]);
            SQL_SELa718 theSQL = CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa718(theParameters);

            // Strictly greater, non-negative only. Negative KIROKU values are never chosen, and
            // ties keep the earlier row's EXTEND1.
            foreach (SQL_SELa718Unit row in theSQL)
            {
                // ["KIROKU"] > dcmParamKiroku と同等の訳
                if (!(row.KIROKU < 0) && dcmParamKiroku < row.KIROKU)
                {
                    dcmParamKiroku = row.KIROKU;
                    strParamKaze = row.EXTEND1;
                }
            }
        }

        #endregion  

        #endregion        
    }
}
