/*
 * Prints the checkpoint (関門) list. It queries records of the kind coded "Gateway" and sorts them
 * by the field and direction the caller chose. It then writes one row per record into a copy of
 * the template, starting at row 5. Each row fills the print number, number, name, kana and remarks
 * columns, and the name and kana cells are fitted to their text. The print area then runs from
 * heading row 4 through the last written row, and EndJob finishes the output. On failure the
 * workbook is disposed and the exception is rethrown.
 */
using System;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.UtilityEfml.Master
{
    //================================================
    // 帳票 名称 : Ｃ０２０１０３関門一覧           
    // 処理フロー                                   
    // １）帳票名を設定する                         
    // ２）帳票を開く                               
    // ３）ヘッダを書き込む                         
    // ４）メイン部の記述処理                       
    // ５）フッター部の書き込み処理                 
    // ６）終了処理                                 
    //================================================
    class C020103EXECUTE : BaseInfo
    {
        // Excel出力する開始行
        private const int ExcelFirstRow = 5;

        // 印刷番号
        private const int ExcelColPrintNo = 1;
        // 関門番号
        private const int ExcelColKanmonNo = 2;
        // 関門名
        private const int ExcelColKanmonMei = 4;
        // 関門名カナ
        private const int ExcelColKanmonKana = 5;
        // 備考
        private const int ExcelColBikou = 6;

        internal void Execute()
        {
            ExcelExClass xlsx = null;

            try
            {
                BaseInfo.prFlgItem bolQuickOutput = ValueOutputFlg;
                string orderBy = ValueOrderByField;
                bool orderByAscending = ValueOrderByAsc;

                LapKinds lapKinds = new LapKinds();
                SQL_SELa003Parameters pSQL_SELa003 = new SQL_SELa003Parameters();
                // The code returned by LapKinds for "Gateway" selects which kind of record the
                // query returns.
                pSQL_SELa003.KUBUNFLG = lapKinds.GetCode("Gateway");
                SQL_SELa003 rSQL_SELa003 = PrintForMasterMaintenance.ExecuteSQL_SELa003(pSQL_SELa003);

                //実際のデータセットを展開
                DataTable dtbl = rSQL_SELa003.ResultSet.Tables[0];

                DataView dv = new DataView(dtbl);
                // " DESC" is appended only for a descending request. The text is then used as the
                // DataView sort expression as given.
                if (!orderByAscending)
                {
                    orderBy += " DESC";
                }
                dv.Sort = orderBy;

                //帳票名を設定
                xlsx = new ExcelExClass(bolQuickOutput,
                    GetTempletePath(@"\Master\020103関門一覧.xls"),
                    GetOutPath(@"\Master\020103関門一覧.xls"));

                //帳票を開く
                xlsx.Open();

                xlsx.SheetsSelect(1);

                // ヘッダ部作成
                int imax = dv.Count;
                int i = 0;
                int row = ExcelFirstRow;
                // Draws the rule under the heading row (row 4) across columns 1 to 6.
                xlsx.Line(row - 1, 1, row - 1, 6);

                // The variables i and n advance together, so i always equals n and indexes the
                // sorted view.
                for (int n = 0; n < imax; n++)
                {
                    // 印刷番号
                    xlsx.Write(row, ExcelColPrintNo, MyParse.TO_Char(dv[i].Row[("PRINTNO")]));

                    // 関門番号
                    xlsx.Write(row, ExcelColKanmonNo, MyParse.TO_Char(dv[i].Row[("LAPNO")]));

                    // 関門名
                    xlsx.Write(row, ExcelColKanmonMei, MyParse.TO_Char(dv[i].Row[("LAPMEI")]));
                    // The name and kana cells are fitted to their text after writing. The other
                    // columns keep the template's layout.
                    xlsx.TextFit(row, ExcelColKanmonMei);

                    // 関門名カナ
                    xlsx.Write(row, ExcelColKanmonKana, MyParse.TO_Char(dv[i].Row[("LAPKANA")]));
                    xlsx.TextFit(row, ExcelColKanmonKana);

                    // 備考
                    xlsx.Write(row, ExcelColBikou, MyParse.TO_Char(dv[i].Row[("BIKOU")]));

                    // 加算
                    row++;
                    i++;
                }

                // After the loop, row is one past the last written row. Example: three records
                // fill rows 5–7, and row ends at 8, which becomes 7. With no records it becomes 4,
                // the heading row.
                row--;
                xlsx.SetPrintArea(1, 4, 5, 1, row, 6);

                // 終了
                xlsx.EndJob(ValueCyohyoID);

                // On success the reference is only dropped. Dispose is called only in the catch
                // below.
                xlsx = null;
            }
            catch (Exception ex)
            {
                if (xlsx != null)
                    xlsx.Dispose();
                xlsx = null;

                throw ex;
            }
        }
    }
}
