/*
 * Builds the per-section result sheets of a relay race in an Excel workbook, one sheet per row of
 * m_EkidenView, on top of the C061603EXECUTE printing base. OutputCalendar gets the team and
 * runner views through MyConstructors. For each section it filters and sorts the runner rows,
 * copies template sheet 4, and writes a header with Output_Header, column titles with Output_Title
 * and one line per team with Output_Main, then sets the footer and print area. Output_Main uses
 * Calc_KirokuTake2 for each team's section time and mRecordingUnits to format it, so
 * MyDestructors, which nulls mRecordingUnits, runs only after the last sheet. CommentCov collects
 * footnotes while rows are written and is cleared after each sheet's footer is set.
 */
using System;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{

    internal class C061604EXECUTE : C061603EXECUTE {

        /// <summary>
        /// Every sheet is made by copying this worksheet, so the workbook must already hold the
        /// template at index 4 before OutputCalendar runs.
        /// </summary>
        private const int CS_TEMPLATE_SHEET_INDEX = 4; //テンプレートシートのインデックス

        internal C061604EXECUTE() {
            // The sort ID set here is what every ResultSort in this class is built from;
            // Kukanseiseki = true makes Output_Header write the section-result title.
            ValueSortID = BaseInfo.SortID.C061604;
            ChukeijyoCyohyo = true;
            Kukanseiseki = true;
        }


        //---------------------------------------------------------
        // プロシージャ名 ： MyDestructors
        // 処理概要       ： ローカルデストラクタ
        // 注意事項       ： なし
        //---------------------------------------------------------
        private void MyDestructors() {
            // Output_Main dereferences mRecordingUnits for any row with a valid record, so calling
            // this before the last Output_Main would leave a null converter.
            mRecordingUnits = null;
        }


        //---------------------------------------------------------
        // プロシージャ名 ： Calendarデータの出力
        // 処理概要       ： 成績出力ファイルにデータを出力
        // 作成日         ： 1999.5.14
        // 引数           ： dtvParamEkidenTeamView    ：チーム成績データビュー
        // 　　　            dtvParamLapView           ：ラップデータビュー
        // 　　　            exlParamExcelFile            Excelファイルクラス
        // 戻り値         ： なし
        //---------------------------------------------------------
        internal void OutputCalendar(DataView dtvParamEkidenTeamView,
                                   DataView dtvParamLapView,
                                   ExcelExClass exlParamExcelFile) {
            //再建依頼 2005/12/21
            int intRoundNo = 0;     //ラウンド番号
            int intKumiNo = 0;      //組番号
            int intLapNo = 0;     //区間番号
            int intExcelRow;        //編集Excelファイルの行カーソル
            int intExcelIndex;      //編集Excelファイルのインデックス
            int intLapCount1;
            // Holds the next free Excel row while a sheet is filled; after Output_Main it is
            // stepped back to the last written row.
            int intMaxRow = 0;      //エクセル行カウンター
            string strStartTimeCount = string.Empty;     //スタート時刻の集計
            string strFinishTIMECount = string.Empty;    //リザルト時刻の集計
            string strRecordCount = string.Empty;        //記録の集計
            string strFooterText = string.Empty;         //脚注

            try {

                DataView dtvMainView;
                DataView dtvSortView;
                DataView dtvWideMain;

                // 再建依頼FC分割のため追加 2005/09/02
                MyConstructors(dtvParamEkidenTeamView,
                               out dtvWideMain,
                               out dtvMainView);

                //ソート情報View
                ResultSort resSortWrk = new ResultSort(this.ValueSortID);

                // The copy is taken once, before the per-section filters below are set, so
                // Output_Main filters this separate table by team and the wide view's later
                // filters do not change it.
                dtvSortView = new DataView(dtvWideMain.ToTable());
                // Each row of m_EkidenView supplies one round, group and section number and
                // produces one sheet.
                for (int i = 0; i < m_EkidenView.Count; i++) {

                    DataRowView Drv = null;
                    Drv = m_EkidenView[i];
                    intRoundNo = MyParse.TO_Int(Drv.Row["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(Drv.Row["KUMINO"]);
                    intLapNo = MyParse.TO_Int(Drv.Row["LAPNO"]);
                    this.ValueLapNo = MyParse.TO_Int(Drv.Row["LAPNO"]);

                    //主走者選手データに作り直す
                    dtvMainView.RowFilter = $"ROUNDNO = {intRoundNo} AND KUMINO = {intKumiNo} ";
                    // Besides round, group and section, the SIGINO/2 = SIGINO2 term keeps only
                    // runner rows whose halved SIGINO matches their SIGINO2.
                    dtvWideMain.RowFilter = $"ROUNDNO = {intRoundNo} AND KUMINO = {intKumiNo} AND LAPNO = {intLapNo} AND (SIGINO/2 = SIGINO2)";

                    // ソートを掛ける
                    DataView resDataView = new DataView(dtvWideMain.ToTable());
                    // The filtered rows are copied into a new table first, so the ResultSort step
                    // works on resDataView and the team view, not on dtvWideMain itself.
                    resSortWrk.PrintEkidenTeamViewSet(resDataView, dtvMainView);

                    // テンプレートのシートをコピー
                    intExcelIndex = exlParamExcelFile.SheetCopy(CS_TEMPLATE_SHEET_INDEX);

                    // Later writes go to the selected sheet, so the new copy must be selected
                    // before the name, header and rows are written.
                    exlParamExcelFile.SheetsSelect(intExcelIndex);

                    // タイトルをセット
                    strStartTimeCount = string.Empty; strFinishTIMECount = string.Empty; strRecordCount = string.Empty;
                    intLapCount1 = 0;
                    // Only the section count is used here, to name the sheet; a count of 3 gives
                    // 区間3区. The lap view is the same on every pass.
                    SQL_Lap(dtvParamLapView, out strStartTimeCount, out strFinishTIMECount, out strRecordCount, out intLapCount1);
                    exlParamExcelFile.SetSheetMei("区間" + intLapCount1 + "区");


                    //ヘダー部
                    intExcelRow = Output_Header(dtvParamLapView, 17, exlParamExcelFile);
                    // Output_Header returns the header's row position; the column titles go on the
                    // next row and team lines start one row after that.
                    intMaxRow = intExcelRow + 1;

                    Output_Title(intMaxRow, exlParamExcelFile);
                    intMaxRow = intMaxRow + 1;

                    //主走者成績出力
                    intMaxRow = Output_Main(dtvMainView,
                                            resDataView,	//2005/09/02
                                            dtvSortView,	//再建
                                            exlParamExcelFile,
                                            intMaxRow,
                                            intLapNo);

                    strFooterText = CommentCov.FooterText();
                    // FooterText returns just "凡例 " when no notes were collected, and then the
                    // footer is blanked rather than showing an empty legend; otherwise the text is
                    // prefixed with Excel's footer font-size code.
                    if (strFooterText.CompareTo("凡例 ") != 0) {
                        exlParamExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                    } else {
                        exlParamExcelFile.PageLeftFooder(string.Empty);
                    }
                    // Clearing after every sheet keeps one section's footnotes off the next sheet.
                    CommentCov.ListClear();

                    // Output_Main returns the row after its last line, so stepping back one gives
                    // the last written row. Example: header row 14 puts titles at 15, three teams
                    // fill 16 to 18, Output_Main returns 19 and intMaxRow becomes 18; the area
                    // spans columns 1 to 17.
                    intMaxRow = intMaxRow - 1;
                    exlParamExcelFile.SetPrintArea(1, intExcelRow, intExcelRow + 1, 1, intMaxRow, 17);

                }

                // With no sections, one sheet still gets its name, header and column titles, but
                // no team lines, footer or print area.
                if (m_EkidenView.Count == 0) {
                    // 通過記録が一つもない場合は、テンプレートのシートをコピー
                    intExcelIndex = exlParamExcelFile.SheetCopy(CS_TEMPLATE_SHEET_INDEX);

                    exlParamExcelFile.SheetsSelect(intExcelIndex);

                    // タイトルをセット
                    strStartTimeCount = string.Empty; strFinishTIMECount = string.Empty; strRecordCount = string.Empty;
                    intLapCount1 = 0;
                    SQL_Lap(dtvParamLapView, out strStartTimeCount, out strFinishTIMECount, out strRecordCount, out intLapCount1);
                    exlParamExcelFile.SetSheetMei("区間" + intLapCount1 + "区");


                    //ヘダー部
                    intExcelRow = Output_Header(dtvParamLapView, 17, exlParamExcelFile);
                    intMaxRow = intExcelRow + 1;

                    Output_Title(intMaxRow, exlParamExcelFile);
                    intMaxRow = intMaxRow + 1;
                }

                // Reached on both paths, so the converter is released after a run with or without
                // sections; an exception skips it.
                MyDestructors();
            } catch (Exception err) {
                throw err;
            }
        }


        //---------------------------------------------------------
        // プロシージャ名 ：Headerデータの出力
        // 処理概要       ：成績出力ファイルにデータを出力
        // 作成日         ： 1999.5.14
        // 引数           ：dtvParamLapView            ラップViewの定義
        // 　　　           intParamRightEndCol        Excelの右端の項目
        // 　　　            exlParamExcelFile            Excelファイルクラス
        // 戻り値         ：Excelの行位置
        //---------------------------------------------------------
        protected  int Output_Header(DataView dtvParamLapView,
                                     int intParamRightEndCol,
                                     ExcelExClass exlParamExcelFile) {
            //再建依頼 2005/12/21
            int intLapCount = int.MinValue;
            int intExcelRow = 0;

            string strStartTimeCount = string.Empty;
            string strFinishTIMECount = string.Empty;
            string strRecordCount = string.Empty;
            string strLapCount = string.Empty;

            string strKukanLap = string.Empty;
            string strKirokuKukan = string.Empty;
            string strChukikirokuMessage = string.Empty;

            //大会情報・詳細情報のフレーム表示位置を変更する
            mTaikaiBox.AfterRow = 11;

            // The frame row must be set before the base Output_Header overload lays out the
            // header; the row it returns is passed back to OutputCalendar unchanged.
            intExcelRow = Output_Header(intParamRightEndCol, exlParamExcelFile);

            // 中継非対応版設定時は、 [間隔]行と[区間名]行が非表示になるのでそれに対応
            int intSetAreaIni = (IniCov.Visible_TaikaiSyosai) ? 11 : 5;
            int intSetAreaTitle = (IniCov.Visible_TaikaiSyosai) ? 9 : 3;

            //区間番号
            SQL_Lap(dtvParamLapView,
                    out strStartTimeCount,
                    out strFinishTIMECount,
                    out strRecordCount,
                    out intLapCount);
            // A section count of 3 gives 第3区, which is used in both the title and the record line.
            strLapCount = "第" + MyParse.TO_Char(intLapCount) + "区";

            // Looks up the stored section record for the current event and record kind; the two
            // outputs are joined into the record line.
            SQL_RekidaiKukan(this.SyumokuKbn,
                             this.KirokuKbn,
                             out strKukanLap,
                             out strKirokuKukan);

            if (Kukanseiseki) {
                exlParamExcelFile.Write(intSetAreaTitle, 1, "区間成績(" + strLapCount + ")", 12, true, Excel.XlHAlign.xlHAlignLeft);
            }

            // The record line is written only when at least one of the two lookups returned text;
            // otherwise row 11 (or 5) stays empty.
            if (strKukanLap != string.Empty || strKirokuKukan != string.Empty) {
                strChukikirokuMessage = strLapCount + "　　　区間記録　　　" + strKukanLap + "　　　" + strKirokuKukan;
                exlParamExcelFile.Write(intSetAreaIni, 1, strChukikirokuMessage, 10, false, Excel.XlHAlign.xlHAlignLeft);
            }

            return intExcelRow;
        }

        /// <summary>
        /// Writes the column titles on odd columns 1 to 17 of the given row and draws a line under
        /// them. They match the columns the first Output_Main overload fills, including 所属地 and 所属
        /// under the same IniCov flags, so both methods must change together.
        /// </summary>
        private void Output_Title(int ExcelRow,	//再建 ParamExcelRow
                                  ExcelExClass ExcelFile) {
            //再建依頼 2005/12/21

            ExcelFile.Write4(ExcelRow, 1, "順位", Excel.XlHAlign.xlHAlignRight);
            ExcelFile.Write4(ExcelRow, 3, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);
            ExcelFile.Write4(ExcelRow, 5, "ﾁｰﾑ", Excel.XlHAlign.xlHAlignLeft);
            ExcelFile.Write4(ExcelRow, 7, IniCov.Write_ShimeiTitle(), Excel.XlHAlign.xlHAlignLeft);
            ExcelFile.Write4(ExcelRow, 9, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
            if (IniCov.Visible_Syozokuchi) {
                ExcelFile.Write4(ExcelRow, 11, "所属地", Excel.XlHAlign.xlHAlignLeft);
            }
            if (IniCov.Visible_Syozoku) {
                ExcelFile.Write4(ExcelRow, 13, "所属", Excel.XlHAlign.xlHAlignLeft);
            }
            ExcelFile.Write4(ExcelRow, 15, "区間記録", Excel.XlHAlign.xlHAlignRight);
            ExcelFile.Write4(ExcelRow, 17, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);
            ExcelFile.Line(ExcelRow, 1, ExcelRow, 17);
        }


        /// <summary>
        /// Writes one line per team of the round and group view in its current order and returns
        /// the row after the last one written. For each team it filters the sort-view copy by
        /// round, group and team and the sorted runner rows by team. If a runner row exists, the
        /// section time comes from Calc_KirokuTake2; otherwise names come from this section's lap
        /// row or, failing that, only the team name is printed.
        /// </summary>
        private int Output_Main(DataView dtvParamEkidenTeamViewCustm, //再建
                                DataView dtvParamEkidenKyogisyaView,
                                DataView dtvParamEkidenLapView,
                                ExcelExClass exlParamExcelFile,
                                int intParamExcelRow,
                                int intParamLapNo) {

            DataRowView drvDataView;

            bool blKireFlg = false;
            bool blIsValid = false;
            bool blKireFlg2 = false;

            int intTeamNo = 0;	//再建
            int intRank = 0;		//再建
            int intRoundNo = 0;	//再建
            int intKumiNo = 0;	//再建


            // new decimal(-1, -1, -1, true, 0) equals decimal.MinValue; the three values are reset
            // to it for every team, so a time from the previous team never carries over.
            decimal decCalcKukanKiroku = new decimal(-1, -1, -1, true, 0);
            decimal decTarget = new decimal(-1, -1, -1, true, 0);
            decimal decSectionRecordTime = new decimal(-1, -1, -1, true, 0);

            string strTeamMei = string.Empty;            //チーム名
            string strKyogisyaMei = string.Empty;        //競技者名
            string strGakunen = string.Empty;            //学年
            string strSeinen = string.Empty;             //生年
            string strTeamKana = string.Empty;           //カナ
            string strKyogisyaSyozoku = string.Empty;    //競技者所属
            string strSyozokuKyogisya = string.Empty;    //競技者所属
            string strKukanComment = string.Empty;       //区間コメント

            ResultSort resSortWrk = new ResultSort(this.ValueSortID);

            //記録をチェックして、null値の場合最悪値をセットする
            resSortWrk.PrintKIROKUNullCheck(ref dtvParamEkidenTeamViewCustm, 0, this.SyumokuKbn_Eki);

            foreach (DataRowView drv in dtvParamEkidenTeamViewCustm) {
                blKireFlg = false;
                blIsValid = false;
                blKireFlg2 = false;
                decTarget = new decimal(-1, -1, -1, true, 0);
                decCalcKukanKiroku = new decimal(-1, -1, -1, true, 0);
                decSectionRecordTime = new decimal(-1, -1, -1, true, 0);

                //順位
                //チーム番号をキーにRowFilterを設定する
                intTeamNo = MyParse.TO_Int(drv["TEAMNO"]);// 再建

                // The printed rank is KUKANJUNI from the team row, not from the runner row.
                intRank = MyParse.TO_Int(drv["KUKANJUNI"]);	//再建

                intRoundNo = MyParse.TO_Int(drv["ROUNDNO"]);
                intKumiNo = MyParse.TO_Int(drv["KUMINO"]);

                dtvParamEkidenLapView.RowFilter = $"ROUNDNO = {intRoundNo} AND KUMINO = {intKumiNo} AND TEAMNO = {intTeamNo}";
                dtvParamEkidenKyogisyaView.RowFilter = $"TEAMNO = {intTeamNo}";

                //記録を計算して取得する
                drvDataView = null;
                // Only the first runner row found for the team is used; the team filter is left on
                // this view after the loop.
                if (0 < dtvParamEkidenKyogisyaView.Count) {
                    drvDataView = dtvParamEkidenKyogisyaView[0];

                    // SOUJUN of the runner row selects the section, and the calculator reads the
                    // lap rows filtered above. A null result leaves the record unset and the
                    // record cell empty.
                    RoadraceSection Section = Calc_KirokuTake2(MyParse.TO_Int(drvDataView["SOUJUN"]),
                                                dtvParamEkidenLapView,
                                                out decCalcKukanKiroku,
                                                out blKireFlg2
                                                );

                    //Null値のチェック
                    if (Section != null) {
                        blIsValid = Section.IsValid;
                        if (blIsValid) {
                            // RecordTime only decides below whether a record is printed; the value
                            // shown is SectionRecord.
                            decSectionRecordTime = Section.RecordTime;
                            decTarget = Section.SectionRecord;
                            string SyozokuTiTime = MyParse.TO_Char(drvDataView["TUKAJUNI"]);
                            int tukaJyuni = MyParse.TO_Int(drvDataView["TUKAJUNI"]);
                        }
                    }

                    strTeamMei = MyParse.TO_Char(drvDataView["TEAMMEI"]);
                    strKyogisyaMei = MyParse.TO_Char(drvDataView["KYOGISYAMEI"]);
                    strGakunen = MyParse.TO_Char(drvDataView["GAKUNEN"]);
                    strSeinen = MyParse.TO_Char(drvDataView["SEINEN"]);
                    strTeamKana = MyParse.TO_Char(drvDataView["KYOGISYAKANA"]);
                    strSyozokuKyogisya = MyParse.TO_Char(drvDataView["KOJINSYOZOKUTIMEI"]);
                    strKyogisyaSyozoku = MyParse.TO_Char(drvDataView["KYOGISYASYOZOKUMEI"]);
                    strKukanComment = MyParse.TO_Char(drvDataView["KUKANCOMMENT"]);

                } else {
                    // The extra LAPNO term narrows the lap rows to exactly this section. If none
                    // match, every name cell except the team name is blanked, so no earlier team's
                    // values remain.
                    dtvParamEkidenLapView.RowFilter = $"ROUNDNO = {intRoundNo} AND KUMINO = {intKumiNo} AND TEAMNO = {intTeamNo} AND LAPNO = {intParamLapNo}";
                    if (0 < dtvParamEkidenLapView.Count) {
                        drvDataView = dtvParamEkidenLapView[0];

                        strTeamMei = MyParse.TO_Char(drvDataView["TEAMMEI"]);
                        strKyogisyaMei = MyParse.TO_Char(drvDataView["KYOGISYAMEI"]);
                        strGakunen = MyParse.TO_Char(drvDataView["GAKUNEN"]);
                        strSeinen = MyParse.TO_Char(drvDataView["SEINEN"]);
                        strTeamKana = MyParse.TO_Char(drvDataView["KYOGISYAKANA"]);
                        strSyozokuKyogisya = MyParse.TO_Char(drvDataView["KOJINSYOZOKUTIMEI"]);
                        strKyogisyaSyozoku = MyParse.TO_Char(drvDataView["KYOGISYASYOZOKUMEI"]);
                        strKukanComment = MyParse.TO_Char(drvDataView["KUKANCOMMENT"]);
                    } else {
                        strTeamMei = MyParse.TO_Char(drv["TEAMMEI"]);
                        strKyogisyaMei = string.Empty;
                        strGakunen = string.Empty;
                        strSeinen = string.Empty;
                        strTeamKana = string.Empty;
                        strSyozokuKyogisya = string.Empty;
                        strKyogisyaSyozoku = string.Empty;
                        strKukanComment = string.Empty;
                    }
                }
                // Removing the filter leaves the shared sort-view copy unfiltered for the next
                // team and the next sheet.
                dtvParamEkidenLapView.RowFilter = null; // フィルタ解除

                //エクセルファイルに記録をセットする
                exlParamExcelFile.Write4(intParamExcelRow, 1, XmlCov.JyuniDisplayCov(intRank, out blKireFlg), Excel.XlHAlign.xlHAlignRight);
                // チーム番号を出力　2006/05/14
                exlParamExcelFile.Write4(intParamExcelRow, 3, MyParse.TO_Char(intTeamNo), Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write4(intParamExcelRow, 5, strTeamMei, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write4(intParamExcelRow, 7, IniCov.Write_Shimei(strKyogisyaMei,
                                                                             strGakunen,
                                                                             strSeinen), Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write4(intParamExcelRow, 9, strTeamKana, Excel.XlHAlign.xlHAlignLeft);
                if (IniCov.Visible_Syozokuchi) {
                    exlParamExcelFile.Write4(intParamExcelRow, 11, strSyozokuKyogisya, Excel.XlHAlign.xlHAlignLeft);
                }
                if (IniCov.Visible_Syozoku) {
                    exlParamExcelFile.Write4(intParamExcelRow, 13, strKyogisyaSyozoku, Excel.XlHAlign.xlHAlignLeft);
                }
                // A record is printed only for a valid section with a positive time;
                // decimal.MinValue or zero leaves the cell empty.
                if (blIsValid && decSectionRecordTime > 0) {
                    exlParamExcelFile.Write4(intParamExcelRow, 15, mRecordingUnits.ConvertDisplay(this.SyumokuKbn_Eki, this.Kirokukubun_Eki, decTarget),
                                            Excel.XlHAlign.xlHAlignRight);
                }
                exlParamExcelFile.Write4(intParamExcelRow, 17, CommentCov.CovRyaku(strKukanComment, blKireFlg), Excel.XlHAlign.xlHAlignLeft);
                // The comment cell is fitted after writing, because its text varies with each
                // team.
                exlParamExcelFile.TextFit(intParamExcelRow, 17);

                intParamExcelRow++;
            }

            return intParamExcelRow;
        }


        //1行目がダミー、2行目以降が記録に対応している都道府県駅伝・EFML用
        private int Output_Main(DataView dtvParamMainView,
                               DataView dtvParamEkidenTeamView,
                               DataView dtvParamEkidenKyogisyaView,
                               DataView dtvParamLapView,
                               ExcelExClass exlParamExcelFile,
                               int intParamExcelRow
                               ) {
            //再建依頼 2005/12/21

            decimal decTarget = new decimal(0);
            decimal decSectionRecordTime = new decimal(0);
            bool blIsValid = false;
            bool blKireFlg = true;
            decimal decCalcKukanKiroku_Rule; //区間記録を比較算出するための変数 2008/03/21



            bool blRecordKireFlg = false;	// 記録きれフラグ 2008/03/21

            try {


                // This overload writes compact lines in columns 1 to 12 with the size argument 8
                // and returns the next free row. If row 0 has an empty LANE it returns at once and
                // writes nothing. Because row 0 is checked on every pass, the test can only stop
                // the loop before its first write.
                for (int i = 0; i < dtvParamMainView.Count; i++) {
                    if (MyParse.TO_Char(dtvParamMainView[0]["LANE"]) == string.Empty) {
                        return intParamExcelRow;
                    }
                    //記録をチェックして、null値の場合最悪値をセットする
                    dtvParamEkidenKyogisyaView.RowFilter = "ROUNDNO = " + dtvParamMainView[i]["ROUNDNO"]
                                                 + " AND KUMINO = " + dtvParamMainView[i]["KUMINO"]
                                                 + " AND LANE = " + dtvParamMainView[i]["LANE"];
                    // Values are reset on each row, so a runner with no data prints no time from
                    // the row before.
                    decTarget = new decimal(0);
                    decSectionRecordTime = new decimal(0);
                    blIsValid = false;
                    blKireFlg = true;
                    // Reset to decimal.MinValue each row; Calc_KirokuTake2 overwrites it through
                    // its out parameter when runner rows exist.
                    decCalcKukanKiroku_Rule = new decimal(-1, -1, -1, true, 0);	// 2008/03/21

                    blRecordKireFlg = false;	// 記録きれフラグ 2008/03/21

                    // Runner rows are matched by the round, group and lane of the current line,
                    // and SOUJUN of that line selects the section.
                    if (dtvParamEkidenKyogisyaView.Count > 0) {
                        RoadraceSection Section = Calc_KirokuTake2(MyParse.TO_Int(dtvParamMainView[i]["SOUJUN"]),
                                                       dtvParamEkidenKyogisyaView,
                                                       out decCalcKukanKiroku_Rule,
                                                       out blRecordKireFlg);

                        //Null値のチェック
                        if (Section != null) {
                            blIsValid = Section.IsValid;
                            if (blIsValid) {
                                // Column 8 shows SectionRecord and column 12 RecordTime, both only
                                // for a valid section; unlike the other overload, no check for a
                                // positive time is made.
                                decTarget = Section.SectionRecord;
                                decSectionRecordTime = Section.RecordTime;
                            }
                        }
                    }

                    // JYUNI of the main row is the printed rank; JyuniDisplayCov also sets
                    // blKireFlg for the comment in column 10.
                    int intJyuni = MyParse.TO_Int(dtvParamMainView[i]["JYUNI"]);

                    //順位
                    exlParamExcelFile.Write(intParamExcelRow, 1, XmlCov.JyuniDisplayCov(intJyuni, out blKireFlg));
                    exlParamExcelFile.Write(intParamExcelRow, 2, MyParse.TO_Char(dtvParamMainView[i]["TEAMNO"]), 8, false);
                    exlParamExcelFile.Write(intParamExcelRow, 3, MyParse.TO_Char(dtvParamMainView[i]["TEAMMEI"]), 8, false);
                    exlParamExcelFile.Write(intParamExcelRow, 4, IniCov.Write_Shimei(MyParse.TO_Char(dtvParamMainView[i]["KYOGISYAMEI"]),
                                                                    MyParse.TO_Char(dtvParamMainView[i]["GAKUNEN"]),
                                                                    MyParse.TO_Char(dtvParamMainView[i]["SEINEN"])), 8, false);
                    exlParamExcelFile.Write(intParamExcelRow, 5, MyParse.TO_Char(dtvParamMainView[i]["KYOGISYAKANA"]), 8, false);
                    if (IniCov.Visible_Syozokuchi) {
                        exlParamExcelFile.Write(intParamExcelRow, 6, MyParse.TO_Char(dtvParamMainView[i]["KOJINSYOZOKUTIMEI"]), 8, false);
                    }
                    if (IniCov.Visible_Syozoku) {
                        exlParamExcelFile.Write(intParamExcelRow, 7, MyParse.TO_Char(dtvParamMainView[i]["KYOGISYASYOZOKUMEI"]), 8, false);
                    }
                    if (blIsValid) {
                        exlParamExcelFile.Write(intParamExcelRow, 8, mRecordingUnits.ConvertDisplay(this.SyumokuKbn_Eki, this.Kirokukubun_Eki, decTarget),
                                                8, false, Excel.XlHAlign.xlHAlignRight);
                    }

                    exlParamExcelFile.Write(intParamExcelRow, 10, CommentCov.CovRyaku(MyParse.TO_Char(dtvParamMainView[i]["KUKANCOMMENT"]),
                                                                             blKireFlg), 8, false);
                    // Column 11 shows TUKAJUNI as stored, with no conversion.
                    exlParamExcelFile.Write(intParamExcelRow, 11, MyParse.TO_Char(dtvParamMainView[i]["TUKAJUNI"]), 8, false);

                    //区間記録
                    if (blIsValid) {
                        exlParamExcelFile.Write(intParamExcelRow, 12, mRecordingUnits.ConvertDisplay(this.SyumokuKbn_Eki, this.Kirokukubun_Eki, decSectionRecordTime),
                                                8, false, Excel.XlHAlign.xlHAlignRight);
                    }

                    intParamExcelRow++;
                }

                return intParamExcelRow;
            } catch (Exception err) {
                throw err;
            }
        }

        /// <summary>
        /// Returns "OP" when sougoJyuni equals either listed value, an empty string when
        /// taisyoJyuni is 0, and otherwise taisyoJyuni as text. The first test wins, so
        /// (2147483646, 5) gives "OP" while (10, 0) gives an empty string and (10, 3) gives "3".
        /// </summary>
        private string JyuniConvert(int sougoJyuni, int taisyoJyuni) {
            string strRetu;

            if (sougoJyuni == 2147483644 || sougoJyuni == 2147483646) {
                strRetu = "OP";
            } else if (taisyoJyuni == 0) {
                strRetu = string.Empty;
            } else {
                strRetu = MyParse.TO_Char(taisyoJyuni);
            }
            return strRetu;
        }


        /// <summary>
        /// Rebuilds one team's section and passing times from its runner rows and the lap list,
        /// using RoadraceRecord to turn checkpoint times into the section chosen by Soujun.
        /// EkidenKyogisyaView must not be empty, row 0 must be the row whose SIGINO is 1, and the
        /// later rows must ascend by SIGINO for the cursor below to find them.
        /// </summary>
        private void Calc_Kiroku(int Soujun, DataView EkidenKyogisyaView, DataView LapView,
                                out decimal KukanKiroku, out decimal TukaKiroku, out bool IsValid) {
            // new decimal(0, 0, 0, false, 1) is zero with one decimal place (0.0) and compares
            // equal to 0; all three outputs keep these defaults when a check below fails.
            KukanKiroku = new decimal(0, 0, 0, false, 1);		 //区間
            TukaKiroku = new decimal(0, 0, 0, false, 1);		 //通過
            IsValid = false;

            // Without a row 0 whose SIGINO is 1, nothing is computed and IsValid stays false.
            if (MyParse.TO_Int(EkidenKyogisyaView[0]["SIGINO"]) != 1) {
                return;
            } else {
                // The calculation runs only when KUKANKIROKU of row 0, parsed as int, equals
                // int.MinValue; the same field, parsed as decimal, seeds the RoadraceRecord.
                if (MyParse.TO_Int(EkidenKyogisyaView[0]["KUKANKIROKU"]) == int.MinValue) {
                    decimal KukanGrossTime;
                    RoadraceRecord RaceData;

                    KukanGrossTime = MyParse.TO_Decimal(EkidenKyogisyaView[0]["KUKANKIROKU"]);
                    RaceData = new RoadraceRecord(KukanGrossTime);

                    // The lap list is walked with no filter, so every section ID is visited.
                    LapView.RowFilter = null; // フィルタ解除

                    //通過記録を作る

                    int i = 1;

                    // The cursor i starts after row 0 and only moves forward, and it stays on the
                    // last row instead of passing it. Lap IDs must therefore appear in the same
                    // ascending order as the runner rows' SIGINO values.
                    for (int j = 0; j < LapView.Count; j++) {
                        int intLapNo = MyParse.TO_Int(LapView[j]["ID"]);

                        // Section n has back checkpoint 2n and front checkpoint 2n+1. Section 2
                        // looks for SIGINO 4, then 5, and takes each time only when the row under
                        // the cursor matches, advancing after a match.
                        int intFrontGoalNo = intLapNo * 2 + 1;
                        int intBackGoalNo = intLapNo * 2;

                        decimal decTargetFront = new decimal(0, 0, 0, false, 1);
                        decimal decTargetBack = new decimal(0, 0, 0, false, 1);

                        // The cursor never passes Count - 1, so this stops the walk only when the
                        // view holds just row 0.
                        if (i >= EkidenKyogisyaView.Count) {
                            break;
                        }

                        if (intBackGoalNo == MyParse.TO_Int(EkidenKyogisyaView[i]["SIGINO"])) {
                            decTargetBack = MyParse.TO_Decimal(EkidenKyogisyaView[i]["KUKANKIROKU"]);
                            if (i + 1 != EkidenKyogisyaView.Count) {
                                i++;
                            }
                        }
                        if (intFrontGoalNo == MyParse.TO_Int(EkidenKyogisyaView[i]["SIGINO"])) {
                            decTargetFront = MyParse.TO_Decimal(EkidenKyogisyaView[i]["KUKANKIROKU"]);
                            if (i + 1 != EkidenKyogisyaView.Count) {
                                i++;
                            }
                        }

                        // A checkpoint is registered only when at least one of its two times is
                        // non-zero. For the lap whose ID equals the lap count, null is passed
                        // instead of the front time.
                        if (decTargetFront != new decimal(0, 0, 0, false, 1)
                            || decTargetBack != new decimal(0, 0, 0, false, 1)) {
                            // 2008/01/14 駅伝　混合リレー競技のときゴール区間の場合、アウトOHの記録を表示しない
                            if (LapView.Count == intLapNo) {
                                RaceData.RegisterCheckPoint(intLapNo, decTargetBack, null);
                            } else {
                                RaceData.RegisterCheckPoint(intLapNo, decTargetBack, decTargetFront);
                            }
                        }
                    }

                    // GetSection(Soujun) picks the runner's section, and its section record, real
                    // passing time and validity become the three outputs.
                    RoadraceSection Section = RaceData.GetSection(Soujun);
                    KukanKiroku = Section.SectionRecord;
                    TukaKiroku = Section.RealRecordTime;
                    IsValid = Section.IsValid;
                }
            }
        }
    }
}
