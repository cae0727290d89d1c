/*
 * Writes a ranking-change sheet for a road event, with one row per competitor and one column per
 * lap holding that competitor's rank at that lap. OutputCalendar loads the road lap rows, copies
 * template sheet 2 into a new sheet named 順位変動表 and passes everything to Output_Main. Output_Main
 * draws the frame and writes the lap labels from LapView, recording which column each lap number
 * received. Then, for each competitor, it filters the road lap rows to that competitor's round,
 * group and lane and places each rank in the column mapped to its lap.
 */
using System;
using System.Data;
using System.Collections;

using KyogiInfDataAccess = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using PrintingForPrinting = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting;
using ExcelBase = MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass;
using ResultSort = MiteVio.DRADEBEX.UtilityEfml.Common.ResultSort;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    ///順位変動表を出力する機能です。
    /// </summary>
    internal class C061502EXECUTE : C061501EXECUTE
    {
        /// <summary>
        /// テンプレート部分のシートINDEX
        /// </summary>
        private const int TemplateSheetIndex = 2;

        /// <summary>
        /// LapView is not used here; only the road lap rows are loaded.
        /// </summary>
        private void MyConstructors(DataView LapView, out DataView RoadLapView)
        {
            RoadLapView = SQL_RoadLap();
        }

        private void MyDestructors() { }

        internal void OutputCalendar(DataView RoadKyogisyaView, DataView LapView, Common.Xls.ExcelExClass ExcelFile)
        {
            try
            {
                DataView RoadLapView; MyConstructors(LapView, out RoadLapView);
                ///シートコピー
                int mlngSheetNo = ExcelFile.SheetCopy(TemplateSheetIndex);
                ///シートを切る
                ExcelFile.SheetsSelect(mlngSheetNo);
                ///シートの名称を変更
                ExcelFile.SetSheetMei("順位変動表");
                ///印刷位置初期値
                int ExcelRow = 1;
                // The returned next row is not used further.
                ExcelRow = Output_Main(RoadKyogisyaView, RoadLapView, LapView, ExcelFile, ExcelRow);
                MyDestructors();
            }
            catch (Exception ex1)
            {
                throw ex1;
            }
        }


        /// <summary>
        /// 途中結果
        /// </summary>
        /// <param name="LapView"></param>
        /// <param name="RoadKyogisyaView"></param>
        /// <param name="RoadLapView"></param>
        /// <param name="ExcelFile"></param>
        private int Output_Main(DataView RoadKyogisyaView, DataView RoadLapView, DataView LapView, Common.Xls.ExcelExClass ExcelFile, int ExcelRow)
        {
            try
            {
                // LapView fixes the lap columns, so its order decides their left-to-right order.
                int intLapCnt = LapView.Count;
                DataRow dr;
                int mlngLane;
                Boolean blnStatus = false;
                // Status is set when there is nothing to list: no competitors at all, or a single
                // row whose lane parses to int.MinValue. In that case only the frame and lap
                // labels are written.
                if (RoadKyogisyaView.Count <= 0)
                {
                    blnStatus = true;
                }
                else if (RoadKyogisyaView.Count <= 1)
                {
                    dr = RoadKyogisyaView[0].Row;
                    mlngLane = MyParse.TO_Int(dr["LANE"]);
                    if (mlngLane == int.MinValue)
                    {
                        blnStatus = true;
                    }
                }


                int x;
                if (blnStatus == false)
                {
                    // x is the last bordered row. Example: starting at row 1 with 8 competitors
                    // gives 11. In the empty case, LaneMax × 2 rows are reserved instead.
                    x = ExcelRow + RoadKyogisyaView.Count + 2; //次の印刷列位置
                }
                else
                {
                    x = ExcelRow + LaneMax * 2 + 2;//次の印刷列位置
                }

                // The columns cover No, name and one per lap. Rows 1 to 2 get a pink frame, and
                // rows 3 to x get full borders, shaded from column 3 onward.
                int maxRclen = LapView.Count + 2;
                ExcelFile.Line(1, 1, 2, maxRclen, ExcelBase.MyLinePosition.FreamAndVertical);
                ExcelFile.CellColorChange(1, 1, 2, maxRclen, ExcelBase.CellColor.Pink);
                ExcelFile.Line(3, 1, x, maxRclen, ExcelBase.MyLinePosition.All);
                ExcelFile.CellColorChange(3, 3, x, maxRclen, ExcelBase.CellColor.LightBlue);

                //タイトルをだす
                int cnt = 1;
                ExcelFile.Write(ExcelRow + 1, cnt++, "No");
                ExcelFile.Write(ExcelRow + 1, cnt++, "氏名");

                //Hashtable
                Hashtable proHt = new Hashtable();

                // The No and name labels above were written to this same row, so the lap labels
                // share row 2 when starting from row 1.
                ExcelRow++;

                DataRow dr1;
                int mlngLAPNO;
                for (int i = 0; i < LapView.Count; i++)
                {
                    dr1 = LapView[i].Row;
                    mlngLAPNO = MyParse.TO_Int(dr1["LAPNO"]);
                    string str = MyParse.TO_Char(dr1["BIKOU"]);
                    // Maps each lap number to its column, starting at 3. A lap number that appears
                    // twice in LapView makes Hashtable.Add throw ArgumentException.
                    proHt.Add(mlngLAPNO, cnt);
                    ExcelFile.Write(ExcelRow, cnt++, str);
                }

                ExcelRow++;

                maxRclen = cnt;


                // In the empty case, returns the row after the frame without writing any
                // competitor rows.
                if (blnStatus == true) { return x + 1; }

                //選手情報
                cnt = 1;
                //競技名称情報
                SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);

                DataRow dr2;
                int mlngRound, mlngKumi;

                //ResultSort instance
                ResultSort resultSort = new ResultSort(ValueSortID);
                // Called with a ref, so the competitor view used below may be a different view
                // from the one passed in.
                resultSort.PrintKIROKUNullCheck(ref RoadKyogisyaView, 0, this.SyumokuKbn);
                string strWrite;
                for (int i = 0; i < RoadKyogisyaView.Count; i++)
                {
                    dr = RoadKyogisyaView[i].Row;
                    cnt = 1;
                    ExcelFile.Write(ExcelRow, cnt++, Write_KyogisyaNumber(MyParse.TO_Char(dr["NUMBER1"]), MyParse.TO_Int(dr["NUMBER2"])));
                    ExcelFile.Write(ExcelRow, cnt++, MyParse.TO_Char(dr["KYOGISYAMEI"]));

                    mlngRound = MyParse.TO_Int(dr["ROUNDNO"]);
                    mlngKumi = MyParse.TO_Int(dr["KUMINO"]);
                    // Round, group and lane select this competitor's lap rows. Example: round 1,
                    // group 2, lane 5 gives the filter "ROUNDNO = 1 AND KUMINO = 2 AND LANE = 5".
                    mlngLane = MyParse.TO_Int(dr["LANE"]);

                    //ラップのみ
                    RoadLapView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND LANE = {2}", mlngRound, mlngKumi, mlngLane);

                    for (int j = 0; j < RoadLapView.Count; j++)
                    {
                        dr2 = RoadLapView[j].Row;
                        mlngLAPNO = MyParse.TO_Int(dr2["LAPNO"]);
                        // Laps that do not appear in LapView have no column and are skipped.
                        if (proHt.Contains(mlngLAPNO))
                        {
                            cnt = (int)proHt[mlngLAPNO];
                            strWrite = MyParse.TO_Char(dr2["JYUNI"]);
                            ExcelFile.Write(ExcelRow, cnt, strWrite);
                        }
                    }
                    ExcelRow++;
                }
                return ExcelRow;
            }
            catch (Exception ex1)
            {
                throw ex1;
            }
        }

        protected DataView SQL_RoadLap()
        {
            try
            {
                KyogiInfDataAccess.SQL_SELa724Parameters queryParameters;
                KyogiInfDataAccess.SQL_SELa724 queryEvaluator;

                //パラメータ設定 
                queryParameters = new KyogiInfDataAccess.SQL_SELa724Parameters();
                queryParameters.TAIKAINO = ValueTAIKAINO;
                queryParameters.KYOGINO = ValueKYOGINO;
                queryParameters.SUBNO = ValueSubNo;

                queryEvaluator = PrintingForPrinting.ExecuteSQL_SELa724(queryParameters);

                DataView mdtvKyogisyaInf = new DataView(queryEvaluator.ResultSet.Tables[0]);
                // ToTable copies the rows into a new DataTable, so the RowFilter changes made in
                // Output_Main act on this copy and not on the query result.
                DataTable dt = mdtvKyogisyaInf.ToTable();
                DataView newView = new DataView(dt);

                return newView;
            }
            catch (Exception ex1)
            {
                throw ex1;
            }
        }

    }
}
