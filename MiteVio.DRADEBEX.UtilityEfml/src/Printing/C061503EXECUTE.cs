/*
 * Writes one passing-time sheet per requested lap for a single round and heat. OutputCalendar
 * writes the meet header once on template sheet 3, then for each lap number copies that sheet,
 * titles and names it after the lap, and calls Output_Main. Output_Main writes a header row and
 * one row per competitor, and uses CreateJoinView to attach each competitor's passing rank, time
 * and comment from the lap row with the same lane. The lap rows come from this class's own
 * SQL_RoadLap, loaded once by MyConstructors, which together with MyDestructors brackets the work
 * and the mRecordingUnits converter. The constructor switches the inherited sort order to C061503,
 * which every ResultSort created here uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;

using MyLib = MiteVio.DRADEBEX.UtilityEfml;
using DataLib = MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using QueryLib = MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using EfmlLib = MiteVio.DRADEBEX.UtilityEfml.Printing;
using LocalLib = MiteVio.DRADEBEX.UtilityEfml.Common;

namespace MiteVio.DRADEBEX.UtilityEfml.Printing
{
    /// <summary>
    /// C0615EXECUTE の概要の説明です
    /// </summary>
    [CLSCompliant(false)]
    class C061503EXECUTE : C061501EXECUTE
    {
        #region 定数宣言
        /// <summary>テンプレートシート</summary>
        private const int TemplateSheetIndex = 3;
        #endregion

        #region 実行ロジック
        /// <summary>
        /// 
        /// </summary>
        internal C061503EXECUTE()
            : base()
        {
            //ソート順の変更
            ValueSortID = MyLib.BaseInfo.SortID.C061503;
        }

        /// <summary>
        /// 
        /// </summary>
        private void MyDestructors()
        {
            mRecordingUnits = null;
            //EFXML項目クラスの解放
        }

        /// <summary>
        /// 
        /// </summary>
        private void MyConstructors(
            out DataView RoadLapView
            )
        {
            // These private helpers are separate from the base class's private ones. This one
            // calls this class's SQL_RoadLap, so the lap rows come from the SELa725 query rather
            // than SELa710.
            mRecordingUnits = new LocalLib.Xml.RecordingUnits();
            RoadLapView = SQL_RoadLap();
        }

        #region override
        /// <summary>
        /// 
        /// </summary>
        /// <param name="dtvParamLapView"></param>
        /// <param name="intParamRoundNo"></param>
        /// <param name="intParamKumiNo"></param>
        /// <param name="lstParamLapList"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="dtvParamRoadKyogisyaView"></param>
        internal void OutputCalendar(System.Data.DataView dtvParamLapView, int intParamRoundNo, int intParamKumiNo, List<int> lstParamLapList, MiteVio.DRADEBEX.UtilityEfml.Common.Xls.ExcelExClass exlParamExcelFile, System.Data.DataView dtvParamRoadKyogisyaView)
        {
            //=====定義=====
            //ローカル定数
            int iStartLap = 0; //開始ラップ

            //=======定義終了=======

            //初期化
            iStartLap = 1;

            int iSheetIndex = 0;

            int iExcelRow = 0;
            int iExcelRow2 = 0;

            int iLapNo = 0;

            string strLapMei = string.Empty;
            string strFooterBuff = string.Empty;
            try
            {
                //-----------------------------------
                //　帳票ファイルを選択する
                //-----------------------------------
                DataView RoadLapView;
                MyConstructors(out RoadLapView);
                // The header is written on template sheet 3 before any copy is made, so every lap
                // sheet inherits it and starts its table at the same row, iExcelRow2.
                exlParamExcelFile.SheetsSelect(TemplateSheetIndex);

                //-----------------------------------
                //　大会ヘッダー情報を設定
                //-----------------------------------
                iExcelRow2 = 15;
                // 15 matches the last column Output_Main writes and the print area's right edge;
                // the returned row plus one becomes the table's first row.
                iExcelRow2 = Output_Header(iExcelRow2, exlParamExcelFile);
                iExcelRow2++;

                //シートのコピーループ　ラップ分
                for (int iWork = iStartLap - 1; iWork < lstParamLapList.Count; iWork++)
                {
                    // The index starts at iStartLap - 1, which is 0, so every listed lap gets a
                    // sheet, in list order.
                    iLapNo = lstParamLapList[iWork];

                    //走路のラップから、ラップ名を取得
                    dtvParamLapView.RowFilter = string.Format("LAPNO = {0}", iLapNo);
                    if (0 < dtvParamLapView.Count)
                    {
                        strLapMei = MyParse.TO_Char(dtvParamLapView[0].Row["LAPMEI"]);
                    }
                    // Clears the lap-number filter so the caller's lap view shows all rows again
                    // after each lookup.
                    dtvParamLapView.RowFilter = null;

                    //-----------------------------------
                    //　シートをコピーする
                    //-----------------------------------
                    iSheetIndex = exlParamExcelFile.SheetCopy(TemplateSheetIndex);
                    exlParamExcelFile.SheetsSelect(iSheetIndex);

                    // The title row depends on whether detailed meet information is shown: row 7
                    // when it is, row 3 when it is not.
                    int iHeaderRow = (IniCov.Visible_TaikaiSyosai) ? 7 : 3;
                    exlParamExcelFile.Write(iHeaderRow, 1, "通過ﾀｲﾑ(" + strLapMei + ")", 12, true);

                    //-----------------------------------
                    //　シート名をシートに設定する
                    //-----------------------------------
                    exlParamExcelFile.SetSheetMei(strLapMei);

                    //-----------------------------------
                    //　帳票定義確定
                    //-----------------------------------
                    iExcelRow = iExcelRow2;

                    //抽出したラウンド組、ラップを走路のラップから検索
                    RoadLapView.RowFilter = string.Format(
                          "ROUNDNO = {0} AND KUMINO = {1} AND LAPNO = {2}"
                        , intParamRoundNo
                        , intParamKumiNo
                        , iLapNo
                        );
                    iExcelRow = Output_Main(
                          dtvParamRoadKyogisyaView
                        , RoadLapView
                        , exlParamExcelFile
                        , iExcelRow
                        );
                    // Output_Main returns the row after the last competitor; the decrement makes
                    // it the last written row for the print area.
                    iExcelRow--;

                    //-----------------------------------
                    //　印刷範囲の設定
                    //-----------------------------------
                    exlParamExcelFile.SetPrintArea(
                          1
                        , iExcelRow2
                        , iExcelRow2 + 1
                        , 1
                        , iExcelRow
                        , 15
                        );

                    //-----------------------------------
                    //　画面で注釈を設定している場合に、注釈のフッターを出力する
                    //-----------------------------------
                    strFooterBuff = CommentCov.FooterText();
                    // Same legend check as in the base class: the notes go into the left footer
                    // only when the text is more than the bare label.
                    if (strFooterBuff.CompareTo(@"凡例 ") != 0)
                    {
                        //−−−フッターを出力
                        exlParamExcelFile.PageLeftFooder("&07" + CommentCov.FooterText());
                    }
                    else
                    {
                        exlParamExcelFile.PageLeftFooder(string.Empty);
                    }
                    //-----------------------------------
                    //　ローカル変数の解放
                    //-----------------------------------
                    CommentCov.ListClear();
                } //走路のラップ　シートコピーループ終了

                //------------------------------------
                //オブジェクトの開放
                MyDestructors();

            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="intParamRightEndCol"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <returns></returns>
        protected int Output_Header(int intParamRightEndCol, LocalLib.Xls.ExcelExClass exlParamExcelFile)
        {
            // Every header for this report is written with mTaikaiBox.AfterRow set to 8, and the
            // value stays on that shared field after the call.
            mTaikaiBox.AfterRow = 8;
            return base.Output_Header(intParamRightEndCol, exlParamExcelFile);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dtvParamRoadKyogisyaView"></param>
        /// <param name="dtvParamRoadLapView"></param>
        /// <param name="exlParamExcelFile"></param>
        /// <param name="intParamExcelRow"></param>
        /// <returns></returns>
        protected int Output_Main(
            DataView dtvParamRoadKyogisyaView
            , DataView dtvParamRoadLapView
            , LocalLib.Xls.ExcelExClass exlParamExcelFile
            , int intParamExcelRow
            )
        {
            //戻値を定義
            int intRetRow;

            //-----------------------------------
            //　ローカル変数
            //-----------------------------------
            bool bPrintKirokuKbn;
            DataView dtvMappingView;
            LocalLib.ResultSort oRecSort;
            try
            {
                //-----------------------------------
                //　帳票ヘッダーを設定
                //-----------------------------------
                exlParamExcelFile.Write4(intParamExcelRow, 1, "順位", Excel.XlHAlign.xlHAlignRight);
                // Header labels sit in the odd columns 1 to 15, one field per two columns, and a
                // line is drawn under the row.
                exlParamExcelFile.Write4(intParamExcelRow, 3, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);

                exlParamExcelFile.Write4(intParamExcelRow, 5, IniCov.Write_ShimeiTitle(), Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Write4(intParamExcelRow, 7, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
                if (IniCov.Visible_Syozokuchi)
                {
                    exlParamExcelFile.Write4(intParamExcelRow, 9, "所属地", Excel.XlHAlign.xlHAlignLeft);
                }
                if (IniCov.Visible_Syozoku)
                {
                    exlParamExcelFile.Write4(intParamExcelRow, 11, "所属", Excel.XlHAlign.xlHAlignLeft);
                }
                exlParamExcelFile.Write4(intParamExcelRow, 13, "通過ﾀｲﾑ", Excel.XlHAlign.xlHAlignRight);
                exlParamExcelFile.Write4(intParamExcelRow, 15, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);
                exlParamExcelFile.Line(intParamExcelRow, 1, intParamExcelRow, 15); //行を引く
                intParamExcelRow++;

                // Fills the shared SyumokuKbn and KirokuKbn, which the join's sort and the time
                // formatting below both read.
                SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);

                //走路の競技者とラップの競技者を合成した表示用ビュー
                dtvMappingView = CreateJoinView(dtvParamRoadKyogisyaView, dtvParamRoadLapView);

                //表示順位と表示記録を再セット
                oRecSort = new LocalLib.ResultSort(ValueSortID);

                // Recomputes display ranks and records on the joined view. It is passed by ref, so
                // the loop reads the view this call leaves behind.
                oRecSort.PrintKIROKUNullCheck(ref dtvMappingView, 0, SyumokuKbn);

                //-----------------------------------
                //　帳票に競技者情報を設定
                //-----------------------------------
                foreach (DataRowView wdrv in dtvMappingView)
                {
                    // The rank shown is the passing rank copied from the lap row, not the final
                    // rank. The flag it yields steers the comment shortening in column 15.
                    exlParamExcelFile.Write4(
                          intParamExcelRow
                        , 1
                        , XmlCov.JyuniDisplayCov(MyParse.TO_Int(wdrv["TUUKAJYUNI"]), out bPrintKirokuKbn)
                        , Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(
                        intParamExcelRow
                        , 3
                        , Write_KyogisyaNumber(MyParse.TO_Char(wdrv["NUMBER1"]), MyParse.TO_Int(wdrv["NUMBER2"]))
                        , Excel.XlHAlign.xlHAlignRight);

                    exlParamExcelFile.Write4(
                          intParamExcelRow
                        , 5
                        , IniCov.Write_Shimei(
                                MyParse.TO_Char(wdrv["KYOGISYAMEI"])
                              , MyParse.TO_Char(wdrv["GAKUNEN"])
                              , MyParse.TO_Char(wdrv["SEINEN"]))
                        , Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(
                          intParamExcelRow, 7, MyParse.TO_Char(wdrv["KYOGISYAKANA"])
                        , Excel.XlHAlign.xlHAlignLeft);

                    if (IniCov.Visible_Syozokuchi)
                    {
                        exlParamExcelFile.Write4(
                              intParamExcelRow
                            , 9, MyParse.TO_Char(wdrv["KOJINSYOZOKUTIMEI"])
                            , Excel.XlHAlign.xlHAlignLeft);
                    }
                    if (IniCov.Visible_Syozoku)
                    {
                        exlParamExcelFile.Write4(
                              intParamExcelRow
                            , 11, MyParse.TO_Char(wdrv["SYOZOKUMEI"])
                            , Excel.XlHAlign.xlHAlignLeft);
                    }
                    // KIROKU here is the lap's passing time copied in by CreateJoinView. A
                    // competitor without a matching lane has no value in this column.
                    exlParamExcelFile.Write4(
                          intParamExcelRow
                        , 13
                        , mRecordingUnits.ConvertDisplay(SyumokuKbn, KirokuKbn, MyParse.TO_Decimal(wdrv["KIROKU"]))
                        , Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(
                          intParamExcelRow
                        , 15
                        , CommentCov.CovRyaku(MyParse.TO_Char(wdrv["RCOMMENT"]), bPrintKirokuKbn)
                        , Excel.XlHAlign.xlHAlignLeft);

                    // One row per competitor; after the loop, the row just past the last
                    // competitor is returned.
                    intParamExcelRow++;
                } //競技者リスト終わり.

                //-----------------------------------
                //　戻り値を作成
                //-----------------------------------
                intRetRow = intParamExcelRow;
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return intRetRow;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dtvParamRoadKyogisyaView"></param>
        /// <param name="dtvParamRoadLapView"></param>
        /// <returns></returns>
        private DataView CreateJoinView(DataView dtvParamRoadKyogisyaView, DataView dtvParamRoadLapView)
        {
            DataView dtvRetView;
            LocalLib.ResultSort oRecSort;
            try
            {
                DataTable dtMerge;
                // Copies the competitor rows so the caller's table is not changed. Columns.Add
                // throws if the copy already has a column named TUUKAJYUNI.
                dtMerge = dtvParamRoadKyogisyaView.ToTable();

                //-----------------------------------
                //　マージのための初期化
                //-----------------------------------
                dtMerge.Columns.Add("TUUKAJYUNI");
                if (dtMerge.Columns.Contains("KIROKU"))
                {
                    // KIROKU and RCOMMENT are dropped and re-added as untyped string columns. The
                    // competitor's own record and comment therefore disappear, and only values
                    // copied from lap rows appear.
                    dtMerge.Columns.Remove("KIROKU");
                }
                if (dtMerge.Columns.Contains("RCOMMENT"))
                {
                    dtMerge.Columns.Remove("RCOMMENT");
                }
                dtMerge.Columns.Add("KIROKU");
                dtMerge.Columns.Add("RCOMMENT");

                //-----------------------------------
                //　比較キー LANE(INT) (RoadKyogisya)とのマッチングをとるために
                //      LANE を キーとする Hashを作成する。
                //-----------------------------------
                Hashtable wHash = new Hashtable();
                foreach (DataRowView wRow in dtvParamRoadLapView)
                {
                    int iPrmWork = MyParse.TO_Int(wRow[@"LANE"]);

                    // The first lap row for each lane is kept and later ones with the same lane
                    // are ignored, so the lap view's order decides which row is used.
                    if (false == wHash.Contains(iPrmWork))
                    {
                        //-----------------------------------
                        //　キーの無いものだけハッシュに登録
                        //-----------------------------------
                        wHash.Add(iPrmWork, wRow);
                    }
                }

                //-----------------------------------
                //　比較キーを使用して３項目マージして行く。
                //-----------------------------------
                int iLane;
                foreach (DataRow wRow in dtMerge.Rows)
                {
                    iLane = MyParse.TO_Int(wRow[@"LANE"]);
                    // Competitors are matched to lap rows by lane alone; a competitor whose lane
                    // has no lap row keeps an empty rank, time and comment.
                    if (wHash.Contains(iLane))
                    {
                        //-----------------------------------
                        //　走路のラップRow通過順位
                        //-----------------------------------
                        DataRowView wRowInRow = (DataRowView)wHash[iLane];
                        wRow[@"TUUKAJYUNI"] = MyParse.TO_Char(wRowInRow["TUUKAJYUNI"]);
                        wRow[@"KIROKU"] = MyParse.TO_Char(wRowInRow["KIROKU"]);
                        wRow[@"RCOMMENT"] = MyParse.TO_Char(wRowInRow["RCOMMENT"]);
                    }
                }

                //表示順位と表示記録を再セット
                oRecSort = new LocalLib.ResultSort(ValueSortID);
                // Sorts the merged table for display with the C061503 sort order and the current
                // event kind.
                dtvRetView = oRecSort.PrintResultListSort(SyumokuKbn, dtMerge);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return dtvRetView;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected DataView SQL_RoadLap()
        {
            QueryLib.SQL_SELa725Parameters MyParam = new QueryLib.SQL_SELa725Parameters();
            //検索　キーの設定
            MyParam.TAIKAINO = ValueTAIKAINO;
            MyParam.KYOGINO = ValueKYOGINO;
            MyParam.SUBNO = ValueSubNo;

            QueryLib.SQL_SELa725 MyRet = DataLib.PrintForPrinting.ExecuteSQL_SELa725(MyParam);

            // Sets SyumokuKbn and KirokuKbn here because the sort below needs the event kind.
            SQL_Kyogimei(out SyumokuKbn, out KirokuKbn);

            //表示順位と表示記録を再セット
            LocalLib.ResultSort oRecSort = new LocalLib.ResultSort(ValueSortID);

            // Unlike the base version, no ValueRowFilter0 is applied, and the order comes from
            // ResultSort rather than a fixed column sort.
            DataView dtvView = oRecSort.PrintResultListSort(SyumokuKbn, MyRet.ResultSet.Tables[0]);

            return dtvView;
        }

        #endregion override
        #endregion 実行ロジック
    }
}
