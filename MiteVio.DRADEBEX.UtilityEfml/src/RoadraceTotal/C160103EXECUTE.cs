/*
 * Builds a printed result-list workbook from an Excel template. For each requested copy, Execute
 * opens the template and copies its first sheet once per DataTable in the data set. Each copy gets
 * a header written from the table's first row. If that row's gross time is above zero, one detail
 * line per row is also written and a print area is set. The sheet is then renamed after the
 * category. Once every table has its sheet, the template sheet is deleted and all sheets are
 * printed. The field mExcelRightEndCol is set in Execute before the two output helpers read it.
 * DecimalToStriing turns stored times into hour/minute/second text, rounding any fraction up to
 * the next second.
 */
using System;
using System.Windows.Forms;

using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.CoreGadgets;
using System.Data;
using Microsoft.VisualBasic;

using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using Excel = Microsoft.Office.Interop.Excel;


namespace MiteVio.DRADEBEX.UtilityEfml.RoadraceTotal
{
    /// <summary>
    /// Reads its settings and data from the Value* members and path helpers inherited from
    /// BaseExecute; Execute is the only non-private entry point.
    /// </summary>
    class C160103EXECUTE : BaseExecute
    {
        /// <summary>
        /// Right edge of the printed block, set to 23 for every sheet before any helper runs; the
        /// header uses it for the net-time label column, and the detail list uses it for its lines
        /// and the print-area width.
        /// </summary>
        private int mExcelRightEndCol;

        /// <summary>
        /// エクセルで印刷物を作成します。
        /// </summary>
        internal void Execute()
        {
            // Declared outside the try so the catch block can dispose a workbook that was opened
            // before a failure.
            ExcelExClass ExcelFile = null;

            // Any failure inside the copy loop disposes the open workbook and rethrows, so later
            // copies are not produced.
            try
            {
                //部数分のループ
                for (int i = 0; i < base.ValuePrintBusu; ++i)
                {
                    //テンプレートファイルからエクセルファイルを読み込む
                    ExcelFile = new ExcelExClass(
                        base.ValueOutputFlg,
                        base.GetTempletePath("\\RoadraceTotal\\160103リザルトリスト（通常マラソン総合）.xls"),
                        base.GetOutPath("\\RoadraceTotal\\160103リザルトリスト（通常マラソン総合）.xls"));
                    // The workbook must be open before any sheet is copied, selected or written.
                    ExcelFile.Open();

                    int iSheetNo;           //出力シートNo（カテゴリ別にシートを増やす）

                    //表紙データセットのページ数でループ
                    foreach (DataTable dtSort in base.ValueDataSet.Tables)
                    {
                        // Sheet 1 stays the untouched template while the tables are processed, so
                        // every category copies the same clean layout; the returned number
                        // identifies the new copy.
                        iSheetNo = ExcelFile.SheetCopy(atoSheetNo: 1);

                        // The write calls below take no sheet argument, so the new copy is
                        // selected before anything is written.
                        ExcelFile.SheetsSelect(sabun: iSheetNo);
                        // Column 23 is column W, the last column of the layout.
                        mExcelRightEndCol = 23;     //Ｗ

                        int iYoriHeight_Header;     //ヘッダーの高さ（リサ−チ）
                        int iExcelRowMax;           //明細の行数

                        iYoriHeight_Header = 0;
                        iExcelRowMax = 0;

                        // The header fields (category, start time, condition) come only from the
                        // first row, so each table is expected to hold one category; an empty
                        // table throws here and the error is rethrown by the catch block.
                        DataRow drBuf = dtSort.Rows[0];

                        //ヘッダー部編集
                        iYoriHeight_Header = Output_Cyohyo_Header(
                            ExcelRightEndCol: mExcelRightEndCol,
                            dr: drBuf,
                            ExcelFile: ExcelFile);

                        //明細部編集
                        if (MyParse.TO_Decimal(drBuf["GROSSTIME_KIROKU"]) > 0)
                        {
                            // Details start one row below the header; the header method always
                            // returns 6, so the first detail row is 7. When the first row's gross
                            // time is zero or less, the sheet keeps only its header and gets no
                            // print area.
                            iExcelRowMax = Output_MainList(
                                ExcelRow: iYoriHeight_Header + 1,
                                dt: dtSort,
                                ExcelFile: ExcelFile);

                            // Receives header height 6, first detail row 7, the last row returned
                            // by Output_MainList and right column 23; for example, 25 runners give
                            // detail rows 7 to 31.
                            ExcelFile.SetPrintArea(
                                    1,
                                    iYoriHeight_Header,
                                    iYoriHeight_Header + 1,
                                    1,
                                    iExcelRowMax,
                                    mExcelRightEndCol);
                        }

                        // The sheet is named from the first row's category name through the "{0}"
                        // format.
                        ExcelFile.SetSheetMei(
                            atoFormat: "{0}",
                            Args: new string[] { drBuf["CATEGORYMEI"].ToString() }
                        );
                    }

                    //オリジナルのシートを削除する。
                    ExcelFile.DeleteSheet(1);

                    // Runs only after the template sheet is deleted, so only the category sheets
                    // are printed.
                    ExcelFile.AllSheetPrintOn();    //全シート印刷
                    // Closes the job for this copy under the report identifier C160103.
                    ExcelFile.EndJob(BaseInfo.Cyohyo.C160103);
                    // Cleared so that a failure in a later copy does not dispose a workbook that
                    // has already been finished.
                    ExcelFile = null;
                }
            }
            catch (Exception ex)
            {
                //エラー処理
                if (ExcelFile != null)
                {
                    // Frees the Excel object for the copy that was in progress when the error
                    // occurred.
                    ExcelFile.Dispose();
                }
                ExcelFile = null;
                // The error goes back to the caller after cleanup.
                throw ex;
            }
        }





