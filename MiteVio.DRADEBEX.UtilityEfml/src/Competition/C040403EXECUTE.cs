//*********************************************
//競技者一覧印刷
//*********************************************
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;
using System.Data.SqlClient;
using Excel = Microsoft.Office.Interop.Excel;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Utility;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;

namespace MiteVio.DRADEBEX.UtilityEfml.Competition
{
    /// <summary>
    /// Builds the athlete-list workbook from a template. Sheets 1 and 2 list male and female
    /// athletes in number order with their events and records. Sheets 3 and 4 list combined-event
    /// breakdowns for the athletes already printed on sheets 1 and 2. Breakdown sheets with no
    /// printed athlete are deleted before the job ends.
    /// </summary>
    class C040403EXECUTE : BaseInfo
    {
        #region 手動::C040403EXECUTE
        #region 定数定義
        /// <summary>
        /// 印刷開始行
        /// </summary>
        private const int CS_FIRST_ROW_INDEX = 5;
        /// <summary>
        /// ゼッケン列
        /// </summary>
        private const int CS_CLM_NUMBER = 1;
        /// <summary>
        /// 競技者名
        /// </summary>
        private const int CS_CLM_KYOGISYAMEI = 3;
        /// <summary>
        /// 競技者所属チーム名・所属
        /// </summary>
        private const int CS_CLM_KOJINSYOZOKUTI = 4;
        /// <summary>
        /// 性別
        /// </summary>
        private const int CS_CLM_SEIBETU = 5;
        /// <summary>
        ///　学年
        /// </summary>
        private const int CS_CLM_GAKUNEN = 6;
        /// <summary>
        /// 第一種目
        /// </summary>
        private const int CS_CLM_SYUMOKU_FIRST = 8;
        /// <summary>
        /// 最終種目
        /// </summary>
        private const int CS_CLM_SYUMOKU_END = 12;
        /// <summary>
        /// 右端
        /// </summary>
        private const int CS_CLM_RIGHT_END = 12;
        /// <summary>
        /// 競技名
        /// </summary>
        private const int CS_CLM_KYOGIMEI = 4;
        /// <summary>
        /// 第一種目
        /// </summary>
        private const int CS_CLM_UCHIWAKE_SYUMOKU_FIRST = 6;
        /// <summary>
        /// 最終種目
        /// </summary>
        private const int CS_CLM_UCHIWAKE_SYUMOKU_END = 9;
        /// <summary>
        /// 右端
        /// </summary>
        private const int CS_CLM_RIGHT_END2 = 10;
        #endregion
        #region 変数

        /// <summary>
        /// 印刷した行の番号を格納する
        /// </summary>
        private List<int> m_OuputKyogisyaNoList = new List<int>();
        /// <summary>
        /// 削除するExcelシートのインデックスを格納する
        /// </summary>
        private List<int> m_DeleteSheetIndexList = new List<int>();

        #endregion

        #region 処理

