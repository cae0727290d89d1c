/*
 * Writes the road and race-walk result list to Excel. EXECUTE loads the competitor rows, re-sorted
 * here, and the lap rows, then picks one of three outputs by PrintingFormFLG: one workbook per
 * round and heat from the calendar screen, one workbook per event, or sheets added to a shared
 * all-program workbook. Each path opens an ExcelExClass and hands that same open workbook to the
 * C061501, C061502 or C061503 writers. It then deletes numbered sheets, marks every sheet for
 * printing and finishes with EndJob. TaskTable, set through GetTaskTB, is read only by the
 * calendar path and decides which writers run.
 */
using System;
using System.Collections.Generic;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using System.Linq;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    class C0615 : C060701EXECUTE
    {
        protected string ValueRowFilter1;
        /// <summary>
        /// In the calendar path, rows with LAPNO 0 or less, or null, trigger the overall and
        /// lap-time sheets. Rows with a positive LAPNO supply the lap blocks.
        /// </summary>
        System.Data.DataTable TaskTable;

        internal string RowFilter1
        {
            set { ValueRowFilter1 = value; }
        }

        /// <summary>
        /// リザルトリスト（ロード・競歩）
        /// </summary>
        internal System.Data.DataTable GetTaskTB
        {
            set { TaskTable = value; }
        }

        /// <summary>
        /// 出力本体メイン
        /// </summary>
        internal void EXECUTE()
        {
            try
            {

                // 共通 SQL_ロード競歩競技者
                System.Data.DataView dtvRoadKyogisya = this.SQL_RoadKyogisya();

                // 共通 SQL_ラップタイム（ラップ）一覧表用
                System.Data.DataView dtvLapList = this.SQL_LapList();

                // Any other PrintingFormFLG value writes nothing, although both queries have
                // already run.
                switch (this.PrintingFormFLG)
                {
                    case BaseInfo.PrintingForm.Calendar:

                        this.OutputCalendar(dtvRoadKyogisya, dtvLapList);

                        break;
                    case BaseInfo.PrintingForm.Competition:

                        this.OutputKyogi(dtvRoadKyogisya, dtvLapList);

                        break;
                    case BaseInfo.PrintingForm.AllProgramResult:

                        this.OutputKyogiAllProgramResult(dtvRoadKyogisya, dtvLapList);

                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        ///  カレンダー画面からのExcel出力
        /// </summary>
        private void OutputCalendar(System.Data.DataView RoadKyogisyaView, System.Data.DataView LapView)
        {
            try
            {
                // 対象のラウンドと組のみデータ作成
                System.Data.DataTable dtParent = RoadKyogisyaView.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                // ToTable(true, ...) keeps one row per distinct ROUNDNO/KUMINO pair. For example,
                // round 1 with heats 1 and 2 gives two passes and two workbooks.
                System.Data.DataView dvParent = new System.Data.DataView(dtParent);
                {
                    System.Data.DataRow drParent;
                    System.Data.DataTable dtRoadKyogisya;
                    System.Data.DataView dvRoadKyogisya;
                    int KumiNo;
                    int RoundNo;
                    for (int i = 0; i < dvParent.Count; i++)
                    {
                        drParent = dvParent[i].Row;
                        RoundNo = MyParse.TO_Int(drParent["ROUNDNO"]);
                        KumiNo = MyParse.TO_Int(drParent["KUMINO"]);
                        // The filter is set on the caller's view and stays on the last pair after
                        // the loop.
                        RoadKyogisyaView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", RoundNo, KumiNo);
                        dtRoadKyogisya = RoadKyogisyaView.ToTable();
                        dvRoadKyogisya = new System.Data.DataView(dtRoadKyogisya);
                        // ToTable copies rows in the view's sorted order, but the new view has no
                        // sort, so the result-list order is copied from the source view.
                        dvRoadKyogisya.Sort = RoadKyogisyaView.Sort;
                        OutputCalendarKumi(dvRoadKyogisya, LapView, RoundNo, KumiNo);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 組別出力
        /// </summary>
        private void OutputCalendarKumi(System.Data.DataView RoadKyogisyaView, System.Data.DataView LapView, int RoundNo, int KumiNo)
        {
            // Each heat opens its own copy of the template, and only the failure path disposes the
            // workbook here.
            ExcelExClass CExcel = null;
            try
            {
                CExcel = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\Printing\061500リザルトリスト（ロード競歩）.xls"), GetOutPath(@"\Printing\061500リザルトリスト（ロード競歩）.xls"));
                CExcel.Open();
                System.Data.DataView dv = new System.Data.DataView(TaskTable);

                //全体記録シート出力
                dv.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND (LAPNO <= 0 Or LAPNO IS NULL)", RoundNo, KumiNo);
                // The overall and lap-time sheets are written only when TaskTable has such a row
                // for this round and heat. Only the overall writer receives RowFilter0.
                if (0 < dv.Count)
                {
                    C061501EXECUTE clsC061501 = new C061501EXECUTE();
                    clsC061501.prflg      = this.ValueOutputFlg;
                    clsC061501.TAIKAINO   = this.ValueTAIKAINO;
                    clsC061501.KYOGINO    = this.ValueKYOGINO;
                    clsC061501.SUBNO      = this.ValueSubNo;
                    clsC061501.OutputForm = this.PrintingFormFLG;

                    clsC061501.RowFilter0 = ValueRowFilter0;

                    clsC061501.OutputCalendar(RoadKyogisyaView, LapView, CExcel);

                    //ラップタイムシート出力
                    C061502EXECUTE clsC061502 = new C061502EXECUTE();
                    clsC061502.prflg = this.ValueOutputFlg;
                    clsC061502.TAIKAINO = this.ValueTAIKAINO;
                    clsC061502.KYOGINO = this.ValueKYOGINO;
                    clsC061502.SUBNO = this.ValueSubNo;
                    clsC061502.OutputForm = this.PrintingFormFLG;
                    clsC061502.OutputCalendar(RoadKyogisyaView, LapView, CExcel);
                }

                //ラップ別記録(ブロック)シート出力
                dv.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND (0 < LAPNO)", RoundNo, KumiNo);
                // Lap numbers are collected in view order, with duplicates kept. For example, rows
                // with LAPNO 5 and 10 give the list [5, 10].
                if (0 < dv.Count)
                {
                    List<int> LapList = new List<int>();
                    for (int i = 0; i < dv.Count; i++)
                    {
                        LapList.Add(MyParse.TO_Int(dv[i].Row["LAPNO"]));
                    }
                    C061503EXECUTE clsC061503 = new C061503EXECUTE();
                    clsC061503.prflg = this.ValueOutputFlg;
                    clsC061503.TAIKAINO = this.ValueTAIKAINO;
                    clsC061503.KYOGINO = this.ValueKYOGINO;
                    clsC061503.SUBNO = this.ValueSubNo;
                    clsC061503.OutputForm = this.PrintingFormFLG;

                    clsC061503.OutputCalendar(LapView, RoundNo, KumiNo, LapList, CExcel, RoadKyogisyaView);
                }

                // Deleting from the highest index down keeps indexes 2 and 1 pointing at the
                // sheets they named before the first deletion.
                CExcel.DeleteSheet(3);
                CExcel.DeleteSheet(2);
                CExcel.DeleteSheet(1);
                CExcel.AllSheetPrintOn();
                CExcel.EndJob(this.ValueCyohyoID);
            }
            catch (Exception ex)
            {
                if (CExcel != null)
                {
                    CExcel.Dispose();
                }
                CExcel = null;
                throw ex;
            }
        }

        /// <summary>
        /// 競技別出力
        /// </summary>
        private void OutputKyogiAllProgramResult(System.Data.DataView RoadKyogisyaView, System.Data.DataView LapView)
        {
            try
            {
                ExcelExClass CExcel = null;
                try
                {
                    //C0615LABELを出力する束のインデックスを決める
                    ValueAllResultListSeetIndex = BaseInfo.AllResultListSeetIndex.C061501;

                    //束ねてExcel出力し、シートの印刷指定をしない
                    string strSavePath = System.IO.Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);
                    // Template and output are the same file, so each event opens the bundled
                    // workbook left by earlier calls and saves into it.
                    CExcel = new ExcelExClass(ValueOutputFlg, strSavePath, strSavePath);
                    CExcel.Open();

                    // With an empty RowFilter0, no sheet is written, but the workbook is still
                    // opened and finished.
                    if (!string.IsNullOrEmpty(ValueRowFilter0))
                    {
                        C061501EXECUTE clsC061501 = new C061501EXECUTE();
                        clsC061501.prflg = this.ValueOutputFlg;
                        clsC061501.TAIKAINO = this.ValueTAIKAINO;
                        clsC061501.KYOGINO = this.ValueKYOGINO;
                        clsC061501.SUBNO = this.ValueSubNo;
                        clsC061501.OutputForm = this.PrintingFormFLG;

                        clsC061501.RowFilter0 = ValueRowFilter0;

                        clsC061501.OutputKyogiAllProgramResult(RoadKyogisyaView, LapView, CExcel);
                    }

                    //最終シートの場合の処理
                    if (ValueAllProgramResultOutputLast)
                    {
                        // Only the last event deletes indexes 35 down to 1, going high to low for
                        // the same reason as the other paths.
                        for (int i = 35; i > 0; i--)
                        {
                            CExcel.DeleteSheet(i);
                        }
                    }

                    CExcel.AllSheetPrintOn();
                    CExcel.EndJob(ValueCyohyoID);

                    CExcel = null;

                }
                catch (Exception TaskExceptionEx)
                {
                    if (CExcel != null)
                    {
                        CExcel.Dispose();
                    }
                    CExcel = null;
                    throw TaskExceptionEx;

                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 競技別出力
        /// </summary>
        private void OutputKyogi(System.Data.DataView RoadKyogisyaView, System.Data.DataView LapView)
        {
            try
            {
                ExcelExClass CExcel = null;
                try
                {
                    string strSavePath = string.Empty;

                    // Visible Excel output saves as the event name plus "_リザルトリスト.xls" in the
                    // chosen folder, using the name as SheetMeiCheck leaves it. HTML output uses
                    // its own path. With no folder set, or any other output flag, the path stays
                    // empty.
                    if (this.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible)
                    {
                        if (!string.IsNullOrEmpty(ValueExcelOutputSavePath))
                        {
                            int TAIKAINO;
                            int KYOGINO;
                            string SyumokuMei = this.SQL_Kyogimei(out TAIKAINO, out KYOGINO);
                            this.SheetMeiCheck(ref SyumokuMei);

                            const string ExcelFileName = @"_リザルトリスト.xls";
                            SyumokuMei = SyumokuMei + ExcelFileName;
                            strSavePath = System.IO.Path.Combine(ValueExcelOutputSavePath, SyumokuMei);
                        }
                    }
                    else if (ValueOutputFlg == BaseInfo.prFlgItem.Html)
                    {
                        strSavePath = ValueHtmlOutputPath;
                    }

                    CExcel = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\Printing\061500リザルトリスト（ロード競歩）.xls"), strSavePath);
                    CExcel.Open();

                    if (!string.IsNullOrEmpty(ValueRowFilter0))
                    {
                        C061501EXECUTE clsC061501 = new C061501EXECUTE();
                        clsC061501.prflg = this.ValueOutputFlg;
                        clsC061501.TAIKAINO = this.ValueTAIKAINO;
                        clsC061501.KYOGINO = this.ValueKYOGINO;
                        clsC061501.SUBNO = this.ValueSubNo;
                        clsC061501.OutputForm = this.PrintingFormFLG;

                        clsC061501.RowFilter0 = ValueRowFilter0;

                        clsC061501.OutputKyogi(RoadKyogisyaView, LapView, CExcel);
                    }
                    CExcel.DeleteSheet(3);
                    CExcel.DeleteSheet(2);
                    CExcel.DeleteSheet(1);
                    CExcel.AllSheetPrintOn();
                    CExcel.EndJob(this.ValueCyohyoID);

                    CExcel = null;

                }
                catch (Exception TaskExceptionEx)
                {
                    if (CExcel != null)
                    {
                        CExcel.Dispose();
                    }
                    CExcel = null;
                    throw TaskExceptionEx;

                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// ロード・競歩結果（順位順）のソート
        /// </summary>
        protected new System.Data.DataView SQL_RoadKyogisya()
        {
            try
            {
                // Because this method hides the base one with new instead of overriding it, only
                // calls made through a C0615 reference, such as EXECUTE's, get the re-sorted view.
                // Base-class code calling SQL_RoadKyogisya gets the base result.
                System.Data.DataView dtvRoadKyogisya = base.SQL_RoadKyogisya();
                ResultSort cSort = new ResultSort(ValueSortID);
                // The order depends on ValueSortID and the event kind in SyumokuKbn. The calendar
                // path copies this view's Sort onto each heat's view.
                dtvRoadKyogisya = cSort.PrintResultListSort(this.SyumokuKbn, dtvRoadKyogisya);

                return dtvRoadKyogisya;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
