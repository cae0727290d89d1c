/*
 * Builds the road race-walk passing-time result sheet from a workbook template. Execute opens the
 * file, has Output_Header write the base header plus a lap caption, then has Output_MainList write
 * a heading row and one row per ranked competitor directly below that header. The row number each
 * step returns feeds the next step, and also the final print area and title rows. Column 15 is the
 * right edge throughout: it is passed to the header as its right-end column, it bounds the heading
 * underline, and it closes the print area.
 */
using System;
using System.Data;

using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.CoreGadgets;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;

using Excel = Microsoft.Office.Interop.Excel;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    /// プリントバッチ処理：競技結果集計　＞　結果ﾘｽﾄ(ロード競歩通過ﾘｽﾄ)
    /// </summary>
    /// <remarks></remarks>
    internal class C090601EXECUTE : BaseExecute
    {
        #region "コンストラクタ"
        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <remarks></remarks>
        internal C090601EXECUTE()
        {
            ValueSortID = BaseInfo.SortID.C090601;
        }
        #endregion

        /// <summary>
        /// 通常ｺﾝｸﾘ競技記録計測　＞　結果登録　＞　結果ﾘｽﾄ(ロード競歩通過ﾘｽﾄ)
        /// </summary>
        /// <remarks></remarks>
        internal void Execute()
        {
            ExcelExClass ExcelFile = null;

            try
            {
                int intHeaderEndRow;
                int intMainEndRow;
                // Used both as the right-end column given to Output_Header and as the last column
                // of the print area, so the sheet spans columns 1 to 15.
                int intExcelEndRow = 15;    // "0"の場合、用紙サイズの区切り線は作らない 

                //エクセルファイルを作成
                ExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\ResultRegistration\090601リザルトリスト（ロード競歩通過リスト）.xls"), GetOutPath(@"\ResultRegistration\090601リザルトリスト（ロード競歩通過リスト）.xls"));

                //エクセルファイルオープン
                ExcelFile.Open();

                //ヘッダの出力
                intHeaderEndRow = Output_Header(intExcelEndRow, ExcelFile);

                //明細の出力
                intMainEndRow = Output_MainList(intHeaderEndRow + 1, ExcelFile);

                //最終調整
                ExcelFile.PageLeftFooder(base.CommentCov.FooterText());
                ExcelFile.PageRightFooder();
                // Steps from the header's last row to the row after it, which is where
                // Output_MainList wrote its headings. That row and the next are then passed to
                // SetPrintArea. For example, a header ending at row 9 passes rows 10 and 11.
                ++intHeaderEndRow;
                ExcelFile.SetPrintArea(1, intHeaderEndRow, intHeaderEndRow + 1, 1, intMainEndRow, intExcelEndRow);
                ExcelFile.SetSheetMei("{0}組", new string[] { MyParse.TO_Char(ValueKumiNo) });
                ExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, ValueSubNo, ValueRoundNO, ValueKumiNo, ValueLapID);

                // On success the reference is only dropped. Dispose is called only on the failure
                // path below.
                ExcelFile = null;
            }
            catch (Exception ex)
            {
                if (ExcelFile != null)
                {
                    // Disposes the partly written workbook before the exception is rethrown.
                    ExcelFile.Dispose();
                }
                ExcelFile = null;
                throw ex;
            }
        }

        /// <param name="ExcelRightEndCol">罫線終了列</param>
        /// <param name="ExcelFile">対象Excelファイル</param>
        /// <returns>ﾍｯﾀﾞﾌｯﾀｰの終了行</returns>
        /// <remarks></remarks>
        protected override int Output_Header(int ExcelRightEndCol, ExcelExClass ExcelFile)
        {
            try
            {
                // Assigned before the base header is written, so the base call runs with this
                // value.
                mTaikaiBox.AfterRow = 8;
                int intRet = base.Output_Header(ExcelRightEndCol, ExcelFile);

                String strLapNo;
                string strLapName;
                string strLapUnitName;
                int intLapUnitVal;
                int intVisibleRow;

                //SQL発行②（Lap取得）
                SQL_Lap(out strLapNo, out strLapName, out strLapUnitName, out intLapUnitVal);

                // The lap caption goes on row 7 when tournament details are shown and on row 3
                // otherwise. It carries the lap number returned by SQL_Lap.
                intVisibleRow = IniCov.Visible_TaikaiSyosai ? 7 : 3;

                ExcelFile.Write(intVisibleRow, 1, "通過ﾀｲﾑ(" + strLapNo + ")", 12, true);

                // Returns the base header's end row unchanged. The caption written above does not
                // move it.
                return intRet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 明細の出力
        /// </summary>
        /// <param name="ExcelRow">ヘッダ開始行</param>
        /// <param name="ExcelFile">対象Excelファイル</param>
        /// <returns>終了行</returns>
        /// <remarks></remarks>
        private int Output_MainList(int ExcelRow, ExcelExClass ExcelFile)
        {
            bool blnWindFlg = false;
            int intShumokuKbn;
            int intKirokuKbn;
            decimal cDecParamKiroku;

            try
            {
                ResultSort ClsResultSort = new ResultSort(ValueSortID);
                // Rows come back in rank order from ResultSort for this report's sort ID, and the
                // loop below writes them in that order.
                DataView dvTime = ClsResultSort.JyuniAfterSort(mSyumokuKbn, ValueDataSet.Tables[0], ValueSortFlg);

                //共通クラス
                RecordingUnits RecordingUnits = new RecordingUnits();

                //ヘッダデータの書込み
                ExcelFile.Write4(ExcelRow, 1, "順位", Excel.XlHAlign.xlHAlignRight);
                ExcelFile.Write4(ExcelRow, 3, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);
                ExcelFile.Write4(ExcelRow, 5, IniCov.Write_ShimeiTitle(), Excel.XlHAlign.xlHAlignLeft);
                ExcelFile.Write4(ExcelRow, 7, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);

                // Headings and data use the odd columns 1 to 15. The place and affiliation columns
                // are filled only when the ini settings show them; otherwise both the heading and
                // the data cells stay blank.
                if (IniCov.Visible_Syozokuchi)
                {
                    ExcelFile.Write4(ExcelRow, 9, "所属地", Excel.XlHAlign.xlHAlignLeft);
                }

                if (IniCov.Visible_Syozoku)
                {
                    ExcelFile.Write4(ExcelRow, 11, "所属", Excel.XlHAlign.xlHAlignLeft);
                }
                ExcelFile.Write4(ExcelRow, 13, "通過ﾀｲﾑ", Excel.XlHAlign.xlHAlignRight);
                ExcelFile.Write4(ExcelRow, 15, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);
                // Draws the line along the heading row from column 1 to column 15.
                ExcelFile.Line(ExcelRow, 1, ExcelRow, 15);

                for (int i = 0; i < dvTime.Count; i++)
                {
                    DataRow dr = dvTime[i].Row;
                    // The row is advanced before writing, so the first competitor lands directly
                    // under the headings and ExcelRow ends on the last written row.
                    ExcelRow = ExcelRow + 1;

                    //データの書き込み
                    ExcelFile.Write4(ExcelRow, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dr["JYUNI"]), out blnWindFlg), Excel.XlHAlign.xlHAlignRight);
                    ExcelFile.Write4(ExcelRow, 3, MyParse.TO_Char(dr["NUMBER"]), Excel.XlHAlign.xlHAlignRight);
                    ExcelFile.Write4(ExcelRow, 5, IniCov.Write_Shimei(MyParse.TO_Char(dr["KYOGISYAMEI"]), MyParse.TO_Char(dr["GAKUNEN"]), MyParse.TO_Char(dr["SEINEN"])), Excel.XlHAlign.xlHAlignLeft);
                    ExcelFile.Write4(ExcelRow, 7, MyParse.TO_Char(dr["KYOGISYAKANA"]), Excel.XlHAlign.xlHAlignLeft);

                    if (IniCov.Visible_Syozokuchi)
                    {
                        ExcelFile.Write4(ExcelRow, 9, MyParse.TO_Char(dr["SYOZOKUTIMEI"]), Excel.XlHAlign.xlHAlignLeft);
                    }

                    if (IniCov.Visible_Syozoku)
                    {
                        ExcelFile.Write4(ExcelRow, 11, MyParse.TO_Char(dr["SYOZOKUMEI"]), Excel.XlHAlign.xlHAlignLeft);
                    }

                    // The event and record kinds are read per row and used only to format that
                    // row's passing time.
                    intShumokuKbn = MyParse.TO_Int(dr["SYUMOKUKUBUN"]);
                    intKirokuKbn = MyParse.TO_Int(dr["KIROKUKUBUN"]);

                    //ワイン内容に応じて表示を切替える
                    if (blnWindFlg)
                    {
                        //記録編集を行う
                        cDecParamKiroku = Math.Ceiling(MyParse.TO_Decimal(dr["TUKAKIROKU"]));
                        // Written only when JyuniDisplayCov set blnWindFlg for this row's rank;
                        // otherwise the time cell stays empty. The passing record is rounded up to
                        // a whole unit before formatting, so 5432.1 becomes 5433.
                        ExcelFile.Write4(ExcelRow, 13, RecordingUnits.ConvertDisplay(intShumokuKbn, intKirokuKbn, cDecParamKiroku), Excel.XlHAlign.xlHAlignRight);
                    }

                    // The comment is written for every row, abbreviated according to the same
                    // flag.
                    ExcelFile.Write4(ExcelRow, 15, CommentCov.CovRyaku(MyParse.TO_Char(dr["COMMENT"]), blnWindFlg), Excel.XlHAlign.xlHAlignLeft);
                }

                // Returns the last row written, or the heading row itself when there are no
                // competitors.
                return ExcelRow;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
