/*
 * Builds the relay result list as an Excel workbook from team rows and runner rows read from the
 * database. EXECUTE chooses one of three layouts from PrintingFormFLG: a workbook per round with
 * one sheet per heat (ExecuteRound and ExecuteKUMI), a single sheet holding every round
 * (ExecuteAll), or a sheet appended to a shared all-events workbook (ExecuteAllProgramResult).
 * Each layout walks the sorted team view and copies out the rows of one round and heat into
 * filtered views. It hands those views to OutputROUNDKUMI, which writes the heat title and column
 * header, then one block per team through OutputLane and OutputBanhen. Two ref integers carry the
 * flow: a write row that moves down the sheet and a count of consumed team rows that tells the
 * caller where the next heat starts. m_AdvancingType and mRecordingUnits exist only during an
 * EXECUTE call, so the output methods must run inside it.
 */
#region 061001MiteVio.DRADEBEX.UtilityEfml.Printing
using System;
using System.Data;
using System.IO;
using System.Threading;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

#endregion 061001MiteVio.DRADEBEX.UtilityEfml.Printing

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// Relay form of the 061001 result list; members such as ValueOutputFlg, XmlCov, CommentCov,
    /// LaneMax, Output_Header3 and OutputTyakudori2 are not declared here and are used from the
    /// C060201EXECUTE base.
    /// </summary>
    internal class C061001EXECUTE : C060201EXECUTE
    {
        #region ■フィールド
        // 061001 リザルトリスト
        private AdvancingType m_AdvancingType;
        /// <summary>
        /// Round caption from GetRoundTyakudoriStr for the team row that opens a heat; it is passed
        /// to AddPageBreakPointRoundmei right after the matching AddPageBreakPoint, so breaks and
        /// captions are recorded in pairs.
        /// </summary>
        private string m_RoundMei_Chakudori = string.Empty;
        #endregion ■フィールド

        #region ■コンストラクタ
        /// <summary>
        /// 061001用コンストラクタ
        /// </summary>
        internal C061001EXECUTE()
        {
            // Turns the inherited ProgramCyohyo flag off for this report before any EXECUTE call.
            this.ProgramCyohyo = false;
        }
        #endregion ■コンストラクタ

        #region ■EXECUTE
        /// <summary>
        /// Reads both views once, then dispatches on PrintingFormFLG; any other form value writes
        /// nothing but still clears the per-run objects at the end.
        /// </summary>
        internal void EXECUTE()
        {
            // 061001 リザルトリスト
            m_AdvancingType = new AdvancingType();
            // OutputBanhen uses this to format records when ValueKirokuTani is not 1, so it has to
            // exist before any layout method runs.
            mRecordingUnits = new RecordingUnits();
            // ■ データベースから行データの読み込み
            DataView dtvTeamInf = SQLRelayTeam();
            // Runner rows for the whole event, sorted by SOUJUN; OutputLane later narrows them to
            // one team at a time.
            DataView dtvKyougishaInf = SQLRelayKyogisya();

            // 1ページの右端罫線列
            int intMaxColumnIndex = 25;
            
            // ■ 処理を行う数
            int intRowCounter = 0;

            // ■ シート3: リザルトリスト
            switch (this.PrintingFormFLG)
            {
                // One ExecuteRound call per round. Each call consumes the consecutive rows sharing
                // the first row's ROUNDNO and leaves the counter on the next round. Example:
                // rounds 1,1,1,2,2 give a first call that moves the counter 0→3 and a second that
                // moves it 3→5, which ends the loop.
                case BaseInfo.PrintingForm.Calendar:
                    // 各ラウンド終了後[061001リザルトリスト]印刷処理
                    while (intRowCounter < dtvTeamInf.Count)
                    {
                        // 最初の処理で無い場合
                        if (intRowCounter != 0)
                        {
                            // プラグDate2007/10/10
                            if (this.ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                            {
                                // In PrintOnly mode every round job after the first waits three
                                // seconds before its workbook is opened; the first job never
                                // waits.
                                Thread.Sleep(3000);
                            }
                        }
                        this.ExecuteRound(dtvTeamInf, dtvKyougishaInf, ref intRowCounter, intMaxColumnIndex);
                    }
                    break;
                // Every round and heat goes on a single sheet of one workbook.
                case BaseInfo.PrintingForm.Competition:
                    // 全予選終了後[061001全ラウンドリザルトリスト]印刷処理
                    this.ExecuteAll(dtvTeamInf, dtvKyougishaInf, intMaxColumnIndex);
                    break;

                // Appends this event as a new sheet in the shared workbook named by
                // AllProgramResultSavePath and AllProgramResultFileName.
                case BaseInfo.PrintingForm.AllProgramResult:
                    // 全競技結果を1枚のExcelファイルにシート単位で印刷
                    this.ExecuteAllProgramResult(dtvTeamInf, dtvKyougishaInf, intMaxColumnIndex);
                    break;
                default:
                    break;
            }
            // 061001 リザルトリスト
            this.m_AdvancingType = null;
            // Cleared so the next EXECUTE starts with new objects; calling an output method
            // outside EXECUTE would find mRecordingUnits null.
            this.mRecordingUnits = null;
        }
        #endregion EXECUTE

        /// <summary>
        /// 全競技結果を1枚のExcelファイルに印刷
        /// </summary>
        /// <param name="dtvParamTeamInf">チーム情報（競技単位に複数取得）</param>
        /// <param name="dtvParamKyougishaInf">競技者情報（競技単位に複数取得）</param>
        /// <param name="intParamRightEndColumnIndex">右端の罫線</param>
        private void ExecuteAllProgramResult(
            DataView dtvParamTeamInf
            , DataView dtvParamKyougishaInf
            , int intParamRightEndColumnIndex)
        {
            // Stays null until the workbook is created, so the catch block disposes only an object
            // that exists.
            ExcelExClass excelFile = null;
            try
            {
                // Picks which sheet of the shared workbook serves as the template for this report;
                // SheetCopy below copies that sheet by this index.
                this.ValueAllResultListSeetIndex = BaseInfo.AllResultListSeetIndex.C061001;

                // The shared file is both read and written here: the same path goes where
                // ExecuteAll passes the template and where it passes the output path.
                string strpath =  Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);
                excelFile = new ExcelExClass(this.ValueOutputFlg, strpath, strpath);
                excelFile.Open();
                // The copy of the template sheet becomes the working sheet; everything after this
                // writes into that copy.
                int intPageIndex = excelFile.SheetCopy((int)this.ValueAllResultListSeetIndex);
                excelFile.SheetsSelect(intPageIndex);
                int strSEQNO;
                int strSEQNO1;
                // The sheet is named from the event number and the event name returned by
                // SQL_Kyogimei.
                excelFile.SetSheetMei(this.ValueKYOGINO + "_" + this.SQL_Kyogimei(out strSEQNO, out strSEQNO1));

                // Output_Header3 returns the last header row; the body starts one row below it.
                int intRowIndex = this.Output_Header3(intParamRightEndColumnIndex, excelFile);

                int intCounter = 0;
                int intCount = 0;
                int intRow = intRowIndex + 1;
                // int.MinValue cannot match a real round number, so the first heat always prints a
                // round caption.
                int int16BeforeRoundNo = int.MinValue;
                // Each pass prints one heat and moves intCounter past all of that heat's rows.
                while (intCounter < dtvParamTeamInf.Count)
                {
                    DataRow row = dtvParamTeamInf[intCounter].Row;
                    m_RoundMei_Chakudori = this.GetRoundTyakudoriStr( row, true );
                    // A page break is recorded at the row where each heat starts, paired with the
                    // caption of its round.
                    excelFile.AddPageBreakPoint(intRow);
                    excelFile.AddPageBreakPointRoundmei( m_RoundMei_Chakudori );

                    int int16RoundNo = MyParse.TO_Int(dtvParamTeamInf[intCounter].Row["ROUNDNO"]);
                    
                    // The round caption is written only when ROUNDNO changes and takes two rows;
                    // later heats of the same round follow directly.
                    if (int16RoundNo != int16BeforeRoundNo)
                    {
                        // ラウンド名表示
                        // リレーの時には使わないので 引数 true で渡す
                        this.OutputTyakudori2(dtvParamTeamInf[intCounter].Row, intRow, 1, excelFile, true);
                        int16BeforeRoundNo = int16RoundNo;
                        intRow += 2;
                    }
                    int int16KumiNo = MyParse.TO_Int(dtvParamTeamInf[intCounter].Row["KUMINO"]);
                    // ToTable copies the whole view, and the filter is set on the copy. This keeps
                    // the caller's views unfiltered for the next pass, even though OutputLane
                    // later replaces the runner copy's RowFilter.
                    DataTable dtblTeamInf = dtvParamTeamInf.ToTable();
                    DataView dtvClone = new DataView(dtblTeamInf);
                    dtvClone.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", int16RoundNo, int16KumiNo);
                    // The copy keeps the full view's sort, so the heat's rows come out in the same
                    // order as in the full view and intCount can be added to intCounter.
                    dtvClone.Sort = dtvParamTeamInf.Sort;
                    DataTable dtblKyougishaInf = dtvParamKyougishaInf.ToTable();
                    DataView dtvClone2 = new DataView(dtblKyougishaInf);
                    dtvClone2.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", int16RoundNo, int16KumiNo);
                    dtvClone2.Sort = dtvParamKyougishaInf.Sort;
                    // OutputROUNDKUMI starts at row 0 of the heat copy and returns in intCount how
                    // many copy rows it consumed. Because the copy holds only this heat, adding
                    // that count moves intCounter to the first row of the next heat.
                    this.OutputROUNDKUMI(ref intCount, dtvClone, dtvClone2, excelFile, ref intRow, intParamRightEndColumnIndex);
                    // Leaves one empty row between heats.
                    intRow += 1;
                    intCounter = intCounter + intCount;
                    intCount = 0;
                }
                // Moves back to the last written row. Example: if the last block ends on row 40,
                // the write row is 41, the gap makes it 42, and subtracting 2 gives 40.
                intRow -= 2;

                // If the legend text is exactly the bare label "凡例 " with nothing after it, the
                // footer is left empty; otherwise it is written with "&07", the Excel footer code
                // for a 7-point font.
                String strCommen = CommentCov.FooterText();
                if (strCommen.CompareTo("凡例 ") != 0)
                {
                    excelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                }
                else
                {
                    excelFile.PageLeftFooder(string.Empty);
                }
                // Sets the print area from the header row down to the last body row, with column 1
                // on the left and the right border column on the right.
                excelFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, intRow, intParamRightEndColumnIndex);

                // Runs only after the print area is set, against the last body row, so it can work
                // with the breaks and captions recorded in the loop.
                excelFile.SetPrintLine(intRow);//フォントPrint
                excelFile.InsertRoundTyakudoriMei();
                excelFile.SetPrintLine(intRow);//フォントPrint
                excelFile.InsertRoundTyakudoriMei();

                // On the last event of an all-events run, sheets 35 down to 1 are deleted.
                // Counting down means each deletion leaves the lower sheet numbers still pointing
                // at the sheets meant for deletion.
                if (this.ValueAllProgramResultOutputLast)
                {
                    for (int intCnKkc = 35; intCnKkc > 0; intCnKkc--)
                    {
                        excelFile.DeleteSheet(intCnKkc);
                    }
                }
                excelFile.AllSheetPrintOn();
                // The job is finished with the report ID, and the reference is dropped afterwards.
                excelFile.EndJob(this.ValueCyohyoID);
                excelFile = null;
            }
            catch (System.Exception ex)
            {
                // On any failure the Excel object is disposed before the exception is rethrown, so
                // the Excel instance is not left open.
                if (excelFile != null)
                {
                    excelFile.Dispose();
                    excelFile = null;
                }
                throw ex;
            }
        }

        /// <summary>
        /// 全種目一枚にシートで仕上げる
        /// </summary>
        /// <param name="dtvParamTeamInf">チーム情報（競技単位に複数取得）</param>
        /// <param name="dtvParamKyougishaInf">競技者情報（競技単位に複数取得）</param>
        /// <param name="intParamRightEndColumnIndex">右端の罫線</param>
        private void ExecuteAll(DataView dtvParamTeamInf, DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex)
        {
            // Same heat loop as ExecuteAllProgramResult, but into a new workbook built from the
            // one-column relay template.
            ExcelExClass excelFile = null;
            try
            {
                // Stays empty unless the output is a visible Excel workbook with a save folder
                // set, or HTML.
                string strOutPath = string.Empty;
                int KyogiNameSeqNo, KyogiNameSeqNo2;
                string StrFileName = "";
                // 画面から印刷
                if (this.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)
                {
                    if (!string.IsNullOrEmpty(this.ValueExcelOutputSavePath))
                    {
                        StrFileName = SQL_Kyogimei(out KyogiNameSeqNo, out KyogiNameSeqNo2);
                        // The file name used comes from GetFileNameForKyougiPrint, passed through
                        // SheetMeiCheck, with "_リザルトリスト.xls" appended.
                        StrFileName = this.GetFileNameForKyougiPrint();
                        this.SheetMeiCheck(ref StrFileName);
                        StrFileName += "_リザルトリスト.xls";
                        strOutPath = Path.Combine(this.ValueExcelOutputSavePath, StrFileName);
                    }
                }
                else if (this.ValueOutputFlg == BaseInfo.prFlgItem.Html)
                {
                    strOutPath = this.ValueHtmlOutputPath;
                }
                // The template is the one-column relay result list; for output modes other than
                // ExcelVisible and Html, the output path is the empty string.
                excelFile = new ExcelExClass(
                    this.ValueOutputFlg,
                    this.GetTempletePath(@"\Printing\061001リザルトリスト（リレー１列）.xls"),
                    strOutPath);

                excelFile.Open();

                int intRowIndex = this.Output_Header3(intParamRightEndColumnIndex, excelFile);

                int intCounter = 0;
                int intCount = 0;
                int intRow = int.MinValue;
                int int16BeforeRoundNo = int.MinValue;
                // This serves both as the current write row and as the page break row for each
                // heat.
                int intPageBreakLine = intRowIndex + 1;

                while (intCounter < dtvParamTeamInf.Count)
                {
                    DataRow row = dtvParamTeamInf[intCounter].Row;
                    m_RoundMei_Chakudori = this.GetRoundTyakudoriStr(row, true );
                    excelFile.AddPageBreakPoint(intPageBreakLine);
                    excelFile.AddPageBreakPointRoundmei( m_RoundMei_Chakudori );

                    int int16RoundNo = MyParse.TO_Int(dtvParamTeamInf[intCounter].Row["ROUNDNO"]);
                    // The current round number is stored in the inherited m_RoundNo for every
                    // heat, before that heat's rows are written.
                    m_RoundNo = int16RoundNo; //通過記録自動計算 2013/04/24
                    // The round caption is written once per round and takes two rows.
                    if (int16RoundNo != int16BeforeRoundNo)
                    {
                        // ラウンド名表示
                        this.OutputTyakudori2(dtvParamTeamInf[intCounter].Row, intPageBreakLine, 1, excelFile, true);
                        int16BeforeRoundNo = int16RoundNo;
                        intPageBreakLine += 2;
                    }
                    int int16KumiNo = MyParse.TO_Int(dtvParamTeamInf[intCounter].Row["KUMINO"]);
                    // The filtered copies are made exactly as in ExecuteAllProgramResult, so the
                    // caller's views stay unfiltered.
                    DataTable dtblTeamInf = dtvParamTeamInf.ToTable();
                    DataView dtvClone = new DataView(dtblTeamInf);
                    dtvClone.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", int16RoundNo, int16KumiNo);
                    dtvClone.Sort = dtvParamTeamInf.Sort;
                    DataTable dtblKyougishaInf = dtvParamKyougishaInf.ToTable();
                    DataView dtvClone2 = new DataView(dtblKyougishaInf);
                    dtvClone2.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", int16RoundNo, int16KumiNo);
                    dtvClone2.Sort = dtvParamKyougishaInf.Sort;
                    // Adds the number of rows consumed in the heat copy to move intCounter to the
                    // next heat.
                    this.OutputROUNDKUMI(ref intCount, dtvClone, dtvClone2, excelFile, ref intPageBreakLine, intParamRightEndColumnIndex);
                    intPageBreakLine += 1;
                    intCounter = intCounter + intCount;
                    intCount = 0;
                }
                // Steps back from the empty row after the last heat to the last written row.
                intPageBreakLine -= 2;

                // CommentCov is not cleared between heats here, so the footer legend covers every
                // heat on the sheet.
                string openCom = CommentCov.FooterText();
                if (openCom.CompareTo("凡例 ") != 0)
                {
                    excelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                }
                else
                {
                    excelFile.PageLeftFooder(string.Empty);
                }
                // The print area runs from the header down to the last written row.
                excelFile.SetPrintArea(1, intRowIndex, intRowIndex + 1, 1, intPageBreakLine, intParamRightEndColumnIndex);

                excelFile.SetPrintLine(intPageBreakLine);//フォントPrint
                excelFile.InsertRoundTyakudoriMei();
                excelFile.SetPrintLine(intPageBreakLine);//フォントPrint
                excelFile.InsertRoundTyakudoriMei();
                // The job finishes with the sheet print settings applied and the report ID passed
                // to EndJob.
                excelFile.AllSheetPrintOn();
                excelFile.EndJob(this.ValueCyohyoID);
                excelFile = null;
            }
            catch (System.Exception ex)
            {
                if (excelFile != null)
                {
                    excelFile.Dispose();
                    excelFile = null;
                }
                throw ex;
            }
        }

        /// <summary>
        /// エクセル出力（リレー種目）  ラウンド単位の版
        /// </summary>
        /// <param name="dtvParamTeamInf">チーム情報（競技単位に複数取得）</param>
        /// <param name="dtvParamKyougishaInf">競技者情報（競技単位に複数取得）</param>
        /// <param name="intParamShoriCount">処理を行う数</param>
        /// <param name="intParamRightEndColumnIndex">右端の罫線</param>
        private void ExecuteRound(DataView dtvParamTeamInf, DataView dtvParamKyougishaInf, 
            ref int intParamShoriCount, int intParamRightEndColumnIndex)
        {
            // Opens one workbook for the round that starts at intParamShoriCount and adds one
            // sheet per heat.
            ExcelExClass excelFile = null;
            try
            {
                excelFile = new ExcelExClass(this.ValueOutputFlg,
                    this.GetTempletePath(@"\Printing\061001リザルトリスト（リレー１列）.xls"),
                    this.GetOutPath(@"\Printing\061001リザルトリスト（リレー１列）.xls"));
                excelFile.Open();

                // The round of the first unprinted row; the loop below stops at the first row with
                // a different round.
                int int16SetRoundNo = MyParse.TO_Int(dtvParamTeamInf[intParamShoriCount].Row["ROUNDNO"]);
                ////062002_ラウンドリザルトリストの１ページ目はsheet1に出力してください。
                excelFile.SheetsSelect(1);

                // ヘッダ部
                int intHeaderRowIndex = this.Output_Header3(intParamRightEndColumnIndex, excelFile);
                // 行位置の設定
                int intRowIndex = intHeaderRowIndex + 1;
                // Because intRowIndex is passed to ExecuteKUMI by value, every heat sheet starts
                // writing at this same row, two below the caption.
                this.OutputTyakudori2(dtvParamTeamInf[intParamShoriCount].Row, intRowIndex, 1, excelFile, true);
                intRowIndex += 2;

                int int16RoundNo;
                int int16KumiNo;
                int intCount = 0;
                DataTable dtblTeamInf;
                DataView dtvClone;
                DataTable dtblKyougishaInf;
                DataView dtvClone2;
                // Each pass prints one heat on its own sheet.
                while (intParamShoriCount < dtvParamTeamInf.Count)
                {
                    // ラウンド番号が同じ実のみ処理を行う
                    int16RoundNo = MyParse.TO_Int(dtvParamTeamInf[intParamShoriCount].Row["ROUNDNO"]);
                    // Stopping here leaves intParamShoriCount on the first row of the next round
                    // for EXECUTE's loop.
                    if (int16RoundNo != int16SetRoundNo)
                    {
                        break;
                    }
                    // ソート処理を行う
                    // クラスの複製
                    int16KumiNo = MyParse.TO_Int(dtvParamTeamInf[intParamShoriCount].Row["KUMINO"]);
                    // These filtered copies are built the same way as in ExecuteAll, so each one
                    // holds only the current heat.
                    dtblTeamInf = dtvParamTeamInf.ToTable();
                    dtvClone = new DataView(dtblTeamInf);
                    dtvClone.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}",
                        int16RoundNo, int16KumiNo);

                    dtvClone.Sort = dtvParamTeamInf.Sort;
                    dtblKyougishaInf = dtvParamKyougishaInf.ToTable();
                    dtvClone2 = new DataView(dtblKyougishaInf);
                    dtvClone2.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}",
                        int16RoundNo, int16KumiNo);
                    dtvClone2.Sort = dtvParamKyougishaInf.Sort;

                    // intCount starts at 0, so ExecuteKUMI reads the heat copy from its first row
                    // and returns how many rows it consumed.
                    ExecuteKUMI(dtvClone, dtvClone2, ref intCount, excelFile, intHeaderRowIndex, intRowIndex, intParamRightEndColumnIndex);
                    intParamShoriCount = intParamShoriCount + intCount;
                    intCount = 0;

                }
                // コピー元のシート削除を行う
                excelFile.DeleteSheet(1);

                // Sheet 1 is deleted only after the loop, because every ExecuteKUMI call copies
                // it.
                excelFile.AllSheetPrintOn();
                excelFile.EndJob(this.ValueCyohyoID);
                excelFile = null;
            }
            catch (System.Exception ex)
            {
                if (excelFile != null)
                {
                    excelFile.Dispose();
                    excelFile = null;
                }
                throw ex;
            }
        }

        /// <summary>
        /// 組の作成（リレー種目）
        /// </summary>
        /// <param name="dtvParamTeamInf">チーム情報（競技単位に複数取得）</param>
        /// <param name="dtvParamKyougishaInf">競技者情報（競技単位に複数取得）</param>
        /// <param name="intParamShoriCount">処理を行う数</param>
        /// <param name="exlParamExcelFile">Excelオブジェクト</param>
        /// <param name="intParamHeaderRowIndex">一番上の行</param>
        /// <param name="intParamRowIndex">印刷を行う行</param>
        /// <param name="intParamRightEndColumnIndex">右端の罫線</param>
        private void ExecuteKUMI(DataView dtvParamTeamInf, DataView dtvParamKyougishaInf, 
            ref int intParamShoriCount, ExcelExClass exlParamExcelFile, 
            int intParamHeaderRowIndex, int intParamRowIndex, 
            int intParamRightEndColumnIndex)
        {
            // intParamShoriCount is 0 on entry, so this reads the first row of the heat copy.
            DataRow drTeamInfClone = dtvParamTeamInf[intParamShoriCount].Row;
            // ラウンド番号
            int int16RoundNo = MyParse.TO_Int(drTeamInfClone["ROUNDNO"]);
            // ラウンド名
            String strRoundName = MyParse.TO_Char(drTeamInfClone["ROUNDMEI"]);
            // 組番号
            int int16KumiNo = MyParse.TO_Int(drTeamInfClone["KUMINO"]);
            // シートを1からコピーペーストするので1番
            int intPageIndex = exlParamExcelFile.SheetCopy(1);
            // コピーしたシートに選択状態とする
            exlParamExcelFile.SheetsSelect(intPageIndex);
            // 組み情報の表示を行う
            this.OutputROUNDKUMI(ref intParamShoriCount, dtvParamTeamInf, dtvParamKyougishaInf, exlParamExcelFile, 
                ref intParamRowIndex, intParamRightEndColumnIndex);
            // シートの「もう1個下の行」に一番下の罫線を
            // ひくのでアクセスが違う行になっているので+1した値を修正
            intParamRowIndex = intParamRowIndex - 1;
            // The sheet name comes from the inherited m_KumiMeiForSheetMei, read after
            // OutputROUNDKUMI has written the heat.
            exlParamExcelFile.SetSheetMei("{0}", this.m_KumiMeiForSheetMei);
            string openCom = CommentCov.FooterText();
            if (openCom.CompareTo("凡例 ") != 0)
            {
                exlParamExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
            }
            else
            {
                exlParamExcelFile.PageLeftFooder(string.Empty);
            }
            // The legend entries gathered for this heat are cleared after its footer is written,
            // so the next heat's sheet starts with an empty legend.
            CommentCov.ListClear();
            // 印刷範囲の設定を行う
            exlParamExcelFile.SetPrintArea(1, intParamHeaderRowIndex, intParamHeaderRowIndex + 1, 1, intParamRowIndex, intParamRightEndColumnIndex);
        }

        /// <summary>
        /// 組み情報の表示
        /// </summary>
        /// <param name="intParamShoriCount">処理を行う数</param>
        /// <param name="dtvParamTeamInf">チーム情報（競技単位に複数取得）</param>
        /// <param name="dtvParamKyougishaInf">競技者情報（競技単位に複数取得）</param>
        /// <param name="exlParamExcelFile">Excelオブジェクト</param>
        /// <param name="intParamRowIndex">印刷を行う行</param>
        /// <param name="intParamRightEndColumnIndex">右端の罫線</param>
        private void OutputROUNDKUMI(ref int intParamShoriCount, DataView dtvParamTeamInf, 
            DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamRowIndex, 
            int intParamRightEndColumnIndex)
        {
            // Reads the key fields from the row at the current count, which is the first row of
            // the heat.
            DataRow drTeamInfClone = dtvParamTeamInf[intParamShoriCount].Row;
            // 競技番号
            int int16KaishoCount = MyParse.TO_Int(drTeamInfClone["KYOGINO"]);
            // サブ番号
            int int16SubNo = MyParse.TO_Int(drTeamInfClone["SUBNO"]);
            // ラウンド番号
            int int16RoundNo = MyParse.TO_Int(drTeamInfClone["ROUNDNO"]);
            // ラウンド名
            String strRoundName = MyParse.TO_Char(drTeamInfClone["ROUNDMEI"]);
            // 組番号
            int int16KumiNo = MyParse.TO_Int(drTeamInfClone["KUMINO"]);

            // Writes the heat title on the current row; the column header goes on the next row and
            // the team blocks start one row after that.
            this.OutputKumi2(int16RoundNo, int16KumiNo, intParamRowIndex, 1, exlParamExcelFile);
            intParamRowIndex = intParamRowIndex + 1;
            bool fProgramListCheck = false;
            // ProgramListCheck is consulted only when KyogiFlgCheck returns false; otherwise the
            // heat prints as a result list with ranks and records.
            if (!this.KyogiFlgCheck(int16KaishoCount, int16SubNo, int16RoundNo, int16KumiNo))
            {
                fProgramListCheck = this.ProgramListCheck(ref dtvParamTeamInf);
            }
            this.OutputKumiHeader(int16RoundNo, intParamRowIndex, exlParamExcelFile, fProgramListCheck);
            // レーンチェック
            int intStart;
            int intCount;
            // RoundChkLane gives the first lane and the lane count for the round. When the count
            // equals LaneMax, the Lane_Num setting replaces it, and if that setting does not parse
            // (int.MinValue), LaneMax is kept. Example: LaneMax 9 and Lane_Num "8" give 8 lanes.
            this.XmlCov.RoundChkLane(int16RoundNo, out intStart, out intCount);
            if (intCount == this.LaneMax)
            {
                intCount = MyParse.TO_Int(PrivateProFile.Lane_Num);
                if (intCount == int.MinValue)
                {
                    intCount = this.LaneMax;
                }
            }
            intParamRowIndex = intParamRowIndex + 1;
            bool blnBanhenFlgFalse = false;
            // In program-list form, each lane from intStart gets one block. A team is printed only
            // when the next unconsumed row's LANE equals the lane being drawn, so the rows must be
            // in ascending lane order. Example: lanes 1–8 with teams in lanes 2 and 5 give blank
            // blocks for lanes 1, 3, 4, 6, 7 and 8.
            if (fProgramListCheck)
            {
                // 印刷対象の組のレーンの数分のデータをループ
                for (int intLaneCounter = intStart; intLaneCounter < intStart + intCount; intLaneCounter++)
                {
                    // The lane is assumed empty until a matching team row is printed.
                    blnBanhenFlgFalse = true;
                    if (intParamShoriCount < dtvParamTeamInf.Count)
                    {
                        DataRow drTeamInfClone2 = dtvParamTeamInf[intParamShoriCount].Row;
                        if (this.EqualsRoundKumi(int16RoundNo, int16KumiNo, drTeamInfClone2))
                        {
                            int int16lane = MyParse.TO_Int(drTeamInfClone2["LANE"]);

                            if (int16lane == intLaneCounter && OutputLane(int16RoundNo, int16KumiNo, drTeamInfClone2, dtvParamKyougishaInf, ref intParamRowIndex, exlParamExcelFile, fProgramListCheck))
                            {
                                intParamShoriCount = intParamShoriCount + 1;
                                blnBanhenFlgFalse = false;
                            }
                        }
                    }
                    if (blnBanhenFlgFalse)
                    {
                        // An empty lane still shows its lane number, followed by a four-row blank
                        // block.
                        exlParamExcelFile.Write(intParamRowIndex, 3, intLaneCounter.ToString());
                        // 使用しないレーンの表示
                        Write_BrankLane(int16RoundNo, intLaneCounter, ref intParamRowIndex, exlParamExcelFile);
                    }
                    // The rule under each lane block runs from column 3, because in this form the
                    // rank column is not used.
                    exlParamExcelFile.Line(intParamRowIndex - 1, 3, intParamRowIndex - 1, 25);
                }
                // Rows of this heat that did not match any drawn lane are consumed without
                // printing. Example: a team in lane 9 with 8 drawn lanes is skipped here, so the
                // count still covers the whole heat.
                while (intParamShoriCount < dtvParamTeamInf.Count)
                {
                    DataRow drTeamInfClone2 = dtvParamTeamInf[intParamShoriCount].Row;
                    if (this.EqualsRoundKumi(int16RoundNo, int16KumiNo, drTeamInfClone2) == false)
                    {
                        // ラウンド番号・組番号が違うと終わる
                        break;
                    }
                    // 処理を行った数を+1する
                    intParamShoriCount = intParamShoriCount + 1;
                }
            }
            else
            {
                // In result form, rows are printed in view order rather than matched to lanes, up
                // to LaneMax teams. Once a row fails to match or the view runs out, the remaining
                // passes write nothing and only redraw the rule under the last row.
                blnBanhenFlgFalse = false;
                // 印刷対象の組のレーンの数分のデータをループ
                for (int intLaneCounter = 1; intLaneCounter <= this.LaneMax; intLaneCounter++)
                {
                    if (blnBanhenFlgFalse == false)
                    {
                        if (intParamShoriCount < dtvParamTeamInf.Count)
                        {
                            DataRow drTeamInfClone2 = dtvParamTeamInf[intParamShoriCount].Row;
                            // レーンの判定をしつつ、表示を行う
                            if (this.OutputLane(int16RoundNo, int16KumiNo, drTeamInfClone2, dtvParamKyougishaInf, ref intParamRowIndex, exlParamExcelFile, fProgramListCheck))
                            {
                                intParamShoriCount = intParamShoriCount + 1;
                            }
                            else
                            {
                                // false == falseの方式
                                blnBanhenFlgFalse = true;
                            }
                        }
                        else
                        {
                            // 次のデータが存在しなければ処理を終わる
                            blnBanhenFlgFalse = true;
                        }
                    }
                    // The rule runs from column 1 to take in the rank column.
                    exlParamExcelFile.Line(intParamRowIndex - 1, 1, intParamRowIndex - 1, 25);
                }
            }
        }

        /// <summary>
        /// 種目一枚にPrintするパラメータ
        /// </summary>
        /// <param name="intParamRoundNo_First">組み判定の材料になるラウンド番号</param>
        /// <param name="intParamKumiNo_First">組み判定の材料になる組み番号</param>
        /// <param name="dtrParamTeamInfRow">チーム情報（競技単位に複数取得）</param>
        /// <param name="dtvParamKyougishaInf">競技者情報（競技単位に複数取得）</param>
        /// <param name="intParamRowIndex">印刷を行う行</param>
        /// <param name="exlParamExcelFile">Excelオブジェクト</param>
        /// <param name="blnParamIsProgramList">プログラムリストかを判定するフラグ True/プログラムリスト Flase/プログラムリスト以外</param>
        /// <returns></returns>
        private bool OutputLane(int intParamRoundNo_First, int intParamKumiNo_First, 
            DataRow dtrParamTeamInfRow, DataView dtvParamKyougishaInf, 
            ref int intParamRowIndex, ExcelExClass exlParamExcelFile, bool blnParamIsProgramList)
        {
            // ラウンド番号
            int int16RoundNo = MyParse.TO_Int(dtrParamTeamInfRow["ROUNDNO"]);
            // 組番号
            int int16KumiNo = MyParse.TO_Int(dtrParamTeamInfRow["KUMINO"]);
            // レーン番号
            int int16LaneNo = MyParse.TO_Int(dtrParamTeamInfRow["LANE"]);
            // ラウンド番号 == オフセットラウンド番号 かつ 組番号 == オフセット組番号 の場合
            if (this.EqualsRoundKumi(intParamRoundNo_First, intParamKumiNo_First, dtrParamTeamInfRow))
            {
                // DataViewから抽出
                string strKyougishaFilter = string.Format("TAIKAINO = {0} AND KYOGINO = {1} AND SUBNO = {2} AND ROUNDNO = {3}" +
                    " AND KUMINO = {4} AND LANE = {5}",
                    this.ValueTAIKAINO, this.ValueKYOGINO, this.ValueSubNo, int16RoundNo, int16KumiNo, int16LaneNo);
                // This replaces any earlier filter on the runner view, including the heat filter
                // set by the caller, and narrows it to this team's lane. If the row is not in the
                // given round and heat, OutputLane returns false without writing anything.
                dtvParamKyougishaInf.RowFilter = strKyougishaFilter;
                // バンヘン
                this.OutputBanhen(int16RoundNo, dtrParamTeamInfRow, dtvParamKyougishaInf, ref intParamRowIndex, exlParamExcelFile, blnParamIsProgramList);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// ラウンド番号と組番号の同じチーム
        /// </summary>
        /// <param name="intParamRoundNo_First">組み判定の材料になるラウンド番号</param>
        /// <param name="intParamKumiNo_First">組み判定の材料になる組み番号</param>
        /// <param name="dtrParamTeamInfRow">TeamInfのレコード</param>
        /// <returns>TURE/FALSE </returns>
        private bool EqualsRoundKumi(int intParamRoundNo_First, int intParamKumiNo_First, 
            DataRow dtrParamTeamInfRow)
        {
            // ラウンド番号
            int int16RoundNo = MyParse.TO_Int(dtrParamTeamInfRow["ROUNDNO"]);
            // 組番号
            int int16KumiNo = MyParse.TO_Int(dtrParamTeamInfRow["KUMINO"]);
            // レーン番号
            int int16LaneNo = MyParse.TO_Int(dtrParamTeamInfRow["LANE"]);
            // ラウンド番号 == オフセットラウンド番号 かつ 組番号 == オフセット組番号
            if (intParamRoundNo_First == int16RoundNo &&
                intParamKumiNo_First == int16KumiNo)
            {
                // A match depends only on ROUNDNO and KUMINO; LANE is not part of the comparison.
                return true;
            }
            return false;
        }

        /// <summary>
        /// アンダーライン設定処理
        /// </summary>
        /// <param name="intParamRowIndex">印刷を行う行</param>
        /// <param name="exlParamExcelFile">Excelオブジェクト</param>
        /// <param name="blnParamIsProgramList">プログラムリストかを判定するフラグ True/プログラムリスト Flase/プログラムリスト以外</param>
        private void TeamUnderLine(int intParamRowIndex, ExcelExClass exlParamExcelFile, bool blnParamIsProgramList)
        {
            // プログラムのチェックボックスをチェックした場合は順位はそのまま表示する
            if (!blnParamIsProgramList)
            {
                // The rank cell is underlined only in result form. The odd columns 3 to 25 are
                // then each underlined on their own.
                exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, 1);
            }
            // チーム名の表記を追加したのでチーム
            exlParamExcelFile.Line(intParamRowIndex, 3, intParamRowIndex, 3);
            exlParamExcelFile.Line(intParamRowIndex, 5, intParamRowIndex, 5);
            exlParamExcelFile.Line(intParamRowIndex, 7, intParamRowIndex, 7);
            exlParamExcelFile.Line(intParamRowIndex, 9, intParamRowIndex, 9);
            exlParamExcelFile.Line(intParamRowIndex, 11, intParamRowIndex, 11);
            exlParamExcelFile.Line(intParamRowIndex, 13, intParamRowIndex, 13);
            exlParamExcelFile.Line(intParamRowIndex, 15, intParamRowIndex, 15);
            exlParamExcelFile.Line(intParamRowIndex, 17, intParamRowIndex, 17);
            exlParamExcelFile.Line(intParamRowIndex, 19, intParamRowIndex, 19);
            exlParamExcelFile.Line(intParamRowIndex, 21, intParamRowIndex, 21);
            exlParamExcelFile.Line(intParamRowIndex, 23, intParamRowIndex, 23);
            exlParamExcelFile.Line(intParamRowIndex, 25, intParamRowIndex, 25);
        }

        /// <summary>
        /// 第項リレー一枚に印刷する-行のヘッダー
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="intParamRowIndex">印刷を行う行</param>
        /// <param name="exlParamExcelFile">Excelオブジェクト</param>
        /// <param name="blnParamIsProgramList">プログラムリストかを判定するフラグ True/プログラムリスト Flase/プログラムリスト以外</param>
        private void OutputKumiHeader(int intParamRoundNo, int intParamRowIndex, ExcelExClass exlParamExcelFile, bool blnParamIsProgramList)
        {
            // ライトフォーマット処理
            ExcelWriteFormat excelWriteFormat = new ExcelWriteFormat();
            // Sets the header row height; the same 15-point height is used for every body row
            // below.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15.00000, excelWriteFormat);

            // In program-list form "順位" is written at column 7, not column 1.
            if (blnParamIsProgramList)
            {
                exlParamExcelFile.Write4(intParamRowIndex, 7, "順位", Excel.XlHAlign.xlHAlignCenter);
            }
            else
            {
                if ( IsEnglishResult() )
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 1, ToEnglishString("順位"), Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit ( intParamRowIndex, 1 ) ;
                }
                else
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 1, "順位", Excel.XlHAlign.xlHAlignLeft);
                }
            }
            // English output translates the labels through ToEnglishString and shrinks long ones
            // with TextFit. It has no advance column and no kana column.
            if ( IsEnglishResult() )
            {
                exlParamExcelFile.Write4(intParamRowIndex, 3, ToEnglishString(this.XmlCov.LeanTitle()), Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.TextFit ( intParamRowIndex, 3 ) ;
                //------------------
                // チーム名の表記を追加したのでチーム
                exlParamExcelFile.Write4(intParamRowIndex, 5, ToEnglishString("ﾁｰﾑ名"), Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write4(intParamRowIndex, 9, ToEnglishString("記録"), Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write4(intParamRowIndex, 11, ToEnglishString("ｺﾒﾝﾄ"), Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write4(intParamRowIndex, 15, ToEnglishString("ｵｰﾀﾞｰ"), Excel.XlHAlign.xlHAlignCenter);
                exlParamExcelFile.Write4(intParamRowIndex, 17, ToEnglishString("ﾅﾝﾊﾞｰ"), Excel.XlHAlign.xlHAlignCenter);
                exlParamExcelFile.Write4(intParamRowIndex, 19, ToEnglishString("氏名"), Excel.XlHAlign.xlHAlignLeft);
            }
            else
            {
                exlParamExcelFile.Write4(intParamRowIndex, 3, this.XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignLeft);
                //------------------
                // チーム名の表記を追加したのでチーム
                exlParamExcelFile.Write4(intParamRowIndex, 5, "ﾁｰﾑ名", Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write4(intParamRowIndex, 9, "記録", Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write4(intParamRowIndex, 11, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);

                // 最終ラウンドではない場合通過記録の表示を行う
                if (!this.XmlCov.LastRoundCheck(intParamRoundNo))
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 13, "通過", Excel.XlHAlign.xlHAlignCenter);
                }
                exlParamExcelFile.Write4(intParamRowIndex, 15, "ｵｰﾀﾞｰ", Excel.XlHAlign.xlHAlignCenter);
                exlParamExcelFile.Write4(intParamRowIndex, 17, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignCenter);
                exlParamExcelFile.Write4(intParamRowIndex, 19, "氏名", Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write4(intParamRowIndex, 21, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
            }

            if ( IsEnglishResult() )
            {
                // In English output one affiliation label covers both settings 1 and 2. In
                // Japanese output, setting 1 gives region at 23 and affiliation at 25, and setting
                // 2 gives affiliation alone at 23.
                if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 1
                    || MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 2)
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 23,  ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);
                }            
            }
            else
            {
                // 所属地の表記を追加する場合
                if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 1)
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 23, "所属地", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamRowIndex, 25, "所属", Excel.XlHAlign.xlHAlignLeft);
                }
                else if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 2)
                {
                    exlParamExcelFile.Write4(intParamRowIndex, 23, "所属", Excel.XlHAlign.xlHAlignLeft);
                }
            }

            // プログラムのチェックボックスをチェックした場合はアンダーラインを引く行を変える
            if (blnParamIsProgramList)
            {
                exlParamExcelFile.Line(intParamRowIndex, 3, intParamRowIndex, 25);
            }
            else
            {
                exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, 25);
            }
        }

        /// <summary>
        /// 第項リレー一枚に印刷する処理
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="dtrParamTeamInfRow">TeamInfのレコード</param>
        /// <param name="dtvParamKyougishaInf">競技者情報（種目単位に複数取得）</param>
        /// <param name="intParamRowIndex">印刷を行う行</param>
        /// <param name="exlParamExcelFile">Excelオブジェクト</param>
        /// <param name="blnParamIsProgramList">プログラムリストかを判定するフラグ True/プログラムリスト Flase/プログラムリスト以外</param>
        private void OutputBanhen(int intParamRoundNo, DataRow dtrParamTeamInfRow, 
            DataView dtvParamKyougishaInf, ref int intParamRowIndex, ExcelExClass exlParamExcelFile, 
            bool blnParamIsProgramList)
        {
            // ライトフォーマット処理
            ExcelWriteFormat excelWriteFormat = new ExcelWriteFormat();
            // The team line shares its first row with the first runner (or the first blank runner
            // row). The row index advances only in the runner loops below.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15.00000, excelWriteFormat);

            // 出力処理-着順の判定
            bool blnOutputNasi;
            // JyuniDisplayCov turns JYUNI into display text and sets blnOutputNasi, which is later
            // passed to CovRyaku for the comment columns.
            String strChakuJun = this.XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrParamTeamInfRow["JYUNI"]), out blnOutputNasi);
            // プログラムのチェックボックスをチェックした場合は順位を表示しない
            if (!blnParamIsProgramList)
            {
                exlParamExcelFile.Write(intParamRowIndex, 1, strChakuJun);
            }
            // レーンは常に表示
            exlParamExcelFile.Write(intParamRowIndex, 3, MyParse.TO_Char(MyParse.TO_Int(dtrParamTeamInfRow["LANE"])));
            // チーム名と所属地が明瞭に分かるよう、チーム名の表記を加える
            int printTeamSyozokuchi = MyParse.TO_Int(PrivateProFile.PrintTeamSyozokuchi);
            // With PrintTeamSyozokuchi 1, the team name is printed with its region in parentheses.
            // Example: team "A" and region "B" give "A(B)".
            if (printTeamSyozokuchi == 1)
            {
                string strKyougishaMei = MyParse.TO_Char(dtrParamTeamInfRow["KYOGISYAMEI"]);
                string strSsyozokuMei = MyParse.TO_Char(dtrParamTeamInfRow["SYOZOKUTIMEI"]);
                strKyougishaMei = strKyougishaMei + "(" + strSsyozokuMei + ")";
                exlParamExcelFile.Write(intParamRowIndex, 5, strKyougishaMei);
            }
            else
            {
                exlParamExcelFile.Write(intParamRowIndex, 5, MyParse.TO_Char(dtrParamTeamInfRow["KYOGISYAMEI"]));
            }
            exlParamExcelFile.TextFit(intParamRowIndex, 5);
            // 記録
            int intKirokuFlg = 0;
            decimal intKiroku;
            bool blnDefultBrankLine = false;
            if (!blnParamIsProgramList)
            {
                // 記録
                intKiroku = MyParse.TO_Decimal(dtrParamTeamInfRow["KIROKU"]);
                intKirokuFlg = MyParse.TO_Int(dtrParamTeamInfRow["KIROKUFLG"]);
                string strKiroku = string.Empty;
                EventRecord eventRecord;
                // With ValueKirokuTani 1, a zero record prints as an empty cell and any other
                // record uses EventRecord.ToString. Otherwise mRecordingUnits formats the value
                // together with KIROKUFLG.
                if (this.ValueKirokuTani == 1)
                {
                    // オプション設定より、印刷する記録単位の処理
                    eventRecord = new EventRecord(intKiroku);
                    if (eventRecord.Value == 0)
                    {
                        strKiroku = string.Empty;
                    }
                    else
                    {
                        strKiroku = eventRecord.ToString(this.KirokuKbn, 3);
                    }
                }
                else
                {
                    strKiroku = mRecordingUnits.ConvertDisplay(this.KirokuKbn, intKiroku, this.SyumokuKbn, intKirokuFlg);
                }
                exlParamExcelFile.Write(intParamRowIndex, 9, strKiroku);

                exlParamExcelFile.Write(intParamRowIndex, 11,
                    this.CommentCov.CovRyaku(MyParse.TO_Char(dtrParamTeamInfRow["RCOMMENT"]), blnOutputNasi));
                exlParamExcelFile.TextFit(intParamRowIndex, 11);
                // 最終ラウンドではない場合通過記録の表示を行う 
                if (!this.XmlCov.LastRoundCheck(intParamRoundNo))
                {
                    // 進出コメントの表示
                    String strTuuka = String.Empty;
                    Int32 commentIndex;
                    Int32 intPlus = MyParse.TO_Int(dtrParamTeamInfRow["TUUKA"]);
                    // m_AdvancingCommentListの要素から、COMMENT_NOがintPlusと一致する最初の要素を検索する。
                    commentIndex = m_AdvancingCommentList.FindIndex(delegate(ADVANCING_COMMENT_INFO info) { return info.COMMENT_NO == intPlus; });
                    if ( 0 <= commentIndex )
                    {
                        strTuuka = m_AdvancingCommentList[commentIndex].COMMENT_RYAKU;
                    }
                    exlParamExcelFile.Write(intParamRowIndex, 13, strTuuka);
                    // 凡例追加
                    String strCommentNO = this.CommentCov.GetCommentNo(strTuuka);  //通過コメントから予選コメントの番号を取得
                    this.CommentCov.CovRyaku(strCommentNO, blnOutputNasi);
                }
            }
            else
            {
                // In program-list form no result values are written; blank placeholder lines mark
                // the rank-side fields instead.
                this.DefultBrankLine(intParamRoundNo, intParamRowIndex, exlParamExcelFile);
            }
            // The runner view was already narrowed to this team by OutputLane, so its count is
            // this team's runner count.
            if (dtvParamKyougishaInf.Count <= 0)
            {
                // ブランクの表示を行う
                blnDefultBrankLine = true;
            }
            else
            {
                // 着順による処理の変更
                DataRow drParamKyougishaInfClone;
                int int16Jyuni = MyParse.TO_Int(dtvParamKyougishaInf[0].Row["SOUJUN"]);
                // If the first runner's SOUJUN does not parse, the whole team gets the blank
                // four-row block instead of its runners.
                if (int16Jyuni == int.MinValue)
                {
                    blnDefultBrankLine = true;
                }
                else
                {
                    // One row per runner in SOUJUN order, each advancing the row index, so the
                    // block height equals the runner count.
                    for (int intKyougishaCounter = 0; intKyougishaCounter < dtvParamKyougishaInf.Count; intKyougishaCounter++)
                    {
                        // ライトフォーマット処理
                        exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15.000, excelWriteFormat);

                        drParamKyougishaInfClone = dtvParamKyougishaInf[intKyougishaCounter].Row;

                        // 走順
                        int16Jyuni = MyParse.TO_Int(drParamKyougishaInfClone["SOUJUN"]);
                        exlParamExcelFile.Write(intParamRowIndex, 15, MyParse.TO_Char(int16Jyuni));
                        // 登録NO
                        exlParamExcelFile.Write(intParamRowIndex, 17,
                            Write_KyogisyaNumber(MyParse.TO_Char(drParamKyougishaInfClone["NUMBER1"]),
                                                 MyParse.TO_Int (drParamKyougishaInfClone["NUMBER2"])));

                        // 氏名
                        exlParamExcelFile.Write(intParamRowIndex, 19, 
                            IniCov.Write_Shimei(MyParse.TO_Char(drParamKyougishaInfClone["KYOGISYAMEI"]),
                                MyParse.TO_Char(drParamKyougishaInfClone["GAKUNEN"]),
                                MyParse.TO_Char(drParamKyougishaInfClone["SEINEN"])));
                        //氏名をフィットさせる 
                        exlParamExcelFile.TextFit(intParamRowIndex, 19);

                        exlParamExcelFile.Write(intParamRowIndex, 21, MyParse.TO_Char(drParamKyougishaInfClone["KYOGISYAKANA"]));
                        exlParamExcelFile.TextFit(intParamRowIndex, 21);

                        // 所属の表示を行う-
                        if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 1)
                        {
                            exlParamExcelFile.Write(intParamRowIndex, 23,
                                    MyParse.TO_Char(drParamKyougishaInfClone["KOJINSYOZOKUTIMEI"]));
                            exlParamExcelFile.TextFit(intParamRowIndex, 23);

                            exlParamExcelFile.Write(intParamRowIndex, 25, MyParse.TO_Char(drParamKyougishaInfClone["SYOZOKUMEI"]));
                            exlParamExcelFile.TextFit(intParamRowIndex, 25);
                        }
                        else if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 2)
                        {
                            // セルを結合して中央に表示
                            exlParamExcelFile.MergeCellsTextFit(intParamRowIndex, 23, intParamRowIndex, 25,
                                    MyParse.TO_Char(drParamKyougishaInfClone["SYOZOKUMEI"]));
                        }
                        intParamRowIndex = intParamRowIndex + 1;
                    }
                    
                }
            }

            // ブランクの場合はブランクの入力を行う
            if (blnDefultBrankLine)
            {

                // The blank block always has four rows numbered 1 to 4, with underlined empty
                // cells for number, name, kana and affiliation.
                for (int count = 1; count <= 4; count++)
                {
                    // カスタマイズ対応 2005/01/21
                    // ライトフォーマット処理
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15.000, excelWriteFormat);

                    // 走順
                    exlParamExcelFile.Write(intParamRowIndex, 15, count.ToString());
                    // 登録NO
                    exlParamExcelFile.Line3(intParamRowIndex, 17, intParamRowIndex, 17);
                    // 氏名
                    exlParamExcelFile.Line3(intParamRowIndex, 19, intParamRowIndex, 19);
                    // カナ
                    exlParamExcelFile.Line3(intParamRowIndex, 21, intParamRowIndex, 21);

                    // 所属の表示を行う-
                    if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 1)
                    {
                        // 所属地
                        exlParamExcelFile.Line3(intParamRowIndex, 23, intParamRowIndex, 23);

                        // 所属
                        exlParamExcelFile.Line3(intParamRowIndex, 25, intParamRowIndex, 25);
                    }
                    else if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 2)
                    {
                        exlParamExcelFile.Line3(intParamRowIndex, 23, intParamRowIndex, 25);
                    }

                    intParamRowIndex = intParamRowIndex + 1;
                }
            }
        }

        /// <summary>
        /// 第項リレー一枚に印刷する-Bl.処理
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="intParamLane">レーン</param>
        /// <param name="intParamRowIndex">印刷を行う行</param>
        /// <param name="exlParamExcelFile">Excelオブジェクト</param>
        private void Write_BrankLane(int intParamRoundNo, int intParamLane, ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            // ライトフォーマット処理
            ExcelWriteFormat excelWriteFormat = new ExcelWriteFormat();
            // チーム名用
            exlParamExcelFile.Line3(intParamRowIndex, 5, intParamRowIndex, 5);
            // Used only for an empty lane in program-list form. Column 5 gets an empty team-name
            // line, and the block is four rows tall, matching a blank team block in OutputBanhen.
            this.DefultBrankLine(intParamRoundNo, intParamRowIndex, exlParamExcelFile);
            for (int intLaneAllCounter = 1; intLaneAllCounter <= 4; intLaneAllCounter++)
            {
                // ライトフォーマット処理
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15.000, excelWriteFormat);
                // 走順
                exlParamExcelFile.Write(intParamRowIndex, 15, intLaneAllCounter.ToString());
                // 登録NO
                exlParamExcelFile.Line3(intParamRowIndex, 17, intParamRowIndex, 17);
                // 氏名
                exlParamExcelFile.Line3(intParamRowIndex, 19, intParamRowIndex, 19);
                // カナ
                exlParamExcelFile.Line3(intParamRowIndex, 21, intParamRowIndex, 21);

                // 所属の表示を行う-
                if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 1)
                {
                    // 所属地
                    exlParamExcelFile.Line3(intParamRowIndex, 23, intParamRowIndex, 23);

                    // 所属
                    exlParamExcelFile.Line3(intParamRowIndex, 25, intParamRowIndex, 25);
                }
                else if (MyParse.TO_Int(PrivateProFile.PrintRelaySyozoku) == 2)
                {
                    exlParamExcelFile.Line3(intParamRowIndex, 23, intParamRowIndex, 25);
                }

                // 処理行数を+1する
                intParamRowIndex = intParamRowIndex + 1;
            }
        }

        /// <summary>
        /// デフォルト時の筋を出力する
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <param name="intParamRowIndex">印刷を行う行</param>
        /// <param name="exlParamExcelFile">Excelオブジェクト</param>
        private void DefultBrankLine(int intParamRoundNo, int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            // ライトフォーマット処理
            ExcelWriteFormat excelWriteFormat = new ExcelWriteFormat();
            // Draws the empty underlined cells of one row for columns 7, 9 and 11, plus 13 when
            // the round is not the last. The row index is not advanced.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15.000, excelWriteFormat);
            exlParamExcelFile.Line3(intParamRowIndex, 7, intParamRowIndex, 7);
            exlParamExcelFile.Line3(intParamRowIndex, 9, intParamRowIndex, 9);
            exlParamExcelFile.Line3(intParamRowIndex, 11, intParamRowIndex, 11);
            // 最終ラウンドではない場合通過記録の表示を行う
            if (!this.XmlCov.LastRoundCheck(intParamRoundNo))
            {
                exlParamExcelFile.Line3(intParamRowIndex, 13, intParamRowIndex, 13);
            }
        }

        /// <summary>
        /// チーム情報の取得を行う。(リレー=>10行：競技者500人)
        /// </summary>
        /// <returns>実行結果一覧</returns>
        protected DataView SQLRelayTeam()
        {
            // The base query supplies the team rows, and ResultSort reorders them using
            // ValueSortID and SyumokuKbn. The heat loops need each heat's rows kept together in
            // this order.
            DataView dvwTeamInf = base.SQLRelayTeam();
            MiteVio.DRADEBEX.UtilityEfml.Common.ResultSort resultSort = new MiteVio.DRADEBEX.UtilityEfml.Common.ResultSort(this.ValueSortID);
            // 061001 リザルトリスト
            dvwTeamInf = resultSort.PrintResultListSort(this.SyumokuKbn, dvwTeamInf);
            return dvwTeamInf;
        }

        /// <summary>
        /// 競技者情報の所得
        /// </summary>
        /// <returns>実行結果一覧</returns>
        protected DataView SQLRelayKyogisya()
        {
            // 061001 リザルトリスト
            //クエリを発行して結果(DataView)を返す
            DataView dtvKyogisya = null;
            // English results use SQL_SELb735 and all other output uses SQL_SELa71d, both with the
            // same meet, event and sub-number keys. The first result table becomes the view.
            if (this.IsEnglishResult())
            {
                SQL_SELb735Parameters proSQLParameters = new SQL_SELb735Parameters();
                proSQLParameters.TAIKAINO = this.ValueTAIKAINO;
                proSQLParameters.KYOGINO = this.ValueKYOGINO;
                proSQLParameters.SUBNO = this.ValueSubNo;
                SQL_SELb735 proSQL = PrintForPrinting.ExecuteSQL_SELb735(proSQLParameters);
                dtvKyogisya = new DataView(proSQL.ResultSet.Tables[0]);
            }
            else
            {
                SQL_SELa71dParameters proSQLParameters = new SQL_SELa71dParameters();
                proSQLParameters.TAIKAINO = this.ValueTAIKAINO;
                proSQLParameters.KYOGINO = this.ValueKYOGINO;
                proSQLParameters.SUBNO = this.ValueSubNo;
                SQL_SELa71d proSQL = PrintForPrinting.ExecuteSQL_SELa71d(proSQLParameters);
                dtvKyogisya = new DataView(proSQL.ResultSet.Tables[0]);
            }
            // Sorting by SOUJUN keeps each team's runners in running order once OutputLane has
            // filtered the view.
            dtvKyogisya.Sort = "SOUJUN";
            return dtvKyogisya;
        }
	
    }
}