        /// <summary>
        /// 帳票（リサーチ）のヘッダー部を編集します。
        /// </summary>
        /// <param name="ExcelRightEndCol">右端の列</param>
        /// <param name="dr">編集中のデータ行</param>
        /// <param name="ExcelFile">帳票のエクセルファイル情報</param>
        /// <returns>ヘッダー部の次の行が変数で返る</returns>
        private int Output_Cyohyo_Header(int ExcelRightEndCol, DataRow dr, ExcelExClass ExcelFile)
        {
            // Writes the title to row 1, then fills rows 3 to 5 in one of two layouts, chosen by
            // ValueConditionFlg. The method returns 6 whatever the flags are, so the detail list
            // always begins at row 7.
            try
            {
                //フォーマット
                ExcelWriteFormat p = new ExcelWriteFormat();
                // Left alignment, used for the category text.
                p.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                // Center alignment, used only for the net-time label.
                ExcelWriteFormat pCenter = new ExcelWriteFormat();
                pCenter.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                // Right alignment, used for the date, the start time and the condition line.
                ExcelWriteFormat pRight = new ExcelWriteFormat();
                pRight.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                string hiduke = string.Empty;
                string starttime = string.Empty;
                string condition = string.Empty;

                // ValueHIDUKE is expected as a run of digits; the slashes are added only when the
                // date will be printed.
                hiduke = "Date: " + ValueHIDUKE;
                if (ValueHidukeFlg)
                {
                    // The prefix "Date: " is six characters long, so index 10 falls after the year
                    // digits. For example, "Date: YYYYMMDD" becomes "Date: YYYY/MMDD" and then
                    // "Date: YYYY/MM/DD". A value shorter than six characters makes Insert throw.
                    hiduke = hiduke.Insert(10, "/");
                    hiduke = hiduke.Insert(13, "/");
                }
                // A DBNull start time converts to an empty string, so the label is printed without
                // a value.
                starttime = "StartTime: " + dr["STARTTIME"].ToString();
                // The condition text is printed on its own full-width line in the layout that uses
                // ValueConditionFlg.
                condition = dr["CONDITION"].ToString();

                //タイトル
                ExcelFile.Write(
                    ato_RowAddress: 1,
                    ato_ColumnAddress: 1,
                    Buf: ValueTAIKAIMEI);

                //出力内容が違うのでヘッダーではなく条件ごとに出力
                if (ValueConditionFlg)
                {
                    //日付
                    if (ValueHidukeFlg)
                    {
                        // Columns 20 to 23 of row 3 are merged before the write, so the
                        // right-aligned date fills the merged block; the value is written into the
                        // top-left cell, column 20.
                        ExcelFile.MergeCellsTextFit(
                            AtoRowAddress_Min: 3,
                            AtoColumnAddress_Min: 20,
                            AtoRowAddress_Max: 3,
                            AtoColumnAddress_Max: 23,
                            Buf: "");

                        ExcelFile.Write2(
                            ato_RowAddress: 3,
                            ato_ColumnAddress: 20,
                            Buf: hiduke,
                            ato_WriteFormat: pRight);
                    }
                    
                    //スタート時刻
                    if (ValueStarttimeFlg)
                    {
                        // The start time gets the same merged four-column block, one row below the
                        // date.
                        ExcelFile.MergeCellsTextFit(
                            AtoRowAddress_Min: 4,
                            AtoColumnAddress_Min: 20,
                            AtoRowAddress_Max: 4,
                            AtoColumnAddress_Max: 23,
                            Buf: "");

                        ExcelFile.Write2(
                            ato_RowAddress: 4,
                            ato_ColumnAddress: 20,
                            Buf: starttime,
                            ato_WriteFormat: pRight);
                    }

                    //コンディション
                    if (ValueConditionFlg)
                    {
                        // These settings change pRight itself, but they are applied after the date
                        // and start time are written, so only the condition line uses the smaller
                        // italic font.
                        pRight.SetFontSize = 09;
                        pRight.SetFontItalic = true;

                        // The condition spans the full width, columns 1 to 23, on row 5.
                        ExcelFile.MergeCellsTextFit(
                            AtoRowAddress_Min: 5,
                            AtoColumnAddress_Min: 1,
                            AtoRowAddress_Max: 5,
                            AtoColumnAddress_Max: 23,
                            Buf: "");

                        ExcelFile.Write2(
                            ato_RowAddress: 5,
                            ato_ColumnAddress: 1,
                            Buf: condition,
                            ato_WriteFormat: pRight);
                    }
                    
                    // The category takes a two-row block, rows 3 to 4, across columns 1 to 17, to
                    // the left of the date and time block.
                    ExcelFile.MergeCellsTextFit(
                            AtoRowAddress_Min: 3,
                            AtoColumnAddress_Min: 1,
                            AtoRowAddress_Max: 4,
                            AtoColumnAddress_Max: 17,
                            Buf: "");
                    // With ValueKyogiNoFlg set, the category number is placed before the name with
                    // a colon, for example "3:" followed by the name.
                    if (ValueKyogiNoFlg)
                    {
                        //カテゴリー
                        ExcelFile.Write2(
                            ato_RowAddress: 3,
                            ato_ColumnAddress: 1,
                            Buf: dr["CATEGORYNO"].ToString() + ":" + dr["CATEGORYMEI"].ToString(),
                            ato_WriteFormat: p);
                    }
                    else
                    {
                        //カテゴリー
                        ExcelFile.Write2(
                            ato_RowAddress: 3,
                            ato_ColumnAddress: 1,
                            Buf: dr["CATEGORYMEI"].ToString(),
                            ato_WriteFormat: p);
                    }
                }
                else
                {
                    //日付
                    if (ValueHidukeFlg)
                    {
                        // Without the condition line, the date, start time and category all move
                        // one row down, to rows 4 and 5, so row 5 is still the last filled header
                        // row.
                        ExcelFile.MergeCellsTextFit(
                            AtoRowAddress_Min: 4,
                            AtoColumnAddress_Min: 20,
                            AtoRowAddress_Max: 4,
                            AtoColumnAddress_Max: 23,
                            Buf: "");

                        ExcelFile.Write2(
                            ato_RowAddress: 4,
                            ato_ColumnAddress: 20,
                            Buf: hiduke,
                            ato_WriteFormat: pRight);
                    }

                    //スタート時刻
                    if (ValueStarttimeFlg)
                    {
                        ExcelFile.MergeCellsTextFit(
                            AtoRowAddress_Min: 5,
                            AtoColumnAddress_Min: 20,
                            AtoRowAddress_Max: 5,
                            AtoColumnAddress_Max: 23,
                            Buf: "");

                        ExcelFile.Write2(
                            ato_RowAddress: 5,
                            ato_ColumnAddress: 20,
                            Buf: starttime,
                            ato_WriteFormat: pRight);
                    }

                    //カテゴリー
                    ExcelFile.MergeCellsTextFit(
                            AtoRowAddress_Min: 4,
                            AtoColumnAddress_Min: 1,
                            AtoRowAddress_Max: 5,
                            AtoColumnAddress_Max: 17,
                            Buf: "");
                    if (ValueKyogiNoFlg)
                    {
                        //カテゴリー
                        ExcelFile.Write2(
                            ato_RowAddress: 4,
                            ato_ColumnAddress: 1,
                            Buf: dr["CATEGORYNO"].ToString() + ":" + dr["CATEGORYMEI"].ToString(),
                            ato_WriteFormat: p);
                    }
                    else
                    {
                        //カテゴリー
                        ExcelFile.Write2(
                            ato_RowAddress: 4,
                            ato_ColumnAddress: 1,
                            Buf: dr["CATEGORYMEI"].ToString(),
                            ato_WriteFormat: p);
                    }

                }

                // The label goes into row 6, the last header row, at the right-edge column, where
                // Output_MainList writes net times.
                if (ValueNetTimeFlg)
                {
                    ExcelFile.Write2(
                        ato_RowAddress: 6,
                        ato_ColumnAddress: mExcelRightEndCol,
                        Buf: "ネットタイム",
                        ato_WriteFormat: pCenter);
                }

                // A fixed value that does not depend on which header rows were filled; Execute and
                // the vertical lines in Output_MainList rely on it.
                return 6;
            }
            catch (Exception ex)
            {
                // The caller's catch handles cleanup.
                throw ex;
            }
        }

