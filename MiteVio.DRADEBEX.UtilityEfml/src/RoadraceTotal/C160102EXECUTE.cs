/*
 * Prints a result list for each category as an Excel workbook. Execute opens the workbook from a
 * template once per requested copy and gives each DataTable in ValueDataSet its own copy of sheet
 * 1. Output_Cyohyo_Header fills the title, date, start time and category from the table's first
 * row. Output_MainList writes one row per runner with rank, bib number, names, affiliation and
 * gross time. DecimalToStriing turns each time into text made of hours, minutes and seconds. The
 * template sheet is deleted only after every copy has been made and filled. mExcelRightEndCol must
 * be set before the helpers run, because they read it for the right-most column.
 */
using System;
using System.Data;
using System.Windows.Forms;


using System.Runtime.InteropServices;	//ソースを参考にするために、追加しました。
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.ClientUtilities.Extensions;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets.Extensions;
using MiteVio.DRADEBEX.CoreGadgets.Support;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.SystemSetting;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;

using MiteVio.DRADEBEX.SCHEME21;
using MiteVio.DRADEBEX.SCHEME21.Xlstemplate110;
using MiteVio.DRADEBEX.DataAccessors.DataSources;
using MiteVio.DRADEBEX.UtilityEfml;
using MiteVio.DRADEBEX.ClientUtilities.MissionGadgets;
using MiteVio.DRADEBEX.CoreGadgets.Models;

namespace MiteVio.DRADEBEX.UtilityEfml.RoadraceTotal
{
    /// <summary>
    /// Summary description for C160102EXECUTE.
    /// </summary>
    internal class C160102EXECUTE : BaseExecute
    {
        /// <summary>
        /// Right-most sheet column (22). Execute sets it before each sheet, and the header, the row
        /// lines, the vertical rules and the print area all read it.
        /// </summary>
        private int mExcelRightEndCol;

        /// <summary>
        /// If an error occurs, the current workbook is disposed and the exception is passed on to
        /// the caller.
        /// </summary>
        internal void Execute()
		{            
            ExcelExClass MyExcel = null;
            try
            {
                // Each pass builds and finishes a separate workbook, so a ValuePrintBusu of zero
                // or less produces no output.
                for (int Cnt = 0; Cnt < this.ValuePrintBusu; Cnt++)
                {
                
                    // Excelクラスのインスタンスを生成
                    MyExcel = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\RoadraceTotal\\160102リザルトリスト（通常マラソン種目別２）.xls"), GetOutPath("\\RoadraceTotal\\160102リザルトリスト（通常マラソン種目別２）.xls"));
                    MyExcel.Open();
                    int SheetIndex;
                    int ExcelRow, ExcelRow2;
                    DataRow dr;
                    decimal Rec;
                    foreach (DataTable dt in this.ValueDataSet.Tables)
                    {
                        // Sheet 1 stays as the untouched template. Each table gets a fresh copy,
                        // and that copy is selected so the writes that follow land on it.
                        SheetIndex = MyExcel.SheetCopy(1);
                        MyExcel.SheetsSelect(SheetIndex);
                        mExcelRightEndCol = 22;
                        ExcelRow = 0;
                        ExcelRow2 = 0;
                        // The header text and the choice to print the list both come from the
                        // first row only. An empty table has no row 0, so the indexer throws and
                        // the catch block disposes the workbook.
                        dr = dt.Rows[0];
                        // The header always returns 6, so the list starts on row 7. This matches
                        // the fixed start row of the vertical rules drawn in Output_MainList.
                        ExcelRow = Output_Cyohyo_Header(mExcelRightEndCol, dr, MyExcel);
                        Rec = MyParse.TO_Decimal(dr["GROSSTIME_KIROKU"]);
                        // If the first row's gross time is zero or negative, the sheet keeps only
                        // its header and no print area is set for it.
                        if (0 < Rec)
                        {
                            ExcelRow2 = Output_MainList(ExcelRow + 1, dt, MyExcel);
                            MyExcel.SetPrintArea(1, ExcelRow, ExcelRow + 1, 1, ExcelRow2, this.mExcelRightEndCol);
                        }
                        // シートの名前を設定
                        MyExcel.SetSheetMei("{0}", dr["CATEGORYMEI"].ToString());
                    }
                    // The template is removed only after the loop, because every SheetCopy above
                    // copies sheet 1.
                    MyExcel.DeleteSheet(1);

                    MyExcel.AllSheetPrintOn();
                    MyExcel.EndJob(BaseInfo.Cyohyo.C160102);

                    // Clearing the reference after EndJob means that a failure in a later copy
                    // will not dispose a workbook that has already been finished.
                    MyExcel = null;
                }
            }
            catch (Exception ex)
            {
                if (MyExcel != null)
                    MyExcel.Dispose();
                MyExcel = null;

                // エラー画面へリダイレクト
                throw ex;
            }
		}

