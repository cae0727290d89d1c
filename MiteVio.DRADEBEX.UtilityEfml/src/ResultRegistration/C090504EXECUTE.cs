/*
 * Builds the combined-events throwing preliminary result sheet in Excel from a template. Execute
 * opens the workbook and lets the base class write the page header. It then fills the detail area
 * and sets the print range, page breaks and footer. Output_MainList sorts the competitor table
 * (Tables[0]) by rank and, for each competitor, filters the attempt table (Tables[1]) by lane; it
 * prints attempts, record, points and comment across two sheet rows. Before the detail header is
 * written, SetShougakuseiCombinedMode reads the event master's BIKOU field. If BIKOU carries any
 * of its three ';'-separated markers, the header and every detail row switch to a narrower layout
 * with two attempt columns.
 */
namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Excel = Microsoft.Office.Interop.Excel;
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
    using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
    using MiteVio.DRADEBEX.UtilityEfml.Common;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
    using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
    using MiteVio.DRADEBEX.UtilityEfml.Utility;

    /// <summary>
    /// リザルトリスト(混成投てき予選)
    /// </summary>
    internal class C090504EXECUTE : C090302EXECUTE
    {
        /// <summary>
        /// Shumoku_Master_註記欄 変数
        /// </summary>
        string m_strShumokuMaster_Bikou = string.Empty;
        /// <summary>
        /// 加減値記録識別ﾌﾗｸﾞ
        /// </summary>
        string m_strShumokuMaster_Bikou_Kagenchi = string.Empty;
        /// <summary>
        /// 参照値記録識別ﾌﾗｸﾞ
        /// </summary>
        string m_strShumokuMaster_Bikou_Sankaten = string.Empty;
        /// <summary>
        /// 小学生グループ混合大会かどうか示すフラグ
        /// </summary>
        bool m_blnIsShougakuseiCombineKyougi;

        /// <summary>
        /// FS参考記録フラグ
        /// </summary>
        bool m_blnFSSankouKiroku;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal C090504EXECUTE()
            : base()
        {
            // Set once at construction, before Execute runs any output step.
            this.KonseiFLG = true;
        }

        /// <summary>
        /// Excelフェース作成
        /// </summary>
        internal void Execute()
        {
            // Declared outside the try so the catch block can dispose a partly built workbook
            // before rethrowing.
            ExcelExClass exlExcelFile = null;

            try
            {
                // The template and the output file use the same relative file name, and
                // ValueOutputFlg is passed through unchanged.
                exlExcelFile = new ExcelExClass(
                    ValueOutputFlg,
                    this.GetTempletePath(@"\ResultRegistration\090504リザルトリスト（混成投てき予選）.xls"),
                    this.GetOutPath(@"\ResultRegistration\090504リザルトリスト（混成投てき予選）.xls"));

                // The workbook must be open before any of the writes below.
                exlExcelFile.Open();

                // 列数
                int intHeaderColumCount = 16;

                //ヘッダ出力
                int intExcelRow = Output_Header3(intHeaderColumCount, exlExcelFile);

                //明細部
                int intMainRowCount = Output_MainList(intExcelRow + 1, exlExcelFile);

                // Output_MainList starts at intExcelRow+1 and skips two rows. It writes the group
                // line at intExcelRow+3 and the column header at intExcelRow+4, so after this step
                // intExcelRow points at the column header and intExcelRow+1 at the first data row.
                // This matches the layout when at least one competitor exists; with none, the
                // group line is not written and the header sits at intExcelRow+3.
                intExcelRow += 4;

                // Output_MainList returns the row just past the last competitor's lower row, so
                // stepping back one ends the print area on the last written row. Example: header
                // at 14, two competitors on rows 15–18, returned 19, used 18.
                intMainRowCount--;
                //印刷領域設定
                exlExcelFile.SetPrintArea(1, intExcelRow, intExcelRow + 1, 1, intMainRowCount, intHeaderColumCount);

                //印刷する種目ごとに改ページ行挿入
                exlExcelFile.SetPageBreakLine(
                    this.mSyumokuKbn,
                    ValueSubNo,
                    intExcelRow + 1,
                    intMainRowCount);

                //部署機関名称を左フッダに設定
                exlExcelFile.PageLeftFooder("&0" + Convert.ToString(9) + this.CommentCov.FooterText());

                //帳票（毎回）など
                exlExcelFile.EndJob(this.ValueCyohyoID, this.ValueTAIKAINO, this.ValueKYOGINO, this.ValueSubNo, this.ValueRoundNO, this.ValueKumiNo);

                // After EndJob the local reference is dropped; Dispose is called only on the
                // failure path below.
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                // If the constructor itself threw, the variable is still null and there is nothing
                // to dispose.
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                }
                exlExcelFile = null;

                // The exception goes back to the caller after the workbook has been released.
                throw ex;
            }
        }

        /// <summary>
        /// 明細部出力
        /// </summary>
        /// <param name="intParamExcelRowIndex">Excel行数</param>
        /// <param name="exlParamExcelFile">リザルトリスト(混成)データ</param>
        /// <returns>出力行数</returns>
        private int Output_MainList(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Set by JyuniDisplayCov for each competitor. When false, attempts, record and points
            // are skipped, and the same flag is also passed to CovRyaku for the comment.
            bool blnCommentEnableFLG;

            // レーン
            int intLane;

            // 記録
            decimal decKiroku;

            // 記録(表示用)
            string strDisplayKiroku;

            // ValueSortID is inherited, and JyuniAfterSort orders the competitors by it.
            ResultSort clsResultSort = new ResultSort(this.ValueSortID);

            // Competitor rows in print order; the group number for the group line is taken from
            // the first of them.
            DataView dvwJyuniAfterSort = clsResultSort.JyuniAfterSort(this.mSyumokuKbn, this.ValueDataSet.Tables[0], this.ValueSortFlg);

            // Attempt rows for all competitors; the loop narrows this view to one lane at a time
            // through RowFilter.
            DataView dvwMain = clsResultSort.SigiViewCov(this.ValueDataSet.Tables[1]);

            DataRow dtrGetRow;

            DataRow dtrSigiRow;

            ExcelWriteFormat ewfFormat_Normal = new ExcelWriteFormat();
            // A spacer row of height 15 at the start row; detail output begins two rows further
            // down.
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, ewfFormat_Normal);

            intParamExcelRowIndex += 2;

            // With no competitors the group line and the sheet rename are skipped, so the column
            // header lands one row higher.
            if (0 < dvwJyuniAfterSort.Count)
            {
                dtrGetRow = dvwJyuniAfterSort[0].Row;

                int intKumiNo = MyParse.TO_Int(dtrGetRow["KUMINO"]);

                this.OutputKumi(intKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);

                // SetSheetMei fills the "{0}" pattern with m_KumiMeiForSheetMei, which is read
                // right after OutputKumi has run.
                exlParamExcelFile.SetSheetMei("{0}", new string[] { this.m_KumiMeiForSheetMei });

                // The row now points at the column header. The frame drawn next spans that row
                // plus two rows per competitor: a header at row 10 with 3 competitors gives rows
                // 10 to 10+1+6−1 = 16.
                intParamExcelRowIndex++;
            }

            //罫線
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex + 1 + 2 * dvwJyuniAfterSort.Count - 1, 16,
                ExcelBaseClass.MyLinePosition.FreamAndVertical);

            ExcelWriteFormat ewfFormat_Center = new ExcelWriteFormat();

            ewfFormat_Center.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

            ExcelWriteFormat ewfFormat_Left = new ExcelWriteFormat();

            ewfFormat_Left.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            ExcelWriteFormat ewfFormat_Data = new ExcelWriteFormat();
            ewfFormat_Data.SetFontSize = 8;

            ExcelWriteFormat ewfFormat_Small = new ExcelWriteFormat();
            // The 7-point font is used for the upper row of each pair, which holds kana and area
            // names.
            ewfFormat_Small.SetFontSize = 7;

            ExcelWriteFormat ewfFormat_Comment = new ExcelWriteFormat();
            // Comments get a smaller, left-aligned format of their own.
            ewfFormat_Comment.SetFontSize = 8;
            ewfFormat_Comment.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            // The header row gets height 21 before its text is written. The layout mode is set
            // right after this, before OutputKonseiHeader and the detail loop, because both pick
            // their columns from m_blnIsShougakuseiCombineKyougi.
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, ewfFormat_Center);

            //グループが小学生混成しているかどうかの確認
            this.SetShougakuseiCombinedMode();

            //ヘッダー
            intParamExcelRowIndex = this.OutputKonseiHeader(ewfFormat_Left, ewfFormat_Center, intParamExcelRowIndex, exlParamExcelFile);

            // One converter instance formats every record and attempt value in the loop.
            RecordingUnits rduRecordingUnits = new RecordingUnits();

            //明細
            for (int intMainRowIndex = 0; intMainRowIndex < dvwJyuniAfterSort.Count; intMainRowIndex++)
            {
                // Each competitor takes two rows. The upper row (intParamExcelRowIndex) holds kana
                // and area in the small font; the lower row (+1) holds rank, lane, number, name,
                // affiliation, results and comment.
                dtrGetRow = dvwJyuniAfterSort[intMainRowIndex].Row;

                // Lane is both printed and used as the key that links this competitor to its
                // attempt rows.
                intLane = MyParse.TO_Int(dtrGetRow["LANE"]);

                // 順位
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, this.XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrGetRow["JYUNI"]), out blnCommentEnableFLG), ewfFormat_Data);

                // レーン
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, intLane.ToString(), ewfFormat_Data);

                // ﾅﾝﾊﾞｰ
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 3, MyParse.TO_Char(dtrGetRow["NUMBER"]), ewfFormat_Data);

                // The kana line is printed only when the profile setting is exactly "1".
                if (PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1"))
                {
                    //選手名カナ
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 4, MyParse.TO_Char(dtrGetRow["KYOGISYAKANA"]), ewfFormat_Small);

                    //選手名カナ調整
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 4);
                }

                //選手名
                exlParamExcelFile.Write2(
                    intParamExcelRowIndex + 1,
                    4,
                    this.IniCov.Write_Shimei(MyParse.TO_Char(dtrGetRow["KYOGISYAMEI"]),
                                        MyParse.TO_Char(dtrGetRow["GAKUNEN"]),
                                        MyParse.TO_Char(dtrGetRow["SEINEN"])),
                    ewfFormat_Data);

                //選手名調整
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 4);

                // The area name goes on the upper row, above the affiliation in the same column.
                if (this.IniCov.Visible_Syozokuchi)
                {
                    //所属地名
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 5, MyParse.TO_Char(dtrGetRow["SYOZOKUTIMEI"]), ewfFormat_Small);

                    //所属地調整
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 5);
                }

                if (this.IniCov.Visible_Syozoku)
                {
                    // 所属名
                    string strSyozokuMei = MyParse.TO_Char(dtrGetRow["SYOZOKUMEI"]);
                    // With kana shown, the affiliation prints as name(kana), so A and B give
                    // "A(B)", while an empty kana leaves the name alone. Column 5 is widened to 18
                    // on every such row.
                    if (this.IniCov.Visible_SyozokuKana)
                    {
                        //所属名カナ
                        string strSyozokuKana = MyParse.TO_Char(dtrGetRow["SYOZOKUKANA"]);

                        if (!strSyozokuKana.Equals(string.Empty))
                        {
                            strSyozokuKana = MyParse.TO_Char(dtrGetRow["SYOZOKUKANA"]);

                            strSyozokuMei = string.Format("{0}({1})", strSyozokuMei, strSyozokuKana);
                        }

                        exlParamExcelFile.ColumnWidthChange(5, 18);
                    }

                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, strSyozokuMei, ewfFormat_Data);

                    //所属名調整
                    exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 5);
                }

                //種目区分
                int intSyumokuKB = MyParse.TO_Int(dtrGetRow["SYUMOKUKUBUN"]);

                //記録区分
                int intKirokuKB = MyParse.TO_Int(dtrGetRow["KIROKUKUBUN"]);

                // Results are printed only when the rank display allows it. Otherwise the result
                // cells stay empty, but the merges, comment and border are still applied.
                if (blnCommentEnableFLG)
                {
                    //記録
                    dvwMain.RowFilter = "LANE = " + intLane.ToString();
                    // The filter selects this competitor's attempts by lane, and sorting by SIGINO
                    // puts them in attempt order, so the nth attempt goes to the nth listed
                    // column.
                    dvwMain.Sort = "SIGINO";

                    // Attempt target columns are 6 and 8, plus 10 outside primary-school mode; in
                    // that mode column 10 holds the record instead.
                    List<int> intCellIndexList = new List<int>();
                    intCellIndexList.Add(6);
                    intCellIndexList.Add(8);

                    if (!this.m_blnIsShougakuseiCombineKyougi)
                        intCellIndexList.Add(10);

                    int intDataCount = dvwMain.Count;
                    // In primary-school mode at most two attempt rows are printed, because only
                    // two attempt columns exist. The attempts are ordered by SIGINO, so the first
                    // rows fill columns 6 and 8.
                    if (this.m_blnIsShougakuseiCombineKyougi)
                        intDataCount = Math.Min(intDataCount, intCellIndexList.Count);

                    for (int intSigiRowIndex = 0; intSigiRowIndex < intDataCount; intSigiRowIndex++)
                    {
                        dtrSigiRow = dvwMain[intSigiRowIndex].Row;

                        // Each attempt writes into the lower row at its column; for example, the
                        // second attempt (index 1) goes to column 8.
                        this.OutputSigi(intSyumokuKB, intKirokuKB, rduRecordingUnits, dtrSigiRow, intParamExcelRowIndex, intCellIndexList[intSigiRowIndex], exlParamExcelFile);
                    }

                    // 記録（得点が入っている場合のみ
                    decKiroku = MyParse.TO_Decimal(dtrGetRow["KIROKU"]);

                    // 記録（得点が入っている場合のみ
                    if (0 < decKiroku)
                    {
                        // Only a positive record is converted and written; zero, or a value parsed
                        // as zero, leaves the record cell blank. The record goes to column 10 in
                        // primary-school mode and column 12 otherwise. Points (column 12 or 14)
                        // are written even when the record is not positive.
                        strDisplayKiroku = rduRecordingUnits.ConvertDisplay(intSyumokuKB, intKirokuKB, decKiroku);

                        if (this.m_blnIsShougakuseiCombineKyougi)
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 10, strDisplayKiroku, ewfFormat_Data);
                        else
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 12, strDisplayKiroku, ewfFormat_Data);
                    }

                    // 得点
                    if (this.m_blnIsShougakuseiCombineKyougi)
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 12, MyParse.TO_Char(dtrGetRow["TOKUTEN"]), ewfFormat_Data);
                    else
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 14, MyParse.TO_Char(dtrGetRow["TOKUTEN"]), ewfFormat_Data);
                }

                //セル結合
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
                // In either mode, attempt columns 6–7 and 8–9 are merged on both rows of the pair.
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 6, intParamExcelRowIndex + 1, 7);

                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 8, intParamExcelRowIndex, 9);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 8, intParamExcelRowIndex + 1, 9);

                // Both modes merge 10–11 and 12–13 and differ only in the last block.
                // Primary-school mode merges 14–16 for the comment; otherwise 14–15 is merged for
                // points, leaving column 16 single for the comment.
                if (this.m_blnIsShougakuseiCombineKyougi)
                {
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 10, intParamExcelRowIndex + 1, 11);

                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 12, intParamExcelRowIndex + 1, 13);

                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, 14, intParamExcelRowIndex, 16);
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 14, intParamExcelRowIndex + 1, 16);
                }
                else
                {
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 10, intParamExcelRowIndex + 1, 11);

                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 12, intParamExcelRowIndex + 1, 13);

                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, 14, intParamExcelRowIndex, 15);
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 14, intParamExcelRowIndex + 1, 15);
                }

                // Passed as true to CovRyaku for every comment in this list.
                bool blnTextLimit = true;

                //コメント
                if (this.m_blnIsShougakuseiCombineKyougi)
                {
                    // Primary-school mode writes the comment into the merged 14–16 block.
                    exlParamExcelFile.Write2(
                        intParamExcelRowIndex + 1,
                        14,
                        this.CommentCov.CovRyaku(MyParse.TO_Char(dtrGetRow["COMMENT"]), blnCommentEnableFLG, blnTextLimit),
                        ewfFormat_Comment);

                    //コメント調整
                    exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 14);

                    //罫線
                    exlParamExcelFile.Line(intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 1, 16);
                }
                else
                {
                    // The standard layout writes the comment into column 16.
                    exlParamExcelFile.Write2(
                        intParamExcelRowIndex + 1,
                        16,
                        this.CommentCov.CovRyaku(MyParse.TO_Char(dtrGetRow["COMMENT"]), blnCommentEnableFLG, blnTextLimit),
                        ewfFormat_Comment);

                    //コメント調整
                    exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 16);

                    //罫線
                    exlParamExcelFile.Line(intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 1, 16);
                }

                // Move past both rows of this competitor.
                intParamExcelRowIndex += 2;
            }

            // The returned value is one past the last written row, and Execute subtracts one.
            return intParamExcelRowIndex;
        }

        /// <summary>
        /// 試技 記録コメント出力
        /// </summary>
        /// <param name="intParamShumokuKB">種目区分</param>
        /// <param name="intParamKirokuKB">記録区分</param>
        /// <param name="rduParamRecordingUnits">記録単位インスタンス</param>
        /// <param name="dtrParamShigiRow">データテーブル試技行</param>
        /// <param name="intParamRowIndex">Excel出力行</param>
        /// <param name="intParamColumnIndex">Excel出力列</param>
        /// <param name="exlParamExcelFile">リザルトリスト(混成)データ</param>
        private void OutputSigi(int intParamShumokuKB, int intParamKirokuKB, RecordingUnits rduParamRecordingUnits, DataRow dtrParamShigiRow, int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {
            // A fresh 8-point format on each call, the same size as the other detail cells.
            ExcelWriteFormat ewfFormat_Normal = new ExcelWriteFormat();
            ewfFormat_Normal.SetFontSize = 8;

            decimal decSigiKiroku = MyParse.TO_Decimal(dtrParamShigiRow["SIGIKIROKU"]);

            // The base class's Output_Sigi receives the raw value and the target cell first. The
            // converted value is written into that same lower-row cell only when Output_Sigi
            // returns true.
            if (this.Output_Sigi(decSigiKiroku, intParamRowIndex + 1, intParamColumnIndex, exlParamExcelFile))
            {
                // Converted with the competitor's event and record kinds, not with values read
                // from the attempt row.
                string strSigiKiroku = rduParamRecordingUnits.ConvertDisplay(intParamShumokuKB, intParamKirokuKB, decSigiKiroku);

                exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex, strSigiKiroku, ewfFormat_Normal);
            }
        }

        /// <summary>
        /// 混成ヘッダー部出力
        /// </summary>
        /// <param name="ewfFormat_Left">左揃えフォーマット</param>
        /// <param name="ewfFormat_Center">中央揃えフォーマット</param>
        /// <param name="intParamExcelRowIndex">Excel行数</param>
        /// <param name="exlParamExcelFile">リザルトリストファイルセット</param>
        /// <returns>出力行数</returns>
        private int OutputKonseiHeader(ExcelWriteFormat ewfFormat_Left, ExcelWriteFormat ewfFormat_Center, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            //順位
            exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", ewfFormat_Center);

            //レーン
            exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", ewfFormat_Center);

            //ナンバー
            exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", ewfFormat_Center);

            //氏名
            exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "氏名", ewfFormat_Left);

            //所属
            exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "所属", ewfFormat_Left);

            //1回目
            exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", ewfFormat_Center);

            //2回目
            exlParamExcelFile.Write2(intParamExcelRowIndex, 8, "2回目", ewfFormat_Center);

            // Primary-school mode has no third attempt, so record, points and comment each shift
            // two columns left, to 10, 12 and 14.
            if (this.m_blnIsShougakuseiCombineKyougi)
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "記録", ewfFormat_Center);

                //得点
                exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "得点", ewfFormat_Center);

                //ｺﾒﾝﾄ
                exlParamExcelFile.Write2(intParamExcelRowIndex, 14, "ｺﾒﾝﾄ", ewfFormat_Center);
            }
            else
            {
                //3回目
                exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "3回目", ewfFormat_Center);

                //記録
                exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "記録", ewfFormat_Center);

                //得点
                exlParamExcelFile.Write2(intParamExcelRowIndex, 14, "得点", ewfFormat_Center);

                //ｺﾒﾝﾄ
                exlParamExcelFile.Write2(intParamExcelRowIndex, 16, "ｺﾒﾝﾄ", ewfFormat_Center);
            }

            //セル結合
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 8, intParamExcelRowIndex, 9);

            // Header merges mirror those applied to each detail row, so each heading sits over its
            // data block.
            if (this.m_blnIsShougakuseiCombineKyougi)
            {
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 14, intParamExcelRowIndex, 16);
            }
            else
            {
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 14, intParamExcelRowIndex, 15);
            }

            //罫線
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 16);

            // Returns the row below the header, where the first competitor's upper row starts.
            intParamExcelRowIndex++;

            return intParamExcelRowIndex;
        }

        /// <summary>
        /// 小学生混成大会下小学生グループかどうか判断
        /// </summary>
        private void SetShougakuseiCombinedMode()
        {
            // Recomputed on every call, since it reads the master row afresh.
            this.m_blnIsShougakuseiCombineKyougi = IsShougakuseiCombinedKyougi();
        }

        /// <summary>
        /// 小学生の混成大会下か
        /// </summary>
        /// <returns>小学生の混成大会下か</returns>
        private bool IsShougakuseiCombinedKyougi()
        {
            bool blnResult = false;

            //共通SQL
            GetShumokuMasterInf();

            // Any one marker is enough: a non-empty first or second BIKOU part, or an FS flag of
            // "1". Example: BIKOU "x;" gives true, while "x" without ';' gives false.
            if (!this.m_strShumokuMaster_Bikou_Kagenchi.Equals(string.Empty)
                || !this.m_strShumokuMaster_Bikou_Sankaten.Equals(string.Empty)
                || this.m_blnFSSankouKiroku)
            {
                blnResult = true;
            }

            return blnResult;
        }

        /// <summary>
        /// Shumoku_Masterより混成の加減点から参照得点取得
        /// </summary>
        private void GetShumokuMasterInf()
        {
            // The lookup is keyed by tournament number and event number.
            SQL_SELb724Parameters setSQLPara = new SQL_SELb724Parameters();

            setSQLPara.TAIKAINO = ValueTAIKAINO;
            setSQLPara.KYOGINO = ValueKYOGINO;

            SQL_SELb724 g_sql = ResultRegistration.ExecuteSQL_SELb724(setSQLPara);

            // With no master row the fields keep their earlier values, which start as empty
            // strings and false.
            if (g_sql.ResultSet.Tables[0].Rows.Count > 0)
            {
                this.m_strShumokuMaster_Bikou = g_sql.ResultSet.Tables[0].Rows[0]["BIKOU"].ToString();
                // The fields are reset before parsing, so a BIKOU without ';' leaves every marker
                // empty even when BIKOU itself is not.
                this.m_strShumokuMaster_Bikou_Kagenchi = string.Empty;
                this.m_strShumokuMaster_Bikou_Sankaten = string.Empty;
                this.m_blnFSSankouKiroku = false;

                if (this.m_strShumokuMaster_Bikou.Contains(";"))
                {
                    // Parts are read by position: [0] Kagenchi, [1] Sankaten, [2] the FS flag; any
                    // further parts are ignored.
                    string[] strWK = this.m_strShumokuMaster_Bikou.Split(';');

                    this.m_strShumokuMaster_Bikou_Kagenchi = strWK[0];

                    if (strWK.Length > 1)
                    {
                        this.m_strShumokuMaster_Bikou_Sankaten = strWK[1];
                    }

                    if (strWK.Length > 2)
                    {
                        string fsSanko = strWK[2];

                        // Only "1" sets the flag; "0", any other text or an empty third part
                        // leaves it false. Example: "a;b;1" gives a, b and true, while "a;b;2"
                        // gives false.
                        if (fsSanko.Length > 0)
                        {
                            if (fsSanko == "0" || fsSanko == "1")
                            {
                                bool fstrue = false;
                                if (fsSanko.Equals("1"))
                                {
                                    fstrue = true;
                                }

                                this.m_blnFSSankouKiroku = fstrue;
                            }
                            else
                            {
                                this.m_blnFSSankouKiroku = false;
                            }
                        }
                    }
                }
            }
        }
    }
}
