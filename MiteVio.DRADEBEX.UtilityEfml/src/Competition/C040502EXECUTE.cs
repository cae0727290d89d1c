/*
 * Builds the per-event entry list workbook for the meet and event numbers held by the base class,
 * filling three sheets in order. Sheet 1 lists each entered team from one query, fetching each
 * team's members through a second query. Sheet 2 writes one row per entry from a third query, with
 * rank, record and team names, plus personal and season bests when the PbSb setting is 1. Sheet 3
 * walks the same rows as sheet 2 and repeats the per-team member lookup. All record text goes
 * through one RecordingUnits instance, and any failure disposes the workbook and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MiteVio.DRADEBEX.CoreGadgets;
using static MiteVio.DRADEBEX.CoreGadgets.PrimaryGears;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    using ResultRegistration = MiteVio.DRADEBEX.CoreGadgets.DataAccess.ResultRegistration;

	/// <summary>
    /// 040502エントリーリスト（競技別）の帳票群を出力する
	/// </summary>
    internal class C040502EXECUTE : C040402EXECUTE
    {
        #region 各帳票のレイアウト用定数

        #region 040502-1
        /// <summary>
        /// First data row on sheets 1 and 2. Sheet 3 keeps its own cursor and starts at row 4.
        /// </summary>
        private const int ExcelFirstRow = 5;
        private const int ExcelColTeamNo = 1;
        /// <summary>
        /// ExcelColOp and ExcelColTeamMei share column 2. The "(OP)" mark is actually written
        /// through ExcelColTeamMei, on the third row of a team block.
        /// </summary>
        private const int ExcelColOp = 2;
        private const int ExcelColTeamMei = 2;
        private const int ExcelColTeamKana = 3;
        private const int ExcelColKiroku = 4;
        private const int ExcelColKyogisyaNo = 6;
        private const int ExcelColKyogisyaMei = 7;
        private const int ExcelColKyogisyaKana = 8;
        private const int ExcelColSeibetu = 9;
        private const int ExcelColGakunen = 10;
        /// <summary>
        /// ExcelColSeinen and ExcelColSyozoku are also used on sheet 3, purely for their values 11
        /// and 12, where they place the school name and the residence.
        /// </summary>
        private const int ExcelColSeinen = 11;
        private const int ExcelColSyozoku = 12;
        private const int ExcelColKojinsyozokuti = 13;
        #endregion

        #region 040502-2
        /// <summary>
        /// Sheet-2 layout: one row per entry, with rank in column 1, record in column 2, and the
        /// personal and season bests in columns 9 and 10.
        /// </summary>
        private const int ExcelCol2Lank = 1;
        private const int ExcelCol2Kiroku = 2;
        private const int ExcelCol2TeamNo = 3;
        private const int ExcelCol2TeamMei = 4;
        private const int ExcelCol2TeamKana = 5;
        private const int ExcelCol2TeamSeisiki = 6;
        private const int ExcelCol2TeamRyaku = 7;
        private const int ExcelCol2Syozoku = 8;
        private const int ExcelCol2PersonalBest = 9;
        private const int ExcelCol2SeasonBest = 10;

        // 印刷右端カラム
        private const int RightEndCol = 13;

        // 印刷右端カラム
        private const int RightEndCol2 = 10;
        #endregion

        #endregion

        /// <summary>
        /// Recomputed at the start of each Execute from the settings. It decides whether the
        /// best-record query runs and whether columns 9 and 10 of sheet 2 are filled.
        /// </summary>
        private bool m_IsUsePBSB; // PbSbを使用しているか

		/// <summary>
        /// 040502エントリーリスト（競技別）の帳票群を出力する
		/// </summary>
        internal void Execute()
        {
            // Declared outside the try so the catch block can dispose it. It stays null if the
            // constructor fails.
            ExcelExClass xls = null;
            try
            {
                // PbSbを使うかどうか取得
                m_IsUsePBSB = false;
                // PB/SB output is on only when the PbSb section exists, contains UsePbSb, and that
                // value converts to 1. Any other number turns it off. Because && short-circuits, a
                // missing section or key never reaches the conversion.
                if (MissionSettings.ContainsSection("PbSb") == true &&
                    MissionSettings["PbSb"].ContainsKey("UsePbSb") == true &&
                    Convert.ToInt32(MissionSettings["PbSb"]["UsePbSb"].Value) == 1)
                {
                    m_IsUsePBSB = true;
                }

                BaseInfo.prFlgItem outputFlg = this.ValueOutputFlg;

                // 入力項目値の取得
                int taikaiNo = this.ValueTAIKAINO;
                // kyogiNo filters the sheet-1 and sheet-2 queries, and sheet 3 reuses the sheet-2
                // rows. The best-record query reads the same input value directly.
                int kyogiNo = this.ValueKYOGINO;

                // 各記録数値をComboAddItemで設定した文字列に変換
                RecordingUnits convertKR = new RecordingUnits();
                // 種目種類
                Sexes convertSex = new Sexes();

                // --- 出力するExcel標準フォーマットの定義。詳細はExcelWriteFormatを参照 ---
                // 通常遺憾
                ExcelWriteFormat fComJan = new ExcelWriteFormat();
                // This heading format, 16-point bold, is shared by all three sheets for the event
                // name in cell (1, 1).
                fComJan.SetFontSize = 16;
                fComJan.SetFontBold = true;

                // エクセルシートの生成
                xls = new ExcelExClass(outputFlg,
                    this.GetTempletePath("\\Competition\\040502エントリーリスト(競技別).xls"),
                    this.GetOutPath("\\Competition\\040502エントリーリスト(競技別).xls"));

                // Open must precede every sheet operation. Sheet 1 is filled first.
                xls.Open();
                xls.SheetsSelect(1);
                // ------------------------------------------------------
                //　種目別種目エントリーデータの取得
                // ------------------------------------------------------
                SQL_SELa105Parameters sqlSELa105P = new SQL_SELa105Parameters();
                sqlSELa105P.TAIKAINO = taikaiNo;
                sqlSELa105P.KYOGINO = kyogiNo;
                // Team entries for one meet and event. The rows are used in the order the query
                // returns them, since no sort is applied to this view.
                SQL_SELa105 sqlSELa105 = PrintForCompetitionManagement.ExecuteSQL_SELa105(sqlSELa105P);
                // ResultSetの内容を直接DataTALEに設定
                DataTable tblSELa105 = sqlSELa105.ResultSet.Tables[0];
                DataView viewSELa105 = new DataView(tblSELa105);

                // ------------------------------------------------------
                //　エクセルへの出力
                // ------------------------------------------------------
                if (viewSELa105.Count > 0)
                {
                    // These locals are shared across teams. sKiroku is cleared for each team
                    // before its record is rebuilt, so a failed parse never leaves the previous
                    // team's text behind.
                    string sKiroku = "";
                    decimal decKiroku = 0;
                    int kirokukubun = 0;
                    // --------------------------
                    // 種目の出力
                    // --------------------------
                    int iRowPos = ExcelFirstRow;
                    // 種目名
                    xls.Write2(1, 1, MyParse.TO_Char(viewSELa105[0].Row["KYOGIMEI"]), fComJan);

                    // 罫線１
                    xls.Line(iRowPos - 1, 2, iRowPos - 1, RightEndCol);
                    // --------------------------
                    // 競技者データの出力
                    // --------------------------
                    for (int i = 0; i < viewSELa105.Count; i++)
                    {
                        // 改ページ
                        xls.AddPageBreakPoint(iRowPos);

                        // 団体番号
                        xls.Write(iRowPos, ExcelColTeamNo, MyParse.TO_Char(viewSELa105[i].Row["KYOGISYANO"]));
                        // 団体名
                        xls.Write(iRowPos, ExcelColTeamMei, MyParse.TO_Char(viewSELa105[i].Row["KYOGISYAMEI"]));
                        // Columns 2 and 3 each hold two values per team: KYOGISYAMEI above
                        // KYOGISYASEISIKI in column 2, and KYOGISYAKANA above KYOGISYARYAKU in
                        // column 3.
                        xls.TextFit(iRowPos, ExcelColTeamMei);
                        // 団体名読み
                        xls.Write(iRowPos + 1, ExcelColTeamMei, MyParse.TO_Char(viewSELa105[i].Row["KYOGISYASEISIKI"]));
                        xls.TextFit(iRowPos + 1, ExcelColTeamMei);
                        // 団体名正式
                        xls.Write(iRowPos, ExcelColTeamKana, MyParse.TO_Char(viewSELa105[i].Row["KYOGISYAKANA"]));
                        xls.TextFit(iRowPos, ExcelColTeamKana);
                        // 団体名略称
                        xls.Write(iRowPos + 1, ExcelColTeamKana, MyParse.TO_Char(viewSELa105[i].Row["KYOGISYARYAKU"]));
                        xls.TextFit(iRowPos + 1, ExcelColTeamKana);

                        // エントリー記録
                        sKiroku = "";
                        // The record is written only when KIROKUKUBUN parses as an integer and
                        // KIROKU as a decimal. SYUMOKUKUBUN and KIROKUFLG are read only inside
                        // that branch.
                        if (Int32.TryParse(MyParse.TO_Char(viewSELa105[i].Row["KIROKUKUBUN"]), out kirokukubun))
                        {
                            sKiroku = MyParse.TO_Char(viewSELa105[i].Row["KIROKU"]);
                            int syukumokukubun = MyParse.TO_Int(viewSELa105[i].Row["SYUMOKUKUBUN"]);
                            int iKirokukubun = MyParse.TO_Int(viewSELa105[i].Row["KIROKUFLG"]);
                            if (Decimal.TryParse(sKiroku, out decKiroku))
                            {
                                sKiroku = convertKR.ConvertDisplay(kirokukubun, decKiroku, syukumokukubun, iKirokukubun);

                                xls.Write(iRowPos, ExcelColKiroku, sKiroku);
                                xls.TextFit(iRowPos, ExcelColKiroku);
                            }
                        }

                        // オープン出エントリーフラグ
                        if (MyParse.TO_Char(viewSELa105[i].Row["OPENFLG"]) == "1")
                        {
                            // "(OP)" goes on the third row of the block, two rows below its start.
                            // The padding further down keeps that row inside the block.
                            xls.Write(iRowPos + 2, ExcelColTeamMei, "(OP)");
                        }

                        // 詳細情報（個々人）を取得する
                        SQL_SELa104Parameters p01 = new SQL_SELa104Parameters();
                        // Both keys are parsed from the row text with Int32.Parse. A null field
                        // gives empty text, and that or any non-numeric value throws
                        // FormatException, which ends the whole job through the catch.
                        p01.TAIKAINO = Int32.Parse(viewSELa105[i].Row["TAIKAINO"].ToString());
                        p01.TEAMNO = Int32.Parse(viewSELa105[i].Row["KYOGISYANO"].ToString());
                        SQL_SELa104 sqlSELa104 = PrintForCompetitionManagement.ExecuteSQL_SELa104(p01);
                        // ResultSetの内容を直接DataTALEに設定
                        DataTable tblSELa104 = sqlSELa104.ResultSet.Tables[0];
                        DataView viewSELa104 = new DataView(tblSELa104);
                        // --------------------------
                        // 競技者データの出力
                        // --------------------------
                        for (int j = 0; j < viewSELa104.Count; j++)
                        {
                            // ゼッケンNo
                            xls.Write(iRowPos, ExcelColKyogisyaNo, MyParse.TO_Char(viewSELa104[j].Row["NUMBER1"]) + MyParse.TO_Char(viewSELa104[j].Row["NUMBER2"]));
                            // 競技者名
                            xls.Write(iRowPos, ExcelColKyogisyaMei, MyParse.TO_Char(viewSELa104[j].Row["KYOGISYAMEI"]));
                            xls.TextFit(iRowPos, ExcelColKyogisyaMei);
                            // 競技者名カナ
                            xls.Write(iRowPos, ExcelColKyogisyaKana, MyParse.TO_Char(viewSELa104[j].Row["KYOGISYAKANA"]));
                            xls.TextFit(iRowPos, ExcelColKyogisyaKana);
                            // 学年
                            xls.Write(iRowPos, ExcelColGakunen, MyParse.TO_Char(viewSELa104[j].Row["GAKUNEN"]));
                            // 学校（所属）名
                            xls.Write(iRowPos, ExcelColSyozoku, MyParse.TO_Char(viewSELa104[j].Row["SYOZOKUMEI"]));
                            xls.TextFit(iRowPos, ExcelColSyozoku);
                            // 個人所属地
                            xls.Write(iRowPos, ExcelColKojinsyozokuti, MyParse.TO_Char(viewSELa104[j].Row["KOJINSYOZOKUTIMEI"]));
                            xls.TextFit(iRowPos, ExcelColKojinsyozokuti);
                            // 性別
                            xls.Write(iRowPos, ExcelColSeibetu, convertSex.TitleSelect(MyParse.TO_Char(viewSELa104[j].Row["SEIBETU"])));
                            // FieldNameの"SEINEN"項目から西暦下2桁のみ取得する
                            if (MyParse.TO_Char(viewSELa104[j].Row["SEINEN"]).ToString().Length > 2)
                            {
                                xls.Write(iRowPos, ExcelColSeinen, MyParse.TO_Char(viewSELa104[j].Row["SEINEN"]).Substring(MyParse.TO_Char(viewSELa104[j].Row["SEINEN"]).ToString().Length - 2));
                            }
                            // Each member takes one row, starting on the team's first row, so
                            // members sit beside the team data rather than below it.
                            iRowPos++;
                        }   // 個々人のfor文の終わり

                        // その他の情報が無い場合は若干空白を入れる
                        switch (viewSELa104.Count)
                        {
                            // Short blocks are padded to at least two rows: no members adds 2 and
                            // one member adds 1. For example, a block starting at row 5 with one
                            // member leaves iRowPos at 7.
                            case 0:
                                iRowPos = iRowPos + 2;
                                break;
                            case 1:
                                iRowPos++;
                                break;
                            default:
                                break;
                        }
                        // An OPEN entry with two or fewer members gets one more row so that "(OP)"
                        // on the third row is enclosed. For example, one member from row 5 gives
                        // 7, then 8, and the ruled line falls on row 7 under "(OP)". Three or more
                        // members already reach that row.
                        if (MyParse.TO_Char(viewSELa105[i].Row["OPENFLG"]) == "1" && viewSELa104.Count <= 2)
                        {
                            iRowPos++;
                        }
                        // 罫線１
                        xls.Line(iRowPos - 1, 1, iRowPos - 1, RightEndCol);
                    }

                    // --------------------
                    // エクセル帳票の設定
                    // --------------------
                    // 印刷範囲を設定
                    xls.SetPrintArea(1, 4, ExcelFirstRow, 1, iRowPos - 1, RightEndCol);
                    // 印刷位置を設定
                    xls.SetPrintLine(iRowPos);
                }
                // 040502-2
                xls.SheetsSelect(2);
                // ------------------------------------------------------
                //　種目別種目エントリーデータの取得
                // ------------------------------------------------------
                SQL_SELa106Parameters sqlSELa106P = new SQL_SELa106Parameters();
                // Sheet 2 is selected and filled even when sheet 1 had no rows. Its data comes
                // from another query on the same meet and event.
                sqlSELa106P.TAIKAINO = taikaiNo;
                sqlSELa106P.KYOGINO = kyogiNo;
                SQL_SELa106 sqlSELa106 = PrintForCompetitionManagement.ExecuteSQL_SELa106(sqlSELa106P);
                // ResultSetの内容を直接DataTALEに設定
                DataTable tblSELa106 = sqlSELa106.ResultSet.Tables[0];
                DataView viewSELa106 = new DataView(tblSELa106);
                // rowSetMarkView serves as the current row on both sheets 2 and 3. addiseRowPos is
                // the sheet-2 row cursor and starts at row 5.
                DataRow rowSetMarkView;
                int addiseRowPos = ExcelFirstRow;

                // ------------------------------------------------------
                //　改ページ用データのソート
                // ------------------------------------------------------
                RankSortKyogisya(viewSELa106, kyogiNo);   // 08.08.15：競技単位で予選ラウンドがあるので、ラウンドは任意値指定

                // --------------------
                // ヘッダ部印刷
                // --------------------
                if (0 < viewSELa106.Count)
                {
                    // The event name comes from the first row and is written only when there is at
                    // least one row. The ruled line below is drawn in any case.
                    rowSetMarkView = viewSELa106[0].Row;
                    xls.Write2(1, 1, MyParse.TO_Char(rowSetMarkView["KYOGIMEI"]), fComJan);
                }
                // 罫線１
                xls.Line(addiseRowPos - 1, 3, addiseRowPos - 1, ExcelCol2Lank);

                // ----------------------------
                // 種目成績データ
                // ----------------------------
                List<SQL_SELb722Unit> listSQL_SELb722Unit = new List<SQL_SELb722Unit>();
                // The best-record query runs only when PB/SB output is on. Its units are copied
                // into a list so each entry can be matched with FindIndex.
                if (m_IsUsePBSB)
                {
                    // 自己ベスト・資格記録を取得
                    SQL_SELb722Parameters p01 = new SQL_SELb722Parameters();
                    p01.TAIKAINO = this.ValueTAIKAINO;
                    p01.KYOGINO = this.ValueKYOGINO;
                    SQL_SELb722 sqlSELb722Unit = ResultRegistration.ExecuteSQL_SELb722(p01);
                    foreach (SQL_SELb722Unit sqlSELb722unit in sqlSELb722Unit)
                    {
                        listSQL_SELb722Unit.Add(sqlSELb722unit);
                    }
                }

				// --------------------
				// 種目データ
				// --------------------
                int iAddiseRowPos2 = 0;
                // Rows are written one per sheet line, in the view's order after RankSortKyogisya,
                // starting at row 5.
                for (int i = 0; i < viewSELa106.Count; i++)
                {
                    rowSetMarkView = viewSELa106[i].Row;

                    // --------------------
                    // 順位
                    // --------------------
                    xls.Write(addiseRowPos, ExcelCol2Lank, DisplayRANK(MyParse.TO_Int(rowSetMarkView["MYRANK"])));
                    // --------------------
                    // 記録　Excelの学連記録設定
                    // --------------------
                    string sKiroku = "";
                    int kirokukubun = 0;
                    int syukumokukubun = 0;
                    int iKirokukubun = 0;
                    decimal decKiroku = 0;
                    // 記録区分
                    kirokukubun = MyParse.TO_Int(rowSetMarkView["KIROKUKUBUN"]);
                    syukumokukubun = MyParse.TO_Int(rowSetMarkView["SYUMOKUKUBUN"]);
                    iKirokukubun = MyParse.TO_Int(rowSetMarkView["KIROKUFLG"]);
                    // 記録
                    decKiroku = MyParse.TO_Decimal(rowSetMarkView["KIROKU"]);
                    // Unlike sheet 1, there is no parse check here. The fields go through TO_Int
                    // and TO_Decimal, and ConvertDisplay is always called, so every entry row gets
                    // record text.
                    sKiroku = convertKR.ConvertDisplay(kirokukubun, decKiroku, syukumokukubun, iKirokukubun);

                    // 記録
                    xls.Write(addiseRowPos, ExcelCol2Kiroku, sKiroku);
                    xls.TextFit(addiseRowPos, ExcelCol2Kiroku);
                    // -------------------------
                    // 団体NO
                    // -------------------------
                    xls.Write(addiseRowPos, ExcelCol2TeamNo, MyParse.TO_Char(rowSetMarkView["KYOGISYANO"]));
                    // -------------------------
                    // 団体名
                    // -------------------------
                    xls.Write(addiseRowPos, ExcelCol2TeamMei, MyParse.TO_Char(rowSetMarkView["KYOGISYAMEI"]));
                    xls.TextFit(addiseRowPos, ExcelCol2TeamMei);
                    // -------------------------
                    // 団体名読み
                    // -------------------------
                    xls.Write(addiseRowPos, ExcelCol2TeamKana, MyParse.TO_Char(rowSetMarkView["KYOGISYAKANA"]));
                    xls.TextFit(addiseRowPos, ExcelCol2TeamKana);
                    // -------------------------
                    // 団体名正式
                    // -------------------------
                    xls.Write(addiseRowPos, ExcelCol2TeamSeisiki, MyParse.TO_Char(rowSetMarkView["KYOGISYASEISIKI"]));
                    xls.TextFit(addiseRowPos, ExcelCol2TeamSeisiki);
                    // -------------------------
                    // 団体名略称
                    // -------------------------
                    xls.Write(addiseRowPos, ExcelCol2TeamRyaku, MyParse.TO_Char(rowSetMarkView["KYOGISYARYAKU"]));
                    xls.TextFit(addiseRowPos, ExcelCol2TeamRyaku);
                    // -------------------------
                    // 学校（所属）名
                    // -------------------------
                    xls.Write(addiseRowPos, ExcelCol2Syozoku, MyParse.TO_Char(rowSetMarkView["SYOZOKUMEI"]));
                    xls.TextFit(addiseRowPos, ExcelCol2Syozoku);
                    // 自己ベスト・シーズンベスト
                    if (m_IsUsePBSB == true && 0 < listSQL_SELb722Unit.Count)
                    {
                        int kyogisyaNo = MyParse.TO_Int(rowSetMarkView["KYOGISYANO"]);
                        // FindIndex returns the first unit with the same KYOGISYANO, or -1 when
                        // none matches. With -1, both best columns stay empty for this row.
                        iAddiseRowPos2 = listSQL_SELb722Unit.FindIndex(delegate(SQL_SELb722Unit unit)
                        {
                            return unit.KYOGISYANO == kyogisyaNo;
                        });
                        if (0 <= iAddiseRowPos2)
                        {
                            // The personal best uses its own KIROKUFLG_PB but keeps this row's
                            // KIROKUKUBUN and SYUMOKUKUBUN. A value of zero or less is not
                            // written.
                            iKirokukubun = listSQL_SELb722Unit[iAddiseRowPos2].KIROKUFLG_PB;
                            decKiroku = listSQL_SELb722Unit[iAddiseRowPos2].PERSONALBESTKIROKU;
                            // 団体
                            if (0 < decKiroku)
                            {
                                xls.Write(addiseRowPos, ExcelCol2PersonalBest, convertKR.ConvertDisplay(kirokukubun, decKiroku, syukumokukubun, iKirokukubun));
                                xls.TextFit(addiseRowPos, ExcelCol2PersonalBest);
                            }

                            // The season best follows the same rule with KIROKUFLG_SB. This
                            // overwrites iKirokukubun and decKiroku, which are not read again for
                            // this row.
                            iKirokukubun = listSQL_SELb722Unit[iAddiseRowPos2].KIROKUFLG_SB;
                            decKiroku = listSQL_SELb722Unit[iAddiseRowPos2].SEASONBESTKIROKU;
                            // 団体
                            if (0 < decKiroku)
                            {
                                xls.Write(addiseRowPos, ExcelCol2SeasonBest, convertKR.ConvertDisplay(kirokukubun, decKiroku, syukumokukubun, iKirokukubun));
                                xls.TextFit(addiseRowPos, ExcelCol2SeasonBest);
                            }
                        }
                    }

                    // ------------------------
                    // 罫線
                    // ------------------------

                    // 5行間に破線
                    if (0 < i && i % 5 == 0)
                    {
                        // With i starting at 0, a line is drawn before rows i = 5, 10 and so on.
                        // For example, i = 5 is written at row 10, so the line lands on row 9,
                        // under the fifth entry.
                        xls.Line3(addiseRowPos - 1, 1, addiseRowPos - 1, RightEndCol);
                    }

                    // 行移動
                    addiseRowPos++;
                }
                // --------------------
                // エクセル帳票の設定
                // --------------------
                // 印刷範囲を設定
                xls.SetPrintArea(1, 4, ExcelFirstRow, 1, addiseRowPos - 1, RightEndCol2);

                // 040502-3
                xls.SheetsSelect(3);
                // Sheet 3 starts its data at row 4, one row higher than the other sheets.
                int addiseRowPos3 = 4;
                // --------------------
                // 種目毎のエントリー団体を出力する
                // --------------------
                if (0 < viewSELa106.Count)
                {
                    // Page-break points are cleared after sheet 3 is selected and before one is
                    // added at the start of each team.
                    xls.ClearPageBreakPoint();
                    // 種目名
                    rowSetMarkView = viewSELa106[0].Row;
                    xls.Write2(1, 1, MyParse.TO_Char(rowSetMarkView["KYOGIMEI"]), fComJan);

                    // 団体
                    for (int i = 0; i < viewSELa106.Count; i++)
                    {
                        rowSetMarkView = viewSELa106[i].Row;
                        // 改ページ
                        xls.AddPageBreakPoint(addiseRowPos3);
                        // 団体番号
                        xls.Write(addiseRowPos3, 1, MyParse.TO_Char(rowSetMarkView["KYOGISYANO"]));
                        // 団体名
                        xls.Write(addiseRowPos3, 3, MyParse.TO_Char(rowSetMarkView["KYOGISYAMEI"]));

                        // 詳細情報（個々人）を取得する
                        SQL_SELa104Parameters p01 = new SQL_SELa104Parameters();
                        // Unlike sheet 1, the meet number comes from the input value rather than
                        // from the row. TEAMNO is still parsed with Int32.Parse and throws on
                        // empty or non-numeric text.
                        p01.TAIKAINO = taikaiNo;
                        p01.TEAMNO = Int32.Parse(rowSetMarkView["KYOGISYANO"].ToString());
                        SQL_SELa104 sqlSELa104 = PrintForCompetitionManagement.ExecuteSQL_SELa104(p01);
                        // ResultSetの内容を直接DataTALEに設定
                        DataTable tblSELa104 = sqlSELa104.ResultSet.Tables[0];
                        DataView viewSELa104 = new DataView(tblSELa104);
                        // 競技者
                        for (int j = 0; j < viewSELa104.Count; j++)
                        {
                            // ゼッケン№
                            xls.Write(addiseRowPos3, 4, MyParse.TO_Char(viewSELa104[j].Row["NUMBER1"]) + MyParse.TO_Char(viewSELa104[j].Row["NUMBER2"]));
                            // 競技者氏名
                            xls.Write(addiseRowPos3, 6, MyParse.TO_Char(viewSELa104[j].Row["KYOGISYAMEI"]));
                            // 競技者カナ
                            xls.Write(addiseRowPos3, 7, MyParse.TO_Char(viewSELa104[j].Row["KYOGISYAKANA"]));
                            // 性別
                            xls.Write(addiseRowPos3, 8, convertSex.TitleSelect(MyParse.TO_Char(viewSELa104[j].Row["SEIBETU"])));
                            // 学年
                            xls.Write(addiseRowPos3, 9, MyParse.TO_Char(viewSELa104[j].Row["GAKUNEN"]));
                            // FieldNameの"SEINEN"項目から西暦下2桁のみ取得する
                            if (MyParse.TO_Char(viewSELa104[j].Row["SEINEN"]).ToString().Length > 2)
                            {
                                // Only the last two characters of SEINEN are kept, e.g. "2005"
                                // becomes "05". Values of two characters or fewer write nothing to
                                // column 10.
                                xls.Write(addiseRowPos3, 10, MyParse.TO_Char(viewSELa104[j].Row["SEINEN"]).Substring(MyParse.TO_Char(viewSELa104[j].Row["SEINEN"]).ToString().Length - 2));
                            }
                            // 学校名
                            xls.Write(addiseRowPos3, ExcelColSeinen, MyParse.TO_Char(viewSELa104[j].Row["SYOZOKUMEI"]));
                            // 居住地
                            xls.Write(addiseRowPos3, ExcelColSyozoku, MyParse.TO_Char(viewSELa104[j].Row["KOJINSYOZOKUTIMEI"]));
                            // 最初の行にだけ、記録、順位を出力する
                            if (j == 0)
                            {
                                // 記録
                                // 記録区分を取得
                                int kirokukubun = MyParse.TO_Int(rowSetMarkView["KIROKUKUBUN"]);
                                // Record (column 13) and rank (column 14) come from the team row
                                // and are written only beside the first member. A team with no
                                // members shows neither.
                                int syukumokukubun = MyParse.TO_Int(rowSetMarkView["SYUMOKUKUBUN"]);
                                int iKirokukubun = MyParse.TO_Int(rowSetMarkView["KIROKUFLG"]);
                                // 記録を取得
                                decimal decKiroku = MyParse.TO_Decimal(rowSetMarkView["KIROKU"]);
                                xls.Write(addiseRowPos3, 13, convertKR.ConvertDisplay(kirokukubun, decKiroku, syukumokukubun, iKirokukubun));
                                // 順位
                                xls.Write(addiseRowPos3, 14, DisplayRANK(MyParse.TO_Int(rowSetMarkView["MYRANK"])));
                            }

                            // 行移動
                            addiseRowPos3++;
                        }   // 競技者foreach文の終わり
                        // 競技者が０件の場合は2行分空ける
                        if (viewSELa104.Count == 0)
                        {
                            // A team without members still moves down one row, and the line is
                            // drawn on that new row. For example, a team at row 4 gets a line on
                            // row 5, which is also where the next team starts.
                            addiseRowPos3++;
                            xls.Line(addiseRowPos3, 1, addiseRowPos3, 14);
                        }
                        else
                        {
                            // ----------------------------
                            // 罫線2
                            // ----------------------------
                            xls.Line(addiseRowPos3 - 1, 1, addiseRowPos3 - 1, 14);
                        }
                    }   // 団体foreach文の終わり
                    // --------------------
                    // エクセル帳票の設定
                    // --------------------
                    // 印刷範囲を設定
                    xls.SetPrintArea(1, 3, 4, 1, addiseRowPos3 - 1, 14);
                    // 印刷位置を設定
                    xls.SetPrintLine(addiseRowPos3);
                }
                // --------------------
                // 後始末
                // --------------------
                xls.SheetsSelect(1);
                // Sheet 1 is selected again before AllSheetPrintOn and EndJob. Unlike sheet 2,
                // sheet 3 receives a print area and print line only when it has rows.
                xls.AllSheetPrintOn();
                xls.EndJob(this.ValueCyohyoID);

                xls = null;
            }
            catch (Exception e)
            {
                // On any failure, the workbook object is disposed if it was created, and the
                // exception is rethrown to the caller.
                if (xls != null)
                {
                    xls.Dispose();
                }
                xls = null;
                throw e;
            }
        }
    }
}
