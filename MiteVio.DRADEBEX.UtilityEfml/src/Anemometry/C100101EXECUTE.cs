/*
 * Builds the wind-measurement assignment sheet for one event (ValueTAIKAINO) from an Excel
 * template. Execute opens the first sheet and calls ConditionTitle and then ConditionMainList.
 * ConditionTitle may add the event-detail text box and the print-time footer, and it returns the
 * row where the title part ends. ConditionMainList writes a heading row and one row per query
 * result below that row, and returns the row after the last one. Execute uses both row values to
 * set the print area before EndJob finishes the output. If any step throws, the workbook is
 * disposed and the exception is passed on.
 */
using System;
using System.Data;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets;

namespace MiteVio.DRADEBEX.UtilityEfml.Anemometry
{
    //================================================================
    // 帳票 名称 : Ｃ１００１０１風力測定割当情報     
    // 処理フロー                                                    
    // １）帳票名を設定する                                          
    // ２）帳票を開く                                                
    // ３）ヘッダを書き込む                                          
    // ４）条件を書き込む                                            
    // ５）メイン部の記述処理                                        
    // ６）フッター部の書き込み処理                                  
    // ７）終了処理                                                  
    //================================================================
    class C100101EXECUTE : BaseInfo
    {       
        /// <summary>
        /// Created again on each ConditionTitle call. Its Visible_TaikaiSyosai and
        /// Visible_PrintTime flags decide whether the detail box and the footer are produced.
        /// </summary>
        private IniConvert m_IniCov;

        /// <summary>
        /// Position and size of the event-detail comment box, set in ConditionTitle from the
        /// profile or from fallback values. AfterRow is the row index that ConditionTitle returns
        /// when the box is shown.
        /// </summary>
        private TaikaiSyosaiText m_TaikaiBox;

        /// <summary>
        /// 実行メソッド
        /// </summary>
        internal void Execute()
        {
            // Declared outside the try so that the catch can dispose a workbook that was created
            // before the failure.
            ExcelExClass exlExcelFile = null;

            try
            {
                //帳票名を設定
                exlExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\Anemometry\100101風力測定割当情報.xls"),
                    GetOutPath(@"\Anemometry\100101風力測定割当情報.xls"));

                //帳票を開く
                exlExcelFile.Open();

                // Every write in this report goes to the first sheet of the template.
                exlExcelFile.SheetsSelect(1);

                int intTiteleEndIndex; 

                // 条件
                intTiteleEndIndex = ConditionTitle(exlExcelFile);

                //メイン部の記述処理
                int intMainEndIndex;
                // The returned index is one past the last data row, so the print area below runs
                // from the heading row (title end + 2) to that index minus 1, over columns 1 to 4.
                // Example: with a title end of 9 and three rows, the heading is row 11, the data
                // fills rows 12–14, 15 is returned, and the print area ends at 14.
                intMainEndIndex = ConditionMainList(intTiteleEndIndex, exlExcelFile);

                //5)フッター部の書き込み処理　印刷日時はタイトル部で処理
                //6)終了処理
                exlExcelFile.SetPrintArea(1, intTiteleEndIndex + 2, 
                    intTiteleEndIndex + 2 + 1, 1, intMainEndIndex - 1, 4);

                exlExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO);

