/*
 * Produces the result-list sheets for one competition in a three-column Excel layout, choosing one
 * of three output flows from PrintingFormFLG: one workbook per round, one workbook for the whole
 * event, or a copied sheet inside a shared all-program workbook. Each flow splits the participant
 * DataView into distinct round/heat pairs, filters and re-sorts a copy for each pair, and hands it
 * to OutputROUNDKUMI, which writes the heat title, column header and two rows per athlete and
 * returns a LapRow for the optional lap table. Placement is shared instance state:
 * SetPositionFirst sets PosCol, PosDefaltRow, PosNextRow and RecordCount, and SetPositionNext,
 * SetPositionRound and SetPositionFinal move them, so heats fill columns 1, 15 and 29 before
 * dropping to a new band of rows. ResultFlg is set per heat before the header and body are
 * written, and it decides whether ranks, records and scores are printed or only ruled blanks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.MissionAssistant;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{

    //'============================================================================
    //' FORM ID      : C061404EXECUTE  '(リザルトリスト)
    //' Module Name  : C061404EXECUTE.cs
    //'============================================================================


    internal class C061404EXECUTE : C061402EXECUTE
    {


        /// <summary>
        /// Entry point. The helper objects and the two comment strings must be set before any
        /// output method runs, because OutputBanhen, OutputMainList and the lap-table checks read
        /// them; they are released again after the chosen flow returns. A PrintingFormFLG value
        /// other than the three handled cases writes nothing.
        /// </summary>
        internal void EXECUTE()
        {

            // 記録単位クラスを生成する
            this.mRecordingUnits = new Common.Xml.RecordingUnits();
            // 速度・降下/歩形 優劣クラスを生成する
            this.mAdvancingType = new Common.Xml.AdvancingType();
            // 選手権単位クラスを生成する
            this.mAthleticEvents = new Common.Xml.AthleticEvents();

            // 棄権コメントを取得する
            this.mCommentStr = CoreGadgets.PrimaryGears.MissionSettings["DontFinish"]["Comment"].Value;
            // Both comment strings are searched for later inside each athlete's result comment, to
            // decide whether an empty score cell is printed as 0.
            this.mCommentStr2 = CoreGadgets.PrimaryGears.MissionSettings["Disqualification"]["Comment"].Value;

            // リザルトリストの競技者情報
            int intRightEndColumnIndex = 41;
            // Column 41 is the right edge of the print area and the lap table. Each flow gets its
            // own copy, and OutputLapHyo may change that copy by ref.
            DataView dtvKyougishaInf = this.SQLTrack();
            // ***** //

            // 総合成績、最終ラップ編
            DataView dtvLapInf = this.SQL_LapView(); // ラップ編成
            DataView dtvLapInf_Result = this.SQL_LapResultView(); // ラップリザルト
            // Every branch receives the same participant and lap views. The branch only decides
            // how workbooks and sheets are organised and where page breaks go.
            switch (this.PrintingFormFLG)
            {
                case BaseInfo.PrintingForm.Calendar:
                    {
                        this.ExecuteCalendaer(dtvKyougishaInf, intRightEndColumnIndex, dtvLapInf, dtvLapInf_Result);
                        break;
                    }
                case BaseInfo.PrintingForm.Competition:
                    {
                        this.ExecuteAll(dtvKyougishaInf, intRightEndColumnIndex, dtvLapInf, dtvLapInf_Result);
                        break;
                    }
                case BaseInfo.PrintingForm.AllProgramResult:
                    {
                        this.ExecuteAllProgramResult(dtvKyougishaInf, intRightEndColumnIndex, dtvLapInf, dtvLapInf_Result);
                        break;
                    }
            }

            // 記録単位クラスを破棄する
            this.mRecordingUnits = null;
            // 速度・降下/歩形 優劣クラスを破棄する
            this.mAdvancingType = null;
            // 選手権単位クラスを破棄する
            this.mAthleticEvents = null;
            // ***** //
        }

        #region "全プログラムリザルトリスト"
        /// <summary>
        /// 全プログラムリザルトリスト
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intRightEndColumnIndex"></param>
        /// <param name="dtvParamLapInf"></param>
        /// <param name="dtvParamLapInf_Result"></param>
        /// <remarks></remarks>
        private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf, int intRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
        {
            ExcelExClass exlExcelFile = null;

            try
            {
                // The list's sheet index in the shared workbook is stored first, because the
                // SheetCopy call below uses it as the source sheet.
                ValueAllResultListSeetIndex = BaseInfo.AllResultListSeetIndex.C061404;

                string strxlsPath = System.IO.Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);

                // The same path is passed as both template and output, so the workbook is opened
                // from and saved back to one file, and this program's sheet is added to it.
                exlExcelFile = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass(this.ValueOutputFlg, strxlsPath, strxlsPath);

                exlExcelFile.Open();

                int _NextSheetIndex;
                // The index returned by SheetCopy is selected, so every later write goes to the
                // new sheet and not to the source sheet.
                _NextSheetIndex = exlExcelFile.SheetCopy((int)ValueAllResultListSeetIndex);
                exlExcelFile.SheetsSelect(_NextSheetIndex);
                // The sheet name is event number, sub number and the name text from SQL_Kyogimei,
                // joined by underscores; for example event 12, sub 1 and name X give "12_1_X".
                string strKyogiMei = this.ValueKYOGINO.ToString() + "_" + this.ValueSubNo.ToString() + "_";
                int intKyogiNo;
                int intKyogiSubNo;
                string strSQL = this.SQL_Kyogimei(out intKyogiNo, out intKyogiSubNo);
                exlExcelFile.SetSheetMei(strKyogiMei + strSQL);

                // *****Ｅｘｃｅｌ　ここから
                int intRowIndex = Output_Header3(intRightEndColumnIndex, exlExcelFile);

                // 最終ラップデータ
                List<LapRow> _LapRows = new List<LapRow>();

                // The first heat block starts two rows below the last header row that
                // Output_Header3 returned.
                int intRowIndex_Start = intRowIndex + 1 + 1;

                // 2007/01/29 ラウンドの最初に戻る
                int _Round = 0;
                // int.MinValue is only a starting value. When there is any heat it is overwritten
                // with the first round, so the first pass does not count as a round change.
                int _int_Bef_Round = int.MinValue;
                int _Kumi = 0;

                // プログラム専用印刷の場合、２列ごとに改ページ
                DataTable dtTable = dtvParamKyougishaInf.ToTable(true, "ROUNDNO", "KUMINO");
                // ToTable(true, ...) keeps one row per distinct ROUNDNO/KUMINO pair, so each heat
                // is printed once however many athletes it has. An empty participant view skips
                // the loop and leaves only the header, print settings and footer.
                DataView dtvw = new DataView(dtTable);
                dtvw.Sort = "ROUNDNO,KUMINO";
                // 2007/01/29 対象がなくなったクラス・組はループから抜ける
                DataRow _dtrKyogi;
                if (dtvw.Count > 0)
                {
                    // Because the first round is preloaded, the first iteration never calls
                    // SetPositionRound, so no extra round-title row is inserted above the first
                    // heat.
                    _int_Bef_Round = MyParse.TO_Int(dtvw[0].Row["ROUNDNO"]);
                }

                // 2007/02/08
                this.SetPositionFirst(ref intRowIndex_Start);

                for (int i = 0; i < dtvw.Count; i++)
                {
                    _dtrKyogi = dtvw[i].Row;
                    _Round = MyParse.TO_Int(_dtrKyogi["ROUNDNO"]);
                    _Kumi = MyParse.TO_Int(_dtrKyogi["KUMINO"]);
                    // The filter is set on the shared view and then copied into a new table. Each
                    // heat's rows therefore stay fixed after the next iteration changes the
                    // filter.
                    dtvParamKyougishaInf.RowFilter = "ROUNDNO = " + _Round + " AND KUMINO = " + _Kumi; 
                    
                    DataTable dtTable2 = dtvParamKyougishaInf.ToTable();
                    DataView dtvw2 = new DataView(dtTable2);
                    // A new DataView has no sort of its own, so the caller's sort is copied to
                    // keep athletes in their original order.
                    dtvw2.Sort = dtvParamKyougishaInf.Sort;

                    bool _fragWideFirst = false;
                    int _iAmari;
                    // A break is added before each heat whose RecordCount is odd. SetPositionFirst
                    // sets it to 1 and each heat adds 1, so breaks come before heats 1, 3, 5 and
                    // so on. Before heat 3, SetPositionNext has already reset the start row to the
                    // band's top row, so that break lands on the band top again.
                    Math.DivRem(this.RecordCount, 2, out _iAmari);
                    if (_iAmari == 1)
                    {
                        _fragWideFirst = true;
                    }

                    // 改ページ上に左右範囲がハミるので入れない。
                    if (_fragWideFirst)
                    {
                        exlExcelFile.AddPageBreakPoint(intRowIndex_Start);
                    }

                    // 年齢クラス機能 2007/04/07
                    // 2007/02/01 対象がなくなったクラスはループしない
                    if (_int_Bef_Round != _Round)
                    {
                        // On a round change, SetPositionRound closes the partly filled band and
                        // reserves one row for the round title. SetPositionFirst below then makes
                        // that row the new band top.
                        SetPositionRound(ref intRowIndex_Start);
                    }
                    if (i == 0 || _int_Bef_Round != _Round)
                    {
                        // ただし、クラスが変るたびにリセットする
                        _int_Bef_Round = _Round;
                        // This also runs for i == 0, which re-applies the same values set before
                        // the loop, because the start row has not moved yet.
                        SetPositionFirst(ref intRowIndex_Start);
                    }
                    // OutputROUNDKUMI writes the heat at PosCol and intRowIndex_Start, then
                    // advances both through SetPositionNext. Its LapRow is kept for the lap table.
                    _LapRows.Add(this.OutputROUNDKUMI(dtvw2, exlExcelFile, ref intRowIndex_Start));
                }

                // After the last heat, the start row is moved to the bottom of the deepest column
                // in the last band, so anything that follows is placed below every heat.
                SetPositionFinal(ref intRowIndex_Start);

                // プログラム専用印刷の場合、最終ラップ２列はありえない？
                if (this.mAthleticEvents.TrackLapVisible(this.SyumokuKbn) && this.IniCov.Visible_LapHyo)
                {
                    // The lap table starts on a new page at the row where the heats end.
                    // OutputLapHyo moves the row on, and may move the right-edge column too.
                    exlExcelFile.AddPageBreakPoint(intRowIndex_Start);
                    this.OutputLapHyo(dtvParamLapInf, dtvParamLapInf_Result, _LapRows, ref intRowIndex_Start, ref intRightEndColumnIndex, exlExcelFile);
                }

                // ・すべての行　（オート　フィット）
                exlExcelFile.AutoFitRow();
                // 印刷範囲設定
                exlExcelFile.SetPrintArea(1, intRowIndex, (intRowIndex + 1), 1, intRowIndex_Start, intRightEndColumnIndex);
                // The print area and print line both end at intRowIndex_Start. They must be set
                // after the heats and the lap table have moved it.
                exlExcelFile.SetPrintLine(intRowIndex_Start);

                string strLast = this.CommentCov.FooterText();

                // When the footer text is exactly the label "凡例 " with its trailing space, the
                // footer is left empty. Any other text is written with the &07 code, Excel's
                // header/footer code for font size 7.
                if (strLast.CompareTo("凡例 ") != 0)
                {
                    exlExcelFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
                }
                else
                {
                    exlExcelFile.PageLeftFooder(string.Empty);
                }

                // ListClear runs only after FooterText has been used, for both the test and the
                // footer itself.
                this.CommentCov.ListClear();

                if (ValueAllProgramResultOutputLast)
                {
                    // Sheets 35 down to 1 are deleted when this is the last program in the batch.
                    // Deleting from the highest index down means that, if sheets are removed by
                    // position, the lower indices still to be deleted keep pointing at the same
                    // sheets.
                    for (int i = 35; i > 0; i--)
                    {
                        exlExcelFile.DeleteSheet(i);
                    }

                }

                // 2007/06/14 開催情報ファイルの保存場所に、印刷結果のエクセルファイルを保存する
                //            印刷時は総合成績の後に、最終ラップ(LAP3)が入る場合、シート幅の設定があっていなかった。
                exlExcelFile.AllSheetPrintOn();
                // ***** Excel ここまで
                exlExcelFile.EndJob(this.ValueCyohyoID);
                // Once EndJob has finished, the reference is cleared so that the catch block has
                // nothing to dispose.
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                if (exlExcelFile != null)
                {
                    // On any failure the partly built workbook wrapper is disposed, then the
                    // exception is rethrown to the caller.
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }

                throw ex;
            }

        }
        #endregion

        // 2008/09/02 記録一括印刷対応
        #region "ＢＰ対応プログラム印刷"
        /// <summary>
        /// ＢＰ対応プログラム印刷
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者情報（列数・リザルトの判定が必要なため）</param>
        /// <param name="intParamRightEndColumnIndex">右端列番号</param>
        /// <param name="dtvParamLapInf">ラップ情報</param>
        /// <param name="dtvParamLapInf_Result">ラップ情報</param>
        private void ExecuteAll(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
        {
            ExcelExClass exlExcelFile = null;

            try
            {
                // The save path stays empty unless output is visible Excel with a save folder set,
                // or HTML.
                string strExcelCheckSavePath = string.Empty;

                // 直接入力の場合は日付やコード入力をしないようにする
                if (this.ValueOutputFlg == MiteVio.DRADEBEX.UtilityEfml.BaseInfo.prFlgItem.ExcelVisible)
                {
                    if (!string.IsNullOrEmpty(this.ValueExcelOutputSavePath))
                    {
                        // 区分局舎番号への変更 2007/10/19
                        int intKyogiNo;
                        int intKyogiSubNo;
                        string strSQL = this.SQL_Kyogimei(out intKyogiNo, out intKyogiSubNo);

                        // プリントカレンダプログラムと同じフルファイル名は作れない いろは順
                        // リザルトリストをシートの数でチェックして、ファイル名をふる
                        string strSheetMei = this.GetFileNameForKyougiPrint();
                        // SheetMeiCheck may change the base name through ref before the suffix is
                        // added, so names already used can be told apart.
                        this.SheetMeiCheck(ref strSheetMei);

                        strSheetMei += "_リザルトリスト.xls";

                        // Example: base name N gives "N_リザルトリスト.xls" inside
                        // ValueExcelOutputSavePath.
                        strExcelCheckSavePath = System.IO.Path.Combine(this.ValueExcelOutputSavePath, strSheetMei);
                    }
                }
                else if (this.ValueOutputFlg == BaseInfo.prFlgItem.Html)
                {
                    // Html出力
                    strExcelCheckSavePath = this.ValueHtmlOutputPath;
                }

                // Every case starts from the fixed three-column template. Only the destination,
                // strExcelCheckSavePath, differs by output mode.
                exlExcelFile = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass(this.ValueOutputFlg, GetTempletePath(@"\Printing\061404リザルトリスト（混成トラック３列）.xls"), strExcelCheckSavePath);

                exlExcelFile.Open();

                // ***** Excel ここから
                int intRowIndex = this.Output_Header3(intParamRightEndColumnIndex, exlExcelFile);

                // 最終ラップデータ
                List<LapRow> _LapRows = new List<LapRow>();

                // From here the heat loop, page breaks, round handling, lap table, print area and
                // footer follow the same steps and order as ExecuteAllProgramResult. The
                // difference is that nothing here copies or deletes sheets.
                int intRowIndex_Start = intRowIndex + 1 + 1;
                //' 2007/01/29 ラウンドの最初に戻る
                int _Round = 0;
                int _int_Bef_Round = int.MinValue;
                int _Kumi = 0;

                //対象のラウンドが取得できない場合があるのでグループ化して取得する 2007/01/31
                DataTable dtTable = dtvParamKyougishaInf.ToTable(true, "ROUNDNO", "KUMINO");
                DataView dtvw = new DataView(dtTable);
                dtvw.Sort = "ROUNDNO,KUMINO";
                // 2007/01/29 対象がなくなったクラス・組はループから抜ける
                DataRow _dtrKyogi;
                if (dtvw.Count > 0)
                {
                    _int_Bef_Round = MyParse.TO_Int(dtvw[0].Row["ROUNDNO"]);
                }

                // 2007/02/08
                this.SetPositionFirst(ref intRowIndex_Start);

                for (int i = 0; i < dtvw.Count; i++)
                {
                    _dtrKyogi = dtvw[i].Row;
                    _Round = MyParse.TO_Int(_dtrKyogi["ROUNDNO"]);
                    _Kumi = MyParse.TO_Int(_dtrKyogi["KUMINO"]);
                    dtvParamKyougishaInf.RowFilter = "ROUNDNO = " + _Round + " AND KUMINO = " + _Kumi;                    

                    DataTable dtTable2 = dtvParamKyougishaInf.ToTable();
                    DataView dtvw2 = new DataView(dtTable2);
                    dtvw2.Sort = dtvParamKyougishaInf.Sort;

                    // プログラム専用印刷の場合、２列ごとに改ページ
                    bool _fragWideFirst = false;
                    int _iAmari;
                    Math.DivRem(this.RecordCount, 2, out _iAmari);
                    if (_iAmari == 1)
                    {
                        _fragWideFirst = true;
                    }

                    // 改ページ上に左右範囲がハミるので入れない。
                    if (_fragWideFirst)
                    {
                        // Same odd-RecordCount rule as the all-program flow: breaks fall before
                        // heats 1, 3, 5 and so on, at the row where that heat starts.
                        exlExcelFile.AddPageBreakPoint(intRowIndex_Start);
                    }

                    // 年齢クラス機能 2007/04/07
                    // ・開始位置を変更する
                    // 2007/02/08 対象がなくなったクラスはループしない
                    if (_int_Bef_Round != _Round)
                    {
                        SetPositionRound(ref intRowIndex_Start);
                    }


                    // ただし、クラスが変るたびにリセットする
                    if (i == 0 || _int_Bef_Round != _Round)
                    {
                        _int_Bef_Round = _Round;
                        SetPositionFirst(ref intRowIndex_Start);
                    }
                    _LapRows.Add(this.OutputROUNDKUMI(dtvw2, exlExcelFile, ref intRowIndex_Start));
                }

                // プログラム専用印刷の場合、最終ラップ２列はありえない？
                SetPositionFinal(ref intRowIndex_Start);

                // The lap table is written only when the event type allows laps and the ini
                // setting enables it. It then goes on a new page after the heats.
                if (this.mAthleticEvents.TrackLapVisible(this.SyumokuKbn) && this.IniCov.Visible_LapHyo)
                {
                    exlExcelFile.AddPageBreakPoint(intRowIndex_Start);
                    this.OutputLapHyo(dtvParamLapInf, dtvParamLapInf_Result, _LapRows, ref intRowIndex_Start, ref intParamRightEndColumnIndex, exlExcelFile);
                }

                // ・すべての行　（オート　フィット）
                exlExcelFile.AutoFitRow();
                //'印刷範囲設定
                exlExcelFile.SetPrintArea(1, intRowIndex, (intRowIndex + 1), 1, intRowIndex_Start, intParamRightEndColumnIndex);
                exlExcelFile.SetPrintLine(intRowIndex_Start);

                string strLast = this.CommentCov.FooterText();

                if (strLast.CompareTo("凡例 ") != 0)
                {
                    exlExcelFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
                }
                else
                {
                    exlExcelFile.PageLeftFooder(string.Empty);
                }

                this.CommentCov.ListClear();

                // Print settings are applied to all sheets before EndJob saves or shows the
                // workbook.
                exlExcelFile.AllSheetPrintOn();

                exlExcelFile.EndJob(this.ValueCyohyoID);
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }

                throw ex;
            }
        }
        #endregion

        #region "カレンダープログラム"
        /// <summary>
        /// カレンダープログラム
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        /// <param name="dtvParamLapInf"></param>
        /// <param name="dtvParamLapInf_Result"></param>
        private void ExecuteCalendaer(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
        {
            // ラウンドの件数を取得する
            DataTable dtTable = dtvParamKyougishaInf.ToTable(true, "ROUNDNO");
            // Distinct round numbers, sorted, give one ExecuteRound call per round, and each call
            // builds its own workbook.
            DataView dtvw = new DataView(dtTable);
            dtvw.Sort = "ROUNDNO";

            DataTable dtTable2;
            DataView dtvw2;
            int _Round;

            // ラウンドの数だけループする
            for (int i = 0; i < dtvw.Count; i++)
            {
                _Round = MyParse.TO_Int(dtvw[i].Row["ROUNDNO"]);

                // ラウンドの数でRowFilter
                dtvParamKyougishaInf.RowFilter = "ROUNDNO = " + _Round;

                // 出力用行列
                dtTable2 = dtvParamKyougishaInf.ToTable();
                dtvw2 = new DataView(dtTable2);
                // The sort is copied because the new DataView over the copied table starts with no
                // sort.
                dtvw2.Sort = dtvParamKyougishaInf.Sort;

                // 帳票出力
                this.ExecuteRound(dtvw2, _Round, intParamRightEndColumnIndex, dtvParamLapInf, dtvParamLapInf_Result);
            }
        }
        #endregion

        #region "カレンダープログラム（ラウンド）"
        /// <summary>
        /// カレンダープログラム（ラウンド）
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="intParamRoundNo"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        /// <param name="dtvParamLapInf"></param>
        /// <param name="dtvParamLapInf_Result"></param>
        private void ExecuteRound(DataView dtvParamKyougishaInf, int intParamRoundNo, int intParamRightEndColumnIndex, DataView dtvParamLapInf, DataView dtvParamLapInf_Result)
        {
            ExcelExClass exlExcelFile = null;

            try
            {
                // Template and output path come from the same relative file name, through
                // GetTempletePath and GetOutPath.
                exlExcelFile = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass(this.ValueOutputFlg, this.GetTempletePath(@"\Printing\061404リザルトリスト（混成トラック３列）.xls"), this.GetOutPath(@"\Printing\061404リザルトリスト（混成トラック３列）.xls"));

                exlExcelFile.Open();

                // Sheet 1 is selected so that the header and heats go to the first sheet of the
                // template.
                exlExcelFile.SheetsSelect(1);

                // ***** Excel ここから
                int intRowIndex = this.Output_Header3(intParamRightEndColumnIndex, exlExcelFile);

                // ラウンドの組ごとに表示する
                DataTable dtTable = dtvParamKyougishaInf.ToTable(true, "ROUNDNO", "KUMINO");
                DataView dtvw = new DataView(dtTable);
                dtvw.Sort = "ROUNDNO,KUMINO";
                DataTable dtTable2;
                DataView dtvw2;
                int _Kumi;
                // In this flow the first heat starts one row below the header row, not two as in
                // the other flows.
                int intRowIndex_Start = intRowIndex + 1;

                // 最終ラップデータ
                List<LapRow> _LapRows = new List<LapRow>();

                // 2007/02/08
                this.SetPositionFirst(ref intRowIndex_Start);

                for (int i = 0; i < dtvw.Count; i++)
                {
                    _Kumi = MyParse.TO_Int(dtvw[i].Row["KUMINO"]);
                    // The view passed in already holds one round, so every distinct pair shares
                    // intParamRoundNo, and the filter only narrows it to the heat.
                    dtvParamKyougishaInf.RowFilter = "ROUNDNO = " + intParamRoundNo + " AND KUMINO = " + _Kumi;
                    dtTable2 = dtvParamKyougishaInf.ToTable();
                    dtvw2 = new DataView(dtTable2);
                    dtvw2.Sort = dtvParamKyougishaInf.Sort;
                    _LapRows.Add(this.OutputROUNDKUMI(dtvw2, exlExcelFile, ref intRowIndex_Start));
                }

                // 2007/02/08
                this.SetPositionFinal(ref intRowIndex_Start);

                // 最終ラップ出力判定
                if (this.mAthleticEvents.TrackLapVisible(this.SyumokuKbn) && this.IniCov.Visible_LapHyo)
                {
                    // Unlike the other flows, no page break is added before the lap table here.
                    this.OutputLapHyo(dtvParamLapInf, dtvParamLapInf_Result, _LapRows, ref intRowIndex_Start, ref intParamRightEndColumnIndex, exlExcelFile);
                }

                // Here the footer is set before AutoFitRow and the print area, and ListClear runs
                // after FooterText has been read.
                string strLast = this.CommentCov.FooterText();

                if (strLast.CompareTo("凡例 ") != 0)
                {
                    exlExcelFile.PageLeftFooder("&07" + this.CommentCov.FooterText());
                }
                else
                {
                    exlExcelFile.PageLeftFooder(string.Empty);
                }

                this.CommentCov.ListClear();

                // ・すべての行　（オート　フィット）
                exlExcelFile.AutoFitRow();
                // '印刷範囲設定
                exlExcelFile.SetPrintArea(1, intRowIndex, (intRowIndex + 1), 1, intRowIndex_Start, intParamRightEndColumnIndex);

                // This flow does not call AllSheetPrintOn or SetPrintLine before EndJob.
                exlExcelFile.EndJob(this.ValueCyohyoID);
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }

                throw ex;
            }
        }
        #endregion

        #region 「カレンダープログラム｜ラウンド」と「プログラム専用印刷」の差異
        /// <summary>
        /// カレンダープログラム｜ラウンド
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamRowIndex"></param>
        /// <remarks></remarks>
        private LapRow
            OutputROUNDKUMI(DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamRowIndex)
        {
            // Row 0 is read without a check. The callers build each view from an existing
            // ROUNDNO/KUMINO pair, so it holds at least one row.
            DataRow dtrParamKyougishaRow = dtvParamKyougishaInf[0].Row;
            int intROUNDNO = MyParse.TO_Int(dtrParamKyougishaRow["ROUNDNO"]);
            string strROUNDMEI = MyParse.TO_Char(dtrParamKyougishaRow["ROUNDMEI"]);
            int intKUMINO = MyParse.TO_Int(dtrParamKyougishaRow["KUMINO"]);
            int intLANE = MyParse.TO_Int(dtrParamKyougishaRow["LANE"]);
            int intKUMISUU = MyParse.TO_Int(dtrParamKyougishaRow["KUMISUU"]);
            string strKAZE;
            // LapRow is a struct: C# lets fields be set on an unassigned local only for a struct,
            // and returning it needs every field assigned, so these three assignments must cover
            // all its fields.
            LapRow _LapRow;
            _LapRow.RoundNo = intROUNDNO;
            // The round title is built from the round number, name, heat count, heat number and
            // whether XmlCov treats this round as the last one.
            _LapRow.RoundMei = this.RoundTitle(intROUNDNO, strROUNDMEI, intKUMISUU, intKUMINO, this.XmlCov.LastRoundCheck(intROUNDNO));
            _LapRow.KumiNo = intKUMINO;

            // 組
            //  ※型練だと、最高で、３７行、１２区まで、データに存在しない区を表示することがある。
            //    →ラウンドの存在しない区のTableを用意すでに作成して、Table参照で、Tableに組があるか確認する。無ければ、競技者がいない扱い。
            this.OutputKumi(intROUNDNO, intKUMINO, intParamRowIndex, this.PosCol, exlParamExcelFile);

            // はねかえされた時、KAZE情報が取れないのでKAZE欄を抹消する
            // 今後、レーン情報がはねかえされるところもはねかえされないとも限らないので不でも判定する
            if (intLANE == int.MinValue)
            {
                // When the first row has no lane, the KAZE column is not read and the overload
                // without a value is used at column +9. Otherwise the wind text goes to column
                // +10.
                this.OutputKaze(intParamRowIndex, PosCol + 9, exlParamExcelFile);
            }
            else
            {
                strKAZE = MyParse.TO_Char(dtrParamKyougishaRow["KAZE"]);
                this.OutputKaze(intParamRowIndex, PosCol + 10, strKAZE, exlParamExcelFile);
            }

            // The heat title takes one row. The column header starts on the next row.
            intParamRowIndex = intParamRowIndex + 1;


            // リザルト判定
            // 着順クラス
            ResultSort ResultSortCov = new ResultSort(ValueSortID);

            // 競技者情報からのリザルト判定
            if (ResultSortCov.PrintKyogiFlgCheck(ref dtvParamKyougishaInf, 0, this.SyumokuKbn))
            {
                // PrintKyogiFlgCheck returning true means the heat has no results. ResultFlg is
                // instance state read by OutputKumiHeader, OutputMainList and OutputBanhen, so it
                // must be set here, for this heat, before they run.
                this.ResultFlg = false;
            }
            else
            {
                this.ResultFlg = true;
            }

            // リザルトヘッダ（タイトル）
            this.OutputKumiHeader(this.PosCol, intROUNDNO, ref intParamRowIndex, exlParamExcelFile);

            // 本体
            this.OutputMainList(dtvParamKyougishaInf, exlParamExcelFile, ref intParamRowIndex, this.PosCol);

            // 次の場所へ移動する 2007/02/08
            this.SetPositionNext(ref intParamRowIndex);

            // The returned LapRow holds only round number, round title and heat number, for the
            // lap table later.
            return _LapRow;
        }
        #endregion

        #region OutputMainList
        /// <summary>
        /// 本体（全部）
        /// i = レーンの開始レーン
        /// i_Max = レーンの最終レーン
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex_Start"></param>
        /// <remarks></remarks>
        private void
            OutputMainList(DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamRowIndex, int intParamColumnIndex_Start)
        {
            int i, i_Max;
            // The table maps lane number to row position, used only when results are missing in a
            // fixed-lane event.
            Hashtable _LaneCountArray = new Hashtable();

            // Round and lane are read from the first row only. The lane tells whether this heat
            // has any lane data at all.
            DataRow dtrTMPROW = dtvParamKyougishaInf[0].Row;
            int intROUNDNO = MyParse.TO_Int(dtrTMPROW["ROUNDNO"]);
            int intLANE = MyParse.TO_Int(dtrTMPROW["LANE"]);

            // 2007/12/20
            // ROUNDNO、LANEをデータベースから取得するように修正する。
            this.XmlCov.RoundChkLane(intROUNDNO, out i, out i_Max);

            if (intLANE == int.MinValue)
            {
                // RoundChkLane gives the first lane i and a lane count i_Max. Without lane data
                // the whole heat is drawn as blank lanes and the row index jumps to the value
                // BrankKUMI returns.
                intParamRowIndex = this.BrankKUMI(intParamRowIndex, intParamColumnIndex_Start, i, i_Max, exlParamExcelFile);
                return;
            }

            // A lane type other than KOTEI or HENDOU writes no athlete rows and leaves the row
            // index where the header left it.
            switch (this.mAthleticEvents.GetLaneType(this.SyumokuKbn))
            {
                case Common.Xml.AthleticEvents.LANETYPE.KOTEI: // 混成競技のとき
                    {
                        // 年齢クラス機能導入に伴い、ハッシュテーブルに挿入するときに、例外が起きないように集計段階で、リザルトの有無を判定している 2007/03/02
                        if (this.ResultFlg == true)
                        {
                            // Athletes are written in view order, two rows each, and at most
                            // LaneMax of them.
                            int i_RowCount = 0;
                            for (; i_RowCount < dtvParamKyougishaInf.Count; i_RowCount++)
                            {
                                if (LaneMax <= i_RowCount)
                                    break;
                                dtrTMPROW = dtvParamKyougishaInf[i_RowCount].Row;
                                this.OutputBanhen(dtrTMPROW, intParamRowIndex, intParamColumnIndex_Start, exlParamExcelFile);
                                intParamRowIndex = intParamRowIndex + 2;
                            }
                            // Padding runs up to LaneMax - 1 slots. For example, LaneMax 8 with 5
                            // athletes adds 2 empty slots (7 in all, 14 rows); with 8 athletes
                            // nothing is added.
                            for (; i_RowCount < LaneMax - 1; i_RowCount++)
                            {
                                intParamRowIndex = intParamRowIndex + 2;
                            }
                        }
                        else
                        {
                            // このためのハッシュテーブルです・・・。
                            // リザルトがないとき、リザルトデータから繰り上がって表示されることがある
                            // ゆえに、レーンをKeyにしたハッシュテーブルに代入して、ブランクは無条件でそ表示する。
                            // リザルトがあっても、ちなみに同じレーンが入ると、例外が起きる
                            for (int i_RowCount = 0; i_RowCount < dtvParamKyougishaInf.Count; i_RowCount++)
                            {
                                // Only the first row seen for each lane is kept, so a lane listed
                                // twice cannot make Add throw, and the later row is not printed.
                                dtrTMPROW = dtvParamKyougishaInf[i_RowCount].Row;
                                intLANE = MyParse.TO_Int(dtrTMPROW["LANE"]);
                                if (!_LaneCountArray.Contains(intLANE))
                                {
                                    _LaneCountArray.Add(intLANE, i_RowCount);
                                }
                            }
                            // Lanes are visited from i to i + i_Max - 1. For example i = 1 and
                            // i_Max = 8 give lanes 1 to 8, and a missing lane becomes a ruled
                            // blank in its own place instead of the next athlete moving up.
                            for (int i_RowCount = i; i_RowCount < i + i_Max; i_RowCount++)
                            {
                                if (_LaneCountArray.Contains(i_RowCount))
                                {
                                    int int_HashTableIndex = (int)_LaneCountArray[i_RowCount];
                                    dtrTMPROW = dtvParamKyougishaInf[int_HashTableIndex].Row;
                                    intROUNDNO = MyParse.TO_Int(dtrTMPROW["ROUNDNO"]);
                                    int intKUMINO = MyParse.TO_Int(dtrTMPROW["KUMINO"]);
                                    intLANE = i_RowCount; // この処理で、レーンは走ることの性格上変更しても問題ない
                                    this.OutputBanhen(dtrTMPROW, intParamRowIndex, intParamColumnIndex_Start, exlParamExcelFile);
                                }
                                else
                                {
                                    // BrankLane writes the lane number and rule lines but does not
                                    // move the row; the shared step below does.
                                    this.BrankLane(intParamRowIndex, intParamColumnIndex_Start, i_RowCount, exlParamExcelFile);
                                }
                                intParamRowIndex = intParamRowIndex + 2;
                            }
                        }
                        break;
                    }

                case Common.Xml.AthleticEvents.LANETYPE.HENDOU: // 競技者数に依存する場合
                    {
                        // Here the number of slots follows the number of athletes, with no cap and
                        // no blanks.
                        for (int i_RowCount = 0; i_RowCount < dtvParamKyougishaInf.Count; i_RowCount++)
                        {
                            DataRow dtrParamKyougishaInf = dtvParamKyougishaInf[i_RowCount].Row;
                            this.OutputBanhen(dtrParamKyougishaInf, intParamRowIndex, intParamColumnIndex_Start, exlParamExcelFile);
                            intParamRowIndex = intParamRowIndex + 2;
                        }
                        break;
                    }
            }
        }
        #endregion

        #region OutputKumiTitle
        /// <summary>
        /// 2007/01/24 空欄処理
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="intParamLane_Start"></param>
        /// <param name="intParamLaneSuu"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <remarks></remarks>
        private int
            BrankKUMI(int intParamRowIndex, int intParamColumnIndex, int intParamLane_Start, int intParamLaneSuu, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat exwrCovFormat = new ExcelWriteFormat();
            exwrCovFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;
            // The row above the first lane is the header's second row. Its first cell is cleared
            // and "順位" is written at +8, matching the no-result header.
            exlParamExcelFile.Write2(intParamRowIndex - 1, intParamColumnIndex, string.Empty, exwrCovFormat);
            exlParamExcelFile.Write2(intParamRowIndex - 1, intParamColumnIndex + 8, "順位", exwrCovFormat);
            exlParamExcelFile.Line(intParamRowIndex - 1, intParamColumnIndex, intParamRowIndex - 1, intParamColumnIndex + 1, ExcelBaseClass.MyLinePosition.Bottom, ExcelBaseClass.MyLineBold.B2_Thin, ExcelBaseClass.MyLineStyle.Nothing);
            // One lane slot is drawn for each lane from the start lane onward, two rows apart. For
            // example, start 1 with 8 lanes writes the lane numbers 1 to 8.
            for (int i = intParamLane_Start; i < (intParamLane_Start + intParamLaneSuu); i++)
            {
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, i.ToString());

                // ブランクも、罫線必要
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 4, intParamRowIndex, intParamColumnIndex + 4);
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 6, intParamRowIndex, intParamColumnIndex + 6);
                exlParamExcelFile.Line(intParamRowIndex + 1, intParamColumnIndex + 6, intParamRowIndex + 1, intParamColumnIndex + 6);
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 8, intParamRowIndex, intParamColumnIndex + 8);
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 10, intParamRowIndex, intParamColumnIndex + 10);
                exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 12);

                intParamRowIndex = intParamRowIndex + 2;
            }   // ブロック「１，２，３」で有りうる、レーン数を最大レーン数とする。
            // 「ブロック」による改行無し・ブロック１４行
            if (intParamLaneSuu <= LaneMax)
            {
                // The block is padded to LaneMax lanes plus one row. For example, LaneMax 8 and 6
                // lanes add (8 - 6) * 2 + 1 = 5 rows, and 8 lanes add 1.
                intParamRowIndex = intParamRowIndex + (((LaneMax - intParamLaneSuu) * 2) + 1);
            }
            // 20070402 もらったデータの本数に応じて会場戻りました。
            if (intParamLaneSuu == (LaneMax + 1))
            {
                // With exactly one lane more than LaneMax, one row is taken back.
                intParamRowIndex -= 1;
            }

            // The caller uses the returned row as the end of the heat block.
            return intParamRowIndex;
        }

        /// <summary>
        /// Draws one empty lane slot across two rows, with the lane number at +2 and the same rule
        /// lines BrankKUMI draws for each lane. The caller advances the row.
        /// </summary>
        private void
            BrankLane(int intParamRowIndex, int intParamColumnIndex, int intParamLane, ExcelExClass exlParamExcelFile)
        {
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, intParamLane.ToString());

            // ブランクも、罫線必要
            exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 4, intParamRowIndex, intParamColumnIndex + 4);
            exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 6, intParamRowIndex, intParamColumnIndex + 6);
            exlParamExcelFile.Line(intParamRowIndex + 1, intParamColumnIndex + 6, intParamRowIndex + 1, intParamColumnIndex + 6);
            exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 8, intParamRowIndex, intParamColumnIndex + 8);
            exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 10, intParamRowIndex, intParamColumnIndex + 10);
            exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex + 12, intParamRowIndex, intParamColumnIndex + 12);
        }
        #endregion

        #region OutputKumiHeader
        /// <summary>
        /// OutputKumiHeader
        /// </summary>
        /// <param name="intParamColumnIndex_Start"></param>
        /// <param name="intParamRoundNo"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <remarks></remarks>
        private void
            OutputKumiHeader(int intParamColumnIndex_Start, int intParamRoundNo, ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat exwrCovFormat = new ExcelWriteFormat();
            exwrCovFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;

            ExcelWriteFormat exwrCovFormat2 = new ExcelWriteFormat();
            exwrCovFormat2.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
            // With results, "順位" heads column +0, where OutputBanhen writes ranks. Without results
            // it heads column +8, above the blank lines OutputBanhen draws there.
            if (this.ResultFlg)
            {
                exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex_Start, "順位", exwrCovFormat);
            }
            else // リザルトなしなら、「順位」にしない。
            {
                exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex_Start + 8, "順位", exwrCovFormat);
            }
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex_Start + 2, this.XmlCov.LeanTitle(), exwrCovFormat);
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex_Start + 4, "ﾅﾝﾊﾞｰ", exwrCovFormat);
            // The name title is on the first of the two header rows. All other titles, and the
            // affiliation title under the name title, are on the second row.
            exlParamExcelFile.Write2(intParamRowIndex + 0, intParamColumnIndex_Start + 6, this.IniCov.Write_ShimeiTitle(), exwrCovFormat);
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex_Start + 6, this.IniCov.SyozokuChiSyozokuTitle(), exwrCovFormat);
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex_Start + 10, "記録", exwrCovFormat2);
            exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex_Start + 12, "得点", exwrCovFormat2);
            // The underline spans columns +0 to +12, the full width of one heat block. Blocks
            // start 14 columns apart, at 1, 15 and 29.
            exlParamExcelFile.Line(intParamRowIndex + 1, intParamColumnIndex_Start, intParamRowIndex + 1, intParamColumnIndex_Start + 12);

            // The header uses two rows, so the first athlete slot starts two rows down.
            intParamRowIndex = intParamRowIndex + 2;
        }
        #endregion

        #region OutputBanhen
        /// <summary>
        /// KyougishaInfKLASSから呼び出す、本体（番兵）
        /// プログラム専用はこの本体を利用する。
        /// </summary>
        /// <param name="dtrParamKyougishaInf">競技者情報</param>
        /// <param name="intParamRowIndex">行</param>
        /// <param name="intParamColumnIndex_Start">列（開始列：出力開始列）</param>
        /// <param name="exlParamExcelFile"></param>
        /// <remarks></remarks>
        private void
            OutputBanhen(DataRow dtrParamKyougishaInf, int intParamRowIndex, int intParamColumnIndex_Start, ExcelExClass exlParamExcelFile)
        {
            // JyuniDisplayCov sets this flag, and CovRyaku later receives it with the comment. It
            // stays false when there are no results.
            bool frKumiJun = false;

            // 2007/02/08 特に、着順に依存するものは、リザルトデータがあったときのみ。

            if (this.ResultFlg == true)
            {
                // The rank is written only when the heat has results, and it passes through
                // XmlCov's display conversion.
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start, this.XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrParamKyougishaInf["JYUNI"]), out frKumiJun));
            }
            // The lane is printed from the row's own LANE value, so in the hash-table path a row
            // is printed with its own lane.
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 2, MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInf["LANE"])));
            // The competitor number is built from the NUMBER1 text and the NUMBER2 integer.
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 4, this.Write_KyogisyaNumber(MyParse.TO_Char(dtrParamKyougishaInf["NUMBER1"]), MyParse.TO_Int(dtrParamKyougishaInf["NUMBER2"])));

            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 6, this.IniCov.Write_Shimei(MyParse.TO_Char(dtrParamKyougishaInf["KYOGISYAMEI"]), MyParse.TO_Char(dtrParamKyougishaInf["GAKUNEN"]), MyParse.TO_Char(dtrParamKyougishaInf["SEINEN"])));
            // The name cell and the affiliation cell below it are both shrunk to fit the column
            // after they are written.
            exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnIndex_Start + 6);
            exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex_Start + 6, this.IniCov.SyozokuChiSyozoku(MyParse.TO_Char(dtrParamKyougishaInf["KOJINSYOZOKUTIMEI"]), MyParse.TO_Char(dtrParamKyougishaInf["SYOZOKUMEI"])));
            exlParamExcelFile.TextFit(intParamRowIndex + 1, intParamColumnIndex_Start + 6);

            // 2007/04/02 リザルト配管にかかわる！
            if (this.ResultFlg == true)
            {
                int intROUNDNO = MyParse.TO_Int(dtrParamKyougishaInf["ROUNDNO"]);
                decimal decKIROKU = MyParse.TO_Decimal(dtrParamKyougishaInf["KIROKU"]);
                string strKIROKU;
                int intKIROKUKBN = MyParse.TO_Int(dtrParamKyougishaInf["KIROKUFLG"]);
                EventRecord _ER;

                // 記録単位区分が
                // 「１」の場合は EventRecordで表示形式を作る
                // 「１」以外の場合は記録単位クラスで表示形式に変換する
                if (this.ValueKirokuTani == 1)
                {
                    // When the record unit setting is 1, EventRecord formats the value with
                    // display type KirokuKbn and argument 3. A record of 0 is shown as an empty
                    // cell instead.
                    _ER = new EventRecord(decKIROKU);
                    if (_ER.Value == 0)
                    {
                        strKIROKU = string.Empty;
                    }
                    else
                    {
                        strKIROKU = _ER.ToString(this.KirokuKbn, 3);
                    }
                }
                else
                {
                    // For any other unit setting, the record unit helper formats the value using
                    // the display type, event type and the row's KIROKUFLG.
                    strKIROKU = this.mRecordingUnits.ConvertDisplay(this.KirokuKbn, decKIROKU, this.SyumokuKbn, intKIROKUKBN);
                }

                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 10, strKIROKU);

                // The raw TOKUTEN text is written first. The check below only adds a value when it
                // is empty.
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex_Start + 12, MyParse.TO_Char(dtrParamKyougishaInf["TOKUTEN"]));

                // 2007/02/01 開始 棄権の時の得点欄に”０”が入力されない
                string strRCOMMENT = this.CommentCov.CovRyaku(MyParse.TO_Char(dtrParamKyougishaInf["RCOMMENT"]), frKumiJun);
                string strTOKUTEN = MyParse.TO_Char(dtrParamKyougishaInf["TOKUTEN"]);

                // When the shortened result comment contains either configured comment string and
                // the score is empty, a right-aligned 0 replaces the empty score cell.
                if (strRCOMMENT.Contains(this.mCommentStr) || strRCOMMENT.Contains(this.mCommentStr2))
                {
                    if (string.IsNullOrEmpty(strTOKUTEN))
                    {
                        exlParamExcelFile.Write4(intParamRowIndex, intParamColumnIndex_Start + 12, "0", Excel.XlHAlign.xlHAlignRight);
                    }
                }
                // 2007/02/01 終了
                exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex_Start + 10, this.CommentCov.CovRyaku(MyParse.TO_Char(dtrParamKyougishaInf["RCOMMENT"]), frKumiJun));
            }
            else // リザルトがない時、記録と得点を罫線のみにする。
            {
                // Without results, only rule lines are drawn under columns +8, +10 and +12 on the
                // slot's second row, leaving space to write by hand.
                exlParamExcelFile.Line(intParamRowIndex + 1, intParamColumnIndex_Start + 8, intParamRowIndex + 1, intParamColumnIndex_Start + 8);
                exlParamExcelFile.Line(intParamRowIndex + 1, intParamColumnIndex_Start + 10, intParamRowIndex + 1, intParamColumnIndex_Start + 10);
                exlParamExcelFile.Line(intParamRowIndex + 1, intParamColumnIndex_Start + 12, intParamRowIndex + 1, intParamColumnIndex_Start + 12);
            }
        }
        #endregion

        #region "リストの要素配置について明確にする指示（３列）"
        #region SetPositionFirst
        /// <summary>
        /// 列の初期化をする。行の位置を覚えておく
        /// その他の位置を初期化する。
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <remarks></remarks>
        private void
            SetPositionFirst(ref int intParamRowIndex)
        {
            // Column 1 is the left block. The band's top row and its deepest-row marker both start
            // at the given row.
            this.PosCol = 1; // 起算は、配置の為、
            this.PosNextRow = intParamRowIndex;
            this.PosDefaltRow = intParamRowIndex;

            // RecordCount counts the heat about to be placed. It starts at 1, and RecordCount mod
            // 3 then tells which of the three columns comes next.
            this.RecordCount = 1; // つまり、ここに一個印刷してるからね
        }
        #endregion SetPositionFirst
        #region SetPositionNext
        /// <summary>
        /// 列に横並びに出力するか、行の下に段を下げて出力するかを判定し、次の表示位置を決定する。
        /// ただしラウンドは含まない、ラウンド直後の組から始める。
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <remarks>組が終わった段階で呼び出す</remarks>
        private void
            SetPositionNext(ref int intParamRowIndex)
        {
            // 年齢クラス機能 団体残り
            int _iAmari;
            // RecordCount mod 3 tells which column was just filled: 1 is the left block, 2 the
            // middle and 0 the right.
            Math.DivRem(this.RecordCount, 3, out _iAmari);
            switch (_iAmari)
            {
                case 1: // 一列目の場合                    
                    // PosNextRow keeps the deepest row reached by any block in the band, so the
                    // next band clears the longest of the three heats.
                    if (this.PosNextRow < intParamRowIndex)
                    {
                        this.PosNextRow = intParamRowIndex;
                    }
                    // The next block starts at the band's top row, one block to the right.
                    intParamRowIndex = this.PosDefaltRow;
                    this.PosCol = 15; // 次のレイアウトの為に15
                    break;
                case 2: // 二列目の場合
                    if (this.PosNextRow < intParamRowIndex)
                    {
                        this.PosNextRow = intParamRowIndex;
                    }
                    intParamRowIndex = this.PosDefaltRow;
                    // This evaluates to column 29, a further 14 columns on from 15.
                    this.PosCol = 15 + (15 - 1) + 1 - 1;
                    break;
                case 0: // 三列目を印刷した場合
                    if (this.PosNextRow < intParamRowIndex)
                    {
                        this.PosNextRow = intParamRowIndex;
                    }
                    // After the right block, the next band starts two rows below the deepest row
                    // of the three blocks, back at column 1. For example, blocks ending at rows
                    // 30, 34 and 28 put the next band at row 36.
                    intParamRowIndex = this.PosNextRow + 2; // 借り置き
                    this.PosDefaltRow = intParamRowIndex;
                    this.PosNextRow = intParamRowIndex;
                    this.PosCol = 1;
                    break;
            }
            // The count moves on only after placement, so SetPositionRound and SetPositionFinal
            // see the number of heats placed plus one.
            this.RecordCount++;
        }
        #endregion SetPositionNext
        #region SetPositionNext
        /// <summary>
        /// ラウンド出力時、用（カレンダー用）
        /// 年齢クラス機能で、３列配置を実現したので、戻る必要があるがそれを抑える。
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <remarks></remarks>
        private void
            SetPositionRound(ref int intParamRowIndex)
        {
            // 年齢クラス機能 団体残り
            int _iAmari;
            // Trace with k heats placed and RecordCount = k + 1: remainder 1 means the band just
            // closed; 0 means two columns are used; 2 means one column is used.
            Math.DivRem(this.RecordCount, 3, out _iAmari);
            switch (_iAmari)
            {
                case 1:  // ラウンドが最終列の基準である場合（起算点：初期値　1のとき）
                    // The band is already closed, so only one row is added for the round title.
                    intParamRowIndex = intParamRowIndex + 1; // ラウンドの表示行を考慮してる。
                    break;
                case 0:
                    // For remainder 0 or 2 the layout is advanced until the current band is closed.
                    // SetPositionFirst then resets column and counters for the new round.
                    this.SetPositionNext(ref intParamRowIndex);
                    intParamRowIndex = intParamRowIndex + 1; // ラウンドの表示行を考慮してる。

                    break;
                case 2:
                    // Two steps move to the right column and then close the band. For example,
                    // with RecordCount 2, the first step goes to column 29 and the second, with
                    // RecordCount 3, starts a new band below the deepest row.
                    this.SetPositionNext(ref intParamRowIndex);
                    this.SetPositionNext(ref intParamRowIndex);
                    intParamRowIndex = intParamRowIndex + 1; // ラウンドの表示行を考慮してる。
                    break;
            }
        }
        #endregion SetPositionNext
        #region SetPositionFinal
        /// <summary>
        /// どの区にいるか特定する。
        /// プログラム、カレンダープログラム共通　区
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <remarks>余りが、１のとき最終行の一行上に来る</remarks>
        private void SetPositionFinal(ref int intParamRowIndex)
        {
            // 年齢クラス機能 団体残り
            int _iAmari;
            // At this point RecordCount is the number of heats placed plus one.
            Math.DivRem(this.RecordCount, 3, out _iAmari);
            switch (_iAmari)
            {
                case 1:  // ラウンドが最終列の基準である場合（起算点：初期値　1のとき）
                    // With remainder 1 the last band is closed and PosNextRow already sits two
                    // rows below the deepest row, so one row is taken back.
                    intParamRowIndex = this.PosNextRow - 1; // 最終行はSetPositionNextでも、SetPositionRoundでもないからです
                    break;
                case 0:
                case 2:
                    // With a partly filled band, the row index was reset to the band top.
                    // PosNextRow holds the deepest row the band's blocks reached, so it is used
                    // instead.
                    intParamRowIndex = this.PosNextRow;
                    break;
            }
        }
        #endregion SetPositionFinal
        #endregion
    }

}
