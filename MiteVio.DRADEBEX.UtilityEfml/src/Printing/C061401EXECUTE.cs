/*
 * Fills an Excel template with a results list for a combined track event, using entrant rows
 * sorted so that each round and heat sits together. EXECUTE loads display settings and three data
 * views, then picks one of three layouts from PrintingFormFLG: a workbook per round with a sheet
 * per heat, one continuous sheet for the event, or a sheet added to a shared all-events workbook.
 * Every layout walks the entrant view with a row cursor passed by ref. Each OutputROUNDKUMI call
 * consumes one heat, writes its title, header and athlete rows, and returns a LapRow so a lap
 * table can follow. ResultFlg, set per heat, switches between a ranked layout and a blank form
 * with ruled empty cells.
 */
using Excel = Microsoft.Office.Interop.Excel;
namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    // ==========================================
    //
    // リザルトリスト（混成トラック１列）
    //
    // ==========================================
    internal class C061401EXECUTE : C060901EXECUTE
    {
        /// <summary>
        /// Set per heat by OutputROUNDKUMI and read by OutputKumiHeader and OutputBanhen: true
        /// writes rank, record, points and comment cells, while false leaves them empty and draws
        /// ruled cells instead.
        /// </summary>
        internal bool ResultFlg;
        /// <summary>
        /// Comment text from the DontFinish mission setting, loaded in EXECUTE. A row whose
        /// abbreviated comment contains it gets a 0 in the points column when its TOKUTEN is empty.
        /// </summary>
        string m_strCommentStr;
        /// <summary>
        /// Comment text from the Disqualification mission setting, used the same way as
        /// m_strCommentStr when filling the points column.
        /// </summary>
        string m_strCommentStr2;

        /// <summary>
        /// Marks the output as combined-event; EXECUTE sets the same flag again before any output.
        /// </summary>
        internal C061401EXECUTE()
        {
            KonseiFLG = true;
        }

        internal void EXECUTE()
        {
            KonseiFLG = true;
            // Both helpers must exist before any output method runs, because the header, row and
            // lap writers call mRecordingUnits and mAthleticEvents; they are set to null again
            // after the switch, so the output methods only work inside EXECUTE.
            this.mRecordingUnits = new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits();
            this.mAthleticEvents = new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.AthleticEvents();
            this.m_strCommentStr = MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["DontFinish"]["Comment"].Value;
            this.m_strCommentStr2 = MiteVio.DRADEBEX.CoreGadgets.PrimaryGears.MissionSettings["Disqualification"]["Comment"].Value;
            // Called before any rank text is formatted, since OutputBanhen formats ranks through
            // XmlCov.JyuniDisplayCov.
            XmlCov.JyuniCovStart();

            // The entrant view drives every layout. intRetCount indexes into it and each layout
            // advances it heat by heat, because a change of ROUNDNO or KUMINO is what ends a heat
            // and contiguous rows are needed for that.
            System.Data.DataView dtvKyougishaInf = SQLTrack();
            // Column 21 holds the comment, the rightmost cell any writer fills, so it bounds the
            // print area and the header underline.
            int intRightEndColIndex = 21;
            int intRetCount = 0;
            // Both lap views are passed through unchanged to OutputLapHyo2, the only code that
            // reads them.
            System.Data.DataView dv2 = SQL_LapView();
            System.Data.DataView dv3 = SQL_LapResultView();
            // A PrintingFormFLG value other than these three cases produces no output.
            switch (this.PrintingFormFLG)
            {
                // ExecuteRound returns once ROUNDNO changes, leaving intRetCount on the first row
                // of the next round, so this loop yields one workbook per round; an empty view
                // yields none.
                case BaseInfo.PrintingForm.Calendar:
                    {
                        // ラウンド毎に出力
                        while (intRetCount < dtvKyougishaInf.Count)
                            ExecuteRound(dtvKyougishaInf, ref intRetCount, intRightEndColIndex, dv2, dv3);
                        break;
                    }

                // All rounds and heats are written onto one sheet of a single workbook.
                case BaseInfo.PrintingForm.Competition:
                    {
                        // メイン出力処理
                        ExecuteAll(dtvKyougishaInf, intRightEndColIndex, dv2, dv3);
                        break;
                    }

                // The event's sheet is appended to the all-events workbook shared with other
                // events.
                case BaseInfo.PrintingForm.AllProgramResult:
                    {
                        // 全種目結果印刷
                        ExecuteAllProgramResult(dtvKyougishaInf, intRightEndColIndex, dv2, dv3);
                        break;
                    }
            }

            // Released here; the next EXECUTE call creates fresh instances.
            this.mRecordingUnits = null;
            this.mAthleticEvents = null;
        }

        // 全種目結果印刷
        void ExecuteAllProgramResult(System.Data.DataView dtvParamKyougishaInf, int intParamRightEndColIndex, System.Data.DataView dtvParamLapView, System.Data.DataView dtvParamLapResultView)
        {
            // Excelファイルの設定
            MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass objExFile = null;
            // Any exception disposes the workbook wrapper and is rethrown. After EndJob succeeds
            // the local is set to null, so the catch never disposes a finished job.
            try
            {
                // This enum value is cast to the index of the template sheet that this event
                // copies inside the shared workbook.
                this.ValueAllResultListSeetIndex = BaseInfo.AllResultListSeetIndex.C061401;
                // The source and destination paths are the same, so each event opens the workbook
                // that earlier events wrote and adds its sheet to it.
                string strOutPath = System.IO.Path.Combine(this.AllProgramResultSavePath, this.AllProgramResultFileName);
                objExFile = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass(this.ValueOutputFlg, strOutPath, strOutPath);
                // オープン
                objExFile.Open();
                // SheetCopy returns the number of the new copy. Selecting it makes every later
                // write land on the copy rather than on the template sheet.
                int intToSheetNo = objExFile.SheetCopy((int)this.ValueAllResultListSeetIndex);
                objExFile.SheetsSelect(intToSheetNo);
                int intDayNo;
                int intRoundNo;
                // 種目名
                objExFile.SetSheetMei(this.ValueKYOGINO + "_" + this.ValueSubNo + "_" + SQL_Kyogimei(out intDayNo, out intRoundNo));
                // Output_Header3 returns the last header row, and the event body starts two spacer
                // rows below it.
                int intHeaderRowIndex = Output_Header3(intParamRightEndColIndex, objExFile);
                int intRetCount = 0;
                // 2012/06/12 予選ラップ対応
                System.Collections.Generic.List<LapRow> objLapRows = new System.Collections.Generic.List<LapRow>();
                // 前ページを越える時の動的なページ区切りでエラーいやなので、先行でタイトルと空白一行を出しておいて空白行に施設名を貼る
                int intTargetRowIndex = intHeaderRowIndex + 1;
                var objFormat = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat();
                // Two spacer rows of height 15 and 6; with a header ending on row 4 they are rows
                // 5 and 6, and the first heat starts on row 7.
                objExFile.SetRowHeight(intTargetRowIndex, 1, 15, objFormat);
                intTargetRowIndex = intTargetRowIndex + 1;
                objExFile.SetRowHeight(intTargetRowIndex, 1, 6, objFormat);
                intTargetRowIndex = intTargetRowIndex + 1;
                // Each pass registers a page break at the heat's first row. OutputROUNDKUMI then
                // writes one heat, moves intRetCount past it and intTargetRowIndex below it, and
                // returns that heat's lap caption.
                while (intRetCount < dtvParamKyougishaInf.Count)
                {
                    objExFile.AddPageBreakPoint(intTargetRowIndex);
                    objLapRows.Add(OutputROUNDKUMI(ref intRetCount, dtvParamKyougishaInf, objExFile, ref intTargetRowIndex, intParamRightEndColIndex));
                }

                // The lap table is added only when the event type shows laps and the
                // Visible_LapHyo setting is on. It starts on its own page, and its break gets an
                // empty round name.
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn) && IniCov.Visible_LapHyo)
                {
                    objExFile.AddPageBreakPoint(intTargetRowIndex);
                    objExFile.AddPageBreakPointRoundmei(string.Empty);
                    OutputLapHyo2(dtvParamLapView, dtvParamLapResultView, objLapRows, ref intTargetRowIndex, ref intParamRightEndColIndex, objExFile);
                }

                // Print area runs from column 1 to the right-end column and down to the last row
                // written, lap table included.
                objExFile.SetPrintArea(1, intHeaderRowIndex, intHeaderRowIndex + 1, 1, intTargetRowIndex, intParamRightEndColIndex);
                objExFile.SetPrintLine(intTargetRowIndex);
                string strFooder = CommentCov.FooterText();
                // A footer that is only the bare label "凡例 " carries no legend entries, so the
                // footer is left blank; any other text is written with the "&07" prefix.
                if (strFooder.CompareTo("凡例 ") != 0)
                    objExFile.PageLeftFooder("&07" + CommentCov.FooterText());
                else
                    objExFile.PageLeftFooder(string.Empty);
                // Cleared so that the next event's footer starts from an empty list.
                CommentCov.ListClear();
                // 最終出力だったら、空白シートを一掃する
                if (this.ValueAllProgramResultOutputLast == true)
                {
                    // Runs only for the final event. Counting down from 35 means deleting one
                    // index never shifts an index that is still to be visited.
                    for (int intIndex = 35; intIndex >= 1; intIndex -= 1)
                        objExFile.DeleteSheet(intIndex);
                }

                // Print settings are applied once every sheet edit is done, and EndJob then
                // finishes the job with the report ID.
                objExFile.AllSheetPrintOn();

                // 2012/06/12 帳票IDを引き渡すように変更
                objExFile.EndJob(this.ValueCyohyoID);
                objExFile = null;
            }
            catch (System.Exception)
            {
                if (objExFile is object)
                {
                    objExFile.Dispose();
                    objExFile = null;
                }

                throw;
            }
        }

        /// <summary>
        /// Writes every heat of every round onto the template's own sheet in one workbook. The row
        /// flow matches ExecuteAllProgramResult, but this method opens the 061401 template directly
        /// and chooses the destination from the output mode.
        /// </summary>
        void ExecuteAll(System.Data.DataView dtvParamKyougishaInf, int intParamRightEndColIndex, System.Data.DataView dtvParamLapView, System.Data.DataView dtvParamLapResultView)
        {
            // Excelファイルの設定
            MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass objExFile = null;
            try
            {
                string strExcelFilePath = string.Empty;
                // Destination by mode: visible Excel with a save path gives savepath\<competition
                // file name>_リザルトリスト.xls, after SheetMeiCheck adjusts the name in place. HTML uses
                // the HTML output folder. Any other mode, or an empty save path, leaves the path
                // empty.
                if (this.ValueOutputFlg == MiteVio.DRADEBEX.UtilityEfml.BaseInfo.prFlgItem.ExcelVisible)
                {
                    if (!string.IsNullOrEmpty(this.ValueExcelOutputSavePath))
                    {
                        int intDayNo;
                        int intRoundNo;
                        string strFileName = SQL_Kyogimei(out intDayNo, out intRoundNo);

                        // ファイル名は競技会名＋_リザルトリスト.xlsとする
                        strFileName = GetFileNameForKyougiPrint();
                        SheetMeiCheck(ref strFileName);
                        strFileName += "_リザルトリスト.xls";

                        // 保存パスと組み合わせをする
                        strExcelFilePath = System.IO.Path.Combine(this.ValueExcelOutputSavePath, strFileName);
                    }
                }
                else if (this.ValueOutputFlg == MiteVio.DRADEBEX.UtilityEfml.BaseInfo.prFlgItem.Html)
                {
                    // Html保存なら出力フォルダを指定
                    strExcelFilePath = this.ValueHtmlOutputPath;
                }

                // The template comes from the print template folder; the destination may be the
                // empty string chosen above.
                objExFile = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass(this.ValueOutputFlg, GetTempletePath("\\Printing\\061401リザルトリスト（混成トラック１列）.xls"), strExcelFilePath);

                // オープン
                objExFile.Open();
                // The returned last header row anchors both the spacer rows and the print area.
                int intHeaderRowIndex = Output_Header3(intParamRightEndColIndex, objExFile);
                int intRetCount = 0;
                // 2012/06/12 予選ラップ対応
                System.Collections.Generic.List<LapRow> objLapRows = new System.Collections.Generic.List<LapRow>();
                // 前ページを越える時の動的なページ区切りでエラーいやなので、先行でタイトルと空白一行を出しておいて空白行に施設名を貼る
                int intTargetRowIndex = intHeaderRowIndex + 1;
                var objFormat = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat();
                // Same two spacer rows as in the all-events path, so the first heat starts three
                // rows below the header.
                objExFile.SetRowHeight(intTargetRowIndex, 1, 15, objFormat);
                intTargetRowIndex = intTargetRowIndex + 1;
                objExFile.SetRowHeight(intTargetRowIndex, 1, 6, objFormat);
                intTargetRowIndex = intTargetRowIndex + 1;
                // One heat per pass, each preceded by a page break at its first row; the returned
                // captions feed the lap table.
                while (intRetCount < dtvParamKyougishaInf.Count)
                {
                    objExFile.AddPageBreakPoint(intTargetRowIndex);
                    objLapRows.Add(OutputROUNDKUMI(ref intRetCount, dtvParamKyougishaInf, objExFile, ref intTargetRowIndex, intParamRightEndColIndex));
                }

                // The lap table follows all heats on a new page, only when the event shows laps
                // and the setting allows it.
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn) && IniCov.Visible_LapHyo)
                {
                    objExFile.AddPageBreakPoint(intTargetRowIndex);
                    objExFile.AddPageBreakPointRoundmei(string.Empty);
                    OutputLapHyo2(dtvParamLapView, dtvParamLapResultView, objLapRows, ref intTargetRowIndex, ref intParamRightEndColIndex, objExFile);
                }

                // Print area from column 1 to the right-end column, ending at the last row
                // written.
                objExFile.SetPrintArea(1, intHeaderRowIndex, intHeaderRowIndex + 1, 1, intTargetRowIndex, intParamRightEndColIndex);
                objExFile.SetPrintLine(intTargetRowIndex);
                string strFooder = CommentCov.FooterText();
                // Footer is left blank when the legend text is only the bare "凡例 " label.
                if (strFooder.CompareTo("凡例 ") != 0)
                    objExFile.PageLeftFooder("&07" + CommentCov.FooterText());
                else
                    objExFile.PageLeftFooder(string.Empty);

                // Cleared after the footer is set, so later output starts with an empty comment
                // list.
                CommentCov.ListClear();
                objExFile.AllSheetPrintOn();

                // 2012/06/12 帳票IDを引き渡すように変更
                objExFile.EndJob(this.ValueCyohyoID);
                objExFile = null;
            }
            catch (System.Exception)
            {
                if (objExFile is object)
                {
                    objExFile.Dispose();
                    objExFile = null;
                }

                throw;
            }
        }

        /// <summary>
        /// Writes one round to its own workbook. Each heat gets a sheet copied from template sheet
        /// 1, which is deleted at the end. The cursor is taken by ref and left at the first row of
        /// the next round, or at Count.
        /// </summary>
        void ExecuteRound(System.Data.DataView dtvParamKyougishaInf, ref int intParamRetCount, int intParamRughtEndColIndex, System.Data.DataView dtvParamLapView, System.Data.DataView dtvParamLapResultView)
        {
            int intBackNumber = 0;
            int intRoundNo = 0;
            MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass objExFile = null;
            try
            {
                // Excelファイルの設定
                objExFile = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass(
                    this.ValueOutputFlg, GetTempletePath("\\Printing\\061401リザルトリスト（混成トラック１列）.xls"), GetOutPath("\\Printing\\061401リザルトリスト（混成トラック１列）.xls"));

                // オープン
                objExFile.Open();
                // 前回ラウンド番号
                intBackNumber = MyParse.TO_Int(dtvParamKyougishaInf[intParamRetCount].Row["ROUNDNO"]);
                // 先にカレントシートを設定しておかないとヘッダーが罫線ごと飛ぶ
                objExFile.SheetsSelect(1);
                // The header is written on sheet 1 before any copy, so each heat sheet copied from
                // it already carries the header. The returned row index is passed to every heat.
                int intTargetRowIndex = Output_Header3(intParamRughtEndColIndex, objExFile);
                // The round is fixed from the cursor row read before this loop, so the caller must
                // call this only while the cursor is below Count. Rows with ROUNDNO 1, 1, 2 stop
                // the loop with the cursor at index 2.
                while (intParamRetCount < dtvParamKyougishaInf.Count)
                {
                    // 現レコードのラウンド番号を取得
                    intRoundNo = MyParse.TO_Int(dtvParamKyougishaInf[intParamRetCount].Row["ROUNDNO"]);
                    if (intRoundNo != intBackNumber)
                        break;
                    // ExecuteKUMI consumes one heat per call through OutputROUNDKUMI, moving the
                    // cursor to the next heat.
                    ExecuteKUMI(dtvParamKyougishaInf, ref intParamRetCount, objExFile, intTargetRowIndex, intParamRughtEndColIndex, dtvParamLapView, dtvParamLapResultView);
                }

                // テンプレートで用意しているシートは削除しちゃう
                objExFile.DeleteSheet(1);
                // Print settings are applied after the template sheet is removed, so only the heat
                // sheets remain.
                objExFile.AllSheetPrintOn();

                // 2012/06/12 帳票IDを引き渡すように変更
                objExFile.EndJob(this.ValueCyohyoID);
                objExFile = null;
            }
            catch (System.Exception)
            {
                if (objExFile is object)
                {
                    objExFile.Dispose();
                    objExFile = null;
                }

                throw;
            }
        }

        /// <summary>
        /// Copies template sheet 1 to a new sheet and writes one heat on it, starting two spacer
        /// rows under the header. It appends that heat's lap table when enabled, then sets the
        /// print area, sheet name and footer.
        /// </summary>
        void ExecuteKUMI(System.Data.DataView dtvParamKyougishaInf, ref int intParamRetCount, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile, int intParamHeaderRowIndex, int intParamRightEndColIndex, System.Data.DataView dtvParamLapView, System.Data.DataView dtvParamLapResultView)
        {
            int intSheetMaxRow;
            System.Data.DataRow dtrTemp;
            int intSheetNo = 0;
            int intRoundNo;
            int intKumiNo;
            string strSheetMei = string.Empty;
            string strFooderStr = string.Empty;
            // 2012/06/12 予選ラップ対応
            System.Collections.Generic.List<LapRow> objLapRows = new System.Collections.Generic.List<LapRow>();
            var objFormat = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat();

            // The comment list is cleared before the heat is written, so each sheet starts from an
            // empty list.
            CommentCov.ListClear();
            intSheetMaxRow = 0;
            dtrTemp = dtvParamKyougishaInf[intParamRetCount].Row;
            intRoundNo = MyParse.TO_Int(dtrTemp["ROUNDNO"]);
            strSheetMei = MyParse.TO_Char(dtrTemp["ROUNDMEI"]);
            intKumiNo = MyParse.TO_Int(dtrTemp["KUMINO"]);
            // シートを追加
            intSheetNo = exlParamExcelFile.SheetCopy(1);
            exlParamExcelFile.SheetsSelect(intSheetNo);
            // With a header ending on row 4, the spacer rows are 5 and 6, and the heat title is
            // written on row 7.
            intSheetMaxRow = intParamHeaderRowIndex + 1;
            exlParamExcelFile.SetRowHeight(intSheetMaxRow, 1, 15, objFormat);
            intSheetMaxRow = intSheetMaxRow + 1;
            exlParamExcelFile.SetRowHeight(intSheetMaxRow, 1, 6, objFormat);
            intSheetMaxRow = intSheetMaxRow + 1;
            // The lap list holds only this heat, so the lap table on this sheet covers this heat
            // alone.
            objLapRows.Add(OutputROUNDKUMI(ref intParamRetCount, dtvParamKyougishaInf, exlParamExcelFile, ref intSheetMaxRow, intParamRightEndColIndex));
            if (mAthleticEvents.TrackLapVisible(SyumokuKbn) && IniCov.Visible_LapHyo)
            {
                // A page break before the lap table; unlike the single-sheet paths, no round-name
                // entry is added here.
                exlParamExcelFile.AddPageBreakPoint(intSheetMaxRow);
                OutputLapHyo2(dtvParamLapView, dtvParamLapResultView, objLapRows, ref intSheetMaxRow, ref intParamRightEndColIndex, exlParamExcelFile);
            }

            // シートの印刷範囲設定
            exlParamExcelFile.SetPrintArea(1, intParamHeaderRowIndex, intParamHeaderRowIndex + 1, 1, intSheetMaxRow, intParamRightEndColIndex);
            // The sheet is named from the inherited m_KumiMeiForSheetMei through a "{0}" format,
            // read after the heat has been written.
            exlParamExcelFile.SetSheetMei("{0}", new string[] {
                m_KumiMeiForSheetMei
            });
            // A bare "凡例 " footer means no legend entries, so the footer is left blank.
            strFooderStr = CommentCov.FooterText();
            if (strFooderStr.CompareTo("凡例 ") != 0)
                exlParamExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
            else
                exlParamExcelFile.PageLeftFooder(string.Empty);

            CommentCov.ListClear();
        }

        // 班(組) 毎に動く
        LapRow OutputROUNDKUMI(ref int intParamRetCount, System.Data.DataView dtvParamKyougishaInf, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile, ref int intParamRowIndex, int intParamRightEndColIndex)
        {
            int intSheetNo = 0;
            int intKumiNo = 0;
            // The heat's identity comes from the cursor row, so the cursor must be below Count on
            // entry. The row loops below end when ROUNDNO or KUMINO differs from these values.
            System.Data.DataRow dtrTemp = dtvParamKyougishaInf[intParamRetCount].Row;
            int intRoundNo = MyParse.TO_Int(dtrTemp["ROUNDNO"]);
            string strRoundmei = MyParse.TO_Char(dtrTemp["ROUNDMEI"]);
            int intKumiNo1 = MyParse.TO_Int(dtrTemp["KUMINO"]);
            // KUMISUU is used only for the lap caption built at the end.
            int intRetKumiSuu = MyParse.TO_Int(dtrTemp["KUMISUU"]);
            var objFormat = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat();

            // 各班で固定レーン数に限らないの場合のラウンド表示
            OutputKumi2(intRoundNo, intKumiNo1, intParamRowIndex, 1, exlParamExcelFile);
            OutputKaze3(intParamRowIndex, 17, MyParse.TO_Char(dtrTemp["KAZE"]), exlParamExcelFile);
            intParamRowIndex = intParamRowIndex + 1;

            // 潜在成績状態のフラグチェック(潜在なら順位表示せず), True:表示, False:表示しない
            MiteVio.DRADEBEX.UtilityEfml.Common.ResultSort objChk = new MiteVio.DRADEBEX.UtilityEfml.Common.ResultSort(this.ValueSortID);
            // PrintKyogiFlgCheck looks at the cursor row of the view. A true result switches this
            // heat to the blank form (ResultFlg false); false selects the ranked layout.
            if (objChk.PrintKyogiFlgCheck(ref dtvParamKyougishaInf, intParamRetCount, SyumokuKbn))
                ResultFlg = false;
            else
                ResultFlg = true;

            // 班の区切るからだ
            OutputKumiHeader(intRoundNo, intParamRowIndex, exlParamExcelFile);
            intParamRowIndex = intParamRowIndex + 1;

            // レーン内、横線引く
            switch (mAthleticEvents.GetLaneType(SyumokuKbn))
            {
                case MiteVio.DRADEBEX.UtilityEfml.Common.Xml.AthleticEvents.LANETYPE.KOTEI:
                    {
                        // カレント行のラウンド判定->レーン数取得
                        intSheetNo = MyParse.TO_Int(dtrTemp["ROUNDNO"]);
                        // XmlCov supplies this round's first lane and lane count.
                        XmlCov.RoundChkLane(intSheetNo, out int intStartLane, out int intLaneNum);
                        // 特殊な事情で全設定以上のレーンを出力する
                        if (intLaneNum == LaneMax)
                        {
                            // ユーザー設定のレーン数、効かなかったので、上限値を入れておく
                            intLaneNum = MyParse.TO_Int(MiteVio.DRADEBEX.UtilityEfml.Utility.PrivateProFile.Lane_Num);
                            if (intLaneNum == int.MinValue)
                                intLaneNum = LaneMax;
                        }

                        // 空白の罫線を引く
                        if (ResultFlg == false)
                        {
                            // Blank form: every lane row is drawn in advance with its lane number
                            // and ruled cells. A start lane of 2 and 8 lanes draws lanes 2 to 9 on
                            // rows rowIndex to rowIndex+7.
                            for (int j = intStartLane; j < intStartLane + intLaneNum; j++)
                                BrankLane(intParamRowIndex + j - intStartLane, j, exlParamExcelFile);
                        }

                        // intLine counts rows written in ranked mode. Blank-form rows are placed
                        // by lane and do not change it.
                        var intLine = 0;
                        while (intParamRetCount < dtvParamKyougishaInf.Count)
                        {
                            dtrTemp = dtvParamKyougishaInf[intParamRetCount].Row;
                            intSheetNo = MyParse.TO_Int(dtrTemp["ROUNDNO"]);
                            m_RoundNo = intSheetNo;
                            intKumiNo = MyParse.TO_Int(dtrTemp["KUMINO"]);
                            var intLane = MyParse.TO_Int(dtrTemp["LANE"]);
                            // Leaving when the round or heat changes keeps the cursor on the next
                            // heat's first row for the caller.
                            if (intRoundNo != intSheetNo | intKumiNo1 != intKumiNo)
                                break;
                            // A row with no lane value (int.MinValue) means the heat has no lane
                            // data. The lane range gets blank ruled rows, the row is consumed and
                            // the heat ends.
                            if (intLane == int.MinValue)
                            {
                                Write_BrankLane(intParamRowIndex, intStartLane, intLaneNum, exlParamExcelFile);
                                intParamRetCount = intParamRetCount + 1;
                                break;
                            }

                            // 空白の判定、2012/05/30
                            if (ResultFlg)
                            {
                                // Ranked mode writes rows one below another in the view's order,
                                // not by lane number.
                                OutputBanhen(dtrTemp, intParamRowIndex + intLine, exlParamExcelFile);
                                intParamRetCount = intParamRetCount + 1;
                                intLine = intLine + 1;
                                continue;
                            }

                            // Blank form skips rows whose lane lies below the start lane; if that
                            // runs past the end of the view, the heat ends.
                            while (intStartLane > MyParse.TO_Int(dtvParamKyougishaInf[intParamRetCount]["LANE"]))
                            {
                                intParamRetCount = intParamRetCount + 1;
                                if (intParamRetCount >= dtvParamKyougishaInf.Count)
                                    break;
                            }

                            if (intParamRetCount >= dtvParamKyougishaInf.Count)
                                break;

                            // Re-read after skipping, because the cursor may now sit on another
                            // heat. Only rows of this heat are written, at offset lane minus start
                            // lane: lane 5 with start lane 2 lands on rowIndex+3. Lanes past the
                            // range are consumed without a row.
                            dtrTemp = dtvParamKyougishaInf[intParamRetCount].Row;
                            intSheetNo = MyParse.TO_Int(dtrTemp["ROUNDNO"]);
                            intKumiNo = MyParse.TO_Int(dtrTemp["KUMINO"]);
                            intLane = MyParse.TO_Int(dtrTemp["LANE"]);
                            if (intRoundNo == intSheetNo & intKumiNo1 == intKumiNo)
                            {
                                if (intLane < intStartLane + intLaneNum)
                                    OutputBanhen(dtrTemp, intParamRowIndex + intLane - intStartLane, exlParamExcelFile);
                                intParamRetCount = intParamRetCount + 1;
                            }
                        }

                        // Moves below the ranked rows; in blank form intLine is still 0, so this
                        // leaves the row index unchanged.
                        intParamRowIndex = intParamRowIndex + intLine;

                        // レーン数の足りない部分の空白罫線付加
                        while (intLine < LaneMax - 1)
                        {
                            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, objFormat);
                            intParamRowIndex = intParamRowIndex + 1;
                            intLine = intLine + 1;
                        }

                        // A two-row gap separates this heat from the next one.
                        intParamRowIndex = intParamRowIndex + 2;
                        break;
                    }

                case MiteVio.DRADEBEX.UtilityEfml.Common.Xml.AthleticEvents.LANETYPE.HENDOU:
                    {
                        // 順次指定況の処理
                        while (intParamRetCount < dtvParamKyougishaInf.Count)
                        {
                            dtrTemp = dtvParamKyougishaInf[intParamRetCount].Row;
                            intSheetNo = MyParse.TO_Int(dtrTemp["ROUNDNO"]);
                            m_RoundNo = intSheetNo;
                            intKumiNo = MyParse.TO_Int(dtrTemp["KUMINO"]);
                            var nmlLane = MyParse.TO_Int(dtrTemp["LANE"]);
                            if (intRoundNo != intSheetNo | intKumiNo1 != intKumiNo)
                                break;
                            // With no lane value, LaneMax blank ruled rows are drawn from lane 1,
                            // the row index moves past them, the row is consumed and the heat
                            // ends.
                            if (nmlLane == int.MinValue)
                            {
                                // レーン数がないので,固定数
                                Write_BrankLane(intParamRowIndex, 1, LaneMax, exlParamExcelFile);
                                intParamRowIndex = intParamRowIndex + LaneMax;
                                intParamRetCount = intParamRetCount + 1;
                                break;
                            }

                            OutputBanhen(dtrTemp, intParamRowIndex, exlParamExcelFile);
                            intParamRowIndex = intParamRowIndex + 1;
                            intParamRetCount = intParamRetCount + 1;
                        }

                        // A two-row gap follows the heat, as in the fixed-lane case.
                        intParamRowIndex = intParamRowIndex + 2;
                        break;
                    }
            }

            // 2012/06/11 予選ラップ対応
            LapRow objLapRow;
            // Every field of the local LapRow struct is assigned before it is returned. RoundTitle
            // builds the caption from the round, its name, the heat count, the heat number and
            // whether this is the last round.
            objLapRow.RoundNo = intRoundNo;
            objLapRow.KumiNo = intKumiNo1;
            objLapRow.RoundMei = RoundTitle(intRoundNo, strRoundmei, intRetKumiSuu, intKumiNo1, XmlCov.LastRoundCheck(intRoundNo));
            return objLapRow;
        }

        // 組 見出し行 2012/07/03 RWB加工
        void OutputKumiHeader(int intParamRoundNo, int intParamTargetRowIndex, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile)
        {
            var objFormat = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat();
            // Ranked header: 1 rank, 3 lane, 5 number, 7 name, 9 kana, 11 region, 13 affiliation,
            // 17 record, 19 points, 21 comment. The blank form has nothing in column 1 and puts
            // the rank label at 15.
            exlParamExcelFile.SetRowHeight(intParamTargetRowIndex, 1, 15, objFormat);
            if (ResultFlg)
            {
                // すでに順位が決まっている記録の場合（記録会は除く）
                if (IsEnglishResult())
                {
                    // 順位
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 1, ToEnglishString("順位"), Excel.XlHAlign.xlHAlignRight);
                    // English labels are run through TextFit on the rank, record, points and
                    // comment columns; the Japanese branch does not fit them.
                    exlParamExcelFile.TextFit(intParamTargetRowIndex, 1);
                    // レーン番号
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 3, ToEnglishString(XmlCov.LeanTitle()), Excel.XlHAlign.xlHAlignRight);
                    // 選手番
                    // 2014/02/03 修正（タイトルは「ナンバー」ですが、内容は0000-00となります。）
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 5, ToEnglishString("ﾅﾝﾊﾞｰ"), Excel.XlHAlign.xlHAlignRight);
                    // 選手名
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 7, ToEnglishString("氏名"), Excel.XlHAlign.xlHAlignLeft);
                    // カナ
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 9, ToEnglishString("ｶﾅ"), Excel.XlHAlign.xlHAlignLeft);
                    // 所属
                    if (IniCov.Visible_Syozokuchi == false && IniCov.Visible_Syozoku == true)
                        exlParamExcelFile.Write4(intParamTargetRowIndex, 13, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);
                    // English mode writes at most one affiliation label: at column 11 whenever
                    // region is shown, with or without affiliation, and at column 13 only when
                    // affiliation alone is shown.
                    if (IniCov.Visible_Syozokuchi == true && IniCov.Visible_Syozoku == false || IniCov.Visible_Syozokuchi == true && IniCov.Visible_Syozoku == true)
                        // 所属地
                        exlParamExcelFile.Write4(intParamTargetRowIndex, 11, ToEnglishString("所属"), Excel.XlHAlign.xlHAlignLeft);
                    // 記録
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 17, ToEnglishString("記録"), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.TextFit(intParamTargetRowIndex, 17);
                    // 得点
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 19, ToEnglishString("得点"), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.TextFit(intParamTargetRowIndex, 19);
                    // コメント
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 21, ToEnglishString("ｺﾒﾝﾄ"), Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.TextFit(intParamTargetRowIndex, 21);
                    // Underline across the full width, from column 1 to 21.
                    exlParamExcelFile.Line(intParamTargetRowIndex, 1, intParamTargetRowIndex, 21);
                }
                else
                {
                    // 順位
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 1, "順位", Excel.XlHAlign.xlHAlignRight);
                    // レーン番号
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 3, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
                    // 選手番
                    // 2014/02/03 修正（タイトルは「ナンバー」ですが、内容は0000-00となります。）
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 5, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);
                    // 選手名
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 7, "氏名", Excel.XlHAlign.xlHAlignLeft);
                    // カナ
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 9, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
                    // 所属
                    if (IniCov.Visible_Syozokuchi == true)
                        // 所属地
                        exlParamExcelFile.Write4(intParamTargetRowIndex, 11, "所属地", Excel.XlHAlign.xlHAlignLeft);
                    // Japanese mode writes the region and affiliation labels independently, so
                    // both can appear.
                    if (IniCov.Visible_Syozoku == true)
                        exlParamExcelFile.Write4(intParamTargetRowIndex, 13, "所属", Excel.XlHAlign.xlHAlignLeft);
                    // 記録
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 17, "記録", Excel.XlHAlign.xlHAlignRight);
                    // 得点
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 19, "得点", Excel.XlHAlign.xlHAlignRight);
                    // コメント
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 21, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Line(intParamTargetRowIndex, 1, intParamTargetRowIndex, 21);
                }
            }
            else
            {
                // 順位なしの記録の場合（記録会）
                // レーン番号
                exlParamExcelFile.Write4(intParamTargetRowIndex, 3, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
                // 選手番
                // 2014/02/03 修正（タイトルは「ナンバー」ですが、内容は0000-00となります。）
                exlParamExcelFile.Write4(intParamTargetRowIndex, 5, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);
                // 選手名
                exlParamExcelFile.Write4(intParamTargetRowIndex, 7, "氏名", Excel.XlHAlign.xlHAlignLeft);
                // カナ
                exlParamExcelFile.Write4(intParamTargetRowIndex, 9, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
                // 所属
                if (IniCov.Visible_Syozokuchi == true)
                    // 所属地
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 11, "所属地", Excel.XlHAlign.xlHAlignLeft);
                // Only the affiliation label depends on Visible_Syozoku; the rank, record and
                // points labels follow in columns 15, 17 and 21.
                if (IniCov.Visible_Syozoku == true)
                    exlParamExcelFile.Write4(intParamTargetRowIndex, 13, "所属", Excel.XlHAlign.xlHAlignLeft);
                // 順位
                exlParamExcelFile.Write4(intParamTargetRowIndex, 15, "順位", Excel.XlHAlign.xlHAlignRight);
                // 記録
                exlParamExcelFile.Write4(intParamTargetRowIndex, 17, "記録", Excel.XlHAlign.xlHAlignLeft);
                // 得点
                exlParamExcelFile.Write4(intParamTargetRowIndex, 21, "得点", Excel.XlHAlign.xlHAlignLeft);
                // The blank-form underline starts at column 3, because column 1 holds no rank.
                exlParamExcelFile.Line(intParamTargetRowIndex, 3, intParamTargetRowIndex, 21);
            }
        }

        /// <summary>
        /// Writes one entrant row. Columns 3 to 13 appear in both layouts; the ranked layout adds
        /// rank, record, points and comment, while the blank form rules the number-to-affiliation
        /// cells and the rank, record and comment cells.
        /// </summary>
        void OutputBanhen(System.Data.DataRow dtrParamKyougishaInf, int intParamTargetRowIndex, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // 1行高調整
            var strHantei = false;
            var objFormat = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat();
            // Every entrant row is given height 15, matching the padding and blank rows.
            exlParamExcelFile.SetRowHeight(intParamTargetRowIndex, 1, 15, objFormat);
            if (ResultFlg)
            {
                // すでに順位が決まっている記録の場合（記録会は除く）
                exlParamExcelFile.Write4(intParamTargetRowIndex, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrParamKyougishaInf["JYUNI"]), out strHantei), Excel.XlHAlign.xlHAlignRight);
            }
            // レーン
            exlParamExcelFile.Write4(intParamTargetRowIndex, 3, MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInf["LANE"])), Excel.XlHAlign.xlHAlignRight);
            // 選手番
            exlParamExcelFile.Write4(intParamTargetRowIndex, 5, Write_KyogisyaNumber(MyParse.TO_Char(dtrParamKyougishaInf["NUMBER1"]), MyParse.TO_Int(dtrParamKyougishaInf["NUMBER2"])), Excel.XlHAlign.xlHAlignRight);
            // 選手名
            exlParamExcelFile.Write4(intParamTargetRowIndex, 7, IniCov.Write_Shimei(MyParse.TO_Char(dtrParamKyougishaInf["KYOGISYAMEI"]), MyParse.TO_Char(dtrParamKyougishaInf["GAKUNEN"]), MyParse.TO_Char(dtrParamKyougishaInf["SEINEN"])), Excel.XlHAlign.xlHAlignLeft);
            // Name, kana, region and affiliation cells are fitted after writing, because their
            // text length varies by entrant.
            exlParamExcelFile.TextFit(intParamTargetRowIndex, 7);
            exlParamExcelFile.Write4(intParamTargetRowIndex, 9, MyParse.TO_Char(dtrParamKyougishaInf["KYOGISYAKANA"]), Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.TextFit(intParamTargetRowIndex, 9);
            // 所属地
            if (IniCov.Visible_Syozokuchi == true)
            {
                exlParamExcelFile.Write4(intParamTargetRowIndex, 11, MyParse.TO_Char(dtrParamKyougishaInf["KOJINSYOZOKUTIMEI"]), Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.TextFit(intParamTargetRowIndex, 11);
            }

            // 所属
            if (IniCov.Visible_Syozoku == true)
            {
                exlParamExcelFile.Write4(intParamTargetRowIndex, 13, MyParse.TO_Char(dtrParamKyougishaInf["SYOZOKUMEI"]), Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.TextFit(intParamTargetRowIndex, 13);
            }

            if (ResultFlg)
            {
                // すでに順位が決まっている記録の場合（記録会は除く）
                // 記録
                decimal decKiroku = MyParse.TO_Decimal(dtrParamKyougishaInf["KIROKU"]);
                string strKirokuDsp;
                int kirokuflg = MyParse.TO_Int(dtrParamKyougishaInf["KIROKUFLG"]);
                // Unit setting 1 formats the record through EventRecord, where zero shows as empty
                // and other values use ToString(KirokuKbn, 3). Any other setting converts it
                // through mRecordingUnits, together with KIROKUFLG.
                if (this.ValueKirokuTani == 1)
                {
                    var er = new MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.EventRecord(decKiroku);
                    if (er.Value == 0M)
                    {
                        strKirokuDsp = string.Empty;
                    }
                    else
                    {
                        strKirokuDsp = er.ToString(KirokuKbn, 3);
                    }
                }
                else
                {
                    strKirokuDsp = this.mRecordingUnits.ConvertDisplay(KirokuKbn, decKiroku, SyumokuKbn, kirokuflg);
                }

                exlParamExcelFile.Write4(intParamTargetRowIndex, 17, strKirokuDsp, Excel.XlHAlign.xlHAlignRight);
                // 得点
                exlParamExcelFile.Write4(intParamTargetRowIndex, 19, MyParse.TO_Char(dtrParamKyougishaInf["TOKUTEN"]), Excel.XlHAlign.xlHAlignRight);
                // コメント
                string strComment_S = CommentCov.CovRyaku(MyParse.TO_Char(dtrParamKyougishaInf["RCOMMENT"]), strHantei);
                // ＤＮＦの対策、個別に見る
                string strTokuten = MyParse.TO_Char(dtrParamKyougishaInf["TOKUTEN"]);
                // When the abbreviated comment contains either configured comment and TOKUTEN is
                // empty, the points cell written above is overwritten with "0". Existing points
                // are kept.
                if (strComment_S.Contains(this.m_strCommentStr) || strComment_S.Contains(this.m_strCommentStr2))
                {
                    if (string.IsNullOrEmpty(strTokuten))
                        exlParamExcelFile.Write4(intParamTargetRowIndex, 19, "0", Excel.XlHAlign.xlHAlignRight);
                }

                exlParamExcelFile.Write4(intParamTargetRowIndex, 21, strComment_S, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.TextFit(intParamTargetRowIndex, 21);
            }
            else
            {
                // Blank form: thin bottom borders under the number, name, kana, region and
                // affiliation cells, and Line3 rules on rank, record and comment.
                exlParamExcelFile.Line(intParamTargetRowIndex, 5, intParamTargetRowIndex, 5, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLinePosition.Bottom, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLineBold.B2_Thin, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLineStyle.Nothing);
                exlParamExcelFile.Line(intParamTargetRowIndex, 7, intParamTargetRowIndex, 7, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLinePosition.Bottom, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLineBold.B2_Thin, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLineStyle.Nothing);
                exlParamExcelFile.Line(intParamTargetRowIndex, 9, intParamTargetRowIndex, 9, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLinePosition.Bottom, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLineBold.B2_Thin, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLineStyle.Nothing);
                exlParamExcelFile.Line(intParamTargetRowIndex, 11, intParamTargetRowIndex, 11, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLinePosition.Bottom, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLineBold.B2_Thin, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLineStyle.Nothing);
                exlParamExcelFile.Line(intParamTargetRowIndex, 13, intParamTargetRowIndex, 13, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLinePosition.Bottom, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLineBold.B2_Thin, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelBaseClass.MyLineStyle.Nothing);
                exlParamExcelFile.Line3(intParamTargetRowIndex, 15, intParamTargetRowIndex, 15);
                exlParamExcelFile.Line3(intParamTargetRowIndex, 17, intParamTargetRowIndex, 19);
                exlParamExcelFile.Line3(intParamTargetRowIndex, 21, intParamTargetRowIndex, 21);
            }
        }

        // 2012/05/30
        void Write_BrankLane(int intParamTargetRowIndex, int intParamStartLane, int intParamLaneSuu, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // Draws one row per lane in the range, each of height 15 with ruled cells in columns 5
            // to 13 and no lane number. Start lane 1 with 8 lanes rules rows rowIndex to
            // rowIndex+7.
            var objFormat = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat() { SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral };
            for (int i = intParamStartLane; i < intParamStartLane + intParamLaneSuu; i++)
            {
                exlParamExcelFile.SetRowHeight(intParamTargetRowIndex, 1, 15, objFormat);
                // 選手番
                exlParamExcelFile.Line3(intParamTargetRowIndex, 5, intParamTargetRowIndex, 5);
                // 選手名
                exlParamExcelFile.Line3(intParamTargetRowIndex, 7, intParamTargetRowIndex, 7);
                // カナ
                exlParamExcelFile.Line3(intParamTargetRowIndex, 9, intParamTargetRowIndex, 9);
                // 所属地
                exlParamExcelFile.Line3(intParamTargetRowIndex, 11, intParamTargetRowIndex, 11);
                // 所属
                exlParamExcelFile.Line3(intParamTargetRowIndex, 13, intParamTargetRowIndex, 13);
                intParamTargetRowIndex = intParamTargetRowIndex + 1;
            }
        }

        // 2014/02/03 コメント出力なし対応
        void BrankLane(int intParamTargetRowIndex, int intParamLane, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile)
        {
            // Pre-draws one blank-form lane row: the lane number at column 3 and ruled cells for
            // rank (15), record (17 to 19) and comment (21). Athlete data written later fills
            // columns 5 to 13 of the same row.
            var objFormat = new MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelWriteFormat();
            exlParamExcelFile.SetRowHeight(intParamTargetRowIndex, 1, 15, objFormat);
            // レーン
            exlParamExcelFile.Write4(intParamTargetRowIndex, 3, intParamLane.ToString(), Excel.XlHAlign.xlHAlignRight);
            // 順位
            exlParamExcelFile.Line3(intParamTargetRowIndex, 15, intParamTargetRowIndex, 15);
            // 記録
            exlParamExcelFile.Line3(intParamTargetRowIndex, 17, intParamTargetRowIndex, 19);
            // コメント 2014/02/03
            exlParamExcelFile.Line3(intParamTargetRowIndex, 21, intParamTargetRowIndex, 21);
        }

        protected System.Data.DataView SQL_LapView()
        {
            // Lap rows for this event's SubNo, returned as a view over the first result table and
            // read only by OutputLapHyo2.
            var cmd = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa731(new MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa731Parameters() { SYUMOKUNO = ValueSubNo });
            return new System.Data.DataView(cmd.ResultSet.Tables[0]);
        }

        protected System.Data.DataView SQL_LapResultView()
        {
            // Lap results filtered by tournament, event number and SubNo, returned as a view over
            // the first result table for OutputLapHyo2.
            var cmd = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELb710(new MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELb710Parameters() { TAIKAINO = ValueTAIKAINO, KYOGINO = ValueKYOGINO, SUBNO = ValueSubNo });
            return new System.Data.DataView(cmd.ResultSet.Tables[0]);
        }
    }
}
