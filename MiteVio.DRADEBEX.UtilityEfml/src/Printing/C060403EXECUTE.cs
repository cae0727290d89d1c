/*
 * Builds Excel program-list sheets for a jump event from two DataViews: a sorted, filtered
 * competitor view from SQLJump and an attempt view from SQLSigi. EXECUTE uses PrintingFormFLG to
 * choose one of three outputs: one workbook per round (ExecuteRound), one workbook for the whole
 * event (ExecuteAll), or writing into a fixed results file (ExecuteAllProgramResult). Each of
 * these moves a shared row index, passed by ref, until every row is consumed. For each
 * round-and-group block, OutputSelect sets ProcessSelect, which together with Best3Col and
 * Best5Col picks the sheet to copy, the header layout and the "OP" column. OutputROUNDKUMI then
 * fills mStrData relative to mDataOutPutStartRowIndex and writes it in one AllWrite, while remark
 * codes collect in m_HanreiCommnetList for the footer legend.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using Excel = Microsoft.Office.Interop.Excel;


namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    ///                     　         　             プログラムリスト出力処理(跳躍競技)
    /// </summary>
    /// 
    class C060403EXECUTE : BaseExecute
    {

        #region 定数定義

        /// <summary>
        /// 見出し部出力最大行インデックス.
        /// </summary>
        private const int DATA_OUTPUT_HEADER_MAX_ROW_INDEX = 8;

        /// <summary>
        /// データ行最大行数.
        /// </summary>
        private const int DATA_ROW_MAX_INDEX = 400;

        /// <summary>
        /// データ列最大列数.
        /// </summary>
        private const int DATA_COLUMN_MAX_INDEX = 5;
        #endregion

        #region フィールド&プロパティ
        /// <summary>
        /// output form
        /// </summary>
        internal BaseInfo.PrintingForm OutputForm
        {
            set
            {
                // Write-only setter. EXECUTE switches on PrintingFormFLG, and only Calendar,
                // Competition and AllProgramResult produce a workbook. Any other value still runs
                // both queries but writes nothing.
                this.PrintingFormFLG = value;
            }
        }

        /// <summary>
        /// 記録単位
        /// </summary>
        protected UtilityEfml.Common.Xml.RecordingUnits RecordingUnits;

        /// <summary>
        /// Excel出力の右端列
        /// </summary>
        protected int ExcelRightEndCol;

        /// <summary>
        /// 3回ベスト
        /// </summary>
        protected int Best3Col = 0;

        /// <summary>
        /// 5回ベスト
        /// </summary>
        protected int Best5Col = 0;

        /// <summary>
        /// 指定された条件
        /// 1予選
        /// 2決勝（3回ベスト）
        /// 3決勝（5回ベスト）
        /// 4決勝（トップ8なし）
        /// </summary>
        protected int ProcessSelect = 0;

        /// <summary>
        /// Excelファイルインスタンス
        /// </summary>
        private UtilityEfml.Common.Xls.ExcelExClass m_exlExcelFile;

        /// <summary>
        /// データ出力開始行インデックス.
        /// </summary>
        private int mDataOutPutStartRowIndex = 13;

        /// <summary>
        ///  Object 2次元配列
        ///  ２次元配列
        /// </summary>
        private string[,] mStrData;

        /// <summary>
        ///  Object 2次元配列
        ///  ２次元配列
        /// </summary>
        private object[,] mObjData;

        /// <summary>
        /// 凡例リスト.
        /// </summary>
        private List<String> m_HanreiCommnetList = new List<string>();

        #endregion

        #region アクションメソッド
        /// <summary>
        /// アクションメソッドを実行する。
        /// </summary>
        internal void EXECUTE()
        {
            // A new RecordingUnits is created for each run and set to null at the end. OutputTuka
            // and OutputKIROKU call ConvertDisplay on it, so they only work while EXECUTE is
            // running.
            RecordingUnits = new UtilityEfml.Common.Xml.RecordingUnits();

            //データ取得処理
            DataView dtvKyougishaInf = SQLJump();

            // メモ欄に表示する種類のリストを取得する
            m_BikoCommentSortList = GetBikoCommentSortList();

            // The attempt view is fetched once, with no sort or filter, and handed unchanged down
            // through every group writer.
            DataView dtvShigiInf = SQLSigi();

            //出力対象件数が1件以上の場合
            if (dtvKyougishaInf.Count > 0)
            {
                //処理を行うレコードの位置
                int intShoriKensuu = 0;

                // Each branch relies on its callee moving the shared index forward; the loops stop
                // only when the index reaches Count.
                switch (this.PrintingFormFLG)
                {
                    //プログラムリスト
                    case BaseInfo.PrintingForm.Calendar:

                        //ループ処理
                        while (intShoriKensuu < dtvKyougishaInf.Count)
                        {
                            // The thread blocks for 3000 ms between consecutive round workbooks,
                            // only in PrintOnly mode and never before the first workbook.
                            if (intShoriKensuu != 0)
                            {
                                if (ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                                {
                                    System.Threading.Thread.Sleep(3000);
                                }
                            }

                            // ExecuteRound consumes every row of the round at intShoriKensuu and
                            // leaves the index on the first row of the next round. Example: for
                            // rows with ROUNDNO 1, 1, 2, the first call returns index 2 and the
                            // second returns 3, which ends the loop.
                            ExecuteRound(dtvKyougishaInf, ref intShoriKensuu, dtvShigiInf);
                        }
                        break;

                    case BaseInfo.PrintingForm.Competition:
                        // All rounds and groups go into one workbook.
                        ExecuteAll(dtvKyougishaInf, dtvShigiInf);
                        break;

                    case BaseInfo.PrintingForm.AllProgramResult:
                        // Writes into an existing results file instead of a fresh copy of the
                        // template workbook.
                        ExecuteAllProgramResult(dtvKyougishaInf, dtvShigiInf);
                        break;
                }
                // Every path has already nulled or disposed the workbook; this line only clears
                // the field once more.
                m_exlExcelFile = null;
            }
            // This runs whether or not any workbook was written, because it sits outside the
            // row-count check.
            RecordingUnits = null;
        }

        /// <summary>
        /// 全プログラム・結果を出力する。
        /// </summary>
        /// <param name="dtvParamKyougishaInf">出力対象データ</param>
        /// <param name="dtvParamShigiInf">試技情報</param>
        private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf, DataView dtvParamShigiInf)
        {
            try
            {
                // The same path is passed to ExcelExClass as both source and output, unlike
                // ExecuteAll and ExecuteRound, which start from the GetTempletePath workbook.
                string outputFilePath = Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);

                m_exlExcelFile = new ExcelExClass(ValueOutputFlg, outputFilePath, outputFilePath);
                m_exlExcelFile.Open();

                // Every group writer advances this index past the rows it wrote.
                int intShoriKensuu = 0;

                while (intShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    // Handles one round-and-group block per call. It copies from sheet indices 11
                    // to 14 instead of the 1 to 4 that ExecuteKUMI uses.
                    ExecuteKUMI_forAllOutput(dtvParamKyougishaInf, ref intShoriKensuu, m_exlExcelFile, dtvParamShigiInf);
                }

                // Sheet indices 28 down to 1 are removed only when ValueAllProgramResultOutputLast
                // is set; otherwise the file keeps them.
                if (this.ValueAllProgramResultOutputLast)
                {
                    //不要なシートを削除
                    for (int intSakujoSheetNo = 28; intSakujoSheetNo > 0; intSakujoSheetNo--)
                    {
                        // Deleting from the highest index down keeps each remaining lower index
                        // pointing at the same sheet while the loop runs.
                        m_exlExcelFile.DeleteSheet(intSakujoSheetNo);
                    }
                }

                //全Sheet印刷設定
                m_exlExcelFile.AllSheetPrintOn();

                //出力終了処理
                m_exlExcelFile.EndJob(this.ValueCyohyoID);

                m_exlExcelFile = null;
            }
            catch (Exception e)
            {
                // On any failure, the partly written workbook is disposed and the field cleared
                // before the exception is rethrown to EXECUTE's caller.
                if (m_exlExcelFile != null)
                {
                    m_exlExcelFile.Dispose();
                    m_exlExcelFile = null;
                }
                throw e;
            }
        }

        /// <summary>
        /// 競技一覧を出力する。
        /// </summary>
        /// <param name="dtvParamKyougishaInf">出力対象データ</param>
        private void ExecuteAll(DataView dtvParamKyougishaInf, DataView dtvParamShigiInf)
        {
            try
            {
                string outputFilePath = string.Empty;
                int taikaiNo = 0;
                int kyogiNo = 0;
                string kyogimei = null;

                // A file name is built only for visible Excel output with a save path set.
                // Otherwise outputFilePath stays empty, and ExcelExClass receives an empty output
                // path.
                if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible && !string.IsNullOrEmpty(ValueExcelOutputSavePath))
                {
                    //競技名
                    kyogimei = SQL_Kyogimei(out taikaiNo, out kyogiNo);
                    // The file name comes from GetFileNameForKyougiPrint and passes through
                    // SheetMeiCheck by ref before the suffix is added. SQL_Kyogimei still fills
                    // taikaiNo and kyogiNo through its out parameters.
                    kyogimei = this.GetFileNameForKyougiPrint();
                    this.SheetMeiCheck(ref kyogimei);

                    // Example: a checked name X becomes X_プログラムリスト.xls, which is then joined onto
                    // ValueExcelOutputSavePath.
                    kyogimei += "_プログラムリスト.xls";
                    outputFilePath = Path.Combine(this.ValueExcelOutputSavePath, kyogimei);
                }

                // Opens the same GetTempletePath workbook as ExecuteRound; ExecuteKUMI copies
                // sheet indices 1 to 4 of it for each group.
                m_exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\060400プログラムリスト（跳躍長さ）.xls"), outputFilePath);
                m_exlExcelFile.Open();

                int intShoriKensuu = 0;

                while (intShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    ExecuteKUMI(dtvParamKyougishaInf, ref intShoriKensuu, m_exlExcelFile, dtvParamShigiInf);
                }

                //不要なシートを削除
                for (int intSakujoSheetNo = 4; intSakujoSheetNo > 0; intSakujoSheetNo--)
                {
                    // Sheet indices 4 down to 1, the ones ExecuteKUMI copies from, are removed
                    // only after every group has been written. They are deleted highest first so
                    // lower indices do not shift.
                    m_exlExcelFile.DeleteSheet(intSakujoSheetNo);
                }

                //全Sheet印刷設定
                m_exlExcelFile.AllSheetPrintOn();

                //出力終了処理
                m_exlExcelFile.EndJob(this.ValueCyohyoID);

                m_exlExcelFile = null;
            }
            catch (Exception e)
            {
                if (m_exlExcelFile != null)
                {
                    m_exlExcelFile.Dispose();
                    m_exlExcelFile = null;
                }
                throw e;
            }
        }

        /// <summary>
        /// １ラウンド分を出力する。
        /// </summary>
        /// <param name="dtvParamKyougishaInf">出力対象データ</param>
        /// <param name="intParamShoriKensuu">処理件数</param>
        private void ExecuteRound(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, DataView dtvParamShigiInf)
        {
            try
            {
                // A new workbook is opened for each round from the same GetTempletePath file, with
                // GetOutPath supplying the output path.
                m_exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\060400プログラムリスト（跳躍長さ）.xls"), GetOutPath("\\Printing\\060400プログラムリスト（跳躍長さ）.xls"));
                m_exlExcelFile.Open();

                // The round of the first unread row decides which round this workbook holds.
                int intWkRoundNo = MyParse.TO_Int(dtvParamKyougishaInf[intParamShoriKensuu].Row["ROUNDNO"]);

                //１ラウンド終了まで繰り返し
                while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    int intRoundNo = MyParse.TO_Int(dtvParamKyougishaInf[intParamShoriKensuu].Row["ROUNDNO"]);

                    //ラウンドが変わったら終了
                    if (intRoundNo != intWkRoundNo)
                    {
                        // Leaves the index on the first row of the next round, so EXECUTE's loop
                        // starts the next workbook there.
                        break;
                    }

                    // Each call writes one round-and-group sheet, so several groups of the same
                    // round end up in the same workbook.
                    ExecuteKUMI(dtvParamKyougishaInf, ref intParamShoriKensuu, m_exlExcelFile, dtvParamShigiInf);
                }

                //不要なシートを削除
                for (int intSakujoSheetNo = 4; intSakujoSheetNo > 0; intSakujoSheetNo--)
                {
                    m_exlExcelFile.DeleteSheet(intSakujoSheetNo);
                }

                //全Sheet印刷設定
                m_exlExcelFile.AllSheetPrintOn();

                //出力終了処理
                m_exlExcelFile.EndJob(this.ValueCyohyoID);

                m_exlExcelFile = null;
            }
            catch (Exception e)
            {
                if (m_exlExcelFile != null)
                {
                    m_exlExcelFile.Dispose();
                }
                m_exlExcelFile = null;
                throw e;
            }
        }

        /// <summary>
        /// 組別のデータ設定
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者情報</param>
        /// <param name="intParamShoriKensuu">競技者情報処理インデックス</param>
        /// <param name="exlParamExcelFile">ExcelFile</param>
        /// <param name="dtvParamShigiInf">試技情報</param>
        private void ExecuteKUMI_forAllOutput(DataView dtvParamKyougishaInf, ref  int intParamShoriKensuu, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            //ラウンドと組を取得
            DataRow drKyougishaInfRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            // Round and group are read from the current row without advancing. OutputROUNDKUMI
            // re-reads this same row and does the advancing.
            int intRoundNo = MyParse.TO_Int(drKyougishaInfRow["ROUNDNO"]);
            string strRoundMei = MyParse.TO_Char(drKyougishaInfRow["ROUNDMEI"]);
            int KUMINO = MyParse.TO_Int(drKyougishaInfRow["KUMINO"]);

            //指定された条件を特定
            this.OutputSelect(intRoundNo);

            //リネーム用の変数
            int intReNameIndex = 0;

            //Sheetの挿入位置を決定
            int intSheetCount = 0;

            //ExcelSheetの横軸（タイトル見出し、記録等の見出し）の終点
            ExcelRightEndCol = 16;

            //コピーワークシートの選択
            intReNameIndex = 5;

            //シート挿入
            if (ProcessSelect == 1)
            {
                // For ProcessSelect 1 (not the last round), sheet index 11 is copied and
                // ExcelColumnChange is not called. The output for ProcessSelect 1 never reads
                // Best3Col or Best5Col.
                intSheetCount = exlParamExcelFile.SheetCopy(11);
            }
            else
            {
                // ExcelColumnChange derives Best3Col and Best5Col from ValueTop8. OutputSelect's
                // call to CyohyoTop8Select has just set ValueTop8, so this call must come after
                // OutputSelect.
                this.ExcelColumnChange();

                // The PrintFinalRound3JumpComp setting takes precedence over ProcessSelect: when
                // it is "1", sheet 14 is copied whatever the top-eight choice.
                if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
                {
                    //３回予選で順位をつける場合は、決勝とは別のシートに作成する
                    intSheetCount = exlParamExcelFile.SheetCopy(14);
                }
                else if (ProcessSelect == 2)
                {
                    intSheetCount = exlParamExcelFile.SheetCopy(12);
                }
                else if (ProcessSelect == 3)
                {
                    intSheetCount = exlParamExcelFile.SheetCopy(13);
                    // With ProcessSelect 3, ExcelColumnChange leaves both offsets at 0, so
                    // OutputKessyouHeader's last column is 18 - 0 = 18. The right edge therefore
                    // moves from 16 to 18 to match.
                    ExcelRightEndCol = ExcelRightEndCol + 2; //列事に２づつ追加されるから
                }
                else
                {
                    intSheetCount = exlParamExcelFile.SheetCopy(14);
                }
            }

            // The calls below take no sheet argument, so the new copy is selected before any row
            // is deleted or written.
            exlParamExcelFile.SheetsSelect(intSheetCount);

            //決勝の時のみ不要な行を削除
            if (ProcessSelect != 1)
            {
                // Applies to final rounds only. The 3-attempt setting removes rows 12 to 412, and
                // ProcessSelect 4 removes rows 413 to 813; ProcessSelect 2 and 3 keep both ranges.
                if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
                {
                    //３回完走のときは、予選の行を削除する
                    exlParamExcelFile.RowsDelete(12, 412);
                }
                else if (ProcessSelect == 4)
                {
                    //トップ8なしの時は行を削除する
                    exlParamExcelFile.RowsDelete(413, 813);
                }
            }

            //見出し出力（開始位置を返す）
            int intNextOutStartPos = this.Output_Header3(ExcelRightEndCol, exlParamExcelFile);

            // The data cursor starts at the row Output_Header3 returns, and OutputROUNDKUMI moves
            // it forward by ref.
            int intExcelRowIndex = intNextOutStartPos;

            //データ出力開始行インデックスを初期化
            this.mDataOutPutStartRowIndex = 13;

            //ヘッダ出力された行数が8行を超えている場合、8行を超えている行数分ﾃﾞｰﾀ出力が開始される行を後ろにずらす
            //見出し部の行数
            if (DATA_OUTPUT_HEADER_MAX_ROW_INDEX < intExcelRowIndex)
            {
                //ヘッダ出力された行数が8行を超えている、8行を超えている行数
                int intDeltaFromBase = intExcelRowIndex - DATA_OUTPUT_HEADER_MAX_ROW_INDEX;

                // When Output_Header3 returns a row past 8, the data start row (13) is pushed down
                // by the excess. Example: a return of 10 gives a delta of 2, so two rows are
                // inserted at row 12 and the data start becomes 15.
                for (int intIndex = 0; intIndex < intDeltaFromBase; intIndex++)
                {
                    // The insert row stays at 12 on every pass, because mDataOutPutStartRowIndex
                    // is only updated after the loop.
                    exlParamExcelFile.RowInsert(this.mDataOutPutStartRowIndex - 1);
                }
                // Keeps the start index equal to the first data row. OutputROUNDKUMI moves the
                // cursor 5 rows before the first competitor, so a header return of 8 leads to row
                // 13 and a return of 10 to row 15.
                this.mDataOutPutStartRowIndex += intDeltaFromBase;
            }

            //組ごとのデータ出力
            OutputROUNDKUMI(ref intParamShoriKensuu, dtvParamKyougishaInf, exlParamExcelFile, ref intExcelRowIndex, dtvParamShigiInf);

            //シート名
            int taikaiNo = 0;
            int shumotsuKubun = 0;
            // Sheet name example: ValueKYOGINO 5, round 2, group 3 and event name N give 5_R2_3_N.
            string kyogiMei = this.SQL_Kyogimei(out taikaiNo, out shumotsuKubun);
            string strRoundNo = intRoundNo.ToString();
            string strKumiNo = KUMINO.ToString();
            exlParamExcelFile.SetSheetMei(this.ValueKYOGINO.ToString() + "_R" + strRoundNo + "_" + strKumiNo + "_" + kyogiMei);

            // Moves 5 rows past the row Output_Header3 returned. This row and the one above it are
            // passed to SetPrintArea together with the last data row and ExcelRightEndCol, and the
            // same row starts the page-break calculation.
            intNextOutStartPos += intReNameIndex;

            // After the writer loop, the cursor is one row past the last row used, because each
            // competitor fills two rows. Example: two competitors starting at row 13 fill rows 13
            // to 16 and leave the cursor at 17; the decrement gives 16, and rows 17 to 420 are
            // then deleted.
            intExcelRowIndex--;

            //保存する印刷範囲(ﾌﾞﾚｰｸﾗｲﾝ)
            exlParamExcelFile.SetPrintArea(1, intNextOutStartPos - 1, intNextOutStartPos,
                                           1, intExcelRowIndex, ExcelRightEndCol);

            // ページブレイクラインの設定
            exlParamExcelFile.SetPageBreakLine(this.SyumokuKbn, this.ValueSubNo, intNextOutStartPos, intExcelRowIndex);

            //最終行が0の場合は、初期行を残し、他の行を削除
            if (intExcelRowIndex == 0)
            {
                // A last row of 0 instead deletes everything from the data start row to row 420.
                exlParamExcelFile.RowsDelete(this.mDataOutPutStartRowIndex, 420);
                return;
            }

            //最終行以降の不要な行を削除
            exlParamExcelFile.RowsDelete(intExcelRowIndex + 1, 420);
        }

        /// <summary>
        /// 組別のデータ設定
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者情報</param>
        /// <param name="intParamShoriKensuu">競技者情報処理インデックス</param>
        /// <param name="exlParamExcelFile">ExcelFile</param>
        /// <param name="dtvParamShigiInf">試技情報</param>
        private void ExecuteKUMI(DataView dtvParamKyougishaInf, ref  int intParamShoriKensuu, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            //ラウンドと組を取得
            DataRow drKyougishaInfRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            int intRoundNo = MyParse.TO_Int(drKyougishaInfRow["ROUNDNO"]);
            String strRoundMei = MyParse.TO_Char(drKyougishaInfRow["ROUNDMEI"]);
            int KUMINO = MyParse.TO_Int(drKyougishaInfRow["KUMINO"]);

            //指定された条件を特定
            this.OutputSelect(intRoundNo);

            //Sheetの挿入位置を決定
            int intSheetCount = 0;

            //リネーム用の変数
            int intReNameIndex = 0;

            // Uses the same selection as ExecuteKUMI_forAllOutput, but from sheet indices 1 to 4.
            if (ProcessSelect == 1)
            {
                intSheetCount = exlParamExcelFile.SheetCopy(1);
                //ExcelSheetの横軸（タイトル見出し、記録等の見出し）の終点
                ExcelRightEndCol = 16;
                //シート選択
                exlParamExcelFile.SheetsSelect(intSheetCount);
                //コピーワークシートの選択
                intReNameIndex = 5;
            }
            else
            {
                //ExcelSheetの横軸の終点を決定
                this.ExcelColumnChange();
                // Reset after ExcelColumnChange; only ProcessSelect 3 widens it below.
                ExcelRightEndCol = 16;
                //シート挿入

                if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
                {
                    //３回予選で順位をつける場合は、決勝とは別のシートに作成する
                    intSheetCount = exlParamExcelFile.SheetCopy(4);
                }
                else if (ProcessSelect == 2)
                {
                    intSheetCount = exlParamExcelFile.SheetCopy(2);
                }
                else if (ProcessSelect == 3)
                {
                    intSheetCount = exlParamExcelFile.SheetCopy(3);
                    ExcelRightEndCol = ExcelRightEndCol + 2; //列事に２づつ追加されるから
                }
                else
                {
                    intSheetCount = exlParamExcelFile.SheetCopy(4);
                }

                // Both branches put the print-area start 5 rows past the header end.
                intReNameIndex = 5;
            }

            //シート選択
            exlParamExcelFile.SheetsSelect(intSheetCount);

            //決勝の時のみ不要な行を削除
            if (ProcessSelect != 1)
            {
                if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
                {
                    //３回完走のときは、予選の行を削除する
                    exlParamExcelFile.RowsDelete(12, 412);
                }
                else if (ProcessSelect == 4)
                {
                    //トップ8なしの時は行を削除する
                    exlParamExcelFile.RowsDelete(413, 813);
                }
            }
            //見出し出力（開始位置を返す）
            int intNextOutStartPos = Output_Header3(ExcelRightEndCol, exlParamExcelFile);

            int intExcelRowIndex = intNextOutStartPos;

            //データ出力開始行インデックスを初期化
            this.mDataOutPutStartRowIndex = 13;

            //ヘッダ出力された行数が8行を超えている場合、8行を超えている行数分ﾃﾞｰﾀ出力が開始される行を後ろにずらす
            //見出し部の行数
            if (DATA_OUTPUT_HEADER_MAX_ROW_INDEX < intExcelRowIndex)
            {
                //ヘッダ出力された行数が8行を超えている、8行を超えている行数
                int intDeltaFromBase = intExcelRowIndex - DATA_OUTPUT_HEADER_MAX_ROW_INDEX;

                // Needed because OutputYosen and OutputKessyou index mStrData from
                // mDataOutPutStartRowIndex, which must equal the first data row.
                for (int intIndex = 0; intIndex < intDeltaFromBase; intIndex++)
                {
                    exlParamExcelFile.RowInsert(mDataOutPutStartRowIndex - 1);
                }
                mDataOutPutStartRowIndex = mDataOutPutStartRowIndex + intDeltaFromBase;
            }

            //組ごとのデータ出力
            OutputROUNDKUMI(ref intParamShoriKensuu, dtvParamKyougishaInf, exlParamExcelFile, ref intExcelRowIndex, dtvParamShigiInf);

            // シート名
            switch (this.PrintingFormFLG)
            {
                // Calendar names the sheet from m_KumiMeiForSheetMei alone, since each of its
                // workbooks holds one round. Competition adds an R and the round number in front,
                // so round 2 with group name G gives R2_G. Other forms keep the copied sheet's
                // name.
                case BaseInfo.PrintingForm.Calendar:
                    exlParamExcelFile.SetSheetMei(@"{0}",
                        this.m_KumiMeiForSheetMei);
                    break;

                case BaseInfo.PrintingForm.Competition:
                    exlParamExcelFile.SetSheetMei(@"R{0}_{1}",
                        intRoundNo.ToString(),
                        this.m_KumiMeiForSheetMei);
                    break;
            }

            // --- フッターの設定 ---
            string bikoCommnet = string.Empty;
            // Only the yellow-card code produces legend text, and only if some competitor written
            // so far by this instance carried it. m_HanreiCommnetList is not cleared between
            // groups.
            foreach (string bikoCommentShubetsu in this.m_BikoCommentSortList)
            {
                if (bikoCommentShubetsu.Equals(CS_YELLOW_CARD_COMMENT_DISP) && this.m_HanreiCommnetList.Contains(bikoCommentShubetsu))
                {
                    if (string.IsNullOrEmpty(bikoCommnet))
                    {
                        // In Excel footer text, &07 makes the following text print at 7-point
                        // size. Later entries are joined with a full-width space.
                        bikoCommnet = "&07凡例　(YC)：警告累積1回";
                    }
                    else
                    {
                        bikoCommnet += "　" + "(YC)：警告累積1回";
                    }
                }
            }

            // フッターの設定
            if (!string.IsNullOrEmpty(bikoCommnet))
            {
                // No footer is set when no legend text was built.
                exlParamExcelFile.PageLeftFooder(bikoCommnet);
            }

            intNextOutStartPos += intReNameIndex;
            // Turns the one-past-the-end cursor into the last used row, as in
            // ExecuteKUMI_forAllOutput.
            intExcelRowIndex--;

            //保存する印刷範囲(ﾌﾞﾚｰｸﾗｲﾝ)
            exlParamExcelFile.SetPrintArea(
                1, intNextOutStartPos - 1, intNextOutStartPos,
                1, intExcelRowIndex, ExcelRightEndCol);

            // ページブレイクラインの設定
            exlParamExcelFile.SetPageBreakLine(this.SyumokuKbn, this.ValueSubNo, intNextOutStartPos, intExcelRowIndex);

            //最終行が0の場合は、初期行を残し、他の行を削除
            if (intExcelRowIndex == 0)
            {
                exlParamExcelFile.RowsDelete(mDataOutPutStartRowIndex, 420);
                return;
            }

            //最終行以降の不要な行を削除
            exlParamExcelFile.RowsDelete(intExcelRowIndex + 1, 420);
        }

        /// <summary>
        /// データ出力（組別）
        /// </summary>
        /// <param name="intParamShoriKensuu">競技者情報処理インデックス</param>
        /// <param name="dtvParamKyougishaInf">競技者情報</param>
        /// <param name="exlParamExcelFile">ExcelFile</param>
        /// <param name="intParamExcelRowIndex">行</param>
        /// <param name="dtvParamShigiInf">試技情報</param>
        private String OutputROUNDKUMI(ref int intParamShoriKensuu, DataView dtvParamKyougishaInf,
                                        ExcelExClass exlParamExcelFile, ref int intParamExcelRowIndex, DataView dtvParamShigiInf)
        {
            // Reads round and group from the block's first row. The loop below stops at the first
            // row whose round or group differs, so each block must be contiguous in the view; a
            // block split in two produces two sheets.
            DataRow drKyougishaInfRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            int intRoundNo = MyParse.TO_Int(drKyougishaInfRow["ROUNDNO"]);
            int intRoundNo2;
            string strRoundMei = MyParse.TO_Char(drKyougishaInfRow["ROUNDMEI"]);
            int KUMINO = MyParse.TO_Int(drKyougishaInfRow["KUMINO"]);

            int kumiNo2;

            // DefFormat is used unchanged for the spacer row set with 6. TukaFormat is
            // left-aligned, bold and size 12 for the round title row.
            UtilityEfml.Common.Xls.ExcelWriteFormat DefFormat = new UtilityEfml.Common.Xls.ExcelWriteFormat();

            UtilityEfml.Common.Xls.ExcelWriteFormat TukaFormat = new UtilityEfml.Common.Xls.ExcelWriteFormat();

            //ラウンド見出し、通過記録出力
            TukaFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            TukaFormat.SetFontSize = 12;
            TukaFormat.SetFontBold = true;

            //指定された条件を特定

            if (ProcessSelect == 1)
            {
                // For rounds that are not last, the rows written are a title row from OutputTuka,
                // a spacer row, the OutputKumi2 row and the column header row. The cursor then
                // sits on the first data row, five rows past where it started.
                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                OutputTuka(drKyougishaInfRow, intParamExcelRowIndex, 1, exlParamExcelFile);
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, TukaFormat);

                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 6, DefFormat);

                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                OutputKumi2(intRoundNo, KUMINO, intParamExcelRowIndex, 1, exlParamExcelFile);

                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                OutputYosenHeader(intRoundNo, intParamExcelRowIndex, exlParamExcelFile);
                intParamExcelRowIndex = intParamExcelRowIndex + 1;
            }
            else
            {
                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                //最終の競技者情報
                int WkIndex = dtvParamKyougishaInf.Count - 1;
                // For final rounds, drKyougishaInfRow now refers to the view's last row, so the
                // LANE test after this branch reads that row. The round name written below still
                // comes from the block's first row.
                drKyougishaInfRow = dtvParamKyougishaInf[WkIndex].Row;
                kumiNo2 = MyParse.TO_Int(drKyougishaInfRow["KUMINO"]);

                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, TukaFormat);
                // Final rounds show only ROUNDMEI, without the record that OutputTuka formats.
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, strRoundMei, TukaFormat);

                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 6, DefFormat);

                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                OutputKumi2(intRoundNo, KUMINO, intParamExcelRowIndex, 1, exlParamExcelFile);

                intParamExcelRowIndex = intParamExcelRowIndex + 1;

                OutputKessyouHeader(intRoundNo, intParamExcelRowIndex, exlParamExcelFile);
                intParamExcelRowIndex = intParamExcelRowIndex + 1;
            }


            //ﾚｰﾝ情報がなかった場合→見出しのみ出力しデータは出力しないで次ﾗｳﾝﾄﾞ,組へ
            if (MyParse.TO_Int(drKyougishaInfRow["LANE"]) == int.MinValue)
            {
                OutputMikumiwake(intParamExcelRowIndex, exlParamExcelFile);
                intParamExcelRowIndex = intParamExcelRowIndex + 24;
                intParamShoriKensuu = intParamShoriKensuu + 1;
            }
            else
            {
                // New arrays are created for each block: 400 rows by 5 columns, mapped to columns
                // A to E starting at mDataOutPutStartRowIndex. Each competitor takes two array
                // rows, so at most 200 competitors fit.
                mStrData = new string[DATA_ROW_MAX_INDEX, DATA_COLUMN_MAX_INDEX];
                mObjData = new object[DATA_ROW_MAX_INDEX, DATA_COLUMN_MAX_INDEX];
                //編集
                while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    drKyougishaInfRow = dtvParamKyougishaInf[intParamShoriKensuu].Row;

                    intRoundNo2 = MyParse.TO_Int(drKyougishaInfRow["ROUNDNO"]);
                    kumiNo2 = MyParse.TO_Int(drKyougishaInfRow["KUMINO"]);

                    //ラウンド、組が異なったら終了
                    if (intRoundNo != intRoundNo2 || KUMINO != kumiNo2)
                    {
                        break;
                    }

                    //予選取得
                    if (ProcessSelect == 1)
                    {
                        OutputYosen(drKyougishaInfRow, intParamExcelRowIndex, exlParamExcelFile, dtvParamShigiInf);
                    }
                    else
                    {
                        OutputKessyou(drKyougishaInfRow, intParamExcelRowIndex, exlParamExcelFile, dtvParamShigiInf);
                    }

                    //競技者情報処理インデックス
                    intParamShoriKensuu = intParamShoriKensuu + 1;

                    //既存のEXCEL処理の２倍の位置から
                    intParamExcelRowIndex = intParamExcelRowIndex + 2;
                }
                // AllWrite takes object[,], so the strings are copied cell by cell; cells that
                // were never set stay null.
                for (int intIndex = 0; intIndex < DATA_ROW_MAX_INDEX; intIndex++)
                {
                    for (int intDataIndex = 0; intDataIndex < DATA_COLUMN_MAX_INDEX; intDataIndex++)
                    {
                        mObjData[intIndex, intDataIndex] = mStrData[intIndex, intDataIndex];
                    }
                }
                String aStr = "A" + mDataOutPutStartRowIndex.ToString();
                // Writes the whole block once, anchored at column A of the data start row.
                // Example: with a start row of 13, array row 0 lands on sheet row 13 and array row
                // 1 on row 14.
                exlParamExcelFile.AllWrite(aStr, DATA_ROW_MAX_INDEX, DATA_COLUMN_MAX_INDEX, mObjData);
            }

            // Callers ignore the return value, which is always empty.
            return string.Empty;
        }

        /// <summary>
        /// 組別出場選手一覧見出し部を出力します。
        /// </summary>
        /// <param name="dtrParamKyougishaInfRow">競技者情報の行データ</param>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="intParamColumnIndex">列インデックス</param>
        /// <param name="exlParamExcelFile">Excelファイル</param>
        protected void OutputTuka(DataRow dtrParamKyougishaInfRow, int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat Format = new ExcelWriteFormat();
            Format.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft; 	//左
            Format.SetFontSize = 12;
            Format.SetFontBold = true;

            //通過記録
            string strWkThroughMei = MyParse.TO_Char(dtrParamKyougishaInfRow["ROUNDMEI"]);
            // TUKAKIROKU is formatted by RecordingUnits.ConvertDisplay using the SyumokuKbn and
            // KirokuKbn that SQLJump filled, then RoundTitle combines it with ROUNDMEI. The
            // last-round flag is checked on ValueRoundNO, not on the row's ROUNDNO.
            decimal dcmWkTukaKiroku = MyParse.TO_Decimal(dtrParamKyougishaInfRow["TUKAKIROKU"]);

            //通過記録をExcelに出力
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex,
                RoundTitle(strWkThroughMei, 0, 0, 0,
                MyParse.TO_Char((object)RecordingUnits.ConvertDisplay(SyumokuKbn, KirokuKbn, dcmWkTukaKiroku)),
                XmlCov.LastRoundCheck(ValueRoundNO))
                , Format);
        }

        /// <summary>
        /// 決勝の見出しを出力する。
        /// </summary>
        /// <param name="intParamRoundNo">ラウンドNO</param>
        /// <param name="intParamExcelRowIndex">Excel行位置</param>
        /// <param name="exlParamExcelFile">Excelファイル</param>
        private void OutputKessyouHeader(int intParamRoundNo, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat CenFormat = new ExcelWriteFormat();
            CenFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter; 	//中央

            ExcelWriteFormat IchiFormat = new ExcelWriteFormat();
            IchiFormat.TextOrikaeshi = false;

            ExcelWriteFormat LeftFormat = new ExcelWriteFormat();
            LeftFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft; 	//左寄

            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, CenFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "試順", CenFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "ﾅﾝﾊﾞｰ", CenFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "氏名", LeftFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "所属", LeftFormat);

            //昨年の記録欄の出力選択：表示あり
            int intChoice = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);

            // Column 5 gets a label only when PrintShikakuKiroku parses to 1. The label depends on
            // whether the round is XmlCov.RoundCodeByFirstYosen, matching what OutputKIROKU writes
            // into that column.
            if (intChoice == 1)
            {
                if (intParamRoundNo == XmlCov.RoundCodeByFirstYosen)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "資格\n記録", CenFormat);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "前記録", CenFormat);
                }
            }

            // Without the 3-attempt setting, attempts 1 to 3 sit in columns 6, 7 and 8. With it,
            // they occupy the merged pairs 6–7, 8–9 and 10–11, as in OutputYosenHeader.
            int intNaKaime = 7;
            int intIcKaime = 8;

            exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", CenFormat);
            if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
            {
                intNaKaime = 8;
                intIcKaime = 10;
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, intNaKaime, intParamExcelRowIndex, intNaKaime + 1);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, intIcKaime, intParamExcelRowIndex, intIcKaime + 1);
            }
            exlParamExcelFile.Write2(intParamExcelRowIndex, intNaKaime, "2回目", CenFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, intIcKaime, "3回目", CenFormat);

            // The 3-attempt layout puts 記録 in merged columns 12–13, 順位 in 14 and ｺﾒﾝﾄ in 16, with
            // a border from column 1 to 16; these are the same columns as the non-final header.
            if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
            {
                int colKiroku = 12;
                int colJyuni = 14;
                int colComment = 16;

                exlParamExcelFile.Write2(intParamExcelRowIndex, colKiroku, "記録", CenFormat);
                exlParamExcelFile.Write2(intParamExcelRowIndex, colJyuni, "順位", CenFormat);
                exlParamExcelFile.Write2(intParamExcelRowIndex, colComment, "ｺﾒﾝﾄ", CenFormat);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, colKiroku, intParamExcelRowIndex, colKiroku + 1);

                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, colComment, ExcelBaseClass.MyLinePosition.FreamAndVertical);
            }
            else
            {
                // The offsets shift later columns left. Best3Kaime (0, 2): 3-best pair at 9–10,
                // attempts 4–5 at 11–12, the 5-best pair dropped, attempt 6 at 13, 記録 14, 順位 15,
                // ｺﾒﾝﾄ 16. Best5Kaime (0, 0): every column from 9 to 18 is used. Nashi (2, 4):
                // both pairs dropped, attempts 4–6 at 9–11, 記録 12, 順位 13, ｺﾒﾝﾄ 14.
                if (Best3Col != 2)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 9, "3回\nﾍﾞｽﾄ", CenFormat);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "ﾄｯﾌﾟ8\n試順", CenFormat);
                }
                exlParamExcelFile.Write2(intParamExcelRowIndex, 11 - Best3Col, "4回目", CenFormat);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 12 - Best3Col, "5回目", CenFormat);
                if (Best5Col != 2 && Best5Col != 4)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 13 - Best3Col, "5回\nﾍﾞｽﾄ", CenFormat);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 14 - Best3Col, "ﾄｯﾌﾟ8\n試順", CenFormat);
                }
                exlParamExcelFile.Write2(intParamExcelRowIndex, 15 - Best5Col, "6回目", CenFormat);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 16 - Best5Col, "記録", CenFormat);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 17 - Best5Col, "順位", CenFormat);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 18 - Best5Col, "ｺﾒﾝﾄ", CenFormat);

                // The border ends at the ｺﾒﾝﾄ column of the chosen layout: 16, 18 or 14.
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 18 - Best5Col, ExcelBaseClass.MyLinePosition.FreamAndVertical);
            }
        }

        /// <summary>
        /// 予選の見出しを出力する。
        /// </summary>
        /// <param name="intParamRoundNo">ラウンドNO</param>
        /// <param name="intParamExcelRowIndex">Excel行位置</param>
        /// <param name="exlParamExcelFile">Excelファイル</param>
        private void OutputYosenHeader(int intParamRoundNo, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat CenFormat = new ExcelWriteFormat();
            CenFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter; 	//中央

            UtilityEfml.Common.Xls.ExcelWriteFormat IchiFormat = new UtilityEfml.Common.Xls.ExcelWriteFormat();
            IchiFormat.TextOrikaeshi = false;
            IchiFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft; 	//左

            UtilityEfml.Common.Xls.ExcelWriteFormat LeftFormat = new UtilityEfml.Common.Xls.ExcelWriteFormat();
            LeftFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft; 	//左

            //見出し2
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, CenFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "試順", CenFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "ﾅﾝﾊﾞｰ", CenFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "氏名", LeftFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "所属", LeftFormat);

            //昨年の記録欄の出力選択：表示あり
            int intChoice = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);

            if (intChoice == 1)
            {
                if (intParamRoundNo == XmlCov.RoundCodeByFirstYosen)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "資格\r\n記録", CenFormat);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "前記録", CenFormat);
                }
            }

            exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", CenFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 8, "2回目", CenFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "3回目", CenFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "記録", CenFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 14, "順位", CenFormat);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 16, "ｺﾒﾝﾄ", CenFormat);
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 16, ExcelBaseClass.MyLinePosition.FreamAndVertical);

            //記録欄をマージさせる
            for (int intIndex = 6; intIndex < 14; intIndex = intIndex + 2)
            {
                // Merges columns 6–7, 8–9, 10–11 and 12–13, so each attempt and the 記録 heading
                // span two columns. The loop stops before 14, so 順位 stays a single column.
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, intIndex, intParamExcelRowIndex, intIndex + 1);
            }
        }

        /// <summary>
        /// 未組分け時のデータを出力する。
        /// </summary>
        /// <param name="intParamExcelRowIndex">Excel行位置</param>
        /// <param name="exlParamExcelFile">Excelファイル</param>
        private void OutputMikumiwake(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat Format = new ExcelWriteFormat();
            Format.SetFontSize = 8;

            ExcelWriteFormat KirokuFormat = new ExcelWriteFormat();
            KirokuFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter; 	//中央
            KirokuFormat.SetFontSize = 8;

            if (ProcessSelect == 1)
            {
                this.Best3Col = 4;
            }

            if (ProcessSelect == 1)
            {
                this.Best5Col = 6;
            }

            // Writes twelve placeholders: the numbers 1 to 12 go into column 1 of the lower row of
            // each pair, with "m" in column 5 when PrintShikakuKiroku is 1. Example: a start row
            // of 13 writes to rows 14, 16 and so on up to 36. These writes go straight to the
            // sheet, not through mStrData.
            for (int intIndex = 1; intIndex < 13; intIndex = intIndex + 1)
            {
                if ((ProcessSelect != 1 && PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0) || ProcessSelect == 1)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, intIndex.ToString(), Format);

                    if (MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku) == 1)
                    {
                        //前年度の記録欄用のデータは空文字+単位初期化
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, "m", KirokuFormat);
                    }
                }
                else
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, intIndex.ToString(), Format);

                    if (MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku) == 1)
                    {
                        //前年度の記録欄用のデータは空文字+単位初期化
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, "m", KirokuFormat);
                    }
                }

                intParamExcelRowIndex = intParamExcelRowIndex + 2;
            }
        }

        /// <summary>
        /// 予選の出力を行う。
        /// </summary>
        /// <param name="dtrParamKyougishaInfRow">競技者情報の行データ</param>
        /// <param name="intParamExcelRowIndex">行インデックス</param>
        /// <param name="exlParamExcelFile">Excelファイル</param>
        /// <param name="dtvParamShigiInf">試技情報</param>
        private void OutputYosen(DataRow dtrParamKyougishaInfRow, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            // Gives the competitor's array row relative to the data start. Example: a cursor of 15
            // with a start of 13 gives 2, so this competitor uses array rows 2 (sheet row 15) and
            // 3 (sheet row 16).
            int basedOnCurRow = intParamExcelRowIndex - this.mDataOutPutStartRowIndex;

            //配列に格納データをセットしていく
            //レーン出力
            mStrData[basedOnCurRow + 1, 0]
                                             = MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInfRow["LANE"]));
            //ナンバー出力
            mStrData[basedOnCurRow + 1, 1]
                                             = Write_KyogisyaNumber(
                        MyParse.TO_Char(dtrParamKyougishaInfRow["NUMBER1"]),
                        MyParse.TO_Int(dtrParamKyougishaInfRow["NUMBER2"]));

            //競技者名ふりがな（出力する場合）
            if (PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1"))
            {
                //競技者名ふりがな出力
                mStrData[basedOnCurRow, 2]
                                            = MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAKANA"]);
            }

            // 競技者名
            string maybeAppendedBikoCommnet = IniCov.Write_Shimei(
                                       MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAMEI"]),
                                       MyParse.TO_Char(dtrParamKyougishaInfRow["GAKUNEN"]),
                                       MyParse.TO_Char(dtrParamKyougishaInfRow["SEINEN"]));


            // ５行目に表示する備考データのセット
            string bikoStarting = this.GetBikoStrting(
                                    ValueKYOGINO,
                                    MyParse.TO_Int(dtrParamKyougishaInfRow["SUBNO"]),
                                    MyParse.TO_Int(dtrParamKyougishaInfRow["ROUNDNO"]),
                                    string.Empty, // 通過回数（使わないので空をセット）
                                    MyParse.TO_Char(dtrParamKyougishaInfRow["EXTEND8"])); // 特記事項４

            if (!string.IsNullOrEmpty(bikoStarting))
            {
                string[] bikoCommentSyubetsuArr = bikoStarting.Split(',');
                foreach (string bikoCommentShubetsu in bikoCommentSyubetsuArr)
                {
                    // 凡例を表示するか判定する
                    if (!this.m_HanreiCommnetList.Contains(bikoCommentShubetsu))
                    {
                        this.m_HanreiCommnetList.Add(bikoCommentShubetsu);
                    }
                }

                maybeAppendedBikoCommnet = maybeAppendedBikoCommnet + "　" + bikoStarting;
            }

            // Set after the remark check, so the name cell holds the appended text whenever there
            // is any.
            this.mStrData[basedOnCurRow + 1, 2] = maybeAppendedBikoCommnet;

            //--- 所属による出力分岐 ---

            //所属
            if (IniCov.Visible_Syozokuchi)
            {
                // KOJINSYOZOKUTIMEI goes to the upper row and SYOZOKUMEI to the lower row of the
                // 所属 column, each only when its IniCov visibility flag is set.
                mStrData[basedOnCurRow, 3]
                                            = MyParse.TO_Char(dtrParamKyougishaInfRow["KOJINSYOZOKUTIMEI"]);
            }

            if (IniCov.Visible_Syozoku)
            {
                mStrData[basedOnCurRow + 1, 3]
                                            = MyParse.TO_Char(dtrParamKyougishaInfRow["SYOZOKUMEI"]);
            }


            //昨年の記録欄の出力選択：表示あり	
            int intChoice = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);
            // Column E gets OutputKIROKU's text only when PrintShikakuKiroku is 1, matching the
            // header that labels column 5.
            if (intChoice == 1)
            {
                //昨年の記録（決勝の時は今年）

                int intRoundNo = MyParse.TO_Int(
                    dtrParamKyougishaInfRow["ROUNDNO"]);
                mStrData[basedOnCurRow + 1, 4]
                                            = OutputKIROKU(
                                                dtrParamKyougishaInfRow,
                                                intRoundNo);

            }

            // OPENFLG must hold a value convertible to int; Convert.ToInt32 throws on DBNull,
            // unlike the MyParse calls above.
            int intOpen = System.Convert.ToInt32(dtrParamKyougishaInfRow["OPENFLG"]);
            if (intOpen == 1)
            {
                ExcelWriteFormat KirokuFormat = new ExcelWriteFormat();
                KirokuFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter; 	//中央
                KirokuFormat.SetFontSize = 8;
                // OP goes straight to column 14, the 順位 column of the non-final header. AllWrite
                // covers only columns A to E, so it does not overwrite this cell later.
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 14, "OP", KirokuFormat);
            }
        }

        /// <summary>
        /// 決勝の出力を行う。
        /// </summary>
        /// <param name="dtrParamKyougishaInfRow">競技者情報の行データ</param>
        /// <param name="intParamExcelRowIndex">行インデックス</param>
        /// <param name="exlParamExcelFile">Excelファイル</param>
        /// <param name="dtvParamShigiInf">試技情報</param>
        private void OutputKessyou(DataRow dtrParamKyougishaInfRow, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            int basedOnCurRow = intParamExcelRowIndex - this.mDataOutPutStartRowIndex;

            //配列に格納データをセットしていく
            //レーン出力
            mStrData[basedOnCurRow + 1, 0]
                                             = MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInfRow["LANE"]));
            //ナンバー出力
            mStrData[basedOnCurRow + 1, 1]
                                             = Write_KyogisyaNumber(
                        MyParse.TO_Char(dtrParamKyougishaInfRow["NUMBER1"]),
                        MyParse.TO_Int(dtrParamKyougishaInfRow["NUMBER2"]));

            //競技者名ふりがな（出力する場合）
            if (PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1"))
            {
                //競技者名ふりがな出力
                mStrData[basedOnCurRow, 2]
                                            = MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAKANA"]);
            }

            // 競技者名
            string maybeAppendedBikoCommnet = IniCov.Write_Shimei(
                                       MyParse.TO_Char(dtrParamKyougishaInfRow["KYOGISYAMEI"]),
                                       MyParse.TO_Char(dtrParamKyougishaInfRow["GAKUNEN"]),
                                       MyParse.TO_Char(dtrParamKyougishaInfRow["SEINEN"]));

            // ５行目に表示する備考データのセット
            string bikoStarting = this.GetBikoStrting(
                                    ValueKYOGINO,
                                    MyParse.TO_Int(dtrParamKyougishaInfRow["SUBNO"]),
                                    MyParse.TO_Int(dtrParamKyougishaInfRow["ROUNDNO"]),
                                    string.Empty, // 通過回数（使わないので空をセット）
                                    MyParse.TO_Char(dtrParamKyougishaInfRow["EXTEND8"])); // 特記事項４

            if (!string.IsNullOrEmpty(bikoStarting))
            {
                string[] bikoCommentSyubetsuArr = bikoStarting.Split(',');
                foreach (string bikoCommentShubetsu in bikoCommentSyubetsuArr)
                {
                    // 凡例を表示するか判定する
                    if (!this.m_HanreiCommnetList.Contains(bikoCommentShubetsu))
                    {
                        this.m_HanreiCommnetList.Add(bikoCommentShubetsu);
                    }
                }

                maybeAppendedBikoCommnet = maybeAppendedBikoCommnet + "　" + bikoStarting;
            }

            this.mStrData[basedOnCurRow + 1, 2] = maybeAppendedBikoCommnet;

            //--- 所属による出力分岐 ---

            //所属
            if (IniCov.Visible_Syozokuchi)
            {
                mStrData[basedOnCurRow, 3]
                                            = MyParse.TO_Char(dtrParamKyougishaInfRow["KOJINSYOZOKUTIMEI"]);
            }

            if (IniCov.Visible_Syozoku)
            {
                mStrData[basedOnCurRow + 1, 3]
                                            = MyParse.TO_Char(dtrParamKyougishaInfRow["SYOZOKUMEI"]);
            }


            //資格記録の出力選択：表示あり
            int intChoice = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);
            {
                if (intChoice == 1)
                {
                    //資格記録（決勝の時は前回大会の記録）

                    int intRoundNo = MyParse.TO_Int(
                        dtrParamKyougishaInfRow["ROUNDNO"]);
                    mStrData[basedOnCurRow + 1, 4]
                                                = OutputKIROKU(
                                                    dtrParamKyougishaInfRow,
                                                    intRoundNo);

                }

                int intOpen = System.Convert.ToInt32(dtrParamKyougishaInfRow["OPENFLG"]);
                if (intOpen == 1)
                {
                    ExcelWriteFormat KirokuBiyoFormat = new UtilityEfml.Common.Xls.ExcelWriteFormat {
                        SetYokoIchi = Excel.XlHAlign.xlHAlignCenter, 
                        SetFontSize = 8
                    };
                    // OP goes into the 順位 column of the layout in use: 14 with the 3-attempt
                    // setting, otherwise 15 for ProcessSelect 2, 17 for 3 and 13 for 4. These
                    // match the columns OutputKessyouHeader labels.
                    if (PrivateProFile.PrintFinalRound3JumpComp.CompareTo("1") == 0)
                    {
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 14, "OP", KirokuBiyoFormat);
                    }
                    else
                    {
                        if (ProcessSelect == 2)
                        {
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 15, "OP", KirokuBiyoFormat);
                        }
                        else if (ProcessSelect == 3)
                        {
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 17, "OP", KirokuBiyoFormat);
                        }
                        else if (ProcessSelect == 4)
                        {
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 13, "OP", KirokuBiyoFormat);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 決勝と予選、３回予選で順位つけるかの選択インデックスを取得する。
        /// </summary>
        /// <param name="intParamRoundNo_First">最初のラウンドNO</param>
        protected void OutputSelect(int intParamRoundNo_First)
        {//最終ラウンドでなければ予選を特定
            // When XmlCov.LastRoundCheck does not report the round as last, ProcessSelect becomes
            // 1. The last round takes 2, 3 or 4 from the top-eight setting.
            if (!XmlCov.LastRoundCheck(intParamRoundNo_First))
            {
                ProcessSelect = 1;
            }
            else
            {//最終ラウンドのトップ８用
                this.CyohyoTop8Select();
            }
        }

        /// <summary>
        /// トップ８の出力方法を選択する。
        /// </summary>
        protected void CyohyoTop8Select()
        {
            // "1" gives Best3Kaime and ProcessSelect 2, "0" gives Nashi and 4, and "2" gives
            // Best5Kaime and 3. Any other string leaves ValueTop8 and ProcessSelect unchanged, so
            // ProcessSelect may still hold a previous block's value or its initial 0.
            switch (PrivateProFile.PrintTop8Distance)
            {
                case "1":
                    ValueTop8 = BaseInfo.Ini_Top8.Best3Kaime;
                    ProcessSelect = 2;
                    break;

                case "0":
                    ValueTop8 = BaseInfo.Ini_Top8.Nashi;
                    ProcessSelect = 4;
                    break;

                case "2":
                    ValueTop8 = BaseInfo.Ini_Top8.Best5Kaime;
                    ProcessSelect = 3;
                    break;
            }
        }

        /// <summary>
        /// カラムの挿入をする。
        /// </summary>
        protected void ExcelColumnChange()
        {
            // Both offsets are reset first, so Best5Kaime, which has no branch, ends with 0 and 0.
            // These pairs are the column shifts that OutputKessyouHeader subtracts.
            Best3Col = 0;
            Best5Col = 0;
            {
                if (ValueTop8 == BaseInfo.Ini_Top8.Best3Kaime)
                {
                    Best3Col = 0;
                    Best5Col = 2;
                }
                else if (ValueTop8 == BaseInfo.Ini_Top8.Nashi)
                {
                    Best3Col = 2;
                    Best5Col = 4;
                }
            }
        }

        /// <summary>
        /// 過去の記録を返す
        /// 戻り値：資格記録 or 前回記録
        /// </summary>
        /// <param name="dtrKyougishaInfRow">競技者情報の行データ</param>
        /// <param name="intParamRoundNo">ラウンドNO</param>
        protected String OutputKIROKU(DataRow dtrKyougishaInfRow, int intParamRoundNo)
        {

            decimal decWkShikakuKiroku;
            String strKiroku;

            // For the first qualifying round, SANKAKYOGI_KIROKU is formatted by ConvertDisplay
            // using the event codes from SQLJump. For later rounds, the text comes from
            // GetKirokuBf on the same row.
            if (intParamRoundNo == XmlCov.RoundCodeByFirstYosen)
            {
                decWkShikakuKiroku = MyParse.TO_Decimal(
                    dtrKyougishaInfRow["SANKAKYOGI_KIROKU"]);
                strKiroku = RecordingUnits.ConvertDisplay(SyumokuKbn, KirokuKbn, decWkShikakuKiroku);
            }
            else
            {
                // 前年度の記録欄
                strKiroku = GetKirokuBf(dtrKyougishaInfRow);
            }

            return strKiroku;
        }

        /// <summary>
        /// データ取得処理
        /// カテゴリー７０３の跳躍ラウンド情報を取得する。
        /// </summary>
        protected DataView SQLJump()
        {
            DataView dtvJumpInfDataView = null; ;

            // Both branches query by ValueTAIKAINO, ValueKYOGINO and ValueSubNo, sort with
            // ResultSort by ValueSortID and then apply ValueRowFilter0. Only the query itself
            // depends on IsEnglishResult.
            if (this.IsEnglishResult())
            {
                SQL_SELb732Parameters prm = new SQL_SELb732Parameters();
                prm.TAIKAINO = ValueTAIKAINO;
                prm.KYOGINO = ValueKYOGINO;
                prm.SUBNO = ValueSubNo;
                SQL_SELb732 ds = PrintForPrinting.ExecuteSQL_SELb732(prm);
                // Fills SyumokuKbn and KirokuKbn, which the sort here and every later
                // ConvertDisplay call use, so SQLJump must run before any record is formatted.
                base.SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);
                UtilityEfml.Common.ResultSort RS = new UtilityEfml.Common.ResultSort(ValueSortID);
                dtvJumpInfDataView = RS.PrintProgramListSort(SyumokuKbn, ds.ResultSet.Tables[0]);
                // The filter is applied after sorting; EXECUTE's Count check and every index walk
                // see only the filtered rows.
                dtvJumpInfDataView.RowFilter = this.ValueRowFilter0;
            }
            else
            {
                SQL_SELa716Parameters prm = new SQL_SELa716Parameters();
                prm.TAIKAINO = ValueTAIKAINO;
                prm.KYOGINO = ValueKYOGINO;
                prm.SUBNO = ValueSubNo;
                SQL_SELa716 ds = PrintForPrinting.ExecuteSQL_SELa716(prm);
                base.SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);
                UtilityEfml.Common.ResultSort RS = new UtilityEfml.Common.ResultSort(ValueSortID);
                dtvJumpInfDataView = RS.PrintProgramListSort(SyumokuKbn, ds.ResultSet.Tables[0]);
                dtvJumpInfDataView.RowFilter = ValueRowFilter0;
            }

            return dtvJumpInfDataView;
        }

        /// <summary>
        /// 試技回数情報を取得する。
        /// </summary>
        protected DataView SQLSigi()
        {
            SQL_SELa70eParameters prm = new SQL_SELa70eParameters();
            prm.TAIKAINO = ValueTAIKAINO;
            prm.KYOGINO = ValueKYOGINO;
            prm.SUBNO = ValueSubNo;
            SQL_SELa70e ds = PrintForPrinting.ExecuteSQL_SELa70e(prm);
            // Wrapped in a plain DataView with no sort or filter.
            DataView dtvSigiInfDataView = new DataView(ds.ResultSet.Tables[0]);
            return dtvSigiInfDataView;
        }

        /// <summary>
        /// figure the best results
        /// </summary>
        /// <param name="dtrKyougishaInfRow">競技者情報の行データ</param>
        /// <param name="dcmParamKIROKU">記録処理インデックス</param>
        /// <param name="strParamKAZE">風</param>
        protected void SQLBest3(DataRow dtrKyougishaInfRow, out decimal dcmParamKIROKU, out string strParamKAZE)
        {
            // -1 marks that no valid record was found. If no attempt has a non-negative KIROKU, or
            // none is returned, the outputs stay at -1 and an empty string.
            dcmParamKIROKU = -1.0m;

            strParamKAZE = string.Empty;

            SQL_SELa717Parameters param = new SQL_SELa717Parameters();
            param.TAIKAINO = MyParse.TO_Int(dtrKyougishaInfRow["TAIKAINO"]);
            param.KYOGINO = MyParse.TO_Int(dtrKyougishaInfRow["KYOGINO"]);
            param.SUBNO = MyParse.TO_Int(dtrKyougishaInfRow["SUBNO"]);
            param.ROUNDNO = MyParse.TO_Int(dtrKyougishaInfRow["ROUNDNO"]);
            param.KUMINO = MyParse.TO_Int(dtrKyougishaInfRow["KUMINO"]);
            param.LANE = MyParse.TO_Int(dtrKyougishaInfRow["LANE"]);
            SQL_SELa717 ds = PrintForPrinting.ExecuteSQL_SELa717(param);

            foreach (SQL_SELa717Unit unit in ds)
            {
                // Keeps the largest non-negative KIROKU together with that attempt's EXTEND1; the
                // strict comparison keeps the first of equal values. Example: 6.10, -1, 6.25, 6.25
                // gives 6.25 with the EXTEND1 of the first 6.25.
                if (unit.KIROKU >= 0.0M && dcmParamKIROKU < unit.KIROKU)
                {
                    dcmParamKIROKU = unit.KIROKU;
                    strParamKAZE = unit.EXTEND1;
                }
            }
        }

        /// <summary>
        /// figure the best results
        /// </summary>
        /// <param name="dtrKyougishaInfRow">競技者情報の行データ</param>
        /// <param name="dcmParamKIROKU">記録処理インデックス</param>
        /// <param name="strParamKAZE">風</param>
        protected void SQLBest5(DataRow dtrKyougishaInfRow, out decimal dcmParamKIROKU, out string strParamKAZE)
        {
            dcmParamKIROKU = -1.0m;

            strParamKAZE = string.Empty;

            SQL_SELa718Parameters param = new SQL_SELa718Parameters();
            param.TAIKAINO = MyParse.TO_Int(dtrKyougishaInfRow["TAIKAINO"]);
            param.KYOGINO = MyParse.TO_Int(dtrKyougishaInfRow["KYOGINO"]);
            param.SUBNO = MyParse.TO_Int(dtrKyougishaInfRow["SUBNO"]);
            param.ROUNDNO = MyParse.TO_Int(dtrKyougishaInfRow["ROUNDNO"]);
            param.KUMINO = MyParse.TO_Int(dtrKyougishaInfRow["KUMINO"]);
            param.LANE = MyParse.TO_Int(dtrKyougishaInfRow["LANE"]);
            SQL_SELa718 ds = PrintForPrinting.ExecuteSQL_SELa718(param);

            foreach (SQL_SELa718Unit unit in ds)
            {
                // Uses the same selection as SQLBest3, over the rows that ExecuteSQL_SELa718
                // returns.
                if (unit.KIROKU >= 0.0M && dcmParamKIROKU < unit.KIROKU)
                {
                    dcmParamKIROKU = unit.KIROKU;
                    strParamKAZE = unit.EXTEND1;
                }
            }
        }

        #endregion
    }
}
