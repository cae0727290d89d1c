/*
 * Builds the per-event competitor list workbook from an Excel template. For each event number it
 * copies template sheet 1, ranks that event's competitors and writes one row per competitor. For
 * combined (Mixed) events it also copies template sheet 2 and writes a ranked block for each
 * sub-event. Execute drives the flow: SQLKyogisya and RankSortKyogisya prepare a sorted DataView,
 * and OutputKyogisya writes it. The list m_MixedUchiwakeKyogiInfoList carries combined-event state
 * between calls that must run in this order: SQLMixedKyogiInfo, OutputKyogisya,
 * GetMixedUchiwakeKiroku, SetMixedUchiwakeRankSortKyogisya, OutputMixedUchiwakeKyogiSheet. Open
 * (OP) competitors are carried as large rank or sort-key markers so they fall after everyone else.
 */
using System;
using System.Collections.Generic;
using System.Data;
using C090100 = MiteVio.DRADEBEX.UtilityEfml.Common;
using PELREMEXGears = MiteVio.DRADEBEX.CoreGadgets.PrimaryGears;
using PELREMEXCode = MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using PELREMEXExtension = MiteVio.DRADEBEX.ClientUtilities.CommonFunctions;
using PELREMEXData = MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using PELREMEX_CM_Query = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// Report job for the per-event competitor list. The tournament number, event numbers, output
    /// flag, report ID, template and output paths and Write_KyogisyaNumber are reached through this
    /// and base, so they come from BaseInfo or its ancestors.
    /// </summary>
    class C040402EXECUTE : BaseInfo
    {
        #region 定数

        //**************************************************
        //* ｴｸｾﾙにデータを埋め込む先頭の行位置・列位置
        //**************************************************

        //競技者一覧(競技別)
        //ランキングあり
        private const int CS_FIRST_ROW_INDEX  = 5;

        //混成内訳シートの書込み開始位置
        private const int CS_FIRST_ROW_INDEX2 = 2;

        /// <summary>
        /// Column numbers of the event sheet; column 5 has no constant and is never written. The
        /// breakdown sheet writes columns 1 to 12 as bare numbers that match these, so moving a
        /// column here means moving those numbers too.
        /// </summary>
        private const int CS_CLM_LANK = 1;
        private const int CS_CLM_KIROKU = 2;
        private const int CS_CLM_NUMBER = 3;
        private const int CS_CLM_RIKUREN = 4;
        private const int CS_CLM_KYOGISYAMEI = 6;
        private const int CS_CLM_KYOGISYAKANA = 7;
        private const int CS_CLM_SEIBETU = 8;
        private const int CS_CLM_GAKUNEN = 9;
        private const int CS_CLM_SEINEN = 10;
        private const int CS_CLM_KOJINSYOZOKUTI = 11;
        private const int CS_CLM_SYOZOKUMEI_1 = 12;
        private const int CS_CLM_SYOZOKUMEI_2 = 13;
        private const int CS_CLM_PERSONAL_BEST = 14;
        private const int CS_CLM_SEASON_BEST = 15;

        /// <summary>
        /// Equals the season-best column, the rightmost column any event-sheet row uses.
        /// </summary>
        private const int CS_CLM_RIGHT_END = 15;

        #endregion 定数

        #region 内部メンバへのアクセス

        /// <summary>
        /// Created at the start of Execute and released at its end; Execute uses it only to tell
        /// team events from the rest.
        /// </summary>
        private C090100.Xml.AthleticEvents mAthleticEvents;
        /// <summary>
        /// Set afresh by each Execute from the PbSb settings section. When false, OutputKyogisya
        /// skips the personal/season best query and leaves columns 14 and 15 empty.
        /// </summary>
        private bool m_IsUsePBSB;
        /// <summary>
        /// One entry per sub-event, each with its own competitor list. SQLMixedKyogiInfo clears and
        /// reloads it for each combined event and the later steps change it in place; events that
        /// are not combined leave it holding the last combined event's data.
        /// </summary>
        private List<MIXED_UCHIWAKE_KYOGI_INFO> m_MixedUchiwakeKyogiInfoList = new List<MIXED_UCHIWAKE_KYOGI_INFO>();

        #endregion 内部メンバへのアクセス

        #region クラスメソッド
        /// <summary>
        /// 競技者一覧(競技別)
        /// </summary>
        internal void Execute()
        {
            // Stays null until the constructor returns, so the catch block disposes only a
            // workbook object that was actually created.
            C090100.Xls.ExcelExClass oReportClass = null;

            try
            {
                // PB/SB output is on only when the PbSb section exists, has a UsePbSb key, and
                // that value converts to 1.
                this.m_IsUsePBSB = false;
                if (PELREMEXGears.MissionSettings.ContainsSection("PbSb")
                    && PELREMEXGears.MissionSettings["PbSb"].ContainsKey("UsePbSb")
                    && Convert.ToInt32(PELREMEXGears.MissionSettings["PbSb"]["UsePbSb"].Value) == 1)
                {
                    this.m_IsUsePBSB = true;
                }

                this.mAthleticEvents = new C090100.Xml.AthleticEvents();

                //エクセルテンプレートとして選択された「040402競技者一覧(競技別).xls」を開く
                oReportClass = new C090100.Xls.ExcelExClass(this.ValueOutputFlg
                    , base.GetTempletePath(@"\Competition\040402競技者一覧(競技別).xls")
                    , base.GetOutPath(@"\Competition\040402競技者一覧(競技別).xls"));
                // Open must run before any sheet call. The template supplies the event-list layout
                // as sheet 1 and the breakdown layout as sheet 2; both are copied per event and
                // deleted at the end.
                oReportClass.Open();

                int intSheetNo;
                int intExcelRow;
                DataView SQLresult;
                int intSyumokukubun;
                bool bolLanK;
                string strKyogiMei;

                //No.1シートにコピーしていき、1競技＝1シートとして保存していく
                foreach (int kyogiNo in this.ValueKyogiNoList)
                {
                    //No.1シートにコピーして、シートが増えていく
                    intSheetNo = oReportClass.SheetCopy(1);
                    // Each event gets a fresh copy of template sheet 1, and every write below goes
                    // to the selected sheet, so the select must follow the copy.
                    oReportClass.SheetsSelect(intSheetNo);

                    //エクセルワークシートの編集の開始位置
                    intExcelRow = C040402EXECUTE.CS_FIRST_ROW_INDEX;

                    //1競技者づつのデータを取得
                    SQLresult = this.SQLKyogisya(kyogiNo);

                    // Reset per event so an event with no competitors neither reuses the previous
                    // event's kind or name nor shows ranks; such a sheet keeps its copied name and
                    // headings only.
                    intSyumokukubun = 0;
                    bolLanK = false;
                    strKyogiMei = string.Empty;

                    //競技者がいる場合のみ、シート名と競技名を反映させる
                    if (0 < SQLresult.Count)
                    {
                        // The sheet name is the event number and the event name joined by an
                        // underscore, e.g. event 12 named 100m gives 12_100m; the name is read
                        // from the first row.
                        oReportClass.SetSheetMei(kyogiNo.ToString() + "_" + SQLresult[0].Row["KYOGIMEI"].ToString());

                        //競技名書き込み
                        var format = new C090100.Xls.ExcelWriteFormat();
                        // Title format: 16 pt bold, passed to Write2 for cell (1, 1).
                        format.SetFontSize = 16;
                        format.SetFontBold = true;
                        oReportClass.Write2(1, 1, MyParse.TO_Char(SQLresult[0].Row["KYOGIMEI"]), format);
                        // Kept for the title of the breakdown sheet written later for combined
                        // events.
                        strKyogiMei = MyParse.TO_Char(SQLresult[0].Row["KYOGIMEI"]);

                        //集合得点リレーなら所属名を空白
                        intSyumokukubun = MyParse.TO_Int(SQLresult[0].Row["SYUMOKUKUBUN"]);
                        // For team events the second affiliation heading in row 3 is blanked and
                        // its bottom border redrawn thin. bolLanK then stays false, so
                        // OutputKyogisya prints only OP marks in the rank column; every other kind
                        // shows the numeric rank.
                        if (mAthleticEvents.GetRankingListCyohyo(intSyumokukubun) == Common.Xml.AthleticEvents.RankingListCyohyo.TEAM)
                        {
                            oReportClass.Write(3, CS_CLM_SYOZOKUMEI_2, string.Empty);
                            oReportClass.Line(3, CS_CLM_SYOZOKUMEI_2, 3, CS_CLM_SYOZOKUMEI_2, C090100.Xls.ExcelBaseClass.MyLinePosition.Bottom, C090100.Xls.ExcelBaseClass.MyLineBold.B2_Thin, C090100.Xls.ExcelBaseClass.MyLineStyle.Nothing);
                        }
                        else
                        {
                            bolLanK = true;
                        }

                        // Sub-events must be loaded now, before OutputKyogisya, because that
                        // method appends each competitor of a combined event to every sub-event
                        // already in the list.
                        if (intSyumokukubun == ((PELREMEXCode.GenericCodeValue)PELREMEXCode.AthleticEventMap.GetValue("Mixed")).Code)
                        {
                            //●混成の競技者集計情報を取得する
                            this.SQLMixedKyogiInfo(kyogiNo);
                        }
                    }

                    // Adds the MYRANK column and sorts the view in place. With zero rows it
                    // returns without adding the column, and OutputKyogisya then writes nothing.
                    this.RankSortKyogisya(SQLresult, kyogiNo);

                    //竸技シートの作成
                    intExcelRow = this.OutputKyogisya(SQLresult, kyogiNo, intExcelRow, oReportClass, bolLanK);
                    // OutputKyogisya returns the row after its last write, so intExcelRow - 1 is
                    // the last competitor row. For example, 3 competitors fill rows 5 to 7 and the
                    // area ends at row 7, across to the season-best column.
                    oReportClass.SetPrintArea(1, 4, 5, 1, (intExcelRow - 1), C040402EXECUTE.CS_CLM_SEASON_BEST);

                    // The breakdown sheet is made only for a combined event with at least one
                    // competitor, the same condition under which SQLMixedKyogiInfo ran above.
                    if (0 < SQLresult.Count && intSyumokukubun == ((PELREMEXCode.GenericCodeValue)PELREMEXCode.AthleticEventMap.GetValue("Mixed")).Code)
                    {
                        //No.2シートにコピーしていき、種目内訳毎に1シートとして保存していく
                        intSheetNo = oReportClass.SheetCopy(2);
                        // The breakdown goes on a copy of template sheet 2, named from the event
                        // number.
                        oReportClass.SheetsSelect(intSheetNo);
                        oReportClass.SetSheetMei(kyogiNo.ToString() + "_混成内訳競技資格記録");

                        //●混成の内訳資格記録に
                        this.GetMixedUchiwakeKiroku(kyogiNo);

                        //順位順になるように競技者の内訳資格記録情報をソートする
                        this.SetMixedUchiwakeRankSortKyogisya(kyogiNo);

                        //Excelシートを作成
                        intExcelRow = C040402EXECUTE.CS_FIRST_ROW_INDEX2;
                        // GetMixedUchiwakeKiroku and SetMixedUchiwakeRankSortKyogisya must run
                        // first, because this writes the lists as they stand. The print area below
                        // ends at the last competitor row, across to column 12.
                        intExcelRow = this.OutputMixedUchiwakeKyogiSheet(oReportClass, intExcelRow, strKyogiMei);
                        oReportClass.SetPrintArea(1, C040402EXECUTE.CS_FIRST_ROW_INDEX2, 3, 1, (intExcelRow - 1), C040402EXECUTE.CS_CLM_SYOZOKUMEI_1);
                    }
                }

                //不要な2シートを削除
                oReportClass.DeleteSheet(1);
                // Called twice on index 1 because the first delete shifts the later sheets down by
                // one, bringing the second template to position 1.
                oReportClass.DeleteSheet(1);

                //全シートを印刷案内画面から印刷可能にする
                oReportClass.AllSheetPrintOn();

                //ワークブックを閉じる
                oReportClass.EndJob(this.ValueCyohyoID);
                // Reference dropped once EndJob has finished with the workbook.
                oReportClass = null;

                this.mAthleticEvents = null;
            }
            catch (Exception e)
            {
                if (oReportClass != null)
                {
                    // On any failure the workbook object is disposed before the exception goes to
                    // the caller.
                    oReportClass.Dispose();
                }
                oReportClass = null;

                throw e;
            }
        }

        /// <summary>
        /// Excelファイルの作成
        /// </summary>
        /// <param name="DataViewList">データリスト</param>
        /// <param name="ExcelFile">Excelファイル</param>
        /// <param name="ExcelRow">開始行</param>
        private int OutputKyogisya(DataView DataViewList, int kyogiNo, int ExcelRow, C090100.Xls.ExcelExClass ExcelFile, bool RakColOK)
        {
            // Writes one row per competitor, in the view's current rank order, from ExcelRow on,
            // and returns the row after the last one written. RakColOK selects full ranks or OP
            // marks only. For combined events each row is also copied into every sub-event list
            // for the breakdown sheet.
            decimal intKiroku;
            int intRecordKubun1 = 0;
            int intSyumokukubun;
            int intKirokuflg;
            int intSeinen;
            int i, j;
            // Helpers made once per call and reused for every row: sex titles and record
            // formatting.
            C090100.Xml.Sexes cSexesWork1 = new C090100.Xml.Sexes();
            C090100.Xml.RecordingUnits cRecordingUnitsWork = new C090100.Xml.RecordingUnits();
            DataRow DataRowWork;
            int kyogisyaNo;

            try
            {
                i = 0;

                // 個人ベスト/シーズンベスト
                List<PELREMEX_CM_Query.SQL_SELb722Unit> SELb722UnitList = new List<PELREMEX_CM_Query.SQL_SELb722Unit>();
                // PB/SB rows for the whole event come from one query up front and are matched to
                // each competitor inside the loop.
                if (this.m_IsUsePBSB)
                {
                    var id722Parameters = new PELREMEX_CM_Query.SQL_SELb722Parameters();
                    id722Parameters.TAIKAINO = ValueTAIKAINO;
                    id722Parameters.KYOGINO = kyogiNo;
                    var sQLSELb722 = PELREMEXData.ResultRegistration.ExecuteSQL_SELb722(id722Parameters);
                    foreach (var unit in sQLSELb722)
                    {
                        SELb722UnitList.Add(unit);
                    }
                }

                for (i = 0; i < DataViewList.Count; i++)
                {
                    DataRowWork = DataViewList[i].Row;

                    //　順位
                    if (RakColOK == true)
                    {
                        // MYRANK is the column added by RankSortKyogisya; the open markers it
                        // stores become the text OP through DisplayRANK.
                        int work_i = MyParse.TO_Int(DataRowWork["MYRANK"]);
                        ExcelFile.Write(ExcelRow, CS_CLM_LANK, this.DisplayRANK(work_i));
                    }
                    else
                    {
                        int work_i = MyParse.TO_Int(DataRowWork["MYRANK"]);
                        // Team events show no numeric rank, but open competitors are still marked
                        // OP.
                        if (this.DisplayRANK(work_i).Equals("OP") == true)
                        {
                            ExcelFile.Write(ExcelRow, CS_CLM_LANK, "OP");
                        }
                    }

                    // Read before the PB/SB block. That block reuses intKirokuflg and intKiroku
                    // but keeps this row's record kind and event kind for its own formatting.
                    intRecordKubun1 = MyParse.TO_Int(DataRowWork["KIROKUKUBUN"]);
                    intSyumokukubun = MyParse.TO_Int(DataRowWork["SYUMOKUKUBUN"]);
                    intKirokuflg = MyParse.TO_Int(DataRowWork["KIROKUFLG"]);
                    intKiroku = MyParse.TO_Decimal(DataRowWork["KIROKU"]);
                    // ConvertDisplay formats the record from its record kind, value, event kind
                    // and flag. RankSortKyogisya has already turned the sort markers for missing
                    // records back into DBNull.
                    ExcelFile.Write(ExcelRow, CS_CLM_KIROKU, cRecordingUnitsWork.ConvertDisplay(intRecordKubun1, intKiroku, intSyumokukubun, intKirokuflg));

                    //ナンバー
                    string strWork = this.Write_KyogisyaNumber(MyParse.TO_Char(DataRowWork["NUMBER1"]), MyParse.TO_Int(DataRowWork["NUMBER2"]));
                    // Write_KyogisyaNumber combines the two number fields into the printed number;
                    // the same text is stored for the breakdown sheet.
                    ExcelFile.Write(ExcelRow, CS_CLM_NUMBER, strWork);

                    //陸連コード
                    ExcelFile.Write(ExcelRow, CS_CLM_RIKUREN, MyParse.TO_Char(DataRowWork["RIKUREN"]));

                    //氏名
                    ExcelFile.Write(ExcelRow, CS_CLM_KYOGISYAMEI, MyParse.TO_Char(DataRowWork["KYOGISYAMEI"]));

                    //カナ
                    ExcelFile.Write(ExcelRow, CS_CLM_KYOGISYAKANA, MyParse.TO_Char(DataRowWork["KYOGISYAKANA"]));

                    //性別
                    //M,F
                    ExcelFile.Write(ExcelRow, CS_CLM_SEIBETU, cSexesWork1.TitleSelect(MyParse.TO_Char(DataRowWork["SEIBETU"])));

                    //学年
                    ExcelFile.Write(ExcelRow, CS_CLM_GAKUNEN, MyParse.TO_Char(DataRowWork["GAKUNEN"]));

                    //生年
                    intSeinen = MyParse.TO_Char(DataRowWork["SEINEN"]).Length;
                    // Only the last two characters of the birth year are shown, e.g. 1998 becomes
                    // 98; a value of two characters or fewer leaves the cell empty.
                    if (intSeinen > 2)
                    {
                        ExcelFile.Write(ExcelRow, CS_CLM_SEINEN, MyParse.TO_Char(DataRowWork["SEINEN"]).Substring(intSeinen - 2));
                    }

                    //個人所属地（都道府県）
                    ExcelFile.Write(ExcelRow, CS_CLM_KOJINSYOZOKUTI, MyParse.TO_Char(DataRowWork["KOJINSYOZOKUTIMEI"]));

                    //所属
                    ExcelFile.Write(ExcelRow, CS_CLM_SYOZOKUMEI_1, MyParse.TO_Char(DataRowWork["SYOZOKU1"]));
                    ExcelFile.Write(ExcelRow, CS_CLM_SYOZOKUMEI_2, MyParse.TO_Char(DataRowWork["SYOZOKU2"]));

                    // 個人記録情報
                    if (this.m_IsUsePBSB && 0 < SELb722UnitList.Count)
                    {
                        kyogisyaNo = MyParse.TO_Int(DataRowWork["KYOGISYANO"]);
                        // Competitors with no PB/SB row are skipped. A best of zero or below is
                        // not written, so an empty cell means there is no usable best.
                        var queryUnitIndex = SELb722UnitList.FindIndex((unit) => { return (unit.KYOGISYANO == kyogisyaNo); });
                        if (0 <= queryUnitIndex)
                        {
                            var queryResultUnit = SELb722UnitList[queryUnitIndex];
                            intKirokuflg = queryResultUnit.KIROKUFLG_PB;
                            intKiroku = queryResultUnit.PERSONALBESTKIROKU;
                            if (decimal.Zero < intKiroku)
                            {
                                ExcelFile.Write(ExcelRow, CS_CLM_PERSONAL_BEST, cRecordingUnitsWork.ConvertDisplay(intRecordKubun1, intKiroku, intSyumokukubun, intKirokuflg));
                            }
                            intKirokuflg = queryResultUnit.KIROKUFLG_SB;
                            intKiroku = queryResultUnit.SEASONBESTKIROKU;
                            if (decimal.Zero < intKiroku)
                            {
                                ExcelFile.Write(ExcelRow, CS_CLM_SEASON_BEST, cRecordingUnitsWork.ConvertDisplay(intRecordKubun1, intKiroku, intSyumokukubun, intKirokuflg));
                            }
                        }
                    }

                    // For combined events, a new object is made for each sub-event so that the
                    // rank and record set later for one sub-event do not touch the others.
                    if (intSyumokukubun == ((PELREMEXCode.GenericCodeValue)PELREMEXCode.AthleticEventMap.GetValue("Mixed")).Code)
                    {
                        // 混成の内訳競技集計用Listへのセット
                        for (j = 0; j < this.m_MixedUchiwakeKyogiInfoList.Count; j++)
                        {
                            var kyogiInfo = new ENTERY_KYOGISYA_INFO();
                            kyogiInfo.KYOGISYANO = MyParse.TO_Int(DataRowWork["KYOGISYANO"]);
                            kyogiInfo.NUMBER = this.Write_KyogisyaNumber(MyParse.TO_Char(DataRowWork["NUMBER1"]), MyParse.TO_Int(DataRowWork["NUMBER2"]));
                            kyogiInfo.RIKUREN = MyParse.TO_Char(DataRowWork["RIKUREN"]);
                            kyogiInfo.KYOGISYAMEI = MyParse.TO_Char(DataRowWork["KYOGISYAMEI"]);
                            kyogiInfo.KYOGISYAKANA = MyParse.TO_Char(DataRowWork["KYOGISYAKANA"]);
                            kyogiInfo.SEIBETU = cSexesWork1.TitleSelect(MyParse.TO_Char(DataRowWork["SEIBETU"]));
                            kyogiInfo.GAKUNEN = MyParse.TO_Char(DataRowWork["GAKUNEN"]);
                            if (2 < MyParse.TO_Char(DataRowWork["SEINEN"]).Length)
                            {
                                // intSeinen was set from this row's birth year above, so the same
                                // two-digit cut is stored as on the event sheet.
                                kyogiInfo.SEINEN = MyParse.TO_Char(DataRowWork["SEINEN"]).Substring(intSeinen - 2); // 生年を2桁で表示　ここで西暦を切る
                            }
                            kyogiInfo.KOJINSYOZOKUTIMEI = MyParse.TO_Char(DataRowWork["KOJINSYOZOKUTIMEI"]);
                            kyogiInfo.SYOZOKUMEI = MyParse.TO_Char(DataRowWork["SYOZOKU1"]);
                            // Rank, record and flag start at 0. GetMixedUchiwakeKiroku and
                            // SetMixedUchiwakeRankSortKyogisya fill them, and a record left at 0
                            // is shown as empty.
                            kyogiInfo.RANKING = 0;
                            kyogiInfo.KIROKU = 0;
                            kyogiInfo.KIROUFLG = 0;
                            // Kept so the breakdown sheet can show OP and the comparers can order
                            // open competitors last.
                            kyogiInfo.OPENFLG = MyParse.TO_Int(DataRowWork["OPENFLG"]);
                            this.m_MixedUchiwakeKyogiInfoList[j].KYOGISYA_INFO_LIST.Add(kyogiInfo);
                        }
                    }

                    //5人ごとの区切り罫線
                    if (i > 0)
                    {
                        // After every fifth competitor a separator is drawn on the previous row.
                        // For i = 5 the current row is 10, so the line goes on row 9, which holds
                        // the fifth competitor (rows 5 to 9).
                        if (i % 5 == 0)//5きり
                        {
                            ExcelFile.Line3((ExcelRow - 1), CS_CLM_LANK, (ExcelRow - 1), CS_CLM_SEASON_BEST);
                        }
                    }

                    ExcelRow++;
                }

                // One past the last written row; Execute subtracts one for the print area.
                return ExcelRow;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #region メソッド
        /// <summary>
        /// 競技者一覧(競技別)
        /// 順位の表示方法
        /// 条件によってはOPという文字を表示する
        /// </summary>
        /// <param name="Rank">順位</param>
        protected string DisplayRANK(int Rank)
        {
            // Maps the two open markers that RankSortKyogisya stores in MYRANK to OP: 2147483644
            // (open with a record) and 2147483646 (open without one). Every other rank, including
            // shared ranks, is printed as its number.
            string result;
            try
            {
                switch (Rank)
                {
                    //OPだった場合は、「OP」という文字列を返す
                    case 2147483644: result = "OP"; break;
                    case 2147483646: result = "OP"; break;
                    //どの条件にも当てはまらない場合はそのまま、順位を返す
                    default: result = Rank.ToString(); break;
                }

                return (result);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 競技者一覧(競技別)
        /// 競技者ソートして、順位データをデータリストに付加させる。
        /// </summary>
        /// <param name="DataViewList">データリスト</param>
        protected void RankSortKyogisya(DataView DataViewList, int kyogiNo)
        {
            // Fills MYRANK and sorts the view. Ranks come from the stored results query when it
            // returns any rows; otherwise they are computed from KIROKU. An empty view returns at
            // once, without the column.
            if (DataViewList.Count <= 0)
            {
                return;
            }

            int intMyRankJun = 1;
            decimal intTairRank = 0;
            int intWorkrank = 1;

            C090100.Xml.RecordingUnits cRecordingUnitsWork = new C090100.Xml.RecordingUnits();

            DataRow DataRowWork;
            decimal work_i;
    
            DataRowWork = DataViewList[0].Row;

            intTairRank = decimal.MinValue;
            // The record kind of the first row decides the sort direction for the whole event;
            // GetId turns it into a unit id such as Time.
            int intSyumokukubun = MyParse.TO_Int(DataRowWork["KIROKUKUBUN"]);
            string strTairRank = cRecordingUnitsWork.GetId(intSyumokukubun);
            
            // The column goes on the table behind the view; RankSortKyogisya is called once per
            // event on the view SQLKyogisya has just returned.
            DataViewList.Table.Columns.Add("MYRANK", System.Type.GetType("System.Int32"));

            int sumokukubun = MyParse.TO_Int(DataRowWork["SYUMOKUKUBUN"]);

            // Road events and combined events skip the stored ranking and are ranked from records
            // below.
            if (false == PELREMEXExtension.IsRoad(sumokukubun)
                && sumokukubun != ((PELREMEXCode.GenericCodeValue)PELREMEXCode.AthleticEventMap.GetValue("Mixed")).Code)
            {
                var sqlSel111Parameters = new PELREMEX_CM_Query.SQL_SELa111Parameters();
                sqlSel111Parameters.TAIKAINO = this.ValueTAIKAINO;
                sqlSel111Parameters.KYOGINO = kyogiNo;
                // SUBNO is 0 here, whereas SetMixedUchiwakeRankSortKyogisya passes a sub-event
                // number.
                sqlSel111Parameters.SUBNO = 0;
                bool bolFoundDisatch = false;
                var sqlSelResult = PELREMEXData.PrintForCompetitionManagement.ExecuteSQL_SELa111(sqlSel111Parameters);
                foreach (var unit in sqlSelResult)
                {
                    //競技者
                    bolFoundDisatch = true;
                    for(int i = 0; i < DataViewList.Count; ++i)
                    {
                        var row  = DataViewList[i].Row;
                        // Each stored ranking is copied onto the matching competitor row; rows
                        // with no match keep MYRANK as DBNull.
                        if (MyParse.TO_Int(row["KYOGISYANO"]) == unit.KYOGISYANO)
                        {
                            row["MYRANK"] = unit.RANKING;
                            break;
                        }
                    }
                }

                DataViewList.Sort = "MYRANK";

                // When any ranking row came back, the stored ranks stand and KIROKU is left
                // untouched. With none, the code falls through and ranks by record.
                if(bolFoundDisatch == true)
                {
                    return;
                }
            }

            // Sort is cleared so the loops below address rows in table order while KIROKU is
            // rewritten.
            DataViewList.Sort = null;

            //記録区分によって処理を分岐
            switch (strTairRank)
            {
                //記録表記の場合
                case "Seconds":
                // Time-like units rank the lowest value first. Missing records (0 or MinValue)
                // become decimal.MaxValue, so the ascending sort puts them after every real time.
                case "StrictTime":
                case "Time":
                    //記録が0の場合、ソートする時のみ最大値に記録を置き換え、順位付けが完了したら空に戻している
                    for (int i = 0; i < DataViewList.Count; i++)
                    {
                        DataRowWork = DataViewList[i].Row;
                        work_i = MyParse.TO_Decimal(DataRowWork["KIROKU"]);
                        if (work_i == 0 || work_i == decimal.MinValue)
                        {
                            DataRowWork["KIROKU"] = decimal.MaxValue;
                        }
                    }

                    DataViewList.Sort = "KIROKU";
                    break;
                // All other units rank the highest value first. Missing records become
                // decimal.MinValue, so the descending sort puts them last.
                default:
                    //記録が0の場合、ソートする時のみ最小値に記録を置き換え、順位付けが完了したら空に戻している
                    for (int i = 0; i < DataViewList.Count; i++)
                    {
                        DataRowWork = DataViewList[i].Row;
                        work_i = MyParse.TO_Decimal(DataRowWork["KIROKU"]);
                        if (work_i == 0 || work_i == decimal.MinValue)
                        {
                            DataRowWork["KIROKU"] = decimal.MinValue;
                        }
                    }

                    DataViewList.Sort = "KIROKU DESC";
                    break;
            }

            // Gives standard competition ranks in sorted order: equal records share a rank, and
            // the next different record takes its position number, e.g. 10.10, 10.10, 10.30 give
            // 1, 1, 3. Competitors with no record all hold the same marker, so they tie with each
            // other after the last real record.
            for (int i = 0; i < DataViewList.Count; i++)
            {
                DataRowWork = DataViewList[i].Row;
                work_i = MyParse.TO_Decimal(DataRowWork["KIROKU"]);

                //オープンはOP表記
                int intOpenFlg = MyParse.TO_Int(DataRowWork["OPENFLG"]);
                // Open competitors get a marker instead of a rank and do not advance intMyRankJun,
                // so they use up no place. The marker sorts them after every ranked competitor,
                // those with a record before those without.
                if (intOpenFlg == 1)
                {
                    if (work_i == decimal.MaxValue || work_i == decimal.MinValue)
                    {   //オープンかつ記録0ならMyRankにオープンの中で一番大きなやつ2147483646を入れる
                        DataRowWork["MYRANK"] = 2147483646;
                        continue;
                    }
                    else
                    {   //オープンかつ記録ありならMyRankにオープンの中で二番目に大きなやつ2147483644を入れる
                        DataRowWork["MYRANK"] = 2147483644;
                        continue;
                    }
                }

                // intTairRank starts at decimal.MinValue, so the first ranked row normally sets
                // it; a first row that is itself a MinValue marker keeps intWorkrank at 1, which
                // gives the same rank.
                if (intTairRank != MyParse.TO_Decimal(DataRowWork["KIROKU"]))
                {
                    intTairRank = MyParse.TO_Decimal(DataRowWork["KIROKU"]);
                    intWorkrank = intMyRankJun;
                }

                DataRowWork["MYRANK"] = intWorkrank;
                intMyRankJun++;
            }

            // Saves the final order as MYRANK first, then the record sort (e.g. MYRANK,KIROKU
            // DESC), to restore after the markers are cleared.
            string strSortOldState = "MYRANK," + DataViewList.Sort;
            
            // A sorted DataView repositions a row when its sort column changes. Clearing the sort
            // before rewriting KIROKU keeps index i from skipping or revisiting rows.
            DataViewList.Sort = null;

            for(int i = 0; i < DataViewList.Count; ++i)
            {
                DataRowWork = DataViewList[i].Row;
                work_i = MyParse.TO_Decimal(DataRowWork["KIROKU"]);
                if (work_i == decimal.MinValue ||
                    work_i == decimal.MaxValue)
                {
                    // Sort markers go back to DBNull so the sheet shows no record for these
                    // competitors.
                    DataRowWork["KIROKU"] = DBNull.Value;
                }
            }

            DataViewList.Sort = strSortOldState;
        }
        
        /// <summary>
        /// 混成の内訳競技で本大会から資格記録の取得するSQL
        /// </summary>
        /// <param name="kyogiNo">競技コード</param>
        protected void GetMixedUchiwakeKiroku(int kyogiNo)
        {
            try
            {
                // Attaches qualifying records to the sub-event lists built by SQLMixedKyogiInfo
                // and OutputKyogisya, so it must run after both. Result rows whose sub-event or
                // competitor is not in the lists are skipped.
                var sqlSel811Parameters = new PELREMEX_CM_Query.SQL_SELb811Parameters();
                sqlSel811Parameters.TAIKAINO = this.ValueTAIKAINO;
                sqlSel811Parameters.KYOGINO = kyogiNo;
                var sqlSelResult = PELREMEXData.PrintForCompetitionManagement.ExecuteSQL_SELb811(sqlSel811Parameters);
                foreach (var unit in sqlSelResult)
                {
                    // 種目Noから内訳競技の種目情報を検索
                    var infoIndex
                        = this.m_MixedUchiwakeKyogiInfoList.FindIndex((info) => { return info.SYUMOKUNO == unit.SYUMOKUNO; });
                    if (0 > infoIndex)
                    {
                        continue;
                    }
                    var kyogisyaInfoList = this.m_MixedUchiwakeKyogiInfoList[infoIndex].KYOGISYA_INFO_LIST;
                    // 競技者番号から資格記録を取得
                    int kyogisyaIndex
                        = kyogisyaInfoList.FindIndex((kyogisyaInfo) => { return kyogisyaInfo.KYOGISYANO == unit.KYOGISYANO; });
                    if (0 > kyogisyaIndex)
                    {
                        continue;
                    }
                    // Only KIROKU and its flag change; rank and order are left to
                    // SetMixedUchiwakeRankSortKyogisya.
                    this.m_MixedUchiwakeKyogiInfoList[infoIndex].KYOGISYA_INFO_LIST[kyogisyaIndex].KIROKU = unit.KIROKU;
                    this.m_MixedUchiwakeKyogiInfoList[infoIndex].KYOGISYA_INFO_LIST[kyogisyaIndex].KIROUFLG = unit.KIROKUFLG;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 種目ごとに順位通りに競技者の情報リストをソートしつつ、表記順位を付ける
        /// </summary>
        protected void SetMixedUchiwakeRankSortKyogisya(int kyogiNo)
        {
            try
            {
                // For each sub-event: copy stored rankings from the results query, then sort the
                // competitor list by the sub-event's record unit. Display ranks are then assigned
                // from records, unless stored rankings decided the order.
                C090100.Xml.RecordingUnits cRecordingUnitsWork = new C090100.Xml.RecordingUnits();

                for (int i = 0; i < this.m_MixedUchiwakeKyogiInfoList.Count; ++i)
                {
                    bool bolFoundRanking = false;

                    var sqlSel111Parameters = new PELREMEX_CM_Query.SQL_SELa111Parameters();
                    sqlSel111Parameters.TAIKAINO = this.ValueTAIKAINO;
                    sqlSel111Parameters.KYOGINO = kyogiNo;
                    // The sub-event number goes in SUBNO, so each sub-event gets its own ranking
                    // rows.
                    sqlSel111Parameters.SUBNO = this.m_MixedUchiwakeKyogiInfoList[i].SYUMOKUNO;
                    var sqlSelResult = PELREMEXData.PrintForCompetitionManagement.ExecuteSQL_SELa111(sqlSel111Parameters);
                    foreach(var unit in sqlSelResult) 
                    {
                        bolFoundRanking = true;
                        // 内訳競技の順位付けをする
                        var kyogisyaInfoList = this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST;
                        // 競技者番号から資格記録を取得
                        var kyogisyaIndex
                            = kyogisyaInfoList.FindIndex((kyogisyaInfo) => { return kyogisyaInfo.KYOGISYANO == unit.KYOGISYANO; });
                        // Rankings for competitors not in the list are ignored; list entries
                        // without one keep RANKING 0 from OutputKyogisya.
                        if (0 <= kyogisyaIndex)
                        {
                            this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[kyogisyaIndex].RANKING = unit.RANKING;
                        }
                    }

                    int kirokuKubun = this.m_MixedUchiwakeKyogiInfoList[i].KIROKUKUBUN;
                    string kirokuId = cRecordingUnitsWork.GetId(kirokuKubun);
                    // Time-like units sort ascending and Meters descending. Any other unit leaves
                    // the list in the order OutputKyogisya built it, which follows the event
                    // sheet.
                    switch (kirokuId)
                    {
                        //記録表記の場合
                        case "Seconds":
                        case "StrictTime":
                        case "Time":
                            if (bolFoundRanking == true)
                            {
                                this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST.Sort(this.CompareBanhenRankingAndKirokuAsc);
                                // This continue applies to the enclosing for loop, not to the
                                // switch. With stored rankings, the display-rank pass below is
                                // skipped and those rankings are what gets printed.
                                continue;
                            }
                            else
                            {
                                // No stored rankings: order by record alone, then fall through to
                                // the display-rank pass.
                                this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST.Sort(this.CompareKirokuAsc);
                            }
                            break;
                        case "Meters":
                            if (bolFoundRanking == true)
                            {
                                this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST.Sort(this.CompareBanhenRankingAndKirokuDesc);
                                continue;
                            }
                            else
                            {
                                this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST.Sort(this.CompareKirokuDesc);
                            }
                            break;
                        default:
                            break;
                    }

                    //記録順に表記順位を付ける
                    {
                        // Assigns ranks in list order, with ties on equal KIROKU, e.g. 5.20, 5.20,
                        // 5.10 give 1, 1, 3. Entries with no record all hold 0, so they tie with
                        // each other. Open competitors get a number here too, but the sheet shows
                        // them as OP.
                        var count = this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST.Count;
                        int rankCounter = 1;
                        int hyoujiRank = 1;
                        var kiroku = decimal.Zero;

                        for(int j = 0; j < count; ++j)
                        {
                            if (j == 0)
                            {   //順位は一人目では何もしないでいい
                                kiroku = this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].KIROKU;
                                this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].RANKING = hyoujiRank;
                                rankCounter++;
                                continue;
                            }

                            //一人目以降
                            if (kiroku != this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].KIROKU)
                            {
                                kiroku = this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].KIROKU;
                                hyoujiRank = rankCounter;
                            }
                            this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].RANKING = hyoujiRank;
                            rankCounter++;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #region ソートメソッド

        /// <summary>
        /// Ascending record comparer for the breakdown lists. Records compare as whole thousandths,
        /// e.g. 12.3456 becomes 12345, so differences below 0.001 count as equal. Order: non-open
        /// with records, non-open without (2147483645), open with records (2147483646), then open
        /// without (int.MaxValue).
        /// </summary>
        private int CompareKirokuAsc(ENTERY_KYOGISYA_INFO x, ENTERY_KYOGISYA_INFO y)
        {
            int intXKiroku = Convert.ToInt32(Math.Truncate(x.KIROKU * 1000));
            int intYKiroku = Convert.ToInt32(Math.Truncate(y.KIROKU * 1000));

            if (x.OPENFLG == 0)
            {
                // オープンでない
                if (x.KIROKU == 0)
                {
                    intXKiroku = 2147483645;//表示位置の決められた数字なのでこのままにする
                }
            }
            else
            {
                if (x.KIROKU == 0)
                {
                    intXKiroku = int.MaxValue;
                }
                else
                {
                    intXKiroku = 2147483646;//表示位置の決められた数字なのでこのままにする
                }
            }
            
            if (y.OPENFLG == 0)
            {
                // オープンでない
                if (y.KIROKU == 0)
                {
                    intYKiroku = 2147483645;//表示位置の決められた数字なのでこのままにする
                }
            }
            else
            {
                if (y.KIROKU == 0)
                {
                    intYKiroku = int.MaxValue;
                }
                else
                {
                    intYKiroku = 2147483646;//表示位置の決められた数字なのでこのままにする
                }
            }

            // 両者ともオープンで記録ありなら記録で比較する
            if (intXKiroku == 2147483646 && intYKiroku == 2147483646)
            {
                // Two open competitors with records are compared by their real keys instead of the
                // shared marker, so they stay in record order among themselves.
                intXKiroku = Convert.ToInt32(Math.Truncate(x.KIROKU * 1000));
                intYKiroku = Convert.ToInt32(Math.Truncate(y.KIROKU * 1000));
            }

            int iResult = intXKiroku - intYKiroku;
            // A zero difference falls back to the lower competitor number, so equal records get a
            // fixed order.
            if(iResult == 0)
            {
                //同記録の競技者はナンバーで判定
                iResult = x.KYOGISYANO - y.KYOGISYANO;
            }
            return iResult;
        }

        /// <summary>
        /// Descending mirror of CompareKirokuAsc; the markers are negative, so they fall below any
        /// non-negative real key. Order: non-open with records (highest first), non-open without
        /// (-1), open with records (-2, ordered by real record), then open without (-3). Ties go to
        /// the lower KYOGISYANO.
        /// </summary>
        private int CompareKirokuDesc(ENTERY_KYOGISYA_INFO x, ENTERY_KYOGISYA_INFO y)
        {
            int intXKiroku = Convert.ToInt32(Math.Truncate(x.KIROKU * 1000));
            int intYKiroku = Convert.ToInt32(Math.Truncate(y.KIROKU * 1000));

            if (x.OPENFLG == 0)
            {
                // オープンでない
                if (x.KIROKU == 0)
                {
                    intXKiroku = -1;//表示位置の決められた数字なのでこのままにする
                }
            }
            else
            {
                if (x.KIROKU == 0)
                {
                    intXKiroku = -3;
                }
                else
                {
                    intXKiroku = -2;//表示位置の決められた数字なのでこのままにする
                }
            }
            
            if (y.OPENFLG == 0)
            {
                // オープンでない
                if (y.KIROKU == 0)
                {
                    intYKiroku = -1;//表示位置の決められた数字なのでこのままにする
                }
            }
            else
            {
                if (y.KIROKU == 0)
                {
                    intYKiroku = -3;
                }
                else
                {
                    intYKiroku = -2;//表示位置の決められた数字なのでこのままにする
                }
            }

            // 両者ともオープンで記録ありなら記録で比較する
            if (intXKiroku == -2 && intYKiroku == -2)
            {
                intXKiroku = Convert.ToInt32(Math.Truncate(x.KIROKU * 1000));
                intYKiroku = Convert.ToInt32(Math.Truncate(y.KIROKU * 1000));
            }

            // y minus x puts the larger key first: keys x = 6500 and y = 7200 give 700, which is
            // above zero, so 7200 sorts ahead.
            int iResult = intYKiroku - intXKiroku;
            if(iResult == 0)
            {
                //同記録の競技者はナンバーで判定
                iResult = x.KYOGISYANO - y.KYOGISYANO;
            }
            return iResult;
        }

        /// <summary>
        /// 順位、記録の昇順で並べるソートメソッド
        /// </summary>
        /// <param name="x">リストの要素</param>
        /// <param name="y">リストの要素</param>
        /// <returns></returns>
        private int CompareBanhenRankingAndKirokuAsc(ENTERY_KYOGISYA_INFO x, ENTERY_KYOGISYA_INFO y)
        {
            // Orders by stored RANKING first. Equal ranks fall back to record ascending, where a
            // zero record is mapped to 2147483645 to follow recorded entries, and then to
            // competitor number.
            int intResult = x.RANKING - y.RANKING;
            if (intResult == 0)
            {
                int intXKiroku = Convert.ToInt32(Math.Truncate(x.KIROKU * 1000));
                int intYKiroku = Convert.ToInt32(Math.Truncate(y.KIROKU * 1000));
                if(x.KIROKU == 0)
                {
                    intXKiroku = 2147483645;
                }
                if(y.KIROKU == 0)
                {
                    intYKiroku = 2147483645;
                }
                intResult = intXKiroku - intYKiroku;
                if (intResult == 0)
                {
                    //同記録の競技者はナンバーで判定
                    intResult = x.KYOGISYANO - y.KYOGISYANO;
                }
            }

            return intResult;
        }

        /// <summary>
        /// 順位の昇順、記録の降順で並べるソートメソッド
        /// </summary>
        /// <param name="x">リストの要素</param>
        /// <param name="y">リストの要素</param>
        /// <returns></returns>
        private int CompareBanhenRankingAndKirokuDesc(ENTERY_KYOGISYA_INFO x, ENTERY_KYOGISYA_INFO y)
        {
            // Same as CompareBanhenRankingAndKirokuAsc, except that equal ranks compare records
            // descending (y minus x) before competitor number.
            int intResult = x.RANKING - y.RANKING;
            if (intResult == 0)
            {
                int intXKiroku = Convert.ToInt32(Math.Truncate(x.KIROKU * 1000));
                int intYKiroku = Convert.ToInt32(Math.Truncate(y.KIROKU * 1000));
                if (x.KIROKU == 0)
                {
                    intXKiroku = 2147483645;
                }
                if (y.KIROKU == 0)
                {
                    intYKiroku = 2147483645;
                }
                intResult = intYKiroku - intXKiroku;
                if (intResult == 0)
                {
                    //同記録の競技者はナンバーで判定
                    intResult = x.KYOGISYANO - y.KYOGISYANO;
                }
            }

            return intResult;
        }

        #endregion ソートメソッド

        /// <summary>
        /// 混成の内訳競技一覧シートの作成
        /// </summary>
        /// <param name="intExcelRow">開始行位置</param>
        /// <param name="strKyogiMei">競技名</param>
        protected int OutputMixedUchiwakeKyogiSheet(C090100.Xls.ExcelExClass ExcelFile, int intExcelRow, string strKyogiMei)
        {
            // Writes the breakdown sheet: the title on row 1, then for each sub-event a name row,
            // a heading row, one row per competitor and a blank row. It returns one past the last
            // competitor row. From row 2, a sub-event with 3 competitors uses row 3 (name), row 4
            // (heading) and rows 5 to 7, and the next name lands on row 9.
            C090100.Xml.RecordingUnits cRecordingUnitsWork = new C090100.Xml.RecordingUnits();
            decimal intKiroku;
            int intSyumokukubun;
            int jh = 0;

            try
            {
                C090100.Xls.ExcelWriteFormat titleformat = new C090100.Xls.ExcelWriteFormat();

                // ﾀｲﾄﾙを書込む
                titleformat.SetFontSize = 16;
                titleformat.SetFontBold = true;
                ExcelFile.Write2(1, 1, strKyogiMei, titleformat);

                C090100.Xls.ExcelWriteFormat format = new C090100.Xls.ExcelWriteFormat();
                format.SetFontSize = 14;
                format.SetFontBold = true;
                // 14 pt bold, left-aligned, for the sub-event name rows.
                format.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                for (int i = 0; i < this.m_MixedUchiwakeKyogiInfoList.Count; ++i)
                {
                    //　種目名
                    intExcelRow++;
                    // The name row's height is set to 20 with the same format before the name is
                    // written.
                    ExcelFile.SetRowHeight(intExcelRow, 1, 20d, format);
                    ExcelFile.Write2(intExcelRow, 1, this.m_MixedUchiwakeKyogiInfoList[i].SYUMOKUMEI, format);
                    intExcelRow++;

                    this.OutputMixedUchiwakeKyogiTitle(ExcelFile, intExcelRow);

                    //競技者
                    intSyumokukubun = this.m_MixedUchiwakeKyogiInfoList[i].SYUMOKUKUBUN;
                    int intRecordKubun1 = this.m_MixedUchiwakeKyogiInfoList[i].KIROKUKUBUN;

                    jh = this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST.Count;
                    for (int j = 0; j < jh; ++j)
                    {
                        intExcelRow++;
                        // 順位
                        string strRanking = this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].RANKING.ToString();
                        // Any non-zero OPENFLG prints OP in place of the rank number.
                        if (this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].OPENFLG != 0)
                        {
                            strRanking = "OP";
                        }
                        ExcelFile.Write(intExcelRow, 1, strRanking);

                        // A record of 0 means GetMixedUchiwakeKiroku found none, so the cell stays
                        // empty.
                        if (this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].KIROKU != 0)
                        {
                            // 資格記録
                            int intRecordUnit = this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].KIROUFLG;
                            intKiroku = this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].KIROKU;
                            string strWork = string.Empty;
                            // Formatted with the sub-event's own event kind and record kind, not
                            // those of the combined event.
                            strWork = cRecordingUnitsWork.ConvertDisplay(intRecordKubun1, intKiroku, intSyumokukubun, intRecordUnit);
                            ExcelFile.Write(intExcelRow, 2, strWork);
                        }

                        // ナンバー
                        ExcelFile.Write(intExcelRow, 3, this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].NUMBER);
                        // 陸連コード
                        ExcelFile.Write(intExcelRow, 4, this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].RIKUREN);
                        // 氏名
                        ExcelFile.Write(intExcelRow, 6, this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].KYOGISYAMEI);
                        // ｶﾅ
                        ExcelFile.Write(intExcelRow, 7, this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].KYOGISYAKANA);
                        // 性別
                        ExcelFile.Write(intExcelRow, 8, this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].SEIBETU);
                        // 学年
                        ExcelFile.Write(intExcelRow, 9, this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].GAKUNEN);
                        // 生年
                        ExcelFile.Write(intExcelRow, 10, this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].SEINEN);
                        // 個人所属地(都道府県)
                        ExcelFile.Write(intExcelRow, 11, this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].KOJINSYOZOKUTIMEI);
                        // 所属
                        ExcelFile.Write(intExcelRow, 12, this.m_MixedUchiwakeKyogiInfoList[i].KYOGISYA_INFO_LIST[j].SYOZOKUMEI);

                        //5人ごとの区切り罫線
                        if (j > 0)
                        {
                            if (j % 5 == 0)//5きり
                            {
                                // Same fifth-row separator as on the event sheet, but spanning
                                // columns 1 to 12 only.
                                ExcelFile.Line3((intExcelRow - 1), CS_CLM_LANK, (intExcelRow - 1), CS_CLM_SYOZOKUMEI_1);
                            }
                        }
                    }

                    // Leaves one blank row before the next sub-event block.
                    intExcelRow++;
                }

                return intExcelRow;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 混成の内訳競技一覧シートのタイトル行の埋め込み
        /// </summary>
        /// <param name="ExcelFile">印刷ファイル</param>
        /// <param name="intExcelRow">印刷行</param>
        protected void OutputMixedUchiwakeKyogiTitle(C090100.Xls.ExcelExClass ExcelFile, int intExcelRow)
        {
            try
            {
                // Heading row for one sub-event block, in 8 pt, with columns matching the
                // competitor rows below (column 5 unused); a Line call then spans columns 1 to 12
                // of the same row.
                C090100.Xls.ExcelWriteFormat format = new C090100.Xls.ExcelWriteFormat();
                format.SetFontSize = 8;
                ExcelFile.Write2(intExcelRow, 1, "ﾗﾝｷﾝｸﾞ", format);
                ExcelFile.Write2(intExcelRow, 2, "資格記録", format);
                ExcelFile.Write2(intExcelRow, 3, "ﾅﾝﾊﾞｰ", format);
                ExcelFile.Write2(intExcelRow, 4, "陸連ｺｰﾄﾞ", format);
                ExcelFile.Write2(intExcelRow, 6, "氏名", format);
                ExcelFile.Write2(intExcelRow, 7, "ｶﾅ", format);
                ExcelFile.Write2(intExcelRow, 8, "性別", format);
                ExcelFile.Write2(intExcelRow, 9, "学年", format);
                ExcelFile.Write2(intExcelRow, 10, "生年", format);
                ExcelFile.Write2(intExcelRow, 11, "個人所属地", format);
                ExcelFile.Write2(intExcelRow, 12, "所属名", format);
                ExcelFile.Line(intExcelRow, 1, intExcelRow, CS_CLM_SYOZOKUMEI_1);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #region データベース処理

        /// <summary>
        /// 競技者一覧(競技別)
        /// 競技者情報を取得
        /// </summary>
        /// <param name="kyogiNo">競技Ｎｏ</param>
        protected DataView SQLKyogisya(int kyogiNo)
        {
            try
            {
                // Runs the competitor query for one event and wraps its first table in a DataView.
                // RankSortKyogisya adds MYRANK to that table and sorts the view in place, and
                // OutputKyogisya reads it in that order.
                var sqlSel102Parameters = new PELREMEX_CM_Query.SQL_SELa102Parameters();
                sqlSel102Parameters.TAIKAINO = this.ValueTAIKAINO;
                sqlSel102Parameters.KYOGINO = kyogiNo;
                var sqlSelResult = PELREMEXData.PrintForCompetitionManagement.ExecuteSQL_SELa102(sqlSel102Parameters);
                DataView DataViewList = new DataView(sqlSelResult.ResultSet.Tables[0]);
                return (DataViewList);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 混成の内訳競技の情報を取得するSQL
        /// </summary>
        protected void SQLMixedKyogiInfo(int kyogiNo)
        {
            try
            {
                // Clears the shared list first so sub-events of an earlier combined event do not
                // carry over. It then adds one entry per result row, each with an empty competitor
                // list for OutputKyogisya to fill.
                this.m_MixedUchiwakeKyogiInfoList.Clear();
                var sqlSel802Parameters = new PELREMEX_CM_Query.SQL_SELb802Parameters();
                sqlSel802Parameters.TAIKAINO = this.ValueTAIKAINO;
                sqlSel802Parameters.KYOGINO = kyogiNo;
                var sqlSelResult = PELREMEXData.CompetitionManagement.ExecuteSQL_SELb802(sqlSel802Parameters);
                foreach(var unit in sqlSelResult)
                {
                    var kyogiInfo = new MIXED_UCHIWAKE_KYOGI_INFO();
                    kyogiInfo.ID = unit.ID;
                    kyogiInfo.SYUMOKUNO = unit.SYUMOKUNO;
                    kyogiInfo.SYUMOKUMEI = unit.SYUMOKUMEI;
                    kyogiInfo.SYUMOKUKUBUN = unit.SYUMOKUKUBUN;
                    kyogiInfo.KIROKUKUBUN = unit.KIROKUKUBUN;
                    kyogiInfo.KYOGISYA_INFO_LIST = new List<ENTERY_KYOGISYA_INFO>();
                    this.m_MixedUchiwakeKyogiInfoList.Add(kyogiInfo);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion データベース処理

        #endregion メソッド
        #endregion

        #region 内部データ構造
        /// <summary>
        /// One competitor within one sub-event of a combined event; each sub-event holds its own
        /// instance, so RANKING and KIROKU stay per sub-event.
        /// </summary>
        public class ENTERY_KYOGISYA_INFO
        {
            public int KYOGISYANO { get; set; }
            public string NUMBER { get; set; }
            public string RIKUREN { get; set; }
            public string KYOGISYAMEI { get; set; }
            public string KYOGISYAKANA { get; set; }
            public string SEIBETU { get; set; }
            public string GAKUNEN { get; set; }
            public string SEINEN { get; set; }
            public string KOJINSYOZOKUTIMEI { get; set; }
            public string SYOZOKUMEI { get; set; }
            /// <summary>
            /// 0 until filled from stored rankings or by the display-rank pass.
            /// </summary>
            public int RANKING { get; set; }
            /// <summary>
            /// Qualifying record, 0 when none was found; the comparers and the sheet writer treat 0
            /// as no record.
            /// </summary>
            public decimal KIROKU { get; set; }
            /// <summary>
            /// Record flag passed to ConvertDisplay together with KIROKU.
            /// </summary>
            public int KIROUFLG { get; set; }
            /// <summary>
            /// Non-zero means open: the entry is shown as OP, and the record comparers place it
            /// after non-open entries.
            /// </summary>
            public int OPENFLG { get; set; }
        }

        /// <summary>
        /// One sub-event of a combined event and the competitors entered in it; SQLMixedKyogiInfo
        /// fills the fields and OutputKyogisya fills the list.
        /// </summary>
        public class MIXED_UCHIWAKE_KYOGI_INFO
        {
            public int ID { get; set; }
            /// <summary>
            /// Matched against the sub-event number of record query rows, and passed as SUBNO to
            /// the ranking query.
            /// </summary>
            public int SYUMOKUNO { get; set; }
            public string SYUMOKUMEI { get; set; }
            public int SYUMOKUKUBUN { get; set; }
            /// <summary>
            /// Record unit kind; through RecordingUnits.GetId it decides the sort direction and
            /// feeds ConvertDisplay.
            /// </summary>
            public int KIROKUKUBUN { get; set; }
            public List<ENTERY_KYOGISYA_INFO> KYOGISYA_INFO_LIST { get; set; }
        }
        #endregion
    }
}