        #region Execute
        /// <summary>
        /// Excelの作成を行う
        /// </summary>
        internal void Execute()
        {
            // Kept outside the try so the catch can dispose the workbook if any step fails.
            ExcelExClass ExcelFile = null;
            try
            {
                DataTable Dt = ValueDataSet.Tables[0];
                DataView Dv = new DataView(Dt);
                ExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\Competition\040403競技者一覧(男女別ナンバー順).xls"), GetOutPath(@"\Competition\040403競技者一覧(男女別ナンバー順).xls"));
                ExcelFile.Open();
                Sexes clsSex = new Sexes();

                // The male code comes from Sexes and is compared as a string in the RowFilter.
                int SexMale = clsSex.GetCode("Male");
                Dv.RowFilter = "SEIBETU = '" + SexMale + "'";
                // The sort groups each athlete's rows together, which ExcelView relies on to
                // detect where one athlete ends.
                Dv.Sort = "NUMBER1,NUMBER2,KYOGISYANO,KYOGINO";
                ExcelFile.SheetsSelect(1);
                // This call fills m_OuputKyogisyaNoList, so both gender sheets must be written
                // before the breakdown sheets are built.
                ExcelView(ExcelFile, Dv);

                Dv.RowFilter = "";

                int SexFemale = clsSex.GetCode("Female");
                Dv.RowFilter = "SEIBETU = '" + SexFemale + "'";
                Dv.Sort = "NUMBER1,NUMBER2,KYOGISYANO,KYOGINO";
                ExcelFile.SheetsSelect(2);
                ExcelView(ExcelFile, Dv);

                // Starts the deletion list empty before the breakdown sheets are checked.
                m_DeleteSheetIndexList.Clear();

                SQL_SELb812Parameters para = new SQL_SELb812Parameters();
                para.TAIKAINO = ValueTAIKAINO;
                // The breakdown query is filtered by the literal SEIBETU values 1 and 2, not by
                // the Sexes codes used above.
                para.SEIBETU = 1;
                SQL_SELb812 SQLSELb812 = PrintForCompetitionManagement.ExecuteSQL_SELb812(para);
                DataTable Dtb = SQLSELb812.ResultSet.Tables[0];
                DataView Dvb = new DataView(Dtb);
                Dvb.Sort = "NUMBER1,NUMBER2,KYOGISYANO,KYOGINO";
                ExcelFile.SheetsSelect(3);
                // A true result means no athlete on this sheet was printed on sheets 1 or 2.
                if (ExcelViewMixedUchiwakeKiroku(ExcelFile, Dvb) == true)
                {
                    m_DeleteSheetIndexList.Add(3);
                }

                para = new SQL_SELb812Parameters();
                para.TAIKAINO = ValueTAIKAINO;
                para.SEIBETU = 2;
                SQLSELb812 = PrintForCompetitionManagement.ExecuteSQL_SELb812(para);
                DataTable Dtc = SQLSELb812.ResultSet.Tables[0];
                DataView Dvc = new DataView(Dtc);
                Dvc.Sort = "NUMBER1,NUMBER2,KYOGISYANO,KYOGINO";
                ExcelFile.SheetsSelect(4);
                if (ExcelViewMixedUchiwakeKiroku(ExcelFile, Dvc) == true)
                {
                    // 4 is inserted at the front, so the list reads 4 then 3 and the later sheet
                    // is deleted first. This keeps index 3 pointing at the same sheet if deleting
                    // shifts later sheets down.
                    m_DeleteSheetIndexList.Insert(0, 4);
                }

                foreach (int DeleteIndex in m_DeleteSheetIndexList)
                {
                    ExcelFile.DeleteSheet(DeleteIndex);
                }
                // Reselects the first sheet after any deletions, before print is enabled for all
                // sheets and the job is finished.
                ExcelFile.SheetsSelect(1);
                ExcelFile.AllSheetPrintOn();
                ExcelFile.EndJob(ValueCyohyoID);
                // Cleared so the reference is not kept after EndJob has taken over the workbook.
                ExcelFile = null;
            }
            catch (Exception ex)
            {
                // Only a workbook that was actually created is disposed; the original exception is
                // then rethrown.
                if (ExcelFile != null)
                {
                    ExcelFile.Dispose();
                }
                ExcelFile = null;
                throw ex;
            }
        }
        #endregion

