/*
 * Writes a result list to an Excel workbook opened from a template. Execute writes the heading
 * through Output_Header3. Output_MainList then writes a title, a group line, the sheet name, a
 * column heading row and two rows per ranked competitor, and returns the row after the last one.
 * Execute uses that row to set the print area and page breaks, adds a footer and ends the job,
 * disposing the workbook if anything throws. Ranked rows come from Tables[0] of ValueDataSet,
 * sorted by the configured sort ID. Attempt rows come from Tables[1], and OutputSigi writes one
 * attempt's display value.
 */
using Excel = Microsoft.Office.Interop.Excel;
namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    ///オリジナル関数
    ///</summary>
    internal class C090401EXECUTE : C090302EXECUTE
    {
        /// <summary>
        /// The base constructor runs first, then KonseiFLG is turned off for this report.
        /// </summary>
        internal C090401EXECUTE()
            : base()
        {
            //得点入力フラグ
            this.KonseiFLG = false;
        }

        /// <summary>
        /// ・処理概要
        /// ・印刷　関数
        /// </summary>
        internal void Execute()
        {
            MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass exl = null;

            try
            {
                //Excel, 開く
                exl = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass
                        //Protectを解除してシートを開きます
                        (this.ValueOutputFlg, GetTempletePath(@"\ResultRegistration\090401リザルトリスト（投てき予選）.xls"),
                         GetOutPath(@"\ResultRegistration\090401リザルトリスト（投てき予選）.xls"));
                exl.Open();

                int intColumnMax = 16;                            //最大列数

                //見出し
                int intRowIndex = Output_Header3(intColumnMax, exl);

                //記録一覧表出力
                int irow2 = this.Output_MainList(intRowIndex + 1, exl);

                // When there are competitors, Output_MainList puts the title at intRowIndex + 1,
                // the group at + 3 and the column headings at + 4. irowRecordment is therefore the
                // heading row, and irowRecordment + 1 is the first competitor row. irow1 is the
                // last written row, because Output_MainList returns the row after it.
                int irowRecordment = intRowIndex + 4;
                int irow1 = irow2 - 1;
                exl.SetPrintArea
                    (1, irowRecordment, irowRecordment+1, 1, irow1, intColumnMax);
                // Page breaks are placed between the first and last competitor rows, using the
                // event class and sub number.
                exl.SetPageBreakLine(this.mSyumokuKbn, this.ValueSubNo, irowRecordment + 1, irow1);

                //フッターに日付表示
                exl.PageLeftFooder("&09" + this.CommentCov.FooterText());

                //保存と共に終了
                exl.EndJob
                    (this.ValueCyohyoID, this.ValueTAIKAINO, this.ValueKYOGINO, this.ValueSubNo,
                     this.ValueRoundNO, this.ValueKumiNo);

                // The variable is cleared after EndJob so the catch block only disposes a workbook
                // that was not ended.
                exl = null;
            }
            catch (System.Exception err)
            {
                if (exl != null) { exl.Dispose(); }
                exl = null;

                throw err;
            }
        }
        /// <summary>
        /// 記録一覧表出力
        /// </summary>
        /// <param name="intParamExcelRowIndex">現在の行の位置</param>
        /// <param name="exlParamExcelFile">EXCEL操作オブジェクト</param>
        private int Output_MainList
            (int intParamExcelRowIndex, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // XmlCov.JyuniDisplayCov sets this flag for each competitor; it decides whether that
            // competitor's attempts, record and qualification are written.
            bool bytKMM;

            //並び替え条件を基に変換するオブジェクトを取得
            MiteVio.DRADEBEX.UtilityEfml.Common.ResultSort rsoSort
                                                            =new MiteVio.DRADEBEX.UtilityEfml.Common.ResultSort(this.ValueSortID);

            // 記録ビューをIniファイルの並び替え設定で取得
            System.Data.DataView dtvJyuniView;

            // 記録ビューをIniファイルの並び替え設定で取得
            dtvJyuniView = rsoSort.JyuniAfterSort(this.mSyumokuKbn, ValueDataSet.Tables[0], ValueSortFlg);

            // 試技記録
            System.Data.DataView dtvSigiView = rsoSort.SigiViewCov(ValueDataSet.Tables[1]);

            const int cint_TopRowIndex = 0;

            System.Data.DataRow dtrJyuniView;
            System.Data.DataRow dtrData;

            MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits rduRecordingUnits
                                                                            = new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits();

            int intShumokuKB;
            int intKirokuKB;
            decimal decWRecord;

            //pヘッダ用：競技者コードより、種目、記録区分、記録Ｗの設定
            if (0 < dtvJyuniView.Count)
            {
                dtrJyuniView = dtvJyuniView[cint_TopRowIndex].Row;
                // Takes the round name from the first attempt row, when the attempt table has any
                // rows.
                dtrData = (0 < dtvSigiView.Count) ? dtvSigiView[cint_TopRowIndex].Row : null;

                intShumokuKB = MyParse.TO_Int(dtrJyuniView["SYUMOKUKUBUN"]);
                intKirokuKB = MyParse.TO_Int(dtrJyuniView["KIROKUKUBUN"]);
                decWRecord = MyParse.TO_Decimal(dtrJyuniView["TUKAKIROKU"]);

                //タイトル
                this.OutputRound
                    ((dtrData != null ? MyParse.TO_Char(dtrData["ROUNDMEI"]) : string.Empty) + "　通過記録 "
                     + MyParse.TO_Char(rduRecordingUnits.ConvertDisplay(intShumokuKB,
                                                                            intKirokuKB,
                                                                            decWRecord)),
                              intParamExcelRowIndex, 1, exlParamExcelFile);
                // The title takes two rows, then the group line takes one, leaving the index on
                // the column heading row.
                intParamExcelRowIndex += 2;

                //組、シート名用
                int intKumiNo = MyParse.TO_Int(dtrJyuniView["KUMINO"]);
                this.OutputKumi(intKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
                // The sheet name is m_KumiMeiForSheetMei, passed as the only format argument.
                exlParamExcelFile.SetSheetMei("{0}",
                                                new string[] { m_KumiMeiForSheetMei });	        // シート名定義	
                intParamExcelRowIndex += 1;

            }

            // 外枠線
            exlParamExcelFile.Line
                (intParamExcelRowIndex, 1, intParamExcelRowIndex + 1 + (2 * dtvJyuniView.Count) - 1,
                 16, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLinePosition.FreamAndVertical);


            //トップの"順位"出力
            // 書式設定
            MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat ewfKyougishaMei
                        = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat();
            ewfKyougishaMei.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat ewfCenter
                        = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat();
            ewfCenter.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

            MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat ewfSmall
                        = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat();
            ewfSmall.SetFontSize = 8;

            MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat ewfSmall7
                        = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat();
            ewfSmall7.SetFontSize = 7;

            // 見出し行出力
            exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", ewfCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 2, "試順", ewfCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", ewfCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "氏名", ewfKyougishaMei);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "所属", ewfKyougishaMei);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 6, "1回目", ewfCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 8, "2回目", ewfCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 10, "3回目", ewfCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 12, "記録", ewfCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 14, "通過", ewfCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 16, "ｺﾒﾝﾄ", ewfCenter);

            //罫線
            exlParamExcelFile.Line
                (intParamExcelRowIndex, 1, intParamExcelRowIndex, 16);

            // Each attempt and the record span two columns, matching the merges made on every
            // competitor row below.
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 8, intParamExcelRowIndex, 9);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
            exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);

            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 21, ewfCenter);

            intParamExcelRowIndex++;

            // Each competitor takes two rows. The upper row holds the optional kana name and
            // optional affiliation location in 7-point text. The lower row holds rank, order,
            // number, name, affiliation, attempts, record, qualification and comment in 8-point
            // text.
            for (int i = 0; i < dtvJyuniView.Count; i++)
            {
                dtrJyuniView = dtvJyuniView[i].Row;

                // LANE is printed as the trial order and also links the competitor to their
                // attempt rows.
                int intLane = MyParse.TO_Int(dtrJyuniView["LANE"]);

                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 1, "" + XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrJyuniView["JYUNI"]), out bytKMM), ewfSmall);
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 2, "" + intLane, ewfSmall);
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 3, "" + MyParse.TO_Char(dtrJyuniView["NUMBER"]), ewfSmall);


                if (MiteVio.DRADEBEX.UtilityEfml.Utility.PrivateProFile.PrintFieldKyougishaMeiKana.Equals("1"))
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 4, "" + MyParse.TO_Char(dtrJyuniView["KYOGISYAKANA"]), ewfSmall7);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 4);
                }

                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 4,
                   "" + IniCov.Write_Shimei
                        (MyParse.TO_Char(dtrJyuniView["KYOGISYAMEI"]),
                        MyParse.TO_Char(dtrJyuniView["GAKUNEN"]), MyParse.TO_Char(dtrJyuniView["SEINEN"])), ewfSmall);
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 4);

                if (IniCov.Visible_Syozokuchi)
                {
                    exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "" + MyParse.TO_Char(dtrJyuniView["SYOZOKUTIMEI"]), ewfSmall7);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 5);
                }
                if (IniCov.Visible_Syozoku)
                {
                    string strSyozokuMei = MyParse.TO_Char(dtrJyuniView["SYOZOKUMEI"]);

                    //所属カナ存在チェック
                    if (IniCov.Visible_SyozokuKana)
                    {
                        string strKago = MyParse.TO_Char(dtrJyuniView["SYOZOKUKANA"]); //所属カナのセット
                        // Kana is appended in parentheses only when it is non-empty, so name A
                        // with kana B gives A(B). Column 5 is widened to 18 whenever the kana
                        // option is on, even if this row has no kana.
                        if (!strKago.Equals(System.String.Empty))
                        {
                            strKago = MyParse.TO_Char(dtrJyuniView["SYOZOKUKANA"]); //所属カナのセット
                            strSyozokuMei = string.Format("{0}({1})", strSyozokuMei, strKago); //所属カナのセット
                        }
                        exlParamExcelFile.ColumnWidthChange(5, 18);
                    }

                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 5, "" + strSyozokuMei, ewfSmall);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 5);
                }

                intShumokuKB = MyParse.TO_Int(dtrJyuniView["SYUMOKUKUBUN"]);
                intKirokuKB = MyParse.TO_Int(dtrJyuniView["KIROKUKUBUN"]);

                if (bytKMM)
                {
                    // This filter replaces the previous competitor's, so only this LANE's attempts
                    // are listed. Attempt z goes to column 6, 8 or 10 in view order.
                    dtvSigiView.RowFilter = "LANE = " + intLane;

                    System.Collections.Generic.List<int> lsHorizontalIndex
                                                = new System.Collections.Generic.List<int>();
                    lsHorizontalIndex.Add(6);
                    lsHorizontalIndex.Add(8);
                    lsHorizontalIndex.Add(10);

                    for (int z = 0; z < dtvSigiView.Count; z++)
                    {
                        dtrData = dtvSigiView[z].Row;

                        this.OutputSigi
                                    (intShumokuKB, intKirokuKB,
                                    rduRecordingUnits, dtrData, intParamExcelRowIndex,
                                    lsHorizontalIndex[z], exlParamExcelFile);
                    }

                    decWRecord = MyParse.TO_Decimal(dtrJyuniView["KIROKU"]);
                    // A zero or negative record leaves the record cell blank.
                    if (0 < decWRecord)
                    {
                        string strKirokuMei = rduRecordingUnits.ConvertDisplay(intShumokuKB, intKirokuKB, decWRecord);
                        exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 12, strKirokuMei, ewfSmall);
                    }

                    // The qualification text built from PLUS goes in column 14 and is also looked
                    // up as a comment number for CommentCov.
                    string strJyotai = Write_RankedByOrder(MyParse.TO_Int(dtrJyuniView["PLUS"]));
                    exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 14, strJyotai, ewfSmall);

                    string strComment = strJyotai;
                    string strCommentNo = this.CommentCov.GetCommentNo(strComment);        // コメントNoを得る。
                    this.CommentCov.CovRyaku(strCommentNo, bytKMM);
                }

                // Both rows of every competitor are merged, even when bytKMM is false and the
                // attempt cells stay empty.
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 6, intParamExcelRowIndex, 7);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 6, intParamExcelRowIndex + 1, 7);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 8, intParamExcelRowIndex, 9);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 8, intParamExcelRowIndex + 1, 9);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 10, intParamExcelRowIndex, 11);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 10, intParamExcelRowIndex + 1, 11);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex, 12, intParamExcelRowIndex, 13);
                exlParamExcelFile.MergeCells(intParamExcelRowIndex + 1, 12, intParamExcelRowIndex + 1, 13);

                bool bytTate = true;

                // The COMMENT value goes through CommentCov.CovRyaku with this competitor's bytKMM
                // flag before being written to column 16.
                exlParamExcelFile.Write2(intParamExcelRowIndex + 1, 16,
                    this.CommentCov.CovRyaku(MyParse.TO_Char(dtrJyuniView["COMMENT"]), bytKMM, bytTate), ewfSmall);
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 16);

                //罫線
                exlParamExcelFile.Line
                    (intParamExcelRowIndex + 1, 1, intParamExcelRowIndex + 1, 16);

                // After the loop the index is the row after the last competitor; with no
                // competitors it is the row after the heading row.
                intParamExcelRowIndex += 2;
            }

            return intParamExcelRowIndex;
        }


        /// <summary>
        /// 併用記録出力
        /// </summary>
        /// <param name="intParamShumokuKB">種目記録区分（P061101 固定）</param>
        /// <param name="intParamKirokuKB">記録記録区分（C031301関連）</param>
        /// <param name="rduParamRecordingUnits">記録を併用記録に変換するオブジェクト</param>
        /// <param name="dtrParamShigiRow">行</param>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="intParamColumnIndex">列インデックス</param>
        /// <param name="exlParamExcelFile">EXCEL操作クラス</param>
        private void OutputSigi
            (int intParamShumokuKB, int intParamKirokuKB, MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits rduParamRecordingUnits,
            System.Data.DataRow dtrParamShigiRow, int intParamRowIndex, int intParamColumnIndex, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // 書式設定
            MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat ewfSmall = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat();
            ewfSmall.SetFontSize = 8;

            // Only when Output_Sigi returns true for this value, row and column is the value
            // converted by ConvertDisplay and written to the competitor's lower row at the given
            // column in 8-point text.
            decimal decShigiKirokuW = MyParse.TO_Decimal(dtrParamShigiRow["SIGIKIROKU"]);

            if (Output_Sigi(decShigiKirokuW, intParamRowIndex + 1, intParamColumnIndex, exlParamExcelFile))
            {
                string strB = rduParamRecordingUnits.ConvertDisplay(intParamShumokuKB, intParamKirokuKB, decShigiKirokuW);

                // 出力
                exlParamExcelFile.Write2(intParamRowIndex + 1, intParamColumnIndex, strB, ewfSmall);
            }

        }

    }				// C090401EXECUTE
}
