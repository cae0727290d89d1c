/*
 * Writes a track result list for combined events that adds a reaction-time column. The constructor
 * sets KonseiFLG. Execute, MainList and OutputListHeader reuse the base class's names, so calls
 * made through this type run these versions. They fill the odd columns 1–21 with rank, lane,
 * number, name, kana, optional location and affiliation, reaction time, record, points and
 * comment. Lap grids come from the inherited 7-point CreateLapHyo. Execute then auto-fits rows,
 * names the sheet, sets the print area from MainList's returned row and calls EndJob.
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
    ///		090511リザルトリスト（混成トラック１列RT）
    /// </summary>
    internal class C090511EXECUTE : C090101EXECUTE
    {
        internal C090511EXECUTE()
        {
            // KonseiFLG is set on construction, before Execute runs.
            KonseiFLG = true;
        }

        /// <summary>
        /// Compared with the base Execute, this one uses the 21-column RT template, calls this
        /// class's MainList, auto-fits rows before naming the sheet, and uses the returned row
        /// without subtracting one.
        /// </summary>
        internal void Execute()
        {
            ExcelExClass myExcelFile = null;

            try
            {
                myExcelFile = new ExcelExClass(ValueOutputFlg, GetTempletePath(@"\ResultRegistration\090511リザルトリスト（混成トラック１列RT）.xls"), GetOutPath(@"\ResultRegistration\090511リザルトリスト（混成トラック１列RT）.xls"));					//エクセルファイルクラス

                myExcelFile.Open();


                int intRowCnt;
                // 21 is the rightmost column written (the comment column). AutoScroll in the lap
                // grids can change it by ref, and the final value sets the width of the print
                // area.
                int intColumnCounter = 21;

                int output_Header_return_idx = Output_Header3(intColumnCounter, myExcelFile);
                intRowCnt = this.MainList(output_Header_return_idx + 1, ref intColumnCounter, myExcelFile);		//見出し以下の作成

                myExcelFile.PageLeftFooder(CommentCov.FooterText());
                myExcelFile.AutoFitRow();
                myExcelFile.SetSheetMei("{0}", new string[] { m_KumiMeiForSheetMei });
                // Example: the heading ends on 5, the heat is on 6 and the headings on 7, and
                // three athletes fill 8–10. MainList returns 11, which is passed on here as it is.
                myExcelFile.SetPrintArea(1, output_Header_return_idx, output_Header_return_idx + 1, 1, intRowCnt, intColumnCounter);

                myExcelFile.EndJob(ValueCyohyoID, ValueTAIKAINO, ValueKYOGINO, 
                    ValueSubNo, ValueRoundNO, ValueKumiNo);					//エンドジョブ
                myExcelFile = null;
            }
            catch (Exception ex)
            {
                // A file opened before the failure is disposed, and then the exception is
                // rethrown.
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
        private int MainList(int intParamExcelRowIndex, ref int intParamExcelColumnIndex, ExcelExClass exlParamExcelFile)
        {
            ExcelSubClass myExcelSubClass = null;
            

            try
            {
                AdvancingType xmlAdvancingType = new AdvancingType();
                bool JyuniIsEnable;
                int intShumokuKB = 0;
                int intKirokuKB;
                int intKirokuFLG;
                decimal decKiroku;
                ResultSort xmlJyuni = new ResultSort(ValueSortID);
                // This is the same sorted view of table 0 as in the base. No round title row is
                // written here, and the first row supplies only the event type and wind.
                DataView dtvResultInf = xmlJyuni.JyuniAfterSort((mSyumokuKbn), ValueDataSet.Tables[0], ValueSortFlg);

                DataRow dtrResult;


                string strKaze = string.Empty;
                // int.MinValue stays only when the view is empty, and the check after the loop
                // then returns before any lap grid.
                intShumokuKB = int.MinValue;
                if (dtvResultInf.Count > 0)
                {
                    intShumokuKB = MyParse.TO_Int(dtvResultInf[0].Row["SYUMOKUKUBUN"]);
                    strKaze = MyParse.TO_Char(dtvResultInf[0].Row["KAZE"]);
                }

                // This OutputListHeader takes the row by value and returns the heading row, and
                // the increment puts the first athlete directly below it.
                intParamExcelRowIndex = this.OutputListHeader(intParamExcelRowIndex, exlParamExcelFile, intShumokuKB, strKaze);
                intParamExcelRowIndex++;

                for (int J = 0; J < dtvResultInf.Count; J++)
                {
                    dtrResult = dtvResultInf[J].Row;

                    #region 順位
                    // Rank is written on every row here. JyuniIsEnable is assigned by
                    // JyuniDisplayCov on each row before it is used further down.
                    exlParamExcelFile.Write(intParamExcelRowIndex, 1, XmlCov.JyuniDisplayCov(MyParse.TO_Int(dtrResult["JYUNI"]), out JyuniIsEnable));
                    #endregion

                    #region 組コース
                    exlParamExcelFile.Write(intParamExcelRowIndex, 3, MyParse.TO_Char(dtrResult["LANE"]));
                    #endregion

                    #region ナンバー
                    exlParamExcelFile.Write(intParamExcelRowIndex, 5, MyParse.TO_Char(dtrResult["NUMBER"])); //ナンバー				
                    #endregion

                    #region 氏名(学校名、学年名)
                    exlParamExcelFile.Write(intParamExcelRowIndex, 7, 
                        IniCov.Write_Shimei(MyParse.TO_Char(dtrResult["KYOGISYAMEI"]),
                        MyParse.TO_Char(dtrResult["GAKUNEN"]),
                        MyParse.TO_Char(dtrResult["SEINEN"])));
                    #endregion

                    #region 氏名カナ
                    exlParamExcelFile.Write(intParamExcelRowIndex, 9, MyParse.TO_Char(dtvResultInf[J]["KYOGISYAKANA"])); //氏名カナ
                    #endregion

                    // The optional location and affiliation cells follow the same IniCov flags as
                    // their headings, and no TextFit is applied in this list.
                    if (IniCov.Visible_Syozokuchi)
                        #region 所属地
                        exlParamExcelFile.Write(intParamExcelRowIndex, 11, MyParse.TO_Char(dtrResult["SYOZOKUTIMEI"])); //学校地名				
                        #endregion

                    if (IniCov.Visible_Syozoku)
                    {
                        #region 所属
                        string strSyozokuMei;
                        strSyozokuMei = MyParse.TO_Char(dtrResult["SYOZOKUMEI"]);
                        if (IniCov.Visible_SyozokuKana)
                        {
                            string strSyozokuKana;
                            strSyozokuKana = MyParse.TO_Char(dtrResult["SYOZOKUKANA"]);
                            // Column 13 is widened to 18 only when the row actually has kana,
                            // which is then appended in parentheses.
                            if (!strSyozokuKana.Equals(string.Empty))
                            {
                                strSyozokuKana = MyParse.TO_Char(dtrResult["SYOZOKUKANA"]);//学校カナ																
                                strSyozokuMei = string.Format("{0}({1})", strSyozokuMei, strSyozokuKana);
                                exlParamExcelFile.ColumnWidthChange(13, 18);
                            }
                        }
                        exlParamExcelFile.Write(intParamExcelRowIndex, 13, strSyozokuMei); //所属						
                        #endregion
                    }

                    // The reaction time text is cut at the first "[", so "0.145[x]" becomes
                    // "0.145". Text without a bracket is written unchanged, right-aligned in
                    // column 15.
                    String REACTIONTIMEorg = MyParse.TO_Char(dtrResult["REACTIONTIME"]);
                    if (REACTIONTIMEorg.Contains("["))
                    {
                        REACTIONTIMEorg = REACTIONTIMEorg.Remove(REACTIONTIMEorg.IndexOf('['));
                    }
                    exlParamExcelFile.Write4(intParamExcelRowIndex, 15, REACTIONTIMEorg, Excel.XlHAlign.xlHAlignRight); //リアクションタイム
                    intShumokuKB = MyParse.TO_Int(dtrResult["SYUMOKUKUBUN"]); //種目区分
                    intKirokuKB = MyParse.TO_Int(dtrResult["KIROKUKUBUN"]); //記録区分
                    intKirokuFLG = MyParse.TO_Int(dtrResult["KIROKUFLG"]); //記録フラグ

                    // The record (column 17) and points (column 19) are written only for rows that
                    // JyuniDisplayCov enables. The comment in column 21 is written on every row,
                    // with CovRyaku given the same flag.
                    if (JyuniIsEnable)
                    {
                        #region 記録
                        decKiroku = MyParse.TO_Decimal(dtvResultInf[J]["KIROKU"]);
                        exlParamExcelFile.Write(intParamExcelRowIndex, 17, XmlCov.Write_Kiroku(intKirokuKB, intShumokuKB, decKiroku, intKirokuFLG)); //記録　
                        exlParamExcelFile.Write(intParamExcelRowIndex, 19, MyParse.TO_Char(dtrResult["TOKUTEN"])); //得点					
                        #endregion
                    }
                    #region コメント
                    exlParamExcelFile.Write(intParamExcelRowIndex, 21, CommentCov.CovRyaku(MyParse.TO_Char(dtrResult["COMMENT"]), JyuniIsEnable));						//コメント
                    #endregion
                    intParamExcelRowIndex++;
                }

                //1-1. レーン結果表 レーンは除外した
                if (intShumokuKB == int.MinValue)
                    return intParamExcelRowIndex; //出力するフラグ

                // True means lap grids may be printed, and the value follows the last row's event
                // type.
                bool isNotPrintLaneResult = false;				//ラップ表は印刷しない
                AthleticEvents xmlAthleticEvents = new AthleticEvents();
                if (xmlAthleticEvents.TrackLapVisible(intShumokuKB))				//レーンあり（先頭列）
                {
                    isNotPrintLaneResult = true;				//ラップ表は印刷する
                }

                // The gating is the same as in the base, but the grids come from CreateLapHyo,
                // with a 7-point font and one blank row before them.
                if (IniCov.Visible_LapHyo)				//引継ぎ項目の印刷フラグ＝”する”
                {
                    #region 1-2. レーンラップ表
                    //レーンと同じ種目ならラップ表を印刷する
                    if (isNotPrintLaneResult && this.ValueDataSet.Tables.Count > 1 && this.ValueDataSet.Tables[1] != null)
                    {
                        DataView dtvLapInf;
                        dtvLapInf = new DataView(this.ValueDataSet.Tables[1]);
                        if (dtvLapInf.Count > 0)				//ラップ印刷フラグ
                        {
                            this.CreateLapHyo(dtvLapInf, exlParamExcelFile,
                                ref intParamExcelRowIndex, ref intParamExcelColumnIndex);
                        }
                    }
                    #endregion
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Returns the row after the last athlete, or after the lap grids when they were added.
            return intParamExcelRowIndex;
        }

        /// <summary>
        /// 見出し部以下を印刷
        /// </summary>
        /// <param name="intParamExcelRowIndex">行ＩＮＤＥＸ</param>
        /// <param name="exlParamExcelFile">EXCELファイル</param>
        /// <param name="intParamShumokuKB">種目区分</param>
        /// <param name="strParamKaze">風</param>
        /// <returns>現在の行位置</returns>
        private int OutputListHeader(int intParamExcelRowIndex, ExcelExClass exlParamExcelFile, int intParamShumokuKB, string strParamKaze)
        {

            ExcelWriteFormat clsWriteformatLeft = new ExcelWriteFormat();
            clsWriteformatLeft.SetYokoIchi = Excel.XlHAlign.xlHAlignLeft;								//横位置左

            ExcelWriteFormat clsWriteformatCenter = new ExcelWriteFormat();
            // clsWriteformatCenter right-aligns, and it formats the numeric headings and the wind.
            clsWriteformatCenter.SetYokoIchi = Excel.XlHAlign.xlHAlignRight;							//横位置右

            //組表示
            base.OutputKumi(ValueKumiNo, intParamExcelRowIndex, 1, exlParamExcelFile);
            AthleticEvents xmlAthleticEvents = new AthleticEvents();
            // The heat and the wind share the starting row. When GetKazeVisible allows it, the
            // wind goes in column 17 as "風:  value", and an empty wind leaves only the label.
            if (xmlAthleticEvents.GetKazeVisible(intParamShumokuKB))				//風フラグ
            {
                exlParamExcelFile.Write2(intParamExcelRowIndex, 17, "風:  " + strParamKaze, clsWriteformatCenter);
            }

            // The headings go on the next row, and that row is returned. Example: called with 6,
            // the heat is on 6 and the headings on 7, and 7 is returned.
            intParamExcelRowIndex++;
            exlParamExcelFile.Write2(intParamExcelRowIndex, 1, "順位", clsWriteformatCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 3, XmlCov.LeanTitle(), clsWriteformatCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 5, "ﾅﾝﾊﾞｰ", clsWriteformatCenter);
            // The name heading comes from IniCov.Write_ShimeiTitle. RT uses Write4 with right
            // alignment, and the underline covers columns 1–21.
            exlParamExcelFile.Write2(intParamExcelRowIndex, 7, IniCov.Write_ShimeiTitle(), clsWriteformatLeft);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 9, "ｶﾅ", clsWriteformatLeft);
            if (IniCov.Visible_Syozokuchi)
                exlParamExcelFile.Write2(intParamExcelRowIndex, 11, "所属地", clsWriteformatLeft);
            if (IniCov.Visible_Syozoku)
                exlParamExcelFile.Write2(intParamExcelRowIndex, 13, "所属", clsWriteformatLeft);
            exlParamExcelFile.Write4(intParamExcelRowIndex, 15, "RT", Excel.XlHAlign.xlHAlignRight);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 17, "記録", clsWriteformatCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 19, "得点", clsWriteformatCenter);
            exlParamExcelFile.Write2(intParamExcelRowIndex, 21, "ｺﾒﾝﾄ", clsWriteformatLeft);
            exlParamExcelFile.Line(intParamExcelRowIndex, 1, intParamExcelRowIndex, 21);

            return intParamExcelRowIndex;
        }


    }
}
