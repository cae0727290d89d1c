using System;
using System.Collections.Generic;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// Callers set OutputForm and then call EXECUTE; settings such as ValueKYOGINO, ValueOutputFlg,
    /// SyumokuKbn and KirokuKbn are read from the BaseExecute base.
    /// </summary>
    internal class C060101EXECUTE : BaseExecute
    {
        /// <summary>
        /// Extra lane rows allowed above XmlCov.KoteiRow when OutputMainList caps a fixed-lane
        /// heat; if KoteiRow were 8, at most 9 lane rows would be printed.
        /// </summary>
        protected const int RoundSpace = 1;
        /// <summary>
        /// Row count of the lap view, set once by EXECUTE; it stays 0 when no lap view comes back.
        /// </summary>
        private int m_intLapCount = 0;
        /// <summary>
        /// Round title last built by GetRoundTyakudoriStr; each page break is registered with this
        /// value, so every break carries the title of the round that follows it.
        /// </summary>
        private string m_strRoundChakudoriMei = string.Empty;
        /// <summary>
        /// Remark codes written by OutputBanhen, each kept once. The legend loops add a footer
        /// entry only for codes found here. Nothing in this class clears the list, so it keeps
        /// growing across all heats handled by one instance.
        /// </summary>
        private List<string> m_HanreiCommnetList = new List<string>();

        /// <summary>
        /// Created at the start of EXECUTE and set back to null at its end; only the title paths
        /// that show a qualifying mark use it.
        /// </summary>
        protected RecordingUnits mRecordingUnits;
        /// <summary>
        /// Same lifetime as mRecordingUnits. It answers lane type, wind visibility and lap
        /// visibility for SyumokuKbn, so any output method called outside EXECUTE finds it null.
        /// </summary>
        protected AthleticEvents mAthleticEvents;
        /// <summary>
        /// Round settings loaded by GetRoundInfo; GetkaraLaneSuu returns 0 lanes while this is
        /// still null.
        /// </summary>
        protected SQL_SELa738 mSQL_SELa738;


        /// <summary>
        /// プログラムリスト出力形式フラグ
        /// </summary>
        internal BaseInfo.PrintingForm OutputForm
        {
            // Write-only. EXECUTE switches on the stored PrintingFormFLG, so this must be set
            // first; a value outside the three handled forms makes EXECUTE run its queries and
            // write nothing.
            set
            {
                this.PrintingFormFLG = value;
            }
        }

        /// <summary>
        /// The order of steps matters. SQLTrack sets SyumokuKbn and KirokuKbn, which the lane-type,
        /// wind and lap checks read later. GetRoundInfo must run before an empty variable-lane heat
        /// asks GetkaraLaneSuu for its lane count. Both helper objects must exist before any output
        /// call.
        /// </summary>
        internal void EXECUTE()
        {

            this.mRecordingUnits = new RecordingUnits();
            this.mAthleticEvents = new AthleticEvents();

            // 競技者情報取得
            DataView dtvKyougishaInf = this.SQLTrack();

            //表示対象備考コメントリストを作成
            m_BikoCommentSortList = GetBikoCommentSortList();

            // ページ幅(Ｖ)列数取得
            int intRightEndColumnIndex = 17;

            //ラップ情報取得
            DataView dtvLapInf = SQL_LapView();
            // SQL_LapView builds a new view every time it returns. The 17 above is the last column
            // of the heat layout: start column 1 plus offset 16 for the record column.
            if (dtvLapInf != null)
            {
                m_intLapCount = dtvLapInf.Count;
            }

            GetRoundInfo();


            // Every branch gets the same athlete view and sets RowFilter on it as it goes, so
            // after the switch the view holds the filter of the last heat or round written.
            switch (this.PrintingFormFLG)
            {
                case BaseInfo.PrintingForm.Calendar:
                    ExecuteCalendaer(dtvKyougishaInf, intRightEndColumnIndex, dtvLapInf);
                    break;
                case BaseInfo.PrintingForm.Competition:
                    ExecuteAll(dtvKyougishaInf, intRightEndColumnIndex, dtvLapInf);
                    break;
                case BaseInfo.PrintingForm.AllProgramResult:
                    ExecuteAllProgramResult(dtvKyougishaInf, intRightEndColumnIndex, dtvLapInf);
                    break;
            }

            // Released after output, so methods that depend on these objects work only while
            // EXECUTE is running.
            this.mRecordingUnits = null;
            this.mAthleticEvents = null;
        }

        /// <summary>
        /// Adds this event to the combined all-program workbook. The file named by
        /// AllProgramResultSavePath and AllProgramResultFileName is opened, this list's template
        /// sheet is copied, and every heat is written to the copy.
        /// </summary>
        private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf)
        {
            ExcelExClass exlExcelFile = null;

            try
            {
                // Picks which template sheet of the combined workbook is selected and copied
                // below.
                this.ValueAllProgramListSeetIndex = BaseInfo.AllProgramListSeetIndex.C060101;

                //EXCELファイル取得/取得パスについては[BaseExecute]より取得
                //1:1:プレビュー
                //1:2:プリンタ
                //2:0:エクセルファイルのみ
                //4:0:印刷のみ
                //1:0:出力規定
                string excelPath = System.IO.Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);
                exlExcelFile = new ExcelExClass(ValueOutputFlg, excelPath, excelPath);
                exlExcelFile.Open();

                ExcelWriteFormat ewFormat = new ExcelWriteFormat();


                exlExcelFile.SheetsSelect((int)ValueAllProgramListSeetIndex);
                // Output goes to the copy, so the template sheet stays in place; SheetCopy returns
                // the index of the copy, which is selected next.
                int copySheetNo = exlExcelFile.SheetCopy((int)ValueAllProgramListSeetIndex);
                exlExcelFile.SheetsSelect(copySheetNo);

                // 開催名取得
                int intSyumokuKbn;
                int intKirokuKbn;
                // The sheet is named as the event number, an underscore, then the event name.
                exlExcelFile.SetSheetMei(this.ValueKYOGINO.ToString() + "_" + this.SQL_Kyogimei(out intSyumokuKbn, out intKirokuKbn));

                // 対象World進入位置
                int intTargetPointRowIndex = this.Output_Header3(intParamRightEndColumnIndex, exlExcelFile);
                // Holds one heat title per heat, in output order; OutputLapHyo3 uses these as the
                // column headings of the lap table.
                List<string> lstLapRowInf = new List<string>();

                // 対象Row進入位置
                int intRowIndex = intTargetPointRowIndex + 1;

                DataRow dtrKyougisyaInfRow;
                DataTable dtbKyougishaInf;
                DataView dtvKyougishaRound;
                DataRow dtrKyougishaInfRound;

                // ToTable(true, ...) keeps distinct round/heat pairs only, so a heat with eight
                // athletes gives a single entry.
                DataTable dtbRoundKumi = dtvParamKyougishaInf.ToTable(true, "ROUNDNO", "KUMINO");
                DataView dtvRoundKumi = new DataView(dtbRoundKumi);
                // Sorting by ROUNDNO and then KUMINO keeps the heats of a round next to each
                // other, which the round-change test in the loop relies on.
                dtvRoundKumi.Sort = "ROUNDNO,KUMINO";
 
                int intRoundNo = 0;
                // Starts at int.MinValue so that no real round matches it; when any pair exists,
                // it is replaced with the first round before the loop.
                int intChangeRoundNo = int.MinValue;
                int intKumiNo = 0;

                // The first heat is set up before the loop: a page break at the first data row,
                // its round title registered, then the title row and a spacer row. Because
                // intChangeRoundNo already holds this round, the loop does not write the title
                // again for the first heat.
                if (0 < dtvRoundKumi.Count)
                {
                    intChangeRoundNo = (int)MyParse.TO_Int(dtvRoundKumi[0].Row["ROUNDNO"]);
                    intKumiNo = (int)MyParse.TO_Int(dtvRoundKumi[0].Row["KUMINO"]);
                    // RowFilter is set on the caller's view and stays set afterwards; ToTable
                    // copies only the matching rows, in the view's current order.
                    dtvParamKyougishaInf.RowFilter = string.Format(@"ROUNDNO = {0} AND KUMINO = {1}", intChangeRoundNo, intKumiNo);
                    dtbKyougishaInf = dtvParamKyougishaInf.ToTable();
                    dtvKyougishaRound = new DataView(dtbKyougishaInf);
                    dtrKyougishaInfRound = dtvKyougishaRound[0].Row;

                    dtrKyougisyaInfRow = dtvKyougishaRound[0].Row;
                    this.m_strRoundChakudoriMei = this.GetRoundTyakudoriStr(dtrKyougisyaInfRow, true);
                    exlExcelFile.AddPageBreakPoint(intRowIndex);
                    exlExcelFile.AddPageBreakPointRoundmei(this.m_strRoundChakudoriMei);
                    this.OutputTyakudori2(dtrKyougisyaInfRow, intRowIndex, 1, exlExcelFile, true);
                    intRowIndex++;

                    // The spacer row has height 6 and sits between the round title and the heat
                    // header.
                    exlExcelFile.SetRowHeight(intRowIndex, 1, 6, ewFormat);
                    intRowIndex++;
                }

                // Example with pairs (1,1), (1,2), (2,1): round 1's title is written before the
                // loop, page breaks are added before (1,2) and before (2,1), and only (2,1)
                // changes the round, so round 2's title row follows its page break.
                for (int intRowPointer = 0; intRowPointer < dtvRoundKumi.Count; intRowPointer++)
                {
                    DataRow dtrRoundKumi = dtvRoundKumi[intRowPointer].Row;
                    intRoundNo = MyParse.TO_Int(dtrRoundKumi["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(dtrRoundKumi["KUMINO"]);
                    dtvParamKyougishaInf.RowFilter = string.Format(@"ROUNDNO = {0} AND KUMINO = {1}", intRoundNo, intKumiNo);
                    dtbKyougishaInf = dtvParamKyougishaInf.ToTable();
                    dtvKyougishaRound = new DataView(dtbKyougishaInf);
                    // Copying the sort keeps this heat's rows in the ranking order set by
                    // SQLTrack.
                    dtvKyougishaRound.Sort = dtvParamKyougishaInf.Sort;

                    // Every heat after the first starts a new page, and the round name for that
                    // page is rebuilt from the heat's first row.
                    if (intRowPointer > 0)
                    {
                        dtrKyougishaInfRound = dtvKyougishaRound[0].Row;
                        this.m_strRoundChakudoriMei = this.GetRoundTyakudoriStr(dtrKyougishaInfRound, true);
                        exlExcelFile.AddPageBreakPoint(intRowIndex);
                        exlExcelFile.AddPageBreakPointRoundmei(this.m_strRoundChakudoriMei);
                    }

                    // The round title and spacer are written only when the round number differs
                    // from the previous heat's.
                    if (intChangeRoundNo != intRoundNo)
                    {
                        dtrKyougisyaInfRow = dtvKyougishaRound[0].Row;
                        this.OutputTyakudori2(dtrKyougisyaInfRow, intRowIndex, 1, exlExcelFile, true);
                        intRowIndex++;

                        exlExcelFile.SetRowHeight(intRowIndex, 1, 6, ewFormat);
                        intRowIndex++;

                        intChangeRoundNo = intRoundNo;
                    }
                    
                    // OutputROUNDKUMI moves intRowIndex past the heat and its spacer row, and
                    // returns the heat title used by the lap table.
                    lstLapRowInf.Add(this.OutputROUNDKUMI(dtvKyougishaRound, exlExcelFile, ref intRowIndex, intParamRightEndColumnIndex));
                }

                // ラップ表出力
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn)
                && IniCov.Visible_LapHyo)
                {
                    // The lap table is added only when the event type shows laps and the INI
                    // setting allows it. It starts on its own page, registered with an empty round
                    // name.
                    exlExcelFile.AddPageBreakPoint(intRowIndex);
                    exlExcelFile.AddPageBreakPointRoundmei(String.Empty);
                    OutputLapHyo3(dtvParamLapInf, lstLapRowInf, ref intRowIndex, ref intParamRightEndColumnIndex, exlExcelFile);
                }

                // The print area ends at intRowIndex - 1, the last row written, and at the
                // right-end column; OutputLapHyo3 may have changed that column through its ref
                // parameter.
                exlExcelFile.SetPrintArea(1
                    , intTargetPointRowIndex
                    , intTargetPointRowIndex + 1
                    , 1
                    , intRowIndex - 1
                    , intParamRightEndColumnIndex);
                // Called only after every heat, page break and round name has been added, and
                // given the row just past the output.
                exlExcelFile.SetPrintLine(intRowIndex);
                exlExcelFile.InsertRoundTyakudoriMei();


                exlExcelFile.SetPrintLine(intRowIndex);
                exlExcelFile.InsertRoundTyakudoriMei();

                //最終ページのみ印刷なら削除改ページ済
                if(ValueAllProgramResultOutputLast)
                {
                    // When only the last page is wanted, sheets 28 down to 1 are deleted. Going
                    // from the highest index down means each deletion leaves the lower indexes
                    // still to be deleted where they were.
                    for(int i = 28; i > 0; i--)
                    {
                        exlExcelFile.DeleteSheet(i);
                    }
                }

                exlExcelFile.AllSheetPrintOn();

                //EXCEL終了時パラメータ「Where CyohyoID = xx」の指定よもとに[CTL000]の更新
                //1:プレビュー
                //2:印刷
                exlExcelFile.EndJob(ValueCyohyoID);

                // Reached only when EndJob returns. If any earlier step throws, the catch below
                // still holds the file and disposes it.
                exlExcelFile = null;

            }
            catch (Exception ex)
            {
                // The partly built workbook is disposed on any failure, and the same exception is
                // then rethrown.
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }
                throw ex;
            }

        }
        /// <summary>
        /// 印刷処理：保存して印刷２
        /// </summary>
        /// <param name="dtvKyougishaInf"></param>
        private void ExecuteAll(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf)
        {
            // Writes every heat of the event to one sheet of a workbook built from the track
            // one-column template. It then sets a footer legend for the remark codes that appeared
            // on the rows.
            ExcelExClass exlExcelFile = null;

            try
            {

                //Excelファイル名

                #region
                // 印刷処理パターン
                //保存して印刷（プログラム一覧のみ）
                //指定フォルダにエクセル作成（<base>\exe\印刷用ワーキング\<学年・性別・年齢区分>\年度_開催回・開催名_種目名(コード名).xls)
                #endregion

                // 指定フォルダにエクセル作成

                String strExcelPath = string.Empty;

                // A dated output path is built only when the list is shown in Excel (ExcelVisible) and a save folder is set.
                // In other modes the path stays empty.
                if (this.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible &&
                        !String.IsNullOrEmpty(this.ValueExcelOutputSavePath))
                {
                    // The out values here are locals, and the returned name is replaced on the
                    // next line by the file-name form.
                    int intSyumokuKbn;
                    int intKirokuKbn;
                    String strKyougiMei = this.SQL_Kyogimei(out intSyumokuKbn, out intKirokuKbn);

                    //競技会名が取得できていれば以下の値取・競技会コード・競技会名①～③・種目区分・記録区分から作る
                    strKyougiMei = GetFileNameForKyougiPrint();

                    // SheetMeiCheck may rewrite the name through ref before the suffix is added,
                    // so the suffix itself is never changed by it.
                    SheetMeiCheck(ref strKyougiMei);

                    //20150516最新仕様書確認
                    strKyougiMei = strKyougiMei + "_プログラムリスト.xls";
                    // Gives <save folder>\<checked name>_プログラムリスト.xls.
                    strExcelPath = System.IO.Path.Combine(this.ValueExcelOutputSavePath, strKyougiMei);
                }

                //EXCELファイル取得/取得パスについては[BaseExecute]より取得


                //1:1:プレビュー
                //1:2:プリンタ
                //2:0:エクセルファイルのみ
                //4:0:印刷のみ
                exlExcelFile = new ExcelExClass(ValueOutputFlg
                    , GetTempletePath(@"\Printing\060101プログラムリスト（トラック１列）.xls")
                    , strExcelPath);
                // The workbook must be open before the header or any heat is written.
                exlExcelFile.Open();
                ExcelWriteFormat ewFormat = new ExcelWriteFormat();

                //TITLE出力
                int intTargetPointRowIndex = this.Output_Header3(intParamRightEndColumnIndex, exlExcelFile);
                List<string> lstLapRowInf = new List<string>();

                // 対象Row進入位置
                int intRowIndex = intTargetPointRowIndex + 1;

                DataRow dtrKyougisyaInfRow;
                DataTable dtbKyougishaInf;
                DataView dtvKyougishaRound;
                DataRow dtrKyougishaInfRound;

                // The heat walk is the same as in ExecuteAllProgramResult: distinct round/heat
                // pairs in sorted order, the first title written before the loop, a page break
                // before each later heat, and a title row on each round change.
                DataTable dtbRoundKumi = dtvParamKyougishaInf.ToTable(true, "ROUNDNO", "KUMINO");
                DataView dtvRoundKumi = new DataView(dtbRoundKumi);
                dtvRoundKumi.Sort = "ROUNDNO,KUMINO";

                int intRoundNo = 0;
                int intChangeRoundNo = int.MinValue;
                int intKumiNo = 0;

                // With no pairs, nothing is written below the header, and the print area covers
                // only the header row.
                if (0 < dtvRoundKumi.Count)
                {
                    intChangeRoundNo = (int)MyParse.TO_Int(dtvRoundKumi[0].Row["ROUNDNO"]);
                    intKumiNo = (int)MyParse.TO_Int(dtvRoundKumi[0].Row["KUMINO"]);
                    dtvParamKyougishaInf.RowFilter = string.Format(@"ROUNDNO = {0} AND KUMINO = {1}", intChangeRoundNo, intKumiNo);
                    dtbKyougishaInf = dtvParamKyougishaInf.ToTable();
                    dtvKyougishaRound = new DataView(dtbKyougishaInf);
                    dtrKyougishaInfRound = dtvKyougishaRound[0].Row;

                    dtrKyougisyaInfRow = dtvKyougishaRound[0].Row;
                    this.m_strRoundChakudoriMei = this.GetRoundTyakudoriStr(dtrKyougisyaInfRow, true);
                    exlExcelFile.AddPageBreakPoint(intRowIndex);
                    exlExcelFile.AddPageBreakPointRoundmei(this.m_strRoundChakudoriMei);
                    this.OutputTyakudori2(dtrKyougisyaInfRow, intRowIndex, 1, exlExcelFile, true);
                    intRowIndex++;

                    exlExcelFile.SetRowHeight(intRowIndex, 1, 6, ewFormat);
                    intRowIndex++;
                }

                int i;
                for (i = 0; i < dtvRoundKumi.Count; i++)
                {
                    DataRow dtrRoundKumi = dtvRoundKumi[i].Row;
                    intRoundNo = MyParse.TO_Int(dtrRoundKumi["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(dtrRoundKumi["KUMINO"]);
                    dtvParamKyougishaInf.RowFilter = string.Format(@"ROUNDNO = {0} AND KUMINO = {1}", intRoundNo, intKumiNo);
                    dtbKyougishaInf = dtvParamKyougishaInf.ToTable();
                    dtvKyougishaRound = new DataView(dtbKyougishaInf);
                    dtvKyougishaRound.Sort = dtvParamKyougishaInf.Sort;

                    // A page break with the recomputed round name comes before every heat except
                    // the first, which received its break before the loop.
                    if (i > 0)
                    {
                        dtrKyougishaInfRound = dtvKyougishaRound[0].Row;
                        this.m_strRoundChakudoriMei = this.GetRoundTyakudoriStr(dtrKyougishaInfRound, true);
                        exlExcelFile.AddPageBreakPoint(intRowIndex);
                        exlExcelFile.AddPageBreakPointRoundmei(this.m_strRoundChakudoriMei);
                    }

                    // Unlike the all-program layout, a round change here also refreshes
                    // m_blnExistsPreRound before the new round's rows are written. The first round
                    // keeps whatever value was set before this method ran.
                    if (intChangeRoundNo != intRoundNo)
                    {
                        //単複3-7で前ラウンドが存在する場合は柔軟な氏名ボックスの
                        //幅を元の大きさ（フォントサイズ11）に戻す
                        m_blnExistsPreRound = ExistsPreviusRound(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intRoundNo);

                        dtrKyougisyaInfRow = dtvKyougishaRound[0].Row;
                        this.OutputTyakudori2(dtrKyougisyaInfRow, intRowIndex, 1, exlExcelFile, true);
                        intRowIndex++;

                        exlExcelFile.SetRowHeight(intRowIndex, 1, 6, ewFormat);
                        intRowIndex++;

                        intChangeRoundNo = intRoundNo;
                    }

                    // Each heat returns its title for the lap table, in the same order as the
                    // heats were printed.
                    lstLapRowInf.Add(this.OutputROUNDKUMI(dtvKyougishaRound, exlExcelFile, ref intRowIndex, intParamRightEndColumnIndex));
                }

                // ラップ表出力
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn)
                && IniCov.Visible_LapHyo)
                {
                    // The lap table starts on its own page, registered with an empty round name,
                    // and only when both the event type and the INI setting allow it.
                    exlExcelFile.AddPageBreakPoint(intRowIndex);
                    exlExcelFile.AddPageBreakPointRoundmei(String.Empty);
                    OutputLapHyo3(dtvParamLapInf, lstLapRowInf, ref intRowIndex, ref intParamRightEndColumnIndex, exlExcelFile);
                }

                //15/05/15 プログラムリスト 一列備考 10系
                String strHanreiCommnet = string.Empty;
                // Builds the legend in the order of m_BikoCommentSortList. An entry for the
                // yellow-card code or for (L) is added only when OutputBanhen wrote that code on
                // some row. The prefix goes in once, before the first entry, and later entries are
                // appended after a full-width space.
                foreach (string strBiko in m_BikoCommentSortList)
                {
                    //改良型ブザー警告累積凡例
                    if (strBiko.Equals(CS_YELLOW_CARD_COMMENT_DISP) && m_HanreiCommnetList.Contains(strBiko))
                    {
                        if (String.IsNullOrEmpty(strHanreiCommnet))
                        {
                            strHanreiCommnet = "&07凡例　(YC)：警告累積1回";
                        }
                        else
                        {
                            strHanreiCommnet += "　(YC)：警告累積1回";
                        }
                    }

                    //レーン侵害凡例
                    if (strBiko.Equals("(L)") && m_HanreiCommnetList.Contains(strBiko))
                    {
                        if (String.IsNullOrEmpty(strHanreiCommnet))
                        {
                            strHanreiCommnet = "&07凡例　(L)：以前のラウンドでレーン侵害1回目";
                        }
                        else
                        {
                            strHanreiCommnet += "　(L)：以前のラウンドでレーン侵害1回目";
                        }
                    }
                }

                // No footer is set when neither code appeared.
                if (!String.IsNullOrEmpty(strHanreiCommnet))
                {
                    //凡例コメント印字
                    exlExcelFile.PageLeftFooder(strHanreiCommnet);
                }


                // Same print-area rule as the all-program layout: from the header row down to the
                // last row written, across to the right-end column.
                exlExcelFile.SetPrintArea(1
                    , intTargetPointRowIndex
                    , intTargetPointRowIndex + 1
                    , 1
                    , intRowIndex - 1
                    , intParamRightEndColumnIndex);
                exlExcelFile.SetPrintLine(intRowIndex);
                exlExcelFile.InsertRoundTyakudoriMei();


                exlExcelFile.SetPrintLine(intRowIndex);
                exlExcelFile.InsertRoundTyakudoriMei();
                exlExcelFile.AllSheetPrintOn();

                //EXCEL終了時パラメータ「Where CyohyoID = xx」の指定よもとに[CTL000]の更新
                //1:プレビュー
                //2:印刷
                exlExcelFile.EndJob(ValueCyohyoID);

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
        /// 印刷処理：一覧のカレンダー順保存（ラウンド別に出力保持）
        /// </summary>
        /// <param name="dtvKyougishaInf"></param>
        private void ExecuteCalendaer(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf)
        {
            // Splits the event by round and produces a separate workbook for each round through
            // ExecuteRound, in ascending round order.
            int intRoundNo;

            //ラウンド数取得
            DataTable dtbRoundKumi = dtvParamKyougishaInf.ToTable(true, "ROUNDNO");
            DataView dtvRoundKumi = new DataView(dtbRoundKumi);
            dtvRoundKumi.Sort = "ROUNDNO";


            //ラウンド単位でデータ作成
            //ラウンド数-1回ぶん(記録用技術員室端末がモタモタするため、ラウンド単位で印刷するとき3秒停止させるため）
            
            for (int i = 0; i < dtvRoundKumi.Count; i++)
            {
                // In PrintOnly mode, waits 3 seconds before each round after the first; three
                // rounds give two pauses, 6 seconds in all.
                if (i != 0 && ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                {
                    System.Threading.Thread.Sleep(3000);
                }

                //競技順でデータ作成
                intRoundNo = MyParse.TO_Int(dtvRoundKumi[i].Row["ROUNDNO"]);

                // The filter selects one round on the caller's view, and the copy passed to
                // ExecuteRound keeps the ranking sort.
                dtvParamKyougishaInf.RowFilter = string.Format(@"ROUNDNO = {0}", intRoundNo);
                DataTable dtbKyougishaInf = dtvParamKyougishaInf.ToTable();
                DataView dtvKyougishaRound = new DataView(dtbKyougishaInf);
                dtvKyougishaRound.Sort = dtvParamKyougishaInf.Sort;

                //単複3-7で前ラウンドが存在する場合は柔軟な氏名ボックスの
                //幅を元の大きさ（フォントサイズ11）に戻す
                m_blnExistsPreRound = ExistsPreviusRound(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intRoundNo);

                // m_blnExistsPreRound is set for this round just above, before ExecuteRound writes
                // the round's rows.
                ExecuteRound(dtvKyougishaRound, intRoundNo, intParamRightEndColumnIndex, dtvParamLapInf);

            }
        }


        /// <summary>
        /// 印刷処理：保存して印刷（ラウンド別１種目完結型保存）
        /// </summary>
        /// <param name="dtvKyougishaInf"></param>
        /// <param name="intRoundNo"></param>
        private void ExecuteRound(DataView dtvParamKyougishaInf, int intParamRoundNo, int intParamRightEndColumnIndex, DataView dtvParamLapInf)
        {
            // Builds one workbook for a single round, with one sheet per heat. The page header is
            // written once on sheet 1, each heat copies sheet 1 and fills the copy, and sheet 1 is
            // deleted at the end.
            ExcelExClass exlExcelFile = null;


            try
            {
                //EXCELファイル取得/取得パスについては[BaseExecute]より取得
                //1:1:プレビュー
                //1:2:プリンタ
                //2:0:エクセルファイルのみ
                //4:0:印刷のみ
                exlExcelFile = new ExcelExClass(ValueOutputFlg
                    , GetTempletePath(@"\Printing\060101プログラムリスト（トラック１列）.xls")
                    , GetOutPath(@"\Printing\060101プログラムリスト（トラック１列）.xls"));
                // The template and output paths both come from the same template name, through
                // GetTempletePath and GetOutPath.
                exlExcelFile.Open();
                ExcelWriteFormat ewFormat = new ExcelWriteFormat();

                //シート「0」を指定
                exlExcelFile.SheetsSelect(1);

                //大会名称
                int intTargetPointRowIndex = this.Output_Header3(intParamRightEndColumnIndex, exlExcelFile);

                DataTable dtbKyougishaInf;
                DataView dtvKyougisyaInfRound;
                DataRow dtrKyougisyaInfRound;

                //組数取得
                DataTable dtbRoundKumi = dtvParamKyougishaInf.ToTable(true, "ROUNDNO", "KUMINO");
                DataView dtvRoundKumi = new DataView(dtbRoundKumi);
                dtvRoundKumi.Sort = "ROUNDNO,KUMINO";

                // For each heat the row cursor starts again at intTargetPointRowIndex + 1 on a new
                // copy, so every sheet has the same top layout.
                for (int orwRowPointer = 0; orwRowPointer < dtvRoundKumi.Count; orwRowPointer++)
                {
                    DataRow dtrRoundKumi = dtvRoundKumi[orwRowPointer].Row;
                    int intKumiNo = (int)MyParse.TO_Int(dtrRoundKumi["KUMINO"]);
                    // The view is already limited to intParamRoundNo by the caller, so only KUMINO
                    // changes between iterations.
                    dtvParamKyougishaInf.RowFilter = string.Format(@"ROUNDNO = {0} AND KUMINO = {1}", intParamRoundNo, intKumiNo);
                    dtbKyougishaInf = dtvParamKyougishaInf.ToTable();
                    dtvKyougisyaInfRound = new DataView(dtbKyougishaInf);
                    dtvKyougisyaInfRound.Sort = dtvParamKyougishaInf.Sort;

                    //シートコピー
                    int intAddSheetIndex = exlExcelFile.SheetCopy(1);

                    //コピーしたシートを指定
                    exlExcelFile.SheetsSelect(intAddSheetIndex);
                    //改ページ初期化
                    exlExcelFile.ClearPageBreakPoint();

                    // 対象Row進入位置
                    int intRowIndex = intTargetPointRowIndex + 1;

                    // A new list for each heat, so each sheet's lap table has exactly one heading
                    // pair, the one for that heat.
                    List<String> lstLapRowInf = new List<string>();

                    //改ページ
                    exlExcelFile.AddPageBreakPoint(intRowIndex);

                    // Unlike the single-sheet layouts, the round title row is written on every
                    // heat's sheet.
                    dtrKyougisyaInfRound = dtvKyougisyaInfRound[0].Row;

                    //大会名称除き情報①-③のみ
                    this.OutputTyakudori2(dtrKyougisyaInfRound, intRowIndex, 1, exlExcelFile, true);
                    intRowIndex++;

                    // A spacer row of height 6 separates the title from the heat header, the same
                    // as in the other layouts.
                    exlExcelFile.SetRowHeight(intRowIndex, 1, 6, ewFormat);
                    intRowIndex++;

                    //1レコード出力
                    lstLapRowInf.Add(this.OutputROUNDKUMI(dtvKyougisyaInfRound, exlExcelFile, ref intRowIndex, intParamRightEndColumnIndex));

                    // ラップ表出力
                    if (mAthleticEvents.TrackLapVisible(SyumokuKbn))
                    {
                        // Here the lap table depends only on the event type; the INI lap setting
                        // is not checked.
                        exlExcelFile.AddPageBreakPoint(intRowIndex);
                        OutputLapHyo3(dtvParamLapInf, lstLapRowInf, ref intRowIndex, ref intParamRightEndColumnIndex, exlExcelFile);
                    }

                    // Each sheet is named from m_KumiMeiForSheetMei as it stands after this heat's
                    // rows have been written.
                    exlExcelFile.SetSheetMei(
                        @"{0}"
                        ,m_KumiMeiForSheetMei );

                    //15/05/15 プログラムリスト 一列備考 10系
                    String strHanreiCommnet = string.Empty;
                    // Same legend rule as in ExecuteAll. Because m_HanreiCommnetList is never
                    // cleared, a code seen in an earlier heat still counts for every later sheet
                    // of this round and of later rounds.
                    foreach (string strBiko in m_BikoCommentSortList)
                    {
                        //改良型ブザー警告累積凡例
                        if (strBiko.Equals(CS_YELLOW_CARD_COMMENT_DISP) && m_HanreiCommnetList.Contains(strBiko))
                        {
                            if (String.IsNullOrEmpty(strHanreiCommnet))
                            {
                                strHanreiCommnet = "&07凡例　(YC)：警告累積1回";
                            }
                            else
                            {
                                strHanreiCommnet += "　(YC)：警告累積1回";
                            }
                        }

                        //レーン侵害凡例
                        if (strBiko.Equals("(L)") && m_HanreiCommnetList.Contains(strBiko))
                        {
                            if (String.IsNullOrEmpty(strHanreiCommnet))
                            {
                                strHanreiCommnet = "&07凡例　(L)：以前のラウンドでレーン侵害1回目";
                            }
                            else
                            {
                                strHanreiCommnet += "　(L)：以前のラウンドでレーン侵害1回目";
                            }
                        }
                    }

                    if (!String.IsNullOrEmpty(strHanreiCommnet))
                    {
                        //凡例コメント印字
                        exlExcelFile.PageLeftFooder(strHanreiCommnet);
                    }


                    // Each sheet gets its own print area, from the header row down to the last row
                    // of this heat or of its lap table.
                    exlExcelFile.SetPrintArea(1
                    , intTargetPointRowIndex
                    , intTargetPointRowIndex + 1
                    , 1
                    , intRowIndex - 1
                    , intParamRightEndColumnIndex);
                    exlExcelFile.SetPrintLine(intRowIndex);
                }

                //起動処理でシートは１枚作られているので1枚削除します
                exlExcelFile.DeleteSheet(1);

                // Only the heat sheets remain at this point, because sheet 1 was removed just
                // above.
                exlExcelFile.AllSheetPrintOn();
                //EXCEL終了時パラメータ「Where CyohyoID = xx」の指定よもとに[CTL000]の更新
                //1:プレビュー
                //2:印刷
                exlExcelFile.EndJob(ValueCyohyoID);

                // Reached only after EndJob returns; on any earlier failure the catch below
                // disposes the workbook and rethrows.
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
        /// 組番号-コース毎出力
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamExcelRowIndex"></param>
        private string OutputROUNDKUMI(DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamExcelRowIndex, int intParamExcelRightEndColumnIndex)
        {
            // Round, heat and lane come from the first row only. Each view is filtered to a
            // round/heat pair taken from the same data, so it holds at least one row.
            DataRow dtrKyougishaInf = dtvParamKyougishaInf[0].Row;
            int intRoundNo = MyParse.TO_Int(dtrKyougishaInf["ROUNDNO"]);
            string strRoundName = MyParse.TO_Char(dtrKyougishaInf["ROUNDMEI"]);
            int intKumiNo = MyParse.TO_Int(dtrKyougishaInf["KUMINO"]);
            int intKumiSu = MyParse.TO_Int(dtrKyougishaInf["KUMISUU"]);
            int intLane = MyParse.TO_Int(dtrKyougishaInf["LANE"]);

            int intExcelColumnStartIndex = 1;

            // ヘッダ生成
            this.OutputKumi2(intRoundNo, intKumiNo, intParamExcelRowIndex, intExcelColumnStartIndex, exlParamExcelFile);
            // The wind label goes right-aligned into the right-end column of the same row as the
            // heat label.
            this.OutputKaze2(intParamExcelRowIndex, intParamExcelRightEndColumnIndex, exlParamExcelFile, Excel.XlHAlign.xlHAlignRight);

            // 次へ
            intParamExcelRowIndex++;

            // 組見出し埋込み
            this.OutputKumiHeader(intExcelColumnStartIndex, intRoundNo, intParamExcelRowIndex, exlParamExcelFile);

            // 次へ
            intParamExcelRowIndex++;


            // When the first row's LANE converts to int.MinValue, the heat is drawn as numbered
            // empty lanes by BrankKUMI instead of as athlete rows.
            if(intLane == int.MinValue)
            {
                //リスト作成

                intParamExcelRowIndex = this.BrankKUMI(intRoundNo, intParamExcelRowIndex, intExcelColumnStartIndex, exlParamExcelFile);
                // One blank row follows the heat; the other branch adds the same row.
                intParamExcelRowIndex++;
                // RoundTitle gets the round name, heat count, heat number and whether this is the
                // last round. Its result becomes this heat's heading in the lap table.
                return this.RoundTitle(intRoundNo, strRoundName, intKumiSu, intKumiNo, XmlCov.LastRoundCheck(intRoundNo));

            }
            else
            {

                // リスト作成
                //Switchは削除予定このロジックは共通とし県記録室端末もタブレットに入れ替わるため
                #region
                this.OutputMainList(dtvParamKyougishaInf
                        , exlParamExcelFile
                        , ref intParamExcelRowIndex
                        , intExcelColumnStartIndex);
                #endregion

                // Leaves the same one-row gap after the athlete rows as after empty lanes, so the
                // next heat starts at the same spacing.
                intParamExcelRowIndex++;
                return this.RoundTitle(intRoundNo, strRoundName, intKumiSu, intKumiNo, XmlCov.LastRoundCheck(intRoundNo));
            }
        }

        /// <summary>
        /// リスト作成
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="intParamExcelColumnStartIndex"></param>
        private void OutputMainList(DataView dtvParamKyougishaInf
                            , ExcelExClass exlParamExcelFile
                            , ref int intParamExcelRowIndex
                            , int intParamExcelColumnStartIndex)
        {
            // Writes the athlete rows of one heat. For fixed lanes (KOTEI) it prints one row per
            // lane starting at the round's first lane, blank where no athlete is assigned, then
            // pads to a common height. For variable lanes (HENDOU) it prints each athlete in view
            // order.
            DataRow dtrKyougishaInf = dtvParamKyougishaInf[0].Row;

            ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();

            int intRoundNo = MyParse.TO_Int(dtrKyougishaInf["ROUNDNO"]);
            int intLane = MyParse.TO_Int(dtrKyougishaInf["LANE"]);

            // Empty-heat handling matching OutputROUNDKUMI; the index after the blank lanes is
            // returned through the ref parameter.
            if (intLane == int.MinValue)
            {
                intParamExcelRowIndex = this.BrankKUMI(intRoundNo, intParamExcelRowIndex, intParamExcelColumnStartIndex, exlParamExcelFile);
                return;
            }

            int intLaneMin;
            int intNumber;
            // RoundChkLane gives the round's first lane and the number of lanes to print.
            XmlCov.RoundChkLane(intRoundNo, out intLaneMin, out intNumber);

            switch (mAthleticEvents.GetLaneType(SyumokuKbn))
            {
                case AthleticEvents.LANETYPE.KOTEI:
                    //20150512 コード整理１０系

                    bool blnBrank;
                    // intDataPointer moves through the athlete rows while lanePointer moves
                    // through lane numbers. Rows must be in ascending lane order, one per lane,
                    // for each athlete to meet its lane; this first loop skips rows whose lane is
                    // below the round's first lane.
                    int intDataPointer = 0;

                    //最初のデータレーンポインタまで移動
                    for (; intDataPointer < dtvParamKyougishaInf.Count; intDataPointer++)
                    {
                        if(intLaneMin <= MyParse.TO_Int(dtvParamKyougishaInf[intDataPointer]["LANE"]))
                        {
                            break;
                        }
                    }

                    // Caps the lane count at KoteiRow + RoundSpace; if RoundChkLane returned 10
                    // and KoteiRow were 8, only 9 lane rows would be printed.
                    if(XmlCov.KoteiRow + RoundSpace < intNumber)
                    {
                        intNumber = XmlCov.KoteiRow + RoundSpace;
                    }

                    // Example: first lane 1, 8 lanes, athletes in lanes 2, 3 and 5. Lanes 1, 4, 6,
                    // 7 and 8 get blank rows, which show the lane number with only the rank and
                    // record cells ruled.
                    for(int lanePointer = intLaneMin; lanePointer < (intLaneMin + intNumber); lanePointer++)
                    {
                        blnBrank = true;
                        if(intDataPointer < dtvParamKyougishaInf.Count)
                        {
                            dtrKyougishaInf = dtvParamKyougishaInf[intDataPointer].Row;
                            intLane = MyParse.TO_Int(dtrKyougishaInf["LANE"]);
                            // A row is used only when its lane equals the current lane. Otherwise
                            // the lane is drawn blank, and the same row is tried against the next
                            // lane.
                            if(intLane == lanePointer)
                            {
                                intRoundNo = MyParse.TO_Int(dtrKyougishaInf["ROUNDNO"]);
                                int intAmableNo = MyParse.TO_Int(dtrKyougishaInf["KUMINO"]);

                                this.OutputBanhen(dtrKyougishaInf
                                                    , intParamExcelRowIndex
                                                    , intParamExcelColumnStartIndex
                                                    , exlParamExcelFile);
                                intDataPointer++;
                                blnBrank = false;
                            }
                        }

                        if(blnBrank == true)
                        {
                            this.BrankLane(intParamExcelRowIndex
                                            , intParamExcelColumnStartIndex
                                            , lanePointer
                                            , exlParamExcelFile);
                            

                        }
                        intParamExcelRowIndex++;

                    }

                    // Adds rows of height 15 until i reaches LaneMax - 1, so heats with fewer
                    // lanes take the same vertical space; nothing is added when intNumber is
                    // already that large.
                    for (int i = intNumber; i < LaneMax - 1; i++)
                    {

                        exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, exlWriteFormat);

                        intParamExcelRowIndex++;
                    }

                    // One more blank row, on top of the one OutputROUNDKUMI adds when it returns.
                    intParamExcelRowIndex++;

                    break;


                // Variable lanes: every row is printed in the view's order, with no blanks and no
                // padding, so the heat is exactly as tall as its athlete count.
                case AthleticEvents.LANETYPE.HENDOU:
                    for (int lanePointer = 0;
                                lanePointer < dtvParamKyougishaInf.Count;
                                lanePointer++)
                    {
                        dtrKyougishaInf = dtvParamKyougishaInf[lanePointer].Row;
                        intRoundNo = MyParse.TO_Int(dtrKyougishaInf["ROUNDNO"]);
                        int intAmableNo = MyParse.TO_Int(dtrKyougishaInf["KUMINO"]);
                        intLane = MyParse.TO_Int(dtrKyougishaInf["LANE"]);

                        this.OutputBanhen(dtrKyougishaInf, intParamExcelRowIndex, intParamExcelColumnStartIndex, exlParamExcelFile);

                        intParamExcelRowIndex++;
                    }
                    break;
            }
        }


        /// <summary>
        /// Draws empty numbered lane rows for a heat with no lane data and returns the row after
        /// the last one. Variable-lane events are numbered from 1 up to the count from
        /// GetkaraLaneSuu; fixed-lane and any other events use the round's lane range from
        /// RoundChkLane.
        /// </summary>
        private int BrankKUMI(int intParamRoundNo, int intPatamExcelRowIndex, int intParamExcelColumnIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();
            int intLancMin;
            int intNumber;
            switch (mAthleticEvents.GetLaneType(SyumokuKbn))
            {
                case AthleticEvents.LANETYPE.HENDOU:
                    intLancMin = 1;
                    intNumber = GetkaraLaneSuu(intParamRoundNo);
                    break;
                case AthleticEvents.LANETYPE.KOTEI:
                default:
                    XmlCov.RoundChkLane(intParamRoundNo
                                            , out intLancMin
                                            , out intNumber);
                    // If the round's range covers LaneMax lanes, the configured lane count is used
                    // instead. When that setting converts to int.MinValue, LaneMax is used.
                    if (intNumber == LaneMax)
                    {
                        intNumber = MyParse.TO_Int(PrivateProFile.Lane_Num);
                        if(intNumber == int.MinValue)
                        {
                            intNumber = LaneMax;
                        }
                    }
                    break;
            }

            // Each row gets the lane number in the start column and ruled cells at offsets 2 to 16
            // in steps of two, the eight data positions of the header; lanes 1 to 8 take eight
            // rows. A zero count from GetkaraLaneSuu writes no rows and returns the index
            // unchanged.
            for (int i = intLancMin; i < (intLancMin + intNumber); i++)
            {
                exlParamExcelFile.SetRowHeight(intPatamExcelRowIndex, 1, 15, exlWriteFormat);

                exlParamExcelFile.Write(intPatamExcelRowIndex, intParamExcelColumnIndex, i.ToString());
                exlParamExcelFile.Line3(intPatamExcelRowIndex, intParamExcelColumnIndex + 2, intPatamExcelRowIndex, intParamExcelColumnIndex + 2);
                exlParamExcelFile.Line3(intPatamExcelRowIndex, intParamExcelColumnIndex + 4, intPatamExcelRowIndex, intParamExcelColumnIndex + 4);
                exlParamExcelFile.Line3(intPatamExcelRowIndex, intParamExcelColumnIndex + 6, intPatamExcelRowIndex, intParamExcelColumnIndex + 6);
                exlParamExcelFile.Line3(intPatamExcelRowIndex, intParamExcelColumnIndex + 8, intPatamExcelRowIndex, intParamExcelColumnIndex + 8);
                exlParamExcelFile.Line3(intPatamExcelRowIndex, intParamExcelColumnIndex + 10, intPatamExcelRowIndex, intParamExcelColumnIndex + 10);
                exlParamExcelFile.Line3(intPatamExcelRowIndex, intParamExcelColumnIndex + 12, intPatamExcelRowIndex, intParamExcelColumnIndex + 12);
                exlParamExcelFile.Line3(intPatamExcelRowIndex, intParamExcelColumnIndex + 14, intPatamExcelRowIndex, intParamExcelColumnIndex + 14);
                exlParamExcelFile.Line3(intPatamExcelRowIndex, intParamExcelColumnIndex + 16, intPatamExcelRowIndex, intParamExcelColumnIndex + 16);
                intPatamExcelRowIndex++;

            }
            return intPatamExcelRowIndex;
        }
        

        /// <summary>
        /// Draws one empty lane inside a fixed-lane heat: the lane number, plus ruled cells at
        /// offsets 14 and 16 only. Those are the rank and record cells, which OutputBanhen also
        /// rules for every athlete.
        /// </summary>
        private void BrankLane(int intParamExcelRowIndex
                                , int intParamExcelColumnIndex
                                , int intParamLane
                                , ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();

            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, exlWriteFormat);

            exlParamExcelFile.Write(intParamExcelRowIndex, intParamExcelColumnIndex, intParamLane.ToString());
            exlParamExcelFile.Line3(intParamExcelRowIndex, intParamExcelColumnIndex + 14, intParamExcelRowIndex, intParamExcelColumnIndex + 14);
            exlParamExcelFile.Line3(intParamExcelRowIndex, intParamExcelColumnIndex + 16, intParamExcelRowIndex, intParamExcelColumnIndex + 16);

        }

        /// <summary>
        /// 競技者列データ出力
        /// </summary>
        /// <param name="dtvKyougishaInf"></param>
        /// <param name="exlExcelFile"></param>
        /// <param name="intRowIndex"></param>
        protected void OutputTyakudori(DataRow dtrParamKyougishaInfRow
                                        , int intParamRowIndex
                                        , int intParamColumnIndex
                                        , ExcelExClass exlParamExcelFile
                                        , bool blnParamChakudoriFlag)
        {
            // Writes the round title row in bold 12 point, left-aligned, then autofits the row.
            // With the flag set, the title is built from the heat count, qualifying places
            // (TYAKUDORI) and extra qualifiers (PLUS). Without it, the title uses the qualifying
            // mark TUKAKIROKU, formatted by mRecordingUnits.
            int intRoundNo = MyParse.TO_Int(dtrParamKyougishaInfRow["ROUNDNO"]);
            string strRoundName = MyParse.TO_Char(dtrParamKyougishaInfRow["ROUNDMEI"]);

            if (blnParamChakudoriFlag == true)
            {
                //着順
                int intKumiNo = MyParse.TO_Int(dtrParamKyougishaInfRow["KUMISUU"]);
                //ラウンド番号に応じて何着まで通過するかを変えるよ。
                int intTyakudori = MyParse.TO_Int(dtrParamKyougishaInfRow["TYAKUDORI"]);
                int intPlus = MyParse.TO_Int(dtrParamKyougishaInfRow["PLUS"]);

                // intKumiNo holds the KUMISUU value here, and RoundTitle receives it together with
                // TYAKUDORI, PLUS and the last-round check.
                strRoundName = RoundTitle(strRoundName, intKumiNo, intTyakudori, intPlus, String.Empty, XmlCov.LastRoundCheck(intRoundNo));
            }
            else
            {
                //一発記録会
                string strKiroku = string.Empty;
                decimal decTukakiroku = MyParse.TO_Decimal(dtrParamKyougishaInfRow["TUKAKIROKU"]);
                // Needs mRecordingUnits, so this branch works only while EXECUTE is running.
                strKiroku = mRecordingUnits.ConvertDisplay(SyumokuKbn, KirokuKbn, decTukakiroku);
                strRoundName = RoundTitle(strRoundName, strKiroku, XmlCov.LastRoundCheck(intRoundNo));
            }

            //見出し出力
            ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();
            exlWriteFormat.SetFontSize = 12;
            exlWriteFormat.SetFontBold = true;
            exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strRoundName, exlWriteFormat);

            //オートフィット
            exlParamExcelFile.AutoFitRow(intParamRowIndex, intParamRowIndex);
        }


        /// <summary>
        /// Writes the same title as OutputTyakudori, but gives the row a fixed height of 15 instead
        /// of autofitting it; the layouts in this class use this version.
        /// </summary>
        protected void OutputTyakudori2(DataRow dtrParamKyougishaInfRow
                                        , int intParamRowIndex
                                        , int intParamColumnIndex
                                        , ExcelExClass exlParamExcelFile
                                        , bool blnParamChakudoriFlag)
        {
            int intRoundNo = MyParse.TO_Int(dtrParamKyougishaInfRow["ROUNDNO"]);
            string strRoundName = MyParse.TO_Char(dtrParamKyougishaInfRow["ROUNDMEI"]);

            if (blnParamChakudoriFlag == true)
            {
                //着順
                int intKumiNo = MyParse.TO_Int(dtrParamKyougishaInfRow["KUMISUU"]);
                //ラウンド番号に応じて何着まで通過するかを変えるよ。
                int intTyakudori = MyParse.TO_Int(dtrParamKyougishaInfRow["TYAKUDORI"]);
                int intPlus = MyParse.TO_Int(dtrParamKyougishaInfRow["PLUS"]);

                strRoundName = RoundTitle(strRoundName, intKumiNo, intTyakudori, intPlus, String.Empty, XmlCov.LastRoundCheck(intRoundNo));
            }
            else
            {
                //一発記録会
                string strKiroku = string.Empty;
                decimal decTukakiroku = MyParse.TO_Decimal(dtrParamKyougishaInfRow["TUKAKIROKU"]);
                strKiroku = mRecordingUnits.ConvertDisplay(SyumokuKbn, KirokuKbn, decTukakiroku);
                strRoundName = RoundTitle(strRoundName, strKiroku, XmlCov.LastRoundCheck(intRoundNo));
            }

            //見出し出力
            ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();
            exlWriteFormat.SetFontSize = 12;
            exlWriteFormat.SetFontBold = true;
            exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strRoundName, exlWriteFormat);

            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, exlWriteFormat);
        }
        /// <summary>
        /// 氏名競技会優先度に沿った見出しで出力
        /// </summary>
        /// <param name="dtrParamKyougishaInfRow"></param>
        /// <param name="blnParamChakudoriFlag"></param>
        protected string GetRoundTyakudoriStr(DataRow dtrParamKyougishaInfRow, bool blnParamChakudoriFlag)
        {
            // Builds the same round title as OutputTyakudori2 without writing anything. The
            // layouts pass the result to AddPageBreakPointRoundmei, so each page break knows its
            // round.
            int intRoundNo = MyParse.TO_Int(dtrParamKyougishaInfRow["ROUNDNO"]);
            string strRoundName = MyParse.TO_Char(dtrParamKyougishaInfRow["ROUNDMEI"]);

            if (blnParamChakudoriFlag == true)
            {
                //着順
                int intKumiNo = MyParse.TO_Int(dtrParamKyougishaInfRow["KUMISUU"]);
                //ラウンド番号に応じて何着まで通過するかを変えるよ。
                int intTyakudori = MyParse.TO_Int(dtrParamKyougishaInfRow["TYAKUDORI"]);
                int intPlus = MyParse.TO_Int(dtrParamKyougishaInfRow["PLUS"]);

                strRoundName = RoundTitle(strRoundName, intKumiNo, intTyakudori, intPlus, String.Empty, XmlCov.LastRoundCheck(intRoundNo));
            }
            else
            {
                //一発記録会
                string strKiroku = string.Empty;
                decimal decTukakiroku = MyParse.TO_Decimal(dtrParamKyougishaInfRow["TUKAKIROKU"]);
                strKiroku = mRecordingUnits.ConvertDisplay(SyumokuKbn, KirokuKbn, decTukakiroku);
                strRoundName = RoundTitle(strRoundName, strKiroku, XmlCov.LastRoundCheck(intRoundNo));
            }

            // The flag selects the same two title forms as the writers, so the page-break name
            // always matches the title row printed for that round.
            return strRoundName;
        }

        /// <summary>
        /// 部門ごとラウンド毎の総レーン数を取得
        /// </summary>
        /// <param name="intParamRoundNo">ラウンド番号</param>
        /// <returns></returns>
        protected Int32 GetkaraLaneSuu(int intParamRoundNo)
        {

            // レーン数
            int intLaneSU = 0;
            // Works out how many lanes a variable-lane round needs for an empty heat, from the
            // round settings in mSQL_SELa738. If the round is the first entry, its KUMINONINZUU is
            // used directly. Otherwise the previous entry's heats times qualifying places, plus
            // extra qualifiers, gives the number of athletes advancing; this is divided by the
            // round's heat count when that count is above 1.
            int intKumiSU = 0;
            int intTyakudori = 0;
            int intPlus = 0;
            int intKumiNinzu = 0;

            // 初級は終了
            if (intParamRoundNo == 7)
            {
                // Round number 7 always returns 0 lanes, before the settings are checked.
                return intLaneSU;
            }

            // 一覧に指定ROUNDが無い場合も終了？
            if (mSQL_SELa738 == null)
            {
                return intLaneSU;
            }

            // The loop carries the previous entry's values forward until it reaches the requested
            // round, so the settings are expected in round order.
            int loopCounter = 0;
            foreach (SQL_SELa738Unit unit in mSQL_SELa738.Items)
            {

                // Only the first entry can supply its lane count directly; a first entry with
                // KUMINONINZUU 0 leaves everything at 0, so the result is 0.
                if (loopCounter == 0 && unit.ROUNDNO == intParamRoundNo)
                {
                    intLaneSU = unit.KUMINONINZUU;
                    break;
                }   
                else if (unit.ROUNDNO == intParamRoundNo)
                {
                    // For a later round, only its heat count is taken here; the lane count is
                    // computed from the entry before it.
                    intKumiNinzu = unit.KUMISUU;
                    break;
                }
                intKumiSU = unit.KUMISUU;
                intTyakudori = unit.TYAKUDORI;
                intPlus = unit.PLUS;


                loopCounter++;
            }

            if (intLaneSU == 0)
            {
                // Example: the previous round has 3 heats, 2 qualify from each and 2 more go
                // through, so 3 * 2 + 2 = 8; with this round in 2 heats, 8 / 2 = 4 lanes. Integer
                // division drops any remainder, so 9 over 2 heats gives 4. If the round is never
                // found, the last entry's values are used with no division.
                intLaneSU = intKumiSU * intTyakudori + intPlus;
                if (intKumiNinzu > 1)
                {
                    intLaneSU = intLaneSU / intKumiNinzu;
                }
            }

            return intLaneSU;
        }



        /// <summary>
        /// 風力＋向き情報出力
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        protected void OutputKaze(int intParamRowIndex
                                , int intParamColumnIndex
                                , ExcelExClass exlParamExcelFile)
        {
            // Always right-aligned; OutputKaze2 is the variant that takes the alignment from the
            // caller.
            ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();
            exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

            //描画
            if (mAthleticEvents.GetKazeVisible(SyumokuKbn) == true)
            {
                //上段
                if(IsEnglishResult())
                {
                    exlParamExcelFile.Write2(intParamRowIndex
                                                , intParamColumnIndex
                                                , "Wind(+/-    )"
                                                , exlWriteFormat);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamRowIndex
                                                , intParamColumnIndex
                                                , "風(+/-    )"
                                               , exlWriteFormat);
                }
            }              
        }

        /// <summary>
        /// 風力＋向き情報出力
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        protected void OutputKaze2(int intParamRowIndex
                                , int intParamColumnIndex
                                , ExcelExClass exlParamExcelFile
                                , Excel.XlHAlign xlAlign)
        {
            // OutputROUNDKUMI calls this with the right-end column and right alignment, which puts
            // the label at the far right of the heat header row.
            ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();
            //20150514 リレー非表示仕様書更新のため改変
            exlWriteFormat.SetYokoIchi = xlAlign;

            //描画
            if (mAthleticEvents.GetKazeVisible(SyumokuKbn) == true)
            {
                //上段
                if(IsEnglishResult())
                {
                    exlParamExcelFile.Write2(intParamRowIndex
                                                , intParamColumnIndex
                                                , "Wind(+/-    )"
                                                , exlWriteFormat);
                }
                else
                {
                    exlParamExcelFile.Write2(intParamRowIndex
                                                , intParamColumnIndex
                                                , "風(+/-    )"
                                               , exlWriteFormat);
                }
            }              
        }

        /// <summary>
        /// レーン番／ナンバー／氏名（カナ）／学年・年齢／記録ヘッダー出力
        /// </summary>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="intParamColumnStartIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputKumiHeader(int intParamExcelColumnStartIndex
                                        , int intParamRoundNo
                                        , int intParamRowIndex
                                        , ExcelExClass exlParamExcelFile)
        {
            // Writes the column headings for a heat at these start-column offsets: 0 lane, 2
            // number, 4 name, 6 kana, 8 所属地 and 10 所属 when their INI switches are on, 12 the
            // earlier-record heading when PrintShikakuKiroku is 1, 14 rank and 16 record. A line
            // is then drawn across all of them. With start column 1 the row spans columns 1 to 17,
            // the right-end column EXECUTE passes.
            ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();
            exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, exlWriteFormat);

            // ヘッダー出力
            ExcelWriteFormat ewFormat = new ExcelWriteFormat();
            ewFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

            // The lane heading and number heading are right-aligned; the other text headings use
            // general alignment.
            exlParamExcelFile.Write2(intParamRowIndex, intParamExcelColumnStartIndex, XmlCov.LeanTitle(), ewFormat);
            exlParamExcelFile.Write2(intParamRowIndex, intParamExcelColumnStartIndex + 2, "ﾅﾝﾊﾞｰ", ewFormat);
            exlParamExcelFile.Write2(intParamRowIndex, intParamExcelColumnStartIndex + 4, "氏名", exlWriteFormat);
            exlParamExcelFile.Write2(intParamRowIndex, intParamExcelColumnStartIndex + 6, "ｶﾅ", exlWriteFormat);
            //20150508 県100m
            if(IniCov.Visible_Syozokuchi)
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamExcelColumnStartIndex + 8, "所属地", exlWriteFormat);
            }
            if(IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamExcelColumnStartIndex + 10, "所属", exlWriteFormat);
            }

            // The same setting decides whether OutputBanhen fills offset 12, so the heading and
            // the values appear together.
            if(MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku) == 1)
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamExcelColumnStartIndex + 12, XmlCov.BeforeKirokuTitle(intParamRoundNo), ewFormat);
            }
            exlParamExcelFile.Write2(intParamRowIndex, intParamExcelColumnStartIndex + 14, "順位", exlWriteFormat);
            exlParamExcelFile.Write2(intParamRowIndex, intParamExcelColumnStartIndex + 16, "記録", exlWriteFormat);

            exlParamExcelFile.Line(intParamRowIndex, intParamExcelColumnStartIndex, intParamRowIndex, intParamExcelColumnStartIndex + 16);
        }
        /// <summary>
        /// レーン番／ナンバー／氏名（カナ）／学年・年齢／記録ヘッダー出力
        /// </summary>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="intParamColumnStartIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputBanhen(DataRow dtvParamKyougishaInfRow
                            , int intParamRowIndex
                            , int intParamColumnStartIndex
                            , ExcelExClass exlParamExcelFile)
        {

            // Writes one athlete row under the headings from OutputKumiHeader, using the same
            // offsets and the same INI switches so optional cells line up. Cells with long text
            // are shrunk with TextFit. Remarks go at offset 11, and their comma-separated codes
            // are recorded in m_HanreiCommnetList for the footer legend.
            ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, exlWriteFormat);

            // LANE is converted to an int and back to text before it is written.
            exlParamExcelFile.Write(intParamRowIndex
                                        , intParamColumnStartIndex
                                        , MyParse.TO_Char(MyParse.TO_Int(dtvParamKyougishaInfRow["LANE"])));


            // The number cell combines NUMBER1 and NUMBER2 through Write_KyogisyaNumber.
            exlParamExcelFile.Write(intParamRowIndex
                                        , intParamColumnStartIndex + 2
                                        , Write_KyogisyaNumber(MyParse.TO_Char(dtvParamKyougishaInfRow["NUMBER1"]),
                                                    MyParse.TO_Int(dtvParamKyougishaInfRow["NUMBER2"])));


            // The name cell is built by IniCov.Write_Shimei from the name, GAKUNEN and SEINEN.
            exlParamExcelFile.Write(intParamRowIndex
                                        , intParamColumnStartIndex +4
                                        ,IniCov.Write_Shimei(MyParse.TO_Char(dtvParamKyougishaInfRow["KYOGISYAMEI"]),
                                              MyParse.TO_Char(dtvParamKyougishaInfRow["GAKUNEN"]),
                                              MyParse.TO_Char(dtvParamKyougishaInfRow["SEINEN"])));
            //フィット最大可能性が大きいのでフィット指定を入れました。
            exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStartIndex + 4);


            exlParamExcelFile.Write(intParamRowIndex
                                        , intParamColumnStartIndex + 6
                                        , MyParse.TO_Char(dtvParamKyougishaInfRow["KYOGISYAKANA"]));

            //フィット最大可能性が大きいのでフィット指定を入れました。
            exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStartIndex + 6);

            //20150508 県100m
            if(IniCov.Visible_Syozokuchi)
            {
                exlParamExcelFile.Write(intParamRowIndex
                                        , intParamColumnStartIndex + 8
                                        , MyParse.TO_Char(dtvParamKyougishaInfRow["KOJINSYOZOKUTIMEI"]));
                //フィット最大可能性が大きいのでフィット指定を入れました。
                exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStartIndex + 8);
            }
            
            if(IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write(intParamRowIndex
                                            , intParamColumnStartIndex + 10
                                            , MyParse.TO_Char(dtvParamKyougishaInfRow["SYOZOKUMEI"]));
                //フィット最大可能性が大きいのでフィット指定をいれました。
                exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStartIndex + 10);
            }

            //備考（競技会個人情報）
            String strBiko = GetBikoStrting(ValueKYOGINO
                                                , MyParse.TO_Int(dtvParamKyougishaInfRow["SUBNO"])
                                                , MyParse.TO_Int(dtvParamKyougishaInfRow["ROUNDNO"])
                                                , MyParse.TO_Char(dtvParamKyougishaInfRow["EXTEND7"])
                                                , MyParse.TO_Char(dtvParamKyougishaInfRow["EXTEND8"]));

            // Remarks come from GetBikoStrting using the event, the row's SUBNO and ROUNDNO, and
            // the EXTEND7 and EXTEND8 columns; an empty result leaves offset 11 untouched.
            if (!String.IsNullOrEmpty(strBiko))
            {
                // Each code is recorded once; a remark of "(L),X" adds (L) and X, and later rows
                // repeating them add nothing.
                String[] strBikoCodes = strBiko.Split(',');
                foreach (String strBikoCode in strBikoCodes)
                {
                        if (!m_HanreiCommnetList.Contains(strBikoCode))
                        {
                            m_HanreiCommnetList.Add(strBikoCode);
                        }
                }

                exlParamExcelFile.Write4(intParamRowIndex
                                        , intParamColumnStartIndex + 11
                                        , strBiko
                                        , Excel.XlHAlign.xlHAlignCenter);
                exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStartIndex + 11);
            }

            // The earlier-record cell is filled only when the setting is 1, the same rule
            // OutputKumiHeader uses for its heading.
            int intShinKiroku = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);            
            if (intShinKiroku == 1)
            {
                string strSankakyougiKiroku = string.Empty;
                int intRoundNo = MyParse.TO_Int(dtvParamKyougishaInfRow["ROUNDNO"]);
                // In the first preliminary round, the entry mark SANKAKYOGI_KIROKU is formatted
                // together with its flag; in later rounds GetKirokuBf provides the value from the
                // row.
                if (intRoundNo == XmlCov.RoundCodeByFirstYosen)
                {
                    decimal decSankakyougiKiroku = MyParse.TO_Decimal(dtvParamKyougishaInfRow["SANKAKYOGI_KIROKU"]);
                    int intSankakyougiKirokuFlg = MyParse.TO_Int(dtvParamKyougishaInfRow["SANKAKYOGI_KIROKUFLG"]);
                    strSankakyougiKiroku = XmlCov.Write_Kiroku(KirokuKbn
                                                                    , SyumokuKbn
                                                                    , decSankakyougiKiroku
                                                                    , intSankakyougiKirokuFlg);
                }
                else
                {
                    strSankakyougiKiroku = GetKirokuBf(dtvParamKyougishaInfRow);
                }
                exlParamExcelFile.Write(intParamRowIndex
                                            , intParamColumnStartIndex + 12
                                            , strSankakyougiKiroku);
                exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStartIndex + 12);
            }

            //OP表示（記録有り）
            //20150415 OPはフラグのみで判断する
            int intOpenFlg = MyParse.TO_Int(dtvParamKyougishaInfRow["OPENFLG"]);
            // When OPENFLG is 1, the rank cell shows OP, centred.
            if (intOpenFlg == 1)
            {
                exlParamExcelFile.Write4(intParamRowIndex
                          , intParamColumnStartIndex + 14
                          , "OP"
                          , Excel.XlHAlign.xlHAlignCenter);
            }
            // The rank and record cells are ruled for every athlete, whether or not OP was
            // written.
            exlParamExcelFile.Line3(intParamRowIndex
                                       , intParamColumnStartIndex + 14
                                       , intParamRowIndex
                                       , intParamColumnStartIndex + 14);

            exlParamExcelFile.Line3(intParamRowIndex
                                        , intParamColumnStartIndex + 16
                                        , intParamRowIndex
                                        , intParamColumnStartIndex + 16);


        }

        /// <summary>
        /// ラップ表出力
        /// </summary>
        /// <param name="lstParamLapData"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        protected void OutputLapHyo(DataView dtvParamLapInf
                                , List<String> lstParamLapRowInf
                                , ref int intParamRowIndex
                                , ref int intParamColumnIndex
                                , ExcelExClass exlParamExcelFile)
        {
            // Pastes the lap table into the main sheet in pages of at most 11 lap names, building
            // each page in a separate temporary workbook. Each page has a title cell, then two
            // cells per heat title: a merged heading, with the number and record labels below it.
            // This variant uses 7-point text and a width of 4.38; OutputLapHyo2 and OutputLapHyo3
            // differ only in font size and width.
            ExcelSubClass exlSubExcelFile = null;
            try
            {
                //一覧ページ数
                int intPageSuu = (int)Math.Ceiling(dtvParamLapInf.Count / 11.0);
                int intPrintRow = 1;
                int intPrintCol = 1;
                int intMaxCol;
                int intDataPointer = 0;
                double dblColumnWidth = 4.38;

                intParamRowIndex += 1;
                ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();

                for (int i = 0; i < intPageSuu; i++)
                {
                    // Each page gets its own temporary workbook, which is closed and removed
                    // before the next one is created.
                    exlSubExcelFile = new ExcelSubClass();

                    exlWriteFormat.SetFontSize = 7;
                    exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                    exlSubExcelFile.Write2(intPrintCol, intPrintRow, "ラップ表", exlWriteFormat);
                    intPrintCol++;
                    for (int j = 0; j < lstParamLapRowInf.Count; j++)
                    {
                        // The two cells for each heat heading are merged first, and the title is
                        // then written into the first of them.
                        exlSubExcelFile.MergeCellsTextFit(intPrintCol, 1, intPrintCol + 1, 1, string.Empty);
                        exlWriteFormat.Clear();
                        exlWriteFormat.SetFontSize = 7;
                        exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                        //元々の補助役名欄に備考
                        exlSubExcelFile.Write2(intPrintCol
                                                , 1
                                                , lstParamLapRowInf[j]
                                                , exlWriteFormat);


                        exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                        exlSubExcelFile.Write2(intPrintCol, 2, "ナンバー", exlWriteFormat);
                        exlSubExcelFile.Write2(intPrintCol + 1, 2, "記録", exlWriteFormat);


                        intPrintCol += 2;
                    }
                    // intMaxCol is the last position used; with 3 heat titles it is 1 + 3 * 2 = 7.
                    intMaxCol = intPrintCol - 1;
                    intPrintCol = 1;
                    int intLapCount = 1;
                    exlWriteFormat.Clear();
                    exlWriteFormat.SetFontSize = 7;
                    exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                    int intCol = 0;
                    // intDataPointer is not reset between pages, so each page continues where the
                    // previous one stopped. The loop writes at positions 3 + 0 to 3 + 10 and
                    // breaks after the eleventh name.
                    while(intDataPointer < dtvParamLapInf.Count)
                    {

                        exlSubExcelFile.Write2(intPrintCol
                                                    , 3 + intCol
                                                    , MyParse.TO_Char(dtvParamLapInf[intDataPointer].Row["LAPMEI"])
                                                    , exlWriteFormat);
                        // intLapCount ends as the zero-based index of the last name on this page,
                        // for example 2 on a final page of three names, so the border and widths
                        // reach position 5.
                        intLapCount = intCol;
                        intDataPointer++;

                        if(intCol == 10)
                        {
                            break;
                        }
                        intCol++;
                    }

                    // Borders the whole block, from the title cell to the last heat position and
                    // the last lap name.
                    exlSubExcelFile.Line(1
                                        , 1
                                        , intMaxCol
                                        , intLapCount + 3
                                        , ExcelBaseClass.MyLinePosition.All);


                    // SubExcelを操作
                    exlSubExcelFile.AutoFitCol(1, 2);

                    // The fixed width is applied over the same positions the lap names take, 3 to
                    // intLapCount + 3.
                    exlSubExcelFile.ColumnWidthChange(3, intLapCount + 3, dblColumnWidth);

                    // ページ端調整
                    exlSubExcelFile.SizeCheck(intMaxCol, intLapCount + 3);

                    exlSubExcelFile.SubSave();

                    // The saved page is inserted into the main sheet at the current row, and
                    // AutoScroll moves the row and column cursors through their ref parameters.
                    // Callers pass their right-end column here, so any change made here reaches
                    // their later SetPrintArea.
                    exlParamExcelFile.AddExcelBook(intParamRowIndex, 1, exlSubExcelFile);
                    exlParamExcelFile.AutoScroll(exlSubExcelFile
                                                    , ref intParamRowIndex
                                                    , ref intParamColumnIndex);

                    // The temporary workbook is closed, quit, disposed and deleted, in that order,
                    // before the next page.
                    exlSubExcelFile.Close();
                    exlSubExcelFile.Quit();
                    exlSubExcelFile.Dispose();

                    exlSubExcelFile.Delete();
                    exlSubExcelFile = null;

                    // Leaves one row between pages, as well as below the last page.
                    intParamRowIndex += 1;
                }
            }
            catch (Exception ex)
            {
                // On failure only the current temporary workbook is disposed; earlier pages have
                // already been removed.
                if (exlSubExcelFile != null)
                {
                    exlSubExcelFile.Dispose();
                }
                exlSubExcelFile = null;

                throw ex;
            }

        }


        /// <summary>
        /// ラップ表出力
        /// </summary>
        /// <param name="lstParamLapData"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        protected void OutputLapHyo2(DataView dtvParamLapInf
                                , List<String> lstParamLapRowInf
                                , ref int intParamRowIndex
                                , ref int intParamColumnIndex
                                , ExcelExClass exlParamExcelFile)
        {
            ExcelSubClass exlSubExcelFile = null;
            try
            {
                //一覧ページ数
                int intPageSuu = (int)Math.Ceiling(dtvParamLapInf.Count / 11.0);
                int intPrintRow = 1;
                int intPrintCol = 1;
                int intMaxCol;
                int intDataPointer = 0;
                double dblColumnWidth = 6;

                intParamRowIndex += 1;
                ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();

                for (int i = 0; i < intPageSuu; i++)
                {
                    exlSubExcelFile = new ExcelSubClass();

                    exlWriteFormat.SetFontSize = 7;
                    exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                    exlSubExcelFile.Write2(intPrintCol, intPrintRow, "ラップ表", exlWriteFormat);
                    intPrintCol++;
                    for (int j = 0; j < lstParamLapRowInf.Count; j++)
                    {
                        exlSubExcelFile.MergeCellsTextFit(intPrintCol, 1, intPrintCol + 1, 1, string.Empty);
                        exlWriteFormat.Clear();
                        exlWriteFormat.SetFontSize = 7;
                        exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                        //元々の補助役名欄に備考
                        exlSubExcelFile.Write2(intPrintCol
                                                , 1
                                                , lstParamLapRowInf[j]
                                                , exlWriteFormat);


                        exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                        exlSubExcelFile.Write2(intPrintCol, 2, "ナンバー", exlWriteFormat);
                        exlSubExcelFile.Write2(intPrintCol + 1, 2, "記録", exlWriteFormat);

                        intPrintCol += 2;
                    }
                    intMaxCol = intPrintCol - 1;
                    intPrintCol = 1;
                    int intLapCount = 1;
                    exlWriteFormat.Clear();
                    exlWriteFormat.SetFontSize = 7;
                    exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                    int intCol = 0;
                    while (intDataPointer < dtvParamLapInf.Count)
                    {

                        exlSubExcelFile.Write2(intPrintCol
                                                    , 3 + intCol
                                                    , MyParse.TO_Char(dtvParamLapInf[intDataPointer].Row["LAPMEI"])
                                                    , exlWriteFormat);
                        intLapCount = intCol;
                        intDataPointer++;

                        if (intCol == 10)
                        {
                            break;
                        }
                        intCol++;
                    }

                    exlSubExcelFile.Line(1
                                        , 1
                                        , intMaxCol
                                        , intLapCount + 3
                                        , ExcelBaseClass.MyLinePosition.All);


                    // SubExcelを操作
                    exlSubExcelFile.AutoFitCol(1, 2);

                    exlSubExcelFile.ColumnWidthChange(3, intLapCount + 3, dblColumnWidth);

                    // ページ端調整
                    exlSubExcelFile.SizeCheck(intMaxCol, intLapCount + 3);

                    exlSubExcelFile.SubSave();

                    exlParamExcelFile.AddExcelBook(intParamRowIndex, 1, exlSubExcelFile);
                    exlParamExcelFile.AutoScroll(exlSubExcelFile
                                                    , ref intParamRowIndex
                                                    , ref intParamColumnIndex);

                    exlSubExcelFile.Close();
                    exlSubExcelFile.Quit();
                    exlSubExcelFile.Dispose();

                    exlSubExcelFile.Delete();
                    exlSubExcelFile = null;

                    intParamRowIndex += 1;
                }
            }
            catch (Exception ex)
            {
                if (exlSubExcelFile != null)
                {
                    exlSubExcelFile.Dispose();
                }
                exlSubExcelFile = null;

                throw ex;
            }

        }

        /// <summary>
        /// ラップ表出力
        /// </summary>
        /// <param name="lstParamLapData"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        protected void OutputLapHyo3(DataView dtvParamLapInf
                                , List<String> lstParamLapRowInf
                                , ref int intParamRowIndex
                                , ref int intParamColumnIndex
                                , ExcelExClass exlParamExcelFile)
        {
            ExcelSubClass exlSubExcelFile = null;
            try
            {
                //一覧ページ数
                int intPageSuu = (int)Math.Ceiling(dtvParamLapInf.Count / 11.0);
                int intPrintRow = 1;
                int intPrintCol = 1;
                int intMaxCol;
                int intDataPointer = 0;
                double dblColumnWidth = 7;

                // Leaves one row between the last heat and the first lap page.
                intParamRowIndex += 1;
                ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();

                for (int i = 0; i < intPageSuu; i++)
                {
                    exlSubExcelFile = new ExcelSubClass();

                    exlWriteFormat.SetFontSize = 11;
                    exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                    exlSubExcelFile.Write2(intPrintCol, intPrintRow, "ラップ表", exlWriteFormat);
                    intPrintCol++;
                    for (int j = 0; j < lstParamLapRowInf.Count; j++)
                    {
                        // Each heat title gets a merged pair of cells, so with n heat titles the
                        // heading row holds 1 + 2n positions.
                        exlSubExcelFile.MergeCellsTextFit(intPrintCol, 1, intPrintCol + 1, 1, string.Empty);
                        exlWriteFormat.Clear();
                        exlWriteFormat.SetFontSize = 11;
                        exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                        //元々の補助役名欄に備考
                        exlSubExcelFile.Write2(intPrintCol
                                                , 1
                                                , lstParamLapRowInf[j]
                                                , exlWriteFormat);


                        exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                        exlSubExcelFile.Write2(intPrintCol, 2, "ナンバー", exlWriteFormat);
                        exlSubExcelFile.Write2(intPrintCol + 1, 2, "記録", exlWriteFormat);


                        intPrintCol += 2;
                    }
                    intMaxCol = intPrintCol - 1;
                    intPrintCol = 1;
                    int intLapCount = 1;
                    exlWriteFormat.Clear();
                    exlWriteFormat.SetFontSize = 11;
                    exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                    // Eleven names at most per page; intDataPointer carries over, so the next page
                    // begins at the twelfth name.
                    int intCol = 0;
                    while (intDataPointer < dtvParamLapInf.Count)
                    {

                        exlSubExcelFile.Write2(intPrintCol
                                                    , 3 + intCol
                                                    , MyParse.TO_Char(dtvParamLapInf[intDataPointer].Row["LAPMEI"])
                                                    , exlWriteFormat);
                        intLapCount = intCol;
                        intDataPointer++;

                        if (intCol == 10)
                        {
                            break;
                        }
                        intCol++;
                    }

                    exlSubExcelFile.Line(1
                                        , 1
                                        , intMaxCol
                                        , intLapCount + 3
                                        , ExcelBaseClass.MyLinePosition.All);


                    // SubExcelを操作
                    exlSubExcelFile.AutoFitCol(1, 2);

                    exlSubExcelFile.ColumnWidthChange(3, intLapCount + 3, dblColumnWidth);

                    // ページ端調整
                    exlSubExcelFile.SizeCheck(intMaxCol, intLapCount + 3);

                    exlSubExcelFile.SubSave();

                    // The page is pasted at the current row, and AutoScroll may move both ref
                    // cursors, including the caller's right-end column.
                    exlParamExcelFile.AddExcelBook(intParamRowIndex, 1, exlSubExcelFile);
                    exlParamExcelFile.AutoScroll(exlSubExcelFile
                                                    , ref intParamRowIndex
                                                    , ref intParamColumnIndex);

                    exlSubExcelFile.Close();
                    exlSubExcelFile.Quit();
                    exlSubExcelFile.Dispose();

                    exlSubExcelFile.Delete();
                    exlSubExcelFile = null;

                    // One row is added after each pasted page before the next page, or before the
                    // caller's page setup.
                    intParamRowIndex += 1;
                }
            }
            catch (Exception ex)
            {
                if (exlSubExcelFile != null)
                {
                    exlSubExcelFile.Dispose();
                }
                exlSubExcelFile = null;

                throw ex;
            }

        }


        #region "SQL生成結果取得処理"

        /// <summary>
        /// ラップ表
        /// </summary>
        protected DataView SQL_LapView()
        {

            // SQL()
            SQL_SELa714Parameters prmSQL_SELa714 = new SQL_SELa714Parameters();

            //競技会通番
            prmSQL_SELa714.TAIKAINO = ValueTAIKAINO;
            // Only the meet and event numbers are set; no sub-number is given.
            prmSQL_SELa714.KYOGINO = ValueKYOGINO;

            //SQL実行
            SQL_SELa714 SQL = PrintForPrinting.ExecuteSQL_SELa714(prmSQL_SELa714);

            // Wraps the first result table as it is, with no filter and no sort, so the lap table
            // prints names in the order the query returns them.
            return new DataView(SQL.ResultSet.Tables[0]);
        }



        /// <summary>
        /// 競技者情報SQL取得処理
        /// </summary>
        /// <returns></returns>
        protected DataView SQLTrack()
        {
            // Loads the athletes for this meet, event and sub-number, using SELb729 for English
            // results and SELa708 otherwise. It sorts them with the ResultSort chosen by
            // ValueSortID, applies ValueRowFilter0, and returns a new view over a copy that keeps
            // the same sort. SQL_Kyogimei runs before sorting because PrintProgramListSort reads
            // SyumokuKbn; it also sets KirokuKbn for later mark formatting.
            DataView dtvKyougishaInf;
            DataTable dtbKyougishaInf;
            DataView dtvReturn;
            ResultSort objResultSort = null;


            //英語成績
            // 競技会INFも
            if(this.IsEnglishResult())
            {
                SQL_SELb729Parameters prmSql = new SQL_SELb729Parameters();
                prmSql.TAIKAINO = ValueTAIKAINO;
                prmSql.KYOGINO = ValueKYOGINO;
                prmSql.SUBNO = ValueSubNo;

                SQL_SELb729 SQL_B729 = PrintForPrinting.ExecuteSQL_SELb729(prmSql);
                //変数定義
                this.SQL_Kyogimei(out this.SyumokuKbn, out this.KirokuKbn);


                //変数定義「順位リスト」
                //順位シンボルからソート文へ変換（順位作成クラス）
                objResultSort = new ResultSort(ValueSortID);

                //順位クラスシンボルよりソート文取得
                dtvKyougishaInf = objResultSort.PrintProgramListSort(SyumokuKbn, SQL_B729.ResultSet.Tables[0]);
                // The filter is applied to the sorted view; ToTable then copies only the rows that
                // remain, in sorted order, so the result no longer depends on the query's table.
                dtvKyougishaInf.RowFilter = this.ValueRowFilter0;

                dtbKyougishaInf = dtvKyougishaInf.ToTable();
                dtvReturn = new DataView(dtbKyougishaInf);
                // Carrying the sort over lets every per-heat view later reuse
                // dtvParamKyougishaInf.Sort.
                dtvReturn.Sort = dtvKyougishaInf.Sort;
            }
            else
            {
                // Same steps as the English branch, except that the rows come from SELa708.
                SQL_SELa708Parameters prmSql = new SQL_SELa708Parameters();
                prmSql.TAIKAINO = ValueTAIKAINO;
                prmSql.KYOGINO = ValueKYOGINO;
                prmSql.SUBNO = ValueSubNo;

                SQL_SELa708 SQLSEL708 = PrintForPrinting.ExecuteSQL_SELa708(prmSql);
                //変数定義
                this.SQL_Kyogimei(out this.SyumokuKbn, out this.KirokuKbn);

                //変数定義「順位リスト」
                //順位シンボルからソート文へ変換（順位作成クラス）
                objResultSort = new ResultSort(ValueSortID);

                //順位クラスシンボルよりソート文取得
                dtvKyougishaInf = objResultSort.PrintProgramListSort(SyumokuKbn, SQLSEL708.ResultSet.Tables[0]);
                dtvKyougishaInf.RowFilter = this.ValueRowFilter0;

                dtbKyougishaInf = dtvKyougishaInf.ToTable();
                dtvReturn = new DataView(dtbKyougishaInf);
                dtvReturn.Sort = dtvKyougishaInf.Sort;
            }       
            return dtvReturn;
        }


        /// <summary>
        /// Loads the round settings for this meet, event and sub-number into mSQL_SELa738. EXECUTE
        /// calls this before choosing a layout, so GetkaraLaneSuu has data when an empty
        /// variable-lane heat is drawn.
        /// </summary>
        protected void GetRoundInfo()
        {
            // グローバル
            SQL_SELa738Parameters prmSQL_SELa738 = new SQL_SELa738Parameters();
            prmSQL_SELa738.TAIKAINO = ValueTAIKAINO;
            prmSQL_SELa738.KYOGINO = ValueKYOGINO;
            prmSQL_SELa738.SUBNO = ValueSubNo;

            this.mSQL_SELa738 = PrintForPrinting.ExecuteSQL_SELa738(prmSQL_SELa738);

        }
        #endregion
    }
}
