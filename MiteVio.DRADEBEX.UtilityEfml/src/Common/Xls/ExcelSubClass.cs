/*
 * Wraps one Excel application, one new workbook and its first sheet so a caller can build a sheet,
 * measure a block of cells and keep the result in a temporary file. The constructor opens
 * everything, saves the empty workbook to the temp path at once and sets the sheet font. After
 * that, SubSave overwrites that file and SizeCheck stores a block's height and width for AllHeight
 * and AllWidth. Delete releases the COM objects through Dispose and then removes the file. The
 * handles live in fields shared with ExcelBaseClass and are nulled by Dispose, so no other member
 * can be used after it.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xls
{
    class ExcelSubClass : ExcelBaseClass
    {
        protected Excel.Sheets ExcelWorkSheets;
        private string FilePath;
        /// <summary>
        /// Height and Width hold the result of the last SizeCheck; both are 0 before the first call
        /// and after a value that cannot be parsed.
        /// </summary>
        private double Height;//縦幅
        private double Width;//横幅

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal ExcelSubClass()
        {
            try
            {
                FilePath = GetTempFilePath();
                ExcelWorkSheets = null;

                xlsApplication = new Excel.ApplicationClass();
                ExcelWorkBooks = xlsApplication.Workbooks;
                xlsWorkBook = ExcelWorkBooks.Add(System.Reflection.Missing.Value);
                ExcelWorkSheets = xlsWorkBook.Sheets;

                // Ensures at least one sheet exists so that index 1, the first sheet in Excel's
                // 1-based collection, can be read on the next line.
                if (ExcelWorkSheets.Count <= 0)
                {
                    ExcelWorkSheets.Add(
                        System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value,
                        System.Reflection.Missing.Value);
                }

                xlsWorkSheet = (Excel.Worksheet)ExcelWorkSheets[1];

                // Saving before anything is written gives the workbook the temp path, so every
                // later SubSave writes to FilePath.
                NewSave(FilePath);

                Excel.Range rg = xlsWorkSheet.Cells;
                rg.Font.Name = "ＭＳ 明朝";
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 一時ファイルの保存先パスを返します。
        /// </summary>
        internal string Path
        {
            get
            {
                return FilePath;
            }
        }


        /// <summary>
        /// シートを上書き保存します。
        /// </summary>
        internal void SubSave()
        {
            try
            {
                xlsWorkBook.Save();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// アプリケーションを終了する際に、Excelのインスタンスに関わるリソースを
        /// すべて解放する
        /// </summary>
        internal override void Dispose()
        {
            try
            {


                if (xlsApplication != null)
                {
                    // Interactive is turned back on before the release; the step is skipped when
                    // the application was never created.
                    xlsApplication.Interactive = true;
                }

                // Released from the innermost object outward: sheet, sheets collection, workbook,
                // workbooks collection, then the application.
                RunReleaseComObject(xlsWorkSheet);

                RunReleaseComObject(ExcelWorkSheets);

                RunReleaseComObject(xlsWorkBook);

                RunReleaseComObject(ExcelWorkBooks);

                RunReleaseComObject(xlsApplication);

                xlsWorkSheet = null;
                ExcelWorkSheets = null;
                xlsWorkBook = null;
                xlsWorkBook = null;
                xlsApplication = null;


            }
            catch (Exception ex)
            {
                // The references are cleared before rethrowing, so the instance keeps no handle to
                // a partly released object.
                xlsWorkSheet = null;
                ExcelWorkSheets = null;
                xlsWorkBook = null;
                xlsWorkBook = null;
                xlsApplication = null;

                throw ex;
            }
        }
        /// <summary>
        /// 生成したExcelを削除する
        /// </summary>
        internal void Delete()
        {
            try
            {
                // Excel is released first so that it no longer holds the workbook file when the
                // file is removed.
                Dispose();
                if (System.IO.File.Exists(FilePath))
                {
                    DeleteFile(FilePath);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// データサイズ計測
        /// </summary>
        /// <param name="Row">行</param>
        /// <param name="Col">列</param>
        internal void SizeCheck(int Row, int Col)
        {
            try
            {

                // The measured block runs from A1 to (Row, Col), both 1-based; for example,
                // SizeCheck(10, 3) measures A1:C10.
                Excel.Range xlRange = xlsWorkSheet.get_Range(xlsWorkSheet.Cells[1, 1], xlsWorkSheet.Cells[Row, Col]);

                // Range.Height and Range.Width come back as object, so they are read through text
                // and TryParse, and a failed parse stores 0.
                if (!double.TryParse(xlRange.Height.ToString(), out Height))
                {
                    Height = 0;
                }

                if (!double.TryParse(xlRange.Width.ToString(), out Width))
                {
                    Width = 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 計測した縦幅を渡す
        /// </summary>
        internal double AllHeight
        {
            get
            {
                return Height;
            }
        }

        /// <summary>
        /// 計測した横幅を渡す
        /// </summary>
        internal double AllWidth
        {
            get
            {
                return Width;
            }
        }

    }
}
