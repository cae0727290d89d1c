/*
 * Writes an Excel result list for a height-jump round from ValueDataSet: table 0 athletes, table 1
 * attempts, optional table 2 jump-offs. Execute opens the template picked by ValueCyohyoID and
 * writes the header; MainList prints round and group lines, then calls Write_Hyou for the main
 * table and, for C090201 and C090202, KetteiSenHyo for each jump-off. Write_Hyou first calls
 * OutputHyoHeader, which places distinct heights eight per row and returns a SigiChiSort mapping
 * each height to the cell where athlete marks go. Each step returns the next free row, and
 * m_intHeaderRowPlus2, set by OutputHyoHeader, sizes Execute's print area.
 */
#region ｶｽﾀﾑｸﾗｽの使用
using System;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
#endregion

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    /// 跳躍高さ　決勝　集計表の作成クラス(混成跳躍)
    /// </summary>
    /// <remarks>
    /// </remarks>
    internal class C090202EXECUTE : BaseExecute
    {
        /// <summary>
        /// Header rows beyond the minimum of two, written by every OutputHyoHeader call; Execute
        /// reads it after MainList returns, so the value left by the last table drawn (a jump-off
        /// table when one exists) is the one added to the print-area start row.
        /// </summary>
        private int m_intHeaderRowPlus2;	        // INDEXを戻す行
        /// <summary>
        /// Turns attempt codes into marks through Conv and classifies them through GetId; created
        /// at the start of Execute and set to null once EndJob has run.
        /// </summary>
        private AttemptResult m_AttemptResult;		// 試技結果
        /// <summary>
        /// Formats record values from event kind and record kind; used for the passing mark in the
        /// round line and for the record column.
        /// </summary>
        private RecordingUnits m_RecordingUnits;	// 記録単位
        /// <summary>
        /// Turns the PLUS value into the pass text written to column 31 for report C090201.
        /// </summary>
        private AdvancingType m_AdvancingType;		// 進出ﾏｰｸ
        /// <summary>
        /// Created and released together with the other helper fields in Execute.
        /// </summary>
        private EventState m_EventState;            // 種目ｽﾃｰﾀｽ
        /// <summary>
        ///  跳躍高さ　決勝　集計表の作成(混成含む)
        /// </summary>		
        /// <returns></returns>
        internal void Execute()
        {
			int intExcelRowIndex;
			int intRowPlus2;
            ExcelExClass exlExcel = null;

            try
            {
                m_AttemptResult = new AttemptResult();
                m_RecordingUnits = new RecordingUnits();
                m_AdvancingType = new AdvancingType();
                m_EventState = new EventState();

                string strTemplateFile = string.Empty;
                int intPrefixLength = 0;
                // Picks the template and the prefix row count added to the print-area start row;
                // all three handled report IDs use five. Any other ID leaves an empty path and a
                // prefix of zero.
                switch (ValueCyohyoID)
                {
                    case BaseInfo.Cyohyo.C090201:
                        strTemplateFile = @"\ResultRegistration\090201リザルトリスト（跳躍高さ予選）.xls";
                        intPrefixLength = 5;
                        break;

                    case BaseInfo.Cyohyo.C090202:
                        strTemplateFile = @"\ResultRegistration\090202リザルトリスト（跳躍高さ）.xls";
                        intPrefixLength = 5;
                        break;

                    case BaseInfo.Cyohyo.C090502:
                        strTemplateFile = @"\ResultRegistration\090502リザルトリスト（混成跳躍高さ予選）.xls";
                        intPrefixLength = 5;
                        break;
                }
                // The template path and the output path are both built from the same relative file
                // name.
                exlExcel = new ExcelExClass(ValueOutputFlg, GetTempletePath(strTemplateFile), GetOutPath(strTemplateFile));

                // 定義ファイルオープン
                exlExcel.Open();

				intExcelRowIndex = 32;

				// ﾍｯﾀﾞｰ部分
				intRowPlus2 = Output_Header3(intExcelRowIndex, exlExcel);

                // ﾒｲﾝﾘｽﾄ
                intExcelRowIndex = MainList(intRowPlus2 + 1, exlExcel);

                // ﾌｯﾀｰ部分
                exlExcel.PageLeftFooder("&09" + CommentCov.FooterText());

                // ｼｰﾄ名対応
                exlExcel.SetSheetMei("{0}", new string[] { m_KumiMeiForSheetMei });

                // 印刷範囲
                intRowPlus2 = intRowPlus2 + intPrefixLength + m_intHeaderRowPlus2;
                // MainList returns the row after the last one it wrote, so stepping back one gives
                // the last printed row; a return of 60 makes 59 the bottom row.
                intExcelRowIndex--;
                // Example: if Output_Header3 returned 20 and the last table header spanned three
                // rows, the start row passed here is 20 + 5 + 1 = 26 and SetPageBreakLine gets 27
                // as its first row; the last column, 32, is the width of the main table.
                exlExcel.SetPrintArea(1, intRowPlus2, intRowPlus2 + 1, 1, intExcelRowIndex, 32);
                exlExcel.SetPageBreakLine(mSyumokuKbn, ValueSubNo, intRowPlus2 + 1, intExcelRowIndex);

            // Write_Hyou appends kana in parentheses to the affiliation in column 5 only when both
            // settings are on, so the column is widened only in that case.
            if (IniCov.Visible_Syozoku && IniCov.Visible_SyozokuKana)
            {
                // 所属かな表示の場合
                exlExcel.ColumnWidthChange(5, 18);
            }

			// 処理終了
			exlExcel.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO, ValueKumiNo);

				// The Excel object and helpers are released only after EndJob has run; on failure
				// the catch block disposes the Excel object instead.
				exlExcel = null;
                m_AttemptResult = null;
                m_RecordingUnits = null;
                m_AdvancingType = null;
                m_EventState = null;

            }
            catch (Exception ex)
            {
                // ﾌｧｲﾙ解放
                if (exlExcel != null) exlExcel.Dispose();
                exlExcel = null;
                throw ex;
            }
        }

        /// <summary>
        /// ﾒｲﾝ
        /// </summary>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <returns></returns>
        private int MainList(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            try
            {
                string strRoundMei;     // ラウンド名

                // The same sort ID orders the athlete table here and every jump-off table in
                // KetteiSenHyo.
                ResultSort clsResultSort = new ResultSort(ValueSortID);

                // 書式
                ExcelWriteFormat fmtWriteFormat = new ExcelWriteFormat();
                fmtWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                
                // Each row of dtvInf becomes one athlete block in Write_Hyou; its first row also
                // supplies the round name, passing mark and event kind used below.
                DataView dtvInf = clsResultSort.JyuniAfterSort(mSyumokuKbn, ValueDataSet.Tables[0], ValueSortFlg);

                //順位確定外のデータを取り除く
                DataView dtvSelectJyuni = new DataView(ValueDataSet.Tables[1]);
                // Keeps rows whose EXTEND2 is empty or '0'; a row with any other EXTEND2 value is
                // left out of the main table's heights and marks.
                dtvSelectJyuni.RowFilter = "NOT(0 < LEN(EXTEND2) AND EXTEND2 <> '0')";
                DataTable dtbJyuniSelect = dtvSelectJyuni.ToTable();
                //順位確定外を除いた記録順Dataview
                DataView dtvSigijyunsort = new DataView(dtbJyuniSelect);
                // Sorting by SIGITI gives OutputHyoHeader its ascending height list and gives
                // Write_Hyou each athlete's attempts in height order once it filters the view by
                // lane.
                dtvSigijyunsort.Sort = "SIGITI";
                

                // With no athletes the round and group lines are skipped, and Write_Hyou still
                // draws the table header but no athlete rows.
                if (0 < dtvInf.Count)
                {

                    // ラウンド
                    strRoundMei = MyParse.TO_Char(dtvInf[0].Row["ROUNDMEI"]);


                    // Every branch uses three rows before the table: the round line, one spare row
                    // and the group line; C090502 writes no round text and only sets that row's
                    // height to 15.
                    switch (ValueCyohyoID)
                    {
                        case BaseInfo.Cyohyo.C090202:
                            OutputRound(strRoundMei, intParamExcelRowIndex, 1, exlParamExcelFile);
                            intParamExcelRowIndex = intParamExcelRowIndex + 2;

                            // 組番号
                            int intKumiBan = MyParse.TO_Int(dtvInf[0].Row["KUMINO"]);
                            OutputKumi(ValueKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
                            intParamExcelRowIndex = intParamExcelRowIndex + 1;
                            break;

                        case BaseInfo.Cyohyo.C090201:
                            decimal decTukakiroku = MyParse.TO_Decimal(dtvInf[0].Row["TUKAKIROKU"]);
                            int intSyumokuKbn = MyParse.TO_Int(dtvInf[0].Row["SYUMOKUKUBUN"]);
                            int intKiroku = MyParse.TO_Int(dtvInf[0].Row["KIROKUKUBUN"]);
                            // TUKAKIROKU is formatted by RecordingUnits with the event kind and
                            // record kind of the first athlete row, then appended to the round
                            // name.
                            OutputRound(strRoundMei + "　通過記録 " + m_RecordingUnits.ConvertDisplay(intSyumokuKbn, intKiroku, decTukakiroku), intParamExcelRowIndex, 1, exlParamExcelFile);
                            intParamExcelRowIndex = intParamExcelRowIndex + 2;

                            // 組番号
                            intKumiBan = MyParse.TO_Int(dtvInf[0].Row["KUMINO"]);
                            OutputKumi(ValueKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
                            intParamExcelRowIndex = intParamExcelRowIndex + 1;
                            break;

                        case BaseInfo.Cyohyo.C090502:
                            // ﾗｳﾝﾄﾞ名
                            ExcelWriteFormat wfParamFormat = new ExcelWriteFormat();
                            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, wfParamFormat);
                            intParamExcelRowIndex = intParamExcelRowIndex + 2;

                            // 組番号
                            intKumiBan = MyParse.TO_Int(dtvInf[0].Row["KUMINO"]);
                            OutputKumi(ValueKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
                            intParamExcelRowIndex = intParamExcelRowIndex + 1;
                            break;
                    }
                }

                // 決勝記録
                intParamExcelRowIndex = Write_Hyou(intParamExcelRowIndex, dtvInf, dtvSigijyunsort, exlParamExcelFile, true);

                // 決定戦ページ
                switch (ValueCyohyoID)
                {
                    // Only these two reports print jump-off tables; C090502 ends after the main
                    // table.
                    case BaseInfo.Cyohyo.C090201:   // 跳躍高さ予選
                    case BaseInfo.Cyohyo.C090202:   // 跳躍高さ決勝
                        intParamExcelRowIndex = KetteiSenHyo(intParamExcelRowIndex, exlParamExcelFile);
                        break;
                }

                return intParamExcelRowIndex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 決定戦の表を出力します
        /// </summary>
        private int KetteiSenHyo(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            try
            {
                //決定戦データが無い場合
                if (ValueDataSet.Tables.Count < 3)
                {
                    return intParamExcelRowIndex;
                }
                if (ValueDataSet.Tables[2] == null)
                {
                    return intParamExcelRowIndex;
                }
                if (ValueDataSet.Tables[2].Rows.Count <= 0)
                {
                    return intParamExcelRowIndex;
                }

                // 決勝戦の順位付けのデータのみを抽出
                DataView dtvKetteisenRecord = new DataView(ValueDataSet.Tables[2]);

                //決定戦から順位付けの対象となるレコードを収集
                dtvKetteisenRecord.RowFilter = "0 < LEN(KETTEISENNO) AND KETTEISENNO <> '0'";
                // The filter keeps rows with a non-empty KETTEISENNO other than '0'; ToTable(true,
                // ...) then keeps one row per distinct name and number pair, so each jump-off is
                // printed once.
                DataTable dtbKetteisenNo = dtvKetteisenRecord.ToTable(true, new string[] { "JYUNIKETTEISENMEI", "KETTEISENNO" });

                //決定戦NoのInt型の列を追加
                dtbKetteisenNo.Columns.Add("NO", typeof(int));

                //決定戦のNoをソート用に変換して格納後、決定戦No順でDataView作る
                DataView dtvKetteisenNo = new DataView(dtbKetteisenNo);
                DataRow drwIndexKetteiWk;
                // The parsed copy in NO gives a numeric order, 2 before 10 even when KETTEISENNO
                // is text, and any value parsed below zero is replaced by int.MaxValue so it sorts
                // last.
                for (int ii = 0; ii < dtvKetteisenNo.Count; ii++)
                {
                    drwIndexKetteiWk = dtvKetteisenNo[ii].Row;

                    //未入力は末尾にソートするための配慮
                    int intIndexKetteiNo = MyParse.TO_Int(drwIndexKetteiWk["KETTEISENNO"]);
                    if (intIndexKetteiNo < 0)
                    {
                        intIndexKetteiNo = int.MaxValue;
                    }

                    drwIndexKetteiWk["NO"] = intIndexKetteiNo;
                }
                dtvKetteisenNo.Sort = "NO";

                //抽出した決定戦の数だけ繰り返す
                for (int intIndex = 0; intIndex < dtvKetteisenNo.Count; intIndex++)
                {
                    DataRow drwIndex = dtvKetteisenNo[intIndex].Row;
                    int intKetteisenNoIndex = MyParse.TO_Int(drwIndex["KETTEISENNO"]);
                    // Rows whose parsed KETTEISENNO equals int.MaxValue are skipped; every other
                    // row produces one titled table.
                    if (intKetteisenNoIndex != int.MaxValue)
                    {
                        string strKetteisenNo = MyParse.TO_Char(drwIndex["KETTEISENNO"]);
                        string strJyuniKetteisenMei = MyParse.TO_Char(drwIndex["JYUNIKETTEISENMEI"]);

                        // タイトル書式
                        ExcelWriteFormat wfKetteiTitle = new ExcelWriteFormat();
                        wfKetteiTitle.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                        wfKetteiTitle.SetFontSize = 12;
                        wfKetteiTitle.SetFontBold = true;

                        // 決定戦順位付けのタイトル
                        intParamExcelRowIndex = intParamExcelRowIndex + 1;
                        // One blank row is left above each title, and the title row gets height
                        // 15.
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 1, strJyuniKetteisenMei, wfKetteiTitle);
                        exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, wfKetteiTitle);
                        intParamExcelRowIndex = intParamExcelRowIndex + 1;

                        //決定戦順位付け対象データを出力
                        dtvKetteisenRecord.RowFilter = string.Format("KetteisenNO = '{0}'", strKetteisenNo);
                        // One row per distinct athlete in this jump-off; Write_Hyou reads these
                        // columns for number, names and affiliations, and LANE links each athlete
                        // to the attempt rows below.
                        DataTable dtbKetteisen = dtvKetteisenRecord.ToTable(true, new string[] { "JYUNI", "LANE", "NUMBER",
                                                                                            "KYOGISYAKANA", "KYOGISYAMEI", 
                                                                                            "GAKUNEN", "SEINEN", 
                                                                                            "SYOZOKUTIMEI", "SYOZOKUMEI", "SYOZOKUKANA" });
                        //記録専用の列
                        dtbKetteisen.Columns.Add("KIROKU", typeof(decimal));
                        // KIROKU is added as a decimal column with no values set, then the same
                        // ResultSort as the main table orders the athletes.
                        ResultSort clsResultSort = new ResultSort(ValueSortID);
                        DataView dtvSortKetteisen = clsResultSort.JyuniAfterSort(mSyumokuKbn, dtbKetteisen, ValueSortFlg);

                        //決定戦の順位付けの記録を出力
                        dtvKetteisenRecord.RowFilter = string.Format("(KetteisenNO = '{0}') AND KETTEISENNO = KETTEISENFLG", strKetteisenNo);
                        // Only rows whose KETTEISENNO equals KETTEISENFLG become marks; sorting by
                        // SIGIJYUN puts them in attempt order, which OutputHyoHeader also uses to
                        // order its header cells.
                        DataTable dtbKetteisenSigi = dtvKetteisenRecord.ToTable();
                        DataView dtvSigijyunkettei = new DataView(dtbKetteisenSigi);
                        dtvSigijyunkettei.Sort = "SIGIJYUN";

                        // false selects the jump-off layout, columns 3 to 29, without rank, lane,
                        // record or comment columns; the returned row is where the next jump-off
                        // starts.
                        intParamExcelRowIndex = Write_Hyou(intParamExcelRowIndex, dtvSortKetteisen, dtvSigijyunkettei, exlParamExcelFile, false);
                    }
                }
                return intParamExcelRowIndex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Draws borders and header cells for a table starting at the incoming
        /// intParamExcelRowIndex, moves that row to the first athlete row, outputs the rows per
        /// athlete block in intParamRowRange and returns the height-to-cell map. The header and
        /// every athlete block use intParamRowRange rows, at least two, and the borders already
        /// reach down intParamKyougishaSuu blocks below the header.
        /// </summary>
        private SigiChiSort OutputHyoHeader(DataView dtvParamShigichiInf, ref int intParamExcelRowIndex, int intParamKyougishaSuu, ExcelExClass exlParamExcelFile, bool blnParamIsMainHyou, out int intParamRowRange)
        {
            try
            {
                int intColEnd;
                int intColHyoStart;

                //右寄せ
                ExcelWriteFormat wfParamFormat1 = new ExcelWriteFormat();
                // Size 8, right aligned, for the height labels in the header cells.
                wfParamFormat1.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;
                wfParamFormat1.SetFontSize = 8;

                //中央寄せ
                ExcelWriteFormat wfParamFormat2 = new ExcelWriteFormat();
                wfParamFormat2.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                //左寄せ
                ExcelWriteFormat wfParamFormat3 = new ExcelWriteFormat();
                wfParamFormat3.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                // Jump-off tables drop the rank and lane columns on the left and the
                // record-to-comment columns on the right.
                if (blnParamIsMainHyou)
                {
                    // 決勝
                    intColEnd = 32;
                    intColHyoStart = 1;
                }
                else
                {
                    // 決定戦
                    intColEnd = 29;
                    intColHyoStart = 3;
                }

                int intRowIndexPrev = intParamExcelRowIndex;

                SigiChiSort clsSigichiSort = new SigiChiSort();

                DataTable dtbParamShigichiInf;
                DataView dtvParamShigichiUnique;
                // 決勝
                if (blnParamIsMainHyou == true)
                {
                    //順位確定重複しない記録の取得
                    dtbParamShigichiInf = dtvParamShigichiInf.ToTable(true, new string[] { "SIGITI" });
                    dtvParamShigichiUnique = new DataView(dtbParamShigichiInf);
                    dtvParamShigichiUnique.Sort = "SIGITI";
                }
                else
                {
                    //順位確定重複しない記録の取得
                    dtbParamShigichiInf = dtvParamShigichiInf.ToTable(true, new string[] { "SIGITI", "SIGIJYUN" });
                    // Here the distinct key includes SIGIJYUN and the order is SIGIJYUN first, so
                    // the same height can get more than one cell when it appears with different
                    // SIGIJYUN values.
                    dtvParamShigichiUnique = new DataView(dtbParamShigichiInf);
                    dtvParamShigichiUnique.Sort = "SIGIJYUN,SIGITI";
                }

                // 重複しない記録の数
                int intShigiMax = dtvParamShigichiUnique.Count;

            // ﾍｯﾀﾞｰの行数
            intParamRowRange = (int)Math.Ceiling(intShigiMax / 8.0);
            // Eight heights fit in one header row: 11 heights need ceil(11/8) = 2 rows and 20 need
            // 3; a result of 0, 1 or 2 becomes 2, since each athlete block needs a kana row and a
            // main row.
            if (2 < intParamRowRange) intParamExcelRowIndex = intParamExcelRowIndex + (intParamRowRange / 2 - 1);
            else intParamRowRange = 2;


                // Last row covered by the borders is the header plus one block per athlete: start
                // row 40, 5 athletes and 2 rows per block give 40 + 6 * 2 - 1 = 51.
                int intEndIndex = intRowIndexPrev + ((intParamKyougishaSuu + 1) * intParamRowRange) - 1;
                /* ﾍｯﾀﾞｰ部分の罫線 */
                // 順位-No
                exlParamExcelFile.Line(intRowIndexPrev, intColHyoStart, intEndIndex, 5, ExcelBaseClass.MyLinePosition.Vertical);
                // 名前-記録横罫線点線
                exlParamExcelFile.Line(intRowIndexPrev + intParamRowRange, 6, intEndIndex, 29, ExcelBaseClass.MyLinePosition.All, ExcelBaseClass.MyLineBold.B1_Hairline, ExcelBaseClass.MyLineStyle.Dot);

                // 名前-記録縦罫線点線
                for (int intColLine = 0; intColLine < 8; intColLine++)
                {
                    // A left border every three columns, from 6 to 27, separates the eight height
                    // cells.
                    exlParamExcelFile.Line(intRowIndexPrev, 6 + (intColLine * 3), intEndIndex, 6 + (intColLine * 3), ExcelBaseClass.MyLinePosition.Left);
                }
                // 記録-ﾒﾝﾄﾞ罫線
                if (blnParamIsMainHyou == true)
                {
                    // Main table only: vertical lines between the record, pass or points, and
                    // comment columns.
                    exlParamExcelFile.Line(intRowIndexPrev, 29, intEndIndex, 32, ExcelBaseClass.MyLinePosition.Vertical);
                }
                // 全体の罫線
                exlParamExcelFile.Line(intRowIndexPrev, intColHyoStart, intEndIndex, intColEnd, ExcelBaseClass.MyLinePosition.Fream);
                // 氏名横罫線
                exlParamExcelFile.Line(intRowIndexPrev + intParamRowRange - 1, intColHyoStart, intRowIndexPrev + intParamRowRange - 1, intColEnd);

                // ﾍｯﾀﾞｰ部分
                // 順位
                if (blnParamIsMainHyou == true)
                {
                    // Fixed header cells are merged over all header rows so their text spans the
                    // header whatever its height.
                    exlParamExcelFile.MergeCells(intRowIndexPrev, 1, intRowIndexPrev + intParamRowRange - 1, 1);
                    exlParamExcelFile.Write2(intRowIndexPrev, 1, "順位", wfParamFormat2);
                    exlParamExcelFile.MergeCells(intRowIndexPrev, 2, intRowIndexPrev + intParamRowRange - 1, 2);
                    exlParamExcelFile.Write2(intRowIndexPrev, 2, XmlCov.LeanTitle(), wfParamFormat2);
                }
                // No
                exlParamExcelFile.MergeCells(intRowIndexPrev, 3, intRowIndexPrev + intParamRowRange - 1, 3);
                exlParamExcelFile.Write2(intRowIndexPrev, 3, "ﾅﾝﾊﾞｰ", wfParamFormat2);
                // 名前
                exlParamExcelFile.MergeCells(intRowIndexPrev, 4, intRowIndexPrev + intParamRowRange - 1, 4);
                exlParamExcelFile.Write2(intRowIndexPrev, 4, "氏名", wfParamFormat3);
                // 学校名
                exlParamExcelFile.MergeCells(intRowIndexPrev, 5, intRowIndexPrev + intParamRowRange - 1, 5);
                exlParamExcelFile.Write2(intRowIndexPrev, 5, "所属", wfParamFormat3);

                // 記録部分（1つの枠あたり3列使う）
                string strSigiti;
                int intcount2 = 0;
                int intRow = 0;
                decimal decSigiti;
                string strSigijun;
                int intCol;

                int intRowIndexShift = intParamExcelRowIndex;
                intParamExcelRowIndex = intRowIndexPrev;

                //横に8記録ずつ横に入れていく
                for (int intColWk = 0; intColWk < 8; intColWk++)
                {
                    //縦の行初期化
                    intRow = intColWk;
                    //Row（縦）数初期化
                    intcount2 = 0;

                    // Slot c takes heights c, c+8, c+16 and so on down successive rows, so height
                    // i lands in row i / 8 and column 6 + 3 * (i % 8); the tenth height (i = 9)
                    // goes to row 1, column 9.
                    while (intRow < intShigiMax)
                    {
                        decSigiti = MyParse.TO_Decimal(dtvParamShigichiUnique[intRow].Row["SIGITI"]);
                        strSigiti = XmlCov.Write_Kiroku(decSigiti);

                        intCol = 6 + (intColWk * 3);
                        // Each height label spans three merged columns, which Write_Hyou fills
                        // left to right with that height's marks.
                        exlParamExcelFile.MergeCells(intParamExcelRowIndex + intcount2, intCol, intParamExcelRowIndex + intcount2, intCol + 2);
                        exlParamExcelFile.Write2(intParamExcelRowIndex + intcount2, intCol, strSigiti, wfParamFormat1);

                        // SigiChiSort records the header row offset and column of each cell so
                        // Write_Hyou can find where a height's marks go; jump-off cells also
                        // record SIGIJYUN so equal heights stay apart.
                        if (blnParamIsMainHyou == true)
                        {
                            // 順位確定列挙を記録の順位を基にして作成
                            clsSigichiSort.Add(intcount2, intCol, decSigiti);
                        }
                        else
                        {
                            //順位確定
                            strSigijun = MyParse.TO_Char(dtvParamShigichiUnique[intRow].Row["SIGIJYUN"]);
                            clsSigichiSort.Add(intcount2, intCol, decSigiti, strSigijun);
                        }

                        intRow = intRow + 8;
                        intcount2 = intcount2 + 1;
                    }
                }

                intParamExcelRowIndex = intRowIndexShift;

                /* その後の決勝固有のﾍｯﾀﾞｰ部分 */
                if (blnParamIsMainHyou == true)
                {

                    // 記録
                    exlParamExcelFile.MergeCells(intRowIndexPrev, 30, intRowIndexPrev + intParamRowRange - 1, 30);
                    exlParamExcelFile.Write2(intRowIndexPrev, 30, "記録", wfParamFormat2);

                    // Column 31 is headed pass for C090201 and points for C090502; C090202 leaves
                    // it blank.
                    switch (ValueCyohyoID)
                    {
                        case BaseInfo.Cyohyo.C090201:
                        case BaseInfo.Cyohyo.C090502:
                            exlParamExcelFile.MergeCells(intRowIndexPrev, 31, intRowIndexPrev + intParamRowRange - 1, 31);
                            if (ValueCyohyoID == BaseInfo.Cyohyo.C090201) exlParamExcelFile.Write2(intRowIndexPrev, 31, "通過", wfParamFormat2);
                            else exlParamExcelFile.Write2(intRowIndexPrev, 31, "得点", wfParamFormat2);
                            break;
                    }
                    exlParamExcelFile.MergeCells(intRowIndexPrev, 32, intRowIndexPrev + intParamRowRange - 1, 32);
                    exlParamExcelFile.Write2(intRowIndexPrev, 32, "ｺﾒﾝﾄ", wfParamFormat2);
                }

                //-----------------------------------------------
                // EXCEL用変数を書き換えて、次のヘッダー位置を確定
                //-----------------------------------------------
                intParamExcelRowIndex = intRowIndexPrev;
                // ﾍｯﾀﾞｰの場所だけ、明細値のセル位置から演算する
                intParamExcelRowIndex = intParamExcelRowIndex + intParamRowRange;

                // Rows beyond two: a three-row header stores 1, which Execute adds to its
                // print-area start row.
                m_intHeaderRowPlus2 = intParamRowRange - 2;

                return clsSigichiSort;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 試技結果の表を出力します
        /// </summary>
        /// <param name="intParamExcelStartRowIndex">初期値も兼ねる行</param>
        /// <param name="dtvParamKyougishaInf">競技者情報</param>
        /// <param name="dtvParamShigichiInf">試技記録</param>
        /// <param name="exlParamExcelFile">Excel Object</param>
        /// <param name="blnParamIsMainHyou">メイン表フラグ</param>
        /// <returns></returns>
        private int Write_Hyou(int intParamExcelStartRowIndex, DataView dtvParamKyougishaInf, DataView dtvParamShigichiInf, ExcelExClass exlParamExcelFile, bool blnParamIsMainHyou)
        {
            // ヘッダー部分を作成してrow数を取得
            int intRowIndexPrev;

            // Size 8 for each athlete's main row, size 7 for the kana and region row above it.
            ExcelWriteFormat wfParamFormat1 = new ExcelWriteFormat();
            wfParamFormat1.SetFontSize = 8;

            ExcelWriteFormat wfParamFormat3 = new ExcelWriteFormat();
            wfParamFormat3.SetFontSize = 7;


            DataTable dtbKyougishaInfTable = dtvParamShigichiInf.Table;

            // After this call intParamExcelStartRowIndex is the first athlete row and
            // intRowIndexPrev holds the rows per athlete block, not a row number.
            SigiChiSort clsSigichiSort = OutputHyoHeader(dtvParamShigichiInf, ref intParamExcelStartRowIndex, dtvParamKyougishaInf.Count, exlParamExcelFile, blnParamIsMainHyou, out intRowIndexPrev);

            //-----------------------------------------------
            // 部内出場者明細
            //-----------------------------------------------
            // 選手名を印刷する
            DataRow drwIndex;
            int intLane;

            // Set by JyuniDisplayCov for the main table and passed to CovRyaku together with the
            // comment.
            Boolean blnGenin = true;

            // Each athlete block uses intRowIndexPrev rows: kana name and region on the first row;
            // rank, lane, number, name and affiliation on the second; attempt marks on whichever
            // header row holds their height.
            for (int intCur = 0; intCur < dtvParamKyougishaInf.Count; intCur++)
            {
                drwIndex = dtvParamKyougishaInf[intCur].Row;
                intLane = MyParse.TO_Int(drwIndex["LANE"]);

                // 順位・ﾚｰﾝ
                if (blnParamIsMainHyou)
                {
                    // JyuniDisplayCov turns JYUNI into its display text and reports blnGenin
                    // through its out parameter.
                    exlParamExcelFile.Write2(intParamExcelStartRowIndex + 1, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(drwIndex["JYUNI"]), out blnGenin), wfParamFormat1);
                    exlParamExcelFile.Write2(intParamExcelStartRowIndex + 1, 2, MyParse.TO_Char(intLane), wfParamFormat1);
                }

                // No
                exlParamExcelFile.Write2(intParamExcelStartRowIndex + 1, 3, MyParse.TO_Char(drwIndex["NUMBER"]), wfParamFormat1);

                // 名前
            if (PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1"))
            {
                exlParamExcelFile.Write2(intParamExcelStartRowIndex, 4, MyParse.TO_Char(drwIndex["KYOGISYAKANA"]), wfParamFormat3);
                exlParamExcelFile.TextFit(intParamExcelStartRowIndex, 4);
            }
            // Name, grade and age text are combined by IniCov.Write_Shimei, and TextFit follows
            // each write so the text fits its cell.
            exlParamExcelFile.Write2(intParamExcelStartRowIndex + 1, 4, IniCov.Write_Shimei(MyParse.TO_Char(drwIndex["KYOGISYAMEI"]), MyParse.TO_Char(drwIndex["GAKUNEN"]), MyParse.TO_Char(drwIndex["SEINEN"])), wfParamFormat1);
                exlParamExcelFile.TextFit(intParamExcelStartRowIndex + 1, 4);


            // 学校名
            if (IniCov.Visible_Syozokuchi)
            {
                exlParamExcelFile.Write2(intParamExcelStartRowIndex, 5, MyParse.TO_Char(drwIndex["SYOZOKUTIMEI"]), wfParamFormat3);
                exlParamExcelFile.TextFit(intParamExcelStartRowIndex, 5);
            }
            if (IniCov.Visible_Syozoku)
            {
                string strSyozokumei = MyParse.TO_Char(drwIndex["SYOZOKUMEI"]);
                if (IniCov.Visible_SyozokuKana)
                {
                    // かなの場合は

                    string strKana = MyParse.TO_Char(drwIndex["SYOZOKUKANA"]);
                    // Kana is appended only when non-empty, so a name and kana become name(kana);
                    // with empty kana the name stands alone.
                    if (!strKana.Equals(string.Empty))
                    {
                        strKana = MyParse.TO_Char(drwIndex["SYOZOKUKANA"]);
                        strSyozokumei = string.Format("{0}({1})", strSyozokumei, strKana);
                    }
                }

                exlParamExcelFile.Write2(intParamExcelStartRowIndex + 1, 5, strSyozokumei, wfParamFormat1);
                exlParamExcelFile.TextFit(intParamExcelStartRowIndex + 1, 5);
            }


            //-----------------------------------
            // 試技記録
            //-----------------------------------
            dtvParamShigichiInf.RowFilter = "LANE = " + intLane.ToString();
            int intIndex;
            int intCol_WK = Int32.MinValue;
            int intRow = Int32.MinValue;
            int intRowWk = 0;
            // Counts this athlete's failures across heights; a clearance resets it while it is
            // below three, so once it reaches three it stays there.
            int intNgCount = 0;
            bool blnFaulKansi = false;
            // Set when any attempt code of this athlete classifies as Abstention.
            bool blnBlnChojo = false;
            // Walks this athlete's attempt rows, filtered by LANE just above and still in the
            // view's sort order, so LANE has to identify one athlete per table; the filter stays
            // set on the caller's view.
            for (intIndex = 0; intIndex < dtvParamShigichiInf.Count; intIndex++)
            {
                // 返って来た値を作り直す
                clsSigichiSort.Clear();
                decimal decSigiti = MyParse.TO_Decimal(dtvParamShigichiInf[intIndex].Row["SIGITI"]);
                if (blnParamIsMainHyou == true)
                {
                    // 決勝記録
                    if (!clsSigichiSort.ActiveEquals(decSigiti))
                    {
                        clsSigichiSort.Find(decSigiti);

                        intRow = clsSigichiSort.GetRowSu;
                        intCol_WK = clsSigichiSort.GetColIdx;
                        intRowWk = 0;
                    }
                }
                else
                {
                    //順位確定
                    string strSigijun = MyParse.TO_Char(dtvParamShigichiInf[intIndex].Row["SIGIJYUN"]);
                    if (!clsSigichiSort.ActiveEquals(decSigiti, strSigijun)) 
                    {
                        clsSigichiSort.Find(decSigiti, strSigijun);

                        intRow = clsSigichiSort.GetRowSu;
                        intCol_WK = clsSigichiSort.GetColIdx;
                        intRowWk = 0;
                    }
                }

                // 明細記録
                string strShiseki = MyParse.TO_Char(dtvParamShigichiInf[intIndex].Row["SIGISEIHI"]);
                // SIGISEIHI holds comma-separated attempt codes; each becomes one mark written
                // from the cell's first column, so three codes at column 9 fill columns 9, 10 and
                // 11 on row start plus header row offset.
                if (!string.IsNullOrEmpty(strShiseki))
                {
                    int intShikan = 0;

                    string[] lstShikan = strShiseki.Split(',');

                    foreach (string strIndex in lstShikan)
                    {
                        intShikan = MyParse.TO_Int(strIndex);
                        exlParamExcelFile.Write2(intParamExcelStartRowIndex + intRow, intCol_WK + intRowWk, m_AttemptResult.Conv(intShikan), wfParamFormat3);
                        intRowWk++;

                        string strType = m_AttemptResult.GetId(intShikan);
                        switch (strType)
                        {
                            case "Clear":
                                // 3回失敗した後はﾘｾｯﾄしない
                                if (intNgCount < 3)
                                {
                                    intNgCount = 0;
                                }
                                break;

                            // Failure, Failure, Clear ends at 0, while three Failures reach 3,
                            // which the Clear case then keeps.
                            case "Failure":
                                intNgCount++;
                                break;

                            case "Abstention":
                                blnBlnChojo = true;
                                break;

                            default:
                                break;
                        }
                    }
                }
            }

            //確定選手以外の処理
            // 決勝記録（有効記録）
            // ※「決勝」のみ全体に影響あるので行全体を書き込みます
            if (blnParamIsMainHyou == true)
            {
                // Event kind, record kind and KIROKU come from the athlete row, not from the
                // attempt rows; the formatted record goes to column 30.
                int intSyumokuKubun = MyParse.TO_Int(drwIndex["SYUMOKUKUBUN"]);
                int intKiroku = MyParse.TO_Int(drwIndex["KIROKUKUBUN"]);
                decimal decKiroku = MyParse.TO_Decimal(drwIndex["KIROKU"]);
                exlParamExcelFile.Write2(intParamExcelStartRowIndex + 1, 30, m_RecordingUnits.ConvertDisplay(intSyumokuKubun, intKiroku, decKiroku), wfParamFormat1);

                switch (ValueCyohyoID)
                {
                    // 通過記録
                    case BaseInfo.Cyohyo.C090201:
                        // The pass text from PLUS goes to column 31, and its comment number is
                        // looked up and passed to CovRyaku with blnGenin.
                        exlParamExcelFile.Write2(intParamExcelStartRowIndex + 1, 31, m_AdvancingType.TitleSelect(MyParse.TO_Int(drwIndex["PLUS"])), wfParamFormat1);
                        string strTitle = m_AdvancingType.TitleSelect(MyParse.TO_Int(drwIndex["PLUS"]));
                        string strCodeNo = CommentCov.GetCommentNo(strTitle);
                        CommentCov.CovRyaku(strCodeNo, blnGenin);
                        break;

                    // 得点
                    case BaseInfo.Cyohyo.C090502:
                        // TOKUTEN is shown as the integer that MyParse.TO_Int returns for it.
                        exlParamExcelFile.Write2(intParamExcelStartRowIndex + 1, 31, MyParse.TO_Char(MyParse.TO_Int(drwIndex["TOKUTEN"])), wfParamFormat1);
                        break;
                }

                // With no valid record (zero or less), three failures or an abstention set
                // blnFaulKansi, which CovRyaku receives with the comment; a positive record leaves
                // it false.
                if (decKiroku <= 0)
                {
                    if (3 <= intNgCount)
                    {
                        blnFaulKansi = true;
                    }
                    else if (blnBlnChojo)
                    {
                        blnFaulKansi = true;
                    }
                }

                exlParamExcelFile.Write2(intParamExcelStartRowIndex + 1, 32, CommentCov.CovRyaku(MyParse.TO_Char(drwIndex["COMMENT"]), blnGenin, blnFaulKansi), wfParamFormat1);
                exlParamExcelFile.TextFit(intParamExcelStartRowIndex + 1, 32);
            }

            // 選手区切り 選手枠
            if (blnParamIsMainHyou == true)
            {
                // A solid line under the last row of the block: start 42 with 2 rows per block
                // draws at row 43; the jump-off line spans columns 3 to 29.
                exlParamExcelFile.Line(intParamExcelStartRowIndex + intRowIndexPrev - 1, 1, intParamExcelStartRowIndex + intRowIndexPrev - 1, 32);
            }
            else
            {
                exlParamExcelFile.Line(intParamExcelStartRowIndex + intRowIndexPrev - 1, 3, intParamExcelStartRowIndex + intRowIndexPrev - 1, 29);
            }

            // The next athlete starts right below, and after the last athlete this is the row
            // returned to the caller.
            intParamExcelStartRowIndex = intParamExcelStartRowIndex + intRowIndexPrev;
            }


            return intParamExcelStartRowIndex;
        }
    }
}
