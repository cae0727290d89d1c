/*
 * Builds the sheet for one list report. It reads rows through ExecuteSQL_SELa003 with KUBUNFLG set
 * from LapKinds and sorts them by the field and direction held in BaseInfo. It writes PRINTNO,
 * LAPNO, LAPMEI, LAPKANA and BIKOU into columns 1, 2, 4, 5 and 6 of the first sheet from row 5
 * down, leaving column 3 empty. It then sets the print area and passes the workbook to EndJob with
 * ValueCyohyoID. If any step throws, the workbook object, once created, is disposed and the
 * exception is rethrown.
 */
using System;
using System.Data;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
    /// <summary>
    ///  c020102 : ラップ一覧
    ///  クラス：MiteVio.DRADEBEX.UtilityEfml.master.C020102EXECUTE
    ///  ＤＬＬ：GarviLix.dll
    ///  処理概要：ラップ一覧印刷を行う。
    /// </summary>
    internal class C020102EXECUTE : BaseInfo
    {
        /// <summary>
        /// Excelの最初の行
        /// </summary>
        private const int ExcelFirstRow = 5;
        /// <summary>
        /// Excelの印刷順を出力する場所
        /// </summary>
        private const int ExcelColPrintNo = 1;
        /// <summary>
        /// Excelのラップ番号を出力する場所
        /// </summary>
        private const int ExcelColLapNo = 2;
        /// <summary>
        /// Excelのラップ名を出力する場所
        /// </summary>
        private const int ExcelColLapMei = 4;
        /// <summary>
        /// Excelの表示を出力する場所
        /// </summary>
        private const int ExcelColLapKana = 5;
        /// <summary>
        /// Excelの備考を出力する場所
        /// </summary>
        private const int ExcelColBikou = 6;

        /// <summary>
        /// ラップ一覧を印刷する
        /// </summary>
        internal void Execute()
        {
            // Declared outside the try so the catch can dispose a workbook that was already
            // created.
            ExcelExClass xls = null;

            try
            {
                BaseInfo.prFlgItem outPut = this.ValueOutputFlg;
                // A local copy, so appending " DESC" below leaves ValueOrderByField unchanged on
                // the instance.
                string orderByField = this.ValueOrderByField;
                bool orderByAsc = this.ValueOrderByAsc;

                LapKinds lpk = new LapKinds();

                // ---------------
                // データの取得
                // ---------------
                SQL_SELa003Parameters selA003Param = new SQL_SELa003Parameters();
                selA003Param.KUBUNFLG = lpk.GetCode("Lap");
                SQL_SELa003 selA003 = PrintForMasterMaintenance.ExecuteSQL_SELa003(selA003Param);

                // Only the first table of the result set is read.
                DataTable dt = selA003.ResultSet.Tables[0];
                DataView dv = new DataView(dt);
                if (orderByAsc == false)
                {
                    // DataView.Sort takes "column DESC", so a field of PRINTNO with descending
                    // order gives "PRINTNO DESC"; ascending uses the bare field name.
                    orderByField = orderByField + " DESC";
                }
                dv.Sort = orderByField;

                
                // --------------------------------------------
                // Excelファイル名
                // --------------------------------------------
                xls = new ExcelExClass(
                    outPut, 
                    this.GetTempletePath(@"\Master\020102ラップ一覧.xls"), 
                    this.GetOutPath(@"\Master\020102ラップ一覧.xls"));

                // ---------------
                // Excel出力処理
                // ---------------
                xls.Open();

                // シートの選択
                xls.SheetsSelect(1);

                // cnt advances together with i, so dv[cnt] is the i-th row in sorted order.
                int cntDataView = dv.Count;
                int cnt = 0;
                // Data starts on row 5; the border is drawn on row 4 across columns 1 to 6, just
                // above the first record.
                int row = ExcelFirstRow;
                /* 罫線上線 */
                xls.Line(row - 1, 1, row - 1, 6);

                for (int i = 0; i < cntDataView; i++)
                {
                    // 印刷順
                    xls.Write(row, ExcelColPrintNo, MyParse.TO_Char(dv[cnt].Row["PRINTNO"]));

                    // ラップ番号
                    xls.Write(row, ExcelColLapNo, MyParse.TO_Char(dv[cnt].Row["LAPNO"]));

                    // ラップ名
                    xls.Write(row, ExcelColLapMei, MyParse.TO_Char(dv[cnt].Row["LAPMEI"]));
                    xls.TextFit(row, ExcelColLapMei);

                    // 表示
                    xls.Write(row, ExcelColLapKana, MyParse.TO_Char(dv[cnt].Row["LAPKANA"]));
                    xls.TextFit(row, ExcelColLapKana);

                    // 備考
                    xls.Write(row, ExcelColBikou, MyParse.TO_Char(dv[cnt].Row["BIKOU"]));

                    row++;
                    cnt++;
                }
                // The loop leaves row one past the last record, and stepping back gives the last
                // written row. For example, three records fill rows 5 to 7 and row ends at 7; with
                // no records it becomes 4.
                row = row - 1;

                // 印刷タイトルの設定
                xls.SetPrintArea(1, 4, 5, 1, row, 6);

                xls.EndJob(this.ValueCyohyoID);

                // Excelの破棄
                xls = null;
            }
            catch (Exception e)
            {
                // xls is still null when the query or a path lookup fails before the constructor
                // returns, so Dispose runs only on a workbook that exists.
                if (xls != null)
                {
                    xls.Dispose();
                }
                xls = null;
                throw e;
            }
        }
    }
}
