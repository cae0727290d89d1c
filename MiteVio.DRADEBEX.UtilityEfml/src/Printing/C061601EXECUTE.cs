/*
 * Builds the overall-results sheet of a relay race in an Excel workbook: a header block with each
 * leg's record holders and times, then a three-row block per team showing runner names, cumulative
 * passing time and rank, and leg time and rank for every leg. Each of the three entry points calls
 * MyConstructors first, which creates mRecordingUnits and loads the per-checkpoint leg rows, and
 * calls MyDestructors only after its last sheet. For each sheet they write the header (OutputKyogi
 * writes it once, on the template), may call SougouJyuniHenkou to swap in checkpoint ranks, then
 * call Output_Main and set the print area, page breaks and a footer from CommentCov. Output_Main
 * pairs checkpoint rows through a RoadraceRecord to get each leg's times, and marks leg times that
 * equal or beat the tournament records loaded by RekidaiInfViewToHashtable. The SQL_ helpers each
 * run one query keyed by the inherited ValueTAIKAINO and ValueKYOGINO.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using Excel = Microsoft.Office.Interop.Excel;


namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// 帳票印刷時のデータ編集及びデータ出力を行うクラスです。
    /// 駅伝競技の総合成績帳票です。
    /// </summary>
    internal class C061601EXECUTE : C060702EXECUTE
    {
        //--- 定数 ---
        /// <summary>カレンダーシートインデックス用定数</summary>
        private const int CS_TEMPLATE_SHEET_INDEX = 1;
        /// <summary>黄色カラーインデックス用定数</summary>
        private const int CS_EXCEL_COLOR_INDEX_YELLOW = 6;

        /// <summary>記録（大会記録）表示用の取得コードとマッピンクするための小文字文字列</summary>
        private const string CS_REKIDAIKIROKU_SHUBETSU_TAIKAIKIROKU = "GR";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal C061601EXECUTE()
        {
            try
            {
                this.ProgramCyohyo = false;//ﾌｧｲﾙ出力
            }
            catch (System.Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// コンストラクタ処理用メソッド
        /// </summary>
        /// <param name="dtvParamLapView">区間情報ビュー</param>
        /// <param name="dtvParamEkidenLapView">指定の表示順</param>
        /// <param name="intParamRightEndCol">右罫線表示位置</param>
        /// <param name="intParamLapEndCol">下罫線・縦罫線用の最大セル値</param>
        private void MyConstructors(DataView dtvParamLapView, out DataView dtvParamEkidenLapView, out Int32 intParamRightEndCol, out Int32 intParamLapEndCol)
        {
            // mRecordingUnits formats every time written by Output_Header and Output_Main, so it
            // must exist before either runs; the out view holds the per-checkpoint leg rows that
            // Output_Main later refilters for each team.
            this.mRecordingUnits = new Common.Xml.RecordingUnits();

            //右に表示したい項目は 以下の項目です。
            dtvParamEkidenLapView = this.SQL_ResultKukan();

            // The right edge never falls below column 35. Each leg takes three columns after the
            // five fixed ones, so 4 legs give a right edge of 35 and a leg end of 17, while 12
            // legs give 41 for both. At exactly 10 legs both formulas give 35.
            if (10 < dtvParamLapView.Count)
            {
                intParamRightEndCol = (dtvParamLapView.Count * 3) + 5;
                intParamLapEndCol = (dtvParamLapView.Count * 3) + 5;
            }
            else
            {
                intParamRightEndCol = 35;
                intParamLapEndCol = (dtvParamLapView.Count * 3) + 5;
            }
        }

        /// <summary>
        /// 終了処理用メソッド
        /// </summary>
        private void MyDestructors()
        {
            // After this call mRecordingUnits is null, so Output_Header or Output_Main can only
            // run again after another MyConstructors call.
            this.mRecordingUnits = null;
        }

        /// <summary>
        /// データベースから取得したデータを元に、帳票編集・帳票印刷する
        /// </summary>
        /// <param name="dtvParamRoadKyogisyaView">ラップ情報の現在計時
        /// </param>
        /// <param name="dtvParamLapView">区間情報ビュー</param>
        /// <param name="exlParamFile">Excel出力先</param>
        internal void OutputCalendar(DataView dtvParamRoadKyogisyaView, DataView dtvParamLapView, ExcelExClass exlParamFile)
        {
            DataView dtwEkidenLapView = new DataView();
            Int32 intLapEndCol = 0;
            Int32 intDKiroku = 0;
            Int32 intRowIndex = 0;
            Int32 intRowEnd = 0;
            String strComment = string.Empty;

            try
            {
                // The out values come back as right edge, then leg end. They are passed to
                // Output_Header in that order, and the right edge also bounds the print area
                // below.
                this.MyConstructors(dtvParamLapView, out dtwEkidenLapView, out intLapEndCol, out intDKiroku);

                //シートコピー
                Int32 intSheetCount = exlParamFile.SheetCopy(CS_TEMPLATE_SHEET_INDEX);
                // The copy's index returned by SheetCopy is selected before any header or body
                // writing, and the copy is named "総合".
                exlParamFile.SheetsSelect(intSheetCount);
                exlParamFile.SetSheetMei("総合");

                //ヘッダーの出力
                intRowIndex = Output_Header(intLapEndCol, intDKiroku, dtvParamLapView, exlParamFile);

                // Output_Main starts one row below the row Output_Header returns.
                intRowEnd = intRowIndex + 1;

                //順位変更用のデータ
                DataView dtvShigiJyuniView = this.SQL_ResultShigiJyuni();
                // Ranks are replaced in the caller's own view, which is passed by ref without
                // being copied. SougouJyuniHenkou leaves it unchanged when the checkpoint query
                // returns no rows or its first row's LAPNO equals SQL_MaxLAPNO.
                this.SougouJyuniHenkou(dtvShigiJyuniView, ref dtvParamRoadKyogisyaView);

                //メイン部出力
                intRowEnd = this.Output_Main(dtvParamRoadKyogisyaView, dtwEkidenLapView, dtvParamLapView, exlParamFile, intRowEnd);

                // All three output methods place the print area and page breaks at the same offset
                // of two rows below the header end; intRowEnd is the last table row returned by
                // Output_Main.
                intRowIndex = intRowIndex + 2;

                exlParamFile.SetPrintArea(CS_TEMPLATE_SHEET_INDEX, intRowIndex, intRowIndex + 1, 1, intRowEnd, intLapEndCol);
                exlParamFile.SetPageBreakLine(this.SyumokuKbn, this.ValueSubNo, intRowIndex + 1, intRowEnd);

                strComment = CommentCov.FooterText();
                // The footer is cleared only when FooterText returns exactly "凡例 ". Any other text
                // is written with the &07 prefix, which is the Excel header/footer code for a
                // 7-point font. CommentCov's list is then cleared so the next sheet's footer
                // starts from an empty list.
                if (strComment.CompareTo("凡例 ") != 0)
                {
                    exlParamFile.PageLeftFooder("&07" + CommentCov.FooterText());
                }
                else
                {
                    exlParamFile.PageLeftFooder(String.Empty);
                }

                //帳票印刷時に使用した、データリスト削除
                CommentCov.ListClear();

                //終了処理
                this.MyDestructors();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 全競技分の帳票を印刷します。
        /// </summary>
        /// <param name="dtvParamEdekinTeamView">公式記録ビュー</param>
        /// <param name="dtvParamLapView">区間情報ビュー</param>
        /// <param name="exlParamExcelFile">Excel出力先</param>
        internal void OutputKyogiAllProgramResult(DataView dtvParamEdekinTeamView, DataView dtvParamLapView, ExcelExClass exlParamExcelFile)
        {
            DataView dtvEkidenLapView = new DataView();
            DataView dtvChkDataView = new DataView();

            DataTable dtbChkData = new DataTable();
            DataRow dtrChk = null;
            Int32 intMaxLap = 0;
            Int32 intToukakiroku = 0;
            Int32 intRowEnd = 0;
            Int32 intRoundNo = 0;
            Int32 intKumiNo = 0;

            try
            {
                // The per-checkpoint leg view and both column bounds are computed once and reused
                // for every round and group sheet in the loop.
                this.MyConstructors(dtvParamLapView, out dtvEkidenLapView, out intMaxLap, out intToukakiroku);

                // ToTable(true, ...) keeps one row per distinct combination of the five key
                // columns, so the loop makes one sheet per round and group. Three teams in round
                // 1, group 2 give one row and therefore one sheet.
                dtbChkData = dtvParamEdekinTeamView.ToTable(true, "TAIKAINO", "KYOGINO", "SUBNO", "ROUNDNO", "KUMINO");
                dtvChkDataView = new DataView(dtbChkData);

                ResultSort cResultSort = new ResultSort(ValueSortID);

                for (Int32 i = 0; i < dtvChkDataView.Count; i++)
                {
                    dtrChk = dtvChkDataView[i].Row;
                    intRoundNo = MyParse.TO_Int(dtrChk["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(dtrChk["KUMINO"]);

                    //シートコピー
                    Int32 intSheetCount = exlParamExcelFile.SheetCopy(32);
                    // This method copies the sheet at index 32, not the template index that the
                    // other two entry points copy, and writes the header onto each copy.
                    exlParamExcelFile.SheetsSelect(intSheetCount);

                    //ヘッダーの出力
                    Int32 intRowIndexHead = Output_Header(intMaxLap, intToukakiroku, dtvParamLapView, exlParamExcelFile);

                    Int32 intSyumoku = 0;
                    Int32 intSubNo = 0;
                    //競技名取得
                    String strKyogimei = SQL_Kyogimei(out intSyumoku, out intSubNo);

                    //シート名に反映させる
                    String strRoundnp = intRoundNo.ToString();
                    String strKumino = intKumiNo.ToString();
                    // The sheet name joins the event name from SQL_Kyogimei with the round and
                    // group; round 1, group 2 gives "<event>_総合_R1_2組".
                    exlParamExcelFile.SetSheetMei("{0}_総合_R{1}_{2}組", strKyogimei, strRoundnp, strKumino);

                    //ソート
                    dtvParamEdekinTeamView.RowFilter = "ROUNDNO = " + intRoundNo + " AND KUMINO = " + intKumiNo;
                    // The RowFilter is set on the caller's view and remains in place after this
                    // method returns. PrintKIROKUNullCheck then works on the filtered view by ref
                    // before the rows are copied.
                    cResultSort.PrintKIROKUNullCheck(ref dtvParamEdekinTeamView, 0, this.SyumokuKbn);

                    // ToTable copies the filtered rows, in the view's current order, into a new
                    // table. The sort is applied again on the new view so Output_Main walks the
                    // teams in that order, and later filter changes on the caller's view do not
                    // affect the copy.
                    DataTable dtb = dtvParamEdekinTeamView.ToTable();
                    DataView dtv = new DataView(dtb);
                    dtv.Sort = dtvParamEdekinTeamView.Sort;

                    //メイン部出力
                    intRowEnd = this.Output_Main(dtv, dtvEkidenLapView, dtvParamLapView, exlParamExcelFile, intRowIndexHead + 1);

                    // Same two-row offset below the header end as in OutputCalendar and
                    // OutputKyogi.
                    intRowIndexHead = intRowIndexHead + 2;

                    exlParamExcelFile.SetPrintArea(CS_TEMPLATE_SHEET_INDEX, intRowIndexHead, intRowIndexHead + 1, 1, intRowEnd, intMaxLap);
                    exlParamExcelFile.SetPageBreakLine(this.SyumokuKbn, this.ValueSubNo, intRowIndexHead + 1, intRowEnd);

                    string strComment = CommentCov.FooterText();
                    if (strComment.CompareTo("凡例 ") != 0)
                    {
                        exlParamExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                    }
                    else
                    {
                        exlParamExcelFile.PageLeftFooder(String.Empty);
                    }

                    //帳票印刷時に使用した、データリスト削除
                    CommentCov.ListClear();
                }

                //終了処理
                this.MyDestructors();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 該当競技の全帳票を印刷します。
        /// </summary>
        /// <param name="dtvParamEdekinTeamView">公式記録ビュー</param>
        /// <param name="dtvParamLapView">区間情報ビュー</param>
        /// <param name="exlParamExcelFile">Excel出力先</param>
        internal void OutputKyogi(DataView dtvParamEdekinTeamView, DataView dtvParamLapView, ExcelExClass exlParamExcelFile)
        {
            DataView dtvEkidenLapView = new DataView();
            DataView dtvChkDataView = new DataView();
            DataView ShigiJyuniView = new DataView();
            DataTable dtbChkData = new DataTable();
            DataRow dtrChk = null;
            Int32 intMaxLap = 0;
            Int32 intToukakiroku = 0;
            Int32 intRowIndex = 0;
            Int32 intRowEnd = 0;
            Int32 intRoundNo = 0;
            Int32 intKumiNo = 0;
            Int32 intSheetCount = 0;

            try
            {
                // The header is written once on the template sheet before the loop, so every copy
                // made inside the loop already carries it, and Output_Main starts at the same row
                // on each copy.
                this.MyConstructors(dtvParamLapView, out dtvEkidenLapView, out intMaxLap, out intToukakiroku);

                //シートの選択
                exlParamExcelFile.SheetsSelect(CS_TEMPLATE_SHEET_INDEX);

                //ヘッダーの出力
                intRowIndex = Output_Header(intMaxLap, intToukakiroku, dtvParamLapView, exlParamExcelFile);

                // The checkpoint ranks are queried once and applied to each round and group in
                // turn; SougouJyuniHenkou matches them to teams by all six key columns.
                ShigiJyuniView = SQL_ResultShigiJyuni();

                // One loop pass per distinct round and group, as in OutputKyogiAllProgramResult.
                dtbChkData = dtvParamEdekinTeamView.ToTable(true, "TAIKAINO", "KYOGINO", "SUBNO", "ROUNDNO", "KUMINO"); //DISTINCT DAT
                dtvChkDataView = new DataView(dtbChkData);

                ResultSort cResultSort = new ResultSort(ValueSortID);

                for (Int32 i = 0; i < dtvChkDataView.Count; i++)
                {
                    dtrChk = dtvChkDataView[i].Row;
                    intRoundNo = MyParse.TO_Int(dtrChk["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(dtrChk["KUMINO"]);

                    //シートコピー
                    intSheetCount = exlParamExcelFile.SheetCopy(CS_TEMPLATE_SHEET_INDEX);
                    exlParamExcelFile.SheetsSelect(intSheetCount);
                    // The sheet name shows round and group only, e.g. round 2, group 1 gives
                    // "総合R2_1組".
                    exlParamExcelFile.SetSheetMei("総合R{0}_{1}組", intRoundNo.ToString(), intKumiNo.ToString());

                    //ソート
                    dtvParamEdekinTeamView.RowFilter = "ROUNDNO = " + intRoundNo + " AND KUMINO = " + intKumiNo;

                    // Ranks are edited on this detached copy, so the caller's rows keep their
                    // original JYUNI while the copy keeps the caller's sort.
                    DataTable dtb = dtvParamEdekinTeamView.ToTable();
                    DataView dtv = new DataView(dtb);
                    dtv.Sort = dtvParamEdekinTeamView.Sort;

                    //総合順位変更
                    this.SougouJyuniHenkou(ShigiJyuniView, ref dtv);

                    //メイン部出力
                    intRowEnd = this.Output_Main(dtv, dtvEkidenLapView, dtvParamLapView, exlParamExcelFile, intRowIndex + 1);

                    // The print area starts two rows below the header end row on every sheet.
                    Int32 intPrintRow = intRowIndex + 2;

                    exlParamExcelFile.SetPrintArea(CS_TEMPLATE_SHEET_INDEX, intPrintRow, intPrintRow + 1, 1, intRowEnd, intMaxLap);
                    // The print area and page breaks use the same offsets below the header end as
                    // the other two entry points.
                    exlParamExcelFile.SetPageBreakLine(this.SyumokuKbn, this.ValueSubNo, intPrintRow + 1, intRowEnd);

                    String strComment = CommentCov.FooterText();
                    // The footer follows the same rule as in OutputCalendar, with CommentCov's
                    // list cleared per sheet.
                    if (strComment.CompareTo("凡例 ") != 0)
                    {
                        exlParamExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                    }
                    else
                    {
                        exlParamExcelFile.PageLeftFooder(String.Empty);
                    }

                    //帳票印刷時に使用した、データリスト削除
                    CommentCov.ListClear();
                }

                //終了処理
                this.MyDestructors();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ヘッダー出力
        /// </summary>
        /// <param name="intParamRightEndCol">右罫線位置</param>
        /// <param name="intParamLapEndCol">下罫線・中罫線用の最大値</param>
        /// <param name="dtvParamLapView">区間情報</param>
        /// <param name="exlParamExcelFile">エクセルクラス</param>
        /// <returns>出力後の行数</returns>
        private Int32 Output_Header(Int32 intParamRightEndCol, Int32 intParamLapEndCol, DataView dtvParamLapView, ExcelExClass exlParamExcelFile)
        {
            DataView dtvLapRekidaiView;
            DataRow dtrLapView;
            DataRow dtrLapRekidaiView;
            Int32 intRowIndex = 0;
            Int32 intBaseCol = 0;
            Int32 intCol = 0;
            Int32 intLapNo = 0;
            Int32 intSokutei = 0;
            Decimal dcmSectionKiroku = 0;
            String strKiroku = string.Empty;
            String strSensyuName = string.Empty;
            Hashtable htbLap1 = new Hashtable();
            List<Int32> lstLap = new List<int>();

            try
            {
                //右罫線の表示位置格納
                intRowIndex = this.Output_Header(intParamRightEndCol, exlParamExcelFile);

                // Title cell at row 1, column 7; the extra arguments are passed through to this
                // Write overload.
                exlParamExcelFile.Write(1, 7, "総合成績", 11, true);

                intRowIndex = intRowIndex + 1;


                // The medium frame encloses the two record rows from column 4 to the leg end
                // column, and the next line runs along the first record row from column 6.
                exlParamExcelFile.Line(intRowIndex, 4, intRowIndex + 1, intParamLapEndCol, ExcelBaseClass.MyLinePosition.Fream, Common.Xls.ExcelBaseClass.MyLineBold.B3_Medium);
                exlParamExcelFile.Line(intRowIndex, 6, intRowIndex, intParamLapEndCol);

                //縦線

                for (Int32 i = 0; i < dtvParamLapView.Count; i++)
                {
                    dtrLapView = dtvParamLapView[i].Row;
                    intLapNo = MyParse.TO_Int(dtrLapView["LAPNO"]);

                    // Leg i starts at column 6 + 3i, matching the layout in Output_Main: legs 0, 1
                    // and 2 start at columns 6, 9 and 12.
                    intCol = 6 + i * 3;

                    exlParamExcelFile.Line(intRowIndex, intCol, intRowIndex + 1, intCol, ExcelBaseClass.MyLinePosition.Left);

                    // Maps LAPNO to the leg's first column. Hashtable.Add throws ArgumentException
                    // if the leg view lists the same LAPNO twice.
                    htbLap1.Add(intLapNo, intCol);
                }

                exlParamExcelFile.Write(intRowIndex, 4, "区間記録");

                // Holds the record rows per leg; a leg may have several rows when more than one
                // runner holds the record.
                dtvLapRekidaiView = SQL_RekidaiKukan();

                for (Int32 i = 0; i < dtvLapRekidaiView.Count; i++)
                {
                    dtrLapRekidaiView = dtvLapRekidaiView[i].Row;

                    intLapNo = MyParse.TO_Int(dtrLapRekidaiView["LAPNO"]);

                    // A LAPNO seen before means another holder of the same record. The name is
                    // appended after a slash and rewritten into the merged cell, so holders A then
                    // B give "A/B". strSensyuName carries the previous row's name, so the joined
                    // text is only correct when the rows for one leg come one after another.
                    if (lstLap.Contains(intLapNo) == true)
                    {
                        strSensyuName = strSensyuName + "/" + MyParse.TO_Char(dtrLapRekidaiView["SENSYUMEI"]);

                        intBaseCol = Convert.ToInt32(htbLap1[intLapNo]);

                        exlParamExcelFile.Write(intRowIndex, intBaseCol, strSensyuName, 8, false);

                    }
                    else
                    {
                        // The first row for a leg sets the record time and starts a fresh holder
                        // list.
                        lstLap.Add(intLapNo);

                        intSokutei = MyParse.TO_Int(dtrLapRekidaiView["SOKUTEI"]);
                        dcmSectionKiroku = MyParse.TO_Decimal(dtrLapRekidaiView["KIROKU"]);
                        strSensyuName = MyParse.TO_Char(dtrLapRekidaiView["SENSYUMEI"]);

                        // This ConvertDisplay overload takes the record division first and also
                        // uses the SOKUTEI measurement value, unlike the three-argument calls in
                        // Output_Main.
                        strKiroku = this.mRecordingUnits.ConvertDisplay(this.KirokuKbn, dcmSectionKiroku, this.SyumokuKbn, intSokutei);
                        // Record rows for legs that have no column on this sheet are skipped.
                        if (htbLap1.Contains(intLapNo) == true)
                        {
                            intBaseCol = Convert.ToInt32(htbLap1[intLapNo]);

                            // The three columns of the leg are merged for the holder name on the
                            // record row. The time goes on the next row, starting at the leg's
                            // second column.
                            exlParamExcelFile.MergeCells(intRowIndex, intBaseCol, intRowIndex, (intBaseCol + 2));
                            exlParamExcelFile.TextFit(intRowIndex, intBaseCol);

                            exlParamExcelFile.Write(intRowIndex, intBaseCol, strSensyuName, 8, false);
                            exlParamExcelFile.Write((intRowIndex + 1), (intBaseCol + 1), strKiroku);
                        }
                    }
                }
                // Returns the row just below the time row, i.e. two rows below the record row.
                intRowIndex = intRowIndex + 2;

                return intRowIndex;
            }
            finally
            {
                htbLap1 = null;
                lstLap = null;

            }
        }

        /// <summary>
        /// 帳票メイン部出力
        /// </summary>
        /// <param name="dtvParamEkidenTeamView">公式記録ビュー</param>
        /// <param name="dtvParamEkidenKukanView">指定の表示順</param>
        /// <param name="dtvParamLapView">区間情報ビュー</param>
        /// <param name="exlParamFile">Excel出力先</param>
        /// <param name="intParamRowIndex">出力開始行数</param>
        /// <returns>出力開始行数＋１</returns>
        private int Output_Main(DataView dtvParamEkidenTeamView, DataView dtvParamEkidenKukanView, DataView dtvParamLapView, ExcelExClass exlParamFile, int intParamRowIndex)
        {
            DataRow dtrEkidenTeamView;//公式記録格納
            DataRow dtrLapView;//区間情報格納
            DataRow dtrEkidenKukanView;//公式記録格納
            Boolean booNullFlag = false;
            Boolean booKyogiZumiFlag = false;

            Int32 intReturnCol = 5;           //区間毎の開始位置
            Int32 intCol = 0;                 //区間毎の列の値を格納
            Int32 intJyuni = 0;               //順位
            Int32 intKyogisyaNO = 0;          //競技者NO
            Int32 intRoundNo = 0;             //ラウンド数
            Int32 intKumiNo = 0;              //組NO
            Int32 intLaneno = 0;              //レーンNO
            Int32 intSikyt = 0;               //地点区分
            Int32 intsigiNo = 0;              //地点NO
            Int32 intLapNo = 0;               //区間表示部格納用のﾗｯﾌﾟNO

            Int32 intMaxLapNo = 0;            //ﾗｯﾌﾟの最大値

            Int32 intMaxSigiNo = int.MinValue;//地点NOの最大値
            Int32 intChkSigi = int.MinValue;  //最後に記録のある地点NO


            Decimal dcmKiroku = 0;            //記録格納
            Decimal dcmKukanKiroku = 0;       //区間記録
            Decimal dcmBeforeKukan = 0;       //前の区間記録格納用

            String strLapmei = string.Empty;  //lap名
            String strBiko = String.Empty;    //備考格納
            String strLapmei2 = string.Empty; //区間名表示用格納
            String strSensyu = string.Empty;  //選手名

            Int32 intLapMaxNo = 0;
            Int32 intWriteRowRank = 0;
            Int32 intWriteRowRankCheck = 0;

            Hashtable htbLap = new Hashtable();
            Hashtable htbRekidaiList = new Hashtable();
            Hashtable htbSikytSigi = new Hashtable();
            List<Int32> lstLapNo = new List<int>();
            Hashtable htbSigiLap = new Hashtable();

            RoadraceRecord objRoadRecord = null;
            RoadraceSection objRoadSection = null;

            ExcelWriteFormat excelFormatWriteGreenCenter = new ExcelWriteFormat();
            ExcelWriteFormat excelFormatWriteGreenLeft = new ExcelWriteFormat();
            ExcelWriteFormat excelFormatWriteLeft = new ExcelWriteFormat();
            ExcelWriteFormat excelFormatWriteRight = new ExcelWriteFormat();
            ExcelWriteFormat excelFormatWriteTitleLeft = new ExcelWriteFormat();
            ExcelWriteFormat excelFormatWriteLeftFontBold = new ExcelWriteFormat();

            // These are the same two rank values that JyuniConvert turns into "OP"; a team holding
            // either shows "OP" in its passing and leg rank cells.
            const Int32 RANK_OP = 2147483644;
            const Int32 RANK_OP_END = 2147483646;

            try
            {
                // Only horizontal alignment is set on these formats. excelFormatWriteLeftFontBold
                // also gets bold, and its italic flag is switched for each cell further down.
                excelFormatWriteGreenCenter.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                excelFormatWriteGreenLeft.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                excelFormatWriteLeft.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                excelFormatWriteRight.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                excelFormatWriteTitleLeft.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                excelFormatWriteLeftFontBold.SetFontBold = true;

                // Either an empty team view or a single row whose LANE is Int32.MinValue counts as
                // an empty grid. The frame is then drawn for LaneMax blank team blocks, and the
                // method returns before any data is written.
                if (dtvParamEkidenTeamView.Count <= 0)
                {
                    booNullFlag = true;
                }

                if (dtvParamEkidenTeamView.Count == 1)
                {
                    dtrEkidenTeamView = dtvParamEkidenTeamView[0].Row;
                    intLaneno = MyParse.TO_Int(dtrEkidenTeamView["LANE"]);

                    if (intLaneno == Int32.MinValue)
                    {
                        booNullFlag = true;
                    }
                }

                // Right edge of the table: five fixed columns plus three per leg, e.g. 4 legs give
                // column 17.
                intLapMaxNo = (dtvParamLapView.Count * 3) + 5;

                if (booNullFlag == false)
                {
                    // Last table row: two title rows, then three rows per team. Starting at row 10
                    // with 4 teams gives 10 + 12 + 2 - 1 = 23, with the teams on rows 12-14,
                    // 15-17, 18-20 and 21-23.
                    intWriteRowRank = intParamRowIndex + dtvParamEkidenTeamView.Count * 3 + 2 - 1;
                }
                else
                {
                    intWriteRowRank = intParamRowIndex + LaneMax * 3 + 2 - 1;
                }

                // Fixed columns are 1 rank, 2 number, 3 team, 4 total time and 5 the labels of the
                // three rows of each team block.
                exlParamFile.Line(intParamRowIndex, 1, intWriteRowRank, 5, ExcelBaseClass.MyLinePosition.Vertical);

                exlParamFile.Write2(intParamRowIndex + 1, 1, "順位", excelFormatWriteGreenLeft);

                exlParamFile.Write2(intParamRowIndex + 1, 2, "ﾅﾝﾊﾞｰ", excelFormatWriteGreenLeft);


                exlParamFile.Write2(intParamRowIndex, 3, "ﾁｰﾑ名", excelFormatWriteTitleLeft);

                //表示と非表示考えているので一時保管
                String strTeamMei = string.Empty;
                // The second title row under the team column reads 所属, 所属地 or 所属・所属地 depending on
                // which IniCov flags are on; it stays empty when neither flag is on.
                if (IniCov.Visible_Syozoku)
                {
                    strTeamMei = "所属";
                }
                if (IniCov.Visible_Syozokuchi)
                {
                    if (!String.IsNullOrEmpty(strTeamMei))
                    {
                        strTeamMei += "・";
                    }
                    strTeamMei += "所属地";
                }

                exlParamFile.Write2(intParamRowIndex + 1, 3, strTeamMei, excelFormatWriteTitleLeft);


                exlParamFile.Write2(intParamRowIndex + 1, 4, "総合ﾀｲﾑ", excelFormatWriteGreenLeft);


                // Double frame around the five fixed columns from the first title row to the last
                // table row.
                exlParamFile.Line(intParamRowIndex, 1, intWriteRowRank, intReturnCol, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Double);

                //記録・選手・通過・区間
                Int32 intSyoki = 0;

                // The first leg column follows the five fixed columns.
                intSyoki = 5 + 1;

                for (Int32 i = 0; i < dtvParamLapView.Count; i++)
                {
                    // Medium right-side lines over the three columns of each leg, running the full
                    // height of the table.
                    exlParamFile.Line(intParamRowIndex, intSyoki + 2, intWriteRowRank, intSyoki, ExcelBaseClass.MyLinePosition.Right, ExcelBaseClass.MyLineBold.B3_Medium);

                    Int32 intHojo = 0;
                    // After every fifth leg (i = 4, 9, ...) a double frame is drawn from column 6
                    // to that leg's last column. For example, i = 4 gives intSyoki 18 and a frame
                    // over columns 6-20.
                    Math.DivRem((i + 1), 5, out intHojo);

                    if (intHojo == 0)
                    {
                        exlParamFile.Line(intParamRowIndex, (5 + 1), intWriteRowRank, intSyoki + 2, ExcelBaseClass.MyLinePosition.Fream, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Double);
                    }

                    dtrLapView = dtvParamLapView[i].Row;
                    intLapNo = MyParse.TO_Int(dtrLapView["LAPNO"]);
                    strLapmei = MyParse.TO_Char(dtrLapView["LAPMEI"]);
                    strBiko = MyParse.TO_Char(dtrLapView["BIKOU"]);
                    // The leg heading is built from the ID column, so ID 3 gives 第3区.
                    strLapmei2 = "第" + MyParse.TO_Char(dtrLapView["ID"]) + "区";

                    // The heading and the BIKOU text each span the leg's second and third columns;
                    // the leg's first column is left for the rank values written for each team.
                    exlParamFile.MergeCells(intParamRowIndex, intSyoki + 1, intParamRowIndex, intSyoki + 2);
                    exlParamFile.MergeCells(intParamRowIndex + 1, intSyoki + 1, intParamRowIndex + 1, intSyoki + 2);
                    exlParamFile.Write2(intParamRowIndex, intSyoki + 1, strLapmei2, excelFormatWriteGreenLeft);
                    exlParamFile.Write2(intParamRowIndex + 1, intSyoki + 1, strBiko, excelFormatWriteGreenLeft);
                    exlParamFile.Line(intParamRowIndex, intSyoki, intParamRowIndex, intSyoki + 2);

                    // LAPNO to first-column map used by every team block; Add throws on a repeated
                    // LAPNO.
                    htbLap.Add(intLapNo, intSyoki);

                    intSyoki = intSyoki + 3;

                }

                // Outer double frame around the whole table.
                exlParamFile.Line(intParamRowIndex, 1, intWriteRowRank, intLapMaxNo, ExcelBaseClass.MyLinePosition.Fream, Common.Xls.ExcelBaseClass.MyLineBold.B2_Thin, Common.Xls.ExcelBaseClass.MyLineStyle.Double);

                // This title row later gets the medium bottom border under the titles.
                intWriteRowRankCheck = intParamRowIndex + 1;


                // Data rows start two rows below the start row, after the two title rows.
                intParamRowIndex = intParamRowIndex + 2;


                if (booNullFlag == true)
                {
                    for (Int32 i = 0; i < LaneMax; i++)
                    {
                        // A separator goes under each empty block except the last, whose bottom is
                        // the outer frame. The loop leaves intParamRowIndex one past the last
                        // block, and the decrement makes this path return intWriteRowRank, the
                        // same as the data path.
                        if (intParamRowIndex + 2 != intWriteRowRank)
                        {
                            exlParamFile.Line(intParamRowIndex + 2, 1, intParamRowIndex + 2, intLapMaxNo);
                        }

                        intParamRowIndex += 3;
                    }

                    intParamRowIndex--;

                    return intParamRowIndex;
                }

                // The record table is built once per call and used by OverRekidaiKiroku for every
                // team and leg.
                this.RekidaiInfViewToHashtable(ref htbRekidaiList);

                //max区間
                intMaxLapNo = this.SQL_MaxLAPNO();
                // Horizontal lines inside the data area, from column 5 to the right edge.
                exlParamFile.Line(intParamRowIndex, 5, intWriteRowRank, intLapMaxNo, ExcelBaseClass.MyLinePosition.Horizontal);

                for (Int32 i = 0; i < dtvParamEkidenTeamView.Count; i++)
                {
                    // Each team uses rows r, r+1 and r+2. Row r holds the kana and runner names.
                    // Row r+1 holds rank, number, name, total time and passing values. Row r+2
                    // holds affiliation, result comment and leg values.
                    dtrEkidenTeamView = dtvParamEkidenTeamView[i].Row;

                    intJyuni = MyParse.TO_Int(dtrEkidenTeamView["JYUNI"]);

                    intKyogisyaNO = MyParse.TO_Int(dtrEkidenTeamView["KYOGISYANO"]);
                    booKyogiZumiFlag = false;
                    // JyuniDisplayCov returns the rank text and sets booKyogiZumiFlag, which
                    // CovRyaku then receives when shortening the team's comment in column 4.
                    exlParamFile.Write(intParamRowIndex + 1, 1, XmlCov.JyuniDisplayCov(intJyuni, out booKyogiZumiFlag));

                    exlParamFile.Write(intParamRowIndex + 1, 2, intKyogisyaNO.ToString());      //選手ナンバー

                    exlParamFile.Write(intParamRowIndex, 3, MyParse.TO_Char(dtrEkidenTeamView["KYOGISYAKANA"]));

                    exlParamFile.Write(intParamRowIndex + 1, 3, MyParse.TO_Char(dtrEkidenTeamView["KYOGISYAMEI"]));


                    exlParamFile.Write2(intParamRowIndex + 2, 3, IniCov.WriteTeamCol(MyParse.TO_Char(dtrEkidenTeamView["SYOZOKUMEI"])
                                                                    , MyParse.TO_Char(dtrEkidenTeamView["KOJINSYOZOKUTIMEI"])), excelFormatWriteRight);

                    exlParamFile.TextFit(intParamRowIndex, 3);
                    exlParamFile.TextFit(intParamRowIndex + 1, 3);
                    exlParamFile.TextFit(intParamRowIndex + 2, 3);

                    dcmKiroku = MyParse.TO_Decimal(dtrEkidenTeamView["KIROKU"]);
                    exlParamFile.Write(intParamRowIndex + 1, 4, mRecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, dcmKiroku));
                    exlParamFile.Write2(intParamRowIndex + 2, 4, CommentCov.CovRyaku(MyParse.TO_Char(dtrEkidenTeamView["RCOMMENT"]), booKyogiZumiFlag), excelFormatWriteLeft);

                    exlParamFile.Write2(intParamRowIndex, 5, "選手", excelFormatWriteGreenCenter);
                    exlParamFile.Write(intParamRowIndex + 1, 5, "通過");
                    exlParamFile.Write(intParamRowIndex + 2, 5, "区間");


                    // The last block gets no medium bottom line, because its bottom edge is the
                    // outer frame.
                    if (intParamRowIndex + 2 != intWriteRowRank)
                    {
                        exlParamFile.Line(intParamRowIndex + 2, 1, intParamRowIndex + 2, intLapMaxNo, ExcelBaseClass.MyLinePosition.Bottom, ExcelBaseClass.MyLineBold.B3_Medium);
                    }

                    intRoundNo = MyParse.TO_Int(dtrEkidenTeamView["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(dtrEkidenTeamView["KUMINO"]);
                    intLaneno = MyParse.TO_Int(dtrEkidenTeamView["LANE"]);
                    // The shared per-checkpoint rows are refiltered to this team's round, group
                    // and lane and sorted by LAPID then SIGINO, so the code below sees the team's
                    // rows in that order.
                    dtvParamEkidenKukanView.RowFilter = "ROUNDNO = " + intRoundNo + " AND KUMINO = " + intKumiNo + " AND LANE = " + intLaneno;
                    dtvParamEkidenKukanView.Sort = "LAPID,SIGINO";

                    //縦線
                    for (Int32 i2 = 0; i2 < dtvParamLapView.Count; i2++)
                    {
                        // Thin right lines at each leg's first column on the passing and leg rows
                        // of this team.
                        intCol = 5 + 1 + (i2 * 3);
                        exlParamFile.Line(intParamRowIndex + 1, intCol, intParamRowIndex + 2, intCol, ExcelBaseClass.MyLinePosition.Right);
                    }


                    // A team without leg rows still gets its three-row block and fixed-column
                    // values, but nothing in the leg columns.
                    if (dtvParamEkidenKukanView.Count > 0)
                    {
                        // Per-team state is reset here because these variables carry over from the
                        // previous team.
                        dcmKukanKiroku = 0;
                        dcmBeforeKukan = 0;
                        booKyogiZumiFlag = false;
                        intChkSigi = int.MinValue;

                        dtrEkidenKukanView = dtvParamEkidenKukanView[0].Row;
                        // The first row is handled outside the loop. Its runner name is written
                        // only when its SIGINO is not 1, and its KUKANKIROKU seeds a new
                        // RoadraceRecord for the team.
                        intSikyt = MyParse.TO_Int(dtrEkidenKukanView["SIGINO"]);

                        intLapNo = MyParse.TO_Int(dtrEkidenKukanView["LAPNO"]);

                        if (intSikyt != 1)
                        {
                            booKyogiZumiFlag = false;


                            intLapNo = MyParse.TO_Int(dtrEkidenKukanView["LAPNO"]);

                            if (htbLap.Contains(intLapNo) == true)
                            {
                                intCol = Convert.ToInt32(htbLap[intLapNo]);

                                strSensyu = IniCov.Write_Shimei(MyParse.TO_Char(dtrEkidenKukanView["KYOGISYAMEI"])
                                                                    , MyParse.TO_Char(dtrEkidenKukanView["GAKUNEN"])
                                                                    , MyParse.TO_Char(dtrEkidenKukanView["SEINEN"]));

                                exlParamFile.Write2(intParamRowIndex, intCol, strSensyu, excelFormatWriteLeft);

                            }
                        }

                        objRoadRecord = null;
                        if (booKyogiZumiFlag == false)
                        {
                            dcmKukanKiroku = MyParse.TO_Decimal(dtrEkidenKukanView["KUKANKIROKU"]);
                            objRoadRecord = new RoadraceRecord(dcmKukanKiroku);
                        }

                        // The collections used for pairing are cleared here because they are
                        // reused across teams.
                        intMaxSigiNo = int.MinValue;
                        htbSikytSigi.Clear();
                        lstLapNo.Clear();
                        intsigiNo = 0;
                        htbSigiLap.Clear();

                        // Starts at index 1 because row 0 has already been handled.
                        for (Int32 ChkKaunt = 1; ChkKaunt < dtvParamEkidenKukanView.Count; ChkKaunt++)
                        {
                            dtrEkidenKukanView = dtvParamEkidenKukanView[ChkKaunt].Row;
                            intSikyt = MyParse.TO_Int(dtrEkidenKukanView["SIGINO"]);

                            // A row with no SIGINO only places the runner name, plus OP marks for
                            // an OP-ranked team, and takes no part in the time pairing.
                            if (intSikyt == Int32.MinValue || booKyogiZumiFlag == true)
                            {
                                intLapNo = MyParse.TO_Int(dtrEkidenKukanView["LAPNO"]);

                                if (htbLap.Contains(intLapNo) == true)
                                {
                                    intCol = Convert.ToInt32(htbLap[intLapNo]);

                                    if (intJyuni == RANK_OP || intJyuni == RANK_OP_END)
                                    {
                                        exlParamFile.Write(intParamRowIndex + 1, intCol, "OP");
                                        exlParamFile.Write(intParamRowIndex + 2, intCol, "OP");

                                    }
                                    strSensyu = IniCov.Write_Shimei(MyParse.TO_Char(dtrEkidenKukanView["KYOGISYAMEI"])
                                                                    , MyParse.TO_Char(dtrEkidenKukanView["GAKUNEN"])
                                                                    , MyParse.TO_Char(dtrEkidenKukanView["SEINEN"]));


                                    exlParamFile.Write2(intParamRowIndex, intCol, strSensyu, excelFormatWriteLeft);

                                }
                            }
                            else
                            {
                                // SIGINO2 is the number used for pairing and for the final section
                                // loop; its largest value is the upper bound of that loop.
                                intsigiNo = MyParse.TO_Int(dtrEkidenKukanView["SIGINO2"]);

                                if (intMaxSigiNo < intsigiNo)
                                {
                                    intMaxSigiNo = intsigiNo;
                                }

                                Int32 intCatri;
                                // The parity of SIGINO chooses the branch: SIGINO 3 gives
                                // remainder 1 and the odd branch, 4 gives 0 and the even branch.
                                // Odd rows pair with a value stored earlier by an even row, while
                                // even rows store their value and write ranks.
                                Math.DivRem(intSikyt, 2, out intCatri);

                                if (intCatri == 1)
                                {
                                    intLapNo = MyParse.TO_Int(dtrEkidenKukanView["LAPNO"]);

                                    if (htbLap.Contains(intLapNo) == true)
                                    {
                                        intCol = Convert.ToInt32(htbLap[intLapNo]);

                                        strSensyu = IniCov.Write_Shimei(MyParse.TO_Char(dtrEkidenKukanView["KYOGISYAMEI"])
                                                                        , MyParse.TO_Char(dtrEkidenKukanView["GAKUNEN"])
                                                                        , MyParse.TO_Char(dtrEkidenKukanView["SEINEN"]));

                                        exlParamFile.Write2(intParamRowIndex, intCol, strSensyu, excelFormatWriteLeft);

                                        if (intJyuni == RANK_OP || intJyuni == RANK_OP_END)
                                        {
                                            exlParamFile.Write(intParamRowIndex + 1, intCol, "OP");
                                            exlParamFile.Write(intParamRowIndex + 2, intCol, "OP");
                                        }

                                        dcmKukanKiroku = MyParse.TO_Decimal(dtrEkidenKukanView["KUKANKIROKU"]);
                                        // decimal.MinValue is treated as a missing KUKANKIROKU, so
                                        // only rows with a value take part in pairing.
                                        if (decimal.MinValue < dcmKukanKiroku)
                                        {
                                            // An odd row with SIGINO2 n pairs with the value
                                            // stored under n - 1. If the even row numbered 3
                                            // stored 1800 and this row holds 3650,
                                            // RegisterCheckPoint(3, 1800, 3650) is called and 3 is
                                            // noted in lstLapNo as paired.
                                            if (htbSikytSigi.Contains(intsigiNo - 1) == true)
                                            {
                                                dcmBeforeKukan = Convert.ToDecimal(htbSikytSigi[intsigiNo - 1]);
                                                objRoadRecord.RegisterCheckPoint(intsigiNo - 1, dcmBeforeKukan, dcmKukanKiroku);
                                                lstLapNo.Add(intsigiNo - 1);
                                            }

                                            // Only the first lap seen for a checkpoint number is
                                            // kept; later rows with the same number do not change
                                            // it.
                                            if (htbSigiLap.Contains(intsigiNo) == false)
                                            {
                                                htbSigiLap.Add(intsigiNo, intLapNo);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    intLapNo = MyParse.TO_Int(dtrEkidenKukanView["LAPNO"]);

                                    if (htbLap.Contains(intLapNo) == true)
                                    {
                                        intCol = Convert.ToInt32(htbLap[intLapNo]);

                                        strSensyu = IniCov.Write_Shimei(MyParse.TO_Char(dtrEkidenKukanView["KYOGISYAMEI"])
                                                                        , MyParse.TO_Char(dtrEkidenKukanView["GAKUNEN"])
                                                                        , MyParse.TO_Char(dtrEkidenKukanView["SEINEN"]));


                                        exlParamFile.Write2(intParamRowIndex, intCol, strSensyu, excelFormatWriteLeft);

                                        // Passing rank goes on row r+1 and leg rank on row r+2,
                                        // both through JyuniConvert, so an OP-ranked team shows
                                        // "OP" and a rank of 0 shows an empty cell.
                                        exlParamFile.Write(intParamRowIndex + 1, intCol, JyuniConvert(intJyuni, MyParse.TO_Int(dtrEkidenKukanView["TUKAKIROKUJUNI"])));
                                        exlParamFile.Write(intParamRowIndex + 2, intCol, JyuniConvert(intJyuni, MyParse.TO_Int(dtrEkidenKukanView["KUKANJUNI"])));

                                        // A leg rank of 1 gets the yellow fill given by
                                        // CS_EXCEL_COLOR_INDEX_YELLOW.
                                        if (MyParse.TO_Int(dtrEkidenKukanView["KUKANJUNI"]) == 1)
                                        {
                                            exlParamFile.CellColorChange(intParamRowIndex + 2, intCol, intParamRowIndex + 2, intCol, CS_EXCEL_COLOR_INDEX_YELLOW);
                                        }

                                        dcmBeforeKukan = MyParse.TO_Decimal(dtrEkidenKukanView["KUKANKIROKU"]);
                                        if (decimal.MinValue < dcmBeforeKukan)
                                        {
                                            // Only the first value stored under a checkpoint
                                            // number is kept.
                                            if (htbSikytSigi.Contains(intsigiNo) == false)
                                            {
                                                htbSikytSigi.Add(intsigiNo, dcmBeforeKukan);
                                            }

                                            if (htbSigiLap.Contains(intsigiNo) == false)
                                            {
                                                htbSigiLap.Add(intsigiNo, intLapNo);
                                            }

                                            // Remembers the last even row that had a value, so it
                                            // can be closed after the loop if no odd row paired
                                            // with it.
                                            intChkSigi = intsigiNo;
                                        }
                                    }

                                }
                            }
                        }

                        // If the last stored checkpoint was never paired with a following odd row,
                        // it is registered with a null second value.
                        if (intChkSigi != int.MinValue)
                        {
                            if (lstLapNo.Contains(intChkSigi) == false)
                            {
                                dcmBeforeKukan = Convert.ToDecimal(htbSikytSigi[intChkSigi]);
                                objRoadRecord.RegisterCheckPoint(intChkSigi, dcmBeforeKukan, null);
                            }
                        }

                        // Numbers from 1 up to the largest SIGINO2 are walked. Numbers with no lap
                        // mapping are skipped, and GetSection's IsValid decides whether anything
                        // is written. If no row had a SIGINO2, intMaxSigiNo stays at int.MinValue
                        // and the loop does not run.
                        for (Int32 intSigiChk = 1; intSigiChk <= intMaxSigiNo; intSigiChk++)
                        {

                            if (htbSigiLap.Contains(intSigiChk) == true)
                            {
                                intLapNo = Convert.ToInt32(htbSigiLap[intSigiChk]);

                                objRoadSection = objRoadRecord.GetSection(intSigiChk);

                                if (objRoadSection.IsValid == true && htbLap.Contains(intLapNo) == true)
                                {
                                    intCol = Convert.ToInt32(htbLap[intLapNo]);

                                    // Under the leg whose LAPNO equals SQL_MaxLAPNO, a medium
                                    // bottom border runs from column 1 to that leg's last column
                                    // on row r+2. When SQL_MaxLAPNO returns -1, no leg matches.
                                    if (intLapNo == intMaxLapNo)
                                    {
                                        exlParamFile.Line(intParamRowIndex + 2, 1, intParamRowIndex + 2, intCol + 2, ExcelBaseClass.MyLinePosition.Bottom, ExcelBaseClass.MyLineBold.B3_Medium);
                                    }

                                    // The cumulative time goes in the leg's second column on row
                                    // r+1, and stays empty when RecordTime is zero or less.
                                    if (objRoadSection.RecordTime > 0)
                                    {
                                        exlParamFile.Write(intParamRowIndex + 1, intCol + 1, mRecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, objRoadSection.RealRecordTime));
                                    }
                                    else
                                    {
                                        exlParamFile.Write(intParamRowIndex + 1, intCol + 1, string.Empty);
                                    }

                                    // With a record of 3600, a leg time of 3600 passes only the
                                    // tie-inclusive check and is shown bold, upright and pink. A
                                    // time of 3590 passes both checks and is shown bold italic and
                                    // pink. A time of 3610 is written plainly.
                                    if (OverRekidaiKiroku(htbRekidaiList, intLapNo, objRoadSection.SectionRecord, true) == true)
                                    {
                                        // The bold format is shared across cells, so italic is
                                        // reset before each decision.
                                        excelFormatWriteLeftFontBold.SetFontItalic = false;
                                        if (OverRekidaiKiroku(htbRekidaiList, intLapNo, objRoadSection.SectionRecord, false) == true)
                                        {
                                            excelFormatWriteLeftFontBold.SetFontItalic = true;
                                        }

                                        exlParamFile.Write2(intParamRowIndex + 2, intCol + 1, objRoadSection.RecordTime > 0 ? mRecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, objRoadSection.SectionRecord) : string.Empty, excelFormatWriteLeftFontBold);
                                        exlParamFile.CellColorChange(intParamRowIndex + 2, intCol + 1, intParamRowIndex + 2, intCol + 2, ExcelBaseClass.CellColor.Pink);
                                    }
                                    else
                                    {
                                        exlParamFile.Write(intParamRowIndex + 2, intCol + 1, objRoadSection.RecordTime > 0 ? mRecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, objRoadSection.SectionRecord) : string.Empty);
                                    }
                                }

                            }

                        }
                    }

                    // Three rows per team, whether or not the team has leg rows.
                    intParamRowIndex += 3;

                }

                // Medium line under the second title row from column 1 to the right edge, drawn
                // only on the data path.
                exlParamFile.Line(intWriteRowRankCheck, 1, intWriteRowRankCheck, intLapMaxNo, Common.Xls.ExcelBaseClass.MyLinePosition.Bottom, Common.Xls.ExcelBaseClass.MyLineBold.B3_Medium);
                // intParamRowIndex is one past the last team block here, so the decrement returns
                // the last row, which equals intWriteRowRank: starting at row 10 with 4 teams
                // returns 23.
                intParamRowIndex--;

                return intParamRowIndex;
            }
            finally
            {
                htbLap = null;
                htbRekidaiList = null;
                htbSikytSigi = null;
                lstLapNo = null;
                htbSigiLap = null;

                excelFormatWriteGreenLeft = null;
                excelFormatWriteRight = null;
                excelFormatWriteTitleLeft = null;
                excelFormatWriteLeftFontBold = null;
            }
        }

        /// <summary>
        /// 着順の値の変換を行います。
        /// </summary>
        /// <param name="intParamSougoJyuni">総合順位</param>
        /// <param name="intParamTaisyoJyuni">対象順位</param>
        /// <returns>変換したい番号</returns>
        private String JyuniConvert(Int32 intParamSougoJyuni, Int32 intParamTaisyoJyuni)
        {
            String strReturn = string.Empty;
            const Int32 RANK_OP = 2147483644; //'★
            const Int32 RANK_OP_END = 2147483646; //'▼

            // The overall rank takes precedence. (RANK_OP, 3) gives "OP", (5, 0) gives an empty
            // string and (5, 3) gives "3".
            if (intParamSougoJyuni == RANK_OP || intParamSougoJyuni == RANK_OP_END)
            {
                strReturn = "OP";
            }
            else if (intParamTaisyoJyuni == 0)
            {
                strReturn = string.Empty;
            }
            else
            {
                strReturn = MyParse.TO_Char(intParamTaisyoJyuni);
            }
            return strReturn;
        }

        /// <summary>
        /// 総合順位表示用の順位に差し替えます。
        /// </summary>
        /// <param name="ShigiJyuniView">記録の順位を格納</param>
        /// <param name="EkidenTeamView">公式記録の順位を格納</param>
        private void SougouJyuniHenkou(DataView ShigiJyuniView, ref DataView EkidenTeamView)
        {
            Int32 intTukakiroku = -1;
            Int32 intTaikaiNo = -1;
            Int32 intKyogiNo = -1;
            Int32 intSubNo = -1;
            Int32 intRoundNo = -1;
            Int32 intKumiNo = -1;
            Int32 intLaneNo = -1;
            Int32 intMaxLapNo = -1;
            Int32 intMaxLapKokankiroku = -1;
            Int32 intJyuni = -1;

            //sortを入れてはいるが実際はランクが入っている
            MiteVio.DRADEBEX.UtilityEfml.Common.XmlCovert cvtCov = new MiteVio.DRADEBEX.UtilityEfml.Common.XmlCovert();

            try
            {
                // Nothing changes when the checkpoint query returned no rows. Otherwise ranks are
                // replaced only when the first checkpoint row's LAPNO differs from SQL_MaxLAPNO,
                // which is always the case when SQL_MaxLAPNO returns -1. Convert.ToInt32 throws if
                // that LAPNO is DBNull.
                if (ShigiJyuniView.Count > 0)
                {
                    //最大ラップ区間
                    intMaxLapNo = this.SQL_MaxLAPNO();

                    //最大ラップ取得区間記録
                    intMaxLapKokankiroku = System.Convert.ToInt32(ShigiJyuniView[0].Row["LAPNO"]);

                    //最大ラップの区間記録の時のみランク戻し
                    if (intMaxLapKokankiroku != intMaxLapNo)
                    {
                        //初期化
                        cvtCov.JyuniCovStart();

                        //Viewのｿｰﾄを一時保存
                        String strSortSave = EkidenTeamView.Sort;
                        // If the sort involves JYUNI, editing that column would move rows within
                        // the view while j indexes them. Clearing the sort keeps the positions
                        // fixed until the saved sort is restored at the end.
                        EkidenTeamView.Sort = String.Empty;

                        // Each checkpoint row is matched to a team row on all six key columns;
                        // Convert.ToInt32 throws if any of these columns is DBNull.
                        for (Int32 i = 0; i < ShigiJyuniView.Count; i++)
                        {
                            intTaikaiNo = System.Convert.ToInt32(ShigiJyuniView[i].Row["TAIKAINO"]);
                            intKyogiNo = System.Convert.ToInt32(ShigiJyuniView[i].Row["KYOGINO"]);
                            intSubNo = System.Convert.ToInt32(ShigiJyuniView[i].Row["SUBNO"]);
                            intRoundNo = System.Convert.ToInt32(ShigiJyuniView[i].Row["ROUNDNO"]);
                            intKumiNo = System.Convert.ToInt32(ShigiJyuniView[i].Row["KUMINO"]);
                            intLaneNo = System.Convert.ToInt32(ShigiJyuniView[i].Row["LANE"]);
                            intTukakiroku = System.Convert.ToInt32(ShigiJyuniView[i].Row["TUKAKIROKUJUNI"]);

                            for (Int32 j = 0; j < EkidenTeamView.Count; j++)
                            {
                                if (intTaikaiNo == System.Convert.ToInt32(EkidenTeamView[j].Row["TAIKAINO"])
                                    && intKyogiNo == System.Convert.ToInt32(EkidenTeamView[j].Row["KYOGINO"])
                                    && intSubNo == System.Convert.ToInt32(EkidenTeamView[j].Row["SUBNO"])
                                    && intRoundNo == System.Convert.ToInt32(EkidenTeamView[j].Row["ROUNDNO"])
                                    && intKumiNo == System.Convert.ToInt32(EkidenTeamView[j].Row["KUMINO"])
                                    && intLaneNo == System.Convert.ToInt32(EkidenTeamView[j].Row["LANE"]))
                                {
                                    // JYUNI first gets the value JyuniCov derives from OPENFLG,
                                    // SYUKKETU and KUKANKIROKU. It is then overwritten by a
                                    // non-zero TUKAKIROKUJUNI, so a TUKAKIROKUJUNI of 3 gives
                                    // JYUNI 3, while 0 keeps the JyuniCov value.
                                    intJyuni = cvtCov.JyuniCov(int.MaxValue, System.Convert.ToInt32(ShigiJyuniView[i].Row["OPENFLG"]),
                                    System.Convert.ToInt32(ShigiJyuniView[i].Row["SYUKKETU"]),
                                    System.Convert.ToDecimal(ShigiJyuniView[i].Row["KUKANKIROKU"]));

                                    // BeginEdit and EndEdit wrap the two writes so the row view
                                    // commits the final JYUNI once.
                                    EkidenTeamView[j].BeginEdit();
                                    EkidenTeamView[j].Row["JYUNI"] = intJyuni;

                                    //順位が0以外の時は、順位を付け替える。
                                    if (intTukakiroku != 0)
                                    {
                                        EkidenTeamView[j].Row["JYUNI"] = intTukakiroku;
                                    }

                                    EkidenTeamView[j].EndEdit();

                                    //後続の処理をｽﾋﾟｰﾄﾞﾀﾞｳﾝさせてしまうので抜けます
                                    break;
                                }
                            }
                        }

                        // The caller's sort is restored, so the edited view is ordered again by
                        // its original expression.
                        EkidenTeamView.Sort = strSortSave;
                    }
                }
            }
            finally
            {
                cvtCov = null;
            }
        }

        /// <summary>
        /// 該当区間の選手が大会記録と同じさらに、選手の記録自体も大会記録と一致している場合はTrueを返します。
        /// </summary>
        /// <param name="htbParamRekidai">大会記録</param>
        /// <param name="intParamLapNo">選手記録</param>
        /// <param name="dcmParamTargetKiroku">区間記録</param>
        /// <param name="blnEqualsFlag">条件</param>
        /// <returns>大会記録と同じの場合はTrueを返す</returns>
        private Boolean OverRekidaiKiroku(Hashtable htbParamRekidai, Int32 intParamLapNo, Decimal dcmParamTargetKiroku, Boolean blnEqualsFlag)
        {
            Boolean blnReturn = false;

            // Zero or negative times never count as equalling or beating a record.
            if (dcmParamTargetKiroku <= 0)
            {
                return blnReturn;
            }

            // A leg with no tournament record never counts.
            if (htbParamRekidai.ContainsKey(intParamLapNo) == true)
            {
                // Equality counts only when blnEqualsFlag is true; a strictly smaller time counts
                // either way. With a record of 3600, a time of 3600 gives true only with the flag,
                // and 3590 gives true in both cases.
                if ((blnEqualsFlag == true) && (Convert.ToDecimal(dcmParamTargetKiroku) == Convert.ToDecimal(htbParamRekidai[intParamLapNo])))
                {
                    blnReturn = true;
                }

                if (Convert.ToDecimal(dcmParamTargetKiroku) < Convert.ToDecimal(htbParamRekidai[intParamLapNo]))
                {
                    blnReturn = true;
                }
            }

            return blnReturn;
        }

        /// <summary>
        /// 大会記録から取得するﾃﾞｰﾀからハッシュテーブルを作成する
        /// </summary>
        /// <param name="htbParamRekidai">ラップNO</param>
        private void RekidaiInfViewToHashtable(ref Hashtable htbParamRekidai)
        {
            // Builds a LAPNO-to-KIROKU map from the tournament-record rows; only the first row per
            // LAPNO is kept and later duplicates are ignored.
            DataView dtvRekidai = this.SQL_GetTaikaiKiroku();


            for (Int32 i = 0; i < dtvRekidai.Count; i++)
            {
                // Convert.ToInt32 and Convert.ToDecimal throw if LAPNO or KIROKU is DBNull.
                if (htbParamRekidai.ContainsKey(Convert.ToInt32(dtvRekidai[i]["LAPNO"])) == false)
                {
                    htbParamRekidai.Add(Convert.ToInt32(dtvRekidai[i]["LAPNO"])
                                      , Convert.ToDecimal(dtvRekidai[i]["KIROKU"]));
                }
            }

        }

        // 印刷・クエリ処理定義

        /// <summary>
        /// 該当競技の区間情報の取得
        /// </summary>
        /// <returns>該当競技の区間情報を返します。</returns>
        protected DataView SQL_ResultKukan()
        {
            try
            {
                SQL_SELa72fParameters objParameter = new SQL_SELa72fParameters();

                // The query is keyed by tournament, event and sub number taken from inherited
                // values.
                objParameter.TAIKAINO = this.ValueTAIKAINO;
                objParameter.KYOGINO = this.ValueKYOGINO;
                objParameter.SUBNO = this.ValueSubNo;

                SQL_SELa72f objSQLa72f = PrintForPrinting.ExecuteSQL_SELa72f(objParameter);
                DataView dtvResult = new DataView(objSQLa72f.ResultSet.Tables[0]);
                // The inherited ValueRowFilter0 is applied to the returned view, so callers see
                // only the rows it admits.
                dtvResult.RowFilter = this.ValueRowFilter0;    //競技者の絞込み
                return dtvResult;
            }
            catch (Exception ex)
            {
                // 例外処理
                throw ex;
            }
        }

        /// <summary>
        /// 大会記録取得SQL
        /// </summary>
        /// <example>帳票専用ＳＱＬ</example>
        /// <returns>DataView</returns>
        protected DataView SQL_RekidaiKukan()
        {
            SQL_SELa730Parameters objParam = new SQL_SELa730Parameters();
            try
            {
                // Keyed by tournament and event only; unlike SQL_ResultKukan, no SUBNO is passed.
                objParam.TAIKAINO = ValueTAIKAINO;
                objParam.KYOGINO = ValueKYOGINO;

                SQL_SELa730 obj730 = PrintForPrinting.ExecuteSQL_SELa730(objParam);
                DataView rst = new DataView(obj730.ResultSet.Tables[0]);

                return rst;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objParam = null;
            }
        }

        /// <summary>
        /// 大会記録取得SQL
        /// </summary>
        /// <example>帳票専用ＳＱＬ</example>
        /// <returns>DataView</returns>
        protected DataView SQL_GetTaikaiKiroku()
        {
            SQL_SELa741Parameters objParam = new SQL_SELa741Parameters();
            try
            {
                objParam.TAIKAINO = this.ValueTAIKAINO;
                objParam.KYOGINO = this.ValueKYOGINO;
                // Restricts the rows to the comment abbreviation held in
                // CS_REKIDAIKIROKU_SHUBETSU_TAIKAIKIROKU.
                objParam.COMMENTRYAKU = CS_REKIDAIKIROKU_SHUBETSU_TAIKAIKIROKU;   //大会記録で取得
                SQL_SELa741 obj741 = PrintForPrinting.ExecuteSQL_SELa741(objParam);

                DataView rst = new DataView(obj741.ResultSet.Tables[0]);

                return rst;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objParam = null;
            }
        }

        /// <summary>
        /// 詳細シートの取得
        /// </summary>
        /// <returns>DataView</returns>
        /// <example>帳票専用ＳＱＬ</example>
        protected DataView SQL_ResultShigiJyuni()
        {
            SQL_SELa739Parameters objParam = new SQL_SELa739Parameters();
            try
            {
                objParam.TAIKAINO = this.ValueTAIKAINO;
                objParam.KYOGINO = this.ValueKYOGINO;
                objParam.SUBNO = this.ValueSubNo;
                // The round and event-state codes are looked up by name in GenericCodeMap rather
                // than written as numbers.
                objParam.ROUNDNO = GenericCodeMap.GroupOf("RoundCode")["Final"].Code;
                objParam.KYOGIFLG2 = GenericCodeMap.GroupOf("EventState")["Completed"].Code;

                SQL_SELa739 obj739 = PrintForPrinting.ExecuteSQL_SELa739(objParam);
 
                DataView rst = new DataView(obj739.ResultSet.Tables[0]);
                return rst;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objParam = null;
            }
        }

        /// <summary>
        /// Max区間
        /// </summary>
        /// <returns>最終ラップNOを返す</returns>
        protected Int32 SQL_MaxLAPNO()
        {
            // Returns -1 when the query's LAPNO is DBNull; callers compare against it, so -1
            // matches no leg.
            Int32 intResult = -1;

            SQL_SELa740Parameters objParam = new SQL_SELa740Parameters();
            try
            {
                objParam.TAIKAINO = this.ValueTAIKAINO;
                objParam.KYOGINO = this.ValueKYOGINO;
                // The event kind comes from the LongRelayRace entry of AthleticEventMap.
                objParam.SYUMOKUKUBUN = ((MiteVio.DRADEBEX.CoreGadgets.CodeMap.GenericCodeValue)AthleticEventMap.GetValue("LongRelayRace")).Code;

                SQL_SELa740 obj740 = PrintForPrinting.ExecuteSQL_SELa740(objParam);

                // Rows[0] assumes the query returns at least one row; with no rows the indexer
                // throws.
                if (obj740.ResultSet.Tables[0].Rows[0]["LAPNO"] != DBNull.Value)
                {
                    intResult = Convert.ToInt32(obj740.ResultSet.Tables[0].Rows[0]["LAPNO"]);
                }

                return intResult;
            }
            finally
            {
                objParam = null;
            }
        }
    }
}
