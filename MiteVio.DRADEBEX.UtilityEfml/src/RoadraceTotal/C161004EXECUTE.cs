/*
 * Prints a single-sheet list of the top finishers in each category. Execute builds one workbook
 * per requested copy. It writes a title block that ends on row 4, then stacks one block per
 * DataTable, putting a page break at the start of each block and leaving one blank row between
 * blocks. Output_MainList writes the category label, the column titles from Set_ColumnTitle, and
 * one ruled row per DataRow. It pads with empty ruled rows up to ValueOutputNinzu and frames the
 * block. DecimalToStriing formats the gross time as h:mm:ss.
 */
using System;
using System.Windows.Forms;
using System.Data;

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
    /// Summary description for C161004EXECUTE.
    /// </summary>
    internal class C161004EXECUTE : BaseExecute
    {
        /// <summary>
        /// Right-most column (22). Execute sets it before Output_MainList, which reads it for row
        /// lines and the frame.
        /// </summary>
        private int mExcelRightEndCol;

        /// <summary>
        /// On failure, the open workbook is disposed and the exception is thrown again to the
        /// caller.
        /// </summary>
        internal void Execute()
        {
            ExcelExClass MyExcel = null;
            try
            {
                for (int Cnt = 0; Cnt < this.ValuePrintBusu; Cnt++)
                {
                    // Excelクラスのインスタンスを生成
                    MyExcel = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\RoadraceTotal\\161004種目別上位入賞者一覧.xls"), GetOutPath("\\RoadraceTotal\\161004種目別上位入賞者一覧.xls"));
                    MyExcel.Open();
                    mExcelRightEndCol = 22;
                    int ExcelRow = 0;
                    int ExcelRow2 = 0;
                    // The header returns 4, so the first category block starts on row 4.
                    ExcelRow = Output_Cyohyo_Header(mExcelRightEndCol, MyExcel);
                    ExcelRow2 = ExcelRow;

                    foreach (DataTable dt in this.ValueDataSet.Tables)
                    {
                        // Each block starts at a page break placed on its own first row.
                        MyExcel.AddPageBreakPoint(ExcelRow2);
                        ExcelRow2 = Output_MainList(ExcelRow2, dt, MyExcel);
                        // Output_MainList returns the row after the block, and this step skips one
                        // more row, leaving a blank row between blocks. For example, a block that
                        // starts on row 4 with ValueOutputNinzu 5 ends on row 10, returns 11, and
                        // the next block starts on row 12.
                        ExcelRow2++;
                    }
                    // Steps back from the start row the next block would have used, onto the blank
                    // row after the last block, which gets the final page break.
                    ExcelRow2--;
                    MyExcel.AddPageBreakPoint(ExcelRow2);
                    // Uses header rows 3 and 4 (ExcelRow - 1 and ExcelRow) together with the last
                    // row and column 22.
                    MyExcel.SetPrintArea(1, ExcelRow - 1, ExcelRow, 1, ExcelRow2, mExcelRightEndCol);
                    MyExcel.SetPrintLine(ExcelRow2);
                    MyExcel.EndJob(BaseInfo.Cyohyo.C161004);

                    // Clearing the reference after EndJob means that a later failure will not
                    // dispose a workbook that has already been finished.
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
        /// ヘッダー部分の印刷
        /// </summary>
        /// <param name="ExcelRightEndCol"></param>
        /// <param name="ExcelFile"></param>
        /// <returns></returns>
        private int Output_Cyohyo_Header(int ExcelRightEndCol, ExcelExClass ExcelFile)
        {
            try
            {
                ExcelFile.Write(1, 1, ValueTAIKAIMEI);

                // Shows the configured number of finishers per category, taken from
                // ValueOutputNinzu.
                string wString = "全部門上位1～" + ValueOutputNinzu.ToString() + "位リスト";

                ExcelFile.Write(2, 1, wString);

                // Row 4 is where the first category block begins.
                return 4;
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
            try
            {
                ExcelWriteFormat pFormKyogikomoku = new ExcelWriteFormat();
                pFormKyogikomoku.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                pFormKyogikomoku.SetFontSize = 11;
                pFormKyogikomoku.SetFontItalic = true;

                // wCnt is the offset of the current data row from the first data row. It also
                // counts the ruled rows for the padding below.
                int wCnt = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    // Only for the first DataRow, the category label and the column titles are
                    // written and ExcelRow is moved down two rows. This makes ExcelRow - 1 the
                    // title row and ExcelRow the first data row.
                    if (wCnt == 0)
                    {
                        if (ValueKyogiNoFlg)
                        {
                            ExcelFile.Write2(ExcelRow, 1, dr["CATEGORYNO"].ToString() + ":" + dr["CATEGORYMEI"].ToString(), pFormKyogikomoku);
                        }
                        else
                        {
                            ExcelFile.Write2(ExcelRow, 1, dr["CATEGORYMEI"].ToString(), pFormKyogikomoku);
                        }
                        ExcelRow++;
                        //カラムタイトル
                        Set_ColumnTitle(ExcelRow, ExcelFile);
                        ExcelFile.Line4(ExcelRow, 1, ExcelRow, mExcelRightEndCol);
                        ExcelRow++;
                    }
                    // A row with a gross time of zero or less gets no data, but it still gets a
                    // ruled line and counts toward wCnt, so it shows as a blank row.
                    if (new decimal(0) < MyParse.TO_Decimal(dr["GROSSTIME_KIROKU"]))
                    {
                        string wJuni = dr["GROSSTIME_JYUNI"].ToString();
                        string wTime = DecimalToStriing(MyParse.TO_Decimal(dr["GROSSTIME_KIROKU"]));
                        int iKyogikmk = Convert.ToInt32(dr["CATEGORYNO"]);
                        string sKyogikmk = string.Empty;
                        // A category number of zero or less leaves the category cell empty.
                        if (0 < iKyogikmk)
                        {
                            sKyogikmk = iKyogikmk.ToString();
                        }
                        // 種目
                        ExcelFile.Write(ExcelRow + wCnt, 1, sKyogikmk);
                        // 順位
                        ExcelFile.Write(ExcelRow + wCnt, 4, wJuni);

                        string sNumber1 = dr["NUMBER1"].ToString();
                        string sNumber2 = dr["NUMBER2"].ToString();
                        // ナンバー
                        ExcelFile.Write(ExcelRow + wCnt, 7, sNumber1 + sNumber2);
                        // 氏名
                        ExcelFile.Write(ExcelRow + wCnt, 10, dr["KYOGISYAMEI"].ToString());
                        // フリガナ
                        ExcelFile.Write(ExcelRow + wCnt, 13, dr["KYOGISYAKANA"].ToString());
                        // 所属名
                        ExcelFile.Write(ExcelRow + wCnt, 16, dr["SYOZOKUMEI"].ToString());
                        // 個人所属地
                        ExcelFile.Write(ExcelRow + wCnt, 19, dr["KOJINSYOZOKUTIMEI"].ToString());

                        //時間
                        ExcelFile.Write(ExcelRow + wCnt, 22, wTime);
                    }
                    // Every DataRow gets a ruled line, whether or not its data was written.
                    ExcelFile.Line3(ExcelRow + wCnt, 1, ExcelRow + wCnt, mExcelRightEndCol);
                    wCnt++;
                }
                // Pads the block with empty ruled rows so it always has at least ValueOutputNinzu
                // rows. For example, 3 runners with ValueOutputNinzu 5 add 2 blank rows.
                if (wCnt < ValueOutputNinzu)
                {
                    for (; wCnt < ValueOutputNinzu; wCnt++)
                    {
                        ExcelFile.Line3(ExcelRow + wCnt, 1, ExcelRow + wCnt, mExcelRightEndCol);
                    }
                }
                // wCnt moves from a count to the offset of the last row, so ExcelRow + wCnt is the
                // last ruled row.
                wCnt--;
                // A medium frame runs from the column title row to the last row. For an empty
                // table, no label or title row is written, so the frame starts on the row just
                // above the block.
                ExcelFile.Line(ExcelRow - 1, 1, ExcelRow + wCnt, mExcelRightEndCol, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B3_Medium, ExcelBaseClass.MyLineStyle.Normal);
                ExcelFile.Line3_Tate_Right(ExcelRow - 1, 2, ExcelRow + wCnt, 2);
                ExcelFile.Line3_Tate_Right(ExcelRow - 1, 5, ExcelRow + wCnt, 5);
                ExcelFile.Line3_Tate_Right(ExcelRow - 1, 8, ExcelRow + wCnt, 8);
                ExcelFile.Line3_Tate_Right(ExcelRow - 1, 11, ExcelRow + wCnt, 11);
                ExcelFile.Line3_Tate_Right(ExcelRow - 1, 14, ExcelRow + wCnt, 14);
                ExcelFile.Line3_Tate_Right(ExcelRow - 1, 17, ExcelRow + wCnt, 17);
                ExcelFile.Line3_Tate_Right(ExcelRow - 1, 20, ExcelRow + wCnt, 20);

                // Returns the row just after the block.
                return ExcelRow + wCnt + 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// カラムタイトル部分の設定
        /// </summary>
        /// <param name="ExcelRow"></param>
        /// <param name="ExcelFile"></param>
        private void Set_ColumnTitle(int ExcelRow, ExcelExClass ExcelFile)
        {
            try
            {
                // All eight titles are centred, and their columns match the data columns written
                // in Output_MainList.
                ExcelWriteFormat pFormKomoku = new ExcelWriteFormat();
                pFormKomoku.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                ExcelFile.Write2(ExcelRow, 1, "種目", pFormKomoku);
                ExcelFile.Write2(ExcelRow, 4, "順位", pFormKomoku);
                ExcelFile.Write2(ExcelRow, 7, "ナンバー", pFormKomoku);
                ExcelFile.Write2(ExcelRow, 10, "氏名", pFormKomoku);
                ExcelFile.Write2(ExcelRow, 13, "フリガナ", pFormKomoku);
                ExcelFile.Write2(ExcelRow, 16, "所属", pFormKomoku);
                ExcelFile.Write2(ExcelRow, 19, "所属地", pFormKomoku);
                ExcelFile.Write2(ExcelRow, 22, "タイム", pFormKomoku);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 記録を文字型に変換します。
        /// </summary>
        /// <param name="before">元となる文字</param>
        /// <returns></returns>
        private string DecimalToStriing(Decimal before)
        {
            try
            {
                string wKiroku = string.Empty;
                // -0.001 and -1 are treated as zero, which gives an empty string.
                if (before == -.001m || before == -1)
                {
                    before = 0;
                }
                string sTime = string.Empty;
                string[] sTime2 = null;
                string[] sTime3 = null;
                //記録に必要以上の文字数が付いているかもしれないので、3桁で文字変数に変換する
                sTime = RecordConverter.ConvertToString(5, 3, before);
                //秒以下に値があるか
                sTime2 = sTime.Split('.');
                //'**********************
                //' 時間　分　秒　切分　  *
                //'**********************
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
                // A fraction other than "000" rounds up to the next whole second, carrying into
                // the minutes and hours. For example, 1:59:59.200 becomes 2:00:00.
                if (sTime2[1].CompareTo("000") != 0)
                {
                    //・・・切分が000でないときは繰り上げ処理
                    if (iSec < 59)
                    {
                        //・・・秒を+1
                        iSec = iSec + 1;
                    }
                    else
                    {
                        //・・・秒が59のときの処理
                        iSec = 0;
                        if (iMin < 59)
                            //・・・分を+1
                            iMin = iMin + 1;
                        else
                        {
                            //分が59のとき
                            iMin = 0;
                            //時間を＋１
                            iHour = iHour + 1;
                        }
                    }
                }
                // Leading units that are zero are left out, and once a unit has been written, the
                // later units are padded to two digits. For example, 1:03:00 gives "1:03:00",
                // 0:45:07 gives "45:07", 0:00:09 gives "9", and zero gives "".
                if (0 < iHour)
                {
                    wKiroku = iHour.ToString() + ":";
                }
                if (!string.IsNullOrEmpty(wKiroku))
                {
                    if (iMin == 0)
                    {
                        wKiroku = wKiroku + "00:";
                    }
                    else if (iMin < 10)
                    {
                        wKiroku = wKiroku + "0" + iMin.ToString() + ":";
                    }
                    else
                    {
                        wKiroku = wKiroku + iMin.ToString() + ":";
                    }
                }
                else
                {
                    if (0 < iMin)
                    {
                        //・・・分を切り離してセット
                        wKiroku = wKiroku + iMin.ToString() + ":";
                    }
                }
                if (!string.IsNullOrEmpty(wKiroku))
                {
                    if (iSec == 0)
                    {
                        wKiroku = wKiroku + "00";
                    }
                    else if (iSec < 10)
                    {
                        wKiroku = wKiroku + "0" + iSec.ToString();
                    }
                    else
                    {
                        wKiroku = wKiroku + iSec.ToString();
                    }
                }
                else
                {
                    if (0 < iSec)
                    {
                        wKiroku = wKiroku + iSec.ToString();
                    }
                }
                return wKiroku;
            }
            catch (Exception ex)
            {
                // Unlike a swallowing catch, this rethrow lets any formatting failure stop
                // Execute.
                throw ex;
            }
        }
    } //end of class
}
