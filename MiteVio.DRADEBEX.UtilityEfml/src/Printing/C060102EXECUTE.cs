using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.IO;

using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using Excel = Microsoft.Office.Interop.Excel;


namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// [C06-01-02]プログラムリスト（トラック２列）
    /// </summary>
    /// <remarks>以下の出力
    /// ・Ｃ０６－０１－０２　プログラムリスト（　トラック２列　　Ａ４横　表裏　トラック　）
    /// </remarks>
    class C060102EXECUTE : C060101EXECUTE
    {
        /// <summary>ラップ数</summary>
        private int m_LapCount = 0;  //Lap数

        /// <summary>デフォルトの行位置</summary>
        protected int PosDefaltRow = 0;
        /// <summary>次回の行位置</summary>
        protected int PosNextRow = 0;
        /// <summary>列位置</summary>
        protected int PosCol = 0;
        /// <summary>記録件数</summary>
        protected int RecordCount = 0;

        /// <summary>
        /// ラウンド開始位置文字列（表示除外対象）
        /// </summary>
        private string m_RoundTyakudoriMei = string.Empty;

        /// <summary>
        /// 凡例コメントリスト
        /// </summary>
        private List<string> m_HanreiCommnetList = new List<string>();

        #region ■ビジネスメソッドの定義

        /// <summary>
        /// 印刷実行
        /// </summary>
        internal new void EXECUTE()
        {
            // プログラムリスト印刷では、P2ラップ表と出身地が必要ないので省略する　20150129add

            //競技会情報
            mRecordingUnits = new RecordingUnits();
            //競技情報
            mAthleticEvents = new AthleticEvents();

            // プログラムリスト印刷用の項目が取れるようにSQLの取得確認を修正
            // tyakudori情報　20150129-a
            DataView dtvTrack = this.SQLTrack(); // SQL実行
            // 凡例コメント並び順リストを取得する
            m_BikoCommentSortList = this.GetBikoCommentSortList();
            // tyakudori情報　20150129-m　ここまで

            int intColumnIndex = 27; //右端列ｲﾝﾃﾞｯｸｽ

            // ラップ情報を取る　20150129add
            DataView dtvLapInfo = SQL_LapView();
            // SQL_LapView can return null; in that case m_LapCount is not assigned here and keeps
            // its previous value, which is 0 for a new instance.
            if (dtvLapInfo != null)
            {
                //ラップ数
                m_LapCount = dtvLapInfo.Count;
            }

            GetRoundInfo();

            // Only these three PrintingFormFLG values produce output; any other value falls
            // through the switch and nothing is written, but the two fields are still cleared
            // below.
            switch (base.PrintingFormFLG)
            {          
                // Per-round output: ExecuteCalendaer splits the view by ROUNDNO and creates a
                // separate workbook for each round.
                case BaseInfo.PrintingForm.Calendar: ExecuteCalendaer(dtvTrack, intColumnIndex, dtvLapInfo); break;
                // Whole-event output: all rounds go into one workbook opened from the two-column
                // template.
                case BaseInfo.PrintingForm.Competition: ExecuteAll(dtvTrack, intColumnIndex, dtvLapInfo); break;
                // Output as a new sheet inside the shared all-programs workbook named by
                // AllProgramResultSavePath and AllProgramResultFileName.
                case BaseInfo.PrintingForm.AllProgramResult: this.ExecuteAllProgramResult(dtvTrack, intColumnIndex, dtvLapInfo); break;
            }
            // These fields are cleared only after a normal return. The writers call
            // mAthleticEvents for the lane type and the lap-table check, so they only work while
            // EXECUTE is running, after both fields have been created above.
            mRecordingUnits = null;
            mAthleticEvents = null;
        }

        /// <summary>
        /// すべてのプログラムリスト出力
        /// </summary>
        /// <param name="dtvParamKyougishaInf">競技者情報</param>
        /// <param name="intParamRightEndColumnIndex">右端列ｲﾝﾃﾞｯｸｽ</param>
        /// <param name="dtvParamLapInf">ラップ情報</param>
        private void ExecuteAllProgramResult(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf)
        {
            // Declared outside the try block so that the catch can dispose the workbook when any
            // later step fails.
            ExcelExClass exlExcelFile = null;
            try
            {
                //シートインデックスの取得
                base.ValueAllProgramListSeetIndex = BaseInfo.AllProgramListSeetIndex.C060102;
                // 保存先ファイルパス
                string strSaveFileName = Path.Combine(AllProgramResultSavePath, AllProgramResultFileName);

                // エクセルファイルの読み込み
                exlExcelFile = new ExcelExClass((ValueOutputFlg), strSaveFileName, strSaveFileName);
                // The same path is passed as both template and output, so this writer opens the
                // shared workbook itself and not a fresh copy of the template.
                exlExcelFile.Open();

                // 各セルのフォーマット設定
                ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();

                // シート番号に紐づくシートへ出力
                exlExcelFile.SheetsSelect((int)ValueAllProgramListSeetIndex);

                //シートをコピー
                int intCopySheetIndex = exlExcelFile.SheetCopy((int)ValueAllProgramListSeetIndex);
                //コピーしたシートを選択
                exlExcelFile.SheetsSelect(intCopySheetIndex);
                //部署番号＋プログラムリスト論理ファイル名
                int intRetRowCount = 10000;
                // Both starting values are thrown away, because C# requires SQL_Kyogimei to assign
                // its out arguments before it returns.
                int intRetColCount = 255;
                //シート名設定
                exlExcelFile.SetSheetMei(ValueKYOGINO + "_" + SQL_Kyogimei(out intRetRowCount, out intRetColCount));

                // Output_Header3 writes the header block and returns a row index. That index is
                // kept unchanged so SetPrintArea can use it at the end.
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, exlExcelFile);

                // Collects the title string that OutputROUNDKUMI returns for each group; the list
                // is passed to OutputLapHyo2 for the lap table.
                List<string> comment = new List<string>();

                // Working row cursor, moved by every output and positioning call below, while
                // intRowIndex stays at the header row.
                int intRowIndexTest = intRowIndex;

                //項目名の取得 (ラウンド、グループ)　20150129a
                DataTable dtCloneKumiInfo = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                // Distinct (ROUNDNO, KUMINO) pairs sorted so that rounds print in ascending order
                // and groups print in ascending order within each round.
                DataView dvKumiInfo = new DataView(dtCloneKumiInfo);
                dvKumiInfo.Sort = "ROUNDNO,KUMINO";
                DataRow drKumiInfo;
                //テーブル化、ビュー、ロウ
                DataTable dt;
                DataView dv;
                DataRow dr;
                //ラウンド、グループ
                int intRoundNo = 0;
                // int.MinValue means no round has been seen yet. With an empty view it stays that
                // way, and neither the round 6 nor the round 7 branch after the loop runs.
                int intPreRoundNo = int.MinValue;
                int intKumiNo = 0;
                bool bAnyTimeRace = false;
                int intQ;
                int intR;
                if (0 < dvKumiInfo.Count)
                {
                    // Seeding with the first round stops the first iteration from counting as a
                    // round change, so SetPositionRound is not called before anything has been
                    // printed.
                    intPreRoundNo = MyParse.TO_Int(dvKumiInfo[0]["ROUNDNO"]);
                    for (intQ = 0; intQ < dvKumiInfo.Count; intQ++)
                    {
                        drKumiInfo = dvKumiInfo[intQ].Row;
                        intR = MyParse.TO_Int(drKumiInfo["ROUNDNO"]);
                        // Only the first group of round 6 is checked. The result decides whether
                        // the any-time-race total blocks are added after the main loop.
                        if (intR == 6)
                        {
                            bAnyTimeRace = IsAnyTimeRaceRegKyogi(base.ValueKYOGINO, base.ValueSubNo, intR);
                            break;
                        }
                    }
                }
                //20150129-m

                bool bFlgAddPaging;
                int intRemainder;

                bool bAddKuiki = false;

                // Starts the cursor: PosCol 1, the row moved down by one, and RecordCount 1 so
                // that the first group goes into the left column.
                SetPositionFirst(ref intRowIndexTest);

                for (int ii = 0; ii < dvKumiInfo.Count; ii++) // dvのDataRowをdrに代入
                {
                    drKumiInfo = dvKumiInfo[ii].Row;
                    intRoundNo = MyParse.TO_Int(drKumiInfo["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(drKumiInfo["KUMINO"]);

                    // RowFilter replaces any earlier filter on the caller's view. ToTable copies
                    // the matching rows, so filtering the same view in the next iteration does not
                    // change this group's rows.
                    dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRoundNo, intKumiNo);
                    dt = dtvParamKyougishaInf.ToTable();
                    dv = new DataView(dt);
                    // Reapplies the caller's sort to the copied rows. For fixed-lane events,
                    // OutputMainList expects this order to be ascending by lane.
                    dv.Sort = dtvParamKyougishaInf.Sort;

                    // The pair came from this same view, so the filter matches at least one row
                    // and index 0 exists.
                    dr = dv[0].Row;
                    // Round start text for this group; it goes with each page-break point added in
                    // this iteration through AddPageBreakPointRoundmei.
                    m_RoundTyakudoriMei = GetRoundTyakudoriStr(dr, true); //ROUNDNO=06などの後に行う

                    // 改ページ設定存在フラグを初期化
                    bFlgAddPaging = false;
                    // Math.DivRem puts the remainder in its out argument. An odd RecordCount means
                    // the next group starts a new left/right band, so a page break is wanted
                    // before it.
                    Math.DivRem(RecordCount, 2, out intRemainder);
                    if (1 == intRemainder)
                    {
                        // 次が上段に印刷される場合は改ページ設定
                        bFlgAddPaging = true;
                    }

                    // A round change in the previous iteration leaves bAddKuiki set, and the break
                    // then goes two rows up, at the round heading. Example: heading at row R,
                    // 6-point spacer at R+1, first group starting at R+2, and the cursor back at
                    // R+2 for the right slot, so R+2-2 = R.
                    if (bAddKuiki)
                    {
                        exlExcelFile.AddPageBreakPoint(intRowIndexTest - 2);
                        exlExcelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                        bAddKuiki = false;
                    }
                    else if (bFlgAddPaging)
                    {
                        // Break at the top of the new band; it is skipped in any iteration that
                        // already added the round-heading break.
                        exlExcelFile.AddPageBreakPoint(intRowIndexTest);
                        exlExcelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                    }

                    // 前ラウンドと異なる場合はポジション確定
                    if (intPreRoundNo != intRoundNo)
                    {
                        // If the previous round ended with only its left slot filled,
                        // SetPositionRound closes that band so that the new round starts below
                        // both columns.
                        SetPositionRound(ref intRowIndexTest);
                        // The heading page break waits for the next iteration, or for the round 6
                        // check after the group output below.
                        bAddKuiki = true;
                    }

                    // 初回の場合は
                    if (ii == 0 || intPreRoundNo != intRoundNo)
                    {
                        // ラウンド開始位置
                        intPreRoundNo = intRoundNo;

                        // Writes the round heading in column 1 at the cursor row, using the first
                        // competitor row of the group.
                        OutputTyakudori2(dr, intRowIndexTest, 1, exlExcelFile, true);

                        intRowIndexTest = intRowIndexTest + 1;
                        // The row after the heading is set to height 6 as a spacer.
                        // SetPositionFirst then moves past it and resets the cursor to the left
                        // column with RecordCount 1.
                        exlExcelFile.SetRowHeight(intRowIndexTest, 1, 6, exlWriteFormat);

                        SetPositionFirst(ref intRowIndexTest);
                    }
                    // Prints the group at the cursor, moves the cursor to the next slot, and keeps
                    // the returned title for the lap table.
                    comment.Add(OutputROUNDKUMI(dv, exlExcelFile, ref intRowIndexTest));

                    // For round 6 the heading break is added right away, because a later iteration
                    // may not exist to add it. The cursor is again back at the top of the right
                    // slot, so row-2 still points at the heading.
                    if (6 == intPreRoundNo)
                    {
                        if (bAddKuiki)
                        {
                            exlExcelFile.AddPageBreakPoint(intRowIndexTest - 2);
                            exlExcelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                            bAddKuiki = false;
                        }
                    }
                }

                // ラウンドで繰下げを行っている場合におけるタイムレース出力処理
                if (7 == intPreRoundNo)
                {
                    // When the loop ended on round 7, a time-race top-8 block starts a new page at
                    // the current slot. SetPositionNext then treats it as one slot of the
                    // two-column layout.
                    exlExcelFile.AddPageBreakPoint(intRowIndexTest);
                    OutputTimeraceTotal(ref intRowIndexTest, PosCol, exlExcelFile, string.Empty);
                    SetPositionNext(ref intRowIndexTest);
                }
                //エニータイムレースタイムレース上位
                if (bAnyTimeRace)
                {
                    //エニータイムレース集計_競技者番号取得
                    SQL_SELa743 tblAnyTime;
                    // One entry per any-time-race aggregate for round 6; each entry adds its own
                    // block on a new page.
                    tblAnyTime = GetAnyTimeRaceSyukeiNo(base.ValueKYOGINO, base.ValueSubNo, 6);
                    SQL_SELa744 tblAnyTimeRace;
                    foreach (SQL_SELa743Unit tAnyTime in tblAnyTime)
                    {
                        //登録グループデータ取得
                        tblAnyTimeRace = GetAnyTimeRaceSyukeiRegInfo(tAnyTime.SYUKEINO);
                        // With at most one registration row the block gets the default title.
                        // Otherwise the block is titled with the first row's SYUKEIMEI.
                        if (tblAnyTimeRace.Items.Length <= 1)
                        {
                            exlExcelFile.AddPageBreakPoint(intRowIndexTest);
                            OutputTimeraceTotal(ref intRowIndexTest, PosCol, exlExcelFile, string.Empty);
                            SetPositionNext(ref intRowIndexTest);
                        }
                        else
                        {
                            foreach (SQL_SELa744Unit tbl in tblAnyTimeRace)
                            {
                                exlExcelFile.AddPageBreakPoint(intRowIndexTest);
                                OutputTimeraceTotal(ref intRowIndexTest, PosCol, exlExcelFile, tbl.SYUKEIMEI);
                                SetPositionNext(ref intRowIndexTest);
                                // The inner loop always stops after one pass, so only the first
                                // registration row supplies the title and only one block is
                                // written per aggregate.
                                break;
                            }
                        }

                    }
                }

                //各最終ページ下地調整
                SetPositionFinal(ref intRowIndexTest);

                // The lap table is added only when the event type shows laps and Visible_LapHyo is
                // on. It starts on a new page whose break point has an empty round name.
                if (mAthleticEvents.TrackLapVisible(this.SyumokuKbn) && IniCov.Visible_LapHyo == true)  // P2ラップ表出力有無フラグ
                {
                    exlExcelFile.AddPageBreakPoint(intRowIndexTest);
                    exlExcelFile.AddPageBreakPointRoundmei(string.Empty);
                    // Both the row cursor and the right-edge column are passed by reference, so
                    // the print area below uses whatever values OutputLapHyo2 leaves in them.
                    OutputLapHyo2(dtvParamLapInf, comment, ref intRowIndexTest, ref intParamRightEndColumnIndex, exlExcelFile);
                }

                // 印刷エリアの設定（A2～右端列の印刷範囲設定,先頭から最後まで（A1を除く））
                exlExcelFile.SetPrintArea(1, intRowIndex, (intRowIndex + 1), 1, (intRowIndexTest - 1),
                    intParamRightEndColumnIndex);
                //20150508-s
                //最下部の高さを維持する
                exlExcelFile.SetPrintLine(intRowIndexTest);
                // The row adjustment has an effect only for variable-lane events; see
                // SetAdjustRowForLaneHendo.
                SetAdjustRowForLaneHendo(intRowIndexTest, exlExcelFile);

                //ラウンド開始位置表示（昔のバージョンに戻しました）
                exlExcelFile.InsertRoundTyakudoriMei();
                //20150508-e

                //20150430s 全プログラム出力において、出力される情報が「第01RDから開始位置をおく」に依存するバグの修正
                //この処理はここで十分　20150508edit
                exlExcelFile.SetPrintLine(intRowIndexTest);
                // Repeats the SetPrintLine and InsertRoundTyakudoriMei pair with the same final
                // row; ExecuteAll does the same at its end.
                exlExcelFile.InsertRoundTyakudoriMei();
                //20150430e

                //最終出力時はテンプレートシートを削除
                if (ValueAllProgramResultOutputLast)
                {
                    // Deletes sheets from 28 down to 1, highest index first, so that removing one
                    // sheet never shifts the index of a sheet that still has to be deleted.
                    for (int intSheetIndex = 28; intSheetIndex > 0; intSheetIndex--)
                    {
                        exlExcelFile.DeleteSheet(intSheetIndex);
                    }
                }

                // EndJob gets the report ID; the reference is set to null only after EndJob
                // returns, so the catch does not dispose a finished workbook.
                exlExcelFile.AllSheetPrintOn();
                exlExcelFile.EndJob(ValueCyohyoID);
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                // On any failure the workbook is disposed and the exception is thrown again to the
                // caller of EXECUTE.
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }
                throw ex;
            }
        }

        /// <summary>
        /// 指定大会のすべてのラウンド名を取得します
        /// </summary>
        /// <param name="exlParamExcelFile">Excel操作クラスオブジェクト</param>
        /// <param name="dtvParamKyougishaInf">競技者情報</param>
        /// <param name="intParamRightEndColumnIndex">右端列ｲﾝﾃﾞｯｸｽ</param>
        /// <param name="dtvLapInfo">ラップ情報</param>
        private void ExecuteAll(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf)
        {
            // Kept outside the try block so the catch below can dispose the workbook if output
            // fails.
            ExcelExClass exlExcelFile = null;            //Excel操作用ｵﾌﾞｼﾞｪｸﾄ
            try
            {

                //総ページ数保存パス格納用
                string strxlsAreaAllFilePath = string.Empty;

                //エクセル出力時ならば出力パスを作成
                if (this.ValueOutputFlg == BaseInfo.prFlgItem.ExcelVisible && !string.IsNullOrEmpty(ValueExcelOutputSavePath))
                {
                    //大会名取得
                    int intDummy1;
                    int intDummy2;
                    string a1 = SQL_Kyogimei(out intDummy1, out intDummy2);

                    //新方式への対応
                    a1 = GetFileNameForKyougiPrint();
                    // SheetMeiCheck changes the name in place before the program-list suffix and
                    // the .xls extension are added.
                    SheetMeiCheck(ref a1);

                    a1 += "_プログラムリスト.xls";
                    // Without Excel-visible output or a save path, strxlsAreaAllFilePath stays
                    // empty when it is passed to ExcelExClass as the output path.
                    strxlsAreaAllFilePath = Path.Combine(ValueExcelOutputSavePath, a1);
                }


                //エクセルファイルの読み込み
                exlExcelFile = new ExcelExClass((ValueOutputFlg), GetTempletePath("\\Printing\\060102プログラムリスト（トラック２列）.xls"), strxlsAreaAllFilePath);
                // Opens the two-column template; unlike the all-programs writer, no sheet is
                // copied or renamed.
                exlExcelFile.Open();

                //各セルフォーマット格納用
                ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();

                //ヘッダー書出し処理
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, exlExcelFile);

                // One title per group from OutputROUNDKUMI, passed to OutputLapHyo2 later.
                List<string> comment = new List<string>();

                int intRowIndexTest = intRowIndex;

                //項目名の取得 (ラウンド、グループ)　20150129a
                DataTable dtCloneKumiInfo = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                // The same round and group walk as ExecuteAllProgramResult. The differences are
                // that ExistsPreviusRound runs at each round start and a legend footer is added
                // afterwards.
                DataView dvKumiInfo = new DataView(dtCloneKumiInfo);
                dvKumiInfo.Sort = "ROUNDNO,KUMINO";
                DataRow drKumiInfo;
                //テーブル化、ビュー、ロウ
                DataTable dt;
                DataView dv;
                DataRow dr;
                //ラウンド、グループ
                int intRoundNo = 0;
                int intPreRoundNo = int.MinValue;
                int intKumiNo = 0;
                bool bAnyTimeRace = false;
                int intQ;
                int intR;
                if (0 < dvKumiInfo.Count)
                {
                    intPreRoundNo = MyParse.TO_Int(dvKumiInfo[0]["ROUNDNO"]);
                    for (intQ = 0; intQ < dvKumiInfo.Count; intQ++)
                    {
                        drKumiInfo = dvKumiInfo[intQ].Row;
                        intR = MyParse.TO_Int(drKumiInfo["ROUNDNO"]);
                        if (intR == 6)
                        {
                            bAnyTimeRace = IsAnyTimeRaceRegKyogi(base.ValueKYOGINO, base.ValueSubNo, intR);
                            break;
                        }
                    }
                }
                //20150129-m

                bool bFlgAddPaging;
                int intRemainder;

                bool bAddKuiki = false;

                SetPositionFirst(ref intRowIndexTest);

                for (int ii = 0; ii < dvKumiInfo.Count; ii++) // dvのDataRowをdrに代入
                {
                    drKumiInfo = dvKumiInfo[ii].Row;
                    intRoundNo = MyParse.TO_Int(drKumiInfo["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(drKumiInfo["KUMINO"]);

                    dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intRoundNo, intKumiNo);
                    dt = dtvParamKyougishaInf.ToTable();
                    dv = new DataView(dt);
                    dv.Sort = dtvParamKyougishaInf.Sort;

                    // The filter pair came from this same view, so index 0 exists.
                    dr = dv[0].Row;
                    //20150129-e
                    m_RoundTyakudoriMei = GetRoundTyakudoriStr(dr, true); //ROUNDNO=06などの後に行う

                    // 改ページ設定存在フラグを初期化
                    bFlgAddPaging = false;
                    // An odd RecordCount means the next group opens a new band, so a page break
                    // goes before it unless a round-heading break is added instead.
                    Math.DivRem(RecordCount, 2, out intRemainder);
                    if (1 == intRemainder)
                    {
                        // 次が上段に印刷される場合は改ページ設定
                        bFlgAddPaging = true;
                    }

                    if (bAddKuiki)
                    {
                        exlExcelFile.AddPageBreakPoint(intRowIndexTest - 2);
                        exlExcelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                        bAddKuiki = false;
                    }
                    else if (bFlgAddPaging)
                    {
                        exlExcelFile.AddPageBreakPoint(intRowIndexTest);
                        exlExcelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                    }


                    // 前ラウンドと異なる場合はポジション確定
                    if (intPreRoundNo != intRoundNo)
                    {
                        // Closes a half-filled band from the previous round and marks the heading
                        // break as pending.
                        SetPositionRound(ref intRowIndexTest);
                        bAddKuiki = true;
                    }

                    // 初回の場合は
                    if (ii == 0 || intPreRoundNo != intRoundNo)
                    {
                        // ラウンド開始位置
                        intPreRoundNo = intRoundNo;

                        //20150129-s
                        // 表彰タイプが選択されていた場合に、前ラウンドの表示ロジックが変わってしまうので、プログラムリストの表彰タイプなしの場合の呼び出しを追加する
                        m_blnExistsPreRound = ExistsPreviusRound(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, intRoundNo);

                        // m_blnExistsPreRound is refreshed for each new round before that round's
                        // heading and groups are written, so it always belongs to the round being
                        // printed.
                        OutputTyakudori2(dr, intRowIndexTest, 1, exlExcelFile, true);
                        //20150129-e

                        intRowIndexTest = intRowIndexTest + 1;
                        exlExcelFile.SetRowHeight(intRowIndexTest, 1, 6, exlWriteFormat);

                        SetPositionFirst(ref intRowIndexTest);
                    }
                    // Writes the group at the cursor and moves the cursor to the next left or
                    // right slot.
                    comment.Add(OutputROUNDKUMI(dv, exlExcelFile, ref intRowIndexTest));

                    // The round 6 heading break is added in this same iteration, so it exists even
                    // when round 6 has only one group and is the last one in the loop.
                    if (6 == intPreRoundNo)
                    {
                        if (bAddKuiki)
                        {
                            exlExcelFile.AddPageBreakPoint(intRowIndexTest - 2);
                            exlExcelFile.AddPageBreakPointRoundmei(m_RoundTyakudoriMei);
                            bAddKuiki = false;
                        }
                    }
                }

                // ラウンドで繰下げを行っている場合におけるタイムレース出力処理
                if (7 == intPreRoundNo)
                {
                    // A round 7 ending adds the untitled time-race top-8 block on a new page.
                    exlExcelFile.AddPageBreakPoint(intRowIndexTest);
                    OutputTimeraceTotal(ref intRowIndexTest, PosCol, exlExcelFile, string.Empty);
                    SetPositionNext(ref intRowIndexTest);
                }
                //エニータイムレースタイムレース上位
                if (bAnyTimeRace)
                {
                    //エニータイムレース集計_競技者番号取得
                    SQL_SELa743 tblAnyTime;
                    // Each aggregate entry for round 6 adds one block, titled from its
                    // registration rows when there are two or more.
                    tblAnyTime = GetAnyTimeRaceSyukeiNo(base.ValueKYOGINO, base.ValueSubNo, 6);
                    SQL_SELa744 tblAnyTimeRace;
                    foreach (SQL_SELa743Unit tAnyTime in tblAnyTime)
                    {
                        //登録グループデータ取得
                        tblAnyTimeRace = GetAnyTimeRaceSyukeiRegInfo(tAnyTime.SYUKEINO);
                        if (tblAnyTimeRace.Items.Length <= 1)
                        {
                            exlExcelFile.AddPageBreakPoint(intRowIndexTest);
                            OutputTimeraceTotal(ref intRowIndexTest, PosCol, exlExcelFile, string.Empty);
                            SetPositionNext(ref intRowIndexTest);
                        }
                        else
                        {
                            foreach (SQL_SELa744Unit tbl in tblAnyTimeRace)
                            {
                                exlExcelFile.AddPageBreakPoint(intRowIndexTest);
                                OutputTimeraceTotal(ref intRowIndexTest, PosCol, exlExcelFile, tbl.SYUKEIMEI);
                                SetPositionNext(ref intRowIndexTest);
                                // Only one pass happens, so only the first registration row's
                                // SYUKEIMEI is used.
                                break;
                            }
                        }

                    }

                }

                //各最終ページ下地調整
                SetPositionFinal(ref intRowIndexTest);

                // The lap table is added only when the event type and the Visible_LapHyo setting
                // both allow it.
                if (mAthleticEvents.TrackLapVisible(this.SyumokuKbn) && IniCov.Visible_LapHyo == true)  // P2ラップ表出力有無フラグ
                {
                    exlExcelFile.AddPageBreakPoint(intRowIndexTest);
                    exlExcelFile.AddPageBreakPointRoundmei(string.Empty);
                    OutputLapHyo2(dtvParamLapInf, comment, ref intRowIndexTest, ref intParamRightEndColumnIndex, exlExcelFile);
                }

                // 凡例（脚注）コメントの表示を行う　20150129a
                string strHanrei = string.Empty;

                // The legend order follows m_BikoCommentSortList, not the order in which codes
                // were printed. Only the yellow-card display code and "(L)" produce legend text,
                // and only if OutputBanhen recorded them. Example: a sort list of "(L)" then the
                // yellow-card code, with both recorded, gives the (L) entry first.
                foreach (string strItem in m_BikoCommentSortList)
                {
                    if (strItem.Equals(CS_YELLOW_CARD_COMMENT_DISP))
                    {
                        if (this.m_HanreiCommnetList.Contains(strItem)) // (YC)表示
                        {
                            // The &07 prefix is added only before the first entry; later entries
                            // are appended after a full-width space.
                            if (String.IsNullOrEmpty(strHanrei))
                            {
                                strHanrei = "&07凡例　(YC)：警告累積1回";
                            }
                            else
                            {
                                strHanrei = strHanrei + "　(YC)：警告累積1回";
                            }
                        }
                    }

                    if (strItem.Equals("(L)"))
                    {
                        if (this.m_HanreiCommnetList.Contains(strItem)) // (L)
                        {
                            if (String.IsNullOrEmpty(strHanrei))
                            {
                                strHanrei = "&07凡例　(L)：以前のラウンドでレーン侵害1回目";
                            }
                            else
                            {
                                strHanrei = strHanrei + "　(L)：以前のラウンドでレーン侵害1回目";
                            }
                        }
                    }
                }
                // No footer is set when neither code appeared in any printed row.
                if (string.IsNullOrEmpty(strHanrei) == false)
                {
                    exlExcelFile.PageLeftFooder(strHanrei);
                }

                // 印刷エリアの設定（A2～右端列の印刷範囲設定,先頭から最後まで（A1を除く））
                exlExcelFile.SetPrintArea(1, intRowIndex, (intRowIndex + 1), 1, (intRowIndexTest - 1),
                    intParamRightEndColumnIndex);

                //ラウンド開始位置表示
                exlExcelFile.SetPrintLine(intRowIndexTest);
                // The row adjustment has an effect only for variable-lane events.
                SetAdjustRowForLaneHendo(intRowIndexTest, exlExcelFile);

                //ラウンド開始位置表示
                exlExcelFile.InsertRoundTyakudoriMei();

                //20150430s 全プログラム出力において、出力される情報が「第01RDから開始位置をおく」に依存するバグの修正
                exlExcelFile.SetPrintLine(intRowIndexTest);
                // Repeats the print-line and round-name insertion with the same final row.
                exlExcelFile.InsertRoundTyakudoriMei();
                //20150430e

                exlExcelFile.AllSheetPrintOn();
                // The reference is cleared after EndJob so the catch only disposes a workbook that
                // did not finish.
                exlExcelFile.EndJob(ValueCyohyoID);
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                // Disposes the workbook when any step fails, then throws the exception again.
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }
                throw ex;
            }
        }

        /// <summary>
        /// 指定大会のすべてのラウンド名を取得します
        /// </summary>
        private void ExecuteCalendaer(DataView dtvParamKyougishaInf, int intParamRightEndColumnIndex, DataView dtvParamLapInf)
        {
            // Distinct round numbers in ascending order; each round becomes its own workbook
            // through ExecuteRound.
            DataTable dt = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO" });
            DataView dv = new DataView(dt);
            dv.Sort = "ROUNDNO";

            //パラメータをローカル退避
            DataTable dtKyougishaInf;
            DataView dvKyougishaInf;
            int intRoundNo;

            for (int i = 0; i < dv.Count; i++)
            {
                //EXCELファイルを複数作成させると似たような処理続けて行い、
                //EXCELファイルに書き出されないファイルが出来てしまう
                //プレビュー出力なら3秒ウェイト
                if (i != 0 && this.ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                {
                    // From the second round on, waits 3 seconds before creating the next workbook
                    // when the output flag is PrintOnly; the first round starts immediately.
                    System.Threading.Thread.Sleep(3000);
                }

                intRoundNo = MyParse.TO_Int(dv[i].Row["ROUNDNO"]);
                // Filters the caller's view to one round and copies it, so that ExecuteRound can
                // filter its own copy by group while this loop keeps filtering the original.
                // Afterwards the caller's view is left with the last round's filter.
                dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0}", intRoundNo);
                dtKyougishaInf = dtvParamKyougishaInf.ToTable();
                dvKyougishaInf = new DataView(dtKyougishaInf);
                dvKyougishaInf.Sort = dtvParamKyougishaInf.Sort;

                // エラーチェックの値をセットする　20150129add
                // ラウンドNOのパラメータを取得する
                // 抽出対象となるラウンドに関して、前ラウンドにNOVELRECORDを含めるか含めないかを判定する為
                m_blnExistsPreRound = ExistsPreviusRound(base.ValueTAIKAINO, base.ValueKYOGINO, base.ValueSubNo, intRoundNo);

                // m_blnExistsPreRound has just been set for this round, before the round's
                // workbook is written.
                ExecuteRound(dvKyougishaInf, intRoundNo, intParamRightEndColumnIndex, dtvParamLapInf);
            }
        }

        /// <summary>
        /// 各ラウンド出力処理
        /// </summary>
        /// <param name="exlExcelFile">Excel操作クラスオブジェクト</param>
        /// <param name="dtvParamKyougishaInf">競技者情報</param>
        /// <param name="intParamRoundNo">ラウンドNO</param>
        /// <param name="intParamRightEndColumnIndex">右端列ｲﾝﾃﾞｯｸｽ</param>
        /// <param name="dtvLapInfo">ラップ情報</param>
        private void ExecuteRound(DataView dtvParamKyougishaInf, int intParamRoundNo, int intParamRightEndColumnIndex, DataView dtvParamLapInf)
        {
            // Declared outside the try block so that the catch can dispose the workbook if writing
            // this round fails.
            ExcelExClass exlExcelFile = null;
            try
            {
                //エクセルファイルの読み込み
                exlExcelFile = new ExcelExClass((ValueOutputFlg), GetTempletePath("\\Printing\\060102プログラムリスト（トラック２列）.xls"), GetOutPath("\\Printing\\060102プログラムリスト（トラック２列）.xls"));
                // Each round reads the same template and writes to the path from GetOutPath.
                exlExcelFile.Open();

                //各セルフォーマット格納用
                ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();

                //エクセルシートを選択
                exlExcelFile.SheetsSelect(1);

                //ヘッダー書出し処理
                int intRowIndex = Output_Header3(intParamRightEndColumnIndex, exlExcelFile);

                //項目名の取得 (ラウンド、グループ)
                DataTable dtCloneKumiInfo = dtvParamKyougishaInf.ToTable(true, new string[] { "ROUNDNO", "KUMINO" });
                // Distinct groups of this single round, in ascending order.
                DataView dvKumiInfo = new DataView(dtCloneKumiInfo);
                dvKumiInfo.Sort = "ROUNDNO,KUMINO";
                DataRow drKumiInfo;
                DataTable dt;
                DataView dv;
                int intKumiNo = 0;
                int intRowIndexTest;
                List<string> comment = new List<string>();

                // ラウンド開始位置表示 //2012-10-01-Y-S（プログラムリストの分け書き機能）
                exlExcelFile.AddPageBreakPoint(intRowIndex + 1); //ラウンド開始位置
                // The break and the round heading share row intRowIndex+1, taken from the first
                // competitor row of the round.
                drKumiInfo = dtvParamKyougishaInf[0].Row;

                OutputTyakudori2(drKumiInfo, intRowIndex + 1, 1, exlExcelFile, true);
                //2012-10-01-Y-E

                intRowIndexTest = intRowIndex + 1 + 1; //行位置

                // Spacer of height 6 below the heading; SetPositionFirst then moves down one more
                // row. Example: Output_Header3 returns 5, the heading goes at 6, the spacer at 7,
                // and the first group at 8.
                exlExcelFile.SetRowHeight(intRowIndexTest, 1, 6, exlWriteFormat);

                SetPositionFirst(ref intRowIndexTest);

                //上記で取得したグループ分繰り返す
                for (int ii = 0; ii < dvKumiInfo.Count; ii++)
                {
                    drKumiInfo = dvKumiInfo[ii].Row;
                    intKumiNo = MyParse.TO_Int(drKumiInfo["KUMINO"]);

                    dtvParamKyougishaInf.RowFilter = string.Format("ROUNDNO = {0} AND KUMINO = {1}", intParamRoundNo, intKumiNo);
                    dt = dtvParamKyougishaInf.ToTable();
                    dv = new DataView(dt);
                    dv.Sort = dtvParamKyougishaInf.Sort;

                    int intQuotient;
                    // DivRem gives the remainder of the 0-based group index. A break before every
                    // even index after the first puts one left/right band of two groups on each
                    // page: groups 0–1, then 2–3, then 4–5.
                    Math.DivRem(ii, 2, out intQuotient);
                    if (ii > 0)
                    {
                        if (intQuotient == 0)
                            exlExcelFile.AddPageBreakPoint(intRowIndexTest);            //改ページ
                    }
                    // Each group goes into the next slot, alternating left and right through
                    // SetPositionNext.
                    comment.Add(OutputROUNDKUMI(dv, exlExcelFile, ref intRowIndexTest));
                }

                //各最終ページ下地調整
                SetPositionFinal(ref intRowIndexTest);

                // The lap-table page break here is added without a round name.
                if (mAthleticEvents.TrackLapVisible(this.SyumokuKbn) && IniCov.Visible_LapHyo == true)  // P2ラップ表出力有無フラグ
                {
                    exlExcelFile.AddPageBreakPoint(intRowIndexTest);
                    OutputLapHyo2(dtvParamLapInf, comment, ref intRowIndexTest, ref intParamRightEndColumnIndex, exlExcelFile);
                }

                // 凡例（脚注）コメントの表示を行う　20150129a
                string strHanrei = string.Empty;

                // Builds the legend the same way as ExecuteAll, from the codes recorded while this
                // round's rows were written.
                foreach (string strItem in m_BikoCommentSortList)
                {
                    if (strItem.Equals(CS_YELLOW_CARD_COMMENT_DISP))
                    {
                        if (this.m_HanreiCommnetList.Contains(strItem)) // (YC)表示
                        {
                            if (String.IsNullOrEmpty(strHanrei))
                            {
                                strHanrei = "&07凡例　(YC)：警告累積1回";
                            }
                            else
                            {
                                strHanrei = strHanrei + "　(YC)：警告累積1回";
                            }
                        }
                    }

                    if (strItem.Equals("(L)"))
                    {
                        if (this.m_HanreiCommnetList.Contains(strItem)) // (L)
                        {
                            if (String.IsNullOrEmpty(strHanrei))
                            {
                                strHanrei = "&07凡例　(L)：以前のラウンドでレーン侵害1回目";
                            }
                            else
                            {
                                strHanrei = strHanrei + "　(L)：以前のラウンドでレーン侵害1回目";
                            }
                        }
                    }
                }

                if (string.IsNullOrEmpty(strHanrei) == false)
                {
                    exlExcelFile.PageLeftFooder(strHanrei);
                }

                // 印刷エリアの設定（A2～右端列の印刷範囲設定,先頭から最後まで（A1を除く））
                exlExcelFile.SetPrintArea(1, intRowIndex, (intRowIndex + 1), 1, (intRowIndexTest - 1),
                    intParamRightEndColumnIndex);

                //ラウンド開始位置表示
                exlExcelFile.SetPrintLine(intRowIndexTest);
                // The row adjustment has an effect only for variable-lane events.
                SetAdjustRowForLaneHendo(intRowIndexTest, exlExcelFile);

                // The reference is cleared after EndJob, so the catch below disposes only a
                // workbook whose output did not finish.
                exlExcelFile.EndJob(ValueCyohyoID);
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                // On failure the workbook is disposed and the exception goes up through
                // ExecuteCalendaer, which stops the remaining rounds.
                if (exlExcelFile != null)
                {
                    exlExcelFile.Dispose();
                    exlExcelFile = null;
                }
                throw ex;
            }
        }

        #region ● ポジション
        /// <summary>
        /// 初期状態へのポジション設定
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        private void SetPositionFirst(ref int intParamRowIndex)
        {
            //列位置
            PosCol = 1;
            //行位置
            intParamRowIndex = intParamRowIndex + 1;
            //行位置
            PosNextRow = intParamRowIndex;
            // PosDefaltRow is the top row of the current band and PosNextRow the lowest row
            // reached so far; both start at the new cursor row.
            PosDefaltRow = intParamRowIndex;
            //件数カウンタ（左右判定用）
            RecordCount = 1;
        }
        /// <summary>
        /// Moves the cursor after a block has been written, using the parity of RecordCount to
        /// switch between the left and right columns.
        /// </summary>
        private void SetPositionNext(ref int intParamRowIndex)
        {
            int iQuotient;
            // The out value of Math.DivRem is the remainder, so the switch sees 1 for an odd count
            // and 0 for an even one.
            Math.DivRem(RecordCount, 2, out iQuotient);

            switch (iQuotient)
            {
                // Odd count means the left block has just ended. Its bottom row is kept in
                // PosNextRow, and the cursor goes back to the top of the band in column 15.
                case 1: // 左出力後
                    {
                        //行位置
                        if (PosNextRow < intParamRowIndex)
                            PosNextRow = intParamRowIndex;

                        intParamRowIndex = PosDefaltRow;
                        //列位置
                        PosCol = 15;
                        break;
                    }
                // Even count means the right block has just ended. The band's bottom is the lower
                // of the two blocks, and the next band starts two rows below it in column 1.
                case 0: // 右出力後
                    {
                        //行位置
                        if (PosNextRow < intParamRowIndex)
                            PosNextRow = intParamRowIndex;

                        // Example: band top 11, left block ends at 40 and right block at 38, so
                        // PosNextRow stays 40 and the next band starts at row 42.
                        intParamRowIndex = PosNextRow + 2;
                        PosDefaltRow = intParamRowIndex;
                        PosNextRow = intParamRowIndex;

                        //列位置
                        PosCol = 1;
                        break;
                    }
            }
            // Incremented on every call, so the parity flips with each block placed.
            RecordCount = RecordCount + 1;

        }

        /// <summary>
        /// ラウンド開始位置以下を修正する
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        private void SetPositionRound(ref int intParamRowIndex)
        {
            int iQuotient;
            // An even count means the last band has its left slot filled and its right slot empty.
            Math.DivRem(RecordCount, 2, out iQuotient);

            //最終出力が右配置の場合、画面上は下にデータはないので、行開始位置表示をいれておしりを決める
            switch (iQuotient)
            {
                case 1: break;
                // Closing the half-filled band moves the cursor below the left block, so the new
                // round does not start beside it. With an odd count the cursor is already at the
                // start of a fresh band.
                case 0:
                    {
                        //ポジション確定
                        SetPositionNext(ref intParamRowIndex);
                        break;
                    }
            }
        }
        private void SetPositionFinal(ref int intParamRowIndex)
        {
            int iQuotient;
            // Chooses the final cursor row, one row below the last print row, from the state of
            // the last band.
            Math.DivRem(RecordCount, 2, out iQuotient);

            //最終出力が右配置の場合、画面上は下にデータはないので、行開始位置表示をいれておしりを決める
            switch (iQuotient)
            {
                // Odd count means the last band was closed by SetPositionNext, which left
                // PosNextRow two rows below the taller block. Example: a block ending at 40 sets
                // PosNextRow to 42, so the cursor becomes 41 and the print area ends at 40.
                case 1:
                    {
                        //ポジション確定
                        intParamRowIndex = PosNextRow - 1;
                        break;
                    }
                // Even count means only a left block is in the last band and the cursor is at the
                // band top, so that block's bottom is used. Example: a left block ending at 40
                // gives 40, so the print area ends at 39.
                case 0:
                    {
                        //ポジション確定
                        intParamRowIndex = PosNextRow;
                        break;
                    }
            }
        }


        #endregion

        /// <summary>
        /// グループ出力処理
        /// </summary>
        /// <param name="dtvParamKyougishaInf">各ラウンドの競技者情報</param>
        /// <param name="exlParamExcelFile">Excel操作ｸﾗｽｵﾌﾞｼﾞｪｸﾄ</param>
        private string OutputROUNDKUMI(DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamRowIndex)
        {
            // Group-level fields come from the first row; every row in the view has the same
            // ROUNDNO and KUMINO because of the caller's filter.
            DataRow drKyougisyaInf = dtvParamKyougishaInf[0].Row;
            //ラウンド
            int intRoundNo = MyParse.TO_Int(drKyougisyaInf["ROUNDNO"]);
            //ラウンド名称
            string strRound = MyParse.TO_Char(drKyougisyaInf["ROUNDMEI"]);
            //グループNo
            int intKumiNo = MyParse.TO_Int(drKyougisyaInf["KUMINO"]);
            //グループ数
            int intKumisuu = MyParse.TO_Int(drKyougisyaInf["KUMISUU"]);

            //レーン番号
            int intLane = MyParse.TO_Int(drKyougisyaInf["LANE"]);

            Hashtable htCheck = new Hashtable();
            //競技コード存在チェック用ハッシュ:ハッシュキー競技コード

            //グループ出力
            OutputKumi2(intRoundNo, intKumiNo, intParamRowIndex, PosCol, exlParamExcelFile);
            //風力出力
            OutputKaze(intParamRowIndex, (PosCol + 12), exlParamExcelFile);

            //項目名の行位置をｲﾝｸﾘﾒﾝﾄ
            intParamRowIndex = intParamRowIndex + 1;

            //グループヘッダー出力
            OutputKumiHeader(PosCol, intRoundNo, ref intParamRowIndex, exlParamExcelFile);

            // The title row uses the cursor row and the header the row after it. OutputMainList
            // moves the cursor past all lane rows, and SetPositionNext then places the next slot.
            OutputMainList(dtvParamKyougishaInf, exlParamExcelFile, ref intParamRowIndex, PosCol);

            //位置決定
            SetPositionNext(ref intParamRowIndex);
            // The title is built from round number, round name, group count and group number,
            // together with XmlCov.LastRoundCheck for this round.
            return RoundTitle(intRoundNo, strRound, intKumisuu, intKumiNo, XmlCov.LastRoundCheck(intRoundNo));
        }

        /// <summary>
        /// プログラムリスト本体
        /// </summary>
        /// <param name="dtvParamKyougishaInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamRowIndex"></param>
        private void OutputMainList(DataView dtvParamKyougishaInf, ExcelExClass exlParamExcelFile, ref int intParamRowIndex, int intParamColumnStartIndex)
        {
            // Round and lane are read from the first row to decide between an empty group and a
            // normal list.
            DataRow drKyougisyaInf = dtvParamKyougishaInf[0].Row;
            //ラウンド
            int intRoundNo = MyParse.TO_Int(drKyougisyaInf["ROUNDNO"]);

            //レーン
            int intLane = MyParse.TO_Int(drKyougisyaInf["LANE"]);

            // 空くみ分岐2015/01/20-s
            if (intLane == int.MinValue)
            {
                // A first row whose LANE converts to int.MinValue is treated as an empty group.
                // BrankKUMI draws blank lane rows and returns the moved cursor.
                intParamRowIndex = this.BrankKUMI(intRoundNo, intParamRowIndex, intParamColumnStartIndex, exlParamExcelFile);
                return;
            }
            //空くみ分岐2015/01/20-e

            //1グループ最大表示数取得
            int intLaneMin;
            int intLaneMax;
            // intLaneMin is the first lane and intLaneMax is the number of lanes to print, since
            // the fixed-lane loop runs from intLaneMin for intLaneMax lanes.
            XmlCov.RoundChkLane(intRoundNo, out intLaneMin, out intLaneMax);

            //固定コースか変動コースかの取得処理
            int intCounter = 0;
            AthleticEvents.LANETYPE eLane = mAthleticEvents.GetLaneType(this.SyumokuKbn);
            bool bflg;

            switch (eLane)
            {
                case AthleticEvents.LANETYPE.KOTEI:
                    {
                        //固定コースの場合でも、エクセルで運動場定義されていない時は、変動レーンの
                        //動作がおきていた。運動場定義時のレーン最大値で動くように
                        if (XmlCov.KoteiRow + 1 < intLaneMax)
                        {
                            // For fixed lanes the lane count is capped at XmlCov.KoteiRow + 1.
                            intLaneMax = XmlCov.KoteiRow + 1;
                        }
                        // 固定コースか変動コースかの判定
                        //カウンタをセット
                        int ii = 0;
                        for (; ii < dtvParamKyougishaInf.Count; ii++)
                        {
                            drKyougisyaInf = dtvParamKyougishaInf[ii].Row;
                            intLane = MyParse.TO_Int(drKyougisyaInf["LANE"]);

                            // Skips rows whose lane is below the first lane of the round, leaving
                            // ii at the first row that can be printed.
                            if (intLaneMin <= intLane) break;
                        }


                        //プログラムリスト出力
                        for (int ilane = intLaneMin; ilane < (intLaneMin + intLaneMax); ilane++)
                        {
                            // Walks the lanes in order and uses up a competitor row only when its
                            // lane matches, so rows must be in ascending lane order with at most
                            // one row per lane. Example: lanes 1–8 with competitors in 2, 3 and 5
                            // print three competitors and blank lanes 1, 4, 6, 7 and 8, 16 rows in
                            // all.
                            bflg = true;
                            if (ii < dtvParamKyougishaInf.Count)
                            {
                                drKyougisyaInf = dtvParamKyougishaInf[ii].Row;
                                intLane = MyParse.TO_Int(drKyougisyaInf["LANE"]);
                                if (intLane == ilane)
                                {
                                    //競技者情報の出力
                                    OutputBanhen(drKyougisyaInf, intParamRowIndex, intParamColumnStartIndex, exlParamExcelFile);
                                    ii++;
                                    bflg = false;
                                }
                            }

                            //レーン番号情報の出力
                            if (bflg)
                            {
                                BrankLane(intParamRowIndex, intParamColumnStartIndex, ilane, exlParamExcelFile);
                            }
                            // Every lane slot takes two rows, whether it is filled or blank.
                            intParamRowIndex = intParamRowIndex + 2;
                            // intCounter ends at the last lane printed, and the padding loop adds
                            // two rows per lane up to LaneMax - 1. With first lane 1, every
                            // fixed-lane group takes LaneMax - 1 slots. Example: LaneMax 10 with
                            // lanes 1–8 gives intCounter 8 and adds one slot of two rows.
                            intCounter = ilane;
                        }

                        //1グループ最大表示数以下のデータ数の場合は、1グループ最大表示数まで
                        //行位置を数えていく
                        for (int ij = intCounter; ij < LaneMax - 1; ij++)
                        {
                            //行位置を２行ｲﾝｸﾘﾒﾝﾄ
                            intParamRowIndex = intParamRowIndex + 2;
                        }
                        break;
                    }
                // Variable lanes print one two-row slot per competitor row in view order, with no
                // blank slots and no padding, so the group's height depends on the number of
                // entries.
                case AthleticEvents.LANETYPE.HENDOU:
                    {
                        //変動コースの時は人数分のデータをもらっている
                        //競技者人数まで
                        //競技者情報出力
                        for (int ii = 0; ii < dtvParamKyougishaInf.Count; ii++)
                        {
                            drKyougisyaInf = dtvParamKyougishaInf[ii].Row;

                            intRoundNo = MyParse.TO_Int(drKyougisyaInf["ROUNDNO"]);
                            int iKumi = MyParse.TO_Int(drKyougisyaInf["KUMINO"]);
                            intLane = MyParse.TO_Int(drKyougisyaInf["LANE"]);

                            //競技者情報出力
                            OutputBanhen(drKyougisyaInf, intParamRowIndex, intParamColumnStartIndex, exlParamExcelFile);
                            intParamRowIndex = intParamRowIndex + 2;
                        }
                        break;
                    }
            }

        }
        /// <summary>
        /// 空グルーㇷ゚
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private int BrankKUMI(int intParamRoundNo, int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile)
        {
            // Draws an empty group for a round with no competitors and returns the row after the
            // last slot.
            ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();
            int intLaneMin;
            int intLaneMax;

            //固定コースか変動コースかの取得処理
            switch (mAthleticEvents.GetLaneType(this.SyumokuKbn))
            {
                case AthleticEvents.LANETYPE.HENDOU:
                    {
                        intLaneMin = 1;
                        // For variable lanes, the blank group shows lanes 1 to the count
                        // GetkaraLaneSuu gives for the round.
                        intLaneMax = GetkaraLaneSuu(intParamRoundNo);
                        break;
                    }
                case AthleticEvents.LANETYPE.KOTEI:
                default:
                    {
                        // Fixed lanes, and any other lane type, take the lane range for the round.
                        // When the count equals LaneMax, a Lane_Num setting from PrivateProFile
                        // can replace it.
                        XmlCov.RoundChkLane(intParamRoundNo, out intLaneMin, out intLaneMax);

                        if (intLaneMax == LaneMax)
                        {
                            int intPrivateLAneMax = MyParse.TO_Int(PrivateProFile.Lane_Num);

                            // A Lane_Num that MyParse.TO_Int turns into int.MinValue counts as
                            // unset, and LaneMax is kept.
                            if (intPrivateLAneMax != int.MinValue)
                                intLaneMax = intPrivateLAneMax;
                            else
                                intLaneMax = LaneMax;
                        }


                        break;
                    }
            }


            // ilane counts the slots written, starting at 1, separately from the lane number shown
            // in each slot.
            int ilane = 1;                                  //レーン
            // Each slot has two rows of height 10.5, with the lane number on the lower row and
            // short underlines at column offsets 2, 4, 6, 7, 8, 10 and 12.
            for (int ii = intLaneMin; ii < (intLaneMin + intLaneMax); ii++)
            {
                //行高さ（データ用）
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10.5, exlWriteFormat);
                //行高さ（レーン）
                exlParamExcelFile.SetRowHeight(intParamRowIndex + 1, 1, 10.5, exlWriteFormat);

                //レーン
                exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex, ii.ToString());

                //グループヘッダー
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex + 2, intParamRowIndex + 1, intParamColumnIndex + 2);    //登番
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex + 4, intParamRowIndex + 1, intParamColumnIndex + 4);    //氏名
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex + 6, intParamRowIndex + 1, intParamColumnIndex + 6);    //所属

                //グループヘッダー
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex + 7, intParamRowIndex + 1, intParamColumnIndex + 7);
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex + 8, intParamRowIndex + 1, intParamColumnIndex + 8);
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex + 10, intParamRowIndex + 1, intParamColumnIndex + 10);
                exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex + 12, intParamRowIndex + 1, intParamColumnIndex + 12);

                // Each blank slot takes two rows, like a competitor slot.
                intParamRowIndex = intParamRowIndex + 2;
                ilane = ilane + 1;
            }

            //グループ人数以下の場合
            for (; ilane < LaneMax; ilane++)
            {
                //行高さ（データ用）
                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10.5, exlWriteFormat);
                //行高さ（レーン）
                exlParamExcelFile.SetRowHeight(intParamRowIndex + 1, 1, 10.5, exlWriteFormat);

                // Padding sets row heights only, with no text or lines, until ilane reaches
                // LaneMax, which gives LaneMax - 1 slots when fewer lanes were drawn. Example: 8
                // lanes with LaneMax 10 add one more slot.
                intParamRowIndex = intParamRowIndex + 2;
            }
            // The caller continues from this row.
            return intParamRowIndex;
        }

        /// <summary>
        /// 空レーンの書式
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="intParamLane"></param>
        /// <param name="exlParamExcelFile"></param>
        private void BrankLane(int intParamRowIndex, int intParamColumnIndex, int intParamLane, ExcelExClass exlParamExcelFile)
        {
            // Blank slot for a fixed lane with no competitor. It matches OutputBanhen's two rows
            // of height 10.5 and its lower-row lines: one across offsets 0–8 and single cells at
            // offsets 10 and 12.
            ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();

            //行高さ（データ用）
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10.5, exlWriteFormat);
            //行高さ（レーン）
            exlParamExcelFile.SetRowHeight(intParamRowIndex + 1, 1, 10.5, exlWriteFormat);

            //レーン
            exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnIndex, intParamLane.ToString());

            //グループ名
            exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex, intParamRowIndex + 1, intParamColumnIndex + 8);

            //順位
            exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex + 10, intParamRowIndex + 1, intParamColumnIndex + 10);
            //グループ名
            exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnIndex + 12, intParamRowIndex + 1, intParamColumnIndex + 12);
        }
        /// <summary>
        /// プログラムリスト用合計列出力
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputTimeraceTotal(ref int intParamRowIndex, int intParamColumnIndex, ExcelExClass exlParamExcelFile, string strTitle)
        {
            // Writes a time-race top-8 block at the given column and moves the row cursor to just
            // below it.
            ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();

            //プログラムリスト用合計列のフォーマットを確立
            exlWriteFormat.SetFontSize = 11;
            exlWriteFormat.SetFontBold = true;
            exlWriteFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
            exlWriteFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;

            // With no title the fixed heading goes into the first cell. With a title, 13 columns
            // are merged first and the title is followed by the combined top-8 suffix.
            if (string.IsNullOrEmpty(strTitle) == true)
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, "タイムレース上位8位", exlWriteFormat);
            }
            else
            {
                exlParamExcelFile.MergeCells(intParamRowIndex, intParamColumnIndex, intParamRowIndex, intParamColumnIndex + 12);
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnIndex, strTitle + " 上位8位(合算)", exlWriteFormat);
            }
            // The title row gets height 15, taller than the 10.5 rows used for lanes.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, exlWriteFormat);
            intParamRowIndex = intParamRowIndex + 1;

            //プログラムリスト用合計列の列名出力
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex, "順位");
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 2, "ﾅﾝﾊﾞｰ");
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 4, "氏名");
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 6, "所属");
            exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex + 10, "記録");
            // The column-name row is underlined from the start column to offset 12.
            exlParamExcelFile.Line(intParamRowIndex, intParamColumnIndex, intParamRowIndex, intParamColumnIndex + 12);

            //8行分出力
            for (int i = 0; i < 8; i++)
            {
                // Rank rows are two rows apart, starting two rows below the column names, and one
                // more row is added after rank 8. Example: title at R, names at R+1, ranks at R+3
                // to R+17, and the returned cursor at R+18.
                intParamRowIndex = intParamRowIndex + 2;//1件につき行を2行ｲﾝｸﾘﾒﾝﾄ
                //順位番号出力
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnIndex, (i + 1).ToString());
                //登番
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 2, intParamRowIndex, intParamColumnIndex + 2);
                //氏名
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 4, intParamRowIndex, intParamColumnIndex + 4);
                //所属
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 6, intParamRowIndex, intParamColumnIndex + 8);
                //記録
                exlParamExcelFile.Line3(intParamRowIndex, intParamColumnIndex + 10, intParamRowIndex, intParamColumnIndex + 12);
            }

            //合計表の1下に空き行を開ける
            intParamRowIndex = intParamRowIndex + 1;
        }

        /// <summary>
        /// グループヘッダー出力処理
        /// </summary>
        /// <param name="eParamKyogiKBN">競技区分</param>
        /// <param name="exlParamExcelFile">Excel操作ｸﾗｽｵﾌﾞｼﾞｪｸﾄ</param>
        private void OutputKumiHeader(int intParamColumnStartIndex, int intParamRoundNo, ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            //セルのフォーマットを確立:標準
            ExcelWriteFormat exlWriteFormat_General = new ExcelWriteFormat();
            // Four formats that differ only in horizontal alignment: general, right, left and
            // centred.
            exlWriteFormat_General.SetYokoIchi = Excel.XlHAlign.xlHAlignGeneral;

            //セルのフォーマットを確立:右寄せ
            ExcelWriteFormat exlWriteFormat_Right = new ExcelWriteFormat();
            exlWriteFormat_Right.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

            //セルのフォーマットを確立:左寄せ
            ExcelWriteFormat exlWriteFormat_Left = new ExcelWriteFormat();
            exlWriteFormat_Left.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

            //セルのフォーマットを確立:中央寄せ
            ExcelWriteFormat exlWriteFormat_H = new ExcelWriteFormat();
            exlWriteFormat_H.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

            // The lane heading text comes from XmlCov.LeanTitle and differs by event.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10.5, exlWriteFormat_H);
            //項目名の見出し(種目により異なる)
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStartIndex, XmlCov.LeanTitle(), exlWriteFormat_H);

            //登番号
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStartIndex + 2, "ﾅﾝﾊﾞｰ", exlWriteFormat_H);
            //氏名
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStartIndex + 4, "氏名", exlWriteFormat_General);
            //所属
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStartIndex + 6, "所属", exlWriteFormat_General);

            // The qualifying-record heading at offset 8 appears only when PrintShikakuKiroku
            // parses to 1; OutputBanhen writes the values under the same test.
            int iPrintShikakuKiroku = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);

            //有効資格記録
            if (iPrintShikakuKiroku == 1)
            {
                exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStartIndex + 8,
                                                            XmlCov.BeforeKirokuTitle(intParamRoundNo), exlWriteFormat_H);
            }

            //順位
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStartIndex + 10, "順位", exlWriteFormat_H);
            //記録
            exlParamExcelFile.Write2(intParamRowIndex, intParamColumnStartIndex + 12, "記録", exlWriteFormat_Left);
            // The header row is underlined across offsets 0–12, the width of one block.
            exlParamExcelFile.Line(intParamRowIndex, intParamColumnStartIndex, intParamRowIndex, intParamColumnStartIndex + 12);

            //項目名の次の行へ
            intParamRowIndex = intParamRowIndex + 1;
        }

        /// <summary>
        /// グループヘッダー出力処理
        /// </summary>
        /// <param name="eParamKyogiKBN">競技区分</param>
        /// <param name="exlParamExcelFile">Excel操作ｸﾗｽｵﾌﾞｼﾞｪｸﾄ</param>
        private void OutputBanhen(DataRow dtrParamKyougishaInf, int intParamRowIndex, int intParamColumnStartIndex, ExcelExClass exlParamExcelFile)
        {
            // Each competitor takes two rows of height 10.5: kana name and club name on the upper
            // row; lane, number, full name, affiliation, remarks, record and OP mark on the lower
            // row.
            ExcelWriteFormat exlWriteFormat_H = new ExcelWriteFormat();

            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 10.5, exlWriteFormat_H);
            exlParamExcelFile.SetRowHeight(intParamRowIndex + 1, 1, 10.5, exlWriteFormat_H);

            //レーン
            exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnStartIndex, MyParse.TO_Char(MyParse.TO_Int(dtrParamKyougishaInf["LANE"])));
            //登番
            exlParamExcelFile.Write(intParamRowIndex + 1, (intParamColumnStartIndex + 2),
                Write_KyogisyaNumber(MyParse.TO_Char(dtrParamKyougishaInf["NUMBER1"]), MyParse.TO_Int(dtrParamKyougishaInf["NUMBER2"])));
            //氏名
            exlParamExcelFile.Write(intParamRowIndex, (intParamColumnStartIndex + 4), MyParse.TO_Char(dtrParamKyougishaInf["KYOGISYAKANA"]));
            exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStartIndex + 4);

            // 競技者の氏名に漢字、学年、性別を付けたものに -------------------- ここから
            exlParamExcelFile.Write(intParamRowIndex + 1, (intParamColumnStartIndex + 4), IniCov.Write_Shimei
            (MyParse.TO_Char(dtrParamKyougishaInf["KYOGISYAMEI"]),
            MyParse.TO_Char(dtrParamKyougishaInf["GAKUNEN"]),
            MyParse.TO_Char(dtrParamKyougishaInf["SEINEN"])
            ));
            exlParamExcelFile.TextFit(intParamRowIndex + 1, (intParamColumnStartIndex + 4));

            // 所属（記録証処理用設定を参照し、表示非表示を判定する） 20150129add
            if (IniCov.Visible_Syozokuchi)
            {
                // The club name is written only when Visible_Syozokuchi is on; the TextFit after
                // it runs either way.
                exlParamExcelFile.Write(intParamRowIndex, intParamColumnStartIndex + 6, MyParse.TO_Char(dtrParamKyougishaInf["KOJINSYOZOKUTIMEI"]));//クラブ名
            }
            exlParamExcelFile.TextFit(intParamRowIndex, intParamColumnStartIndex + 6);
            //20150129-e

            // 所属（記録証処理用設定を参照し、表示非表示を判定する） 20150129add
            if (IniCov.Visible_Syozoku)
            {
                // The affiliation on the lower row is written only when Visible_Syozoku is on.
                exlParamExcelFile.Write(intParamRowIndex + 1, intParamColumnStartIndex + 6, MyParse.TO_Char(dtrParamKyougishaInf["SYOZOKUMEI"]));
            }

            // 所属（記録証処理用設定を参照し、表示非表示を判定する） 20150129add
            exlParamExcelFile.TextFit(intParamRowIndex + 1, intParamColumnStartIndex + 6);

            //凡例（出場区分処理用設定を参照し、表示非表示を判定する） 20150129add
            string strComment = GetBikoStrting(base.ValueKYOGINO,
                MyParse.TO_Int(dtrParamKyougishaInf["SUBNO"]),
                                MyParse.TO_Int(dtrParamKyougishaInf["ROUNDNO"]),
                                MyParse.TO_Char(dtrParamKyougishaInf["EXTEND7"]), //競技者中間情報テーブルの特優コードを採用
                                MyParse.TO_Char(dtrParamKyougishaInf["EXTEND8"])  //競技者中間情報テーブルの特優コードを採用
                                );
            // Remark codes are separated by commas. Each new code is added to m_HanreiCommnetList
            // once, and ExecuteAll and ExecuteRound use that list to choose the legend entries for
            // the footer.
            if (String.IsNullOrEmpty(strComment) == false)
            {
                string[] strCommentSplit = strComment.Split(new char[] { ',' });
                foreach (string strItem in strCommentSplit)
                {
                    if (this.m_HanreiCommnetList.Contains(strItem) == false)
                    {
                        this.m_HanreiCommnetList.Add(strItem);
                    }
                }

                // The whole remark string, commas included, is written centred at offset 7 on the
                // lower row.
                exlParamExcelFile.Write4(intParamRowIndex + 1, (intParamColumnStartIndex + 7), strComment, Excel.XlHAlign.xlHAlignCenter);
                exlParamExcelFile.TextFit(intParamRowIndex + 1, (intParamColumnStartIndex + 7));
            }
            //20150129-e

            //有効資格記録
            int iPrintShikakuKiroku = MyParse.TO_Int(PrivateProFile.PrintShikakuKiroku);

            if (iPrintShikakuKiroku == 1)
            {
                int intRoundNo = MyParse.TO_Int(dtrParamKyougishaInf["ROUNDNO"]);

                // In the round equal to RoundCodeByFirstYosen, the value comes from
                // SANKAKYOGI_KIROKU and its flag, formatted by XmlCov.Write_Kiroku. In other
                // rounds GetKirokuBf builds it from the row.
                if (intRoundNo == XmlCov.RoundCodeByFirstYosen)
                {
                    //記録をには、競技場情報テーブルの参加標準記録
                    decimal decKiroku = MyParse.TO_Decimal(dtrParamKyougishaInf["SANKAKYOGI_KIROKU"]);
                    int iKirokuFlg = MyParse.TO_Int(dtrParamKyougishaInf["SANKAKYOGI_KIROKUFLG"]);
                    string strKiroku = XmlCov.Write_Kiroku(KirokuKbn, SyumokuKbn, decKiroku, iKirokuFlg);
                    exlParamExcelFile.Write(intParamRowIndex + 1, (intParamColumnStartIndex + 8), strKiroku);
                    exlParamExcelFile.TextFit(intParamRowIndex + 1, (intParamColumnStartIndex + 8));
                }
                else
                {
                    string strKiroku = GetKirokuBf(dtrParamKyougishaInf);
                    exlParamExcelFile.Write(intParamRowIndex + 1, (intParamColumnStartIndex + 8), strKiroku);
                    exlParamExcelFile.TextFit(intParamRowIndex + 1, (intParamColumnStartIndex + 8));
                }
            }

            //OP記録表示
            int iOP = MyParse.TO_Int(dtrParamKyougishaInf["OPENFLG"]);
            // OPENFLG 1 puts OP in the rank column of the lower row.
            if (iOP == 1)
            {
                exlParamExcelFile.Write4(intParamRowIndex + 1, (intParamColumnStartIndex + 10), "OP", Excel.XlHAlign.xlHAlignCenter);
            }

            //下線
            exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnStartIndex, intParamRowIndex + 1, intParamColumnStartIndex + 8);
            //順位
            exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnStartIndex + 10, intParamRowIndex + 1, intParamColumnStartIndex + 10);
            //グループ名
            exlParamExcelFile.Line3(intParamRowIndex + 1, intParamColumnStartIndex + 12, intParamRowIndex + 1, intParamColumnStartIndex + 12);

            // The upper row gets font size 7 with bottom alignment and the lower row size 8, both
            // across offsets 0–16. The same format object is cleared between the two uses.
            ExcelWriteFormat exlWriteFormat = new ExcelWriteFormat();
            exlWriteFormat.SetFontSize = 7;
            exlWriteFormat.SetTateIchi = Excel.XlVAlign.xlVAlignBottom;
            exlParamExcelFile.SetFormat(intParamRowIndex, (intParamColumnStartIndex), intParamRowIndex, (intParamColumnStartIndex + 16), exlWriteFormat);
            exlWriteFormat.Clear();
            exlWriteFormat.SetFontSize = 8;
            exlParamExcelFile.SetFormat(intParamRowIndex + 1, (intParamColumnStartIndex), intParamRowIndex + 1, (intParamColumnStartIndex + 16), exlWriteFormat);
        }
        #endregion

        /// <summary>
        /// 修正対象の行インデックスを渡し、対象となる行を調整する
        /// </summary>
        /// <param name="intParamRowIndex_Row">修正を対象となる行インデックス</param>
        /// <param name="exlParamExcelFile">エクセルクラス</param>
        private void SetAdjustRowForLaneHendo(int intParamRowIndex_Row, ExcelExClass exlParamExcelFile)
        {
            // Only variable-lane events reach SetAdjustRow; every other lane type returns without
            // changing the sheet.
            AthleticEvents.LANETYPE eLane = mAthleticEvents.GetLaneType(this.SyumokuKbn);
            switch (eLane)
            {
                case AthleticEvents.LANETYPE.HENDOU: break;
                default: return;
            }

            exlParamExcelFile.SetAdjustRow(intParamRowIndex_Row);
        }
    }
}
