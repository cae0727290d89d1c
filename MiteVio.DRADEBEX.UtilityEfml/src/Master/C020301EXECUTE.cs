/*
 * Builds the sheet for the comment list report in the same way as the other list printers. Rows
 * from ExecuteSQL_SELa007, fetched without a filter parameter, are sorted by the field and
 * direction held in BaseInfo. They are written from row 5 into columns 1, 2, 4, 5, 6 and 7 of the
 * first sheet, leaving column 3 empty. ClassificationComment.TitleSelect turns BUNRUI into display
 * text, and UTIWAKE becomes a mark or a blank. COMMENTMEI goes through the Write overload that
 * also takes 8, false, left alignment and CellFormat.Text. The print area and EndJob follow, and
 * any exception disposes the workbook before being rethrown.
 */
using Excel = Microsoft.Office.Interop.Excel;
namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
    using System;
    using System.Data;

    using MiteVio.DRADEBEX.CoreGadgets;
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

    /// <summary>
    ///  C020301 : コメント一覧
    ///  クラス：MiteVio.DRADEBEX.UtilityEfml.Master.C020301EXECUTE
    ///  ＤＬＬ：GarviLix.dll
    ///  処理概要：コメント一覧印刷を行う。
    /// </summary>
    internal class C020301EXECUTE : BaseInfo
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
        /// Excelのコメントコードを出力する場所
        /// </summary>
        private const int ExcelColCommentNo = 2;
        /// <summary>
        /// Excelの分類を出力する場所
        /// </summary>
        private const int ExcelColBunrui = 4;
        /// <summary>
        /// Excelのコメント名（略称）を出力する場所
        /// </summary>
        private const int ExcelColCommentRyaku = 5;
        /// <summary>
        /// Excelのコメント名（内訳）を出力する場所
        /// </summary>
        private const int ExcelColUtiwake = 6;
        /// <summary>
        /// Excelのコメント名（名称）を出力する場所
        /// </summary>
        private const int ExcelColCommentMei = 7;

        /// <summary>
        /// コメント一覧を印刷する
        /// </summary>
        internal void Execute()
        {
            // Declared before the try so the catch can reach it.
            Common.Xls.ExcelExClass xls = null;

            try
            {
                BaseInfo.prFlgItem outPut = this.ValueOutputFlg;
                // A local copy, so the DESC suffix added below does not change ValueOrderByField.
                string orderByField = this.ValueOrderByField;
                bool orderByAsc = this.ValueOrderByAsc;

                // ---------------
                // データの取得
                // ---------------
                SQL_SELa007 selA007 = PrintForMasterMaintenance.ExecuteSQL_SELa007();

                DataTable dt = selA007.ResultSet.Tables[0];
                DataView dv = new DataView(dt);
                if (orderByAsc == false)
                {
                    // For example, field COMMENTNO with descending order sorts by "COMMENTNO
                    // DESC".
                    orderByField = orderByField + " DESC";
                }
                dv.Sort = orderByField;

                // --------------------------------------
                // テンプレートから環境変数で
                // 指定されているパスに出力する
                // --------------------------------------

                // ファイル名 ※決められた名前
                xls = new Common.Xls.ExcelExClass(
                    outPut,
                    this.GetTempletePath(@"\Master\020301コメント一覧.xls"),
                    this.GetOutPath(@"\Master\020301コメント一覧.xls"));

                // ---------------
                // Excel出力処理
                // ---------------
                xls.Open();

                // シートの選択
                xls.SheetsSelect(1);

                int cntDataView = dv.Count;
                int cnt = 0;
                // The border on row 4 spans columns 1 to 7, matching the last column written.
                int row = ExcelFirstRow;
                /* 罫線上線 */
                xls.Line(row - 1, 1, row - 1, 7);

                // タイトル選択のためのクラス
                Common.Xml.ClassificationComment clc = new Common.Xml.ClassificationComment();

                // cntRow and cnt advance together, so dv[cnt] is the cntRow-th sorted row.
                for (int cntRow = 0; cntRow < cntDataView; cntRow++)
                {
                    // 印刷順
                    xls.Write(row, ExcelColPrintNo, MyParse.TO_Char(dv[cnt].Row["PRINTNO"]));

                    // コメントコード
                    xls.Write(row, ExcelColCommentNo, MyParse.TO_Char(dv[cnt].Row["COMMENTNO"]));

                    // 分類 クラスを使用▼
                    xls.Write(row, ExcelColBunrui, clc.TitleSelect(dv[cnt].Row["BUNRUI"]));
                    xls.TextFit(row, ExcelColBunrui);

                    // コメント名（略称）
                    xls.Write(row, ExcelColCommentRyaku, MyParse.TO_Char(dv[cnt].Row["COMMENTRYAKU"]));

                    // 内訳
                    if (MyParse.TO_Char(dv[cnt].Row["UTIWAKE"]) == "0")
                    {
                        // Only a value whose text is exactly "0" leaves the cell blank. Null or
                        // DBNull turns into an empty string, which is not "0", so it gets the
                        // mark, as does 1.
                        xls.Write(row, ExcelColUtiwake, "");
                    }
                    else
                    {
                        xls.Write(row, ExcelColUtiwake, "○");
                    }

                    // コメント名（名称）
                    xls.Write(
                        row, 
                        ExcelColCommentMei, 
                        MyParse.TO_Char(dv[cnt].Row["COMMENTMEI"]), 
                        8, 
                        false, 
                        Excel.XlHAlign.xlHAlignLeft, 
                        Common.Xls.ExcelBaseClass.CellFormat.Text);
                    xls.TextFit(row, ExcelColCommentMei);

                    row++;
                    cnt++;
                }
                // Steps back from one past the last record to the last written row; with no
                // records it becomes 4, the border row.
                row = row - 1;

                // 印刷タイトルの設定
                xls.SetPrintArea(1, 4, 5, 1, row, 7);

                xls.EndJob(this.ValueCyohyoID);

                // Excelの破棄
                xls = null;
            }
            catch (Exception e)
            {
                // Null when the failure happened before the workbook object existed.
                if (xls != null)
                {
                    xls.Dispose();
                }
                xls = null;
                // Rethrown after cleanup so the caller still sees the failure.
                throw e;
            }
        }

    }
}
