using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// 混成トラック種目用　２列
    /// </summary>
    internal class C060602EXECUTE : C060102EXECUTE
    {
        /// <summary>
        /// 備考凡例として出力する文言
        /// </summary>
        private List<string> m_HanreiCommnetList = new List<string>();

        /// <summary>
        /// 初回行位置取得（左）
        /// </summary>
        private void SetPositionFirst(ref int Row)
        {
            // Starts a new two-column block at Row. It selects the left column (1), sets the
            // block's top row (PosDefaltRow) and its running lowest row (PosNextRow) to Row, and
            // sets RecordCount to 1 so the next group counts as the left one. Row is read but not
            // changed.
            try
            {

                PosCol = 1;
                PosNextRow = Row;
                PosDefaltRow = Row;
                RecordCount = 1;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 行位置取得（左右）
        /// </summary>
        private void SetPositionNext(ref int Row)
        {
            // Called after a group has been written, with Row at the first row below it.
            // RecordCount tells which column that group used. Odd means left, so the next group
            // goes right at the same top row. Even means right, so the next pair starts two rows
            // below the taller block. Example: top 10, left group ends at Row 30 → Row 10, PosCol
            // 15, RecordCount 2; right group ends at Row 28 → PosNextRow stays 30, Row 32, PosCol
            // 1, RecordCount 3.
            try
            {

                int StFlg;
                // StFlg is RecordCount mod 2. RecordCount starts at 1 and only grows, so StFlg is
                // always 0 or 1.
                Math.DivRem(RecordCount, 2, out StFlg);
                switch (StFlg)
                {
                    case 1: // 奇数：左から右へ移動
                        // PosNextRow keeps the lowest row reached in the current pair, so the next
                        // pair is placed below whichever block is taller.
                        if (PosNextRow < Row)
                        {
                            PosNextRow = Row;
                        }
                        // The right block is aligned with the top row of the left block.
                        Row = PosDefaltRow;
                        PosCol = 15;
                        break;

                    case 0: // 偶数：右から左へ移動
                        if (PosNextRow < Row)
                        {
                            PosNextRow = Row;
                        }
                        // A two-row gap separates this pair from the next one. The new top row
                        // becomes both PosDefaltRow and PosNextRow.
                        Row = PosNextRow + 2;
                        PosDefaltRow = Row;
                        PosNextRow = Row;
                        PosCol = 1;
                        break;
                }
                // Advanced once per group placed, which flips the column on the next call.
                RecordCount = RecordCount + 1;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// ラウンド初期化
        /// </summary>
        private void SetPositionRound(ref int Row)
        {
            // Used when ROUNDNO changes. An even RecordCount means the last group went left and
            // the right slot is still open. SetPositionNext is then called once, so the new round
            // begins on the left below that lone block instead of beside it. With an odd count the
            // position is already at a fresh left slot, so nothing changes.
            int StFlg;
            Math.DivRem(RecordCount, 2, out StFlg);

            switch (StFlg)
            {
                case 0:
                    // At this point Row equals PosDefaltRow, so PosNextRow (the left block's
                    // bottom) decides the new row: a bottom of 30 gives Row 32.
                    SetPositionNext(ref Row);
                    break;
                case 1:
                    break;
            }


        }
        /// <summary>
        /// 最終行位置取得
        /// </summary>
        private void SetPositionFinal(ref int Row)
        {
            // Turns the shared state into the first row after all groups, which is then used for
            // page breaks and the print area. An odd RecordCount (last group went right, or no
            // group placed since SetPositionFirst) leaves PosNextRow two rows below the pair, so
            // one row is stepped back: 32 gives 31. An even count (last group went left) leaves
            // PosNextRow at the left block's bottom, and that value is used as is.
            try
            {
                int StFlg;
                Math.DivRem(RecordCount, 2, out StFlg);
                switch (StFlg)
                {
                    case 1: // 奇数：右でラウンド終了
                        Row = PosNextRow - 1;
                        break;
                    case 0: // 偶数：左でラウンド終了。左の最終行を確定
                        Row = PosNextRow;
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region 混成

        /// <summary>
        /// 混成プログラムリスト
        /// </summary>
        internal void EXECUTE()
        {
            // Entry point. The two XML helper objects are created first because later steps read
            // them: mAthleticEvents supplies the lane type and whether lap tables are shown.
            // MainView holds every row for the event, and the layouts filter it by ROUNDNO and
            // KUMINO.
            try
            {

                this.mRecordingUnits = new UtilityEfml.Common.Xml.RecordingUnits();
                this.mAthleticEvents = new UtilityEfml.Common.Xml.AthleticEvents();
                //メインデータを抽出
                DataView MainView = SQLTrack();
                // m_BikoCommentSortList gives the remark order used to build the legend footer.
                // The right-end column 27 set next is the last column of the right block: that
                // block starts at column 15 and its header reaches offset 12.
                m_BikoCommentSortList = GetBikoCommentSortList();
                //最大列を取得
                int ExcelRightEndCol = 27;
                //ラップ用
                DataView LapView = SQL_LapView();

                // Any PrintingFormFLG value other than these three writes nothing.
                switch (this.PrintingFormFLG)
                {
                    case BaseInfo.PrintingForm.Calendar:
                        //日程用プログラムリスト
                        this.ExecuteCalendaer(MainView, ExcelRightEndCol,LapView);
                        break;
                    case BaseInfo.PrintingForm.Competition:
                        //競技別用プログラムリスト
                        this.ExecuteAll(MainView, ExcelRightEndCol,LapView);
                        break;
                    case  BaseInfo.PrintingForm.AllProgramResult:
                         //全種目リザルト用
                        this.ExecuteAllProgramResult(MainView, ExcelRightEndCol, LapView);
                        break;
                }

                // These are cleared only on success. If a layout throws, the exception is rethrown
                // before these lines run.
                this.mRecordingUnits = null;
                this.mAthleticEvents = null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 全種目リザルト用
        /// </summary>
        private void ExecuteAllProgramResult(DataView MainView, int ExcelRightEndCol, DataView LapView)
        {
            ExcelExClass ExcelFile = null;
            try
            {
                // Writes into a shared results workbook rather than a template. The same path is
                // opened as both source and destination, and this layout's sheet is copied. The
                // copy receives the output, so the sheet at ValueAllProgramListSeetIndex stays as
                // it was.
                this.ValueAllProgramListSeetIndex = BaseInfo.AllProgramListSeetIndex.C060602;
                string PrintFilePath = System.IO.Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);

                ExcelFile = new ExcelExClass(this.ValueOutputFlg, PrintFilePath, PrintFilePath);
                ExcelFile.Open();
                ExcelFile.SheetsSelect((int)this.ValueAllProgramListSeetIndex);
                int copyAllIndex = ExcelFile.SheetCopy((int)this.ValueAllProgramListSeetIndex);


                ExcelFile.SheetsSelect(copyAllIndex);

                int RecordCount; //ダミー
                int RecordCount2; //ダミー
                // Only the returned name is used, and both counts are discarded. The sheet name
                // becomes KYOGINO_SubNo_name.
                string SheetSubName = this.SQL_Kyogimei(out RecordCount, out RecordCount2);
                //シート名（種目CD　+　枝番（種目内連番）_試技区分（決勝種目：1-8以外はNULL）
                ExcelFile.SetSheetMei(this.ValueKYOGINO.ToString() + "_" + this.ValueSubNo.ToString() + "_" + SheetSubName);
                //ヘッダー３行
                int HeaderRow = this.Output_Header3(ExcelRightEndCol, ExcelFile);

                List<string> LapVisiblePoint = new List<string>();
                // Two spacer rows follow the header, with heights 15 and 6 passed to SetRowHeight,
                // so groups start at HeaderRow + 3.
                int OutRow = HeaderRow + 1;
                MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat xlWriteFormt = new UtilityEfml.Common.Xls.ExcelWriteFormat();
                ExcelFile.SetRowHeight(OutRow, 1, 15, xlWriteFormt);
                OutRow = OutRow + 1;
                ExcelFile.SetRowHeight(OutRow, 1, 6, xlWriteFormt);
                OutRow = OutRow + 1;

                //ラウンド組番号を取得
                System.Data.DataTable RoundKumiNoTable = MainView.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                // One row per distinct ROUNDNO/KUMINO pair, sorted so groups come out round by
                // round and in KUMINO order within each round.
                DataView RoundKumiNoView = new DataView(RoundKumiNoTable);
                RoundKumiNoView.Sort = "ROUNDNO,KUMINO";

                //ラウンドで切り替え
                int oldRound = int.MinValue;
                // oldRound starts at the first round so the first group is not treated as a round
                // change. With no groups it stays int.MinValue and the loop does not run.
                if (0 < RoundKumiNoView.Count)
                {
                    oldRound = MyParse.TO_Int(RoundKumiNoView[0].Row["ROUNDNO"]);
                }

                // Starts the first pair at HeaderRow + 3.
                this.SetPositionFirst(ref OutRow);    //ページ最上部を確定

                for (int roundkumiInd = 0; roundkumiInd < RoundKumiNoView.Count; roundkumiInd++)
                {
                    DataRow RoundRow = RoundKumiNoView[roundkumiInd].Row;
                    int RoundNo = MyParse.TO_Int(RoundRow["ROUNDNO"]);
                    int KumiNo = MyParse.TO_Int(RoundRow["KUMINO"]);


                    // The filter is set on the caller's MainView and stays set after the loop.
                    // ToTable copies the matching rows, so MainView2 does not change when the
                    // filter is changed for the next group.
                    MainView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", RoundNo, KumiNo);
                    System.Data.DataTable MainViewTable = MainView.ToTable();
                    DataView MainView2 = new DataView(MainViewTable);
                    MainView2.Sort = MainView.Sort;

                    bool isPageBreak = false;
                    int RoundCount = 0;
                    // A page break is added whenever the next slot is a left column (RecordCount
                    // odd); this includes the very first group, whose break falls at HeaderRow +
                    // 3. The check runs before the round-change adjustment. So when a round ends
                    // with a lone left block, no break is added and the new round continues on the
                    // same page under that block.
                    Math.DivRem(this.RecordCount, 2, out RoundCount);
                    if (RoundCount == 1)
                    {
                        isPageBreak = true;
                    }
                    //１ｒｏｕｎｄ１ページ目は、右に組番号が来たらページ送りを行う
                    if (isPageBreak == true)
                    {
                        ExcelFile.AddPageBreakPoint(OutRow);
                    }


                    //ラウンドが切り替わったタイミングで、recordCountを初期化
                    if (oldRound != RoundNo)
                    {
                        // Moves off an open right slot so the new round starts at column 1 on a
                        // fresh row.
                        SetPositionRound(ref OutRow);
                    }

                    // Resets RecordCount to 1 and makes the current row the block top, so pairing
                    // restarts for each round.
                    if (roundkumiInd == 0 || oldRound != RoundNo)
                    {
                        oldRound = RoundNo;
                        this.SetPositionFirst(ref OutRow);    //ページ最上部を確定
                    }

                    // OutputROUNDKUMI writes the group, advances OutRow to the next slot and
                    // returns the group's title. The titles, kept in output order, are passed to
                    // OutputLapHyo.
                    LapVisiblePoint.Add(this.OutputROUNDKUMI(MainView2, ExcelFile, ref OutRow));

                }

                // OutRow now becomes the first row below all groups.
                this.SetPositionFinal(ref OutRow);    //ページ最終部を確定

                // The lap table is added only when the event's lap table is enabled and the IniCov
                // setting allows it. It starts on a new page headed by a full-width space.
                // OutputLapHyo moves OutRow and can change ExcelRightEndCol, and both values feed
                // the print area below.
                if ((this.mAthleticEvents.TrackLapVisible(SyumokuKbn) && IniCov.Visible_LapHyo))
                {
                    ExcelFile.AddPageBreakPoint(OutRow);
                    //ラップ表改ページ追加時先頭に表示する文言
                    ExcelFile.AddPageBreakPointRoundmei("　");

                    OutputLapHyo(LapView, LapVisiblePoint, ref OutRow, ref ExcelRightEndCol, ExcelFile);
                }

                //印刷範囲を設定
                ExcelFile.SetPrintArea(1, HeaderRow, HeaderRow + 1, 1, OutRow, ExcelRightEndCol);
                ExcelFile.SetPrintLine(OutRow);
                //22種目×2はスプレッドシート上で作成すので、それ以外を削除
                if (this.ValueAllProgramResultOutputLast == true)
                {
                    // Deletes sheets 28 down to 1, highest index first, so each deletion never
                    // shifts the indexes still to be deleted.
                    for (int num = 28; num > 0; num--)
                    {
                        ExcelFile.DeleteSheet(num);
                    }
                }
                ExcelFile.AllSheetPrintOn();
                ExcelFile.EndJob(this.ValueCyohyoID);
                // ExcelFile is nulled after EndJob so the catch block only disposes a workbook
                // whose job did not complete.
                ExcelFile = null;

            }
            catch (Exception ex)
            {
                //エクセルファイルを強制破棄
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                    ExcelFile = null;
                }
                throw ex;
            }
        }

        /// <summary>
        /// 競技別用プログラムリスト
        /// </summary>
        private void ExecuteAll(DataView MainView, int ExcelRightEndCol, DataView LapView)
        {

            ExcelExClass ExcelFile = null;

            try
            {

                // An empty output path is passed unless the workbook is shown in Excel and a save
                // folder is set. In that case the file name comes from GetFileNameForKyougiPrint,
                // adjusted by SheetMeiCheck, plus the program-list suffix and .xls.
                string ExcelOutputPath = string.Empty;
                if (this.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible &&
                    !string.IsNullOrEmpty(this.ValueExcelOutputSavePath))
                {
                    int RecordCount;  //ダミー
                    int RecordCount2;  //ダミー
                    string KyougimeiCalendar =  SQL_Kyogimei(out RecordCount, out RecordCount2);

                    KyougimeiCalendar = GetFileNameForKyougiPrint();
                    SheetMeiCheck(ref KyougimeiCalendar);

                    KyougimeiCalendar = KyougimeiCalendar + "_プログラムリスト.xls";

                    ExcelOutputPath = System.IO.Path.Combine(this.ValueExcelOutputSavePath, KyougimeiCalendar);
                }
                // Opens the two-column template. The layout below follows ExecuteAllProgramResult:
                // two spacer rows, groups in ROUNDNO/KUMINO order, and a new row of pairs for each
                // round.
                ExcelFile = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath("\\Printing\\060602プログラムリスト（混成トラック２列）.xls"), ExcelOutputPath);
                ExcelFile.Open();

                //ヘッダー３行
                int HeaderRow = this.Output_Header3(ExcelRightEndCol, ExcelFile);
                List<string> LapVisiblePoint = new List<string>();

                int OutRow = HeaderRow + 1;
                MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat xlWriteFormt = new UtilityEfml.Common.Xls.ExcelWriteFormat();
                ExcelFile.SetRowHeight(OutRow, 1, 15, xlWriteFormt);
                OutRow = OutRow + 1;
                ExcelFile.SetRowHeight(OutRow, 1, 6, xlWriteFormt);
                OutRow = OutRow + 1;

                //ラウンド組番号を取得
                System.Data.DataTable RoundKumiNoTable = MainView.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView RoundKumiNoView = new DataView(RoundKumiNoTable);
                RoundKumiNoView.Sort = "ROUNDNO,KUMINO";

                DataRow RoundRow;
                System.Data.DataTable MaintTable;
                DataView MainView2 = null;
                int RoundNo = 0;

                //ラウンドで切り替え
                int oldRound = int.MinValue;
                if (0 < RoundKumiNoView.Count)
                {
                    oldRound = MyParse.TO_Int(RoundKumiNoView[0].Row["ROUNDNO"]);
                }

                this.SetPositionFirst(ref OutRow);    //ページ最上部を確定

                int KumiNo = 0;

                for (int roundkumiInd = 0; roundkumiInd < RoundKumiNoView.Count; roundkumiInd++)
                {
                    RoundRow = RoundKumiNoView[roundkumiInd].Row;
                    RoundNo = MyParse.TO_Int(RoundRow["ROUNDNO"]);
                    KumiNo = MyParse.TO_Int(RoundRow["KUMINO"]);


                    MainView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", RoundNo, KumiNo);
                    MaintTable = MainView.ToTable();
                    MainView2 = new DataView(MaintTable);
                    MainView2.Sort = MainView.Sort;
                    bool isPageBreak = false;

                    int RoundCount = 0;
                    // Same rule as the results layout: a page break before each group that goes
                    // into the left column, decided before any round-change adjustment.
                    Math.DivRem(this.RecordCount, 2, out RoundCount);

                    if (RoundCount == 1)
                    {
                        isPageBreak = true;
                    }
                    //１ｒｏｕｎｄ１ページ目は、ページ送りを行う
                    if (isPageBreak == true)
                    {
                        ExcelFile.AddPageBreakPoint(OutRow);
                    }

                    //ラウンドが切り替わったタイミングで、recordCountを初期化
                    if (oldRound != RoundNo)
                    {
                        // Skips an open right slot so a new round never shares a row of pairs with
                        // the previous one.
                        SetPositionRound(ref OutRow);
                    }

                    if (roundkumiInd == 0 || oldRound != RoundNo)
                    {
                        oldRound = RoundNo;
                        this.SetPositionFirst(ref OutRow);    //ページ最上部を確定

                    }

                    LapVisiblePoint.Add(this.OutputROUNDKUMI(MainView2, ExcelFile, ref OutRow));

                }

                // OutRow now marks the first row below the last block; the lap table and print
                // area depend on it.
                this.SetPositionFinal(ref OutRow);    //ページ最終部を確定

                //ラップ表を出力するとき
                //一旦このタイミングで改ページ
                if ((this.mAthleticEvents.TrackLapVisible(this.SyumokuKbn) && IniCov.Visible_LapHyo))
                {
                    ExcelFile.AddPageBreakPoint(OutRow);
                    //ラップ表改ページ追加時先頭に表示する文言
                    ExcelFile.AddPageBreakPointRoundmei("　");

                    OutputLapHyo(LapView, LapVisiblePoint, ref OutRow, ref ExcelRightEndCol, ExcelFile);
                }

                //凡例
                string HanreiCommnet = string.Empty;
                // Builds the legend footer. Only the yellow-card remark is listed, and only when
                // OutputBanhen actually wrote it for some competitor. The first match gets the
                // legend heading, prefixed by &07, the Excel header/footer code for 7-point text.
                // A further occurrence of the same value in the sort list appends the text again
                // after a full-width space.
                foreach (string biko in m_BikoCommentSortList)
                {
                    //備考凡例(黄色カードのみ)
                    if (biko.Equals(CS_YELLOW_CARD_COMMENT_DISP) && m_HanreiCommnetList.Contains(biko))
                    {
                        if (string.IsNullOrEmpty(HanreiCommnet))
                        {
                            HanreiCommnet = "&07凡例\u3000(YC)：警告累積1回";
                        }
                        else
                        {
                            HanreiCommnet = HanreiCommnet + "\u3000(YC)：警告累積1回";
                        }
                    }

                }
                // Nothing is written to the footer when no yellow-card remark was used.
                if (!string.IsNullOrEmpty(HanreiCommnet))
                {
                    ExcelFile.PageLeftFooder(HanreiCommnet);
                }

                //印刷範囲を設定
                ExcelFile.SetPrintArea(1, HeaderRow, HeaderRow + 1, 1, OutRow, ExcelRightEndCol);
                ExcelFile.SetPrintLine(OutRow);
                ExcelFile.AllSheetPrintOn();
                ExcelFile.EndJob(this.ValueCyohyoID);
                ExcelFile = null;

            }
            catch (Exception ex)
            {
                //エクセルファイルを強制破棄
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                    ExcelFile = null;
                }
                throw ex;
            }
        }

        /// <summary>
        /// 日程用プログラムリスト
        /// </summary>
        private void ExecuteCalendaer(DataView MainView, int ExcelRightEndCol,DataView LapView)
        {
            //ラウンドだけを取得
            try
            {
                // Each distinct ROUNDNO gets its own workbook. That round's rows are filtered,
                // copied and passed to ExecuteRound, and the RowFilter stays set on MainView
                // afterwards.
                System.Data.DataTable RoundTable = MainView.ToTable(true, new string[] { "ROUNDNO" });
                DataView Round = new DataView(RoundTable);
                Round.Sort = "ROUNDNO";
                System.Data.DataTable MaintTable;
                DataView MainView2;
                int RoundNo = 0;

                //ラウンド繰り返し
                for (int R1 = 0; R1 < Round.Count; R1++)
                {
                    RoundNo = MyParse.TO_Int(Round[R1].Row["ROUNDNO"]);
                    MainView.RowFilter = string.Format("ROUNDNO = {0}", RoundNo);
                    MaintTable = MainView.ToTable();
                    MainView2 = new DataView(MaintTable);
                    MainView2.Sort = MainView.Sort;
                    this.ExecuteRound(MainView2, RoundNo, ExcelRightEndCol, LapView);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 指定ラウンドのプログラムリストの作成
        /// </summary>
        /// <param name="MainView">表示データ</param>
        /// <param name="RoundNo">ラウンド</param>
        /// <param name="ExcelRightEndCol">エクセルの右下マージン</param>
        private void ExecuteRound(DataView MainView, int RoundNo, int ExcelRightEndCol, DataView LapView)
        {
            ExcelExClass ExcelFile = null;
            try
            {
                // Unlike ExecuteAll, the output path always comes from GetOutPath, and the first
                // sheet is selected before writing.
                ExcelFile = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath("\\Printing\\060602プログラムリスト（混成トラック２列）.xls"), this.GetOutPath("\\Printing\\060602プログラムリスト（混成トラック２列）.xls"));
                ExcelFile.Open();
                ExcelFile.SheetsSelect(1);

                //ヘッダー３行
                int HeaderRow = this.Output_Header3(ExcelRightEndCol, ExcelFile);
                List<string> LapVisiblePoint = new List<string>();

                //ラウンド組番号を取得
                System.Data.DataTable RoundKumiNoTable = MainView.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView RoundKumiNoView = new DataView(RoundKumiNoTable);
                RoundKumiNoView.Sort = "ROUNDNO,KUMINO";
                System.Data.DataTable MaintTable;
                DataView MainView2;
                int KumiNo;
                int OutRow = HeaderRow + 1;
                MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat xlWriteFormt = new UtilityEfml.Common.Xls.ExcelWriteFormat();
                ExcelFile.SetRowHeight(OutRow, 1, 15, xlWriteFormt);
                OutRow = OutRow + 1;
                ExcelFile.SetRowHeight(OutRow, 1, 6, xlWriteFormt);
                OutRow = OutRow + 1;


                // All groups here share one round, so there is no round-change handling and no
                // page break before each pair. Groups simply fill left, right, left and so on down
                // the sheet.
                this.SetPositionFirst(ref OutRow);    //ページ最上部を確定
                //ラウンド組繰り返し
                for (int R1 = 0; R1 < RoundKumiNoView.Count; R1++)
                {
                    // RoundNo comes from the parameter; only KUMINO is read from each distinct
                    // pair.
                    KumiNo = MyParse.TO_Int(RoundKumiNoView[R1].Row["KUMINO"]);
                    MainView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", RoundNo, KumiNo);
                    MaintTable = MainView.ToTable();
                    MainView2 = new DataView(MaintTable);
                    MainView2.Sort = MainView.Sort;
                    LapVisiblePoint.Add(this.OutputROUNDKUMI(MainView2, ExcelFile, ref OutRow));


                }

                this.SetPositionFinal(ref OutRow);    //ページ最終部を確定


                //ラップ表を出力するとき
                //一旦このタイミングで改ページ
                if ((this.mAthleticEvents.TrackLapVisible(this.SyumokuKbn) && IniCov.Visible_LapHyo))
                {
                    // Unlike the other two layouts, no heading text is set for this page break
                    // before the lap table.
                    ExcelFile.AddPageBreakPoint(OutRow);
                    OutputLapHyo(LapView, LapVisiblePoint, ref OutRow, ref ExcelRightEndCol, ExcelFile);
                }


                // Same yellow-card legend rule as ExecuteAll, driven by the remarks OutputBanhen
                // recorded in m_HanreiCommnetList.
                string HanreiCommnet = string.Empty;
                foreach (string biko in m_BikoCommentSortList)
                {
                    //備考凡例(黄色カードのみ)
                    if (biko.Equals(CS_YELLOW_CARD_COMMENT_DISP) && m_HanreiCommnetList.Contains(biko))
                    {
                        if (string.IsNullOrEmpty(HanreiCommnet))
                        {
                            HanreiCommnet = "&07凡例\u3000(YC)：警告累積1回";
                        }
                        else
                        {
                            HanreiCommnet = HanreiCommnet + "\u3000(YC)：警告累積1回";
                        }

                    }
                }
                if (!string.IsNullOrEmpty(HanreiCommnet))
                {
                    ExcelFile.PageLeftFooder(HanreiCommnet);
                }

                //印刷範囲を設定
                ExcelFile.SetPrintArea(1, HeaderRow, HeaderRow + 1, 1, OutRow, ExcelRightEndCol);
                ExcelFile.EndJob(this.ValueCyohyoID);
                ExcelFile = null;


            }
            catch (Exception ex)
            {
                //エクセルファイルを強制破棄
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                    ExcelFile = null;
                }
                throw ex;
            }
        }


        /// <summary>
        /// データ出力１　全角２文字入ります。
        /// </summary>
        private string OutputROUNDKUMI(DataView MainView, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass ExcelFile, ref int ExcelRow)
        {
            try
            {
                // Reads round, group and title data from the first row. Callers only pass views
                // built from an existing ROUNDNO/KUMINO pair, so at least one row is present.
                DataRow Row1 = MainView[0].Row;
                int Round = MyParse.TO_Int(Row1["ROUNDNO"]);
                int Kumi = MyParse.TO_Int(Row1["KUMINO"]);
                int Lane = MyParse.TO_Int(Row1["LANE"]);
                int Kumisuu = MyParse.TO_Int(Row1["KUMISUU"]);
                string RoundName = MyParse.TO_Char(Row1["ROUNDMEI"]);
                Hashtable SnoTable = new Hashtable();

                // The group title goes on the block's top row at PosCol, with the wind cell ten
                // columns to the right. The column header goes on the next row.
                this.OutputKumi2(Round, Kumi, ExcelRow, this.PosCol, ExcelFile);
                this.OutputKaze(ExcelRow, this.PosCol + 10, ExcelFile);
                ExcelRow = ExcelRow + 1;
                this.OutputKumiHeader(this.PosCol, Round, ref ExcelRow, ExcelFile);    //組ヘッダの出力
                this.OutputMainList(MainView, ExcelFile, ref ExcelRow, this.PosCol);
                // SetPositionNext moves ExcelRow to the start of the next slot, so the caller's
                // row already points there on return. The returned title is built from the round,
                // its name, the group count, this group's number and whether this round is the
                // last one.
                this.SetPositionNext(ref ExcelRow);
                
                //ラップ表用
                return RoundTitle(Round, RoundName, Kumisuu, Kumi, this.XmlCov.LastRoundCheck(Round));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Mainのデータを展開する
        /// </summary>
        private void OutputMainList(DataView MainView, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass ExcelFile, ref int ExcelRow, int ExcelColStart)
        {
            try
            {


                //表データの取り込み
                DataRow Row1 = MainView[0].Row;
                // LandChk maps each lane number to the index of the first row in the view with
                // that lane.
                Hashtable LandChk = new Hashtable();
                int start;
                int Round = MyParse.TO_Int(Row1["ROUNDNO"]);
                int LaneStart = 0;
                int LaneSu = 0;
                // LaneStart and LaneSu give the first lane and the number of lanes printed for
                // this round.
                this.XmlCov.RoundChkLane(Round, out LaneStart, out LaneSu);    //ダミーレーンを取得

                // A LANE of int.MinValue on the first row marks a group with no competitors.
                // BrankKUMI then draws empty lanes and returns the row below them.
                int Lane = MyParse.TO_Int(Row1["LANE"]);
                //データがないとき
                if (Lane == int.MinValue)
                {
                    ExcelRow = this.BrankKUMI(ExcelRow, ExcelColStart, LaneStart, LaneSu, ExcelFile);
                    return;
                }

                // Lane types other than KOTEI and HENDOU write nothing and leave ExcelRow
                // unchanged.
                switch (mAthleticEvents.GetLaneType(this.SyumokuKbn))
                {
                    case UtilityEfml.Common.Xml.AthleticEvents.LANETYPE.KOTEI:
                        //レーンで追加
                        //同レーン取得(10レーン)
                        for (int DataInd = 0; DataInd < MainView.Count; DataInd++)
                        {
                            // If two rows share a lane, only the first in sort order is kept and
                            // printed.
                            Row1 = MainView[DataInd].Row;
                            Lane = MyParse.TO_Int(Row1["LANE"]);
                            if (LandChk.Contains(Lane) == false)
                            {
                                LandChk.Add(Lane, DataInd);
                            }
                        }
                        //レーンで繰り返す
                        for (int LaneInd = LaneStart; LaneInd < LaneStart + LaneSu; LaneInd++)
                        {
                            // Each lane from LaneStart to LaneStart + LaneSu - 1 takes two rows,
                            // filled with its competitor or drawn as a blank lane. Lanes in the
                            // data outside this range are not printed.
                            if (LandChk.Contains(LaneInd) == true)
                            {
                                start = (int)LandChk[LaneInd];
                                Row1 = MainView[start].Row;
                                Round = MyParse.TO_Int(Row1["ROUNDNO"]);
                                int Kumi = MyParse.TO_Int(Row1["KUMINO"]);
                                Lane = LaneInd;
                                OutputBanhen(Row1, ExcelRow, ExcelColStart, ExcelFile);
                            }
                            else
                            {
                                this.BrankLane(ExcelRow, ExcelColStart, LaneInd, ExcelFile);
                            }
                            ExcelRow = ExcelRow + 2;
                        }

                        // Groups with fewer than LaneMax - 1 lanes get blank rows added so their
                        // blocks match the height of a LaneMax - 1 lane group. Example: LaneMax 9
                        // and LaneSu 6 add 2 × (8 - 6) = 4 rows.
                        if (LaneSu < this.LaneMax - 1)
                        {
                            ExcelRow = ExcelRow + 2 * (this.LaneMax - 1 - LaneSu);
                        }
                        break;
                    case UtilityEfml.Common.Xml.AthleticEvents.LANETYPE.HENDOU:
                        //レーンで繰り返す
                        for (int DataInd = 0; DataInd < MainView.Count; DataInd++)
                        {
                            Row1 = MainView[DataInd].Row;
                            Round = MyParse.TO_Int(Row1["ROUNDNO"]);
                            int Kumi = MyParse.TO_Int(Row1["KUMINO"]);
                            Lane = MyParse.TO_Int(Row1["LANE"]);
                            // For HENDOU every row is printed in the view's sort order, two rows
                            // each, with no lane gaps and no padding.
                            OutputBanhen(Row1, ExcelRow, ExcelColStart, ExcelFile);
                            ExcelRow = ExcelRow + 2;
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
        /// レーン振り分けの場合の空白
        /// </summary>
        private int BrankKUMI(int ExcelRow, int ExcelCol, int StartLane, int LaneSu, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass ExcelFile)
        {
            try
            {

                int Ind;

                UtilityEfml.Common.Xml.AthleticEvents.LANETYPE LaneType = mAthleticEvents.GetLaneType(this.SyumokuKbn);

                // When the round uses the full LaneMax, the lane count from
                // PrivateProFile.Lane_Num is used instead if it parses to a number; otherwise
                // LaneMax stays.
                if (LaneSu == this.LaneMax)
                {
                    LaneSu = MyParse.TO_Int(PrivateProFile.Lane_Num);
                    if (LaneSu == int.MinValue)
                    {
                        LaneSu = this.LaneMax;
                    }
                }
                for (Ind = StartLane; Ind < StartLane + LaneSu; Ind++)
                {
                    // Each blank lane takes two rows. The lane number and lines go on the lower
                    // row, matching the row OutputBanhen fills with lane and number.
                    ExcelFile.Write(ExcelRow + 1, ExcelCol, Ind.ToString());
                    ExcelFile.Line3(ExcelRow + 1, ExcelCol + 2, ExcelRow + 1, ExcelCol + 2);
                    ExcelFile.Line3(ExcelRow + 1, ExcelCol + 4, ExcelRow + 1, ExcelCol + 4);
                    ExcelFile.Line3(ExcelRow + 1, ExcelCol + 6, ExcelRow + 1, ExcelCol + 6);
                    ExcelFile.Line3(ExcelRow + 1, ExcelCol + 7, ExcelRow + 1, ExcelCol + 7);
                    ExcelFile.Line3(ExcelRow + 1, ExcelCol + 8, ExcelRow + 1, ExcelCol + 8);
                    ExcelFile.Line3(ExcelRow + 1, ExcelCol + 10, ExcelRow + 1, ExcelCol + 10);
                    ExcelFile.Line3(ExcelRow + 1, ExcelCol + 12, ExcelRow + 1, ExcelCol + 10);
                    ExcelRow = ExcelRow + 2;
                }
                // Returns the row below the last blank lane, e.g. a start of 20 with 8 lanes gives
                // 36.
                return ExcelRow;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// レーン指定の時のブランク
        /// </summary>
        private void BrankLane(int ExcelRow, int ExcelCol, int Lane, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass ExcelFile)
        {
            try
            {
                // Draws one blank lane on the lower of its two rows with an 8-point lane number.
                // It does not advance the row; the caller adds 2.
                MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat xlWriteFormt = new UtilityEfml.Common.Xls.ExcelWriteFormat();
                xlWriteFormt.SetFontSize = 8;
                ExcelFile.Write2(ExcelRow + 1, ExcelCol, Lane.ToString(), xlWriteFormt);
                ExcelFile.Line3(ExcelRow + 1, ExcelCol, ExcelRow + 1, ExcelCol + 7);
                ExcelFile.Line3(ExcelRow + 1, ExcelCol + 8, ExcelRow + 1, ExcelCol + 8);
                ExcelFile.Line3(ExcelRow + 1, ExcelCol + 10, ExcelRow + 1, ExcelCol + 10);
                ExcelFile.Line3(ExcelRow + 1, ExcelCol + 12, ExcelRow + 1, ExcelCol + 12);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 組ヘッダを出力
        /// </summary>
        private void OutputKumiHeader
            (int ExclColStart, int RoundNo, ref int Row, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass ExcelFile)
        {
            try
            {
                // Column titles sit at offsets 0 to 12 from the block's start column, the same
                // offsets OutputBanhen writes to. So the left block uses columns 1 to 13 and the
                // right block columns 15 to 27.
                MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat ExWtType = new UtilityEfml.Common.Xls.ExcelWriteFormat();
                ExWtType.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;
                ExcelFile.Write2(Row, ExclColStart, XmlCov.LeanTitle(), ExWtType);
                ExcelFile.Write2(Row, ExclColStart + 2, "ﾅﾝﾊﾞｰ", ExWtType);
                ExcelFile.Write2(Row, ExclColStart + 4, "氏名", ExWtType);
                ExcelFile.Write2(Row, ExclColStart + 6, "所属", ExWtType);
                ExcelFile.Write2(Row, ExclColStart + 8, "順位", ExWtType);
                ExcelFile.Write2(Row, ExclColStart + 10, "記録", ExWtType);
                ExcelFile.Write2(Row, ExclColStart + 12, "得点", ExWtType);
                // The line is drawn across the whole header row, from offset 0 to offset 12.
                ExcelFile.Line(Row, ExclColStart, Row, ExclColStart + 12);
                // Row is left on the first data row.
                Row = Row + 1;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// ２行刊で出力
        /// </summary>
        private void OutputBanhen(DataRow MainRow, int Row, int ColStart, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass ExcelFile)
        {
            try
            {
                // Writes one competitor over two rows. The upper Row holds KYOGISYAKANA and
                // KOJINSYOZOKUTIMEI. The lower Row + 1 holds lane, number, KYOGISYAMEI,
                // SYOZOKUMEI, remarks and the OP mark. Nothing is written at offsets 10 and 12.
                MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat xlWriteFormt = new UtilityEfml.Common.Xls.ExcelWriteFormat();
                //ﾚｰﾝNO
                ExcelFile.Write(Row + 1, ColStart, MyParse.TO_Char(MyParse.TO_Int(MainRow["LANE"])));
                //ﾅﾝﾊﾞｰ
                ExcelFile.Write(Row + 1, ColStart + 2,
                    Write_KyogisyaNumber(MyParse.TO_Char(MainRow["NUMBER1"]), MyParse.TO_Int(MainRow["NUMBER2"])));
                //氏名（ｶﾅ）
                ExcelFile.Write(Row, ColStart + 4, MyParse.TO_Char(MainRow["KYOGISYAKANA"]));
                ExcelFile.TextFit(Row, ColStart + 4);
                //氏名（漢字）
                ExcelFile.Write(Row + 1, ColStart + 4, IniCov.Write_Shimei(
                    MyParse.TO_Char(MainRow["KYOGISYAMEI"]),
                    MyParse.TO_Char(MainRow["GAKUNEN"]),
                    MyParse.TO_Char(MainRow["SEINEN"])));
                
                
                // TextFit runs after each name write so both the upper and the lower name cell are
                // fitted.
                ExcelFile.TextFit(Row + 1, ColStart + 4);
                //所属(個人と所属)
                if (IniCov.Visible_Syozokuchi == true)
                {
                    // Each affiliation line is written only when its IniCov setting is on. TextFit
                    // is still applied to the cell either way.
                    ExcelFile.Write(Row, ColStart + 6, MyParse.TO_Char(MainRow["KOJINSYOZOKUTIMEI"]));
                }
                ExcelFile.TextFit(Row, ColStart + 6);
                if (IniCov.Visible_Syozoku == true)
                {
                    ExcelFile.Write(Row + 1, ColStart + 6, MyParse.TO_Char(MainRow["SYOZOKUMEI"]));
                }
                ExcelFile.TextFit(Row + 1, ColStart + 6);

                // The remark string can hold several comma-separated remarks. Each distinct one is
                // recorded once in m_HanreiCommnetList, so the legend code can tell which remarks
                // appeared anywhere in the output.
                string Biko = this.GetBikoStrting(
                    this.ValueKYOGINO,
                    MyParse.TO_Int(MainRow["SUBNO"]),
                    MyParse.TO_Int(MainRow["ROUNDNO"]),
                    string.Empty,
                    MyParse.TO_Char(MainRow["EXTEND8"])
                    );
                if (string.IsNullOrEmpty(Biko) == false)
                {
                    string[] BikoArray = Biko.Split(',');

                    //備考文言をリストへ登録
                    foreach (string bikoDate in BikoArray)
                    {
                        if (!m_HanreiCommnetList.Contains(bikoDate))
                        {
                            m_HanreiCommnetList.Add(bikoDate);
                        }
                    }

                    ExcelFile.Write4(Row + 1, ColStart + 7, Biko, Excel.XlHAlign.xlHAlignCenter);
                    ExcelFile.TextFit(Row + 1, ColStart + 7);
                }

                //オープン
                int OpenNaiyo = MyParse.TO_Int(MainRow["OPENFLG"]);
                // OPENFLG 1 marks an open entry with OP in the offset-8 cell.
                if (OpenNaiyo == 1)
                {
                    ExcelFile.Write4(Row + 1, ColStart + 8, "OP", Excel.XlHAlign.xlHAlignCenter);
                }

                //線描画
                ExcelFile.Line3(Row + 1, ColStart, Row, ColStart + 7);
                // Separator lines are drawn at offsets 8, 10 and 12 as well, matching the header
                // columns.
                ExcelFile.Line3(Row + 1, ColStart + 8, Row, ColStart + 8);
                ExcelFile.Line3(Row + 1, ColStart + 10, Row, ColStart + 10);
                ExcelFile.Line3(Row + 1, ColStart + 12, Row, ColStart + 12);

                // Row formats span 17 columns from ColStart. The upper row gets 7-point,
                // bottom-aligned text. The format object is then cleared and reused to give the
                // lower row 8-point text.
                xlWriteFormt.SetFontSize = 7;
                xlWriteFormt.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
                ExcelFile.SetFormat(Row, ColStart, Row, ColStart + 16, xlWriteFormt);
                xlWriteFormt.Clear();
                xlWriteFormt.SetFontSize = 8;
                ExcelFile.SetFormat(Row + 1, ColStart, Row + 1, ColStart + 16, xlWriteFormt);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion

        #region LAPテーブルデータ
        /// <summary>
        /// LAPデータ取得
        /// </summary>
        protected DataView SQL_LapView()
        {
            try
            {
                // Lap rows are looked up with SYUMOKUNO set from ValueSubNo, and the first result
                // table is returned as a view.
                SQL_SELa731Parameters objPara = new SQL_SELa731Parameters();
                objPara.SYUMOKUNO = this.ValueSubNo;
                SQL_SELa731 SQL = PrintForPrinting.ExecuteSQL_SELa731(objPara);
                return new DataView(SQL.ResultSet.Tables[0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
