/*
 * Builds a single-column track result list workbook from a template. Execute opens the Excel file
 * and writes the report heading. MainList then writes the round title, the heat line, the column
 * headings and one row per athlete, and can append lap grids through CreateLapHyo2. Athlete rows
 * come from the first table of ValueDataSet, sorted by ResultSort. Lap rows come from the second
 * table. Whether any record above zero exists decides between a full result layout and one with
 * blank marks. MainList returns the next free row, which Execute turns into the print area before
 * it sets the footer and sheet name and calls EndJob.
 */
using System;
using System.Data;

using Excel = Microsoft.Office.Interop.Excel;

using MiteVio.DRADEBEX.UtilityEfml.Common;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xls;
using MiteVio.DRADEBEX.UtilityEfml.Common.Xml;

namespace MiteVio.DRADEBEX.UtilityEfml.ResultRegistration
{
    /// <summary>
    ///		090101リザルトリスト（トラック１列）
    /// </summary>
    internal class C090101EXECUTE : BaseExecute
    {
        /// <summary>
        /// ラウンド
        /// </summary>
        protected string RoundMei;

        /// <summary>
        /// 実行
        /// </summary>
        internal void Execute()
        {
            // Declared outside the try so the catch block can dispose a file that was created but
            // failed later; it stays null if the constructor itself throws.
            ExcelExClass myExcelFile = null;

            try
            {
                // The template path and the output path use the same relative file name, and
                // ValueOutputFlg is passed to ExcelExClass unchanged.
                myExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\ResultRegistration\090101リザルトリスト（トラック１列）.xls"), GetOutPath(@"\ResultRegistration\090101リザルトリスト（トラック１列）.xls"));					//エクセルファイルクラス

                myExcelFile.Open();


                int intRowCnt;
                // 19 is the rightmost column the list writes (the pass column). It goes by ref
                // into MainList, where the lap grids' AutoScroll may change it, and the final
                // value sets the width of the print area.
                int intColumnCounter = 19;

                // Output_Header3 returns the row its heading ends on, and the list starts one row
                // below it; for example, a return of 5 makes MainList start on row 6.
                int output_Header_return_idx = Output_Header3(intColumnCounter, myExcelFile);
                // MainList returns the row after the last one it wrote, including any lap grids
                // appended below the athletes.
                intRowCnt = this.MainList(output_Header_return_idx + 1, ref intColumnCounter, myExcelFile);		//見出し以下の作成

                // The sheet name is the "{0}" format filled with m_KumiMeiForSheetMei, so it is
                // that value as it stands.
                myExcelFile.PageLeftFooder(CommentCov.FooterText());
                myExcelFile.SetSheetMei("{0}", new string[] { m_KumiMeiForSheetMei });
                // MainList hands back the next free row, so one is subtracted to get the last
                // written row. Example: the heading ends on 5, the title is on 6, row 7 stays
                // empty, the heat is on 8, the headings are on 9 and three athletes fill 10–12.
                // MainList then returns 13 and intRowCnt becomes 12.
                intRowCnt--;

                // The last written row and the possibly widened column count from MainList give
                // the far corner of the print area, and the heading row numbers are passed
                // alongside.
                myExcelFile.SetPrintArea(1, output_Header_return_idx, output_Header_return_idx + 1, 1, intRowCnt, intColumnCounter);

                // EndJob is the last step and receives the report and event keys. On success the
                // file object is not disposed here; only the local reference is cleared.
                myExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO,
                    ValueSubNo, ValueRoundNO, ValueKumiNo);					//エンドジョブ
                myExcelFile = null;
            }
            catch (Exception ex)
            {
                // A failure after the file object exists disposes that object before the exception
                // goes back to the caller.
                if (myExcelFile != null)
                    myExcelFile.Dispose();
                myExcelFile = null;

                throw ex;
            }
        }

