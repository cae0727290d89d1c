/*
 * Builds the entry list for one affiliation in one tournament, using ValueTAIKAINO and
 * ValueSYOZOKU. Execute first queries that affiliation's entries and sorts them by KYOGINO. For
 * each entry it writes the event, number, names and record into the left-hand columns. It then
 * runs a second query for that entry's competitors and writes one row per competitor into the
 * right-hand columns. The row cursor intRow moves past whichever is taller, the entry's two-row
 * block or its competitor rows, and a border closes each block. On success the workbook is handed
 * to EndJob; on failure it is disposed and the exception rethrown.
 */
#region 使用する名前空間
using System.Data;
using System.Windows.Forms;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators; 
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
#endregion

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// -------------------------------------------------------------------------------
    /// <remarks>
    /// クラス名　　 ：C040501EXECUTE
    /// クラス概要　 ：040501 印刷 所属タブ エントリーリスト（所属別）
    /// 作　成　日　 ：2010/4/29
    /// <para>履　歴　　 ：2010/04/14 2010年度仕様 修正</para>
    /// <para>           ：2010/08/31 所属順修正</para>
    /// <para>           ：2010/09/04 所属順修正</para>
    /// <para>           ：2012/12/05 ControlDB→DB修正</para>
    /// <para>           ：2010/12/07 略称使用//修正</para>
    /// </remarks>
    /// -------------------------------------------------------------------------------
    internal class C040501EXECUTE : BaseInfo
    {
        /// <summary>
        /// Data starts on sheet row 5. Row 4, just above it, gets the top border before the first
        /// entry is written.
        /// </summary>
        private const int ExcelFirstRow = 5;            //選手記録行設定(最初の行No)
        private const int ExcelColSyumoku = 1;          //種目名称列設定
        private const int ExcelColTeamNo = 2;           //チーム名（選手の番号）設定
        private const int ExcelColTeamMei = 3;          //チーム名（選手の名称）設定
        private const int ExcelColTeamKana = 4;         //チーム名称カタカナ設定
        private const int ExcelColKiroku = 5;           //記録設定
        /// <summary>
        /// Columns 7 to 14 are written once per competitor row. Columns 1 to 5 are written only on
        /// an entry's first two rows, and column 6 is never written here.
        /// </summary>
        private const int ExcelColKyogisyaNo = 7;       //競技者番号1設定
        private const int ExcelColKyogisyaMei = 8;      //競技者名称設定
        private const int ExcelColKyogisyaKana = 9;     //競技者名称カタカナ設定
        private const int ExcelColSeibetu = 10;         //タイトル＋競技者生年月日設定
        private const int ExcelColGakunen = 11;         //学年記号設定
        private const int ExcelColSeinen = 12;          //競技者生年月日設定
        private const int ExcelColSyozoku = 13;         //所属名称設定
        private const int ExcelColKojinsyozokuti = 14;  //地方(個人所属地名称)設定

        /// <summary>
        /// This is the last column written. Borders and the print area both run from column 1 to
        /// this value, so it must follow any column added on the right.
        /// </summary>
        private const int RightEndCol = 14;             //罫線（右端）設定

        #region メイン
        /// <summary>
        /// ＥＸＣＥＬ出力
        /// </summary>
        /// <history>
        /// 20100423 : 2010年度仕様 新規作成
        /// last change date : 2010/12/06
        /// </history>
        internal void Execute()
        {
            ExcelExClass exlExcelFile = null;  //ＥＸＣＥＬファイル操作

            try
            {
                
                BaseInfo.prFlgItem intOutputFlg = this.ValueOutputFlg;
                int intTaikaiNo = this.ValueTAIKAINO;
                // ValueSYOZOKU is passed to the query as SYOZOKUNO, so it chooses whose entries
                // are listed.
                int SyozokuNo = ValueSYOZOKU;

                //ここからSQL取得部分
                

                SQL_SELa103Parameters param = new SQL_SELa103Parameters();//SQLパラメータ作成
                param.TAIKAINO = intTaikaiNo;
                param.SYOZOKUNO = SyozokuNo;
                SQL_SELa103 sql = PrintForCompetitionManagement.ExecuteSQL_SELa103(param);
                // Only the first table of the result set is read.
                DataTable dt = sql.ResultSet.Tables[0];

                DataView dvTaikaiInfo = new DataView(dt);
                // Sorting by KYOGINO puts entries in event-number order, whatever order the query
                // returned them in.
                dvTaikaiInfo.Sort = "KYOGINO";

                //ここまでSQ部分

                //引数１：出力区分  
                //引数２：指定のExcelテンプレートファイル
                //引数３：Excelの出力先
                exlExcelFile = new ExcelExClass(intOutputFlg, GetTempletePath(@"\Competition\040501エントリーリスト(所属別).xls"), GetOutPath(@"\Competition\040501エントリーリスト(所属別).xls"));
                // The file must be opened before SheetsSelect or any write.
                exlExcelFile.Open();

                exlExcelFile.SheetsSelect(1);            //シートＮｏ１
                int intRow = ExcelFirstRow;
                int DataCount = dvTaikaiInfo.Count;

                // With no rows, the heading, borders and loop are all skipped. intRow stays 5, so
                // the print area set below ends at row 4.
                if (DataCount > 0)
                {
                    ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();
                    exlWriteFormat.SetFontSize = 16;
                    exlWriteFormat.SetFontBold = true;
                    string strSyozoku = "";

                    // The heading uses only the first sorted row, as name(prefecture). For
                    // example, "A" and "B" give "A(B)".
                    strSyozoku = MyParse.TO_Char(dvTaikaiInfo[0].Row["SYOZOKUMEI"]) + "(" + MyParse.TO_Char(dvTaikaiInfo[0].Row["SYOZOKUTIMEI"]) + ")";
                    exlExcelFile.Write2(1, 1, strSyozoku, exlWriteFormat);
                    // Draws the top border along row 4, above the first entry.
                    exlExcelFile.Line(intRow - 1, 1, intRow - 1, RightEndCol);

                    RecordingUnits objTani = new RecordingUnits();  //単位
                    Sexes objSex = new Sexes();//性別

                    string strTemp;
                    decimal intTempKek;
                    // Receives KIROKUKUBUN when it parses as an integer; ConvertDisplay then uses
                    // it as the unit argument.
                    int intTempUnit = 0;

                    for (int i = 0; i < DataCount; i++)
                    {
                        //チーム毎にページ改行
                        exlExcelFile.AddPageBreakPoint(intRow);

                        //種目名称・・・・・・・・・・・・・・・編集
                        exlExcelFile.Write(intRow, ExcelColSyumoku, MyParse.TO_Char(dvTaikaiInfo[i].Row["KYOGIMEI"]));
                        exlExcelFile.TextFit(intRow, ExcelColSyumoku);

                        //チーム番号・・・・・・・・・・・・・・編集
                        exlExcelFile.Write(intRow, ExcelColTeamNo, MyParse.TO_Char(dvTaikaiInfo[i].Row["KYOGISYANO"]));

                        //チーム名称・・・・・・・・・・・・・・編集
                        exlExcelFile.Write(intRow, ExcelColTeamMei, MyParse.TO_Char(dvTaikaiInfo[i].Row["KYOGISYAMEI"]));
                        exlExcelFile.TextFit(intRow, ExcelColTeamMei);

                        // The second row of the block holds the formal name under the display
                        // name. Every entry therefore occupies at least intRow and intRow + 1.
                        exlExcelFile.Write(intRow + 1, ExcelColTeamMei, MyParse.TO_Char(dvTaikaiInfo[i].Row["KYOGISYASEISIKI"]));
                        exlExcelFile.TextFit(intRow + 1, ExcelColTeamMei);

                        //チーム名称フリガナ・・・・・・・・・編集
                        exlExcelFile.Write(intRow, ExcelColTeamKana, MyParse.TO_Char(dvTaikaiInfo[i].Row["KYOGISYAKANA"]));
                        exlExcelFile.TextFit(intRow, ExcelColTeamKana);

                        exlExcelFile.Write(intRow + 1, ExcelColTeamKana, MyParse.TO_Char(dvTaikaiInfo[i].Row["KYOGISYARYAKU"]));
                        exlExcelFile.TextFit(intRow + 1, ExcelColTeamKana);


                        //記録・・・・・・・・・・・・・・・・・編集
                        //変更 10/09/03
                        strTemp = MyParse.TO_Char(dvTaikaiInfo[i].Row["KIROKUKUBUN"]);
                        //小数混在を回避
                        int syumokukubun = MyParse.TO_Int(dvTaikaiInfo[i].Row["SYUMOKUKUBUN"]);
                        int kirokuflg;
                        kirokuflg = MyParse.TO_Int(dvTaikaiInfo[i].Row["KIROKUFLG"]);
                        // The record is written only when KIROKUKUBUN parses as an int and KIROKU
                        // parses as a decimal. If either parse fails, the record cell stays blank
                        // and the loop continues.
                        if (int.TryParse(strTemp, out intTempUnit))
                        {
                            strTemp = MyParse.TO_Char(dvTaikaiInfo[i].Row["KIROKU"]);
                            if (decimal.TryParse(strTemp, out intTempKek))
                            {
                                //20100526 オブジェクト変更
                                strTemp = objTani.ConvertDisplay(intTempUnit, intTempKek, syumokukubun, kirokuflg);
                                exlExcelFile.Write(intRow, ExcelColKiroku, strTemp);
                                exlExcelFile.TextFit(intRow, ExcelColKiroku);
                            }
                        }
                        //公開記録を表示(2010/12/07)
                        if (MyParse.TO_Char(dvTaikaiInfo[i].Row["OPENFLG"]) == "1")
                        {
                            // "OP" is placed in column 1 of the entry's second row, under the
                            // event name.
                            exlExcelFile.Write(intRow + 1, 1, "OP");
                        }
                        //競技者別情報の編集
                        //選手情報取得処理
                        SQL_SELa104Parameters param2 = new SQL_SELa104Parameters();
                        // int.Parse throws FormatException on empty or non-integer text. The
                        // exception reaches the catch below and abandons the whole workbook.
                        param2.TAIKAINO = int.Parse(dvTaikaiInfo[i].Row["TAIKAINO"].ToString());
                        param2.TEAMNO = int.Parse(dvTaikaiInfo[i].Row["KYOGISYANO"].ToString());
                        SQL_SELa104 sql2 = PrintForCompetitionManagement.ExecuteSQL_SELa104(param2);
                        // Reusing dt is harmless to the outer loop, because dvTaikaiInfo keeps its
                        // own reference to the first table.
                        dt = sql2.ResultSet.Tables[0];
                        //取得したテーブルをDataViewオブジェクトに変換
                        DataView dvCompetitorInfo = null;
                        dvCompetitorInfo = new DataView(dt);

                        //競技者別
                        for (int j = 0; j < dvCompetitorInfo.Count; j++)
                        {
                            //競技者番号・・・・・・・・・・・・編集
                            exlExcelFile.Write(intRow, ExcelColKyogisyaNo, MyParse.TO_Char(dvCompetitorInfo[j].Row["NUMBER1"]) + MyParse.TO_Char(dvCompetitorInfo[j].Row["NUMBER2"]));

                            //競技者名称・・・・・・・・・・・・編集
                            exlExcelFile.Write(intRow, ExcelColKyogisyaMei, MyParse.TO_Char(dvCompetitorInfo[j].Row["KYOGISYAMEI"]));
                            exlExcelFile.TextFit(intRow, ExcelColKyogisyaMei);

                            //競技者名称フリガナ・・・・・・・・編集
                            exlExcelFile.Write(intRow, ExcelColKyogisyaKana, MyParse.TO_Char(dvCompetitorInfo[j].Row["KYOGISYAKANA"]));
                            exlExcelFile.TextFit(intRow, ExcelColKyogisyaKana);

                            //性別・・・・・・・・・・・・・・・編集
                            exlExcelFile.Write(intRow, ExcelColSeibetu, MyParse.TO_Char(dvCompetitorInfo[j].Row["SEIBETU"]));

                            //性別(学年)
                            exlExcelFile.Write(intRow, 11, MyParse.TO_Char(dvCompetitorInfo[j].Row["GAKUNEN"]));

                            //所属略称・・・・・・・・・・・・・編集
                            exlExcelFile.Write(intRow, ExcelColSyozoku, MyParse.TO_Char(dvCompetitorInfo[j].Row["SYOZOKUMEI"]));
                            exlExcelFile.TextFit(intRow, ExcelColSyozoku);

                            //地方片のみ記載されるように 14.04.09
                            exlExcelFile.Write(intRow, 14, MyParse.TO_Char(dvCompetitorInfo[j].Row["KOJINSYOZOKUTIMEI"]));
                            exlExcelFile.TextFit(intRow, 14);

                            // Replaces the raw SEIBETU written to this column above with the text
                            // TitleSelect returns for it. This replacement is what the cell
                            // finally holds.
                            exlExcelFile.Write(intRow, ExcelColSeibetu, objSex.TitleSelect(MyParse.TO_Char(dvCompetitorInfo[j].Row["SEIBETU"])));

                            // Only the last two characters are written. For example, "1995"
                            // becomes "95"; values of two characters or fewer are skipped.
                            if (MyParse.TO_Char(dvCompetitorInfo[j].Row["SEINEN"]).Length > 2)
                            {
                                exlExcelFile.Write(intRow, ExcelColSeinen, MyParse.TO_Char(dvCompetitorInfo[j].Row["SEINEN"]).Substring((MyParse.TO_Char(dvCompetitorInfo[j].Row["SEINEN"]).Length - 2), 2));
                            }

                            // The first competitor shares the entry's first row, and each further
                            // competitor takes the next row.
                            intRow++;
                        }

                        //選手がいない時
                        switch (dvCompetitorInfo.Count)
                        {
                            case 0:
                                intRow += 2;
                                break;
                            case 1:
                                intRow += 1;
                                break;
                        }
                        // Draws the bottom border under the last row of the block just written.
                        exlExcelFile.Line(intRow - 1, 1, intRow - 1, RightEndCol);
                    }
                }

                // The print area ends at the last written row (intRow - 1) and at RightEndCol.
                exlExcelFile.SetPrintArea(1, 4, ExcelFirstRow, 1, intRow - 1, RightEndCol);
                exlExcelFile.SetPrintLine(intRow);

                //printできるようにする 10/09/03
                exlExcelFile.EndJob(this.ValueCyohyoID);
                exlExcelFile = null;
            }
            catch (System.Exception err)
            {
                // Disposal happens only on the failure path; the exception is then rethrown to the
                // caller.
                if (exlExcelFile != null) exlExcelFile.Dispose(); 
                exlExcelFile = null;
                throw err;
            }
        }
        #endregion

    }
}