                // On success the reference is only dropped. Dispose is called only on the failure
                // path.
                exlExcelFile = null;
            }
            catch (Exception ex)
            {
                // The workbook exists only if its constructor succeeded, so it may still be null
                // here. It is released before the exception is rethrown to the caller.
                if (exlExcelFile != null)
                    exlExcelFile.Dispose();
                exlExcelFile = null;

                throw ex;
            }
        }

        /// <summary>
        /// 明細部の作成
        /// </summary>
        /// <param name="intParamRowIndex">EXCELの行位置</param>
        /// <param name="exlParamExcelFile">EXCELオブジェクト</param>
        /// <returns>終了した行位置</returns>
        protected int ConditionMainList(int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            //条件を設定
            ExcelWriteFormat excelWFormat = new ExcelWriteFormat();

            //指定大会の風力計測情報を取得
            SQL_SELa601Parameters pSQL_SELa601 = new SQL_SELa601Parameters();

            // The event number limits the query to wind data for the event being printed.
            pSQL_SELa601.TAIKAINO = ValueTAIKAINO;

            SQL_SELa601 rSQL_SELa601 = PrintForAnemometry.ExecuteSQL_SELa601(pSQL_SELa601);

            //実際のデータセットを展開
            DataTable dtbl = rSQL_SELa601.ResultSet.Tables[0];

            // The view has no sort or filter, so rows are written in the order the query returns
            // them.
            DataView MyView = new DataView(dtbl);

            int end = MyView.Count;

            // Leaves one blank row after the title part. The column heading goes two rows below
            // the title end, and the data starts one row below the heading.
            intParamRowIndex += 2;

            // The index is passed by ref, but ExcelEditListHeader does not change it, so it still
            // points at the heading row.
            ExcelEditListHeader(ref intParamRowIndex, exlParamExcelFile);

            intParamRowIndex += 1;

            // With no rows, only the heading is written, and the returned index is the first data
            // row (heading + 1).
            if (end > 0)
            {
                for (int i = 0; i < end; i++)
                {
                    //種目
                    exlParamExcelFile.Write(intParamRowIndex, 1, MyParse.TO_Char(MyView[i]["KYOGIMEI"]));

                    //ラウンド
                    exlParamExcelFile.Write(intParamRowIndex, 2, MyParse.TO_Char(MyView[i]["ROUNDMEI"]));

                    //組
                    if (MyView[i]["EXTEND1"] is System.DBNull)
                    {
                        // Column 3 shows KUMIMEI only when EXTEND1 is 1 and KUMIMEI is non-empty.
                        // A DBNull EXTEND1, or any value other than 1, falls back to KUMINO.
                        exlParamExcelFile.Write(intParamRowIndex, 3, MyParse.TO_Char(MyView[i]["KUMINO"]));
                    }
                    else if (Convert.ToInt32(MyView[i]["EXTEND1"]) == 1)
                    {
                        // DBNull.ToString() yields an empty string, so a null KUMIMEI also falls
                        // back to KUMINO.
                        if (!String.IsNullOrEmpty(MyView[i]["KUMIMEI"].ToString()))
                        {
                            exlParamExcelFile.Write(intParamRowIndex, 3, MyParse.TO_Char(MyView[i]["KUMIMEI"]));
                        }
                        else
                        {
                            exlParamExcelFile.Write(intParamRowIndex, 3, MyParse.TO_Char(MyView[i]["KUMINO"]));
                        }
                    }
                    else
                    {
                        exlParamExcelFile.Write(intParamRowIndex, 3, MyParse.TO_Char(MyView[i]["KUMINO"]));
                    }

                    //風力
                    exlParamExcelFile.Write(intParamRowIndex, 4, MyParse.TO_Char(MyView[i]["FURYOKU"]));

                    // Each result row takes exactly one sheet row, so the final index is the start
                    // row plus the row count.
                    intParamRowIndex += 1;
                }
            }

            return intParamRowIndex;
        }

        /// <summary>
        /// ヘッダ部（見出し部）の作成
        /// </summary>
        /// <param name="intParamRowIndex">EXCELの行位置</param>
        /// <param name="exlParamExcelFile">EXCELオブジェクト</param>
        private void ExcelEditListHeader(ref int intParamRowIndex, ExcelExClass exlParamExcelFile)
        {
            //見出し部の書式設定
            ExcelWriteFormat excelWFormat = new ExcelWriteFormat();

            // Sets the heading row to 11.5 points before the 8-point heading texts are written.
            exlParamExcelFile.SetRowHeight(intParamRowIndex, 1, 11.5, excelWFormat);

            //種目
            exlParamExcelFile.Write(intParamRowIndex, 1, "競技名", 8, false);

            //ラウンド
            exlParamExcelFile.Write(intParamRowIndex, 2, "ラウンド", 8, false);

            //組
            exlParamExcelFile.Write(intParamRowIndex, 3, "組", 8, false);

            //風力
            exlParamExcelFile.Write(intParamRowIndex, 4, "風力（m/s）", 8, false);

            //横線
            exlParamExcelFile.Line(intParamRowIndex, 1, intParamRowIndex, 4);
        }

        /// <summary>
        /// 条件項目部の作成
        /// </summary>
        /// <param name="exlParamExcelFile">EXCELオブジェクト</param>
        /// <returns>終了した行位置</returns>
        protected int ConditionTitle(ExcelExClass exlParamExcelFile)
        {
            m_IniCov = new IniConvert();

            //指定大会情報を取得
            SQL_SELa602Parameters pSQL_SELa602 = new SQL_SELa602Parameters();

            pSQL_SELa602.TAIKAINO = ValueTAIKAINO;

            SQL_SELa602 rSQL_SELa602 = PrintForAnemometry.ExecuteSQL_SELa602(pSQL_SELa602);

            // Throws when the event query returns no items, because the detail text below reads
            // the first row of the result table.
            if (rSQL_SELa602.Items.GetLength(0) <= 0)
            {
                Exception ex = new Exception("大会情報の取得に失敗しました。");
                ex.Source = "MiteVio.DRADEBEX.UtilityEfml.Anemometry.C100101EXECUTE.ConditionTitle(ExcelExClass ExcelFile)";
                throw ex;
            }

            //実際のデータセットを展開
            DataTable dtbl = rSQL_SELa602.ResultSet.Tables[0];

            DataView dv = new DataView(dtbl);

            // The value 2 is the title end used when the detail box is not shown.
            int rtnRowIndex = 2;
            if (m_IniCov.Visible_TaikaiSyosai)
            {
                //大会詳細テキストの表示位置と大きさ
                try
                {                    
                    // These statements share one catch. If any of the four conversions fails, all
                    // four values take the fallbacks 60, 15, 392 and 100, including values already
                    // read.
                    m_TaikaiBox.PosX = Convert.ToSingle(PrivateProFile.PrintHeaderPosX);
                    m_TaikaiBox.PosY = Convert.ToSingle(PrivateProFile.PrintHeaderPosY);
                    m_TaikaiBox.Width = Convert.ToInt32(PrivateProFile.PrintHeaderWidth);
                    m_TaikaiBox.Height = Convert.ToInt32(PrivateProFile.PrintHeaderHeight);
                    // AfterRow is 9 in both branches, so a report with the box shown always starts
                    // its list from row 9.
                    m_TaikaiBox.AfterRow = 9;                    
                }
                catch
                {
                    m_TaikaiBox.PosX = 60;
                    m_TaikaiBox.PosY = 15;
                    m_TaikaiBox.Width = 392;
                    m_TaikaiBox.Height = 100;
                    m_TaikaiBox.AfterRow = 9;
                }
                //大会詳細追加
                exlParamExcelFile.AddCommentBox(
                          GetOriginalSyousai(dv[0]["SYOSAI"].ToString())
                        , m_TaikaiBox.PosX
                        , m_TaikaiBox.PosY
                        , m_TaikaiBox.Width
                        , m_TaikaiBox.Height
                        , "ＭＳ 明朝"
                        , 9);

                // The list is placed relative to the box: the heading goes at row 11 and the data
                // at row 12.
                rtnRowIndex = m_TaikaiBox.AfterRow;
            }
            else
            {
                rtnRowIndex = 2;
            }

            if (m_IniCov.Visible_PrintTime == true)
            {
                // The print time is placed in the right page footer rather than on the sheet, so
                // it does not change the returned row.
                exlParamExcelFile.PageRightFooder();
            }

            return rtnRowIndex;
        }
        
        /// <summary>
        /// インターナル タイテル構造体
        /// </summary>
        private struct TaikaiSyosaiText
        {
            /// <summary>
            /// Plain value fields. Because m_TaikaiBox is a field, not a property, assigning to its
            /// members changes the stored struct directly.
            /// </summary>
            public float PosY;
            public float PosX;
            public int Width;
            public int Height;
            public int AfterRow;
        }
    }
}
