/*
 * Fills an Excel result sheet for one round from the inherited data set. Table 0 gives one sorted
 * row per competitor, and table 1 gives trial marks, matched to competitors by lane. Execute opens
 * a template copy, picks the layout from a print setting, writes the inherited header and sets
 * which trial-order (ORD) columns are shown. It then writes the list, sets the print area and page
 * breaks, and runs the finishing job. Each competitor takes two sheet rows: the upper one can hold
 * name kana and affiliation area, the lower one everything else. The only state kept on the
 * instance is the layout flag, which CyohyoLayoutSelect must set before SetColumnHidden reads it.
 */
using System;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
	/// <summary>
	///済・結果登録・リザルトリスト（投てき上位選出）
	/// </summary>
	internal class C090405EXECUTE : C090402EXECUTE
	{
        /// <summary>
        /// 列定義
        /// </summary>
        #region 列定義
        /// <summary>印刷列（右端）</summary>
        private const int CS_RIGHT_END_CLM = 19;
        /// <summary> ２回目試技順位列 </summary>
        private const int CS_CLM_2SHIGI_SHIGIJUN = 7;
        /// <summary> ３回目試技順位列 </summary>
        private const int CS_CLM_3SHIGI_SHIGIJUN = 9;
        /// <summary> ４回目試技順位列 </summary>
        private const int CS_CLM_4SHIGI_SHIGIJUN = 11;
        /// <summary> ５回目試技順位列 </summary>
        private const int CS_CLM_5SHIGI_SHIGIJUN = 13;
        /// <summary> ６回目試技順位列 </summary>
        private const int CS_CLM_6SHIGI_SHIGIJUN = 15;
        /// <summary> 空白列（狭） </summary>
        private const int CS_CLM_BLANK = 18;
        #endregion

        /// <summary>
        /// レイアウト設定メンバ変数
        /// </summary>
        #region レイアウト設定メンバ変数
        /// <summary>帳票タイトルレイアウト設定</summary>
        private bool mCyohyoLayoutORD = default(bool);
        #endregion

        /// <summary>
        /// 実行メソッド
        /// </summary>
        #region 実行メソッド
        /// <summary>
        /// 実行メソッド
        /// </summary>
        internal void Execute()
        {
            // Declared outside the try so that the catch block can dispose a workbook that was
            // created before a failure.
            ExcelExClass exlExcelFile = null;

            try
            {
                string strXlsTemplateFile = @"\ResultRegistration\090405リザルトリスト（投てき上位選出）.xls";
                // The template and output paths are both built from this one relative name, so the
                // xlsx setting switches both of them together.
                if (CoreGadgets.PrimaryGears.OfficeVersionXlsx)
                {
                    strXlsTemplateFile = @"\ResultRegistration\090405リザルトリスト（投てき上位選出）.xlsx";
                }

                exlExcelFile = new ExcelExClass(this.ValueOutputFlg,
                    this.GetTempletePath(strXlsTemplateFile),
                    this.GetOutPath(strXlsTemplateFile));
                // The workbook must be opened before any write, line, hide or page-setup call on
                // it.
                exlExcelFile.Open();

                #region 帳票表示レイアウト定義
                //帳票表示レイアウト設定
                CyohyoLayoutSelect();
                #endregion

                int intRowIndex = 0;
                int intEndRowIndex = 0;

                //ヘッダーの出力(種目名・大会名報告書)
                intRowIndex = Output_Header3(C090405EXECUTE.CS_RIGHT_END_CLM, exlExcelFile);

                //列の非表示を設定
                SetColumnHidden(exlExcelFile);

                //メインの出力
                intEndRowIndex = Output_MainList(intRowIndex + 1, exlExcelFile);
                // Adding 4 gives the column-title row. Output_MainList starts at header+1, adds 2
                // after the round name and 1 after the group name; for example, header row 5 puts
                // the titles at row 9. When the sorted list is empty, those three rows are not
                // added, so the titles land at header+1. The returned end row is one past the last
                // competitor pair, hence the decrement before the print area is set.
                intRowIndex += 4;

                #region 印刷範囲及びページ設定

                //終了行を調整
                intEndRowIndex--;
                //印刷範囲設定
                exlExcelFile.SetPrintArea(
                    1                                           /*見出し行の先頭 */
                    , intRowIndex                              /*印刷範囲の上端  */
                    , intRowIndex + 1
                    , 1                                        /*　　 〃　　　左端  */
                    , intEndRowIndex                           /*　　 〃　　　下端  */
                    , C090405EXECUTE.CS_RIGHT_END_CLM          /*　　 〃　　　右端  */
                );

                // Page breaks are considered from the first competitor row (just below the titles)
                // to the last printed row, using the inherited event kind and game code.
                exlExcelFile.SetPageBreakLine(this.mSyumokuKbn, ValueSubNo, intRowIndex + 1, intEndRowIndex);

                //ページ設定
                exlExcelFile.PageLeftFooder("&09" + CommentCov.FooterText());

                #endregion

                #region 出力後処理
                //終了処理
                exlExcelFile.EndJob(
                      this.ValueCyohyoID
                    , this.ValueTAIKAINO
                    , this.ValueKYOGINO
                    , this.ValueSubNo
                    , this.ValueRoundNO
                    , this.ValueKumiNo
                );

                #endregion
                #region 終了処理
                exlExcelFile = null;
                #endregion

            }
            catch (Exception ex)
            {
                // Construction may have failed, leaving the variable null, so Dispose runs only
                // when the object exists. The exception is then rethrown to the caller.
                if (exlExcelFile != null)
                {
                    //部分的にエクセルファイルを作成できる状態だったら行う
                    exlExcelFile.Dispose();
                }
                exlExcelFile = null;

                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// メインリスト出力
        /// </summary>
        /// <param name="intParamExcelRowIndex">明細表示開始行</param>
        /// <param name="exlParamExcelFile">Excel新基本クラス</param>
        /// <returns>行ポイント</returns>
        private int Output_MainList(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            #region 例外処理
            // Returns the row just below the last competitor's pair of rows. For example, titles
            // at row 9 and 3 competitors use rows 10 to 15 and return 16.
            try
            {
                ExcelWriteFormat exlFormatSorre = new ExcelWriteFormat();
                //Excelセル書式設定
                exlFormatSorre.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                ExcelWriteFormat exlFormatSigiChiSyouRadio = new ExcelWriteFormat();
                //Excelセル書式設定
                exlFormatSigiChiSyouRadio.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                exlFormatSigiChiSyouRadio.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;

                ExcelWriteFormat exlFormatHA = new ExcelWriteFormat();
                //Excelセル書式設定
                exlFormatHA.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                // Lower-row values use this 8-point format; the upper-row kana and affiliation
                // area use the 7-point one below.
                ExcelWriteFormat exlFormatUserKana = new ExcelWriteFormat();
                exlFormatUserKana.SetFontSize = 8;

                ExcelWriteFormat exlFormatSyozoku = new ExcelWriteFormat();
                exlFormatSyozoku.SetFontSize = 7;

                /*メインデータ：成績組数（順位に関連※タイレコード表示を考慮）、参加者名、共通カーソルとして汎用クラス生成*/
                ResultSort oResultSort = new ResultSort(this.ValueSortID);
                // Ranking order comes from ResultSort, configured by the inherited sort ID, event
                // kind and sort flag. Only this sorted view decides the order of competitors on
                // the sheet.
                DataView dwResultAfterJyuniSort = oResultSort.JyuniAfterSort(this.mSyumokuKbn, this.ValueDataSet.Tables[0], this.ValueSortFlg);

                /*２回目以降試技タイムセット汎用クラス名*/
                DataView dwShigiInfomation = oResultSort.SigiViewCov(ValueDataSet.Tables[1]);

                DataRow drowResultParam;
                #region 成績データ先頭行から表示組メイを設定
                // Round name and group are taken from the first sorted row only; later rows'
                // values for these fields are not shown. With no rows, the heading block and its
                // three rows are skipped.
                if (0 < dwResultAfterJyuniSort.Count)
                {
                    // The round name goes at the start row. Two rows are then skipped for the
                    // group line, and one more row to reach the column-title row.
                    drowResultParam = dwResultAfterJyuniSort[0].Row;
                    /*競技回名表示*/
                    this.OutputRound(MyParse.TO_Char(drowResultParam["ROUNDMEI"]), intParamExcelRowIndex, 1, exlParamExcelFile);
                    intParamExcelRowIndex += 2;
                    /*組表示*/
                    int intKumiNo = MyParse.TO_Int(drowResultParam["KUMINO"]);
                    this.OutputKumi(intKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
                    //メインのときは、集合の文字をつけないで見えるように
                    exlParamExcelFile.SetSheetMei("{0}", this.m_KumiMeiForSheetMei);
                    intParamExcelRowIndex++;

                }
                #endregion

                #region 最上段の罫線
                //※※※罫線の出力
                // A1:F1
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 6, ExcelBaseClass.MyLinePosition.Top);
                // H1
                exlParamExcelFile.Line(intParamExcelRowIndex, C090405EXECUTE.CS_CLM_2SHIGI_SHIGIJUN + 1, intParamExcelRowIndex, C090405EXECUTE.CS_CLM_2SHIGI_SHIGIJUN + 1, ExcelBaseClass.MyLinePosition.Top);
                // J1
                exlParamExcelFile.Line(intParamExcelRowIndex, C090405EXECUTE.CS_CLM_3SHIGI_SHIGIJUN + 1, intParamExcelRowIndex, C090405EXECUTE.CS_CLM_3SHIGI_SHIGIJUN + 1, ExcelBaseClass.MyLinePosition.Top);
                // L1
                exlParamExcelFile.Line(intParamExcelRowIndex, C090405EXECUTE.CS_CLM_4SHIGI_SHIGIJUN + 1, intParamExcelRowIndex, C090405EXECUTE.CS_CLM_4SHIGI_SHIGIJUN + 1, ExcelBaseClass.MyLinePosition.Top);
                // N1
                exlParamExcelFile.Line(intParamExcelRowIndex, C090405EXECUTE.CS_CLM_5SHIGI_SHIGIJUN + 1, intParamExcelRowIndex, C090405EXECUTE.CS_CLM_5SHIGI_SHIGIJUN + 1, ExcelBaseClass.MyLinePosition.Top);
                // P1:S1
                exlParamExcelFile.Line(intParamExcelRowIndex, C090405EXECUTE.CS_CLM_6SHIGI_SHIGIJUN + 1, intParamExcelRowIndex, C090405EXECUTE.CS_RIGHT_END_CLM, ExcelBaseClass.MyLinePosition.Top);
                // A1:A1
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 1, ExcelBaseClass.MyLinePosition.Left);
                // A1:S1
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, C090405EXECUTE.CS_RIGHT_END_CLM, ExcelBaseClass.MyLinePosition.Right);
                // A1:S1
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, C090405EXECUTE.CS_RIGHT_END_CLM, ExcelBaseClass.MyLinePosition.Vertical);
                #endregion
                #region 二行目以降の罫線
                // The top-border calls above leave columns 7, 9, 11, 13 and 15 (the ORD columns)
                // out of the title row's top line. This frame then covers two rows per competitor:
                // for example, title row 9 with 3 competitors gives rows 10 to 15.
                exlParamExcelFile.Line(intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 1 + (2 * dwResultAfterJyuniSort.Count) - 1, C090405EXECUTE.CS_RIGHT_END_CLM, ExcelBaseClass.MyLinePosition.FreamAndVertical);
                #endregion

                #region 列タイトルの設定
                // SetColumnTitle writes at the given row but cannot move the caller's row, so the
                // advance to the first competitor row is done here.
                SetColumnTitle(intParamExcelRowIndex, exlParamExcelFile);
                intParamExcelRowIndex++;
                #endregion

                #region フィールド汎用クラス
                int intLaneNo;
                bool bilCheckDisplay;
                decimal decKirokuChi;
                string strDisplayKirokuChi;
                int intShumokuKB;
                int intKirokuKB;

                // One RecordingUnits instance formats every trial mark and every record in the
                // list.
                RecordingUnits ruTrackField = new RecordingUnits();
                #endregion

                #region 成績表示クラス

                // Within each pass, intParamExcelRowIndex is the competitor's upper row R, and the
                // lower row is R+1.
                for (int US_SelectPointer = 0; US_SelectPointer < dwResultAfterJyuniSort.Count; US_SelectPointer++)
                {
                    drowResultParam = dwResultAfterJyuniSort[US_SelectPointer].Row;

                    #region 順位

                    //レーン
                    intLaneNo = MyParse.TO_Int(drowResultParam["LANE"]);
                    //順位表示判定
                    strDisplayKirokuChi = XmlCov.JyuniDisplayCov(MyParse.TO_Int(drowResultParam["JYUNI"]), out bilCheckDisplay);

                    // JyuniDisplayCov turns JYUNI into the rank text and sets bilCheckDisplay.
                    // That flag later decides whether trial marks are written and is passed on to
                    // the comment shortening. Rank, order and number all go to the lower row.
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 0 + 1, 1, strDisplayKirokuChi, exlFormatUserKana);
                    #endregion

                    #region レーン、選手番号名前の表示（印刷用に整備）
                    // レーン
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 0 + 1, 2, intLaneNo.ToString(), exlFormatUserKana);
                    // 選手番号
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 0 + 1, 3, MyParse.TO_Char(drowResultParam["NUMBER"]), exlFormatUserKana);

                    //競技者名カナの表示設定（１：表示）
                    if (PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1"))
                    {
                        // フリガナ
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 0, 1 + 3, MyParse.TO_Char(drowResultParam["KYOGISYAKANA"]), exlFormatSyozoku);
                    }
                    // 名前
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 0 + 1, 1 + 3, IniCov.Write_Shimei(MyParse.TO_Char(drowResultParam["KYOGISYAMEI"]), MyParse.TO_Char(drowResultParam["GAKUNEN"]), MyParse.TO_Char(drowResultParam["SEINEN"])), exlFormatUserKana);
                    #endregion


                    #region 所属表示

                    //所属地名表示
                    if (IniCov.Visible_Syozokuchi)
                    {
                        // The affiliation area name goes to the upper row above the affiliation,
                        // and only when that display setting is on.
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 0, 1 + 4, MyParse.TO_Char(drowResultParam["SYOZOKUTIMEI"]), exlFormatSyozoku);
                    }
                    if (IniCov.Visible_Syozoku)
                    {
                        string strShozoku = MyParse.TO_Char(drowResultParam["SYOZOKUMEI"]);
                        if (IniCov.Visible_SyozokuKana)
                        {
                            string strCheck = MyParse.TO_Char(drowResultParam["SYOZOKUKANA"]);
                            // With a non-empty kana, the cell reads name(kana); for example, X
                            // with kana Y becomes X(Y). An empty kana leaves the bare name.
                            if (!strCheck.Equals(string.Empty))
                            {
                                string strKana = MyParse.TO_Char(drowResultParam["SYOZOKUKANA"]);
                                strShozoku = string.Format("{0}({1})", strShozoku, strKana);
                            }

                            // Column 5 is widened to 18 once per competitor whenever the kana
                            // option is on, even when that competitor's kana is empty.
                            exlParamExcelFile.ColumnWidthChange(1 + 4, 18);
                        }
                        // The affiliation, with or without kana, is written on the lower row in
                        // column 5.
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 0 + 1, 1 + 4, strShozoku, exlFormatUserKana);
                    }
                    #endregion

                    #region 記録の設定(1～6・記録)
                    //種目・記録区分
                    intShumokuKB = MyParse.TO_Int(drowResultParam["SYUMOKUKUBUN"]);
                    // The event kind and record kind read here drive the unit conversion of both
                    // the trial marks and the final record.
                    intKirokuKB = MyParse.TO_Int(drowResultParam["KIROKUKUBUN"]);

                    // When the rank flag is false, no trial marks or trial orders are written for
                    // this competitor. The record and comment are still written.
                    if (bilCheckDisplay)
                    {
                        #region 出力
                        // Lane is the only key that links a competitor to rows in the trial table.
                        // The filter is replaced for each competitor.
                        dwShigiInfomation.RowFilter = "LANE = " + intLaneNo.ToString();
                        //試技結果は６段と設定
                        int intColIndex = 6;
                        for (int index2 = 0; index2 < dwShigiInfomation.Count; index2++)
                        {
                            // Trial rows are placed in view order. The first trial goes to column
                            // 6 with its order at 7, the second to 8 and 9, and so on. A sixth
                            // trial lands at 16, and its order call gets column 17, which matches
                            // no case and writes nothing, so the record column is left to the
                            // write below.
                            DataRow rowItem = dwShigiInfomation[index2].Row;

                            #region データを取り出し
                            decKirokuChi = MyParse.TO_Decimal(rowItem["SIGIKIROKU"]);
                            #endregion

                            #region 試技記録
                            //試技記録
                            this.OutputSigi(intShumokuKB, intKirokuKB, ruTrackField, rowItem, intParamExcelRowIndex + 0 + 1, intColIndex, exlParamExcelFile);
                            #endregion

                            #region 試技順位ORD
                            // The trial order comes from the competitor's result row, not from the
                            // trial row. The column number alone selects which of the order fields
                            // is read.
                            OutputTopSensyutuSigiJyn(drowResultParam, intParamExcelRowIndex + 0 + 1, intColIndex + 1, exlParamExcelFile);
                            #endregion

                            intColIndex += 2;
                        }
                        #endregion
                    }
                    //記録
                    decKirokuChi = MyParse.TO_Decimal(drowResultParam["KIROKU"]);
                    // The final record is converted with the same units, event kind and record
                    // kind as the trial marks.
                    strDisplayKirokuChi = ruTrackField.ConvertDisplay(intShumokuKB, intKirokuKB, decKirokuChi);

                    // Column 17 sits between the last trial column (16) and the narrow blank
                    // column (18).
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 0 + 1, 17, strDisplayKirokuChi, exlFormatUserKana);
                    #endregion

                    #region m_コメント
                    // CommentCov.CovRyaku gets the comment text, the rank flag and bilUnder =
                    // true, and its result is written to the comment column.
                    bool bilUnder = true;
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 0 + 1, C090405EXECUTE.CS_RIGHT_END_CLM, CommentCov.CovRyaku(MyParse.TO_Char(drowResultParam["COMMENT"]), bilCheckDisplay, bilUnder), exlFormatUserKana);
                    #endregion

                    // The comment cell is fitted to its text after writing, since comments vary in
                    // length.
                    exlParamExcelFile.TextFit(intParamExcelRowIndex + 0 + 1, C090405EXECUTE.CS_RIGHT_END_CLM);

                    #region 合計行の下罫線
                    // A1:S1
                    exlParamExcelFile.Line(intParamExcelRowIndex + 0 + 1, 1, intParamExcelRowIndex + 0 + 1, C090405EXECUTE.CS_RIGHT_END_CLM);
                    #endregion

                    // Moves to the next competitor's upper row. This makes the returned value one
                    // past the last lower row written.
                    intParamExcelRowIndex += 2;
                }

                #endregion

                return intParamExcelRowIndex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            #endregion
        }

        /// <summary>
        /// 列タイトルの設定処理
        /// </summary>
        /// <param name="intParamExcelRowIndex">行ポイント</param>
        /// <param name="exlParamExcelFile">Excel新基本クラス</param>
        private void SetColumnTitle(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Writes one heading row at the given row and draws a line across columns A to S. The
            // row height is then set to 21.
            try
            {
                #region Excelセル書式設定格納クラス生成
                ExcelWriteFormat exlFormatSorre = new ExcelWriteFormat();
                //Excelセル書式設定
                exlFormatSorre.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                ExcelWriteFormat exlFormatSigiChiSyouRadio = new ExcelWriteFormat();
                exlFormatSigiChiSyouRadio.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                exlFormatSigiChiSyouRadio.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;

                ExcelWriteFormat exlFormatHA = new ExcelWriteFormat();
                //Excelセル書式設定
                exlFormatHA.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                #endregion

                #region サブタイトル

                //順位
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", exlFormatSorre);
                //レーン
                exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", exlFormatSorre);
                //選手番号
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", exlFormatSorre);
                //名前区分名          
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1 + 3, "氏名", exlFormatHA);

                exlParamExcelFile.Write2(intParamExcelRowIndex, 1 + 4, "所属", exlFormatHA);


                //1回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", exlFormatSorre);               
                // Each ORD heading sits right after a trial heading but uses the next trial's
                // constant. Column 7 after 1回目 is CS_CLM_2SHIGI_SHIGIJUN, and so on, up to column
                // 15 after 5回目, which is CS_CLM_6SHIGI_SHIGIJUN. 6回目 at 16 has no ORD column.
                exlParamExcelFile.Write2(intParamExcelRowIndex, C090405EXECUTE.CS_CLM_2SHIGI_SHIGIJUN, "ORD", exlFormatSigiChiSyouRadio);

                //2回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6 + 2, "2回目", exlFormatSorre);
                exlParamExcelFile.Write2(intParamExcelRowIndex, C090405EXECUTE.CS_CLM_3SHIGI_SHIGIJUN, "ORD", exlFormatSigiChiSyouRadio);
                //3回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6 + 4, "3回目", exlFormatSorre);
                exlParamExcelFile.Write2(intParamExcelRowIndex, C090405EXECUTE.CS_CLM_4SHIGI_SHIGIJUN, "ORD", exlFormatSigiChiSyouRadio);
                //4回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6 + 6, "4回目", exlFormatSorre);
                exlParamExcelFile.Write2(intParamExcelRowIndex, C090405EXECUTE.CS_CLM_5SHIGI_SHIGIJUN, "ORD", exlFormatSigiChiSyouRadio);
                //5回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6 + 8, "5回目", exlFormatSorre);
                exlParamExcelFile.Write2(intParamExcelRowIndex, C090405EXECUTE.CS_CLM_6SHIGI_SHIGIJUN, "ORD", exlFormatSigiChiSyouRadio);
                //6回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 16, "6回目", exlFormatSorre);
        
                //記録
                exlParamExcelFile.Write2(intParamExcelRowIndex, 17, "記録", exlFormatSorre);
                //コメント
                exlParamExcelFile.Write2(intParamExcelRowIndex, C090405EXECUTE.CS_RIGHT_END_CLM, "ｺﾒﾝﾄ", exlFormatSorre);

                //A1:S1
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, C090405EXECUTE.CS_RIGHT_END_CLM);
                //行の高さ
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, exlFormatSorre);

                #endregion
                #region 次の行に
                intParamExcelRowIndex += 1;
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 列の非表示を設定
        /// </summary>
        /// <param name="exlParamExcelFile">Excel新基本クラス</param>
        private void SetColumnHidden(ExcelExClass exlParamExcelFile)
        {
            try
            {
                // All five ORD columns and blank column 18 are first passed false. Only columns
                // passed true later in this method end up in a different state.
                exlParamExcelFile.Hidden(false, false, C090405EXECUTE.CS_CLM_2SHIGI_SHIGIJUN);
                exlParamExcelFile.Hidden(false, false, C090405EXECUTE.CS_CLM_3SHIGI_SHIGIJUN);
                exlParamExcelFile.Hidden(false, false, C090405EXECUTE.CS_CLM_4SHIGI_SHIGIJUN);
                exlParamExcelFile.Hidden(false, false, C090405EXECUTE.CS_CLM_5SHIGI_SHIGIJUN);
                exlParamExcelFile.Hidden(false, false, C090405EXECUTE.CS_CLM_6SHIGI_SHIGIJUN);
                exlParamExcelFile.Hidden(false, false, C090405EXECUTE.CS_CLM_BLANK);

                // 印刷帳票レイアウトにより切替える
                if (this.mCyohyoLayoutORD == true)
                {
                    // 先頭試技者リストが設定されていら処理
                    if (ValueTopSensyutuShigiList.Count > 0)
                    {
                        // 設定済試技ORD列数を保存するカウンタ
                        int intColsSet = 0;
                        // 全部の試技ORD表示対象との設定
                        foreach (int item in this.ValueTopSensyutuShigiList)
                        {
                            #region ORD列表示
                            // List values 0 to 4 map to the ORD columns at 7, 9, 11, 13 and 15.
                            // Any other value touches no column but is still counted in
                            // intColsSet.
                            switch (item)
                            {
                                // 2回目ORD列
                                case 0:
                                    exlParamExcelFile.Hidden(true, false, C090405EXECUTE.CS_CLM_2SHIGI_SHIGIJUN);
                                    break;
                                // 3回目ORD列
                                case 1:
                                    exlParamExcelFile.Hidden(true, false, C090405EXECUTE.CS_CLM_3SHIGI_SHIGIJUN);
                                    break;
                                // 4回目ORD列
                                case 2:
                                    exlParamExcelFile.Hidden(true, false, C090405EXECUTE.CS_CLM_4SHIGI_SHIGIJUN);
                                    break;
                                // 5回目ORD列
                                case 3:
                                    exlParamExcelFile.Hidden(true, false, C090405EXECUTE.CS_CLM_5SHIGI_SHIGIJUN);
                                    break;
                                // 6回目ORD列
                                case 4:
                                    exlParamExcelFile.Hidden(true, false, C090405EXECUTE.CS_CLM_6SHIGI_SHIGIJUN);
                                    break;
                            }
                            #endregion

                            // カウンタ更新
                            ++intColsSet;
                        }

                        // ORD列が２列未満の場合は空白列を表示する
                        if (intColsSet < 2)
                        {
                            // For example, a list holding only 1 passes true for column 9, leaves
                            // the count at 1, and so also passes true for column 18. With two or
                            // more entries, column 18 stays as set above. With an empty list, none
                            // of the six columns is passed true.
                            exlParamExcelFile.Hidden(true, false, C090405EXECUTE.CS_CLM_BLANK);
                        }
                    }
                }
                else
                {
                    // ORD列に空レイアウトを表示
                    exlParamExcelFile.Hidden(true, false, C090405EXECUTE.CS_CLM_BLANK);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 試技記録の表示
        /// </summary>
        /// <param name="intParamShumokuKB">種目区分</param>
        /// <param name="intParamKirokuKB">記録区分</param>
        /// <param name="rduParamRecordingUnits">XML単体クラス</param>
        /// <param name="dtrParamShigiRow">試技行</param>
        /// <param name="intParamRowIndex">行ポイント</param>
        /// <param name="intParamColumnIndex">列ポイント</param>
        /// <param name="exlParamExcelFile">Excel新基本クラス</param>
        private void OutputSigi(int intParamShumokuKB, int intParamKirokuKB, RecordingUnits rduParamRecordingUnits, DataRow dtrParamShigiRow, int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {
            #region 書式エイリアス
            // Each call builds its own 8-point format, matching the lower-row text in the main
            // list.
            ExcelWriteFormat exlFormatUserKana = new ExcelWriteFormat();
            exlFormatUserKana.SetFontSize = 8;
            #endregion

            #region 試技記録

            decimal decShigiKirokuChi = MyParse.TO_Decimal(dtrParamShigiRow["SIGIKIROKU"]);

            // 試技記録の表示
            if (this.Output_Sigi(decShigiKirokuChi, intParamRowIndex, intParamColumnIndex, exlParamExcelFile) == true)
            {
                // 試技記録の表示処理（表示できる時のみ書き出し）
                string strDisplayTaikaiKirokuChi = rduParamRecordingUnits.ConvertDisplay(intParamShumokuKB, intParamKirokuKB, decShigiKirokuChi);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strDisplayTaikaiKirokuChi, exlFormatUserKana);
            }
            #endregion
        }

        /// <summary>
        /// 試技順位の表示
        /// </summary>
        /// <param name="drParamResultRow">成績データの行</param>
        /// <param name="intParamRowIndex">行ポイント</param>
        /// <param name="intParamColumnIndex">列ポイント</param>
        /// <param name="exlParamExcelFile">Excel新基本クラス</param>
        private void OutputTopSensyutuSigiJyn(DataRow drParamResultRow, int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {
            #region 書式エイリアス
            ExcelWriteFormat exlFormatUserKana = new ExcelWriteFormat();
            exlFormatUserKana.SetFontSize = 8;
            #endregion

            // Stays 0 for a column with no case (for example 17 after a sixth trial), so nothing
            // is written for it.
            int intSigiJunni = 0;

            // The case labels are the ORD column constants. Column 7 reads 2SHIGI_SHIGIJUN, column
            // 9 reads 3SHIGI_SHIGIJUN, and so on, up to column 15 reading 6SHIGI_SHIGIJUN.
            switch (intParamColumnIndex)
            {
                case CS_CLM_2SHIGI_SHIGIJUN:    //２回目
                    intSigiJunni = MyParse.TO_Int(drParamResultRow["2SHIGI_SHIGIJUN"]);
                    break;
                case CS_CLM_3SHIGI_SHIGIJUN:    //３回目
                    intSigiJunni = MyParse.TO_Int(drParamResultRow["3SHIGI_SHIGIJUN"]);
                    break;
                case CS_CLM_4SHIGI_SHIGIJUN:    //４回目
                    intSigiJunni = MyParse.TO_Int(drParamResultRow["4SHIGI_SHIGIJUN"]);
                    break;
                case CS_CLM_5SHIGI_SHIGIJUN:    //５回目
                    intSigiJunni = MyParse.TO_Int(drParamResultRow["5SHIGI_SHIGIJUN"]);
                    break;
                case CS_CLM_6SHIGI_SHIGIJUN:    //６回目
                    intSigiJunni = MyParse.TO_Int(drParamResultRow["6SHIGI_SHIGIJUN"]);
                    break;
            }

            // Zero or negative orders leave the cell blank, so competitors without an order show
            // nothing there.
            if (0 < intSigiJunni)
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, intSigiJunni.ToString(), exlFormatUserKana);
            }
        }

        /// <summary>
        /// 帳票レイアウト設定
        /// </summary>
        private void CyohyoLayoutSelect()
        {
            // Must run before SetColumnHidden, which reads the flag set here.
            try
            {
                // "0" selects the layout without ORD columns, and "1", "2" or "3" the layout with
                // them. Any other value leaves the flag as it was, which is false on a new
                // instance.
                switch (PrivateProFile.PrintTop8DistanceResult)
                {
                    case "0":
                        {
                            //ORD列なしのレイアウト
                            mCyohyoLayoutORD = false;
                            break;
                        }
                    case "1":
                    case "2":
                    case "3":
                        {
                            //ORD列ありのレイアウト
                            mCyohyoLayoutORD = true;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
