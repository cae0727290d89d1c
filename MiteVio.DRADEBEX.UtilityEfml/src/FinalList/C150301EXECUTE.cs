/*
 * Builds one worksheet from an Excel template that lists a tournament's event results and overall
 * results, keeping only those that carry at least one kept category-1 comment. Execute opens the
 * template, selects the first sheet and creates the XmlCov and IniCov converters. It then calls
 * OutputHeader, which fills the title rows and returns 6, and OutputMainList, which starts writing
 * at row 7 and returns the last data row; those two rows set the print area. OutputMainList first
 * replaces each record's comment-number list with comment names and drops records left without any
 * name. It then writes event rows, inserting the overall rows of the previous sex group whenever
 * the sex changes, and finally writes every overall row not yet printed. A shared list of
 * competitor numbers keeps an overall row printed during the event loop from being printed again
 * at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using Microsoft.VisualBasic;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.FinalList
{
    /// <summary>
    /// Reads its options through this (ValueTAIKAINO, ValueExcelOutputSavePath, ValueSyubetuNo,
    /// ValuePbSbOutputFlg and others), none of which are declared in this class. ExcelRightEndCol,
    /// set to 13, is the last column used for the timestamp, the row borders and the print area.
    /// XmlCov and IniCov are only assigned inside Execute, so the output methods work only when
    /// Execute calls them.
    /// </summary>
    internal class C150301EXECUTE : BaseInfo
    {
        #region Const

        /// <summary>
        /// コメント種類・パーソナルベスト
        /// </summary>
        private const string CS_COMMENTMEI_PB = "パーソナルベスト";
        /// <summary>
        /// コメント種類・シーズンベスト
        /// </summary>
        private const string CS_COMMENTMEI_SB = "シーズンベスト";

        #endregion

        /// <summary>
        /// Formats record values through Write_Kiroku; it stays null until Execute creates it.
        /// </summary>
        protected MiteVio.DRADEBEX.UtilityEfml.Common.XmlCovert XmlCov;
        /// <summary>
        /// Formats competitor names through Write_Shimei from the name, GAKUNEN and SEINEN values;
        /// it stays null until Execute creates it.
        /// </summary>
        protected MiteVio.DRADEBEX.UtilityEfml.Common.IniConvert IniCov;

        /// <summary>
        /// 右端の列
        /// </summary>
        private int ExcelRightEndCol = 13;

        /// <summary>
        /// Runs the whole export in a fixed order: open the template, fill the header, write the
        /// list, set the print area, switch printing on, then end the job with ValueCyohyoID. The
        /// header's returned row and the list's returned row are the only values passed from one
        /// step to the next.
        /// </summary>
        internal void Execute()
        {
            // Declared outside the try block so that the catch block can still reach it and
            // dispose it.
            MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass objExcel = null;

            try
            {

                // With no save path, an empty string goes to ExcelExClass as the save target. The
                // same empty-or-not test also picks the title source in OutputHeader and turns off
                // the ValueSyubetuNo filter in OutputMainList.
                if (string.IsNullOrEmpty(this.ValueExcelOutputSavePath))
                {
                    objExcel = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass(this.ValueOutputFlg, this.GetTempletePath("\\FinalList\\150301新・タイ記録一覧.xls"), string.Empty);
                }
                else
                {
                    objExcel = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass(this.ValueOutputFlg, this.GetTempletePath("\\FinalList\\150301新・タイ記録一覧.xls"), this.ValueExcelOutputSavePath);
                }

                // The workbook must be open before SheetsSelect. Every later Write, Line and
                // TextFit call goes to sheet 1.
                objExcel.Open();

                objExcel.SheetsSelect(1);


                // Must run before OutputMainList, which calls Write_Kiroku on XmlCov and
                // Write_Shimei on IniCov; OutputHeader uses neither converter.
                XmlCov = new MiteVio.DRADEBEX.UtilityEfml.Common.XmlCovert();
                IniCov = new MiteVio.DRADEBEX.UtilityEfml.Common.IniConvert();

                int intBaseRowIndex = 2;
                int intRowIndex = 0;

                //--------------------
                //見出し設定
                intBaseRowIndex = this.OutputHeader(objExcel);
                //--------------------


                //----------------------------
                //一覧をExcelに書き込む
                intRowIndex = intBaseRowIndex + 1;
                // Starts at 7, one row below the 6 returned by the header, and returns the last
                // row that holds data. For example, one event row with two comments fills rows 7
                // and 8, so the method returns 8.
                intRowIndex = this.OutputMainList(objExcel, intRowIndex);
                //----------------------------

                //--Excelの印刷領域を設定
                objExcel.SetPrintArea(1, intBaseRowIndex, intBaseRowIndex + 1, 1, intRowIndex, this.ExcelRightEndCol);

                //全てのシートの印刷をONへ
                objExcel.AllSheetPrintOn();

                //Excelを終了する
                objExcel.EndJob(this.ValueCyohyoID);

                // On success the wrapper is handed to EndJob and is not disposed here. Dispose is
                // reached only through the catch block.
                objExcel = null;

            }
            catch (Exception ex)
            {
                // Any failure after construction, including one inside the output methods,
                // disposes the wrapper before the exception leaves the method.
                if (objExcel != null)
                {
                    objExcel.Dispose();
                }
                objExcel = null;

                // Rethrows, so the caller still receives the failure after cleanup.
                throw ex;
            }
        }




        /// <summary>
        /// 見出し設定
        /// </summary>
        /// <param name="exlParamExcelFile"></param>
        /// <returns></returns>
        private int OutputHeader(MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // OutputHeader fills rows 2 to 4 of column 1 with the title, the venue and the date
            // range, and puts the output time in row 3 of the last column. It returns the fixed
            // header height 6.
            string strTaikaiMei = string.Empty;
            string strKyogikaiCode = string.Empty;

            string strKyogijoMei = string.Empty;
            string strKyogijoCode = string.Empty;

            string strKaishibi = string.Empty;
            string strSyuryobi = string.Empty;



            // The tournament is looked up by ValueTAIKAINO. Each returned row overwrites all six
            // values, so the last row wins; when no rows come back, every value stays empty.
            SQL_SEL0b17Parameters prmSQL_SEL0b17 = new SQL_SEL0b17Parameters();
            prmSQL_SEL0b17.TAIKAINO = this.ValueTAIKAINO;
            SQL_SEL0b17 untSQL_SEL0b17 = Finals.ExecuteSQL_SEL0b17(prmSQL_SEL0b17);
            foreach (SQL_SEL0b17Unit uSQL_SEL0b17 in untSQL_SEL0b17)
            {
                strTaikaiMei = uSQL_SEL0b17.TAIKAIMEI;

                // A negative code means no code, so no 【】 suffix is added to the name.
                if (uSQL_SEL0b17.KYOGIKAICODE < 0)
                {
                    strKyogikaiCode = string.Empty;
                }
                else
                {
                    strKyogikaiCode = MyParse.TO_Char(uSQL_SEL0b17.KYOGIKAICODE);
                }

                strKyogijoMei = uSQL_SEL0b17.KYOGIJOUMEI;
                // Same rule as the meet code: a negative venue code leaves the venue name without
                // a bracketed code.
                if (uSQL_SEL0b17.KYOGIJOCODE < 0)
                {
                    strKyogijoCode = string.Empty;
                }
                else
                {
                    strKyogijoCode = MyParse.TO_Char(uSQL_SEL0b17.KYOGIJOCODE);
                }

                strKaishibi = uSQL_SEL0b17.KAISI;
                strSyuryobi = uSQL_SEL0b17.SYURYO;
            }



            string strOutput;
            // Without a save path, the title comes from the database name and code. With a save
            // path, it comes from ValueTaikaiMei and ValueKyogikaiCode, or from ValueSyubetuMei
            // when ValueTaikaiMei is empty.
            if (string.IsNullOrEmpty(this.ValueExcelOutputSavePath))
            {
                strOutput = strTaikaiMei;
                if (!string.IsNullOrEmpty(strKyogikaiCode))
                {
                    strOutput = strOutput + " 【" + strKyogikaiCode + "】";
                }
                exlParamExcelFile.Write(2, 1, strOutput, 12, true, Excel.XlHAlign.xlHAlignLeft);
            }
            else
            {
                if (!string.IsNullOrEmpty(this.ValueTaikaiMei))
                {
                    strTaikaiMei = this.ValueTaikaiMei;
                    // ValueKyogikaiCode is appended only when it is above zero; here 0 and
                    // negative values both leave the name bare, unlike the database branch, which
                    // tests for a negative code.
                    if (0 < this.ValueKyogikaiCode)
                    {
                        strTaikaiMei = strTaikaiMei + " 【" + this.ValueKyogikaiCode.ToString() + "】";
                    }
                }
                else
                {
                    strTaikaiMei = this.ValueSyubetuMei;
                }

                exlParamExcelFile.Write(2, 1, strTaikaiMei, 12, true, Excel.XlHAlign.xlHAlignLeft);
            }


            // Row 3 gets the venue name, plus 【code】 only when the venue code was zero or more.
            strOutput = strKyogijoMei;
            if (!string.IsNullOrEmpty(strKyogijoCode))
            {
                strOutput = strOutput + " 【" + strKyogijoCode + "】";
            }
            exlParamExcelFile.Write(3, 1, strOutput, 12, true, Excel.XlHAlign.xlHAlignLeft);


            // Inserting at 4 and then at 7 turns an eight-character yyyyMMdd string into
            // yyyy/MM/dd; the second index is 7 because the first slash already shifted the month
            // and day one place right. Insert needs at least 4 and then 7 characters, so an empty
            // start date, as left when the lookup returns no rows, throws
            // ArgumentOutOfRangeException.
            strKaishibi = strKaishibi.Insert(4, "/");
            strKaishibi = strKaishibi.Insert(7, "/");

            strSyuryobi = strSyuryobi.Insert(4, "/");
            strSyuryobi = strSyuryobi.Insert(7, "/");

            // Row 3 holds the start and end dates joined with " ～ ".
            strOutput = strKaishibi + " ～ " + strSyuryobi;
            exlParamExcelFile.Write(4, 1, strOutput, 12, true, Excel.XlHAlign.xlHAlignLeft);

            // The local time is formatted as yyyy/MM/dd HH:mm and right-aligned in the last column
            // of row 3, next to the venue line.
            strOutput = "出力時刻 " + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm");
            exlParamExcelFile.Write(3, this.ExcelRightEndCol, strOutput, 11, true, Excel.XlHAlign.xlHAlignRight);


            // Fixed header height: Execute adds 1 for the first data row, and OutputMainList draws
            // its frame from a hard-coded row 7. These three numbers must change together.
            return 6;
        }




        /// <summary>
        /// 一覧をExcelに書き込む
        /// </summary>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <returns>現在の行</returns>
        private int OutputMainList(MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile, int intParamExcelRowIndex)
        {
            // OutputMainList writes the record list from the given row and returns the last data
            // row. Each printed record takes one row per comment; a team entry takes one row per
            // member instead when it has any members. Column 1 holds a running number (intJyni)
            // that goes up by one per printed record, whatever the table's own rank.
            string strDate = string.Empty;
            DateTime dtmParseDt;
            string[] strCommentArray;
            int intRindex;
            string strSeibetu = "男";


            int intKyougi = 0;
            string strStLn;


            //' 競技者印刷用データレイアウト
            MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat exlFormat = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat();
            // Passed to every SetRowHeight call, so each record's first row is vertically centred.
            exlFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

            //EFML_RESULT_INFO副消し
            List<SQL_SEL0b19Unit> colKukanKirokuWithoutFuku = new List<SQL_SEL0b19Unit>();
            // First pass over the event records of ValueTAIKAINO. RCOMMENT holds comma-separated
            // comment numbers, which are turned into comment names.
            SQL_SEL0b19Parameters prmSQL_SEL0b19 = new SQL_SEL0b19Parameters();
            prmSQL_SEL0b19.TAIKAINO = this.ValueTAIKAINO;
            SQL_SEL0b19 untSQL_SEL0b19 = Finals.ExecuteSQL_SEL0b19(prmSQL_SEL0b19);
            foreach (SQL_SEL0b19Unit untKukanKiroku in untSQL_SEL0b19)
            {
                //区間記録
                strCommentArray = untKukanKiroku.RCOMMENT.Split(',');

                string strSplitKukanRecordComment = string.Empty;
                foreach (string strCommentNo in strCommentArray)
                {
                    //コメント取得
                    SQL_SEL0b1aParameters prmSQL_SEL0b1a = new SQL_SEL0b1aParameters();
                    // Each comma part must be an integer. An empty RCOMMENT splits into one empty
                    // string, and Convert.ToInt32 throws FormatException on it.
                    prmSQL_SEL0b1a.COMMENTNO = Convert.ToInt32(strCommentNo);
                    SQL_SEL0b1a colSQL_SEL0b1a = Finals.ExecuteSQL_SEL0b1a(prmSQL_SEL0b1a);
                    foreach (SQL_SEL0b1aUnit uSQL_SEL0b1a in colSQL_SEL0b1a)
                    {
                        // Only comments whose BUNRUI is "1" are kept; every other category is
                        // dropped here.
                        if (uSQL_SEL0b1a.BUNRUI.CompareTo("1") == 0)
                        {
                            if (this.ValuePbSbOutputFlg == true)
                            {
                                strSplitKukanRecordComment = strSplitKukanRecordComment + uSQL_SEL0b1a.COMMENTMEI + ",";
                            }
                            else
                            {
                                // With ValuePbSbOutputFlg off, names equal to CS_COMMENTMEI_PB or
                                // CS_COMMENTMEI_SB are dropped. With the flag on, every category-1
                                // name is kept.
                                if (!((uSQL_SEL0b1a.COMMENTMEI.Equals(CS_COMMENTMEI_PB) || uSQL_SEL0b1a.COMMENTMEI.Equals(CS_COMMENTMEI_SB))))
                                {
                                    strSplitKukanRecordComment = strSplitKukanRecordComment + uSQL_SEL0b1a.COMMENTMEI + ",";
                                }
                            }
                        }
                    }
                }

                // A record whose comments were all dropped never reaches colKukanKirokuWithoutFuku
                // and is never printed. For example, if "3,7" maps to a kept name A and a dropped
                // PB name, the builder reads "A,", and trimming the last character leaves "A".
                if (!string.IsNullOrEmpty(strSplitKukanRecordComment))
                {
                    //最後にカンマがあれば、カンマを除く。
                    strSplitKukanRecordComment = strSplitKukanRecordComment.Remove(strSplitKukanRecordComment.Length - 1);

                    // The unit is changed in place. From here on, RCOMMENT holds names rather than
                    // numbers, and the output code splits it again to put one name on each row.
                    untKukanKiroku.RCOMMENT = strSplitKukanRecordComment;

                    //追加登録
                    colKukanKirokuWithoutFuku.Add(untKukanKiroku);
                }
            }

            //総合記録
            List<SQL_SEL0b1bUnit> colSougouKiroku = new List<SQL_SEL0b1bUnit>();
            // Second pass, over overall records. It uses the same lookup and filters as the first
            // pass, and the kept units end up in colSougouKiroku with RCOMMENT rewritten to names.
            SQL_SEL0b1bParameters prmSQL_SEL0b1b = new SQL_SEL0b1bParameters();
            prmSQL_SEL0b1b.TAIKAINO = this.ValueTAIKAINO;
            SQL_SEL0b1b colSQL_SEL0b1b = Finals.ExecuteSQL_SEL0b1b(prmSQL_SEL0b1b);
            foreach (SQL_SEL0b1bUnit untSougouKiroku in colSQL_SEL0b1b)
            {
                strCommentArray = untSougouKiroku.RCOMMENT.Split(',');

                string strSplitKukanRecordComment = string.Empty;
                foreach (string strCommentNo in strCommentArray)
                {
                    //コメント取得
                    SQL_SEL0b1aParameters prmSQL_SEL0b1a = new SQL_SEL0b1aParameters();
                    prmSQL_SEL0b1a.COMMENTNO = Convert.ToInt32(strCommentNo);
                    {
                        SQL_SEL0b1a colSQL_SEL0b1a = Finals.ExecuteSQL_SEL0b1a(prmSQL_SEL0b1a);
                        foreach (SQL_SEL0b1aUnit uSQL_SEL0b1a in colSQL_SEL0b1a)
                        {
                            if (uSQL_SEL0b1a.BUNRUI.CompareTo("1") == 0)
                            {
                                if (this.ValuePbSbOutputFlg == true)
                                {
                                    strSplitKukanRecordComment = strSplitKukanRecordComment + uSQL_SEL0b1a.COMMENTMEI + ",";
                                }
                                else
                                {
                                    if (!((uSQL_SEL0b1a.COMMENTMEI.Equals(CS_COMMENTMEI_PB) || uSQL_SEL0b1a.COMMENTMEI.Equals(CS_COMMENTMEI_SB))))
                                    {
                                        strSplitKukanRecordComment = strSplitKukanRecordComment + uSQL_SEL0b1a.COMMENTMEI + ",";
                                    }
                                }
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(strSplitKukanRecordComment))
                {
                    //最後にカンマがあれば、カンマを除く。
                    strSplitKukanRecordComment = strSplitKukanRecordComment.Remove(strSplitKukanRecordComment.Length - 1);

                    // Rewritten in place like the event records, so the later Split(',') calls
                    // return names.
                    untSougouKiroku.RCOMMENT = strSplitKukanRecordComment;

                    //追加登録
                    colSougouKiroku.Add(untSougouKiroku);

                }
            }


            //--
            //種目総合記録一覧
            List<SQL_SEL0b19Unit> colSyuSougouKiroku = new List<SQL_SEL0b19Unit>();
            //-
            int intJyni = 1;
            //-
            // 総合成績を追加する前に比較するリストを作成
            List<int> colSyougishaNo = new List<int>();
            //追加フラグ
            int intKensakuKekka;
            // Main pass over the kept event records. Index i is used rather than foreach because
            // the sex-change test compares each record with the one before it in this list.
            SQL_SEL0b1eParameters prmSQL_SEL0b1e;
            SQL_SEL0b1e untSQL_SEL0b1e;
            for (int i = 0; i < colKukanKirokuWithoutFuku.Count; i++)
            {
                intKensakuKekka = 0;
                prmSQL_SEL0b1e = new SQL_SEL0b1eParameters();
                prmSQL_SEL0b1e.TAIKAINO = this.ValueTAIKAINO;
                prmSQL_SEL0b1e.KYOGINO = colKukanKirokuWithoutFuku[i].KYOGINO;
                untSQL_SEL0b1e = Finals.ExecuteSQL_SEL0b1e(prmSQL_SEL0b1e);
                foreach (SQL_SEL0b1eUnit uSQL_SEL0b1e in untSQL_SEL0b1e)
                {
                    // If the lookup returns several rows, the last GATTAIFLG wins. If it returns
                    // none, the value stays 0 and the record is printed.
                    intKensakuKekka = uSQL_SEL0b1e.GATTAIFLG;
                }

                // Records whose flag is 1 are skipped entirely. They still count as the previous
                // record in the next iteration's sex-change test.
                if (intKensakuKekka != 1)
                {
                    // With no save path, every sex group and category is printed. With a save
                    // path, only records whose SYUBETUNO equals ValueSyubetuNo are printed.
                    if (string.IsNullOrEmpty(this.ValueExcelOutputSavePath) || (colKukanKirokuWithoutFuku[i].SYUBETUNO == this.ValueSyubetuNo))
                    {
                        // Records of the Mixed event class go into colSyuSougouKiroku instead of
                        // being written as a row in this loop.
                        if (colKukanKirokuWithoutFuku[i].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Mixed")).Code)
                        {
                            // 総合成績作成用
                            colSyuSougouKiroku.Add(colKukanKirokuWithoutFuku[i]);
                        }
                        else
                        {
                            /////////////Excel書き込み

                            //性別が違う場合の処理
                            if ((0 < i) && (colKukanKirokuWithoutFuku[i].SEIBETUNO != colKukanKirokuWithoutFuku[i - 1].SEIBETUNO))
                            {
                                // When the sex changes, the overall records of the previous
                                // record's category and sex are written first. SEIBETU of the
                                // overall unit is compared with SEIBETUNO of the event unit.
                                foreach (SQL_SEL0b1bUnit untSougouKiroku in colSougouKiroku)
                                {
                                    if ((untSougouKiroku.SYUBETUNO == colKukanKirokuWithoutFuku[i - 1].SYUBETUNO) && (untSougouKiroku.SEIBETU == colKukanKirokuWithoutFuku[i - 1].SEIBETUNO))
                                    {
                                        // A competitor number already in colSyougishaNo was
                                        // printed before. Adding it here stops a second print in
                                        // this flush and in the final loop.
                                        if (0 <= colSyougishaNo.FindIndex(delegate(int intKyougishaNo) { return intKyougishaNo == untSougouKiroku.KYOGISYANO; }))
                                        {
                                            continue;
                                        }
                                        colSyougishaNo.Add(untSougouKiroku.KYOGISYANO);

                                        // An overall row uses the same running number and the same
                                        // column layout as an event row, but columns 7 and 8 get
                                        // "---" and column 10 gets TOKUTEN in place of a formatted
                                        // record.
                                        exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, exlFormat);
                                        exlParamExcelFile.Write(intParamExcelRowIndex, 1, intJyni.ToString(), 11, false, Excel.XlHAlign.xlHAlignRight);

                                        //競技者情報
                                        SQL_SEL0b0iParameters prmSQL_SEL0b0i = new SQL_SEL0b0iParameters();
                                        prmSQL_SEL0b0i.TAIKAINO = this.ValueTAIKAINO;
                                        prmSQL_SEL0b0i.KYOGINO = untSougouKiroku.KYOGINO;
                                        // The competitor's result rows are fetched by KYOGINO only
                                        // to find the dates shown in column 2.
                                        SQL_SEL0b0i untSQL_SEL0b0i = Finals.ExecuteSQL_SEL0b0i(prmSQL_SEL0b0i);

                                        DataTable tblResult = untSQL_SEL0b0i.ResultSet.Tables[0];
                                        int intMaxRow = tblResult.Rows.Count;

                                        string strHidukeOld = string.Empty;
                                        string strHidukeNew = string.Empty;
                                        string strHidukeOutput = string.Empty;
                                        // strHidukeOld keeps the first HIDUKE. strHidukeNew ends
                                        // up as the last HIDUKE that differs from the first, not
                                        // necessarily the latest date in the table.
                                        foreach (DataRow row in tblResult.Rows)
                                        {
                                            if (strHidukeOld == string.Empty)
                                            {
                                                strHidukeOld = (string)row["HIDUKE"];
                                            }
                                            if ((string)row["HIDUKE"] != strHidukeOld)
                                            {
                                                strHidukeNew = (string)row["HIDUKE"];
                                            }
                                        }

                                        // One date gives M月d日. Two dates in the same month give
                                        // M月d日～d日, and different months give M月d日～M月d日. An empty
                                        // table leaves strHidukeOld empty, and ToDateTimeFormat
                                        // turns that into an empty cell.
                                        if (strHidukeNew == string.Empty)
                                        {
                                            strHidukeOutput = this.ToDateTimeFormat(strHidukeOld, "yyyyMMdd", "M月d日");
                                        }
                                        else if (this.ToDateTimeFormat(strHidukeOld, "yyyyMMdd", "M月") == this.ToDateTimeFormat(strHidukeNew, "yyyyMMdd", "M月"))
                                        {
                                            strHidukeOutput = this.ToDateTimeFormat(strHidukeOld, "yyyyMMdd", "M月d日") + "～" + this.ToDateTimeFormat(strHidukeNew, "yyyyMMdd", "d日");
                                        }
                                        else
                                        {
                                            strHidukeOutput = this.ToDateTimeFormat(strHidukeOld, "yyyyMMdd", "M月d日") + "～" + this.ToDateTimeFormat(strHidukeNew, "yyyyMMdd", "M月d日");
                                        }
                                        // TextFit is applied to each cell whose text length
                                        // varies.
                                        exlParamExcelFile.Write(intParamExcelRowIndex, 2, strHidukeOutput, 11, false, Excel.XlHAlign.xlHAlignRight);
                                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 2);


                                        // Each comment name goes on its own row in column 3,
                                        // starting at the record's first row. intRindex ends as
                                        // the number of names, at least 1.
                                        strCommentArray = untSougouKiroku.RCOMMENT.Split(',');

                                        intRindex = 0;
                                        foreach (string strComment in strCommentArray)
                                        {
                                            exlParamExcelFile.Write(intParamExcelRowIndex + intRindex, 3, strComment, 11, false, Excel.XlHAlign.xlHAlignLeft);
                                            exlParamExcelFile.TextFit(intParamExcelRowIndex + intRindex, 3);
                                            intRindex++;
                                        }

                                        // The overall row uses its own mapping: 2 gives 女 and
                                        // every other value gives 男, so 3 does not become 混合 as it
                                        // would in GetSeibetu.
                                        strSeibetu = "男";
                                        if (untSougouKiroku.SEIBETU == 2)
                                        {
                                            strSeibetu = "女";
                                        }
                                        exlParamExcelFile.Write(intParamExcelRowIndex, 4, strSeibetu, 11, false, Excel.XlHAlign.xlHAlignLeft);

                                        //種別
                                        exlParamExcelFile.Write(intParamExcelRowIndex, 5, untSougouKiroku.SYUBETUMEI, 11, false, Excel.XlHAlign.xlHAlignLeft);

                                        //種目名
                                        exlParamExcelFile.Write(intParamExcelRowIndex, 6, untSougouKiroku.SYUMOKUMEI + "  総合", 11, false, Excel.XlHAlign.xlHAlignLeft);
                                        // The event name gets a "  総合" suffix in column 6.
                                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 6);

                                        //ラウンド名
                                        exlParamExcelFile.Write(intParamExcelRowIndex, 7, "---", 11, false, Excel.XlHAlign.xlHAlignLeft);

                                        //組・組名
                                        exlParamExcelFile.Write(intParamExcelRowIndex, 8, "---", 11, false, Excel.XlHAlign.xlHAlignRight);

                                        //順位
                                        exlParamExcelFile.Write(intParamExcelRowIndex, 9, untSougouKiroku.JYUNI.ToString(), 11, false, Excel.XlHAlign.xlHAlignRight);

                                        //得点
                                        exlParamExcelFile.Write(intParamExcelRowIndex, 10, untSougouKiroku.TOKUTEN.ToString(), 11, false, Excel.XlHAlign.xlHAlignRight);

                                        //選手名
                                        strStLn = this.IniCov.Write_Shimei(untSougouKiroku.KYOGISYAMEI, untSougouKiroku.GAKUNEN, untSougouKiroku.SEINEN);
                                        exlParamExcelFile.Write(intParamExcelRowIndex, 12, strStLn, 11, false, Excel.XlHAlign.xlHAlignLeft);
                                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 12);

                                        //属名
                                        strStLn = untSougouKiroku.SYOZOKUMEI;
                                        if (!string.IsNullOrEmpty(untSougouKiroku.SYOZOKUTIMEI))
                                        {
                                            strStLn = strStLn + "(" + untSougouKiroku.SYOZOKUTIMEI + ")";
                                        }
                                        exlParamExcelFile.Write(intParamExcelRowIndex, 13, strStLn, 11, false, Excel.XlHAlign.xlHAlignLeft);
                                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 13);


                                        //行
                                        intParamExcelRowIndex = intParamExcelRowIndex + intRindex;
                                        // The next record starts below the last comment row, so a
                                        // record with three comments uses three rows.
                                        intJyni++;

                                        // Draws a thin line along the top of the next free row,
                                        // which closes this record's block.
                                        exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, this.ExcelRightEndCol, ExcelBaseClass.MyLinePosition.Top, ExcelBaseClass.MyLineBold.B2_Thin);
                                    }
                                }
                            }

                            // The event record row follows the same order as the overall row:
                            // running number, date, comments, sex, category, event, round, heat,
                            // rank, then the record and wind in columns 10 and 11.
                            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, exlFormat);
                            exlParamExcelFile.Write(intParamExcelRowIndex, 1, intJyni.ToString(), 11, false, Excel.XlHAlign.xlHAlignRight);

                            // HIDUKE is expected as yyyyMMdd. The slashes make it parseable by
                            // DateTime.Parse, which uses the current culture and throws on
                            // anything it cannot read.
                            strDate = colKukanKirokuWithoutFuku[i].HIDUKE.Insert(4, "/");
                            strDate = strDate.Insert(7, "/");
                            dtmParseDt = DateTime.Parse(strDate);
                            exlParamExcelFile.Write(intParamExcelRowIndex, 2, dtmParseDt.ToString("M月d日"), 11, false, Excel.XlHAlign.xlHAlignRight);

                            // Comments go one per row, as in the overall block; intRindex gives
                            // the row advance for an individual entry.
                            strCommentArray = colKukanKirokuWithoutFuku[i].RCOMMENT.Split(',');
                            intRindex = 0;

                            foreach (string strComment in strCommentArray)
                            {
                                exlParamExcelFile.Write(intParamExcelRowIndex + intRindex, 3, strComment, 11, false, Excel.XlHAlign.xlHAlignLeft);
                                exlParamExcelFile.TextFit(intParamExcelRowIndex + intRindex, 3);
                                intRindex++;
                            }

                            // Unlike the overall block, this uses GetSeibetu, so 3 prints as 混合
                            // and an unknown value leaves the cell empty.
                            strSeibetu = GetSeibetu(colKukanKirokuWithoutFuku[i].SEIBETUNO);
                            exlParamExcelFile.Write(intParamExcelRowIndex, 4, strSeibetu, 11, false, Excel.XlHAlign.xlHAlignLeft);

                            //種別
                            exlParamExcelFile.Write(intParamExcelRowIndex, 5, colKukanKirokuWithoutFuku[i].SYUBETUMEI, 11, false, Excel.XlHAlign.xlHAlignLeft);
                            //種目名
                            exlParamExcelFile.Write(intParamExcelRowIndex, 6, colKukanKirokuWithoutFuku[i].SYUMOKUMEI, 11, false, Excel.XlHAlign.xlHAlignLeft);
                            exlParamExcelFile.TextFit(intParamExcelRowIndex, 6);
                            //ラウンド名
                            exlParamExcelFile.Write(intParamExcelRowIndex, 7, colKukanKirokuWithoutFuku[i].ROUNDMEI, 11, false, Excel.XlHAlign.xlHAlignLeft);


                            //☆　種別が混合の場合は、組名で表示
                            strStLn = colKukanKirokuWithoutFuku[i].KUMINO.ToString();
                            // The heat number is shown unless RNDE_EXTEND1 is 1 and a heat name
                            // exists, in which case the name replaces it.
                            if (colKukanKirokuWithoutFuku[i].RNDE_EXTEND1 == 1 && !string.IsNullOrEmpty(colKukanKirokuWithoutFuku[i].KUMIMEI))
                            {
                                strStLn = colKukanKirokuWithoutFuku[i].KUMIMEI;
                            }
                            //組・組名
                            exlParamExcelFile.Write(intParamExcelRowIndex, 8, strStLn, 11, false, Excel.XlHAlign.xlHAlignRight);
                            exlParamExcelFile.TextFit(intParamExcelRowIndex, 8);
                            //順位
                            exlParamExcelFile.Write(intParamExcelRowIndex, 9, colKukanKirokuWithoutFuku[i].JYUNI.ToString(), 11, false, Excel.XlHAlign.xlHAlignRight);


                            intKyougi = 0;
                            // For the five track-type classes, KIROKUFLG is turned into an integer
                            // and passed to Write_Kiroku. Every other class passes 0, and an empty
                            // flag also leaves 0.
                            if (colKukanKirokuWithoutFuku[i].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindy")).Code ||
                                colKukanKirokuWithoutFuku[i].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("TrackInWindless")).Code ||
                                colKukanKirokuWithoutFuku[i].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("TrackWithLap")).Code ||
                                colKukanKirokuWithoutFuku[i].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("Relay")).Code ||
                                colKukanKirokuWithoutFuku[i].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("TrackLapSeparate")).Code)
                            {
                                if (!string.IsNullOrEmpty(colKukanKirokuWithoutFuku[i].KIROKUFLG))
                                {
                                    // A non-numeric KIROKUFLG throws FormatException here.
                                    intKyougi = Convert.ToInt32(colKukanKirokuWithoutFuku[i].KIROKUFLG);
                                }
                            }

                            // A horizontal jump whose recorded wind is over 2.0 is replaced by the
                            // best attempt that has a wind of 2.0 or less. Attempts with no wind
                            // value are ignored.
                            if (colKukanKirokuWithoutFuku[i].SYUMOKUKUBUN == ((GenericCodeValue)AthleticEventMap.GetValue("JumpOfLength")).Code)
                            {
                                if (!string.IsNullOrEmpty(colKukanKirokuWithoutFuku[i].KAZE))
                                {
                                    // Convert.ToDecimal parses KAZE with the current culture.
                                    // Exactly 2.0 does not trigger the replacement.
                                    if (Convert.ToDecimal(colKukanKirokuWithoutFuku[i].KAZE) > 2.0m)
                                    {
                                        SQL_SEL1508Parameters prmSQL_SEL1508 = new SQL_SEL1508Parameters();
                                        prmSQL_SEL1508.TAIKAINO = this.ValueTAIKAINO;
                                        prmSQL_SEL1508.KYOGINO = colKukanKirokuWithoutFuku[i].KYOGINO;
                                        prmSQL_SEL1508.SUBNO = colKukanKirokuWithoutFuku[i].SUBNO;
                                        prmSQL_SEL1508.ROUNDNO = colKukanKirokuWithoutFuku[i].ROUNDNO;
                                        prmSQL_SEL1508.KUMINO = colKukanKirokuWithoutFuku[i].KUMINO;
                                        prmSQL_SEL1508.LANE = colKukanKirokuWithoutFuku[i].LANE;
                                        // Fetches every attempt of this entry, keyed by meet,
                                        // event, sub number, round, heat and lane.
                                        SQL_SEL1508 colSQL_SEL1508 = CombineEvents.ExecuteSQL_SEL1508(prmSQL_SEL1508);

                                        decimal decKiroku = 0;
                                        string strKaze = string.Empty;

                                        // The RecordJudgment/JumpOfLength setting must hold an
                                        // integer. When it is 0, equal distances are resolved by
                                        // the lower wind.
                                        int intSSClipGap = Convert.ToInt32(PrimaryGears.MissionSettings["RecordJudgment"]["JumpOfLength"].Value);
                                        foreach (SQL_SEL1508Unit usq in colSQL_SEL1508)
                                        {
                                            if (!string.IsNullOrEmpty(usq.EXTEND1))
                                            {
                                                // EXTEND1 holds the attempt's wind. Attempts with a
                                                // wind above 2.0 are ignored.
                                                if (Convert.ToDecimal(usq.EXTEND1) <= 2.0m)
                                                {
                                                    decimal decCheckValue_OLD = decKiroku;
                                                    string sWAKO_NEW = usq.EXTEND1;
                                                    string sWAKO_OLD = strKaze;
                                                    // Wind is compared in thousandths as an integer, so
                                                    // "1.5" becomes 1500. EXTEND1 is non-empty here, and
                                                    // the initial empty strKaze counts as 0.
                                                    int iWAKO_NEW = (sWAKO_NEW == null) ? int.MaxValue : ((sWAKO_NEW == string.Empty) ? 0 : Convert.ToInt32(Convert.ToDecimal(sWAKO_NEW) * 1000));
                                                    int iWAKO_OLD = (sWAKO_OLD == null) ? int.MaxValue : ((sWAKO_OLD == string.Empty) ? 0 : Convert.ToInt32(Convert.ToDecimal(sWAKO_OLD) * 1000));
                                                    if (intSSClipGap == 0)
                                                    {   //前回と値が同記録の場合、風速を比較
                                                        // Tie rule: with the setting at 0, an attempt equal
                                                        // to the current best with a lower wind replaces
                                                        // only the shown wind. For example, a best of 7.20
                                                        // at 1.5 followed by 7.20 at 0.8 compares 800 with
                                                        // 1500, and the wind becomes 0.8.
                                                        if (decCheckValue_OLD == usq.KIROKU)
                                                        {
                                                            if (iWAKO_NEW < iWAKO_OLD)
                                                            {
                                                                strKaze = usq.EXTEND1;
                                                            }
                                                        }
                                                    }
                                                    // A strictly longer legal attempt replaces both the
                                                    // distance and its wind. Starting from 0, the first
                                                    // legal attempt above 0 is always taken.
                                                    if (decKiroku < usq.KIROKU)
                                                    {
                                                        decKiroku = usq.KIROKU;
                                                        strKaze = usq.EXTEND1;
                                                    }
                                                }
                                            }
                                        }
                                        // With no legal attempt, decKiroku stays 0 and is
                                        // formatted as is, and strKaze stays empty, so column 11
                                        // is left blank.
                                        strStLn = XmlCov.Write_Kiroku(colKukanKirokuWithoutFuku[i].KIROKUKUBUN, colKukanKirokuWithoutFuku[i].SYUMOKUKUBUN, decKiroku, intKyougi);
                                        exlParamExcelFile.Write(intParamExcelRowIndex, 10, strStLn, 11, false, Excel.XlHAlign.xlHAlignRight);

                                        if (!string.IsNullOrEmpty(strKaze))
                                        {
                                            exlParamExcelFile.Write(intParamExcelRowIndex, 11, strKaze + "m/s", 11, false, Excel.XlHAlign.xlHAlignRight);
                                        }
                                    }
                                    else
                                    {
                                        // A wind of 2.0 or less keeps the stored record and wind
                                        // unchanged.
                                        strStLn = XmlCov.Write_Kiroku(colKukanKirokuWithoutFuku[i].KIROKUKUBUN, colKukanKirokuWithoutFuku[i].SYUMOKUKUBUN, colKukanKirokuWithoutFuku[i].KIROKU, intKyougi);
                                        exlParamExcelFile.Write(intParamExcelRowIndex, 10, strStLn, 11, false, Excel.XlHAlign.xlHAlignRight);

                                        if (!string.IsNullOrEmpty(colKukanKirokuWithoutFuku[i].KAZE))
                                        {
                                            exlParamExcelFile.Write(intParamExcelRowIndex, 11, colKukanKirokuWithoutFuku[i].KAZE + "m/s", 11, false, Excel.XlHAlign.xlHAlignRight);
                                        }
                                    }
                                }
                                else
                                {
                                    // An empty KAZE skips the wind check, and the stored record is
                                    // written without a wind cell.
                                    strStLn = XmlCov.Write_Kiroku(colKukanKirokuWithoutFuku[i].KIROKUKUBUN, colKukanKirokuWithoutFuku[i].SYUMOKUKUBUN, colKukanKirokuWithoutFuku[i].KIROKU, intKyougi);
                                    exlParamExcelFile.Write(intParamExcelRowIndex, 10, strStLn, 11, false, Excel.XlHAlign.xlHAlignRight);

                                    if (!string.IsNullOrEmpty(colKukanKirokuWithoutFuku[i].KAZE))
                                    {
                                        exlParamExcelFile.Write(intParamExcelRowIndex, 11, colKukanKirokuWithoutFuku[i].KAZE + "m/s", 11, false, Excel.XlHAlign.xlHAlignRight);
                                    }
                                }
                            }
                            else
                            {
                                // Every other event class writes the stored record, and the wind
                                // only when KAZE has a value.
                                strStLn = XmlCov.Write_Kiroku(colKukanKirokuWithoutFuku[i].KIROKUKUBUN, colKukanKirokuWithoutFuku[i].SYUMOKUKUBUN, colKukanKirokuWithoutFuku[i].KIROKU, intKyougi);
                                exlParamExcelFile.Write(intParamExcelRowIndex, 10, strStLn, 11, false, Excel.XlHAlign.xlHAlignRight);

                                if (!string.IsNullOrEmpty(colKukanKirokuWithoutFuku[i].KAZE))
                                {
                                    exlParamExcelFile.Write(intParamExcelRowIndex, 11, colKukanKirokuWithoutFuku[i].KAZE + "m/s", 11, false, Excel.XlHAlign.xlHAlignRight);
                                }
                            }


                            //個人or混合
                            if (colKukanKirokuWithoutFuku[i].KYOGISYAFLG == 0)
                            {
                                //個人の競技者名
                                strStLn = this.IniCov.Write_Shimei(colKukanKirokuWithoutFuku[i].KYOGISYAMEI, colKukanKirokuWithoutFuku[i].GAKUNEN, colKukanKirokuWithoutFuku[i].SEINEN);
                                // KYOGISYAFLG 0 marks an individual entry: the name goes in column
                                // 12 and the affiliation, with SYOZOKUTIMEI in parentheses when
                                // present, in column 13.
                                exlParamExcelFile.Write(intParamExcelRowIndex, 12, strStLn, 11, false, Excel.XlHAlign.xlHAlignLeft);
                                exlParamExcelFile.TextFit(intParamExcelRowIndex, 12);

                                //属名
                                strStLn = colKukanKirokuWithoutFuku[i].SYOZOKUMEI;
                                if (!string.IsNullOrEmpty(colKukanKirokuWithoutFuku[i].SYOZOKUTIMEI))
                                {
                                    strStLn = strStLn + "(" + colKukanKirokuWithoutFuku[i].SYOZOKUTIMEI + ")";
                                }
                                exlParamExcelFile.Write(intParamExcelRowIndex, 13, strStLn, 11, false, Excel.XlHAlign.xlHAlignLeft);
                                exlParamExcelFile.TextFit(intParamExcelRowIndex, 13);

                                //行
                                intParamExcelRowIndex = intParamExcelRowIndex + intRindex;
                            }
                            else
                            {
                                // Any non-zero KYOGISYAFLG is treated as a team entry: the team
                                // name with SYOZOKUTIMEI goes in column 12, and the members are
                                // listed in column 13.
                                strStLn = colKukanKirokuWithoutFuku[i].KYOGISYAMEI;
                                if (!string.IsNullOrEmpty(colKukanKirokuWithoutFuku[i].SYOZOKUTIMEI))
                                {
                                    strStLn = strStLn + "(" + colKukanKirokuWithoutFuku[i].SYOZOKUTIMEI + ")";
                                }
                                exlParamExcelFile.Write(intParamExcelRowIndex, 12, strStLn, 11, false, Excel.XlHAlign.xlHAlignLeft);
                                exlParamExcelFile.TextFit(intParamExcelRowIndex, 12);

                                // Column 4 is written again with the same GetSeibetu value as
                                // above.
                                strSeibetu = GetSeibetu(colKukanKirokuWithoutFuku[i].SEIBETUNO);
                                exlParamExcelFile.Write(intParamExcelRowIndex, 4, strSeibetu, 11, false, Excel.XlHAlign.xlHAlignLeft);

                                //チームの競技者名
                                SQL_SEL0b1dParameters prmSQL_SEL0b1d = new SQL_SEL0b1dParameters();
                                prmSQL_SEL0b1d.TAIKAINO = this.ValueTAIKAINO;
                                prmSQL_SEL0b1d.KYOGINO = colKukanKirokuWithoutFuku[i].KYOGINO;
                                prmSQL_SEL0b1d.SUBNO = colKukanKirokuWithoutFuku[i].SUBNO;
                                prmSQL_SEL0b1d.ROUNDNO = colKukanKirokuWithoutFuku[i].ROUNDNO;
                                prmSQL_SEL0b1d.KUMINO = colKukanKirokuWithoutFuku[i].KUMINO;
                                prmSQL_SEL0b1d.LANE = colKukanKirokuWithoutFuku[i].LANE;
                                // Members are looked up with the same six keys as the attempt
                                // lookup.
                                SQL_SEL0b1d untSQL_SEL0b1d = Finals.ExecuteSQL_SEL0b1d(prmSQL_SEL0b1d);
                                int intSSClip = 0;
                                // Each member goes on its own row in column 13, starting at the
                                // record's first row, and intSSClip counts them.
                                foreach (SQL_SEL0b1dUnit uSQL_SEL0b1d in untSQL_SEL0b1d)
                                {
                                    strStLn = this.IniCov.Write_Shimei(uSQL_SEL0b1d.KYOGISYAMEI, uSQL_SEL0b1d.GAKUNEN, uSQL_SEL0b1d.SEINEN);
                                    exlParamExcelFile.Write(intParamExcelRowIndex + intSSClip, 13, strStLn, 11, false, Excel.XlHAlign.xlHAlignLeft);
                                    exlParamExcelFile.TextFit(intParamExcelRowIndex + intSSClip, 13);
                                    intSSClip++;
                                }
                                // A team with members advances by the member count alone. A team
                                // with none falls back to the comment count, as an individual
                                // entry does.
                                if (intSSClip > 0)
                                {
                                    intParamExcelRowIndex = intParamExcelRowIndex + intSSClip;
                                }
                                else
                                {
                                    intParamExcelRowIndex = intParamExcelRowIndex + intRindex;
                                }
                            }
                            // The running number goes up once per printed record, individual or
                            // team.
                            intJyni++;

                            // The top border of the next free row closes the block, as in the
                            // overall rows.
                            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, this.ExcelRightEndCol, ExcelBaseClass.MyLinePosition.Top, ExcelBaseClass.MyLineBold.B2_Thin);
                        }
                    }
                }
            }

            //'総合記録の件数分ループ
            foreach (SQL_SEL0b1bUnit untSougouKiroku in colSougouKiroku)
            {
                // The final pass writes every overall record not printed during a sex change,
                // including the last sex group's records, since no later change triggers their
                // flush.
                if (0 <= colSyougishaNo.FindIndex(delegate(int intKyougishaNo) { return intKyougishaNo == untSougouKiroku.KYOGISYANO; }))
                {
                    continue;
                }

                // The same save-path filter as the event records applies, compared on the overall
                // unit's own SYUBETUNO.
                if (string.IsNullOrEmpty(this.ValueExcelOutputSavePath) || (untSougouKiroku.SYUBETUNO == this.ValueSyubetuNo))
                {
                    exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, exlFormat);
                    exlParamExcelFile.Write(intParamExcelRowIndex, 1, intJyni.ToString(), 11, false, Excel.XlHAlign.xlHAlignRight);

                    //競技者情報
                    SQL_SEL0b0iParameters prmSQL_SEL0b0i = new SQL_SEL0b0iParameters();
                    prmSQL_SEL0b0i.TAIKAINO = this.ValueTAIKAINO;
                    prmSQL_SEL0b0i.KYOGINO = untSougouKiroku.KYOGINO;
                    SQL_SEL0b0i untSQL_SEL0b0i = Finals.ExecuteSQL_SEL0b0i(prmSQL_SEL0b0i);

                    DataTable tblResult = untSQL_SEL0b0i.ResultSet.Tables[0];
                    int intMaxRow = tblResult.Rows.Count;

                    string strHidukeOld = string.Empty;
                    string strHidukeNew = string.Empty;
                    string strHidukeOutput = string.Empty;
                    foreach (DataRow row in tblResult.Rows)
                    {
                        if (strHidukeOld == string.Empty)
                        {
                            strHidukeOld = (string)row["HIDUKE"];
                        }
                        if ((string)row["HIDUKE"] != strHidukeOld)
                        {
                            strHidukeNew = (string)row["HIDUKE"];
                        }
                    }

                    if (strHidukeNew == string.Empty)
                    {
                        strHidukeOutput = this.ToDateTimeFormat(strHidukeOld, "yyyyMMdd", "M月d日");
                    }
                    else if (this.ToDateTimeFormat(strHidukeOld, "yyyyMMdd", "M月") == this.ToDateTimeFormat(strHidukeNew, "yyyyMMdd", "M月"))
                    {
                        strHidukeOutput = this.ToDateTimeFormat(strHidukeOld, "yyyyMMdd", "M月d日") + "～" + this.ToDateTimeFormat(strHidukeNew, "yyyyMMdd", "d日");
                    }
                    else
                    {
                        strHidukeOutput = this.ToDateTimeFormat(strHidukeOld, "yyyyMMdd", "M月d日") + "～" + this.ToDateTimeFormat(strHidukeNew, "yyyyMMdd", "M月d日");
                    }
                    exlParamExcelFile.Write(intParamExcelRowIndex, 2, strHidukeOutput, 11, false, Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 2);


                    // The layout matches the overall rows written inside the main loop: one
                    // comment per row, "---" in columns 7 and 8, and TOKUTEN in column 10.
                    strCommentArray = untSougouKiroku.RCOMMENT.Split(',');
                    intRindex = 0;

                    foreach (string strComment in strCommentArray)
                    {
                        exlParamExcelFile.Write(intParamExcelRowIndex + intRindex, 3, strComment, 11, false, Excel.XlHAlign.xlHAlignLeft);
                        exlParamExcelFile.TextFit(intParamExcelRowIndex + intRindex, 3);
                        intRindex++;
                    }

                    // 2 gives 女 and every other value gives 男, the same mapping as in the earlier
                    // overall block.
                    strSeibetu = "男";
                    if (untSougouKiroku.SEIBETU == 2)
                    {
                        strSeibetu = "女";
                    }
                    exlParamExcelFile.Write(intParamExcelRowIndex, 4, strSeibetu, 11, false, Excel.XlHAlign.xlHAlignLeft);

                    //種別
                    exlParamExcelFile.Write(intParamExcelRowIndex, 5, untSougouKiroku.SYUBETUMEI, 11, false, Excel.XlHAlign.xlHAlignLeft);

                    //種目名
                    exlParamExcelFile.Write(intParamExcelRowIndex, 6, untSougouKiroku.SYUMOKUMEI + "  総合", 11, false, Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 6);

                    //ラウンド名
                    exlParamExcelFile.Write(intParamExcelRowIndex, 7, "---", 11, false, Excel.XlHAlign.xlHAlignLeft);

                    //組・組名
                    exlParamExcelFile.Write(intParamExcelRowIndex, 8, "---", 11, false, Excel.XlHAlign.xlHAlignRight);

                    //順位
                    exlParamExcelFile.Write(intParamExcelRowIndex, 9, untSougouKiroku.JYUNI.ToString(), 11, false, Excel.XlHAlign.xlHAlignRight);

                    //得点
                    exlParamExcelFile.Write(intParamExcelRowIndex, 10, untSougouKiroku.TOKUTEN.ToString(), 11, false, Excel.XlHAlign.xlHAlignRight);

                    //選手名
                    strStLn = IniCov.Write_Shimei(untSougouKiroku.KYOGISYAMEI, untSougouKiroku.GAKUNEN, untSougouKiroku.SEINEN);
                    exlParamExcelFile.Write(intParamExcelRowIndex, 12, strStLn, 11, false, Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 12);

                    //属名
                    strStLn = untSougouKiroku.SYOZOKUMEI;
                    if (!string.IsNullOrEmpty(untSougouKiroku.SYOZOKUTIMEI))
                    {
                        strStLn = strStLn + "(" + untSougouKiroku.SYOZOKUTIMEI + ")";
                    }
                    exlParamExcelFile.Write(intParamExcelRowIndex, 13, strStLn, 11, false, Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 13);

                    //行
                    intParamExcelRowIndex = intParamExcelRowIndex + intRindex;
                    intJyni = intJyni + 1;

                    // A thin top border on the next free row closes the block.
                    exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, ExcelRightEndCol, ExcelBaseClass.MyLinePosition.Top, ExcelBaseClass.MyLineBold.B2_Thin);
                }
            }

            // The index always points at the next free row, so subtracting 1 gives the last
            // written row. With nothing written, this gives 6.
            intParamExcelRowIndex = intParamExcelRowIndex - 1;

            // The outer frame and the vertical lines run from row 7, the first row after the fixed
            // header, to the last data row across columns 1 to 13.
            exlParamExcelFile.Line(7, 1, intParamExcelRowIndex, ExcelRightEndCol, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin);
            exlParamExcelFile.Line(7, 1, intParamExcelRowIndex, ExcelRightEndCol, ExcelBaseClass.MyLinePosition.Vertical, ExcelBaseClass.MyLineBold.B2_Thin);

            // Execute uses this value as the bottom row of the print area.
            return intParamExcelRowIndex;
        }




        /// <summary>
        /// GetSeibetu
        /// </summary>
        /// <param name="intParamSeibetsuNo"></param>
        /// <returns></returns>
        private string GetSeibetu(int intParamSeibetsuNo)
        {
            // Maps 1, 2 and 3 to 男, 女 and 混合. Any other number returns an empty string.
            string strRetVal = string.Empty;

            switch (intParamSeibetsuNo)
            {
                case 1:
                    strRetVal = "男";
                    break;
                case 2:
                    strRetVal = "女";
                    break;
                case 3:
                    strRetVal = "混合";
                    break;
            }

            return strRetVal;
        }




        /// <summary>
        /// 日付文字列変換
        /// </summary>
        /// <param name="strParamSource"></param>
        /// <param name="strParamFormat_From"></param>
        /// <param name="strParamFormat_To"></param>
        /// <returns></returns>
        private string ToDateTimeFormat(string strParamSource, string strParamFormat_From, string strParamFormat_To)
        {
            // Parses the source exactly in the given format with the current culture and rewrites
            // it in the target format; for example, "M月" keeps only the month. An empty, null or
            // mismatched source returns an empty string instead of throwing.
            DateTime dtmParseDt;
            if (DateTime.TryParseExact(strParamSource, strParamFormat_From, null, System.Globalization.DateTimeStyles.None, out dtmParseDt) == true)
            {
                return dtmParseDt.ToString(strParamFormat_To);
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
