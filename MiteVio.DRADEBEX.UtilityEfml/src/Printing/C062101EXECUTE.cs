/*
 * Builds roll-call start-list workbooks from an Excel template. SQLMain loads the entries of one
 * event as a DataView sorted by ROUNDNO, KUMINO and LANE. EXECUTE then walks that view with one
 * shared row cursor and calls ExecuteRound repeatedly until the cursor passes the last row. The
 * event's roll-call unit picks the layout: one kumi on its own sheet (ExecuteKUMI and
 * OutputROUNDKUMI), or all kumi of a round stacked on one sheet with page breaks (ExecuteKUMI2 and
 * OutputROUNDKUMI2). Every writer advances the same ref cursor past the rows it consumed, so
 * callers stop only when the round or kumi number changes. Remark tokens collected while writing
 * athlete rows feed a legend in the page footer.
 */
using System;
using System.Collections.Generic;
using System.Data;

using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// Holds per-run state in its fields. The recording-unit, attendance and event XML helpers are
    /// created at the start of EXECUTE and set to null in its finally block, so the methods that
    /// read them only work inside an EXECUTE call. mKumiNoList holds the kumi numbers placed on the
    /// current round sheet. m_HanreiCommnetList collects the distinct remark tokens written to the
    /// remarks column; ExecuteRound reads it to build the footer legend.
    /// </summary>
    class C062101EXECUTE : BaseExecute
    {

        #region private変数

        /// <summary>
        /// 記録単位クラス
        /// </summary>
        protected MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits mRecordingUnits;

        /// <summary>
        /// 出欠クラス
        /// </summary>
        protected MiteVio.DRADEBEX.UtilityEfml.Common.Xml.Attendance mAttendance;

        /// <summary>
        /// 種目クラス
        /// </summary>
        protected MiteVio.DRADEBEX.UtilityEfml.Common.Xml.AthleticEvents mAthleticEvents;

        /// <summary>
        /// 組番号リスト
        /// </summary>
        private List<string> mKumiNoList = new List<string>();

        /// <summary>
        /// 凡例
        /// </summary>
        private List<string> m_HanreiCommnetList = new List<string>();

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal C062101EXECUTE()
        {
            // 常時可能
            this.RollCallCyohyo = true;                        // （ロール用）出力
            // These two base-class flags mark the output as a roll-call list rather than a program
            // list; the code below does not change them.
            this.ProgramCyohyo = false;                        // （プログ用）出力
        }
        #endregion
        #region C062101EXECUTE()関数
        /// <summary>
        /// C062101-処理の実行
        /// </summary>
        internal void EXECUTE()
        {
            #region 変数定義
            // Last sheet column of the list. It must stay equal to the right-most column that
            // OutputKumiHeader and OutputBanhen write (16, the remarks column), because it bounds
            // the print areas set in ExecuteRound and ExecuteKUMI.
            int intRightEndColumnIndex = 16;
            // Shared row cursor into the view. ExecuteRound and the methods it calls take it by
            // ref and advance it past every row they consume, and that is the only thing that
            // moves the loop below forward.
            int intParamShoriCount;
            DataView dtvTrackInf = null;
            #endregion
            #region 主処理

            // 帳票の共通クラスのインスタンス化
            this.mAttendance = new Common.Xml.Attendance();
            // The helpers are created fresh on every run and released in the finally block, so an
            // output method called outside EXECUTE would find them null.
            this.mRecordingUnits = new Common.Xml.RecordingUnits();
            this.mAthleticEvents = new Common.Xml.AthleticEvents();

            try
            {
                //SQLを実行
                dtvTrackInf = this.SQLMain();

                // Display order of remark tokens. The footer legend is built by walking this list,
                // so legend entries follow its order, not the order in which remarks appeared on
                // the sheet.
                this.m_BikoCommentSortList = this.GetBikoCommentSortList();
                // Reset before the mixed-event check so that total-points mode only holds when the
                // mixed branch below decides it. OutputKumiHeader and OutputBanhen read this flag
                // to choose between the total-points column and the normal record column.
                this.m_KonseiLastSyumokuFLG = false;
                // A sub number above zero marks a mixed event. The event kind and record kind are
                // forced to the Mixed event code and the Score unit before GetKonseiLastSyumoku
                // runs. From then on, these values drive the layout choice made through
                // GetRollCallOutTh and all record formatting for the run.
                if (ValueSubNo > 0)
                {
                    //混合種目であれば最終種目の記録区分で帳票タイプの分岐に使用する。
                    this.SyumokuKbn = MiteVio.DRADEBEX.CoreGadgets.CodeMap.AthleticEventMap.GetValue("Mixed").Code;
                    this.KirokuKbn = MiteVio.DRADEBEX.CoreGadgets.CodeMap.GenericCodeMap.GroupOf("RecordingUnits")["Score"].Code;
                    this.GetKonseiLastSyumoku();
                }

                // Starts at the first row of the sorted view. An empty view skips the loop and
                // produces no workbook at all.
                intParamShoriCount = 0;

                // Each pass writes one workbook: a single kumi in the KUMI layout or a whole round
                // in the ROUND layout, as decided inside ExecuteRound.
                while (intParamShoriCount < dtvTrackInf.Count)
                {
                    // In print-only mode this waits three seconds between print jobs. The first
                    // job, with the cursor still at 0, is sent without waiting.
                    if (intParamShoriCount != 0 && this.ValueOutputFlg == BaseInfo.prFlgItem.PrintOnly)
                    {
                        System.Threading.Thread.Sleep(3000);
                    }

                    //帳票用変数を取得
                    int curRoundNo = TO_Int(dtvTrackInf[intParamShoriCount].Row["ROUNDNO"]);
                    // Stored in a base-class field right before writing. It therefore reflects the
                    // round of the row at the cursor, which is the round ExecuteRound is about to
                    // output.
                    m_blnExistsPreRound = ExistsPreviusRound(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, curRoundNo);

                    // ExecuteRound returns with the cursor on the first row of the next round (or
                    // the next kumi in the KUMI layout), or at the end of the view.
                    this.ExecuteRound(dtvTrackInf, ref intParamShoriCount, intRightEndColumnIndex);
                }
            }
            finally
            {
                // Runs even when writing throws, so no later call sees helpers left over from this
                // run.
                mRecordingUnits = null;
                mAttendance = null;
                mAthleticEvents = null;
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// ラウンドの実施
        /// </summary>
        /// <param name="dtvParamTrackInf"></param>
        /// <param name="intParamShoriCount"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        private void ExecuteRound(DataView dtvParamTrackInf, ref int intParamShoriCount, int intParamRightEndColumnIndex)
        {
            #region 変数定義

            // Becomes true once the row at the cursor belongs to a different unit than the first
            // row read below. Apart from the view running out, this flag is the only way out of
            // the sheet loop.
            bool blnEndRoundFlag = false;
            int intTaikaiNo;
            int intKyougiNo;
            int intSubNo;
            int intRoundNo;
            int intKumiNo;
            int intRoundNoNext;
            int intKumiNoNext;
            // Header row index returned by Output_Header3. The first kumi of any layout starts on
            // the row after it.
            int intExcelHeaderRowIndex;
            // Running row on the single round sheet in the ROUND layout. ExecuteKUMI2 advances it
            // by ref while stacking kumi one below another.
            int intExcelTargetRowIndex;
            string strSheetMei = string.Empty;
            // Second part of the sheet name; used only when the round sheet holds more than one
            // kumi.
            string strSheetMei2 = string.Empty;

            // Each call opens a new workbook from the same template, with the output path built
            // the same way every time. The output flag is passed straight through to ExcelExClass.
            ExcelExClass exlExcelFile = new ExcelExClass(
                this.ValueOutputFlg,
                GetTempletePath("\\Printing\\062101ロールコールリスト(競技者スタートリスト).xls"),
                GetOutPath("\\Printing\\062101ロールコールリスト(競技者スタートリスト).xls")
                );

            #endregion
            #region 主処理
            try
            {
                // The workbook must be open before any sheet is selected, copied or written.
                exlExcelFile.Open();

                // The keys of the first row define the unit this workbook covers. The loop below
                // stops at the first row whose round differs (and, in the KUMI layout, whose kumi
                // differs).
                intTaikaiNo = TO_Int(dtvParamTrackInf[intParamShoriCount].Row["TAIKAINO"]);
                intKyougiNo = TO_Int(dtvParamTrackInf[intParamShoriCount].Row["KYOGINO"]);
                intSubNo = TO_Int(dtvParamTrackInf[intParamShoriCount].Row["SUBNO"]);
                intRoundNo = TO_Int(dtvParamTrackInf[intParamShoriCount].Row["ROUNDNO"]);
                intKumiNo = TO_Int(dtvParamTrackInf[intParamShoriCount].Row["KUMINO"]);

                // Cleared for each workbook. ExecuteKUMI2 treats an empty list as the first kumi
                // of a round sheet, and the sheet name below is built from the list's first and
                // last entries.
                mKumiNoList.Clear();

                // Sheet 1 is the template sheet. The header is written there first, so every sheet
                // later made with SheetCopy(1) already carries it. Sheet 1 itself is deleted
                // before the job ends.
                exlExcelFile.SheetsSelect(1);
                intExcelHeaderRowIndex = Output_Header3(intParamRightEndColumnIndex, exlExcelFile);
                // First data row below the header; this is the starting row for the stacked ROUND
                // layout.
                intExcelTargetRowIndex = intExcelHeaderRowIndex + 1;

                blnEndRoundFlag = false;

                // On every pass, reads the sheet unit for the current event kind. KUMI gives each
                // kumi its own sheet; ROUND stacks all kumi of the round on one sheet.
                while (intParamShoriCount < dtvParamTrackInf.Count)
                {
                    // シートの作成単位
                    switch (this.mAthleticEvents.GetRollCallOutTh(this.SyumokuKbn))
                    {
                        // 組単位
                        case Common.Xml.AthleticEvents.RollCallOutTh.KUMI:

                            // Re-read on every pass because the previous pass moved the cursor.
                            intRoundNoNext = TO_Int(dtvParamTrackInf[intParamShoriCount].Row["ROUNDNO"]);
                            intKumiNoNext = TO_Int(dtvParamTrackInf[intParamShoriCount].Row["KUMINO"]);

                            // Example: the first row is round 1, kumi 2. When the cursor reaches
                            // round 1, kumi 3, the end flag is set. So in the KUMI layout one
                            // workbook covers exactly the kumi of its first row.
                            if (intRoundNoNext != intRoundNo || intKumiNoNext != intKumiNo)
                            {
                                blnEndRoundFlag = true;
                            }

                            if (!blnEndRoundFlag)
                            {
                                // Copies the template sheet, writes the kumi at the cursor, and
                                // leaves the cursor on the first row of the next kumi.
                                this.ExecuteKUMI(dtvParamTrackInf, ref intParamShoriCount, exlExcelFile, intExcelHeaderRowIndex, intParamRightEndColumnIndex);
                            }
                            break;
                        // ラウンド単位
                        case Common.Xml.AthleticEvents.RollCallOutTh.ROUND:

                            intRoundNoNext = TO_Int(dtvParamTrackInf[intParamShoriCount].Row["ROUNDNO"]);

                            // Only the round number is compared here, so every kumi of the round
                            // goes onto the same sheet.
                            if (intRoundNoNext != intRoundNo)
                            {
                                blnEndRoundFlag = true;
                            }

                            if (!blnEndRoundFlag)
                            {
                                // Appends the kumi at the cursor below the previous one and
                                // advances both the cursor and the sheet row by ref.
                                this.ExecuteKUMI2(dtvParamTrackInf, ref intParamShoriCount, exlExcelFile, ref intExcelTargetRowIndex, intParamRightEndColumnIndex);
                            }

                            break;
                    }

                    // The flag is tested after the switch, so the row that set it stays unconsumed
                    // for the next ExecuteRound call.
                    if (blnEndRoundFlag)
                    {
                        break;
                    }
                }

                // The ROUND layout is finished here, after all kumi are stacked. The KUMI layout
                // already set its print area for each sheet inside ExecuteKUMI.
                if (this.mAthleticEvents.GetRollCallOutTh(this.SyumokuKbn) == Common.Xml.AthleticEvents.RollCallOutTh.ROUND)
                {

                    // Removes the blank line that ExecuteKUMI2 adds after each kumi. The print
                    // area then ends on the row just after the last written row, not two rows
                    // further.
                    intExcelTargetRowIndex -= 1;
                    // Same call shape as in ExecuteKUMI: the header row, the row below it, the
                    // adjusted last row, and the right-end column.
                    exlExcelFile.SetPrintArea(1, intExcelHeaderRowIndex, intExcelHeaderRowIndex + 1, 1, intExcelTargetRowIndex, intParamRightEndColumnIndex);

                    // Draws the closing line at the same adjusted last row used for the print
                    // area.
                    exlExcelFile.SetPrintLine(intExcelTargetRowIndex);

                    exlExcelFile.InsertRoundTyakudoriMei();

                    //シート名称の後ろに組目を追加する
                    if (this.mKumiNoList.Count > 0)
                    {
                        // With one kumi, the sheet is named after that kumi. With several, the
                        // name is a range from the first to the last kumi added by
                        // OutputROUNDKUMI2. For example, kumi 1 to 4 give the formatted name of
                        // kumi 1, then "～", then that of kumi 4.
                        if (this.mKumiNoList.Count == 1)
                        {
                            bool blnUnderLine = false;
                            // The underline flag returned by GetKumiMeiToFormat is passed on, so
                            // the sheet-name format matches how the kumi name was formatted.
                            strSheetMei = ClientUtilities.CommonFunctions.GetKumiMeiToFormat(intTaikaiNo, intKyougiNo, intSubNo, intRoundNo, TO_Int(this.mKumiNoList[0]), out blnUnderLine);
                            strSheetMei = ClientUtilities.CommonFunctions.GetKumiMeiToSheetMeiFormat(TO_Int(this.mKumiNoList[0]), strSheetMei, blnUnderLine);
                            exlExcelFile.SetSheetMei(strSheetMei);
                        }
                        else
                        {
                            bool blnUnderLine = false;
                            strSheetMei = ClientUtilities.CommonFunctions.GetKumiMeiToFormat(intTaikaiNo, intKyougiNo, intSubNo, intRoundNo, TO_Int(this.mKumiNoList[0]), out blnUnderLine);
                            strSheetMei = ClientUtilities.CommonFunctions.GetKumiMeiToSheetMeiFormat(TO_Int(this.mKumiNoList[0]), strSheetMei, blnUnderLine);
                            // blnUnderLine is overwritten here, so the second name is formatted
                            // with the flag of the last kumi.
                            strSheetMei2 = ClientUtilities.CommonFunctions.GetKumiMeiToFormat(intTaikaiNo, intKyougiNo, intSubNo, intRoundNo, TO_Int(this.mKumiNoList[this.mKumiNoList.Count - 1]), out blnUnderLine);
                            strSheetMei2 = ClientUtilities.CommonFunctions.GetKumiMeiToSheetMeiFormat(TO_Int(this.mKumiNoList[this.mKumiNoList.Count - 1]), strSheetMei2, blnUnderLine);
                            exlExcelFile.SetSheetMei("{0}～{1}", strSheetMei, strSheetMei2);
                        }
                    }
                }

                // Removes the template sheet. This must come after the last SheetCopy(1) of the
                // job.
                exlExcelFile.DeleteSheet(1);

                //凡例がある場合
                string strHanreiStr = string.Empty;
                // Walks the sort list rather than the collected tokens. A token reaches the legend
                // only if it is in the sort list and OutputBanhen wrote it in some remarks cell,
                // and the match must be exact.
                foreach (string strItem in this.m_BikoCommentSortList)
                {
                    //警告
                    if (strItem.Equals(CS_YELLOW_CARD_COMMENT_DISP) && this.m_HanreiCommnetList.Contains(strItem))
                    {
                        if (string.IsNullOrEmpty(strHanreiStr))
                        {
                            // The first entry carries the "&07" prefix, which in Excel header and
                            // footer codes sets a 7-point font for the text after it. Later
                            // entries are appended after a full-width space.
                            strHanreiStr = "&07凡例　(YC)：警告累積1回";
                        }
                        else
                        {
                            strHanreiStr += "　(YC)：警告累積1回";
                        }
                    }

                    //003 ｺﾒﾝﾄ表示機能_凡例コメント(L)表示
                    //レーン侵害
                    if (strItem.Equals("(L)") && this.m_HanreiCommnetList.Contains(strItem))
                    {
                        // Same pattern as the warning entry: the first entry found gets the font
                        // prefix, later ones are appended.
                        if (string.IsNullOrEmpty(strHanreiStr))
                        {
                            strHanreiStr = "&07凡例　(L)：以前のラウンドでレーン侵害1回目";
                        }
                        else
                        {
                            strHanreiStr += "　(L)：以前のラウンドでレーン侵害1回目";
                        }
                    }
                }
                // PageLeftFooder is not called at all when no legend entry was found.
                if (!string.IsNullOrEmpty(strHanreiStr))
                {
                    //左フッタを設定する
                    exlExcelFile.PageLeftFooder(strHanreiStr);
                }

                // Printing is switched on for the sheets only after the template sheet is deleted.
                // EndJob then finishes the job under the report ID.
                exlExcelFile.AllSheetPrintOn();
                exlExcelFile.EndJob(ValueCyohyoID);
            }
            finally
            {
                // Dispose is called on every exit path, including when writing throws.
                exlExcelFile.Dispose();
                exlExcelFile = null;
            }


            #endregion
        }
        #region ExecuteKUMI関数
        /// <summary>
        /// ラウンドの実施
        /// </summary>
        /// <param name="intPatamShoriCount">ループのカウント</param>
        private void ExecuteKUMI(DataView dtvParamTrackInf, ref int intPatamShoriCount, ExcelExClass exlParamExcelFile, int intParamExcelHeaderRowIndex, int intParamExcelRightEndColumnIndex)
        {
            #region 変数定義
            // Writes one kumi onto its own sheet in the KUMI layout. It reads the keys of the row
            // at the cursor, copies template sheet 1, names the copy after the kumi, and lets
            // OutputROUNDKUMI write the heading, column titles and athlete rows. Finally it sets
            // the print area from the header to the last written row, leaving the cursor past the
            // kumi.
            DataRow dtrTrackInfo;
            int intRoundNo = int.MinValue;
            int intKumiNo = int.MinValue;
            string strRoundMei = string.Empty;

            int intExcelRowIndex;

            int intSheetNo = int.MinValue;

            // Receives the name returned by OutputROUNDKUMI; the list is local to this call.
            List<string> lstWriteSheetName = new List<string>();
            #endregion

            #region 主処理

            //---------------------------------------------
            // トラック情報の読み込み
            //---------------------------------------------
            dtrTrackInfo = dtvParamTrackInf[intPatamShoriCount].Row;

            intRoundNo = TO_Int(dtrTrackInfo["ROUNDNO"]);
            strRoundMei = TO_Char(dtrTrackInfo["ROUNDMEI"]);
            intKumiNo = TO_Int(dtrTrackInfo["KUMINO"]);

            // 組みでの作成
            intSheetNo = exlParamExcelFile.SheetCopy(1);
            // Selects the new copy. The writes that follow pass no sheet number.
            exlParamExcelFile.SheetsSelect(intSheetNo);

            // The sheet name is the kumi number followed by 組; for example, kumi 3 gives "3組".
            exlParamExcelFile.SetSheetMei("{0}組", intKumiNo.ToString());
            // Writing starts on the row after the header that Output_Header3 put into the
            // template.
            intExcelRowIndex = intParamExcelHeaderRowIndex + 1;

            lstWriteSheetName.Add(this.OutputROUNDKUMI(ref intPatamShoriCount, dtvParamTrackInf, exlParamExcelFile, ref intExcelRowIndex, intParamExcelRightEndColumnIndex));

            //改ページ
            intExcelRowIndex -= 1;
            // OutputROUNDKUMI leaves the row index one past the last written row. After the
            // decrement just above, the print area ends on the last athlete or blank-lane row.
            exlParamExcelFile.SetPrintArea(1, intParamExcelHeaderRowIndex, intParamExcelHeaderRowIndex + 1, 1, intExcelRowIndex, intParamExcelRightEndColumnIndex);
            #endregion
        }
        #endregion
        #region ExecuteKUMI2関数
        /// <summary>
        /// ラウンドの実施
        /// </summary>
        /// <param name="intPatamShoriCount">ループのカウント</param>
        private void ExecuteKUMI2(DataView dtvParamTrackInf, ref int intPatamShoriCount, ExcelExClass exlParamExcelFile, ref int intParamRowIndex, int intParamRightEndColumnIndex)
        {

            // Chooses which heading RoundTitle builds. True gives the qualification form (kumi
            // count, placings, plus). Jump and throwing events switch it to false, which shows the
            // TUKAKIROKU mark instead.
            bool blnIsTrack = true;                     // ハードルの追加変更

            string strKumi;

            DataRow dtrTrackInfo = null;

            // Default format object, used here only for row-height changes.
            ExcelWriteFormat excelformat = new ExcelWriteFormat();

            try
            {

                //---------------------------------------------
                // トラック情報の読み込み
                //---------------------------------------------
                dtrTrackInfo = dtvParamTrackInf[intPatamShoriCount].Row;

                int intRoundNo = TO_Int(dtrTrackInfo["ROUNDNO"]);
                string strRoundMei = TO_Char(dtrTrackInfo["ROUNDMEI"]);
                int intKumiNo = TO_Int(dtrTrackInfo["KUMINO"]);

                // ハードルの追加・削除に伴う変更(S)
                if ((MiteVio.DRADEBEX.CoreGadgets.CodeMap.AthleticEventMap.GetValue(this.SyumokuKbn).Category.Id.Equals("Jump")) || (MiteVio.DRADEBEX.CoreGadgets.CodeMap.AthleticEventMap.GetValue(this.SyumokuKbn).Category.Id.Equals("Throwing")))
                {
                    // Any category other than jump and throwing keeps the qualification heading.
                    blnIsTrack = false;
                }
                // ハードルの追加・削除に伴う変更(E)

                //---------------------------------------------
                // 先頭行なら着順取り情報等表示
                //---------------------------------------------
                if (this.mKumiNoList.Count == 0)
                {
                    // An empty kumi list means this is the first kumi of the round in this
                    // workbook. Only then is the template copied and the round heading written, so
                    // later kumi of the round land on the same sheet.
                    int curSheetNo = exlParamExcelFile.SheetCopy(1);
                    exlParamExcelFile.SheetsSelect(curSheetNo);

                    // Called for the event kind; its return value is not used here.
                    this.mAthleticEvents.GetChyohyoTYPE(this.SyumokuKbn);

                    // 004 IN_SUBNOが0以外の場合は、表示無し
                    if (ValueSubNo == 0)
                    {
                        // ---- 着順取り情報出力
                        OutputTyakudori(dtrTrackInfo, intParamRowIndex, 1, exlParamExcelFile, blnIsTrack);
                    }
                    else
                    {
                        // With a sub number, no round heading is written, but the row still gets
                        // the same height so the spacing matches the normal case.
                        exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, excelformat);         // 順位付きラウンド時に行の高さを変更させる
                    }

                    // Skips the heading row plus one spare row before the first kumi label.
                    intParamRowIndex += 2;

                } // if (this.mKumiNoList.Count == 0) 

                string strPageBreakPoint;
                // Computed for every kumi, not just the first, because each kumi is registered as
                // a page-break point with its own title.
                strPageBreakPoint = GetRoundTyakudoriStr(dtrTrackInfo, blnIsTrack); // 既存の着順取りを引っ張り出す

                // 改ページ位置を登録する
                exlParamExcelFile.AddPageBreakPoint(intParamRowIndex);
                // 改ページタイトルPDF出力項目追加
                exlParamExcelFile.AddPageBreakPointRoundmei(strPageBreakPoint);

                //ラウンド、組
                strKumi = OutputROUNDKUMI2(
                    ref intPatamShoriCount,
                    dtvParamTrackInf,
                    exlParamExcelFile,
                    ref intParamRowIndex,
                    intParamRightEndColumnIndex);
                // This extra row is the one ExecuteRound removes again before setting the print
                // area.
                intParamRowIndex++;      // ラウンド、組の後は、空白行を挿入
            }
            finally
            {
                excelformat = null;
            }

        }
        #endregion

        /// <summary>
        /// 組表示
        /// </summary>
        /// <param name="intPatamShoriCount"></param>
        /// <param name="dtvParamTrackInf"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamRowIndex"></param>
        /// <param name="intParamRightEndColumnIndex"></param>
        /// <returns></returns>
        private string OutputROUNDKUMI(
            ref int intPatamShoriCount,
            DataView dtvParamTrackInf,
            ExcelExClass exlParamExcelFile,
            ref int intParamRowIndex,
            int intParamRightEndColumnIndex)
        {

            #region 変数定義
            // Lays out one kumi starting at the given row. It writes the round heading (or a
            // spacer row for mixed events), then the kumi label two rows down, then the column
            // titles, then one row per lane or athlete. On return, the row index by ref points at
            // the first free row and the cursor at the first row of the next kumi.
            DataRow dtrTrackInfo;
            bool blnIsTrack = false;
            int intRoundNo = int.MinValue;
            int intKumiNo = int.MinValue;
            int intLane = int.MinValue;
            int intRoundNoNxt = int.MinValue;
            int intKumiNoNxt = int.MinValue;
            String strRoundMei = String.Empty;

            ExcelWriteFormat excelformat = new ExcelWriteFormat();

            #endregion

            #region 主処理

            try
            {
                //---------------------------------------------
                // 初めのSQLより情報の読み込み
                //---------------------------------------------
                dtrTrackInfo = dtvParamTrackInf[intPatamShoriCount].Row;

                intRoundNo = TO_Int(dtrTrackInfo["ROUNDNO"]);
                strRoundMei = TO_Char(dtrTrackInfo["ROUNDMEI"]);
                intKumiNo = TO_Int(dtrTrackInfo["KUMINO"]);


                // Called for the event kind; its return value is not used here.
                this.mAthleticEvents.GetChyohyoTYPE(this.SyumokuKbn);
                // 004 IN_SUBNOが0以外の場合は、表示無し
                if (ValueSubNo == 0)
                {
                    // Defaults to the qualification heading. Jump and throwing categories switch
                    // to the mark heading, the same rule ExecuteKUMI2 applies.
                    blnIsTrack = true;
                    if ((MiteVio.DRADEBEX.CoreGadgets.CodeMap.AthleticEventMap.GetValue(this.SyumokuKbn).Category.Id.Equals("Jump")) || (MiteVio.DRADEBEX.CoreGadgets.CodeMap.AthleticEventMap.GetValue(this.SyumokuKbn).Category.Id.Equals("Throwing")))
                    {
                        blnIsTrack = false;
                    }
                    OutputTyakudori(dtrTrackInfo, intParamRowIndex, 1, exlParamExcelFile, blnIsTrack);
                }
                else
                {
                    exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, excelformat);         // 順位付きラウンド時に行の高さを変更させる
                }
                // Example: starting at row 5, the heading goes to row 5, the kumi label to row 7,
                // the column titles to row 8, and the first athlete to row 9.
                intParamRowIndex += 2;

                // ｘ組を出力
                OutputKumi2(intRoundNo, intKumiNo, intParamRowIndex, 1, exlParamExcelFile);
                intParamRowIndex += 1;

                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, excelformat);         // 順位付きラウンド時に行の高さを変更させる

                // 見出し
                OutputKumiHeader(intRoundNo, intParamRowIndex, exlParamExcelFile);
                intParamRowIndex += 1;

                //--------------------------------------------
                // トラック情報の作成
                //--------------------------------------------

                while (intPatamShoriCount < dtvParamTrackInf.Count)
                {
                    // Handles the rows of one kumi. With the skip loop at its end, it leaves at
                    // the next pass once the row at the cursor belongs to another kumi.
                    dtrTrackInfo = dtvParamTrackInf[intPatamShoriCount].Row;

                    intRoundNoNxt = TO_Int(dtrTrackInfo["ROUNDNO"]);
                    intKumiNoNxt = TO_Int(dtrTrackInfo["KUMINO"]);
                    intLane = TO_Int(dtrTrackInfo["LANE"]);

                    //-----------
                    if ((intRoundNo != intRoundNoNxt) || (intKumiNo != intKumiNoNxt))
                    {
                        break;   // ラウンド又は組が変わったので、終了
                    }
                    int curRound = 0;
                    // Filled by RoundChkLane with the first lane number and the lane count for
                    // this round. The lane loops below cover first lane up to first lane plus
                    // count minus one.
                    int curLaneSuu = 0;
                    // 競技の情報からラウンド、組、レーン情報を取ってくる
                    XmlCov.RoundChkLane(intRoundNoNxt, out curRound, out curLaneSuu);
                    //'---------------------------------------
                    //' レーンが設定されていないので、自動作成
                    //'---------------------------------------
                    if (intLane == int.MinValue)
                    {
                        // A row whose lane TO_Int returns as int.MinValue means the kumi has no
                        // lanes yet. Every lane of the round is written as a blank numbered row,
                        // only this one row is consumed, and the loop is left without passing the
                        // skip loop.
                        OutputMikumiwake(ref intParamRowIndex, exlParamExcelFile, curRound, curLaneSuu);
                        intPatamShoriCount += 1;
                        break;
                    }
                    // LINE出力
                    if (mAthleticEvents.GetLaneType(SyumokuKbn) == Common.Xml.AthleticEvents.LANETYPE.KOTEI)
                    {
                        #region ハードルの場合

                        bool BawHennNotTrue;
                        // Fixed-lane events get at most one row per lane. Since rows arrive in
                        // lane order, each lane n either matches the row at the cursor (athlete
                        // row, cursor advances) or gets a blank row while the cursor waits for its
                        // lane. Example: lanes 1 to 8 with athletes in lanes 2 and 5 give blank,
                        // athlete, blank, blank, athlete, blank, blank, blank.
                        for (int n = curRound; n < curRound + curLaneSuu; n++)
                        {
                            BawHennNotTrue = false;

                            if (intPatamShoriCount < dtvParamTrackInf.Count)
                            {
                                dtrTrackInfo = dtvParamTrackInf[intPatamShoriCount].Row;

                                intRoundNoNxt = TO_Int(dtrTrackInfo["ROUNDNO"]);
                                intKumiNoNxt = TO_Int(dtrTrackInfo["KUMINO"]);
                                intLane = TO_Int(dtrTrackInfo["LANE"]);

                                if ((intRoundNo == intRoundNoNxt) && (intKumiNo == intKumiNoNxt))
                                {
                                    // A lane below the first lane of the round cannot be placed.
                                    // The row is consumed without output, and lane n gets no row
                                    // in this pass.
                                    if (intLane < curRound)
                                    {
                                        intPatamShoriCount += 1;
                                    }
                                    else
                                    {
                                        // If two rows share a lane, the first fills it. The second
                                        // then never equals any later n, so the remaining lanes
                                        // get blanks and the skip loop consumes that row.
                                        if (n == intLane)
                                        {
                                            OutputBanhen(dtrTrackInfo, intParamRowIndex, exlParamExcelFile);
                                            intPatamShoriCount += 1;
                                            intParamRowIndex += 1;
                                        }
                                        else
                                        {
                                            // The athlete at the cursor belongs to a later lane,
                                            // so this lane is blank and the cursor stays where it
                                            // is.
                                            BawHennNotTrue = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // A row of another round or kumi leaves the remaining lanes
                                    // blank.
                                    BawHennNotTrue = true;
                                }
                            }
                            else
                            {
                                // When the view has run out, the remaining lanes are written
                                // blank.
                                BawHennNotTrue = true;
                            }

                            if (BawHennNotTrue)
                            {    // 次のアスリートのレーンが自分のレーンと違っている
                                Write_BrankLane(n, ref intParamRowIndex, exlParamExcelFile);
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        // Events without fixed lanes list the kumi's rows in view order, one row
                        // each, with no blank lanes.
                        while (intPatamShoriCount < dtvParamTrackInf.Count)
                        {
                            dtrTrackInfo = dtvParamTrackInf[intPatamShoriCount].Row;
                            intRoundNoNxt = TO_Int(dtrTrackInfo["ROUNDNO"]);
                            intKumiNoNxt = TO_Int(dtrTrackInfo["KUMINO"]);

                            // Stops at the first row of another round or kumi.
                            if (intRoundNo == intRoundNoNxt && intKumiNo == TO_Int(dtrTrackInfo["KUMINO"]) && intRoundNo == intRoundNoNxt && intKumiNo == intKumiNoNxt)
                            {
                                OutputBanhen(dtrTrackInfo, intParamRowIndex, exlParamExcelFile);
                                intParamRowIndex = intParamRowIndex + 1;
                                intPatamShoriCount = intPatamShoriCount + 1;

                            }
                            else
                            {
                                break;
                            }
                        }
                    }

                    // 組内の残りのデータを読み飛ばす
                    while (intPatamShoriCount < dtvParamTrackInf.Count)
                    {
                        // Consumes rows still left in this kumi without writing them, for example
                        // athletes in lanes beyond the round's last lane, or duplicate lanes. The
                        // cursor ends on the next kumi.
                        dtrTrackInfo = dtvParamTrackInf[intPatamShoriCount].Row;
                        intRoundNoNxt = TO_Int(dtrTrackInfo["ROUNDNO"]);
                        intKumiNoNxt = TO_Int(dtrTrackInfo["KUMINO"]);

                        if ((intRoundNo != intRoundNoNxt) || (intKumiNo != intKumiNoNxt))
                        {
                            break;
                        }
                        intPatamShoriCount++;
                    }
                }
            }
            finally
            {
                excelformat = null;
            }

            // Returns the round name followed by the kumi number and 組.
            return strRoundMei + intKumiNo.ToString() + "組";
            #endregion

        }


        /// <summary>
        /// 組・ラウンド内の競技会情報より情報を取得し、帳票に出力
        /// </summary>
        /// <param name="intPatamShoriCount"></param>
        /// <param name="dtvParamTrackInf"></param>
        /// <param name="exlParamExcelFile"></param>
        private string OutputROUNDKUMI2(
            ref int intPatamShoriCount,
            DataView dtvParamTrackInf,
            ExcelExClass exlParamExcelFile,
            ref int intParamRowIndex,
            int intParamRightEndColumnIndex)
        {
            #region 変数定義

            // Writes one kumi into the round sheet below the current row: the kumi label, the
            // column titles, and the athlete or blank-lane rows, using the same lane rules as
            // OutputROUNDKUMI. Unlike that method, it writes no round heading (ExecuteKUMI2 writes
            // it once per sheet) and records the kumi number in mKumiNoList.
            int intRoundNo = int.MinValue;
            int intKumiNo = int.MinValue;
            int intLane = int.MinValue;
            int intRoundNoNxt = int.MinValue;
            int intKumiNoNxt = int.MinValue;
            string strRoundMei = string.Empty;

            DataRow dtrTrackInfo = null;

            ExcelWriteFormat excelformat = new ExcelWriteFormat();
            #endregion

            #region 主処理

            try
            {
                //****************************************************************
                dtrTrackInfo = dtvParamTrackInf[intPatamShoriCount].Row;

                intRoundNo = TO_Int(dtrTrackInfo["ROUNDNO"]);
                strRoundMei = TO_Char(dtrTrackInfo["ROUNDMEI"]);
                intKumiNo = TO_Int(dtrTrackInfo["KUMINO"]);

                OutputKumi2(intRoundNo, intKumiNo, intParamRowIndex, 1, exlParamExcelFile);
                // Column titles go on the row right below the kumi label.
                intParamRowIndex += 1;   // 組表示があるので、下に１行下がる

                // The first entry also tells ExecuteKUMI2 that the round sheet already exists.
                // ExecuteRound builds the sheet name from the first and last entries.
                mKumiNoList.Add(intKumiNo.ToString()); // strRoundMeiが複数混在する場合があり、混在した場合は、シートの名前に反映されない現象の解消。
                // 着順取り情報のRowHeightは既に15ポイントになっているので、組が変わる時に揃える

                exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, excelformat);         // 順位付きラウンド時に行の高さを変更させる
                OutputKumiHeader(intRoundNo, intParamRowIndex, exlParamExcelFile);
                intParamRowIndex += 1;

                //--------------------------------------------
                // トラック情報の作成
                //--------------------------------------------

                while (intPatamShoriCount < dtvParamTrackInf.Count)
                {

                    // Same kumi loop as in OutputROUNDKUMI; it ends when the row at the cursor
                    // belongs to another round or kumi.
                    dtrTrackInfo = dtvParamTrackInf[intPatamShoriCount].Row;
                    intRoundNoNxt = TO_Int(dtrTrackInfo["ROUNDNO"]);
                    intKumiNoNxt = TO_Int(dtrTrackInfo["KUMINO"]);
                    intLane = TO_Int(dtrTrackInfo["LANE"]);

                    //-----------
                    if ((intRoundNo != intRoundNoNxt) || (intKumiNo != intKumiNoNxt))
                    {
                        break;   // ラウンド又は組が変わったので、終了
                    }

                    int curRound = 0;
                    int curLaneSuu = 0;
                    // 競技の情報からラウンド、組、レーン情報を取ってくる
                    XmlCov.RoundChkLane(intRoundNoNxt, out curRound, out curLaneSuu);
                    //'---------------------------------------
                    //' レーンが設定されていないので、自動作成
                    //'---------------------------------------
                    if (intLane == int.MinValue)
                    {
                        // Same handling as OutputROUNDKUMI when no lanes are set: all lanes blank,
                        // one row consumed, loop left.
                        OutputMikumiwake(ref intParamRowIndex, exlParamExcelFile, curRound, curLaneSuu);
                        intPatamShoriCount += 1;
                        break;
                    }
                    // LINE出力
                    if (mAthleticEvents.GetLaneType(SyumokuKbn) == Common.Xml.AthleticEvents.LANETYPE.KOTEI)
                    {
                        #region ハードルの場合

                        bool BawHennNotTrue;
                        // Same per-lane matching as OutputROUNDKUMI. Lane n gets the athlete at
                        // the cursor when the lanes match, otherwise a blank numbered row.
                        for (int n = curRound; n < curRound + curLaneSuu; n++)
                        {
                            BawHennNotTrue = false;

                            if (intPatamShoriCount < dtvParamTrackInf.Count)
                            {
                                dtrTrackInfo = dtvParamTrackInf[intPatamShoriCount].Row;

                                intRoundNoNxt = TO_Int(dtrTrackInfo["ROUNDNO"]);
                                intKumiNoNxt = TO_Int(dtrTrackInfo["KUMINO"]);
                                intLane = TO_Int(dtrTrackInfo["LANE"]);

                                if ((intRoundNo == intRoundNoNxt) && (intKumiNo == intKumiNoNxt))
                                {
                                    // A lane below the first lane of the round is consumed without
                                    // output.
                                    if (intLane < curRound)
                                    {
                                        intPatamShoriCount += 1;
                                    }
                                    else
                                    {
                                        if (n == intLane)
                                        {
                                            OutputBanhen(dtrTrackInfo, intParamRowIndex, exlParamExcelFile);
                                            intPatamShoriCount += 1;
                                            intParamRowIndex += 1;
                                        }
                                        else
                                        {
                                            BawHennNotTrue = true;
                                        }
                                    }
                                }
                                else
                                {
                                    BawHennNotTrue = true;
                                }
                            }
                            else
                            {
                                BawHennNotTrue = true;
                            }

                            if (BawHennNotTrue)
                            {    // 次のアスリートのレーンが自分のレーンと違っている
                                Write_BrankLane(n, ref intParamRowIndex, exlParamExcelFile);
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        // Events without fixed lanes list the kumi's rows in view order, one row
                        // each.
                        while (intPatamShoriCount < dtvParamTrackInf.Count)
                        {
                            dtrTrackInfo = dtvParamTrackInf[intPatamShoriCount].Row;
                            intRoundNoNxt = TO_Int(dtrTrackInfo["ROUNDNO"]);
                            intKumiNoNxt = TO_Int(dtrTrackInfo["KUMINO"]);

                            if (intRoundNo == intRoundNoNxt && intKumiNo == TO_Int(dtrTrackInfo["KUMINO"]) && intRoundNo == intRoundNoNxt && intKumiNo == intKumiNoNxt)
                            {
                                OutputBanhen(dtrTrackInfo, intParamRowIndex, exlParamExcelFile);
                                intParamRowIndex = intParamRowIndex + 1;
                                intPatamShoriCount = intPatamShoriCount + 1;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }

                    // 組内の残りのデータを読み飛ばす
                    while (intPatamShoriCount < dtvParamTrackInf.Count)
                    {
                        // Consumes the rows of this kumi that the lane loop left unwritten.
                        dtrTrackInfo = dtvParamTrackInf[intPatamShoriCount].Row;
                        intRoundNoNxt = TO_Int(dtrTrackInfo["ROUNDNO"]);
                        intKumiNoNxt = TO_Int(dtrTrackInfo["KUMINO"]);

                        if ((intRoundNo != intRoundNoNxt) || (intKumiNo != intKumiNoNxt))
                        {
                            break;
                        }
                        intPatamShoriCount++;
                    }
                }

                // Returned from inside the try block; the finally block still runs before the
                // caller gets it.
                return strRoundMei + intKumiNo.ToString() + "組";
            }
            finally
            {
                excelformat = null;
            }
            #endregion

        }

        #region OutputTyakudo関数
        /// <summary>
        /// 着順取り情報
        /// </summary>
        /// <param name="dtrParamTrackInf">
        /// トラック情報
        /// </param>
        /// <param name="intParamTargetRowIndex">
        /// 出力開始ROW番号
        /// </param>
        /// <param name="intParamTargetColumnIndex">
        /// 出力開始Column番号
        /// </param>
        /// <param name="exlParamExcelFile">
        /// ExcelClass。
        /// 注意：ExcelClass.Open()を中で使用していることが前提 
        /// </param>
        /// <param name="blnParamChakudoriFlag">
        /// true:着順取り情報
        /// false:競技会情報
        /// </param>
        /// <returns>なし</returns>
        /// <remarks>なし</remarks>
        protected void OutputTyakudori(
            DataRow dtrParamTrackInf,
            int intParamTargetRowIndex,
            int intParamTargetColumnIndex,
            ExcelExClass exlParamExcelFile,
            bool blnParamChakudoriFlag)
        {
            // Writes the round heading into one cell. RoundTitle builds it either from the kumi
            // count, placings and plus values, or from the converted TUKAKIROKU mark;
            // LastRoundCheck on the round number is passed in both forms. The text is written
            // 12-point bold and left aligned, and the row height is set to 15.
            int intRoundNo = int.MinValue;
            int intKumisuu = int.MinValue;
            int intTyakudori = int.MinValue;
            int intPlus = int.MinValue;
            decimal decRecord = TO_Decimal(-1.1E-28);
            string strDispKiroku = string.Empty;
            string strRoundMei = string.Empty;

            ExcelWriteFormat formatexcelformat = new ExcelWriteFormat();

            try
            {
                formatexcelformat.SetFontSize = 12;
                formatexcelformat.SetFontBold = true;
                formatexcelformat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                //---------------------------------------------
                // トラック情報の読み込み
                //---------------------------------------------
                intRoundNo = TO_Int(dtrParamTrackInf["ROUNDNO"]);
                strRoundMei = TO_Char(dtrParamTrackInf["ROUNDMEI"]);

                if (blnParamChakudoriFlag)
                {   // 着順取りの表示
                    intKumisuu = TO_Int(dtrParamTrackInf["KUMISUU"]);
                    intTyakudori = TO_Int(dtrParamTrackInf["TYAKUDORI"]);
                    intPlus = TO_Int(dtrParamTrackInf["PLUS"]);

                    // The qualification form takes KUMISUU, TYAKUDORI and PLUS from the row.
                    strRoundMei = RoundTitle(strRoundMei, intKumisuu, intTyakudori, intPlus, string.Empty, XmlCov.LastRoundCheck(intRoundNo));
                }
                else
                {                               // 風力の表示
                    decRecord = TO_Decimal(dtrParamTrackInf["TUKAKIROKU"]);
                    // Converts the raw decimal into display text using the current event and
                    // record kinds, which EXECUTE sets to the mixed values when a sub number is
                    // given.
                    strDispKiroku = this.mRecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, decRecord);

                    strRoundMei = RoundTitle(strRoundMei, strDispKiroku, XmlCov.LastRoundCheck(intRoundNo));
                }

                // The format object set above controls font size, bold and alignment of this one
                // cell.
                exlParamExcelFile.Write2(intParamTargetRowIndex, intParamTargetColumnIndex, strRoundMei, formatexcelformat);

                // 着順取り行の高さの変更
                exlParamExcelFile.SetRowHeight(intParamTargetRowIndex, 1, 15, formatexcelformat);
            }
            finally
            {
                formatexcelformat = null;
            }
        }
        #endregion
        #region GetRoundTyakudoriStr関数
        /// <summary>
        /// 着順取り情報
        /// </summary>
        /// <param name="dtrTargetRow">
        /// トラック情報
        /// </param>
        /// <param name="blnParamChakudoriFlag">
        /// true:着順取り情報
        /// false:競技会情報
        /// </param>
        /// <returns>着順取り情報の文字列</returns>
        /// <remarks>なし</remarks>
        protected string GetRoundTyakudoriStr(DataRow dtrTargetRow, bool blnParamChakudoriFlag)
        {
            // Builds the same heading text as OutputTyakudori without writing it. The page-break
            // titles in the ROUND layout therefore match the sheet heading, and both methods must
            // be changed together.
            int intRoundNo = int.MinValue;
            int intKumisuu = int.MinValue;
            int intTyakudori = int.MinValue;
            int intPlus = int.MinValue;
            string strRoundMei = string.Empty;
            decimal decRecord = TO_Decimal(-1.1E-28);
            string strDispKiroku = string.Empty;

            //---------------------------------------------
            // トラック情報の読み込み
            //---------------------------------------------
            intRoundNo = TO_Int(dtrTargetRow["ROUNDNO"]);
            strRoundMei = TO_Char(dtrTargetRow["ROUNDMEI"]);

            if (blnParamChakudoriFlag)
            {   // 着順取りの表示
                intKumisuu = TO_Int(dtrTargetRow["KUMISUU"]);
                intTyakudori = TO_Int(dtrTargetRow["TYAKUDORI"]);
                intPlus = TO_Int(dtrTargetRow["PLUS"]);

                strRoundMei = RoundTitle(strRoundMei, intKumisuu, intTyakudori, intPlus, string.Empty, XmlCov.LastRoundCheck(intRoundNo));
            }
            else
            {                               // 風力の表示
                decRecord = TO_Decimal(dtrTargetRow["TUKAKIROKU"]);
                strDispKiroku = this.mRecordingUnits.ConvertDisplay(this.SyumokuKbn, this.KirokuKbn, decRecord);

                strRoundMei = RoundTitle(strRoundMei, strDispKiroku, XmlCov.LastRoundCheck(intRoundNo));
            }

            return strRoundMei;
        }
        #endregion GetRoundTyakudoriStr関数

        #region OutputKumiHeader

        /// <summary>
        /// 競技者表示部のヘッダ部分を表示
        /// </summary>
        /// <param name="intParamRoundNo">対象のラウンド番号</param>
        /// <param name="intParamRowIndex">開始Rowindex</param>
        /// <param name="exlParamExcelFile"></param>
        private void OutputKumiHeader(int intParamRoundNo, int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Writes the column titles into columns 1, 3, 5, 7, 9, 11, 13, 15 and 16, which are
            // the same columns OutputBanhen fills for each athlete.
            exlParamExcelFile.Write4(intParamRowIndex, 1, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignCenter);
            exlParamExcelFile.Write4(intParamRowIndex, 3, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignCenter);
            exlParamExcelFile.Write4(intParamRowIndex, 5, "氏名", Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 7, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);

            // The region and affiliation titles follow the same settings checks that OutputBanhen
            // uses for its data cells.
            if (this.IniCov.Visible_Syozokuchi)
            {
                exlParamExcelFile.Write4(intParamRowIndex, 9, "所属地", Excel.XlHAlign.xlHAlignLeft);
            }
            if (this.IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write4(intParamRowIndex, 11, "所属", Excel.XlHAlign.xlHAlignLeft);
            }
            // In total-points mode, column 13 is titled 総合得点 and OutputBanhen writes TOKUTEN
            // there. Otherwise the title comes from BeforeKirokuTitle for the round.
            if (this.m_KonseiLastSyumokuFLG == true)
            {
                exlParamExcelFile.Write4(intParamRowIndex, 13, "総合得点", Excel.XlHAlign.xlHAlignRight);
            }
            else
            {
                exlParamExcelFile.Write4(intParamRowIndex, 13, XmlCov.BeforeKirokuTitle(intParamRoundNo), Excel.XlHAlign.xlHAlignRight);
            }

            exlParamExcelFile.Write4(intParamRowIndex, 15, "確認", Excel.XlHAlign.xlHAlignCenter);
            exlParamExcelFile.Write4(intParamRowIndex, 16, "備考", Excel.XlHAlign.xlHAlignCenter);

            // Draws a line across columns 1 to 16 on the title row.
            exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, 16);
        }

        #endregion OutputKumiHeader

        #region OutputMikumiwake関数
        /// <summary>
        /// 未組分けの情報を表示する
        /// </summary>
        private void OutputMikumiwake(ref int intParamRowIndex, ExcelExClass exlParamExcelFile, int intParamStartLane, int intParamLaneSuu)
        {
            // Writes one blank numbered row per lane. For example, first lane 1 with 8 lanes
            // writes lanes 1 to 8 on eight rows, and the row index ends eight rows further on. A
            // lane count of zero writes nothing.
            for (int i = intParamStartLane; i < intParamStartLane + intParamLaneSuu; i++)
            {
                this.Write_BrankLane(i, ref intParamRowIndex, exlParamExcelFile);
            }
        }
        #endregion

        #region Write_BrankLane関数
        /// <summary>
        /// ブランクレーンの書き込み
        /// </summary>
        /// <param name="intParamLane"></param>
        /// <param name="intParamExcelRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void Write_BrankLane(int intParamLane, ref int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {

            ExcelWriteFormat exlformat = new ExcelWriteFormat();

            try
            {
                // Only the lane number is written, right aligned in column 1, and the row index
                // moves one row down by ref.
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, exlformat);         // 順位付きラウンド時に行の高さを変更させる
                exlParamExcelFile.Write4(intParamExcelRowIndex, 1, intParamLane.ToString(), Excel.XlHAlign.xlHAlignRight);

                intParamExcelRowIndex++;
            }
            finally
            {
                exlformat = null;
            }
        }
        #endregion
        #region OutputBanhen関数
        /// <summary>
        /// 競技会情報
        /// </summary>
        /// <param name="dtrParamTrackInf">
        /// トラック情報
        /// </param>
        /// <param name="intParamTargetRowIndex">
        /// 出力開始ROW番号
        /// </param>
        /// <param name="exlParamExcelFile">
        /// ExcelClass。
        /// 注意：ExcelClass.Open()を中で使用していることが前提 
        /// </param>
        /// <returns>なし</returns>
        /// <remarks>なし</remarks>
        private void OutputBanhen(DataRow dtrParamTrackInf, int intParamTargetRowIndex, ExcelExClass exlParamExcelFile)
        {
            // Fills one athlete row. It does not move the row index, so every caller increments it
            // after the call.
            decimal decTukaRecord = TO_Decimal(-1.1E-28);

            // EXCELの高さを同一に変更
            ExcelWriteFormat exlformat = new ExcelWriteFormat();

            // 着順取り行の高さの変更
            exlParamExcelFile.SetRowHeight(intParamTargetRowIndex, 1, 15, exlformat);
            // レーン
            exlParamExcelFile.Write2(intParamTargetRowIndex, 1, TO_Char(TO_Int(dtrParamTrackInf["LANE"])), exlformat);

            // ナンバー
            exlParamExcelFile.Write2(intParamTargetRowIndex, 3, Write_KyogisyaNumber(TO_Char(dtrParamTrackInf["NUMBER1"]), TO_Int(dtrParamTrackInf["NUMBER2"])), exlformat);

            // 氏名表記
            exlParamExcelFile.Write2(intParamTargetRowIndex, 5, IniCov.Write_Shimei(TO_Char(dtrParamTrackInf["KYOGISYAMEI"]), TO_Char(dtrParamTrackInf["GAKUNEN"]), TO_Char(dtrParamTrackInf["SEINEN"])), exlformat);
            // Each text cell that can hold a name or other long text is followed by TextFit on the
            // same cell.
            exlParamExcelFile.TextFit(intParamTargetRowIndex, 5);

            // カナ
            exlParamExcelFile.Write2(intParamTargetRowIndex, 7, TO_Char(dtrParamTrackInf["KYOGISYAKANA"]), exlformat);
            exlParamExcelFile.TextFit(intParamTargetRowIndex, 7);

            // Same visibility settings as the titles in OutputKumiHeader, so data and titles stay
            // aligned.
            if (IniCov.Visible_Syozokuchi)
            {
                exlParamExcelFile.Write2(intParamTargetRowIndex, 9, TO_Char(dtrParamTrackInf["KOJINSYOZOKUTIMEI"]), exlformat);
                exlParamExcelFile.TextFit(intParamTargetRowIndex, 9);
            }
            if (IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write2(intParamTargetRowIndex, 11, TO_Char(dtrParamTrackInf["SYOZOKUMEI"]), exlformat);
                exlParamExcelFile.TextFit(intParamTargetRowIndex, 11);
            }


            //記録表示
            // 記録項目空白対応（組決定されてスタートリストの場合）
            if (!IsThisEventHasRecordNum())
            {
                // When the print setting does not ask for records, column 13 is written as an
                // empty string.
                exlParamExcelFile.Write2(intParamTargetRowIndex, 13, "", exlformat);
                exlParamExcelFile.TextFit(intParamTargetRowIndex, 13);
            }
            else
            {
                string strRecord;
                // Record source depends on the case. Rows without a sub number show the entry mark
                // in the first preliminary round and GetKirokuBf otherwise. In total-points mode,
                // positive total points are shown. Other sub-numbered rows show the UCHIWAKE
                // record.
                if (ValueSubNo == 0)
                {
                    //このラウンドが予選の1ラウンドか確認する
                    int intRoundSyouriNo = int.MinValue;
                    // Compared with the round code of the first preliminary, so only that round
                    // shows the entry mark.
                    intRoundSyouriNo = TO_Int(dtrParamTrackInf["ROUNDNO"]);

                    //初回予選ラウンドの場合、参加競技の記録を表示させる
                    if (intRoundSyouriNo == XmlCov.RoundCodeByFirstYosen)
                    {

                        decTukaRecord = TO_Decimal(dtrParamTrackInf["SANKAKYOGI_KIROKU"]);
                        // SANKAKYOGI_KIROKUFLG is passed along with the mark so Write_Kiroku can
                        // format it.
                        int intThisTemp = TO_Int(dtrParamTrackInf["SANKAKYOGI_KIROKUFLG"]);
                        strRecord = XmlCov.Write_Kiroku(
                            this.KirokuKbn,
                            this.SyumokuKbn,
                            decTukaRecord,
                            intThisTemp
                            );
                    }
                    else
                    {
                        strRecord = this.GetKirokuBf(dtrParamTrackInf);
                    }
                }
                else if (this.m_KonseiLastSyumokuFLG == true)
                {
                    int intRecieveTokuten = Convert.ToInt32(dtrParamTrackInf["TOKUTEN"]);
                    // Zero or negative points give an empty cell; for example, 0 leaves the column
                    // blank while 5231 prints "5231".
                    if (0 < intRecieveTokuten)
                    {
                        strRecord = intRecieveTokuten.ToString();
                    }
                    else
                    {
                        strRecord = string.Empty;
                    }
                }
                else
                {
                    //正式記録からフリーの記録を取得する
                    decimal intTemp0;
                    int intTemp1, intTemp2, intTemp3;
                    intTemp0 = TO_Decimal(dtrParamTrackInf["UCHIWAKE_KIROKU"]);
                    // Only a positive UCHIWAKE_KIROKU is formatted; zero or below leaves the cell
                    // empty.
                    if (0 < (intTemp0))
                    {
                        intTemp1 = TO_Int(dtrParamTrackInf["UCHIWAKE_SYUMOKUKUBUN"]);
                        intTemp2 = TO_Int(dtrParamTrackInf["UCHIWAKE_KIROKUKUBUN"]);
                        intTemp3 = TO_Int(dtrParamTrackInf["UCHIWAKE_KIROKU_FLG"]);

                        Common.Xml.RecordingUnits objRecordingUnits = new MiteVio.DRADEBEX.UtilityEfml.Common.Xml.RecordingUnits();

                        // Converts with the row's own event kind, record kind and flag instead of
                        // the sheet-wide SyumokuKbn and KirokuKbn.
                        strRecord = objRecordingUnits.ConvertDisplay(intTemp2, intTemp0, intTemp1, intTemp3);

                    }
                    else
                    {
                        strRecord = string.Empty;
                    }
                }

                //記録出力
                exlParamExcelFile.Write2(intParamTargetRowIndex, 13, strRecord, exlformat);
                exlParamExcelFile.TextFit(intParamTargetRowIndex, 13);
            }

            // 出欠登録されていない場合は、未のみ表示する
            if (TO_Int(dtrParamTrackInf["SYUKKETU"]) == int.MinValue)
            {
                // Column 15 is written only for rows with no attendance value or with the
                // UnRegister code. Any other attendance code leaves the cell unwritten.
                exlParamExcelFile.Write2(intParamTargetRowIndex, 15, TO_Char(this.mAttendance.TitleSelect(TO_Int(dtrParamTrackInf["SYUKKETU"]))), exlformat);
            }
            else if (TO_Int(dtrParamTrackInf["SYUKKETU"]) == MiteVio.DRADEBEX.CoreGadgets.CodeMap.GenericCodeMap.GroupOf("Attendance")["UnRegister"].Code)
            {
                exlParamExcelFile.Write2(intParamTargetRowIndex, 15, TO_Char(this.mAttendance.TitleSelect(TO_Int(dtrParamTrackInf["SYUKKETU"]))), exlformat);
            }

            // Remarks come from the run-wide event number and the row's own sub and round numbers,
            // together with EXTEND7 and EXTEND8.
            string strWriteStr = this.GetBikoStrting(
                ValueKYOGINO,
                TO_Int(dtrParamTrackInf["SUBNO"]),
                TO_Int(dtrParamTrackInf["ROUNDNO"]),
                TO_Char(dtrParamTrackInf["EXTEND7"]),
                TO_Char(dtrParamTrackInf["EXTEND8"])
                );

            if (!string.IsNullOrEmpty(strWriteStr))
            {
                // Splits the remark text on commas and remembers each distinct token for the
                // footer legend. For example, "A,(L)" adds "A" and "(L)" once, however many rows
                // repeat them. The cell itself keeps the full text.
                string[] strCommentList = strWriteStr.Split(',');
                foreach (string strComment in strCommentList)
                {
                    if (!this.m_HanreiCommnetList.Contains(strComment))
                    {
                        this.m_HanreiCommnetList.Add(strComment);
                    }
                }

                exlParamExcelFile.Write4(intParamTargetRowIndex, 16, strWriteStr, Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.TextFit(intParamTargetRowIndex, 16);

            }


        }
        #endregion
        #region SQLMain関数

        /// <summary>
        /// Loads the entries of the event given by competition, event and sub number through the
        /// SELa72a query. It wraps the first result table in a DataView, filters it with
        /// ValueRowFilter0, and sorts it. Every grouping loop in this class depends on that sort:
        /// rows of one kumi must be contiguous, and lanes must ascend for the fixed-lane matching.
        /// </summary>
        protected DataView SQLMain()
        {
            DataView dtvTrackInf = null;

            MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa72aParameters parameters = new MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa72aParameters();

            try
            {
                parameters.TAIKAINO = ValueTAIKAINO;
                parameters.KYOGINO = ValueKYOGINO;
                parameters.SUBNO = ValueSubNo;

                MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators.SQL_SELa72a objSQLBusiness = MiteVio.DRADEBEX.CoreGadgets.DataAccess.PrintForPrinting.ExecuteSQL_SELa72a(parameters);

                dtvTrackInf = new DataView(objSQLBusiness.ResultSet.Tables[0]);
                dtvTrackInf.RowFilter = ValueRowFilter0;
                // For example, rows (round, kumi, lane) of (1,2,3), (1,1,4) and (1,1,2) come out
                // as (1,1,2), (1,1,4), (1,2,3). Kumi 1 is therefore read before kumi 2, and lane 2
                // before lane 4.
                dtvTrackInf.Sort = "ROUNDNO, KUMINO, LANE";
            }
            finally
            {
                parameters = null;
            }

            return dtvTrackInf;
        }
        #endregion
        #region MyParse の変換 (このクラスでは修飾なしで呼ぶ)

        /// <summary>
        /// Delegates to MyParse, so the class can call these conversions without the class name.
        /// </summary>
        private string TO_Char(object Value)
        {
            return MyParse.TO_Char(Value);
        }

        private string TO_Char(int Value)
        {
            return MyParse.TO_Char(Value);
        }

        private int TO_Int(object Value)
        {
            return MyParse.TO_Int(Value);
        }

        private decimal TO_Decimal(object Value)
        {
            return MyParse.TO_Decimal(Value);
        }

        /// <summary>
        /// 記録欄に記録を出すか (印刷設定 ShikakuKiroku が 1)
        /// </summary>
        private bool IsThisEventHasRecordNum()
        {
            // The record column is filled only when the PrintShikakuKiroku setting converts to 1;
            // any other value gives false.
            return MyParse.TO_Int(Utility.PrivateProFile.PrintShikakuKiroku) == 1;
        }
        #endregion
    }
}
