/*
 * Builds a rank-change sheet named "順位変動表" in an Excel workbook from stage results per team.
 * OutputCalendar copies a template sheet and calls MyConstructors to fetch the stage rows through
 * SQL_ResultKukan. OutputTitle then writes the header row and fills ColHash, which maps each LAPNO
 * to its column. OutputMain reads ColHash to place each team's values, so OutputTitle must run
 * first. The row that OutputMain returns sets the bottom of the print area.
 */
using System;
using System.Data;
using System.Collections;

using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

using MiteVio.DRADEBEX.ClientUtilities;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using Excel = Microsoft.Office.Interop.Excel;


namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    class C061602EXECUTE : C0616
    {
        /// <summary>
        /// Index of the template sheet that each output copies.
        /// </summary>
        private const int TemplateSheetIndex = 2;
        /// <summary>
        /// Maps LAPNO to its Excel column; OutputTitle fills it with Add, which throws on a
        /// repeated key, so LAPNO values in LapView must be distinct, and nothing here clears it
        /// between calls.
        /// </summary>
        private System.Collections.Hashtable ColHash = new Hashtable();

        /// <summary>
        /// Lap columns start at column 3, so RightEndCol is the last lap column; for example, 5
        /// laps give columns 3 to 7 and RightEndCol 7.
        /// </summary>
        private void MyConstructors(DataView LapView, out DataView EkidenLapView, out Int32 RightEndCol)
        {
            mRecordingUnits = new RecordingUnits();
            EkidenLapView = this.SQL_ResultKukan();
            RightEndCol = LapView.Count + 2;
        }

        private void MyDestructors()
        {
            // Drops the RecordingUnits created in MyConstructors; an exception skips this step.
            mRecordingUnits = null;
        }

        internal void OutputCalendar(DataView EkidenTeamView,
                                     DataView LapView, 
                                     ExcelExClass ExcelFile)
        {
            try
            {
                Int32 RightEndCol;
                DataView EkidenLapView;
                MyConstructors(LapView, out EkidenLapView, out RightEndCol);
                // SheetCopy returns the index of the new copy, which is selected so the name and
                // later writes land on it.
                int CurrentSheet = ExcelFile.SheetCopy(TemplateSheetIndex);
                ExcelFile.SheetsSelect(CurrentSheet);
                ExcelFile.SetSheetMei("順位変動表");
                /* ------------------ タイトル --------------------------- */
                OutputTitle(LapView
                                             , ExcelFile
                                             );

                // Team rows start at row 3, below the header labels that OutputTitle writes on row
                // 2.
                Int32 ExcelRow = 3;
                ExcelRow = OutputMain(EkidenTeamView
                                    , EkidenLapView
                                    , LapView
                                    , ExcelFile
                                    , ExcelRow
                                    );

                ExcelFile.SetPrintArea(1, 2, 3, 1, ExcelRow, RightEndCol);
                MyDestructors();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void OutputTitle(DataView LapView , ExcelExClass ExcelFile)
        {
            try
            {

                // Labels go on row 2 (ExcelRow + 1), and the lap columns start at column 3.
                Int32 ExcelRow = 1;
                Int32 ExcelCol = 3;
                
                /* NO */
                ExcelFile.Write(ExcelRow + 1, 1, "No", 11, false, Excel.XlHAlign.xlHAlignRight);
                /* チーム名 */
                ExcelFile.Write(ExcelRow + 1, 2, "チーム名", 11, false, Excel.XlHAlign.xlHAlignLeft);
                /* N区 */
                System.Data.DataRow EkidenLapRow;
                Int32 LapNo;
                for (Int32 j = 0; j < LapView.Count; j++)
                {
                    EkidenLapRow = LapView[j].Row;
                    LapNo = MyParse.TO_Int(EkidenLapRow["LAPNO"]);
                    // The j-th lap goes in column 3 + j, so j = 0 gives column 3.
                    ExcelCol = 3 + j;
                    ColHash.Add(LapNo, ExcelCol);

                    // The heading uses the ID column, not LAPNO; ID 3 gives "第3区".
                    String KukanMei = "第" + MyParse.TO_Char(EkidenLapRow["ID"]) + "区";
                    ExcelFile.Write(ExcelRow + 1, ExcelCol, KukanMei, 11, false, Excel.XlHAlign.xlHAlignRight);
                    // Each pass recolors rows 1 to 2 from column 1 to the current lap column, so
                    // the pink block grows to the last lap column.
                    ExcelFile.CellColorChange(1, 1, 2, ExcelCol, ExcelBaseClass.CellColor.Pink);
                }
                //格子
                ExcelFile.Line(ExcelRow, 1, ExcelRow + 1, 2, Common.Xls.ExcelBaseClass.MyLinePosition.FreamAndVertical);
                // After the loop ExcelCol holds the last lap column, or stays 3 when LapView is
                // empty.
                ExcelFile.Line(ExcelRow, 3, ExcelRow + 1, ExcelCol, Common.Xls.ExcelBaseClass.MyLinePosition.All);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private Int32 OutputMain(DataView EkidenTeamView, DataView EkidenKukanView, DataView LapView, ExcelExClass ExcelFile, Int32 ExcelRow)
        {
            try
            {

                // Treated as empty when there are no team rows, or when there is one row whose
                // LANE parses to Int32.MinValue.
                bool EMP = false;
                if (EkidenTeamView.Count <= 0)
                {
                    EMP = true;
                }
                else if (EkidenTeamView.Count <= 1)
                {                    
                    DataRow EkidenRow = EkidenTeamView[0].Row;
                    Int32 Lane = MyParse.TO_Int(EkidenRow["LANE"]);
                    if (Lane == Int32.MinValue)
                        EMP = true;

                }

                // Same right edge as RightEndCol: the last lap column.
                Int32 CurrentCol = LapView.Count + 2;

                //Line
                Int32 CurrentRow;
                if (EMP == false)
                {
                    // Starting at row 3 with 10 teams gives row 14 as the bottom of the grid.
                    CurrentRow = ExcelRow + EkidenTeamView.Count + 1;
                }
                else
                { 
                    // With no data, a blank grid LaneMax rows deep is still drawn.
                    CurrentRow = ExcelRow + LaneMax;
                }
                
                ExcelFile.Line(3, 1, CurrentRow, CurrentCol, ExcelBaseClass.MyLinePosition.All);
                // Only the lap columns (from 3) are shaded; No and team name stay unshaded.
                ExcelFile.CellColorChange(3, 3, CurrentRow, CurrentCol, ExcelBaseClass.CellColor.LightBlue);
               //行の塗りつぶし

                if (EMP)
                {
                    // No team rows are written; the row after the blank grid bounds the print
                    // area.
                    return CurrentRow + 1;
                }
                else
                {
                    Int32 ExcelCol = 1;

                    // Sets SyumokuKbn and KirokuKbn, which PrintKIROKUNullCheck uses next.
                    SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);
                    DataRow EkidenRow;
                    Int32 Roundno, Kumino, Lane, Lapno;
                    ResultSort RS = new ResultSort(ValueSortID);
                    // Passed by ref, so the loop below walks whatever view this call leaves in
                    // EkidenTeamView.
                    RS.PrintKIROKUNullCheck(ref EkidenTeamView, 0, SyumokuKbn);

                    for (Int32 i = 0; i < EkidenTeamView.Count; i++)
                    {
                        EkidenRow = EkidenTeamView[i].Row;

                        ExcelCol = 1;
                        ExcelFile.Write(ExcelRow, ExcelCol++, MyParse.TO_Char(EkidenRow["KYOGISYANO"]));
                        ExcelFile.Write(ExcelRow, ExcelCol++, MyParse.TO_Char(EkidenRow["KYOGISYAMEI"]));
                        
                        Roundno = MyParse.TO_Int(EkidenRow["ROUNDNO"]);
                        Kumino = MyParse.TO_Int(EkidenRow["KUMINO"]);
                        Lane = MyParse.TO_Int(EkidenRow["LANE"]);
                        // The filter is replaced for every team, so only that team's ROUNDNO,
                        // KUMINO and LANE stage rows are visible.
                        EkidenKukanView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1} AND LANE = {2}", Roundno, Kumino, Lane);
                        
                        for (Int32 j = 0; j < EkidenKukanView.Count; j++)
                        {

                            DataRow EkidenKukan = EkidenKukanView[j].Row;
                            Lapno = MyParse.TO_Int(EkidenKukan["LAPNO"]);
                            string KukanKiroku = MyParse.TO_Char(EkidenKukan["TUKAKIROKUJUNI"]);

                            // Stage rows whose LAPNO had no header column are skipped.
                            if (ColHash.Contains(Lapno))
                            {
                                ExcelCol = (Int32)ColHash[Lapno];
                                ExcelFile.Write(ExcelRow, ExcelCol, KukanKiroku);
                            }
                        }
                        ExcelRow++;
                    }

                    //下にすこし感覚を空ける。
                    ExcelRow += 2;
                    // Leaves two blank rows below the teams; 10 teams from row 3 end the loop at
                    // 13 and return 15.
                    return ExcelRow;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the a72f query for the current tournament, event and sub number, wraps its first
        /// table, and applies ValueRowFilter0 before returning it.
        /// </summary>
        protected DataView SQL_ResultKukan()
        {
            try
            {
                //構造体を使う
                SQL_SELa72fParameters Tmp = new SQL_SELa72fParameters();
                //引数を構造えに代入する
                Tmp.TAIKAINO = this.ValueTAIKAINO;
                Tmp.KYOGINO = this.ValueKYOGINO;
                Tmp.SUBNO = this.ValueSubNo; 
                SQL_SELa72f Res = PrintForPrinting.ExecuteSQL_SELa72f(Tmp);
                //順位フィルターをかける
                DataView JunniView = new DataView(Res.ResultSet.Tables[0]);
                JunniView.RowFilter = this.ValueRowFilter0;
                return JunniView;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs the a730 query with only tournament and event numbers and returns its first table
        /// unfiltered.
        /// </summary>
        protected DataView SQL_RekidaiKukan()
        {
            try
            {
                //構造体を使う
                SQL_SELa730Parameters Tmp = new SQL_SELa730Parameters();
                //引数を構造えに代入する
                Tmp.TAIKAINO = this.ValueTAIKAINO;
                Tmp.KYOGINO = this.ValueKYOGINO;
                SQL_SELa730 Res = PrintForPrinting.ExecuteSQL_SELa730(Tmp);
                DataView Rekidai = new DataView(Res.ResultSet.Tables[0]);
 
                return Rekidai;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