        /// <summary>
        /// 帳票（リサーチ）の明細部を編集します。
        /// </summary>
        /// <param name="ExcelRow">明細部を出力する行</param>
        /// <param name="dt">編集中のデータテーブル</param>
        /// <param name="ExcelFile">帳票のエクセルファイル情報</param>
        /// <returns>最終行の行が変数で返る</returns>
        private int Output_MainList(int ExcelRow, DataTable dt, ExcelExClass ExcelFile)
        {
            // Writes one line per DataRow starting at ExcelRow, draws a horizontal line under
            // every tenth entry and one under the last entry, then draws vertical lines from row 7
            // down to the last row. It returns the row number of the last line written.
            try
            {
                // Despite its name, this format aligns right at size 9; it is used for the number
                // and per-entry rank columns.
                ExcelWriteFormat pCenter = new ExcelWriteFormat();
                pCenter.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                pCenter.SetFontSize = 09;

                int iIchi;

                string strKyoginCho;
                string strGrossRank;
                string strGrossRecord;
                string strNetRecord;

                string numSta;
                string numEnd;

                // Counts written entries so that every tenth one gets a separator line.
                iIchi = 0;

                foreach (DataRow dr in dt.Rows)
                {
                    //グロス順位
                    strKyoginCho = dr["KOBETU_GROSSTIME_JYUNI"].ToString();
                    // Holds the overall gross rank; it is written to column 5 without a format.
                    strGrossRank = dr["GROSSTIME_JYUNI"].ToString();
                    // Empty when the gross time is zero or cannot be converted, which marks the
                    // entry as DNF below.
                    strGrossRecord = DecimalToStriing(MyParse.TO_Decimal(dr["GROSSTIME_KIROKU"]));
                    strNetRecord = string.Empty;

                    // A rank of int.MaxValue is printed as "OP" with no per-entry rank; a DBNull
                    // rank would make ToInt32 throw.
                    if (System.Convert.ToInt32(dr["GROSSTIME_JYUNI"]) == int.MaxValue)
                    {
                        strKyoginCho = string.Empty;
                        strGrossRank = "OP";
                    }
                    // The checks run in order, and each later one overrides the earlier text. An
                    // OP entry with no time therefore shows an empty rank and "DNF".
                    if (string.IsNullOrEmpty(strGrossRecord))
                    {
                        strKyoginCho = string.Empty;
                        strGrossRank = string.Empty;
                        strGrossRecord = "DNF";
                    }

                    // Any SYUKKETU value other than 1 replaces everything with "DNS", even when a
                    // time exists.
                    if (System.Convert.ToInt32(dr["SYUKKETU"]) != 1)
                    {
                        strKyoginCho = string.Empty;
                        strGrossRank = string.Empty;
                        strGrossRecord = "DNS";
                    }

                    //競技者NO
                    ExcelFile.Write2(
                        ato_RowAddress: ExcelRow,
                        ato_ColumnAddress: 1,
                        Buf: dr["KOBETU_KYOGINO"].ToString() + "-",
                        ato_WriteFormat: pCenter);

                    //グロス順位
                    ExcelFile.Write2(
                        ato_RowAddress: ExcelRow,
                        ato_ColumnAddress: 2,
                        Buf: strKyoginCho,
                        ato_WriteFormat: pCenter);

                    // Column 5 is written with plain Write, so it keeps the template cell's
                    // formatting.
                    ExcelFile.Write(
                        ato_RowAddress: ExcelRow,
                        ato_ColumnAddress: 5,
                        Buf: strGrossRank);

                    // The two number parts are joined with no separator before being written.
                    numSta = dr["NUMBER1"].ToString();
                    numEnd = dr["NUMBER2"].ToString();

                    // Column 8 receives the joined number.
                    ExcelFile.Write(
                        ato_RowAddress: ExcelRow,
                        ato_ColumnAddress: 8,
                        Buf: numSta + numEnd);

                    // Columns 11, 14 and 17 hold name, kana and affiliation, keeping the
                    // three-column spacing of the layout.
                    ExcelFile.Write(
                        ato_RowAddress: ExcelRow,
                        ato_ColumnAddress: 11,
                        Buf: dr["KYOGISYAMEI"].ToString());

                    ExcelFile.Write(
                        ato_RowAddress: ExcelRow,
                        ato_ColumnAddress: 14,
                        Buf: dr["KYOGISYAKANA"].ToString());

                    ExcelFile.Write(
                        ato_RowAddress: ExcelRow,
                        ato_ColumnAddress: 17,
                        Buf: dr["SYOZOKUMEI"].ToString());

                    //グロスタイム
                    ExcelFile.Write(
                        ato_RowAddress: ExcelRow,
                        ato_ColumnAddress: 20,
                        Buf: strGrossRecord);

                    //ネットタイム
                    if (ValueNetTimeFlg)
                    {
                        // Net time uses the same conversion, so a zero or unconvertible value
                        // leaves the cell untouched.
                        strNetRecord = DecimalToStriing(MyParse.TO_Decimal(dr["NETTIME_KIROKU"]));

                        if (!string.IsNullOrEmpty(strNetRecord))
                        {
                            ExcelFile.Write(
                                ato_RowAddress: ExcelRow,
                                ato_ColumnAddress: 23,
                                Buf: strNetRecord);
                        }
                    }
                    else
                    {
                        // strNetRecord is still empty here, so column 23 is written with an empty
                        // string when net times are turned off.
                        ExcelFile.Write(
                            ato_RowAddress: ExcelRow,
                            ato_ColumnAddress: 23,
                            Buf: strNetRecord);
                    }

                    //罫線、ページ数
                    ++iIchi;
                    // After the increment the counter is never zero, so the line falls on entries
                    // 10, 20 and so on; starting from row 7, the tenth entry is on row 16.
                    if (0 < iIchi && iIchi % 10 == 0)
                    {
                        ExcelFile.Line(
                            YoriHeight_Header: ExcelRow,
                            LeftCol: 1,
                            YoriHeight: ExcelRow,
                            RightCol: mExcelRightEndCol);
                    }

                    // Advanced after each entry, so when the loop ends ExcelRow is one past the
                    // last written line.
                    ExcelRow++;
                }

                // Steps back to the last written line; for example, 25 entries from row 7 end the
                // loop at 32, and this gives 31.
                ExcelRow--;
                // Closes the block under the last entry, even when it is not a tenth entry.
                ExcelFile.Line(
                            YoriHeight_Header: ExcelRow,
                            LeftCol: 1,
                            YoriHeight: ExcelRow,
                            RightCol: mExcelRightEndCol);

                // Left border of the block, from the first detail row 7 down to the last row.
                ExcelFile.Line3_Tate_Left(
                            YoriHeight_Header: 7,
                            LeftCol_C: 1,
                            YoriHeight: ExcelRow,
                            LeftCol_C2: 1);

                // Right-side lines after columns 3, 6, 9, 12, 15, 18 and 21 split the block into
                // three-column groups that match the column steps used for writing.
                ExcelFile.Line3_Tate_Right(
                            YoriHeight_Header: 7,
                            LeftCol_C: 3,
                            YoriHeight: ExcelRow,
                            LeftCol_C2: 3);
                
                ExcelFile.Line3_Tate_Right(
                            YoriHeight_Header: 7,
                            LeftCol_C: 6,
                            YoriHeight: ExcelRow,
                            LeftCol_C2: 6);

                ExcelFile.Line3_Tate_Right(
                            YoriHeight_Header: 7,
                            LeftCol_C: 9,
                            YoriHeight: ExcelRow,
                            LeftCol_C2: 9);

                ExcelFile.Line3_Tate_Right(
                            YoriHeight_Header: 7,
                            LeftCol_C: 12,
                            YoriHeight: ExcelRow,
                            LeftCol_C2: 12);

                ExcelFile.Line3_Tate_Right(
                            YoriHeight_Header: 7,
                            LeftCol_C: 15,
                            YoriHeight: ExcelRow,
                            LeftCol_C2: 15);

                ExcelFile.Line3_Tate_Right(
                            YoriHeight_Header: 7,
                            LeftCol_C: 18,
                            YoriHeight: ExcelRow,
                            LeftCol_C2: 18);

                ExcelFile.Line3_Tate_Right(
                            YoriHeight_Header: 7,
                            LeftCol_C: 21,
                            YoriHeight: ExcelRow,
                            LeftCol_C2: 21);

                // The final line at column 23 closes the right edge.
                ExcelFile.Line3_Tate_Right(
                            YoriHeight_Header: 7,
                            LeftCol_C: mExcelRightEndCol,
                            YoriHeight: ExcelRow,
                            LeftCol_C2: mExcelRightEndCol);
                // Returned to Execute as the bottom row of the print area.
                return ExcelRow;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 記録値に含まれるピリオドより以下の記録を秒に切り上げる
        /// </summary>
        /// <param name="before">変更する値</param>
        /// <returns>変換後の値</returns>
        private string DecimalToStriing(decimal before)
        {
            // Any exception in parsing yields an empty string, which callers show as DNF or as no
            // net time.
            try
            {
                string henreturn = string.Empty;

                // Decimal equality ignores scale, so -1, -1.0 and -0.1 all become zero and
                // therefore produce an empty string.
                if (before == -1.0M || before == -0.1M)
                {
                    before = 0;
                }

                string reStr = string.Empty;
                string[] recordSplit1 = null;
                string[] recordSplit2 = null;

                // The code below expects the text in the form of optional hours and minutes
                // separated by ':', then seconds, a '.', and a fraction; text without a '.' makes
                // recordSplit1[1] throw, and the catch returns an empty string.
                reStr = RecordConverter.ConvertToString(5, 3, before);
                recordSplit1 = reStr.Split('.');
                recordSplit2 = recordSplit1[0].Split(':');

                int h = 0;
                int m = 0;
                int s = 0;
                
                // One part means seconds only, two mean minutes and seconds, and three or more
                // mean hours, minutes and seconds, using the first three.
                if (recordSplit2.Length == 1)
                {
                    s = System.Convert.ToInt32(recordSplit2[0]);
                }
                else if (recordSplit2.Length == 2)
                {
                    m = System.Convert.ToInt32(recordSplit2[0]);
                    s = System.Convert.ToInt32(recordSplit2[1]);
                }
                else
                {
                    h = System.Convert.ToInt32(recordSplit2[0]);
                    m = System.Convert.ToInt32(recordSplit2[1]);
                    s = System.Convert.ToInt32(recordSplit2[2]);
                }

                //1/1000以下は切り上げ
                if (recordSplit1[1].CompareTo("000") != 0)
                {
                    if (s < 59)
                    {
                        ++s;
                    }
                    else
                    {
                        s = 0;
                        if (m < 59)
                        {
                            ++m;
                        }
                        else
                        {
                            m = 0;
                            ++h;
                        }
                    }
                }

                // When hours are present, minutes are always appended. A single digit is padded
                // with a space, and zero prints as " 0分", so the widths line up with two-digit
                // values.
                if (0 < h)
                {
                    henreturn = h.ToString() + "時間";
                }
                if (!string.IsNullOrEmpty(henreturn))
                {
                    if (m == 0)
                    {
                        henreturn = henreturn + " 0分";
                    }
                    else if (m < 10)
                    {
                        henreturn = henreturn + " " + m.ToString() + "分";
                    }
                    else
                    {
                        henreturn = henreturn + m.ToString() + "分";
                    }
                }
                else if (0 < m)
                {
                    henreturn = henreturn + m.ToString() + "分";
                }

                // Seconds follow the same rule. For example, 1 h 5 min 0 s gives "1時間 5分 0秒", and
                // 4 min 6 s gives "4分 6秒". An all-zero time returns an empty string.
                if (!string.IsNullOrEmpty(henreturn))
                {
                    if (s == 0)
                    {
                        henreturn = henreturn + " 0秒";
                    }
                    else if (s < 10)
                    {
                        henreturn = henreturn + " " + s.ToString() + "秒";
                    }
                    else
                    {
                        henreturn = henreturn + s.ToString() + "秒";
                    }
                }
                else if (0 < s)
                {
                    henreturn = henreturn + s.ToString() + "秒";
                }

                return henreturn;
            }
            catch
            {
                // Conversion errors become an empty string instead of being thrown to the caller.
                return string.Empty;
            }
        }
    }
}