        /// <summary>
        /// 見出し以下
        /// </summary>
        /// <param name="intParamExcelRowIndex">行ＩＮＤＥＸ</param>
        /// <param name="intParamExcelColumnIndex">列ＩＮＤＥＸ</param>
        /// <param name="exlParamExcelFile">EXCELファイル</param>
        /// <returns>行ＩＮＤＥＸ</returns>
        int MainList(int intParamExcelRowIndex, ref int intParamExcelColumnIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelSubClass myExcelSubClass = null;
            // Holds the flag that JyuniDisplayCov returns for the current row and gates the record
            // cell and the comment abbreviation. It is only updated when records exist, so it
            // stays false otherwise.
            bool JyuniIsEnable = false;
            try
            {
                int intShumokuKB;
                int intKirokuKB;
                int intKirokuFLG;
                decimal decKiroku;

                AdvancingType xmlAdvancingType = new AdvancingType();

                ExcelWriteFormat writeFormat = new ExcelWriteFormat();
                DataRow dtrResult;

                ResultSort xmlJyuni = new ResultSort(ValueSortID);
                // The first row of this sorted view also supplies the title, the wind and the
                // initial event type, so the sort order decides which row those come from.
                DataView dtvResultInf = xmlJyuni.JyuniAfterSort((mSyumokuKbn), ValueDataSet.Tables[0], ValueSortFlg);
                string strKaze = string.Empty;
                // int.MinValue stays when the view has no rows, and the check after the loop then
                // returns before any lap grid is attempted.
                intShumokuKB = int.MinValue;
                if (dtvResultInf.Count > 0)
                {
                    #region タイトル
                    // The round title goes on the starting row. The wind from the top row comes
                    // back through strKaze for the heat line. With no rows, no title is written
                    // and the wind stays empty.
                    this.OutputRound(GetRoundTitle(dtvResultInf[0].Row, out strKaze), intParamExcelRowIndex, 1, exlParamExcelFile);
                    intShumokuKB = MyParse.TO_Int(dtvResultInf[0].Row["SYUMOKUKUBUN"]);
                    intParamExcelRowIndex++;
                    #endregion
                }


                // Starts true. Only when KyogiFlgCheck returns false does it depend on the data:
                // it becomes true if IsNullKiroku finds any record above zero. Example: every
                // KIROKU is 0, so the flag is false and the sheet drops the rank, record, comment
                // and pass cells.
                bool isNotNullKiroku = true;
                if (!KyogiFlgCheck(this.ValueKYOGINO, this.ValueSubNo, this.ValueRoundNO, this.ValueKumiNo))
                {
                    if (this.IsNullKiroku(dtvResultInf))
                        isNotNullKiroku = true;
                    else
                        isNotNullKiroku = false;
                }

                // The flag picks the heading layout. With records, rank leads in column 1; without
                // them, the rank and record headings move to columns 15 and 17. OutputListHeader
                // returns the heading row, and the increment puts the first athlete directly below
                // it.
                intParamExcelRowIndex = this.OutputListHeader(ref intParamExcelRowIndex, exlParamExcelFile, intShumokuKB, strKaze, isNotNullKiroku);
                intParamExcelRowIndex++;

                for (int J = 0; J < dtvResultInf.Count; J++)
                {
                    dtrResult = dtvResultInf[J].Row;
                    // Every data row gets the same height before its cells are written.
                    exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, writeFormat);
                    #region 順位
                    // The rank cell is only written when records exist. JyuniDisplayCov turns the
                    // numeric JYUNI into display text and reports through JyuniIsEnable whether
                    // the row counts as ranked.
                    if (isNotNullKiroku)
                        exlParamExcelFile.Write(intParamExcelRowIndex, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrResult["JYUNI"]), out JyuniIsEnable));
                    #endregion

                    #region 組コース
                    // Data cells use the odd columns 1 to 19 to match the headings written by
                    // OutputListHeader, so a column change must be made in both places.
                    exlParamExcelFile.Write(intParamExcelRowIndex, 3, MyParse.TO_Char(dtrResult["LANE"]));
                    #endregion

                    #region ナンバー
                    exlParamExcelFile.Write(intParamExcelRowIndex, 5, MyParse.TO_Char(dtrResult["NUMBER"])); //ナンバー				
                    #endregion

