#region プログラム説明

    /*
     *=============================================================================
     * FILE NAME           : C090301EXECUTE.cs
     * SYSTEM NAME         : ナショナル記録集計プログラム
     * SUBSYSTEM NAME      : ユーティリティ／印刷／結果登録(トラック競技データ、フィールド種目データ以外)
     * ALGORITHM           : 帳票印刷プログラム（プラットフォーム）
     * PROGRAM DESCRIPTION : 帳票印刷プログラム（プラットフォーム）
     * CREATE DATE         : 2008/11/14
     * UPDATE              : 
     *=============================================================================
     */

    #endregion

using Excel = Microsoft.Office.Interop.Excel;
    namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
    {
        using System;
        using System.Collections.Generic;
        using System.Data;

        using MiteVio.DRADEBEX.UtilityEfml.Common;
        using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
        using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;


        /// <summary>
        /// Prints the jump-distance qualifying result list. It inherits from C090503EXECUTE and
        /// sets KonseiFLG to false in its constructor.
        /// </summary>
        internal class C090301EXECUTE : C090503EXECUTE
        {

            #region コンストラクタ
            /// <summary>
            /// コンストラクタ
            /// </summary>
            internal C090301EXECUTE()
            {
                // 通常使用
                this.KonseiFLG = false;
            }
            #endregion

            #region Executeメソット
            /// <summary>
            /// Executeメソット
            /// </summary>
            internal void Execute()
            {
                // Null until the constructor succeeds, so the catch block disposes only a created
                // file.
                ExcelExClass exlExcelFile = null;

                try
                {
                    // リリース時使用
                    exlExcelFile = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath(@"\ResultRegistration\090301リザルトリスト（跳躍長さ予選）.xls"), this.GetOutPath(@"\ResultRegistration\090301リザルトリスト（跳躍長さ予選）.xls"));

                    // 出力
                    exlExcelFile.Open();
                    // Output_Header3 returns the last header row; Output_MainList starts writing
                    // below it.
                    int intCurrentRow;
                    int intMaxRow;
                    // Rightmost column of the layout, which is the comment column.
                    int intColumn = 16;

                    intCurrentRow = this.Output_Header3(intColumn, exlExcelFile);
                    // Returns the first free row after the last competitor's two rows.
                    intMaxRow = this.Output_MainList(intCurrentRow, exlExcelFile);
                    // With data present, the rows below the header are: round title at +1, heat at
                    // +3, column header at +4. The print area therefore starts at the column
                    // header.
                    intCurrentRow = intCurrentRow + 4;
                    // Converts "next free row" into the last written row.
                    intMaxRow = intMaxRow - 1;
                    exlExcelFile.SetPrintArea(1, intCurrentRow, intCurrentRow + 1, 1, intMaxRow, intColumn);

                    // Page breaks are placed from the first competitor row down to the last
                    // written row.
                    exlExcelFile.SetPageBreakLine(this.mSyumokuKbn, this.ValueSubNo, intCurrentRow + 1, intMaxRow);

                    // フッタ
                    exlExcelFile.PageLeftFooder("&09" + this.CommentCov.FooterText());

                    // 終了処理
                    exlExcelFile.EndJob(this.ValueCyohyoID, this.ValueTAIKAINO, this.ValueKYOGINO, this.ValueSubNo, this.ValueRoundNO, this.ValueKumiNo);
                    // Cleared after EndJob so the catch block no longer touches the finished file.
                    exlExcelFile = null;

                }
                catch (Exception ex)
                {
                    if (exlExcelFile != null)
                    {
                        exlExcelFile.Dispose();
                    }
                    // Cleared before rethrowing, so the disposed object cannot be reused.
                    exlExcelFile = null;
                    throw ex;
                }
            }
            #endregion

            #region Output_MainList：入力フォームを印刷するExcelデータを作成する。

            /// <summary>
            /// Output_MainList：入力フォームを印刷するExcelデータを作成する。
            /// </summary>
            /// <param name="intParamExcelRowIndex"></param>
            /// <param name="exlParamExcelFile"></param>
            private int Output_MainList(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
            {
                // Assigned by JyuniDisplayCov for each competitor before it is read, so it always
                // reflects the current row.
                bool blnTimeRank;
                ResultSort objResultSort = new ResultSort(this.ValueSortID);
                //常に競技者順
                DataView dtvTopView = objResultSort.JyuniAfterSort(mSyumokuKbn, this.ValueDataSet.Tables[0], this.ValueSortFlg); //競技者順

                // Trial rows, one per attempt, linked to competitors by LANE.
                DataView dtvSigiView = objResultSort.SigiViewCov(this.ValueDataSet.Tables[1]);
               
                DataRow dtrTopRow;
                DataRow dtrSigiRow;
                RecordingUnits ddu = new RecordingUnits();

                // The round title, heat label and sheet name are written only when there is at
                // least one competitor.
                if (dtvTopView.Count > 0)
                {
                    dtrTopRow = dtvTopView[0].Row;
                    // Reads the first trial row, so the trial table is expected to have at least
                    // one row whenever competitors exist.
                    dtrSigiRow = dtvSigiView[0].Row;
                    int intSyumokuKb = MyParse.TO_Int(dtrTopRow["SYUMOKUKUBUN"]);
                    int intKirokuKb = MyParse.TO_Int(dtrTopRow["KIROKUKUBUN"]);
                    decimal decTuka = MyParse.TO_Decimal(dtrTopRow["TUKAKIROKU"]);


                    intParamExcelRowIndex++;
                    // The title joins the round name from the trial row with the qualifying mark
                    // of the first competitor, formatted for the event and record kind.
                    this.OutputRound((MyParse.TO_Char(dtrSigiRow["ROUNDMEI"]) + "　通過記録 " + MyParse.TO_Char(ddu.ConvertDisplay(intSyumokuKb, intKirokuKb, decTuka))), intParamExcelRowIndex, 1, exlParamExcelFile);
                    // Leaves one blank row between the round title and the heat label.
                    intParamExcelRowIndex += 2;

                    // The heat comes from the first competitor row.
                    int intKumiNo = MyParse.TO_Int(dtrTopRow["KUMINO"]);
                    this.OutputKumi(intKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
                    // Called right after OutputKumi so the sheet is named for this heat.
                    exlParamExcelFile.SetSheetMei("{0}", m_KumiMeiForSheetMei);
                    intParamExcelRowIndex++;
                }
                // Draws the frame and vertical lines over the header row plus two rows per
                // competitor. For three competitors and a header on row 20, the frame ends at 20 +
                // 1 + 5 = 26. With none, it covers only row 20.
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex + 1 + (2 * dtvTopView.Count - 1), 16, ExcelBaseClass.MyLinePosition.FreamAndVertical);

                ExcelWriteFormat frmFont0 = new ExcelWriteFormat();
                frmFont0.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                ExcelWriteFormat frmCentor0 = new ExcelWriteFormat();
                frmCentor0.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;
                ExcelWriteFormat frmFont = new ExcelWriteFormat();
                frmFont.SetFontSize = 8;
                ExcelWriteFormat frmFont1 = new ExcelWriteFormat();
                frmFont1.SetFontSize = 7;

                // Header labels go in the odd columns 6, 8, 10 and 12. Each of these is merged
                // with the column to its right below.
                exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", frmCentor0);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", frmCentor0);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", frmCentor0);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "氏名", frmFont0);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "所属", frmFont0);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", frmCentor0);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 8, "2回目", frmCentor0);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "3回目", frmCentor0);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "記録", frmCentor0);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 14, "通過", frmCentor0);
                exlParamExcelFile.Write2(intParamExcelRowIndex, 16, "ｺﾒﾝﾄ", frmCentor0);

                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 16);

                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 8, intParamExcelRowIndex, 9);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);

                // Header row height 21, taller than the data rows.
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, frmCentor0);
                intParamExcelRowIndex++;

                //データ部書き込み
                for (int i = 0; i < dtvTopView.Count; i++)
                {
                    // Each competitor uses two rows. The upper row holds kana, place, trial marks
                    // and the record. The lower row holds rank, order, number, name, affiliation,
                    // winds, pass mark and comment.
                    dtrTopRow = dtvTopView[i].Row;
                    // The lane is printed as the trial order and is also the key for this
                    // competitor's trial rows.
                    int intLane = MyParse.TO_Int(dtrTopRow["LANE"]);

                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrTopRow["JYUNI"]), out blnTimeRank), frmFont);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, intLane.ToString(), frmFont);
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 3, MyParse.TO_Char(dtrTopRow["NUMBER"]), frmFont);

                    //振り仮名
                    if (MiteVio.DRADEBEX.UtilityEfml.Utility.PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1"))
                    {
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 4, MyParse.TO_Char(dtrTopRow["KYOGISYAKANA"]), frmFont1);
                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 4);
                    }

                    // The displayed name is built by IniCov from the name, GAKUNEN and SEINEN
                    // columns.
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 4, this.IniCov.Write_Shimei(
                    MyParse.TO_Char(dtrTopRow["KYOGISYAMEI"]), MyParse.TO_Char(dtrTopRow["GAKUNEN"]), MyParse.TO_Char(dtrTopRow["SEINEN"])), frmFont);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 4);

                    //データ部書き込み（チーム所属地印刷）
                    if (this.IniCov.Visible_Syozokuchi == true)
                    {
                        exlParamExcelFile.Write2(intParamExcelRowIndex, 5, MyParse.TO_Char(dtrTopRow["SYOZOKUTIMEI"]), frmFont1);
                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 5);
                    }
                    //データ書き込み（チーム所属の印刷）
                    string strSyoMei;
                    // With kana also visible, a non-empty kana is appended; for affiliation "A"
                    // with kana "B" the cell reads "A(B)". Empty kana leaves the name unchanged.
                    if (this.IniCov.Visible_Syozoku == true)
                    {
                        strSyoMei = MyParse.TO_Char(dtrTopRow["SYOZOKUMEI"]);
                        if (this.IniCov.Visible_SyozokuKana == true)
                        {
                            //所属名＋所属カナ
                            string strKana = MyParse.TO_Char(dtrTopRow["SYOZOKUKANA"]);
                            if (!strKana.Equals(string.Empty))
                            {
                                strKana = MyParse.TO_Char(dtrTopRow["SYOZOKUKANA"]);
                                strSyoMei = string.Format("{0}({1})", strSyoMei, strKana);
                            }
                            // Column 5 is widened to 18 whenever kana display is on, even when
                            // this row has no kana.
                            exlParamExcelFile.ColumnWidthChange(5, 18);
                        }
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, strSyoMei, frmFont);
                        exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 5);
                    }

                    int intSyumokuKb = MyParse.TO_Int(dtrTopRow["SYUMOKUKUBUN"]);
                    int intKirokuKb = MyParse.TO_Int(dtrTopRow["KIROKUKUBUN"]);

                    // Trials, record, wind and pass mark are written only when the rank allows a
                    // result to be shown.
                    if (blnTimeRank)
                    {
                        // Narrows the trial rows to this competitor's lane.
                        dtvSigiView.RowFilter = "LANE = " + intLane;

                        //試技の出力列
                        List<int> lstSigiColumn = new List<int>();
                        lstSigiColumn.Add(6);
                        lstSigiColumn.Add(8);
                        lstSigiColumn.Add(10);

                        for (int j = 0; j < dtvSigiView.Count; j++)
                        {
                            dtrSigiRow = dtvSigiView[j].Row;
                            this.OutputSigi(intSyumokuKb, intKirokuKb, ddu, dtrSigiRow, intParamExcelRowIndex, lstSigiColumn[j], exlParamExcelFile);
                        }

                        decimal decKiroku = MyParse.TO_Decimal(dtrTopRow["KIROKU"]);
                        // A record of zero or less leaves the record and wind cells empty.
                        if (decKiroku > decimal.Zero)
                        {
                            //記録
                            string strDisplay = ddu.ConvertDisplay(intSyumokuKb, intKirokuKb, decKiroku);
                            exlParamExcelFile.Write2(intParamExcelRowIndex, 12, strDisplay, frmFont);
                            //風速
                            exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 12, MyParse.TO_Char(dtrTopRow["KAZE"]), frmFont);
                        }

                        // The pass-mark text comes from PLUS and is also looked up as a comment
                        // number, so CovRyaku can record it in CommentCov.
                        string strRank = Write_RankedByOrder(MyParse.TO_Int(dtrTopRow["PLUS"]));
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 14, strRank, frmFont);
                        string strRyaku = strRank;
                        string strCommnetNo = CommentCov.GetCommentNo(strRyaku);
                        CommentCov.CovRyaku(strCommnetNo, blnTimeRank);
                    }
                    // Each trial and record column pair is merged on both rows, so the two-row
                    // block lines up with the merged header cells.
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 6, intParamExcelRowIndex + 1, 7);
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, 8, intParamExcelRowIndex, 9);
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 8, intParamExcelRowIndex + 1, 9);
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 10, intParamExcelRowIndex + 1, 11);
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
                    exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 12, intParamExcelRowIndex + 1, 13);


                    // This CovRyaku overload takes an extra flag set to true; the abbreviated
                    // comment goes on the lower row in column 16.
                    bool ryaku = true;
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 16, CommentCov.CovRyaku(MyParse.TO_Char(dtrTopRow["COMMENT"]), blnTimeRank, ryaku), frmFont);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 16);
                    //セル横1行分（罫線上）
                    exlParamExcelFile.Line(intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 1, 16);

                    // Moves to the next two-row block.
                    intParamExcelRowIndex += 2;
                }
                // The caller subtracts one from this to get the last written row.
                return intParamExcelRowIndex;
            }

            #endregion

            #region 試技記録のデータを出力する。
            /// <summary>
            /// 試技記録のデータを出力する
            /// </summary>
            /// <param name="intParamShumokuKB"></param>
            /// <param name="intParamKirokuKB"></param>
            /// <param name="dduParamRecordingUnits"></param>
            /// <param name="dtvParamShigiRow"></param>
            /// <param name="intParamRowIndex"></param>
            /// <param name="intParamColumnIndex"></param>
            /// <param name="exlParamExcelFile"></param>
            private void OutputSigi(int intParamShumokuKB, int intParamKirokuKB, RecordingUnits dduParamRecordingUnits, DataRow dtvParamShigiRow, int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
            {
                // Trial cells use 8-point text, the same size as the other data cells.
                ExcelWriteFormat frmFont = new ExcelWriteFormat();
                frmFont.SetFontSize = 8;
                decimal decKiroku = MyParse.TO_Decimal(dtvParamShigiRow["SIGIKIROKU"]);

                // Output_Sigi gets the mark and the target cell first. The formatted mark and the
                // wind below it are written only when it returns true.
                if (this.Output_Sigi(decKiroku, intParamRowIndex, intParamColumnIndex, exlParamExcelFile))
                {
                    // The mark is formatted using the competitor's event and record kinds.
                    string strDisplay = dduParamRecordingUnits.ConvertDisplay(intParamShumokuKB, intParamKirokuKB, decKiroku);
                    exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strDisplay, frmFont);
                    // The trial wind goes in the same column on the lower row of the block.
                    exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex, MyParse.TO_Char(dtvParamShigiRow["SIGIKAZE"]), frmFont);

                }
            }
            #endregion


        }
    }
