using System;
using System.Data;
using R = System.Windows.Forms;
using DAC = MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using RGS = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    using ResultRegistration = MiteVio.DRADEBEX.CoreGadgets.DataAccess.ResultRegistration;

    /// <summary>
    /// リザルトリスト（混成投てき）の出力
    /// </summary>
    internal class C061407EXECUTE : C061203EXECUTE
    {
        #region 変数

        /// <summary>ファイル間で受け渡す変数</summary>
        private ExcelExClass m_exlExcelFile;
        /// <summary>フィールド競技のコメント</summary>
        private string m_strComment;
        /// <summary>途中棄権のコメント</summary>
        private string m_strComment2;
        /// <summary>失格のコメント</summary>
        private string m_strComment3;
        /// <summary>小学生複数合同競技対象競技判定</summary>
        private bool m_blnIsShougakuseiCombineKyougi;
        /// <summary>小学選抜決勝複数競技選手参考記録設定判定</summary>
        private bool m_blnFSSankouKiroku;

        /// <summary>種目マスタの備考の値を格納しておく変数</summary>
        private string m_strShumokuMaster_Bikou = string.Empty;

        /// <summary>種目マスタの備考の入力値を逆スプリット化前に格納しておく変数</summary>
        private string m_strShumokuMaster_Bikou_Kagenchi = string.Empty;

        /// <summary>種目マスタの備考の入力値を逆スプリット化前に格納しておく変数</summary>
        private string m_strShumokuMaster_Bikou_Sankaten = string.Empty;
        #endregion

        #region コンストラクタ
        #endregion

        #region メソッド

        /*===================================================================================*/
        internal C061407EXECUTE()
        {
            // KonseiFLG is a base-class flag set here at construction, so it already holds true
            // when EXECUTE and the shared base routines run.
            this.KonseiFLG = true;
        }
        /// <summary>
        /// Entry point: loads the three configured comment texts that OutputKonsei later searches
        /// for when deciding to print zero points, fetches the competitor view (SQLJump) and the
        /// attempt view (SQLSigi), and hands both to the routine chosen by PrintingFormFLG.
        /// RecordingUnits is created here because OutputKonsei formats records with it, and it is
        /// set back to null on both normal exits; an exception from an output routine passes
        /// straight through and leaves it set.
        /// </summary>
        internal void EXECUTE()
        {
            // RecordingUnitsをインスタンス化
            RecordingUnits = new RecordingUnits();

            // フィールド競技のコメント
            this.m_strComment = PrimaryGears.MissionSettings["Field"]["Comment"].Value;
            // 途中棄権のコメント
            this.m_strComment2 = PrimaryGears.MissionSettings["DontFinish"]["Comment"].Value;
            // 失格のコメント
            this.m_strComment3 = PrimaryGears.MissionSettings["Disqualification"]["Comment"].Value;

            #region 帳票①
            //共通用
            // ジャンプデータの取得
            DataView dtvJumpData = this.SQLJump();

            // 試技データを取得
            DataView dtvShigiData = this.SQLSigi();

            // With no competitor rows no workbook is opened or written. An empty attempt view does
            // not stop output; it only leaves every attempt cell blank.
            if (dtvJumpData.Count <= 0)
            {
                RecordingUnits = null;
                return;

            }

            // Row cursor used only by the per-round branch; ExecuteRound advances it by reference
            // past each round it prints.
            int intExcelRowIndex = 0;

            // 出力形態により制御を分ける。
            switch (PrintingFormFLG)
            {

                // Adds this event's sheets into the all-program workbook.
                case BaseInfo.PrintingForm.AllProgramResult:
                    ExecuteAllProgramResult(dtvJumpData, dtvShigiData);
                    break;

                // Writes every round and group into a single workbook.
                case BaseInfo.PrintingForm.Competition:
                    ExecuteAll(dtvJumpData, dtvShigiData);
                    break;

                case BaseInfo.PrintingForm.Calendar:
                    // One workbook per round. The loop ends because each ExecuteRound call
                    // consumes at least the row it starts on: that row always matches its own
                    // round, so ExecuteKUMI runs and OutputROUNDKUMI moves the cursor forward by
                    // one or more rows. A PrintingFormFLG matching none of the three cases writes
                    // nothing.
                    while (intExcelRowIndex < dtvJumpData.Count)
                    {
                        this.ExecuteRound(dtvJumpData, ref intExcelRowIndex, dtvShigiData);
                    }
                    break;

            }

            // Each branch already drops the workbook reference after EndJob; this also covers the
            // case where no branch ran.
            this.m_exlExcelFile = null;

            #endregion
            RecordingUnits = null;
        }

        /*===================================================================================*/

        #region 全競技結果出力
        /// <summary>
        /// 	[ 処理概要 ]
        /// 	[ 備　　考 ]
        /// </summary>
        private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf, DataView dtvParamShigiInf)
        {
            // Opens the workbook at AllProgramResultSavePath joined with AllProgramResultFileName,
            // passing that same path in both positions where the other routines pass a template
            // path and an output path. ValueAllResultListSeetIndex is set before any sheet work.
            try
            {
                this.ValueAllResultListSeetIndex = BaseInfo.AllResultListSeetIndex.C061407;

                string strExcelFileName = System.IO.Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);


                m_exlExcelFile = new ExcelExClass(ValueOutputFlg, strExcelFileName, strExcelFileName);
                this.m_exlExcelFile.Open();

                int intShoriKensuu = 0;

                // Each ExecuteKUMI_forAllOutput call prints one round/group onto a copy of sheet
                // 28 and moves intShoriKensuu to the first row of the next group.
                while (intShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    this.ExecuteKUMI_forAllOutput(dtvParamKyougishaInf, ref intShoriKensuu, m_exlExcelFile, dtvParamShigiInf);
                }

                if (base.ValueAllProgramResultOutputLast)
                {
                    // When ValueAllProgramResultOutputLast is set, sheets 35 down to 1 are
                    // removed. Deleting from the highest index downward keeps each lower index
                    // still to be deleted pointing at the same sheet; an ascending loop would skip
                    // sheets as later ones shift down.
                    for (int i = 35; i > 0; i--)
                    {
                        this.m_exlExcelFile.DeleteSheet(i);
                    }
                }

                // Print settings go on all sheets before EndJob finishes the job with the report
                // ID, and only then is the reference dropped.
                this.m_exlExcelFile.AllSheetPrintOn();
                this.m_exlExcelFile.EndJob(ValueCyohyoID);

                m_exlExcelFile = null;
            }
            catch (Exception e)
            {
                // On failure the workbook is disposed if one was created, the field is cleared,
                // and the exception is rethrown to EXECUTE's caller.
                if (m_exlExcelFile != null)
                {
                    m_exlExcelFile.Dispose();
                }

                m_exlExcelFile = null;
                throw e;
            }
        }
        #endregion

        #region 一括変換
        /// <summary>
        /// 	[ 処理概要 ]
        ///  	[ 備　　考 ]
        /// </summary>
        private void ExecuteAll(DataView dtvParamKyougishaInf, DataView dtvParamShigiInf)
        {
            try
            {
                string strExcelFileName = string.Empty;
                // An output name is built only for visible Excel output with a non-empty save
                // path. It is the name from GetFileNameForKyougiPrint, adjusted by SheetMeiCheck,
                // plus "_リザルトリスト.xls". HTML output uses ValueHtmlOutputPath, and any other mode or
                // an empty save path passes an empty string as the output path.
                if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)
                {
                    if (!string.IsNullOrEmpty(this.ValueExcelOutputSavePath))
                    {
                        int intSyozokuCount;
                        int intKyoginoCount;
                        string s = SQL_Kyogimei(out intSyozokuCount, out intKyoginoCount);

                        s = GetFileNameForKyougiPrint();


                        SheetMeiCheck(ref s);
                        s = s + "_リザルトリスト.xls";

                        strExcelFileName = System.IO.Path.Combine(this.ValueExcelOutputSavePath, s);
                    }
                }
                else if (ValueOutputFlg == BaseInfo.prFlgItem.Html)
                {
                    strExcelFileName = ValueHtmlOutputPath;
                }

                // The workbook is opened from the path GetTempletePath returns; its sheet 1 is the
                // source that ExecuteKUMI copies for every group.
                m_exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\Printing\061407リザルトリスト（混成投てき）.xls"), strExcelFileName);
                m_exlExcelFile.Open();

                int intShoriKensuu = 0;

                while (intShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    this.ExecuteKUMI(dtvParamKyougishaInf, ref intShoriKensuu, m_exlExcelFile, dtvParamShigiInf);
                }

                // Sheet 1 is deleted only after every group has been copied from it, leaving just
                // the filled copies.
                m_exlExcelFile.DeleteSheet(1);
                m_exlExcelFile.AllSheetPrintOn();
                m_exlExcelFile.EndJob(ValueCyohyoID);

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
        #endregion

        #region ラウンド毎変換
        /// <summary>
        /// 	[ 処理概要 ]
        /// 	[ 備　　考 ]
        /// </summary>
        private void ExecuteRound(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, DataView dtvParamShigiInf)
        {
            try
            {
                // Each round gets a new workbook written to the path from GetOutPath.
                m_exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\Printing\061407リザルトリスト（混成投てき）.xls"), GetOutPath(@"\Printing\061407リザルトリスト（混成投てき）.xls"));
                m_exlExcelFile.Open();
                // The round of the first unprinted row fixes which round this workbook holds.
                int intRoundNo = MyParse.TO_Int(dtvParamKyougishaInf[intParamShoriKensuu].Row["ROUNDNO"]);

                // Groups are printed until a row of another round appears, and the cursor is left
                // on that row for EXECUTE's next call. For rows with rounds 1, 1, 2 the first call
                // prints rows 0 and 1 and returns with the cursor at 2.
                while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    int intRound = MyParse.TO_Int(dtvParamKyougishaInf[intParamShoriKensuu].Row["ROUNDNO"]);
                    if (intRound != intRoundNo)
                    {
                        break;
                    }
                    ExecuteKUMI(dtvParamKyougishaInf, ref intParamShoriKensuu, m_exlExcelFile, dtvParamShigiInf);
                }

                // As in ExecuteAll, the source sheet is removed only after this round's groups
                // were copied from it.
                m_exlExcelFile.DeleteSheet(1);
                m_exlExcelFile.AllSheetPrintOn();
                m_exlExcelFile.EndJob(ValueCyohyoID);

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
        #endregion

        #region 組順毎変換
        #region 全競技出力用
        /// <summary>
        /// 	[ 処理概要 ]
        /// 	[ 備　　考 ]
        /// </summary>
        private void ExecuteKUMI_forAllOutput(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {

            DataRow drKyougisyaInf = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            MyParse.TO_Int(drKyougisyaInf["ROUNDNO"]); MyParse.TO_Char(drKyougisyaInf["ROUNDMEI"]);
            // The group number is read for the sheet name before OutputROUNDKUMI moves the cursor
            // past this group.
            int intKuminoInt = MyParse.TO_Int(drKyougisyaInf["KUMINO"]);

            // Sheet 28 is copied for this group, and the copy is made the active sheet for every
            // write below.
            int i = exlParamExcelFile.SheetCopy(28);
            exlParamExcelFile.SheetsSelect(i);

            // Sixteen is the column span used by the heading row, the borders and the merges in
            // the routines below.
            this.ExcelRightEndCol = 16;

            // Output_Header3 returns the last header row. The row after it is a heading row set to
            // height 15, and the one after that a spacer set to height 6.
            int intExcelMaxRow = this.Output_Header3(this.ExcelRightEndCol, exlParamExcelFile);
            int intExcelRowIndex = intExcelMaxRow;

            intExcelRowIndex++;
            // 見出し行
            ExcelWriteFormat pHanyou2 = new ExcelWriteFormat();
            exlParamExcelFile.SetRowHeight(intExcelRowIndex, 1, 15, pHanyou2);

            intExcelRowIndex++;

            // スペース
            exlParamExcelFile.SetRowHeight(intExcelRowIndex, 1, 6, pHanyou2);

            // 一行目出力
            this.OutputROUNDKUMI(ref intParamShoriKensuu, dtvParamKyougishaInf, exlParamExcelFile, ref intExcelRowIndex, dtvParamShigiInf);

            int intSyozokuCount, intKyogiCount;
            // The sheet name is built as KYOGINO_SubNo_group_eventname, with the event name taken
            // from SQL_Kyogimei.
            string sKyogimei = SQL_Kyogimei(out intSyozokuCount, out intKyogiCount);

            string aa = intKuminoInt.ToString();

            exlParamExcelFile.SetSheetMei(ValueKYOGINO.ToString() + "_" + this.ValueSubNo.ToString() + "_" + aa + "_" + sKyogimei, new string[] { });

            // FooterText is compared with the bare legend label "凡例 ". If nothing else was
            // collected for this sheet, the left footer is left empty; otherwise the text gets the
            // "&07" prefix, the Excel footer code for a 7-point font.
            string sFoderText = CommentCov.FooterText();

            if (sFoderText.CompareTo("凡例 ") != 0)
            {
                exlParamExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
            }
            else
            {
                exlParamExcelFile.PageLeftFooder(string.Empty);
            }
            // Clearing after the footer is set keeps notes collected for this group off the next
            // group's sheet.
            CommentCov.ListClear(); //　連絡事項、凡例クリア

            // Worked through the rows: if the header ends at row 10, the heading row is 11, the
            // spacer 12, the group label 13, the column headings 14, and the first competitor
            // block starts at 15. That is the value intExcelMaxRow takes here (10 + 5), so
            // intExcelMaxRow - 1 is the column-heading row. The row cursor stands one past the
            // last block, so subtracting 1 gives the last written row for the print area and page
            // breaks.
            intExcelMaxRow = intExcelMaxRow + 5;
            intExcelRowIndex = intExcelRowIndex - 1;
            exlParamExcelFile.SetPrintArea(1, intExcelMaxRow - 1, intExcelMaxRow, 1, intExcelRowIndex, ExcelRightEndCol);
            exlParamExcelFile.SetPageBreakLine(this.SyumokuKbn, this.ValueSubNo, intExcelMaxRow, intExcelRowIndex);

        }
        #endregion

        #region 全CMの個別出力用
        /// <summary>
        /// 	[ 処理概要 ]
        /// 	[ 備　　考 ]
        /// </summary>
        private void ExecuteKUMI(DataView dtvParamKyougishaInf, ref int intParamShoriKensuu, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            // Same sheet layout as ExecuteKUMI_forAllOutput, but the copy is made from sheet 1 and
            // the sheet name depends on the output mode; the round number is kept for the
            // Competition name.
            DataRow drKyougisyaInf = dtvParamKyougishaInf[intParamShoriKensuu].Row;
            int intRoundInt;
            intRoundInt = MyParse.TO_Int(drKyougisyaInf["ROUNDNO"]);
            MyParse.TO_Char(drKyougisyaInf["ROUNDMEI"]);
            MyParse.TO_Int(drKyougisyaInf["KUMINO"]);

            int i = exlParamExcelFile.SheetCopy(1);
            this.ExcelRightEndCol = 16;

            exlParamExcelFile.SheetsSelect(i);

            int intExcelMaxRow = this.Output_Header3(this.ExcelRightEndCol, exlParamExcelFile);
            int intExcelRowIndex = intExcelMaxRow;

            intExcelRowIndex++;
            // 見出し行
            ExcelWriteFormat pHanyou2 = new ExcelWriteFormat();
            exlParamExcelFile.SetRowHeight(intExcelRowIndex, 1, 15, pHanyou2);

            intExcelRowIndex++;

            // スペース
            exlParamExcelFile.SetRowHeight(intExcelRowIndex, 1, 6, pHanyou2);

            // 一行目出力
            this.OutputROUNDKUMI(ref intParamShoriKensuu, dtvParamKyougishaInf, exlParamExcelFile, ref intExcelRowIndex, dtvParamShigiInf);

            // Calendar names the sheet by group name only, since each workbook holds one round.
            // Competition prefixes the round, so round 2 gives "R2_" followed by the group name.
            // Other modes keep the copied sheet's name. m_KumiMeiForSheetMei is read only after
            // OutputROUNDKUMI has printed this group.
            switch (this.PrintingFormFLG)
            {
                case BaseInfo.PrintingForm.Calendar:
                    exlParamExcelFile.SetSheetMei("{0}", new string[] { m_KumiMeiForSheetMei });
                    break;
                case BaseInfo.PrintingForm.Competition:
                    string[] tmpArrstr = new string[] { intRoundInt.ToString(), m_KumiMeiForSheetMei };
                    exlParamExcelFile.SetSheetMei("R{0}_{1}", tmpArrstr);
                    break;
            }

            string sFoderText = CommentCov.FooterText();

            // Same footer rule as in ExecuteKUMI_forAllOutput.
            if (sFoderText.CompareTo("凡例 ") != 0)
            {
                exlParamExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
            }
            else
            {
                exlParamExcelFile.PageLeftFooder(string.Empty);
            }
            CommentCov.ListClear(); //　連絡事項、凡例クリア

            // Print area and page breaks use the same row arithmetic as in
            // ExecuteKUMI_forAllOutput: the first competitor row, the heading row above it, and
            // the last written row.
            intExcelMaxRow = intExcelMaxRow + 5;
            intExcelRowIndex = intExcelRowIndex - 1;
            exlParamExcelFile.SetPrintArea(1, intExcelMaxRow - 1, intExcelMaxRow, 1, intExcelRowIndex, ExcelRightEndCol);
            exlParamExcelFile.SetPageBreakLine(this.SyumokuKbn, this.ValueSubNo, intExcelMaxRow, intExcelRowIndex);

        }

        #endregion

        #region　共通ルーチン

        #region 組出力
        /// <summary>
        /// 	[ 処理概要 ]
        /// 	[ 備　　考 ]
        /// </summary>
        private string OutputROUNDKUMI(ref int intParamShoriKensuu, DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamExcelRowIndex, DataView dtvParamShigiInf)
        {
            // Prints one group starting at intParamShoriKensuu and returns with that cursor on the
            // first row of the next group. intParamExcelRowIndex is advanced by reference, so the
            // caller knows where the sheet content ends. The return value is always an empty
            // string.
            int intRoundInt2 = 0, intKuminoInt2 = 0;

            #region 変数

            DataRow drKyougisyaInf = dtvParamKyougishaInf[intParamShoriKensuu].Row;		// 競技者

            int intRoundInt, intKuminoInt;
            // The round and group of the first row define this group; every later row is compared
            // against them.
            intRoundInt = MyParse.TO_Int(drKyougisyaInf["ROUNDNO"]);
            MyParse.TO_Char(drKyougisyaInf["ROUNDMEI"]);
            intKuminoInt = MyParse.TO_Int(drKyougisyaInf["KUMINO"]);

            // リザルトソートクラスを宣言
            ResultSort ResultSort = new ResultSort(this.ValueSortID);

            // 共通の記録判定チェックをかける
            ResultSort.PrintKyogiFlgCheck(ref dtvParamKyougishaInf, intParamShoriKensuu, this.SyumokuKbn);

            #endregion

            #region 組出力
            // The group label goes one row below the spacer row left by the caller.
            intParamExcelRowIndex = intParamExcelRowIndex + 1;
            OutputKumi2(intRoundInt, intKuminoInt, intParamExcelRowIndex, 1, exlParamExcelFile);

            #endregion

            #region 結果一行目
            // The layout flag is refreshed from the event master just before the headings are
            // written, so the headings and every competitor row of this group share one column
            // arrangement.
            intParamExcelRowIndex = intParamExcelRowIndex + 1;
            // 記録入力種目が小学生合同競技対象かどうかをチェックしフラグに設定する。
            this.SetShougakuseiCombinedMode();
            this.OutputKonseiHeader(intRoundInt, intParamExcelRowIndex, exlParamExcelFile);
            #endregion

            #region 結果２行目以降
            intParamExcelRowIndex = intParamExcelRowIndex + 1;
            // A LANE that MyParse.TO_Int returns as int.MinValue marks a group without lane
            // assignments. Twelve empty two-row slots (24 rows) are printed and only this single
            // row is consumed, so the next call starts at the following row.
            if (MyParse.TO_Int(drKyougisyaInf["LANE"]) == int.MinValue)
            {
                // 見出し
                // 見出し行出力

                this.OutputMikumiwake(intParamExcelRowIndex, exlParamExcelFile);

                // 次組
                intParamExcelRowIndex = intParamExcelRowIndex + (12 * 2);

                // 処理件数加算
                intParamShoriKensuu = intParamShoriKensuu + 1;
            }
            else
            {

                // Walks consecutive rows until the round or group changes or the view ends. Each
                // competitor takes two sheet rows, so three competitors starting at row 15 sit at
                // 15, 17 and 19, and the cursor ends at 21.
                while (intParamShoriKensuu < dtvParamKyougishaInf.Count)
                {
                    // 対象データ退避
                    drKyougisyaInf = dtvParamKyougishaInf[intParamShoriKensuu].Row;

                    // 競技者は同じか
                    intRoundInt2 = MyParse.TO_Int(drKyougisyaInf["ROUNDNO"]);
                    intKuminoInt2 = MyParse.TO_Int(drKyougisyaInf["KUMINO"]);

                    // The first iteration always matches, since it re-reads the row the group was
                    // taken from.
                    if (intRoundInt != intRoundInt2
                        || intKuminoInt != intKuminoInt2)
                    {
                        break;
                    }

                    #region 結果データ転送
                    this.OutputKonsei(drKyougisyaInf, intParamExcelRowIndex, exlParamExcelFile, dtvParamShigiInf);
                    #endregion

                    // 処理件数加算
                    intParamShoriKensuu = intParamShoriKensuu + 1;

                    intParamExcelRowIndex = intParamExcelRowIndex + 2;
                }
            }
            #endregion

            return string.Empty;
        }
        #endregion

        #region 競技者結果見出し
        /// <summary>
        /// 	[ 処理概要 ]
        /// 	[ 備　　考 ]
        /// </summary>
        private void OutputKonseiHeader(int intParamRoundNo, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            #region 変数
            // The heading row is set to height 21 and uses centred and left-aligned formats.
            // Labels go through ToEnglishString when IsEnglishResult is true; otherwise the
            // Japanese text is written as is.
            ExcelWriteFormat pHanyou2 = new ExcelWriteFormat();
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, pHanyou2);

            ExcelWriteFormat poyoko8center = new ExcelWriteFormat();
            poyoko8center.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

            ExcelWriteFormat poyoko8left = new ExcelWriteFormat();
            poyoko8left.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            #endregion

            if (IsEnglishResult())
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, ToEnglishString("順位"), poyoko8center);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 2, ToEnglishString("試順"), poyoko8center);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, ToEnglishString("ﾅﾝﾊﾞｰ"), poyoko8center);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, ToEnglishString("氏名"), poyoko8left);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 5, ToEnglishString("所属"), poyoko8left);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6, ToEnglishString("1回目"), poyoko8center);
            }
            else
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", poyoko8center);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", poyoko8center);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", poyoko8center);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "氏名", poyoko8left);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "所属", poyoko8left);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", poyoko8center);
            }

            // Merges columns 6 to 15 in pairs (6–7, 8–9, 10–11, 12–13, 14–15) and leaves 16 alone
            // for the comment. In combined mode the last step merges 14–16 instead, because the
            // comment then starts at 14. Adding to i in the body plus the loop's own i++ moves it
            // two or three columns per step.
            for (int i = 6; i < 16; i++)
            {
                if (m_blnIsShougakuseiCombineKyougi && i.Equals(14))
                {
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, i, intParamExcelRowIndex, i + 2);
                    i = i + 2;
                    continue;
                }
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, i, intParamExcelRowIndex, i + 1);
                i = i + 1;
            }

            if (IsEnglishResult())
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 8, ToEnglishString("2回目"), poyoko8center);
            }
            else
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 8, "2回目", poyoko8center);
            }

            // Combined mode drops the 3回目 heading and puts 記録, 得点 and ｺﾒﾝﾄ at columns 10, 12 and
            // 14. Otherwise 3回目 is at column 10 and the other three at 12, 14 and 16. These
            // positions must match where OutputKonsei writes.
            if (m_blnIsShougakuseiCombineKyougi)
            {
                if (IsEnglishResult())
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 10, ToEnglishString("記録"), poyoko8center);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 12, ToEnglishString("得点"), poyoko8center);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 14, ToEnglishString("ｺﾒﾝﾄ"), poyoko8center);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "記録", poyoko8center);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "得点", poyoko8center);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 14, "ｺﾒﾝﾄ", poyoko8center);
                }
            }
            else
            {
                if (IsEnglishResult())
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 10, ToEnglishString("3回目"), poyoko8center);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 12, ToEnglishString("記録"), poyoko8center);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 14, ToEnglishString("得点"), poyoko8center);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 16, ToEnglishString("ｺﾒﾝﾄ"), poyoko8center);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "3回目", poyoko8center);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "記録", poyoko8center);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 14, "得点", poyoko8center);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 16, "ｺﾒﾝﾄ", poyoko8center);
                }
            }

            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 16, ExcelBaseClass.MyLinePosition.FreamAndVertical);
        }
        #endregion

        #region 未組分け
        /// <summary>
        /// 	[ 処理概要 ]
        /// 	[ 備　　考 ]
        /// </summary>
        private void OutputMikumiwake(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Draws twelve empty competitor slots of two rows each, starting at the given row. The
            // row index is a local copy, so the caller adds the 24 rows itself.
            ExcelWriteFormat pHanyou3 = new ExcelWriteFormat();
            pHanyou3.SetFontSize = 8;

            for (int i = 1; i < (12 + 1); i++)
            {
                // セル結合は後にしないと、一部分の結合がいろんな行に波及してしまう
                for (int j = 6; j < 16; j++)
                {
                    // Uses the same merges as the heading row, applied to both rows of the slot,
                    // so the blank slots line up under the headings.
                    if (m_blnIsShougakuseiCombineKyougi && j.Equals(14))
                    {
                        exlParamExcelFile.MergeCells(intParamExcelRowIndex, j, intParamExcelRowIndex, j + 2);
                        exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, j, intParamExcelRowIndex + 1, j + 2);
                        j = j + 2;
                        continue;
                    }
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, j, intParamExcelRowIndex, j + 1);
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, j, intParamExcelRowIndex + 1, j + 1);
                    j = j + 1;
                }
                // The slot number, 1 to 12, goes in column 2 of the lower row, and then both rows
                // are framed across columns 1 to 16.
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, i.ToString(), pHanyou3);
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex + 1, 16, ExcelBaseClass.MyLinePosition.FreamAndVertical);
                intParamExcelRowIndex = intParamExcelRowIndex + 2;
            }
        }
        #endregion

        #region 本組
        /// <summary>
        /// 	[ 処理概要 ]
        /// 	[ 備　　考 ]
        /// </summary>

        private void OutputKonsei(DataRow dtvParamKyougishaInf, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile, DataView dtvParamShigiInf)
        {
            // Writes one competitor as a two-row block. The upper row holds the KYOGISYAKANA and
            // KOJINSYOZOKUTIMEI values, each only when its setting is on; the lower row holds
            // everything else. Attempts come from the attempt view after it is filtered to this
            // competitor.
            int i;
            DataRow drShigiInf;
            bool blnShigiFlg;
            decimal dKekka = 0;
            string convKeka = string.Empty;

            int intRoundInt = MyParse.TO_Int(dtvParamKyougishaInf["ROUNDNO"]);
            int intKuminoInt = MyParse.TO_Int(dtvParamKyougishaInf["KUMINO"]);
            int intLaneInt = MyParse.TO_Int(dtvParamKyougishaInf["LANE"]);

            bool JyuniComment = false;
            bool blnCommentFlg = false;

            ExcelWriteFormat pHanyou3 = new ExcelWriteFormat();
            pHanyou3.SetFontSize = 8;

            ExcelWriteFormat pHanyou4 = new ExcelWriteFormat();
            pHanyou4.SetFontSize = 7;

            ExcelWriteFormat pHanyou32 = new ExcelWriteFormat();
            pHanyou32.SetFontSize = 8;
            pHanyou32.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

            ExcelWriteFormat poyoko8left = new ExcelWriteFormat();
            poyoko8left.SetFontSize = 8;
            poyoko8left.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            // The filter is cleared and replaced with this competitor's round, group and lane, for
            // example "ROUNDNO = 1 AND KUMINO = 2 AND LANE = 5". It stays on the shared view after
            // return until the next competitor replaces it.
            dtvParamShigiInf.RowFilter = null;
            dtvParamShigiInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND LANE = {2}", intRoundInt, intKuminoInt, intLaneInt);

            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex + 1, 16, ExcelBaseClass.MyLinePosition.FreamAndVertical);

            // 順位　
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtvParamKyougishaInf["JYUNI"]), out JyuniComment), pHanyou3); // A.SCORE

            // レーン
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, MyParse.TO_Char(MyParse.TO_Int(dtvParamKyougishaInf["LANE"])), pHanyou3);

            //競技者NO,
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 3, Write_KyogisyaNumber(MyParse.TO_Char(dtvParamKyougishaInf["NUMBER1"]), MyParse.TO_Int(dtvParamKyougishaInf["NUMBER2"])), pHanyou3);

            // 競技者名
            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 4, IniCov.Write_Shimei(MyParse.TO_Char(dtvParamKyougishaInf["KYOGISYAMEI"]), MyParse.TO_Char(dtvParamKyougishaInf["GAKUNEN"]), MyParse.TO_Char(dtvParamKyougishaInf["SEINEN"])), pHanyou3);
            exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 4);
            // 競技者名フリガナ
            if (PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1")) //コメント出力する。
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, MyParse.TO_Char(dtvParamKyougishaInf["KYOGISYAKANA"]), pHanyou4);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 4);
            }

            // 所属一行目
            if (IniCov.Visible_Syozokuchi)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 5, MyParse.TO_Char(dtvParamKyougishaInf["KOJINSYOZOKUTIMEI"]), pHanyou4);
                exlParamExcelFile.TextFit(intParamExcelRowIndex, 5);
            }

            //所属二行目

            if (IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, MyParse.TO_Char(dtvParamKyougishaInf["SYOZOKUMEI"]), pHanyou3);
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 5);
            }

            // 試技の対象データ退避
            for (i = 0; i < (dtvParamShigiInf.Count); i++)
            {
                // Attempt numbers map to columns 1 → 6, 2 → 8 and 3 → 10. The switch's 7 and 8 for
                // attempts 2 and 3 are replaced by the two checks below.
                drShigiInf = dtvParamShigiInf[i].Row;

                int intCol;
                intCol = 0;
                blnShigiFlg = false;
                switch (MyParse.TO_Int(drShigiInf["SIGINO"]))
                {
                    case 1:
                        intCol = 6;
                        break;
                    case 2:
                        intCol = 7;
                        break;
                    case 3:
                        intCol = 8;
                        break;
                    default:
                        blnShigiFlg = true;
                        break;
                }

                // An attempt number outside 1 to 3 ends the loop, so attempt rows after it in the
                // filtered view are not printed for this competitor.
                if (blnShigiFlg)
                {
                    break;
                }

                if (MyParse.TO_Int(drShigiInf["SIGINO"]).Equals(2))
                {
                    intCol = 8;
                }

                if (MyParse.TO_Int(drShigiInf["SIGINO"]).Equals(3))
                {
                    intCol = 10;
                }

                //試技記録出力
                OutputSigi(SyumokuKbn, KirokuKbn, RecordingUnits, drShigiInf, intParamExcelRowIndex, intCol, exlParamExcelFile);
            }

            // Columns 6–7 and 8–9 are merged on both rows in either layout, matching the first two
            // attempt headings.
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 6, intParamExcelRowIndex + 1, 7);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 8, intParamExcelRowIndex, 9);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 8, intParamExcelRowIndex + 1, 9);

            if (m_blnIsShougakuseiCombineKyougi)
            {
                // Combined layout: the record, converted by RecordingUnits.ConvertDisplay, goes to
                // column 10, points to 12, and the comment to 14, merged through 16 as in
                // OutputKonseiHeader.
                dKekka = MyParse.TO_Decimal(dtvParamKyougishaInf["KIROKU"]);
                convKeka = RecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, dKekka);
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 10, convKeka, pHanyou3);
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 12, MyParse.TO_Char(dtvParamKyougishaInf["TOKUTEN"]), pHanyou3);

                blnCommentFlg = true;
                // The JyuniComment flag, set when the rank was converted for column 1, is passed
                // to CovRyaku along with blnCommentFlg.
                string sComment = CommentCov.CovRyaku(MyParse.TO_Char(dtvParamKyougishaInf["RCOMMENT"]), JyuniComment, blnCommentFlg);
                var newSugino = MyParse.TO_Char(dtvParamKyougishaInf["TOKUTEN"]);

                // If the comment contains any of the three texts read in EXECUTE and TOKUTEN is
                // empty, "0" overwrites the empty points cell. String.Contains returns true for an
                // empty search string, so an empty configured text makes this test pass for every
                // comment.
                if (sComment.Contains(m_strComment) || sComment.Contains(m_strComment2) || sComment.Contains(m_strComment3))
                {
                    if (string.IsNullOrEmpty(newSugino))
                    {
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 12, "0", pHanyou32);//得点
                    }
                }

                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 14, sComment, poyoko8left);  //［A.COMMENT］
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 14);	//［A.COMMENT］
                //セル結合
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 10, intParamExcelRowIndex + 1, 11); //記録
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 12, intParamExcelRowIndex + 1, 13);  //得点
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 14, intParamExcelRowIndex, 16);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 14, intParamExcelRowIndex + 1, 16); //ｺﾒﾝ
            }
            else
            {
                // Three-attempt layout: columns 10–11 are merged for attempt 3 first, then the
                // record goes to 12, points to 14 and the comment to 16.
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 10, intParamExcelRowIndex + 1, 11);

                dKekka = MyParse.TO_Decimal(dtvParamKyougishaInf["KIROKU"]);
                convKeka = RecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, dKekka);
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 12, convKeka, pHanyou3);
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 14, MyParse.TO_Char(dtvParamKyougishaInf["TOKUTEN"]), pHanyou3);

                blnCommentFlg = true;
                string sComment2 = CommentCov.CovRyaku(MyParse.TO_Char(dtvParamKyougishaInf["RCOMMENT"]), JyuniComment, blnCommentFlg);

                // Same zero-points rule as the combined layout, with the two tests in the opposite
                // order; here the "0" goes to column 14.
                if (string.IsNullOrEmpty(MyParse.TO_Char(dtvParamKyougishaInf["TOKUTEN"])))
                {
                    if (sComment2.Contains(m_strComment) || sComment2.Contains(m_strComment2) || sComment2.Contains(m_strComment3))
                    {
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 14, "0", pHanyou32);//得点
                    }
                }

                // Column 16 is the last sheet column and is not merged, matching the unmerged
                // comment heading.
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 16, sComment2, poyoko8left);  //［A.COMMENT］
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 16);	//［A.COMMENT］

                //セル結合 
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 12, intParamExcelRowIndex + 1, 13); //記録
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 14, intParamExcelRowIndex, 15);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 14, intParamExcelRowIndex + 1, 15); //得点
            }
        }
        #endregion

        #endregion

        #endregion

        /// <summary>
        /// 	[ 処理概要 ] 小学生合同競技対象かどうかの判定フラグを設定する。</summary>
        private void SetShougakuseiCombinedMode()
        {
            // OutputKonseiHeader, OutputMikumiwake and OutputKonsei all read the stored result for
            // the current group.
            this.m_blnIsShougakuseiCombineKyougi = this.IsShougakuseiCombinedKyougi();
        }

        /// <summary>
        /// 	[ 処理概要 ]
        /// 	[ 備　　考 ] 種目マスタの備考から、得点を記録欄の隣に出力するかを判定する
        /// </summary>
        private bool IsShougakuseiCombinedKyougi()
        {
            // The event counts as combined when the first or second ';'-separated part of the
            // master remark is non-empty, or when the third part is "1".
            bool retFlg = false;

            // The remark is queried again on every call, which happens once per printed group.
            this.GetShumokuMasterInf();

            if (!this.m_strShumokuMaster_Bikou_Kagenchi.Equals(string.Empty)
                || !this.m_strShumokuMaster_Bikou_Sankaten.Equals(string.Empty)
                || this.m_blnFSSankouKiroku
                )
            {
                retFlg = true;
            }
            return retFlg;
        }
        /// <summary>
        /// 	[ 処理概要 ] 種目マスタから値を取得するエリア
        /// 	[ 備　　考 ]
        /// </summary>
        private void GetShumokuMasterInf()
        {
            // Reads the event master row for ValueTAIKAINO and ValueKYOGINO and splits its BIKOU
            // remark into the fields that IsShougakuseiCombinedKyougi tests.
            RGS.SQL_SELb724Parameters parameter = new RGS.SQL_SELb724Parameters();

            //  対象大会を取得する
            parameter.TAIKAINO = this.ValueTAIKAINO;
            //  対象競技を取得する
            parameter.KYOGINO = this.ValueKYOGINO;

            RGS.SQL_SELb724 shumokuData = ResultRegistration.ExecuteSQL_SELb724(parameter);

            // With no matching row nothing is reset, so the fields keep what the previous call
            // stored (empty and false on first use).
            if (shumokuData.ResultSet.Tables[0].Rows.Count > 0)
            {
                // 種目マスタの備考の値を保存しておく
                this.m_strShumokuMaster_Bikou = shumokuData.ResultSet.Tables[0].Rows[0]["BIKOU"].ToString();
                // 種目マスタの文字列分割判定下地を初期化しておく
                this.m_strShumokuMaster_Bikou_Kagenchi = string.Empty;
                // The parts are cleared before parsing so a remark with fewer parts does not
                // inherit values from the previous group.
                this.m_strShumokuMaster_Bikou_Sankaten = string.Empty;
                this.m_blnFSSankouKiroku = false;

                // Without a ';' the remark is ignored and the fields stay cleared. For example,
                // "5;;1" gives first part "5", second part "" and flag true; "a;b;2" gives "a" and
                // "b" with flag false; "abc" sets nothing.
                if (this.m_strShumokuMaster_Bikou.Contains(";"))
                {
                    string[] arrstrBikou = this.m_strShumokuMaster_Bikou.Split(';');

                    this.m_strShumokuMaster_Bikou_Kagenchi = arrstrBikou[0];

                    // Splitting text that contains ';' yields at least two parts, so this check
                    // always holds here.
                    if (arrstrBikou.Length > 1)
                    {
                        this.m_strShumokuMaster_Bikou_Sankaten = arrstrBikou[1];
                    }

                    if (arrstrBikou.Length > 2)
                    {
                        string s9 = arrstrBikou[2];
                        if (s9.Length > 0)
                        {
                            // A third part other than "0" or "1" leaves the flag false and returns
                            // early. The first two parts are already stored, so the event can
                            // still count as combined; an empty third part also leaves the flag
                            // false.
                            if (s9 != "0" && s9 != "1")
                            {
                                this.m_blnFSSankouKiroku = false;
                                return;

                            }
                            bool blnFSSankouKiroku = false;
                            if (s9.Equals("1"))
                            {
                                blnFSSankouKiroku = true;

                            }
                            this.m_blnFSSankouKiroku = blnFSSankouKiroku;

                        }

                    }

                }


            }

        }
        #endregion
    }
}
