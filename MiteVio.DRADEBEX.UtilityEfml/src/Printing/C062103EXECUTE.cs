#region Header
//=========================================================================================
//
//  ファイル名: 062103_2.cs
//　概　　要    :  
//
//-----------------------------------------------------------------------------------------
//
//
//  作　成　日  ：  2010.04.23
//  更　新　日  ：  2011.06.09
//  更　新　日  ：  2011.06.27
//
//=========================================================================================
#endregion
using System;
using System.Data;

using Excel = Microsoft.Office.Interop.Excel;

using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// ロールコールリスト（駅伝オーダー表）
    /// 　「記録用紙（ロングリレー用）」から改変
    /// </summary>
    internal class C062103EXECUTE : BaseExecute
    {
        #region ==== フィールド定義 ====

        /// <summary>
        /// 記録一覧（XML）のアクセスオブジェクト
        /// </summary>
        protected RecordingUnits RecordingUnits;

        /// <summary>
        /// 出欠（XML）のアクセスオブジェクト
        /// </summary>
        protected Attendance Attendance;

        #endregion

        #region ==== メソッド定義 ====

        #region -- コンストラクタ --

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal C062103EXECUTE()
        {
            //ロールコール表を出力する
            this.RollCallCyohyo = true;

            //プログラムは出力しない
            this.ProgramCyohyo = false;
        }

        #endregion

        #region -- EXECUTE　処理実行（親メソッド）　--
        /// <summary>
        ///  --  EXECUTE　処理実行（親メソッド）　--
        /// </summary>
        internal void EXECUTE()
        {
            //出力範囲の右端の列位置
            int intExcelRightEndColumnIndex = 17;
            // Shared read cursor into the sorted result view. It is passed by reference through
            // ExecuteRound, ExecuteKUMI and OutputROUNDKUMI, and each of them advances it, so the
            // loop below resumes at the first row not yet printed.
            int intShoriCount = 0;

            DataView dtvEkidenInf = null;
            // Both helpers must exist before any output starts, because OutputBanhen reads
            // Attendance for the attendance column and OutputTyakudori reads RecordingUnits to
            // format records.
            Attendance = new Attendance();
            RecordingUnits = new RecordingUnits();

            try
            {
                //駅伝記録情報を取得
                dtvEkidenInf = this.SQLMain();
                // An empty result view skips the loop, so no workbook is opened.
                while (intShoriCount < dtvEkidenInf.Count)
                {
                    // Each call opens its own workbook and consumes the rows of one
                    // round-and-group pair. For example, rows keyed (1,1), (1,1), (1,2) give two
                    // workbooks: one for group 1 with two teams, then one for group 2.
                    ExecuteRound(dtvEkidenInf, ref intShoriCount, intExcelRightEndColumnIndex);
                }
            }
            finally
            {
                // Cleared in finally so the reference is dropped even when a round fails partway;
                // Attendance stays assigned.
                RecordingUnits = null;
            }
        }
        #endregion

        #region -- ExecuteRound　ラウンド処理　--

        /// <summary>
        /// ExecuteRound　ラウンド処理
        /// </summary>
        /// <param name="dtvParamEkidenInf"></param> 
        /// <param name="intParamShoriCount"></param> 
        /// <param name="intParamExcelRightEndColumnIndex"></param> 
        private void ExecuteRound(DataView dtvParamEkidenInf, ref int intParamShoriCount, int intParamExcelRightEndColumnIndex)
        {
            // Key of the round and group this workbook covers, taken from the first unread row;
            // each loop pass compares the current row's key against it.
            int intOldRoundNo = int.MinValue;
            int intRoundNo = int.MinValue;

            int intOldKumiNo = int.MinValue;
            int intKumiNo = int.MinValue;


            // Row returned by Output_Header3 after it writes the heading on the template; every
            // group sheet copied from the template places its rows relative to it.
            int intExcelHeaderRowIndex = 0;
            // The template and the output share the same relative file name, resolved once under
            // the template folder and once under the output folder.
            ExcelExClass exlExcelFile = new ExcelExClass(this.ValueOutputFlg, this.GetTempletePath("\\Printing\\062103ロールコールリスト(駅伝オーダー表).xls"),
                                                                            this.GetOutPath("\\Printing\\062103ロールコールリスト(駅伝オーダー表).xls"));

            // The finally below disposes the workbook even when a query or a write throws, so a
            // failing group still releases its Excel process.
            try
            {
                //エクセルプロセスオープン
                exlExcelFile.Open();

                //データの先頭行をセット
                intOldRoundNo = MyParse.TO_Int(dtvParamEkidenInf[intParamShoriCount].Row["ROUNDNO"]);
                intOldKumiNo = MyParse.TO_Int(dtvParamEkidenInf[intParamShoriCount].Row["KUMINO"]);

                //テンプレートのｼｰﾄを選択
                exlExcelFile.SheetsSelect(1);

                //見出し部分を表示してヘッダー出力後のExcel行位置を取得
                intExcelHeaderRowIndex = Output_Header3(intParamExcelRightEndColumnIndex, exlExcelFile);

                //指定ラウンドのループ
                while (intParamShoriCount < dtvParamEkidenInf.Count)
                {
                    intRoundNo = MyParse.TO_Int(dtvParamEkidenInf[intParamShoriCount].Row["ROUNDNO"]);
                    intKumiNo = MyParse.TO_Int(dtvParamEkidenInf[intParamShoriCount].Row["KUMINO"]);

                    // Rows are sorted by round, group and lane, so the first differing key marks
                    // the end of this workbook's rows. The cursor stays on that row for the next
                    // ExecuteRound call.
                    if (intRoundNo != intOldRoundNo || intKumiNo != intOldKumiNo)
                    {
                        break;
                    }

                    // Each call copies the template into a new sheet and advances the cursor; the
                    // loop calls it again only while rows with the same key remain.
                    ExecuteKUMI(dtvParamEkidenInf, ref intParamShoriCount, exlExcelFile, intExcelHeaderRowIndex, intParamExcelRightEndColumnIndex);
                }
                
                //テンプレートのSheetをDelete
                exlExcelFile.DeleteSheet(1);

                // 各シートのページプレビュー情報
                exlExcelFile.AllSheetPrintOn();
                //ページ設定、ｽﾌﾟｰｸﾞﾙ作成
                exlExcelFile.EndJob(this.ValueCyohyoID);
            }
            finally
            {
                // Runs after EndJob on success and after any exception, releasing the Excel
                // process held by this workbook.
                exlExcelFile.Dispose();
                exlExcelFile = null;
            }
        }
        #endregion

        #region -- ExecuteKUMI　組データ処理　--

        /// <summary>
        /// ExecuteKUMI　組データ処理
        /// </summary>
        /// <param name="dtvParamEkidenInf"></param>
        /// <param name="intParamShoriCount"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamExcelHeaderRowIndex"></param>
        /// <param name="intParamExcelRightEndColumnIndex"></param>
        private void ExecuteKUMI(DataView dtvParamEkidenInf, ref int intParamShoriCount,
                                                                    ExcelExClass exlParamExcelFile,
                                                                    int intParamExcelHeaderRowIndex,
                                                                    int intParamExcelRightEndColumnIndex)
        {
            int intRoundNo = int.MinValue;
            int intKumiNo = int.MinValue;
            // Index of the sheet copied for this group; the copy becomes the active sheet for
            // every write that follows.
            int intSheetNum = 0;
            // Next Excel row to write. OutputROUNDKUMI moves it past every row it writes, so after
            // that call it points one row below the group's output.
            int intExcelRowIndex = 0;
            int intLapCount = 0;
            string strRoundMei = string.Empty;

            DataRow drEkidenInf = null;
            DataView dtvLap = null;
            // Collects the title returned by OutputROUNDKUMI. For example, a round name X and
            // group 2 give "X2組".
            System.Collections.Generic.List<string> SheetNames = new System.Collections.Generic.List<string>();

            //--- 先頭ﾚｺｰﾄﾞからの情報をｽﾌﾟｰｸﾞﾙに出力 ---
            drEkidenInf = dtvParamEkidenInf[intParamShoriCount].Row;

            intRoundNo = MyParse.TO_Int(drEkidenInf["ROUNDNO"]);
            strRoundMei = MyParse.TO_Char(drEkidenInf["ROUNDMEI"]);
            intKumiNo = MyParse.TO_Int(drEkidenInf["KUMINO"]);

            // The template stays as sheet 1 and each call appends a copy, so sheet 1 can be
            // deleted after the last group while the copies keep their contents.
            intSheetNum = exlParamExcelFile.SheetCopy(1);//テンプレートをコピーしたのでシート数↑
            exlParamExcelFile.SheetsSelect(intSheetNum);//新たにコピーしたシートを選択
            // The sheet is named from the group number alone; for example, group 3 gives "3組".
            exlParamExcelFile.SetSheetMei("{0}組", new string[] { intKumiNo.ToString() });
            
            // テンプレートをコピーしたので、ヘッダ末尾から"+1"の位置
            intExcelRowIndex = intParamExcelHeaderRowIndex + 1;

            // このラウンドの出力データを処理して、いったんラウンド名を履歴に登録
            SheetNames.Add(OutputROUNDKUMI(ref intParamShoriCount, dtvParamEkidenInf, exlParamExcelFile, ref intExcelRowIndex, intParamExcelRightEndColumnIndex));

            //--- 先頭の行位置を次組のスタート行位置にセット ---
            intParamExcelHeaderRowIndex = intParamExcelHeaderRowIndex + 2;

            //--- 最終行をブレークの最終行に ---
            intExcelRowIndex -= 1; 
            
            //--- ページ制御 ---
            exlParamExcelFile.SetPrintArea(1,
                                           intParamExcelHeaderRowIndex,
                                           intParamExcelHeaderRowIndex + 1,
                                           1,
                                           intExcelRowIndex,
                                           intParamExcelRightEndColumnIndex);

            //--- ラップを配列に格納 ---
            dtvLap = SQLLap();
            // The number of lap rows for the event is the number of Excel rows reserved per team,
            // so it is passed to the page break routine as the block height. The print area above
            // starts two rows below the template header row index and ends on the last written
            // row, which is one less than the next free row.
            intLapCount = dtvLap.Count;

            //--- ページブレイク設定 ---
            //LongRelayOrderコードをそのまま使用する
            exlParamExcelFile.SetPageBreakLine("LongRelayOrder", intLapCount, intParamExcelHeaderRowIndex + 1, intExcelRowIndex);

        }
        #endregion

        #region -- OutputROUNDKUMI　組データ出力　--
        /// <summary>
        /// OutputROUNDKUMI　組データ出力
        /// </summary>
        /// <param name="intParamShoriCount"></param>
        /// <param name="dtvParamEkidenInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="intParamExcelRightEndColumnIndex"></param>
        private string OutputROUNDKUMI(
            ref int intParamShoriCount,
            DataView dtvParamEkidenInf,
            ExcelExClass exlParamExcelFile,
            ref int intParamExcelRowIndex,
            int intParamExcelRightEndColumnIndex)
        {
            // Key of the group being printed, read from the row at the cursor when the method
            // starts.
            int intRoundNo = int.MinValue;
            int intKumiNo = int.MinValue;

            // Key of each row read in the loop; a change ends the group.
            int intNewRoundNo = int.MinValue;
            int intNewKumiNo = int.MinValue;

            // The code treats a lane of int.MinValue as a row that has not been assigned to lanes
            // yet.
            int intLane = 0;

            string strTitle = string.Empty;

            DataRow drEkidenInf = null;
            //-------------------

            drEkidenInf = dtvParamEkidenInf[intParamShoriCount].Row;

            intRoundNo = MyParse.TO_Int(drEkidenInf["ROUNDNO"]);
            // strTitle holds the round name and is joined with the group number for the return
            // value.
            strTitle = MyParse.TO_Char(drEkidenInf["ROUNDMEI"]);
            intKumiNo = MyParse.TO_Int(drEkidenInf["KUMINO"]);

            //--- 組行 ---
            OutputKumi(intRoundNo, intKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);

            // Moves past the group row to the row that receives the column headings.
            intParamExcelRowIndex = intParamExcelRowIndex + 1;

            //--- 見出し行 ---
            //見出しのﾃﾞｰﾀ
            OutputKumiHeader(intRoundNo, intParamExcelRowIndex, exlParamExcelFile);

            // Moves past the heading row; team blocks start here.
            intParamExcelRowIndex = intParamExcelRowIndex + 1;
            //-------------------

            //--- 競技ﾃｰﾌﾞﾙのﾃﾞｰﾀ ---
            while (intParamShoriCount < dtvParamEkidenInf.Count)
            {
                drEkidenInf = dtvParamEkidenInf[intParamShoriCount].Row;

                intNewRoundNo = MyParse.TO_Int(drEkidenInf["ROUNDNO"]);
                intNewKumiNo = MyParse.TO_Int(drEkidenInf["KUMINO"]);
                intLane = MyParse.TO_Int(drEkidenInf["LANE"]);

                //--- 未組み分け処理 ---
                if (intLane == int.MinValue && intRoundNo == intNewRoundNo && intKumiNo == intNewKumiNo)
                {
                    // For an unassigned group, prints an empty numbered frame instead of team
                    // data, and moves the row index past it.
                    OutputMikumiwake(ref intParamExcelRowIndex, exlParamExcelFile, intNewRoundNo);

                    // Only this one row is consumed before leaving, so the frame stands for the
                    // group. If further rows share the key, the loop in ExecuteRound calls
                    // ExecuteKUMI again for them.
                    intParamShoriCount = intParamShoriCount + 1;
                    break;
                }
                //-------------------

                // 全ループ対象ﾚｺｰﾄﾞかどうか判断
                if (intRoundNo != intNewRoundNo
                 || intKumiNo != intNewKumiNo)
                {
                    // Leaves the cursor on the first row of the next group, so the caller's key
                    // check sees it.
                    break;
                }

                //--- 組分け処理 ---
                if (intLane != int.MinValue)
                {
                    // OutputBanhen writes the team block and leaves the row index on the block's
                    // last row, not after it.
                    OutputBanhen(drEkidenInf, ref intParamExcelRowIndex, exlParamExcelFile);
                }

                // Consumes the row, then moves the row index past the block. Each team block
                // therefore takes lap-count rows, or more when a team lists more runners than
                // laps.
                intParamShoriCount = intParamShoriCount + 1;
                intParamExcelRowIndex = intParamExcelRowIndex + 1;
            }

            // ラウンド名称を履歴に登録
            return strTitle + intKumiNo + "組";
        }
        #endregion

        #region -- OutputTyakudori　着取り数出力　--
        /// <summary>
        /// OutputTyakudori　着取り数出力
        /// </summary>
        /// <param name="dtvParamEkidenInf"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="intParamExcelColumnIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="blnParamChakudoriFlag"></param>
        protected void OutputTyakudori(
           DataRow dtvParamEkidenInf,
           int intParamExcelRowIndex,
           int intParamExcelColumnIndex,
           ExcelExClass exlParamExcelFile,
           bool blnParamChakudoriFlag)
        {
            int intRoundNo = int.MinValue;
            int intKumi = int.MinValue;
            int intNext = int.MinValue;
            int intFukanNo = int.MinValue;
            decimal decRecord = decimal.MinValue;
            string strRoundMei = string.Empty;
            string strKiroku = string.Empty;

            // The round number only feeds XmlCov.LastRoundCheck; the title starts from the round
            // name and is rebuilt in one of the two branches.
            intFukanNo = MyParse.TO_Int(dtvParamEkidenInf["ROUNDNO"]);
            strRoundMei = MyParse.TO_Char(dtvParamEkidenInf["ROUNDMEI"]);

            //着取り数の時はこっち
            if (blnParamChakudoriFlag == true)
            {
                // In the placing branch the variables take other meanings: intRoundNo holds
                // KUMISUU, intKumi holds TYAKUDORI and intNext holds PLUS. All three go to
                // RoundTitle in that order.
                intRoundNo = MyParse.TO_Int(dtvParamEkidenInf["KUMISUU"]);
                intKumi = MyParse.TO_Int(dtvParamEkidenInf["TYAKUDORI"]);
                intNext = MyParse.TO_Int(dtvParamEkidenInf["PLUS"]);

                strRoundMei = this.RoundTitle(strRoundMei, intRoundNo, intKumi, intNext, string.Empty, XmlCov.LastRoundCheck(intFukanNo));
            }
            //着取り数以外はこっち
            else
            {
                // Otherwise the qualifying record TUKAKIROKU is turned into display text through
                // RecordingUnits, using the event and record kinds. RecordingUnits must therefore
                // be set before this runs, as EXECUTE does.
                decRecord = MyParse.TO_Decimal(dtvParamEkidenInf["TUKAKIROKU"]);
                //記録をXMLから取る
                strKiroku = RecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, decRecord);
                strRoundMei = this.RoundTitle(strRoundMei, strKiroku, XmlCov.LastRoundCheck(intFukanNo));
            }

            // The built title goes into the given cell with the extra arguments 12 and true.
            exlParamExcelFile.Write(intParamExcelRowIndex, intParamExcelColumnIndex, strRoundMei, 12, true);
        }
        #endregion

        #region -- OutputKumiHeader　組見出し情報の出力　--
        /// <summary>
        /// OutputKumiHeader　組見出し情報の出力
        /// </summary>
        /// <param name="intParamRoundNo"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputKumiHeader(int intParamRoundNo, int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            #region -- ヘッダ行

            #region -- レーン番号のヘッダ
            // Headings occupy the odd columns 1 to 17, the same columns OutputBanhen fills for
            // each team, so the two methods must change together.
            exlParamExcelFile.Write4(intParamExcelRowIndex, 1, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);
            #endregion

            #region -- 氏名のヘッダ
            exlParamExcelFile.Write4(intParamExcelRowIndex, 3, "ﾁｰﾑ", Excel.XlHAlign.xlHAlignLeft);
            #endregion

            #region -- 記録のヘッダ
            // The record heading text is chosen per round by XmlCov.
            exlParamExcelFile.Write4(intParamExcelRowIndex, 5, this.XmlCov.BeforeKirokuTitle(intParamRoundNo), Excel.XlHAlign.xlHAlignRight);
            #endregion

            #region -- 出欠のヘッダ
            exlParamExcelFile.Write4(intParamExcelRowIndex, 7, "確認", Excel.XlHAlign.xlHAlignCenter);
            #endregion

            #region -- 走順のヘッダ
            exlParamExcelFile.Write4(intParamExcelRowIndex, 9, "ｵｰﾀﾞｰ", Excel.XlHAlign.xlHAlignLeft);
            #endregion

            #region -- 氏名のヘッダ
            // The name heading text comes from the IniCov settings.
            exlParamExcelFile.Write4(intParamExcelRowIndex, 11, IniCov.Write_ShimeiTitle(), Excel.XlHAlign.xlHAlignLeft);
            #endregion

            #region -- 氏名かなのヘッダ
            exlParamExcelFile.Write4(intParamExcelRowIndex, 13, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
            #endregion

            #region -- 所属地のヘッダ
            // The location and affiliation headings are written only under the same IniCov flags
            // that OutputBanhen checks for the data cells, so a hidden column stays blank in both
            // the heading and the rows.
            if (IniCov.Visible_Syozokuchi)
            {
                exlParamExcelFile.Write4(intParamExcelRowIndex, 15, "所属地", Excel.XlHAlign.xlHAlignLeft);
            }
            #endregion

            #region -- 所属のヘッダ
            if (IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write4(intParamExcelRowIndex, 17, "所属", Excel.XlHAlign.xlHAlignLeft);
            }
            #endregion

            //罫線
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 17);

            #endregion

        }
        #endregion

        #region -- OutputMikumiwake　未組み分けの時の出力　--
        /// <summary>
        /// OutputMikumiwake　未組み分けの時の出力
        /// </summary>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamRoundNo"></param>
        private void OutputMikumiwake(ref int intParamExcelRowIndex, ExcelExClass exlParamExcelFile, int intParamRoundNo)
        {
            int intLaneStart = 0;
            int intLane = 0;
            // Rows per lane block, equal to the number of laps for the event.
            int intLaneMax = 0;

            DataView dtvLap = null;
            //------------------

            //--- 比較用のﾃﾞｰﾀをセット ---
            this.XmlCov.RoundChkLane(intParamRoundNo, out intLaneStart, out intLane);

            dtvLap = SQLLap();
            intLaneMax = dtvLap.Count;

            // One block per lane, starting at the lane given by XmlCov.RoundChkLane. For example,
            // start lane 1 with 3 lanes gives blocks for lanes 1, 2 and 3.
            for (int Col = intLaneStart; Col < (intLaneStart + intLane); Col++)
            {
                for (int Row = 0; Row < intLaneMax; Row++)
                {
                    // Numbers each row of the block in the name column; for example, 4 laps give 1
                    // to 4. Row restarts at 0 for every lane.
                    exlParamExcelFile.Write(intParamExcelRowIndex, 11, (Row+1).ToString());
                    // After both loops the row index sits one below the last block, and
                    // OutputROUNDKUMI leaves without adding one more.
                    intParamExcelRowIndex = intParamExcelRowIndex + 1;
                    // Lines are drawn on every row for the runner columns 11 to 17, because each
                    // runner has a row of its own.
                    exlParamExcelFile.Line(intParamExcelRowIndex - 1, 11, intParamExcelRowIndex - 1, 11);
                    exlParamExcelFile.Line(intParamExcelRowIndex - 1, 13, intParamExcelRowIndex - 1, 13);
                    exlParamExcelFile.Line(intParamExcelRowIndex - 1, 15, intParamExcelRowIndex - 1, 15);
                    exlParamExcelFile.Line(intParamExcelRowIndex - 1, 17, intParamExcelRowIndex - 1, 17);

                }
                // The team columns 1 to 9 get a line only on the block's last row, since a team
                // spans the whole block.
                exlParamExcelFile.Line(intParamExcelRowIndex - 1, 1, intParamExcelRowIndex - 1, 1);
                exlParamExcelFile.Line(intParamExcelRowIndex - 1, 3, intParamExcelRowIndex - 1, 3);
                exlParamExcelFile.Line(intParamExcelRowIndex - 1, 5, intParamExcelRowIndex - 1, 5);
                exlParamExcelFile.Line(intParamExcelRowIndex - 1, 7, intParamExcelRowIndex - 1, 7);
                exlParamExcelFile.Line(intParamExcelRowIndex - 1, 9, intParamExcelRowIndex - 1, 9);
            }
        }
        #endregion

        #region -- 　組分け時の出力 --

        /// <summary>
        /// OutputBanhen　組分け時の出力
        /// </summary>
        /// <param name="dtvParamEkidenInf"></param>
        /// <param name="intParamExcelRowIndex"></param>
        private void OutputBanhen(DataRow dtvParamEkidenInf, ref int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            int intLaneCount = 0;
            int intRoundNo = int.MinValue;
            int intSankakiroku_kirokuFLG = int.MinValue;
            decimal decSankakiroku = decimal.MinValue;
            string strKiroku = string.Empty;

            DataView dtvKyogisya = null;
            DataView dtvLap = null;

            //競技者情報（編成者情報の出力）追加 
            SQL_SELa736Parameters pSQL736 = new SQL_SELa736Parameters();
            SQL_SELa736 SQLSEL736 = null;
            //---------------------

            try
            {
                //競技者情報
                dtvKyogisya = this.SQLKyogisya();
                // Selects this team's runners from the full competitor list by round, group and
                // lane, with the row's values joined straight into the filter text; the view is
                // then sorted by running order.
                dtvKyogisya.RowFilter = "ROUNDNO = " + dtvParamEkidenInf["ROUNDNO"] + " AND KUMINO = " + dtvParamEkidenInf["KUMINO"] + " AND LANE = " + dtvParamEkidenInf["LANE"];
                dtvKyogisya.Sort = "SOUJUN";

                //ﾚｰﾝ数をﾗｯﾌﾟの数に合わせる
                dtvLap = this.SQLLap();
                // Rows reserved for the team block; a team with fewer runners is padded to this
                // height.
                intLaneCount = dtvLap.Count;

                //--- ﾚｰﾝ行 ---
                exlParamExcelFile.Write4(intParamExcelRowIndex, 1, MyParse.TO_Char(MyParse.TO_Int(dtvParamEkidenInf["KYOGISYANO"])), Excel.XlHAlign.xlHAlignRight);

                //--- 氏名行 ---
                exlParamExcelFile.Write4(intParamExcelRowIndex, 3, MyParse.TO_Char(dtvParamEkidenInf["KYOGISYAMEI"]), Excel.XlHAlign.xlHAlignLeft);

                //競技者情報（編成者情報の出力）追加 
                pSQL736.TAIKAINO = System.Convert.ToInt32(dtvParamEkidenInf["TAIKAINO"]);
                // The team kana is fetched by meet number and competitor number; Convert.ToInt32
                // throws if either column holds DBNull.
                pSQL736.KYOGISYANO = System.Convert.ToInt32(dtvParamEkidenInf["KYOGISYANO"]);
                SQLSEL736 = PrintForPrinting.ExecuteSQL_SELa736(pSQL736);
                // Anything other than exactly one match throws, which ends the whole run; the
                // finally in ExecuteRound still disposes the workbook.
                if (SQLSEL736 == null || SQLSEL736.Items.Length != 1)
                {
                    throw new Exception("チーム名カナを取得できませんでした。");
                }
                // The kana goes on the row under the team name.
                exlParamExcelFile.Write4(intParamExcelRowIndex + 1, 3, MyParse.TO_Char(SQLSEL736[0].KYOGISYAKANA), Excel.XlHAlign.xlHAlignLeft);

                //--- 記録行 ---
                intRoundNo = MyParse.TO_Int(dtvParamEkidenInf["ROUNDNO"]);

                //この判定入れないと最終予選通過予定記録が取れない。
                if (intRoundNo == XmlCov.RoundCodeByFirstYosen)
                {
                    // For the round that XmlCov reports as the first preliminary, the record shown
                    // is the entry record with its flag, formatted by XmlCov; other rounds use
                    // GetKirokuBf on the row.
                    decSankakiroku = MyParse.TO_Decimal(dtvParamEkidenInf["SANKAKYOGI_KIROKU"]);
                    intSankakiroku_kirokuFLG = MyParse.TO_Int(dtvParamEkidenInf["SANKAKYOGI_KIROKUFLG"]);
                    strKiroku = this.XmlCov.Write_Kiroku(this.KirokuKbn, this.SyumokuKbn, decSankakiroku, intSankakiroku_kirokuFLG);
                }
                else
                {
                    strKiroku = this.GetKirokuBf(dtvParamEkidenInf);
                }

                exlParamExcelFile.Write4(intParamExcelRowIndex, 5, strKiroku, Excel.XlHAlign.xlHAlignRight);


                //--- 出欠行 ---
                exlParamExcelFile.Write4(intParamExcelRowIndex, 7, this.Attendance.TitleSelect(
                                                                MyParse.TO_Int(dtvParamEkidenInf["SYUKKETU"])), Excel.XlHAlign.xlHAlignCenter);


                //--- 氏名 ---
                if (dtvKyogisya.Count > 0)
                {
                    // Writes one row per runner in running order, starting on the team's first
                    // row.
                    for (int Row = 0; Row < dtvKyogisya.Count; Row++)
                    {
                        //--- 走順行 ---
                        exlParamExcelFile.Write4(intParamExcelRowIndex, 9, MyParse.TO_Char(dtvKyogisya[Row]["SOUJUN"]), Excel.XlHAlign.xlHAlignRight);

                        //**************************************** 2012.08.23 個別化対応コード追加 ****************************************
                        string strData = IniCov.Write_Shimei(MyParse.TO_Char(dtvKyogisya[Row]["KYOGISYAMEI"]),
                            MyParse.TO_Char(dtvKyogisya[Row]["GAKUNEN"]),
                            MyParse.TO_Char(dtvKyogisya[Row]["SEINEN"]));

                        exlParamExcelFile.Write4(intParamExcelRowIndex, 11, strData, Excel.XlHAlign.xlHAlignLeft);

                        //--- 氏名かな行 ---
                        exlParamExcelFile.Write4(intParamExcelRowIndex, 13, MyParse.TO_Char(dtvKyogisya[Row]["KYOGISYAKANA"]), Excel.XlHAlign.xlHAlignLeft);

                        //**************************************** 2012.08.23 個別化対応コード追加 ****************************************
                        //--- 都道府県行(所属地）---
                        if (IniCov.Visible_Syozokuchi)
                        {
                            exlParamExcelFile.Write4(intParamExcelRowIndex, 15, MyParse.TO_Char(dtvKyogisya[Row]["KOJINSYOZOKUTIMEI"]), Excel.XlHAlign.xlHAlignLeft);
                        }

                        //--- 所属行 ---
                        if (IniCov.Visible_Syozoku)
                        {
                            exlParamExcelFile.Write4(intParamExcelRowIndex, 17, MyParse.TO_Char(dtvKyogisya[Row]["SYOZOKUMEI"]), Excel.XlHAlign.xlHAlignLeft);
                        }

                        intParamExcelRowIndex = intParamExcelRowIndex + 1;
                    }

                    // After the loop the index is one past the last runner row. With fewer runners
                    // than laps it jumps to the block's last row: for example, 5 laps and 3
                    // runners starting at row 10 end the loop at 13, and adding (5-3)-1 gives 14,
                    // the fifth row. Otherwise it steps back to the last runner row, so a team
                    // with more runners than laps gets a taller block.
                    if (dtvKyogisya.Count < intLaneCount)
                    {
                        intParamExcelRowIndex = intParamExcelRowIndex + ((intLaneCount - dtvKyogisya.Count) - 1);
                    }
                    else
                    {
                        intParamExcelRowIndex = intParamExcelRowIndex - 1;
                    }
                }
                else
                {
                    // With no runners the block still gets one numbered row per lap, and the index
                    // ends on the last of them.
                    for (int Row = 0; Row < intLaneCount; Row++)
                    {
                        //--- 走順行 ---
                        exlParamExcelFile.Write(intParamExcelRowIndex, 11, (Row+1).ToString());

                        intParamExcelRowIndex = intParamExcelRowIndex + 1;
                    }
                    intParamExcelRowIndex = intParamExcelRowIndex - 1;
                }

                #region 組分け時の出力の罫線引き

                // Every line is drawn on the block's last row, closing the team block across all
                // odd columns; OutputROUNDKUMI then adds one to start the next block.
                exlParamExcelFile.Line(intParamExcelRowIndex, 1,
                                       intParamExcelRowIndex, 1);

                exlParamExcelFile.Line(intParamExcelRowIndex, 3,
                                       intParamExcelRowIndex, 3);

                exlParamExcelFile.Line(intParamExcelRowIndex, 5,
                                       intParamExcelRowIndex, 5);

                exlParamExcelFile.Line(intParamExcelRowIndex, 7,
                                       intParamExcelRowIndex, 7);

                exlParamExcelFile.Line(intParamExcelRowIndex, 9,
                                       intParamExcelRowIndex, 9);

                exlParamExcelFile.Line(intParamExcelRowIndex, 11,
                                       intParamExcelRowIndex, 11);

                exlParamExcelFile.Line(intParamExcelRowIndex, 13,
                                       intParamExcelRowIndex, 13);

                exlParamExcelFile.Line(intParamExcelRowIndex, 15,
                                       intParamExcelRowIndex, 15);

                exlParamExcelFile.Line(intParamExcelRowIndex, 17,
                                       intParamExcelRowIndex, 17);

                #endregion

            }
            finally
            {
                pSQL736 = null;
                SQLSEL736 = null;
            }
        }
        #endregion


        #region -- 　SQL　メインSQL　--
        /// <summary>
        /// SQLMain　メインSQL
        /// </summary>
        /// <returns>駅伝記録情報</returns>
        protected DataView SQLMain()
        {
            DataView dtvEkidenInf = null;
            SQL_SELa72bParameters pSQL72b = new SQL_SELa72bParameters();
            SQL_SELa72b SEL72b = null;

            try
            {
                pSQL72b.TAIKAINO = this.ValueTAIKAINO;
                pSQL72b.KYOGINO = this.ValueKYOGINO;
                pSQL72b.SUBNO = this.ValueSubNo;

                // Runs the main query for this meet, event and sub number.
                SEL72b = PrintForPrinting.ExecuteSQL_SELa72b(pSQL72b);

                // Only the first table of the result is used.
                dtvEkidenInf = new DataView(SEL72b.ResultSet.Tables[0]);
                //ﾚﾌﾟﾘｶ、組別
                dtvEkidenInf.RowFilter = this.ValueRowFilter0;

                // This sort keeps each round and group together and their lanes in order, which
                // the key-change breaks in ExecuteRound and OutputROUNDKUMI rely on.
                dtvEkidenInf.Sort = "ROUNDNO, KUMINO, LANE";

            }
            finally
            {
                pSQL72b = null;
            }
            return dtvEkidenInf;
        }
        #endregion

        #region -- 　SQL　競技者情報のデータ取得　--
        /// <summary>
        /// SQLKyogisya　競技者情報のデータ取得
        /// </summary>
        /// <returns>競技者情報のデータ</returns>
        protected DataView SQLKyogisya()
        {
            DataView dtvEkidenInf = null;
            SQL_SELa72cParameters pSQL72c = new SQL_SELa72cParameters();
            SQL_SELa72c SEL72c = null;

            try
            {
                pSQL72c.TAIKAINO = this.ValueTAIKAINO;
                pSQL72c.KYOGINO = this.ValueKYOGINO;
                pSQL72c.SUBNO = this.ValueSubNo;

                // Returns every competitor of the event without a filter. OutputBanhen narrows the
                // view per team and calls this method for each team, so the query runs once per
                // team.
                SEL72c = PrintForPrinting.ExecuteSQL_SELa72c(pSQL72c);

                dtvEkidenInf = new DataView(SEL72c.ResultSet.Tables[0]);
            }
            finally
            {
                pSQL72c = null;
            }
            return dtvEkidenInf;
        }
        #endregion
        #region -- SQLLap　ラップの取得　--
        /// <summary>
        /// SQLLap　ラップの取得
        /// </summary>
        /// <returns>選択された種目に紐付くラップの集合</returns>
        protected DataView SQLLap()
        {
            DataView dtvFukanRecode = null;
            SQL_SELa714Parameters pSQL714 = new SQL_SELa714Parameters();
            SQL_SELa714 SEL714 = null;

            try
            {
                // Only meet and event are set, so the lap count does not depend on the sub number.
                pSQL714.TAIKAINO = this.ValueTAIKAINO;
                pSQL714.KYOGINO = this.ValueKYOGINO;

                SEL714 = PrintForPrinting.ExecuteSQL_SELa714(pSQL714);

                // Callers use only the row count, as the number of rows per team block.
                dtvFukanRecode = new DataView(SEL714.ResultSet.Tables[0]);
            }
            finally
            {
                pSQL714 = null;
            }

            return dtvFukanRecode;
        }
        #endregion
        #endregion
    }
}