        /// <summary>
        /// ヘッダーの印刷
        /// </summary>
        /// <param name="ExcelRightEndCol"></param>
        /// <param name="dr"></param>
        /// <param name="ExcelFile"></param>
        /// <returns></returns>
        private int Output_Cyohyo_Header(int ExcelRightEndCol, DataRow dr, ExcelExClass ExcelFile)
        {
            string wDruNen;
            ExcelWriteFormat pFormEx, pFormRgt;
            string wTime;
            string wCondition;
            try
            {
                // pFormEx aligns the category text to the left. pFormRgt aligns the date, the
                // start time and the condition to the right.
                pFormEx = new ExcelWriteFormat();
                pFormEx.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                pFormRgt = new ExcelWriteFormat();
                pFormRgt.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                wDruNen = string.Empty;
                // "Date: " is six characters long, so inserting at 10 and then at 13 turns a value
                // shaped like YYYYMMDD into YYYY/MM/DD. A value shorter than six characters makes
                // Insert throw.
                wDruNen = "Date: " + ValueHIDUKE;
                if (ValueHidukeFlg)
                {
                    wDruNen = wDruNen.Insert(10, "/");
                    wDruNen = wDruNen.Insert(13, "/");
                }

                wTime = "StartTime: " + dr["STARTTIME"].ToString();
                wCondition = dr["CONDITION"].ToString();

                ExcelFile.Write(1, 1, ValueTAIKAIMEI);

                // With the condition line, the date goes on row 3, the start time on row 4, the
                // condition on row 5, and the category in the merged rows 3–4. Without it, the
                // date, the start time and the category each move down one row.
                if (ValueConditionFlg)
                {
                    if (ValueHidukeFlg)
                    {
                        ExcelFile.MergeCellsTextFit(3, 19, 3, 22, "");
                        ExcelFile.Write2(3, 19, wDruNen, pFormRgt);
                    }
                    if (ValueStarttimeFlg)
                    {
                        ExcelFile.MergeCellsTextFit(4, 19, 4, 22, "");
                        ExcelFile.Write2(4, 19, wTime, pFormRgt);
                    }
                    if (ValueConditionFlg)
                    {
                        // pFormRgt is changed to 9-point italic only after the date and the start
                        // time have been written, so those two keep the default font.
                        pFormRgt.SetFontSize = 9;
                        pFormRgt.SetFontItalic = true;
                        ExcelFile.MergeCellsTextFit(5, 1, 5, 22, "");
                        ExcelFile.Write2(5, 1, wCondition, pFormRgt);
                    }
                    // The merged block covering columns 1–16 holds the category, shown with its
                    // number prefix when ValueKyogiNoFlg is set.
                    ExcelFile.MergeCellsTextFit(3, 1, 4, 16, "");
                    if (ValueKyogiNoFlg)
                    {
                        ExcelFile.Write2(3, 1, dr["CATEGORYNO"].ToString() + ":" + dr["CATEGORYMEI"].ToString(), pFormEx);
                    }
                    else
                    {
                        ExcelFile.Write2(3, 1, dr["CATEGORYMEI"].ToString(), pFormEx);
                    }
                }
                else
                {
                    if (ValueHidukeFlg)
                    {
                        ExcelFile.MergeCellsTextFit(4, 19, 4, 22, "");
                        ExcelFile.Write2(4, 19, wDruNen, pFormRgt);
                    }
                    if (ValueStarttimeFlg)
                    {
                        ExcelFile.MergeCellsTextFit(5, 19, 5, 22, "");
                        ExcelFile.Write2(5, 19, wTime, pFormRgt);
                    }
                    ExcelFile.MergeCellsTextFit(4, 1, 5, 16, "");
                    if (ValueKyogiNoFlg)
                    {
                        ExcelFile.Write2(4, 1, dr["CATEGORYNO"].ToString() + ":" + dr["CATEGORYMEI"].ToString(), pFormEx);
                    }
                    else
                    {
                        ExcelFile.Write2(4, 1, dr["CATEGORYMEI"].ToString(), pFormEx);
                    }
                }

                // The net-time heading goes in column mExcelRightEndCol, which is read from the
                // field and not from the ExcelRightEndCol parameter.
                if (ValueNetTimeFlg)
                {
                    ExcelFile.Write(6, this.mExcelRightEndCol, "ネットタイム");
                }
                // The header is always treated as ending on row 6, whichever layout branch ran.
                return 6;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 基本情報該当データ部の印刷
        /// </summary>
        /// <param name="ExcelRow"></param>
        /// <param name="dt"></param>
        /// <param name="ExcelFile"></param>
        /// <returns></returns>
        private int Output_MainList(int ExcelRow, DataTable dt, ExcelExClass ExcelFile)
        {
            int wCnt;
            string wJuni;
            int iJuni;
            Decimal wRec;
            string wTime, wSyukketu;
            int iSyukketu;
            string sNumber1, sNumber2, wNet;
            try
            {
                // Writes from row ExcelRow down, one sheet row per DataRow, and counts the rows in
                // wCnt so every tenth one can get a line.
                wCnt = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    wJuni = dr["GROSSTIME_JYUNI"].ToString();
                    // Convert.ToInt32 throws on a DBNull rank, and the exception goes up through
                    // the rethrow to Execute.
                    iJuni = Convert.ToInt32(dr["GROSSTIME_JYUNI"]);
                    // A rank equal to int.MaxValue marks an open entrant, shown as "OP" instead of
                    // a number.
                    if (iJuni == int.MaxValue)
                    {
                        wJuni = "OP"; //'オープン参加
                    }
                    wRec = MyParse.TO_Decimal(dr["GROSSTIME_KIROKU"]);
                    // DecimalToStriing returns an empty string for zero, -1, -0.001, or a
                    // conversion failure. That empty result is what marks the runner as DNF below.
                    wTime = DecimalToStriing(wRec);
                    wSyukketu = string.Empty;

                    // 完走できなかった場合は記録欄に"DNF"を表示
                    if (string.IsNullOrEmpty(wTime))
                    {
                        wJuni = string.Empty;
                        wSyukketu = "DNF";
                    }
                    // This check comes after the DNF check, so a runner who did not start shows
                    // DNS even when the time is also empty.
                    iSyukketu = Convert.ToInt32(dr["SYUKKETU"]);

                    // 出走しなかった場合は記録欄に"DNS"を表示
                    if (iSyukketu != 1)
                    {
                        wJuni = string.Empty;
                        wSyukketu = "DNS";
                    }

                    // 順位
                    ExcelFile.Write(ExcelRow, 1, wJuni);

                    // The two number parts are joined with no separator, so "A" and "12" print as
                    // "A12".
                    sNumber1 = dr["NUMBER1"].ToString();
                    sNumber2 = dr["NUMBER2"].ToString();

                    // ナンバー
                    ExcelFile.Write(ExcelRow, 4, sNumber1 + sNumber2);
                    // 氏名
                    ExcelFile.Write(ExcelRow, 7, dr["KYOGISYAMEI"].ToString());
                    // フリガナ
                    ExcelFile.Write(ExcelRow, 10, dr["KYOGISYAKANA"].ToString());
                    // 個人所属地名
                    ExcelFile.Write(ExcelRow, 13, dr["KOJINSYOZOKUTIMEI"].ToString());
                    // 所属名
                    ExcelFile.Write(ExcelRow, 16, dr["SYOZOKUMEI"].ToString());

                    // グロスタイム
                    ExcelFile.Write(ExcelRow, 19, wTime);
                    // With net time on, column 22 holds the net time, and DNF/DNS is never
                    // printed. An empty net time leaves the cell blank.
                    if (ValueNetTimeFlg)
                    {
                        // ネットタイム
                        wNet = DecimalToStriing(MyParse.TO_Decimal(dr["NETTIME_KIROKU"]));
                        if (!string.IsNullOrEmpty(wNet))
                        {
                            ExcelFile.Write(ExcelRow, 22, wNet);
                        }
                    }
                    else
                    {
                        ExcelFile.Write(ExcelRow, 22, wSyukketu);
                    }

                    wCnt++;
                    if (0 < wCnt)
                    {
                        // A line is drawn on every tenth list row, for example rows 16 and 26 when
                        // the list starts on row 7.
                        if (wCnt % 10 == 0)
                        {
                            ExcelFile.Line(ExcelRow, 1, ExcelRow, mExcelRightEndCol);
                        }
                    }
                    ExcelRow++;
                }
                // The loop leaves ExcelRow one past the last written row, so it steps back before
                // drawing the closing line.
                ExcelRow--;
                ExcelFile.Line(ExcelRow, 1, ExcelRow, mExcelRightEndCol);

                // The vertical rules start at the fixed row 7, which relies on the header having
                // returned 6.
                ExcelFile.Line3_Tate_Left(7, 1, ExcelRow, 1);
                ExcelFile.Line3_Tate_Right(7, 2, ExcelRow, 2);
                ExcelFile.Line3_Tate_Right(7, 5, ExcelRow, 5);
                ExcelFile.Line3_Tate_Right(7, 8, ExcelRow, 8);
                ExcelFile.Line3_Tate_Right(7, 11, ExcelRow, 11);
                ExcelFile.Line3_Tate_Right(7, 14, ExcelRow, 14);
                ExcelFile.Line3_Tate_Right(7, 17, ExcelRow, 17);
                ExcelFile.Line3_Tate_Right(7, 20, ExcelRow, 20);
                ExcelFile.Line3_Tate_Right(7, this.mExcelRightEndCol, ExcelRow, this.mExcelRightEndCol);
                // Returns the last written row, which Execute passes to SetPrintArea.
                return ExcelRow;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 記録の時間表示用に成形
        /// </summary>
        /// <param name="before"></param>
        /// <returns></returns>
        private string DecimalToStriing(Decimal before)
        {
            try
            {
                string wKiroku = string.Empty;
                // -0.001 and -1 are treated as zero, which leads to an empty result.
                if (before == -.001m || before == -1)
                {
                    before = 0;
                }
                string sTime = string.Empty;
                string[] sTime2 = null;
                string[] sTime3 = null;
                //記録に必要以上の文字数が付いているかもしれないので、3桁で文字変数に変換する
                sTime = RecordConverter.ConvertToString(5, 3, before);
                // Part [0] holds the colon-separated hours, minutes and seconds. Part [1] holds
                // the fraction. If there is no '.', reading part [1] throws, and the catch returns
                // an empty string.
                sTime2 = sTime.Split('.');
                sTime3 = sTime2[0].Split(':');
                int iHour = 0;  //時間
                int iMin = 0;   //分
                int iSec = 0;   //秒
                // One part means seconds only, two mean minutes and seconds, and three or more
                // mean hours, minutes and seconds.
                if (sTime3.Length == 1)
                {
                    iSec = Convert.ToInt32(sTime3[0]);  //秒
                }
                else if (sTime3.Length == 2)
                {
                    iMin = Convert.ToInt32(sTime3[0]);  //分
                    iSec = Convert.ToInt32(sTime3[1]);  //秒
                }
                else
                {
                    iHour = Convert.ToInt32(sTime3[0]); //時間
                    iMin = Convert.ToInt32(sTime3[1]);  //分
                    iSec = Convert.ToInt32(sTime3[2]);  //秒
                }
                // Any fraction other than "000" rounds up to the next whole second, carrying into
                // the minutes and hours. For example, 1:02:59.500 becomes 1 hour, 3 minutes and 0
                // seconds.
                if (sTime2[1].CompareTo("000") != 0)
                {
                    if (iSec < 59)
                    {
                        iSec = iSec + 1;
                    }
                    else
                    {
                        iSec = 0;
                        if (iMin < 59)
                            iMin = iMin + 1;
                        else
                        {
                            iMin = 0;
                            iHour = iHour + 1;
                        }
                    }
                }
                // A zero unit is left out only while nothing has been written yet. After that,
                // single digits get a leading space. For example, 1:03:00 gives "1時間 3分 0秒",
                // 0:45:07 gives "45分 7秒", and 0:00:00 gives "".
                if (0 < iHour)
                {
                    wKiroku = iHour.ToString() + "時間";
                }
                if (!string.IsNullOrEmpty(wKiroku))
                {
                    if (iMin == 0)
                    {
                        wKiroku = wKiroku + " 0分";
                    }
                    else if (iMin < 10)
                    {
                        wKiroku = wKiroku + " " + iMin.ToString() + "分";
                    }
                    else
                    {
                        wKiroku = wKiroku + iMin.ToString() + "分";
                    }
                }
                else
                {
                    if (0 < iMin)
                    {
                        wKiroku = wKiroku + iMin.ToString() + "分";
                    }
                }
                if (!string.IsNullOrEmpty(wKiroku))
                {
                    if (iSec == 0)
                    {
                        wKiroku = wKiroku + " 0秒";
                    }
                    else if (iSec < 10)
                    {
                        wKiroku = wKiroku + " " + iSec.ToString() + "秒";
                    }
                    else
                    {
                        wKiroku = wKiroku + iSec.ToString() + "秒";
                    }
                }
                else
                {
                    if (0 < iSec)
                    {
                        wKiroku = wKiroku + iSec.ToString() + "秒";
                    }
                }
                return wKiroku;
            }
            catch
            {
                // Any exception here gives an empty string, which Output_MainList shows as DNF.
                return string.Empty;
            }
        }
}//end of class
}
