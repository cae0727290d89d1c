/*
 * Builds the track program-list workbook in Excel, with heats laid out three across in column
 * slots starting at columns 1, 11 and 21. Each heat block uses nine columns, so the rightmost slot
 * ends at column 29. EXECUTE loads the entrant and lap data, then dispatches on PrintingFormFLG:
 * one workbook per round, one workbook for the whole event, or a copied sheet in the all-program
 * result book. Each path walks the sorted ROUNDNO/KUMINO pairs, filters MainView to one heat and
 * passes it to OutputROUNDKUMI, which writes the heat label, column headings and entrant rows. The
 * shared position state PosCol, PosDefaltRow, PosNextRow and RecordCount is primed by
 * SetPositionFirst, advanced by SetPositionNext after each heat and settled by SetPositionFinal
 * before the lap table and print area are set.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data;

using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    internal class C060104EXECUTE : C060102EXECUTE
    {

        /// <summary>
        /// 表示行の設定
        /// </summary>
        private void SetPositionFirst(ref int Row)
        {
            try
            {
                // Starts a new band of three slots: Row moves down one and becomes both the band's
                // top row (PosDefaltRow) and its deepest row so far (PosNextRow). For example, a
                // Row of 12 becomes 13 for all three.
                PosCol = 1;
                Row = Row + 1;
                PosNextRow = Row;
                PosDefaltRow = Row;
                RecordCount = 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 各組の表示行位置を決める
        /// </summary>
        private void SetPositionNext(ref int Row)
        {
            try
            {
                // RecordCount is the 1-based slot, within the current band, of the heat just
                // written; its remainder mod 3 picks where the next heat goes.
                Math.DivRem(RecordCount, 3, out int Remainder);
                switch (Remainder)
                {
                    // First slot done: keep the deepest row reached, then go back to the band's
                    // top row in the slot at column 11.
                    case 1:
                        {
                            if (PosNextRow < Row)
                            {
                                PosNextRow = Row;
                            }
                            Row = PosDefaltRow;
                            PosCol = 11;
                            break;
                        }
                    // Second slot done: same as above, but the next heat goes to the slot at
                    // column 21.
                    case 2:
                        {
                            if (PosNextRow < Row)
                            {
                                PosNextRow = Row;
                            }
                            Row = PosDefaltRow;
                            PosCol = 21;
                            break;
                        }
                    // Third slot done, so the next band starts two rows below the deepest of the
                    // three blocks. Example: top row 10 and blocks ending at rows 25, 27 and 25
                    // leave PosNextRow at 27, so the next band starts at row 29 in column 1.
                    case 0:
                        {
                            if (PosNextRow < Row)
                            {
                                PosNextRow = Row;
                            }
                            Row = PosNextRow + 2;
                            PosDefaltRow = Row;
                            PosNextRow = Row;
                            PosCol = 1;
                            break;
                        }
                }
                // Incremented after the switch, so the remainder seen on the next call describes
                // the heat written then.
                RecordCount++;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ラウンドの表示行位置を決める
        /// </summary>
        private void SetPositionRound(ref int Row)
        {
            // When a round ends part way through a band, Row sits at the top row of an unfinished
            // slot, so it drops to two rows below the deepest block. After a full band, Row
            // already equals PosNextRow and only the single extra row is added.
            if (Row < PosNextRow)
            {
                Row = PosNextRow + 2;
            }
            Row = Row + 1;
            // Resets the band so the new round's first heat counts as slot one; the callers then
            // run SetPositionFirst as well.
            RecordCount = 1;
            PosCol = 1;
        }

        /// <summary>
        /// 表示行位置の確定
        /// </summary>
        private void SetPositionFinal(ref int Row)
        {
            try
            {
                // RecordCount is already one past the last heat. Remainder 1 means the last band
                // was full, and PosNextRow already holds the next band's top row, two below the
                // deepest block. Remainders 0 and 2 mean a partial band, where PosNextRow is the
                // first free row under the deepest block. Example: with row 28 free below the
                // deepest block, a full band gives Row 29 and a partial band gives Row 28.
                Math.DivRem(RecordCount, 3, out int Remainder);
                switch (Remainder)
                {
                    case 1:
                        {
                            Row = PosNextRow - 1;
                            break;
                        }
                    case 0:
                    case 2:
                        {
                            Row = PosNextRow;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Runs one report; PrintingFormFLG picks the layout, and any other value writes nothing.
        /// </summary>
        internal void EXECUTE()
        {
            try
            {
                // Created for each run and set back to null only when the chosen form finishes
                // without an exception; mAthleticEvents supplies the lane type and the lap-table
                // switch used below.
                mRecordingUnits = new Common.Xml.RecordingUnits();
                mAthleticEvents = new Common.Xml.AthleticEvents();

                // The Sort of MainView is copied onto every per-heat view, so entrant order inside
                // a heat follows it.
                DataView MainView = SQLTrack();
                int ExcelRightEndCol = 29;  // ワークシート全体に罫線が引けるようにしている、最大は29
                                            // 1=A 2=B 
                var LapView = SQL_LapView();
                GetRoundInfo();

                switch (PrintingFormFLG)
                {
                    case BaseInfo.PrintingForm.Calendar:
                        ExecuteCalendaer(MainView, ExcelRightEndCol, LapView);
                        break;
                    case BaseInfo.PrintingForm.Competition:
                        ExecuteAll(MainView, ExcelRightEndCol, LapView);
                        break;
                    case BaseInfo.PrintingForm.AllProgramResult:
                        ExecuteAllProgramResult(MainView, ExcelRightEndCol, LapView);
                        break;
                    default:
                        break;
                }

                mRecordingUnits = null;
                mAthleticEvents = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes the event into the shared all-program result book: the same path serves as
        /// template and output, and this report's list sheet is copied to receive the event.
        /// </summary>
        private void ExecuteAllProgramResult(DataView MainView, int ExcelRightEndCol, DataView LapView)
        {
            ExcelExClass ExcelFile = null;
            try
            {
                ValueAllProgramListSeetIndex = BaseInfo.AllProgramListSeetIndex.C060104;
                var outputPath = System.IO.Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);

                ExcelFile = new ExcelExClass(ValueOutputFlg, outputPath, outputPath);
                // Excel開始
                ExcelFile.Open();

                var Job = new ExcelWriteFormat();
                ExcelFile.SheetsSelect((int)ValueAllProgramListSeetIndex);    // プログラム表を選択
                // SheetCopy returns the index of the copy, which is then selected so every write
                // below lands on it.
                int lastSheetIndex = ExcelFile.SheetCopy((int)ValueAllProgramListSeetIndex);
                ExcelFile.SheetsSelect(lastSheetIndex);

                // シート名をセット
                int TrackOrField, SyumokuCode;
                // The sheet name is the event number, an underscore, and the event name returned
                // by SQL_Kyogimei.
                ExcelFile.SetSheetMei(ValueKYOGINO.ToString() + "_" + SQL_Kyogimei(out TrackOrField, out SyumokuCode));

                // タイトルの部分（行番号取得）
                int HeaderRowNO = Output_Header3(ExcelRightEndCol, ExcelFile);
                // Holds one round title per heat, in heat order, for the lap table.
                var RoundStr = new System.Collections.Generic.List<string>();
                int Row = HeaderRowNO;

                // Distinct (ROUNDNO, KUMINO) pairs, sorted by round then heat, drive the loop;
                // each pair is one heat block.
                DataTable tDT = MainView.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView dv = new DataView(tDT);
                dv.Sort = "ROUNDNO,KUMINO";

                DataRow mMainRow;
                DataTable tDT2;
                DataView dv2;
                DataRow ConvRow;

                int ThisRoundNo = 0;
                // Seeded with the first round so the first heat is not seen as a round change; it
                // stays int.MinValue only when there are no heats, and then the loop does not run.
                int NextRoundNo = int.MinValue;
                int ThisKuminno = 0;

                if (0 < dv.Count) {
                    NextRoundNo = MyParse.TO_Int(dv[0].Row["ROUNDNO"]);
                }

                //-----------------
                // 選手情報出力開始
                //-----------------
                SetPositionFirst(ref Row);
                int mod;
                bool isFirestRound = false;

                for (int i = 0; i <= dv.Count - 1; i++)
                {
                    mMainRow = dv[i].Row;
                    ThisRoundNo = MyParse.TO_Int(mMainRow["ROUNDNO"]);
                    ThisKuminno = MyParse.TO_Int(mMainRow["KUMINO"]);

                    // Filtering MainView and copying it gives this heat's rows in MainView's sort
                    // order; the filter is left set after the loop.
                    MainView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", ThisRoundNo, ThisKuminno);    // 記録一覧出力用のデータ
                    tDT2 = MainView.ToTable();
                    dv2 = new DataView(tDT2);
                    dv2.Sort = MainView.Sort;

                    if (NextRoundNo != ThisRoundNo)
                    {
                        SetPositionRound(ref Row);
                        isFirestRound = true;
                    }
                    else if (i == 0)
                    {
                        isFirestRound = true;
                    }
                    else
                    {
                        isFirestRound = false;
                    }

                    // At the first heat and at each round change, the round gets a page break, a
                    // heading row in column 1, a height setting on the following row, and a fresh
                    // band.
                    if (i == 0 || NextRoundNo != ThisRoundNo)
                    {
                        NextRoundNo = ThisRoundNo;

                        ExcelFile.AddPageBreakPoint(Row);
                        ConvRow = dv2[0].Row;
                        OutputTyakudori(ConvRow, Row, 1, ExcelFile, true);
                        Row++;
                        ExcelFile.SetRowHeight(Row, 1, 6, Job);
                        // Example: with header row 5 the heading lands on row 6 and the round's
                        // first band starts at row 8.
                        SetPositionFirst(ref Row);
                    }
                    else
                    {
                        if (!isFirestRound)
                        {
                            // Within a round, heats numbered 4, 7, 10 and so on get a page break.
                            // When heats are numbered from 1, this starts each later band of three
                            // on a new page.
                            Math.DivRem(ThisKuminno, 3, out mod);
                            if (mod == 1)
                            {
                                ExcelFile.AddPageBreakPoint(Row);
                            }
                        }
                    }

                    // OutputROUNDKUMI writes the block at PosCol, moves Row to the next slot and
                    // returns the title collected for the lap table.
                    RoundStr.Add(OutputROUNDKUMI(dv2, ExcelFile, ref Row));
                }

                SetPositionFinal(ref Row);

                // ３－２．記録一覧出力（トラック ＆ フィールド）
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn))
                {
                    // The lap table starts on a new page. OutputLapHyo can change ExcelRightEndCol
                    // through its ref parameter, and the print area then uses that value.
                    ExcelFile.AddPageBreakPoint(Row);
                    OutputLapHyo(LapView, RoundStr, ref Row, ref ExcelRightEndCol, ExcelFile);
                }

                ExcelFile.AutoFitRow();
                // Row points one past the written content, so Row - 1 is passed as the last
                // printed row.
                ExcelFile.SetPrintArea(1, HeaderRowNO, HeaderRowNO + 1, 1, Row - 1, ExcelRightEndCol);
                ExcelFile.SetPrintLine(Row);

                if(ValueAllProgramResultOutputLast)
                {
                    // Deletes sheets 28 down to 1 in descending order, so each deletion leaves the
                    // lower indexes pointing at the same sheets; only the sheets after the first
                    // 28 remain.
                    for(int i = 28; i > 0; --i) 
                    {
                        ExcelFile.DeleteSheet(i);
                    }
                }

                ExcelFile.AllSheetPrintOn();

                ExcelFile.EndJob(this.ValueCyohyoID);

                // Set to null after EndJob so the catch block never disposes a finished job.
                ExcelFile = null;
            }
            catch (Exception ex)
            {
                // On failure the workbook is disposed before the exception is rethrown.
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                    ExcelFile = null;
                }
                throw ex;
            }
        }

        private void ExecuteAll(DataView MainView, int ExcelRightEndCol, DataView LapView)
        {
            ExcelExClass ExcelFile = null;
            try
            {
                // The save path is built only in visible-Excel mode with a configured save folder;
                // in every other case OutFullPath is passed unchanged.
                string OutFullPath = string.Empty;
                //コンボオールの時、共有サーバへ出力
                if (ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible && !string.IsNullOrEmpty(ValueExcelOutputSavePath))
                {
                    //プログラムリスト共有サーバエクセルファイルの保存
                    //出力先パスを作成

                    var keigiMei = SQL_Kyogimei(out var TrackOrField, out var SyumokuCode);
                    // SheetMeiCheck receives the file name by ref and can rewrite it before the
                    // list suffix and extension are added.
                    var exFileName = GetFileNameForKyougiPrint();
                    //シート名チェック
                    SheetMeiCheck(ref exFileName);

                    exFileName += "_プログラムリスト.xls";

                    //フォルダ、ファイルのパスを結合します
                    OutFullPath = System.IO.Path.Combine(ValueExcelOutputSavePath, exFileName);
                }
                // Opens the three-column track template; unlike the result-book form, no sheet is
                // selected before the header is written.
                ExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\060104プログラムリスト（トラック３列）.xls"), OutFullPath);
                // Excel開始
                ExcelFile.Open();

                ExcelWriteFormat Job = new ExcelWriteFormat();
                int HeaderRowNO = Output_Header3(ExcelRightEndCol, ExcelFile);
                var RoundStr = new System.Collections.Generic.List<string>();
                int Row = HeaderRowNO;

                // From here on, the heat loop, band positioning, page breaks and finishing steps
                // match ExecuteAllProgramResult, without the sheet copying or deletion.
                DataTable tDT = MainView.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView dv = new DataView(tDT);
                dv.Sort = "ROUNDNO,KUMINO";

                DataRow mMainRow;
                DataTable tDT2;
                DataView dv2;
                DataRow ConvRow;

                int ThisRoundNo = 0;
                int NextRoundNo = int.MinValue;
                int ThisKuminno = 0;

                if (0 < dv.Count) {
                    NextRoundNo = MyParse.TO_Int(dv[0].Row["ROUNDNO"]);
                }

                //-----------------
                // 選手情報出力開始
                //-----------------
                SetPositionFirst(ref Row);
                int mod;
                bool isFirestRound = false;

                for (int i = 0; i <= dv.Count - 1; i++)
                {
                    mMainRow = dv[i].Row;
                    ThisRoundNo = MyParse.TO_Int(mMainRow["ROUNDNO"]);
                    ThisKuminno = MyParse.TO_Int(mMainRow["KUMINO"]);

                    MainView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", ThisRoundNo, ThisKuminno);    // 記録一覧出力用のデータ
                    tDT2 = MainView.ToTable();
                    dv2 = new DataView(tDT2);
                    dv2.Sort = MainView.Sort;

                    if (NextRoundNo != ThisRoundNo)
                    {
                        SetPositionRound(ref Row);
                        isFirestRound = true;
                    }
                    else if (i == 0)
                    {
                        isFirestRound = true;
                    }
                    else
                    {
                        isFirestRound = false;
                    }

                    if (i == 0 || NextRoundNo != ThisRoundNo)
                    {
                        NextRoundNo = ThisRoundNo;

                        ExcelFile.AddPageBreakPoint(Row);
                        ConvRow = dv2[0].Row;
                        OutputTyakudori(ConvRow, Row, 1, ExcelFile, true);
                        Row++;
                        ExcelFile.SetRowHeight(Row, 1, 6, Job);
                        SetPositionFirst(ref Row);
                    }
                    else
                    {
                        if (!isFirestRound)
                        {
                            Math.DivRem(ThisKuminno, 3, out mod);
                            if (mod == 1)
                            {
                                ExcelFile.AddPageBreakPoint(Row);
                            }
                        }
                    }

                    RoundStr.Add(OutputROUNDKUMI(dv2, ExcelFile, ref Row));
                }

                SetPositionFinal(ref Row);

                // ３－２．記録一覧出力（トラック ＆ フィールド）
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn))
                {
                    ExcelFile.AddPageBreakPoint(Row);
                    OutputLapHyo(LapView, RoundStr, ref Row, ref ExcelRightEndCol, ExcelFile);
                }

                ExcelFile.AutoFitRow();
                ExcelFile.SetPrintArea(1, HeaderRowNO, HeaderRowNO + 1, 1, Row - 1, ExcelRightEndCol);
                ExcelFile.SetPrintLine(Row);

                ExcelFile.AllSheetPrintOn();

                ExcelFile.EndJob(this.ValueCyohyoID);

                ExcelFile = null;
            }
            catch (Exception ex)
            {
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                    ExcelFile = null;
                }
                throw ex;
            }
        }

        private void ExecuteCalendaer(DataView MainView, int ExcelRightEndCol, DataView LapView)
        {
            try
            {
                //--ラウンドを取得
                DataTable tDT = MainView.ToTable(true, new string[] { "ROUNDNO" });
                // One workbook is produced per round, taking distinct ROUNDNO values in ascending
                // order.
                DataView dv = new DataView(tDT);
                dv.Sort = "ROUNDNO";

                int RoundNo = 0;
                DataTable tDT2;
                DataView dv2;

                for (int Index = 0; Index <= dv.Count - 1; Index++)
                {
                    if ((Index != 0) && (ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly))
                    {
                        // Sleepを追加する。追加間隔は、プリント排出するのに必要な時間を計測して決定した。
                        System.Threading.Thread.Sleep(3000);
                    }

                    // The filter on MainView is replaced for each round and stays on the last
                    // round afterwards; ExecuteRound filters its own copy further by heat.
                    RoundNo = MyParse.TO_Int(dv[Index].Row["ROUNDNO"]);

                    // ラウンド毎のデータを取得
                    MainView.RowFilter = string.Format("ROUNDNO = {0}", RoundNo);
                    tDT2 = MainView.ToTable();
                    dv2 = new DataView(tDT2);
                    dv2.Sort = MainView.Sort;

                    // 出力（ラウンド毎）
                    ExecuteRound(dv2, RoundNo, ExcelRightEndCol, LapView);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void ExecuteRound(DataView MainView, int RoundNo, int ExcelRightEndCol, DataView LapView)
        {
            ExcelExClass ExcelFile = null;
            try
            {
                // The template path and the output path are both derived from the same template
                // name.
                ExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath("\\Printing\\060104プログラムリスト（トラック３列）.xls"), GetOutPath("\\Printing\\060104プログラムリスト（トラック３列）.xls"));
                // Excel開始
                ExcelFile.Open();

                var Job = new ExcelWriteFormat();
                ExcelFile.SheetsSelect(1);

                int HeaderRowNO = Output_Header3(ExcelRightEndCol, ExcelFile);

                DataTable tDT = MainView.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                DataView dv = new DataView(tDT);
                dv.Sort = "ROUNDNO,KUMINO";

                DataTable tDT2;
                DataView dv2;

                var mroundStr = new System.Collections.Generic.List<string>();
                // The round's first row supplies the heading data; the round always has rows here,
                // because its ROUNDNO was taken from the same view.
                DataRow MainRow = MainView[0].Row;
                int mKuminno = 0;

                // Starts one row below the header, the row the other forms reach through
                // SetPositionFirst, so the heading and first band land on the same rows as in
                // those forms.
                int Row = HeaderRowNO + 1;

                ExcelFile.AddPageBreakPoint(Row);

                OutputTyakudori(MainRow, Row, 1, ExcelFile, true);
                Row++;
                ExcelFile.SetRowHeight(Row, 1, 6, Job);
                SetPositionFirst(ref Row);

                for (int Index = 0; Index <= dv.Count - 1; Index++)
                {
                    mKuminno = MyParse.TO_Int(dv[Index].Row["KUMINO"]);

                    //--組の記録一覧のデータ
                    MainView.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", RoundNo, mKuminno);
                    tDT2 = MainView.ToTable();
                    dv2 = new DataView(tDT2);
                    dv2.Sort = MainView.Sort;

                    // Page breaks go before the 4th, 7th and later heats by their position in the
                    // round, whereas the other forms test KUMINO.
                    Math.DivRem(Index, 3, out int mod);
                    if ((Index > 0) && (mod == 0))
                    {
                        ExcelFile.AddPageBreakPoint(Row);
                    }

                    mroundStr.Add(OutputROUNDKUMI(dv2, ExcelFile, ref Row));
                }

                SetPositionFinal(ref Row);

                // 記録一覧
                if (mAthleticEvents.TrackLapVisible(SyumokuKbn))
                {
                    ExcelFile.AddPageBreakPoint(Row);
                    OutputLapHyo(LapView, mroundStr, ref Row, ref ExcelRightEndCol, ExcelFile);
                }

                ExcelFile.AutoFitRow();
                ExcelFile.SetPrintArea(1, HeaderRowNO, HeaderRowNO + 1, 1, Row - 1, ExcelRightEndCol);
                ExcelFile.SetPrintLine(Row);

                ExcelFile.EndJob(this.ValueCyohyoID);

                ExcelFile = null;
            }
            catch (Exception ex)
            {
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                    ExcelFile = null;
                }
                throw ex;
            }
        }


        private string OutputROUNDKUMI(DataView MainView, ExcelExClass ExcelFile, ref int ExcelRow)
        {
            try
            {
                // メインロー
                DataRow MainRow = MainView[0].Row;

                // The heat's first row supplies the round number, round name, heat number and heat
                // count.
                int RoundNo = MyParse.TO_Int(MainRow["ROUNDNO"]);
                string RoundMei = MyParse.TO_Char(MainRow["ROUNDMEI"]);
                int KumiNo = MyParse.TO_Int(MainRow["KUMINO"]);
                int KumiSuu = MyParse.TO_Int(MainRow["KUMISUU"]);
                int Lane = MyParse.TO_Int(MainRow["LANE"]);

                //---組名、風速
                OutputKumi(RoundNo, KumiNo, ExcelRow, PosCol, ExcelFile);
                // The heat label goes at PosCol and the wind at PosCol + 8, the last of the
                // block's nine columns; in the slot at column 21 that is column 29, the sheet's
                // right edge.
                OutputKaze(ExcelRow, PosCol + 8, ExcelFile);

                // The headings take the next two rows, then each entrant or blank lane takes two
                // more.
                ExcelRow = ExcelRow + 1;

                OutputKumiHeader(PosCol, RoundNo, ref ExcelRow, ExcelFile);

                // 選手情報出力
                OutputMainList(MainView, ExcelFile, ref ExcelRow, PosCol);

                // 行位置の調整
                SetPositionNext(ref ExcelRow);

                // The title for the lap table is built from the round, heat count and heat number,
                // together with the result of XmlCov.LastRoundCheck.
                return RoundTitle(RoundNo, RoundMei, KumiSuu, KumiNo, XmlCov.LastRoundCheck(RoundNo));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 組の選手一覧を出力する
        /// </summary>
        private void OutputMainList(DataView MainView, ExcelExClass ExcelFile, ref int ExcelRow, int ExcelColStart)
        {
            try
            {
                DataRow MainRow = MainView[0].Row;
                int Lane = MyParse.TO_Int(MainRow["LANE"]);

                // A first row whose LANE parses to int.MinValue is printed as a heat with no
                // entrants: the blank lane grid is written, and its end row comes back through
                // ExcelRow.
                if (Lane == int.MinValue)
                {
                    int RoundNo = MyParse.TO_Int(MainRow["ROUNDNO"]);
                    ExcelRow = BrankKUMI(RoundNo, ExcelRow, ExcelColStart, ExcelFile);
                    return;
                }


                switch (mAthleticEvents.GetLaneType(SyumokuKbn))
                {
                    // レーン固定
                    case Common.Xml.AthleticEvents.LANETYPE.KOTEI:
                        {
                            var RoundNo = MyParse.TO_Int(MainRow["ROUNDNO"]);
                            XmlCov.RoundChkLane(RoundNo, out int LaneStart, out int LaneMax);
                            // Fixed-lane events print at most KoteiRow + 1 lanes; for example,
                            // KoteiRow 7 caps a nine-lane round at 8 lanes.
                            if ((XmlCov.KoteiRow + 1) < LaneMax)
                            {
                                LaneMax = XmlCov.KoteiRow + 1;
                            }

                            //---先頭のレーンへ移動
                            int i = 0;
                            // Skips over rows whose lane is below LaneStart.
                            for (; i < MainView.Count; i++)
                            {
                                MainRow = MainView[i].Row;
                                Lane = MyParse.TO_Int(MainRow["LANE"]);
                                if (LaneStart <= Lane)
                                {
                                    break;
                                }
                            }
                            //--決められたレーン数で出力
                            for (int ConvLane = LaneStart; ConvLane < LaneStart + LaneMax; ConvLane++)
                            {
                                // Lanes and rows are walked in step, so the rows must be in
                                // ascending lane order. Example: LaneStart 1, 8 lanes and entrants
                                // in lanes 2 and 5 give blank lanes 1, 3, 4, 6, 7 and 8, using 16
                                // rows. A row whose lane is passed over, such as a second entrant
                                // in the same lane, is never matched, and no later row is printed.
                                bool isBrank = true;
                                if (i < MainView.Count)
                                {
                                    MainRow = MainView[i].Row;
                                    Lane = MyParse.TO_Int(MainRow["LANE"]);
                                    if (ConvLane == Lane)
                                    {
                                        OutputBanhen(MainRow, ExcelRow, ExcelColStart, ExcelFile);
                                        i++;
                                        isBrank = false;
                                    }
                                }
                                if (isBrank)
                                {
                                    BrankLane(ExcelRow, ExcelColStart, ConvLane, ExcelFile);
                                }

                                ExcelRow = ExcelRow + 2;
                            }


                            break;
                        }
                    // レーン変動
                    case Common.Xml.AthleticEvents.LANETYPE.HENDOU:
                        {
                            // Variable-lane events print every row in view order, two rows each,
                            // with no blank lanes.
                            for (int Index = 0; Index < MainView.Count; Index++)
                            {
                                MainRow = MainView[Index].Row;
                                int RoundNO = MyParse.TO_Int(MainRow["ROUNDNO"]);
                                int KumiNO = MyParse.TO_Int(MainRow["KUMINO"]);
                                Lane = MyParse.TO_Int(MainRow["LANE"]);
                                OutputBanhen(MainRow, ExcelRow, ExcelColStart, ExcelFile);
                                ExcelRow = ExcelRow + 2;
                            }
                            break;
                        }
                    // Any other lane type writes nothing and leaves ExcelRow unchanged.
                    default:
                        {
                            break;
                        }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 選手のいない組のレーンを出力
        /// </summary>
        private int BrankKUMI(int RoundNo, int ExcelRow, int ExcelCol, ExcelExClass ExcelFile)
        {
            try
            {
                int LaneStart = 0;
                int LaneMax = 0;
                switch (mAthleticEvents.GetLaneType(SyumokuKbn)) 
                {
                    // レーン変動
                    case Common.Xml.AthleticEvents.LANETYPE.HENDOU:
                        {
                            // Variable-lane events number blank lanes from 1, with the count taken
                            // from GetkaraLaneSuu.
                            LaneStart = 1;
                            LaneMax = GetkaraLaneSuu(RoundNo);
                            break;
                        }
                    // レーン固定
                    case Common.Xml.AthleticEvents.LANETYPE.KOTEI:
                    default:
                        {
                            // When the round reports the same count as the member this.LaneMax
                            // (the local variable shadows it), the Lane_Num setting is used
                            // instead, falling back to this.LaneMax when that setting does not
                            // parse.
                            XmlCov.RoundChkLane(RoundNo, out LaneStart, out LaneMax);

                            //--最大レーンを取得
                            if ((LaneMax == this.LaneMax))
                            {
                                LaneMax = MyParse.TO_Int(Utility.PrivateProFile.Lane_Num);
                                if ((LaneMax == int.MinValue))
                                {
                                    LaneMax = this.LaneMax;
                                }
                            }
                            break;
                        }
                }



                // Each blank lane gets its number and the rules at offsets 2, 4, 6 and 8, and
                // takes two rows; the returned row is the first row after the grid.
                for (int Lane = LaneStart; Lane < LaneStart + LaneMax; Lane++)
                {
                    // レーン
                    ExcelFile.Write(ExcelRow, ExcelCol, Lane.ToString());
                    ExcelFile.Line(ExcelRow + 1, ExcelCol + 2, ExcelRow, ExcelCol + 2);
                    ExcelFile.Line(ExcelRow + 1, ExcelCol + 4, ExcelRow, ExcelCol + 4);
                    ExcelFile.Line(ExcelRow + 1, ExcelCol + 6, ExcelRow + 1, ExcelCol + 6);
                    ExcelFile.Line(ExcelRow + 1, ExcelCol + 8, ExcelRow + 1, ExcelCol + 8);

                    ExcelRow = ExcelRow + 2;
                }

                return ExcelRow;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// Writes a vacant lane inside a fixed-lane heat: the lane number and only the rank and
        /// record rules; the caller advances the row.
        /// </summary>
        private void BrankLane(int ExcelRow, int ExcelCol, int Lane, ExcelExClass ExcelFile)
        {
            try
            {
                // レーン
                ExcelFile.Write(ExcelRow, ExcelCol, Lane.ToString());
                ExcelFile.Line(ExcelRow + 1, ExcelCol + 6, ExcelRow + 1, ExcelCol + 6);
                ExcelFile.Line(ExcelRow + 1, ExcelCol + 8, ExcelRow + 1, ExcelCol + 8);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 列見出しを出力する
        /// </summary>
        private void OutputKumiHeader(int ExclColStart, int RoundNo, ref int Row, ExcelExClass ExcelFile)
        {
            try
            {
                ExcelWriteFormat WriteFormat = new ExcelWriteFormat();

                WriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;

                // The lower heading row carries the lane, number, affiliation, rank and record
                // titles, and the upper row carries the name title and this round's
                // previous-record title; General alignment is used throughout.
                ExcelFile.Write2(Row + 1, ExclColStart, XmlCov.LeanTitle(), WriteFormat);
                ExcelFile.Write2(Row + 1, ExclColStart + 2, "ﾅﾝﾊﾞｰ", WriteFormat);

                ExcelFile.Write2(Row, ExclColStart + 4, IniCov.Write_ShimeiTitle(), WriteFormat);
                ExcelFile.Write2(Row + 1, ExclColStart + 4, IniCov.SyozokuChiSyozokuTitle(), WriteFormat);

                ExcelFile.Write2(Row + 1, ExclColStart + 6, "順位", WriteFormat);

                ExcelFile.Write2(Row, ExclColStart + 8, XmlCov.BeforeKirokuTitle(RoundNo), WriteFormat);
                ExcelFile.Write2(Row + 1, ExclColStart + 8, "記録", WriteFormat);

                //--横線
                ExcelFile.Line(Row + 1, ExclColStart, Row + 1, ExclColStart + 8);

                Row = Row + 2;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// Writes one entrant over two rows: lane, number, name and record on Row, and affiliation
        /// below, with the name and affiliation cells fitted to size.
        /// </summary>
        private void OutputBanhen(DataRow MainRow, int Row, int ColStart, ExcelExClass ExcelFile)
        {
            try
            {
                //--レーン
                ExcelFile.Write(Row, ColStart, MyParse.TO_Char(MyParse.TO_Int(MainRow["LANE"])));

                //{背番号}--------------
                ExcelFile.Write(Row, ColStart + 2, Write_KyogisyaNumber(MyParse.TO_Char(MainRow["NUMBER1"]), MyParse.TO_Int(MainRow["NUMBER2"])));


                //{選手名}---------------
                ExcelFile.Write(Row, ColStart + 4, IniCov.Write_Shimei(MyParse.TO_Char(MainRow["KYOGISYAMEI"]), MyParse.TO_Char(MainRow["GAKUNEN"]), MyParse.TO_Char(MainRow["SEINEN"])));
                ExcelFile.TextFit(Row, ColStart + 4);

                ExcelFile.Write(Row + 1, ColStart + 4, IniCov.SyozokuChiSyozoku(MyParse.TO_Char(MainRow["KOJINSYOZOKUTIMEI"]), MyParse.TO_Char(MainRow["SYOZOKUMEI"])));
                ExcelFile.TextFit(Row + 1, ColStart + 4);

                int Openkbn = MyParse.TO_Int(MainRow["OPENFLG"]);
                // An OPENFLG of 1 puts OP, centred, into the rank cell.
                if (Openkbn == 1)
                {
                    ExcelFile.Write4(Row, ColStart + 6, "OP", Excel.XlHAlign.xlHAlignCenter);
                }

                ExcelFile.Line(Row + 1, ColStart + 6, Row + 1, ColStart + 6);

                //--記録

                int RoundNo = MyParse.TO_Int(MainRow["ROUNDNO"]);
                string Kiroku;
                // For the round equal to RoundCodeByFirstYosen, the record comes from
                // SANKAKYOGI_KIROKU and its flag, formatted by Write_Kiroku; every other round
                // uses GetKirokuBf.
                if (RoundNo == XmlCov.RoundCodeByFirstYosen)
                {
                    decimal KirokuM = MyParse.TO_Decimal(MainRow["SANKAKYOGI_KIROKU"]);
                    int KirokuFlg = MyParse.TO_Int(MainRow["SANKAKYOGI_KIROKUFLG"]);
                    Kiroku = XmlCov.Write_Kiroku(KirokuKbn, SyumokuKbn, KirokuM, KirokuFlg);
                }
                else
                {
                    Kiroku = GetKirokuBf(MainRow);
                }

                ExcelFile.Write(Row, ColStart + 8, Kiroku);

                ExcelFile.Line(Row + 1, ColStart + 8, Row, ColStart + 8);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

    }
}
