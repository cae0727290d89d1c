/*
 * Builds one wind record sheet for each filtered tournament row. It selects that row's competitors
 * by round and group, opens a fresh workbook from the template and fills the header cells. It then
 * writes competitors two rows apiece, 24 to a page, on pages 58 rows tall. Extra pages are copied
 * from the first page block, and OutputKyogisya fills each block from a start index. Each workbook
 * is finished with EndJob, or disposed if anything throws.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.Printing 
{
	/// <summary>
	///  風向風速記録用紙オリジナル実行関数
	/// </summary>
	internal class C062221EXECUTE:C062201EXECUTE 
	{
        protected const string cstr_DateFormatByKIJITU = "yyyy年M月d日";

        internal void PRINT_EXECUTE() 
		{
            MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass excelFile = null;
            try
            {
                System.Data.DataView dtvTaikai = this.SQLTaikai();   // 大会ビュー取得
                // Only rows matching ValueRowFilter0 get a sheet, and the loop count is taken
                // after filtering.
                dtvTaikai.RowFilter = this.ValueRowFilter0;
                int intTaikai = dtvTaikai.Count;

                for (int i = 0; i < intTaikai; i++)
                {
                    // The competitor view is fetched again for every tournament row and narrowed
                    // to that row's ROUNDNO and KUMINO, so each sheet lists a single round and
                    // group.
                    System.Data.DataView dtvKyogisya = this.SQLKyogisya();
                    System.Data.DataRow dtrTaikai = dtvTaikai[i].Row;

                    string strKyogisyaCount = "ROUNDNO = {0} AND KUMINO = {1}";
                    string strKyogisyaCountRow = string.Format(strKyogisyaCount, MyParse.TO_Char(dtrTaikai["ROUNDNO"]), MyParse.TO_Char(dtrTaikai["KUMINO"]));
                    dtvKyogisya.RowFilter = strKyogisyaCountRow;

                    //1ループごとにインスタンス化
                    excelFile = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass
                        //Protectを解除してシートを開きます
                        (this.ValueOutputFlg, GetTempletePath(@"\Printing\062221風向風速記録用紙.xls"),
                         GetOutPath(@"\Printing\062221風向風速記録用紙.xls"));
                    excelFile.Open();

                    string strRoundMei = MyParse.TO_Char(dtrTaikai["ROUNDMEI"]);    //ラウンド名
                    bool bytKaiTen;

                    string strKumiMei = MiteVio.DRADEBEX.ClientUtilities.CommonFunctions.GetKumiMeiToFormat
                        (MyParse.TO_Int(dtrTaikai["TAIKAINO"]), MyParse.TO_Int(dtrTaikai["KYOGINO"]),
                        MyParse.TO_Int(dtrTaikai["SUBNO"]), MyParse.TO_Int(dtrTaikai["ROUNDNO"]),
                        MyParse.TO_Int(dtrTaikai["KUMINO"]), out bytKaiTen);

                    excelFile.Write(3, 2, MyParse.TO_DateText(MyParse.TO_Char(dtrTaikai["HIDUKE"]), cstr_DateFormatByKIJITU));  // 日付

                    int intSyume;
                    int intSyumoku;
                    excelFile.Write(3, 6, this.SQL_Kyogimei(out intSyume, out intSyumoku));  // 競技会名

                    excelFile.Write(5, 2, MyParse.TO_Char(dtrTaikai["TAIKAIMEI"])); // 大会名
                    excelFile.Write(5, 7, string.Format("{0}({1})", strRoundMei, strKumiMei));    // ラウンドと組

                    int irow = 0;
                    int intBlockCount = 9;    //競技者出力開始行
                    int intBlock = 24;        //1ページの出力競技者数
                    int intPage = 1;          //ページ列

                    // Page 1's label goes in row 1, column 12; each later page uses the same cell
                    // shifted down by 58 rows per page.
                    excelFile.Write(1, 12, "P" + intPage);

                    // The comparison is strict, so exactly 24 competitors still fit on one page
                    // and take the else branch.
                    if (intBlock < dtvKyogisya.Count)
                    {
                        //2ページ目以降を作成
                        for (int j = 1; j < dtvKyogisya.Count / intBlock + (dtvKyogisya.Count % intBlock > 0 ? 1 : 0); j++)
                        { 
                            //次のページをコピー、ページ番号入力
                            excelFile.CellCopyPaste(1, 1, 58, 12, 58 * j + 1, 1, 58 * (j + 1), 12);
                            intPage = j + 1;
                            excelFile.Write(58 * j + 1, 12, "P" + intPage);
                            //改ページ設定
                            excelFile.RowHeightCopy(1, 58, 58 * j + 1, 58 * (j + 1));
                            excelFile.AddPageBreakPointForKirokuyoushi(58 * j + 1);
                        }

                        //改ページ・行数移動に合わせて出力
                        for (int m = 0; m < dtvKyogisya.Count / intBlock + (dtvKyogisya.Count % intBlock > 0 ? 1 : 0); m++)
                        {
                            // Each block starts 9 rows into its page and begins at competitor
                            // index m * 24; for m = 2 that is row 125 and index 48.
                            irow = m * 58 + intBlockCount;
                            int strCnt = m * intBlock;
                            OutputKyogisya(dtvKyogisya, ref irow, excelFile, strCnt);
                        }
                    }
                    else
                    {
                        irow = intBlockCount;
                        OutputKyogisya(dtvKyogisya, ref irow, excelFile, 0);
                    }

                    //印刷範囲取得
                    excelFile.SetPrintArea(1, 1, 58 * intPage, 12);

                    excelFile.EndJob(this.ValueCyohyoID);
                    // The variable is cleared after EndJob so that a later failure in the loop
                    // does not dispose a workbook that has already been ended.
                    excelFile = null;

                }
            }
            catch (System.Exception err)
            {
                if (excelFile != null) { excelFile.Dispose(); }
                excelFile = null;

                throw err;
            }
        }

        /// <summary>
        /// 競技者情報出力処理
        /// </summary>
        private void OutputKyogisya(System.Data.DataView KyogisyaView, ref int Row, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass ExcelFile, int Cnt)
        {
            try
            {
                int cnt = KyogisyaView.Count;
                // Cnt is a by-value start index into the view; each call writes at most 24
                // competitors and stops early at the end of the view.
                int intBlock = 24;      //1シートの競技者出力可能エリア数

                for (int intOutput = 0; Cnt < cnt && intOutput < intBlock; Cnt++, intOutput++)
                {
                    System.Data.DataRow dtrKyogisya = KyogisyaView[Cnt].Row;

                    // Each competitor takes two rows in column 1: the two number parts joined as
                    // text, then the name. Row advances by 2, and the caller gets the final value
                    // back through ref.
                    ExcelFile.Write(Row, 1, MyParse.TO_Char(dtrKyogisya["NUMBER1"]) + MyParse.TO_Char(dtrKyogisya["NUMBER2"]));    // ナンバー

                    ExcelFile.Write(Row + 1, 1, MyParse.TO_Char(dtrKyogisya["KYOGISYAMEI"]));



                    Row = Row + 2;
                }
            }
            catch (System.Exception err)
            {
                throw err;
            }
        }
	}
}
