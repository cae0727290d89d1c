/*
 * Builds a jump-distance result list in Excel from two DataViews: one row per competitor and one
 * row per trial. Each heat is a run of adjacent competitor rows sharing ROUNDNO and KUMINO, and
 * each heat is written onto its own copy of a template sheet. EXECUTE chooses a driver from
 * PrintingFormFLG. The drivers are ExecuteRound (one workbook per round), ExecuteAll (one workbook
 * for the event) and ExecuteAllProgramResult (the file at AllProgramResultSavePath). Each driver
 * calls a per-heat method until a row cursor, passed by ref, reaches the end of the view. The
 * per-heat method picks a layout with OutputSelect, fills the two-rows-per-competitor grid
 * mStrData through one writer and writes the grid as one block. Template sheets are deleted only
 * after every heat has been copied.
 */
using System;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using Excel = Microsoft.Office.Interop.Excel;

//==========================================================================
//＜#2504対応:2007/01/16＞
//　障害No.255対応 リザルトリスト出力時、ヘッダに種目名を出力する修正
//   C061203リザルトリスト（跳躍長さ）
//==========================================================================
namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    using ResultRegistration = MiteVio.DRADEBEX.CoreGadgets.DataAccess.ResultRegistration;

    /// <summary>
    /// リザルトリスト（跳躍長さ）の実際の処理実行を行うクラス
    /// </summary>
    internal class C061203EXECUTE : C060403EXECUTE
    {
        #region 定数

        /// <summary>
        /// Excel出力(データ部出力ヘッダ部 最終行インデックス)(固定)
        /// </summary>
        private const int DATA_OUTPUT_HEADER_MAX_ROW_INDEX = 8;

        /// <summary>
        /// Excel出力(データ部出力開始行インデックス)(固定)
        /// </summary>
        protected const int DATA_OUTPUT_START_ROW_INDEX = 13;

        /// <summary>
        /// Excel出力(データ部出力行 最大インデックス)(固定)
        /// </summary>
        protected const int DATA_ROW_MAX_INDEX = 400;

        /// <summary>
        /// Excel出力(データ部出力列 最大インデックス)(固定)
        /// </summary>
        protected const int DATA_COLUMN_MAX_INDEX = 19;
        #endregion

        #region Excel出力(【最終トップ８選手】印刷有り対応)
        /// <summary>
        /// Excelシート数最大値
        /// </summary>
        private const int CS_SHEET_MAX = 5;

        /// <summary>
        /// These are 1-based sheet columns that hold the trial-order numbers printed before trials
        /// 2 to 6 in the top-eight final layout (7, 9, 11, 13 and 15), plus column 18.
        /// SetColumnHidden toggles them. OutputTopSensyutuSigiJyn matches intShigi + 1 against
        /// them, so a trial in sheet column 6 gets its order in column 7. CS_CLM_BLANK also serves
        /// as a 0-based array column, which lands in sheet column 19, and as the right print edge
        /// for ProcessSelect 3 in ExecuteKUMI.
        /// </summary>
        private const int CS_CLM_2SHIGI_SHIGIJUN = 7;
        private const int CS_CLM_3SHIGI_SHIGIJUN = 9;
        private const int CS_CLM_4SHIGI_SHIGIJUN = 11;
        private const int CS_CLM_5SHIGI_SHIGIJUN = 13;
        private const int CS_CLM_6SHIGI_SHIGIJUN = 15;
        private const int CS_CLM_BLANK = 18;

        #endregion

        #region <メンバ変数>

        /// <summary>
        /// Excel出力クラス
        /// </summary>
        private ExcelExClass m_exlExcelFile = null;

        /// <summary>
        /// 上位カットxml
        /// </summary>
        private AdvancingType m_AdvancingType = null;

        /// <summary>
        /// True:BEST３を試技順で表示する false：しない
        /// </summary>
        private bool m_blnBest3Shigijyun = false;
        #endregion

        #region <各記録用メンバ>
        /// <summary>
        /// 出力用配列
        /// </summary>
        protected string[,] mStrData = null;

        /// <summary>
        /// 出力用配列object出力用
        /// </summary>
        protected object[,] mObjData = null;

        /// <summary>
        /// データ部出力開始行
        /// </summary>
        private int mDataOutPutStartRowIndex = DATA_OUTPUT_START_ROW_INDEX;
        #endregion

        #region <メンバー変数宣言>
        /// <summary>
        /// 【最終トップ８選手】採用時
        /// </summary>
        private System.Collections.Generic.List<SQL_SELa748Unit> m_TopSensyutuKyogisyaInfoList = new System.Collections.Generic.List<SQL_SELa748Unit>();
        /// <summary>
        /// 【最終トップ８選手】採用時
        /// </summary>
        private System.Collections.Generic.List<int> m_TopSensyutuShigitiList = new System.Collections.Generic.List<int>();
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal C061203EXECUTE()
        {
            // This is set to false once at construction; nothing else in this class assigns
            // ProgramCyohyo.
            this.ProgramCyohyo = false;          
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        internal void EXECUTE()
        {
            // m_AdvancingType and RecordingUnits are created for every EXECUTE call and released
            // at its end. RecordingUnits must exist before any writer runs, because every distance
            // and the final record are formatted through RecordingUnits.ConvertDisplay.
            m_AdvancingType = new AdvancingType();
            RecordingUnits = new RecordingUnits();

            // This call resolves to the hiding SQLJump below, so the competitor view arrives
            // already sorted by ResultSort.PrintResultListSort. The drivers depend on that order:
            // ExecuteRound stops at the first ROUNDNO change, and OutputROUNDKUMI stops at the
            // first ROUNDNO or KUMINO change. Rows of one heat must therefore be adjacent. SQLSigi
            // supplies the trial rows, which each competitor writer narrows again with RowFilter.
            DataView dvwKyougishaInfoRowView = this.SQLJump();
            DataView dvwShigiInfoRowView = this.SQLSigi();

            // This is the shared row cursor for the Calendar loop. ExecuteRound receives it by ref
            // and leaves it on the first row of the next round, so each pass of the while loop
            // builds one workbook. Example: rows for rounds 1, 1, 1, 2, 2 give i = 3 after the
            // first call and i = 5 after the second, which ends the loop.
            int i = 0;

            // With an empty competitor view, no workbook is opened and only the release steps at
            // the end run.
            if (dvwKyougishaInfoRowView.Count > 0)
            {
                // A PrintingFormFLG value other than the three cases below produces no output at
                // all.
                switch (this.PrintingFormFLG)
                {
                    case BaseInfo.PrintingForm.Calendar:	
                        while (i < dvwKyougishaInfoRowView.Count)
                        {
                            #region <2010/01/22 Excel2007対応追加>
                            // The pause is skipped for the first workbook (i == 0) and is used
                            // only when ValueOutputFlg is PrintOnly. Every later round therefore
                            // waits 3000 ms before its workbook is built.
                            if (i != 0 && this.ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                            {
                                //いきなり印刷すると検尺の方が先に印刷される場合があった為、
                                // ３秒ほどSleepさせる
                                System.Threading.Thread.Sleep(3000);
                            }
                            #endregion
                            // The first heat in ExecuteRound always matches the starting round, so
                            // each call moves i forward by at least one row and the loop ends.
                            ExecuteRound(dvwKyougishaInfoRowView, ref i, dvwShigiInfoRowView);
                        }
                        break;

                    // Competition puts all rounds and heats into one workbook, one sheet per heat.
                    case BaseInfo.PrintingForm.Competition:	
                        ExecuteAll(dvwKyougishaInfoRowView, dvwShigiInfoRowView);
                        break;

                    // AllProgramResult writes into the file named by AllProgramResultSavePath and
                    // AllProgramResultFileName instead of a fresh template copy.
                    case BaseInfo.PrintingForm.AllProgramResult:	
                        ExecuteAllProgramResult(dvwKyougishaInfoRowView, dvwShigiInfoRowView);
                        break;
                }
                #region Excel出力(EXCELアプリ存続させる場合、protected virtual void Dispose()に到達するまでにDisp漏れが起こることがある為、強制Disp)
                // Each driver already sets the field to null after EndJob and disposes it on
                // failure; this clears it once more before leaving.
                m_exlExcelFile = null;
                #endregion
            }

            #region Excel出力(EXCELアプリ存続させる場合、protected virtual void Dispose()に到達するまでにDisp漏れが起こることがある為、強制Disp)
            m_AdvancingType = null;
            #endregion
            
            // RecordingUnits is cleared after output; the next EXECUTE call creates a new instance
            // at the top.
            RecordingUnits = null;
        }

        #region <出力>
        /// <summary>
        /// 一括出力(一般用)
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者テーブルビュー</param>
        /// <param name="dtvParamShigiInf">試技記録テーブルビュー</param>
        private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf, DataView dtvParamShigiInf)
        {
            string strExcelFilePath = string.Empty;
            int intParamShoriKensuu = 0;

            try
            {
                //出力先
                strExcelFilePath = System.IO.Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);

                //Excelのオープン
                m_exlExcelFile = new ExcelExClass(this.ValueOutputFlg, strExcelFilePath, strExcelFilePath);
                // ExcelExClass receives strExcelFilePath in both the template position and the
                // output position that the other drivers fill separately.
                m_exlExcelFile.Open();

                // Each call to ExecuteKUMI_forAllOutput writes one heat and moves
                // intParamShoriKensuu past it. The loop ends once every competitor row is on a
                // sheet.
                while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    this.ExecuteKUMI_forAllOutput(dtvParamKyougishaInf, ref intParamShoriKensuu, m_exlExcelFile, dtvParamShigiInf);
                }

                // When ValueAllProgramResultOutputLast is set, sheets 35 down to 1 are deleted.
                // Deleting from the highest index downwards keeps each lower index pointing at the
                // same sheet while the loop runs. The all-program layouts are copied from template
                // sheets 12 to 16, which lie inside that range.
                if (this.ValueAllProgramResultOutputLast)
                {
                    for (int i = 35; i > 0; i--)
                    {
                        m_exlExcelFile.DeleteSheet(i);
                    }
                }
                
                // Printing and EndJob, with ValueCyohyoID, run only after every heat has its own
                // sheet.
                m_exlExcelFile.AllSheetPrintOn();
                m_exlExcelFile.EndJob(this.ValueCyohyoID);

                //Excelのクローズ
                m_exlExcelFile = null;
            }
            catch (Exception Ex)
            {
                // On any failure the workbook is disposed before the exception is passed up, so
                // the field never keeps a half-built workbook after an error.
                if (m_exlExcelFile != null)
                {
                    m_exlExcelFile.Dispose();
                    m_exlExcelFile = null;
                }
                //2010/01/27 Excel2007対応
                throw Ex;
            }
        }

        /// <summary>
        /// 一括印刷(一般用)
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者テーブルビュー</param>
        /// <param name="dtvParamShigiInf">試技記録テーブルビュー</param>
        private void ExecuteAll(DataView dtvParamKyougishaInf, DataView dtvParamShigiInf)
        {
            string strExcelFilePath = string.Empty;
            string strShimei1 = string.Empty;
            string strShimei2 = string.Empty;
            int i = 0;
            int j = 0;
            int intParamShoriKensuu = 0;
            try
            {
                //'-------------
                //'* Excelファイル名取得
                //'-------------
                if (this.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)
                {
                    // A file name is built only for ExcelVisible with a non-empty save path, and
                    // Html uses ValueHtmlOutputPath. For any other output flag, strExcelFilePath
                    // stays empty and is passed to ExcelExClass as it is.
                    if (this.ValueExcelOutputSavePath != null && this.ValueExcelOutputSavePath != "")
                    {
                        //'選手名の取置
                        strShimei1 = this.SQL_Kyogimei(out i, out j);
                        // The name comes from GetFileNameForKyougiPrint. SheetMeiCheck gets it by
                        // ref, so it may rewrite the text before the result-list suffix and the
                        // .xls extension are appended.
                        strShimei1 = this.GetFileNameForKyougiPrint();
                        SheetMeiCheck(ref strShimei1);
                        strShimei1 += "_リザルトリスト.xls";
                        strExcelFilePath = System.IO.Path.Combine(this.ValueExcelOutputSavePath, strShimei1);
                    }
                }
                else if (this.ValueOutputFlg == BaseInfo.prFlgItem.Html)
                { strExcelFilePath = this.ValueHtmlOutputPath; }

                //'出力先
                m_exlExcelFile = new ExcelExClass(this.ValueOutputFlg, GetTempletePath(@"\Printing\061200リザルトリスト（跳躍長さ）.xls"), strExcelFilePath);
                //'Excelのオープン
                m_exlExcelFile.Open();


                // This uses the same consumption rule as the Calendar path, but every round and
                // heat goes into this one workbook.
                while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    this.ExecuteKUMI(dtvParamKyougishaInf, ref intParamShoriKensuu, m_exlExcelFile, dtvParamShigiInf);
                }

                #region <DeleteSheet>
                //'テンプレートシート削除
                for (i = CS_SHEET_MAX; i > 0; i--)
                { m_exlExcelFile.DeleteSheet(i); }
                #endregion

                //'印刷処理
                m_exlExcelFile.AllSheetPrintOn();

                //'終了処理
                m_exlExcelFile.EndJob(this.ValueCyohyoID);

                //'Excelのクローズ
                m_exlExcelFile = null;
            }
            catch (Exception Ex)
            {
                if (m_exlExcelFile != null)
                {
                    m_exlExcelFile.Dispose();
                    m_exlExcelFile = null;
                }
                //2010/01/27 Excel2007対応
                throw Ex;
            }
        }

        /// <summary>
        /// 一括選択印刷(一般用)
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者テーブルビュー</param>
        /// <param name="intParamShoriKensuu">処理件数</param>
        /// <param name="dtvParamShigiInf">試技記録テーブルビュー</param>
        /// <remarks>
        /// 注釈：引数『intParamShoriKensuu』はByRefであるので、要注意
        /// </remarks>
        private void ExecuteRound(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, DataView dtvParamShigiInf)
        {
            // intRoundNo_1 is the round this workbook was started for. intRoundNo_2 is read from
            // each next row and decides when the workbook is finished.
            int intRoundNo_1 = 0;
            int intRoundNo_2 = 0;

            try
            {
                // Each call builds a new workbook from the same template path, so one call covers
                // exactly one round.
                m_exlExcelFile = new ExcelExClass(this.ValueOutputFlg,
                                                GetTempletePath(@"\Printing\061200リザルトリスト（跳躍長さ）.xls"),
                                                this.GetOutPath(@"\Printing\061200リザルトリスト（跳躍長さ）.xls"));
                //'Excelのオープン
                m_exlExcelFile.Open();
                //'Print Startの時のRoundNo
                intRoundNo_1 = MyParse.TO_Int(dtvParamKyougishaInf[intParamShoriKensuu].Row["ROUNDNO"]);

                // The caller's while loop guarantees that the cursor is below Count on entry,
                // which the read of intRoundNo_1 needs. m_RoundNo is updated before the round
                // check, so the row that ends the loop still leaves m_RoundNo set to the next
                // round's number.
                while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    intRoundNo_2 = MyParse.TO_Int(dtvParamKyougishaInf[intParamShoriKensuu].Row["ROUNDNO"]);

                    //'ラウンド格納
                    this.m_RoundNo = intRoundNo_2;

                    //'ラウンドが変わったら終了
                    if (intRoundNo_2 != intRoundNo_1)
                    { break; }

                    this.ExecuteKUMI(dtvParamKyougishaInf, ref intParamShoriKensuu, m_exlExcelFile, dtvParamShigiInf);
                }

                #region <DeleteSheet>
                //'テンプレートシート削除
                for (int i = CS_SHEET_MAX; i > 0; i--)
                { m_exlExcelFile.DeleteSheet(i); }
                #endregion
                //'印刷処理
                m_exlExcelFile.AllSheetPrintOn();

                //'終了処理
                m_exlExcelFile.EndJob(this.ValueCyohyoID);

                //'Excelのクローズ
                m_exlExcelFile = null;
            }
            catch (Exception Ex)
            {
                if (m_exlExcelFile != null)
                {
                    m_exlExcelFile.Dispose();
                    m_exlExcelFile = null;
                }
                //2010/01/27 Excel2007対応
                throw Ex;
            }
        }

        /// <summary>
        /// 全種目リザルト印刷(競技者組み行単位出力処理)(一般用)
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者テーブルビュー</param>
        /// <param name="intParamShoriKensuu">処理件数</param>
        /// <param name="exlParamExcelFile">Excel出力クラス</param>
        /// <param name="dtvParamShigiInf">試技記録テーブルビュー</param>
        private void ExecuteKUMI_forAllOutput(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            int intRoundNo = 0;
            string strRoundMei = string.Empty;
            int intKumiNo = 0;
            int intSheet = 0;
            int intTitleLineCount = 0; // タイトル行の行数

            //-----------------
            // 前処理
            //-----------------
            System.Data.DataRow dtrKyougishaInfoRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            // The heat's ROUNDNO and KUMINO come from the row at the cursor, which is the first
            // row of the heat.
            intRoundNo = MyParse.TO_Int(dtrKyougishaInfoRow["ROUNDNO"]);
            strRoundMei = MyParse.TO_Char(dtrKyougishaInfoRow["ROUNDMEI"]);
            intKumiNo = MyParse.TO_Int(dtrKyougishaInfoRow["KUMINO"]);

            // PrintKyogiFlgCheck receives the view by ref together with the current cursor, so it
            // can hand back a different view. Every later read of this heat uses the view as that
            // call leaves it.
            ResultSort cls = new ResultSort(this.ValueSortID);
            cls.PrintKyogiFlgCheck(ref dtvParamKyougishaInf, intParamShoriKensuu, this.SyumokuKbn);

            //Excel出力０行目処理(Excel出力の横位置の終端を設定する)
            this.ExcelRightEndCol = 16;
            // ExcelRightEndCol starts at 16 before the layout is chosen, and only the last else
            // branch widens it to 19. ProcessSelect 3 therefore keeps 16 here, while ExecuteKUMI
            // uses CS_CLM_BLANK (18). intTitleLineCount is 5 because OutputROUNDKUMI advances the
            // row index five times before the first competitor, so the header row plus 5 is the
            // first data row.
            intTitleLineCount = 5;
            // OutputSelect sets ProcessSelect to 1 for any round that is not the last. Otherwise
            // CyohyoTop8Select picks 2, 4 or 5 from the ini setting and the database.
            OutputSelect(intRoundNo, intKumiNo);
            if (this.ProcessSelect == 1)
            {
                // This variant copies from template sheets 12 to 16, where ExecuteKUMI uses 1 to
                // 5. When the three-jump flag is "1", it overrides ProcessSelect and sheet 15 is
                // used.
                intSheet = exlParamExcelFile.SheetCopy(12);
            }
            else
            {
                // ExcelColumnChange is called only for final rounds, before the headers and
                // competitor writers read Best3Col and Best5Col.
                ExcelColumnChange(); 

                // ３jump以上競技会時印刷の場合は専用の帳票にコピー
                if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
                {
                    intSheet = exlParamExcelFile.SheetCopy(15);
                }
                else if (this.ProcessSelect == 2)
                {
                    intSheet = exlParamExcelFile.SheetCopy(13);
                }
                else if (this.ProcessSelect == 3)
                {
                    intSheet = exlParamExcelFile.SheetCopy(14);
                }
                else if (this.ProcessSelect == 4)
                {
                    intSheet = exlParamExcelFile.SheetCopy(15);
                }
                else
                {
                    intSheet = exlParamExcelFile.SheetCopy(16);
                    this.ExcelRightEndCol = 19;
                }
            }
            // SheetCopy returns the new sheet's index, and selecting that sheet lets the following
            // header, row and cell calls work on this heat's copy.
            exlParamExcelFile.SheetsSelect(intSheet);

            // 予選以外は不要な行を削除
            if ( ProcessSelect != 1)
            {
                // For final layouts, a fixed row range is removed from the copy before anything is
                // written. RowsDelete(12, 412) runs when the three-jump flag is "1",
                // RowsDelete(413, 813) runs for ProcessSelect 4, and layouts 2, 3 and 5 keep the
                // sheet as copied. This happens before Output_Header3, so the row number it
                // returns refers to the trimmed sheet.
                if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
                {
                    //Best３以外の行を削除
                    exlParamExcelFile.RowsDelete(12, 412);
                }
                else if (ProcessSelect == 4)
                {
                    //Best３以外の行を削除
                    exlParamExcelFile.RowsDelete(413, 813);
                }
            }
            //'Excel出力作成行
            int intExcelRowNo = Output_Header3(this.ExcelRightEndCol, exlParamExcelFile);
            // intExcelRowNo keeps the header's last row for the print-area arithmetic below.
            // intExcelRowIndex is the moving write position that OutputROUNDKUMI advances by ref.
            int intExcelRowIndex = intExcelRowNo;
            // mDataOutPutStartRowIndex is reset for every heat because the field keeps the
            // previous sheet's value. If the header ends below row 8, rows are inserted just above
            // the data start and the start moves down by the same count. Example: Output_Header3
            // returns 10, so 2 rows are inserted at row 12 and data starts at row 15. That is also
            // 10 + 5, the first competitor row, so the first competitor lands at array index 0.
            mDataOutPutStartRowIndex = DATA_OUTPUT_START_ROW_INDEX;
            if (DATA_OUTPUT_HEADER_MAX_ROW_INDEX < intExcelRowIndex)
            {
                //Excelのデータ部出力開始行を1行目とした場合、
                //挿入する行の行インデックス。
                int intTargetInsertRowIndex = (intExcelRowIndex - DATA_OUTPUT_HEADER_MAX_ROW_INDEX);
                for (int i = 0; i < intTargetInsertRowIndex; i++)
                {
                    exlParamExcelFile.RowInsert(this.mDataOutPutStartRowIndex - 1);
                }
                this.mDataOutPutStartRowIndex = this.mDataOutPutStartRowIndex + intTargetInsertRowIndex;
            }

            //------------------
            //メイン処理
            //------------------
            OutputROUNDKUMI(ref intParamShoriKensuu, dtvParamKyougishaInf, exlParamExcelFile, ref intExcelRowIndex, dtvParamShigiInf);

            #region Excel出力(【最終トップ８選手】採用時の決勝専用)
            // Only the top-eight final layout adjusts its order columns, using the list
            // GetTopSensyutuInfo filled during OutputSelect.
            if (this.ProcessSelect == 5)
            {
                SetColumnHidden(exlParamExcelFile);
            }
            #endregion

            // シート名
            #region Excel出力(ラウンドと組をシート名に追加)
            int intMyTaikaiNo_1;
            int intMyKyougiNo_1;
            // The sheet name joins ValueKYOGINO, "R" plus the round number, the heat number and
            // the event name from SQL_Kyogimei. Example: event 3, round 2, heat 1 gives "3_R2_1_"
            // followed by the name.
            string strKyogimei = SQL_Kyogimei(out intMyTaikaiNo_1, out intMyKyougiNo_1);
            string roundNo = intRoundNo.ToString();
            string kumiNo = intKumiNo.ToString();
            exlParamExcelFile.SetSheetMei(this.ValueKYOGINO.ToString() + "_R" + roundNo + "_" + kumiNo + "_" + strKyogimei, new string[0]);
            #endregion

            //セル内のコメントはMAX54字
            string strCommentMozi = this.CommentCov.FooterText();
            // The legend from CommentCov goes into the left footer only when it differs from the
            // fixed caption it is compared with; the &07 prefix is the Excel page-setup code for a
            // 7-point font. ListClear must come after the footer is read, so comments gathered for
            // this heat do not carry into the next sheet.
            if (strCommentMozi.CompareTo("凡例 ") != 0)
            {
                exlParamExcelFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
            }
            else
            { exlParamExcelFile.PageLeftFooder(string.Empty); }
            this.CommentCov.ListClear();

            //タイトル行
            intExcelRowNo = intExcelRowNo + intTitleLineCount;

            // intExcelRowNo becomes the header row plus 5, which is the first competitor row. The
            // print area spans columns 1 to ExcelRightEndCol down to intExcelRowIndex - 1, the
            // last row written, with rows intExcelRowNo - 1 and intExcelRowNo passed before it.
            // Example: header 8 and three competitors give data rows 13 to 18, because the index
            // ends at 19.
            exlParamExcelFile.SetPrintArea(1,
                                            (intExcelRowNo - 1),
                                            intExcelRowNo,
                                            1,
                                            (intExcelRowIndex - 1),
                                            this.ExcelRightEndCol);

            #region Excel出力(ページ区切り線)
            // SetPageBreakLine receives the same first and last data rows, along with SyumokuKbn
            // and ValueSubNo.
            exlParamExcelFile.SetPageBreakLine(this.SyumokuKbn, this.ValueSubNo, intExcelRowNo, (intExcelRowIndex - 1));
            #endregion

            //'***************    セルの削除    *******************
            if ((intExcelRowIndex - 1) == 0)
            {
                // Template rows below the output are removed up to row 420, normally starting from
                // the row after the last competitor. When the last written row works out to 0, the
                // removal starts at the data start row instead.
                exlParamExcelFile.RowsDelete(this.mDataOutPutStartRowIndex, 420);
            }
            else
            {
                exlParamExcelFile.RowsDelete((intExcelRowIndex - 1) + 1, 420);
            }
        }

        /// <summary>
        /// 印刷１組出力処理(一般用)
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者テーブルビュー</param>
        /// <param name="intParamShoriKensuu">処理件数</param>
        /// <param name="exlParamExcelFile">Excel出力クラス</param>
        /// <param name="dtvParamShigiInf">試技記録テーブルビュー</param>
        private void ExecuteKUMI(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            // This follows the same per-heat sequence as ExecuteKUMI_forAllOutput, but it copies
            // template sheets 1 to 5 and names each sheet according to PrintingFormFLG.
            int intRoundNo = 0;
            string strRoundMei = string.Empty;
            int intKumiNo = 0;
            int intSheet = 0;
            int intTitleLineCount = 0; // タイトルの行数

            //-----------------
            // 前処理
            //-----------------
            System.Data.DataRow dtrKyougishaInfoRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            intRoundNo = MyParse.TO_Int(dtrKyougishaInfoRow["ROUNDNO"]);
            strRoundMei = MyParse.TO_Char(dtrKyougishaInfoRow["ROUNDMEI"]);
            intKumiNo = MyParse.TO_Int(dtrKyougishaInfoRow["KUMINO"]);

            ResultSort cls = new ResultSort(this.ValueSortID);
            cls.PrintKyogiFlgCheck(ref dtvParamKyougishaInf, intParamShoriKensuu, this.SyumokuKbn);

            //Excel出力０行目処理(Excel出力の横位置の終端を設定する)
            OutputSelect(intRoundNo, intKumiNo);
            if (this.ProcessSelect == 1)
            {   
                // The preliminary layout uses sheet 1 with a right edge of 16.
                intSheet = exlParamExcelFile.SheetCopy(1);
                this.ExcelRightEndCol = 16;
                exlParamExcelFile.SheetsSelect(intSheet);
                intTitleLineCount = 5;
            }
            else
            {
                // Finals use sheet 4 when the three-jump flag is "1"; otherwise they use sheet 2,
                // 3, 4 or 5 by ProcessSelect. ProcessSelect 3 widens the print edge to column 18,
                // and the fallback layout, reached by the top-eight final, widens it to 19.
                ExcelColumnChange(); 
                this.ExcelRightEndCol = 16;

                // ３jump以上競技会時印刷の場合は専用の帳票にコピー
                if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
                {
                    intSheet = exlParamExcelFile.SheetCopy(4);
                }
                else if (this.ProcessSelect == 2)
                {
                    intSheet = exlParamExcelFile.SheetCopy(2);
                }
                else if (this.ProcessSelect == 3)
                {
                    intSheet = exlParamExcelFile.SheetCopy(3);
                    this.ExcelRightEndCol = CS_CLM_BLANK;
                }
                else if (this.ProcessSelect == 4)
                {
                    intSheet = exlParamExcelFile.SheetCopy(4);
                }
                else
                {
                    intSheet = exlParamExcelFile.SheetCopy(5);
                    this.ExcelRightEndCol = 19;
                }
                intTitleLineCount = 5;
            }
            exlParamExcelFile.SheetsSelect(intSheet);

            // 予選以外は不要な行を削除
            if (ProcessSelect != 1)
            {
                if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
                {
                    //Best３以外の行を削除
                    exlParamExcelFile.RowsDelete(12, 412);
                }
                else if (ProcessSelect == 4)
                {
                    //Best３以外の行を削除
                    exlParamExcelFile.RowsDelete(413, 813);
                }
            }

            //'Excel出力作成行
            int intExcelRowNo = Output_Header3(this.ExcelRightEndCol, exlParamExcelFile);
            int intExcelRowIndex = intExcelRowNo;
            // As in the all-program path, the data start is reset and then shifted down by the
            // rows inserted for a tall header.
            this.mDataOutPutStartRowIndex = DATA_OUTPUT_START_ROW_INDEX;
            if (DATA_OUTPUT_HEADER_MAX_ROW_INDEX < intExcelRowIndex)
            {
                //Excelのデータ部出力開始行を1行目とした場合、
                //挿入する行の行インデックス。
                int intTargetInsertRowIndex = (intExcelRowIndex - DATA_OUTPUT_HEADER_MAX_ROW_INDEX);
                for (int i = 0; i < intTargetInsertRowIndex; i++)
                {
                    exlParamExcelFile.RowInsert(this.mDataOutPutStartRowIndex - 1);
                }
                this.mDataOutPutStartRowIndex = this.mDataOutPutStartRowIndex + intTargetInsertRowIndex;
            }
            
            //------------------
            //メイン処理
            //------------------
            OutputROUNDKUMI(ref intParamShoriKensuu, dtvParamKyougishaInf, exlParamExcelFile, ref intExcelRowIndex, dtvParamShigiInf);

            #region Excel出力(【最終トップ８選手】採用時の決勝専用)
            if (this.ProcessSelect == 5)
            {
               SetColumnHidden(exlParamExcelFile);
            }
            #endregion

            // シート名
            #region Excel出力(ラウンドと組をシート名に追加)
            switch (this.PrintingFormFLG)
            {
                case BaseInfo.PrintingForm.Calendar:
                    // Calendar sheets are named by m_KumiMeiForSheetMei alone. Competition sheets
                    // are named "R", the round number, an underscore and that name. Other forms do
                    // not rename the copied sheet.
                    exlParamExcelFile.SetSheetMei("{0}", new string[] { m_KumiMeiForSheetMei });
                    
                    break;

                case BaseInfo.PrintingForm.Competition:
                    exlParamExcelFile.SetSheetMei("R{0}_{1}", new string[] { intRoundNo.ToString(), m_KumiMeiForSheetMei });
                    break;
            }
            #endregion

            //セル内のコメントはMAX54字
            string strCommentMozi = this.CommentCov.FooterText();
            // The footer and ListClear follow the same rule as in ExecuteKUMI_forAllOutput.
            if (strCommentMozi.CompareTo("凡例 ") != 0)
            {
                exlParamExcelFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
            }
            else
            { exlParamExcelFile.PageLeftFooder(string.Empty); }
            this.CommentCov.ListClear();

            //タイトル行
            intExcelRowNo = intExcelRowNo + intTitleLineCount;

            exlParamExcelFile.SetPrintArea(1,
                                            (intExcelRowNo - 1),
                                            intExcelRowNo,
                                            1,
                                            (intExcelRowIndex - 1),
                                            this.ExcelRightEndCol);

            #region Excel出力(ページ区切り線)
            exlParamExcelFile.SetPageBreakLine(this.SyumokuKbn, this.ValueSubNo, intExcelRowNo, (intExcelRowIndex - 1));
            #endregion

            //'***************    セルの削除    *******************
            if ((intExcelRowIndex - 1) == 0)
            {
                exlParamExcelFile.RowsDelete(this.mDataOutPutStartRowIndex, 420);
            }
            else
            {
                exlParamExcelFile.RowsDelete((intExcelRowIndex - 1) + 1, 420);
            }
        }

        /// <summary>
        /// 組詳細出力(一般用)
        /// </summary>
        /// <param name="intParamShoriKensuu">処理件数</param>
        /// <param name="dtvParamKyougishaInf">競技者テーブルビュー</param>
        /// <param name="exlParamExcelFile">Excel出力クラス</param>
        /// <param name="intParamExcelRowIndex">Excel行のインデックス値</param>
        /// <param name="dtvParamShigiInf">試技記録テーブルビュー</param>
        private string OutputROUNDKUMI(ref int intParamShoriKensuu,
                                DataView dtvParamKyougishaInf,
                                ExcelExClass exlParamExcelFile,
                                ref int intParamExcelRowIndex,
                                DataView dtvParamShigiInf )
        {
            // This writes the heat's heading rows and then its competitors, advancing both the row
            // cursor and intParamExcelRowIndex through ref. It returns an empty string in every
            // case.
            int intRoundNo = 0;
            string strRoundMei = string.Empty;
            int intKumiNo = 0;
            int i, j;

            #region Excel出力(型とクラスのインスタンスの生成)
            ExcelWriteFormat clsHideWrite;
            ExcelWriteFormat clsHeaderWrite;
            #endregion

            System.Data.DataRow dtrKyougishaInfoRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            intRoundNo = MyParse.TO_Int(dtrKyougishaInfoRow["ROUNDNO"]);
            strRoundMei = MyParse.TO_Char(dtrKyougishaInfoRow["ROUNDMEI"]);
            intKumiNo = MyParse.TO_Int(dtrKyougishaInfoRow["KUMINO"]);

            #region Excel出力(書式設定クラスの初期化)
            // clsHideWrite keeps default settings and is used for the 6.0-high spacer rows.
            // clsHeaderWrite is left-aligned, 12 point and bold, for the title row.
            clsHideWrite = new ExcelWriteFormat();

            clsHeaderWrite = new ExcelWriteFormat();
            
            clsHeaderWrite.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            clsHeaderWrite.SetFontSize = 12;
            clsHeaderWrite.SetFontBold = true;
            #endregion
            //'****************************** 1 行目 開始 ******************************

            //Excel出力(予選用のヘッダ部)
            if (this.ProcessSelect == 1)
            {
                // The preliminary heading writes a title row through OutputTuka, a spacer, heat
                // details from OutputKumi2 and the column captions. The final +1 leaves the index
                // on the first competitor row. Example: starting at 8, the captions go to row 12
                // and the first competitor to row 13.
                intParamExcelRowIndex = intParamExcelRowIndex + 1;
                #region Excel出力(クラスに格納した型の活用)
                
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15.0, clsHeaderWrite);

                //'Blockとタイトルを同じRowに出力
                this.OutputTuka(dtrKyougishaInfoRow, intParamExcelRowIndex, 1, exlParamExcelFile);
                #endregion
                intParamExcelRowIndex = intParamExcelRowIndex + 1;
                #region Excel出力(クラスに格納した型の活用)
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 6.0, clsHideWrite);
                #endregion
                //'****************************** 1 行目 終了 ******************************
                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                //'Excel出力(組詳細)
                this.OutputKumi2(intRoundNo, intKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);

                //'ヘッダー行出力
                intParamExcelRowIndex = intParamExcelRowIndex + 1;
                this.OutputYosenHeader(intRoundNo, intParamExcelRowIndex, exlParamExcelFile);
                intParamExcelRowIndex = intParamExcelRowIndex + 1;

            }
            else   //'予選以外の場合
            {
                // The final heading puts the round name in the title row instead of OutputTuka,
                // followed by the same spacer, heat detail and caption rows. The first competitor
                // again starts five rows below the header.
                intParamExcelRowIndex = intParamExcelRowIndex + 1;
                // The total heat count is read from the last row of the view, so this relies on
                // the view being sorted by heat. The LANE check below reads this heat's first row.
                int intCntIndex = dtvParamKyougishaInf.Count - 1;

                int intTotalKumi = MyParse.TO_Int(dtvParamKyougishaInf[intCntIndex].Row["KUMINO"]);

                #region Excel出力(クラスに格納した型の活用)
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15.0, clsHeaderWrite);

                //'Blockとタイトルを同じRowに出力
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, strRoundMei, clsHeaderWrite);
                #endregion
                //'****************************** 1 行目 終了 ******************************
                intParamExcelRowIndex = intParamExcelRowIndex + 1;
                #region Excel出力(クラスに格納した型の活用)
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 6.0, clsHideWrite);
                #endregion
                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                //'Excel出力(組詳細)
                OutputKumi2(intRoundNo, intKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
                //'*****************************  2 行目 開始  *******************************
                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                //'ヘッダー行出力
                if (ProcessSelect == 5)
                {
                    //上位８名が試技1,2,3,4,5,6記録と順位を表示
                    OutputKessyouTopSensyutuHeader(intParamExcelRowIndex, exlParamExcelFile, dtvParamKyougishaInf.Count);
                }
                else
                {
                    // Every final layout except 5 uses OutputKessyouHeader, whose columns depend
                    // on the three-jump flag, Best3Col and Best5Col.
                    this.OutputKessyouHeader(intRoundNo, intParamExcelRowIndex, exlParamExcelFile);
                }
                //'*****************************  2 行目 終了  *******************************
                intParamExcelRowIndex = intParamExcelRowIndex + 1;
            }

            //'未組分け処理
            if (this.MyParse.TO_Int(dtrKyougishaInfoRow["LANE"]) == Int32.MinValue)
            {
                // A first row whose LANE parses to Int32.MinValue leads to a heat without
                // competitor data. Only the numbers 1 to 12 are written, 24 rows are passed over
                // (12 entries × 2 rows), and exactly one view row is consumed.
                OutputMikumiwake(intParamExcelRowIndex, exlParamExcelFile);
                intParamExcelRowIndex = intParamExcelRowIndex + 24;
                intParamShoriKensuu = intParamShoriKensuu + 1;
            }
            else
            {
                // A new grid is allocated for every heat. Its 400 rows hold up to 200 competitors
                // at two rows each, and its 19 columns map to sheet columns A to S.
                mStrData = new string[DATA_ROW_MAX_INDEX, DATA_COLUMN_MAX_INDEX];
                mObjData = new object[DATA_ROW_MAX_INDEX, DATA_COLUMN_MAX_INDEX];

                //'Excel出力(決勝)
                while (intParamShoriKensuu < dtvParamKyougishaInf.Count)  // 組詳細出力繰返
                {
                    dtrKyougishaInfoRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
                    int intTargetRoundNo = MyParse.TO_Int(dtrKyougishaInfoRow["ROUNDNO"]);
                    int intTargetKumiNo = MyParse.TO_Int(dtrKyougishaInfoRow["KUMINO"]);

                    // The loop stops at the first row of another round or heat and leaves the
                    // cursor on it for the caller. Each competitor takes two sheet rows, so the
                    // index steps by 2.
                    if (intRoundNo != intTargetRoundNo || intKumiNo != intTargetKumiNo)
                    { break; }

                    // The writer is chosen by ProcessSelect: 1 for the preliminary, 5 for the
                    // top-eight final, and anything else for the standard final.
                    if (this.ProcessSelect == 1)
                    {
                        OutputYosen(dtrKyougishaInfoRow, intParamExcelRowIndex, exlParamExcelFile, dtvParamShigiInf);
                    }
                    else if (ProcessSelect == 5)
                    {
                        OutputKessyouTopSensyutu(dtrKyougishaInfoRow, intParamExcelRowIndex, exlParamExcelFile, dtvParamShigiInf);
                    }
                    else
                    {
                        OutputKessyou(dtrKyougishaInfoRow, intParamExcelRowIndex, exlParamExcelFile, dtvParamShigiInf);
                    }

                    intParamShoriKensuu = intParamShoriKensuu + 1;

                    intParamExcelRowIndex = intParamExcelRowIndex + 2;
                }
                
                #region Excel出力(配列に格納した文字列情報をExcelに出力)
                // The strings are copied into an object grid because AllWrite takes object[,]. The
                // whole 400 × 19 block is then written in one call, starting at column A of the
                // data start row, for example A13.
                for (i = 0; i < DATA_ROW_MAX_INDEX; i++)
                {
                    for (j = 0; j < DATA_COLUMN_MAX_INDEX; j++)
                    {
                        mObjData[i, j] = mStrData[i, j];
                    }
                }

                string strRangeScalar;
                strRangeScalar = "A" + this.mDataOutPutStartRowIndex.ToString();
                exlParamExcelFile.AllWrite(strRangeScalar, DATA_ROW_MAX_INDEX, (int)DATA_COLUMN_MAX_INDEX, mObjData);
                #endregion
            }

            return string.Empty;
        }

        /// <summary>
        /// ヘッダー行出力
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="intParamExcelRowIndex">Excel行のインデックス値</param>
        /// <param name="exlParamExcelFile">Excelオブジェ</param>
        private void OutputKessyouHeader(int intParamRoundNo, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            #region Excel出力(クラスに格納した型の活用)
            
            ExcelWriteFormat clsCmnHoriWrite = new ExcelWriteFormat();
            clsCmnHoriWrite.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

            ExcelWriteFormat clsHeaderWrite = new ExcelWriteFormat();
            clsHeaderWrite.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            ExcelWriteFormat clsHeaderHoriCenterWrite = new ExcelWriteFormat();
            clsHeaderHoriCenterWrite.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            #endregion

            // Row height 21 leaves room for the two-line captions. In English mode each caption
            // goes through ToEnglishString, and some cells also get TextFit.
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21.0, clsCmnHoriWrite);

            if (this.IsEnglishResult())
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, ToEnglishString("順位"), clsCmnHoriWrite);   //順位
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 1);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 2, ToEnglishString("試順"), clsCmnHoriWrite);    //試順
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, ToEnglishString("ﾅﾝﾊﾞｰ"), clsCmnHoriWrite);     //No
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, ToEnglishString("氏名"), clsHeaderWrite);     //氏名
                exlParamExcelFile.Write2(intParamExcelRowIndex, 5, ToEnglishString("所属"), clsHeaderWrite);   //所属
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6, ToEnglishString("1回目"), clsCmnHoriWrite);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 6);
            }
            else
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", clsCmnHoriWrite);   //順位
                exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", clsCmnHoriWrite);    //試順
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", clsCmnHoriWrite);     //No
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "氏名", clsHeaderWrite);     //氏名
                exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "所属", clsHeaderWrite);   //所属
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", clsCmnHoriWrite);
            }

            // The 2nd and 3rd trials normally sit in columns 7 and 8. With the three-jump flag
            // they move to 8 and 10, and each of trials 1 to 3 spans a merged pair of cells (6–7,
            // 8–9 and 10–11).
            int intColChgSijyn1 = 7;    // ２回目の列
            int intColChgSijyn2 = 8;    // ３回目の列
       
            if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
            {
                intColChgSijyn1 = 8;
                intColChgSijyn2 = 10;

                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7); 
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, intColChgSijyn1, intParamExcelRowIndex, intColChgSijyn1 + 1);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, intColChgSijyn2, intParamExcelRowIndex, intColChgSijyn2 + 1);
            }

            if (this.IsEnglishResult())
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, intColChgSijyn1, ToEnglishString("2回目"), clsCmnHoriWrite);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, intColChgSijyn1);

                exlParamExcelFile.Write2(intParamExcelRowIndex, intColChgSijyn2 , ToEnglishString("3回目"), clsCmnHoriWrite);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, intColChgSijyn2 );
            }
            else
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, intColChgSijyn1, "2回目", clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, intColChgSijyn2, "3回目", clsCmnHoriWrite);
            }

            // The three-jump layout puts the record at column 12, merged with 13, and the comment
            // at 16, with borders from column 1 to 16. No best-of or later-trial captions are
            // written in this layout.
            if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
            { 
                // ３jump以上は記録とコメントの位置が違う
                int intColChgKiroku = 12;    // 記録
                int intColChgComment = 16;    // コメント

                if (this.IsEnglishResult())
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, intColChgKiroku, ToEnglishString("記録"), clsCmnHoriWrite);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, intColChgComment, ToEnglishString("ｺﾒﾝﾄ"), clsCmnHoriWrite);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, intColChgKiroku, "記録", clsCmnHoriWrite);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, intColChgComment, "ｺﾒﾝﾄ", clsCmnHoriWrite);
                }
                exlParamExcelFile.MergeCells(intParamExcelRowIndex , intColChgKiroku, intParamExcelRowIndex, intColChgKiroku + 1);
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, intColChgComment, ExcelBaseClass.MyLinePosition.FreamAndVertical);
            }
            else
            {
                // In the standard layout, columns after the third trial shift left by Best3Col and
                // Best5Col. With both at 0: best-of-three at 9–10, trials 4 and 5 at 11 and 12,
                // best-of-five at 13–14, trial 6 at 15, record at 16 and comment at 18. With
                // Best3Col 2 and Best5Col 4, both best-of captions are skipped, and trials 4 to 6,
                // record and comment land at 9, 10, 11, 12 and 14.
                if (Best3Col != 2)
                {
                    if (this.IsEnglishResult())
                    {
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 9, ToEnglishString("3回\r\nﾍﾞｽﾄ"), clsHeaderHoriCenterWrite);
                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 9);
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 10, ToEnglishString("ﾄｯﾌﾟ8\r\n試順"), clsCmnHoriWrite);
                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 10);
                    }
                    else
                    {
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 9, "3回\r\nﾍﾞｽﾄ", clsCmnHoriWrite);
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "ﾄｯﾌﾟ8\r\n試順", clsCmnHoriWrite);
                    }
                }
                if (this.IsEnglishResult())
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 11 - Best3Col, ToEnglishString("4回目"), clsCmnHoriWrite);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 11 - Best3Col);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 12 - Best3Col, ToEnglishString("5回目"), clsCmnHoriWrite);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 12 - Best3Col);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 11 - Best3Col, "4回目", clsCmnHoriWrite);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 12 - Best3Col, "5回目", clsCmnHoriWrite);
                }

                #region Excel出力(5Best出力有り時にタイトルを追加)
                // The best-of-five captions are offset by Best3Col rather than Best5Col, so they
                // always sit directly after trial 5.
                if (Best5Col != 2 && Best5Col != 4)
                {
                    if (this.IsEnglishResult())
                    {
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 13 - Best3Col, ToEnglishString("5回\r\nﾍﾞｽﾄ"), clsHeaderHoriCenterWrite);
                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 13 - Best3Col);
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 14 - Best3Col, ToEnglishString("ﾄｯﾌﾟ8\r\n試順"), clsCmnHoriWrite);
                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 14 - Best3Col);
                    }
                    else
                    {
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 13 - Best3Col, "5回\r\nﾍﾞｽﾄ", clsCmnHoriWrite);
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 14 - Best3Col, "ﾄｯﾌﾟ8\r\n試順", clsCmnHoriWrite);
                    }
                }
                #endregion

                if (this.IsEnglishResult())
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 15 - Best5Col, ToEnglishString("6回目"), clsCmnHoriWrite);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 15 - Best5Col);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 16 - Best5Col, ToEnglishString("記録"), clsCmnHoriWrite);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 18 - Best5Col, ToEnglishString("ｺﾒﾝﾄ"), clsCmnHoriWrite);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 15 - Best5Col, "6回目", clsCmnHoriWrite);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 16 - Best5Col, "記録", clsCmnHoriWrite);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 18 - Best5Col, "ｺﾒﾝﾄ", clsCmnHoriWrite);
                }
                #region Excel出力(クラスに格納した型の活用)
                // The border runs up to the comment column, so it narrows as Best5Col grows.
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 18 - Best5Col, ExcelBaseClass.MyLinePosition.FreamAndVertical);
                #endregion
            }
        }

        /// <summary>
        /// 【最終トップ８選手】採用時、試技順列の表示・非表示設定
        /// </summary>
        /// <param name="exlParamExcelFile">Excel出力クラス</param>
        private void SetColumnHidden(ExcelExClass exlParamExcelFile)
        {
            try
            {
                // Hidden(false, false, …) is first applied to the five order columns and column
                // 18. Then Hidden(true, false, …) is applied to the order column of each trial
                // index in m_TopSensyutuShigitiList, where index 0 is trial 2 and index 4 is trial
                // 6. Example: the list {0, 2} sets true on columns 7 and 11.
                exlParamExcelFile.Hidden(false, false, CS_CLM_2SHIGI_SHIGIJUN);	//2 回目試順番
                exlParamExcelFile.Hidden(false, false, CS_CLM_3SHIGI_SHIGIJUN);	//3 回目試順番
                exlParamExcelFile.Hidden(false, false, CS_CLM_4SHIGI_SHIGIJUN);	//4 回目試順番
                exlParamExcelFile.Hidden(false, false, CS_CLM_5SHIGI_SHIGIJUN);	//5 回目試順番
                exlParamExcelFile.Hidden(false, false, CS_CLM_6SHIGI_SHIGIJUN);	//6 回目試順番
                exlParamExcelFile.Hidden(false, false, CS_CLM_BLANK);

                int i = 0;
                foreach (int iTopshigi in m_TopSensyutuShigitiList)
                {
                    switch (iTopshigi)
                    {
                        case 0:     //'2
                            exlParamExcelFile.Hidden(true, false, CS_CLM_2SHIGI_SHIGIJUN);	//2 回目試順番
                            break;

                        case 1:     //'3
                            exlParamExcelFile.Hidden(true, false, CS_CLM_3SHIGI_SHIGIJUN);	//3 回目試順番
                            break;

                        case 2:     //'4
                            exlParamExcelFile.Hidden(true, false, CS_CLM_4SHIGI_SHIGIJUN);	//4 回目試順番
                            break;

                        case 3:     //'5
                            exlParamExcelFile.Hidden(true, false, CS_CLM_5SHIGI_SHIGIJUN);	//5 回目試順番
                            break;

                        case 4:     //'6
                            exlParamExcelFile.Hidden(true, false, CS_CLM_6SHIGI_SHIGIJUN);	//6 回目試順番
                            break;
                    }
                    i++;
                }

                // i equals the list's count, because it rises once per entry. Fewer than four
                // entries also sets true on column 18; in the {0, 2} example the count is 2, so
                // column 18 gets true as well.
                if (i < 4)
                {
                    exlParamExcelFile.Hidden(true, false, CS_CLM_BLANK);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 【最終トップ８選手】採用時、ヘッダー行出力
        /// </summary>
        /// <param name="intParamExcelRowIndex">Excel行のインデックス値</param>
        /// <param name="exlParamExcelFile">Excelオブジェ</param>
        /// <param name="intParamOutputMaxLine">出力した最大行数</param>
        private void OutputKessyouTopSensyutuHeader(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile, int intParamOutputMaxLine)
        {
            #region Excel出力(クラスに格納した型の活用)
            // This is the fixed layout for the top-eight final. Trial n goes in column 6 + 2(n -
            // 1), an ORD caption sits in the CS_CLM column before each of trials 2 to 6, the
            // record is at 17 and the comment at 19. These match the cells
            // OutputKessyouTopSensyutu fills.
            ExcelWriteFormat clsCmnHoriWrite = new ExcelWriteFormat();
            clsCmnHoriWrite.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

            ExcelWriteFormat clsHeaderWrite = new ExcelWriteFormat();
            clsHeaderWrite.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            ExcelWriteFormat clsOrdHoriWrite = new ExcelWriteFormat();
            clsOrdHoriWrite.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            clsOrdHoriWrite.SetFontSize = 6;

            ExcelWriteFormat clsVerticalWrite = new ExcelWriteFormat();
            clsVerticalWrite.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            clsVerticalWrite.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            #endregion

            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21.0, clsCmnHoriWrite);

            if (this.IsEnglishResult())
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, ToEnglishString("順位"), clsCmnHoriWrite);   //順位
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 1);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 2, ToEnglishString("試順"), clsCmnHoriWrite);    //試順
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, ToEnglishString("ﾅﾝﾊﾞｰ"), clsCmnHoriWrite);     //No
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, ToEnglishString("氏名"), clsHeaderWrite);     //氏名
                exlParamExcelFile.Write2(intParamExcelRowIndex, 5, ToEnglishString("所属"), clsHeaderWrite);   //所属
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6, ToEnglishString("1回目"), clsCmnHoriWrite);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 6);
                // "ORD" is written unchanged in both languages and aligned to the bottom by
                // clsVerticalWrite.
                exlParamExcelFile.Write2(intParamExcelRowIndex, CS_CLM_2SHIGI_SHIGIJUN, "ORD", clsVerticalWrite);          //2回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 8, ToEnglishString("2回目"), clsCmnHoriWrite);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 8);
                exlParamExcelFile.Write2(intParamExcelRowIndex, CS_CLM_3SHIGI_SHIGIJUN, "ORD", clsVerticalWrite);           //3回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 10, ToEnglishString("3回目"), clsCmnHoriWrite);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 10);
                exlParamExcelFile.Write2(intParamExcelRowIndex, CS_CLM_4SHIGI_SHIGIJUN, "ORD", clsVerticalWrite);          //4回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 12, ToEnglishString("4回目"), clsCmnHoriWrite);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 12);
                exlParamExcelFile.Write2(intParamExcelRowIndex, CS_CLM_5SHIGI_SHIGIJUN, "ORD", clsVerticalWrite);          //5回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 14, ToEnglishString("5回目"), clsCmnHoriWrite);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 14);
                exlParamExcelFile.Write2(intParamExcelRowIndex, CS_CLM_6SHIGI_SHIGIJUN, "ORD", clsVerticalWrite);          //6回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 16, ToEnglishString("6回目"), clsCmnHoriWrite);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 16);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 17, ToEnglishString("記録"), clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 19, ToEnglishString("ｺﾒﾝﾄ"), clsCmnHoriWrite);
            }
            else
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", clsCmnHoriWrite);   //順位
                exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", clsCmnHoriWrite);    //試順
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", clsCmnHoriWrite);     //No
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "氏名", clsHeaderWrite);     //氏名
                exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "所属", clsHeaderWrite);   //所属
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, CS_CLM_2SHIGI_SHIGIJUN, "ORD", clsVerticalWrite);          //2回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 8, "2回目", clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, CS_CLM_3SHIGI_SHIGIJUN, "ORD", clsVerticalWrite);          //3回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "3回目", clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, CS_CLM_4SHIGI_SHIGIJUN, "ORD", clsVerticalWrite);          //4回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "4回目", clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, CS_CLM_5SHIGI_SHIGIJUN, "ORD", clsVerticalWrite);          //5回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 14, "5回目", clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, CS_CLM_6SHIGI_SHIGIJUN, "ORD", clsVerticalWrite);          //6回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 16, "6回目", clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 17, "記録", clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 19, "ｺﾒﾝﾄ", clsCmnHoriWrite);
            }
        }
        
        /// <summary>
        /// ヘッダー行出力(予選)
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="intParamExcelRowIndex">Excel行のインデックス値</param>
        /// <param name="exlParamExcelFile">Excelオブジェ</param>
        private void OutputYosenHeader(int intParamRoundNo, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            #region Excel出力(クラスに格納した型の活用)
            
            // The preliminary captions put rank, order, number, name and club in columns 1 to 5,
            // trials 1 to 3 at 6, 8 and 10, the record at 12 and the comment at 16. The Japanese
            // branch also writes a caption at 14, above the code OutputYosen puts there from the
            // PLUS lookup.
            ExcelWriteFormat clsCmnHoriWrite = new ExcelWriteFormat();
            clsCmnHoriWrite.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

            ExcelWriteFormat clsHeaderWrite = new ExcelWriteFormat();
            clsHeaderWrite.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            #endregion

            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21.0, clsCmnHoriWrite);

            if (this.IsEnglishResult())
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, ToEnglishString("順位"), clsCmnHoriWrite);   //順位
                exlParamExcelFile.Write2(intParamExcelRowIndex, 2, ToEnglishString("試順"), clsCmnHoriWrite);    //試順
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, ToEnglishString("ﾅﾝﾊﾞｰ"), clsCmnHoriWrite);     //No
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, ToEnglishString("氏名"), clsHeaderWrite);     //氏名
                exlParamExcelFile.Write2(intParamExcelRowIndex, 5, ToEnglishString("所属"), clsHeaderWrite);   //所属
            
            }
            else
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", clsCmnHoriWrite);   //順位
                exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", clsCmnHoriWrite);    //試順
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", clsCmnHoriWrite);     //No
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "氏名", clsHeaderWrite);     //氏名
                exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "所属", clsHeaderWrite);   //所属
            }
            //'試技以降の列
            if (this.IsEnglishResult())
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6, ToEnglishString("1回目"), clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 8, ToEnglishString("2回目"), clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 10, ToEnglishString("3回目"), clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 12, ToEnglishString("記録"), clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 16, ToEnglishString("ｺﾒﾝﾄ"), clsCmnHoriWrite);
            }
            else
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 8, "2回目", clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "3回目", clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "記録", clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 14, "通過", clsCmnHoriWrite);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 16, "ｺﾒﾝﾄ", clsCmnHoriWrite);
            }
        }

        /// <summary>
        /// 未組分け項目出力(一般用)
        /// </summary>
        /// <param name="intParamExcelRowIndex">Excel行のインデックス値</param>
        /// <param name="exlParamExcelFile">Excelオブジェ</param>
        private void OutputMikumiwake(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            // The condition groups as (not preliminary and three-jump flag "1") or preliminary.
            if (ProcessSelect != 1 &&
                PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0 ||
                ProcessSelect == 1)
            {
                //'-------------
                //'*1-12行目
                //'-------------
                for (int i = 1; i < 13; i++)
                {
                    // Numbers 1 to 12 are written directly to the sheet in column 2, in an 8-point
                    // font, on every second row starting one below intParamExcelRowIndex. Example:
                    // starting from row 13, they go to rows 14, 16 and so on up to 36. The grid is
                    // not used here.
                    ExcelWriteFormat clsIntHeaderWrite = new ExcelWriteFormat();
                    clsIntHeaderWrite.SetFontSize = 8;
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, i.ToString(), clsIntHeaderWrite);
                    intParamExcelRowIndex = intParamExcelRowIndex + 2;
                }
            }
            else
            {
                //'-------------
                //'*1-12行目
                //'-------------
                for (int i = 1; i < 13; i++)
                {
                    ExcelWriteFormat clsIntHeaderWrite = new ExcelWriteFormat();
                    clsIntHeaderWrite.SetFontSize = 8;
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, i.ToString(), clsIntHeaderWrite);
                    intParamExcelRowIndex = intParamExcelRowIndex + 2;
                }
            }
        }

        /// <summary>
        /// 予選出力(一般用)
        /// </summary>
        /// <param name="dtrParamKyougishaInfRow">競技者テーブル行情報</param>
        /// <param name="intParamExcelRowIndex">Excel行のインデックス値</param>
        /// <param name="exlParamExcelFile">Excelオブジェ</param>
        /// <param name="dtvParamShigiInf">試技記録テーブルビュー</param>
        private void OutputYosen(System.Data.DataRow dtrParamKyougishaInfRow, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            #region Excel出力(配列の添字)
            // This is the array row of the competitor's upper line: the sheet row minus the data
            // start. Example: sheet row 15 with start 13 gives index 2, so the upper line is
            // mStrData[2, …] and the lower line is mStrData[3, …].
            int intDataOutPutDataIndex = intParamExcelRowIndex - this.mDataOutPutStartRowIndex;
            #endregion

            System.Data.DataRow dtrShigiInfoRow;
            bool blnFoulFlg;
            decimal dcmKiroku;
            string strKirokuHank;
            string strCommentHank;
            bool boolTSearch;

            int intTargetRoundNo = MyParse.TO_Int(MyParse.TO_Int(dtrParamKyougishaInfRow["ROUNDNO"]));
            int intTargetKumiNo = MyParse.TO_Int(MyParse.TO_Int(dtrParamKyougishaInfRow["KUMINO"]));
            int intTargetLane = MyParse.TO_Int(MyParse.TO_Int(dtrParamKyougishaInfRow["LANE"]));

            // The shared trial view is refiltered to this competitor's ROUNDNO, KUMINO and LANE.
            // The filter stays set after return, and every writer sets its own before reading.
            // JyuniDisplayCov on the next step also fills blnFoulFlg, which is passed to the
            // CovRyaku calls further down.
            dtvParamShigiInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND LANE = {2}", intTargetRoundNo, intTargetKumiNo, intTargetLane);
            
            //'順位
            mStrData[intDataOutPutDataIndex + 1, 0] = this.XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrParamKyougishaInfRow["JYUNI"]), out blnFoulFlg);
            //'ﾚｰﾝ
            mStrData[intDataOutPutDataIndex + 1, 1] = MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInfRow["LANE"]));
            //'ｾﾝｼｭNo
            mStrData[intDataOutPutDataIndex + 1, 2] = this.Write_KyogisyaNumber(MyParse.TO_Char(dtrParamKyougishaInfRow["NUMBER1"]), MyParse.TO_Int(dtrParamKyougishaInfRow["NUMBER2"]));

            // Kana is placed on the upper line above the name only when PrintFieldKyougishaMeiKana
            // is "1". The name itself, built by IniCov.Write_Shimei with GAKUNEN and SEINEN,
            // always goes on the lower line.
            String sFieldKyougisyaMei = PrivateProFile.PrintFieldKyougishaMeiKana;

            if (sFieldKyougisyaMei.Equals("1"))
            {
                //kyougisyaKana
                mStrData[intDataOutPutDataIndex, 3] = MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAKANA"]);
            }

            //'氏名(学年・性年対応)
            mStrData[intDataOutPutDataIndex + 1, 3] = IniCov.Write_Shimei(MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAMEI"]),
                                                                          MyParse.TO_Char(dtrParamKyougishaInfRow["GAKUNEN"]),
                                                                          MyParse.TO_Char(dtrParamKyougishaInfRow["SEINEN"]));

            // The upper and lower lines of column 4 hold KOJINSYOZOKUTIMEI and SYOZOKUMEI, and
            // each appears only when its IniCov switch is true.
            if (IniCov.Visible_Syozokuchi == true)
            {
                //'所属地
                mStrData[intDataOutPutDataIndex, 4] = MyParse.TO_Char(dtrParamKyougishaInfRow["KOJINSYOZOKUTIMEI"]);
            }

            if (IniCov.Visible_Syozoku == true)
            {
                //'所属
                mStrData[intDataOutPutDataIndex + 1, 4] = MyParse.TO_Char(dtrParamKyougishaInfRow["SYOZOKUMEI"]);
            }

            // Only SIGINO 1 to 3 are mapped here, to sheet columns 6, 8 and 10. OutputSigi then
            // writes to array column intShigi - 1.
            for (int intCntIndex = 0; intCntIndex < dtvParamShigiInf.Count; intCntIndex++)
            {
                dtrShigiInfoRow = dtvParamShigiInf[intCntIndex].Row;

                int intShigi = 0;

                switch (MyParse.TO_Int(dtrShigiInfoRow["SIGINO"]))
                {
                    case 1:
                        intShigi = 6;
                        break;
                    case 2:
                        intShigi = 8;
                        break;
                    case 3:
                        intShigi = 10;
                        break;
                }

                OutputSigi(this.SyumokuKbn, this.KirokuKbn, this.RecordingUnits, dtrShigiInfoRow, intParamExcelRowIndex, intShigi, exlParamExcelFile);
            }

            //'記録
            dcmKiroku = MyParse.TO_Decimal(dtrParamKyougishaInfRow["KIROKU"]);
            // The final record goes on the upper line and EXTEND1 on the lower line of array
            // column 11, which is sheet column 12.
            strKirokuHank = this.RecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, dcmKiroku);
            mStrData[intDataOutPutDataIndex, 11] = strKirokuHank;
            //'風速
            mStrData[intDataOutPutDataIndex + 1, 11] = MyParse.TO_Char(dtrParamKyougishaInfRow["EXTEND1"]);

            string strYojyoStringMei = string.Empty;
            int intPLUS = MyParse.TO_Int(dtrParamKyougishaInfRow["PLUS"]);
            // The PLUS value is looked up by COMMENT_NO in m_AdvancingCommentList, and without a
            // match the cell stays empty. Example: PLUS 2 with an entry whose COMMENT_NO is 2
            // writes that entry's COMMENT_RYAKU to array column 13, which is sheet column 14.
            int intYojyoIndex = this.m_AdvancingCommentList.FindIndex(delegate(ADVANCING_COMMENT_INFO info)
            {
                return info.COMMENT_NO == intPLUS;
            });
            if (0 <= intYojyoIndex)
            {
                strYojyoStringMei = this.m_AdvancingCommentList[intYojyoIndex].COMMENT_RYAKU;
            }
            //'通過
            mStrData[intDataOutPutDataIndex + 1, 13] = strYojyoStringMei;
            string intCommentNo = CommentCov.GetCommentNo(strYojyoStringMei);
            this.CommentCov.CovRyaku(intCommentNo, blnFoulFlg);
            // The row comment passes through CommentCov.CovRyaku with the foul flag from the rank
            // and boolTSearch set to true. It lands in array column 15, which is sheet column 16.
            boolTSearch = true;
            //'コメント
            strCommentHank = this.CommentCov.CovRyaku(MyParse.TO_Char(dtrParamKyougishaInfRow["RCOMMENT"]), blnFoulFlg, boolTSearch);
            mStrData[intDataOutPutDataIndex + 1, 15] = strCommentHank;
        }

        /// <summary>
        /// 【最終トップ８選手】採用時の決勝出力
        /// </summary>
        /// <param name="dtrParamKyougishaInfRow">競技者テーブル行情報</param>
        /// <param name="intParamExcelRowIndex">Excel行のインデックス値</param>
        /// <param name="exlParamExcelFile">Excelオブジェ</param>
        /// <param name="dtvParamShigiInf">試技記録テーブルビュー</param>
        private void OutputKessyouTopSensyutu(System.Data.DataRow dtrParamKyougishaInfRow, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            // The identity block (rank, lane, number, kana, name and club) matches OutputYosen;
            // only the trial, order and record columns differ.
            int intTargetRoundNo = MyParse.TO_Int(MyParse.TO_Int(dtrParamKyougishaInfRow["ROUNDNO"]));
            int intTargetKumiNo = MyParse.TO_Int(MyParse.TO_Int(dtrParamKyougishaInfRow["KUMINO"]));
            int intTargetLane = MyParse.TO_Int(MyParse.TO_Int(dtrParamKyougishaInfRow["LANE"]));

            dtvParamShigiInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND LANE = {2}", intTargetRoundNo, intTargetKumiNo, intTargetLane);

            //印刷情報
            int intDataOutPutDataIndex = intParamExcelRowIndex - this.mDataOutPutStartRowIndex;

            //'順位
            bool blnFoulFlg;
            mStrData[intDataOutPutDataIndex + 1, 0] = this.XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrParamKyougishaInfRow["JYUNI"]), out blnFoulFlg);
            //'ﾚｰﾝ
            mStrData[intDataOutPutDataIndex + 1, 1] = MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInfRow["LANE"]));
            //'ｾﾝｼｭNo
            mStrData[intDataOutPutDataIndex + 1, 2] = this.Write_KyogisyaNumber(MyParse.TO_Char(dtrParamKyougishaInfRow["NUMBER1"]), MyParse.TO_Int(dtrParamKyougishaInfRow["NUMBER2"]));
        
            String sFieldKyougisyaMei = PrivateProFile.PrintFieldKyougishaMeiKana;

            if (sFieldKyougisyaMei.Equals("1"))
            {
                //kyougisyaKana
                mStrData[intDataOutPutDataIndex, 3] = MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAKANA"]);
            }

            //'氏名(学年・性年対応)
            mStrData[intDataOutPutDataIndex + 1, 3] = IniCov.Write_Shimei(MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAMEI"]),
                                                                          MyParse.TO_Char(dtrParamKyougishaInfRow["GAKUNEN"]),
                                                                          MyParse.TO_Char(dtrParamKyougishaInfRow["SEINEN"]));

            if (IniCov.Visible_Syozokuchi == true)
            {
                //'所属地
                mStrData[intDataOutPutDataIndex, 4] = MyParse.TO_Char(dtrParamKyougishaInfRow["KOJINSYOZOKUTIMEI"]);
            }

            if (IniCov.Visible_Syozoku == true)
            {
                //'所属
                mStrData[intDataOutPutDataIndex + 1, 4] = MyParse.TO_Char(dtrParamKyougishaInfRow["SYOZOKUMEI"]);
            }
            
            //'Excel出力記入
            for (int intCntIndex = 0; intCntIndex < dtvParamShigiInf.Count; intCntIndex++)
            {
                System.Data.DataRow dtrShigiInfoRow = dtvParamShigiInf[intCntIndex].Row;

                int intShigi = 0;

                // All six trials are mapped, with trial n going to sheet column 6 + 2(n - 1). The
                // column after each trial is left free for the next trial's order number.
                switch (MyParse.TO_Int(dtrShigiInfoRow["SIGINO"]))
                {
                    case 1:
                        intShigi = 6;
                        break;
                    case 2:
                        intShigi = 8;
                        break;
                    case 3:
                        intShigi = 10;
                        break;
                    case 4:
                        intShigi = 12;
                        break;
                    case 5:
                        intShigi = 14;
                        break;
                    case 6:
                        intShigi = 16;
                        break;
                }

                OutputSigi(this.SyumokuKbn, this.KirokuKbn, this.RecordingUnits, dtrShigiInfoRow, intParamExcelRowIndex, intShigi, exlParamExcelFile);

                #region Excel出力(【最終トップ８選手】採用時の試技順)
                // This call receives the array row index rather than the sheet row, together with
                // the trial's sheet column. The order number is stored one column to the right.
                this.OutputTopSensyutuSigiJyn(intTargetLane, intDataOutPutDataIndex, intShigi, exlParamExcelFile);
                #endregion
            }

            //'記録
            decimal dcmKiroku;
            dcmKiroku = MyParse.TO_Decimal(dtrParamKyougishaInfRow["KIROKU"]);
            // The record goes to array column 16 (sheet 17) and the comment to CS_CLM_BLANK (sheet
            // 19), matching OutputKessyouTopSensyutuHeader.
            mStrData[intDataOutPutDataIndex, 16] = this.RecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, dcmKiroku);
            //'風速
            mStrData[intDataOutPutDataIndex + 1, 16] = MyParse.TO_Char(dtrParamKyougishaInfRow["EXTEND1"]);
            //'コメント
            bool boolTSearch = true;
            mStrData[intDataOutPutDataIndex + 1, CS_CLM_BLANK] = this.CommentCov.CovRyaku(MyParse.TO_Char(dtrParamKyougishaInfRow["RCOMMENT"]), blnFoulFlg, boolTSearch);
        }

        /// <summary>
        /// 決勝出力
        /// </summary>
        /// <param name="dtrKyougishaInfoRow">競技者テーブル行情報</param>
        /// <param name="intParamExcelRowIndex">Excel行のインデックス値</param>
        /// <param name="exlParamExcelFile">Excelオブジェ</param>
        /// <param name="dtvParamShigiInf">試技記録テーブルビュー</param>
        private void OutputKessyou(DataRow dtrKyougishaInfoRow, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            #region Excel出力(配列の添字)
            int intDataOutPutDataIndex = intParamExcelRowIndex - this.mDataOutPutStartRowIndex;
            #endregion

            int intTargetRoundNo = MyParse.TO_Int(MyParse.TO_Int(dtrKyougishaInfoRow["ROUNDNO"]));	//'ﾗｳﾝﾄﾞNo
            int intTargetKumiNo = MyParse.TO_Int((object)MyParse.TO_Int(dtrKyougishaInfoRow["KUMINO"]));	//'組
            int intTargetLane = MyParse.TO_Int(MyParse.TO_Int(dtrKyougishaInfoRow["LANE"]));	//'ﾚｰﾝ

            dtvParamShigiInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND LANE = {2} ", intTargetRoundNo, intTargetKumiNo, intTargetLane);

            //'順位
            bool blnFoulFlg;
            mStrData[intDataOutPutDataIndex + 1, 0] = this.XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrKyougishaInfoRow["JYUNI"]), out blnFoulFlg);
            //'ﾚｰﾝ
            mStrData[intDataOutPutDataIndex + 1, 1] = MyParse.TO_Char(MyParse.TO_Int(dtrKyougishaInfoRow["LANE"]));
            //'ｾﾝｼｭNo
            mStrData[intDataOutPutDataIndex + 1, 2] = this.Write_KyogisyaNumber(MyParse.TO_Char(dtrKyougishaInfoRow["NUMBER1"]), MyParse.TO_Int(dtrKyougishaInfoRow["NUMBER2"]));
        
            String sFieldKyougisyaMei = PrivateProFile.PrintFieldKyougishaMeiKana;
            
            if (sFieldKyougisyaMei.Equals("1"))
            {
                mStrData[intDataOutPutDataIndex, 3] = MyParse.TO_Char(dtrKyougishaInfoRow["KYOGISYAKANA"]);
            }
            //'氏名(学年・性年対応)
            mStrData[intDataOutPutDataIndex + 1, 3] = IniCov.Write_Shimei(MyParse.TO_Char(dtrKyougishaInfoRow["KYOGISYAMEI"]),
                                                                          MyParse.TO_Char(dtrKyougishaInfoRow["GAKUNEN"]),
                                                                          MyParse.TO_Char(dtrKyougishaInfoRow["SEINEN"]));

            if (IniCov.Visible_Syozokuchi == true)
            {
                //'所属地
                mStrData[intDataOutPutDataIndex, 4] = MyParse.TO_Char(dtrKyougishaInfoRow["KOJINSYOZOKUTIMEI"]);
            }

            if (IniCov.Visible_Syozoku == true)
            {
                //'所属
                mStrData[intDataOutPutDataIndex + 1, 4] = MyParse.TO_Char(dtrKyougishaInfoRow["SYOZOKUMEI"]);
            }

            //'Excel出力記入
            decimal dcmSaiKiroku = new Decimal(0);
            // dcmSaiKiroku keeps the best KIROKU among the first three rows of the filtered trial
            // view. Marks such as -1 never beat the starting value of 0. Example: 7.12, -1 and
            // 7.30 give 7.30.
            for (int intCntIndex = 0; intCntIndex < dtvParamShigiInf.Count; intCntIndex++)
            {
                //3jump以上は記録とコメントの位置が違う
                if (intCntIndex == 3 && PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
                {
                   // With the three-jump flag, only the first three rows are examined. Rows whose
                   // SIGINO is not 1, 2 or 3 are skipped after the best value has been updated.
                   break;
                }
                
                System.Data.DataRow dtrShigiInfoRow = dtvParamShigiInf[intCntIndex].Row;
                int intShigi = 0;

                switch (MyParse.TO_Int(dtrShigiInfoRow["SIGINO"]))
                {
                    // The standard mapping puts trials 1 to 3 at sheet columns 6, 7 and 8, shifts
                    // trials 4 and 5 by Best3Col, and shifts trial 6 by Best5Col. This matches the
                    // captions written by OutputKessyouHeader.
                    case 1:
                        intShigi = 6;
                        break;
                    case 2:
                        intShigi = 7;
                        break;
                    case 3:
                        intShigi = 8;
                        break;
                    case 4:
                        intShigi = 11 - Best3Col;
                        break;
                    case 5:
                        intShigi = 12 - Best3Col;
                        break;
                    case 6:
                        intShigi = 15 - Best5Col;
                        break;
                }
                //3jump以上は試技に対する位置を変える
                if (PrivateProFile.PrintFinalRound3JumpComp.Equals("1"))
                {
                    // The three-jump layout moves trials 2 and 3 to columns 8 and 10, under the
                    // merged caption cells.
                    if (MyParse.TO_Int(dtrShigiInfoRow["SIGINO"]).Equals(2))
                    {
                        intShigi = 8;
                    }
                    if (MyParse.TO_Int(dtrShigiInfoRow["SIGINO"]).Equals(3))
                    {
                        intShigi = 10;
                    }
                }
                
                //'３回目までの最高記録
                decimal dcmKirokuForBest3 = MyParse.TO_Decimal(dtrShigiInfoRow["KIROKU"]);
                if (intCntIndex < 3 && dcmSaiKiroku < dcmKirokuForBest3)
                {
                    dcmSaiKiroku = dcmKirokuForBest3;
                }
                if (PrivateProFile.PrintFinalRound3JumpComp.Equals("1"))
                {
                    if (!MyParse.TO_Int(dtrShigiInfoRow["SIGINO"]).Equals(1) &&
                        !MyParse.TO_Int(dtrShigiInfoRow["SIGINO"]).Equals(2) &&
                        !MyParse.TO_Int(dtrShigiInfoRow["SIGINO"]).Equals(3))
                    { 
                        continue; 
                    }
                }
                OutputSigi(this.SyumokuKbn, this.KirokuKbn, this.RecordingUnits, dtrShigiInfoRow, intParamExcelRowIndex, intShigi, exlParamExcelFile);
            }
            //記録とコメントの位置を変更
            if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
            {
                //'記録
                decimal dcmKiroku = MyParse.TO_Decimal(dtrKyougishaInfoRow["KIROKU"]);
                // In the three-jump layout, the record and EXTEND1 go to array column 11 (sheet
                // 12) and the comment to array column 15 (sheet 16).
                string strKiroku = this.RecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, dcmKiroku);
                mStrData[intDataOutPutDataIndex, 11] = strKiroku;
                //'風速
                mStrData[intDataOutPutDataIndex + 1, 11] = MyParse.TO_Char(dtrKyougishaInfoRow["EXTEND1"]);
                //'コメント
                bool boolTSearch = true;
                mStrData[intDataOutPutDataIndex + 1, 15] = this.CommentCov.CovRyaku(MyParse.TO_Char(dtrKyougishaInfoRow["RCOMMENT"]), blnFoulFlg, boolTSearch);
                intParamExcelRowIndex = intParamExcelRowIndex + 2;
            }
            else
            {
                //'Best3
                if (this.Best3Col != 2 && m_blnBest3Shigijyun ||
                    0 < dcmSaiKiroku && m_blnBest3Shigijyun)
                {
                    // These cells are filled only when m_blnBest3Shigijyun is true and either
                    // Best3Col is not 2 or a positive best exists. SQLBest3 supplies a stored best
                    // and a text; a stored best of 0 or less falls back to dcmSaiKiroku. Both go
                    // to array column 8 - Best3Col, with the value on the upper line and the text
                    // on the lower line.
                    decimal dcmBest3Kiroku;
                    string strTargetSelected;
                    
                    SQLBest3(dtrKyougishaInfoRow, out dcmBest3Kiroku, out strTargetSelected);
                    
                    string strBest3Kiroku;

                    if (0 < dcmBest3Kiroku)
                    {
                        strBest3Kiroku = this.RecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, dcmBest3Kiroku);
                    }
                    else
                    {
                        strBest3Kiroku = this.RecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, dcmSaiKiroku);
                    }
                    
                    mStrData[intDataOutPutDataIndex, 8 - Best3Col] = strBest3Kiroku;
                    mStrData[intDataOutPutDataIndex + 1, 8 - Best3Col] = strTargetSelected;
                    
                    // BEST8_3_SIGIJUN is written one column to the right of the best value, and
                    // only when it is positive.
                    int intBest3Junni = MyParse.TO_Int(dtrKyougishaInfoRow["BEST8_3_SIGIJUN"]);
                    
                    if (0 < intBest3Junni)
                    {
                        mStrData[intDataOutPutDataIndex, 9 - Best3Col] = MyParse.TO_Char(intBest3Junni);
                    }
                }
                
                //記録
                decimal dcmKiroku = MyParse.TO_Decimal(dtrKyougishaInfoRow["KIROKU"]);
                // The record and EXTEND1 go to array column 15 - Best5Col and the comment to 17 -
                // Best5Col. With Best5Col at 0, these are sheet columns 16 and 18.
                string strKiroku = this.RecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, dcmKiroku);
                mStrData[intDataOutPutDataIndex, 15 - Best5Col] = strKiroku;
                //'風速
                mStrData[intDataOutPutDataIndex + 1, 15 - Best5Col] = MyParse.TO_Char(dtrKyougishaInfoRow["EXTEND1"]);
                bool boolTSearch = true;
                //'コメント
                mStrData[intDataOutPutDataIndex + 1, 17 - Best5Col] = this.CommentCov.CovRyaku(MyParse.TO_Char(dtrKyougishaInfoRow["RCOMMENT"]), blnFoulFlg, boolTSearch);
                intParamExcelRowIndex = intParamExcelRowIndex + 2;
            }
        }

        /// <summary>
        /// Excel出力(試技出力)
        /// </summary>
        /// <param name="intParamShumokuKB">種目区分</param>
        /// <param name="intParamKirokuKB">記録区分</param>
        /// <param name="rduParamRecordingUnits">RecordingUnitsクラス</param>
        /// <param name="dtrParamShigiInfRow">試技記録テーブル行情報</param>
        /// <param name="intParamRowIndex">Excel行のインデックス値</param>
        /// <param name="intParamColumnIndex">列のインデックス</param>
        /// <param name="exlParamExcelFile">Excel出力クラス</param>
        protected void OutputSigi(int intParamShumokuKB,
                                    int intParamKirokuKB,
                                    RecordingUnits rduParamRecordingUnits,
                                    System.Data.DataRow dtrParamShigiInfRow,
                                    int intParamRowIndex,
                                    int intParamColumnIndex,
                                    ExcelExClass exlParamExcelFile)
        {
            #region Excel出力(配列の添字)
            // Writes one trial into the grid. Output_Sigi handles marks and empty trials first,
            // and only a real distance is formatted by ConvertDisplay onto the upper line, with
            // EXTEND1 below it. intParamColumnIndex is a 1-based sheet column, which is why 1 is
            // subtracted.
            int intDataOutPutDataIndex = intParamRowIndex - this.mDataOutPutStartRowIndex;
            #endregion

            string strSigi = string.Empty;

            decimal dcmKiroku = MyParse.TO_Decimal(dtrParamShigiInfRow["KIROKU"]);
            if (this.Output_Sigi(dcmKiroku, intParamRowIndex, intParamColumnIndex, exlParamExcelFile) == true)
            {
                strSigi = rduParamRecordingUnits.ConvertDisplay(intParamShumokuKB, intParamKirokuKB, dcmKiroku);
                mStrData[intDataOutPutDataIndex, intParamColumnIndex - 1] = strSigi;
                mStrData[intDataOutPutDataIndex + 1, intParamColumnIndex - 1] = MyParse.TO_Char(dtrParamShigiInfRow["EXTEND1"]);
            }
        }

        /// <summary>
        /// Excel出力(数値出力情報)
        /// </summary>
        /// <param name="dcmParamKiroku">記録</param>
        /// <param name="intParamTargetRowIndex">出力行</param>
        /// <param name="intParamTargetColumnIndex">出力列</param>
        /// <param name="exlParamExcelFile">Excel出力クラス</param>
        /// <returns>
        /// True = 出力  false=出力しない
        /// </returns>
        protected bool Output_Sigi(decimal dcmParamKiroku,
                                    int intParamTargetRowIndex,
                                    int intParamTargetColumnIndex,
                                    ExcelExClass exlParamExcelFile)
        {
            #region Excel出力(配列の添字)
            // The return value tells OutputSigi whether to format KIROKU as a distance. The values
            // -1, -2, -3 and -4 write ×, －, r and 〇 and return false. 0 and decimal.MinValue write
            // nothing and return false. Any other value returns true, with nothing written here.
            int intDataOutPutDataIndex = intParamTargetRowIndex - this.mDataOutPutStartRowIndex;
            #endregion

            //'×
            if (dcmParamKiroku == -1)
            {
                mStrData[intDataOutPutDataIndex, intParamTargetColumnIndex - 1] = "×";
            }
            else if (dcmParamKiroku == -2)
            {//'－
                mStrData[intDataOutPutDataIndex, intParamTargetColumnIndex - 1] = "－";
            }
            else if (dcmParamKiroku == -3)
            {//'ﾊﾟｽ
                mStrData[intDataOutPutDataIndex, intParamTargetColumnIndex - 1] = "r";
            }
            else if (dcmParamKiroku == -4)
            {//'〇
                mStrData[intDataOutPutDataIndex, intParamTargetColumnIndex - 1] = "〇";
            }
            else if (dcmParamKiroku == 0 || dcmParamKiroku == decimal.MinValue)
            {//'無記入（未試技）
                return false;
            }
            else
            {
                return true;
            }
            return false;
        }

        #region Excel出力(【最終トップ８選手】採用時の試技順)
        /// <summary>
        /// 【最終トップ８選手】採用時、試技順出力
        /// </summary>
        /// <param name="intParamLane">レーン番号</param>
        /// <param name="intParamRowIndex">行のインデックス</param>
        /// <param name="intParamColumnIndex">列のインデックス</param>
        /// <param name="exlParamExcelFile">Excelオブジェ</param>
        private void OutputTopSensyutuSigiJyn(int intParamLane, int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {
            // The competitor is found in m_TopSensyutuKyogisyaInfoList by LANE, and without a
            // match nothing is written. intParamColumnIndex + 1 chooses the order field: column 6
            // gives 7 and SHIGI2, column 8 gives 9 and SHIGI3, and so on up to column 14 and
            // SHIGI6. Trial 6 at column 16 matches no case. A positive order is stored on the
            // upper line at array column intParamColumnIndex, which is the sheet column after the
            // trial.
            ExcelWriteFormat clsOrdHoriWrite = new ExcelWriteFormat();
            clsOrdHoriWrite.SetFontSize = 8;

            int index = this.m_TopSensyutuKyogisyaInfoList.FindIndex(delegate(SQL_SELa748Unit unit)
            {
                return unit.LANE == intParamLane;
            });
            if (0 <= index)
            {
                int shigijyn = 0;
                switch (intParamColumnIndex + 1)
                {
                    case CS_CLM_2SHIGI_SHIGIJUN:
                        shigijyn = MyParse.TO_Int((object)this.m_TopSensyutuKyogisyaInfoList[index].SHIGI2);
                        break;

                    case CS_CLM_3SHIGI_SHIGIJUN:
                        shigijyn = MyParse.TO_Int((object)this.m_TopSensyutuKyogisyaInfoList[index].SHIGI3);
                        break;

                    case CS_CLM_4SHIGI_SHIGIJUN:
                        shigijyn = MyParse.TO_Int((object)this.m_TopSensyutuKyogisyaInfoList[index].SHIGI4);
                        break;

                    case CS_CLM_5SHIGI_SHIGIJUN:
                        shigijyn = MyParse.TO_Int((object)this.m_TopSensyutuKyogisyaInfoList[index].SHIGI5);
                        break;

                    case CS_CLM_6SHIGI_SHIGIJUN:
                        shigijyn = MyParse.TO_Int((object)this.m_TopSensyutuKyogisyaInfoList[index].SHIGI6);
                        break;
                }
                if (0 < shigijyn)
                {
                    mStrData[intParamRowIndex, intParamColumnIndex] = shigijyn.ToString();
                }
            }
        }
        #endregion

        /// <summary>
        /// 出力帳票の選択(最終ラウンド以外は予選用)
        /// </summary>
        /// <param name="RoundNoFst">ラウンド</param>
        /// <param name="KumiNoFst">組</param>
        protected void OutputSelect(int RoundNoFst, int KumiNoFst)
        {
            // LastRoundCheck decides between the preliminary layout (ProcessSelect 1) and the
            // final-round selection.
            if (XmlCov.LastRoundCheck(RoundNoFst) != true)
            {
                ProcessSelect = 1;
                return;
            }
            else
            {
                CyohyoTop8Select(RoundNoFst, KumiNoFst);
            }
        }
        
        /// <summary>
        /// 最終ラウンドの出力帳票の選択
        /// </summary>
        /// <param name="RoundNoFst">ラウンド</param>
        /// <param name="KumiNoFst">組</param>
        protected void CyohyoTop8Select(int RoundNoFst, int KumiNoFst)
        {
            // 試技順の有無
            m_blnBest3Shigijyun = SQLTop8Best3(RoundNoFst, KumiNoFst);
            // m_blnBest3Shigijyun starts as the result of SQLTop8Best3. It is kept only for
            // settings "1" and "3" when the top-eight flag is not 2. Settings "0" and "2" select
            // ProcessSelect 4. Settings "1" and "3" select 2, or 5 when GetTopSensyutuFlg returns
            // 2, which also loads the top-eight order data. Any other setting leaves ValueTop8 and
            // ProcessSelect unchanged.
            switch (PrivateProFile.PrintTop8DistanceResult)
            {
                case "0":
                case "2":
                    ValueTop8 = BaseInfo.Ini_Top8.Nashi;
                    this.ProcessSelect = 4;
                    m_blnBest3Shigijyun = false;
                    break;

                case "1":
                case "3":
                    ValueTop8 = BaseInfo.Ini_Top8.Best3Kaime;
                    this.ProcessSelect = 2;

                    #region Excel出力(【最終トップ８選手】採用時の決勝専用)
                    if (GetTopSensyutuFlg(RoundNoFst, KumiNoFst) == 2)
                    {
                        ValueTop8 = BaseInfo.Ini_Top8.TopSensyutu;     //【最終トップ８】選手採用
                        this.ProcessSelect = 5;
                        m_blnBest3Shigijyun = false;
                        
                        GetTopSensyutuInfo(RoundNoFst, KumiNoFst);      //【最終トップ８選手】情報取得
                    }
                    #endregion
                    break;
            }
        }
       
        /// <summary>
        /// 競技者データ取得(リザルトリスト用にソート)
        /// </summary>
        /// <returns>競技者テーブルビュー</returns>
        protected new DataView SQLJump()
        {
            // This hides the base SQLJump with new, so only calls made through this class get the
            // PrintResultListSort order, which depends on ValueSortID and SyumokuKbn.
            DataView dvwKyougishaInfoRowView = base.SQLJump();

            ResultSort lclsResultSort = new ResultSort(this.ValueSortID);
            dvwKyougishaInfoRowView = lclsResultSort.PrintResultListSort(this.SyumokuKbn, dvwKyougishaInfoRowView);

            return dvwKyougishaInfoRowView;
        }

        #region Excel出力(【最終トップ８選手】印刷有り対応)
        /// <summary>
        /// 試技順の存在確認
        /// </summary>
        /// <param name="intParamRoundNo_First">競技ラウンド番号</param>
        /// <param name="intParamKumiNo_First">競技ラウンドの組番号</param>
        /// <returns>True:試技順あり</returns>
        protected bool SQLTop8Best3(int intParamRoundNo_First, int intParamKumiNo_First)
        {
            // Queries by TAIKAINO, KYOGINO, SUBNO, round and heat. It returns true at the first
            // row whose SIGIJYUN is neither null, empty nor "0", and false when no row qualifies
            // or the result is empty.
            SQL_SELa71bParameters param = new SQL_SELa71bParameters();
             
            param.TAIKAINO = this.ValueTAIKAINO;
            param.KYOGINO = this.ValueKYOGINO;
            param.SUBNO = this.ValueSubNo;
            param.ROUNDNO = intParamRoundNo_First;
            param.KUMINO = intParamKumiNo_First;
             
            SQL_SELa71b sqlMyResult = PrintForPrinting.ExecuteSQL_SELa71b(param);
            foreach (SQL_SELa71bUnit unit in sqlMyResult)
            {
                if (!string.IsNullOrEmpty(unit.SIGIJYUN) &&
                    !unit.SIGIJYUN.Equals("0"))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region Excel出力(【最終トップ８選手】印刷有り対応)
        /// <summary>
        /// 【最終トップ８選手】採用フラグ取得
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド</param>
        /// <param name="intParamKumiNo">組</param>
        /// <returns>採用フラグ</returns>
        private int GetTopSensyutuFlg(int intParamRoundNo, int intParamKumiNo)
        {
            // Returns EXTEND1 of the first result row, or 0 when the query returns nothing.
            // CyohyoTop8Select treats 2 as the top-eight final.
            int iRtn = 0;

            SQL_SEL0646Parameters param = new SQL_SEL0646Parameters();

            param.TAIKAINO = this.ValueTAIKAINO;
            param.KYOGINO = this.ValueKYOGINO;
            param.SUBNO = this.ValueSubNo;
            param.ROUNDNO = intParamRoundNo;
            param.KUMINO = intParamKumiNo;

            SQL_SEL0646 sqlMyResult = ResultRegistration.ExecuteSQL_SEL0646(param);
            foreach (SQL_SEL0646Unit unit in sqlMyResult)
            {
                iRtn = unit.EXTEND1;
                break;
            }

            return iRtn;
        }
        /// <summary>
        /// 【最終トップ８選手】情報取得
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド</param>
        /// <param name="intParamKumiNot">組</param>
        private void GetTopSensyutuInfo(int intParamRoundNo, int intParamKumiNot)
        {
            // Both lists are cleared first, so they always describe the heat most recently
            // selected. Every row is kept for the lane lookup. For each of SHIGI2 to SHIGI6 that
            // is positive, its index from 0 to 4 is collected once. Example: one competitor with
            // SHIGI2 3 and SHIGI4 1, and another with SHIGI2 5, give the sorted list {0, 2}.
            SQL_SELa748Parameters iDataParameters = new SQL_SELa748Parameters();

            iDataParameters.TAIKAINO = this.ValueTAIKAINO;
            iDataParameters.KYOGINO = this.ValueKYOGINO;
            iDataParameters.SUBNO = this.ValueSubNo;
            iDataParameters.ROUNDNO = intParamRoundNo;
            iDataParameters.KUMINO = intParamKumiNot;

            SQL_SELa748 iDataResult = PrintForPrinting.ExecuteSQL_SELa748(iDataParameters);

            m_TopSensyutuKyogisyaInfoList.Clear();
            m_TopSensyutuShigitiList.Clear();

            foreach (SQL_SELa748Unit iDataUnit in iDataResult)
            {
                m_TopSensyutuKyogisyaInfoList.Add(iDataUnit);

                //'試技順(２回目,３回目,４回目,５回目,６回目)
                SetTopSensyutuShigitiList(0, iDataUnit.SHIGI2);
                SetTopSensyutuShigitiList(1, iDataUnit.SHIGI3);
                SetTopSensyutuShigitiList(2, iDataUnit.SHIGI4);
                SetTopSensyutuShigitiList(3, iDataUnit.SHIGI5);
                SetTopSensyutuShigitiList(4, iDataUnit.SHIGI6);
            }

            //'試技の昇順
            if (0 < m_TopSensyutuShigitiList.Count)
            {
                m_TopSensyutuShigitiList.Sort();
            }
        }
        #endregion
        #region Excel出力(【最終トップ８選手】印刷有り対応)
        /// <summary>
        /// 【最終トップ８選手】試技順のある試技の添字を登録
        /// </summary>
        /// <param name="index">試技の添字</param>
        /// <param name="shigijyun">試技の順番</param>
        private void SetTopSensyutuShigitiList(int index, int shigijyun)
        {
            // An index is added only for a positive order and only once, so the list never holds
            // more than five entries.
            if (0 < shigijyun &&
                m_TopSensyutuShigitiList.Contains(index) == false)
            {
                m_TopSensyutuShigitiList.Add(index);
            }
        }
        #endregion
        #endregion
    }
}
