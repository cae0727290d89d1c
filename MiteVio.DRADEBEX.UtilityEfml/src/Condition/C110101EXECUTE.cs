/*
 * Builds a condition report in an Excel template: a stamped title on row 1, an optional comment
 * box, optional Sinpan title/name rows, and then a bordered table of rows sorted by HIDUKE and
 * JIKOKU. Execute sets the order. ConditionTitle returns the first free row. ConditionMainList
 * starts two rows below it, writes the header through ExcelEditListHeader and then the details,
 * and returns both the header row and the row after the last detail for the print area.
 * WriteSinpan places two entries per row and keeps its current column in m_ExcelCol between calls.
 * Each method rethrows failures to its caller, and Execute disposes the workbook object before
 * passing the failure on.
 */
using System;
using System.Data;

using Excel = Microsoft.Office.Interop.Excel;

using MiteVio.DRADEBEX.CoreGadgets.DataAccess;
using MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators;
using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Utility;

namespace MiteVio.DRADEBEX.UtilityEfml.Condition
{
    internal class C110101EXECUTE:BaseInfo
    {
        /// <summary>
        /// Column where the next Sinpan entry starts: 1 for the left half of a row, 7 for the right
        /// half. WriteSinpan flips it on every call and nothing in this class resets it, so a
        /// second run on the same instance continues the alternation where the last one stopped.
        /// </summary>
        private int m_ExcelCol = 1;

        /// <summary>
        /// Created in ConditionTitle. Its Visible_TaikaiSyosai and Visible_PrintReferee flags
        /// decide whether the comment box and the Sinpan rows are printed, and so where the table
        /// starts.
        /// </summary>
        protected IniConvert IniCov;		// IniControl.ini読込クラス生成

        protected TaikaiSyosaiText mTaikaiBox;
        /// <summary>
        /// Position and size passed to AddCommentBox, plus AfterRow, the row the heading continues
        /// from once the box is drawn.
        /// </summary>
        protected struct TaikaiSyosaiText
        {
            public Single PosY;
            public Single PosX;
            public Int32 Width;
            public Int32 Height;
            public Int32 AfterRow;
        }

        //メイン処理
        internal void Execute()
        {
            // Declared outside the try so the catch block can dispose it if any step after
            // construction fails.
            ExcelExClass objExcelFile = null;
                        
            try
            {
                //帳票印刷クラスを作成する, Create a report printing class
                objExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\Condition\110101コンディションリスト.xls"), GetOutPath(@"\Condition\110101コンディションリスト.xls")); //テンプレート印刷用クラス

                //帳票を開く
                // Open the report
                objExcelFile.Open();
                // All writes below go to the first sheet of the template.
                objExcelFile.SheetsSelect(1);

                //コンディション情報見出し
                int intRow = ConditionTitle(objExcelFile);
                //★★共通項目編集★★
                
                int MeisaiStart=0;
                // MeisaiStart receives the header row of the table. The return value is one past
                // the last detail row, which is why the print area ends at intExcelMaxRow - 1.
                int intExcelMaxRow = ConditionMainList(intRow, objExcelFile, out MeisaiStart);

                //シートの印刷範囲を設定する Setting the print range of the sheet
                objExcelFile.SetPrintArea(1, MeisaiStart, MeisaiStart + 1, 1, intExcelMaxRow - 1, 11);
                
                //帳票終了処理 Report termination process
                objExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO);

                // Only the failure path calls Dispose in this method; on success the reference is
                // dropped after EndJob.
                objExcelFile = null;
            }
            catch (Exception Exc)
            {
                if (objExcelFile != null) objExcelFile.Dispose();
                objExcelFile = null;
                
                //呼び出し元へエラーを投げる Throw error to caller
                throw Exc;
            }
        }