        #region ExcelView
        /// <summary>
        /// Excelの作成を行う
        /// </summary>
        /// <param name="ExcelFile">Excelのデータ</param>
        /// <param name="DataViewList">テーブルのデータ</param>
        private void ExcelView(ExcelExClass ExcelFile, DataView DataViewList)
        {
            try
            {
                Sexes clsSex = new Sexes();
                RecordingUnits clsKiroku = new RecordingUnits();

                // Each athlete uses two sheet rows: the upper row holds number, kana, grade and
                // event names, and the lower row holds the association, name, affiliation, birth
                // year, sex and records.
                int ViewRow = DataViewList.Count;
                // DataRow is the real cursor into the view. The inner loop advances it across all
                // of an athlete's rows, so the outer counter i only limits the number of athletes.
                int DataRow = 0;
                int PrintRow = CS_FIRST_ROW_INDEX;

                if (ViewRow > 0)
                {
                    ExcelWriteFormat Xwf = new ExcelWriteFormat();
                    Xwf.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                    for (int i = 0; i < ViewRow; i++)
                    {
                        //●出力競技者リストに登録
                        int OuputKyogisyaNo = MyParse.TO_Int(DataViewList[DataRow].Row["KYOGISYANO"]);
                        // Records each printed athlete so ExcelViewMixedUchiwakeKiroku can later
                        // skip anyone not on these sheets.
                        m_OuputKyogisyaNoList.Add(OuputKyogisyaNo);

                        ExcelFile.Write(PrintRow, CS_CLM_NUMBER, MyParse.TO_Char(DataViewList[DataRow].Row["NUMBER1"]) + MyParse.TO_Char(DataViewList[DataRow].Row["NUMBER2"]), 8, false, Excel.XlHAlign.xlHAlignRight);
                        ExcelFile.Write(PrintRow + 1, CS_CLM_NUMBER, MyParse.TO_Char(DataViewList[DataRow].Row["RIKUREN"]));
                        ExcelFile.Write(PrintRow, CS_CLM_KYOGISYAMEI, MyParse.TO_Char(DataViewList[DataRow].Row["KYOGISYAKANA"]));
                        ExcelFile.TextFit(PrintRow, CS_CLM_KYOGISYAMEI);
                        ExcelFile.Write(PrintRow + 1, CS_CLM_KYOGISYAMEI, MyParse.TO_Char(DataViewList[DataRow].Row["KYOGISYAMEI"]));
                        ExcelFile.TextFit(PrintRow + 1, CS_CLM_KYOGISYAMEI);
                        ExcelFile.Write(PrintRow + 1, CS_CLM_KOJINSYOZOKUTI, MyParse.TO_Char(DataViewList[DataRow].Row["KOJINSYOZOKUTIMEI"]));
                        ExcelFile.TextFit(PrintRow + 1, CS_CLM_KOJINSYOZOKUTI);
                        ExcelFile.Write(PrintRow, CS_CLM_GAKUNEN, MyParse.TO_Char(DataViewList[DataRow].Row["GAKUNEN"]));
                        // Only years longer than two characters are written, as their last two
                        // digits right-aligned; e.g. "1998" becomes "98".
                        if (MyParse.TO_Char(DataViewList[DataRow].Row["SEINEN"]).ToString().Length > 2)
                        {
                            ExcelFile.Write2(PrintRow + 1, CS_CLM_GAKUNEN, MyParse.TO_Char(DataViewList[DataRow].Row["SEINEN"]).Substring(MyParse.TO_Char(DataViewList[DataRow].Row["SEINEN"]).ToString().Length - 2), Xwf);
                        }
                        ExcelFile.Write(PrintRow + 1, CS_CLM_SEIBETU, clsSex.TitleSelect(MyParse.TO_Char(DataViewList[DataRow].Row["SEIBETU"])));


                        // Event columns start at column 8 and advance by one for each distinct
                        // event of the athlete.
                        int ClmIndex = CS_CLM_SYUMOKU_FIRST;
                        string KyogisyaNo1 = DataViewList[DataRow].Row["NUMBER1"].ToString() + DataViewList[DataRow].Row["NUMBER2"].ToString();
                        string KyogisyaNo2 = DataViewList[DataRow].Row["KYOGISYANO"].ToString();
                        // Starts empty so the first event row of each athlete is always printed.
                        string KyogisyaNo3 = "";

                        string Kyogimei = "";
                        string KirokuTmp = "";
                        decimal Kiroku = 0;
                        int KirokuKb = 0;
                        int SyumokuKb = 0;
                        int KirokuFlg = 0;

                        int MeiListRow = DataViewList.Count;

                        // Walks the rows of one athlete. It stops when the printed number or
                        // KYOGISYANO changes, leaving DataRow on the next athlete's first row for
                        // the outer loop.
                        for (int MeiIndex = 0; MeiIndex < MeiListRow; MeiIndex++)
                        {
                            //●競技者NOが異なる場合は印刷終了
                            if (KyogisyaNo1 != DataViewList[DataRow].Row["NUMBER1"].ToString() + DataViewList[DataRow].Row["NUMBER2"].ToString())
                            {
                                KyogisyaNo1 = DataViewList[DataRow].Row["NUMBER1"].ToString() + DataViewList[DataRow].Row["NUMBER2"].ToString();
                                break;
                            }
                            //●競技者共通番号が異なる場合は印刷終了
                            if (KyogisyaNo2 != DataViewList[DataRow].Row["KYOGISYANO"].ToString())
                            {
                                KyogisyaNo2 = DataViewList[DataRow].Row["KYOGISYANO"].ToString();
                                break;
                            }
                            //●前回種目と異なる場合は印刷開始
                            if (KyogisyaNo3 != DataViewList[DataRow].Row["KYOGINO"].ToString())
                            {
                                // A new KYOGINO means a new event for the same athlete; repeated
                                // rows with the same KYOGINO are skipped below.
                                KyogisyaNo3 = DataViewList[DataRow].Row["KYOGINO"].ToString();
                            }
                            //●同じ場合は印刷をスキップ
                            else
                            {
                                //●レコード数によって判別するのでカウントを上げておく
                                DataRow++;

                                //●データが続いていれば次へ
                                if (DataRow < ViewRow)
                                {
                                    // The skipped row still advances DataRow, so the next
                                    // iteration checks the following row. Example: KYOGINO 10, 10,
                                    // 12 prints 10 in column 8 and 12 in column 9.
                                    continue;
                                }

                                //●データが最終だったら終了
                                break;
                            }

                            //●OP判断
                            Kyogimei = "";
                            // Open events get an "(OP)" prefix on the event name.
                            if (MyParse.TO_Char(DataViewList[DataRow].Row["OPENFLG"]) == "1")
                                Kyogimei = "(OP)";

                            Kyogimei += MyParse.TO_Char(DataViewList[DataRow].Row["KYOGIMEI"]);

                            ExcelFile.Write(PrintRow, ClmIndex, Kyogimei);
                            ExcelFile.TextFit(PrintRow, ClmIndex);

                            KirokuTmp = MyParse.TO_Char(DataViewList[DataRow].Row["KIROKUKUBUN"]);
                            // The record is written only when KIROKUKUBUN and SYUMOKUKUBUN parse
                            // as integers and KIROKU parses as a decimal; otherwise the record
                            // cell stays blank under the event name.
                            if (int.TryParse(KirokuTmp, out KirokuKb))
                            {
                                KirokuTmp = MyParse.TO_Char(DataViewList[DataRow].Row["SYUMOKUKUBUN"]);
                                if (int.TryParse(KirokuTmp, out SyumokuKb))
                                {
                                    KirokuTmp = MyParse.TO_Char(DataViewList[DataRow].Row["KIROKUFLG"]);
                                    // An unparsable KIROKUFLG falls back to 0 instead of
                                    // suppressing the record.
                                    if (int.TryParse(KirokuTmp, out KirokuFlg) == false)
                                    {
                                        KirokuFlg = 0;
                                    }
                                    KirokuTmp = MyParse.TO_Char(DataViewList[DataRow].Row["KIROKU"]);
                                    if (decimal.TryParse(KirokuTmp, out Kiroku))
                                    {
                                        KirokuTmp = clsKiroku.ConvertDisplay(KirokuKb, Kiroku, SyumokuKb, KirokuFlg);
                                        ExcelFile.Write(PrintRow + 1, ClmIndex, KirokuTmp);
                                        ExcelFile.TextFit(PrintRow + 1, ClmIndex);
                                    }
                                }
                            }

                            ClmIndex++;
                            DataRow++;

                            //●データが最終だったら終了
                            if (DataRow >= ViewRow)
                            {
                                break;
                            }
                        }
                        // Draws the rule under the athlete's lower row across columns 1 to 12.
                        ExcelFile.Line(PrintRow + 1, CS_CLM_NUMBER, PrintRow + 1, CS_CLM_RIGHT_END);

                        PrintRow += 2;

                        //●データが最終だったら終了
                        if (DataRow >= ViewRow)
                        {
                            break;
                        }
                    }
                    // The print area ends at PrintRow - 1, the last row written. Example: three
                    // athletes fill rows 5 to 10, PrintRow ends at 11, and the area ends at row
                    // 10.
                    ExcelFile.SetPrintArea(1, 4, CS_FIRST_ROW_INDEX, CS_CLM_NUMBER, PrintRow - 1, CS_CLM_RIGHT_END);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
        #region ExcelViewMixedUchiwakeKiroku
        /// <summary>
        /// 内訳記録混成のExcelの作成を行う
        /// </summary>
        /// <param name="ExcelFile">Excelのデータ</param>
        /// <param name="DataViewList">テーブルのデータ</param>
        private bool ExcelViewMixedUchiwakeKiroku(ExcelExClass ExcelFile, DataView DataViewList)
        {
            // Returns true when the sheet contains no printed athlete, which tells Execute to
            // delete it.
            bool retCode = false;

            try
            {
                int PrintRow = CS_FIRST_ROW_INDEX;
                // KyogisyaRow is increased exactly once in every branch, so it always equals
                // DataRow at the start of each iteration.
                int KyogisyaRow = 0;
                bool ret = false;
                int ViewRow = DataViewList.Count;

                if (0 < ViewRow)
                {
                    // -1 forces the first qualifying row to start a new block.
                    int befKyogisyaNo = -1;
                    int befKyogisyaNoKyougi = -1;
                    int ClmIndex = CS_CLM_UCHIWAKE_SYUMOKU_FIRST;

                    for (int DataRow = 0; DataRow < ViewRow; DataRow++)
                    {
                        //●競技回数がDBNullの場合は種目には出力しない
                        if (DataViewList[KyogisyaRow].Row["KYOGINO"] == DBNull.Value)
                        {
                            // Rows with no KYOGINO are not part of any breakdown and are skipped.
                            KyogisyaRow++;
                        }
                        else
                        {
                            //●競技者が出力対象か確認する
                            int index = m_OuputKyogisyaNoList.FindIndex(delegate(int kyogisyaNo)
                                            { return kyogisyaNo == MyParse.TO_Int(DataViewList[KyogisyaRow].Row["KYOGISYANO"]); });

                            //●見つからなかった場合は競技者が出力対象ではない
                            if (index < 0)
                            {
                                // Athletes not printed on sheets 1 and 2 are skipped, so their
                                // breakdowns never appear.
                                KyogisyaRow++;
                            }
                            else
                            {
                                //●シートが含んでいることを記録しておく
                                ret = true;

                                // Flg marks the start of a new two-row block, either for a new
                                // athlete or for a new KYOGINO of the same athlete.
                                bool Flg = false;

                                //●競技者NOの判断
                                if (befKyogisyaNo != MyParse.TO_Int(DataViewList[KyogisyaRow].Row["KYOGISYANO"]))
                                {
                                    //●対象外の場合は印刷開始
                                    Flg = true;
                                    befKyogisyaNo = MyParse.TO_Int(DataViewList[KyogisyaRow].Row["KYOGISYANO"]);
                                    befKyogisyaNoKyougi = MyParse.TO_Int(DataViewList[KyogisyaRow].Row["KYOGINO"]);
                                }
                                else
                                {
                                    //●対象外の場合は印刷開始
                                    if (befKyogisyaNoKyougi != MyParse.TO_Int(DataViewList[KyogisyaRow].Row["KYOGINO"]))
                                    {
                                        Flg = true;
                                        befKyogisyaNoKyougi = MyParse.TO_Int(DataViewList[KyogisyaRow].Row["KYOGINO"]);
                                    }
                                }

                                if (Flg == true)
                                {
                                    // If the previous block's last row pair was partly filled,
                                    // moves down two rows before starting the new block.
                                    if (ClmIndex != CS_CLM_UCHIWAKE_SYUMOKU_FIRST)
                                    {
                                        PrintRow += 2;
                                        ClmIndex = CS_CLM_UCHIWAKE_SYUMOKU_FIRST;
                                    }
                                    // Draws the rule above the new block; for the first block this
                                    // is row 4.
                                    ExcelFile.Line(PrintRow - 1, CS_CLM_NUMBER, PrintRow - 1, CS_CLM_RIGHT_END2);

                                    ClmIndex = CS_CLM_UCHIWAKE_SYUMOKU_FIRST;
                                    ExcelFile.Write(PrintRow, CS_CLM_NUMBER, MyParse.TO_Char(DataViewList[KyogisyaRow].Row["NUMBER1"]) + MyParse.TO_Char(DataViewList[KyogisyaRow].Row["NUMBER2"]));
                                    ExcelFile.Write(PrintRow + 1, CS_CLM_NUMBER, MyParse.TO_Char(DataViewList[KyogisyaRow].Row["RIKUREN"]));
                                    ExcelFile.Write(PrintRow, CS_CLM_KYOGISYAMEI, MyParse.TO_Char(DataViewList[KyogisyaRow].Row["KYOGISYAKANA"]));
                                    ExcelFile.TextFit(PrintRow, CS_CLM_KYOGISYAMEI);
                                    ExcelFile.Write(PrintRow + 1, CS_CLM_KYOGISYAMEI, MyParse.TO_Char(DataViewList[KyogisyaRow].Row["KYOGISYAMEI"]));
                                    ExcelFile.TextFit(PrintRow + 1, CS_CLM_KYOGISYAMEI);
                                    string wkKyogimei = MyParse.TO_Char(DataViewList[KyogisyaRow].Row["KYOGIMEI"]);
                                    // A non-zero OPENFLG adds the "(OP)" prefix here, whereas
                                    // ExcelView checks for exactly "1".
                                    if (MyParse.TO_Int(DataViewList[KyogisyaRow].Row["OPENFLG"]) != 0)
                                    {
                                        wkKyogimei = "(OP)" + wkKyogimei;
                                    }
                                    ExcelFile.Write(PrintRow, CS_CLM_KOJINSYOZOKUTI, wkKyogimei);
                                    ExcelFile.TextFit(PrintRow, CS_CLM_KOJINSYOZOKUTI);
                                }

                                // ID, not the column count, decides where the row pair wraps.
                                int kyogino = MyParse.TO_Int(DataViewList[KyogisyaRow].Row["ID"]);
                                ExcelFile.Write(PrintRow, ClmIndex, MyParse.TO_Char(DataViewList[KyogisyaRow].Row["SYUMOKUMEI"]));
                                ExcelFile.TextFit(PrintRow, ClmIndex);

                                RecordingUnits clsKiroku = new RecordingUnits();

                                int KirokuKb = 0;
                                decimal Kiroku = 0m;
                                String KirokuKubun = string.Empty;
                                // An empty KIROKUKUBUN leaves KirokuKubun empty, so the TryParse
                                // below fails and no record is written.
                                if(!string.IsNullOrEmpty(MyParse.TO_Char(DataViewList[KyogisyaRow].Row["KIROKUKUBUN"])))
                                {
                                    KirokuKubun = MyParse.TO_Char(DataViewList[KyogisyaRow].Row["KIROKUKUBUN"]);
                                }
                                int SyumokuKb = MyParse.TO_Int(DataViewList[KyogisyaRow].Row["SYUMOKUKUBUN"]);
                                int KirokuFlg = MyParse.TO_Int(DataViewList[KyogisyaRow].Row["KIROKUFLG"]);
                                if (int.TryParse(KirokuKubun, out KirokuKb))
                                {
                                    if (decimal.TryParse(MyParse.TO_Char(DataViewList[KyogisyaRow].Row["KIROKU"]), out Kiroku))
                                    {
                                        string wkKiroku = clsKiroku.ConvertDisplay(KirokuKb, Kiroku, SyumokuKb, KirokuFlg);
                                        ExcelFile.Write(PrintRow + 1, ClmIndex, wkKiroku);
                                        ExcelFile.TextFit(PrintRow + 1, ClmIndex);
                                    }
                                }


                                ClmIndex++;
                                // Wraps to the next row pair after each ID that is a multiple of
                                // 5. With IDs 1 to 7, IDs 1 to 5 fill columns 6 to 10 and IDs 6
                                // and 7 go to columns 6 and 7 of the next pair.
                                if (kyogino % 5 == 0)
                                {
                                    PrintRow += 2;
                                    ClmIndex = CS_CLM_UCHIWAKE_SYUMOKU_FIRST;

                                    // The inner rule is drawn only when the wrapping item did not
                                    // itself start the block.
                                    if (Flg == false)
                                    {
                                        ExcelFile.Line3(PrintRow - 1, CS_CLM_UCHIWAKE_SYUMOKU_FIRST, PrintRow - 1, CS_CLM_RIGHT_END2);
                                    }
                                }

                                KyogisyaRow++;
                            }
                        }
                    }
                    // Closes the last block the same way a new block would, so the final rule sits
                    // under its last row pair.
                    if (ClmIndex != CS_CLM_UCHIWAKE_SYUMOKU_FIRST)
                    {
                        PrintRow += 2;
                        ClmIndex = CS_CLM_UCHIWAKE_SYUMOKU_FIRST;
                    }
                    ExcelFile.Line(PrintRow - 1, CS_CLM_NUMBER, PrintRow - 1, CS_CLM_RIGHT_END2);

                }
                // The print area is set only when some athlete was printed. An empty view or a
                // view with no printed athletes returns true.
                if (ret == true)
                {
                    ExcelFile.SetPrintArea(1, 4, CS_FIRST_ROW_INDEX, CS_CLM_NUMBER, PrintRow - 1, CS_CLM_RIGHT_END2);
                }
                else
                {
                    retCode = true;
                }
                return retCode;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
