/*
 * Builds a single list sheet from the 062501 template. GetLaneShingaiKyogisyaInfo loads the
 * SELb779 units into mLaneShingaiKyogisyaInfoList and parses each EXTEND7 string into
 * KYOGINO/ROUNDNO pairs. MergeKyogiRoundLaneShingaiInfo then walks the SELb778 units and groups
 * the loaded entries under each matching pair in mKyogiRoundInfoList, so it must run after the
 * load. OutputMainList turns the groups into a string grid written from A7 in one call and returns
 * the last used row, after which EXECUTE deletes the unused template rows up to EXCEL_END_ROW.
 * With no entries or no matching groups, only the header rows remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.CodeMap;
using MiteVio.DRADEBEX.ClientUtilities;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// 仕様なし。フォームから引っ越してきた。
    /// </summary>
    class C062501EXECUTE : BaseExecute
    {
        #region nested structs
        /// <summary>
        /// One KYOGINO/ROUNDNO pair parsed from an EXTEND7 piece such as "3,1".
        /// </summary>
        class TaisyoKyogiInfo
        {
            /// <summary>
            /// 1以上：A000競技コード
            /// </summary>
            public int KYOGINO { get; set; }
            public int ROUNDNO { get; set; }
        }
        /// <summary>
        /// One SELb779 unit together with its parsed pairs; SYZOKUMEI and SYZOKUTIMEI are filled
        /// from SYOZOKUMEI and SYOZOKUTIMEI.
        /// </summary>
        class LaneShingaiKyogisyaInfo
        {
            public int KYOGISYANO { get; set; }
            public string NUMBER1 { get; set; }
            public int NUMBER2 { get; set; }
            public string KYOGISYAMEI { get; set; }
            public int KYOGISYAFLG { get; set; }
            public string SEINEN { get; set; }
            public string GAKUNEN { get; set; }
            public string KOJINSYOZOKUTIMEI { get; set; }
            public string SYZOKUMEI { get; set; }
            public string SYZOKUTIMEI { get; set; }
            public List<TaisyoKyogiInfo> TAISYO_KYOGI_INFO { get; set; }
        }
        /// <summary>
        /// One SELb778 KYOGINO/ROUNDNO with every entry that lists that pair; it is created
        /// together with its first entry, so its list is never empty.
        /// </summary>
        class KyogiRoundInfo
        {
            public string HIDUKE { get; set; }
            public int KYOGINO { get; set; }
            public string KYOGIMEI { get; set; }
            public int ROUNDNO { get; set; }
            public string ROUNDMEI { get; set; }
            public List<LaneShingaiKyogisyaInfo> LANESHINGAI_KYOGISYA_LIST { get; set; }
        }
        #endregion // nested structs

        /// <summary>
        /// Each list is instance state, cleared at the start of the method that fills it.
        /// </summary>
        List<LaneShingaiKyogisyaInfo> mLaneShingaiKyogisyaInfoList = new List<LaneShingaiKyogisyaInfo>(); // レーン侵害者リスト
        List<KyogiRoundInfo> mKyogiRoundInfoList = new List<KyogiRoundInfo>(); // 競技・ラウンド情報リスト

        /// <summary>
        /// Last header row; data starts one row below at A7, and when nothing is listed, rows are
        /// deleted from EXCEL_START_ROW+1 onward.
        /// </summary>
        private const int EXCEL_START_ROW = 6;
        /// <summary>
        /// Last template row, and also the row capacity of the grids in OutputMainList.
        /// </summary>
        private const int EXCEL_END_ROW = 156;
        /// <summary>
        /// Columns A to G hold the date, KYOGIMEI, ROUNDMEI and four entry slots.
        /// </summary>
        private const int EXCEL_RIGHT_END_COL = 7;

        /// <summary>
        /// フォームから引っ越してきただけ。
        /// </summary>
        internal void EXECUTE()
        {
            ExcelExClass objExcelFile = null;

            try
            {
                // EXCELクラスの生成（テンプレートＥＸＣＥＬファイルを指定する）
                objExcelFile = new ExcelExClass(ValueOutputFlg,
                  GetTempletePath("\\Printing\\062501レーン侵害対象者リスト.xls"),
                  GetOutPath("\\Printing\\062501レーン侵害対象者リスト.xls"));
                objExcelFile.Open();

                // レーン侵害対象者リストを取得
                GetLaneShingaiKyogisyaInfo();

                // Without entries, the merge and the list are skipped and rows 7–156 are deleted,
                // leaving only the header and no print time.
                if (0 < mLaneShingaiKyogisyaInfoList.Count)
                {
                    // 競技・ラウンド情報とレーン侵害対象者リストをマージ
                    MergeKyogiRoundLaneShingaiInfo();

                    // 印刷時刻を出力
                    string printTime = "出力時刻：" + System.DateTime.Now.ToString("yyyy/MM/dd HH:mm");
                    // The print time goes right-aligned into row 1, column 7.
                    objExcelFile.Write(1, 7, printTime, 10, false, Excel.XlHAlign.xlHAlignRight);

                    // リスト部を出力
                    int outputLastRow = 0;
                    if(0 < mKyogiRoundInfoList.Count)
                    { 
                        outputLastRow = OutputMainList(objExcelFile);
                        // Deletes every template row below the last one used, for example rows
                        // 11–156 when the list ends at row 10.
                        objExcelFile.RowsDelete(outputLastRow + 1, EXCEL_END_ROW);
                    }
                    else
                    {
                        // Entries exist but none of their pairs appear in SELb778, so nothing is
                        // listed.
                        objExcelFile.RowsDelete(EXCEL_START_ROW+1, EXCEL_END_ROW);
                    }
                }
                else
                {
                    objExcelFile.RowsDelete(EXCEL_START_ROW+1, EXCEL_END_ROW);
                }
                // シートをＰＲＩＮＴ　ＯＮ
                objExcelFile.AllSheetPrintOn();

                // 印刷指示情報書き込み
                objExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO);

                // Cleared after EndJob so the catch block disposes only a workbook that failed
                // part-way.
                objExcelFile = null;
            }
            catch (Exception ex)
            {
                if (objExcelFile != null) { objExcelFile.Dispose(); }
                objExcelFile = null;

                throw ex;
            }
        }

        /// <summary>
        /// レーン侵害情報（B779賞状用競技者情報）取得
        /// </summary>
        private void GetLaneShingaiKyogisyaInfo()
        {
            try
            {
                // Cleared first so a repeated run does not keep entries from an earlier call.
                mLaneShingaiKyogisyaInfoList.Clear();

                SQL_SELb779Parameters paramSEL779 = new SQL_SELb779Parameters();
                paramSEL779.TAIKAINO = ValueTAIKAINO;
                SQL_SELb779 resultSEL779 = PrintForPrinting.ExecuteSQL_SELb779(paramSEL779);

                foreach (SQL_SELb779Unit unitSEL779 in resultSEL779)
                {
                    LaneShingaiKyogisyaInfo info = new LaneShingaiKyogisyaInfo();
                    info.KYOGISYANO = unitSEL779.KYOGISYANO;
                    info.NUMBER1 = unitSEL779.NUMBER1;
                    info.NUMBER2 = unitSEL779.NUMBER2;
                    info.KYOGISYAMEI = unitSEL779.KYOGISYAMEI;
                    info.KYOGISYAFLG = unitSEL779.KYOGISYAFLG;
                    info.SEINEN = unitSEL779.SEINEN;
                    info.GAKUNEN = unitSEL779.GAKUNEN;
                    info.KOJINSYOZOKUTIMEI = unitSEL779.KOJINSYOZOKUTIMEI;
                    info.SYZOKUMEI = unitSEL779.SYOZOKUMEI;
                    info.SYZOKUTIMEI = unitSEL779.SYOZOKUTIMEI;
                    info.TAISYO_KYOGI_INFO = new List<TaisyoKyogiInfo>();

                    // 対象競技情報（"競技番号,ラウンド番号/…"）をパースしていく
                    string[] kyogiRoundArray = unitSEL779.EXTEND7.Split('/');

                    // EXTEND7 is split on '/' into pieces and each piece on ','; "3,1/5,2" yields
                    // the pairs (3,1) and (5,2).
                    foreach(string kyogiRound in kyogiRoundArray)
                    {
                        string[] kyogiRoundNo = kyogiRound.Split(',');

                        TaisyoKyogiInfo wkTaisyoInfo = new TaisyoKyogiInfo();

                        // Each piece must hold two integers. A piece without a comma throws
                        // IndexOutOfRangeException at kyogiRoundNo[1], and empty or non-numeric
                        // text, including an empty EXTEND7, throws FormatException; either one
                        // ends EXECUTE.
                        wkTaisyoInfo.KYOGINO = System.Convert.ToInt32(kyogiRoundNo[0]);
                        wkTaisyoInfo.ROUNDNO = System.Convert.ToInt32(kyogiRoundNo[1]);

                        info.TAISYO_KYOGI_INFO.Add(wkTaisyoInfo);
                    }

                    mLaneShingaiKyogisyaInfoList.Add(info);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 競技・ラウンド情報とレーン侵害対象者リストをマージ
        /// </summary>
        private void MergeKyogiRoundLaneShingaiInfo()
        {
            try
            {
                // Groups are created in the order SELb778 returns its units, and entries within a
                // group keep their order from mLaneShingaiKyogisyaInfoList.
                mKyogiRoundInfoList.Clear();

                SQL_SELb778Parameters paramSEL778 = new SQL_SELb778Parameters();
                paramSEL778.TAIKAINO = ValueTAIKAINO;
                SQL_SELb778 resultSEL778 = PrintForPrinting.ExecuteSQL_SELb778(paramSEL778);

                // Compares every SELb778 unit with every pair of every entry; an entry is added
                // once per matching pair, so a pair listed twice in EXTEND7 adds it twice, and
                // pairs with no SELb778 unit are never printed.
                foreach (SQL_SELb778Unit unitSEL778 in resultSEL778)
                {
                    for(int i = 0; i < mLaneShingaiKyogisyaInfoList.Count; i++)
                    {
                        // レーン侵害リストから対象競技ラウンド情報の件数を取得
                        int cntTaisyoKyogi = mLaneShingaiKyogisyaInfoList[i].TAISYO_KYOGI_INFO.Count;

                        for(int j = 0; j < cntTaisyoKyogi; j++)
                        {
                            if(mLaneShingaiKyogisyaInfoList[i].TAISYO_KYOGI_INFO[j].KYOGINO == unitSEL778.KYOGINO &&
                                mLaneShingaiKyogisyaInfoList[i].TAISYO_KYOGI_INFO[j].ROUNDNO == unitSEL778.ROUNDNO)
                            {
                                // 指定した競技コードとラウンド番号に一致する競技・ラウンドが
                                // ありますか
                                int findIdx = mKyogiRoundInfoList.FindIndex(
                                    chkInfo =>
                                    {
                                        if(chkInfo.KYOGINO == unitSEL778.KYOGINO && chkInfo.ROUNDNO == unitSEL778.ROUNDNO) { return true; }
                                        return false;
                                    });

                                // A later SELb778 unit with the same pair finds the existing group
                                // and appends the entry to it again.
                                if (0 <= findIdx)
                                {
                                    // 有る場合はレーン侵害リストを追加
                                    mKyogiRoundInfoList[findIdx].LANESHINGAI_KYOGISYA_LIST.Add(mLaneShingaiKyogisyaInfoList[i]);
                                }
                                else
                                {
                                    // 無い場合は新規作成
                                    KyogiRoundInfo info = new KyogiRoundInfo();
                                    info.HIDUKE = unitSEL778.HIDUKE;
                                    info.KYOGINO = unitSEL778.KYOGINO;
                                    info.KYOGIMEI = unitSEL778.KYOGIMEI;
                                    info.ROUNDNO = unitSEL778.ROUNDNO;
                                    info.ROUNDMEI = unitSEL778.ROUNDMEI;
                                    info.LANESHINGAI_KYOGISYA_LIST = new List<LaneShingaiKyogisyaInfo>();

                                    info.LANESHINGAI_KYOGISYA_LIST.Add(mLaneShingaiKyogisyaInfoList[i]);

                                    mKyogiRoundInfoList.Add(info);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 一覧を出力します。
        /// </summary>
        /// <returns>出力した最終行</returns>
        private int OutputMainList(ExcelExClass exlExcelFile)
        {
            try
            {
                // rowIdx counts grid rows from 0, and grid row r is sheet row r+7.
                System.Int32 rowIdx = 0;
                // printTable is 156×7, so a list needing more than 156 grid rows throws
                // IndexOutOfRangeException while it is being filled.
                string[,] printTable = new string[EXCEL_END_ROW, EXCEL_RIGHT_END_COL];
                object[,] printArray = new object[EXCEL_END_ROW, EXCEL_RIGHT_END_COL];

                // リストを最後まで舐める
                foreach (KyogiRoundInfo info in mKyogiRoundInfoList)
                {
                    // Each group starts at column A with the date, KYOGIMEI and ROUNDMEI, and then
                    // places its entries into columns D–G.
                    System.Int32 colIdx = 0;

                    // HIDUKE is expected as yyyyMMdd, and an unparsable value leaves the date cell
                    // empty.
                    printTable[rowIdx, colIdx] = this.ConvertToDateTimeFormat(info.HIDUKE, "yyyyMMdd", "M月d日");

                    colIdx++;

                    printTable[rowIdx, colIdx] = info.KYOGIMEI;
                    colIdx++;

                    printTable[rowIdx, colIdx] = info.ROUNDMEI;
                    colIdx++;

                    bool lrfEvenClosed = false;
                    // Slot number 1–4 within the current row pair; after the fourth entry, the
                    // next one moves down two rows and back to column D.
                    int remainlSlotCnt = 1;
                    foreach (LaneShingaiKyogisyaInfo laneShingaiInfo in info.LANESHINGAI_KYOGISYA_LIST)
                    {
                        lrfEvenClosed = false;

                        string shimei = string.Empty;
                        // A KYOGISYAFLG of 0 puts NUMBER1 and NUMBER2 before the name built by
                        // IniCov.Write_Shimei, so NUMBER1 "A" and NUMBER2 12 give "A12 ： " first;
                        // any other value shows KYOGISYAMEI alone.
                        if(0 == laneShingaiInfo.KYOGISYAFLG)
                        {
                            shimei = laneShingaiInfo.NUMBER1.ToString() + laneShingaiInfo.NUMBER2 + " ： ";
                            shimei += this.IniCov.Write_Shimei(MyParse.TO_Char(laneShingaiInfo.KYOGISYAMEI), MyParse.TO_Char(laneShingaiInfo.GAKUNEN), MyParse.TO_Char(laneShingaiInfo.SEINEN));
                        }
                        else
                        {
                            shimei = laneShingaiInfo.KYOGISYAMEI;
                        }
                        printTable[rowIdx, colIdx] = shimei;
                        // The second row of each slot holds KOJINSYOZOKUTIMEI and SYZOKUMEI joined
                        // with "・".
                        printTable[rowIdx + 1, colIdx] = laneShingaiInfo.KOJINSYOZOKUTIMEI + "・" + laneShingaiInfo.SYZOKUMEI;
                        
                        // スロット番号（1行に競技者名/所属を4人分まで）
                        // 4人目なら次の行へ
                        if(remainlSlotCnt % 4 == 0)
                        {
                            // １スロット目へ行進
                            remainlSlotCnt = 1;

                            // 列位置は１スロット目の列へ
                            colIdx = 3; // D列=3

                            // Moves past the two-row pair just filled.
                            rowIdx += 2; // 2行ずつ出力するので2

                            // Drawn at sheet row rowIdx+6, which after the increment is the lower
                            // row of the pair just filled, across columns 4–7.
                            exlExcelFile.Line(rowIdx + EXCEL_START_ROW, 4, rowIdx + EXCEL_START_ROW, 7);
                            lrfEvenClosed = true;
                        }
                        else
                        {
                            // スロット番号を進めて
                            remainlSlotCnt++;

                            // 列位置は次の列へ行進
                            colIdx++;
                        }
                    }

                    // If the last entry did not land in the fourth slot, its row pair is still
                    // open and is closed here; after a fourth slot, rowIdx has already moved. Five
                    // entries, for example, fill grid rows 0–1 with slots 1–4 and rows 2–3 with
                    // the fifth, leaving rowIdx at 4.
                    if(!lrfEvenClosed)
                    {
                        // 閉じてなかったので閉じる
                        rowIdx += 2;
                    }

                    // Line across columns 1–7 under the group's last row pair, at sheet row
                    // rowIdx+6.
                    exlExcelFile.Line(rowIdx + EXCEL_START_ROW, 1, rowIdx + EXCEL_START_ROW, 7);
                }

                // 2次元配列へ2次元配列を転記
                for(int printRowIdx = 0; printRowIdx < rowIdx; printRowIdx++)
                {
                    // Copies only the used rows into the object grid passed to AllWrite, and later
                    // rows stay null.
                    for (int printColIdx = 0; printColIdx < EXCEL_RIGHT_END_COL; printColIdx++)
                    {
                        printArray[printRowIdx, printColIdx] = printTable[printRowIdx, printColIdx];
                    }
                }

                // A single AllWrite of rowIdx rows × 7 columns starting at A7.
                exlExcelFile.AllWrite("A7", rowIdx, EXCEL_RIGHT_END_COL, printArray);
                // Sheet row of the last written row; for rowIdx 4 it is 10, and EXECUTE then
                // deletes rows from 11 onward.
                return rowIdx + EXCEL_START_ROW;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private System.String ConvertToDateTimeFormat(System.String target, System.String fromFormat, System.String toFormat)
        {
            System.DateTime result;

            // A null provider means the current culture is used; a value whose MM is 03 and dd is
            // 05 becomes "3月5日", and null or text not matching fromFormat gives an empty string.
            if (System.DateTime.TryParseExact(target, fromFormat, null, System.Globalization.DateTimeStyles.None, out result) ==  true)
            {
                return result.ToString(toFormat);
            }

            // パースできなかった場合は空文字
            return System.String.Empty;
        }
    }
}
