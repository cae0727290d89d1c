/*
 * Prints the 種別 records from one query on sheet 1 of a template, ordered by the field and
 * direction in ValueOrderByField and ValueOrderByAsc. Each record fills one row from row 5, with
 * its print number, symbol, name and kana in columns 1, 2, 4 and 5. The print area is then set to
 * the rows written, and EndJob prints, previews or saves the workbook.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
    using System;
    using System.Data;

    using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
    using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
    using MiteVio.DRADEBEX.UtilityEfml.Common;
    using Excel = Microsoft.Office.Interop.Excel;

    /// <summary>
    /// 種別一覧 付属―明細シートクリラス
    /// </summary>
    internal class C020201EXECUTE : BaseInfo
    {
        /// <summary> 印刷データ開始行</summary>
        private const int ExcelFirstRow = 5;

        /// <summary> 印刷データ開始列（Excelシート上のＡ列が配列上０となる）採番用</summary>
        private const int ExcelColPrintNo = 1;

        /// <summary> 印刷データ開始列（Excelシート上のＡ列が配列上０となる）種別記号用</summary>
        private const int ExcelColSyubetuNo = 2;

        /// <summary> 印刷データ開始列 種別名称用</summary>
        private const int ExcelColSyubetuMei = 4;

        /// <summary> 印刷データ開始列 種別名称カナ読み用</summary>
        private const int ExcelColSyubetuKana = 5;

        #region パブリック メソッド

        /// <summary>
        /// 種別一覧の作成
        /// </summary>
        internal void Execute()
        {
            // Declared outside the try so the catch can dispose a workbook opened before a
            // failure.
            ExcelExClass excelExClass = null;
            try
            {
                // プレビューのみか、ファイル出力までやるか
                BaseInfo.prFlgItem isOnlyEditMode = ValueOutputFlg;

                //----------------------------------------------------------
                // ビジネスロジック
                // ⇒ データセット
                //----------------------------------------------------------
                // 並び順を指定して、種別リストを取得
                string orderBy = ValueOrderByField;
                bool isAsc = ValueOrderByAsc;

                SQL_SELa006 sql_SELecT = PrintForMasterMaintenance.ExecuteSQL_SELa006();
                DataTable dt = sql_SELecT.ResultSet.Tables[0];
                // The rows are read through a DataView so they can be sorted without changing the
                // query's table.
                DataView dv = new DataView(dt);
                // DataView.Sort takes a column name with an optional direction, so descending
                // order is requested by appending DESC, e.g. "PRINTNO" becomes "PRINTNO DESC".
                if (!isAsc)
                {
                    orderBy += " DESC";
                }
                dv.Sort = orderBy;

                //-------------------------------------------------
                // 帳票ファイルのセット
                // 帳票テンプレートファイルパス⇒パブリックプロパティ
                //-------------------------------------------------
                excelExClass = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Master\\020201種別一覧.xls"), GetOutPath("\\Master\\020201種別一覧.xls"));
                excelExClass.Open();
                excelExClass.SheetsSelect(1);

                //-------------------------------------------------
                // 帳票データ設定
                //-------------------------------------------------
                // 種別の件数分ループ
                int syubetuCount = dv.Count;
                // Data starts at row 5; the rule drawn next goes on row 4, just above the first
                // record.
                int row = C020201EXECUTE.ExcelFirstRow; // 印刷データ開始行から書き込む
                // idx walks the sorted view while row walks the sheet, and both advance together,
                // so record n (counting from 0) lands on row 5 + n.
                int idx = 0;

                // 罫線
                excelExClass.Line(row - 1, 1, row - 1, 5);

                for (int i = 0; i < syubetuCount; i++)
                {
                    // 印刷 No.
                    excelExClass.Write(row, 1, MyParse.TO_Char(dv[idx]["PRINTNO"]));

                    // 種別記号
                    excelExClass.Write(row, 2, MyParse.TO_Char(dv[idx]["SYUBETUNO"]));

                    // 種別名称
                    excelExClass.Write(row, 4, MyParse.TO_Char(dv[idx]["SYUBETUMEI"]), 8, false, Excel.XlHAlign.xlHAlignLeft, ExcelExClass.CellFormat.Text);

                    // 種別名称カナ
                    excelExClass.Write(row, 5, MyParse.TO_Char(dv[idx]["SYUBETUKANA"]), 8, false, Excel.XlHAlign.xlHAlignLeft, ExcelExClass.CellFormat.Text);
					
                    // 次のループの為に加算しておく。
                    row++;
                    idx++;
                }

                // Steps back to the last row written: three records fill rows 5 to 7 and leave row
                // at 8, so the print area ends at 7; with no records it ends at row 4, above the
                // data.
                row = row - 1;
                // 印刷範囲
                excelExClass.SetPrintArea(1, C020201EXECUTE.ExcelFirstRow - 1, C020201EXECUTE.ExcelFirstRow, 1, row, 5);

				//--------------------------------
				// 印刷・プレビュー・ファイル保存
				//--------------------------------
				excelExClass.EndJob(ValueCyohyoID);
				excelExClass = null;
            }
            catch (Exception e)
            {
				// Disposes a workbook left open by a failure after Open.
				if (excelExClass != null)
				{	
					excelExClass.Dispose();
				}
				excelExClass = null;
				//エラーを上位に通知
				throw e;
            }
        }

        #endregion
    }
}
