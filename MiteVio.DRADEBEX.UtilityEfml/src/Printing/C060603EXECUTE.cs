/*
 * Lays out the groups of one track event as a two-column program list in Excel, with an optional
 * lap table and a legend footer. EXECUTE loads entry and lap rows and picks one of three printers:
 * a workbook per round, one workbook for the event, or a copied sheet in a shared all-program
 * workbook. Each printer splits rows by round and group and calls OutputROUNDKUMI per group, which
 * writes heading, titles and lane rows and then moves a cursor held in the inherited PosCol,
 * PosNextRow, PosDefaltRow and RecordCount. SetPositionFirst must reset that cursor first;
 * RecordCount parity picks column 1 or 15. Comment codes seen while writing lanes gather in
 * m_HanreiCommnetList for the footer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Collections;

using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// 帳票ID - 060603 プログラム印刷の実行機能
    /// </summary>
    /// <remarks>プログラム印刷</remarks>
    internal class C060603EXECUTE : C060602EXECUTE
    {
        #region<プロパティ>
        #endregion
        #region<クラス変数>
        /// <summary>
        /// Comment codes that appeared in any written lane row, each stored once; OutputBanhen
        /// fills it and the footer legend in ExecuteAll and ExecuteRound checks it. Nothing in this
        /// class clears it, so codes met while printing earlier rounds with the same instance still
        /// count.
        /// </summary>
        List<String> m_HanreiCommnetList = new List<string>();
        #endregion

        /// <summary>
        /// 行100列1出力位置設定
        /// </summary>
        /// <param name="Row"></param>
        /// <remarks></remarks>
        void SetPositionFirst(ref int Row)
        {
            // Starts a new pair of slots at Row: the next group goes to column 1, both the pair's
            // top row (PosDefaltRow) and its deepest reached row (PosNextRow) become Row, and
            // RecordCount restarts at 1 so the parity checks elsewhere treat the next group as a
            // left-column one. Row itself is not changed.
            try
            {
                //初期
                this.PosCol = 1;

                //行100
                this.PosNextRow = Row;

                //行440
                this.PosDefaltRow = Row;

                this.RecordCount = 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 出力位置設定
        /// </summary>
        /// <param name="Row"></param>
        /// <remarks></remarks>
        void SetPositionNext(ref int Row)
        {
            // Called after each group is written, with Row being the row just below that group. It
            // records the deepest row of the current pair, then moves Row to the start of the next
            // slot and counts the group.
            try
            {
                int amari = 0;
                // Odd RecordCount means the group just written sat in column 1; even means it sat
                // in column 15.
                Math.DivRem(this.RecordCount, 2, out amari);
                switch (amari)
                {
                    // The right-hand group starts on the same top row as the left one, so Row goes
                    // back to PosDefaltRow while PosNextRow keeps the left group's bottom.
                    // Example: pair top 10, left group ends with Row 20: PosNextRow becomes 20,
                    // Row returns to 10, PosCol becomes 15, RecordCount goes from 1 to 2.
                    case 1:     // 余り
                        //行逐位チェック
                        if (this.PosNextRow < Row)
                        {
                            this.PosNextRow = Row;
                        }

                        //次がF列のとき行440に出力
                        Row = this.PosDefaltRow;

                        //次がF列
                        this.PosCol = 15;
                        break;

                    // The pair is complete, so the next pair starts two rows below whichever of
                    // its two groups reached lower. Continuing the example, the right group ends
                    // with Row 18, PosNextRow stays 20, Row and both saved rows become 22, PosCol
                    // returns to 1 and RecordCount goes to 3.
                    case 0:     // 割切

                        //行逐位チェック
                        if (this.PosNextRow < Row)
                        {
                            this.PosNextRow = Row;
                        }

                        //組行
                        Row = this.PosNextRow + 2;

                        //行440逐位で更新
                        this.PosDefaltRow = Row;
                        this.PosNextRow = Row;

                        //次がA列
                        this.PosCol = 1;
                        break;
                }
                // RecordCount now numbers the next group, so its parity matches that group's
                // column: odd for column 1, even for column 15.
                this.RecordCount += 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds spacing when the round changes, before the caller's SetPositionFirst restarts the
        /// pair. With odd RecordCount the next slot is already a fresh left slot, so only one blank
        /// row is added; with even RecordCount the left slot is filled and the right one stays
        /// empty: SetPositionNext takes its even branch and jumps below the pair, then one more row
        /// is added. Example: left group on rows 10 to 19, Row back at 10, PosNextRow 20: Row
        /// becomes 22, then 23.
        /// </summary>
        void SetPositionRound(ref int Row)
        {
            int amari = 0;
            Math.DivRem(this.RecordCount, 2, out amari);
            switch (amari)
            {
                case 1:     // 余り
                    Row += 1;
                    break;
                case 0:     // 割切
                    SetPositionNext(ref Row);
                    Row += 1;
                    break;
            }
            return;
        }

        /// <summary>
        /// Sets Row to the end of the group area once the loop ends, for the lap table and print
        /// area. Odd RecordCount means the last pair was completed and PosNextRow is already two
        /// rows below it, so Row steps back one; even means the last group sat alone in column 1
        /// and PosNextRow is its bottom. Example: a pair ending at 20 leaves PosNextRow 22, giving
        /// 21; a lone left group ending at 20 gives 20. With no groups RecordCount is 1 and Row
        /// ends one above where it started.
        /// </summary>
        void SetPositionFinal(ref int Row)
        {
            try
            {
                int amari = 0;
                Math.DivRem(this.RecordCount, 2, out amari);
                switch (amari)
                {
                    case 1:     // 余り

                        //最終行
                        Row = this.PosNextRow - 1;
                        break;

                    case 0:     // 割切

                        //最終行
                        Row = this.PosNextRow;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Entry point. The two helper objects must exist before dispatch, because the printers
        /// call mAthleticEvents.TrackLapVisible and GetLaneType; they are dropped again after a
        /// normal finish. A PrintingFormFLG outside the three handled cases prints nothing.
        /// </summary>
        internal void EXECUTE()
        {
            try
            {
                this.mRecordingUnits = new DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits();
                this.mAthleticEvents = new DRADEBEX.UtilityEfml.Common.Xml.AthleticEvents();

                // Entry rows for the event; every printer below filters this one view by ROUNDNO
                // and KUMINO. m_BikoCommentSortList, loaded next, sets the order in which the
                // footer legend checks comment codes.
                DataView MainView = this.SQLTrack();

                //備考取得順設定取得
                this.m_BikoCommentSortList = this.GetBikoCommentSortList();

                //出力予定最終セル
                int ExcelRightEndCol = 27;

                //ラップデータ取得
                DataView LapView = SQL_LapView();

                // The right edge of 27 and the lap view are passed on; OutputLapHyo later receives
                // the edge by reference and may change it before the print area is set.
                switch (this.PrintingFormFLG)
                {
                    case BaseInfo.PrintingForm.Calendar:
                        this.ExecuteCalendaer(MainView, ExcelRightEndCol, LapView);
                        break;
                    case BaseInfo.PrintingForm.Competition:
                        this.ExecuteAll(MainView, ExcelRightEndCol, LapView);
                        break;
                    case BaseInfo.PrintingForm.AllProgramResult:
                        this.ExecuteAllProgramResult(MainView, ExcelRightEndCol, LapView);
                        break;
                }

                this.mRecordingUnits = null;
                this.mAthleticEvents = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 指定シートに全プログラム結果一覧印刷
        /// </summary>
        /// <param name="MainView"></param>
        /// <param name="ExcelRightEndCol"></param>
        private void ExecuteAllProgramResult(DataView MainView, int ExcelRightEndCol, DataView LapView)
        {
            // Prints into a copy of a template sheet inside the shared all-program result
            // workbook, whose path is passed to ExcelExClass as both template and output path.
            ExcelExClass ExcelFile = null;
            try
            {
                this.ValueAllProgramListSeetIndex = BaseInfo.AllProgramListSeetIndex.C060603;
                string xlsPath = System.IO.Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);

                ExcelFile = new ExcelExClass(ValueOutputFlg, xlsPath, xlsPath);
                ExcelFile.Open();
                ExcelFile.SheetsSelect((int)this.ValueAllProgramListSeetIndex);
                // SheetCopy returns the index of the copy, which is then selected so the writes
                // below target the copy rather than the template sheet.
                int SheetIndex = ExcelFile.SheetCopy((int)this.ValueAllProgramListSeetIndex);
                ExcelFile.SheetsSelect(SheetIndex);
                int i;
                int j;
                // The sheet name joins ValueKYOGINO, ValueSubNo and the event name from
                // SQL_Kyogimei with underscores, e.g. 12_1 followed by the name.
                ExcelFile.SetSheetMei(this.ValueKYOGINO.ToString() + "_" + this.ValueSubNo.ToString() + "_" + this.SQL_Kyogimei(out i, out j));

                //ヘッダ
                int HeaderRow = this.Output_Header3(ExcelRightEndCol, ExcelFile);
                //ﾗｯﾌﾟﾍｯﾀﾞｰ行
                List<string> LapTitleRow = new List<string>();

                // Two spacer rows follow the header, heights 15 and 6, and the first group starts
                // on the row after them: with HeaderRow 5 they are rows 6 and 7 and groups start
                // at 8.
                int ExcelRow = HeaderRow + 1;
                ExcelWriteFormat Fmt = new ExcelWriteFormat();
                ExcelFile.SetRowHeight(ExcelRow, 1, 15, Fmt);
                ExcelRow++;
                ExcelFile.SetRowHeight(ExcelRow, 1, 6, Fmt);
                ExcelRow++;

                // One row per distinct round and group pair, sorted by round then group number;
                // this fixes the order in which groups are printed.
                DataTable ROUNDKUMItbl = MainView.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView ROUNDKUMIview = new DataView(ROUNDKUMItbl);
                ROUNDKUMIview.Sort = "ROUNDNO,KUMINO";

                DataRow MainRow;
                DataTable MainTbl;
                DataView MainViewWk;
                int RoundNo = 0;
                int RoundNoBef = int.MinValue;
                int Kumino = 0;

                //出力前改ページ状態記録
                bool intemp = false;

                if (0 < ROUNDKUMIview.Count)
                {
                    // Seeding RoundNoBef with the first round keeps the first pass from counting
                    // as a round change; SetPositionFirst still runs for it through the RecIndx ==
                    // 0 test. With an empty view the loop is skipped and only SetPositionFinal
                    // runs.
                    RoundNoBef = MyParse.TO_Int(ROUNDKUMIview[0].Row["ROUNDNO"]);
                }

                SetPositionFirst(ref ExcelRow);

                for (int RecIndx = 0; RecIndx < ROUNDKUMIview.Count; RecIndx++)
                {
                    MainRow = ROUNDKUMIview[RecIndx].Row;
                    RoundNo = MyParse.TO_Int(MainRow["ROUNDNO"]);
                    Kumino = MyParse.TO_Int(MainRow["KUMINO"]);

                    // The RowFilter on the caller's view only serves to snapshot one group:
                    // ToTable copies the matching rows, so MainViewWk keeps them after the filter
                    // changes on the next pass. The sort is copied because a new DataView on the
                    // copy has no Sort set.
                    MainView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", RoundNo, Kumino);
                    MainTbl = MainView.ToTable();
                    MainViewWk = new DataView(MainTbl);
                    MainViewWk.Sort = MainView.Sort;

                    //ラウンドと組が改ページ判定
                    intemp = false;
                    int amari = 0;
                    // Odd RecordCount means the next group opens a new pair in column 1, so the
                    // current row is handed to AddPageBreakPoint; no break point is added before a
                    // column-15 group.
                    Math.DivRem(this.RecordCount, 2, out amari); //割った余りを取る

                    if (amari == 1)
                    {
                        intemp = true;
                    }
                    if (intemp)
                    {
                        ExcelFile.AddPageBreakPoint(ExcelRow);
                    }

                    // On a new round the cursor first gets spacing from SetPositionRound, then
                    // SetPositionFirst restarts the pair there so the round's first group opens
                    // column 1. The break-point check above used the row from before this spacing.
                    if (RoundNoBef != RoundNo)
                    {
                        this.SetPositionRound(ref ExcelRow);
                    }

                    if (RecIndx == 0 || RoundNoBef != RoundNo)
                    {
                        RoundNoBef = RoundNo;
                        SetPositionFirst(ref ExcelRow);
                    }

                    // OutputROUNDKUMI writes the group, advances ExcelRow to the next slot and
                    // returns the group's title, collected in print order for the lap table.
                    LapTitleRow.Add(OutputROUNDKUMI(MainViewWk, ExcelFile, ref ExcelRow));

                }
                // ExcelRow now marks the end of the group area, where the lap table and the bottom
                // of the print area start from.
                SetPositionFinal(ref ExcelRow);

                // The lap table is printed only if the event type allows laps and the ini setting
                // enables it; it starts at a break point after the group area and gets the group
                // titles in print order. ExcelRightEndCol goes by reference, so the print area set
                // afterwards uses the value OutputLapHyo leaves.
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn) && this.IniCov.Visible_LapHyo)
                {
                    ExcelFile.AddPageBreakPoint(ExcelRow);
                    ExcelFile.AddPageBreakPointRoundmei(string.Empty);
                    OutputLapHyo(LapView, LapTitleRow, ref ExcelRow, ref ExcelRightEndCol, ExcelFile);
                }

                //印刷範囲再設定
                ExcelFile.SetPrintArea(1, HeaderRow, HeaderRow + 1, 1, ExcelRow, ExcelRightEndCol);
                ExcelFile.SetPrintLine(ExcelRow);

                // On the last event of the all-program run, sheets 28 down to 1 are deleted;
                // counting down keeps each lower index pointing at the same sheet while higher
                // ones are removed.
                if (this.ValueAllProgramResultOutputLast == true)
                {
                    //最終ページ出力時 テンプレートシートを削除
                    for (Int32 SheetNo = 28; SheetNo > 0; SheetNo--)
                    {
                        ExcelFile.DeleteSheet(SheetNo);
                    }
                }

                //印刷部数
                ExcelFile.AllSheetPrintOn();
                // EndJob finishes the workbook for report ValueCyohyoID; nulling the variable
                // afterwards marks success, while an exception from any earlier step, EndJob
                // included, leaves it set so the catch can Dispose it.
                ExcelFile.EndJob(this.ValueCyohyoID);
                ExcelFile = null;
            }
            catch (Exception ex)
            {
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                    ExcelFile = null;
                }
                throw ex;
            }
        }

        /// <summary>
        /// 全部
        /// </summary>
        /// <param name="MainView"></param>
        /// <param name="ExcelRightEndCol"></param>
        private void ExecuteAll(DataView MainView, int ExcelRightEndCol, DataView LapView)
        {
            ExcelExClass ExcelFile = null;
            try
            {
                // The output path stays empty unless Excel is shown and an output folder is
                // configured; then the file is named from GetFileNameForKyougiPrint, adjusted by
                // SheetMeiCheck, plus a fixed suffix.
                string xlsPath = string.Empty;

                if (this.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible && string.IsNullOrEmpty(this.ValueExcelOutputSavePath) == false)
                {
                    int i;
                    int j;
                    string fileName = this.SQL_Kyogimei(out i, out j);
                    fileName = this.GetFileNameForKyougiPrint();
                    SheetMeiCheck(ref fileName);

                    fileName += "_プログラムリスト.xls";
                    xlsPath = System.IO.Path.Combine(this.ValueExcelOutputSavePath, fileName);
                }

                // Same template as ExecuteRound, but every round of the event goes into this one
                // workbook, with round spacing and page break points handled as in
                // ExecuteAllProgramResult.
                ExcelFile = new ExcelExClass(this.ValueOutputFlg, GetTempletePath(@"\Printing\060603プログラムリスト（混成トラック２列ふりがな無）.xls"), xlsPath);
                ExcelFile.Open();

                //ヘッダ
                int HeaderRow = this.Output_Header3(ExcelRightEndCol, ExcelFile);

                //ﾗｯﾌﾟﾍｯﾀﾞｰ行
                List<string> LapTitleRow = new List<string>();

                int ExcelRow = HeaderRow + 1;
                ExcelWriteFormat Fmt = new ExcelWriteFormat();
                ExcelFile.SetRowHeight(ExcelRow, 1, 15, Fmt);
                ExcelRow++;
                ExcelFile.SetRowHeight(ExcelRow, 1, 6, Fmt);
                ExcelRow++;

                // Same group loop as ExecuteAllProgramResult: distinct pairs in round and group
                // order, one snapshot per pair, a break point before each column-1 group and a
                // fresh pair at each new round.
                DataTable ROUNDKUMItbl = MainView.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView ROUNDKUMIview = new DataView(ROUNDKUMItbl);
                ROUNDKUMIview.Sort = "ROUNDNO,KUMINO";

                DataRow MainRow;
                DataTable MainTbl;
                DataView MainViewWk;
                int RoundNo = 0;
                int RoundNoBef = int.MinValue;
                int Kumino = 0;

                //出力前改ページ状態記録
                bool intemp = false;

                if (0 < ROUNDKUMIview.Count)
                {
                    RoundNoBef = MyParse.TO_Int(ROUNDKUMIview[0].Row["ROUNDNO"]);
                }

                SetPositionFirst(ref ExcelRow);

                for (int RecIndx = 0; RecIndx < ROUNDKUMIview.Count; RecIndx++)
                {
                    MainRow = ROUNDKUMIview[RecIndx].Row;
                    RoundNo = MyParse.TO_Int(MainRow["ROUNDNO"]);
                    Kumino = MyParse.TO_Int(MainRow["KUMINO"]);

                    MainView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", RoundNo, Kumino);
                    MainTbl = MainView.ToTable();
                    MainViewWk = new DataView(MainTbl);
                    MainViewWk.Sort = MainView.Sort;

                    //ラウンドと組が改ページ判定
                    intemp = false;
                    int amari = 0;
                    Math.DivRem(this.RecordCount, 2, out amari); //割った余りを取る

                    if (amari == 1)
                    {
                        intemp = true;
                    }
                    if (intemp)
                    {
                        ExcelFile.AddPageBreakPoint(ExcelRow);
                    }

                    if (RoundNoBef != RoundNo)
                    {
                        this.SetPositionRound(ref ExcelRow);
                    }

                    if (RecIndx == 0 || RoundNoBef != RoundNo)
                    {
                        RoundNoBef = RoundNo;
                        SetPositionFirst(ref ExcelRow);
                    }

                    LapTitleRow.Add(OutputROUNDKUMI(MainViewWk, ExcelFile, ref ExcelRow));

                }
                SetPositionFinal(ref ExcelRow);

                if (mAthleticEvents.TrackLapVisible(SyumokuKbn) && this.IniCov.Visible_LapHyo)
                {
                    ExcelFile.AddPageBreakPoint(ExcelRow);
                    ExcelFile.AddPageBreakPointRoundmei(string.Empty);
                    OutputLapHyo(LapView, LapTitleRow, ref ExcelRow, ref ExcelRightEndCol, ExcelFile);
                }

                //備考文字を取得する
                string m_Biko = string.Empty;
                // Builds the footer legend: a code yields text only if it equals
                // CS_YELLOW_CARD_COMMENT_DISP and was recorded in m_HanreiCommnetList while
                // writing lanes; the first match starts the text and any later match appends to
                // it. Other codes in the sort list add nothing.
                foreach (string commentCD in this.m_BikoCommentSortList)
                {
                    if (commentCD.Equals(CS_YELLOW_CARD_COMMENT_DISP) && this.m_HanreiCommnetList.Contains(commentCD))
                    {
                        if (string.IsNullOrEmpty(m_Biko))
                        {
                            m_Biko = "&07凡例　(YC)：警告累積1回";
                        }
                        else
                        {
                            m_Biko += "　(YC)：警告累積1回";
                        }
                    }
                }

                // The left footer is set only when at least one legend entry was built.
                if (string.IsNullOrEmpty(m_Biko) == false)
                {
                    //上記備考文字をフッターに出力するように設定する
                    ExcelFile.PageLeftFooder(m_Biko);
                }

                //印刷範囲再設定
                ExcelFile.SetPrintArea(1, HeaderRow, HeaderRow + 1, 1, ExcelRow, ExcelRightEndCol);
                ExcelFile.SetPrintLine(ExcelRow);

                // AllSheetPrintOn runs before EndJob here and in ExecuteAllProgramResult.
                ExcelFile.AllSheetPrintOn();
                ExcelFile.EndJob(this.ValueCyohyoID);
                ExcelFile = null;
            }
            catch (Exception ex)
            {
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                    ExcelFile = null;
                }
                throw ex;
            }
        }


        /// <summary>
        /// 種目印刷
        /// </summary>
        /// <param name="MainView"></param>
        /// <param name="ExcelRightEndCol"></param>
        private void ExecuteCalendaer(DataView MainView, int ExcelRightEndCol, DataView LapView)
        {
            try
            {
                // One workbook per round: rows are split by ROUNDNO only, and each round's
                // snapshot goes to ExecuteRound, which splits it further by group. The round list
                // comes from the data, so a round without rows gets no workbook.
                DataTable ROUNDKUMItbl = MainView.ToTable(true, new string[] { "ROUNDNO" });
                DataView ROUNDKUMIview = new DataView(ROUNDKUMItbl);
                ROUNDKUMIview.Sort = "ROUNDNO";

                DataTable MainTbl;
                DataView MainViewWk;
                int RoundNo = 0;

                for (int RecIndx = 0; RecIndx < ROUNDKUMIview.Count; RecIndx++)
                {
                    RoundNo = MyParse.TO_Int(ROUNDKUMIview[RecIndx].Row["ROUNDNO"]);

                    MainView.RowFilter = string.Format("ROUNDNO = {0}", RoundNo);
                    MainTbl = MainView.ToTable();
                    MainViewWk = new DataView(MainTbl);
                    MainViewWk.Sort = MainView.Sort;

                    this.ExecuteRound(MainViewWk, RoundNo, ExcelRightEndCol, LapView);

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 指定シートに種目別プログラム一覧印刷
        /// </summary>
        /// <param name="MainView"></param>
        /// <param name="SeetIndex"></param>
        /// <param name="ExcelRightEndCol"></param>
        private void ExecuteRound(DataView MainView, int RoundNo, int ExcelRightEndCol, DataView LapView)
        {
            ExcelExClass ExcelFile = null;
            try
            {
                // Template and output path come from the same relative name through
                // GetTempletePath and GetOutPath. Only one round is present, so there is no round
                // spacing and no break point between groups.
                ExcelFile = new ExcelExClass(ValueOutputFlg, this.GetTempletePath(@"\Printing\060603プログラムリスト（混成トラック２列ふりがな無）.xls"), this.GetOutPath(@"\Printing\060603プログラムリスト（混成トラック２列ふりがな無）.xls"));

                ExcelFile.Open();
                ExcelFile.SheetsSelect(1);

                //ヘッダ
                int HeaderRow = this.Output_Header3(ExcelRightEndCol, ExcelFile);

                //ラウンドと組分けのテーブルを取得
                DataTable ROUNDKUMItbl = MainView.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView ROUNDKUMIview = new DataView(ROUNDKUMItbl);
                ROUNDKUMIview.Sort = "ROUNDNO,KUMINO";

                DataTable MainTbl;
                DataView MainViewWk;
                int Kumino = 0;

                //ﾗｯﾌﾟﾍｯﾀﾞｰ行
                List<string> LapTitleRow = new List<string>();

                //セット行保持
                int ExcelRow = HeaderRow + 1;
                ExcelWriteFormat Fmt = new ExcelWriteFormat();
                ExcelFile.SetRowHeight(ExcelRow, 1, 15, Fmt);
                ExcelRow = ExcelRow + 1;
                ExcelFile.SetRowHeight(ExcelRow, 1, 6, Fmt);
                ExcelRow = ExcelRow + 1;

                // Groups of the round fill the two columns in pairs from here, alternating between
                // column 1 and column 15.
                SetPositionFirst(ref ExcelRow);

                for (int RecIndx = 0; RecIndx < ROUNDKUMIview.Count; RecIndx++)
                {
                    Kumino = MyParse.TO_Int(ROUNDKUMIview[RecIndx].Row["KUMINO"]);

                    // RoundNo comes from the caller; only KUMINO is taken from each distinct row.
                    MainView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", RoundNo, Kumino);
                    MainTbl = MainView.ToTable();
                    MainViewWk = new DataView(MainTbl);
                    MainViewWk.Sort = MainView.Sort;

                    LapTitleRow.Add(OutputROUNDKUMI(MainViewWk, ExcelFile, ref ExcelRow));
                }
                SetPositionFinal(ref ExcelRow);


                // Unlike the other two printers, no AddPageBreakPointRoundmei call precedes the
                // lap table.
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn) && this.IniCov.Visible_LapHyo)
                {
                    ExcelFile.AddPageBreakPoint(ExcelRow);
                    OutputLapHyo(LapView, LapTitleRow, ref ExcelRow, ref ExcelRightEndCol, ExcelFile);
                }

                //備考文字を取得する
                string m_Biko = string.Empty;
                foreach (string commentCD in this.m_BikoCommentSortList)
                {
                    if (commentCD.Equals(CS_YELLOW_CARD_COMMENT_DISP) && this.m_HanreiCommnetList.Contains(commentCD))
                    {
                        if (string.IsNullOrEmpty(m_Biko))
                        {
                            m_Biko = "&07凡例　(YC)：警告累積1回";
                        }
                        else
                        {
                            m_Biko += "　(YC)：警告累積1回";
                        }
                    }
                }

                if (string.IsNullOrEmpty(m_Biko) == false)
                {
                    //上記備考文字をフッターに出力するように設定する
                    ExcelFile.PageLeftFooder(m_Biko);
                }

                //印刷範囲再設定
                ExcelFile.SetPrintArea(1, HeaderRow, HeaderRow + 1, 1, ExcelRow, ExcelRightEndCol);

                // Unlike ExecuteAll, neither SetPrintLine nor AllSheetPrintOn is called before
                // EndJob.
                ExcelFile.EndJob(this.ValueCyohyoID);
                ExcelFile = null;
            }
            catch (Exception ex)
            {
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                    ExcelFile = null;
                }
                throw ex;
            }
        }

        /// <summary>
        /// EXCEL出力
        /// </summary>
        /// <param name="MainView"></param>
        /// <param name="ExcelFile"></param>
        /// <param name="ExcelRow"></param>
        private string OutputROUNDKUMI(DataView MainView, ExcelExClass ExcelFile, ref int ExcelRow)
        {
            // MainView must hold at least one row, which holds whenever it comes from a filter on
            // a distinct round and group pair. Round, group, group size and round name are read
            // from its first row.
            try
            {
                DataRow MainRow = MainView[0].Row;
                int RoundNo = MyParse.TO_Int(MainRow["ROUNDNO"]);
                int Kumino = MyParse.TO_Int(MainRow["KUMINO"]);
                int KumiNin = MyParse.TO_Int(MainRow["KUMISUU"]);
                string RoundMei = MyParse.TO_Char(MainRow["ROUNDMEI"]);

                // Heading row: group caption at PosCol and wind at PosCol + 10, so the same
                // offsets serve both columns, e.g. column 11 or 25 for the wind.
                this.OutputKumi2(RoundNo, Kumino, ExcelRow, this.PosCol, ExcelFile);
                this.OutputKaze(ExcelRow, this.PosCol + 10, ExcelFile);

                // Column titles go on the next row; OutputKumiHeader advances ExcelRow past them
                // and OutputMainList past the lane rows.
                ExcelRow++;
                this.OutputKumiHeader(this.PosCol, RoundNo, ref ExcelRow, ExcelFile);

                OutputMainList(MainView, ExcelFile, ref ExcelRow, PosCol);

                // SetPositionNext turns the row below this group into the start row of the next
                // slot and flips the column, so the caller only passes ExcelRow on.
                SetPositionNext(ref ExcelRow);

                // The returned title is built from round, round name, group size, group number and
                // whether XmlCov treats this round as the last one.
                return RoundTitle(RoundNo, RoundMei, KumiNin, Kumino, this.XmlCov.LastRoundCheck(RoundNo));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// EXCEL出力
        /// </summary>
        /// <param name="MainView"></param>
        /// <param name="ExcelFile"></param>
        /// <param name="ExcelRow"></param>
        private void OutputMainList(DataView MainView, ExcelExClass ExcelFile, ref int ExcelRow, int ExcelColStart)
        {
            // Writes one row per lane or entry starting at ExcelRow and leaves ExcelRow on the row
            // after the group.
            try
            {
                DataRow MainRow = MainView[0].Row;
                int RoundNo = MyParse.TO_Int(MainRow["ROUNDNO"]);
                int Lane = MyParse.TO_Int(MainRow["LANE"]);

                Hashtable dataIndex = new Hashtable();

                int StartLane;
                int LaneSu;
                // StartLane and LaneSu give the lane range used by this round, e.g. 2 and 8 cover
                // lanes 2 through 9.
                XmlCov.RoundChkLane(RoundNo, out StartLane, out LaneSu);
                // A first row whose LANE parses as int.MinValue marks a group without lane
                // assignment: the whole lane range is printed blank and no entry is written,
                // whatever the lane type.
                if (Lane == int.MinValue)
                {
                    //レーン未設定なら空きだしレーン出力
                    ExcelRow = BrankKUMI(ExcelRow, ExcelColStart, StartLane, LaneSu, ExcelFile);
                    return;
                }

                // Lane types other than KOTEI and HENDOU write nothing and leave ExcelRow
                // unchanged.
                switch (mAthleticEvents.GetLaneType(SyumokuKbn))
                {
                    case AthleticEvents.LANETYPE.KOTEI:
                        // Maps lane number to the index of its first row; a later row with the
                        // same lane is skipped.
                        for (int RecinDx = 0; RecinDx < MainView.Count; RecinDx++)
                        {
                            MainRow = MainView[RecinDx].Row;
                            Lane = MyParse.TO_Int(MainRow["LANE"]);

                            if (dataIndex.Contains(Lane) == false)
                            {
                                dataIndex.Add(Lane, RecinDx);
                            }
                        }

                        // Walks every lane in the round's range so empty lanes still get a row
                        // with their number and blank lines, and each row's position matches its
                        // lane.
                        for (int nowLane = StartLane; nowLane < StartLane + LaneSu; nowLane++)
                        {
                            if (dataIndex.Contains(nowLane))
                            {
                                //レーン存在
                                int recno = (int)dataIndex[nowLane];
                                MainRow = MainView[recno].Row;
                                this.OutputBanhen(MainRow, ExcelRow, ExcelColStart, ExcelFile);
                            }
                            else
                            {
                                //レーン非存在
                                BrankLane(ExcelRow, ExcelColStart, nowLane, ExcelFile);
                            }
                            ExcelRow++;
                        }

                        // Pads fixed-lane groups to LaneMax rows, e.g. LaneMax 9 and LaneSu 8 adds
                        // one row.
                        if (LaneSu < LaneMax)
                        {
                            //組人数がレーン数より少ないとき現在行を前進
                            ExcelRow = ExcelRow + (LaneMax - LaneSu);
                        }

                        break;

                    case AthleticEvents.LANETYPE.HENDOU:
                        // Variable lanes: rows are written in the snapshot's sort order, one per
                        // entry, with no blank lanes and no padding.
                        for (int RecindX = 0; RecindX < MainView.Count; RecindX++)
                        {
                            MainRow = MainView[RecindX].Row;

                            this.OutputBanhen(MainRow, ExcelRow, ExcelColStart, ExcelFile);
                            ExcelRow++;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 空きだしレーン出力
        /// </summary>
        /// <param name="ExcelRow"></param>
        /// <param name="ExcelCol"></param>
        /// <param name="LaneSu"></param>
        /// <param name="ExcelFile"></param>
        private int BrankKUMI(int ExcelRow, int ExcelCol, int StartLane, int LaneSu, ExcelExClass ExcelFile)
        {
            try
            {
                // Writes one blank row per lane in the range with its number at font size 8 and
                // the lines for rank, record and points, then returns the row after the last lane.
                // LaneSu of 0 or less writes nothing and returns ExcelRow unchanged.
                ExcelWriteFormat FontSet = new ExcelWriteFormat();
                FontSet.SetFontSize = 8;

                for (int i = StartLane; i < StartLane + LaneSu; i++)
                {
                    //ﾚｰﾝ
                    ExcelFile.Write2(ExcelRow, ExcelCol, i.ToString(), FontSet);
                    // 順位列
                    ExcelFile.Line3(ExcelRow, ExcelCol + 8, ExcelRow, ExcelCol + 8);
                    // 記録列
                    ExcelFile.Line3(ExcelRow, ExcelCol + 10, ExcelRow, ExcelCol + 10);
                    // 得点列
                    ExcelFile.Line3(ExcelRow, ExcelCol + 12, ExcelRow, ExcelCol + 12);

                    ExcelRow++;
                }

                return ExcelRow;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 空きだしレーン出力
        /// </summary>
        /// <param name="ExcelRow"></param>
        /// <param name="ExcelCol"></param>
        /// <param name="Lane"></param>
        /// <param name="ExcelFile"></param>
        private void BrankLane(int ExcelRow, int ExcelCol, int Lane, ExcelExClass ExcelFile)
        {
            try
            {
                //ﾚｰﾝ
                ExcelWriteFormat FontSet = new ExcelWriteFormat();
                // Same output as one pass of BrankKUMI, but for a single lane and without moving
                // the row; OutputMainList advances it.
                FontSet.SetFontSize = 8;
                ExcelFile.Write2(ExcelRow, ExcelCol, Lane.ToString(), FontSet);
                // 順位列
                ExcelFile.Line3(ExcelRow, ExcelCol + 8, ExcelRow, ExcelCol + 8);
                // 記録列
                ExcelFile.Line3(ExcelRow, ExcelCol + 10, ExcelRow, ExcelCol + 10);
                // 得点列
                ExcelFile.Line3(ExcelRow, ExcelCol + 12, ExcelRow, ExcelCol + 12);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 組見出し出力
        /// </summary>
        /// <param name="ExclColStart"></param>
        /// <param name="RoundNo"></param>
        /// <param name="Row"></param>
        /// <param name="ExcelFile"></param>
        private void OutputKumiHeader(int ExclColStart, int RoundNo, ref int Row, ExcelExClass ExcelFile)
        {
            try
            {
                // General horizontal alignment for all titles; titles sit at even offsets 0 to 12
                // from the group's start column, matching the data columns written by
                // OutputBanhen.
                ExcelWriteFormat Fmt = new ExcelWriteFormat();
                Fmt.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;
                ExcelFile.Write2(Row, ExclColStart, this.XmlCov.LeanTitle(), Fmt);

                ExcelFile.Write2(Row, ExclColStart + 2, "ﾅﾝﾊﾞｰ", Fmt);

                ExcelFile.Write2(Row, ExclColStart + 4, "氏名", Fmt);

                ExcelFile.Write2(Row, ExclColStart + 6, "所属", Fmt);

                ExcelFile.Write2(Row, ExclColStart + 8, "順位", Fmt);

                ExcelFile.Write2(Row, ExclColStart + 10, "記録", Fmt);

                ExcelFile.Write2(Row, ExclColStart + 12, "得点", Fmt);

                // The line spans the title row from the lane column to the points column; Row then
                // moves to the first lane row.
                ExcelFile.Line(Row, ExclColStart, Row, ExclColStart + 12);

                Row++;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// レーン出力
        /// </summary>
        /// <param name="MainRow"></param>
        /// <param name="Row"></param>
        /// <param name="ColStart"></param>
        /// <param name="ExcelFile"></param>
        private void OutputBanhen(DataRow MainRow, int Row, int ColStart, ExcelExClass ExcelFile)
        {
            try
            {
                // Columns relative to ColStart: lane 0, number 2, name 4, affiliation 6, comment
                // 7, rank 8, record 10, points 12. Name and affiliation are shrunk to fit with
                // TextFit; rank, record and points stay empty apart from their lines and OP.
                ExcelFile.Write(Row, ColStart + 0, MyParse.TO_Char(MyParse.TO_Int(MainRow["LANE"])));
                ExcelFile.Write(Row, ColStart + 2, this.Write_KyogisyaNumber(MyParse.TO_Char(MainRow["NUMBER1"]), MyParse.TO_Int(MainRow["NUMBER2"])));
                ExcelFile.Write(Row, ColStart + 4, this.IniCov.Write_Shimei(MyParse.TO_Char(MainRow["KYOGISYAMEI"]), MyParse.TO_Char(MainRow["GAKUNEN"]), MyParse.TO_Char(MainRow["SEINEN"])));
                ExcelFile.TextFit(Row, ColStart + 4);
                ExcelFile.Write(Row, ColStart + 6, this.IniCov.SyozokuChiSyozoku(MyParse.TO_Char(MainRow["KOJINSYOZOKUTIMEI"]), MyParse.TO_Char(MainRow["SYOZOKUMEI"])));
                ExcelFile.TextFit(Row, ColStart + 6);

                // The comment string is a comma-separated list of codes; each code is recorded
                // once in m_HanreiCommnetList so the footer legend can later tell whether it was
                // used, and the whole string is printed centred at offset 7.
                String bikoStr = this.GetBikoStrting(ValueKYOGINO, MyParse.TO_Int(MainRow["SUBNO"]), MyParse.TO_Int(MainRow["ROUNDNO"]), string.Empty, MyParse.TO_Char(MainRow["EXTEND8"]));

                if (string.IsNullOrEmpty(bikoStr) == false)
                {
                    string[] commentCDAry = bikoStr.Split(',');
                    foreach (string commentCD in commentCDAry)
                    {
                        //コメントを記録しておく
                        if (m_HanreiCommnetList.Contains(commentCD) == false)
                        {
                            this.m_HanreiCommnetList.Add(commentCD);
                        }
                    }
                    ExcelFile.Write4(Row, ColStart + 7, bikoStr, Excel.XlHAlign.xlHAlignCenter);
                    ExcelFile.TextFit(Row, ColStart + 7);
                }

                // OP表示
                int op = MyParse.TO_Int(MainRow["OPENFLG"]);
                // Entries with OPENFLG 1 show OP in the rank column.
                if (op == 1)
                {
                    ExcelFile.Write4(Row, ColStart + 8, "OP", Excel.XlHAlign.xlHAlignCenter);
                }

                // 順位列
                ExcelFile.Line3(Row, ColStart + 8, Row, ColStart + 8);
                // 記録列
                ExcelFile.Line3(Row, ColStart + 10, Row, ColStart + 10);
                // 得点列
                ExcelFile.Line3(Row, ColStart + 12, Row, ColStart + 12);

                //フォントサイズ
                ExcelWriteFormat FontSet = new ExcelWriteFormat();
                FontSet.SetFontSize = 8;
                // Font size 8 is applied to 17 columns from ColStart after all writes for the row.
                ExcelFile.SetFormat(Row, ColStart + 0, Row, ColStart + 16, FontSet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

}
