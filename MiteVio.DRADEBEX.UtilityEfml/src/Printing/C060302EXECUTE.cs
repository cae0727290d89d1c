/*
 * Builds Excel workbooks that show each KUMINO group of an event as a table of competitors and
 * their attempt codes, for program lists and result lists. EXECUTE loads three comment texts and
 * three queries (results, attempts, KETTEISEN rows). Output_Excel then picks a driver by
 * PrintingFormFLG: one workbook per round, one workbook for the whole event, or sheets added to a
 * shared file. Each driver copies a template sheet per group, writes a header and calls
 * ExecuteKUMI, which fills rows through OutputROUNDKUMI, OutputHyoHeader and Write_Hyo and then
 * sets the footer, print area and page breaks. The Dore field is reset per round by
 * ReadTempletePath or GetTempleteSeetIndex_forAllOutput, and every later layout choice reads it.
 */
using Excel = Microsoft.Office.Interop.Excel;
namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
	#region using句

	//using
	using System;
	using System.Collections.Generic;
	using System.Data;

	using MiteVio.DRADEBEX;
	using MiteVio.DRADEBEX.CoreGadgets;
	using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
	using MiteVio.DRADEBEX.UtilityEfml.Utility;
	using MiteVio.DRADEBEX.UtilityEfml.Common;
	using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
	using IKJ = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

	using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

	#endregion

	/// <summary>
	/// クラス	C060302EXECUTEクラス
	/// </summary>
	internal class C060302EXECUTE : C060101EXECUTE
    {
        #region 定数

        /// <summary>
        /// Sheet indexes returned by ReadTempletePath. The program and result templates both keep
        /// the Yosen layout on sheet 1 and the Final layout on sheet 2.
        /// </summary>
        private const int CS_SHEET_INDEX_PROGRAM_YOSEN = 1;
        private const int CS_SHEET_INDEX_PROGRAM_FINAL = 2;
        private const int CS_SHEET_INDEX_RESULT_YOSEN = 1;
        private const int CS_SHEET_INDEX_RESULT_FINAL = 2;

        #endregion

        #region フィールド変数

        /// <summary>帳票の印刷種類</summary>
        protected ParamKyogi.ItemsPrintType ItemsPrintType;

        /// <summary>帳票パターン</summary>
        protected C060302EXECUTE.CyohyoPatarn Dore;

        /// <summary>
        /// Created at the start of Output_Excel and set back to null at its end. Write_Hyo reads
        /// m_AttemptResult and m_EventState, so it only works while Output_Excel is running.
        /// </summary>
        private AttemptResult m_AttemptResult;
        private AdvancingType m_AdvancingType;
        private EventState m_EventState;

        /// <summary>
        /// Loaded from MissionSettings in EXECUTE. Write_Hyo checks each converted KonseiFLG
        /// comment for any of these three texts to decide whether an empty TOKUTEN is printed as 0.
        /// String.Contains throws ArgumentNullException for a null argument, so EXECUTE must run
        /// before KonseiFLG result rows are written.
        /// </summary>
        private string m_CommentStr;
        private string m_CommentStr2;
        private string m_CommentStr3;

        /// <summary>
        /// Comment codes taken from the GetBikoStrting text of program and roll-call rows.
        /// Write_Hyo fills the list, and ExecuteKUMI reads it to decide whether the YC legend goes
        /// into the footer. This private list is only ever added to, so a code gathered for one
        /// group still counts for every later group handled by the same instance.
        /// </summary>
        private List<String> m_HanreiCommnetList = new List<string>();

        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// 新しいインスタンスを生成 コンストラクタ
        ///</summary>
        internal C060302EXECUTE()
            : base()
        {
            RoundCode roundCode = new RoundCode();
            // These are only defaults. The first ReadTempletePath or
            // GetTempleteSeetIndex_forAllOutput call replaces Final with Yosen or Final based on
            // the round number. Neither method changes a KonseiFLG value once it is set.
            Dore = C060302EXECUTE.CyohyoPatarn.Final;
            ItemsPrintType = ParamKyogi.ItemsPrintType.ProgramList;
        }
        #endregion

        #region 印刷メイン

        /// <summary>
        /// 印刷処理メインロジック。
        /// </summary>
        internal void EXECUTE()
        {
            // All three texts are read before any output, so Write_Hyo can test KonseiFLG comments
            // against them while rows are written.
            m_CommentStr = PrimaryGears.MissionSettings["Field"]["Comment"].Value;
            m_CommentStr2 = PrimaryGears.MissionSettings["DontFinish"]["Comment"].Value;
            m_CommentStr3 = PrimaryGears.MissionSettings["Disqualification"]["Comment"].Value;

            // SQLResultMain also fills SyumokuKbn and KirokuKbn through SQL_Kyogimei, and the sort
            // and record display use those values later, so it must run first.
            // GetBikoCommentSortList sets the order in which ExecuteKUMI scans comment codes for
            // the program-list footer.
            DataView dtvResultInf = SQLResultMain();
            DataView dtvShigiInf = SQLResultSigi();
            DataView dtvKetteiSenInf = SQLKetteiSen();
            m_BikoCommentSortList = GetBikoCommentSortList();
            Output_Excel(dtvResultInf, dtvShigiInf, dtvKetteiSenInf);

        }
        #endregion
        #region Excel Output

        /// <summary>
        /// エクセル出力
        /// </summary>
        /// <param name="dtvParamResultInf"></param>
        /// <param name="dtvParamShigiInf"></param>
        /// <param name="dtvParamKetteisenInf"></param>
        /// <remarks>いまのところ行数を直に指定して場所を定めているので，変更がある場合は気を付けてください</remarks>
        protected void Output_Excel(DataView dtvParamResultInf, DataView dtvParamShigiInf, DataView dtvParamKetteisenInf)
        {
            // Fresh helper objects for this run. They are set to null again after the selected
            // driver returns.
            m_AttemptResult = new AttemptResult();
            this.mRecordingUnits = new RecordingUnits();
            m_AdvancingType = new AdvancingType();
            m_EventState = new EventState();
            // HyoCol is a struct, so each method it is passed to works on its own copy. The column
            // changes OutputROUNDKUMI makes for KETTEISEN tables never reach this value. All five
            // fields are assigned below before the first use, as the compiler requires for a local
            // struct.
            HyoCol columnName;
            columnName.Start = 1;
            // Program lists use one more column than other print types: End 33 and HeaderEnd 6,
            // against 32 and 5. A KonseiFLG program list lowers HeaderEnd to 5. That moves the
            // attempt grid, which OutputHyoHeader draws from HeaderEnd + 1 to HeaderEnd + 24, one
            // column to the left.
            if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ProgramList)
            {
                columnName.End = 33;
                columnName.HeaderEnd = 6;
                if (this.Dore == CyohyoPatarn.KonseiFLG)
                {
                    columnName.HeaderEnd--;
                }
            }
            else
            {
                columnName.End = 32;
                columnName.HeaderEnd = 5;
            }
            // Column names read from attempt rows. SigiSeihi holds the comma-separated attempt
            // codes and SortKey orders the KETTEISEN sub table. OutputROUNDKUMI swaps them for
            // SIGIKEKKA and SIGIJYUN on its own copy.
            columnName.SigiSeihi = "EXTEND1";
            columnName.SortKey = "EXTEND3";
            string filterParam = string.Empty;
            BaseInfo.PrintingForm printingForm = this.PrintingFormFLG;
            // A PrintingForm value other than these three produces no workbook, and the helpers
            // are still released afterwards.
            switch (printingForm)
            {
                case BaseInfo.PrintingForm.Calendar:
                    // One entry per distinct round key. Each round gets its own workbook through
                    // ExecuteRound.
                    DataTable roundDataTable = dtvParamResultInf.ToTable(true, new string[]{"TAIKAINO", "KYOGINO", "SUBNO", "ROUNDNO"});
                    DataView roundView = new DataView(roundDataTable);
                    filterParam = "TAIKAINO = {0} AND KYOGINO = {1} AND SUBNO = {2} AND ROUNDNO = {3}";
                    for (int intI = 0; intI < roundView.Count; intI++)
                    {
                        // When printing directly, waits three seconds between rounds, but not
                        // before the first one.
                        if ((intI != 0) && (ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly))
                        {
                            System.Threading.Thread.Sleep(3000);
                        }
                        int intRoundNo = MyParse.TO_Int(roundView[intI].Row["ROUNDNO"]);
                        m_RoundNo = intRoundNo;
                        // The shared result view is filtered to one round and copied into a new
                        // table that keeps the original sort. ExecuteRound can then apply its own
                        // KUMINO filter without losing the round filter. The round filter stays
                        // set on dtvParamResultInf after the loop ends.
                        dtvParamResultInf.RowFilter = string.Format(filterParam, ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intRoundNo);
                        DataTable mResultTab = dtvParamResultInf.ToTable();
                        DataView mResultView = new DataView(mResultTab);
                        mResultView.Sort = dtvParamResultInf.Sort;
                        ExecuteRound(mResultView, dtvParamShigiInf, columnName, dtvParamKetteisenInf, intRoundNo);
                    }
                    break;
                case BaseInfo.PrintingForm.Competition:
                    // Competition writes every round and group into one workbook. AllProgramResult
                    // adds sheets to the file named by AllProgramResultSavePath and
                    // AllProgramResultFileName.
                    ExecuteAll(dtvParamResultInf, dtvParamShigiInf, columnName, dtvParamKetteisenInf);
                    break;
                case BaseInfo.PrintingForm.AllProgramResult:
                    ExecuteAllProgramResult(dtvParamResultInf, dtvParamShigiInf, columnName, dtvParamKetteisenInf);
                    break;
            }
            // After this point any Write_Hyo call would find these helpers null.
            m_AttemptResult = null;
            this.mRecordingUnits = null;
            m_AdvancingType = null;
            m_EventState = null;
        }

        /// <summary>
        /// ExecuteAllProgramResultメソッド
        /// </summary>
        /// <param name="dtvParamResultInf"></param>
        /// <param name="dtvParamShigiInf"></param>
        /// <param name="hclParamColumnInf"></param>
        /// <param name="dtvParamKetteisenInf"></param>
        private void ExecuteAllProgramResult(DataView dtvParamResultInf, DataView dtvParamShigiInf, HyoCol hclParamColumnInf, DataView dtvParamKetteisenInf)
        {
            ExcelExClass exlExcelFile = null;
            try
            {
                // The same path goes into both positions where ExecuteAll passes a template path
                // and an output path, so the sheets are built inside this one file.
                string filePath = System.IO.Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);
                int captSheetNo;
                int roundNo;
                int kumiNo;
                int newSheetIndex = 1;
                int roundRowKuSu;

                // One entry per distinct round and KUMINO pair, in the order the pairs first
                // appear in the sorted result view. Each pair becomes one sheet.
                DataTable dsKumi = dtvParamResultInf.ToTable(true, new string[] { "TAIKAINO", "KYOGINO", "SUBNO", "ROUNDNO", "KUMINO" });
                DataView dsvKumi = new DataView(dsKumi);

                if (0 < dsvKumi.Count)
                {
                    DataRow drKumi = dsvKumi[0].Row;
                    roundNo = MyParse.TO_Int(drKumi["ROUNDNO"]);
                    exlExcelFile = new ExcelExClass(ValueOutputFlg, filePath, filePath);
                    exlExcelFile.Open();

                    for (int idx = 0; idx < dsvKumi.Count; idx++)
                    {
                        drKumi = dsvKumi[idx].Row;
                        roundNo = MyParse.TO_Int(drKumi["ROUNDNO"]);
                        kumiNo = MyParse.TO_Int(drKumi["KUMINO"]);

                        //シートタイプ取得---
                        GetTempleteSeetIndex_forAllOutput(roundNo, out captSheetNo);
                        // GetTempleteSeetIndex_forAllOutput also resets Dore from the round, so
                        // the header, rows and sheet name below follow that round. The template
                        // sheet is copied and the copy selected, which leaves the template
                        // unchanged for the next pair.
                        exlExcelFile.SheetsSelect(captSheetNo);

                        //キャプションシートコピー--
                        newSheetIndex = exlExcelFile.SheetCopy(captSheetNo);
                        exlExcelFile.SheetsSelect(newSheetIndex);

                        //ヘッダー準備
                        roundRowKuSu = Output_Header3(hclParamColumnInf.End, exlExcelFile);

                        //シート作成
                        dtvParamResultInf.RowFilter = string.Format("TAIKAINO = {0} AND KYOGINO = {1} AND SUBNO = {2} AND ROUNDNO = {3} AND KUMINO = {4}",
                            ValueTAIKAINO, ValueKYOGINO, ValueSubNo, roundNo, kumiNo);
                        // The shared result view itself is filtered here, not a copy, and the
                        // filter stays in place when the loop moves on. The row returned by
                        // Output_Header3 is where ExecuteKUMI starts writing.
                        ExecuteKUMI(dtvParamResultInf, dtvParamShigiInf, exlExcelFile, roundRowKuSu, hclParamColumnInf, dtvParamKetteisenInf);
                        //シート名設定
                        int inSheetCntFlg = 0;
                        int inOldMemberSu = 0;
                        // Only the returned name is used for the sheet name; the two out values
                        // are not read afterwards.
                        string strSheetMei = SQL_Kyogimei(out inSheetCntFlg, out inOldMemberSu);
                        string strRoundNo = roundNo.ToString();
                        string strKumiNo = kumiNo.ToString();
                        // KonseiFLG sheets are named KYOGINO_SubNo_KUMINO_name, and others
                        // KYOGINO_R round_KUMINO_name. For KYOGINO 12, round 2 and KUMINO 3, the
                        // second form gives 12_R2_3_ followed by the name.
                        if (Dore == CyohyoPatarn.KonseiFLG)
                        {
                            exlExcelFile.SetSheetMei(ValueKYOGINO.ToString() + "_" + ValueSubNo.ToString() + "_" + strKumiNo + "_" + strSheetMei);
                        }
                        else
                        {
                            exlExcelFile.SetSheetMei(ValueKYOGINO.ToString() + "_R" + strRoundNo + "_" + strKumiNo + "_" + strSheetMei);
                        }

                    }
                }
                //キャプションシートを削除
                if (ValueAllProgramResultOutputLast == true)
                {
                    // Removes sheets from index end down to 1. end is 28, or 35 for a result list
                    // whose last copied sheet landed at index 23. Deleting the highest index first
                    // keeps the lower indexes still to be deleted pointing at the same sheets.
                    int end = 25 + (3 * 1);
                    if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ResultList)
                    {
                        if (newSheetIndex == 23)
                        {
                            end += 7;
                        }
                    }

                    for (int delSheet = end; delSheet > 0; delSheet--)
                    {
                        exlExcelFile.DeleteSheet(delSheet);
                    }

                }
                //Excelファイルの印刷

                exlExcelFile.AllSheetPrintOn();
                // The local reference is cleared after EndJob, so the catch block below only
                // disposes a workbook whose job was not finished.
                exlExcelFile.EndJob(ValueCyohyoID);
                //エクセル インスタンスがなくなるので
                exlExcelFile = null;

            }
            catch (Exception ex)
            {
                // On failure the workbook is disposed and the same exception object is thrown
                // again to the caller.
                if (exlExcelFile != null)
                {

                    exlExcelFile.Dispose();
                    exlExcelFile = null;

                }
                throw ex;
            }
        }

        /// <summary>
        /// オールランキング
        /// </summary>
        /// <param name="dtvParamResultInf"></param>
        /// <param name="dtvParamShigiInf"></param>
        /// <param name="hclParamColumnInf"></param>
        /// <param name="dtvParamKetteisenInf"></param>
        private void ExecuteAll(DataView dtvParamResultInf, DataView dtvParamShigiInf, HyoCol hclParamColumnInf, DataView dtvParamKetteisenInf)
        {
            ExcelExClass exlExcelFile = null;
            try
            {
                string mess;
                int mRoundNo;
                int kumiNo;
                int intPARAM6;
                int intPARAM7;
                int intPARAM;
                List<int> SheetList = new List<int>();
                // Distinct round and KUMINO pairs, each filled into its own copied sheet within a
                // single workbook.
                DataTable dsKumi = dtvParamResultInf.ToTable(true, new string[] { "TAIKAINO", "KYOGINO", "SUBNO", "ROUNDNO", "KUMINO" });
                DataView dsvKumi = new DataView(dsKumi);

                if (0 < dsvKumi.Count)
                {
                    DataRow drKumi = dsvKumi[0].Row;
                    mRoundNo = MyParse.TO_Int(drKumi["ROUNDNO"]);
                    // The first pair's round picks the template file and sets Dore. intPARAM6 is
                    // the template sheet, and intPARAM7 is the number of template sheets removed
                    // at the end.
                    ReadTempletePath(mRoundNo, out mess, out intPARAM6, out intPARAM7);
                    string strFilePath = string.Empty;
                    // An output path is built only for the ExcelVisible flag with a save folder
                    // set, or for HTML output. In every other case it stays empty.
                    if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)
                    {
                        if (!String.IsNullOrEmpty(this.ValueExcelOutputSavePath))
                        {
                            int sheet;
                            int oldMemSu;
                            string strFileName_tmp = SQL_Kyogimei(out sheet, out oldMemSu);
                            // The file name is built from GetFileNameForKyougiPrint, adjusted in
                            // place by SheetMeiCheck, and given a suffix chosen by whether a
                            // result list or a program list is printed.
                            strFileName_tmp = GetFileNameForKyougiPrint();
                            SheetMeiCheck(ref strFileName_tmp);
                            if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ResultList)
                            {
                                strFileName_tmp += "_リザルトリスト.xls";
                            }
                            else
                            {
                                strFileName_tmp += "_プログラムリスト.xls";
                            }
                            strFilePath = System.IO.Path.Combine(ValueExcelOutputSavePath, strFileName_tmp);
                        }
                    }
                    else if (ValueOutputFlg == BaseInfo.prFlgItem.Html)
                    {
                        strFilePath = ValueHtmlOutputPath;
                    }
                    exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(mess), strFilePath);
                    exlExcelFile.Open();
                    // The header is written on the template sheet itself before any copy, so every
                    // copy taken from it carries the header. SheetList records which template
                    // sheets are already prepared.
                    exlExcelFile.SheetsSelect(intPARAM6);
                    intPARAM = Output_Header3(hclParamColumnInf.End, exlExcelFile);
                    SheetList.Add(intPARAM6);
                    List<string> strSheetMei = new List<string>();
                    for (int idx = 0; idx < dsvKumi.Count; idx++)
                    {
                        drKumi = dsvKumi[idx].Row;
                        mRoundNo = MyParse.TO_Int(drKumi["ROUNDNO"]);
                        kumiNo = MyParse.TO_Int(drKumi["KUMINO"]);
                        // Each pair re-reads the template for its own round, which can switch Dore
                        // and the template sheet between Yosen and Final. A template sheet not yet
                        // in SheetList gets its header once. intPARAM keeps the header row of the
                        // latest template prepared.
                        ReadTempletePath(mRoundNo, out mess, out intPARAM6, out intPARAM7);
                        exlExcelFile.SheetsSelect(intPARAM6);
                        if (!SheetList.Contains(intPARAM6))
                        {
                            intPARAM = Output_Header3(hclParamColumnInf.End, exlExcelFile);
                            SheetList.Add(intPARAM6);
                        }
                        // Each pair gets a fresh copy of its template sheet, filled by ExecuteKUMI
                        // and named R round_ followed by m_KumiMeiForSheetMei.
                        int sheet2 = exlExcelFile.SheetCopy(intPARAM6);
                        exlExcelFile.SheetsSelect(sheet2);
                        dtvParamResultInf.RowFilter = string.Format("TAIKAINO = {0} AND KYOGINO = {1} AND SUBNO = {2} AND ROUNDNO = {3} AND KUMINO = {4}",
                            ValueTAIKAINO, ValueKYOGINO, ValueSubNo, mRoundNo, kumiNo);
                        ExecuteKUMI(dtvParamResultInf, dtvParamShigiInf, exlExcelFile, intPARAM, hclParamColumnInf, dtvParamKetteisenInf);
                        exlExcelFile.SetSheetMei("R{0}_{1}", mRoundNo.ToString(), m_KumiMeiForSheetMei);
                    }
                    //テンプレートシートを削除
                    for (int delSheet = intPARAM7; delSheet > 0; delSheet--)
                    {
                        // intPARAM7 comes from the last ReadTempletePath call: 2 for the Yosen or
                        // Final template, 1 for KonseiFLG. Sheets are removed from the highest
                        // index down, so the remaining indexes stay valid.
                        exlExcelFile.DeleteSheet(delSheet);
                    }
                }
                //Excelファイルの印刷
                exlExcelFile.AllSheetPrintOn();
                exlExcelFile.EndJob(ValueCyohyoID);
                //エクセル インスタンスがなくなるので
                exlExcelFile = null;

            }
            catch (Exception ex)
            {
                if (exlExcelFile != null)
                {

                    exlExcelFile.Dispose();
                    exlExcelFile = null;

                }
                throw ex;
            }
        }

        /// <summary>
        /// ExecuteRoundメソッド
        /// </summary>
        /// <param name="dtvParamResultInf"></param>
        /// <param name="dtvParamShigiInf"></param>
        /// <param name="hclParamColumnInf"></param>
        /// <param name="dtvParamKetteisenInf"></param>
        /// <param name="intParamRoundNo"></param>
        private void ExecuteRound(DataView dtvParamResultInf, DataView dtvParamShigiInf, HyoCol hclParamColumnInf, DataView dtvParamKetteisenInf, int intParamRoundNo)
        {
            ExcelExClass exlExcelFile = null;
            try
            {
                string strParamFilePath;
                int intParamSheetIndex;
                int intTempleteSheetCount;
                // The view passed in holds a single round, so its distinct KUMINO values are
                // enough to split it into groups.
                DataTable dsKumi = dtvParamResultInf.ToTable(true, new string[] { "KUMINO" });
                DataView dsvKumi = new DataView(dsKumi);
                // Template file, template sheet and Dore are chosen once for the whole round. The
                // output path comes from GetOutPath on the same relative template path.
                ReadTempletePath(intParamRoundNo, out strParamFilePath, out intParamSheetIndex, out intTempleteSheetCount);
                exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(strParamFilePath), GetOutPath(strParamFilePath));
                exlExcelFile.Open();
                for (int intKumiIndex = 0; intKumiIndex < dsvKumi.Count; intKumiIndex++)
                {
                    // Unlike ExecuteAll, the template is copied first and the header is written on
                    // each copy, so the template sheet itself never gets a header.
                    exlExcelFile.SheetsSelect(intParamSheetIndex);
                    int intNewSheetIndex = exlExcelFile.SheetCopy(intParamSheetIndex);
                    exlExcelFile.SheetsSelect(intNewSheetIndex);
                    int intExcelHeaderRowIndex = Output_Header3(hclParamColumnInf.End, exlExcelFile);
                    int intPARAM = MyParse.TO_Int(dsvKumi[intKumiIndex].Row["KUMINO"]);
                    // A KUMINO filter alone is enough because the view already holds one round.
                    // The filtered rows are copied with the same sort, so Write_Hyo's later
                    // filtering and column changes stay off this view.
                    dtvParamResultInf.RowFilter = string.Format("KUMINO = {0}", intPARAM);
                    DataTable mKekkaTab = dtvParamResultInf.ToTable();
                    DataView mKekkaView = new DataView(mKekkaTab);
                    mKekkaView.Sort = dtvParamResultInf.Sort;
                    ExecuteKUMI(mKekkaView, dtvParamShigiInf, exlExcelFile, intExcelHeaderRowIndex, hclParamColumnInf, dtvParamKetteisenInf);
                    exlExcelFile.SetSheetMei("{0}", m_KumiMeiForSheetMei);
                }
                //テンプレートシートを削除
                for (int delSheet = intTempleteSheetCount; delSheet > 0; delSheet--)
                {
                    // Removes the template sheets counted by ReadTempletePath, highest index
                    // first.
                    exlExcelFile.DeleteSheet(delSheet);
                }
                //Excelファイルの印刷
                exlExcelFile.AllSheetPrintOn();
                exlExcelFile.EndJob(ValueCyohyoID);
                //エクセル インスタンスがなくなるので
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }
                throw ex;
            }
        }

        /// <summary>
        /// ExecuteKUMIメソッド
        /// </summary>
        /// <param name="dtvParamResultInf"></param>
        /// <param name="dtvParamShigiInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamExcelHeaderRowIndex"></param>
        /// <param name="hclParamColumnInf"></param>
        /// <param name="dtvParamKetteisenInf"></param>
        private void ExecuteKUMI(DataView dtvParamResultInf, DataView dtvParamShigiInf, ExcelExClass exlParamExcelFile, int intParamExcelHeaderRowIndex, HyoCol hclParamColumnInf, DataView dtvParamKetteisenInf)
        {
            int paramKumino = MyParse.TO_Int(dtvParamResultInf[0].Row["KUMINO"]);
            // Comment state is cleared per group, so the footer built from CommentCov reflects
            // only the rows written for this group.
            CommentCov.ListClear();

            // Rows start just below the header row. OutputROUNDKUMI moves lastRecordRow past
            // everything it writes, and the decrement leaves it on the last written row.
            int lastRecordRow = intParamExcelHeaderRowIndex + 1;

            OutputROUNDKUMI(dtvParamResultInf, dtvParamShigiInf, exlParamExcelFile, ref lastRecordRow, hclParamColumnInf, dtvParamKetteisenInf);
            lastRecordRow--;

            // 出力處理
            if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ResultList)
            {
                // If the footer text is only the 凡例 prefix with nothing collected, the footer is
                // blanked. The &07 prefix is the Excel header/footer code that sets font size 7
                // for the text that follows.
                String strTestComt = CommentCov.FooterText();
                if (strTestComt.CompareTo("凡例 ") != 0)
                {
                    exlParamExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                }
                else
                {
                    exlParamExcelFile.PageLeftFooder(string.Empty);
                }
            }
            else
            {
                // For program lists, the YC legend goes into the footer only when the yellow-card
                // code is in m_BikoCommentSortList and also in m_HanreiCommnetList. A repeated
                // entry in the sort list appends the text again. With no match the footer is not
                // set here.
                string strKokaiAndPrliminaryComment = string.Empty;

                foreach (string strBikoCommentSort in m_BikoCommentSortList)
                {
                    if (strBikoCommentSort.Equals(CS_YELLOW_CARD_COMMENT_DISP)
                        && this.m_HanreiCommnetList.Contains(strBikoCommentSort))
                    {
                        if (string.IsNullOrEmpty(strKokaiAndPrliminaryComment))
                        {
                            strKokaiAndPrliminaryComment = "&07" + "凡例　(YC)：警告累積1回";
                        }
                        else
                        {
                            strKokaiAndPrliminaryComment += "　(YC)：警告累積1回";
                        }
                    }
                }
                if (!string.IsNullOrEmpty(strKokaiAndPrliminaryComment))
                {
                    exlParamExcelFile.PageLeftFooder(strKokaiAndPrliminaryComment);
                }
            }
            // Counts distinct KIROKU values still under the filter OutputROUNDKUMI left on the
            // shared attempt view, which limits them to this round and group.
            DataTable dsKumi = dtvParamShigiInf.ToTable(true, new string[] { "KIROKU" });
            DataView dsvKumi = new DataView(dsKumi);

            int targetRecordSu = dsvKumi.Count;
            // Eight values fit on one header row, so 17 distinct values need Math.Ceiling(17 /
            // 8.0) = 3 rows.
            int targetRowCountByKyougisha = (int)Math.Ceiling(targetRecordSu / 8.0);

            // The print-area start row moves down by rows + 3 when more than two rows are needed,
            // and by 5 otherwise. All three patterns give the same amounts, KonseiFLG in two
            // steps. With 3 rows it moves by 6; with 0 to 2 rows it moves by 5.
            switch (this.Dore)
            {
                case CyohyoPatarn.Yosen:
                    if (2 < targetRowCountByKyougisha)
                    {
                        intParamExcelHeaderRowIndex += (targetRowCountByKyougisha + 3);
                    }
                    else
                    {
                        intParamExcelHeaderRowIndex += 5;
                    }
                    break;
                case CyohyoPatarn.Final:
                    if (2 < targetRowCountByKyougisha)
                    {
                        intParamExcelHeaderRowIndex += targetRowCountByKyougisha + 3;
                    }
                    else
                    {
                        intParamExcelHeaderRowIndex += 5;
                    }
                    break;
                case CyohyoPatarn.KonseiFLG:
                    if (2 < targetRowCountByKyougisha)
                    {
                        intParamExcelHeaderRowIndex += 2;
                        intParamExcelHeaderRowIndex += targetRowCountByKyougisha + 1;
                    }
                    else
                    {
                        intParamExcelHeaderRowIndex += 5;
                        // target == 0 || 1 もあり得る
                    }
                    break;
            }

            // The shifted start row and the row after it go to the print-area call, together with
            // the range from column 1 to hclParamColumnInf.End down to lastRecordRow.
            exlParamExcelFile.SetPrintArea(1, intParamExcelHeaderRowIndex, intParamExcelHeaderRowIndex + 1, 1, lastRecordRow, hclParamColumnInf.End);

            // ここで改ページプレビューを設定する
            exlParamExcelFile.SetPageBreakLine(this.SyumokuKbn, ValueSubNo, intParamExcelHeaderRowIndex + 1, lastRecordRow);
        }

        /// <summary>
        /// OutputROUNDKUMIメソッド
        /// </summary>
        /// <param name="dtvParamResultInf"></param>
        /// <param name="dtvParamShigiInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="hclParamColumnInf"></param>
        /// <param name="dtvParamKetteisenInf"></param>
        private void OutputROUNDKUMI(DataView dtvParamResultInf, DataView dtvParamShigiInf, ExcelExClass exlParamExcelFile, ref int intParamExcelRowIndex, HyoCol hclParamColumnInf, DataView dtvParamKetteisenInf)
        {
            ExcelWriteFormat paramFormat = new ExcelWriteFormat();
            // Round, round name and group keys are read from the first result row. After the
            // caller's filters, every row in the view shares them.
            DataRow drKekka = dtvParamResultInf[0].Row;

            int intRoundNo = MyParse.TO_Int(drKekka["ROUNDNO"]);
            string strRoundMei = MyParse.TO_Char(drKekka["ROUNDMEI"]);
            int intKumiNo = MyParse.TO_Int(drKekka["KUMINO"]);

            // Yosen and Final write a title row, a spacer row of height 6.0, then the group row.
            // KonseiFLG writes no title; it sets a row of height 15.0, then the spacer, then the
            // group row. In every case the index ends on the group row before the final increment.
            switch (this.Dore)
            {
                case CyohyoPatarn.Yosen:
                    // タイトル
                    OutputTyakudori2(drKekka, intParamExcelRowIndex, 1, exlParamExcelFile, false);
                    intParamExcelRowIndex = intParamExcelRowIndex + 1;
                    exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 6.0, paramFormat);
                    intParamExcelRowIndex = intParamExcelRowIndex + 1;
                    // ラウンド・組名
                    OutputKumi2(intRoundNo, intKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
                    break;
                case CyohyoPatarn.Final:
                    OutputTyakudori2(drKekka, intParamExcelRowIndex, 1, exlParamExcelFile, false);
                    intParamExcelRowIndex = intParamExcelRowIndex + 1;
                    exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 6.0, paramFormat);
                    // ラウンド・組名
                    intParamExcelRowIndex = intParamExcelRowIndex + 1;
                    OutputKumi2(intRoundNo, intKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
                    break;
                case CyohyoPatarn.KonseiFLG:
                    // 混成種目の場合
                    exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15.0, paramFormat);
                    intParamExcelRowIndex = intParamExcelRowIndex + 1;
                    exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 6.0, paramFormat);
                    intParamExcelRowIndex = intParamExcelRowIndex + 1;
                    // ラウンド・組名
                    OutputKumi2(intRoundNo, intKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
                    break;
            }

            intParamExcelRowIndex = intParamExcelRowIndex + 1;
            // Attempt rows are cut to this round and group, dropping rows whose EXTEND2 is
            // non-empty and not '0'. The filter stays on the shared view for ExecuteKUMI's row
            // count. The rows are copied, so the JYUNI column Write_Hyo adds lands on the copy.
            dtvParamShigiInf.RowFilter = string.Format("TAIKAINO = {0} AND KYOGINO = {1} AND SUBNO = {2} AND ROUNDNO = {3} AND KUMINO = {4} AND NOT( 0 < LEN(EXTEND2) AND EXTEND2 <> '0') ",
                ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intRoundNo, intKumiNo);

            DataTable mShigiTab = dtvParamShigiInf.ToTable();

            DataView mShigiView = new DataView(mShigiTab);
            mShigiView.Sort = dtvParamShigiInf.Sort;
            // Writes the main table and returns the row just after the last competitor block.
            intParamExcelRowIndex = Write_Hyo(intParamExcelRowIndex, dtvParamResultInf, mShigiView, exlParamExcelFile, true, hclParamColumnInf);
            if ((this.ItemsPrintType == ParamKyogi.ItemsPrintType.ResultList))
            {
                // KETTEISEN tables are added only to result lists. Their rows are cut to this
                // round and group, copied, and then narrowed to non-empty KETTEISENNO values other
                // than '0'.
                dtvParamKetteisenInf.RowFilter = string.Format("TAIKAINO = {0} AND KYOGINO = {1} AND SUBNO = {2} AND ROUNDNO = {3} AND KUMINO = {4}",
                    ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intRoundNo, intKumiNo);

                DataTable mKekkaTab = dtvParamKetteisenInf.ToTable();

                DataView mKekkaView = new DataView(mKekkaTab);
                mKekkaView.RowFilter = "0 < LEN(KETTEISENNO) AND KETTEISENNO <> '0'";
                if (0 < dtvParamKetteisenInf.Count)
                {
                    // Sub tables start at column 3 and end three columns earlier, so End 32
                    // becomes 29. They read attempt codes from SIGIKEKKA, ordered by SIGIJYUN.
                    // Because HyoCol is a struct parameter, these changes stay inside this call.
                    hclParamColumnInf.Start = 3;
                    hclParamColumnInf.HeaderEnd = hclParamColumnInf.HeaderEnd;
                    hclParamColumnInf.End = hclParamColumnInf.End - 3;
                    hclParamColumnInf.SigiSeihi = "SIGIKEKKA";
                    hclParamColumnInf.SortKey = "SIGIJYUN";
                    //--------- テンポラリ テーブルを作って決定戦№の昇順の列を作っておきます
                    DataTable mKIndexTab = mKekkaView.ToTable(true, new string[] { "KETTEISENMEI", "KETTEISENNO" });
                    // An integer copy of KETTEISENNO lets entries sort by number, giving 1, 2, 10
                    // rather than 1, 10, 2 as text would. Negative numbers become int.MaxValue, so
                    // they sort last and the loop below skips them.
                    mKIndexTab.Columns.Add("NO", Type.GetType("System.Int32"));
                    DataView mKIndexV = new DataView(mKIndexTab);
                    DataRow drTemp;
                    int TEMPKSNO;
                    for (int i11 = 0; i11 < mKIndexV.Count; i11++)
                    {
                        drTemp = mKIndexV[i11].Row;
                        TEMPKSNO = MyParse.TO_Int(drTemp["KETTEISENNO"]);
                        if (TEMPKSNO < 0) TEMPKSNO = int.MaxValue;
                        drTemp["NO"] = TEMPKSNO;
                    }
                    mKIndexV.Sort = "NO";
                    DataTable mRecordTmp = null;
                    DataView mResultRecordTmp = null;
                    string KSNO = string.Empty;
                    string KSMEI = string.Empty;

                    int i;
                    // Each KETTEISEN gets a title row of height 15.0, using the English name for
                    // English results, followed by its own sub table on the next row.
                    for (i = 0; i < mKIndexV.Count; i++)
                    {
                        drTemp = mKIndexV[i].Row;
                        TEMPKSNO = MyParse.TO_Int(drTemp["NO"]);
                        if (TEMPKSNO != int.MaxValue)
                        {

                            KSNO = MyParse.TO_Char(drTemp["KETTEISENNO"]);
                            KSMEI = MyParse.TO_Char(drTemp["KETTEISENMEI"]);

                            //英文変換
                            if (this.IsEnglishResult())
                            {
                                KSMEI = GetKetteisenMeiForWorldRanking(KSNO, KSMEI);
                            }

                            intParamExcelRowIndex = intParamExcelRowIndex + 1;
                            exlParamExcelFile.Write(intParamExcelRowIndex, 1, KSMEI, 12, true);
                            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15.0, paramFormat);

                            intParamExcelRowIndex = intParamExcelRowIndex + 1;
                            // Competitor rows for this KETTEISENNO are reduced to distinct
                            // personal columns, so each person appears once however many attempt
                            // rows they have.
                            mKekkaView.RowFilter = string.Format("KetteisenNO = '{0}'", KSNO);

                            DataTable mSenTmp = mKekkaView.ToTable(true, new string[] { "ROUNDNO", "JYUNI", "LANE", "NUMBER1", "NUMBER2", "KYOGISYAKANA", "KYOGISYAMEI", "GAKUNEN", "SEINEN", "KOJINSYOZOKUTIMEI", "SYOZOKUMEI" });
                            mRecordTmp = mSenTmp;
                            DataView mSentmpV = new DataView(mSenTmp);
                            mResultRecordTmp = mSentmpV;

                            // Attempt rows keep only those where KETTEISENNO equals KETTEISENFLG,
                            // ordered by SIGIJYUN. The filter is replaced for each KETTEISEN, so
                            // earlier ones do not affect it.
                            mKekkaView.RowFilter = string.Format("(KetteisenNO = '{0}') AND KETTEISENNO = KETTEISENFLG", KSNO);

                            DataTable mSigiTmp = mKekkaView.ToTable();

                            DataView mSigiTmpV = new DataView(mSigiTmp);
                            mSigiTmpV.Sort = "SIGIJYUN";

                            // Writes a sub table and returns the row after its last block, where
                            // the next KETTEISEN title goes.
                            intParamExcelRowIndex = Write_Hyo(intParamExcelRowIndex, mResultRecordTmp, mSigiTmpV, exlParamExcelFile, false, hclParamColumnInf);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// OutputHyoHeaderメソッド
        /// </summary>
        /// <param name="intParamRoundNo"></param>
        /// <param name="dtvParamShigiInf"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="intParamKyougishaSuu"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="blnParamIsMainHyou"></param>
        /// <param name="intTargetRowCountByKyougisha"></param>
        /// <param name="hclParamColumnInf"></param>
        /// <param name="blnParamIsResultKirokuNashi"></param>
        /// <returns></returns>
        private SigiChiSort OutputHyoHeader(int intParamRoundNo, DataView dtvParamShigiInf, ref int intParamExcelRowIndex, int intParamKyougishaSuu, ExcelExClass exlParamExcelFile, bool blnParamIsMainHyou, out int intTargetRowCountByKyougisha, HyoCol hclParamColumnInf, bool blnParamIsResultKirokuNashi)
        {
            int intExcelStartColumnIndex;

            // The header block spans intTargetRowCountByKyougisha rows from intExcelFirstRowIdx.
            // Each competitor below it takes the same number of rows, so borders and titles are
            // all measured from this row.
            int intExcelFirstRowIdx = intParamExcelRowIndex;
            DataTable dsSigi;
            DataView dsvSigi;
            SigiChiSort sigiChiSort = new SigiChiSort();

            // The main table lists each distinct KIROKU value once in ascending order. The sub
            // table keeps value and sort-key pairs ordered by the key, so one value can appear
            // under different keys.
            if (blnParamIsMainHyou)
            {
                dsSigi = dtvParamShigiInf.ToTable(true, new string[] { "KIROKU" });
                dsvSigi = new DataView(dsSigi);
                dsvSigi.Sort = "KIROKU";
            }
            else
            {
                //追加されたカラムはのソートキーに設定する
                dsSigi = dtvParamShigiInf.ToTable(true, new string[] { "KIROKU", hclParamColumnInf.SortKey });
                dsvSigi = new DataView(dsSigi);
                dsvSigi.Sort = hclParamColumnInf.SortKey;
            }
            decimal mShigiRtyangi;
            string mShigiRtyangiComment;

            int intTargetRecordSu = dsvSigi.Count;

            // One header row per eight values, never fewer than two: 3 values give 2 rows, and 20
            // values give 3.
            intTargetRowCountByKyougisha = (int)Math.Ceiling(intTargetRecordSu / 8.0);
            if (2 < intTargetRowCountByKyougisha)
            {
                intParamExcelRowIndex += (intTargetRowCountByKyougisha / 2 - 1);
            }
            else
            {
                intTargetRowCountByKyougisha = 2;
            }

            ExcelWriteFormat paramFormat = new ExcelWriteFormat();
            paramFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

            for (int i1 = 0; i1 < intTargetRowCountByKyougisha; i1++)
            {
                exlParamExcelFile.SetRowHeight(intExcelFirstRowIdx + i1, 1, 10.5, paramFormat);
            }
            // intExcelStartColumnIndex holds the table's last row: the header rows plus one block
            // per competitor. Program lists, and result lists with no results, reserve
            // XmlCov.KoteiRow blocks when there are no competitors. With first row 10, 5
            // competitors and 2 rows each, the last row is 10 + 6 * 2 - 1 = 21.
            if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ProgramList || blnParamIsResultKirokuNashi == true)
            {
                if (intParamKyougishaSuu == 0)
                {
                    intExcelStartColumnIndex = intExcelFirstRowIdx + (XmlCov.KoteiRow + 1) * intTargetRowCountByKyougisha - 1;
                }
                else
                {
                    intExcelStartColumnIndex = intExcelFirstRowIdx + (intParamKyougishaSuu + 1) * intTargetRowCountByKyougisha - 1;
                }
            }
            else
            {
                intExcelStartColumnIndex = intExcelFirstRowIdx + (intParamKyougishaSuu + 1) * intTargetRowCountByKyougisha - 1;
            }

            exlParamExcelFile.Line(intExcelFirstRowIdx, hclParamColumnInf.Start, intExcelStartColumnIndex, hclParamColumnInf.HeaderEnd, ExcelBaseClass.MyLinePosition.Vertical);
            // Dotted hairline grid over columns HeaderEnd + 1 to HeaderEnd + 24, covering only the
            // competitor rows below the header block.
            exlParamExcelFile.Line(intExcelFirstRowIdx + intTargetRowCountByKyougisha, hclParamColumnInf.HeaderEnd + 1, intExcelStartColumnIndex, hclParamColumnInf.HeaderEnd + 24, ExcelBaseClass.MyLinePosition.All, ExcelBaseClass.MyLineBold.B1_Hairline, ExcelBaseClass.MyLineStyle.Dot);
            //柱線
            for (int intLineIndex = 0; intLineIndex <= 8; intLineIndex++)
            {
                // Nine left borders at HeaderEnd + 1 + 3k, for k from 0 to 8, split the grid into
                // eight groups of three columns. With HeaderEnd 6 they fall on columns 7, 10, and
                // so on up to 31; the last one closes the eighth group.
                exlParamExcelFile.Line(intExcelFirstRowIdx, hclParamColumnInf.HeaderEnd + 1 + (intLineIndex * 3), intExcelStartColumnIndex, hclParamColumnInf.HeaderEnd + 1 + (intLineIndex * 3), ExcelBaseClass.MyLinePosition.Left);
            }

            if (blnParamIsMainHyou == true)
            {
                // Only the main table gets vertical lines for the columns after the grid. The
                // outer frame and the line under the header block are then drawn from Start to End
                // for both kinds.
                exlParamExcelFile.Line(intExcelFirstRowIdx, hclParamColumnInf.HeaderEnd + 24 + 1, intExcelStartColumnIndex, hclParamColumnInf.End, ExcelBaseClass.MyLinePosition.Vertical);
            }
            exlParamExcelFile.Line(intExcelFirstRowIdx, hclParamColumnInf.Start, intExcelStartColumnIndex, hclParamColumnInf.End, ExcelBaseClass.MyLinePosition.Fream);
            exlParamExcelFile.Line(intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, hclParamColumnInf.Start, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, hclParamColumnInf.End);
            int intExcelColumnIndex;
            // Column cursor for header titles. It must land on the same columns Write_Hyo uses for
            // each competitor row, or titles and values drift apart.
            intExcelColumnIndex = 1;

            ExcelWriteFormat paramFormat2 = new ExcelWriteFormat();
            paramFormat2.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            // Main result lists begin with a JYUNI column, then the column titled by
            // XmlCov.LeanTitle. Sub tables skip the same number of columns without titles. For
            // English results each title goes through ToEnglishString.
            if (blnParamIsMainHyou == true)
            {
                if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ResultList)
                {
                    if (IsEnglishResult())
                    {
                        exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                        exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, ToEnglishString("順位"), paramFormat);
                        exlParamExcelFile.TextFit(intExcelFirstRowIdx, intExcelColumnIndex);
                    }
                    else
                    {
                        exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                        exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, "順位", paramFormat);
                    }
                    intExcelColumnIndex++;
                }
                exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                if (IsEnglishResult())
                {
                    exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, ToEnglishString(XmlCov.LeanTitle()), paramFormat);
                }
                else
                {
                    exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, XmlCov.LeanTitle(), paramFormat);
                }
                intExcelColumnIndex++;
            }
            else
            {
                if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ResultList)
                {
                    intExcelColumnIndex++;
                }
                intExcelColumnIndex++;
            }
            if (IsEnglishResult())
            {
                exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, ToEnglishString("ﾅﾝﾊﾞｰ"), paramFormat);
                intExcelColumnIndex++;
                exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, ToEnglishString("氏名"), paramFormat2);
                intExcelColumnIndex++;
                exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, ToEnglishString("所属"), paramFormat2);
                intExcelColumnIndex++;
            }
            else
            {
                exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, "ﾅﾝﾊﾞｰ", paramFormat);
                intExcelColumnIndex++;
                exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, "氏名", paramFormat2);
                intExcelColumnIndex++;
                exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, "所属", paramFormat2);
                intExcelColumnIndex++;
            }
            // Program lists other than KonseiFLG reserve one column. It gets a title only when
            // PrivateProFile.PrintShikakuKiroku is 1, and the title depends on whether this is the
            // first Yosen round. Every program list then skips one more column before the grid,
            // matching Write_Hyo.
            int intVisibleType;
            if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ProgramList)
            {
                if (this.Dore != CyohyoPatarn.KonseiFLG)
                {
                    intVisibleType = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);
                    if (intVisibleType == 1)
                    {
                        if (XmlCov.RoundCodeByFirstYosen == intParamRoundNo)
                        {
                            exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                            exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, "資格\r\n記録", paramFormat);
                        }
                        else
                        {
                            exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                            exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, "前記録", paramFormat);
                        }
                    }
                    intExcelColumnIndex++;
                }
                intExcelColumnIndex++;
            }

            // KIROKU marks the first grid column. The row index is saved in intPARAM9 while value
            // cells are written from the first header row.
            int KIROKU = intExcelColumnIndex;
            int intFindRowSu = 0;
            int holdStartRow;
            int intPARAM9 = intParamExcelRowIndex;
            intParamExcelRowIndex = intExcelFirstRowIdx;
            // When there are no values to show, each of the eight three-column groups gets the
            // placeholder "m" in the first header row.
            if ((this.ItemsPrintType == ParamKyogi.ItemsPrintType.ProgramList) || (blnParamIsResultKirokuNashi == true))
            {
                ExcelWriteFormat ef = new ExcelWriteFormat();
                for (int i1 = 0; i1 < 8; i1++)
                {
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, intExcelColumnIndex + i1 * 3, intParamExcelRowIndex, intExcelColumnIndex + i1 * 3 + 2);
                    exlParamExcelFile.Write2(intParamExcelRowIndex, intExcelColumnIndex + i1 * 3, "m", ef);
                }
            }
            else
            {
                // Values are placed by column group: the k-th value (counting from 0) goes to
                // group k % 8, row k / 8. With 10 values, the ninth and tenth land in groups 0 and
                // 1 of the second row. Each cell's row offset, column and value (plus the sort key
                // for sub tables) go into sigiChiSort, which Write_Hyo uses to find where each
                // attempt is written.
                ExcelWriteFormat paramFormat3 = new ExcelWriteFormat();
                paramFormat3.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                for (int i1 = 0; i1 < 8; i1++)
                {
                    intFindRowSu = i1;
                    holdStartRow = 0;
                    while (intFindRowSu < intTargetRecordSu)
                    {
                        mShigiRtyangi = MyParse.TO_Decimal(dsvSigi[intFindRowSu].Row["KIROKU"]);
                        mShigiRtyangiComment = XmlCov.Write_Kiroku(mShigiRtyangi);

                        intExcelColumnIndex = KIROKU + i1 * 3;
                        exlParamExcelFile.MergeCells(intParamExcelRowIndex + holdStartRow, intExcelColumnIndex, intParamExcelRowIndex + holdStartRow, intExcelColumnIndex + 2);
                        exlParamExcelFile.Write2(intParamExcelRowIndex + holdStartRow, intExcelColumnIndex, mShigiRtyangiComment, paramFormat3);
                        if (blnParamIsMainHyou == true)
                        {
                            sigiChiSort.Add(holdStartRow, intExcelColumnIndex, mShigiRtyangi);
                        }
                        else
                        {
                            string sortKey = MyParse.TO_Char(dsvSigi[intFindRowSu].Row[hclParamColumnInf.SortKey]);
                            sigiChiSort.Add(holdStartRow, intExcelColumnIndex, mShigiRtyangi, sortKey);
                        }

                        intFindRowSu += 8;
                        holdStartRow++;
                    }
                }
            }

            // The columns after the grid hold the record, then one or two columns whose titles
            // depend on Dore and the print type, then the comment column. Only the main table gets
            // these titles. A Final result list leaves the middle column untitled, but the cursor
            // still moves past it.
            intExcelColumnIndex = KIROKU + 24;
            intParamExcelRowIndex = intPARAM9;
            if (blnParamIsMainHyou == true)
            {
                if (IsEnglishResult())
                {
                    exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                    exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, ToEnglishString("記録"), paramFormat);
                    intExcelColumnIndex++;
                }
                else
                {
                    exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                    exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, "記録", paramFormat);
                    intExcelColumnIndex++;
                }
                switch (this.Dore)
                {
                    case CyohyoPatarn.Final:
                        if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ProgramList)
                        {

                            if (IsEnglishResult())
                            {
                                exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                                exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, ToEnglishString("順位"), paramFormat);
                            }
                            else
                            {
                                exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                                exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, "順位", paramFormat);
                            }
                        }
                        break;
                    case CyohyoPatarn.Yosen:
                        exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                        if (IsEnglishResult())
                        {
                            if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ProgramList)
                            {
                                exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, ToEnglishString("順位"), paramFormat);
                            }
                            else
                            {
                                exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, string.Empty, paramFormat);
                            }
                        }
                        else
                        {
                            if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ProgramList)
                            {
                                exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, "順位", paramFormat);
                            }
                            else
                            {
                                exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, "通過", paramFormat);
                            }
                        }
                        break;
                    case CyohyoPatarn.KonseiFLG:
                        if (IsEnglishResult())
                        {
                            exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                            exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, ToEnglishString("得点"), paramFormat);
                        }
                        else
                        {
                            exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                            exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, "得点", paramFormat);
                        }

                        if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ProgramList)
                        {
                            intExcelColumnIndex++;
                            if (IsEnglishResult())
                            {
                                exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                                exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, ToEnglishString("順位"), paramFormat);
                            }
                            else
                            {
                                exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                                exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, "順位", paramFormat);
                            }
                        }
                        break;
                }
                intExcelColumnIndex++;
                if (IsEnglishResult())
                {
                    exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                    exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, ToEnglishString("ｺﾒﾝﾄ"), paramFormat);
                }
                else
                {
                    exlParamExcelFile.MergeCells(intExcelFirstRowIdx, intExcelColumnIndex, intExcelFirstRowIdx + intTargetRowCountByKyougisha - 1, intExcelColumnIndex);
                    exlParamExcelFile.Write2(intExcelFirstRowIdx, intExcelColumnIndex, "ｺﾒﾝﾄ", paramFormat);
                }
            }

            // Returns the row just below the header block through the ref parameter, where
            // Write_Hyo writes the first competitor.
            intParamExcelRowIndex = intExcelFirstRowIdx;

            intParamExcelRowIndex = intParamExcelRowIndex + intTargetRowCountByKyougisha;

            return sigiChiSort;
        }

        /// <summary>
        /// Write_Hyoメソッド
        /// </summary>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="dtvParamResultInf"></param>
        /// <param name="dtvParamShigiInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="blnParamIsMainHyou"></param>
        /// <param name="hclParamColumnInf"></param>
        /// <returns></returns>
        protected int Write_Hyo(int intParamExcelRowIndex, DataView dtvParamResultInf, DataView dtvParamShigiInf, ExcelExClass exlParamExcelFile, bool blnParamIsMainHyou, HyoCol hclParamColumnInf)
        {
            int intTargetRowCountByKyougisha;
            decimal mShigiRtyangi;
            bool blnJyuniFlg = true;

            #region 順位
            // JYUNI is copied onto attempt rows once per table. Each attempt row gets the JYUNI of
            // the result row with the same LANE, and negative values become int.MaxValue - 2. The
            // column test is on the underlying table, so a table filled once is not filled again.
            // The attempt view's RowFilter is cleared afterwards.
            DataTable dtMain = dtvParamShigiInf.Table;
            if (dtMain.Columns.Contains("JYUNI") == false)
            {
                dtMain.Columns.Add("JYUNI", Type.GetType("System.Int32"));

                int laneNo;
                int jyuniNo;

                for (int pri = 0; pri < dtvParamResultInf.Count; pri++)
                {
                    laneNo = MyParse.TO_Int(dtvParamResultInf[pri].Row["LANE"]);
                    jyuniNo = MyParse.TO_Int(dtvParamResultInf[pri].Row["JYUNI"]);
                    if (jyuniNo < 0)
                    {
                        jyuniNo = int.MaxValue - 2;
                    }

                    dtvParamShigiInf.RowFilter = "LANE = " + laneNo;
                    for (int prk = 0; prk < dtvParamShigiInf.Count; prk++)
                    {
                        dtvParamShigiInf[prk].Row["JYUNI"] = jyuniNo;
                    }
                }

                dtvParamShigiInf.RowFilter = "";
            }
            #endregion

            // Round is read from the first result row. intParamKyougishaSuu counts the rows. It
            // becomes 0 when a single program-list row has LANE below 1, or when the first row of
            // a main result list does.
            int intParamRoundNo = MyParse.TO_Int(dtvParamResultInf[0].Row["ROUNDNO"]);
            int intParamKyougishaSuu = dtvParamResultInf.Count;
            bool isKiken = false;

            if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ProgramList)
            {
                if (blnParamIsMainHyou == true)
                {
                    if (intParamKyougishaSuu == 1)
                    {
                        int intLane = MyParse.TO_Int(dtvParamResultInf[0].Row["LANE"]);
                        if (intLane < 1) intParamKyougishaSuu = 0;
                    }
                }
            }
            else if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ResultList)
            {
                // A main result list counts as having no results (isKiken) unless some row's
                // KYOGIFLG equals the Completed or UnderDiscussion code. In that case the rows are
                // re-sorted with the program-list sort, and the header shows placeholders instead
                // of values.
                if (blnParamIsMainHyou == true)
                {
                    isKiken = true;
                    foreach (DataRowView drvResult in dtvParamResultInf)
                    {
                        if (m_EventState.GetCode("Completed") == MyParse.TO_Int(drvResult["KYOGIFLG"])
                            || m_EventState.GetCode("UnderDiscussion") == MyParse.TO_Int(drvResult["KYOGIFLG"]))
                        {
                            isKiken = false;
                            break;
                        }
                    }

                    int intLane = MyParse.TO_Int(dtvParamResultInf[0].Row["LANE"]);
                    if (intLane < 1) intParamKyougishaSuu = 0;

                    if (isKiken)
                    {
                        ResultSort resultSort = new ResultSort(this.ValueSortID);
                        dtvParamResultInf = resultSort.PrintProgramListSort(this.SyumokuKbn, dtvParamResultInf);
                    }

                }
            }

            // The header call also returns the rows per competitor, and the sigiChiSort map of
            // value positions that result lists fill.
            SigiChiSort sigiChiSort = OutputHyoHeader(intParamRoundNo
                                                    , dtvParamShigiInf
                                                    , ref intParamExcelRowIndex
                                                    , intParamKyougishaSuu
                                                    , exlParamExcelFile
                                                    , blnParamIsMainHyou
                                                    , out intTargetRowCountByKyougisha
                                                    , hclParamColumnInf
                                                    , isKiken);

            DataRow drResult;

            ExcelWriteFormat paramFormat3 = new ExcelWriteFormat();
            paramFormat3.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            paramFormat3.SetFontSize = 8;

            // With no competitors, a main table prints XmlCov.KoteiRow empty numbered blocks
            // instead of data. Program lists put the numbers in column 1, and result lists without
            // results put them in column 2. The method then returns the row below the last block.
            if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ProgramList && isKiken == false)
            {
                if (blnParamIsMainHyou == true)
                {
                    if (intParamKyougishaSuu == 0)
                    {
                        for (int rec = 1; rec <= XmlCov.KoteiRow; rec++)
                        {
                            exlParamExcelFile.Line(intParamExcelRowIndex + intTargetRowCountByKyougisha - 1, 1, intParamExcelRowIndex + intTargetRowCountByKyougisha - 1, hclParamColumnInf.End);
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, rec.ToString(), paramFormat3);
                            intParamExcelRowIndex += intTargetRowCountByKyougisha;
                        }
                        return intParamExcelRowIndex;
                    }
                }
            }
            if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ResultList && isKiken == true)
            {
                if (blnParamIsMainHyou == true)
                {
                    if (intParamKyougishaSuu == 0)
                    {
                        for (int rec = 1; rec <= XmlCov.KoteiRow; rec++)
                        {
                            exlParamExcelFile.Line(intParamExcelRowIndex + intTargetRowCountByKyougisha - 1, 1, intParamExcelRowIndex + intTargetRowCountByKyougisha - 1, hclParamColumnInf.End);
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, rec.ToString(), paramFormat3);
                            intParamExcelRowIndex += intTargetRowCountByKyougisha;
                        }
                        return intParamExcelRowIndex;
                    }
                }
            }

            ExcelWriteFormat paramFormat4 = new ExcelWriteFormat();
            paramFormat4.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            paramFormat4.SetFontSize = 7;

            ExcelWriteFormat paramFormat5 = new ExcelWriteFormat();
            paramFormat5.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
            paramFormat5.SetFontSize = 8;

            ExcelWriteFormat paramFormatHidari = new ExcelWriteFormat();
            paramFormatHidari.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            paramFormatHidari.SetFontSize = 8;

            ExcelWriteFormat paramFormatHidari7 = new ExcelWriteFormat();
            paramFormatHidari7.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            paramFormatHidari7.SetFontSize = 7;

            // Each result row fills one block of intTargetRowCountByKyougisha rows. Most values go
            // on the block's second row; kana and area go on its first.
            for (int intRecordCounter = 0; intRecordCounter < dtvParamResultInf.Count; intRecordCounter++)
            {
                for (int intCounter = 0; intCounter < intTargetRowCountByKyougisha; intCounter++)
                {
                    exlParamExcelFile.SetRowHeight(intParamExcelRowIndex + intCounter, 1, 10.5, paramFormat3);
                }
                // captSheetNo is the column cursor, despite its name. It follows the header's
                // column order: JYUNI for result lists, LANE, number, name, organisation, the
                // optional program-list columns, 24 grid columns, then record, pattern column and
                // comment. Sub tables start two columns in.
                int captSheetNo = 1;
                drResult = dtvParamResultInf[intRecordCounter].Row;
                int intLane = MyParse.TO_Int(drResult["LANE"]);//レーン
                if (blnParamIsMainHyou == true)
                {
                    if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ResultList)
                    {
                        if (isKiken == false)
                        {
                            // JyuniDisplayCov also sets blnJyuniFlg, which CovRyaku uses later.
                            // The flag is only updated here, so rows that skip this call keep the
                            // value from an earlier row, or the initial true.
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, captSheetNo, XmlCov.JyuniDisplayCov(MyParse.TO_Int(drResult["JYUNI"]), out blnJyuniFlg), paramFormat3);
                        }
                        captSheetNo++;
                    }
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, captSheetNo, MyParse.TO_Char(intLane), paramFormat3);
                    captSheetNo++;
                }
                else
                {
                    captSheetNo += 2;
                }


                string StrNumber = Write_KyogisyaNumber(MyParse.TO_Char(drResult["NUMBER1"]), MyParse.TO_Int(drResult["NUMBER2"]));
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, captSheetNo, StrNumber, paramFormat3);
                captSheetNo++;

                // Kana is written above the name only when PrintFieldKyougishaMeiKana is exactly
                // "1".
                if ((PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1")))
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, captSheetNo, MyParse.TO_Char(drResult["KYOGISYAKANA"]), paramFormatHidari7);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, captSheetNo);
                }
                string KyogisyaMei = IniCov.Write_Shimei(MyParse.TO_Char(drResult["KYOGISYAMEI"]), MyParse.TO_Char(drResult["GAKUNEN"]), MyParse.TO_Char(drResult["SEINEN"]));
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, captSheetNo, KyogisyaMei, paramFormatHidari);

                string KyogishaComment = KyogisyaMei;
                // Program and roll-call lists add the GetBikoStrting text after the name,
                // separated by a full-width space. Each comma-separated code is recorded once in
                // m_HanreiCommnetList for the footer.
                if ((this.ItemsPrintType == ParamKyogi.ItemsPrintType.ProgramList) ||
                    (this.ItemsPrintType == ParamKyogi.ItemsPrintType.RollCallList))
                {
                    string strHanrei = GetBikoStrting(ValueKYOGINO, MyParse.TO_Int(drResult["SUBNO"]), MyParse.TO_Int(drResult["ROUNDNO"]), string.Empty, MyParse.TO_Char(drResult["EXTEND8"]));
                    if (!string.IsNullOrEmpty(strHanrei))
                    {
                        string[] commnets = strHanrei.Split(',');
                        foreach (string temp in commnets)
                        {
                            if (!m_HanreiCommnetList.Contains(temp))
                            {
                                m_HanreiCommnetList.Add(temp);
                            }
                        }
                        KyogishaComment += "　" + strHanrei;
                    }
                }

                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, captSheetNo, KyogishaComment, paramFormatHidari);
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, captSheetNo);
                captSheetNo++;

                // The area and organisation texts share one column, on the block's first and
                // second rows, each shown only when its IniCov flag is set.
                if (IniCov.Visible_Syozokuchi)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, captSheetNo, MyParse.TO_Char(drResult["KOJINSYOZOKUTIMEI"]), paramFormatHidari7);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, captSheetNo);
                }
                if (IniCov.Visible_Syozoku)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, captSheetNo, MyParse.TO_Char(drResult["SYOZOKUMEI"]), paramFormatHidari);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, captSheetNo);
                }
                captSheetNo++;

                // Program lists other than KonseiFLG show SANKAKYOGI_KIROKU on the first Yosen
                // round and GetKirokuBf on other rounds. This goes on the block's last row, and
                // only when PrintShikakuKiroku is 1. OPENFLG 1 writes OP into column 32.
                // Convert.ToInt32 throws on a DBNull OPENFLG.
                if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ProgramList)
                {
                    if (this.Dore != CyohyoPatarn.KonseiFLG)
                    {
                        int intVisibleType;
                        intVisibleType = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);
                        if (intVisibleType == 1)
                        {
                            if (XmlCov.RoundCodeByFirstYosen == intParamRoundNo)
                            {
                                decimal SANKAKYOGI_KIROKU = MyParse.TO_Decimal(drResult["SANKAKYOGI_KIROKU"]);
                                exlParamExcelFile.Write2(intParamExcelRowIndex + intTargetRowCountByKyougisha - 1, captSheetNo, XmlCov.Write_Kiroku(SANKAKYOGI_KIROKU), paramFormat5);
                                captSheetNo++;
                            }
                            else
                            {
                                exlParamExcelFile.Write2(intParamExcelRowIndex + intTargetRowCountByKyougisha - 1, captSheetNo, GetKirokuBf(drResult), paramFormat5);
                                captSheetNo++;
                            }
                        }
                        else
                        {
                            captSheetNo++;
                        }
                    }
                    captSheetNo++;
                    int openflg = System.Convert.ToInt32(drResult["OPENFLG"]);
                    if (openflg == 1)
                    {
                        exlParamExcelFile.Write2(intParamExcelRowIndex + intTargetRowCountByKyougisha - 1, 32, "OP", paramFormat5);
                    }
                }
                string strLaneWhere;
                // The attempt view is narrowed to this competitor's LANE. The filter stays set
                // until the next row replaces it.
                strLaneWhere = string.Concat("LANE = ", intLane.ToString());
                dtvParamShigiInf.RowFilter = strLaneWhere;

                // mTEMP2 and mTEMP3 hold the row offset and first column of the grid cell for the
                // current value. mTEMP1 is the offset of the next code within that cell's group.
                int mTEMP1 = 0;
                int mTEMP2 = int.MinValue;
                int mTEMP3 = int.MinValue;
                bool blnKirokuNashi = false;
                bool blnAbstention = false;

                int intNoTaiKenCount = 0;
                if ((this.ItemsPrintType == ParamKyogi.ItemsPrintType.ResultList) && isKiken == false)
                {

                    #region 試技結果
                    // Result lists with results only. sigiChiSort.Clear is called before each
                    // competitor. Whenever the value changes (and, for sub tables, the sort key),
                    // Find locates its cell and the offset restarts at 0. Codes a,b for a value at
                    // row 1, column 13 go to columns 13 and 14 of that row.
                    sigiChiSort.Clear();

                    for (int intRecordCounter2 = 0; intRecordCounter2 < dtvParamShigiInf.Count; intRecordCounter2++)
                    {
                        mShigiRtyangi = MyParse.TO_Decimal(dtvParamShigiInf[intRecordCounter2].Row["KIROKU"]);
                        if (blnParamIsMainHyou == true)
                        {
                            if (false == sigiChiSort.ActiveEquals(mShigiRtyangi))
                            {
                                sigiChiSort.Find(mShigiRtyangi);
                                mTEMP2 = sigiChiSort.GetRowSu;
                                mTEMP3 = sigiChiSort.GetColIdx;
                                mTEMP1 = 0;
                            }
                        }
                        else
                        {
                            string sortKey = MyParse.TO_Char(dtvParamShigiInf[intRecordCounter2].Row[hclParamColumnInf.SortKey]);
                            if (false == sigiChiSort.ActiveEquals(mShigiRtyangi, sortKey))
                            {
                                sigiChiSort.Find(mShigiRtyangi, sortKey);
                                mTEMP2 = sigiChiSort.GetRowSu;
                                mTEMP3 = sigiChiSort.GetColIdx;
                                mTEMP1 = 0;
                            }
                        }

                        string ITEM2 = MyParse.TO_Char(dtvParamShigiInf[intRecordCounter2].Row[hclParamColumnInf.SigiSeihi]);
                        if (!string.IsNullOrEmpty(ITEM2))
                        {
                            string[] test = ITEM2.Split(',');
                            foreach (string itemTmp in test)
                            {
                                int Result = MyParse.TO_Int(itemTmp);
                                exlParamExcelFile.Write2(intParamExcelRowIndex + (mTEMP2), mTEMP3 + mTEMP1, m_AttemptResult.Conv(Result), paramFormat4);
                                mTEMP1++;
                                string sigikekaStr = m_AttemptResult.GetId(Result);
                                // Counts failures in a row. Failure adds one, and Clear resets the
                                // count only while it is below 3, so once three failures in a row
                                // are seen the count stays at 3 or more. Failure, Failure, Clear
                                // gives 0; three Failures then Clear gives 3. Any Abstention sets
                                // blnAbstention.
                                switch (sigikekaStr)
                                {
                                    case "Clear":
                                        if (intNoTaiKenCount < 3)
                                        {
                                            intNoTaiKenCount = 0;
                                        }
                                        break;
                                    case "Failure":
                                        intNoTaiKenCount++;
                                        break;
                                    case "Abstention":
                                        blnAbstention = true;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                    #endregion 
                }
                // Skips the 24 grid columns to reach the record column.
                captSheetNo += 24;
                if (blnParamIsMainHyou == true)
                {
                    if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ResultList)
                    {
                        //記録
                        decimal cchRecording = MyParse.TO_Decimal(drResult["KIROKU"]);
                        // The record is formatted by mRecordingUnits.ConvertDisplay using
                        // SyumokuKbn and KirokuKbn, both set by SQLResultMain.
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, captSheetNo, this.mRecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, cchRecording), paramFormat5);
                        captSheetNo++;

                        switch (Dore)
                        {
                            case CyohyoPatarn.Yosen:
                                // Yosen writes the short text of the m_AdvancingCommentList entry
                                // whose COMMENT_NO equals TUUKA, or an empty string when none
                                // matches. That text's number is then passed to
                                // CommentCov.CovRyaku.
                                string comment = string.Empty;
                                int intPlus = MyParse.TO_Int(drResult["TUUKA"]);
                                int indexTmp = m_AdvancingCommentList.FindIndex(delegate(ADVANCING_COMMENT_INFO info) { return info.COMMENT_NO == intPlus; });
                                if (0 <= indexTmp)
                                {
                                    comment = m_AdvancingCommentList[indexTmp].COMMENT_RYAKU;
                                }
                                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, captSheetNo, comment, paramFormat5);

                                string strKekkaCommentNo = CommentCov.GetCommentNo(comment);
                                CommentCov.CovRyaku(strKekkaCommentNo, blnJyuniFlg);

                                break;
                            case CyohyoPatarn.KonseiFLG:
                                // KonseiFLG writes TOKUTEN, converted to int, into the pattern
                                // column.
                                exlParamExcelFile.Write(intParamExcelRowIndex + 1, captSheetNo
                                    , MyParse.TO_Char(MyParse.TO_Int(drResult["TOKUTEN"])));
                                break;
                        }
                        captSheetNo++;

                        // A record of 0 or less counts as having no record for CovRyaku when three
                        // failures in a row or an abstention were seen.
                        if (cchRecording <= 0)
                        {
                            if (3 <= intNoTaiKenCount)
                            {
                                blnKirokuNashi = true;
                            }
                            else if (blnAbstention)
                            {
                                blnKirokuNashi = true;
                            }
                        }

                        string strAfterProFile;
                        // For KonseiFLG, if the converted comment contains any of the three
                        // MissionSettings texts and TOKUTEN is empty, 0 is written into the points
                        // column one to the left.
                        if (Dore == CyohyoPatarn.KonseiFLG)
                        {
                            strAfterProFile = CommentCov.CovRyaku(MyParse.TO_Char(drResult["RCOMMENT"]), blnJyuniFlg, blnKirokuNashi);
                            string TOKUTEN = MyParse.TO_Char(drResult["TOKUTEN"]);
                            if (strAfterProFile.Contains(m_CommentStr) ||
                                strAfterProFile.Contains(m_CommentStr2) ||
                                strAfterProFile.Contains(m_CommentStr3))
                            {
                                if (string.IsNullOrEmpty(TOKUTEN))
                                {
                                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, captSheetNo - 1, "0", paramFormat5);
                                }
                            }
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, captSheetNo, strAfterProFile, paramFormatHidari);
                        }
                        else
                        {
                            strAfterProFile = CommentCov.CovRyaku(MyParse.TO_Char(drResult["RCOMMENT"]), blnJyuniFlg, blnKirokuNashi);
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, captSheetNo, strAfterProFile, paramFormatHidari);
                        }
                        exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, captSheetNo);
                    }
                    else
                    {
                        // Program lists skip the record and pattern columns. Sub tables move the
                        // cursor back one column, so their bottom line stops one column short of
                        // the main table's.
                        captSheetNo += 2;
                    }
                }
                else
                {
                    captSheetNo--;
                }

                // The bottom border of each block runs from column 1 (main) or column 3 (sub) to
                // the cursor. For KonseiFLG program lists it runs one column further.
                if (blnParamIsMainHyou == true)
                {
                    if ((this.ItemsPrintType == ParamKyogi.ItemsPrintType.ProgramList) && (this.Dore == CyohyoPatarn.KonseiFLG))
                    {
                        exlParamExcelFile.Line(intParamExcelRowIndex + intTargetRowCountByKyougisha - 1, 1
                                                , intParamExcelRowIndex + intTargetRowCountByKyougisha - 1, (captSheetNo + 1));
                    }
                    else
                    {
                        exlParamExcelFile.Line(intParamExcelRowIndex + intTargetRowCountByKyougisha - 1, 1
                                                , intParamExcelRowIndex + intTargetRowCountByKyougisha - 1, captSheetNo);
                    }
                }
                else
                {
                    exlParamExcelFile.Line(intParamExcelRowIndex + intTargetRowCountByKyougisha - 1, 3, intParamExcelRowIndex + intTargetRowCountByKyougisha - 1, captSheetNo);
                }

                // Moves to the next competitor's block; the final value returned is the row after
                // the last block.
                intParamExcelRowIndex += intTargetRowCountByKyougisha;
            }

            return intParamExcelRowIndex;
        }

        #endregion

        #region ヘルパメソッド

        /// <summary>
        /// ReadTempletePathメソッド
        /// </summary>
        /// <param name="intParamRoundNo"></param>
        /// <param name="strParamFilePath"></param>
        /// <param name="intParamSheetIndex"></param>
        /// <param name="intTempleteSheetCount"></param>
        private void ReadTempletePath(int intParamRoundNo, out string strParamFilePath, out int intParamSheetIndex, out int intTempleteSheetCount)
        {
            // Sets Dore as a side effect: Final when XmlCov.LastRoundCheck accepts the round,
            // otherwise Yosen. KonseiFLG is never changed here. All later layout choices read
            // Dore, so this must run before a round's header and rows are written.
            if (this.Dore != CyohyoPatarn.KonseiFLG)
            {
                if (XmlCov.LastRoundCheck(intParamRoundNo))
                {
                    this.Dore = CyohyoPatarn.Final;
                }
                else
                {
                    this.Dore = CyohyoPatarn.Yosen;
                }
            }
            // Print types without a case, such as RollCallList, keep the defaults: empty path,
            // sheet 1 and one template sheet. Yosen and Final share one workbook with two template
            // sheets and differ only in the sheet index. KonseiFLG uses its own workbook with one
            // sheet.
            strParamFilePath = string.Empty;
            intParamSheetIndex = 1;
            intTempleteSheetCount = 1;
            switch (this.ItemsPrintType)
            {
                case ParamKyogi.ItemsPrintType.ProgramList:
                    switch (this.Dore)
                    {
                        case CyohyoPatarn.Yosen:
                            strParamFilePath = @"\Printing\" + "060300プログラムリスト（跳躍高さ）" + ".xls";
                            intParamSheetIndex = CS_SHEET_INDEX_PROGRAM_YOSEN;
                            intTempleteSheetCount = 2;
                            break;
                        case CyohyoPatarn.Final:
                            strParamFilePath = @"\Printing\" + "060300プログラムリスト（跳躍高さ）" + ".xls";
                            intParamSheetIndex = CS_SHEET_INDEX_PROGRAM_FINAL;
                            intTempleteSheetCount = 2;
                            break;
                        case CyohyoPatarn.KonseiFLG:
                            strParamFilePath = @"\Printing\" + "060605プログラムリスト（混成跳躍高さ）" + ".xls";
                            break;
                    }
                    break;
                case ParamKyogi.ItemsPrintType.ResultList:
                    switch (this.Dore)
                    {
                        case CyohyoPatarn.Yosen:
                            strParamFilePath = @"\Printing\" + "061100リザルトリスト（跳躍高さ）" + ".xls";
                            intParamSheetIndex = CS_SHEET_INDEX_RESULT_YOSEN;
                            intTempleteSheetCount = 2;
                            break;
                        case CyohyoPatarn.Final:
                            strParamFilePath = @"\Printing\" + "061100リザルトリスト（跳躍高さ）" + ".xls";
                            intParamSheetIndex = CS_SHEET_INDEX_RESULT_FINAL;
                            intTempleteSheetCount = 2;
                            break;
                        case CyohyoPatarn.KonseiFLG:
                            strParamFilePath = @"\Printing\" + "061405リザルトリスト（混成跳躍高さ）" + ".xls";
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// GetTempleteSeetIndex_forAllOutputメソッド
        /// </summary>
        /// <param name="intParamRoundNo"></param>
        /// <param name="intParamSheetIndex"></param>
        private void GetTempleteSeetIndex_forAllOutput(int intParamRoundNo, out int intParamSheetIndex)
        {
            // Updates Dore the same way ReadTempletePath does, so the two drivers agree on pattern
            // per round.
            if (this.Dore != CyohyoPatarn.KonseiFLG)
            {
                if (XmlCov.LastRoundCheck(intParamRoundNo))
                {
                    this.Dore = CyohyoPatarn.Final;
                }
                else
                {
                    this.Dore = CyohyoPatarn.Yosen;
                }
            }
            // Sheet index inside the shared workbook used by ExecuteAllProgramResult, with 9 as
            // the default for print types without a case. A Final result list uses 11, and a
            // KonseiFLG program list 23.
            intParamSheetIndex = 9;
            switch (this.ItemsPrintType)
            {
                case ParamKyogi.ItemsPrintType.ProgramList:
                    switch (this.Dore)
                    {
                        case CyohyoPatarn.Yosen:
                            intParamSheetIndex = 9;
                            break;
                        case CyohyoPatarn.Final:
                            intParamSheetIndex = 10;
                            break;
                        case CyohyoPatarn.KonseiFLG:
                            intParamSheetIndex = 23;
                            break;
                    }
                    break;
                case ParamKyogi.ItemsPrintType.ResultList:
                    switch (this.Dore)
                    {
                        case CyohyoPatarn.Yosen:
                            intParamSheetIndex = 10;
                            break;
                        case CyohyoPatarn.Final:
                            intParamSheetIndex = 11;
                            break;
                        case CyohyoPatarn.KonseiFLG:
                            intParamSheetIndex = 26;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// 決定戦名を英語表記に変換する
        /// </summary>
        /// <param name="strParamKetteisenNo"></param>
        /// <param name="strParamKetteisenMei"></param>
        protected string GetKetteisenMeiForWorldRanking(string strParamKetteisenNo, string strParamKetteisenMei)
        {
            string strNO = string.Empty;
            string strTemplate = string.Empty;

            string strMei = strParamKetteisenMei;
            // A numeric KETTEISENNO is turned into an ordinal by ToEnglishJyuni and put into the
            // English template through string.Format. Any other value keeps the given name.
            if (IsNumeric(strParamKetteisenNo))
            {
                int intNo = Convert.ToInt32(strParamKetteisenNo);
                strNO = ToEnglishJyuni(intNo);
                strTemplate = ToEnglishString("順位決定戦");
                strMei = string.Format(strTemplate, strNO);
            }

            return strMei;
        }

        /// <summary>
        /// 結果情報を取得する
        /// </summary>
        /// <returns></returns>
        protected DataView SQLResultMain()
        {
            DataView dtvRec;
            // English and standard results come from different queries with the same three
            // parameters. Both are sorted by print type through ResultSort, using the SyumokuKbn
            // that SQL_Kyogimei sets just before.
            if (IsEnglishResult())
            {
                //英語リザルトリスト
                IKJ.SQL_SELb746Parameters param = new IKJ.SQL_SELb746Parameters();
                param.TAIKAINO = ValueTAIKAINO;
                param.KYOGINO = ValueKYOGINO;
                param.SUBNO = ValueSubNo;

                SQL_Kyogimei(out this.SyumokuKbn, out KirokuKbn);

                IKJ.SQL_SELb746 ret = PrintForPrinting.ExecuteSQL_SELb746(param);

                ResultSort resultSort = new ResultSort(this.ValueSortID);
                if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ResultList)
                {
                    dtvRec = resultSort.PrintResultListSort(this.SyumokuKbn, ret.ResultSet.Tables[0]);
                }
                else
                {
                    dtvRec = resultSort.PrintProgramListSort(this.SyumokuKbn, ret.ResultSet.Tables[0]);
                }
            }
            else
            {
                // 標準
                IKJ.SQL_SELa70dParameters param = new IKJ.SQL_SELa70dParameters();
                param.TAIKAINO = ValueTAIKAINO;
                param.KYOGINO = ValueKYOGINO;
                param.SUBNO = ValueSubNo;

                SQL_Kyogimei(out this.SyumokuKbn, out KirokuKbn);

                IKJ.SQL_SELa70d ret = PrintForPrinting.ExecuteSQL_SELa70d(param);

                //リザルトリストおよびプログラムリストソートメソッド
                ResultSort resultSort = new ResultSort(this.ValueSortID);
                if (this.ItemsPrintType == ParamKyogi.ItemsPrintType.ResultList)
                {
                    dtvRec = resultSort.PrintResultListSort(this.SyumokuKbn, ret.ResultSet.Tables[0]);
                }
                else
                {
                    dtvRec = resultSort.PrintProgramListSort(this.SyumokuKbn, ret.ResultSet.Tables[0]);
                }
            }
            // ValueRowFilter0 is applied and the matching rows copied, so the base filter is built
            // into the returned view. Callers can set their own RowFilter without losing it, and
            // the copy keeps the sort.
            dtvRec.RowFilter = this.ValueRowFilter0;
            DataTable dtResult = dtvRec.ToTable();

            return new DataView(dtResult) { Sort = dtvRec.Sort };
        }

        /// <summary>
        /// 試技情報を取得する
        /// </summary>
        /// <returns></returns>
        protected DataView SQLResultSigi()
        {
            IKJ.SQL_SELa70eParameters param = new IKJ.SQL_SELa70eParameters();
            param.TAIKAINO = ValueTAIKAINO;
            param.KYOGINO = ValueKYOGINO;
            param.SUBNO = ValueSubNo;

            IKJ.SQL_SELa70e ret = PrintForPrinting.ExecuteSQL_SELa70e(param);

            // Sorted by KIROKU. OutputROUNDKUMI copies this sort onto its filtered copy of each
            // group's attempts.
            return new DataView(ret.ResultSet.Tables[0]) { Sort = ("KIROKU") };
        }

        /// <summary>
        /// SQL_SELb745,SQL_SELa71e実行後取得列のみ
        /// </summary>
        /// <returns>SQL結果</returns>
        protected DataView SQLKetteiSen()
        {
            DataView dtvRec;

            // English and standard KETTEISEN rows come from different queries with the same
            // parameters.
            if (IsEnglishResult())
            {
                IKJ.SQL_SELb745Parameters param = new IKJ.SQL_SELb745Parameters();
                param.TAIKAINO = ValueTAIKAINO;
                param.KYOGINO = ValueKYOGINO;
                param.SUBNO = ValueSubNo;

                IKJ.SQL_SELb745 ret = PrintForPrinting.ExecuteSQL_SELb745(param);

                dtvRec = new DataView(ret.ResultSet.Tables[0]);
            }
            else
            {
                // 標準
                IKJ.SQL_SELa71eParameters param = new IKJ.SQL_SELa71eParameters();
                param.TAIKAINO = ValueTAIKAINO;
                param.KYOGINO = ValueKYOGINO;
                param.SUBNO = ValueSubNo;

                IKJ.SQL_SELa71e ret = PrintForPrinting.ExecuteSQL_SELa71e(param);

                dtvRec = new DataView(ret.ResultSet.Tables[0]);
            }
            // Sorted by round, group, JYUNI, LANE and SIGIJYUN, so the filtered copies made in
            // OutputROUNDKUMI keep that order.
            dtvRec.Sort = "ROUNDNO,KUMINO,JYUNI,LANE,SIGIJYUN";
            return dtvRec;
        }
        #endregion

        #region 列挙型
        /// <summary>
        /// 列挙型CyohyoPatarn
        /// </summary>
        protected enum CyohyoPatarn
        {
            /// <summary>
            /// Yosen and Final are assigned from the round number by ReadTempletePath and
            /// GetTempleteSeetIndex_forAllOutput. KonseiFLG is kept once assigned, and it selects
            /// separate templates, sheet indexes and layouts.
            /// </summary>
            Yosen,
            Final,
            KonseiFLG
        }
        #endregion

        #region 構造体
        /// <summary>
        /// プログラムリストの列を可変にした際他関数に渡す必要があるため宣言。
        /// </summary>
        protected struct HyoCol
        {
            /// <summary>
            /// First column of table borders and bottom lines: 1 for the main table, 3 for
            /// KETTEISEN sub tables.
            /// </summary>
            internal int Start;
            /// <summary>
            /// Last column before the attempt grid, which spans HeaderEnd + 1 to HeaderEnd + 24.
            /// </summary>
            internal int HeaderEnd;
            /// <summary>
            /// Last column of the table. It also bounds the print area and the frame, and is
            /// reduced by 3 for sub tables.
            /// </summary>
            internal int End;
            /// <summary>
            /// Name of the attempt-row column holding comma-separated attempt codes: EXTEND1 for
            /// main tables, SIGIKEKKA for sub tables.
            /// </summary>
            internal string SigiSeihi;
            /// <summary>
            /// Name of the attempt-row column that orders sub-table values and is matched alongside
            /// them in sigiChiSort: EXTEND3 by default, SIGIJYUN for sub tables.
            /// </summary>
            internal string SortKey;
        };
        #endregion
    }
}
