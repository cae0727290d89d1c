/*
 * Builds the Excel program sheet for a team event round that is not the first, listing every group
 * with its lanes, team names and each team's result from the previous round. Execute opens the
 * workbook from the template, writes the title through the base class and then calls
 * KyogiMainList. KyogiMainList writes one block per group, with a header from TitleHeader and then
 * team rows from Output_Team or blank lane rows from WriteZeroTeam. While it writes rows,
 * Output_Team adds every BIKO token it meets to the shared m_HanreiCommnetList. Execute reads that
 * list only after every row is written and turns it into a legend footer. It then sets the print
 * range and finishes the workbook with EndJob.
 */
using System;

using System.Collections.Generic;
using System.Data;

using ClientUtilities = MiteVio.DRADEBEX.ClientUtilities;
using Excel = Microsoft.Office.Interop.Excel;


using DataAccess = MiteVio.DRADEBEX.CoreGadgets.DataAccess;

using UtilityClass = MiteVio.DRADEBEX.UtilityEfml.Common;

namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{
    /// <summary>
    /// Inherits from C050401EXECUTE, which supplies the remark codes CS_YELLOW_CARD_COMMENT_DISP
    /// and CS_LANE_SHINGGAI_COMMENT_DISP, the m_AdvancingCommentList and the Value* run settings
    /// used here.
    /// </summary>
    internal class C050402EXECUTE : C050401EXECUTE
    {
        /// <summary>
        /// This is the last sheet column in use. Headers sit in the odd columns 1 to 23, and the
        /// BIKO text goes in this column. It is also the right edge passed to SetPrintArea and the
        /// end of the line drawn by LowLine.
        /// </summary>
        private const int COLUMN_END_INDEX = 23;

        // 凡例
        List<string> m_HanreiCommnetList = new List<string>();

        #region メイン処理

        /// <summary>
        /// メイン処理
        /// </summary>
        internal void Execute()
        {
            // The variable starts as null so the catch block can tell whether the workbook object
            // was ever created before it calls Dispose.
            UtilityClass.Xls.ExcelExClass exclass = null;
            try
            {
                // The three XML helpers live only for one run. They are cleared on success and in
                // the catch block. KyogiMainList reads mAthleticEvents to choose the lane layout,
                // so these must be set first.
                mAdvancingType = new UtilityClass.Xml.AdvancingType();
                mRecordingUnits = new UtilityClass.Xml.RecordingUnits();
                mAthleticEvents = new UtilityClass.Xml.AthleticEvents();

                // 常にエクセルはフォームだけは生成
                exclass = new UtilityClass.Xls.ExcelExClass(
                    ValueOutputFlg,
                    GetTempletePath(@"\ProgramOrganization\050402番組編成組分チーム(初回以外).xls"),
                    GetOutPath(@"\ProgramOrganization\050402番組編成組分チーム(初回以外).xls"));
                // The workbook must be open before any Write, SetRowHeight or page-break call on
                // exclass.
                exclass.Open();                                                 // ブックオープン

                // ページ番号
                int intTotalPages;
                // KyogiTitle2 writes the title area and returns the next free row, and it reports
                // the page count through intTotalPages. The group list starts one row below that.
                int intRowIndex = base.KyogiTitle2(COLUMN_END_INDEX, exclass, out intTotalPages);

                intRowIndex = KyogiMainList(intRowIndex + 1, exclass);

                // 備考：順序：YC,L,...

                string strHanrei = string.Empty;

                //　備考並び替えFLG全てチェック
                string[] strBikoList = ValueBikoSortStr.Split(',');
                // The order of codes in ValueBikoSortStr decides the order of legend entries, not
                // the order the codes appear on the sheet. For example, with "L,YC" and both codes
                // collected, the lane entry comes first.
                foreach (string str in strBikoList)
                {
                    if (str.Equals(C050401EXECUTE.CS_YELLOW_CARD_COMMENT_DISP))
                    {
                        // An entry is added only if Output_Team saw this exact code in some team's
                        // BIKO. Codes that were collected but are neither of these two produce no
                        // legend text.
                        if (m_HanreiCommnetList.Contains(str))
                        {
                            // The first entry carries the leading "&07", which is Excel's
                            // header/footer code for font size 7, and the "凡例" label. Each later
                            // entry is appended after a full-width space.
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
                    if (str.Equals(C050401EXECUTE.CS_LANE_SHINGGAI_COMMENT_DISP))
                    {
                        if (m_HanreiCommnetList.Contains(str))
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

                // When no known code was collected, no footer is set at all.
                if (!String.IsNullOrEmpty(strHanrei))
                {
                    exclass.PageLeftFooder(strHanrei);
                }

                // KyogiMainList returns the row after the last one written, so this step back
                // makes the index the last used row for the print range and the print line.
                intRowIndex--;
                intTotalPages = intTotalPages + 3;
                // The print range spans from column 1 to COLUMN_END_INDEX and ends at the last
                // used row. It is given the adjusted page count and that count plus one.
                exclass.SetPrintArea(1, intTotalPages, intTotalPages + 1, 1, intRowIndex, COLUMN_END_INDEX);
                exclass.SetPrintLine(intRowIndex);
                exclass.AllSheetPrintOn();          // 改ページプレビューOff

                // 必ず最後に呼ぶ　エクセルファイル保存 開放 ブックを閉じる
                exclass.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO);
                // The reference is dropped because EndJob has already saved and closed the
                // workbook.
                exclass = null;

                mAdvancingType = null;
                mRecordingUnits = null;
                mAthleticEvents = null;
            }
            catch (Exception ex) // すべてのExceptionをキャッチ
            {
                // Dispose is called only when construction succeeded. The exception is then
                // rethrown to the caller after the shared helpers are cleared.
                if (exclass != null)
                {
                    exclass.Dispose();
                }
                exclass = null;

                mAdvancingType = null;
                mRecordingUnits = null;
                mAthleticEvents = null;

                throw ex;
            }
        }
        #endregion

        #region スポット
        /// <summary>
        /// Writes every group block starting at intParamRowIndex and returns the row index after
        /// the last row written. Rows of the shared team view are re-filtered for each group.
        /// </summary>
        private int KyogiMainList(int intParamRowIndex, UtilityClass.Xls.ExcelExClass exlParamExcelFile)
        {
            // ResultSort, built from ValueSortID, gives the order of team rows that are taken from
            // the first table of ValueDataSet.
            UtilityClass.ResultSort sort = new UtilityClass.ResultSort(ValueSortID);
            DataView dviTeamList = sort.ProgramOGCyohyo(ValueDataSet.Tables[0]);
            DataRow dtrTeamInf;

            DataView dwvOrderInfo = SQL_Order();
            // 前ラウンド
            DataView dwvRoundInf_Before = SQL_BeforeRound();


            #region 組ごと表示

            int count = dviTeamList.Count;
            // This is called once, before any XmlCov.JyuniCov call that Output_Team makes for the
            // rows of this sheet.
            XmlCov.JyuniCovStart();
            // ToTable with distinct set to true keeps one row per KUMINO, and sorting that view
            // lists groups in ascending order whatever the team order is. For example, teams in
            // groups 2, 1, 2 yield group blocks 1 then 2.
            DataTable dtb = dviTeamList.ToTable(true, new string[] { "KUMINO" });
            DataView dva = new DataView(dtb);
            dva.Sort = "KUMINO";
            int fixStart;
            int fixCount;

            // For this round, this gives the first lane number and the number of lanes used by the
            // fixed-lane layout.
            XmlCov.RoundChkLane(ValueRoundNO, out fixStart, out fixCount);
            int intNotOrderMaxCount = GetBrankTeam();

            int intTeamNo;
            int intKumiNo;
            for (int x = 0; x < dva.Count; x++)
            {
                intKumiNo = MyParse.TO_Int(dva[x].Row["KUMINO"]);
                var z = dva[x].Row;
                // Each pass replaces the filter on the same view, so only this group's teams are
                // visible and the sort order from ProgramOGCyohyo is kept.
                dviTeamList.RowFilter = string.Format("KUMINO = {0}", intKumiNo);

                // 組ごとの分類に溜　には改行
                #region 組組み分け処理

                // 区切り
                intParamRowIndex++;

                //項目部
                TitleHeader(ref intParamRowIndex, intKumiNo, exlParamExcelFile);

                // 区切り
                intParamRowIndex++;

                // The event type decides the layout. Fixed lanes print one row per lane including
                // empty ones, while variable lanes print only the teams present.
                switch (mAthleticEvents.GetLaneType(SyumokuKbn))
                {
                    #region 固定レーン方式

                    case UtilityClass.Xml.AthleticEvents.LANETYPE.KOTEI:

                        // This skips teams whose lane is below fixStart. The walk that follows
                        // matches lanes only if rows arrive in ascending LANE order.
                        var f = 0;
                        for (; f < dviTeamList.Count; f++)
                        {
                            dtrTeamInf = dviTeamList[f].Row;
                            intTeamNo = MyParse.TO_Int(dtrTeamInf["LANE"]);
                            if (fixStart <= intTeamNo)
                            {
                                break;
                            }
                        }

                        bool isWriteFlag;
                        int i = fixStart;
                        // Each lane from fixStart gets exactly one row. For example, with
                        // fixStart=1, fixCount=8 and teams in lanes 2 and 5, lanes 1, 3, 4 and 6
                        // to 8 get lane-only rows from WriteZeroTeam, and lanes 2 and 5 get team
                        // rows. Teams in lanes at or beyond fixStart+fixCount are not printed.
                        for (; i < fixStart + fixCount; i++)
                        {
                            isWriteFlag = true;
                            if (f < dviTeamList.Count)
                            {
                                dtrTeamInf = dviTeamList[f].Row;
                                intTeamNo = MyParse.TO_Int(dtrTeamInf["LANE"]);
                                if (i == intTeamNo)
                                {
                                    // 共通呼出し
                                    Output_Team(dtrTeamInf, intTeamNo, ref intParamRowIndex, intNotOrderMaxCount, dwvOrderInfo, exlParamExcelFile, dwvRoundInf_Before);
                                    // Only a match advances f, so the next team is compared with
                                    // the following lane.
                                    f++;
                                    isWriteFlag = false;
                                }
                            }
                            if (isWriteFlag)
                            {
                                WriteZeroTeam(i, intNotOrderMaxCount, ref intParamRowIndex, exlParamExcelFile);
                            }
                        }

                        // 内枠-外枠 / 外枠-内枠 に届かない数あったら Excel 行吐き出し
                        for (; i < LaneMax; i++)
                        {
                            // 空白行は出さない
                            intParamRowIndex++;
                        }
                        // Before this, the loop above reserved one empty row for each lane from
                        // fixStart+fixCount up to LaneMax-1. With fixStart=1, fixCount=8 and
                        // LaneMax=9 it reserves none. This step then adds one separator row after
                        // the group.
                        intParamRowIndex++;
                        break;
                    #endregion

                    #region 変動レーン方式

                    // Every team in the group is written in view order, and no rows are made for
                    // empty lanes.
                    case UtilityClass.Xml.AthleticEvents.LANETYPE.HENDOU:

                        var j = 0;
                        for (; j < dviTeamList.Count; j++)
                        {
                            dtrTeamInf = dviTeamList[j].Row;
                            intTeamNo = MyParse.TO_Int(dtrTeamInf["LANE"]);
                            // 共通呼出し
                            Output_Team(dtrTeamInf, intTeamNo, ref intParamRowIndex, intNotOrderMaxCount, dwvOrderInfo, exlParamExcelFile, dwvRoundInf_Before);
                        }
                        break;

                    #endregion

                    // Any other lane type leaves the group with only its header rows.
                    default:
                        break;
                }

                #endregion
            }

            #endregion

            // The returned index points to the row after the last one written, and Execute steps
            // it back by one.
            return intParamRowIndex;
        }

        /// <summary>
        /// 走順部作成関数
        /// </summary>
        private void Output_Team(DataRow dtrParamTeamInf, int intParamLane, ref int intParamRowIndex, int intParamNotOrderMaxCount, DataView dtvParamTeamMemberInf, UtilityClass.Xls.ExcelExClass exlParamExcelFile, DataView dtvParamRoundInf_Before)
        {
            // Writes one team row: the lane, name and kana, plus affiliation when enabled, then
            // the previous-round record, group, lane, place, rank, advancement mark and remarks.
            // It always advances the row by exactly one.
            int intKyogisyaNo;
            DataRow dtrTeamMemberInf_Before;
            UtilityClass.Xls.ExcelWriteFormat uteFormat = new UtilityClass.Xls.ExcelWriteFormat();

            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, uteFormat);

            // The competitor number is the key for finding this team in the previous-round view.
            intKyogisyaNo = MyParse.TO_Int(dtrParamTeamInf["KYOGISYANO"]);

            // レーンを表示します
            intParamLane = MyParse.TO_Int(dtrParamTeamInf["LANE"]);
            // The lane shown is read again from the row's LANE field, so the value passed in is
            // not what gets written.
            exlParamExcelFile.Write4(intParamRowIndex, 1, intParamLane.ToString(), Excel.XlHAlign.xlHAlignRight);

            exlParamExcelFile.Write4(intParamRowIndex, 3, MyParse.TO_Char(dtrParamTeamInf["KYOGISYAMEI"]), Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 5, MyParse.TO_Char(dtrParamTeamInf["KYOGISYAKANA"]), Excel.XlHAlign.xlHAlignLeft);
            // The affiliation and affiliation-place columns are written only when the matching
            // IniCov flags are on. Otherwise those cells stay blank.
            if (IniCov.Visible_Syozokuchi)
                exlParamExcelFile.Write4(intParamRowIndex, 7, MyParse.TO_Char(dtrParamTeamInf["SYOZOKUTI"]), Excel.XlHAlign.xlHAlignLeft);
            if (IniCov.Visible_Syozoku)
                exlParamExcelFile.Write4(intParamRowIndex, 9, MyParse.TO_Char(dtrParamTeamInf["SYOZOKU"]), Excel.XlHAlign.xlHAlignLeft);

            int intCellPointUpSendo = intParamRowIndex;
            // This replaces any filter left from the previous call on the same shared view, so
            // each team sees only its own previous-round rows.
            dtvParamRoundInf_Before.RowFilter = "KYOGISYANO = " + intKyogisyaNo.ToString();

            // When the team has no previous-round row, columns 11 to 23 stay empty and its BIKO is
            // not collected for the legend.
            if (dtvParamRoundInf_Before.Count > 0)
            {
                dtrTeamMemberInf_Before = dtvParamRoundInf_Before[0].Row;

                int intKirokuFlg = MyParse.TO_Int(dtrTeamMemberInf_Before["KIROKUFLG"]);
                // The record comes from the current team row, while the flag, place, rank, open
                // flag and attendance come from the previous-round row.
                decimal decKiroku = MyParse.TO_Decimal(dtrParamTeamInf["KIROKU"]);
                int intJyuni = MyParse.TO_Int(dtrTeamMemberInf_Before["JYUNI"]);
                int intRank = MyParse.TO_Int(dtrTeamMemberInf_Before["RANK"]);
                int intOPENFLG = MyParse.TO_Int(dtrTeamMemberInf_Before["OPENFLG"]);
                int intSyukketu = MyParse.TO_Int(dtrTeamMemberInf_Before["SYUKKETU"]);

                // The place is converted first, and the converted place then feeds RankingCov, so
                // these two calls must stay in this order.
                intJyuni = XmlCov.JyuniCov(intJyuni, intOPENFLG, intSyukketu, decKiroku);
                intRank = XmlCov.RankingCov(intRank, intJyuni);

                string strJyuni;
                string strRanking;
                string strSendo;
                // JyuniDisplay turns the numbers into the place, rank and previous-record strings
                // written to columns 17, 19 and 11.
                JyuniDisplay(intJyuni, intRank, intKirokuFlg, decKiroku, out strJyuni, out strRanking, out strSendo);

                exlParamExcelFile.Write4(intCellPointUpSendo, 11, strSendo, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.TextFit(intCellPointUpSendo, 11);

                bool blnMatch = false;
                // The group name is looked up for the previous round, using ValueRoundNoBefore and
                // the team's previous KUMINO.
                string strKumiMei = ClientUtilities.CommonFunctions.GetKumiMei(ValueTAIKAINO, ValueKYOGINO,
                    ValueSubNo, ValueRoundNoBefore, MyParse.TO_Int(dtrTeamMemberInf_Before["KUMINO"]), out blnMatch);

                exlParamExcelFile.Write4(intCellPointUpSendo, 13, strKumiMei, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.TextFit(intCellPointUpSendo, 13);
                exlParamExcelFile.Write4(intCellPointUpSendo, 15, MyParse.TO_Char(dtrTeamMemberInf_Before["LANE"]), Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write4(intCellPointUpSendo, 17, strJyuni, Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write4(intCellPointUpSendo, 19, strRanking, Excel.XlHAlign.xlHAlignRight);

                // 通過セル
                string bikoString = string.Empty;
                int intPlus = MyParse.TO_Int(dtrTeamMemberInf_Before["PLUS"]);
                // FindIndex returns -1 when no advancing comment has COMMENT_NO equal to PLUS, and
                // in that case the advancement cell gets an empty string.
                int advancingCommentListCount = base.m_AdvancingCommentList.FindIndex(
                        delegate(BaseExecute.ADVANCING_COMMENT_INFO info)
                        {
                            return info.COMMENT_NO == intPlus;
                        });
                if (0 <= advancingCommentListCount)
                {
                    bikoString = m_AdvancingCommentList[advancingCommentListCount].COMMENT_RYAKU;
                }
                exlParamExcelFile.Write4(intCellPointUpSendo, 21, bikoString, Excel.XlHAlign.xlHAlignCenter);

                // 備考のセル　備考パら
                string strBiko = MyParse.TO_Char(dtrParamTeamInf["BIKO"]);
                // BIKO is split on commas, and each token not already present is added to the
                // shared legend list that Execute reads after all rows are written. For example,
                // "YC,L" adds two entries.
                if (!String.IsNullOrEmpty(strBiko))
                {
                    string[] list = strBiko.Split(',');
                    foreach (string str in list)
                    {
                        if (!m_HanreiCommnetList.Contains(str))
                        {
                            m_HanreiCommnetList.Add(str);
                        }
                    }

                    exlParamExcelFile.Write4(intCellPointUpSendo, C050402EXECUTE.COLUMN_END_INDEX, strBiko, Excel.XlHAlign.xlHAlignCenter);
                    exlParamExcelFile.TextFit(intCellPointUpSendo, 23);
                }
            }

            // This runs whether or not previous-round data existed, so each team takes exactly one
            // row.
            intParamRowIndex++;
        }

        /// <summary>
        /// チーム無し時、即ち、競技者数＝０ 時の出力場所
        /// </summary>
        private void WriteZeroTeam(int intParamLane, int intParamBaseOrderCount, ref int intParamRowIndex, UtilityClass.Xls.ExcelExClass exlParamExcelFile)
        {
            // Writes a row that has only the lane number in column 1 and a row height of 15, then
            // advances one row.
            UtilityClass.Xls.ExcelWriteFormat uteFormat = new UtilityClass.Xls.ExcelWriteFormat();

            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15.0, uteFormat);

            exlParamExcelFile.Write4(intParamRowIndex, 1, intParamLane.ToString(), Excel.XlHAlign.xlHAlignRight);
            intParamRowIndex++;
        }

        /// <summary>
        /// 走順部作成関数
        /// </summary>
        private void Output_Order(int intParamLane, int intParamNotOrderMaxCount, DataView dtvParamTeamMemberInf, int intParamTeamNo, ref int intParamRowIndex, UtilityClass.Xls.ExcelExClass exlParamExcelFile)
        {
            // 現在のチームのメンバーのみ抽出します
            dtvParamTeamMemberInf.RowFilter = "TEAMNO = " + intParamTeamNo.ToString();
            // Shows the current team's members in running order (SOUJUN), one row each, through
            // WriteKyogisya.
            dtvParamTeamMemberInf.Sort = "SOUJUN";
            // A team with a single member gets an extra blank row after it. A team with no members
            // gets a lane-only row from WriteZeroTeam.
            if (dtvParamTeamMemberInf.Count > 0)
            {
                foreach (DataRowView flaTeamMemberInf_BaseRow in dtvParamTeamMemberInf)
                {
                    //選手を作成します()
                    WriteKyogisya(flaTeamMemberInf_BaseRow, ref intParamRowIndex, exlParamExcelFile);
                }

                //空白行を出力します
                if (dtvParamTeamMemberInf.Count <= 1)
                {
                    intParamRowIndex++;
                }
            }
            else
            {
                WriteZeroTeam(intParamLane, intParamNotOrderMaxCount, ref intParamRowIndex, exlParamExcelFile);
            }
        }

        /// <summary>
        /// Writes one member row in columns 5 to 15: running order, bib number, name with grade,
        /// kana, and, when enabled, personal affiliation place and affiliation. It then advances
        /// one row.
        /// </summary>
        private void WriteKyogisya(DataRowView dtrParamTeamInf, ref int intParamRowIndex, UtilityClass.Xls.ExcelExClass exlParamExcelFile)
        {
            // 走順
            exlParamExcelFile.Write(intParamRowIndex, 5, MyParse.TO_Char(dtrParamTeamInf["SOUJUN"]));
            // 背番号
            exlParamExcelFile.Write(intParamRowIndex, 7, Write_KyogisyaNumber(MyParse.TO_Char(dtrParamTeamInf["NUMBER1"]), MyParse.TO_Int(dtrParamTeamInf["NUMBER2"])));
            // 選手名、学年、成年
            // チーム競技では記録員が"選手名（役名）"を見て記録ボタンを押すケースがあるため代替え表示を無くす
            exlParamExcelFile.Write(intParamRowIndex, 9, IniCov.Write_Shimei(MyParse.TO_Char(dtrParamTeamInf["KYOGISYAMEI"]), MyParse.TO_Char(dtrParamTeamInf["GAKUNEN"]), MyParse.TO_Char(dtrParamTeamInf["SEINEN"])));
            // 選手名カナ
            exlParamExcelFile.Write(intParamRowIndex, 11, MyParse.TO_Char(dtrParamTeamInf["KYOGISYAKANA"]));
            //個人所属地
            if (IniCov.Visible_Syozokuchi)
                exlParamExcelFile.Write(intParamRowIndex, 13, MyParse.TO_Char(dtrParamTeamInf["KOJINSYOZOKUTIMEI"]));
            // 所属名
            if (IniCov.Visible_Syozoku)
                exlParamExcelFile.Write(intParamRowIndex, 15, MyParse.TO_Char(dtrParamTeamInf["SYOZOKUMEI"]));
            intParamRowIndex++;
        }

        /// <summary>
        /// 表見出し部
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="exlParamExcelFile"></param>
        private void TitleHeader(ref int intParamRowIndex, int intParamKumiNo, UtilityClass.Xls.ExcelExClass exlParamExcelFile)
        {
            // A page-break point is registered at the group's first row so that each group block
            // starts at its own break.
            exlParamExcelFile.AddPageBreakPoint(intParamRowIndex);
            // The group name line is written only when KumiVisible is set, but the row height is
            // set either way, so the row is reserved.
            if (KumiVisible)
            {
                bool blnMatch = false;
                string strKumiMei = ClientUtilities.CommonFunctions.GetKumiMeiToFormat(ValueTAIKAINO, ValueKYOGINO,
                    ValueSubNo, ValueRoundNO, intParamKumiNo, out blnMatch);
                exlParamExcelFile.Write(intParamRowIndex, 1, strKumiMei, 11, true);
            }

            UtilityClass.Xls.ExcelWriteFormat uteFormat = new UtilityClass.Xls.ExcelWriteFormat();
            uteFormat.SetTateIchi = Excel.XlVAlign.xlVAlignCenter;
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, uteFormat);

            // 見出し　　　■コード
            intParamRowIndex++;             //■は隠さない

            // The second header row holds the column titles in the odd columns from 1 to 23,
            // matching the columns used by Output_Team.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 15, uteFormat);
            // レーン
            exlParamExcelFile.Write4(intParamRowIndex, 1, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);

            exlParamExcelFile.Write4(intParamRowIndex, 3, "ﾁｰﾑ名", Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 5, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);

            if (IniCov.Visible_Syozokuchi)
                exlParamExcelFile.Write4(intParamRowIndex, 7, "所属地", Excel.XlHAlign.xlHAlignLeft);
            if (IniCov.Visible_Syozoku)
                exlParamExcelFile.Write4(intParamRowIndex, 9, "所属", Excel.XlHAlign.xlHAlignLeft);
            exlParamExcelFile.Write4(intParamRowIndex, 11, "前記録", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 13, "組", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 15, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 17, "順位", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 19, "Rnk", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write4(intParamRowIndex, 21, "通過", Excel.XlHAlign.xlHAlignCenter);
            exlParamExcelFile.Write4(intParamRowIndex, 23, "備考", Excel.XlHAlign.xlHAlignRight);

            // Draws a line under the column-title row, across columns 1 to 23.
            LowLine(intParamRowIndex, exlParamExcelFile);
        }

        /// <summary>
        /// Draws a line along one row, from column 1 to column 23.
        /// </summary>
        private void LowLine(int intParamRowIndex, UtilityClass.Xls.ExcelExClass exlParamExcelFile)
        {
            exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, 23);
        }

        /// <summary>
        /// 選手名、学年、所属、所属地等col列書き
        /// </summary>
        /// <param name="intParamRowIndex"></param>
        /// <param name="untParamKyougishaInf"></param>
        /// <param name="exlParamExcelFile"></param>
        private void KyogisyaColumn(int intParamRowIndex, DataAccess.QueryEvaluators.SQL_SELa20cUnit untParamKyougishaInf, UtilityClass.Xls.ExcelExClass exlParamExcelFile)
        {
            // Writes the same member fields as WriteKyogisya, but from a typed SQL_SELa20cUnit,
            // and both affiliation columns are written regardless of the IniCov flags.
            bool blnMergeCells = false;
            exlParamExcelFile.Write(intParamRowIndex, 5, MyParse.TO_Char(untParamKyougishaInf.SOUJUN), 8, blnMergeCells);
            exlParamExcelFile.Write(intParamRowIndex, 7, Write_KyogisyaNumber(untParamKyougishaInf.NUMBER1, untParamKyougishaInf.NUMBER2), 8, blnMergeCells);
            exlParamExcelFile.Write(intParamRowIndex, 9, IniCov.Write_Shimei(untParamKyougishaInf.KYOGISYAMEI, untParamKyougishaInf.GAKUNEN, untParamKyougishaInf.SEINEN), 8, blnMergeCells);
            exlParamExcelFile.Write(intParamRowIndex, 11, untParamKyougishaInf.KYOGISYAKANA, 8, blnMergeCells);
            exlParamExcelFile.Write(intParamRowIndex, 13, untParamKyougishaInf.KOJINSYOZOKUTIMEI, 8, blnMergeCells);
            exlParamExcelFile.Write(intParamRowIndex, 15, untParamKyougishaInf.SYOZOKUMEI, 8, blnMergeCells);
        }

        /// <summary>
        /// 走順情報取得関数
        /// </summary>
        /// <returns>抽出SQL</returns>
        private DataView SQL_Order()
        {
            // The query is run for the previous round through ValueRoundNoBefore, and the returned
            // view wraps the first result table.
            DataAccess.QueryEvaluators.SQL_SELa211Parameters sqlSelA21Param = new DataAccess.QueryEvaluators.SQL_SELa211Parameters();
            sqlSelA21Param.TAIKAINO = ValueTAIKAINO;
            sqlSelA21Param.KYOGINO = ValueKYOGINO;
            sqlSelA21Param.SUBNO = ValueSubNo;
            sqlSelA21Param.ROUNDNO = ValueRoundNoBefore;
            DataAccess.QueryEvaluators.SQL_SELa211 dtsSelA21 = DataAccess.PrintForProgramOrganization.ExecuteSQL_SELa211(sqlSelA21Param);
            DataView dvwResultSet = new DataView(dtsSelA21.ResultSet.Tables[0]);
            return dvwResultSet;
        }

        /// <summary>
        /// 前ラウンド
        /// </summary>
        /// <returns>抽出SQL</returns>
        private DataView SQL_BeforeRound()
        {
            // This gets the previous-round results that Output_Team filters by KYOGISYANO. Callers
            // change RowFilter on the returned view, so each call to this method builds a new
            // view.
            DataAccess.QueryEvaluators.SQL_SELa20fParameters sqlSelA20fParam = new DataAccess.QueryEvaluators.SQL_SELa20fParameters();
            sqlSelA20fParam.TAIKAINO = ValueTAIKAINO;
            sqlSelA20fParam.KYOGINO = ValueKYOGINO;
            sqlSelA20fParam.SUBNO = ValueSubNo;
            sqlSelA20fParam.ROUNDNO_BEFORE = ValueRoundNoBefore;
            DataAccess.QueryEvaluators.SQL_SELa20f dtsSelA20f = DataAccess.PrintForProgramOrganization.ExecuteSQL_SELa20f(sqlSelA20fParam);
            DataView dvwResultSet = new DataView(dtsSelA20f.ResultSet.Tables[0]);
            return dvwResultSet;
        }
        #endregion
    }
}
