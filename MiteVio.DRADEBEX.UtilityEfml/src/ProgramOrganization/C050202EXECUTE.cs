/*
 * Prints the heat-by-heat athlete list for a round other than the first into an Excel workbook
 * built from a template, with each athlete's previous-round result beside the entry. Execute opens
 * the file, writes the title and loads the advancement comment table. It then calls KyogiMainList,
 * which sorts the entries, fetches the previous-round rows and writes one block per group through
 * ExcelEditListHeader and Write_Kyogisya, either as a fixed lane grid or as a plain list. While
 * rows are written, Write_Kyogisya collects remark tokens into m_HanreiCommnetList, which Execute
 * reads afterwards to build the footer legend, so the list must be written before the footer. The
 * last row returned by the list bounds the print area.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.ClientUtilities;

using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization{
	/// <summary>
	/// C050202 番組編成組分競技者(イニシャル以外)
	/// </summary>
	#region 番組編成組分競技者(C050202EXECUTE)

    class C050202EXECUTE : C050201EXECUTE
	{
        /// <summary>
        /// 最終列
        /// </summary>
        private const int COLUMN_END_INDEX = 25;
        /// <summary>
		/// 凡例として出力する備考コメントの一覧
		/// </summary>
        List<string> m_HanreiCommnetList = new List<string>();

        //	******************************************
        //	***                                    ***
        //	***       ユーティリティ処理           ***
        //	***                                    ***
        //	******************************************
        /// <summary>
        /// 番組編成組分競技者印刷処理（単コン競技以外用）の主処理を行います。
        /// </summary>
        /// <remarks>
        /// バッチ・ユーティリティ共通
        /// </remarks>
        internal void Execute()
        {
            // ecExcel is declared outside the try block so that the catch block can dispose of the
            // workbook when any later step throws.
            ExcelExClass ecExcel = null;

            try
            {
                // 成績区分定義クラスのインスタンスを生成する
                mAdvancingType = new AdvancingType();

                // 記録単位定義クラスのインスタンスを生成する
                mRecordingUnits = new RecordingUnits();

                // ファイルの作成
                ecExcel = new ExcelExClass(ValueOutputFlg,
                    GetTempletePath(@"\ProgramOrganization\050202番組編成組分競技者(初回以外).xls"),
                    GetOutPath(@"\ProgramOrganization\050202番組編成組分競技者(初回以外).xls"));
                // Open must come before SheetsSelect and every write, and sheet 1 of the template
                // receives all output.
                ecExcel.Open();
                ecExcel.SheetsSelect(1);

                // 見出し印刷
                int intExcelRowIndex;
                // KyogiTitle2 writes the title block. Its return value is the row the list starts
                // from, and its out value gives the first page break and, plus three, the top of
                // the print area.
                int row_top = KyogiTitle2(COLUMN_END_INDEX, ecExcel, out intExcelRowIndex);

                // 改ページ設定
                ecExcel.AddPageBreakPoint(intExcelRowIndex + 1);

                // The list is cleared and refilled on every run so that Write_Kyogisya can match
                // each previous-round PLUS value to a COMMENT_NO and print that entry's
                // abbreviation. It therefore has to be loaded before KyogiMainList runs.
                m_AdvancingCommentList.Clear();
                SQL_SEL0125 sql0125 = MasterMaintenance.ExecuteSQL_SEL0125();
                ADVANCING_COMMENT_INFO info;
                foreach (SQL_SEL0125Unit unit in sql0125)
                {
                    info = new ADVANCING_COMMENT_INFO();
                    info.COMMENT_NO = unit.COMMENTNO;
                    info.COMMENT_RYAKU = unit.COMMENTRYAKU;
                    info.COMMENT_IMI = unit.COMMENTIMI;
                    m_AdvancingCommentList.Add(info);
                }

                // 競技会メインリスト出力
                int intExcelRowIndex2 = KyogiMainList(row_top, ecExcel);

                // The legend is built only after KyogiMainList because m_HanreiCommnetList is
                // filled while athlete rows are written. Entries follow the order of the ids in
                // the comma-separated ValueBikoSortStr. An entry is added only when its id is
                // listed there and also appeared in some printed remark.
                string memo = string.Empty;
                string[] arrDispComment = this.ValueBikoSortStr.Split(',');
                foreach (string strCommentId in arrDispComment)
                {
                    // Ids are compared with Equals, so an id surrounded by spaces in
                    // ValueBikoSortStr or in a remark does not match.
                    if (strCommentId.Equals(CS_YELLOW_CARD_COMMENT_DISP) &&
                        this.m_HanreiCommnetList.Contains(strCommentId))
                    {
                        if (string.IsNullOrEmpty(memo))
                        {
                            // Only the first entry gets the "&07" prefix, and later entries are
                            // appended after a full-width space. If both ids are listed and both
                            // were printed, the footer holds the first-listed text followed by the
                            // other.
                            memo = "&07凡例　(YC)：警告累積1回";
                        }
                        else
                        {
                            memo += "　(YC)：警告累積1回";
                        }
                    }
                    if (strCommentId.Equals(CS_LANE_SHINGGAI_COMMENT_DISP) &&
                        this.m_HanreiCommnetList.Contains(strCommentId))
                    {
                        if (string.IsNullOrEmpty(memo))
                        {
                            memo = "&07凡例　(L)：以前のラウンドでレーン侵害1回目";
                        }
                        else
                        {
                            memo += "　(L)：以前のラウンドでレーン侵害1回目";
                        }
                    }
                }
                // When no matching remark was printed, no footer is set at all.
                if (!string.IsNullOrEmpty(memo))
                {
                    ecExcel.PageLeftFooder(memo);
                }

                // The title row is moved down three before it is passed to SetPrintArea together
                // with the list's last row, column 1 and COLUMN_END_INDEX.
                intExcelRowIndex += 3;
                // 印刷範囲設定
                ecExcel.SetPrintArea(
                    1, intExcelRowIndex, intExcelRowIndex + 1, 1,
                    intExcelRowIndex2, COLUMN_END_INDEX);

                // 印刷設定
                ecExcel.SetPrintLine(intExcelRowIndex2);

                // Excelファイルの出力
                ecExcel.EndJob(this.ValueCyohyoID, this.ValueTAIKAINO, this.ValueKYOGINO,
                    this.ValueSubNo, this.ValueRoundNO);
                // On success the reference is only cleared; Dispose is called in the catch block
                // alone.
                ecExcel = null;

                // 成績区分定義クラスのインスタンスを破棄する
                mAdvancingType = null;

                // 記録単位定義クラスのインスタンスを破棄する
                mRecordingUnits = null;
            }
            catch (Exception exException)
            {
                // On failure the workbook is disposed, and both definition objects are released as
                // on success, before the same exception object is thrown again to the caller.
                if (ecExcel != null) ecExcel.Dispose();
                ecExcel = null;

                // 成績区分定義クラスのインスタンスを破棄する
                mAdvancingType = null;

                // 記録単位定義クラスのインスタンスを破棄する
                mRecordingUnits = null;

                throw exException;
            }
        }

        /// <summary>
        /// 競技会メインリストを作成します。
        /// </summary>
        /// <param name="intParamExcelRowIndex">Excelの行位置</param>
        /// <param name="exlParamExcelFile">Excelファイルオブジェクト</param>
        /// <remarks>
        /// バッチ・ユーティリティ共通
        /// </remarks>
        private int KyogiMainList(
            int intParamExcelRowIndex
            , ExcelExClass exlParamExcelFile
            )
        {
            //競技会メインリスト
            ResultSort resSort = new ResultSort(this.ValueSortID);
            // ProgramOGCyohyo orders the first table by ValueSortID. The fixed-lane layout below
            // places athletes correctly only when the rows of one group are adjacent and in rising
            // lane order.
            DataView dv = resSort.ProgramOGCyohyo(this.ValueDataSet.Tables[0]);
            DataRow dr_curr;
            int kuminoMae, kuminoNow;
            // dvtCount is read once here and bounds the variable-lane loop.
            int dvtCount = dv.Count;
            if (0 < dvtCount)
            {
                // The first group's header is printed here, two rows below the start row, so
                // kuminoMae begins equal to that group's number and the loops below print no
                // second header for it.
                kuminoMae = MyParse.TO_Int(dv[0]["KUMINO"]);

                // 印刷処理
                intParamExcelRowIndex = intParamExcelRowIndex + 2;
                ExcelEditListHeader(ref intParamExcelRowIndex, kuminoMae, exlParamExcelFile);

            }
            else
            {
                // 印刷処理
                intParamExcelRowIndex = intParamExcelRowIndex + 2;
                // With no entries, a header is still printed, using group number 0.
                ExcelEditListHeader(ref intParamExcelRowIndex, 0, exlParamExcelFile);

                kuminoMae = Int32.MinValue;
            }



            //1つ手前の情報を取得
            SQL_SELa20fParameters prm = new SQL_SELa20fParameters();
            // These are the previous-round rows of the same meet, event and sub number, keyed by
            // ROUNDNO_BEFORE. Write_Kyogisya filters this view by athlete number for each line it
            // writes.
            prm.TAIKAINO = this.ValueTAIKAINO;
            prm.KYOGINO = this.ValueKYOGINO;
            prm.SUBNO = this.ValueSubNo;
            prm.ROUNDNO_BEFORE = this.ValueRoundNoBefore;
            SQL_SELa20f sql = PrintForProgramOrganization.ExecuteSQL_SELa20f(prm);
            DataView dvBeforeRoundInfo = new DataView(sql.ResultSet.Tables[0]);

            AthleticEvents ev = new AthleticEvents();
            ev.GetId(this.SyumokuKbn);

            // These hold the smallest and largest LANE over all entries, with -1 meaning unset,
            // and both stay -1 when there are no entries. Lanes 3, 1 and 8 give iLaneStart 1 and
            // iLaneEnd 8, so each fixed-lane block has 8 lines.
            int iLaneStart = -1;
            int iLaneEnd = -1;
            foreach (DataRowView r in dv)
            {
                int _lane = MyParse.TO_Int(r.Row["LANE"]);
                iLaneStart = (iLaneStart == -1) ? _lane : ((iLaneStart > _lane) ? _lane : iLaneStart);
                iLaneEnd = (iLaneEnd < _lane) ? _lane : iLaneEnd;
            }

            // JyuniCovStart is called once, before any of the per-athlete XmlCov.JyuniCov calls in
            // Write_Kyogisya.
            XmlCov.JyuniCovStart();

            // The event's lane type selects the layout. Any type other than the two handled here
            // leaves only the first header on the sheet.
            switch (ev.GetLaneTypeForProgram(this.SyumokuKbn))
            {
                #region 固定
                case AthleticEvents.LANETYPE.KOTEI:
                    int lane_max, round_ido;
	                
                    // lane_max and round_ido are used only in the empty case, where WriteLane
                    // prints an empty lane block and the row moves down by XmlCov.KoteiRow.
                    XmlCov.RoundChkLane(this.ValueRoundNO, out lane_max, out round_ido);

                    int i = 0;
                    if (dv.Count == 0)
                    {
                        this.WriteLane(lane_max, round_ido, intParamExcelRowIndex, exlParamExcelFile);

                        intParamExcelRowIndex += XmlCov.KoteiRow;
                    }
	                // Each pass prints one group as a block covering lanes iLaneStart to iLaneEnd
	                // and leaves i on the first row of the next group.
	                while (i < dv.Count)
	                {
		                dr_curr = dv[i].Row;
		                kuminoNow = MyParse.TO_Int(dr_curr["KUMINO"]);
		                 // 組が違えば見出し行を印刷
                        if (kuminoNow != kuminoMae)
                        {
                            // A new group starts with a page break at the current row and its
                            // header one row lower. ExcelEditListHeader leaves the index on its
                            // column-title row.
                            exlParamExcelFile.AddPageBreakPoint(intParamExcelRowIndex);
                            intParamExcelRowIndex = intParamExcelRowIndex + 1;
                            ExcelEditListHeader(ref intParamExcelRowIndex, kuminoNow, exlParamExcelFile);
                            kuminoMae = kuminoNow;
                        }
		                // 印刷

		                int south = iLaneEnd - iLaneStart;
                        // Lane slot j goes on row index + j + 1, directly under the titles. An
                        // entry is printed when its lane equals iLaneStart + j and it belongs to
                        // the current group, and i then moves on; otherwise only the lane number
                        // is written. For lanes 1 to 8 and a group using lanes 2 and 5, slots 1,
                        // 3, 4, 6, 7 and 8 show numbers only.
                        for (int j = 0; j <= south; j++)
		                {
			                // Once the group's rows are used up, kuminoNow holds the next group's
			                // number, set a few lines below, or i is past the end. In either case
			                // the remaining slots get only a lane number.
			                if (kuminoNow != kuminoMae || dv.Count <= i)
			                {
                                exlParamExcelFile.Write(intParamExcelRowIndex + j + 1, 1, (j + iLaneStart).ToString());
			                }
			                else
			                {
                            	dr_curr = dv[i].Row;
                                kuminoNow = MyParse.TO_Int(dr_curr["KUMINO"]);

				                int lane = MyParse.TO_Int(dr_curr["LANE"]);

				                // Because the bounds are the minimum and maximum of all lanes,
				                // this test holds for every entry.
				                if ((lane >= iLaneStart) && (lane <= iLaneEnd))
				                {
					                if (iLaneStart + j == lane && kuminoNow == kuminoMae)
					                {
                                        Write_Kyogisya(dr_curr, dvBeforeRoundInfo, intParamExcelRowIndex + j + 1, exlParamExcelFile);

                                        i++;
                                    }
                                    else
                                    {
                                        // An empty slot inside the group also gets height 15 so
                                        // that it matches the athlete lines.
                                        exlParamExcelFile.Write(intParamExcelRowIndex + j + 1, 1, (j + iLaneStart).ToString());

                                        // 行高さを15に設定
                                        ExcelWriteFormat efmHeight = new ExcelWriteFormat();

                                        exlParamExcelFile.SetRowHeight(intParamExcelRowIndex + j + 1, 1, 15, efmHeight);
                                    }
				                }
			                }
		                }
                        // The index moves past the block, by 9 rows for lanes 1 to 8, onto the row
                        // after the last lane, where the next group's page break goes.
                        intParamExcelRowIndex = intParamExcelRowIndex + iLaneEnd - iLaneStart + 2;

                        // Rows of the current group that were not placed in a slot, such as a
                        // second entry on a lane already passed, are skipped so that i begins at
                        // the next group.
                        for (; i < dv.Count; i++)
		                {
			                dr_curr = dv[i].Row;
                            kuminoNow = MyParse.TO_Int(dr_curr["KUMINO"]);
			                 if (kuminoNow != kuminoMae) { break; }
		                }
	                }
	                break;
                #endregion 固定
                #region 非固定
                case AthleticEvents.LANETYPE.HENDOU:
		            // In the variable layout, entries are printed one per row in view order,
		            // starting on the row under the titles.
		            intParamExcelRowIndex = intParamExcelRowIndex + 1;

                    for (int j = 0; j < dvtCount; j++)
		            {
                        dr_curr = dv[j].Row;
                        kuminoNow = MyParse.TO_Int(dr_curr["KUMINO"]);
			             if (kuminoNow != kuminoMae)
			             {
                            // On a group change, a page break is set at the current row and two
                            // rows are left empty. The header then takes two rows, and entries
                            // resume on the row after the titles.
                            exlParamExcelFile.AddPageBreakPoint(intParamExcelRowIndex);
                            intParamExcelRowIndex += 2;
                            ExcelEditListHeader(ref intParamExcelRowIndex, kuminoNow, exlParamExcelFile);
                            intParamExcelRowIndex = intParamExcelRowIndex + 1;
				            kuminoMae = kuminoNow;
			             }
                        Write_Kyogisya(dr_curr, dvBeforeRoundInfo, intParamExcelRowIndex, exlParamExcelFile);
                        intParamExcelRowIndex = intParamExcelRowIndex + 1;
		            }
		            break;
                #endregion 非固定
                default:
                    break;
	        }
            // In the variable case this is one past the last written line; in the fixed case it is
            // the row after the last lane block. Execute uses it as the last print row and for
            // SetPrintLine.
            return intParamExcelRowIndex;
        }

        /// <summary>
        /// 競技者情報の編集をします。(組・レーン・競技者)
        /// </summary>
        /// <param name="dtrParamKumiwakeRowInf">組分競技者情報</param>
        /// <param name="dtvParamBeforeRoundInf">前ラウンド情報</param>
        /// <param name="intParamRowIndex">行Index</param>
        /// <param name="exlParamExcelFile">Excelファイル</param>
        private void Write_Kyogisya(
            DataRow dtrParamKumiwakeRowInf
            , DataView dtvParamBeforeRoundInf
            , int intParamRowIndex
            , ExcelExClass exlParamExcelFile
            )
        {
            // 行高さを15に設定
            ExcelWriteFormat efmHeight = new ExcelWriteFormat();

            // Each athlete line is set to height 15 before its cells are written.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, efmHeight);

            // ﾚｰﾝ
            exlParamExcelFile.Write4(
                intParamRowIndex, 1, MyParse.TO_Char(dtrParamKumiwakeRowInf["LANE"]), Excel.XlHAlign.xlHAlignRight);

            // No
            exlParamExcelFile.Write4(
                intParamRowIndex, 3, MyParse.TO_Char(dtrParamKumiwakeRowInf["NUMBER"]), Excel.XlHAlign.xlHAlignRight);

            // 氏名
            exlParamExcelFile.Write4(
                intParamRowIndex, 5
                , IniCov.Write_Shimei(
                        MyParse.TO_Char(dtrParamKumiwakeRowInf["KYOGISYAMEI"])
                        , MyParse.TO_Char(dtrParamKumiwakeRowInf["GAKUNEN"])
                        , MyParse.TO_Char(dtrParamKumiwakeRowInf["SEINEN"]))
                , Excel.XlHAlign.xlHAlignLeft
                );

            // ｶﾅ
            exlParamExcelFile.Write4(
                intParamRowIndex, 7, MyParse.TO_Char(dtrParamKumiwakeRowInf["KYOGISYAKANA"]),
                Excel.XlHAlign.xlHAlignLeft);

            // 所属地
            if (IniCov.Visible_Syozokuchi)
            {
                // Columns 9 and 11 are written under the same IniCov flags that show their titles
                // in ExcelEditListHeader.
                exlParamExcelFile.Write4(
                    intParamRowIndex, 9, MyParse.TO_Char(dtrParamKumiwakeRowInf["KOJINSYOZOKUTIMEI"]),
                    Excel.XlHAlign.xlHAlignLeft);
            }

            // 所属/所属カナ
            if (IniCov.Visible_Syozoku)
            {
                // A name "A" with kana "B" prints as "A(B)". An empty kana, or kana turned off by
                // IniCov.Visible_SyozokuKana, prints the name alone.
                string syozoku = MyParse.TO_Char(dtrParamKumiwakeRowInf["SYOZOKUMEI"]);
                if (IniCov.Visible_SyozokuKana)
                {
                    string kana = MyParse.TO_Char(dtrParamKumiwakeRowInf["SYOZOKUKANA"]);
                    if (!kana.Equals(string.Empty))
                    {
                        syozoku = string.Format("{0}({1})", syozoku, kana);
                    }
                }
                exlParamExcelFile.Write4(
                    intParamRowIndex, 11, syozoku, Excel.XlHAlign.xlHAlignLeft);
            }

            // 前記録
            dtvParamBeforeRoundInf.RowFilter = string.Format("KYOGISYANO = {0}", MyParse.TO_Int(dtrParamKumiwakeRowInf["KYOGISYANO"]));
            // The RowFilter set just above replaces any earlier filter on the shared view, so only
            // this athlete's KYOGISYANO rows are visible. With none, columns 13 to 25 stay empty,
            // including the remark, and its tokens are not added to the legend list.
            if (0 < dtvParamBeforeRoundInf.Count)
            {
                DataRowView rowBeforeRoundInfo = dtvParamBeforeRoundInf[0];

                // kirokuflg and the place fields come from the previous-round row, while kiroku is
                // read from the current entry's KIROKU column.
                int kirokuflg = MyParse.TO_Int(rowBeforeRoundInfo["KIROKUFLG"]);
                decimal kiroku = MyParse.TO_Decimal(dtrParamKumiwakeRowInf["KIROKU"]);
                int _mJyuni = MyParse.TO_Int(rowBeforeRoundInfo["JYUNI"]);
                int _mRank = MyParse.TO_Int(rowBeforeRoundInfo["RANK"]);
                int _mOpenFlg = MyParse.TO_Int(rowBeforeRoundInfo["OPENFLG"]);
                int _mSyukketu = MyParse.TO_Int(rowBeforeRoundInfo["SYUKKETU"]);
                // The place is first converted with OPENFLG, SYUKKETU and the record, and
                // RankingCov then receives the converted place, so these two calls must stay in
                // this order.
                _mJyuni = XmlCov.JyuniCov(_mJyuni, _mOpenFlg, _mSyukketu, kiroku);

                _mRank = XmlCov.RankingCov(_mRank, _mJyuni);

                // 成績－１
                string capKiroku;
                // 成績－２
                string capJyuni;
                // 成績－３
                string capRank;

                // 予選判定
                JyuniDisplay(_mJyuni, _mRank, kirokuflg, kiroku,
                    out capKiroku, out capJyuni, out capRank);
                // 前記録
                exlParamExcelFile.Write4(intParamRowIndex, 13, capRank, Excel.XlHAlign.xlHAlignRight);
                // Of the captions from JyuniDisplay, column 13 receives the third, column 19 the
                // first and column 21 the second. TextFit is applied only to columns 13, 15 and
                // the remark column.
                exlParamExcelFile.TextFit(intParamRowIndex, 13);


                // 組
                bool hutsuFlg = false;
                // The group name comes from the previous round and that round's group number,
                // unlike the header, which uses the current round through GetKumiMeiToFormat.
                // hutsuFlg is not read afterwards.
                string kumiStr = CommonFunctions.GetKumiMei(
                    this.ValueTAIKAINO,
                    this.ValueKYOGINO,
                    this.ValueSubNo,
                    this.ValueRoundNoBefore,
                    MyParse.TO_Int(rowBeforeRoundInfo["KUMINO"]),
                    out hutsuFlg);
                exlParamExcelFile.Write4(
                    intParamRowIndex, 15, kumiStr, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.TextFit(intParamRowIndex, 15);

                // ﾚｰﾝ
                exlParamExcelFile.Write4(
                    intParamRowIndex, 17, MyParse.TO_Char(rowBeforeRoundInfo["LANE"]), Excel.XlHAlign.xlHAlignRight);

                // 記録
                exlParamExcelFile.Write4(
                    intParamRowIndex, 19, capKiroku, Excel.XlHAlign.xlHAlignRight);

                // 順位
                exlParamExcelFile.Write4(
                    intParamRowIndex, 21, capJyuni, Excel.XlHAlign.xlHAlignRight);

                // 通過
                string strTuka = string.Empty;

                // PLUS is matched against COMMENT_NO in the list Execute loaded. With no match,
                // column 23 is written as an empty string.
                int intPlus = MyParse.TO_Int(rowBeforeRoundInfo["PLUS"]);
                int index = m_AdvancingCommentList.FindIndex(
                    delegate(ADVANCING_COMMENT_INFO info)
                    {
                        return info.COMMENT_NO == intPlus;
                    });
                if (0 <= index)
                {
                    strTuka = m_AdvancingCommentList[index].COMMENT_RYAKU;
                }
                exlParamExcelFile.Write4(
                    intParamRowIndex, 23, strTuka, Excel.XlHAlign.xlHAlignCenter);

                // 備考
                string strBiko = MyParse.TO_Char(dtrParamKumiwakeRowInf["BIKO"]);
                if (!string.IsNullOrEmpty(strBiko))
                {
                    // Each comma-separated token is added to m_HanreiCommnetList once for the
                    // footer legend, while the whole remark string is printed unchanged. The
                    // remark "a,b" adds both tokens unless they are already present.
                    string[] arrComment = strBiko.Split(',');
                    foreach (string _comment in arrComment)
                    {
                        if (!m_HanreiCommnetList.Contains(_comment))
                        {
                            m_HanreiCommnetList.Add(_comment);
                        }
                    }
                    exlParamExcelFile.Write4(
                        intParamRowIndex, COLUMN_END_INDEX, strBiko, Excel.XlHAlign.xlHAlignCenter);
                    exlParamExcelFile.TextFit(intParamRowIndex, COLUMN_END_INDEX);
                }
            }
        }

        /// <summary>
        /// 各組の見出し行を作成します。
        /// </summary>
        /// <param name="intParamExcelRowIndex">印刷先の行位置</param>
        /// <param name="intParamKumiNo">組番号</param>
        /// <param name="exlParamExcelFile">Excelファイル情報</param>
        private void ExcelEditListHeader(
            ref int intParamExcelRowIndex
            , int intParamKumiNo // 組
            , ExcelExClass exlParamExcelFile
            )
        {
            // 組表示
            if (KumiVisible)
            {
                // When KumiVisible is set, the formatted name of the current round's group goes in
                // column 1 of the first header row; otherwise that row only gets its height.
                bool hutsu_flg = false;
                string kumiStr = CommonFunctions.GetKumiMeiToFormat(
                    this.ValueTAIKAINO,
                    this.ValueKYOGINO,
                    this.ValueSubNo,
                    this.ValueRoundNO,
                    intParamKumiNo,
                    out hutsu_flg);
                exlParamExcelFile.Write(intParamExcelRowIndex, 1, kumiStr, 11, true);
            }

            ExcelWriteFormat efmHeight = new ExcelWriteFormat();

            efmHeight.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

            // Both header rows get height 15 and vertical centring. The ref index moves down
            // exactly once, so the caller's index ends on the column-title row, which the lane
            // rows are counted from.
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, efmHeight);

            intParamExcelRowIndex = intParamExcelRowIndex + 1;

            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, efmHeight);

            // ﾚｰﾝ表示設定

            // ﾚｰﾝ
            exlParamExcelFile.Write4(intParamExcelRowIndex, 1, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignCenter);

            // ﾅﾝﾊﾞｰ
            exlParamExcelFile.Write4(intParamExcelRowIndex, 3, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);

            // 氏名
            exlParamExcelFile.Write4(intParamExcelRowIndex, 5, "氏名", Excel.XlHAlign.xlHAlignLeft);

            // ｶﾅ
            exlParamExcelFile.Write4(intParamExcelRowIndex, 7, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);


            // 所属地
            if (IniCov.Visible_Syozokuchi)
            {
                // The location and affiliation titles depend on the same flags that Write_Kyogisya
                // checks, so titles and values line up.
                exlParamExcelFile.Write4(intParamExcelRowIndex, 9, "所属地", Excel.XlHAlign.xlHAlignLeft);
            }

            // 所属
            if (IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write4(intParamExcelRowIndex, 11, "所属", Excel.XlHAlign.xlHAlignLeft);
            }

            // 前記録
            exlParamExcelFile.Write4(intParamExcelRowIndex, 13, "前記録", Excel.XlHAlign.xlHAlignRight);

            // 組
            exlParamExcelFile.Write4(intParamExcelRowIndex, 15, "組", Excel.XlHAlign.xlHAlignCenter);

            // ﾚｰﾝ
            exlParamExcelFile.Write4(
                intParamExcelRowIndex, 17, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignCenter);

            // 順位
            exlParamExcelFile.Write4(intParamExcelRowIndex, 19, "順位", Excel.XlHAlign.xlHAlignLeft);

            // Rnk
            exlParamExcelFile.Write4(intParamExcelRowIndex, 21, "Rnk", Excel.XlHAlign.xlHAlignRight);

            // 通過
            exlParamExcelFile.Write4(intParamExcelRowIndex, 23, "通過", Excel.XlHAlign.xlHAlignCenter);

            // 備考
            exlParamExcelFile.Write4(intParamExcelRowIndex, COLUMN_END_INDEX, "備考", Excel.XlHAlign.xlHAlignRight);

            // A line is drawn on the title row across columns 1 to COLUMN_END_INDEX, the full
            // width of the list.
            exlParamExcelFile.Line(
                intParamExcelRowIndex, 1,
                intParamExcelRowIndex, COLUMN_END_INDEX);
        }
    }
	#endregion 番組編成組分競技者(C050202EXECUTE)
}