        //Method（コンディション情報明細）
        /// <summary>
        /// コンディション情報明細出力 
        /// Output condition information details
        /// </summary> 
        /// <param name="ExcelRow"></param>
        /// <param name="ExcelFile"></param>
        /// <param name="HeaderRow"></param>
        /// <remarks></remarks>
        protected int ConditionMainList(int ExcelRow, ExcelExClass ExcelFile,out int HeaderRow)
        {
            try
            {
                //SQL文　（コンディション）
                // SQL statement (condition)
                SQL_SELa401Parameters objParameter = new SQL_SELa401Parameters();
                objParameter.TAIKAINO = this.ValueTAIKAINO;

                // Loads the rows for ValueTAIKAINO; only the first table of the result set is
                // used.
                SQL_SELa401 objSQL_SELa401 = PrintForCondition.ExecuteSQL_SELa401(objParameter);

                DataTable dtb = objSQL_SELa401.ResultSet.Tables[0];
                DataView dtv = new DataView(dtb);

                // Sorting by HIDUKE then JIKOKU keeps rows with the same HIDUKE adjacent, which
                // the grouping in the loop depends on.
                dtv.Sort = "HIDUKE,JIKOKU";

                int intDataCount = (dtv.Count);

                //＊＊＊＊＊＊見出し＊＊＊＊＊＊ ＊＊＊＊＊＊Head title＊＊＊＊＊＊
                ExcelRow = ExcelRow + 2;                 
                // The header goes two rows below the row ConditionTitle returned, leaving a gap.
                // ExcelEditListHeader does not move ExcelRow, so the steps after it do.
                ExcelEditListHeader(ref ExcelRow,ExcelFile);

                string strHiduke = "";

                // The header row goes back through the out parameter, and Execute passes it to
                // SetPrintArea. Details start on the next row.
                HeaderRow = ExcelRow;
                ExcelRow = ExcelRow + 1;                //明細開始行 Detail start row

                // With no rows the loop is skipped and the method returns HeaderRow + 1, so the
                // print area ends at the header row.
                for (int i = 0; i < intDataCount; i++)
                {
                    
                    //============================================
                    //罫線
                    //============================================
                    ExcelFile.Line(ExcelRow, 1, ExcelRow, 11, ExcelBaseClass.MyLinePosition.All);
                    // Every cell of the row gets a border first, and then its top edge is redrawn
                    // as a hairline. The HIDUKE check below replaces that edge with a thin one
                    // when a new group begins.
                    ExcelFile.Line(ExcelRow, 1, ExcelRow, 11, ExcelBaseClass.MyLinePosition.Top, ExcelBaseClass.MyLineBold.B1_Hairline);

                    // strHiduke holds the last printed HIDUKE. The value is written, with a thin
                    // top border, only when it changes. For example, values A, A, B print A on the
                    // first row, nothing on the second and B on the third.
                    if (strHiduke != MyParse.TO_Char(dtv[i]["HIDUKE"]))
                    {
                        ExcelFile.Line(ExcelRow, 1, ExcelRow, 11, ExcelBaseClass.MyLinePosition.Top, ExcelBaseClass.MyLineBold.B2_Thin);

                        ExcelFile.Write(ExcelRow, 1, MyParse.TO_Char(dtv[i]["HIDUKE"]));
                        strHiduke = MyParse.TO_Char(dtv[i]["HIDUKE"]);
                    }

                    ExcelFile.Write(ExcelRow, 2, MyParse.TO_Char(dtv[i]["JIKOKU"]));
                    ExcelFile.Write(ExcelRow, 3, MyParse.TO_Char(dtv[i]["TENKI"]));
                    ExcelFile.Write(ExcelRow, 4, MyParse.TO_Char(dtv[i]["KION"]));
                    ExcelFile.Write(ExcelRow, 5, MyParse.TO_Char(dtv[i]["SITUDO"]));
                    ExcelFile.Write(ExcelRow, 6, MyParse.TO_Char(dtv[i]["FUKO"]));
                    ExcelFile.Write(ExcelRow, 7, MyParse.TO_Char(dtv[i]["FUSOKU"]));
                    ExcelFile.Write(ExcelRow, 8, MyParse.TO_Char(dtv[i]["WBGT"]));

                    // PrintKiatu "1" adds KIATU in column 9 and merges BASYO over columns 10–11.
                    // Otherwise BASYO is merged over 9–11. The header uses the same split so
                    // headings and values share columns.
                    if(PrivateProFile.PrintKiatu=="1")
                    {
                        ExcelFile.Write(ExcelRow, 9, MyParse.TO_Char(dtv[i]["KIATU"]));                     
                        ExcelFile.MergeCells(ExcelRow, 10, ExcelRow, 11);
                        // TextFit targets the first cell of the merged range, the same cell the
                        // value is written to.
                        ExcelFile.TextFit(ExcelRow, 10);
                        ExcelFile.Write(ExcelRow, 10, MyParse.TO_Char(dtv[i]["BASYO"]));
                    }
                    else
                    {
                        ExcelFile.MergeCells(ExcelRow, 9, ExcelRow, 11);
                        ExcelFile.TextFit(ExcelRow, 9);
                        ExcelFile.Write(ExcelRow, 9, MyParse.TO_Char(dtv[i]["BASYO"]));
                    }

                    ExcelRow++;
                }
                // ExcelRow is now one past the last detail row.
                return ExcelRow;
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
        }
        #region 見出し印刷
        private void ExcelEditListHeader(ref int ExcelRow, ExcelExClass ExcelFile)
        {
            try
            {
                ExcelWriteFormat objMidashi1Format = new ExcelWriteFormat();
                // The header row is set to height 20 with a format object left at its defaults.
                ExcelFile.SetRowHeight(ExcelRow, 1, 20, objMidashi1Format);
                

                //セル書き込み
                //日にちがわかるように２行分使用
                ExcelFile.Write(ExcelRow, 1, "日付", 8, false);
                ExcelFile.Write(ExcelRow, 2, "時刻", 8, false);
                ExcelFile.Write(ExcelRow, 3, "天候", 8, false);
                ExcelFile.Write(ExcelRow, 4, "気温(℃)", 8, false);
                ExcelFile.Write(ExcelRow, 5, "湿度(％)", 8, false);
                ExcelFile.Write(ExcelRow, 6, "風向", 8, false);
                ExcelFile.Write(ExcelRow, 7, "風速(m/s)", 8, false);
                // The embedded CRLF splits this label over two lines inside one cell.
                ExcelFile.Write(ExcelRow, 8, "暑さ指数(℃)\r\n[WBGT]", 8, false);

                // This has to follow the same PrintKiatu split as the detail rows in
                // ConditionMainList, or headings and values land in different columns.
                if (PrivateProFile.PrintKiatu == "1")
                {
                    ExcelFile.Write(ExcelRow, 9, "気圧(hPa)", 8, false);
                    ExcelFile.MergeCells(ExcelRow, 10, ExcelRow, 11);
                    ExcelFile.Write(ExcelRow, 10, "測定場所", 8, false);
                }
                else
                {
                    ExcelFile.MergeCells(ExcelRow, 9, ExcelRow, 11);
                    ExcelFile.Write(ExcelRow, 9, "測定場所", 8, false);
                }

                //罫線
                ExcelFile.Line(ExcelRow, 1, ExcelRow, 11, ExcelBaseClass.MyLinePosition.All);
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
        }
        #endregion
        
        /// <summary>
        /// Method（コンディション情報見出し）
        /// </summary>
        /// <param name="ExcelFile"></param>
        /// <returns></returns>
        /// <remarks></remarks>
         protected int ConditionTitle(ExcelExClass ExcelFile)
         {
            try
            {
                //インスタンス
                // instance
                ExcelWriteFormat objTorokuNoFormat = new ExcelWriteFormat();

                //横位置：左揃え
                // Horizontal position: left alignment
                objTorokuNoFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;

                //フォントサイズ：１６ Font size: 16
                objTorokuNoFormat.SetFontSize = 16;

                //太さ：ON
                objTorokuNoFormat.SetFontBold = true;

                //日付スタンプ付きで印刷  Print with date stamp
                string strTaikaiMei = this.PrintStamp("コンディション情報");
                
                // The stamped title always goes to row 1, column 1, left-aligned, bold and size
                // 16. The same format is passed when row 1's height is set.
                ExcelFile.Write2(1, 1, strTaikaiMei, objTorokuNoFormat);

                //行の高さを設定
                // Set the height of the line
                ExcelFile.SetRowHeight(1, 1, 20, objTorokuNoFormat);


                //大会詳細印刷設定取得  高さ計算にも使用
                IniCov = new IniConvert();

                SQL_SELa402Parameters objParameter = new SQL_SELa402Parameters();
                objParameter.TAIKAINO = this.ValueTAIKAINO;

                // This record supplies SYOSAI for the comment box and the Sinpan names. An empty
                // result raises an exception whose Source names this method.
                SQL_SELa402 objSQL_SELa402 = PrintForCondition.ExecuteSQL_SELa402(objParameter);
               
                if (objSQL_SELa402.Items.GetLength(0) <= 0)
                {
                    throw new Exception("大会情報の取得に失敗しました。 大会NO：" + this.ValueTAIKAINO)
                    { Source = "MiteVio.DRADEBEX.UtilityEfml.Condition.C110101EXECUTE.ConditionTitle(ExcelExClass ExcelFile)" };
                }
                else
                {
                    DataTable dtbTaikai = objSQL_SELa402.ResultSet.Tables[0];
                    DataView dtvTaikaiInf = new DataView(dtbTaikai);

                    // The heading starts at 2 without the comment box, or at mTaikaiBox.AfterRow
                    // (9) with it, and then moves down one. A shown box gives 10; a hidden one
                    // gives 3.
                    int intHeaderStart = 2;       //見出しを何行目から開始するか？変数

                    //大会詳細表示フラグの読込と出力
                    if (IniCov.Visible_TaikaiSyosai == true)
                    {
                        try
                        {
                            // Any conversion exception lands in the catch, which overwrites all
                            // four values, so settings converted before the failure are not kept.
                            mTaikaiBox.PosX = Convert.ToSingle(PrivateProFile.PrintHeaderPosX);
                            mTaikaiBox.PosY = Convert.ToSingle(PrivateProFile.PrintHeaderPosY);
                            mTaikaiBox.Width = Convert.ToInt32(PrivateProFile.PrintHeaderWidth);
                            mTaikaiBox.Height = Convert.ToInt32(PrivateProFile.PrintHeaderHeight);
                            mTaikaiBox.AfterRow = 9;
                        }
                        catch
                        {
                            // Fallback placement used when the settings cannot be converted.
                            // AfterRow is 9 in both branches.
                            mTaikaiBox.PosX = 60.0f;
                            mTaikaiBox.PosY = 15.0f;
                            mTaikaiBox.Width = 392;
                            mTaikaiBox.Height = 100;
                            mTaikaiBox.AfterRow = 9;
                        }
                        // Only the first row of the view is used. Its SYOSAI passes through
                        // GetOriginalSyousai before becoming the box text, set in font size 8.
                        ExcelFile.AddCommentBox(GetOriginalSyousai(MyParse.TO_Char(dtvTaikaiInf[0]["SYOSAI"])),
                            mTaikaiBox.PosX, mTaikaiBox.PosY, mTaikaiBox.Width, mTaikaiBox.Height, "ＭＳ 明朝", 8);
                        intHeaderStart = mTaikaiBox.AfterRow;
                    }
                    else
                    {
                        intHeaderStart = 2;
                    }

                    intHeaderStart = intHeaderStart + 1;

                    //審判情報の読込と出力
                    if (IniCov.Visible_PrintReferee == true)
                    {
                        // ConditionSinpan updates intHeaderStart through ref and also returns the
                        // same row. With an odd number of entries that row still holds the last
                        // left-half entry, because only a right-half entry advances the row.
                        intHeaderStart = ConditionSinpan(ref intHeaderStart, ExcelFile, dtvTaikaiInf);
                    }

                    // Without Sinpan output the result is 3 or 10. ConditionMainList adds two more
                    // before the header.
                    return intHeaderStart;
                }

                
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
        }


         /// <summary>
         /// 審判情報を印刷
         /// </summary>
         /// <param name="ExcelRow">Excel開始行</param>
         /// <param name="ExcelFile">Excelのインスタンス</param>
         /// <param name="DataViewList">Query結果セット</param>
         /// <returns>Excelの終了行</returns>
         private int ConditionSinpan(ref int ExcelRow,ExcelExClass ExcelFile, DataView DataViewList)
         {
             try
             {
                 //審判情報の印刷           
                 //大会総務  SOUMU
                 if (MyParse.TO_Char(DataViewList[0]["SOUMU"]) != string.Empty)
                 {
                     // Each of the eight fields is printed in this fixed order and only when
                     // non-empty, so skipped fields leave no gap in the two-per-row layout.
                     ExcelRow = this.WriteSinpan(ref ExcelRow, ExcelFile, "大会総務",
                                           MyParse.TO_Char(DataViewList[0]["SOUMU"]));
                 }

                 
                    if (MyParse.TO_Char(DataViewList[0]["SINPAN_TRACK"]) != string.Empty)
                    {
                        ExcelRow = this.WriteSinpan(ref ExcelRow, ExcelFile, "トラック審判長",
                                              MyParse.TO_Char(DataViewList[0]["SINPAN_TRACK"]));
                    }

                    
                    if (MyParse.TO_Char(DataViewList[0]["SINPAN_JUMP"]) != string.Empty)
                    {
                        ExcelRow = this.WriteSinpan(ref ExcelRow, ExcelFile, "跳躍審判長",
                                              MyParse.TO_Char(DataViewList[0]["SINPAN_JUMP"]));
                    }

                    
                    if (MyParse.TO_Char(DataViewList[0]["SINPAN_THROW"]) != string.Empty)
                    {
                        ExcelRow = this.WriteSinpan(ref ExcelRow, ExcelFile, "投てき審判長",
                                              MyParse.TO_Char(DataViewList[0]["SINPAN_THROW"]));
                    }

                    
                    if (MyParse.TO_Char(DataViewList[0]["SINPAN_KONSEI"]) != string.Empty)
                    {
                        ExcelRow = this.WriteSinpan(ref ExcelRow, ExcelFile, "混成審判長",
                                              MyParse.TO_Char(DataViewList[0]["SINPAN_KONSEI"]));
                    }

                    
                    if (MyParse.TO_Char(DataViewList[0]["SINPAN_KYOHO"]) != string.Empty)
                    {
                        ExcelRow = this.WriteSinpan(ref ExcelRow, ExcelFile, "競歩審判長",
                                              MyParse.TO_Char(DataViewList[0]["SINPAN_KYOHO"]));
                    }

                    
                    if (MyParse.TO_Char(DataViewList[0]["SINPAN_KYOSO"]) != string.Empty)
                    {
                        ExcelRow = this.WriteSinpan(ref ExcelRow, ExcelFile, "競走審判長",
                                              MyParse.TO_Char(DataViewList[0]["SINPAN_KYOSO"]));
                    }

                    
                    if (MyParse.TO_Char(DataViewList[0]["SINPAN_SYOSYUJO"]) != string.Empty)
                    {
                        ExcelRow = this.WriteSinpan(ref ExcelRow, ExcelFile, "招集所審判長",
                                              MyParse.TO_Char(DataViewList[0]["SINPAN_SYOSYUJO"]));
                    }   

                 // The returned row equals the value left in the ref parameter.
                 return ExcelRow;
             }
             catch (Exception Exc)
             {
                 throw Exc;
             }
         }

        /// <summary>
        /// 審判者情報の印刷
        /// </summary>
        /// <param name="ExcelRow">Excelの開始行</param>
        /// <param name="ExcelFile">Excelのインスタンス</param>
        /// <returns></returns>
         private int WriteSinpan(ref int ExcelRow, ExcelExClass ExcelFile,string SinpanTitle, string SinpanName)
         {   
             try
             {
                 //審判者見出し印刷 セルの書き込みフォーマットクラスのインスタンス
                 ExcelWriteFormat objKantokuMidashiFormat = new ExcelWriteFormat();

                 //太さ：ON
                 objKantokuMidashiFormat.SetFontBold = true;
                 objKantokuMidashiFormat.SetFontSize = 11;
                 //横位置：左寄せ
                 objKantokuMidashiFormat.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;
                 // Row height is set on every call, including the right-half call that shares the
                 // row.
                 ExcelFile.SetRowHeight(ExcelRow, 1, 15, objKantokuMidashiFormat);

                 //Editing the venue, judge information, etc.
                 ExcelFile.Write2(ExcelRow, m_ExcelCol, SinpanTitle, objKantokuMidashiFormat);

                 // Left half: title in column 1, name in 3, bottom border over 1–5, then the
                 // column switches to 7 and the row stays. Right half: title in 7, name in 9,
                 // border over 7–11, then back to column 1 and down a row. For example, starting
                 // at row 10 with three entries fills row 10 at columns 1 and 7 and row 11 at
                 // column 1, and returns 11.
                 if (m_ExcelCol == 1)
                 {
                     ExcelFile.Write2(ExcelRow, m_ExcelCol+2, SinpanName, objKantokuMidashiFormat);
                     ExcelFile.Line(ExcelRow, m_ExcelCol, ExcelRow, m_ExcelCol+4, ExcelBaseClass.MyLinePosition.Bottom);
                     m_ExcelCol = 7;
                 }
                 else
                 {
                     ExcelFile.Write2(ExcelRow, m_ExcelCol+2, SinpanName, objKantokuMidashiFormat);
                     ExcelFile.Line(ExcelRow, m_ExcelCol, ExcelRow, m_ExcelCol+4, ExcelBaseClass.MyLinePosition.Bottom);
                     m_ExcelCol = 1;
                     ExcelRow = ExcelRow + 1;
                 }

                 return ExcelRow;

             }
             catch (Exception Exc)
             {
                 throw Exc;
             }
         }

    }
}
