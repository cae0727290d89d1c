/*
 * Builds the advancing-competitors workbook with two sheets from the first table of ValueDataSet.
 * The first sheet holds every row whose PLUS is not 0, and the second holds the subset whose PLUS
 * is neither 0 nor 1. Execute creates the recording-unit, advancing-type and event helpers, sorts
 * and relabels the rows, and passes one DataView to both sheet methods. Each sheet method sets its
 * own filter and sort before the shared ExcelDisplay writes it. While writing rows, ExcelDisplay
 * flags each row's advancing comment in CommentCov so the page footer can show a legend of the
 * comments used. The helper fields go back to null when Execute ends, whether it succeeds or
 * fails.
 */
using System;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.ProgramOrganization
{
    class C050301EXECUTE : BaseExecute
    {
        /// <summary>
        /// * 出力本体
        /// </summary>
        internal void Execute()
        {
            // The workbook is disposed only in the catch. On success it is passed to EndJob and
            // the reference dropped.
            ExcelExClass CExcel = null;

            try
            {
                // 初期化
                mRecordingUnits = new RecordingUnits();
                // ExcelDisplay and ExcelEditListHeader read mAthleticEvents, so they work only
                // while Execute runs, between this setup and the nulling below.
                mAdvancingType = new AdvancingType();
                mAthleticEvents = new AthleticEvents();

                // Excel設定
                CExcel = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\ProgramOrganization\050301進出競技者一覧.xls"), GetOutPath(@"\ProgramOrganization\050301進出競技者一覧.xls"));
                CExcel.Open();

                // SQL
                SQL_Kyogimei();

                // ソート
                ResultSort C_SORT = new ResultSort(ValueSortID);
                // The view over the first table is sorted by ValueSortID, using the recording-unit
                // order for KirokuKbn.
                System.Data.DataView dtv = C_SORT.ProgramOGCyohyoShinsyutu(ValueDataSet.Tables[0], mRecordingUnits.SortOrder(KirokuKbn));

                // 種目一覧表の順位表記変換
                RankConv(dtv);

                // Both sheets get the same view. Each sets a new RowFilter, so the first sheet's
                // filter does not limit the second.
                SheetSinsyutu(dtv, CExcel);
                SheetAlfaer(dtv, CExcel);

                //すべてのシートを印刷対象に
                CExcel.AllSheetPrintOn();
                //印刷対象にした後の処理
                CExcel.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO);

                CExcel = null;

                mAdvancingType = null;
                mRecordingUnits = null;
                mAthleticEvents = null;
            }
            catch (Exception ex)
            {
                if (CExcel != null)
                {
                    CExcel.Dispose();
                }

                CExcel = null;

                mAdvancingType = null;
                mRecordingUnits = null;
                mAthleticEvents = null;

                throw ex;
            }
        }

        /// <summary>
        /// 進出競技者一覧 メイン処理
        /// </summary>
        private void SheetSinsyutu(System.Data.DataView dtvParamShinshutsushaInf, ExcelExClass exlParamExcelFile)
        {
            // シートを選択する。
            exlParamExcelFile.SheetsSelect("進出競技者一覧");

            // フィルタ
            dtvParamShinshutsushaInf.RowFilter = "(PLUS <> 0)";

            // 種目一覧表作成-コメント入力
            dtvParamShinshutsushaInf = MyComment_InPut(dtvParamShinshutsushaInf, false);

            // ソート
            ResultSort C_SORT = new ResultSort(ValueSortID);

            AthleticEvents athleticEvents = new AthleticEvents();
            // Track, road or walk, and long relay events share one sort, and height and distance
            // field events share another. Any other sort type keeps the view's current order.
            switch (athleticEvents.GetSortType(SyumokuKbn))
            {
                case AthleticEvents.SortType.Track:
                case AthleticEvents.SortType.RoadRaceOrWalkingRace:
                case AthleticEvents.SortType.LongRelayRace:
                    dtvParamShinshutsushaInf.Sort = C_SORT.ProgramOGZenKyogisyaSort(KirokuKbn);
                    break;
                case AthleticEvents.SortType.JumpOfHeight:
                case AthleticEvents.SortType.ThrowingOrJumpOfLength:
                    dtvParamShinshutsushaInf.Sort = C_SORT.ProgramOGZenKyogisyaFieldSort(KirokuKbn);
                    break;
            }

            ExcelDisplay(dtvParamShinshutsushaInf, exlParamExcelFile);
        }

        /// <summary>
        /// ＋α競技者+シート Excel描画
        /// </summary>
        private void SheetAlfaer(System.Data.DataView dtvParamShinshutsushaInf, ExcelExClass exlParamExcelFile)
        {
            // シートを選択する。
            exlParamExcelFile.SheetsSelect("＋α競技者");

            // フィルタ
            dtvParamShinshutsushaInf.RowFilter = "(PLUS <> 0) AND (PLUS <> 1)";

            // 種目一覧表作成-コメント入力
            dtvParamShinshutsushaInf = MyComment_InPut(dtvParamShinshutsushaInf, true);

            // ソート
            ResultSort C_SORT = new ResultSort(ValueSortID);
            // With this sheet's filter, a row with PLUS 2 appears here and on the first sheet,
            // while PLUS 1 appears only on the first.
            dtvParamShinshutsushaInf.Sort = C_SORT.ProgramOGPlusASort(KirokuKbn);

            ExcelDisplay(dtvParamShinshutsushaInf, exlParamExcelFile);
        }

        /// <summary>
        /// Excel描画（共通処理）
        /// </summary>
        protected void ExcelDisplay(System.Data.DataView dtvParamShinshutsushaInf, ExcelExClass exlParamExcelFile)
        {
            int intPrintCols;
            // KyogiTitle2 writes the title block, returns a row index and gives the print column
            // count used for the print area. 23 matches the last column written below.
            int intRow = KyogiTitle2(23, exlParamExcelFile, out intPrintCols);      // 大会名等

            // ヘッダー部
            intRow += 2;
            // For example, KyogiTitle2 returning 5 puts the header on row 7 and the first
            // competitor on row 8.
            ExcelEditListHeader(intRow, exlParamExcelFile);

            ExcelWriteFormat cFormat = new ExcelWriteFormat();
            bool blnFlgTrack = false;

            AthleticEvents athleticEvents = new AthleticEvents();
            // Only track events use JyuniDisplay2 for the rank texts; every other type uses
            // JyuniDisplay.
            if (athleticEvents.GetSortType(SyumokuKbn) == AthleticEvents.SortType.Track)
            {
                blnFlgTrack = true;
            }

            // データ部
            intRow++;
            foreach (System.Data.DataRowView dtvRow in dtvParamShinshutsushaInf)
            {
                exlParamExcelFile.SetRowHeight(intRow, 1, 15d, cFormat);

                int jyuni = MyParse.TO_Int(dtvRow["JYUNI"]);
                int rank = MyParse.TO_Int(dtvRow["RANK"]);
                int kirokuFlg = MyParse.TO_Int(dtvRow["KIROKUFLG"]);
                decimal kiroku = MyParse.TO_Decimal(dtvRow["KIROKU"]);

                string dspJyuni;
                string dspRank;
                string comment;

                if (blnFlgTrack)
                {
                    JyuniDisplay2(jyuni, rank, kirokuFlg, kiroku, out dspJyuni, out dspRank, out comment);
                }
                else
                {
                    JyuniDisplay(jyuni, rank, kirokuFlg, kiroku, out dspJyuni, out dspRank, out comment);
                }

                // コメントが無ければ前記録を使う
                if (string.IsNullOrEmpty(comment))
                {
                    // A DBNull previous record becomes an empty string through ToString.
                    comment = dtvRow["KIROKUCOMMENT"].ToString();
                }
                
                // Data columns use the odd numbers 1 to 23 to match the header row, so changing a
                // column here means changing ExcelEditListHeader too.
                exlParamExcelFile.Write4(intRow,  1, dspRank, unchecked((Excel.XlHAlign)Excel.Constants.xlRight));
                exlParamExcelFile.Write4(intRow,  3, comment, unchecked((Excel.XlHAlign)Excel.Constants.xlRight));
                exlParamExcelFile.TextFit(intRow, 3);

                // The wind column is filled only for events that show wind, which is the same test
                // the header uses.
                if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
                {
                    exlParamExcelFile.Write4(intRow, 5, MyParse.TO_Char(dtvRow["KAZE"]),       unchecked((Excel.XlHAlign)Excel.Constants.xlRight));
                }

                bool kumi = false;
                // Group name is looked up by the round the rows come from (ROUNDNO, which the page
                // sets to its previous round), since the rows list the heats the competitors came from.
                string kumimei = MiteVio.DRADEBEX.ClientUtilities.CommonFunctions.GetKumiMei(ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO, MyParse.TO_Int(dtvRow["KUMINO"]),out kumi);
                exlParamExcelFile.Write4(intRow,  7, kumimei,                                                                         unchecked((Excel.XlHAlign)Excel.Constants.xlRight));
                exlParamExcelFile.TextFit(intRow, 7);
                exlParamExcelFile.Write4(intRow,  9, MyParse.TO_Char(dtvRow["LANE"]),      unchecked((Excel.XlHAlign)Excel.Constants.xlRight));
                exlParamExcelFile.Write4(intRow, 11, dspJyuni,                             unchecked((Excel.XlHAlign)Excel.Constants.xlRight));
                exlParamExcelFile.Write4(intRow, 13, MyParse.TO_Char(dtvRow["NUMBER"]),    unchecked((Excel.XlHAlign)Excel.Constants.xlRight));

                // 氏名
                exlParamExcelFile.Write4(intRow, 15, IniCov.Write_Shimei(MyParse.TO_Char(dtvRow["KYOGISYAMEI"]),
                    MyParse.TO_Char(dtvRow.Row["GAKUNEN"]),
                    MyParse.TO_Char(dtvRow["SEINEN"])), unchecked((Excel.XlHAlign)Excel.Constants.xlLeft));

                // 氏名(カナ)
                exlParamExcelFile.Write4(intRow, 17, MyParse.TO_Char(dtvRow["KYOGISYAKANA"]), unchecked((Excel.XlHAlign)Excel.Constants.xlLeft));

                //所属地
                if (IniCov.Visible_Syozokuchi)
                {
                    exlParamExcelFile.Write4(intRow, 19, MyParse.TO_Char(dtvRow["KOJINSYOZOKUTIMEI"]), unchecked((Excel.XlHAlign)Excel.Constants.xlLeft));
                }

                //所属（漢字＋カナ）
                if (IniCov.Visible_Syozoku)
                {
                    string strSyozoku = MyParse.TO_Char(dtvRow["SYOZOKUMEI"]);

                    if (IniCov.Visible_SyozokuKana)
                    {
                        string strSyozokuKana = MyParse.TO_Char(dtvRow["SYOZOKUKANA"]);
                        // A non-empty kana gives "name(kana)", for example "A(B)", and widens
                        // column 21 to 26 so the longer text fits.
                        if (!strSyozokuKana.Equals(string.Empty))
                        {
                            strSyozoku = string.Format("{0}({1})", strSyozoku, strSyozokuKana);
                            exlParamExcelFile.ColumnWidthChange(21, 26d);
                        }
                    }

                    exlParamExcelFile.Write4(intRow, 21, strSyozoku, unchecked((Excel.XlHAlign)Excel.Constants.xlLeft));
                }

                // 最終通過にはコメントを表示しない
                if (!XmlCov.LastRoundCheck(ValueRoundNO))
                {
                    string strClear = string.Empty;

                    int intPlus = MyParse.TO_Int(dtvRow["PLUS"]);
                    // PLUS is matched against an advancing comment's COMMENT_NO. With no match,
                    // the 通過 cell is written empty.
                    int intCommentIndex = m_AdvancingCommentList.FindIndex(
                        delegate(ADVANCING_COMMENT_INFO info)
                        {
                            return info.COMMENT_NO == intPlus;
                        }
                    );
                    if (0 <= intCommentIndex) strClear = m_AdvancingCommentList[intCommentIndex].COMMENT_RYAKU;

                    exlParamExcelFile.Write4(intRow, 23, strClear, unchecked((Excel.XlHAlign)Excel.Constants.xlCenter));

                    bool jyuniFLG;
                    // jyuniFLG decides whether CovRyaku also flags the DNS comment. When it is
                    // false, the DNS entry is flagged whatever the row's own comment is.
                    XmlCov.JyuniDisplayCov(jyuni, out jyuniFLG);

                    string strCommentRyaku = strClear;
                    // The abbreviation is turned back into a number because CovRyaku takes
                    // numbers. An empty or unknown abbreviation gives null, and then only the DNS
                    // flag can be set. The call is made for its flags, and its returned text is
                    // not written.
                    string strCommentNos = CommentCov.GetCommentNo(strCommentRyaku);

                    CommentCov.CovRyaku(strCommentNos, jyuniFLG);
                }

                intRow++;
            }

            // Steps back to the last written row. With no competitors, this is the header row.
            intRow--;

            int iEnd = intPrintCols + 4;
            exlParamExcelFile.SetPrintArea(1, iEnd, iEnd + 1, 1, intRow, 23);

            // コメント出力
            string MeiFooterString = CommentCov.FooterText();
            // FooterText returns just "凡例 " when nothing is flagged, and then the footer is
            // cleared instead of showing an empty legend. The second call returns the same text
            // because the flags are unchanged.
            if (MeiFooterString.CompareTo("凡例 ") != 0)
            {
                exlParamExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
            }
            else
            {
                exlParamExcelFile.PageLeftFooder(string.Empty);
            }
        }

        /// <summary>
        /// 一覧ヘッダー設定
        /// </summary>
        private void ExcelEditListHeader(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelWriteFormat cFormat = new ExcelWriteFormat();
            // The header row gets the same height value, 15, as each data row.
            exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15d, cFormat);

            // タイトル設定
            exlParamExcelFile.Write4(intParamExcelRowIndex,   1,                  "Rnk",         unchecked((Excel.XlHAlign)Excel.Constants.xlRight));
            exlParamExcelFile.Write4(intParamExcelRowIndex,   3,                  "前記録",      unchecked((Excel.XlHAlign)Excel.Constants.xlRight));
            // The wind, 所属地 and 所属 headings appear under the same conditions that fill those data
            // columns, so each heading stays over its values.
            if (mAthleticEvents.GetKazeVisible(SyumokuKbn))
            {
                exlParamExcelFile.Write4(intParamExcelRowIndex, 5,                "風",          unchecked((Excel.XlHAlign)Excel.Constants.xlRight));
            }
            exlParamExcelFile.Write4(intParamExcelRowIndex,   7,                  "組",          unchecked((Excel.XlHAlign)Excel.Constants.xlRight));
            exlParamExcelFile.Write4(intParamExcelRowIndex,   9,                  XmlCov.LeanTitle(), unchecked((Excel.XlHAlign)Excel.Constants.xlRight));
            exlParamExcelFile.Write4(intParamExcelRowIndex,  11,                  "順位",        unchecked((Excel.XlHAlign)Excel.Constants.xlRight));
            exlParamExcelFile.Write4(intParamExcelRowIndex,  13,                  "ﾅﾝﾊﾞｰ",      unchecked((Excel.XlHAlign)Excel.Constants.xlRight));
            exlParamExcelFile.Write4(intParamExcelRowIndex,  15,                  "氏名",        unchecked((Excel.XlHAlign)Excel.Constants.xlLeft));
            exlParamExcelFile.Write4(intParamExcelRowIndex,  17,                  "ｶﾅ",          unchecked((Excel.XlHAlign)Excel.Constants.xlLeft));
            if (IniCov.Visible_Syozokuchi)
            {
                exlParamExcelFile.Write4(intParamExcelRowIndex,  19,              "所属地",      unchecked((Excel.XlHAlign)Excel.Constants.xlLeft));
            }
            if (IniCov.Visible_Syozoku)
            {
                exlParamExcelFile.Write4(intParamExcelRowIndex, 21,               "所属",        unchecked((Excel.XlHAlign)Excel.Constants.xlLeft));
            }

            // 最終通過ではコメント欄を隠す
            if (!XmlCov.LastRoundCheck(ValueRoundNO))
            {
                // The 通過 heading appears only before the last round, like the comment column it
                // labels.
                exlParamExcelFile.Write4(intParamExcelRowIndex, 23,               "通過",        unchecked((Excel.XlHAlign)Excel.Constants.xlCenter));
            }

            // 外枠罫線
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 23);
        }
    }
}
