/*
 * Builds the one-column relay result list as an Excel sheet from a template. Execute opens the
 * template, writes the page header through Output_Header3, and lets MainList write the round
 * title, the column header and one block per team. Team rows come from the first table, sorted by
 * JyuniAfterSort. Member rows come from the second table and are filtered to each team's LANE. The
 * footer text is taken from CommentCov, which collects comment abbreviations while MainList writes
 * rows, so the footer and the ListClear call must come after MainList. EndJob then finishes the
 * file with the report, meet, event, round and heat keys.
 */
using System;
using System.Data;

using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    /// Only Execute is reachable from outside; it relies on the base class having ValueDataSet, the
    /// sort settings and the meet keys filled in before it is called.
    /// </summary>
    internal class C090102EXECUTE : BaseExecute
    {
        #region Executeメソット
        /// <summary>
        /// Executeメソット
        /// </summary>
        internal void Execute()
        {
            // Stays null until the constructor succeeds, so the catch block disposes only a file
            // object that was actually created.
            ExcelExClass exlExcelFile = null;

            try
            {
                // リリース時使用
                exlExcelFile = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath(@"\ResultRegistration\090102リザルトリスト（リレー１列）.xls"), this.GetOutPath(@"\ResultRegistration\090102リザルトリスト（リレー１列）.xls"));

                // 出力
                exlExcelFile.Open();

                int cyufukuRow;
                // Rightmost column used by the layout. MainList takes it by ref but never
                // reassigns it, so it is still 25 when the print area is set.
                int intColumn = 25; //25
                int intCurrentRow;  //ヘッダ

                // Output_Header3 returns the last header row; the list starts on the row after it.
                intCurrentRow = this.Output_Header3(intColumn, exlExcelFile);
                // MainList returns the first row after the last block, not the last written row.
                cyufukuRow = MainList(intCurrentRow + 1, ref intColumn, exlExcelFile);

                // フッタ
                exlExcelFile.PageLeftFooder(CommentCov.FooterText());
                // Runs after FooterText has consumed the collected comment entries, so the list is
                // emptied only once the footer holds them.
                CommentCov.ListClear();

                // シート名
                exlExcelFile.SetSheetMei("{0}", m_KumiMeiForSheetMei);
                
                // Turns the "next free row" returned by MainList into the last row actually
                // written.
                cyufukuRow--;
                // The print area runs from the header rows down to the last written row and across
                // to column 25.
                exlExcelFile.SetPrintArea(1, intCurrentRow, intCurrentRow + 1, 1, cyufukuRow, intColumn);
                // Page breaks start at intCurrentRow + 4. When a round title was printed, that is
                // the column-header row: the title is at +1, the heat at +3 and the column header
                // at +4.
                exlExcelFile.SetPageBreakLine(this.mSyumokuKbn, this.ValueSubNo, intCurrentRow + 4, cyufukuRow);

                // 終了処理
                exlExcelFile.EndJob(this.ValueCyohyoID, this.ValueTAIKAINO, this.ValueKYOGINO, this.ValueSubNo, this.ValueRoundNO, this.ValueKumiNo);
                // Cleared once EndJob has run, so a later failure path cannot dispose the finished
                // file.
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                }
                // Rethrows after releasing the Excel object, so the caller still sees the failure.
                throw ex;
            }
        }
        #endregion

        #region Main_List
        /// <summary>
        /// 開催情報を印刷
        /// 【戻り値】、
        /// </summary>
        /// <param name="intParamExcelRowIndex">ＥＸＣＥＬの行数</param>
        /// <param name="intParamExcelColumnIndex">ＥＸＣＥＬの列数</param>
        /// <param name="exlParamExcelFile">ＥＸＣＥＬ情報</param>
        /// <returns>ＥＸＣＥＬの行数</returns>
        private int MainList(int intParamExcelRowIndex, ref int intParamExcelColumnIndex, ExcelExClass exlParamExcelFile)
        {
            // Set only through the out argument of JyuniDisplayCov. When blnRecord is false that
            // call never happens, so this stays false and the record column and the time-rank flag
            // are never applied.
            bool blnTimeRank = false;   //タイム決勝判定Flg
            // Used to narrow the member view to one team; for lane 4 the filter becomes "LANE =
            // 4".
            const string RoundFilter = "LANE = {0}";

            // Team rows are sorted by JyuniAfterSort using the event kind and the sort flag, so
            // block order follows that sort rather than table order.
            ResultSort objResultSort = new ResultSort(this.ValueSortID);
            //常に競技者順
            DataView dtvMainView = objResultSort.JyuniAfterSort(mSyumokuKbn, this.ValueDataSet.Tables[0], this.ValueSortFlg);      //競技者順
            // Member rows for every team. The RowFilter is reassigned for each team inside the
            // loop, so the view never needs resetting.
            DataView dtvSorujunView = objResultSort.SoujunCov(this.ValueDataSet.Tables[1]);         //総順
            DataRow dtrMainRow;
            DataRow dtrSoujunRow;

            //ラウンド情報印刷
            // 最終ラウンドは、ルールに関わらず、通過欄を印刷しないように調整
            if (dtvMainView.Count > 0)
            {
                // The round title is taken from the first sorted team row. With no team rows no
                // title is written and the start row is not advanced.
                dtrMainRow = dtvMainView[0].Row;
                this.OutputRound(this.GetRoundTitle(dtrMainRow), intParamExcelRowIndex, 1, exlParamExcelFile);
                intParamExcelRowIndex++;
            }

            //記録、風速、通過
            bool blnRecord = true;
            // When KyogiFlgCheck returns true, rank, record and comment columns are always shown.
            // Otherwise they are shown only if at least one team has a record.
            if (this.KyogiFlgCheck(this.ValueKYOGINO, this.ValueSubNo, this.ValueRoundNO, this.ValueKumiNo) == false)
            {
                // IsNullKiroku returns true as soon as any team has a KIROKU above zero, so true
                // here means there is a record to print.
                if (this.IsNullKiroku(dtvMainView) == true)
                {
                    blnRecord = true;
                }
                else
                {
                    blnRecord = false;
                }
            }

            //フォームヘッダーの印刷
            intParamExcelRowIndex = this.OutputListHeader(intParamExcelRowIndex, exlParamExcelFile, blnRecord);

            // Turns the PLUS value of each team into the pass-mark text for non-final rounds.
            AdvancingType ddu = new AdvancingType();

            //データ部書き込み
            intParamExcelRowIndex++;
            // Each team takes a block of rows. The team's own cells share the first row with the
            // first member, and the team kana goes on the second row.
            for (int i = 0; i < dtvMainView.Count; i++)
            {
                dtrMainRow = dtvMainView[i].Row;
                // The lane is both printed and used as the key that links a team to its member
                // rows.
                int intLane = MyParse.TO_Int(dtrMainRow["LANE"]);
                dtvSorujunView.RowFilter = string.Format(RoundFilter, intLane);

                //行の高さの指定
                ExcelWriteFormat frmFont = new ExcelWriteFormat();
                // Every row of a team block is set to height 15, including the member rows below.
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, frmFont);

                //もし、記録ないとき印刷しない
                if (blnRecord == true)
                {
                    // Rank goes in column 1, and the same call reports through blnTimeRank whether
                    // this rank allows a record to be printed.
                    exlParamExcelFile.Write(intParamExcelRowIndex, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrMainRow["JYUNI"]), out blnTimeRank));
                }

                // Lane in column 3.
                exlParamExcelFile.Write(intParamExcelRowIndex, 3, MyParse.TO_Char(intLane));

                // チーム名表示（レーンマスタ印刷設定から）
                int intPrintTeamSyozokuchi = MyParse.TO_Int(MiteVio.DRADEBEX.UtilityEfml.Utility.PrivateProFile.PrintTeamSyozokuchi);

                // With the print setting 1 the team name gets its place name in parentheses; for
                // team "A" from place "B" the cell reads "A(B)". Any other value prints the name
                // alone.
                if (intPrintTeamSyozokuchi == 1)
                {
                    //２列目にチーム名＋区分（４００，２００以外）、３～４列目に所属地の連結して表示
                    //（所属）を追加
                    string strTeamMei = MyParse.TO_Char(dtrMainRow["TEAMMEI"]);
                    string strSyozokuchi = MyParse.TO_Char(dtrMainRow["SYOZOKUTIMEI"]);
                    strTeamMei = strTeamMei + "(" + strSyozokuchi + ")";
                    exlParamExcelFile.Write(intParamExcelRowIndex, 5, strTeamMei);
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 5);
                }
                else
                {
                    //２列目にチーム名＋区分（４００，２００以外）、３～４列目にかんならの連結して表示
                    //所属地印刷設定に設定しない場合
                    //（所属）を追加
                    exlParamExcelFile.Write(intParamExcelRowIndex, 5, MyParse.TO_Char(dtrMainRow["TEAMMEI"]));
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 5);
                }
                // Team kana is written on the row below the name. That row also belongs to the
                // member rows, so it shares the row with the second member.
                exlParamExcelFile.Write(intParamExcelRowIndex + 1, 5, MyParse.TO_Char(dtrMainRow["TEAMMEIKANA"]));
                exlParamExcelFile.TextFit(intParamExcelRowIndex + 1, 5);

                decimal decKiroku = MyParse.TO_Decimal(dtrMainRow["KIROKU"]);
                int intSyumokuKb = MyParse.TO_Int(dtrMainRow["SYUMOKUKUBUN"]);
                int intKirokuKb = MyParse.TO_Int(dtrMainRow["KIROKUKUBUN"]);
                int intKirokuFlg = MyParse.TO_Int(dtrMainRow["KIROKUFLG"]);

                //もし、記録ないとき印刷しない
                if (blnTimeRank == true)
                {
                    // The record is formatted from the record kind, event kind and record flag,
                    // and is written only when the rank allows a time.
                    exlParamExcelFile.Write(intParamExcelRowIndex, 9, XmlCov.Write_Kiroku(intKirokuKb, intSyumokuKb, decKiroku, intKirokuFlg));
                }

                // With records shown the comment is always written, even when empty. Without
                // records it is written only when there is text, so a note can still appear when
                // the record column is hidden.
                if (blnRecord == true)
                {
                    exlParamExcelFile.Write(intParamExcelRowIndex, 11, this.CommentCov.CovRyaku(MyParse.TO_Char(dtrMainRow["COMMENT"]), blnTimeRank));
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 11);
                }
                else if (!string.IsNullOrEmpty(MyParse.TO_Char(dtrMainRow["COMMENT"])))
                {
                    //記録関係のＦＬＧが立っている場合も印刷する：つまり記録欄は印刷しないという指示と、注意事項を印刷の両立が可能
                    exlParamExcelFile.Write(intParamExcelRowIndex, 11, this.CommentCov.CovRyaku(MyParse.TO_Char(dtrMainRow["COMMENT"]), blnTimeRank));
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 11);
                }

                // Final rounds get neither the pass-mark column nor its header, matching the check
                // in OutputListHeader.
                if (XmlCov.LastRoundCheck(this.ValueRoundNO) == false)
                {
                    //通過（決勝以外は通常の処理で取得）
                    exlParamExcelFile.Write(intParamExcelRowIndex, 13, ddu.TitleSelect(MyParse.TO_Int(dtrMainRow["PLUS"])));
                    // The pass text is looked up again to find its comment number.
                    string strRank = ddu.TitleSelect(MyParse.TO_Int(dtrMainRow["PLUS"]));
                    string strCommnetNo = CommentCov.GetCommentNo(strRank);
                    // The return value is discarded; the call matters only for what CovRyaku does
                    // inside CommentCov.
                    CommentCov.CovRyaku(strCommnetNo, blnTimeRank);
                }
                // True means a blank entry form is printed instead of member data. This happens
                // when there are no member rows, or exactly one member row whose SOUJUN is zero or
                // less. For example, one row with SOUJUN 0 gives a blank form, while two rows
                // always print the members.
                bool kKachi = true;
                if (dtvSorujunView.Count > 0)
                {
                    //条件　総順がない場合メンバー変数印刷
                    dtrSoujunRow = dtvSorujunView[0].Row;
                    // Any count other than one, or a positive SOUJUN, means real member data
                    // exists.
                    if (dtvSorujunView.Count != 1 || (MyParse.TO_Int(dtrSoujunRow["SOUJUN"]) > 0))
                    {
                        kKachi = false;
                    }
                }
                // The blank form prints XmlCov.MemberSu rows. Each row gets an order number 1, 2,
                // … in column 15 and lines in the number, name, kana and affiliation columns for
                // hand entry.
                if (kKachi == true)
                {
                    //内容部の両脇線印刷
                    if (blnRecord == false)
                    {
                        //競技者順、ナンバー欄の両脇の線印刷
                        exlParamExcelFile.Line3(intParamExcelRowIndex, 7, intParamExcelRowIndex, 7);
                        // When the rank column is hidden, lines in columns 7, 9 and 11 stand in
                        // for the blank rank, record and comment cells on the team row.
                        exlParamExcelFile.Line3(intParamExcelRowIndex, 9, intParamExcelRowIndex, 9);
                        exlParamExcelFile.Line3(intParamExcelRowIndex, 11, intParamExcelRowIndex, 11);
                    }

                    //＊＊重要なところ。総順がない場合は、メンバー数分印刷＊＊
                    for (int i2 = 1; i2 <= XmlCov.MemberSu; i2++)
                    {

                        //行の高さの指定
                        exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, frmFont);

                        //列指定で印刷するもの
                        exlParamExcelFile.Write(intParamExcelRowIndex, 15, i2.ToString());                  //　総順欄（１枚目の通過〜タイムの中間の列）

                        //線の印刷
                        exlParamExcelFile.Line3(intParamExcelRowIndex, 17, intParamExcelRowIndex, 17);      //ナンバー欄
                        exlParamExcelFile.Line3(intParamExcelRowIndex, 19, intParamExcelRowIndex, 19);      //氏名記入欄
                        exlParamExcelFile.Line3(intParamExcelRowIndex, 21, intParamExcelRowIndex, 21);      //ｶﾅ記入欄
                        exlParamExcelFile.Line3(intParamExcelRowIndex, 23, intParamExcelRowIndex, 23);      //所属名記入欄
                        exlParamExcelFile.Line3(intParamExcelRowIndex, 25, intParamExcelRowIndex, 25);      //所属カナ記入欄
                        // The line layout follows the same PrintRelaySyozoku values as the header.
                        // With 1, columns 23 and 25 keep separate lines; with 2, one line spans 23
                        // to 25, under the merged 所属 header.
                        if (MyParse.TO_Int(MiteVio.DRADEBEX.UtilityEfml.Utility.PrivateProFile.PrintRelaySyozoku) == 1)
                        {
                            // 所属地、所属チーム名、所属チーム名カナ３種類
                            exlParamExcelFile.Line3(intParamExcelRowIndex, 23, intParamExcelRowIndex, 23);      //所属カナ記入欄
                            exlParamExcelFile.Line3(intParamExcelRowIndex, 25, intParamExcelRowIndex, 25);      //所属カナ記入欄
                        }
                        else if (MyParse.TO_Int(MiteVio.DRADEBEX.UtilityEfml.Utility.PrivateProFile.PrintRelaySyozoku) == 2)
                        {
                            // 所属チーム名、所属チーム名カナの２種類
                            exlParamExcelFile.Line3(intParamExcelRowIndex, 23, intParamExcelRowIndex, 25);      //所属名～所属カナ記入欄
                        }

                        // Each blank member row moves the row index down, so the block height
                        // equals MemberSu.
                        intParamExcelRowIndex++;
                    }
                }
                else
                {
                    //データ部（タイムリレー他チームへ進出）
                    for (int i2 = 0; i2 < dtvSorujunView.Count; i2++)
                    {
                        // One sheet row per member row, in the order the SoujunCov view gives for
                        // this lane.
                        dtrSoujunRow = dtvSorujunView[i2].Row;

                        //行の高さの指定
                        exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, frmFont);
                        //書き込み
                        exlParamExcelFile.Write(intParamExcelRowIndex, 15, MyParse.TO_Char(dtrSoujunRow["SOUJUN"]));
                        // Bib number in column 17.
                        exlParamExcelFile.Write(intParamExcelRowIndex, 17, MyParse.TO_Char(dtrSoujunRow["NUMBER"]));
                        string strSyaMei = MyParse.TO_Char(dtrSoujunRow["KYOGISYAMEI"]);
                        string strKana = MyParse.TO_Char(dtrSoujunRow["SEINEN"]);
                        string strSyoKana = MyParse.TO_Char(dtrSoujunRow["GAKUNEN"]);
                        // The displayed name is built by IniCov from the name and the GAKUNEN and
                        // SEINEN columns, in that argument order.
                        exlParamExcelFile.Write(intParamExcelRowIndex, 19, this.IniCov.Write_Shimei(strSyaMei, strSyoKana ,strKana));
                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 19);

                        exlParamExcelFile.Write(intParamExcelRowIndex, 21, MyParse.TO_Char(dtrSoujunRow["KYOGISYAKANA"]));
                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 21);

                        // Setting 1 prints the place name in column 23 and the affiliation in
                        // column 25. Setting 2 prints only the affiliation, merged over columns 23
                        // to 25. Any other value leaves both columns empty.
                        if (MyParse.TO_Int(MiteVio.DRADEBEX.UtilityEfml.Utility.PrivateProFile.PrintRelaySyozoku) == 1)
                        {
                            exlParamExcelFile.Write(intParamExcelRowIndex, 23, MyParse.TO_Char(dtrSoujunRow["SYOZOKUTIMEI"]));
                            exlParamExcelFile.TextFit(intParamExcelRowIndex, 23);

                            exlParamExcelFile.Write(intParamExcelRowIndex, 25, MyParse.TO_Char(dtrSoujunRow["SYOZOKUMEI"]));
                            exlParamExcelFile.TextFit(intParamExcelRowIndex, 25);
                        }
                        else if (MyParse.TO_Int(MiteVio.DRADEBEX.UtilityEfml.Utility.PrivateProFile.PrintRelaySyozoku) == 2)
                        {
                            exlParamExcelFile.MergeCellsTextFit(intParamExcelRowIndex, 23, intParamExcelRowIndex, 25, MyParse.TO_Char(dtrSoujunRow["SYOZOKUMEI"]));
                        }

                        // The row index ends on the row after this team's last member row.
                        intParamExcelRowIndex++;
                    }
                }
                if (blnRecord == true)
                {
                    // Underlines the block's last row. For example, a team starting at row 10 with
                    // four members leaves the index at 14, so the line goes on row 13. The line
                    // starts at column 1 when ranks are shown and at column 3 when they are not.
                    exlParamExcelFile.Line(intParamExcelRowIndex - 1, 1, intParamExcelRowIndex - 1, 25);
                }
                else
                {
                    exlParamExcelFile.Line(intParamExcelRowIndex - 1, 3, intParamExcelRowIndex - 1, 25);
                }
            }
            // First free row after all team blocks. Execute steps it back one row for the print
            // area.
            return intParamExcelRowIndex;
        }
        #endregion

        #region ライン付け
        /// <summary>
        /// Draws a short line at every odd column from 1 to 23 on a single row, one call per
        /// column.
        /// </summary>
        private void LineToTeamInf(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 1);
            exlParamExcelFile.Line(intParamExcelRowIndex, 3, intParamExcelRowIndex, 3);
            exlParamExcelFile.Line(intParamExcelRowIndex, 5, intParamExcelRowIndex, 5);
            exlParamExcelFile.Line(intParamExcelRowIndex, 7, intParamExcelRowIndex, 7);
            exlParamExcelFile.Line(intParamExcelRowIndex, 9, intParamExcelRowIndex, 9);
            exlParamExcelFile.Line(intParamExcelRowIndex, 11, intParamExcelRowIndex, 11);
            exlParamExcelFile.Line(intParamExcelRowIndex, 13, intParamExcelRowIndex, 13);
            exlParamExcelFile.Line(intParamExcelRowIndex, 15, intParamExcelRowIndex, 15);
            exlParamExcelFile.Line(intParamExcelRowIndex, 17, intParamExcelRowIndex, 17);
            exlParamExcelFile.Line(intParamExcelRowIndex, 19, intParamExcelRowIndex, 19);
            exlParamExcelFile.Line(intParamExcelRowIndex, 21, intParamExcelRowIndex, 21);
            exlParamExcelFile.Line(intParamExcelRowIndex, 23, intParamExcelRowIndex, 23);
        }
        #endregion

        #region OutPutListHeader
        /// <summary>
        /// フォームヘッダーの印刷
        /// </summary>
        /// <param name="intParamExcelRowIndex">ＥＸＣＥＬの行数</param>
        /// <param name="exlParamExcelFile">ＥＸＣＥＬ情報</param>
        /// <returns>ＥＸＣＥＬの行数</returns>
        private int OutputListHeader(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile, bool blnParamIsResult)
        {
            //ヘッダ印刷
            intParamExcelRowIndex++;
            // One row is skipped after the round title, then the heat label is written.
            this.OutputKumi(this.ValueKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
            intParamExcelRowIndex++;
            ExcelWriteFormat cent2 = new ExcelWriteFormat();
            // Column-header row at height 15, the same as the data rows.
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, cent2);

            // When results are shown the header line starts at column 1 with a left-aligned rank
            // label. Otherwise the line starts at column 3 and the rank label moves to column 7,
            // centred.
            if (blnParamIsResult)
            {
                exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 25);
                exlParamExcelFile.Write4(intParamExcelRowIndex, 1, "順位", Excel.XlHAlign.xlHAlignLeft);
            }
            else
            {
                exlParamExcelFile.Line(intParamExcelRowIndex, 3, intParamExcelRowIndex, 25);
                exlParamExcelFile.Write4(intParamExcelRowIndex, 7, "順位", Excel.XlHAlign.xlHAlignCenter);
            }
            // The lane column title comes from XmlCov rather than a fixed string.
            exlParamExcelFile.Write4(intParamExcelRowIndex, 3, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamExcelRowIndex, 5, "ﾁｰﾑ名", Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamExcelRowIndex, 9, "記録", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamExcelRowIndex, 11, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);
            // Pass-mark header only in non-final rounds, the same test MainList uses before
            // writing pass marks.
            if (XmlCov.LastRoundCheck(this.ValueRoundNO) == false)
            {
                exlParamExcelFile.Write4(intParamExcelRowIndex, 13, "通過", Excel.XlHAlign.xlHAlignRight);
            }
            exlParamExcelFile.Write4(intParamExcelRowIndex, 15, "ｵｰﾀﾞｰ", Excel.XlHAlign.xlHAlignCenter);
            exlParamExcelFile.Write4(intParamExcelRowIndex, 17, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignCenter);
            exlParamExcelFile.Write4(intParamExcelRowIndex, 19, "氏名", Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamExcelRowIndex, 21, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
            // The affiliation headers follow the same PrintRelaySyozoku values that decide the
            // member columns, so header and data stay aligned.
            if (MyParse.TO_Int(MiteVio.DRADEBEX.UtilityEfml.Utility.PrivateProFile.PrintRelaySyozoku) == 1)
            {
                // 所属地、所属チーム名、所属チーム名カナ３種類
                exlParamExcelFile.Write4(intParamExcelRowIndex, 23, "所属地", Excel.XlHAlign.xlHAlignCenter);
                exlParamExcelFile.Write4(intParamExcelRowIndex, 25, "所属", Excel.XlHAlign.xlHAlignLeft);
            }
            else if (MyParse.TO_Int(MiteVio.DRADEBEX.UtilityEfml.Utility.PrivateProFile.PrintRelaySyozoku) == 2)
            {
                // 所属チーム名、所属チーム名カナの２種類
                exlParamExcelFile.MergeCellsTextFit(intParamExcelRowIndex, 23, intParamExcelRowIndex, 25, "所属");

            }
            // Returns the header row itself; MainList adds one before the first team.
            return intParamExcelRowIndex;
        }
        #endregion

        #region IsNullKiroku　記録のNullできないﾌﾗｸﾞ変数、記録情報取得
        /// <summary>
        /// Returns true on the first row whose KIROKU is above zero. An empty view, or one where
        /// every record is zero or blank, returns false.
        /// </summary>
        private bool IsNullKiroku(DataView dtvParamMainView)
        {
            DataRowView dtrRow;
            decimal decKiroku;
            bool blnIsNullKiroku = false;
            //記録が存在するのか確認　０でなければTrue
            for (int i = 0; i < dtvParamMainView.Count; i++)
            {
                dtrRow = dtvParamMainView[i];
                decKiroku = MyParse.TO_Decimal(dtrRow["KIROKU"]);
                if (decKiroku > 0)
                {
                    blnIsNullKiroku = true;
                    break;
                }
            }
            return blnIsNullKiroku;
        }
        #endregion

        #region ラウンド名の取得(MainList用)
        /// <summary>
        /// ラウンド名を取得してくる
        /// </summary>
        /// <param name="dtrParamTopRow"></param>
        /// <returns></returns>
        private string GetRoundTitle(DataRow dtrParamTopRow)
        {
            // The round name alone is used for final rounds; other rounds append the pass rule
            // from TYAKUDORI.
            string strRoundMei = MyParse.TO_Char(dtrParamTopRow["ROUNDMEI"]);
            if (XmlCov.LastRoundCheck(ValueRoundNO) == false)
            {
                string strTukaRuleMei = MyParse.TO_Char(dtrParamTopRow["TYAKUDORI"]);
                // Only the first full-width "＋" is looked at.
                if (strTukaRuleMei.IndexOf("＋", 0) >= 0)
                {
                    // The length is computed from the same "＋" position as the substring start.
                    if (strTukaRuleMei.Substring(strTukaRuleMei.IndexOf("＋", 0) + 1, strTukaRuleMei.Length - (strTukaRuleMei.IndexOf("＋", 0) + 1)) == "0")
                    {
                        
                        // A rule ending in "＋0" loses that suffix, so "2＋0" prints as "2". A rule
                        // like "2＋2" is kept whole.
                        strTukaRuleMei = strTukaRuleMei.Substring(0, strTukaRuleMei.IndexOf("＋", 0));
                    }
                }
                // Round name and pass rule are joined with a single space.
                return strRoundMei + " " + strTukaRuleMei;
            }
            return strRoundMei;
        }
        #endregion

    }
}