                    #region 氏名(学校名、学年名)
                    // IniCov.Write_Shimei combines the athlete name with the GAKUNEN and SEINEN
                    // values into one cell. TextFit is applied after each variable-length text
                    // cell.
                    exlParamExcelFile.Write(intParamExcelRowIndex, 7, 
                        IniCov.Write_Shimei(MyParse.TO_Char(dtrResult["KYOGISYAMEI"]),
                                           MyParse.TO_Char(dtrResult["GAKUNEN"]),
                                           MyParse.TO_Char(dtrResult["SEINEN"]))); //氏名,(学校名)
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 7);
                    #endregion

                    #region 氏名カナ
                    // Kana is read through the DataRowView rather than dtrResult, which is the
                    // same record taken from that view.
                    exlParamExcelFile.Write(intParamExcelRowIndex, 9, MyParse.TO_Char(dtvResultInf[J]["KYOGISYAKANA"])); //氏名カナ	
                    exlParamExcelFile.TextFit(intParamExcelRowIndex, 9);
                    #endregion

                    // The location and affiliation cells depend on the same IniCov flags the
                    // heading row checks, so headings and cells stay in step.
                    if (IniCov.Visible_Syozokuchi)
                    {
                        #region 所属地
                        //出力する
                        exlParamExcelFile.Write(intParamExcelRowIndex, 11, MyParse.TO_Char(dtrResult["SYOZOKUTIMEI"])); //学校地名				
                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 11);
                        #endregion
                    }
                    if (IniCov.Visible_Syozoku)
                    {
                        #region 所属
                        string strSyozokuMei;
                        strSyozokuMei = MyParse.TO_Char(dtrResult["SYOZOKUMEI"]);
                        // With kana display on, a non-empty SYOZOKUKANA is appended in
                        // parentheses: a name "A" with kana "B" gives "A(B)". An empty kana leaves
                        // the name unchanged.
                        if (IniCov.Visible_SyozokuKana)
                        {
                            string strSyozokuKana;
                            strSyozokuKana = MyParse.TO_Char(dtrResult["SYOZOKUKANA"]);
                            if (!strSyozokuKana.Equals(string.Empty))
                            {
                                strSyozokuKana = MyParse.TO_Char(dtrResult["SYOZOKUKANA"]);//学校カナ																
                                strSyozokuMei = string.Format("{0}({1})", strSyozokuMei, strSyozokuKana);
                            }
                            // Column 13 is set to width 18 on every row while kana display is on,
                            // whether or not that row had kana.
                            exlParamExcelFile.ColumnWidthChange(13, 18);
                        }
                        exlParamExcelFile.Write(intParamExcelRowIndex, 13, strSyozokuMei); //所属						
                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 13);
                        #endregion
                    }
                    // These values are read on every row, so after the loop intShumokuKB holds the
                    // last row's event type, and that type decides the lap grid below.
                    intShumokuKB = MyParse.TO_Int(dtrResult["SYUMOKUKUBUN"]); //種目区分
                    intKirokuKB = MyParse.TO_Int(dtrResult["KIROKUKUBUN"]); //記録区分
                    intKirokuFLG = MyParse.TO_Int(dtrResult["KIROKUFLG"]); //記録フラグ
                    if (isNotNullKiroku)
                    {
                        #region 記録
                        // The record is written only for rows that JyuniDisplayCov enables.
                        // Write_Kiroku formats the decimal from its record type, event type and
                        // flag.
                        if (JyuniIsEnable)
                        {
                            decKiroku = MyParse.TO_Decimal(dtrResult["KIROKU"]);
                            exlParamExcelFile.Write(intParamExcelRowIndex, 15, XmlCov.Write_Kiroku(intKirokuKB, intShumokuKB, decKiroku, intKirokuFLG)); //記録
                            exlParamExcelFile.TextFit(intParamExcelRowIndex, 15);
                        }
                        #endregion

                        #region コメント
                        // CovRyaku receives the raw COMMENT text together with the ranked flag,
                        // and its result fills column 17.
                        exlParamExcelFile.Write(intParamExcelRowIndex, 17, CommentCov.CovRyaku(MyParse.TO_Char(dtrResult["COMMENT"]), JyuniIsEnable));						//コメント
                        exlParamExcelFile.TextFit(intParamExcelRowIndex, 17);
                        #endregion

                        #region 通過
                        // The pass column is filled only for rounds that LastRoundCheck reports as
                        // not final, which matches the pass heading written only for such rounds.
                        if (!XmlCov.LastRoundCheck(ValueRoundNO))
                        {
                            // PLUS holds the advancing code, and AdvancingType.TitleSelect maps it
                            // to the mark written in column 19.
                            int ADVCODE = MyParse.TO_Int(dtrResult["PLUS"]);
                            exlParamExcelFile.Write(intParamExcelRowIndex, 19, xmlAdvancingType.TitleSelect(ADVCODE));	 //進出記号								
                            string advanceFormat = xmlAdvancingType.TitleSelect(ADVCODE);
                            string advanceString = CommentCov.GetCommentNo(advanceFormat);
                            CommentCov.CovRyaku(advanceString, JyuniIsEnable);
                        }
                        #endregion
                    }
                    else
                    {
                        // Without records, the record cell (column 15) and the span from comment
                        // to pass (columns 17–19) get a Line3 mark instead of text.
                        exlParamExcelFile.Line3(intParamExcelRowIndex, 15, intParamExcelRowIndex, 15);
                        exlParamExcelFile.Line3(intParamExcelRowIndex, 17, intParamExcelRowIndex, 19);
                    }

                    intParamExcelRowIndex++;
                }

                #region 1-1. レーン結果表 レーンは除外した
                // With no athletes, the returned row is the one after the column headings, so
                // Execute's print area ends on the heading row.
                if (intShumokuKB == int.MinValue)
                    return intParamExcelRowIndex; //出力するフラグ

                // True here means the lap grid may be printed. It is set only when TrackLapVisible
                // accepts the last row's event type.
                bool isNotPrintLaneResult = false;				//ラップ表は印刷しない
                AthleticEvents xmlAthleticEvents = new AthleticEvents();
                if (xmlAthleticEvents.TrackLapVisible(intShumokuKB))				//レーンあり（先頭列）
                {
                    isNotPrintLaneResult = true;				//ラップ表は印刷する
                }
                #endregion

                // Lap grids need three things: the IniCov lap setting, an event type with laps,
                // and a second table in ValueDataSet with at least one row.
                if (IniCov.Visible_LapHyo)				//引継ぎ項目の印刷フラグ＝”する”
                {
                    #region 1-2. レーンラップ表
                    //レーンと同じ種目ならラップ表を印刷する
                    if (isNotPrintLaneResult && this.ValueDataSet.Tables.Count > 1 && this.ValueDataSet.Tables[1] != null)
                    {
                        DataView dtvLapInf;
                        // Lap rows are used in table order with no sort.
                        dtvLapInf = new DataView(this.ValueDataSet.Tables[1]);
                        if (dtvLapInf.Count > 0)				//ラップ印刷フラグ
                        {
                            // CreateLapHyo2 moves the row index past the lap grids and may change
                            // the column index, both by ref, so the returned row and Execute's
                            // print area include the grids.
                            CreateLapHyo2(dtvLapInf, exlParamExcelFile,
                                ref intParamExcelRowIndex, ref intParamExcelColumnIndex);
                        }
                    }
                    #endregion
                }
                return intParamExcelRowIndex;
            }
            catch (Exception ex)
            {
                if (myExcelSubClass != null)
                    myExcelSubClass.Dispose();
                myExcelSubClass = null;

                throw ex;
            }
        }

        /// <summary>
        /// ラウンド名
        /// </summary>
        /// <param name="dtrParamTopRow">							１行目</param>
        /// <param name="strParamKaze">                             風</param>
        /// <returns>普通の名称or＋－があれば男子，女子分けた名称</returns>
        private string GetRoundTitle(DataRow dtrParamTopRow, out string strParamKaze)
        {

            // Stores the round name in the RoundMei field as well as returning it, and passes the
            // top row's KAZE back through strParamKaze.
            RoundMei = MyParse.TO_Char(dtrParamTopRow["ROUNDMEI"]);
            strParamKaze = MyParse.TO_Char(dtrParamTopRow["KAZE"]);//風
            // For a round that LastRoundCheck reports as not final, the TYAKUDORI text is appended
            // after a full-width space.
            if (!XmlCov.LastRoundCheck(ValueRoundNO))
            {
                string strRoundKBMei;
                strRoundKBMei = MyParse.TO_Char(dtrParamTopRow["TYAKUDORI"]);//ラウンド区分名称

                // A trailing "＋0" is removed, e.g. "3着＋0" prints as "3着" while "3着＋2" is kept; the
                // text after the first "＋" is compared.
                if (strRoundKBMei.IndexOf("＋", 0) >= 0)
                    if (strRoundKBMei.Substring(strRoundKBMei.IndexOf("＋", 0) + 1,
                                                            strRoundKBMei.Length - (strRoundKBMei.IndexOf("＋", 0) + 1)
                                                            ) == "0")
                        strRoundKBMei = strRoundKBMei.Substring(0, strRoundKBMei.IndexOf("＋", 0));

                return RoundMei + "　" + strRoundKBMei;
            }
            // A final round prints only the round name.
            return RoundMei;
        }

        /// <summary>
        /// 見出し部以下を印刷
        /// </summary>
        /// <param name="intParamExcelRowIndex">行ＩＮＤＥＸ</param>
        /// <param name="exlParamExcelFile">EXCELファイル</param>
        /// <param name="intParamShumokuKB">種目区分</param>
        /// <param name="strParamKaze">風</param>
        /// <param name="blnParamIsResult">レース結果が登録されてるか</param>
        /// <returns>現在の行位置</returns>
        private int OutputListHeader(ref int intParamExcelRowIndex, ExcelExClass exlParamExcelFile, int intParamShumokuKB, string strParamKaze, bool blnParamIsResult)
        {
            // Moves the row index by ref and also returns it: the heat line goes at start+1 and
            // the column headings at start+2, and the heading row is returned. Example: called
            // with 7, it writes the heat on 8 and the headings on 9, then returns 9.
            try
            {
                //組表示
                intParamExcelRowIndex = intParamExcelRowIndex + 1;
                base.OutputKumi(ValueKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);

                AthleticEvents xmlAthleticEvents = new AthleticEvents();
                ExcelWriteFormat writeFormat = new ExcelWriteFormat();

                // GetKazeVisible decides from the event type whether a wind belongs on the heat
                // line. An empty wind writes a blank placeholder in column 17, while a known wind
                // writes "(風:value)" in column 15.
                if (xmlAthleticEvents.GetKazeVisible(intParamShumokuKB))				//風フラグ
                {
                    if (string.IsNullOrEmpty(strParamKaze))
                    {
                        exlParamExcelFile.Write(intParamExcelRowIndex, 17, "(風:     )");
                    }
                    else
                    {
                        exlParamExcelFile.Write(intParamExcelRowIndex, 15, "(風:" + strParamKaze + ")");
                    }
                }
                intParamExcelRowIndex = intParamExcelRowIndex + 1;
                exlParamExcelFile.SetRowHeight(intParamExcelRowIndex, 1, 15, writeFormat);

                // In the result layout, rank is in column 1 and record in column 15. The pass
                // heading appears only for non-final rounds, and the underline runs across columns
                // 1–19.
                if (blnParamIsResult)
                {
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 1, "順位", Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 3, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 5, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 7, "氏名", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 9, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
                    if (IniCov.Visible_Syozokuchi)
                        exlParamExcelFile.Write4(intParamExcelRowIndex, 11, "所属地", Excel.XlHAlign.xlHAlignLeft);
                    if (IniCov.Visible_Syozoku)
                        exlParamExcelFile.Write4(intParamExcelRowIndex, 13, "所属", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 15, "記録", Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 17, "ｺﾒﾝﾄ", Excel.XlHAlign.xlHAlignLeft);
                    if (!XmlCov.LastRoundCheck(ValueRoundNO))
                    {
                        exlParamExcelFile.Write4(intParamExcelRowIndex, 19, "通過", Excel.XlHAlign.xlHAlignCenter);
                    }
                    exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 19);
                }
                else
                {
                    // The no-record layout leaves column 1 empty and puts the rank and record
                    // headings in columns 15 and 17, with the underline starting at column 3.
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 3, XmlCov.LeanTitle(), Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 5, "ﾅﾝﾊﾞｰ", Excel.XlHAlign.xlHAlignCenter);
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 7, "氏名", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 9, "ｶﾅ", Excel.XlHAlign.xlHAlignLeft);
                    if (IniCov.Visible_Syozokuchi)
                        exlParamExcelFile.Write4(intParamExcelRowIndex, 11, "所属地", Excel.XlHAlign.xlHAlignLeft);
                    if (IniCov.Visible_Syozoku)
                        exlParamExcelFile.Write4(intParamExcelRowIndex, 13, "所属", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 15, "順位", Excel.XlHAlign.xlHAlignRight);
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 17, "記録", Excel.XlHAlign.xlHAlignLeft);
                    exlParamExcelFile.Line(intParamExcelRowIndex, 3, intParamExcelRowIndex, 19);
                }

                return intParamExcelRowIndex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 記録が登録されているかどうか
        /// </summary>
        /// <param name="dtvParamResultInf">レースリザルト</param>
        /// <returns>記録が１件でもあればTRUE</returns>
        bool IsNullKiroku(DataView dtvParamResultInf)
        {
            DataRowView dtrResult;
            decimal decKiroku;

            // Stops at the first KIROKU above zero and returns true. An empty view, or only
            // records of zero or less, returns false. Example: records 0, 0 and 10.52 return true
            // at the third row.
            bool isResult = false;
            for (int J = 0; J < dtvParamResultInf.Count; J++)
            {
                dtrResult = dtvParamResultInf[J];
                decKiroku = MyParse.TO_Decimal(dtrResult["KIROKU"]);
                if (decKiroku > 0)
                {
                    isResult = true;
                    break;
                }
            }
            return isResult;
        }

        /// <summary>
        /// ラップ表作成
        /// </summary>
        /// <param name="dtvParamLapInf">ラップリザルト</param>
        /// <param name="exlParamExcelFile">Excelファイル</param>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="intParamColumnIndex">列インデックス</param>
        protected void CreateLapHyo(DataView dtvParamLapInf, ExcelExClass exlParamExcelFile, ref int intParamRowIndex, ref int intParamColumnIndex)
        {
            // Builds lap grids in blocks of up to 11 laps, each as a separate ExcelSubClass copied
            // into the main sheet. Row 1 holds lap names, row 2 numbers and row 3 records; labels
            // sit in columns 1–2 and laps start at column 3. This variant uses a 7-point font and
            // one blank row before the first grid.
            ExcelSubClass myExcelSubClass = null;
            try
            {
                string strRoundKumi = string.Empty;
                RecordingUnits xmlRecordingUnits = new RecordingUnits();

                int intKumi;
                string strRoundMei;
                string strLapMei;
                string strNo;
                decimal decKiroku;
                int intKirokuKB;
                int intShumokuKB;
                int intKirokuFLG;
                string strKiroku;

                DataRow dtrResult;

                ExcelWriteFormat clsWriteformatCenter = new ExcelWriteFormat();
                clsWriteformatCenter.SetFontSize = 7;
                clsWriteformatCenter.SetCellFormat = ExcelBaseClass.CellFormat.Text;
                clsWriteformatCenter.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;													 //横位置中央

                ExcelWriteFormat clsWriteformatRight = new ExcelWriteFormat();
                clsWriteformatRight.SetFontSize = 7;
                clsWriteformatRight.SetCellFormat = ExcelBaseClass.CellFormat.Text;
                clsWriteformatRight.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;									//横位置右

                strRoundKumi = string.Empty;
                // The round label comes from the first lap row. When RoundKumiCnt is true for the
                // round, the heat number is added, so "予選" with KUMINO 2 gives "予選  2組". An empty
                // view leaves the label empty and builds no grid.
                if (dtvParamLapInf.Count > 0)
                {
                    dtrResult = dtvParamLapInf[0].Row;

                    intKumi = MyParse.TO_Int(dtrResult["KUMINO"]);
                    strRoundMei = MyParse.TO_Char(dtrResult["ROUNDMEI"]);

                    if (!XmlCov.RoundKumiCnt(ValueRoundNO))
                    {
                        strRoundKumi = strRoundMei;
                    }
                    else
                    {
                        strRoundKumi = strRoundMei + "  " + intKumi + "組";
                    }
                }

                int intIdx = 0;
                intParamRowIndex = intParamRowIndex + 1;  //１行余白をあける

                // Each pass consumes up to 11 lap rows. Example: 25 laps give three grids of 11,
                // 11 and 3 laps, and the last grid's border spans columns 1–5.
                while (intIdx < dtvParamLapInf.Count)
                {
                    // A new sub-workbook is created for each grid and torn down at the end of the
                    // pass. The catch disposes one left open by a failure.
                    myExcelSubClass = new ExcelSubClass();						//エクセルサブクラスのオブジェクトを取得

                    myExcelSubClass.Write2(1, 1, "ラップ表", clsWriteformatCenter);
                    myExcelSubClass.MergeCells(2, 1, 3, 1);						//２行　（A2:A3）
                    myExcelSubClass.Write2(2, 1, strRoundKumi, clsWriteformatCenter);
                    myExcelSubClass.Write2(2, 2, "ﾅﾝﾊﾞｰ", clsWriteformatCenter);
                    myExcelSubClass.Write2(3, 2, "記録 ", clsWriteformatCenter);

                    int intDetailCounter = 0;
                    for (; intDetailCounter < 11 && intIdx < dtvParamLapInf.Count; intDetailCounter++, intIdx++)
                    {
                        dtrResult = dtvParamLapInf[intIdx].Row;

                        strLapMei = MyParse.TO_Char(dtrResult["LAPMEI"]);
                        strNo = MyParse.TO_Char(dtrResult["NUMBER"]);
                        decKiroku = MyParse.TO_Decimal(dtrResult["KIROKU"]);
                        intShumokuKB = MyParse.TO_Int(dtrResult["SYUMOKUKUBUN"]);
                        intKirokuKB = MyParse.TO_Int(dtrResult["KIROKUKUBUN"]);
                        intKirokuFLG = MyParse.TO_Int(dtrResult["KIROKUFLG"]);
                        // Lap records are formatted by RecordConverter from the record type, flag
                        // and value.
                        strKiroku = MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.RecordConverter.ConvertToString(intKirokuKB, intKirokuFLG, decKiroku);

                        // Lap i of this block goes in column i+3, which leaves columns 1 and 2 for
                        // the round label and the row headings.
                        myExcelSubClass.Write2(1, intDetailCounter + 3, strLapMei, clsWriteformatCenter);
                        myExcelSubClass.Write2(2, intDetailCounter + 3, strNo, clsWriteformatRight);
                        myExcelSubClass.Write2(3, intDetailCounter + 3, strKiroku, clsWriteformatRight);

                    }
                    myExcelSubClass.Line(1, 1, 3, intDetailCounter + 2, ExcelBaseClass.MyLinePosition.All);		//罫線
                    myExcelSubClass.AutoFitRow();

                    // The grid is copied into the main sheet at the current row, column 1.
                    // AutoScroll then sets how many rows to advance, starting from 1, and may move
                    // the column index, which goes back to MainList by ref.
                    exlParamExcelFile.AddExcelBook(intParamRowIndex, 1, myExcelSubClass);								//ＥＸＣＥＬサブクラスの追加

                    int intNextRowCounter = 1;
                    // Here SizeCheck runs after AddExcelBook, while CreateLapHyo2 calls it before
                    // the grid is added.
                    myExcelSubClass.SizeCheck(3, intDetailCounter + 2);
                    exlParamExcelFile.AutoScroll(myExcelSubClass, ref intNextRowCounter, ref intParamColumnIndex);
                    intParamRowIndex = intParamRowIndex + intNextRowCounter;

                    // Close, quit, dispose and delete run in this order, and then the reference is
                    // cleared so the catch does not dispose it again.
                    myExcelSubClass.Close();
                    myExcelSubClass.Quit();
                    myExcelSubClass.Dispose();
                    myExcelSubClass.Delete();
                    myExcelSubClass = null;
                }
            }
            catch (Exception ex)
            {
                if (myExcelSubClass != null)
                    myExcelSubClass.Dispose();
                myExcelSubClass = null;

                throw ex;
            }
        }





        /// <summary>
        /// ラップ表作成
        /// </summary>
        /// <param name="dtvParamLapInf">ラップリザルト</param>
        /// <param name="exlParamExcelFile">Excelファイル</param>
        /// <param name="intParamRowIndex">行インデックス</param>
        /// <param name="intParamColumnIndex">列インデックス</param>
        protected void CreateLapHyo2(DataView dtvParamLapInf, ExcelExClass exlParamExcelFile, ref int intParamRowIndex, ref int intParamColumnIndex)
        {
            // Builds the same grid of up to 11 laps per block as CreateLapHyo, and is the variant
            // this class's MainList calls. It differs in using an 11-point font, two blank rows
            // before the first grid, the heading "ナンバー", column auto-fit followed by a fixed lap
            // column width, and SizeCheck before the grid is added.
            ExcelSubClass myExcelSubClass = null;
            try
            {
                string strRoundKumi = string.Empty;
                RecordingUnits xmlRecordingUnits = new RecordingUnits();

                int intKumi;
                string strRoundMei;
                string strLapMei;
                string strNo;
                decimal decKiroku;
                int intKirokuKB;
                int intShumokuKB;
                int intKirokuFLG;
                string strKiroku;

                DataRow dtrResult;

                ExcelWriteFormat clsWriteformatCenter = new ExcelWriteFormat();

                clsWriteformatCenter.SetFontSize = 11;
                clsWriteformatCenter.SetCellFormat = ExcelBaseClass.CellFormat.Text;
                clsWriteformatCenter.SetYokoIchi = Excel.XlHAlign.xlHAlignCenter;

                ExcelWriteFormat clsWriteformatRight = new ExcelWriteFormat();
                clsWriteformatRight.SetFontSize = 11;
                clsWriteformatRight.SetCellFormat = ExcelBaseClass.CellFormat.Text;
                clsWriteformatRight.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;

                strRoundKumi = string.Empty;

                // The label rule matches CreateLapHyo: the heat number is appended only when
                // RoundKumiCnt is true for the round.
                if (dtvParamLapInf.Count > 0)
                {
                    dtrResult = dtvParamLapInf[0].Row;

                    intKumi = MyParse.TO_Int(dtrResult["KUMINO"]);
                    strRoundMei = MyParse.TO_Char(dtrResult["ROUNDMEI"]);

                    if (!XmlCov.RoundKumiCnt(ValueRoundNO))
                    {
                        strRoundKumi = strRoundMei;
                    }
                    else
                    {
                        strRoundKumi = strRoundMei + "  " + intKumi + "組";
                    }
                }

                int intIdx = 0;
                // Two blank rows separate the athlete list from the first grid, compared with one
                // in CreateLapHyo.
                intParamRowIndex = intParamRowIndex + 2;  //２行余白をあける

                while (intIdx < dtvParamLapInf.Count)
                {
                    myExcelSubClass = new ExcelSubClass();						//エクセルサブクラスのオブジェクトを取得

                    myExcelSubClass.Write2(1, 1, "ラップ表", clsWriteformatCenter);
                    myExcelSubClass.MergeCells(2, 1, 3, 1);						//２行　（A2:A3）
                    myExcelSubClass.Write2(2, 1, strRoundKumi, clsWriteformatCenter);
                    myExcelSubClass.Write2(2, 2, "ナンバー", clsWriteformatCenter);
                    myExcelSubClass.Write2(3, 2, "記録 ", clsWriteformatCenter);

                    int intDetailCounter = 0;
                    // The loop ends after 11 laps or when the rows run out, whichever comes first,
                    // and intIdx carries over so the next grid continues from the next lap.
                    for (; intDetailCounter < 11 && intIdx < dtvParamLapInf.Count; intDetailCounter++, intIdx++)
                    {
                        dtrResult = dtvParamLapInf[intIdx].Row;

                        strLapMei = MyParse.TO_Char(dtrResult["LAPMEI"]);
                        strNo = MyParse.TO_Char(dtrResult["NUMBER"]);
                        decKiroku = MyParse.TO_Decimal(dtrResult["KIROKU"]);
                        intShumokuKB = MyParse.TO_Int(dtrResult["SYUMOKUKUBUN"]);
                        intKirokuKB = MyParse.TO_Int(dtrResult["KIROKUKUBUN"]);

                        intKirokuFLG = MyParse.TO_Int(dtrResult["KIROKUFLG"]);
                        strKiroku = MiteVio.DRADEBEX.CoreGadgets.MissionAssistant.RecordConverter.ConvertToString(intKirokuKB, intKirokuFLG, decKiroku);

                        myExcelSubClass.Write2(1, intDetailCounter + 3, strLapMei, clsWriteformatCenter);
                        myExcelSubClass.Write2(2, intDetailCounter + 3, strNo, clsWriteformatRight);
                        myExcelSubClass.Write2(3, intDetailCounter + 3, strKiroku, clsWriteformatRight);
                    }
                    myExcelSubClass.Line(1, 1, 3, intDetailCounter + 2, ExcelBaseClass.MyLinePosition.All);		//罫線

                    //セルの幅調整
                    myExcelSubClass.AutoFitRow();
                    myExcelSubClass.AutoFitCol();

                    // After AutoFitCol, width 7 is applied over the lap columns, 3 to
                    // intDetailCounter+2, so those columns get a uniform width.
                    myExcelSubClass.ColumnWidthChange(3, intDetailCounter + 2, 7);

                    myExcelSubClass.SizeCheck(3, intDetailCounter + 2);
                    exlParamExcelFile.AddExcelBook(intParamRowIndex, 1, myExcelSubClass);								//ＥＸＣＥＬサブクラスの追加

                    // AutoScroll sets the rows to advance from a starting value of 1 and may
                    // change the column index, which is passed back to MainList by ref.
                    int intNextRowCounter = 1;
                    exlParamExcelFile.AutoScroll(myExcelSubClass, ref intNextRowCounter, ref intParamColumnIndex);
                    intParamRowIndex = intParamRowIndex + intNextRowCounter;

                    myExcelSubClass.Close();
                    myExcelSubClass.Quit();
                    myExcelSubClass.Dispose();
                    myExcelSubClass.Delete();
                    myExcelSubClass = null;
                }
            }
            catch (Exception ex)
            {
                // A grid left open by a failure is disposed before the exception is rethrown.
                if (myExcelSubClass != null)
                    myExcelSubClass.Dispose();
                myExcelSubClass = null;

                throw ex;
            }
        }
    }
}
