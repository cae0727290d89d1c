/*
 * Produces report workbooks in Excel through COM interop. The constructor stores an output mode
 * and two file paths. Open picks which workbook to open and whether Excel is shown. Helper methods
 * then edit the current worksheet: rows, columns, shapes, headers, footers, print areas and page
 * breaks. An EndJob overload finishes the job by showing, printing or saving the workbook as Excel
 * or HTML, or by registering a temporary copy with ExtraImageRecorder, and then calls Dispose. The
 * page-break helpers share three lists filled by the Add... methods and read at the same index:
 * row numbers, captions and column-title lists.
 */
using System;
using System.Collections.Generic;
using System.IO;

using xls = Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using Office = Microsoft.Office.Core;

using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage;

//' 1.00	2007.10.16  VS2005対応

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xls
{
    /// <summary>
    /// Builds on ExcelBaseClass, whose xlsApplication, xlsWorkBook and xlsWorkSheet fields are used
    /// throughout. An instance holds one output mode and one pair of paths, so it serves one
    /// Open-to-EndJob cycle; both EndJob bodies end in Dispose, whether they succeed or fail.
    /// </summary>
    internal class ExcelExClass : ExcelBaseClass
    {

        #region"フォント定数定義"

        internal const string Font_MSMyocho = "ＭＳ 明朝";
        internal const string Font_MSPG = "ＭＳ Ｐゴシック";

        #endregion

        #region"内部メンバ変数"

        /// <summary>
        /// Output mode chosen at construction; Open, both six- and seven-argument EndJob bodies and
        /// nothing else branch on it, so it decides how the workbook is opened and how the job
        /// ends.
        /// </summary>
        private BaseInfo.prFlgItem ValueOutputFlg;
        /// <summary>
        /// Template workbook path; Open passes it to Open(string) for most modes and to
        /// AllProgramResultOpen for the four all-event modes.
        /// </summary>
        private string ValueTempleteFile;
        /// <summary>
        /// Set to the same value as ValueExcelOutputFile and not reassigned in this class;
        /// SaveByHtmlAndExcel uses only its directory and its file name without extension.
        /// </summary>
        private string ValueOutputHTMLFile;
        /// <summary>
        /// Save target for NewSave_OverWrite and NewSave, and the workbook that Open loads in
        /// KaniData_Input mode, where it is read as input rather than written.
        /// </summary>
        private string ValueExcelOutputFile;

        /// <summary>
        /// Row numbers recorded by AddPageBreakPoint. Entry 0 is read as the starting row by
        /// SetAdjustRow and SetPrintLine; entries from 1 onward are block start rows that the
        /// page-break methods inspect. The insert methods rewrite these entries as rows are added.
        /// </summary>
        protected List<int> LineKumiList;
        /// <summary>
        /// Caption text per block, read at the same index as LineKumiList by the two insert
        /// methods; index 0 is never read there.
        /// </summary>
        protected List<string> LineRoundList;
        /// <summary>
        /// One list of column titles per block, indexed in parallel with LineKumiList and
        /// LineRoundList; InsertKyogiNitteiTitle writes list Idx into columns 1, 2, 3 and so on of
        /// a new title row.
        /// </summary>
        protected List<List<string>> kyogiNitteiColumnTitleList = new List<List<string>>();

        /// <summary>
        /// Starts false and is only set true by AllSheetPrintOn; EndJob reads it to choose between
        /// printing the whole workbook and printing only the current sheet.
        /// </summary>
        private bool AllSheetPrint;

        /// <summary>
        /// Scratch range used by the row and column helpers; each helper releases the previous COM
        /// reference before taking a new one, so at most one range is held here at a time.
        /// </summary>
        private xls.Range xlsRange;
        /// <summary>
        /// Second scratch range, used as the destination by RowColCopyInsert and RowColCopyPaste
        /// and released by them before reuse.
        /// </summary>
        private xls.Range xlsRange2;

        private xls.Series xlsSeries;
        private xls.Chart xlsChart;
        private xls.ChartObject xlsCharObject;

        /// <summary>
        /// Last cell read by GetCellsValue; Dispose releases it.
        /// </summary>
        private xls.Range m_xlsRange;  	// Excelのセルを格納する変数

        #endregion

        #region"固有型"

        #endregion

        #region"プロパティ"

        internal string TmpleteFilePath
        {
            get
            {
                return ValueTempleteFile;
            }
        }

        /// <summary>
        /// Returns ValueOutputHTMLFile, which holds the Excel output path given to the constructor.
        /// </summary>
        internal string OutputHTMLFilePath
        {
            get
            {
                return ValueOutputHTMLFile;
            }
        }

        #endregion

        #region"コンストラクタ"

        //' コンストラクタ(Start)

        public ExcelExClass(BaseInfo.prFlgItem outputFlg, string templeteFile, string excelOutputFile)
            : base()
        {
            // Only stores state; no workbook is opened until Open is called.
            ValueOutputFlg      = outputFlg;
            ValueTempleteFile   = templeteFile;
            ValueExcelOutputFile = excelOutputFile;

            // Example of how SaveByHtmlAndExcel later uses this value: "C:\out\R1.xls" yields
            // C:\out\Excel\R1.xls and C:\out\Html\R1.html.
            ValueOutputHTMLFile = excelOutputFile;

            AllSheetPrint = false;

            // Both lists start empty; page-break methods that index LineKumiList[0] or
            // LineKumiList[1] need AddPageBreakPoint calls first.
            LineKumiList = new List<int>();
            LineRoundList = new List<string>();

        }

        #endregion

        #region"メソッド"

        /// <summary>
        /// Runs two switches in order: the first decides whether the template is opened with
        /// Open(string), and the second sets visibility and handles the modes that open a different
        /// file.
        /// </summary>
        internal void Open()
        {
            // The four all-event modes and KaniData_Input skip the template here because the
            // second switch opens their workbook; every other mode, including ones not named in
            // either switch, opens the template now.
            switch (ValueOutputFlg)
            {
                case BaseInfo.prFlgItem.AllProgram:           /* 全種目プログラムの処理 */
                case BaseInfo.prFlgItem.AllResult:            /* 全種目成績の処理 */
                case BaseInfo.prFlgItem.AllResult_E:          /* 全種目成績の処理（英語版、域内用） */
                case BaseInfo.prFlgItem.AllProgramOrganization:   /* 全種目プログラムの処理 */
                case BaseInfo.prFlgItem.KaniData_Input:       /* 簡易成績データ読み込みの処理 */
                    break;
                default:
                    this.Open(ValueTempleteFile);
                    break;
            }

            // Modes not named here, such as ExtraImage and AllProgramOrganizationTemplate, get no
            // Visible call and keep whatever visibility the base Open left.
            switch (ValueOutputFlg)
            {
                case BaseInfo.prFlgItem.ExcelVisible:         /* エクセルを表示する（画面表示のみ）*/
                case BaseInfo.prFlgItem.ExcelAndPrint:        /* エクセルの情報を印刷し、印刷したものも表示する */
                    this.Visible(true);
                    break;
                case BaseInfo.prFlgItem.PrintOnly:            /* 印刷だけの場合 */
                case BaseInfo.prFlgItem.Html:                 /* HTMLを作成する場合 */
                    this.Visible(false);
                    break;
                case BaseInfo.prFlgItem.AllProgramResultTemplate:     /* 全種目プログラム/成績テンプレート用の処理 */
                case BaseInfo.prFlgItem.KaniData_Output:      /* 簡易成績データ出力の処理 */
                case BaseInfo.prFlgItem.KaniData_Input:       /* 簡易成績データ読み込みの処理 */
                    // Of the three modes in this case group, only KaniData_Input has opened
                    // nothing yet, so it loads the Excel output file itself; the other two already
                    // opened the template in the first switch.
                    if (ValueOutputFlg.Equals(BaseInfo.prFlgItem.KaniData_Input))
                    {
                        this.Open(ValueExcelOutputFile);
                    }
                    this.Visible(false);
                    break;
                case BaseInfo.prFlgItem.AllProgram:
                case BaseInfo.prFlgItem.AllResult:
                case BaseInfo.prFlgItem.AllResult_E:
                case BaseInfo.prFlgItem.AllProgramOrganization:
                    // The all-event modes open through AllProgramResultOpen with the template path
                    // and run hidden; EndJob later saves them with Save rather than NewSave.
                    AllProgramResultOpen(ValueTempleteFile);
                    this.Visible(false);
                    break;
            }
        }

        /// <summary>
        /// Overrides base cleanup: it turns user interaction back on, runs the base Dispose, then
        /// releases the range and chart references held by this class.
        /// </summary>
        internal override void Dispose()
        {
            try
            {

                if (xlsApplication != null)
                {
                    // Interactive is set true while the application reference is still held,
                    // before base.Dispose runs.
                    xlsApplication.Interactive = true;
                }

                // Base cleanup runs first; the local COM references are released after it.
                base.Dispose();

                if (xlsRange != null)
                {
                    RunReleaseComObject(xlsRange);
                }
                if (m_xlsRange != null)
                {
                    RunReleaseComObject(m_xlsRange);
                }
                if (xlsSeries != null)
                {
                    RunReleaseComObject(xlsSeries);
                }
                if (xlsChart != null)
                {
                    RunReleaseComObject(xlsChart);
                }
                if (xlsCharObject != null)
                {
                    RunReleaseComObject(xlsCharObject);
                }

                // Clearing the fields makes a repeated call skip these releases. Repeated calls do
                // happen: for example, in Html mode EndJob calls SaveByHtmlAndExcel, which calls
                // Dispose, and then EndJob calls Dispose again.
                m_xlsRange = null;
                xlsRange = null;
                xlsSeries = null;
                xlsChart = null;
                xlsCharObject = null;

            }
            catch (Exception ex)
            {
                // On failure the fields are cleared so a later Dispose does not release them
                // again, and the exception is rethrown.
                xlsRange = null;
                xlsSeries = null;
                xlsChart = null;
                xlsCharObject = null;
                throw ex;
            }
        }

        // 列や行を表示しなかったり、再表示したりする1
        internal void Hidden(bool flg, bool rowcolflg, int Index)
        {
            // flg true shows the line and false hides it; rowcolflg false targets column Index and
            // true targets row Index, using 1-based sheet numbering.
            try
            {

                // Releases the range from the previous helper call before this method reuses the
                // field.
                if (xlsRange != null)
                {
                    RunReleaseComObject(xlsRange);
                    xlsRange = null;
                }

                if (!rowcolflg)
                {
                    xlsRange = xlsWorkSheet.Columns[Index, Type.Missing];
                }
                else
                {
                    xlsRange = xlsWorkSheet.Rows[Index, Type.Missing];
                }

                // Writes Hidden only when the state must change. Example: flg=false on a visible
                // row 5 hides it; flg=true on a visible row leaves it untouched.
                if ((bool)xlsRange.Hidden)
                {
                    if (flg)
                    {
                        xlsRange.Hidden = false;
                    }
                }
                else
                {
                    if (!flg)
                    {
                        xlsRange.Hidden = true;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // エクセルファイルを貼り付けるモジュール
        internal void AddExcelBook(int Row, int Col, ExcelSubClass ExcelObj)
        {
            // Embeds the file at ExcelObj.Path as an OLE object on the current sheet, anchored
            // from cell (Row, Col).
            try
            {

                Excel.Range Rng;

                Rng = xlsWorkSheet.Cells[Row, Col] as Excel.Range;
                // Activate makes the target cell the active cell; no Left or Top position is
                // passed to AddOLEObject below.
                Rng.Activate();

                // Only the Filename argument is supplied; the class, link, icon and size arguments
                // are left at their Excel defaults.
                Excel.Shape NewObj = (Excel.Shape)xlsWorkSheet.Shapes.AddOLEObject(Type.Missing, ExcelObj.Path, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                // Free floating means the object does not move or resize when rows or columns
                // around it change; AutoScroll is then used to find the next free position.
                NewObj.Placement = Excel.XlPlacement.xlFreeFloating;

                NewObj.Line.Visible = Office.MsoTriState.msoTrue;

                // Releases only the interop reference; the embedded object stays on the sheet.
                RunReleaseComObject(NewObj);
                NewObj = null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void SheetsSelect(int Index)
        {
            // Index is the 1-based position in the workbook's Sheets collection. The current sheet
            // reference is released first; if Select then throws, xlsWorkSheet is left null.
            try
            {

                if (xlsWorkSheet != null)
                {
                    RunReleaseComObject(xlsWorkSheet);
                    xlsWorkSheet = null;
                }

                // Selecting makes the sheet active, and the active sheet is read back as the new
                // target for later helpers.
                xlsWorkBook.Sheets[Index].Select(Type.Missing);
                xlsWorkSheet = xlsWorkBook.ActiveSheet;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void SheetsSelect(string SheetName)
        {
            // Finds the sheet by exact, case-sensitive name. Unlike the index overload, it does
            // not select or activate the sheet; it only makes it the target of later helpers.
            Excel.Worksheet xlSampleWorksheet = null;
            try
            {
                var Index = xlsWorkBook.Sheets.Count;
                for (int i = 1; i <= Index; i++)
                {
                    xlSampleWorksheet = (Excel.Worksheet)xlsWorkBook.Sheets.get_Item(i);

                    if (xlSampleWorksheet.Name == SheetName)
                    {
                        this.xlsWorkSheet = xlSampleWorksheet;
                        return;
                    }
                }

                // Reached when no sheet name matches; the message carries the requested name and
                // Source names this method.
                throw new Exception("お探しのエクセルシートが見つかりません。\nシート名：" + SheetName)
                {
                    Source = "MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass.SheetsSelect(string SheetName)"
                };

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void RowColCopyInsert(bool rowcol, int Index1, int Index2)
        {
            // Copies whole column (rowcol false) or row (rowcol true) Index1 and inserts the copy
            // before Index2. Example: rowcol true, 3, 10 copies row 3 and inserts it at row 10, so
            // the old row 10 becomes row 11.
            try
            {

                // Both scratch ranges are released before reuse, because this method replaces both
                // fields.
                if (xlsRange != null)
                {
                    RunReleaseComObject(xlsRange);
                    xlsRange = null;
                }

                if (xlsRange2 != null)
                {
                    RunReleaseComObject(xlsRange2);
                    xlsRange2 = null;
                }

                if (!rowcol)
                {
                    xlsRange = xlsWorkSheet.Columns[Index1, Type.Missing];
                    xlsRange2 = xlsWorkSheet.Columns[Index2, Type.Missing];
                    // Copy with no destination puts the column on the clipboard; Insert then
                    // inserts the copied cells at Index2, shifting the existing column right.
                    xlsRange.Copy(Type.Missing);
                    xlsRange2.Insert(Excel.XlInsertShiftDirection.xlShiftToRight);
                }
                else
                {
                    xlsRange = xlsWorkSheet.Rows[Index1, Type.Missing];
                    xlsRange2 = xlsWorkSheet.Rows[Index2, Type.Missing];
                    xlsRange.Copy(Type.Missing);
                    // If Index2 is at or above Index1, the source row itself shifts down by one
                    // after the insert.
                    xlsRange2.Insert(Excel.XlInsertShiftDirection.xlShiftDown);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void RowColCopyPaste(bool rowcol, int Index1, int Index2)
        {
            // Same row/column choice as RowColCopyInsert, but the copy overwrites line Index2 in
            // place; nothing is inserted and no row or column moves.
            try
            {

                if (xlsRange != null)
                {
                    RunReleaseComObject(xlsRange);
                    xlsRange = null;
                }

                if (xlsRange2 != null)
                {
                    RunReleaseComObject(xlsRange2);
                    xlsRange2 = null;
                }

                if (!rowcol)
                {
                    xlsRange = xlsWorkSheet.Columns[Index1, Type.Missing];
                    xlsRange2 = xlsWorkSheet.Columns[Index2, Type.Missing];
                }
                else
                {
                    xlsRange = xlsWorkSheet.Rows[Index1, Type.Missing];
                    xlsRange2 = xlsWorkSheet.Rows[Index2, Type.Missing];
                }

                // Passing a destination to Copy pastes directly into it without going through a
                // separate paste step.
                xlsRange.Copy(xlsRange2);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void CellCopyPaste(int Crow1, int Ccol1, int Crow2, int Ccol2, int Prow1, int Pcol1, int Prow2, int Pcol2)
        {
            // Each rectangle is given by two corner cells (row, column); the copy rectangle is
            // pasted onto the paste rectangle, overwriting its contents.
            try
            {

                xls.Range rg = xlsWorkSheet.get_Range(xlsWorkSheet.Cells[Crow1, Ccol1], xlsWorkSheet.Cells[Crow2, Ccol2]);
                xls.Range rg2 = xlsWorkSheet.get_Range(xlsWorkSheet.Cells[Prow1, Pcol1], xlsWorkSheet.Cells[Prow2, Pcol2]);
                rg.Copy(rg2);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // 行挿入
        internal void RowInsert(int Index)
        {
            // Inserts a blank row at Index and pushes the old row Index down, so any row number a
            // caller holds at or below Index grows by one.
            try
            {

                if (xlsRange != null)
                {
                    RunReleaseComObject(xlsRange);
                    xlsRange = null;
                }

                xlsRange = xlsWorkSheet.Rows[Index, Type.Missing];
                xlsRange.Insert(Excel.XlInsertShiftDirection.xlShiftDown);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // 行削除
        internal void RowDelete(int Index)
        {
            // Removes row Index entirely; the rows below move up by one.
            try
            {
                if (xlsRange != null)
                {
                    RunReleaseComObject(xlsRange);
                    xlsRange = null;
                }

                xlsRange = xlsWorkSheet.Rows[Index, Type.Missing];
                xlsRange.Delete(Excel.XlInsertShiftDirection.xlShiftDown);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //' 行削除(範囲)
        internal void RowsDelete(int startRowIndex, int endRowIndex)
        {
            // Builds a row reference from the two numbers, e.g. 5 and 8 give "5:8", which removes
            // rows 5 through 8 (four rows).
            try
            {
                if (xlsRange != null)
                {
                    RunReleaseComObject(xlsRange);
                    xlsRange = null;
                }

                xlsRange = xlsWorkSheet.get_Range(startRowIndex.ToString() + ":" + endRowIndex.ToString(), Type.Missing);
                xlsRange.Delete(Excel.XlInsertShiftDirection.xlShiftDown);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void AddCommentBox(string Message, int ColIdx, int RowIdx, float Width, float Height, string FontName, int FontSize)
        {
            // Takes the column before the row, unlike Cells, which takes row then column. It
            // places the box at the cell's top-left point position and delegates to the
            // point-based overload.
            try
            {

                xls.Range Rng = (xls.Range)xlsWorkSheet.Cells[RowIdx, ColIdx];

                // Left and Top come back as objects, so they are turned into text and parsed to
                // float for the overload.
                AddCommentBox(Message, float.Parse(Rng.Left.ToString()), float.Parse(Rng.Top.ToString()), Width, Height, FontName, FontSize);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void AddCommentBox(string Message, float LeftPos, float TopPos, float Width, float Height, string FontName, int FontSize)
        {
            // Draws a borderless, unfilled rectangle at the given point position and writes
            // Message into it, left and top aligned, in black with the given font.
            try
            {

                if (!string.IsNullOrEmpty(Message))
                {
                    // Keeps the text within 255 characters before it is written through
                    // Characters().Text below.
                    if (Message.Length > 255)
                    {
                        Message = Message.Substring(0, 255);
                    }

                    // Every occurrence of BaseInfo.NewLine2 is replaced by BaseInfo.NewLine.
                    if (Message.Contains(BaseInfo.NewLine2))
                    {
                        Message = Message.Replace(BaseInfo.NewLine2, BaseInfo.NewLine);
                    }
                }

                // A null or empty Message skips the trimming above but still creates the shape,
                // with that value written as its text.
                Excel.Shape ObjShape = xlsWorkSheet.Shapes.AddShape((Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle), LeftPos, TopPos, Width, Height);

                // Characters called with no start or length addresses the whole text, so the font
                // settings that follow apply to all of it.
                ObjShape.TextFrame.Characters(Type.Missing, Type.Missing).Text = Message;
                ObjShape.TextFrame.Characters(Type.Missing, Type.Missing).Font.Size = FontSize;
                ObjShape.TextFrame.Characters(Type.Missing, Type.Missing).Font.Name = FontName;
                // A color value of 0 is black.
                ObjShape.TextFrame.Characters(Type.Missing, Type.Missing).Font.Color = 0;

                // Turning off the border and, below, the fill leaves only the text showing over
                // the cells.
                ObjShape.Line.Visible = Office.MsoTriState.msoFalse;

                ObjShape.TextFrame.HorizontalAlignment = Excel.XlHAlign.xlHAlignLeft;
                ObjShape.TextFrame.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;

                ObjShape.Fill.Visible = Office.MsoTriState.msoFalse;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // ページ番号入力
        internal void SetColumnsPageNo(int OutRow, int LastCol)
        {
            // Writes "page/total" labels into row OutRow, one per vertical page. The total is the
            // number of vertical breaks plus one.
            try
            {

                int PageCnt = xlsWorkSheet.VPageBreaks.Count;
                int Col = 0;

                for (int Idx = 1; Idx <= PageCnt; Idx++)
                {
                    Col = xlsWorkSheet.VPageBreaks[Idx].Location.Column;
                    // Each label goes two columns left of its break column. Example: breaks at
                    // columns 10 and 20 with LastCol 30 give "1/3" at column 8, "2/3" at column
                    // 18, and below "3/3" at column 29.
                    Write(OutRow, Col - 2, string.Format("{0}/{1}", Idx, PageCnt + 1));
                }

                // The last page has no break after it, so its label is placed relative to LastCol
                // instead.
                Write(OutRow, LastCol - 1, string.Format("{0}/{1}", PageCnt + 1, PageCnt + 1));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //' <summary>
        //' 指定した番地の内容を返します
        //' </summary>
        //' <param name="intParamRowIndex">行インデックス</param>
        //' <param name="intParamColumnIndex">列インデックス</param>
        //' <returns></returns>
        public string GetCellsValue(int intParamRowIndex, int intParamColumnIndex)
        {
            // Returns an empty string for an empty cell; otherwise returns the cell value's
            // ToString, so numbers and dates use .NET formatting rather than the cell's display
            // format.
            string strRetVal = string.Empty;
            m_xlsRange = xlsWorkSheet.Cells[intParamRowIndex, intParamColumnIndex];
            if (m_xlsRange.Value != null)
            {
                strRetVal = m_xlsRange.Value.ToString();
            }
            return strRetVal;
        }
        //' 単数データの一括取得
        //' <summary>
        //'  データが入力されている最終行行インデックスを返却します。
        //' </summary>
        //' <param name="intParamRowIndex">行インデックス</param>
        //' <param name="intParamColumnIndex">列インデックス</param>
        //' <returns></returns>
        public int GetEndRowCount(int intParamRowIndex, int intParamColumnIndex)
        {

            // Uses End(xlDown), the Ctrl+Down jump. Starting on a filled cell with filled cells
            // below, it returns the last row of that contiguous block. Example: data in rows 2 to
            // 40 of column 1, start (2, 1), result 40. If the cell below the start is empty, it
            // jumps to the next filled cell below or to the sheet's last row.
            int intRetVal = 0;
            // The cell is stored in xlsRange without releasing the previous reference held there.
            xlsRange = (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex, intParamColumnIndex];

            intRetVal = xlsRange.get_End(Microsoft.Office.Interop.Excel.XlDirection.xlDown).Row;
            return intRetVal;
        }

        //' <summary>
        //' 取得対象のデータを取得する
        //' </summary>
        //' <param name="intParamRowIndexStart">取得開始行インデックス</param>
        //' <param name="intParamRowIndexEnd">取得終了行インデックス</param>
        //' <param name="strParamColumnFrom">取得開始列のアルファベット</param>
        //' <param name="strParamColumnTo">取得終了列のアルファベット</param>
        //' <returns></returns>
        public object[,] GetTargetItems(int intParamRowIndexStart, int intParamRowIndexEnd
                                , string strParamColumnFrom, string strParamColumnTo)
        {
            // Column letters and row numbers are joined into A1 addresses. Example: rows 3 to 10
            // with columns "B" to "F" read B3:F10, and Value returns a 1-based array indexed
            // [1..8, 1..5] as [row, column].
            object[,] objRetVal;

            // Rangeの取得
            xlsRange = xlsWorkSheet.get_Range(
                string.Concat(strParamColumnFrom, intParamRowIndexStart.ToString()),
                string.Concat(strParamColumnTo, intParamRowIndexEnd.ToString()));

            // 1行1列の時は二次元配列にキャストしても関連付けられない。
            objRetVal = (object[,])xlsRange.Value;
            return objRetVal;
        }

        // 全シートを印刷
        internal void AllSheetPrintOn()
        {
            // Only sets the flag; EndJob reads it, and nothing in this class sets it back to
            // false.
            try
            {
                AllSheetPrint = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // 用紙のフッター部の設定
        internal void PageRightFooder()
        {
            try
            {
                // &D and &T are Excel header/footer codes for the print date and time.
                xlsWorkSheet.PageSetup.RightFooter = "&D &T";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // 用紙のフッター部の設定
        internal void PageLeftFooder(string Text)
        {
            try
            {
                // Text is set as given, so any & sequences in it are read by Excel as
                // header/footer codes.
                xlsWorkSheet.PageSetup.LeftFooter = Text;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void PageLeftHeader(string Text)
        {
            try
            {
                // The &8 prefix sets the font size of the following text to 8 points.
                xlsWorkSheet.PageSetup.LeftHeader = "&8 " + Text;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // 印刷範囲を設定するメソッド
        internal void SetPrintArea(int HRow1, int HRow2, int MRow1, int MCol1, int MRow2, int MCol2)
        {
            // HRow1 to HRow2 become title rows repeated at the top of each printed page;
            // MRow1/MCol1 and MRow2/MCol2 are the corners of the print area.
            try
            {

                xls.Range Rng = xlsWorkSheet.get_Range(xlsWorkSheet.Cells[MRow1, MCol1], xlsWorkSheet.Cells[MRow2, MCol2]);

                // With the absolute flags left at their defaults, the address is absolute A1 text
                // such as "$A$1:$I$60", which PrintArea accepts.
                string Address = Rng.get_Address(Type.Missing, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing);

                xlsWorkSheet.PageSetup.PrintArea = Address;
                // Example: HRow1 1 and HRow2 3 give "$1:$3".
                xlsWorkSheet.PageSetup.PrintTitleRows = "$" + HRow1.ToString() + ":$" + HRow2.ToString();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        ////Excelブックの印刷を行うメソッド
        internal void PrintOutBook()
        {
            try
            {
                // Positional PrintOut arguments: From=1, Preview=false, PrintToFile=false,
                // Collate=false; To, Copies and ActivePrinter keep Excel's defaults.
                xlsWorkBook.PrintOut(1, Type.Missing, Type.Missing, false, Type.Missing, false, false, Type.Missing);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        ////Excelシートの印刷を行うメソッド
        internal void PrintOutSheet()
        {
            try
            {
                // Same arguments as PrintOutBook, applied to the current sheet only.
                xlsWorkSheet.PrintOut(1, Type.Missing, Type.Missing, false, Type.Missing, false, false, Type.Missing);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        ////EXCELの選択フラグによりEXCELファイル表示、印刷或いはEXCELファイル保存を行うメソッド
        internal void EndJob(BaseInfo.Cyohyo CyohyoID)
        {
            try
            {
                // Each shorter EndJob overload fills its trailing numbers with int.MinValue and
                // forwards to the six-number version; in ExtraImage mode that value reaches
                // ExtraImageData unchanged.
                this.EndJob(CyohyoID, int.MinValue, int.MinValue, int.MinValue, int.MinValue, int.MinValue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // EXCELの選択フラグによりEXCELファイル表示、印刷或いはEXCELファイル保存を行うメソッド
        internal void EndJob(BaseInfo.Cyohyo CyohyoID, int TaikaiNo)
        {
            try
            {
                this.EndJob(CyohyoID, TaikaiNo, int.MinValue, int.MinValue, int.MinValue, int.MinValue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        // EXCELの選択フラグによりEXCELファイル表示、印刷或いはEXCELファイル保存を行うメソッド
        internal void EndJob(BaseInfo.Cyohyo CyohyoID, int TaikaiNo, int KyogiNo)
        {
            try
            {
                this.EndJob(CyohyoID, TaikaiNo, KyogiNo, int.MinValue, int.MinValue, int.MinValue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        // EXCELの選択フラグによりEXCELファイル表示、印刷或いはEXCELファイル保存を行うメソッド
        internal void EndJob(BaseInfo.Cyohyo CyohyoID, int TaikaiNo, int KyogiNo, int SubNo)
        {
            try
            {
                this.EndJob(CyohyoID, TaikaiNo, KyogiNo, SubNo, int.MinValue, int.MinValue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // EXCELの選択フラグによりEXCELファイル表示、印刷或いはEXCELファイル保存を行うメソッド
        internal void EndJob(BaseInfo.Cyohyo CyohyoID, int TaikaiNo, int KyogiNo, int SubNo, int RoundNo)
        {
            try
            {
                this.EndJob(CyohyoID, TaikaiNo, KyogiNo, SubNo, RoundNo, int.MinValue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // EXCELの選択フラグによりEXCELファイル表示、印刷或いはEXCELファイル保存を行うメソッド
        internal void EndJob(BaseInfo.Cyohyo CyohyoID, int TaikaiNo, int KyogiNo, int SubNo, int RoundNo, int KumiNo)
        {
            try
            {
                // Finishes the job according to the output mode; the seven-argument overload
                // differs in the ExcelVisible, template and KaniData branches.
                switch (ValueOutputFlg)
                {
                    // ' B.L.作成用のEXCELファイル作成を行う
                    case BaseInfo.prFlgItem.ExcelVisible:
                        // The workbook is shown first and, when an output path was given, saved
                        // over that path; with an empty path it is only shown.
                        this.Visible(true);
                        // 書かない限り他人が開けなくなる
                        if (!string.IsNullOrEmpty(ValueExcelOutputFile))
                        {
                            this.NewSave_OverWrite(ValueExcelOutputFile);
                        }
                        break;
                    case BaseInfo.prFlgItem.PrintOnly:
                        // PrintOnly prints and then closes the workbook and quits Excel, while
                        // ExcelAndPrint below prints and leaves Excel visible.
                        if (AllSheetPrint)
                        {
                            this.PrintOutBook();
                        }
                        else
                        {
                            this.PrintOutSheet();
                        }
                        this.Close();
                        this.Quit();
                        break;
                    case BaseInfo.prFlgItem.ExcelAndPrint:
                        if (AllSheetPrint)
                        {
                            this.PrintOutBook();
                        }
                        else
                        {
                            this.PrintOutSheet();
                        }
                        this.Visible(true);
                        break;
                    case BaseInfo.prFlgItem.ExtraImage:
                        this.CreateExtraImage(CyohyoID, TaikaiNo, KyogiNo, SubNo, RoundNo, KumiNo);
                        break;
                    case BaseInfo.prFlgItem.Html:
                        this.SaveByHtmlAndExcel();
                        break;
                    // 20170712 add 
                    case BaseInfo.prFlgItem.KaniData_Output:
                        // Turning DisplayAlerts off suppresses Excel's prompts during the save
                        // that follows; only this mode changes it.
                        xlsApplication.DisplayAlerts = false;
                        this.SaveByAllProgramResultTemplate();
                        break;
                    case BaseInfo.prFlgItem.AllProgramResultTemplate:
                    case BaseInfo.prFlgItem.AllProgramOrganizationTemplate:
                        // Template modes write a new file at the output path through NewSave; the
                        // all-event modes below use Save instead.
                        this.SaveByAllProgramResultTemplate();
                        break;
                    case BaseInfo.prFlgItem.AllProgram:
                    case BaseInfo.prFlgItem.AllResult:
                    case BaseInfo.prFlgItem.AllResult_E:
                    case BaseInfo.prFlgItem.AllProgramOrganization:
                        this.SaveByAllProgramResult();
                        break;
                    default:
                        break;
                }
                // Dispose runs after every branch, including default, and again in the catch
                // before rethrowing, so the instance is finished after EndJob.
                this.Dispose();
            }
            catch (Exception ex)
            {
                this.Dispose();
                throw ex;
            }
        }

        // EXCELの選択フラグによりEXCELファイル表示、印刷或いはEXCELファイル保存を行うメソッド
        internal void EndJob(BaseInfo.Cyohyo CyohyoID, int TaikaiNo, int KyogiNo, int SubNo, int RoundNo, int KumiNo, int sectionNo)
        {
            try
            {
                // Unlike the six-number version, ExcelVisible here only shows Excel without
                // saving; KaniData_Output, the template modes and AllProgramOrganization fall to
                // default and are not saved; ExtraImage also passes sectionNo.
                switch (ValueOutputFlg)
                {
                    case BaseInfo.prFlgItem.ExcelVisible:
                        this.Visible(true);
                        break;
                    case BaseInfo.prFlgItem.PrintOnly:
                        if (AllSheetPrint)
                        {
                            this.PrintOutBook();
                        }
                        else
                        {
                            this.PrintOutSheet();
                        }
                        this.Close();
                        this.Quit();
                        break;
                    case BaseInfo.prFlgItem.ExcelAndPrint:
                        if (AllSheetPrint)
                        {
                            this.PrintOutBook();
                        }
                        else
                        {
                            this.PrintOutSheet();
                        }
                        this.Visible(true);
                        break;
                    case BaseInfo.prFlgItem.ExtraImage:
                        this.CreateExtraImage(CyohyoID, TaikaiNo, KyogiNo, SubNo, RoundNo, KumiNo, sectionNo);
                        break;
                    case BaseInfo.prFlgItem.Html:
                        this.SaveByHtmlAndExcel();
                        break;
                    case BaseInfo.prFlgItem.AllProgram:
                    case BaseInfo.prFlgItem.AllResult:
                    case BaseInfo.prFlgItem.AllResult_E:
                        this.SaveByAllProgramResult();
                        break;
                    default:
                        break;
                }
                this.Dispose();
            }
            catch (Exception ex)
            {
                this.Dispose();
                throw ex;
            }
        }

        internal void SaveByHtmlAndExcel()
        {
            try
            {

                // Both outputs are derived from ValueOutputHTMLFile: the directory plus the file
                // name without extension.
                string OutPutDir = System.IO.Path.GetDirectoryName(ValueOutputHTMLFile);
                string FileName = System.IO.Path.GetFileNameWithoutExtension(ValueOutputHTMLFile);

                string ExcelDir = System.IO.Path.Combine(OutPutDir, @"Excel");
                string ExcelFileName = FileName + ".xls";

                // The Excel copy goes to an "Excel" subfolder with an .xls extension, whatever
                // extension the original path had.
                this.NewSave(System.IO.Path.Combine(ExcelDir, ExcelFileName));

                string HTMLDir = System.IO.Path.Combine(OutPutDir, @"Html");
                // The HTML save runs after the Excel save; SaveAs switches the open workbook to
                // the HTML file, so the order keeps the .xls written from the workbook as it was
                // built.
                NewSaveByHTML(HTMLDir, FileName);

                // The same close, quit and dispose sequence runs in the catch before rethrowing,
                // so Excel is shut down either way.
                this.Close();
                this.Quit();
                this.Dispose();

            }
            catch (Exception ex)
            {
                this.Close();
                this.Quit();
                this.Dispose();
                throw ex;
            }
        }

        // HTMLを保存する
        private void NewSaveByHTML(string DirPath, string FileName)
        {
            try
            {

                // The folder is resolved to a full path and created when absent, so SaveAs has a
                // directory to write into.
                DirPath = System.IO.Path.GetFullPath(DirPath);
                if (!(System.IO.Directory.Exists(DirPath)))
                {
                    System.IO.Directory.CreateDirectory(DirPath);
                }

                // Result is "<dir>\<name>.html".
                string HtmlFile = DirPath + @"\" + FileName + ".html";

                // ファイルの存在チェック
                if (System.IO.File.Exists(HtmlFile))
                {
                    // An existing page is removed together with its "<name>.files" folder of
                    // supporting files. The folder is checked only when the .html file exists.
                    System.IO.File.Delete(HtmlFile);
                    // 画像ファイルなどがあった場合は削除
                    if (System.IO.Directory.Exists(DirPath + @"\" + FileName + ".files"))
                    {
                        System.IO.Directory.Delete(DirPath + @"\" + FileName + ".files", true);
                    }
                }

                // Saves the active workbook of the application, not necessarily xlsWorkBook, in
                // Excel's HTML format.
                xlsApplication.ActiveWorkbook.SaveAs(HtmlFile, Excel.XlFileFormat.xlHtml, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                    Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void SaveByAllProgramResultTemplate()
        {
            // Writes the filled template to ValueExcelOutputFile, then shuts Excel down; the catch
            // runs the same shutdown before rethrowing.
            try
            {
                this.NewSave(ValueExcelOutputFile);
                this.Close();
                this.Quit();
                this.Dispose();
            }
            catch (Exception ex)
            {
                this.Close();
                this.Quit();
                this.Dispose();
                throw ex;
            }
        }

        internal void SaveByAllProgramResult()
        {
            // Calls Save with no path, unlike the template variant, which passes
            // ValueExcelOutputFile to NewSave; the file written is the workbook opened in Open
            // through AllProgramResultOpen.
            try
            {
                this.Save();
                this.Close();
                this.Quit();
                this.Dispose();
            }
            catch (Exception ex)
            {
                this.Close();
                this.Quit();
                this.Dispose();
                throw ex;
            }
        }


        private void CreateExtraImage(BaseInfo.Cyohyo CyochoID, int TaikaiNo, int KyogiNo, int SubNo, int RoundNo, int KumiNo)
        {
            try
            {

                // Maps the report id to the ExtraImage request type. Ids not listed throw before
                // anything is saved, so the workbook is still open when the exception leaves.
                MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.RequestType RType;

                //' 調査書種類によって、ExtraImage登録時のデータタイプを設定します。
                switch (CyochoID)
                {
                    case BaseInfo.Cyohyo.C050201:
                    case BaseInfo.Cyohyo.C050202:
                    case BaseInfo.Cyohyo.C050401:
                    case BaseInfo.Cyohyo.C050402:
                        RType = MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.RequestType.JyuusinListQualifier;
                        break;
                    case BaseInfo.Cyohyo.C050301:
                    case BaseInfo.Cyohyo.C050501:
                        RType = MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.RequestType.JyuniListQualifier;
                        break;
                    case BaseInfo.Cyohyo.C080101:
                    case BaseInfo.Cyohyo.C080102:
                    case BaseInfo.Cyohyo.C080103:
                        RType = MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.RequestType.SankasyaKirokuQualifier;
                        break;
                    case BaseInfo.Cyohyo.C090101:
                    case BaseInfo.Cyohyo.C090102:
                    case BaseInfo.Cyohyo.C090111:
                    case BaseInfo.Cyohyo.C090112:
                    case BaseInfo.Cyohyo.C090201:
                    case BaseInfo.Cyohyo.C090202:
                    case BaseInfo.Cyohyo.C090301:
                    case BaseInfo.Cyohyo.C090302:
                    case BaseInfo.Cyohyo.C090305:
                    case BaseInfo.Cyohyo.C090401:
                    case BaseInfo.Cyohyo.C090402:
                    case BaseInfo.Cyohyo.C090403:
                    case BaseInfo.Cyohyo.C090404:
                    case BaseInfo.Cyohyo.C090405:
                    case BaseInfo.Cyohyo.C090501:
                    case BaseInfo.Cyohyo.C090502:
                    case BaseInfo.Cyohyo.C090503:
                    case BaseInfo.Cyohyo.C090504:
                    case BaseInfo.Cyohyo.C090511:
                        // 第80回大会に向けて個人種目得点報告書も行/列変更対応をいれる
                        RType = MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.RequestType.KojinsyumokutokutenListQualifier;
                        break;
                    // 20170802
                    case BaseInfo.Cyohyo.C090601:
                    case BaseInfo.Cyohyo.C090701:
                        RType = RequestType.ShukketsuRirekiListQualifier;

                        break;
                    case BaseInfo.Cyohyo.C090602:
                    case BaseInfo.Cyohyo.C090702:
                        RType = RequestType.TuukaRirekiListQualifier;
                        break;
                    case BaseInfo.Cyohyo.C090703:
                        RType = RequestType.SyukkeInfoTyousaListQualifier;
                        break;
                    case BaseInfo.Cyohyo.C110101:
                        RType = RequestType.HouimeiyakutankaKijunyorikuListQualifier;
                        break;
                    case BaseInfo.Cyohyo.C120101:
                        RType = RequestType.TaisakukiroqueQualifier;
                        break;
                    case BaseInfo.Cyohyo.C130101:
                    case BaseInfo.Cyohyo.C130102:
                        RType = RequestType.ReikinKansyaNofuListQualifier;
                        break;
                    case BaseInfo.Cyohyo.C140101:
                    case BaseInfo.Cyohyo.C140102:
                    case BaseInfo.Cyohyo.C140103:
                        RType = RequestType.FukaHoshikinIchiranQualifier;
                        break;
                    default:
                        throw new Exception("印刷監視のExtraImageDataクラスのRequestTypeプロパティに設定する値を選択できませんでした。")
                        {
                            Source = "MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass.CreateExtraImage(BaseInfo.Cyohyo CyochoID, int TaikaiNo, int KyogiNo, int SubNo, int RoundNo, int KumiNo)"
                        };
                }
                {
                // The workbook is saved to a temporary path, and Close, Quit and Dispose run
                // before Register is given TargetFilePath. The numbers passed in, int.MinValue
                // when not supplied, go straight into the ExtraImageData fields.
                string tmpPath = this.GetTempFilePath();

                //' 書き込んだファイルをいったん、テンポラリ出力
                this.NewSave(tmpPath);
                //' Excelアプリケーション終了
                this.Close();
                this.Quit();
                // Register has to be done with the file when it returns, because the temporary
                // file is deleted on the next step; if Register throws, the deletion is skipped.
                this.Dispose();

                //' ExtraImage登録
                MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.ExtraImageRecorder.Register(new ExtraImageData
                {
                    CompetitionNo = TaikaiNo,
                    EventNo = KyogiNo,
                    SubNo = SubNo,
                    RoundNo = RoundNo,
                    GroupNo = KumiNo,
                    DataType = DataType.NotStatic,
                    RequestType = RType,
                    TargetFilePath = tmpPath
                });

                // ' 登録しておわり
                this.DeleteFile(tmpPath);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //' ExtraImageへのImport
        private void CreateExtraImage(BaseInfo.Cyohyo CyochoID, int TaikaiNo, int KyogiNo, int SubNo, int RoundNo, int KumiNo, int sectionNo)
        {
            try
            {

                // Same flow as the six-argument overload, plus SectionNo and a RequestSubType. Ids
                // C090111, C090112, C090305, C090405 and C090511 are not listed here and fall to
                // the throwing default.
                MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.RequestType RType;
                // Stays NONE except for the ids that set it below.
                RequestSubType requestSubType = RequestSubType.NONE;

                //' 調査書種類によって、ExtraImage登録時のデータタイプを設定します。
                switch (CyochoID)
                {
                    case BaseInfo.Cyohyo.C050201:
                    case BaseInfo.Cyohyo.C050202:
                    case BaseInfo.Cyohyo.C050401:
                    case BaseInfo.Cyohyo.C050402:
                        RType = RequestType.JyuusinListQualifier;
                        break;
                    case BaseInfo.Cyohyo.C050301:
                    case BaseInfo.Cyohyo.C050501:
                        RType = RequestType.JyuniListQualifier;
                        break;
                    case BaseInfo.Cyohyo.C080101:
                    case BaseInfo.Cyohyo.C080102:
                    case BaseInfo.Cyohyo.C080103:
                        RType = RequestType.SankasyaKirokuQualifier;
                        break;
                    case BaseInfo.Cyohyo.C090101:
                    case BaseInfo.Cyohyo.C090102:
                    case BaseInfo.Cyohyo.C090201:
                    case BaseInfo.Cyohyo.C090202:
                    case BaseInfo.Cyohyo.C090301:
                    case BaseInfo.Cyohyo.C090302:
                    case BaseInfo.Cyohyo.C090401:
                    case BaseInfo.Cyohyo.C090402:
                    case BaseInfo.Cyohyo.C090403:
                    case BaseInfo.Cyohyo.C090404:
                    case BaseInfo.Cyohyo.C090501:
                    case BaseInfo.Cyohyo.C090502:
                    case BaseInfo.Cyohyo.C090503:
                    case BaseInfo.Cyohyo.C090504:
                        // 第80回大会に向けて個人種目得点報告書も行/列変更対応をいれる
                        RType = MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.RequestType.KojinsyumokutokutenListQualifier;
                        break;
                    // 20170802
                    case BaseInfo.Cyohyo.C090601:
                    case BaseInfo.Cyohyo.C090701:
                        RType = RequestType.ShukketsuRirekiListQualifier;
                        // C090601 and C090701 are the only ids here that set both the attendance
                        // request type and a subtype.
                        requestSubType = RequestSubType.SHUKKETSU_RIREKI_WITHOUT_ORDER;

                        break;
                    case BaseInfo.Cyohyo.C090602:
                    case BaseInfo.Cyohyo.C090702:
                        RType = RequestType.TuukaRirekiListQualifier;
                        break;
                    case BaseInfo.Cyohyo.C090703:
                        RType = RequestType.SyukkeInfoTyousaListQualifier;
                        // C090703 likewise gets its own subtype in addition to its request type.
                        requestSubType = RequestSubType.SYUKKEINFO_CHOSA_WITHOUT_ORDER;
                        break;
                    case BaseInfo.Cyohyo.C110101:
                        RType = RequestType.HouimeiyakutankaKijunyorikuListQualifier;
                        break;
                    case BaseInfo.Cyohyo.C120101:
                        RType = RequestType.TaisakukiroqueQualifier;
                        break;
                    case BaseInfo.Cyohyo.C130101:
                    case BaseInfo.Cyohyo.C130102:
                        RType = RequestType.ReikinKansyaNofuListQualifier;
                        break;
                    case BaseInfo.Cyohyo.C140101:
                    case BaseInfo.Cyohyo.C140102:
                    case BaseInfo.Cyohyo.C140103:
                        RType = RequestType.FukaHoshikinIchiranQualifier;
                        break;
                    default:
                        throw new Exception("印刷監視のExtraImageDataクラスのRequestTypeプロパティに設定する値を選択できませんでした。")
                        {
                            Source = "MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass.CreateExtraImage(BaseInfo.Cyohyo CyochoID, int TaikaiNo, int KyogiNo, int SubNo, int RoundNo, int KumiNo)"
                        };
                }

                {

                // Same save, shutdown, register and delete order as the six-argument overload,
                // with SectionNo and RequestSubType added to the registered data.
                string tmpPath = this.GetTempFilePath();

                //' 書き込んだファイルをいったん、テンポラリ出力
                this.NewSave(tmpPath);
                //' Excelアプリケーション終了
                this.Close();
                this.Quit();
                this.Dispose();

                //' ExtraImage登録
                MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.ExtraImageRecorder.Register(new MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.ExtraImage.ExtraImageData
                {
                    CompetitionNo = TaikaiNo,
                    EventNo = KyogiNo,
                    SubNo = SubNo,
                    RoundNo = RoundNo,
                    GroupNo = KumiNo,
                    SectionNo = sectionNo,
                    DataType = DataType.NotStatic,
                    RequestType = RType,
                    RequestSubType = requestSubType,
                    TargetFilePath = tmpPath
                });

                // ' 登録しておわり
                this.DeleteFile(tmpPath);

                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // 貼り付けたオブジェクトの高さと幅から次の出力位置を求める
        internal void AutoScroll(ExcelSubClass ExcelObj, ref int Row, ref int Col)
        {
            // Finds the next paste position below and right of an embedded object.
            // ExcelObj.AllHeight and AllWidth are compared with cell heights and widths, so they
            // are expected in the same point units.
            try
            {

                double ExcelHeight = 0;
                double ExcelWidth = 0;
                double MyExcelHeight = ExcelObj.AllHeight;
                double MyExcelWidth = ExcelObj.AllWidth;
                Excel.Range Rng;

                // Subtracts row heights from Row downward until the remaining height goes
                // negative. Example: a 40-point object, 15-point rows, Row=5: 25 left at row 6, 10
                // left at row 7, -5 at row 7 stops the loop, then Row becomes 8.
                while (true)
                {
                    Rng = (Excel.Range)xlsWorkSheet.Cells[Row, 1];
                    ExcelHeight = double.Parse(Rng.Height.ToString());
                    MyExcelHeight = MyExcelHeight - ExcelHeight;
                    if (MyExcelHeight < 0)
                    {
                        break;
                    }
                    Row = Row + 1;
                }

                // Moves one row past the last row the object covers, so the next object starts
                // below it.
                Row = Row + 1;

                // Column counting starts at column 1, not at Col. Example: width 100 with 48-point
                // columns leaves 52, then 4, then goes negative at column 3, so CntCol is 3.
                int CntCol = 1;

                while (true)
                {
                    Rng = (Excel.Range)xlsWorkSheet.Cells[1, CntCol];
                    ExcelWidth = double.Parse(Rng.Width.ToString());
                    MyExcelWidth = MyExcelWidth - ExcelWidth;
                    if (MyExcelWidth < 0)
                    {
                        break;
                    }
                    CntCol++;
                }

                // Col is only raised, never lowered, so the widest object placed so far sets the
                // column.
                if (Col < CntCol)
                {
                    Col = CntCol;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void Line_Delete(int row1, int col1, int row2, int col2)
        {
            try
            {
                // Bottom border with a hairline weight and MyLineStyle.Nothing;
                // InsertKyogiNitteiTitle applies it to columns 1 to 9 of the rows around an
                // inserted title.
                this.Line(row1, col1, row2, col2, ExcelBaseClass.MyLinePosition.Bottom, ExcelBaseClass.MyLineBold.B1_Hairline, ExcelBaseClass.MyLineStyle.Nothing);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void Line(int row1, int col1, int row2, int col2)
        {
            try
            {
                // Bottom border using the remaining defaults of the base Line overload.
                this.Line(row1, col1, row2, col2, ExcelBaseClass.MyLinePosition.Bottom);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void Line2(int row1, int col1, int row2, int col2)
        {
            try
            {
                // Like Line, but on the top edge of the range.
                this.Line(row1, col1, row2, col2, ExcelBaseClass.MyLinePosition.Top);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void Line3(int row1, int col1, int row2, int col2)
        {
            try
            {
                // Dotted hairline on the bottom edge.
                this.Line(row1, col1, row2, col2, ExcelBaseClass.MyLinePosition.Bottom, ExcelBaseClass.MyLineBold.B1_Hairline, ExcelBaseClass.MyLineStyle.Dot);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //' 20170712 
        internal void Line3_Tate_Left(int row1, int col1, int row2, int col2)
        {
            try
            {
                // Dotted hairline on the left edge.
                this.Line(row1, col1, row2, col2, ExcelBaseClass.MyLinePosition.Left, ExcelBaseClass.MyLineBold.B1_Hairline, ExcelBaseClass.MyLineStyle.Dot);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //' 20170712 
        internal void Line3_Tate_Right(int row1, int col1, int row2, int col2)
        {
            try
            {
                // Dotted hairline on the right edge.
                this.Line(row1, col1, row2, col2, ExcelBaseClass.MyLinePosition.Right, ExcelBaseClass.MyLineBold.B1_Hairline, ExcelBaseClass.MyLineStyle.Dot);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void Line4(int row1, int col1, int row2, int col2)
        {
            try
            {
                // Thin double line on the bottom edge.
                this.Line(row1, col1, row2, col2, ExcelBaseClass.MyLinePosition.Bottom, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Double);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // 改ページ箇所設定
        internal void AddPageBreakPoint(int Row)
        {
            try
            {
                // Only records the row; the sheet is not changed until SetAdjustRow, SetPrintLine
                // or an insert method reads the list. The first row added becomes entry 0, the
                // starting row.
                LineKumiList.Add(Row);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void ClearPageBreakPoint()
        {
            try
            {
                // Empties the row list so a new block of rows can be recorded.
                LineKumiList.Clear();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void AddPageBreakPointRoundmei(string roundmei)
        {
            try
            {
                // Captions must be added in the same order as the rows, since they are matched by
                // index.
                LineRoundList.Add(roundmei);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void ClearPageBreakPointRoundmei()
        {
            try
            {
                // Empties the caption list.
                LineRoundList.Clear();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void AddPageBreakPointKyogiNitteiColumnTitle(List<string> titleList)
        {
            try
            {
                // Stores the list reference itself; InsertKyogiNitteiTitle reads it at the same
                // index as the row list.
                this.kyogiNitteiColumnTitleList.Add(titleList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal void ClearPageBreakPointKyogiNitteiColumnTitle()
        {
            try
            {
                // Empties the column-title lists.
                this.kyogiNitteiColumnTitleList.Clear();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // 改ページ位置を偶数・奇数行に合わせて調整する
        internal void SetAdjustRow(int LastRow)
        {
            // Uses the parity of LineKumiList[0]. For each row j from that row up to LastRow-1
            // whose parity differs, an existing break at row j gets a new break added one row up.
            // Example: start row 10, break at row 25 gives a break at row 24. Throws when the list
            // is empty.
            try
            {

                Excel.Range Rng;
                var HorizontalPage = xlsWorkSheet.HPageBreaks;
                int pageBreakIndex;
                int i = LineKumiList[0];
                int k = i % 2;
                bool lineFlg = false;

                // 偶数か奇数かの判定
                for (int j = i; j < LastRow; j++)
                {
                    //' 偶数か奇数かで処理を変える
                    if (j % 2 == 0)
                    {
                        if (k != 0)
                        {
                            lineFlg = true;
                        }
                    }
                    else
                    {
                        if (k == 0)
                        {
                            lineFlg = true;
                        }
                    }

                    if (lineFlg)
                    {
                        Rng = (Excel.Range)xlsWorkSheet.Rows[j, Type.Missing];
                        // PageBreak reports whether the row starts an automatic or a manual page;
                        // other values leave the row unchanged.
                        pageBreakIndex = Rng.PageBreak;
                        switch (pageBreakIndex)
                        {
                            case ((int)Excel.Constants.xlAutomatic):                      // Excel制御の改ページ
                            case ((int)Excel.XlPageBreak.xlPageBreakManual):              // 手動設定の改ページ
                                Rng = (Excel.Range)xlsWorkSheet.Rows[j - 1, Type.Missing];
                                HorizontalPage.Add(Rng);
                                break;
                        }
                        lineFlg = false;
                    }
                }

            }
            catch (Exception ex)
            {
                // On failure, screen updating is switched back on before rethrowing, so Excel does
                // not stay frozen.
                if (xlsApplication != null)
                {
                    xlsApplication.ScreenUpdating = true;
                }
                throw ex;
            }
        }

        // 改ページ位置設定
        internal void SetPrintLine(int LastRow)
        {
            // Appends LastRow as a closing boundary, then keeps block boundaries off page splits
            // by moving a break that falls inside a block up to that block's start row.
            try
            {

                // Appending changes the list itself, so calling this twice adds LastRow twice.
                AddPageBreakPoint(LastRow);

                // 組数が２組以下の場合は改ページ位置を調整しない
                if (LineKumiList.Count <= 2) { return; }

                Excel.Range Rng;

                int Kumi_Idx = LineKumiList[1];
                int Kumi_Idx2;
                int Position;

                Excel.HPageBreaks HorizontalPage = xlsWorkSheet.HPageBreaks;

                int AdjPoint = 0;
                int KumiStartRow = Kumi_Idx;

                bool Flg;

                for (int Idx = 2; Idx < LineKumiList.Count; Idx++)
                {
                    Kumi_Idx2 = LineKumiList[Idx];

                    // A boundary above the current scan start is only taken as the new block
                    // start, without scanning.
                    if (Kumi_Idx2 < KumiStartRow)
                    {
                        Kumi_Idx = Kumi_Idx2;
                        continue;
                    }

                    Flg = false;

                    // Scans rows from the current scan start through the next boundary. A break
                    // exactly on the boundary is re-added there; a break earlier in the range adds
                    // a break at the block start and ends the scan.
                    for (int Idx2 = KumiStartRow; Idx2 <= Kumi_Idx2; Idx2++)
                    {
                        Rng = (Excel.Range)xlsWorkSheet.Rows[Idx2, Type.Missing];
                        Position = Rng.PageBreak;

                        switch (Position)
                        {
                            case ((int)Excel.Constants.xlAutomatic):                      // Excel制御の改ページ
                            case ((int)Excel.XlPageBreak.xlPageBreakManual):              // 手動設定の改ページ
                                if (Idx2 == Kumi_Idx2)
                                {
                                    Rng = (Excel.Range)xlsWorkSheet.Rows[Idx2, Type.Missing];
                                }
                                else
                                {
                                    Flg = true;
                                    Rng = (Excel.Range)xlsWorkSheet.Rows[Kumi_Idx, Type.Missing];
                                }
                                HorizontalPage.Add(Rng);
                                if (AdjPoint == 0)
                                {
                                    // Set once, from the first break found: that break's row,
                                    // minus entry 0, minus 5. Example: entry 0 at 5 and a first
                                    // break at 52 give 42.
                                    AdjPoint = Idx2 - LineKumiList[0] - 5;
                                }
                                break;
                        }

                        if (Flg)
                        {
                            break;
                        }
                    }

                    // No break inside the block, so scanning resumes from the boundary itself.
                    if (!Flg)
                    {
                        Kumi_Idx = Kumi_Idx2;
                        KumiStartRow = Kumi_Idx2;
                        continue;
                    }

                    //' 組合せ幅により、改ページ表示位置を調整し、かぶらない様にする
                    if (Kumi_Idx2 < (Kumi_Idx + AdjPoint))
                    {
                        KumiStartRow = Kumi_Idx + AdjPoint;
                    }
                    else
                    {
                        KumiStartRow = Kumi_Idx2;
                    }

                    Kumi_Idx = Kumi_Idx2;

                }

            }
            catch (Exception ex)
            {
                if (xlsApplication != null)
                {
                    xlsApplication.ScreenUpdating = true;
                }
                throw ex;
            }
        }

        // 行挿入によりずれた改ページ位置を調整し、改ページ追加
        internal void InsertRoundTyakudoriMei()
        {
            // Inserts a caption row and a spacer row before each block whose start row begins a
            // page and whose column A text differs from LineRoundList at the same index. Entries
            // from 1 onward are checked.
            try
            {

                if (LineKumiList.Count <= 2) { return; }

                Excel.HPageBreaks HorizontalPage = xlsWorkSheet.HPageBreaks;
                Excel.Range Rng;
                Excel.Range Rng1;
                int Position;
                int Kumi_Idx2;
                int AdjPoint = 0;
                bool InsertFlg = false;

                for (int Idx = 1; Idx < LineKumiList.Count; Idx++)
                {

                    // AdjPoint adds the rows already inserted above, so the stored row number
                    // still points at the block start.
                    Kumi_Idx2 = LineKumiList[Idx] + AdjPoint;

                    Rng = (Excel.Range)xlsWorkSheet.Rows[Kumi_Idx2, Type.Missing];
                    Position = Rng.PageBreak;
                    switch (Position)
                    {
                        case ((int)Excel.Constants.xlAutomatic):                      // Excel制御の改ページ
                        case ((int)Excel.XlPageBreak.xlPageBreakManual):              // 手動設定の改ページ
                            Rng1 = (Excel.Range)xlsWorkSheet.Cells[Kumi_Idx2, 1];
                            // A row with empty column A gets no caption.
                            if (Rng1.Value2 != null)
                            {
                                var str = Rng1.Value2.ToString();
                                // The first two tests together mean LineRoundList has an entry at
                                // Idx; the compare skips blocks that already show the same caption
                                // text.
                                if (LineRoundList.Count >= Idx && LineRoundList.Count != Idx && LineRoundList[Idx].CompareTo(str) != 0)
                                {
                                    // Inserts two rows at the block start, pushing it down two
                                    // rows.
                                    RowInsert(Kumi_Idx2);
                                    RowInsert(Kumi_Idx2 + 1);

                                    var fmt = new ExcelWriteFormat();
                                    fmt.SetFontSize = 12;
                                    fmt.SetFontBold = true;
                                    fmt.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                                    this.Write2(Kumi_Idx2, 1, LineRoundList[Idx], fmt);
                                    // Caption row height 15, then a 6-point spacer row.
                                    this.SetRowHeight(Kumi_Idx2, 1, 15, fmt);

                                    this.SetRowHeight(Kumi_Idx2 + 1, 1, 6, fmt);

                                    Rng.PageBreak = ((int)Excel.Constants.xlManual);
                                    // A break is added at the caption row so the caption starts
                                    // the new page.
                                    Rng = (Excel.Range)xlsWorkSheet.Rows[Kumi_Idx2, Type.Missing];
                                    HorizontalPage.Add(Rng);

                                    InsertFlg = true;

                                }

                            }
                            break;
                    }

                    // The entry is updated with the offset from earlier insertions only; rows
                    // inserted at this entry sit at its own row, so it now points at the caption
                    // row.
                    LineKumiList[Idx] = LineKumiList[Idx] + AdjPoint;

                    if (InsertFlg)
                    {
                        // Each insertion shifts every later block down by two rows.
                        AdjPoint = AdjPoint + 2;
                        InsertFlg = false;
                    }
                }

            }
            catch (Exception ex)
            {
                if (xlsApplication != null)
                {
                    xlsApplication.ScreenUpdating = true;
                }
                throw ex;
            }
        }

        internal void InsertKyogiNitteiTitle()
        {
            // Like InsertRoundTyakudoriMei, but inserts three rows: a caption row, a 6-point
            // spacer, and a 12-point row of column titles from kyogiNitteiColumnTitleList at the
            // same index.
            try
            {

                if (LineKumiList.Count <= 2) { return; }

                Excel.HPageBreaks HorizontalPage = xlsWorkSheet.HPageBreaks;
                Excel.Range Rng;
                Excel.Range Rng1;
                int Position;
                int Kumi_Idx2;
                int AdjPoint = 0;
                bool InsertFlg = false;

                for (int Idx = 1; Idx < LineKumiList.Count; Idx++)
                {

                    Kumi_Idx2 = LineKumiList[Idx] + AdjPoint;

                    Rng = (Excel.Range)xlsWorkSheet.Rows[Kumi_Idx2, Type.Missing];
                    Position = Rng.PageBreak;
                    switch (Position)
                    {
                        case ((int)Excel.Constants.xlAutomatic):                      // Excel制御の改ページ
                        case ((int)Excel.XlPageBreak.xlPageBreakManual):              // 手動設定の改ページ
                            Rng1 = (Excel.Range)xlsWorkSheet.Cells[Kumi_Idx2, 1];
                            if (Rng1.Value2 != null)
                            {
                                var str = Rng1.Value2.ToString();
                                // When LineRoundList has entry Idx, kyogiNitteiColumnTitleList
                                // needs one at that index too, or the title loop below throws.
                                if (LineRoundList.Count >= Idx && LineRoundList.Count != Idx && LineRoundList[Idx].CompareTo(str) != 0)
                                {
                                    RowInsert(Kumi_Idx2);
                                    RowInsert(Kumi_Idx2 + 1);
                                    RowInsert(Kumi_Idx2 + 2);

                                    // Applies Line_Delete to columns 1 to 9 on the row above and
                                    // on the three new rows.
                                    Line_Delete(Kumi_Idx2 - 1, 1, Kumi_Idx2 - 1, 9);
                                    Line_Delete(Kumi_Idx2, 1, Kumi_Idx2, 9);
                                    Line_Delete(Kumi_Idx2 + 1, 1, Kumi_Idx2 + 1, 9);
                                    Line_Delete(Kumi_Idx2 + 2, 1, Kumi_Idx2 + 2, 9);

                                    var fmt = new ExcelWriteFormat();
                                    fmt.SetFontSize = 12;
                                    fmt.SetFontBold = true;
                                    fmt.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                                    this.Write2(Kumi_Idx2, 1, LineRoundList[Idx], fmt);
                                    this.SetRowHeight(Kumi_Idx2, 1, 15, fmt);

                                    fmt.SetFontSize = 8;
                                    fmt.SetFontBold = false;
                                    for (int j = 0; j < this.kyogiNitteiColumnTitleList[Idx].Count; j++)
                                    {
                                        // Titles are written with the plain Write overload; fmt
                                        // settings do not reach these cells.
                                        this.Write(Kumi_Idx2 + 2, j + 1, this.kyogiNitteiColumnTitleList[Idx][j]);
                                    }
                                    // Bottom border under the title row across columns 1 to 9.
                                    this.Line(Kumi_Idx2 + 2, 1, Kumi_Idx2 + 2, 9);
                                    // The format changes after the caption is written only affect
                                    // the SetRowHeight calls that follow.
                                    fmt.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                                    this.SetRowHeight(Kumi_Idx2 + 1, 1, 6, fmt);
                                    this.SetRowHeight(Kumi_Idx2 + 2, 1, 12, fmt);

                                    // A break is added at the caption row so caption, spacer and
                                    // titles start a page together.
                                    Rng.PageBreak = ((int)Excel.Constants.xlManual);
                                    Rng = (Excel.Range)xlsWorkSheet.Rows[Kumi_Idx2, Type.Missing];
                                    HorizontalPage.Add(Rng);

                                    InsertFlg = true;

                                }

                            }
                            break;
                    }

                    LineKumiList[Idx] = LineKumiList[Idx] + AdjPoint;

                    if (InsertFlg)
                    {
                        // Three rows were inserted, so later entries shift by three.
                        AdjPoint = AdjPoint + 3;
                        InsertFlg = false;
                    }
                }

            }
            catch (Exception ex)
            {
                if (xlsApplication != null)
                {
                    xlsApplication.ScreenUpdating = true;
                }
                throw ex;
            }
        }
        
        // 改ページ位置設定
        internal void SetPageBreakLine(int SyuKbn, int SubSyuKbn, int StartRow, int EndRow)
        {
            // No menu text is passed, so AdjustRow chooses the row group size from the event
            // codes.
            this.SetPageBreakLine(SyuKbn, SubSyuKbn, null, 0, StartRow, EndRow);
        }
        internal void SetPageBreakLine(int Row)
        {
            // Sets a manual break above Row without any group alignment.
            Excel.HPageBreaks HorizontalPage = xlsWorkSheet.HPageBreaks;
            Excel.Range Rng = (Excel.Range)xlsWorkSheet.Rows[Row, Type.Missing];
            Rng.PageBreak = ((int)Excel.Constants.xlManual);
            HorizontalPage.Add(Rng);
        }

        internal void SetPageBreakLine(string menu, int StartRow, int EndRow)
        {
            // A null or empty menu does nothing, so the menu overloads never fall back to the
            // event-code path.
            if (string.IsNullOrEmpty(menu)) { return; }
            this.SetPageBreakLine(0, 0, menu, 0, StartRow, EndRow);
        }
        internal void SetPageBreakLine(string menu, int Lapcnt, int StartRow, int EndRow)
        {
            if (string.IsNullOrEmpty(menu)) { return; }
            this.SetPageBreakLine(0, 0, menu, Lapcnt, StartRow, EndRow);
        }

        // 改ページ位置設定
        internal void SetPageBreakLine(int SyuKbn, int SubSyuKbn, string menu, int Lapcnt, int StartRow, int EndRow)
        {
            // Rows after StartRow up to EndRow are checked; each existing break is re-added at the
            // row AdjustRow returns. An empty range does nothing.
            if (EndRow < StartRow) { return; }

            int Position = 0;
            Excel.Range Rng;
            var HorizontalPage = xlsWorkSheet.HPageBreaks;
            for (int i = StartRow; i <= EndRow; i++)
            {
                // StartRow itself is skipped, so a break there is left as is.
                if (i != StartRow)
                {
                    Rng = (Excel.Range)xlsWorkSheet.Rows[i, Type.Missing];
                    Position = Rng.PageBreak;
                    switch (Position)
                    {
                        case ((int)Excel.Constants.xlAutomatic):                      // Excel制御の改ページ
                        case ((int)Excel.XlPageBreak.xlPageBreakManual):              // 手動設定の改ページ
                            var index = AdjustRow(SyuKbn, SubSyuKbn, menu, Lapcnt, i, StartRow);
                            Rng = (Excel.Range)xlsWorkSheet.Rows[index, Type.Missing];
                            HorizontalPage.Add(Rng);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        private int AdjustRow(int SyuKbn, int SubSyuKbn, string menu, int Lapcnt, int PageBreakRow, int StartRow)
        {
            // Moves a break row back to the start of its group of MOD rows counted from StartRow;
            // MOD 0 leaves it unchanged.
            int ret = 0;
            int span = 0;
            int MOD = 0;

            if (string.IsNullOrEmpty(menu))
            {
                // A Mixed event uses its sub-type code for the lookup.
                var tmpSyuKbn = SyuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code
                                ? SubSyuKbn
                                : SyuKbn;

                // Track,WalkingRace
                MOD = (tmpSyuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code
                    || tmpSyuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindless")).Code
                    || tmpSyuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("TrackWithLap")).Code
                    || tmpSyuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("TrackLapSeparate")).Code
                    || tmpSyuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("WalkingRace")).Code) ? 1
                    : tmpSyuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code ? 4
                    : tmpSyuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("LongRelayRace")).Code ? 3
                    : tmpSyuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfHeight")).Code
                    || tmpSyuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code
                    || tmpSyuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("Throwing")).Code
                    || tmpSyuKbn == ((GenericCodeValue)AthleticEventMap.GetValue("RoadRace")).Code ? 2
                    : 0;
            }
            else
            {
                switch (menu)
                {
                    // Menu names override the event codes: "MixedTotal" groups by 3 and
                    // "LongRelayOrder" by Lapcnt; other names give 0.
                    case "MixedTotal":
                        MOD = 3;
                        break;
                    case "LongRelayOrder":
                        MOD = Lapcnt;
                        break;
                    default:
                        MOD = 0;
                        break;
                }
            }

            if (MOD == 0)
            {
                // Returned unchanged; MOD 1 also returns the same row, since the remainder is 0.
                return PageBreakRow;
            }

            // Example: StartRow 10, MOD 4, break at row 27: span is 17 % 4 = 1, so the break moves
            // to row 26.
            span = (PageBreakRow - StartRow) % MOD;
            ret = PageBreakRow - span;

            return ret;
        }

        // 行の高さの行を１行全体の行の高さにコピーする
        internal void RowHeightCopy(int Crow1, int Crow2, int Prow1, int Prow2)
        {

            // Copies the heights of rows Crow1 to Crow2 onto the same number of rows starting at
            // Prow1; Prow2 is not read. Example: 3 to 5 onto 20 sets rows 20, 21 and 22. Nothing
            // happens when Crow2 < Crow1.
            try
            {

                var rg = xlsWorkSheet.Rows;

                for (int i = 0; i <= Crow2 - Crow1; i++)
                {
                    var rg_c = (Excel.Range)rg[i + Crow1, System.Reflection.Missing.Value];
                    var rg_p = (Excel.Range)rg[i + Prow1, System.Reflection.Missing.Value];

                    // 元のセルとマージセルの高さを合わせる
                    rg_p.RowHeight = rg_c.RowHeight;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // 改ページ制御メソッド
        internal void AddPageBreakPointForKirokuyoushi(int rowIndex)
        {
            // Adds a break above rowIndex without first setting the row's PageBreak property.
            try
            {
                var rg = xlsWorkSheet.Rows;
                var r_rg = (Excel.Range)rg[rowIndex, System.Reflection.Missing.Value];
                var hPage = xlsWorkSheet.HPageBreaks;
                hPage.Add(r_rg);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // 印刷範囲を設定するメソッド
        internal void SetPrintArea(int Srow, int Scol, int Erow, int Ecol)
        {
            // Sets only the print area; the title rows stay as they were.
            try
            {

                xls.Range rg = xlsWorkSheet.get_Range(xlsWorkSheet.Cells[Srow, Scol], xlsWorkSheet.Cells[Erow, Ecol]);

                string MJ = rg.get_Address(System.Type.Missing, System.Type.Missing, Excel.XlReferenceStyle.xlA1, System.Type.Missing, System.Type.Missing);

                this.xlsWorkSheet.PageSetup.PrintArea = MJ;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // フォントサイズ制御メソッド
        internal void SetFontSize(int SrowIndex, int ErowIndex, int FontSize)
        {
            // Applies the size to every cell in whole rows SrowIndex through ErowIndex, both
            // included.
            try
            {
                var rg = xlsWorkSheet.Rows;
                var srg = (Excel.Range)rg[SrowIndex, System.Reflection.Missing.Value];
                var erg = (Excel.Range)rg[ErowIndex, System.Reflection.Missing.Value];

                xlsWorkSheet.get_Range(srg, erg).Font.Size = FontSize;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }

}
