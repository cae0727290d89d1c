/*
 * Builds the relay result list in Excel on top of the program list class. It reuses the inherited
 * team query, sorts the rows again for results, and leaves the sheet writing to the C061601 to
 * C061604 writers, which share one open workbook. EXECUTE picks, from PrintingFormFLG, one
 * workbook per heat, one event workbook, or the shared all-results workbook. In the per-heat
 * layout, the table set through DataTable1 decides which writers run: rows without a positive
 * LAPNO trigger the first two, and rows with one trigger the last two. Each path ends with
 * AllSheetPrintOn and EndJob. Calc_KirokuTake2 pairs checkpoint times from section rows into a
 * RoadraceRecord and returns one section.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;


namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /*
    // ************************************************************************
    // リザルトリスト(駅伝)
    // ************************************************************************
    */
	internal class C0616 : C060702EXECUTE
	{
        /// <summary>
        /// ソート用文字列２
        /// </summary>
        protected string ValueRowFilter1;

        /// <summary>
        /// データセットの条件文
        /// </summary>
        internal string RowFilter1
        {
            // Write-only. The value is handed to the C061603 and C061604 writers as RowFilter0, in
            // place of ValueRowFilter0.
            set { ValueRowFilter1 = value; }
        }

        /// <summary>
        /// Holds lap-level rows. OutputCalendarKumi reads this table to decide which writers run,
        /// so it must be set through DataTable1 before a per-heat output.
        /// </summary>
        private DataTable EkidenTable;
        internal DataTable DataTable1
        {
            get
            {
                return EkidenTable;
            }
            set
            {
                EkidenTable = value;
            }
        }

        /// <summary>
        /// 印刷処理を実行するメソッド
        /// </summary>
        /// <remarks>リザルトリスト(駅伝)</remarks>
        internal void EXECUTE()
        {
            try
            {
                // Binds to this class's SQL_EkidenTeam, which sorts the inherited rows again for
                // the result list.
                DataView EkidenTeamView = SQL_EkidenTeam();
                DataView LapView = SQL_LapList();

                // A PrintingFormFLG value outside the three cases writes nothing.
                switch (this.PrintingFormFLG)
                {
                    case BaseInfo.PrintingForm.Calendar:
                        OutputCalendar(EkidenTeamView, LapView);
                        break;
                    case BaseInfo.PrintingForm.Competition:
                        OutputKyogi(EkidenTeamView, LapView);
                        break;
                    case BaseInfo.PrintingForm.AllProgramResult:
                        OutputKyogiAllProgramResult(EkidenTeamView, LapView);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }

        }

        /// <summary>
        /// リザルトリスト（駅伝）の出力を行う
        /// </summary>
        /// <param name="EkidenTeamView">リザルトの情報が含まれているDataView</param>
        private void OutputCalendar(DataView EkidenTeamView, DataView LapView)
        {
            try
            {
                //--------------------------------------------------------
                // 組単位でワークシートを分ける
                //--------------------------------------------------------
                DataTable PrintTable = EkidenTeamView.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                // Runs one pass per distinct round and heat; only these two columns decide the
                // grouping here.
                DataView PrintView = new DataView(PrintTable);
                foreach (DataRowView DataView in PrintView)
                {
                    DataRow drPrint = DataView.Row;
                    int mRoundNo = MyParse.TO_Int(drPrint["ROUNDNO"]);
                    int mKumiNo = MyParse.TO_Int(drPrint["KUMINO"]);
                    EkidenTeamView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", mRoundNo, mKumiNo);
                    // Copying the filtered rows keeps each heat's set fixed while the shared
                    // view's filter changes. The sort is reapplied because a new view starts
                    // unsorted.
                    DataTable mPrintEkidenTeamTable = EkidenTeamView.ToTable();
                    DataView PrintEkidenTeamView = new DataView(mPrintEkidenTeamTable);
                    PrintEkidenTeamView.Sort = EkidenTeamView.Sort;
                    OutputCalendarKumi(PrintEkidenTeamView, LapView, mRoundNo, mKumiNo);

                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// リザルトリスト（駅伝）の出力を行う
        /// </summary>
        /// <param name="EkidenTeamView">リザルトの情報が含まれているDataView</param>
        private void OutputCalendarKumi(DataView EkidenTeamView, DataView LapView, int RoundNo, int KumiNo)
        {
            ExcelExClass ExcelFile = null;

            try
            {

                DataView DataView1 = new DataView();
                String Filter = string.Empty;
                // Sorting by round, heat and lap sets the row order that the C061603 and C061604
                // writers receive through DataView1.
                DataView1 = new DataView(EkidenTable);
                DataView1.Sort = "ROUNDNO,KUMINO,LAPNO";

                ExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\Printing\061600リザルトリスト（駅伝）.xls"), GetOutPath(@"\Printing\061600リザルトリスト（駅伝）.xls"));
                ExcelFile.Open();

                //経過印刷があるか判定
                //Sheet(1)、Sheet(2)でメソッドを分割し、１ファイルに出力
                Filter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND not(LAPNO > 0)", RoundNo, KumiNo);
                DataView1.RowFilter = null;
                DataView1.RowFilter = Filter;
                if (DataView1.Count > 0)
                {
                    // Each writer gets the output flag, tournament, event, sub number, print form
                    // and ValueRowFilter0 copied from this instance.
                    new C061601EXECUTE()
                    {
                        prflg = this.ValueOutputFlg,
                        TAIKAINO = this.ValueTAIKAINO,
                        KYOGINO = this.ValueKYOGINO,
                        SUBNO = this.ValueSubNo,
                        OutputForm = this.PrintingFormFLG,
                        RowFilter0 = ValueRowFilter0

                    }.OutputCalendar(EkidenTeamView, LapView, ExcelFile);

                    new C061602EXECUTE()
                    {
                        prflg = this.ValueOutputFlg,
                        TAIKAINO = this.ValueTAIKAINO,
                        KYOGINO = this.ValueKYOGINO,
                        SUBNO = this.ValueSubNo,
                        OutputForm = this.PrintingFormFLG,
                        RowFilter0 = ValueRowFilter0

                    }.OutputCalendar(EkidenTeamView, LapView, ExcelFile);
                }

                //Sheet(3)、Sheet(4)でメソッドを分割し、１ファイルに出力
                Filter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND  LAPNO > 0", RoundNo, KumiNo);
                // Rows of this heat with a positive LAPNO trigger the third and fourth writers.
                DataView1.RowFilter = null;
                DataView1.RowFilter = Filter;
                if (DataView1.Count > 0)
                {
                    // These writers filter with ValueRowFilter1 and receive DataView1 while it is
                    // still narrowed to this heat's lap rows.
                    new C061603EXECUTE()
                    {
                        prflg = this.ValueOutputFlg,
                        TAIKAINO = this.ValueTAIKAINO,
                        KYOGINO = this.ValueKYOGINO,
                        SUBNO = this.ValueSubNo,
                        OutputForm = this.PrintingFormFLG,
                        RowFilter0 = ValueRowFilter1,
                        DataView1 = DataView1

                    }.OutputCalendar(EkidenTeamView, LapView, ExcelFile);

                    new C061604EXECUTE()
                    {
                        prflg = this.ValueOutputFlg,
                        TAIKAINO = this.ValueTAIKAINO,
                        KYOGINO = this.ValueKYOGINO,
                        SUBNO = this.ValueSubNo,
                        OutputForm = this.PrintingFormFLG,
                        RowFilter0 = ValueRowFilter1,
                        DataView1 = DataView1

                    }.OutputCalendar(EkidenTeamView, LapView, ExcelFile);
                }

                //--------------------------------------------------------
                // 不用なシートを削除
                //--------------------------------------------------------
                ExcelFile.DeleteSheet(4);
                // Template sheets 1 to 4 are deleted from the highest index down, so each deletion
                // leaves the lower indices in place.
                ExcelFile.DeleteSheet(3);
                ExcelFile.DeleteSheet(2);
                ExcelFile.DeleteSheet(1);

                //--------------------------------------------------------
                // 終了処理
                //--------------------------------------------------------
                ExcelFile.AllSheetPrintOn();
                ExcelFile.EndJob(this.ValueCyohyoID);
            }
            catch (Exception ex)
            {
                // On failure, the workbook is disposed before the exception is rethrown; on
                // success, EndJob is the last call made on it.
                if (ExcelFile != null)
                    ExcelFile.Dispose();
                ExcelFile = null;
                throw (ex);
            }
        }

        /// <summary>
        /// リザルトリストの印刷処理を行うメソッド
        /// </summary>
        /// <param name="EkidenTeamView">記録のDataView</param>
        private void OutputKyogiAllProgramResult(DataView EkidenTeamView, DataView LapView)
        {
            try
            {
                ExcelExClass ExcelFile = null;
                try
                {
                    // Points the shared workbook logic at the result-list template sheet.
                    this.ValueAllResultListSeetIndex = BaseInfo.AllResultListSeetIndex.C061601;
                    string mFile = System.IO.Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);
                    // The combined workbook path is used as both the template path and the output
                    // path.
                    ExcelFile = new ExcelExClass(ValueOutputFlg, mFile, mFile);
                    ExcelFile.Open();

                    // Without ValueRowFilter0, no writer runs, but the workbook is still finished
                    // with EndJob.
                    if (!string.IsNullOrEmpty(ValueRowFilter0))
                    {
                        new C061601EXECUTE()
                        {
                            prflg = this.ValueOutputFlg,
                            TAIKAINO = this.ValueTAIKAINO,
                            KYOGINO = this.ValueKYOGINO,
                            SUBNO = this.ValueSubNo,
                            OutputForm = this.PrintingFormFLG,
                            RowFilter0 = ValueRowFilter0

                        }.OutputKyogiAllProgramResult(EkidenTeamView, LapView, ExcelFile);
                    }

                    //--------------------------------------------------------
                    // 不用なシートを削除
                    //--------------------------------------------------------
                    if (this.ValueAllProgramResultOutputLast)
                    {
                        // Only the last list written into the shared workbook removes sheets 35
                        // down to 1; the descending order keeps the indices still to be deleted
                        // from shifting.
                        for (int i = 35; i > 0; i--)
                        { ExcelFile.DeleteSheet(i); }
                    }
                    ExcelFile.AllSheetPrintOn();
                    ExcelFile.EndJob(ValueCyohyoID);
                    // Cleared after EndJob, so the inner catch disposes the workbook only when a
                    // failure comes before this point.
                    ExcelFile = null;
                }
                catch (Exception ex1)
                {
                    if (ExcelFile != null)
                        ExcelFile.Dispose();
                    ExcelFile = null;
                    // Rethrown to the outer catch, which rethrows it again.
                    throw (ex1);
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// リザルトリスト（駅伝）の出力を行う
        /// </summary>
        /// <param name="EkidenTeamView">リザルトの情報が含まれているDataView</param>
        private void OutputKyogi(DataView EkidenTeamView, DataView LapView)
        {
            try
            {
                ExcelExClass ExcelFile = null;
                try
                {

                    string mFile = string.Empty;
                    #region Excel または、Htmlの出力を行う場合のOutputパスの設定
                    // Picks the output path: a named file for visible Excel with a save folder
                    // set, ValueHtmlOutputPath for HTML, and an empty string otherwise.
                    if (this.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)
                    {
                        if (!string.IsNullOrEmpty(ValueExcelOutputSavePath))
                        {
                            int Svalue1, Svalue2;
                            string mKyogimei = SQL_Kyogimei(out Svalue1, out Svalue2);
                            // Example: an event named X is saved as "X_リザルトリスト.xls".
                            mKyogimei += "_リザルトリスト.xls";
                            mFile = System.IO.Path.Combine(ValueExcelOutputSavePath, mKyogimei);
                        }
                    }
                    else if (this.ValueOutputFlg == BaseInfo.prFlgItem.Html)
                    {
                        mFile = this.ValueHtmlOutputPath;
                    }
                    #endregion
                    ExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\Printing\061600リザルトリスト（駅伝）.xls"), mFile);
                    ExcelFile.Open();

                    // Only the C061601 writer runs in this layout, and only when ValueRowFilter0
                    // is set.
                    if (!string.IsNullOrEmpty(ValueRowFilter0))
                    {
                        new C061601EXECUTE()
                        {
                            prflg = this.ValueOutputFlg,
                            TAIKAINO = this.ValueTAIKAINO,
                            KYOGINO = this.ValueKYOGINO,
                            SUBNO = this.ValueSubNo,
                            OutputForm = this.PrintingFormFLG,
                            RowFilter0 = ValueRowFilter0

                        }.OutputKyogi(EkidenTeamView, LapView, ExcelFile);
                    }

                    //--------------------------------------------------------
                    // 不用なシートを削除
                    //--------------------------------------------------------
                    ExcelFile.DeleteSheet(4);
                    // Sheets are deleted from the highest index down so that each deletion keeps
                    // the lower indices stable.
                    ExcelFile.DeleteSheet(3);
                    ExcelFile.DeleteSheet(2);
                    ExcelFile.DeleteSheet(1);

                    //--------------------------------------------------------
                    // 終了処理
                    //--------------------------------------------------------
                    ExcelFile.AllSheetPrintOn();
                    ExcelFile.EndJob(this.ValueCyohyoID);
                }
                catch (Exception ex1)
                {
                    if (ExcelFile != null)
                        ExcelFile.Dispose();
                    ExcelFile = null;
                    throw (ex1);
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        #region データベース検索メソッド

        #region SQL_EkidenTeam
        /// <summary>
        /// プログラム（駅伝組）の情報を取得するメソッド
        /// </summary>
        /// <returns>取得したプログラム（駅伝組）のDataView</returns>
        protected DataView SQL_EkidenTeam()
        {
            try
            {
                // The base query loads the teams, fills SyumokuKbn and applies ValueRowFilter0
                // with the program-list sort; this view is then sorted again for results.
                DataView mEkidenTeamView = base.SQL_EkidenTeam();

                ResultSort mResultSort = new ResultSort(this.ValueSortID);

                // Both sorts use the same ValueSortID from this instance.
                mEkidenTeamView = mResultSort.PrintResultListSort(SyumokuKbn, mEkidenTeamView);
                return mEkidenTeamView;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 駅伝グループの折り返し時間を取得するメソッド
        /// </summary>
        /// <param name="Soujyun">区間順位</param>
        /// <param name="EkidenKukanView">区間記録のDataView</param>
        /// <param name="AdvancingTime">次位の整約した通過時間</param>
        protected RoadraceSection Calc_KirokuTake2(int Soujyun, DataView EkidenKukanView, out decimal AdvancingTime, out bool IsAdvancing)
        {
            try
            {
                // The out values get their defaults first, so every return, including the early
                // null, leaves them set.
                AdvancingTime = decimal.MinValue;
                IsAdvancing = false;

                DataRow wDR;
                decimal mLapKiroku;

                int msiMaxSigiNo = int.MinValue;
                int mSigiPast = int.MinValue;
                // The caller's sort is saved and restored after the scan, because the scan needs
                // rows in LAPNO, SIGINO order.
                var EkidenKukanViewStr = EkidenKukanView.Sort;
                EkidenKukanView.Sort = "LAPNO,SIGINO";
                if (0 >= EkidenKukanView.Count) return null;
                wDR = EkidenKukanView[0].Row;
                // The first row's KUKANKIROKU seeds the RoadraceRecord, so the loop below starts
                // at row 1.
                mLapKiroku = MyParse.TO_Decimal(wDR["KUKANKIROKU"]);

                RoadraceRecord roadraceRecord = new RoadraceRecord(mLapKiroku);
                RoadraceSection aimedRoadraceSection = null;

                int mLapNo;
                int insEvenOdd;

                // EkidenKukanDic keeps the first time seen for each even checkpoint, keyed by
                // SIGINO2. mRegisterSC lists the checkpoints already paired with a second time.
                Hashtable EkidenKukanDic = new Hashtable();
                List<int> mRegisterSC = new List<int>();

                //次位の整約した通過時刻を取る為に使用
                RoadraceSection exRoadraceSection;
                // Maps each SIGINO2 that has a time to its lap number. Its keys decide whether
                // Soujyun can be answered.
                Hashtable EkidenKukanLapDic = new Hashtable();

                //区間通過と通周で、人員インデックスが異なるSCのために、通周Lap数を記録する
                for (int i = 1; i < EkidenKukanView.Count; i++)
                {
                    wDR = EkidenKukanView[i].Row;
                    int SigiNo = MyParse.TO_Int(wDR["SIGINO"]);

                    // Rows whose SIGINO converts to int.MinValue are skipped.
                    if (SigiNo == int.MinValue)
                        continue;

                    int SigiNo2 = MyParse.TO_Int(wDR["SIGINO2"]);
                    if (msiMaxSigiNo < SigiNo2)
                    {
                        msiMaxSigiNo = SigiNo2;
                    }

                    // Odd SIGINO rows close the checkpoint at SIGINO2 - 1; even rows open one at
                    // SIGINO2.
                    Math.DivRem(SigiNo, 2, out insEvenOdd);
                    if (insEvenOdd == 1)
                    {
                        mLapNo = MyParse.TO_Int(wDR["LAPNO"]);
                        mLapKiroku = MyParse.TO_Decimal(wDR["KUKANKIROKU"]);

                        if (decimal.MinValue < mLapKiroku)
                        {
                            // Example: an even row with SIGINO2 4 and time 600 stores 600 under
                            // key 4. A later odd row with SIGINO2 5 and time 620 registers
                            // checkpoint 4 with 600 and 620 and marks 4 as paired.
                            if (EkidenKukanDic.Contains(SigiNo2 - 1))
                            {
                                decimal checkpoint;
                                checkpoint = (decimal)EkidenKukanDic[SigiNo2 - 1];
                                roadraceRecord.RegisterCheckPoint(SigiNo2 - 1, checkpoint, mLapKiroku);
                                //次位の整約時間をとる為
                                mRegisterSC.Add(SigiNo2 - 1);
                            }
                            if (!EkidenKukanLapDic.Contains(SigiNo2))
                            {
                                EkidenKukanLapDic.Add(SigiNo2, mLapNo);
                            }
                        }
                    }
                    else
                    {
                        mLapNo = MyParse.TO_Int(wDR["LAPNO"]);
                        mLapKiroku = MyParse.TO_Decimal(wDR["KUKANKIROKU"]);

                        if (decimal.MinValue < mLapKiroku)
                        {
                            // Only the first time for a checkpoint is kept; later rows with the
                            // same SIGINO2 do not overwrite it.
                            if (!EkidenKukanDic.Contains(SigiNo2))
                            {
                                EkidenKukanDic.Add(SigiNo2, mLapKiroku);
                            }
                            if (!EkidenKukanLapDic.Contains(SigiNo2))
                            {
                                EkidenKukanLapDic.Add(SigiNo2, mLapNo);
                            }
                            mSigiPast = SigiNo2;
                        }
                    }
                    // Until an odd row pairs it, the latest even checkpoint is registered again
                    // after every row, with no second time.
                    if (mSigiPast != int.MinValue)
                    {
                        if (!mRegisterSC.Contains(mSigiPast))
                        {
                            mLapKiroku = (decimal)EkidenKukanDic[mSigiPast];
                            roadraceRecord.RegisterCheckPoint(mSigiPast, mLapKiroku, null);
                        }
                    }
                }
                EkidenKukanView.Sort = EkidenKukanViewStr;

                // Soujyun is matched against SIGINO2 keys. When none matches, the method returns
                // null and the out values keep their defaults.
                if (EkidenKukanLapDic.Contains(Soujyun))
                {
                    aimedRoadraceSection = roadraceRecord.GetSection(Soujyun);
                    // The next section is checked only when it exists. If it is advancing, its
                    // start time is passed out through AdvancingTime.
                    if (Soujyun + 1 < roadraceRecord.SectionCount)
                    {
                        exRoadraceSection = roadraceRecord.GetSection(Soujyun + 1);
                        if (exRoadraceSection.IsAdvancing)
                        {
                            IsAdvancing = true;
                            AdvancingTime = exRoadraceSection.StartTime;
                        }

                    }
                    return aimedRoadraceSection;
                }

            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return null;
        }
        #endregion
        #endregion
    }
}
