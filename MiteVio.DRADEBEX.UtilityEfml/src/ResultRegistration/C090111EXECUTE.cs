/*
 * Produces a track result list with reaction times for one heat, from a template. Execute writes
 * the header through Output_Header3. MainList then writes the round title, the group and wind
 * line, the column headings and one row per ranked athlete. When the event kind and the settings
 * allow it, MainList also adds a lap table through CreateLapHyo. CreateLapHyo builds blocks of up
 * to 11 laps in separate sub-workbooks and pastes each block into the main sheet. The variable row
 * is passed by ref as the column index. It starts at 21, can be changed while the lap blocks are
 * pasted, and serves as the last print column. The advancement column and the qualifier text are
 * added only when the round is not the last one.
 */
using System;
using System.Collections.Generic;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    //============================================================
    //■帳票 名称 : Ｃ０９０１１１リザルトリスト（トラック１列ＲＴ）
    //■処理フロー
    //１）帳票名を設定する
    //２）帳票を開く
    //３）ヘッダを書き込む
    //４）メイン部の記述処理
    //５）フッター部の書き込み処理
    //６）終了処理
    //==============================================================
    internal class C090111EXECUTE : BaseExecute
    {
        /// <summary>
        /// Set by RoundTitle as a side effect of building the round title.
        /// </summary>
        protected string RoundMei;

        internal void Execute()
        {
            int count;
            int headend;
            ExcelExClass exlExcelFile = null; ;

            try
            {
                //１）帳票名を設定する
                exlExcelFile = new ExcelExClass(
                    ValueOutputFlg,
                    GetTempletePath("\\ResultRegistration\\" + "090111リザルトリスト（トラック１列RT）.xls"),
                    GetOutPath("\\ResultRegistration\\" + "090111リザルトリスト（トラック１列RT）.xls"));

                //２）帳票を開く
                exlExcelFile.Open();

                //３）ヘッダを書き込む
                int row = 21;
                // Output_Header3 returns the header's last row, and the list starts one row below
                // it. The variable row (21) is passed to MainList by ref as its column index, so
                // it may come back changed after the lap blocks are pasted.
                headend = Output_Header3(row, exlExcelFile);

                //４）メイン部の記述処理
                count = MainList(headend + 1, ref row, exlExcelFile);

                //５）フッター部の書き込み処理
                exlExcelFile.PageLeftFooder(CommentCov.FooterText());
                // The sheet is named from m_KumiMeiForSheetMei using a "{0}" pattern.
                exlExcelFile.SetSheetMei("{0}", m_KumiMeiForSheetMei);
                // MainList returns one past the last written row. Decrementing gives the last row
                // for the print area.
                count--;
                // The print area spans the header end through count, and columns 1 through the
                // value now held in row.
                exlExcelFile.SetPrintArea(1, headend, headend + 1, 1, count, row);

                //６）終了処理
                exlExcelFile.EndJob(
                    ValueCyohyoID,
                    ValueTAIKAINO,
                    ValueKYOGINO,
                    ValueSubNo,
                    ValueRoundNO,
                    ValueKumiNo);

                // On success the reference is only dropped. Dispose is called only in the catch.
                exlExcelFile = null;

            }
            catch (Exception ex)
            {
                if (exlExcelFile != null)
                    exlExcelFile.Dispose();
                exlExcelFile = null;

                throw ex;
            }
        }

        /// <summary>
        /// 明細部の作成
        /// </summary>
        /// <param name="intParamExcelRowIndex">EXCELの行位置</param>
        /// <param name="intParamExcelColumnIndex">EXCELの列位置</param>
        /// <param name="exlParamExcelFile">EXCELオブジェクト</param>
        /// <returns>終了した行位置</returns>
        private int MainList(int intParamExcelRowIndex, ref int intParamExcelColumnIndex , ExcelExClass exlParamExcelFile)
        {
            ExcelSubClass exlSubBook = null;
            try
            {
                bool bln_Il8n;
                // Int32.MinValue marks that no row has set the event kind yet. It still holds that
                // value when the sorted view is empty.
                int ZokuseiRecord = Int32.MinValue;
                int int_KirokuKbn;
                int int_KirokuFlg;
                decimal dec_Kiroku;
                // Stays empty when there are no rows, because only RoundTitle fills it.
                string wind = string.Empty;

                AdvancingType mypObjAdvancing = new AdvancingType();

                DataRow drwDetailRow;
                ResultSort myResultSort = new ResultSort(ValueSortID);
                // The rows are sorted by ValueSortID and ValueSortFlg through JyuniAfterSort, and
                // this order is the printing order.
                DataView MyDataView = myResultSort.JyuniAfterSort(this.mSyumokuKbn, this.ValueDataSet.Tables[0], ValueSortFlg);

                if (MyDataView.Count > 0)
                {
                    // The round title goes at the first list row. The event kind from the first
                    // row decides whether ListHeader shows wind.
                    OutputRound(RoundTitle(MyDataView[0].Row, out wind), intParamExcelRowIndex, 1, exlParamExcelFile);

                    ZokuseiRecord = MyParse.TO_Int(MyDataView[0].Row["SYUMOKUKUBUN"]);

                    intParamExcelRowIndex += 1;
                }

                // ListHeader returns the column-heading row. The data starts one row below it.
                intParamExcelRowIndex = ListHeader(ref intParamExcelRowIndex, exlParamExcelFile, ZokuseiRecord, wind);

                intParamExcelRowIndex += 1;
                for (int i = 0; i < MyDataView.Count; i++)
                {
                    // The loop assigns bln_Il8n through JyuniDisplayCov on every row. Its value
                    // then controls the record column and the comment conversion for that same
                    // row.
                    drwDetailRow = MyDataView[i].Row;

                    //順位
                    exlParamExcelFile.Write4(
                        intParamExcelRowIndex,
                        1,
                        XmlCov.JyuniDisplayCov(MyParse.TO_Int(drwDetailRow["JYUNI"]), out bln_Il8n),
                        Excel.XlHAlign.xlHAlignRight
                        );

                    //レーン
                    exlParamExcelFile.Write4(
                         intParamExcelRowIndex,
                         3,
                         MyParse.TO_Char(drwDetailRow["LANE"]),
                         Excel.XlHAlign.xlHAlignRight
                    );

                    //ゼッケン
                    exlParamExcelFile.Write4(
                        intParamExcelRowIndex,
                        5,
                        MyParse.TO_Char(drwDetailRow["NUMBER"]),
                        Excel.XlHAlign.xlHAlignRight
                        );

                    //名前
                    exlParamExcelFile.Write4(
                        intParamExcelRowIndex,
                        7,
                        IniCov.Write_Shimei(
                            MyParse.TO_Char(drwDetailRow["KYOGISYAMEI"]),
                            MyParse.TO_Char(drwDetailRow["GAKUNEN"]),
                            MyParse.TO_Char(drwDetailRow["SEINEN"])),
                        Excel.XlHAlign.xlHAlignLeft
                        );

                    //カナ
                    exlParamExcelFile.Write4(
                        intParamExcelRowIndex,
                        9,
                        MyParse.TO_Char(MyDataView[i]["KYOGISYAKANA"]),
                        Excel.XlHAlign.xlHAlignLeft
                        );

                    // Column 11 is written only when the setting is on. Otherwise the cell is left
                    // as in the template.
                    if (IniCov.Visible_Syozokuchi)
                    {
                        //所属出身地
                        exlParamExcelFile.Write4(
                            intParamExcelRowIndex,
                            11,
                            MyParse.TO_Char(drwDetailRow["SYOZOKUTIMEI"]),
                            Excel.XlHAlign.xlHAlignLeft
                        );
                    }

                    if (IniCov.Visible_Syozoku)
                    {
                        //所属
                        string wk_shimei = MyParse.TO_Char(drwDetailRow["SYOZOKUMEI"]);
                        // When the affiliation kana is non-empty, it is shown as "name(kana)".
                        // Column 13 is widened to 18 on every row while this setting is on.
                        if (IniCov.Visible_SyozokuKana)
                        {
                            string wk_syozokukana = MyParse.TO_Char(drwDetailRow["SYOZOKUKANA"]);
                            if (!wk_syozokukana.Equals(String.Empty))
                            {
                                wk_syozokukana = MyParse.TO_Char(drwDetailRow["SYOZOKUKANA"]);
                                wk_shimei = string.Format(("{0}" + "({1})"), wk_shimei, wk_syozokukana);
                            }
                            exlParamExcelFile.ColumnWidthChange(13, 18);
                        }
                        exlParamExcelFile.Write4(
                            intParamExcelRowIndex,
                            13,
                            wk_shimei,
                            Excel.XlHAlign.xlHAlignLeft
                        );
                    }

                    //RT
                    String rt = MyParse.TO_Char(drwDetailRow["REACTIONTIME"]);
                    // Everything from the first '[' onward is dropped, so text such as "0.145[…"
                    // prints as "0.145".
                    if (rt.Contains("["))
                    {
                        rt = rt.Remove(rt.IndexOf('['));
                    }
                    exlParamExcelFile.Write4(
                        intParamExcelRowIndex,
                        15,
                        rt,
                        Excel.XlHAlign.xlHAlignRight
                    );

                    //記録
                    ZokuseiRecord = MyParse.TO_Int(drwDetailRow["SYUMOKUKUBUN"]);
                    int_KirokuKbn = MyParse.TO_Int(drwDetailRow["KIROKUKUBUN"]);
                    int_KirokuFlg = MyParse.TO_Int(drwDetailRow["KIROKUFLG"]);
                    // The record is written only when JyuniDisplayCov set bln_Il8n for this row's
                    // rank. Otherwise column 17 stays blank.
                    if (bln_Il8n)
                    {
                        dec_Kiroku = MyParse.TO_Decimal(drwDetailRow["KIROKU"]);

                        exlParamExcelFile.Write4(
                            intParamExcelRowIndex,
                            17,
                            XmlCov.Write_Kiroku(int_KirokuKbn, ZokuseiRecord, dec_Kiroku, int_KirokuFlg),
                            Excel.XlHAlign.xlHAlignRight
                            );
                    }

                    //コメント
                    exlParamExcelFile.Write4(
                        intParamExcelRowIndex,
                        19,
                        CommentCov.CovRyaku(MyParse.TO_Char(drwDetailRow["COMMENT"]),  bln_Il8n),
                        Excel.XlHAlign.xlHAlignLeft
                        );

                    //最終ラウンド以外は追加する
                    if (XmlCov.LastRoundCheck(this.ValueRoundNO) == false)
                    {
                        // ＋記号
                        int pusshu = MyParse.TO_Int(drwDetailRow["PLUS"]);
                        //21列目
                        exlParamExcelFile.Write4(
                            intParamExcelRowIndex,
                            21,
                            mypObjAdvancing.TitleSelect(pusshu),
                            Excel.XlHAlign.xlHAlignCenter
                        );

                        //通過
                        string PassExplain = mypObjAdvancing.TitleSelect(pusshu);
                        // The advancement mark is written to column 21. Its comment number is
                        // looked up from the same title text.
                        string PassNo = CommentCov.GetCommentNo(PassExplain);
                        CommentCov.CovRyaku(PassNo, bln_Il8n);
                    }

                    // Each athlete takes one row, so the index ends one past the last athlete.
                    intParamExcelRowIndex += 1;
                }


                //競技種別がまだ初期値であれば終了する
                if (ZokuseiRecord == Int32.MinValue)
                {
                    // With no rows there is no event kind, so the lap table is skipped and only
                    // the headings remain.
                    return intParamExcelRowIndex;
                }

                //競技属性クラス
                AthleticEvents athleticEvents = new AthleticEvents();

                DataView dvLapVIEW;

                //自動記録測定（写真判定）の記録種目かどうか判定しLAP表の出力を行う。
                if (athleticEvents.TrackLapVisible(ZokuseiRecord))
                {
                    // The lap table needs four things: an event kind that TrackLapVisible accepts,
                    // the Visible_LapHyo setting, a second table in the DataSet that is not null,
                    // and at least one row in that table.
                    if (IniCov.Visible_LapHyo && this.ValueDataSet.Tables.Count > 1 && this.ValueDataSet.Tables[1] != null)
                    {
                        dvLapVIEW = new DataView(this.ValueDataSet.Tables[1]);
                        if (dvLapVIEW.Count > 0)
                        {
                            //表を作成
                            CreateLapHyo(dvLapVIEW, exlParamExcelFile, ref intParamExcelRowIndex, ref intParamExcelColumnIndex);
                        }
                    }
                }

                return intParamExcelRowIndex;
            }
            catch (Exception ex)
            {
                if (exlSubBook != null)
                    exlSubBook.Dispose();
                exlSubBook = null;

                throw ex;
            }
        }

        /// <summary>
        /// リストのヘッダを作成
        /// </summary>
        /// <param name="row"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <returns></returns>
        private int ListHeader(ref int intParamExcelRow, ExcelExClass exlParamExcelFile, int intParamSyumokuKbn, string strParamKAZE)
        {
            AthleticEvents athleticEvents = new AthleticEvents();

            // The group line goes one row below the round title.
            intParamExcelRow = intParamExcelRow + 1;

            this.OutputKumi(this.ValueKumiNo, intParamExcelRow, 1, exlParamExcelFile);

            // The wind value appears in column 17 only for event kinds where GetKazeVisible is
            // true.
            if (athleticEvents.GetKazeVisible(intParamSyumokuKbn))
            { 
                exlParamExcelFile.Write4(intParamExcelRow, 17, "風:  " + strParamKAZE, Excel.XlHAlign.xlHAlignRight);
            }

            intParamExcelRow = intParamExcelRow + 1;

            exlParamExcelFile.Write4(intParamExcelRow, 1, "順位", Excel.XlHAlign.xlHAlignRight);
            // The lane heading text comes from XmlCov.LeanTitle, and the name heading comes from
            // IniCov.
            exlParamExcelFile.Write4(intParamExcelRow, 3, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamExcelRow, 5, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamExcelRow, 7, IniCov.Write_ShimeiTitle(), Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamExcelRow, 9, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);

            if (IniCov.Visible_Syozokuchi)
            {
                exlParamExcelFile.Write4(intParamExcelRow, 11, "所属地", Excel.XlHAlign.xlHAlignLeft);
            }
            // The affiliation-place and affiliation headings follow the same settings that
            // MainList uses for the data, so the headings and data columns line up.
            if (IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write4(intParamExcelRow, 13, "所属", Excel.XlHAlign.xlHAlignLeft);
            }

            exlParamExcelFile.Write4(intParamExcelRow, 15, "RT", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamExcelRow, 17, "記録", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamExcelRow, 19, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);

            //最終ラウンド以外は追加
            if (XmlCov.LastRoundCheck(this.ValueRoundNO) == false)
            {
                // This matches MainList: the advancement column exists only when the round is not
                // the last.
                exlParamExcelFile.Write4(intParamExcelRow, 21, "通過", Excel.XlHAlign.xlHAlignCenter);
            }

            //横線
            exlParamExcelFile.Line(intParamExcelRow, 1, intParamExcelRow, 21);

            // Returns the heading row. The index is also updated by ref.
            return intParamExcelRow;
        }

        /// <summary>
        /// スタート時分の値をセット
        /// </summary>
        /// <param name="dtrParamTopRow">ラウンドテーブルのDataRow</param>
        /// <returns></returns>
        private string RoundTitle(DataRow dtrParamTopRow, out string strParamKAZE)
        {
            // RoundMei and the wind value always come from the first sorted row.
            RoundMei      = MyParse.TO_Char(dtrParamTopRow["ROUNDMEI"]);
            strParamKAZE  = MyParse.TO_Char(dtrParamTopRow["KAZE"]);
            // For a round that is not the last, the title becomes the round name, a space, and the
            // TYAKUDORI text, with any trailing "＋0" removed.
            if (XmlCov.LastRoundCheck(this.ValueRoundNO) == false)
            {
                string tyakudori = MyParse.TO_Char(dtrParamTopRow["TYAKUDORI"]);
                // A "＋0" suffix is dropped, so "3＋0" becomes "3" while "3＋2" is kept. The length
                // calculation uses the same "＋" position as the substring start.
                if (tyakudori.IndexOf("＋", 0) >= 0)
                {
                    if (tyakudori.Substring(tyakudori.IndexOf("＋", 0) + 1, (tyakudori.Length - (tyakudori.IndexOf("＋", 0) + 1))) == "0")
                    {
                        tyakudori = tyakudori.Substring(0, tyakudori.IndexOf("＋", 0));
                    }
                }
                // A last round returns the round name alone.
                return RoundMei + " " + tyakudori;
            }
            else
            {
                return RoundMei;
            }
        }

        /// <summary>
        /// Lap表作成
        /// </summary>
        /// <param name="exlParamExcelFile"></param>
        protected void CreateLapHyo(DataView dtvParamLapView, ExcelExClass exlParamExcelFile, ref int intParamExcelRow, ref int intParamExcelCol)
        {
            ExcelSubClass exlSubBook = null;
            try
            {
                string lapName = string.Empty;
                RecordingUnits recordingUnits = new RecordingUnits();

                int KumiNum;
                string LapRoundMei;
                string RoundName;
                string LapName;
                string Number;
                decimal Kiroku;
                int int_SyumokuKbn;
                int int_KirokuKbn;
                int int_KirokuFlg;
                string strKiroku;

                // セルの書式設定
                // Ｌａｐ表・ラウンド・組を格納する
                ExcelWriteFormat excelWFormat7Normal = new ExcelWriteFormat();
                // Size-7 text format, used for the labels and lap names.
                excelWFormat7Normal.SetFontSize = 7;
                excelWFormat7Normal.SetCellFormat = ExcelExClass.CellFormat.Text;

                // ナンバー・記録のセルの書式設定
                ExcelWriteFormat excelWFormat7Yosen = new ExcelWriteFormat();
                // The same format, but right-aligned, for the number and record cells.
                excelWFormat7Yosen.SetFontSize = 7;
                excelWFormat7Yosen.SetCellFormat = ExcelExClass.CellFormat.Text;
                excelWFormat7Yosen.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                RoundName = string.Empty;

                // RoundName takes the form "N組  round name" from the first lap row, such as "2組  "
                // followed by the name. The caller only calls this method with rows present.
                if (dtvParamLapView.Count > 0)
                {
                    DataRow dtrFirstLapRow;
                    dtrFirstLapRow = dtvParamLapView[0].Row;
                    KumiNum = MyParse.TO_Int(dtrFirstLapRow["KUMINO"]);
                    LapRoundMei = MyParse.TO_Char(dtrFirstLapRow["ROUNDMEI"]);
                    RoundName = KumiNum + "組" + "  " + LapRoundMei;
                }

                int LapTotalCounter = 0;
                // Leaves one blank row between the last athlete row and the first lap block.
                intParamExcelRow = intParamExcelRow + 1;
                // Each pass builds one block in a fresh sub-workbook and pastes it, until every
                // lap row has been used.
                while (LapTotalCounter < dtvParamLapView.Count)
                {
                    exlSubBook = new ExcelSubClass();
                    // ラベル出力
                    exlSubBook.Write2(1, 1, "ラップ表", excelWFormat7Normal);
                    // Merges rows 2–3 of column 1, where the round and group name goes.
                    exlSubBook.MergeCells(2, 1, 3, 1);
                    exlSubBook.Write2(2, 1, RoundName, excelWFormat7Normal);

                    // ラベル出力
                    exlSubBook.Write2(2, 2, ("ナンバー"), excelWFormat7Normal);
                    exlSubBook.Write2(3, 2, ("記録 "), excelWFormat7Normal);

                    int Counter = 0;
                    // A block holds up to 11 laps, in columns 3 to 13. Example: 25 lap rows make
                    // blocks of 11, 11 and 3, and the last block uses columns 3–5.
                    while ((Counter < 11) && (LapTotalCounter < dtvParamLapView.Count))
                    {
                        DataRow dtrLapRow;
                        dtrLapRow = dtvParamLapView[LapTotalCounter].Row;

                        LapName = MyParse.TO_Char(dtrLapRow["LAPMEI"]);
                        Number = MyParse.TO_Char(dtrLapRow["NUMBER"]);
                        Kiroku = MyParse.TO_Decimal(dtrLapRow["KIROKU"]);
                        int_SyumokuKbn = MyParse.TO_Int(dtrLapRow["SYUMOKUKUBUN"]);
                        int_KirokuKbn = MyParse.TO_Int(dtrLapRow["KIROKUKUBUN"]);
                        int_KirokuFlg = MyParse.TO_Int(dtrLapRow["KIROKUFLG"]);

                        // The record is converted to text from its kind, flag and decimal value.
                        strKiroku = MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.RecordConverter.ConvertToString(
                                        int_KirokuKbn,
                                        int_KirokuFlg,
                                        Kiroku);

                        exlSubBook.Write2(1, Counter + 3, LapName, excelWFormat7Normal);
                        exlSubBook.Write2(2, Counter + 3, Number, excelWFormat7Yosen);
                        exlSubBook.Write2(3, Counter + 3, strKiroku, excelWFormat7Yosen);
                        

                        Counter += 1;
                        LapTotalCounter += 1;
                    }

                    // The border covers every used cell: rows 1–3 and columns 1 to Counter + 2.
                    exlSubBook.Line(1, 1, 3, Counter + 2,
                        ExcelBaseClass.MyLinePosition.All);

                    exlSubBook.AutoFitRow();
                    exlSubBook.AutoFitCol();


                    // Pastes the block into the main sheet at the current row, column 1.
                    exlParamExcelFile.AddExcelBook(intParamExcelRow, 1, exlSubBook);

                    int dif_row;

                    // dif_row starts at 1. AutoScroll may change it and the column index, and the
                    // row index then advances by dif_row.
                    dif_row = 1;

                    //行と列の最終値がわからないので取得しておく
                    exlSubBook.SizeCheck(3, Counter + 2);

                    //コピー処理
                    exlParamExcelFile.AutoScroll(exlSubBook, ref dif_row , ref intParamExcelCol);

                    intParamExcelRow = intParamExcelRow + dif_row;
                    
                    // Each block's sub-workbook is closed, quit, disposed and deleted before the
                    // next block is built.
                    exlSubBook.Close();
                    exlSubBook.Quit();
                    exlSubBook.Dispose();
                    exlSubBook.Delete();
                    exlSubBook = null;
                }
            }
            catch (Exception ex)
            {
                // Releases the sub-workbook of the block that failed, then rethrows the exception
                // to MainList.
                if (exlSubBook != null)
                    exlSubBook.Dispose();
                exlSubBook = null;

                throw ex;
            }
        }
    }
}
