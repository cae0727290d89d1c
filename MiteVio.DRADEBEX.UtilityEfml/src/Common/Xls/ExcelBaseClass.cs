/*
 * Drives Excel through COM interop: it starts an Excel instance, opens a workbook, writes and
 * formats cells on the active sheet, manages sheets, saves, and releases the COM objects. Open or
 * AllProgramResultOpen must run first, because they fill the four shared fields that nearly every
 * other method reads. After that, the cell, range, border and sheet methods act on xlsWorkSheet
 * and xlsWorkBook. The work ends with Save, NewSave or NewSave_OverWrite, then Close, Quit and
 * Dispose. CheckOfficeVersion starts and quits its own instance, and GetTempFilePath and
 * DeleteFile handle temporary files, with DeleteFile calling Dispose when a delete fails.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

using System.Windows.Forms;//Errorウインドウ表示用

using Excel = Microsoft.Office.Interop.Excel;//Excel関連


namespace MiteVio.DRADEBEX.UtilityEfml.Common.Xls
{
    /// <summary>
    /// Base class for Excel output. It holds one application, workbook collection, workbook and
    /// worksheet at a time, and every helper below works on that current worksheet or workbook.
    /// </summary>
    class ExcelBaseClass
    {
        //Excel用の定数も定義！
        internal enum MyLinePosition { Bottom, Left, Right, Top, All, Fream, FreamAndVertical, FreamAndHorizontal,Vertical,Horizontal };
        /// <summary>
        /// Border thickness choices; Line maps them one to one onto the Excel border weights, and
        /// anything unmapped falls back to thin.
        /// </summary>
        internal enum MyLineBold { B1_Hairline, B2_Thin, B3_Medium, B4_xlThick };
        /// <summary>
        /// Border line styles; Line maps each onto an Excel line style. Nothing removes the line,
        /// and in that case Line does not set the weight.
        /// </summary>
        internal enum MyLineStyle { Normal, Dash, DashDot, DashDotDot, Dot, Double, Nothing, SlantDashDot };
        /// <summary>
        /// The numeric values are the Excel palette ColorIndex numbers that CellColorChange writes
        /// for each member.
        /// </summary>
        internal enum CellColor { LightBlue = 34, Pink = 38 };
        /// <summary>
        /// Used by the main Write overload: Normal leaves the cell's number format as it is, Text
        /// forces text format and Default resets to the general format.
        /// </summary>
        internal enum CellFormat { Normal, Text, Default };


        //Excel操作用
        protected Excel.Application xlsApplication;
        /// <summary>
        /// Open and AllProgramResultOpen fill these from one Excel instance. Dispose releases them
        /// in child-to-parent order and sets them back to null.
        /// </summary>
        protected Excel.Workbooks ExcelWorkBooks;
        protected Excel.Workbook xlsWorkBook;
        protected Excel.Worksheet xlsWorkSheet;

        //一時ファイル名
        private const string TmpFileName = "UtilityEfml{0}.xls";

        /// <summary>
        /// Leaves every Excel reference null, so Dispose and Close can test for an instance that
        /// was never opened.
        /// </summary>
        internal ExcelBaseClass()
        {
            try
            {
                xlsApplication = null;
                ExcelWorkBooks = null;
                xlsWorkBook = null;
                xlsWorkSheet = null;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Excelファイルを読み取り専用で開く
        /// </summary>
        /// <param name="strParamTargetFilePath"></param>
        internal void Open(string strParamTargetFilePath)
        {
            try
            {
                // Each call starts a new Excel process and overwrites the fields, so references
                // held from an earlier Open are lost unless Dispose ran first.
                xlsApplication = new Excel.Application();

                ExcelWorkBooks = xlsApplication.Workbooks;
                // The third argument is ReadOnly, so the file opens read-only and can only be
                // written back through SaveAs.
                xlsWorkBook = ExcelWorkBooks.Open(strParamTargetFilePath, Type.Missing, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                // Whichever sheet was active when the file was saved becomes the target of all the
                // cell methods.
                xlsWorkSheet = (Excel.Worksheet)xlsWorkBook.ActiveSheet;
                // Blocks keyboard and mouse input to this Excel instance while it is being
                // automated; Dispose turns input back on.
                xlsApplication.Interactive = false;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Same as Open except that ReadOnly is false, so Save can write the changes back to the
        /// same file.
        /// </summary>
        internal void AllProgramResultOpen(string strParamTargetFilePath)
        {
            try
            {
                xlsApplication = new Excel.Application();

                ExcelWorkBooks = xlsApplication.Workbooks;
                xlsWorkBook = ExcelWorkBooks.Open(strParamTargetFilePath, Type.Missing, false, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                xlsWorkSheet = (Excel.Worksheet)xlsWorkBook.ActiveSheet;
                xlsApplication.Interactive = false;
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// EXCELのバージョンチェック
        /// </summary>
        /// <returns></returns>
        internal bool CheckOfficeVersion()
        {
            bool blnReturn = false;

            try
            {
                // Starts a separate Excel instance only to read its version, and quits it before
                // returning. This overwrites xlsApplication, so it should not be called while a
                // workbook is open.
                xlsApplication = new Excel.Application();

                Double dblVersion;

                // Version is a string such as "16.0", which parses to 16 and passes the check. A
                // string that does not parse leaves the result false.
                if ((Double.TryParse(xlsApplication.Version, out dblVersion)))
                {
                    // 12 = Excel 2007
                    if (12 <= dblVersion)
                    {
                        blnReturn = true;
                    }
                }
                xlsApplication.Quit();
                xlsApplication = null;
            }
            catch
            {
                // Any failure, including Excel not being installed, gives false instead of an
                // exception, and an instance that was already started is still quit.
                if (xlsApplication != null)
                {
                    xlsApplication.Quit();
                    xlsApplication = null;
                }
            }
            return blnReturn;
        }


        /// <summary>
        /// Excelの表示有無
        /// </summary>
        /// <param name="blnParamVisible">True=表示 False=非表示</param>
        protected void Visible(bool blnParamVisible)
        {
            try
            {
                // Writes the property only when the value actually changes.
                if (xlsApplication.Visible != blnParamVisible)
                {
                    xlsApplication.Visible = blnParamVisible;
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// セルのTEXTFIT＿データが収まるところまで文字を縮める
        /// </summary>
        /// <param name="intParamRowIndex">表示行位置</param>
        /// <param name="intParamColumnIndex">表示列位置</param>
        internal void TextFit(int intParamRowIndex, int intParamColumnIndex)
        {
            try
            {
                Excel.Range range;
                range = ((Excel.Range)xlsWorkSheet.Cells[intParamRowIndex, intParamColumnIndex]);
                // Shrinks the font of this single cell until its contents fit the cell width.
                range.ShrinkToFit = true;
            }
            catch (Exception ex) { throw ex; }

        }
        /// <summary>
        /// 一時ファイルのパスを取得する
        /// </summary>
        /// <returns></returns>
        protected string GetTempFilePath()
        {
            try
            {
                string tempFilePath;
                // Builds a path in the user temp folder without creating the file: the first
                // choice is UtilityEfml.xls, then UtilityEfml2.xls, UtilityEfml3.xls and so on,
                // until a name that does not exist yet is found.
                string tempFolderPath = System.IO.Path.GetTempPath();

                //フォルダ名がバックスラッシュで終わるか
                if (!tempFolderPath.EndsWith(@"\"))
                {
                    // Makes sure the separator is there before the file name is appended.
                    tempFolderPath = tempFolderPath + @"\";
                }
                // An empty argument turns the {0} placeholder into nothing, giving the name
                // without a number.
                tempFilePath = tempFolderPath + string.Format(TmpFileName, string.Empty);

                //同名のファイルが存在すればファイル名を変える
                int seqNo = 2;
                while (File.Exists(tempFilePath))
                {
                    tempFilePath = tempFolderPath + string.Format(TmpFileName, seqNo.ToString());
                    seqNo++;
                }

                return tempFilePath;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 一時ファイルを削除する
        /// </summary>
        /// <param name="strParamTargetFilePath">消去対象</param>
        protected void DeleteFile(string strParamTargetFilePath)
        {
            try
            {
                // 共有違反等のエラーを回避するため３回リトライ
                int intRetryCounter = 1;
                while (true)
                {
                    try
                    {
                        // Deleting a file that does not exist does not raise an error, so the loop
                        // ends after one pass.
                        File.Delete(strParamTargetFilePath);
                        break;
                    }
                    catch (IOException ex)
                    {
                        // Excelオブジェクトの解放
                        Dispose();
                        // The counter starts at 1 and is checked after each failure, so there are
                        // four attempts in all: 1, 2 and 3 pass the check, and the failure that
                        // raises the counter to 4 rethrows.
                        if (3 < intRetryCounter)
                        {
                            throw ex;
                        }

                        // ※処理時間最小化のためウエイトを置かない
                        intRetryCounter++;
                    }
                    catch (Exception ex) { throw ex; }
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// シート名の変更
        /// </summary>
        /// <param name="strParamFormatOrKyougimei">シート名、または書式</param>
        /// <param name="aryParamArgs">省略可：書式の引数</param>
        internal void SetSheetMei(string strParamFormatOrKyougimei, params string[] aryParamArgs)
        {
            string strMEI;
            

            // With arguments, the first parameter is a composite format such as "{0}_{1}". Without
            // arguments, it is used as a literal name, though any braces in it are still parsed as
            // format items.
            strMEI = string.Format(strParamFormatOrKyougimei, aryParamArgs);

            if (string.IsNullOrEmpty(strMEI))
            {
                // A format that produces an empty name is rejected before the sheet is touched.
                throw new Exception("シート名に空白はできません。");
            }

            string strCheckSheetMei = strMEI;
            string work = strMEI;
            // Excel sheet names can be at most 31 characters, so longer names are cut down.
            if (31 < strCheckSheetMei.Length)
            {
                int intTotalLength = strCheckSheetMei.Length;
                if( aryParamArgs != null &&  0 < aryParamArgs.Length)
                {
                    //31文字
                    work = string.Format(strParamFormatOrKyougimei, aryParamArgs);
                    // intTotalLength minus (intTotalLength minus 31) is always 31; for example, a
                    // 40-character name becomes its first 31 characters.
                    work = work.Substring(0, intTotalLength - (intTotalLength - 31));

                }
                else
                {
                    //31文字
                    work = strParamFormatOrKyougimei.ToString().Substring(0,intTotalLength-(intTotalLength-31));
                }
                strCheckSheetMei = work;

            }
            //シート名中に使用不可文字があれば置換する
            SheetMeiCheck(ref strCheckSheetMei);
            
            // Renames the current worksheet. Excel raises an error if another sheet in the
            // workbook already has this name.
            xlsWorkSheet.Name = strCheckSheetMei;
        }

        /// <summary>
        /// シート名中にEXCELで使用できない文字があれば置換
        /// </summary>
        /// <param name="strParamSheetName"></param>
        internal void SheetMeiCheck(ref string strParamSheetName)
        {
            try
            {
                // Replaces the characters Excel does not allow in sheet names with hyphens. The
                // name is updated in place through ref, so the caller's variable changes.
                strParamSheetName = strParamSheetName.Replace(":", "-");
                strParamSheetName = strParamSheetName.Replace(@"\", "-");
                strParamSheetName = strParamSheetName.Replace("/", "-");
                strParamSheetName = strParamSheetName.Replace("?", "-");
                strParamSheetName = strParamSheetName.Replace("*", "-");
                strParamSheetName = strParamSheetName.Replace("[", "-");
                strParamSheetName = strParamSheetName.Replace("]", "-");

                // 全角文字
                strParamSheetName = strParamSheetName.Replace("：", "-");
                strParamSheetName = strParamSheetName.Replace("￥", "-");
                strParamSheetName = strParamSheetName.Replace("／", "-");
                strParamSheetName = strParamSheetName.Replace("？", "-");
                strParamSheetName = strParamSheetName.Replace("＊", "-");
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// 指定された列削除
        /// </summary>
        /// <param name="intParamColumnIndex">列位置</param>
        internal void DeleteColumn(int intParamColumnIndex)
        {
            try
            {
                Excel.Range range;
                // Columns[index] picks the whole column, and deleting it shifts every column to
                // its right one place left, so later column indexes change.
                range = ((Excel.Range)xlsWorkSheet.Columns[intParamColumnIndex, Type.Missing]);
                range.Delete(Type.Missing);
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// 指定されたシート削除
        /// </summary>
        /// <param name="intParamSheetIndex">シート位置</param>
        internal void DeleteSheet(int intParamSheetIndex)
        {
            try
            {
                bool blnSave;
                // The index is 1-based and counts every sheet in the workbook.
                Excel.Worksheet sheet = (Excel.Worksheet)xlsWorkBook.Sheets[intParamSheetIndex];

                //削除前にalert off
                blnSave = xlsApplication.DisplayAlerts;
                // Turning alerts off stops the delete confirmation dialog, which would otherwise
                // wait for input in an instance that does not accept input.
                xlsApplication.DisplayAlerts = false;

                sheet.Delete();

                xlsApplication.DisplayAlerts = blnSave;
                sheet = null;
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// 指定シートの非表示
        /// </summary>
        /// <param name="intParamSheetIndex">シート位置</param>
        internal void SheetHidden(int intParamSheetIndex)
        {
            // Hides the sheet in the normal way, so a user can show it again from Excel.
            Excel.Worksheet sheet = (Excel.Worksheet)xlsWorkBook.Sheets[intParamSheetIndex];
           
            // 非表示 (表示しないシート専用)
            sheet.Visible = Excel.XlSheetVisibility.xlSheetHidden;
        }

        /// <summary>
        /// 指定シートの表示
        /// </summary>
        /// <param name="intParamSheetIndex">シート位置</param>
        internal void SheetVisble(int intParamSheetIndex)
        {
            Excel.Worksheet sheet = (Excel.Worksheet)xlsWorkBook.Sheets[intParamSheetIndex];
            
            // 表示
            sheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
        }

        /// <summary>
        /// excelシートにテキストを表示
        /// </summary>
        /// <param name="intParamRowIndex">表示行位置</param>
        /// <param name="intParamColumnIndex">表示列位置</param>
        /// <param name="strParamSource">表示テキスト</param>
        internal void Write(int intParamRowIndex, int intParamColumnIndex, string strParamSource)
        {
            try
            {
                //値を設定。
                xlsWorkSheet.Cells[intParamRowIndex, intParamColumnIndex] = strParamSource;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// excelシートにテキストを表示
        /// </summary>
        /// <param name="intParamRowIndex">表示行位置</param>
        /// <param name="intParamColumnIndex">表示列位置</param>
        /// <param name="strParamValueText">表示テキスト</param>
        /// <param name="blnParamFontBold">太字</param>
        /// <param name="intParamFontSize">フォントサイズ</param>
        internal void Write(int intParamRowIndex, int intParamColumnIndex, string strParamValueText, 
                            int intParamFontSize, bool blnParamFontBold)
        {
            try
            {
                // Passes general horizontal alignment on to the next overload, which in turn adds
                // a Normal format, centred vertical alignment and horizontal text.
                Write(intParamRowIndex, intParamColumnIndex, strParamValueText, intParamFontSize,
                             blnParamFontBold, Excel.XlHAlign.xlHAlignGeneral);                            
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// excelシートにテキストを表示
        /// </summary>
        /// <param name="intParamRowIndex">表示行位置</param>
        /// <param name="intParamColumnIndex">表示列位置</param>
        /// <param name="strParamValueText">表示テキスト</param>
        /// <param name="blnParamFontBold">太字</param>
        /// <param name="intParamFontSize">フォントサイズ</param>
        internal void Write(int intParamRowIndex, int intParamColumnIndex, string strParamValueText,
                             int intParamFontSize, bool blnParamFontBold, Excel.XlHAlign xlaParamTextAlign_H)
        {
            try
            {
                // Default values added at this level: the number format is left unchanged, the
                // text is centred vertically and the orientation is horizontal.
                Write( intParamRowIndex,  intParamColumnIndex, strParamValueText,
                              intParamFontSize,   blnParamFontBold,     xlaParamTextAlign_H,
                              CellFormat.Normal, Excel.XlVAlign.xlVAlignCenter,  0);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// excelシートにテキストを表示
        /// </summary>
        /// <param name="intParamRowIndex">表示行位置</param>
        /// <param name="intParamColumnIndex">表示列位置</param>
        /// <param name="strParamValueText">表示テキスト</param>
        /// <param name="intParamFontSize">フォントサイズ</param>
        /// <param name="blnParamFontBold">太字</param>
        /// <param name="xlaParamTextAlign_H">表示書式：水平方向の取り揃え</param>
        internal void Write(int intParamRowIndex, int intParamColumnIndex, string strParamValueText,
                             int intParamFontSize, bool blnParamFontBold, Excel.XlHAlign xlaParamTextAlign_H,
                             CellFormat cftParamFormat)
        {
            try
            {
                // Unlike the shorter overloads, this one aligns the text to the bottom of the cell
                // vertically.
                Write( intParamRowIndex,  intParamColumnIndex, strParamValueText,
                              intParamFontSize,   blnParamFontBold,     xlaParamTextAlign_H,
                              cftParamFormat, Excel.XlVAlign.xlVAlignBottom,  0);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// excelシートにテキストを表示
        /// </summary>
        /// <param name="intParamRowIndex">表示行位置</param>
        /// <param name="intParamColumnIndex">表示列位置</param>
        /// <param name="strParamValueText">表示テキスト</param>
        /// <param name="intParamFontSize">フォントサイズ</param>
        /// <param name="blnParamFontBold">太字</param>
        /// <param name="xlaParamTextAlign_H">表示書式：水平方向の取り揃え</param>
        /// <param name="cftParamFormat">表示書式：セルの書式</param>
        /// <param name="xlaParamTextAlign_V">表示書式：垂直方向の取り揃え</param>
        /// <param name="intParamOrientation">表示書式：回転。</param>
        internal void Write(int intParamRowIndex, int intParamColumnIndex, string strParamValueText,
                             int intParamFontSize, bool blnParamFontBold,
                             Excel.XlHAlign xlaParamTextAlign_H, CellFormat cftParamFormat,
                             Excel.XlVAlign xlaParamTextAlign_V, int intParamOrientation)
        {
            try
            {

                // Every shorter Write overload that formats ends up here, and this one sets
                // orientation, number format, bold, size and both alignments before writing the
                // value.
                Excel.Range range = (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex, intParamColumnIndex];

                // 0 writes horizontal text and 1 writes vertical text. Any other number leaves the
                // cell's current orientation unchanged.
                switch (intParamOrientation)
                {
                    case 0:
                        // 横
                        range.Orientation = 0;
                        break;
                    case 1:
                        // 縦
                        range.Orientation = (int)Excel.XlOrientation.xlVertical;
                        break;
                    default:
                        // 基準
                        break;
                }

                // 書式
                switch (cftParamFormat)
                {
                    case CellFormat.Default:
                        // 標準
                         range.NumberFormat = @"G/標準";
                        break;
                    case CellFormat.Text:
                        // 文字列
                         range.NumberFormat = "@";
                        break;
                    case CellFormat.Normal:
                        break;

                }
                

                //フォント;太字
                range.Font.Bold = blnParamFontBold;

                //フォントサイズ
                range.Font.Size = intParamFontSize;

                //文字列のフォーマット：横揃え
                range.HorizontalAlignment = xlaParamTextAlign_H;

                //文字列のフォーマット：縦揃え
                range.VerticalAlignment = xlaParamTextAlign_V;
                // A null value is written as an empty string, which clears the cell.
                if (string.IsNullOrEmpty(strParamValueText))
                {
                    strParamValueText = string.Empty;
                }
                range.Value = strParamValueText;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// All formatting comes from the ExcelWriteFormat object. FormatCell runs before the value
        /// is written, and the cell reference is released at the end.
        /// </summary>
        internal void Write2(int intParamRowIndex, int intParamColumnIndex, string strParamValueText, ExcelWriteFormat ewfParamFormat)
        {
            try
            {
                Excel.Range range;

                range = (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex, intParamColumnIndex];

                ewfParamFormat.FormatCell(range);

                range.Value = strParamValueText;

                RunReleaseComObject(range);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// excelシートにテキストを表示
        /// </summary>
        /// <param name="intParamRowIndex">表示行位置</param>
        /// <param name="intParamColumnIndex">表示列位置</param>
        /// <param name="strParamValueText">表示テキスト</param>
        /// <param name="ewfParamFormat">表示書式</param>
        /// <param name="intParamFontSize">表示フォントサイズ</param>
        internal void Write3(int intParamRowIndex, int intParamColumnIndex, string strParamValueText, 
                                  ExcelWriteFormat ewfParamFormat,    int intParamFontSize)
        {
            try
            {
                Excel.Range range;

                range = (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex, intParamColumnIndex];

                ewfParamFormat.FormatCell(range);

                range.Value = strParamValueText;
                // The font size is applied after FormatCell, so it overrides any size the format
                // object set.
                range.Font.Size = intParamFontSize;

                RunReleaseComObject(range);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Writes the value and sets only the horizontal alignment; other formatting is left as it
        /// is.
        /// </summary>
        internal void Write4(int intParamRowIndex, int intParamColumnIndex, string strParamValueText, Excel.XlHAlign xlaParamTextAlign_H)
        {
            try
            {
                Excel.Range range;

                range = (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex, intParamColumnIndex];
                range.Value = strParamValueText;
                //文字列のフォーマット：横揃え
                range.HorizontalAlignment = xlaParamTextAlign_H;
                
                RunReleaseComObject(range);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 複数のデータを一度に出力する
        /// </summary>
        /// <param name="strParamCellName_Kiten">始点となるセルの名前</param>
        /// <param name="intParamRowSize">行数</param>
        /// <param name="intParamColumnSize">列数</param>
        /// <param name="objParamSource">出力データ(行数、列数となる2次元配列)</param>
        internal void AllWrite(string strParamCellName_Kiten, int intParamRowSize, int intParamColumnSize, Object[,] objParamSource)
        {
            Excel.Range range;
            // The start is given as a cell name such as "B2", and Resize grows the range from
            // there. For example, "B2" with 3 rows and 4 columns gives B2:E4.
            range = xlsWorkSheet.get_Range(strParamCellName_Kiten, Type.Missing);
            range = range.get_Resize(intParamRowSize, intParamColumnSize);
            // Writing Value2 once with the whole array costs a single COM call instead of one per
            // cell. The row and column sizes should match the array's dimensions.
            range.Value2 = objParamSource;

            RunReleaseComObject(range);
        }

        /// <summary>
        /// 指定行の高さ設定 
        /// </summary>
        /// <param name="intParamRowIndex">表示行位置</param>
        /// <param name="intParamColumnIndex">表示列位置</param>
        /// <param name="dblParamRowHight">セルの大きさ</param>
        internal void SetRowHeight(int intParamRowIndex, int intParamColumnIndex, double dblParamRowHight, ExcelWriteFormat ewfParamFormat)
        {
            try
            {
                Excel.Range range;
                // Only this one cell receives the format, but RowHeight applies to its whole row.
                range = (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex, intParamColumnIndex];

                // 行に名前（書式）を設定
                ewfParamFormat.FormatCell(range);

                // 行ごとの高さを設定
                range.RowHeight = dblParamRowHight;

                RunReleaseComObject(range);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// ０２．Excelシートに色を塗る
        /// </summary>
        /// <param name="intParamRowIndex1">左上行位置</param>
        /// <param name="intParamColumnIndex1">左上列位置</param>
        /// <param name="intParamRowIndex2">右下行位置</param>
        /// <param name="intParamColumnIndex2">右下列位置</param>
        /// <param name="ccrParamColor">色</param>
        internal void CellColorChange(int intParamRowIndex1, int intParamColumnIndex1, int intParamRowIndex2, int intParamColumnIndex2, CellColor ccrParamColor)
        {
            Excel.Range range;

            //Range範囲の指定
            range =xlsWorkSheet.get_Range(
                                          (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex1, intParamColumnIndex1],
                                          (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex2, intParamColumnIndex2]);

            // Writes the enum's palette number; a value outside the two members leaves the fill
            // unchanged.
            switch (ccrParamColor)
            {
                case CellColor.LightBlue: range.Interior.ColorIndex = 34;
                    break;
                case CellColor.Pink: range.Interior.ColorIndex = 38;
                    break;
            }
        }

        /// <summary>
        /// セルに背景色をつける
        /// </summary>
        /// <param name="intParamRowIndex_From">始点行位置</param>
        /// <param name="intParamColumnIndex_From">始点列位置</param>
        /// <param name="intParamRowIndex_To">終点行位置</param>
        /// <param name="intParamColumnIndex_To">終点列位置</param>
        /// <param name="intParamColorIndex_To">色の番号</param>
        internal void CellColorChange(int intParamRowIndex_From, int intParamColumnIndex_From, int intParamRowIndex_To, int intParamColumnIndex_To, int intParamColorIndex_To)
        {
            Excel.Range range;

            //Range範囲の指定
            if (intParamColorIndex_To > 0)
            {
                range = xlsWorkSheet.get_Range(
                                              (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex_From, intParamColumnIndex_From],
                                              (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex_To, intParamColumnIndex_To]);

                range.Interior.ColorIndex = intParamColorIndex_To;
            }

        }

        /// <summary>
        ///  セル結合
        /// </summary>
        /// <param name="intParamRowIndex1">始点行位置</param>
        /// <param name="intParamColumnIndex1">始点列位置</param>
        /// <param name="intParamRowIndex2">終点行位置</param>
        /// <param name="intParamColumnIndex2">終点列位置</param>
        /// <param name="strParamSource">表示文字列</param>
        internal void MergeCellsTextFit(int intParamRowIndex1, int intParamColumnIndex1, int intParamRowIndex2, int intParamColumnIndex2, string strParamSource)
        {
            try
            {
                Excel.Range range;

                // Excel Rangeをセット
                range = xlsWorkSheet.get_Range( (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex1, intParamColumnIndex1],
                                                (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex2, intParamColumnIndex2]);
                // Merging keeps only the top-left cell's value. The value written below goes into
                // the merged area as a whole.
                range.MergeCells = true;

                // 先頭セルのフォントサイズを読み込んで結合範囲のフォントサイズを設定
                Excel.Range firstRange;
                // The top-left cell is read as a one-cell range, and its font size is used for the
                // whole merged block so the text keeps that cell's size before shrinking.
                firstRange = xlsWorkSheet.get_Range((Excel.Range)xlsWorkSheet.Cells[intParamRowIndex1, intParamColumnIndex1],
                                                    (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex1, intParamColumnIndex1]);
                range.Font.Size = firstRange.Font.Size;

                //テキストを収める
                range.ShrinkToFit = true;
                range.Value = strParamSource;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        ///  セル結合
        /// </summary>
        /// <param name="intParamRowIndex1">開始セルの行位置</param>
        /// <param name="intParamColumnIndex1">開始セルの列位置</param>
        /// <param name="intParamRowIndex2">終了セルの行位置</param>
        /// <param name="intParamColumnIndex2">終了セルの列位置</param>
        /// <param name="strParamSource">書き込むテキスト</param>
        internal void MergeCellsTextFit(int intParamRowIndex1, int intParamColumnIndex1,
                                        int intParamRowIndex2, int intParamColumnIndex2, string strParamSource, int intParamFontSize)
        {
            try
            {
                Excel.Range range;
                // Excel Rangeをセット
                range = xlsWorkSheet.get_Range((Excel.Range)xlsWorkSheet.Cells[intParamRowIndex1, intParamColumnIndex1],
                                                (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex2, intParamColumnIndex2]);
                range.MergeCells = true;

                // The caller's font size is used instead of the top-left cell's.
                range.Font.Size = intParamFontSize;

                //テキストを収める
                range.ShrinkToFit = true;
                range.Value = strParamSource;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        ///  フォントサイズを設定(特定の場所を小さくしたい時)
        /// </summary>
        /// <param name="intParamRowIndex1">開始セルの行位置</param>
        /// <param name="intParamColumnIndex1">開始セルの列位置</param>
        /// <param name="intParamRowIndex2">終了セルの行位置</param>
        /// <param name="intParamColumnIndex2">終了セルの列位置</param>
        /// <param name="intParamFontSize">フォントサイズ</param>
        internal void SetFontSize(int intParamRowIndex1, int intParamColumnIndex1,
                                  int intParamRowIndex2, int intParamColumnIndex2, int intParamFontSize)
        {
            try
            {
                Excel.Range range;
                // Excel Rangeをセット
                range = xlsWorkSheet.get_Range((Excel.Range)xlsWorkSheet.Cells[intParamRowIndex1, intParamColumnIndex1],
                                                (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex2, intParamColumnIndex2]);
                // フォントサイズを設定
                range.Font.Size = intParamFontSize;
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// Applies one ExcelWriteFormat to the whole rectangle between the two corner cells, then
        /// releases the range.
        /// </summary>
        internal void SetFormat(int intParamRowIndex1, int intParamColumnIndex1, int intParamRowIndex2, int intParamColumnIndex2, ExcelWriteFormat ewfParamFormat)
        {
            try
            {
                Excel.Range range;
                // Excel Rangeをセット
                range = xlsWorkSheet.get_Range((Excel.Range)xlsWorkSheet.Cells[intParamRowIndex1, intParamColumnIndex1],
                                                (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex2, intParamColumnIndex2]);

                ewfParamFormat.FormatCell(range);

                RunReleaseComObject(range);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// セル結合
        /// </summary>
        /// <param name="intParamRowIndex1">開始セルの行位置</param>
        /// <param name="intParamColumnIndex1">開始セルの列位置</param>
        /// <param name="intParamRowIndex2">終了セルの行位置</param>
        /// <param name="intParamColumnIndex2">終了セルの列位置</param>     
        internal void MergeCells(int intParamRowIndex1, int intParamColumnIndex1, int intParamRowIndex2, int intParamColumnIndex2)
        {
            try
            {
                Excel.Range range;

                // Excel Rangeをセット
                range = xlsWorkSheet.get_Range((Excel.Range)xlsWorkSheet.Cells[intParamRowIndex1, intParamColumnIndex1],
                                                (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex2, intParamColumnIndex2]);
                range.MergeCells = true;
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// Starting from intParamRightColumnIndex, it moves left and subtracts each cell's width in
        /// points from a budget of 140 until the budget runs out. It then merges that column span
        /// in intParamRowCount rows, starting at intParamRowIndex, and returns the leftmost column
        /// of the span.
        /// </summary>
        internal int RightColMerge(int intParamRowIndex, int intParamRightColumnIndex, int intParamRowCount)
        {
            try
            {
                const int CTNT_TEXT = 140;

                double dblW = CTNT_TEXT;

                int lngEnd = intParamRightColumnIndex;

                int lngStart = intParamRightColumnIndex;
                // The loop stops at column 2 without measuring column 1, so if the budget never
                // runs out the span starts at column 1. For example, with every column 50 points
                // wide and a right column of 5: 140 becomes 90, then 40, then -10 at column 3, so
                // columns 3 to 5 are merged and 3 is returned.
                for (lngStart = intParamRightColumnIndex; 1 < lngStart; lngStart--)
                {
                    Excel.Range range = (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex, lngStart];
                    dblW -= (double)range.Width;
                    if (dblW <= 0)
                    {
                        break;
                    }
                }
                // The widths are measured only in the first row, and that same column span is
                // merged in every row.
                for (int lngI = 0; lngI < intParamRowCount; lngI++)
                {
                    MergeCells(intParamRowIndex + lngI, lngStart, intParamRowIndex + lngI, lngEnd);
                }
                return lngStart;
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// Works the same way as RightColMerge with a 90-point budget. For example, with 50-point
        /// columns and a right column of 5, 90 becomes 40 and then -10 at column 4, so columns 4 to
        /// 5 are merged and 4 is returned.
        /// </summary>
        internal int RightColMerge2(int intParamRowIndex, int intParamRightColumnIndex, int intParamRowCount)
        {
            try
            {
                const int CTNT_TEXT = 90;

                double dblW = CTNT_TEXT;

                int lngEnd = intParamRightColumnIndex;

                int lngStart = intParamRightColumnIndex;
                for (lngStart = intParamRightColumnIndex; 1 < lngStart; lngStart--)
                {
                    Excel.Range range = (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex, lngStart];
                    dblW -= (double)range.Width;
                    if (dblW <= 0)
                    {
                        break;
                    }
                }
                for (int lngI = 0; lngI < intParamRowCount; lngI++)
                {
                    MergeCells(intParamRowIndex + lngI, lngStart, intParamRowIndex + lngI, lngEnd);
                }
                return lngStart;
            }
            catch (Exception ex) { throw ex; }
        }



        /// <summary>
        /// Excelの罫線
        /// </summary>
        /// <param name="intParamRowIndex1">始点行位置</param>
        /// <param name="intParamColumnIndex1">始点列位置</param>
        /// <param name="intParamRowIndex2">終点行位置</param>
        /// <param name="intParamColumnIndex2">終点列位置</param>
        /// <param name="mlpParamPosition">線を引く位置：列挙変数より選択 MyLinePosition</param>        
        internal void Line(int intParamRowIndex1, int intParamColumnIndex1, int intParamRowIndex2, int intParamColumnIndex2,
                           MyLinePosition mlpParamPosition)
        {
            try
            {
                // Draws a thin continuous line.
                this.Line(intParamRowIndex1,intParamColumnIndex1,intParamRowIndex2,intParamColumnIndex2,
                                   mlpParamPosition, MyLineBold.B2_Thin, MyLineStyle.Normal);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 罫線を引く
        /// </summary>
        /// <param name="intParamRowIndex1">始点行位置</param>
        /// <param name="intParamColumnIndex1">始点列位置</param>
        /// <param name="intParamRowIndex2">終点行位置</param>
        /// <param name="intParamColumnIndex2">終点列位置</param>
        /// <param name="mlpParamPosition">線を引く位置：列挙変数より選択 MyLinePosition</param>
        /// <param name="mlbParamPositionLineBold">線の太さ：列挙変数より選択 MyLineBold</param>
        internal void Line(int intParamRowIndex1, int intParamColumnIndex1, int intParamRowIndex2, int intParamColumnIndex2,
                           MyLinePosition mlpParamPosition, MyLineBold mlbParamPositionLineBold)
        {
            try
            {
                // Uses a continuous line style with the weight the caller gives.
                this.Line(intParamRowIndex1, intParamColumnIndex1, intParamRowIndex2, intParamColumnIndex2,
                                   mlpParamPosition,  mlbParamPositionLineBold, MyLineStyle.Normal);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 罫線を引く
        /// </summary>
        /// <param name="intParamRowIndex1">始点行位置</param>
        /// <param name="intParamColumnIndex1">始点列位置</param>
        /// <param name="intParamRowIndex2">終点行位置</param>
        /// <param name="intParamColumnIndex2">終点列位置</param>
        /// <param name="mlpParamPosition">線を引く位置：列挙変数より選択 MyLinePosition</param>
        /// <param name="mlbParamPositionLineBold">線の太さ：列挙変数より選択 MyLineBold</param>
        /// <param name="mlbParamPositionLineStyle">線の種類：列挙変数より選択 MyLineStyle</param>
        internal void Line(int intParamRowIndex1, int intParamColumnIndex1, int intParamRowIndex2, int intParamColumnIndex2,
                           MyLinePosition mlpParamPosition, MyLineBold mlbParamPositionLineBold,
                           MyLineStyle mlbParamPositionLineStyle)
        {
            try
            {
                Excel.XlBorderWeight xlb;
                Excel.XlLineStyle xls;

                Excel.Range range;
                Excel.Border border;

                //EXCEL列挙型
                switch (mlbParamPositionLineBold)
                {
                    // Turns the class's own weight enum into Excel's border weight.
                    case MyLineBold.B1_Hairline: xlb = Excel.XlBorderWeight.xlHairline;
                        break;
                    case MyLineBold.B2_Thin: xlb = Excel.XlBorderWeight.xlThin;
                        break;
                    case MyLineBold.B3_Medium: xlb = Excel.XlBorderWeight.xlMedium;
                        break;
                    case MyLineBold.B4_xlThick: xlb = Excel.XlBorderWeight.xlThick;
                        break;
                    default: xlb = Excel.XlBorderWeight.xlThin;
                        break;
                }

                //EXCEL列挙型
                switch (mlbParamPositionLineStyle)
                {
                    // Turns the class's own style enum into Excel's line style.
                    case MyLineStyle.Dash: xls = Excel.XlLineStyle.xlDash;
                        break;
                    case MyLineStyle.DashDot: xls = Excel.XlLineStyle.xlDashDot;
                        break;
                    case MyLineStyle.DashDotDot: xls = Excel.XlLineStyle.xlDashDotDot;
                        break;
                    case MyLineStyle.Dot: xls = Excel.XlLineStyle.xlDot;
                        break;
                    case MyLineStyle.Double: xls = Excel.XlLineStyle.xlDouble;
                        break;
                    case MyLineStyle.Normal: xls = Excel.XlLineStyle.xlContinuous;
                        break;
                    case MyLineStyle.Nothing: xls = Excel.XlLineStyle.xlLineStyleNone;
                        break;
                    case MyLineStyle.SlantDashDot: xls = Excel.XlLineStyle.xlSlantDashDot;
                        break;
                    default: xls = Excel.XlLineStyle.xlContinuous;
                        break;
                }

                range = xlsWorkSheet.get_Range(
                                               ((Excel.Range)xlsWorkSheet.Cells[intParamRowIndex1, intParamColumnIndex1]),
                                               ((Excel.Range)xlsWorkSheet.Cells[intParamRowIndex2, intParamColumnIndex2]));

                // border stays null for the frame-only case and for inner lines that are skipped;
                // RunReleaseComObject ignores null, so the release at the end still works.
                border = null;
                switch (mlpParamPosition)
                {
                    case MyLinePosition.Bottom:
                        border = range.Borders[Excel.XlBordersIndex.xlEdgeBottom];
                        // Colour index 0 is written before the style. The weight is set only when
                        // a line is actually drawn, because a line style of None has no weight to
                        // give.
                        border.ColorIndex = 0;
                        border.LineStyle = xls;
                        if (xls != Excel.XlLineStyle.xlLineStyleNone)
                        {
                            border.Weight = xlb;
                        }

                        break;
                    case MyLinePosition.Left:
                        border = range.Borders[Excel.XlBordersIndex.xlEdgeLeft];
                        border.ColorIndex = 0;
                        border.LineStyle = xls;
                        if (xls != Excel.XlLineStyle.xlLineStyleNone)
                        {
                            border.Weight = xlb;
                        }

                        break;
                    case MyLinePosition.Right:
                        border = range.Borders[Excel.XlBordersIndex.xlEdgeRight];
                        border.ColorIndex = 0;
                        border.LineStyle = xls;
                        if (xls != Excel.XlLineStyle.xlLineStyleNone)
                        {
                            border.Weight = xlb;
                        }

                        break;
                    case MyLinePosition.Top:
                        border = range.Borders[Excel.XlBordersIndex.xlEdgeTop];
                        border.ColorIndex = 0;
                        border.LineStyle = xls;
                        if (xls != Excel.XlLineStyle.xlLineStyleNone)
                        {
                            border.Weight = xlb;
                        }

                        break;
                    case MyLinePosition.All:
                        // BorderAround draws all four outer edges at once with the automatic
                        // colour. The inner lines are drawn only where they exist.
                        range.BorderAround(xls, xlb, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);

                        // A single row has no inner horizontal border, so that part is skipped
                        // when both row indexes are the same.
                        if (intParamRowIndex1 != intParamRowIndex2)
                        {
                            border = range.Borders[Excel.XlBordersIndex.xlInsideHorizontal];
                            border.ColorIndex = 0;
                            border.LineStyle = xls;
                            if (xls != Excel.XlLineStyle.xlLineStyleNone)
                            {
                                border.Weight = xlb;
                            }
                        }
                        // Likewise, a single column has no inner vertical border.
                        if (intParamColumnIndex1 != intParamColumnIndex2)
                        {
                            border = range.Borders[Excel.XlBordersIndex.xlInsideVertical];
                            border.ColorIndex = 0;
                            border.LineStyle = xls;
                            if (xls != Excel.XlLineStyle.xlLineStyleNone)
                            {
                                border.Weight = xlb;
                            }
                        }
                        break;
                    case MyLinePosition.Fream:
                        range.BorderAround(xls, xlb, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                        break;

                    case MyLinePosition.FreamAndVertical:
                        range.BorderAround(xls, xlb, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                        if (intParamColumnIndex1 != intParamColumnIndex2)
                        {
                            border = range.Borders[Excel.XlBordersIndex.xlInsideVertical];
                            border.ColorIndex = 0;
                            border.LineStyle = xls;
                            if (xls != Excel.XlLineStyle.xlLineStyleNone)
                            {
                                border.Weight = xlb;
                            }
                        }
                        break;

                    case MyLinePosition.FreamAndHorizontal:
                        range.BorderAround(xls, xlb, Excel.XlColorIndex.xlColorIndexAutomatic, Type.Missing);
                        if (intParamRowIndex1 != intParamRowIndex2)
                        {
                            border = range.Borders[Excel.XlBordersIndex.xlInsideHorizontal];
                            border.ColorIndex = 0;
                            // Here the style is set only for a visible line, while the weight is
                            // written in either case.
                            if (xls != Excel.XlLineStyle.xlLineStyleNone)
                            {
                                border.LineStyle = xls;
                            }
                            border.Weight = xlb;
                        }
                        break;

                    case MyLinePosition.Vertical:

                        // Draws only the lines between columns; the outer frame is not touched.
                        if (intParamColumnIndex1 != intParamColumnIndex2)
                        {
                            border = range.Borders[Excel.XlBordersIndex.xlInsideVertical];
                            border.ColorIndex = 0;
                            border.LineStyle = xls;
                            if (xls != Excel.XlLineStyle.xlLineStyleNone)
                            {
                                border.Weight = xlb;
                            }
                        }
                        break;

                    case MyLinePosition.Horizontal:
                        // Draws only the lines between rows; the outer frame is not touched.
                        if (intParamRowIndex1 != intParamRowIndex2)
                        {
                            border = range.Borders[Excel.XlBordersIndex.xlInsideHorizontal];
                            border.ColorIndex = 0;
                            border.LineStyle = xls;
                            if (xls != Excel.XlLineStyle.xlLineStyleNone)
                            {
                                border.Weight = xlb;
                            }
                        }
                        break;
                }

                // The border is released before the range it came from.
                RunReleaseComObject(border);
                RunReleaseComObject(range);
                
            }
            catch (Exception ex) { throw ex; }
        }


        /// <summary>
        /// シートコピー
        /// </summary>
        /// <param name="intParamSheetIndex_Base">コピー元のシート位置</param>
        internal int SheetCopy(int intParamSheetIndex_Base)
        {
            try
            {
                Excel.Worksheet sheet;
                sheet = (Excel.Worksheet)xlsWorkBook.Sheets[intParamSheetIndex_Base];
                // The count is read before copying, so Count+1 is the position the copy will take.
                // For example, with 3 sheets the copy goes after sheet 3 and 4 is returned.
                int intSheetCount = xlsWorkBook.Sheets.Count + 1;
                // The first argument, Before, is left out, and After is the last sheet, so the
                // copy is always added at the end whatever the source sheet is.
                sheet.Copy(Type.Missing, xlsWorkBook.Sheets[intSheetCount - 1]);
                return intSheetCount;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 行自動調整
        /// </summary>
        internal void AutoFitRow()
        {
            try
            {
                // Fits the height of every row on the sheet to its contents.
                xlsWorkSheet.Rows.AutoFit();
            }
            catch (Exception ex) { throw ex;}
        }

        /// <summary>
        /// 行自動調整
        /// </summary>
        /// <param name="intParamRowIndex1">開始行位置</param>
        /// <param name="intParamRowIndex2">終了行位置</param>
        internal void AutoFitRow(int intParamRowIndex1, int intParamRowIndex2)
        {
            try
            {
                Excel.Range range;
                // Only column 1 is used to choose the rows; EntireRow widens the range to full
                // rows r1 to r2.
                range = xlsWorkSheet.get_Range((Excel.Range)xlsWorkSheet.Cells[intParamRowIndex1, 1],
                                                (Excel.Range)xlsWorkSheet.Cells[intParamRowIndex2, 1]);
                //行の高さを自動調整
                range.EntireRow.AutoFit();
            }
            catch (Exception ex){  throw ex; }
        }

        /// <summary>
        /// 列幅を自動調整する
        /// </summary>
        internal void AutoFitCol()
        {
            try
            {
                // Fits the width of every column on the sheet to its contents.
                xlsWorkSheet.Columns.AutoFit();
            }
            catch (Exception ex) { throw ex;}
        }

        /// <summary>
        /// 列幅を自動調整する
        /// </summary>
        /// <param name="intParamColumnIndex1">開始列位置</param>
        /// <param name="intParamColumnIndex2">終了列位置</param>
        internal void AutoFitCol(int intParamColumnIndex1, int intParamColumnIndex2)
        {
            try
            {
                Excel.Range range;
                // Only row 1 is used to choose the columns; EntireColumn widens the range to full
                // columns.
                range = xlsWorkSheet.get_Range((Excel.Range)xlsWorkSheet.Cells[1, intParamColumnIndex1],
                                                (Excel.Range)xlsWorkSheet.Cells[1, intParamColumnIndex2]);
                //列幅を自動調整
                range.EntireColumn.AutoFit();
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 指定された列幅を変更する行位置が1行目の場合
        /// </summary>
        /// <param name="intParamColumnIndex">列位置</param>
        /// <param name="dblParamColumnSize">変更する列幅</param>
        internal void ColumnWidthChange(int intParamColumnIndex, double dblParamColumnSize)
        {
            try
            {
                Excel.Range range;
                // ColumnWidth on one cell sets the width of its whole column. The unit is
                // characters of the standard font, not points.
                range = (Excel.Range)xlsWorkSheet.Cells[1, intParamColumnIndex];
                range.ColumnWidth = dblParamColumnSize;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 指定された列幅を変更する行位置が1行目の場合
        /// </summary>
        /// <param name="intParamColumnIndex1">開始列位置</param>
        /// <param name="intParamColumnIndex2">終了列位置</param>
        /// <param name="dblParamColumnSize">変更する列幅</param>
        internal void ColumnWidthChange(int intParamColumnIndex1, int intParamColumnIndex2, double dblParamColumnSize)
        {
            try
            {
                Excel.Range range;
                // Sets every column from c1 to c2 to the same width.
                range = xlsWorkSheet.get_Range((Excel.Range)xlsWorkSheet.Cells[1, intParamColumnIndex1],
                                                (Excel.Range)xlsWorkSheet.Cells[1, intParamColumnIndex2]);
                range.ColumnWidth = dblParamColumnSize;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 名前を付けて保存する
        /// </summary>
        /// <param name="strParamFileName"></param>
        internal void NewSave(string strParamFileName)
        {
            try
            {
                // Saves the active workbook under the new name. Without the alert change made in
                // NewSave_OverWrite, Excel asks before overwriting an existing file.
                xlsApplication.ActiveWorkbook.SaveAs(strParamFileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                                       Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 開いたシートを保存する
        /// </summary>
        internal void Save()
        {
            try
            {
                // Writes back to the file that was opened. This fails for a workbook opened
                // read-only through Open.
                xlsApplication.ActiveWorkbook.Save();
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 開いたシートを保存する
        /// </summary>
        /// <param name="strParamFileName">名前を付けて保存するファイルのフルパス</param>
        internal void NewSave_OverWrite(string strParamFileName)
        {
            try
            {
                //同フォルダ同名ファイルがある場合、上書き保存
                xlsApplication.DisplayAlerts=false;

                xlsApplication.ActiveWorkbook.SaveAs(strParamFileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                                       Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing);

                // Alerts are turned back on afterwards, not returned to their earlier value.
                xlsApplication.DisplayAlerts = true;
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// シートのクローズ
        /// </summary>
        internal void Close()
        {
            try
            {
                //セルの値を変更して閉じようとすると、保存するかどうかのダイアログが表示される
                if (this.xlsWorkBook != null)
                {
                    // Marking the workbook as saved throws away unsaved changes, so save first if
                    // they are needed.
                    xlsWorkBook.Saved = true;
                }
                // Closes every workbook in this Excel instance, not only xlsWorkBook.
                xlsApplication.Workbooks.Close();
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Excelアプリケーションを終了させる
        /// </summary>
        public void Quit()
        {
            try
            {
                // Ends the Excel process. The COM references stay alive until Dispose releases
                // them.
                xlsApplication.Quit();
            }
            catch (Exception ex) { throw ex; }

        }

        /// <summary>
        /// Excelオブジェクトの解放
        /// </summary>
        internal virtual void Dispose()
        {
            try
            {
                if (xlsApplication != null)
                {
                    // Turns input back on, which Open and AllProgramResultOpen had turned off,
                    // before the instance is released.
                    xlsApplication.Interactive = true;
                }

                // Each COM reference is released before its parent: sheet, workbook, workbooks
                // collection, then the application. Releasing every one allows the Excel process
                // to exit.
                RunReleaseComObject(xlsWorkSheet);
                RunReleaseComObject(xlsWorkBook);
                RunReleaseComObject(ExcelWorkBooks);
                RunReleaseComObject(xlsApplication);

                // The fields are set to null so a second Dispose, or a retry in DeleteFile, finds
                // nothing left to release.
                xlsWorkSheet = null;
                xlsWorkBook = null;
                ExcelWorkBooks = null;
                xlsApplication = null;
            }
            catch (Exception ex) {
                // On failure the fields are still set to null before rethrowing, so later calls do
                // not try to release them twice.
                xlsWorkSheet = null;
                xlsWorkBook = null;
                ExcelWorkBooks = null;
                xlsApplication = null;
                throw ex; 
            }
        }

        /// <summary>
        /// Used by the helpers to free each temporary Range or Border as soon as it is done with,
        /// and by Dispose for the shared fields.
        /// </summary>
        protected void RunReleaseComObject(Object objParamReleaseComObject)
        {
            try
            {
                // Only COM objects are released: the Excel stand-in (stubs/Excel) hands out plain
                // objects, which Marshal.ReleaseComObject refuses.
                if (objParamReleaseComObject != null && System.Runtime.InteropServices.Marshal.IsComObject(objParamReleaseComObject))
                {
                    // Lowers the runtime wrapper's reference count by one. After this, the object
                    // must not be used through any other variable that still points to it.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(objParamReleaseComObject);
                }
            }
            catch (Exception ex) { throw ex;}
        }


    }
}
